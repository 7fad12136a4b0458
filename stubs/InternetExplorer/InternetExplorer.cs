// Stand-in for the web browser Internet Explorer, which DraneNia.Tools.HttpHelper.OpenInBrowser
// starts as `<Program Files>\Internet Explorer\IEXPLORE.EXE <link>` when the shell does not open the
// link itself (Mono's shell never opens a link, and its Program Files folder is an empty path, so
// the browser is looked for in "Internet Explorer" under the working folder, where the build puts
// this stand-in beside the program). It hands the link to the desktop's xdg-open.
using System;
using System.Diagnostics;

static class InternetExplorer
{
    static int Main(string[] args)
    {
        if (args.Length == 0) return 1;
        try
        {
            Process xdgOpen = Process.Start(new ProcessStartInfo("xdg-open", "\"" + args[0] + "\"") { UseShellExecute = false });
            xdgOpen.WaitForExit();
            return xdgOpen.ExitCode;
        }
        catch (Exception)
        {
            return 1;
        }
    }
}
