using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DraneNia.Core;
using VReveal;
using Xunit;

// The Organize jobs run from the main window: the welcome dialog, the scan of the monitored
// folders (thumbnails and stripes through thumbgen.exe), and the gallery's database.
public class OrganizeTests
{
    static object Field(object o, string name)
    {
        return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
    }

    static void MakeVideo(string file)
    {
        Process.Start(new ProcessStartInfo("ffmpeg", "-loglevel error -y -f lavfi -i testsrc=size=320x240:rate=25 -t 2 \"" + file + "\"") { UseShellExecute = false }).WaitForExit();
    }

    [Fact]
    public void ScanSkipsExcludedFoldersAndTheGallerySurvivesTheRestart()
    {
        string root = Path.Combine(Path.GetTempPath(), "organize-" + Guid.NewGuid().ToString("N"));
        string excluded = Path.Combine(root, "excluded");
        Directory.CreateDirectory(excluded);
        string video = Path.Combine(root, "a.mp4");
        MakeVideo(video);
        MakeVideo(Path.Combine(excluded, "b.mp4"));

        string bin = Path.GetDirectoryName(typeof(OrganizeTests).Assembly.Location);
        IPCHelper.RuntimeExecutable = Path.Combine(bin, "vRevealR.exe");
        // The program starts thumbgen.exe from beside the running exe, here the test host.
        string tool = Path.Combine(Application.StartupPath, "thumbgen.exe");
        File.Copy(Path.Combine(bin, "thumbgen.exe"), tool, true);
        Directory.CreateDirectory(CustomConstants.LocalApplicationData);
        Directory.CreateDirectory(CustomConstants.ApplicationData);
        DesktopConfig desktop = new DesktopConfig();
        desktop.showEditPanel = true;
        desktop.showTipOfTheDay = desktop.checkUpdates = desktop.showPerformanceIndexerSplash = false;
        desktop.Save();
        MonitorConfig monitor = new MonitorConfig();
        monitor.folders.Add(root);
        monitor.nmfolders.Add(excluded);
        monitor.Save(MonitorConfig.Location);
        typeof(MainForm).Assembly.GetType("VReveal.Program").GetMethod("InitProtection", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        Common.Initialize();

        MainForm form = new MainForm();
        VideoManager manager = null;
        bool welcomeShown = false, scanned = false;
        VideoEntry found = null;
        string stripe = "";
        form.Shown += (s, e) =>
        {
            object browse = Field(form, "browseWorkspace");
            manager = (VideoManager)Field(browse, "_videoManager");
            ((VideoMonitor)Field(browse, "_videoMonitor")).ScanningFinished += (s2, e2) => scanned = true;
        };
        DateTime deadline = DateTime.Now.AddSeconds(60);
        System.Threading.Timer timer = null;
        timer = new System.Threading.Timer(_ => form.BeginInvoke((Action)(() =>
        {
            foreach (Form open in Application.OpenForms)
            {
                // The trial state shows the welcome dialog at every start; Start closes it.
                if (open is StartForm && !welcomeShown)
                {
                    welcomeShown = true;
                    IButtonControl start = open.AcceptButton;
                    start.GetType().GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(start, new object[] { EventArgs.Empty });
                    return;
                }
            }
            found = scanned ? manager.FindEntry(video) : null;
            stripe = found == null ? "" : VideoDatabase.ThumbPath + "\\" + Path.GetFileNameWithoutExtension(found.thumbName) + ".stripe.jpg";
            if ((found != null && File.Exists(stripe)) || DateTime.Now > deadline)
            {
                timer.Dispose();
                form.Close();
            }
        })), null, 1000, 1000);
        Application.Run(form);

        Assert.True(welcomeShown);
        Assert.True(scanned);
        Assert.NotNull(found);
        Assert.NotEqual("", found.thumbName);
        Assert.Equal(new System.Drawing.Size(320, 240), found.videoSize);
        Assert.True(File.Exists(stripe));
        Assert.Null(manager.FindEntry(Path.Combine(excluded, "b.mp4")));
        // Closing saved the gallery; the next start reads the same entry back.
        VideoEntry loaded = VideoDatabase.Load(VideoDatabase.Location).videoEntryList.Find(v => v.sourceVideoName == video);
        Assert.Equal(found.thumbName, loaded.thumbName);
        Assert.Equal(found.duration, loaded.duration);
        Directory.Delete(root, true);
    }
}
