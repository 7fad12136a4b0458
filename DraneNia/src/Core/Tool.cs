/*
 * Wraps a native processing tool in mdspproc.dll behind a remotable object and forwards its
 * progress callbacks to a client-side event sink over IPC remoting. The constructor initializes
 * remoting through Common, obtains the ToolEvents sink whose channel name includes the static
 * guid, then runs MLProtect.InitializeProtection. Create must run before any other call, since it
 * fills the native handle, registers the callback and records the name used in error text. After
 * most native calls, Common.CheckResult is used to surface errors. Destroy releases the handle and
 * unregisters the ToolProxy and ToolSink channels built from the same guid.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Channels;
using System.Security.Permissions;
using System.Diagnostics;
using DraneNia.Core;

namespace DraneNia.Core
{
    public class Tool : MarshalByRefObject, ITool
    {
        /// <summary>
        /// P/Invoke entry points; every one except wToolCreate takes the handle that wToolCreate
        /// wrote as its first argument.
        /// </summary>
        private class ImportedFunctions
        {
            /// <summary>
            /// The handle goes by ref so the native side can write the new tool handle into
            /// _hTools.
            /// </summary>
            [DllImport("mdspproc.dll", EntryPoint = "wToolCreate")]
            public static extern int dll_ToolCreate
            (
                [In, Out] ref IntPtr hTools,
                string toolName
            );

            [DllImport("mdspproc.dll", EntryPoint = "wToolDestroy")]
            public static extern int dll_ToolDestroy(IntPtr hTools);
            
            [DllImport("mdspproc.dll", EntryPoint = "wToolSetParam")]
            public static extern int dll_ToolSetParam(IntPtr hTools, string paramName, string value);
            
            /// <summary>
            /// The native side writes the value into caller-allocated memory; GetParam supplies a
            /// 256-byte buffer.
            /// </summary>
            [DllImport("mdspproc.dll", EntryPoint = "wToolGetParam")]
            public static extern int dll_ToolGetParam(IntPtr hTools, string paramName, IntPtr value);
            
            [DllImport("mdspproc.dll", EntryPoint = "wToolSetCallback")]
            public static extern int dll_ToolSetCallback(IntPtr hTools, CallbackFcn pCb);
            
            [DllImport("mdspproc.dll", EntryPoint = "wToolGetFilterConfig")]
            public static extern int dll_ToolGetFilterConfig
            (
                IntPtr hTools, 
                [In, Out] ref IntPtr hFilterConfig, 
                int streamType
            );

            [DllImport("mdspproc.dll", EntryPoint = "wToolTerminate")]
            public static extern int dll_ToolTerminate(IntPtr hTools);

            /// <summary>
            /// Only this import is declared Unicode with LPWStr paths; the other string parameters
            /// use the default ANSI marshalling, which is why GetParam reads its result with
            /// PtrToStringAnsi.
            /// </summary>
            [DllImport("mdspproc.dll", EntryPoint = "wToolProcess",
                   CharSet = CharSet.Unicode)]
            public static extern int dll_ToolProcess
            (
                IntPtr     hTools,
                [MarshalAs(UnmanagedType.LPWStr)]string inputFile,
                [MarshalAs(UnmanagedType.LPWStr)]string outputFile,
                [MarshalAs(UnmanagedType.LPWStr)]string configFile,
                IntPtr hFilters
            );
        }

        /// <summary>
        /// Signature of the native progress callback; the event type arrives as an int and is read
        /// as EventType.
        /// </summary>
        private delegate void CallbackFcn(string toolName, EventType eventType, double value);
        private string _toolName;
        
        /// <summary>
        /// Sink reached through the IToolEvents proxy; OnCallbackEvent relays each native progress
        /// report to whoever subscribed to CallbackEvent.
        /// </summary>
        public class ToolEvents : MarshalByRefObject, IToolEvents
        {
            // event used to notify clients
            public event ToolEventHandler CallbackEvent;

            // actual event call from protected code to client event
            // this gets called from the above callback
            public void OnCallbackEvent(ITool tool, Tool.EventType eventType, double value)
            {
                // With no subscriber the report is dropped rather than raising a
                // NullReferenceException.
                if (CallbackEvent != null)
                    CallbackEvent(tool, eventType, value);
            }

            // This is required to prevent the remoting system for trying to
            // garbage collect this object before it goes out of scope
            public override object InitializeLifetimeService()
            {
                return null;
            }
        }

        public IToolEvents Events 
        { 
            get { return _events; } 
        }

        /// <summary>
        /// Order matters: remoting must be initialized before the sink lookup, and guid must
        /// already be assigned, because both this sink name and the channels Destroy unregisters
        /// are built from it.
        /// </summary>
        public Tool()
        {
            // Initialize remoting
            Common.Initialize();

            // the Event class is created w/in the client 
            _events = (IToolEvents) IPCHelper.CreateRemoteInstanceAndWait(
             string.Concat("ToolSink", guid.ToString()), "ToolEvents", typeof(IToolEvents)); 

            MLProtect.InitializeProtection();
        }

        /// <summary>
        /// Stays zero until Create succeeds; Destroy uses zero to skip the native release.
        /// </summary>
        private IntPtr _hTools = new IntPtr(0);
        private IToolEvents _events;
        /// <summary>
        /// Static, so every Tool in the process shares the same channel names.
        /// </summary>
        public static Guid guid;
        
        /// <summary>
        /// Values run from 0 (Started) to 7 (ProcessingError) and are what the native callback
        /// reports as an int, so reordering the members changes how reports are read.
        /// </summary>
        public enum EventType : int
        {
            Started = 0,
            Opened,
            Running,
            Finished,
            Terminated,
            PartStarted,
            PartFinished,
            ProcessingError
        }
        
        // Callback function used to monitor progress state, pass to wToolSetCallback
        private CallbackFcn _callbackFcn;

        // This is required to prevent the remoting system for trying to
        // garbage collect this object before it goes out of scope
        public override object InitializeLifetimeService()
        {
            return null;
        }

        /// <summary>
        /// Call once before SetParam, GetParam, Process and the rest; the return code of
        /// wToolCreate is ignored and errors are surfaced through Common.CheckResult.
        /// </summary>
        public void Create(string toolName)
        {
            ImportedFunctions.dll_ToolCreate(ref _hTools, toolName);
            Common.CheckResult();

            // Kept in a field so the delegate is not garbage-collected while native code still
            // holds the function pointer it was marshalled to.
            _callbackFcn = new CallbackFcn(OnCallbackEvent);
            ImportedFunctions.dll_ToolSetCallback(_hTools, _callbackFcn);

            // Used only to name the tool in exception messages.
            _toolName = toolName;
        }

        /// <summary>
        /// Called by the library and route to the client event
        /// </summary>
        private void OnCallbackEvent(string toolName, EventType eventType, double value)
        {
            // The native toolName argument is not forwarded; clients receive this Tool as the
            // source instead.
            _events.OnCallbackEvent(this, eventType, value);
        }
        
        /// <summary>
        /// The native release runs only for a non-zero handle, while the remoting teardown runs
        /// regardless.
        /// </summary>
        public void Destroy()
        {
            if (_hTools != (IntPtr)0)
            {
                ImportedFunctions.dll_ToolDestroy(_hTools);
            }

            // Un-Initialize remoting
            Common.Uninitialize();            
            IPCHelper.UnregisterChannel(string.Concat("ToolProxy", guid.ToString()));
            IPCHelper.UnregisterChannel(string.Concat("ToolSink", guid.ToString()));
        }

        /// <summary>
        /// A native return of 0 means failure and throws a message assembled from localized
        /// fragments, in the form "&lt;failed to&gt; &lt;set param&gt; 'name' &lt;for tool&gt;
        /// 'toolName'". Otherwise Common.CheckResult may still throw; the method never returns
        /// false.
        /// </summary>
        public bool SetParam(string paramName, string value)
        {
            if (ImportedFunctions.dll_ToolSetParam(_hTools, paramName, value) == 0)
            {
                string strLocFailedTo = Localization.LocalizationPelsaviaCore.useString("strLocFailedTo");
                string strLocSetParam = Localization.LocalizationPelsaviaCore.useString("strLocSetParam");
                string strLocForTool = Localization.LocalizationPelsaviaCore.useString("strLocForTool");

                throw new Exception
                    (
                        strLocFailedTo + " " + strLocSetParam + " '" + paramName + "' " + strLocForTool + " '" + _toolName + "'"
                    );
            }
            Common.CheckResult();
            return true;
        }

        /// <summary>
        /// Allocates a 256-byte CoTaskMem buffer for the native side to fill with an ANSI string. A
        /// native return of 0 throws the same style of localized message as SetParam.
        /// </summary>
        public string GetParam(string paramName)
        {
            IntPtr ptrVal = Marshal.AllocCoTaskMem(256);
            if (ImportedFunctions.dll_ToolGetParam(_hTools, paramName, ptrVal) == 0)
            {
                string strLocFailedTo = Localization.LocalizationPelsaviaCore.useString("strLocFailedTo");
                string strLocGetParam = Localization.LocalizationPelsaviaCore.useString("strLocGetParam");
                string strLocForTool = Localization.LocalizationPelsaviaCore.useString("strLocForTool");

                throw new Exception
                    (                                        
                        strLocFailedTo + " " + strLocGetParam + " '" + paramName + "' " + strLocForTool + " '" + _toolName + "'"
                    );
            }
            // Reads up to the first null byte, then frees the buffer.
            string result = Marshal.PtrToStringAnsi(ptrVal);
            Marshal.FreeCoTaskMem(ptrVal);

            return result;
        }

        /// <summary>
        /// A zero handle from the native side yields null instead of a FilterConfig;
        /// Common.CheckResult is not consulted here.
        /// </summary>
        public IFilterConfig GetFilterConfig(StreamType streamType)
        {
            IntPtr ptrHandle = new IntPtr(0);
            
            ImportedFunctions.dll_ToolGetFilterConfig(_hTools, ref ptrHandle, (int)streamType);

            if (ptrHandle == (IntPtr)0)
            {
                return null;
            }

            return new FilterConfig(ptrHandle);
        }


        /// <summary>
        /// Only forwards to wToolTerminate; the handle is still released by Destroy.
        /// </summary>
        public void Terminate()
        {
            ImportedFunctions.dll_ToolTerminate(_hTools);
        }
        
        /// <summary>
        /// filters must be non-null, because its Handle is read directly; a null from
        /// GetFilterConfig passed here throws NullReferenceException.
        /// </summary>
        public void Process(string inputFile, string outputFile, string configFile, IFilterConfig filters)
        {
            ImportedFunctions.dll_ToolProcess(_hTools, inputFile, outputFile, configFile, filters.Handle);
            Common.CheckResult();
        }
    }
}
