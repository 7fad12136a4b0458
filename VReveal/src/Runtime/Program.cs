using System;
using System.Threading;
using DraneNia.Core;
using DraneNia.Player;

namespace VReveal
{
    /// <summary>
    /// The runtime process vRevealR.exe: the UI starts it with "/preview &lt;guid&gt;" for a player or
    /// "/process &lt;guid&gt;" for a processing tool, and it serves the PlayerWrapper or Tool over IPC
    /// under that guid until the UI kills it (a player also ends with the UI).
    /// </summary>
    public static class RuntimeProgram
    {
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length != 2)
                return 1;

            Guid guid = new Guid(args[1]);
            if (args[0] == "/preview")
            {
                PlayerWrapper.guid = guid;
                IPCHelper.CreateServer("PlayerWrapperProxy" + guid.ToString(), "PlayerWrapper", typeof(PlayerWrapper));
            }
            else if (args[0] == "/process")
            {
                Tool.guid = guid;
                IPCHelper.CreateServer("ToolProxy" + guid.ToString(), "Tool", typeof(Tool));
            }
            else
                return 1;

            if (args[0] == "/process")
                Thread.Sleep(Timeout.Infinite);
            // A player runtime is started ahead and may never be used: it ends with the program,
            // once the program's player event sink for this guid no longer answers.
            try
            {
                while (true)
                {
                    Thread.Sleep(2000);
                    Activator.GetObject(typeof(PlayerWrapperEvents), "ipc://PlayerWrapperSink" + guid.ToString() + "/PlayerWrapperEvents").ToString();
                }
            }
            catch (Exception)
            {
            }
            return 0;
        }
    }
}
