// Stand-in for the engine's thumbnail tool thumbgen.exe (not in the repository), started by
// VReveal.Tools.ThumbGen as `thumbgen "<video>" "<image>" <count> vreveal`. It hands the work to
// Debian's ffprobe/ffmpeg: it prints "#duration = ", "#width = " and "#height = " lines, writes one
// frame (count 1) or a strip of <count> 3:2 tiles side by side, and prints one "snap" line per
// thumb. The image is written under another name and then moved, so a reader never sees half
// of it. Windows paths (backslashes) are mapped to '/'.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;

static class ThumbGen
{
    static string Run(string tool, string args)
    {
        ProcessStartInfo info = new ProcessStartInfo(tool, args) { UseShellExecute = false, RedirectStandardOutput = true };
        using (Process p = Process.Start(info))
        {
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return p.ExitCode == 0 ? output : null;
        }
    }

    static int Main(string[] args)
    {
        if (args.Length < 3) return 1;
        string video = args[0].Replace('\\', '/'), image = args[1].Replace('\\', '/');
        int count = int.Parse(args[2], CultureInfo.InvariantCulture);
        string info = Run("ffprobe", "-v error -select_streams v:0 -show_entries stream=width,height:format=duration -of default=nw=1 \"" + video + "\"");
        if (info == null) return 1;
        double duration = 0;
        foreach (string line in info.Split('\n'))
        {
            string[] kv = line.Trim().Split('=');
            if (kv.Length != 2) continue;
            if (kv[0] == "duration") double.TryParse(kv[1], NumberStyles.Float, CultureInfo.InvariantCulture, out duration);
            else Console.WriteLine("#" + kv[0] + " = " + kv[1]);
        }
        Console.WriteLine("#duration = " + duration.ToString(CultureInfo.InvariantCulture));
        string filter = count == 1 ? "" : string.Format(CultureInfo.InvariantCulture,
            "-vf \"fps={0}/{1},scale=180:120:force_original_aspect_ratio=decrease,pad=180:120:(ow-iw)/2:(oh-ih)/2,tile={0}x1\" ",
            count, Math.Max(duration, 0.1));
        string seek = count == 1 ? string.Format(CultureInfo.InvariantCulture, "-ss {0} ", duration / 2) : "";
        if (Run("ffmpeg", "-v error -y " + seek + "-i \"" + video + "\" " + filter + "-frames:v 1 \"" + image + ".part.jpg\"") == null) return 1;
        // nothing at the middle (a still image's one frame lies before it): the first frame
        if (!File.Exists(image + ".part.jpg") && Run("ffmpeg", "-v error -y -i \"" + video + "\" " + filter + "-frames:v 1 \"" + image + ".part.jpg\"") == null) return 1;
        File.Delete(image);
        File.Move(image + ".part.jpg", image);
        for (int i = 1; i <= count; i++) Console.WriteLine("snap " + i);
        return 0;
    }
}
