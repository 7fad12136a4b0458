/*
 * Runs the Enhance features against the real main window. Run builds the window; a timer polls it
 * every 300 ms on the UI thread, closing modal dialogs one per tick and, once the welcome dialog
 * is gone and the gallery's stripe queue runs, opening the test video and running the job. Get and
 * Call reach private fields, properties and handlers by reflection. Shown, the list of dialog
 * names, and OnDialog, the hook that lets a job keep a dialog open and act on it, are static and
 * shared by every test. The static constructor saves a config that shows the edit panel and
 * suppresses the tip, update and splash dialogs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using DraneNia.Core;
using DraneNia.Player;
using DraneNia.Processing;
using VReveal;
using VReveal.Fix;
using VReveal.Share.ProgressForms;
using VReveal.Tools.Processing;
using Xunit;

// The Enhance jobs run from the main window on a video opened from the gallery, with the player in
// vRevealR.exe and the engine stand-in; modal dialogs that open on the way are noted and closed.
public class EnhanceTests
{
    /// <summary>
    /// One folder per run holds every generated video, snapshot, picture and saved config; InDir
    /// matches gallery entries against it.
    /// </summary>
    static readonly string Dir = Path.Combine(Path.GetTempPath(), "enhance-" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// Type names of every modal dialog met, in order, across all tests; a later test can read what
    /// its own job caused with Last().
    /// </summary>
    static readonly List<string> Shown = new List<string>();
    /// <summary>
    /// When set, it sees each modal dialog first, and a true result leaves that dialog open;
    /// otherwise the dialog is closed. Run clears it after each job.
    /// </summary>
    static Func<Form, bool> OnDialog;

    static EnhanceTests()
    {
        // The config is saved only after TestProgram.Start, so the dialogs it turns off stay off
        // for the first window.
        TestProgram.Start();
        Directory.CreateDirectory(Dir);
        DesktopConfig config = new DesktopConfig();
        config.showEditPanel = true;
        config.showTipOfTheDay = config.checkUpdates = config.showPerformanceIndexerSplash = false;
        config.Save();
    }

    /// <summary>
    /// Instance members only, private ones included; a field wins over a property of the same name.
    /// A name that matches neither makes GetProperty return null, so the call fails with a
    /// NullReferenceException.
    /// </summary>
    static object Get(object o, string name)
    {
        const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        FieldInfo field = o.GetType().GetField(name, all);
        return field != null ? field.GetValue(o) : o.GetType().GetProperty(name, all).GetValue(o);
    }

    /// <summary>
    /// Takes the first method with that name and that number of arguments, instance or static;
    /// overloads with the same count cannot be told apart.
    /// </summary>
    static object Call(object o, string name, params object[] args)
    {
        return o.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static)
            .First(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(o, args);
    }

    /// <summary>
    /// Same as a plain wait loop, but with a 30-second limit; the test fails if done never turns
    /// true.
    /// </summary>
    static void Pump(Func<bool> done)
    {
        Stopwatch w = Stopwatch.StartNew();
        while (!done() && w.Elapsed.TotalSeconds < 30)
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(20);
        }
        Assert.True(done());
    }

    static bool InDir(VideoEntry entry, string name)
    {
        // The gallery may store the name with backslashes, so it is mapped to '/' before it is
        // compared with the full path in Dir.
        return entry.sourceVideoName.Replace('\\', '/') == Path.Combine(Dir, name);
    }

    static string Video(string name, string options = "")
    {
        // Stream metadata such as the rotation is kept when the stream is copied into the MP4.
        string file = Path.Combine(Dir, name + ".mp4");
        // Two ffmpeg runs: a 3-second 320x240 mpeg4 AVI, then a stream copy of it into MP4 with
        // the extra options. The AVI is left beside it.
        foreach (string args in new[] { "-f lavfi -i testsrc=size=320x240:rate=25 -t 3 -c:v mpeg4 \"" + file + ".avi\"", "-i \"" + file + ".avi\" -c copy " + options + " \"" + file + "\"" })
            Process.Start(new ProcessStartInfo("ffmpeg", "-loglevel error -y " + args) { UseShellExecute = false }).WaitForExit();
        return file;
    }

    /// <summary>
    /// Starts the main window, closes the welcome dialog, opens the video from the gallery (as a
    /// click on its thumbnail without autoplay) and runs the job; then the window closes.
    /// </summary>
    static void Run(string video, Action<MainForm, FixPlayer, BrowseWorkspace> job)
    {
        MainForm form = new MainForm();
        Exception failure = null;
        bool welcomed = false, started = false;
        System.Threading.Timer timer = null;
        // The timer starts 1 second after the window is shown and fires every 300 ms on a pool
        // thread; BeginInvoke moves each tick onto the UI thread. Ticks also arrive inside the
        // nested loops of a running job or an open dialog, which is how dialogs opened during a
        // job get closed.
        form.Shown += (s, e) => timer = new System.Threading.Timer(_ => form.BeginInvoke((Action)(() =>
        {
            // Dialogs are handled before anything else, and only one per tick, so a chain of
            // dialogs takes one tick each.
            foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                if (open.Modal)
                {
                    Shown.Add(open.GetType().Name);
                    welcomed |= open is StartForm;
                    if (OnDialog == null || !OnDialog(open)) open.Close();
                    return;
                }
            BrowseWorkspace browse = (BrowseWorkspace)Get(form, "browseWorkspace");
            VideoManager manager = (VideoManager)Get(browse, "_videoManager");
            // The window has shown once the gallery's stripe queue runs.
            if (started || !welcomed || manager.StripeQueue.Paused) return;
            started = true;
            try
            {
                FixPlayer fix = (FixPlayer)Get(form, "fixPlayer");
                VideoEntry entry = manager.Add(video, "none.jpg", true);
                // The new entry appears in the browser asynchronously, so the test waits until its
                // folder browser can find it.
                Pump(() => browse.videoBrowser.FindFolderBrowser(entry) != null);
                Call(browse, "videoBrowser_VideoSelected", browse, new VideoSelectedEventArgs(entry, null, Point.Empty, MouseButtons.None, false));
                // On failure, the message lists the dialogs seen so far, which usually explains
                // why the player did not open.
                Assert.True(fix.player.Opened, string.Join(",", Shown));
                job(form, fix, browse);
            }
            catch (Exception ex) { failure = ex; }
            OnDialog = null;
            timer.Dispose();
            // Closing the main form ends Application.Run, so Run returns even when the job failed.
            form.Close();
        })), null, 1000, 300);
        Application.Run(form);
        if (failure != null) ExceptionDispatchInfo.Capture(failure).Throw();
    }

    /// <summary>
    /// Records parameters as "filter.param" keys. Enable stores "True" or "False" under "enabled",
    /// and GetParam throws for any key that was never set.
    /// </summary>
    class Filters : IFilterConfig
    {
        public Dictionary<string, string> Set = new Dictionary<string, string>();
        public bool SetParam(string f, string p, string v) { Set[f + "." + p] = v; return true; }
        public bool SetParamQuery(string f, string p) { return Set.ContainsKey(f + "." + p); }
        public string GetParam(string f, string p) { return Set[f + "." + p]; }
        public bool Enable(string f, bool enabled) { return SetParam(f, "enabled", enabled.ToString()); }
        public bool AddFilter(string f, string c) { return true; }
        public void Dump(string file) { }
        public IntPtr Handle { get { return IntPtr.Zero; } }
    }

    [Fact]
    public void PlayTakesTheRotationFromMediaInfoLoopsInsideTheTrimAndGoesFullScreen()
    {
        Run(Video("play", "-metadata:s:v:0 rotate=90"), (form, fix, browse) =>
        {
            // The rotate=90 stream metadata written by Video arrives as a rotate angle of 90.
            Assert.Equal(90, fix._fixConfig.rotateAngle);
            fix.playerControls.Play();
            Pump(() => fix.player.Position > 0.3);
            fix.playerControls.checkBoxLoop.CurrentState = 1;
            fix.playerControls.SelectionStart = 1;
            // The loop runs from 1 to 1.5 seconds. After 2 seconds of playing from 1, the position
            // is still inside the range, with margin up to 1.9, only if playback jumped back to
            // the start of the selection.
            fix.playerControls.SelectionEnd = 1.5;
            fix.player.Seek(1);
            fix.player.WaitForProcessing();
            Stopwatch w = Stopwatch.StartNew();
            while (w.Elapsed.TotalSeconds < 2) Application.DoEvents();
            Assert.True(fix.player.Playing);
            Assert.InRange(fix.player.Position, 1, 1.9);
            ((ToolStripMenuItem)Get(fix, "editRotateMenuItem")).PerformClick();
            // One click on the rotate item takes the 90 from the metadata back to 0.
            Assert.Equal(0, fix._fixConfig.rotateAngle);
            ((ToolStripMenuItem)Get(fix, "fullScreenToolStripMenuItem")).PerformClick();
            Assert.Equal(FormBorderStyle.None, form.FormBorderStyle);
            fix.FullScreen = false;
            // Full screen is left first; then toggling the edit button switches the window to
            // PlayerOnly.
            Call(fix, "ToggleEditButton");
            Assert.Equal(MainFormDisplayMode.PlayerOnly, Get(form, "displayMode"));
        });
    }

    [Fact]
    public void AutoplayOfADevicePlaysItLive()
    {
        Run(Video("device"), (form, fix, browse) =>
        {
            // The autoplay arguments are written to the arguments file. CM_AUTOPLAY makes the form
            // read them, and afterwards the file must be gone.
            new Arguments { files = new[] { "vRevealG.exe", "/autoplay", "Camera 1" } }.Save();
            Call(form, "WndProc", Message.Create(form.Handle, CustomConstants.CM_AUTOPLAY, IntPtr.Zero, IntPtr.Zero));
            Assert.Equal("dev://Camera 1", fix.MediaInfo.Format.name);
            Assert.Equal(SourceType.Device, fix.VideoSourceType);
            Pump(() => fix.player.Position > 0.5);
            Assert.True(fix.player.Playing);
            Assert.False(File.Exists(CustomConstants.argsFileName));
        });
    }

    [Fact]
    public void FixesPreviewInTheRuntimeSaveAsOneClickDefaultAndReset()
    {
        Run(Video("fixes"), (form, fix, browse) =>
        {
            FixWorkspace workspace = (FixWorkspace)Get(form, "fixWorkspace");
            ((DraneNia.Skin.Button)Get(form, "buttonEnhance")).Checked = true;
            workspace.editOcfMenuItem.PerformClick();
            Assert.True(fix.OneClickFixChecked && fix._fixConfig.autoEnhance);
            // The second click turns One-Click Fix off again, so the following check of the clean
            // filter starts from a plain config.
            workspace.editOcfMenuItem.PerformClick();
            ((DraneNia.Skin.Button)Get(workspace, "buttonBasic")).PerformClick();
            ((FixSettingsBasic)Get(workspace, "fixSettingsBasic")).buttonClean.Checked = true;
            Pump(() => fix._fixConfig.clean);
            // The player's filter config reports clean as enabled, with "1" under "(enabled)".
            Assert.Equal("1", fix.player.GetFilterConfig().GetParam("clean", "(enabled)"));
            Call(workspace, "saveSettingsAsOneClickFixToolStripMenuItem_Click", workspace, EventArgs.Empty);
            // Reloading from disk shows that the one-click settings were saved, not just held in
            // memory.
            Assert.True(DesktopConfig.Load().oneClickFixConfig.clean);
            workspace.ResetSettings();
            Assert.False(fix._fixConfig.HasFilters);
            Assert.Equal("0", fix.player.GetFilterConfig().GetParam("clean", "(enabled)"));
        });
    }

    [Fact]
    public void TitleSlideShowsTheChosenBackgroundPicture()
    {
        string picture = Path.Combine(Dir, "background.png");
        using (Bitmap red = new Bitmap(640, 360))
        {
            // A plain red background: the slide's centre pixel must come from the chosen picture
            // rather than from the "Beach" template.
            using (Graphics g = Graphics.FromImage(red)) g.Clear(Color.Red);
            red.Save(picture);
        }
        SlideConfig config = new SlideConfig { BackImage = picture };
        config.TextLines.Add("Holiday");
        using (Bitmap slide = SlideTemplateCollection.Render(config, new Size(320, 240), "Beach"))
            Assert.Equal(Color.Red.ToArgb(), slide.GetPixel(160, 120).ToArgb());
        TemplateForm templates = new TemplateForm(config, new Size(320, 240), null);
        // Each template button gets a preview overlay built from the same config.
        Assert.All((List<DraneNia.Skin.Button>)Get(templates, "_buttons"), b => Assert.NotNull(b.OverlayImage));
    }

    [Fact]
    public void SnapshotJoinsTheGalleryUnderItsVideo()
    {
        // 1.5 seconds of red, then blue: the snapshot at 2 seconds is blue.
        string clip = Path.Combine(Dir, "snap.mp4");
        // 1.5 seconds of red, then 1.5 seconds of blue.
        Process.Start(new ProcessStartInfo("ffmpeg", "-loglevel error -y -f lavfi -i color=red:size=320x240:rate=25:duration=1.5 -f lavfi -i color=blue:size=320x240:rate=25:duration=1.5 -filter_complex concat=n=2 -c:v mpeg4 \"" + clip + "\"") { UseShellExecute = false }).WaitForExit();
        Run(clip, (form, fix, browse) =>
        {
            fix.player.Seek(2);
            fix.player.WaitForProcessing();
            ((ToolStripMenuItem)Get(fix, "movieCaptureSnapshotMenuItem")).PerformClick();
            // The first snapshot of a video is named after it with "_snapshot.jpg".
            VideoEntry snapshot = browse.videoBrowser.FindAllEntries(VideoEntry.FlagsEx.Snapshot).Find(e => InDir(e, "snap_snapshot.jpg"));
            using (Bitmap image = new Bitmap(snapshot.sourceVideoName.Replace('\\', '/')))
            {
                // The snapshot is saved as a 1368x1024 JPEG, not at the 320x240 size of the
                // source; its centre pixel is checked for blue.
                Assert.Equal(new Size(1368, 1024), image.Size);
                Assert.Equal(System.Drawing.Imaging.ImageFormat.Jpeg, image.RawFormat);
                Color pixel = image.GetPixel(684, 512);
                Assert.True(pixel.B > 200 && pixel.R < 50 && pixel.G < 50, pixel.ToString());
            }
        });
    }

    [Fact]
    public void PanoramaShowsTheUpgradeInTrialAndIsSavedBehindTheCheck()
    {
        Run(Video("pano"), (form, fix, browse) =>
        {
            fix.playerControls.SelectionStart = 0.5;
            Call(form, "panoramaMenuItem_Click", form, EventArgs.Empty);
            // In Trial, the panorama command shows the upgrade dialog, which the tick closes, and
            // starts no render.
            Assert.Equal("PanoramaUpgradeForm", Shown.Last());
            Assert.False(PanoramaRenderer.Instance.IsBusy());

            // Only the PanoramaViewer is kept open, after its save handler has run. Call returns
            // null for that void handler, so the predicate is true; any other dialog is closed.
            OnDialog = f => f is PanoramaViewer && Call(f, "buttonPanoramaSave_Click", f, EventArgs.Empty) == null;
            PanoramaRenderer.Instance.CreateProcessingItemsAndStart(fix, (DesktopConfig)Get(form, "desktopConfig"));
            // The second item starts at the selection start set above.
            Assert.Equal(0.5, ((RenderToolVideoItem)PanoramaRenderer.Instance.Items[1]).toolConfig.startTimestamp);
            new PanoramaProgressForm(form, PanoramaRenderer.Instance).Show();
            PanoramaRenderer.Instance.Render();
            // The render is done once pano_panorama.jpg shows up in the gallery as a panorama
            // entry.
            Pump(() => browse.videoBrowser.FindAllEntries(VideoEntry.FlagsEx.Panorama).Exists(e => InDir(e, "pano_panorama.jpg")));
        });
    }

    [Fact]
    public void SnapshotViewerStepsToTheNextAndBack()
    {
        List<string> titles = new List<string>();
        Run(Video("view"), (form, fix, browse) =>
        {
            ((ToolStripMenuItem)Get(fix, "movieCaptureSnapshotMenuItem")).PerformClick();
            ((ToolStripMenuItem)Get(fix, "movieCaptureSnapshotMenuItem")).PerformClick();
            VideoEntry first = browse.videoBrowser.FindAllEntries(VideoEntry.FlagsEx.Snapshot).Find(e => InDir(e, "view_snapshot.jpg"));
            // Tick one records the first title and presses Next, tick two records the next title
            // and presses Previous, and tick three records the title again and closes the viewer,
            // so titles ends with three entries.
            OnDialog = f =>
            {
                titles.Add(f.Text);
                if (titles.Count < 3) Call(f, titles.Count == 1 ? "buttonNextImage_Click" : "buttonPrevImage_Click", f, EventArgs.Empty);
                return titles.Count < 3;
            };
            Call(browse, "videoBrowser_VideoSelected", browse, new VideoSelectedEventArgs(first, null, Point.Empty, MouseButtons.Left, false));
        });
        Assert.EndsWith("view_snapshot.jpg", titles[0]);
        Assert.NotEqual(titles[0], titles[1]);
        Assert.Equal(titles[0], titles[2]);
    }

    [Fact]
    public void FixConfigKeepsItsSettingsThroughSaveAndLoad()
    {
        FixConfig config = new FixConfig { clean = true, rotateAngle = 90, colorTemperature = 80, aspectRatioValue = FixConfig.AspectRatios.Aspect16to9 };
        config.slideBlendInConfig.TextLines.Add("Holiday");
        string file = Path.Combine(Dir, "fix.xml");
        config.Save(file);
        FixConfig loaded = FixConfig.Load(file);
        // Equal compares the whole config after the XML round trip; the slide's text line is
        // checked on its own as well.
        Assert.True(config.Equal(loaded));
        Assert.Equal("Holiday", loaded.slideBlendInConfig.TextLines[0]);
    }

    [Fact]
    public void PanoramaStitchTakesTheRotationAndCapsTrialFramesAbove480()
    {
        PanoramaRenderer.CreateInstance(new Control());
        // The item class is found by name and built by reflection, with
        // PanoramaRenderer.CreateInstance called first.
        Type item = typeof(MainForm).Assembly.GetType("VReveal.PanoramaProcessVideoItem");
        foreach (int height in new[] { 360, 720 })
        {
            ToolConfig tool = new ToolConfig { frameSize = new Size(height * 4 / 3, height) };
            object stitch = Activator.CreateInstance(item, PanoramaRenderer.Instance, tool, new FixConfig { rotateAngle = 90 }, PanoramaMode.Stitch);
            Filters filters = new Filters();
            Call(stitch, "SetupFilters", filters);
            Assert.Equal("90", filters.Set["null_filter.rotate_angle"]);
            // For 480x360 frames the panorama height is never set, while for 960x720 it is, so
            // Trial frames are capped only above 480 lines.
            Assert.Equal(height > 480, filters.Set.ContainsKey("panorama_stitch.panorama_height"));
        }
    }

    [Fact]
    public void BasicAndAdvancedPanelsShowTheirControlsBesideThePlayer()
    {
        // A new config shows the panels beside the player and opens them on Titles.
        new DesktopConfig { showEditPanel = true, showTipOfTheDay = false, checkUpdates = false, showPerformanceIndexerSplash = false }.Save();
        Run(Video("panels"), (form, fix, browse) =>
        {
            FixWorkspace workspace = (FixWorkspace)Get(form, "fixWorkspace");
            ((DraneNia.Skin.Button)Get(form, "buttonEnhance")).Checked = true;
            Application.DoEvents();
            Control host = (Control)Get(workspace, "panelTabHost");
            Func<Control, Rectangle> onScreen = c => c.RectangleToScreen(c.ClientRectangle);
            // At the window's first size the position label leaves One-Click Fix free for clicks.
            Assert.False(onScreen(fix.playerControls.buttonOneClickFix).IntersectsWith(onScreen((Control)Get(fix.playerControls, "labelPosition"))));
            // Under Mono a window made before its parent's stays on a hidden window.
            MethodInfo windowParent = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI").GetMethod("GetParent", BindingFlags.Static | BindingFlags.NonPublic);
            Action<string, string, string> shows = (tab, panelName, control) =>
            {
                ((DraneNia.Skin.Button)Get(workspace, tab)).PerformClick();
                Application.DoEvents();
                Control panel = (Control)Get(workspace, panelName);
                Assert.True(panel.Visible, tab);
                // The panel's native parent must be the host's window, not a hidden one.
                Assert.Equal(host.Handle, (IntPtr)windowParent.Invoke(null, new object[] { panel.Handle, false }));
                Assert.True(onScreen(host).Contains(onScreen((Control)Get(panel, control))), control);
            };
            shows("buttonBasic", "fixSettingsBasic", "buttonClean");
            shows("buttonTuning", "fixSettingsFine", "trackBarWhiteBalance");
            // a stored crop and focus come back as they were saved
            FixSettingsFine fine = (FixSettingsFine)Get(workspace, "fixSettingsFine");
            FixConfig stored = new FixConfig { stabilizationZoom = 1.15, sharpenFocus = 0.02f };
            fine.Update(stored, fix.MediaInfo);
            fine.Apply(stored);
            // The crop zoom and the focus survive a pass through the fine settings panel
            // unchanged.
            Assert.Equal(new object[] { 1.15, (double)0.02f }, new object[] { stored.stabilizationZoom, stored.sharpenFocus });
            // The colour chooser's right edge lies within the host's horizontal span.
            Assert.InRange(onScreen((Control)Get(Get(workspace, "fixSettingsEffectsFine"), "colorChooser")).Right, onScreen(host).Left, onScreen(host).Right);
        });
    }
}
