/*
 * Forwards trace setup and trace messages to native functions in mdspproc.dll. Init passes the
 * file name, the level as its integer value and the append flag, and the two-argument Write passes
 * the message with its level.
 */
using System.Runtime.InteropServices;

namespace DraneNia.Core
{
    public class Trace
    {
        public Trace()
        {
        }

        /// <summary>
        /// Levels run from 0 to 3 and reach native code as these integers, so their order and
        /// values must stay fixed.
        /// </summary>
        public enum TraceLevel
        {
            notrace = 0,
            basic,
            detail,
            debug
        }

        internal class ImportedFunctions
        {
            /// <summary>
            /// CharSet.Unicode together with LPWStr sends the file name as UTF-16.
            /// </summary>
            [DllImport("mdspproc.dll", EntryPoint = "wTraceInit", CharSet = CharSet.Unicode)]
            public static extern int dll_TraceInit([MarshalAs(UnmanagedType.LPWStr)]string traceFileName, int traceLevel, bool append);

            /// <summary>
            /// With no CharSet given, the message string is marshalled as ANSI by default.
            /// </summary>
            [DllImport("mdspproc.dll", EntryPoint = "wTraceWrite")]
            public static extern int dll_TraceWrite(string traceString, int traceLevel);
        }

        public static void  Init(string traceFileName, TraceLevel traceLevel, bool append)
        {
            Trace.ImportedFunctions.dll_TraceInit(traceFileName, (int)traceLevel, append);
        }

        public static void Write(string traceString, TraceLevel traceLevel)
        {
            Trace.ImportedFunctions.dll_TraceWrite(traceString, (int)traceLevel);
        }

        public static void Write(string traceString)
        {
        }

    }
}
