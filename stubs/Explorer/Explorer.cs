// Stand-in for the Windows file browser explorer.exe, started by VReveal.VideoBrowser ("Open file
// location") as `explorer.exe /n, /select, "<file>"`. It hands the file's folder to the desktop's
// xdg-open (a folder argument is opened itself). Windows paths (backslashes) are mapped to '/'.
// Mono starts a program by name only from the working directory or PATH.
using System;
using System.Diagnostics;
using System.IO;

static class Explorer
{
    static int Main(string[] args)
    {
        if (args.Length == 0) return 1;
        string target = args[args.Length - 1].Replace('\\', '/');
        string folder = Directory.Exists(target) ? target : Path.GetDirectoryName(target);
        try
        {
            Process.Start(new ProcessStartInfo("xdg-open", "\"" + folder + "\"") { UseShellExecute = false }).WaitForExit();
            return 0;
        }
        catch (Exception)
        {
            return 1;
        }
    }
}
