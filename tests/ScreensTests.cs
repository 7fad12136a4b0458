/*
 * Tests that open the program's dialogs and forms and read back what they show, mostly by
 * reflection. Call invokes a method found by name and argument count, Field reads a field, and Loc
 * looks up a localized string. Answer runs code that opens modal dialogs on the test thread. A
 * WinForms timer ticking inside the modal loop hands each newly shown modal form once to a
 * callback that reads and closes it. The static constructor runs TestProgram's one-time start and
 * turns usage tracking off. Several tests save DesktopConfig to disk, so saved settings carry over
 * between tests.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AldeZo;
using AldeZo.model;
using AldeZo.presenter;
using DraneNia.Core;
using DraneNia.Processing;
using UploadServer;
using VReveal;
using VReveal.Controls;
using VReveal.Fix;
using VReveal.Tools;
using VReveal.UsageTracking;
using Xunit;

// The main window's other screens through the program's own classes, with the stand-in
// server on a free port for the outside hosts and the runtime and engine stand-ins for renders.
public class ScreensTests
{
    /// <summary>
    /// Folder of the test assembly, where the tip file shipped with the tests is copied from.
    /// </summary>
    static readonly string Bin = Path.GetDirectoryName(typeof(ScreensTests).Assembly.Location);
    /// <summary>
    /// Lets Call and Field reach private and static members as well as public ones.
    /// </summary>
    const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

    static ScreensTests()
    {
        // Calling the empty Start forces TestProgram's static constructor to run before anything
        // here.
        TestProgram.Start();
        // as MainForm sets it from desktop.xml before any screen opens
        BBPing.ENABLE_TRACKING = false;
    }

    static object Call(object target, string method, params object[] args)
    {
        // Picks the first method, in reflection order, whose name and parameter count match;
        // overloads with equal counts are not told apart, and no match makes First throw.
        return target.GetType().GetMethods(Any).First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(target, args);
    }

    static string Loc(string name)
    {
        // Finds the localization class by name in the program assembly and calls its one-string
        // useString, so expected messages are compared with the program's own text.
        return (string)typeof(MainForm).Assembly.GetType("VReveal.Localization").GetMethod("useString", new[] { typeof(string) }).Invoke(null, new object[] { name });
    }

    static object Field(object target, string name)
    {
        // GetField returns null for an unknown name, so a misspelt field fails with a
        // NullReferenceException.
        return target.GetType().GetField(name, Any).GetValue(target);
    }

    static void MakeVideo(string file)
    {
        // Writes a two-second 320x240 test pattern at 25 frames per second with ffmpeg and waits
        // for it to exit; the container follows the file's extension.
        Process.Start(new ProcessStartInfo("ffmpeg", "-loglevel error -y -f lavfi -i testsrc=size=320x240:rate=25 -t 2 \"" + file + "\"") { UseShellExecute = false }).WaitForExit();
    }

    /// <summary>
    /// Runs open on this thread; each modal form it shows is handed once to answer, which closes
    /// it, found by a timer of the modal loop.
    /// </summary>
    static void Answer(Action open, Action<Form> answer)
    {
        // Forms already handed over, so a modal still visible on a later tick is not answered
        // twice.
        var answered = new HashSet<Form>();
        var timer = new System.Windows.Forms.Timer { Interval = 500 };
        timer.Tick += (s, e) =>
        {
            // Takes the last form in OpenForms order that is modal, visible and not yet answered.
            Form modal = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !answered.Contains(f));
            // outside the tick, so the timer answers the modal forms the answer opens
            if (modal != null && answered.Add(modal))
                modal.BeginInvoke((Action)(() => answer(modal)));
        };
        // Started before open, because open blocks inside the dialog's modal loop and only the
        // ticks can reach the dialog.
        timer.Start();
        // Disposing in finally stops the timer even when open throws, so it cannot answer a later
        // test's forms.
        try { open(); }
        finally { timer.Dispose(); }
    }

    [Fact]
    public void OptionsRoundTripThroughDesktopXml()
    {
        DesktopConfig config = new DesktopConfig { culture = "de-DE", checkUpdates = false, showAds = false, sendUsageStats = false,
            showTipOfTheDay = false, disableAutoPlay = true, fastPreviewResolution = FastPreviewResolution.Res360p };
        OptionsForm options = new OptionsForm();
        // Passes config into the form and back out into a fresh config, which is then saved and
        // reloaded from desktop.xml.
        Call(options, "Apply", config);
        DesktopConfig changed = new DesktopConfig();
        Call(options, "Update", changed);
        changed.Save();
        DesktopConfig loaded = DesktopConfig.Load();
        // Compares six of the seven applied values; showAds is checked on its own below.
        Assert.Equal(new object[] { "de-DE", false, false, false, true, FastPreviewResolution.Res360p },
            new object[] { loaded.culture, loaded.checkUpdates, loaded.sendUsageStats, loaded.showTipOfTheDay, loaded.disableAutoPlay, loaded.fastPreviewResolution });
        // the trial keeps the news strip
        Assert.True(loaded.showAds);
    }

    [Fact]
    public void MainWindowClosesOnTheRestartedCopysMessage()
    {
        DesktopConfig config = new DesktopConfig();
        // Turns off the other startup prompts, so the first modal Answer sees is the welcome
        // dialog.
        config.showTipOfTheDay = config.checkUpdates = config.showPerformanceIndexerSplash = false;
        config.Save();
        MainForm form = new MainForm();
        bool posted = false, timedOut = false;
        // The welcome dialog shows at every start in the trial; then the new copy (Program.Main with
        // /restart:<hwnd>) posts CM_RESTART to the window, from outside Mono's own queue.
        Answer(() => Application.Run(form), modal =>
        {
            // Closing the welcome dialog lets the main window carry on; the message is posted two
            // seconds later from a separate timer.
            modal.Close();
            var post = new System.Windows.Forms.Timer { Interval = 2000 };
            // Disposes the timer with the window, so it cannot tick after the run ends.
            form.FormClosed += (s, e) => post.Dispose();
            post.Tick += (s, e) =>
            {
                post.Stop();
                // Posts the message number straight to the window handle; posted records whether
                // PostMessage accepted it.
                posted = Win32API.PostMessage(form.Handle, 1690u, 0, 0);
                // Adds a fallback: if the window is still open thirty seconds later, timedOut is
                // set and the window is closed, so Application.Run returns.
                post.Tick += (s2, e2) => { timedOut = true; form.Close(); };
                post.Interval = 30000;
                post.Start();
            };
            post.Start();
        });
        // Passes only if the message was posted, the window closed before the fallback fired, and
        // it was disposed.
        Assert.True(posted);
        Assert.False(timedOut);
        Assert.True(form.IsDisposed);
    }

    [Fact]
    public void UnopenableFileShowsTheExceptionForm()
    {
        DesktopConfig config = new DesktopConfig();
        FixPlayer player = new FixPlayer();
        Call(player, "SetupDesktop", config, new FixWorkspace());
        // GetTempFileName creates an empty file, which exists but holds no video.
        string file = Path.GetTempFileName();
        string message = null;
        Answer(() => Call(player, "Open", file, null), modal =>
        {
            message = ((ExceptionForm)modal).Message;
            modal.Close();
        });
        // The form must show the localized not-valid-video text.
        Assert.Equal(Loc("strLocNotValidVideoFile"), message);
    }

    [Fact]
    public void FailedRenderShowsTheFatalErrorForm()
    {
        // The render's events reach a window with a handle; as the main window, it stays open.
        Form owner = new Form();
        // Reading Handle creates the window handle now, before the render posts to it.
        IntPtr handle = owner.Handle;
        ProcessVideo.CreateInstance(owner);
        new RenderProgressForm(owner, ProcessVideo.Instance);
        // GetTempFileName creates only the part before the added suffix, so the input file does
        // not exist and the render fails.
        ToolConfig tool = new ToolConfig { inputFile = Path.GetTempFileName() + ".none.avi", outputFile = Path.GetTempFileName() + ".avi", duration = 2, endTimestamp = 2 };
        ProcessVideo.Instance.Items.Add(new VReveal.ProcessVideoItem(ProcessVideo.Instance, tool, new FixConfig()));
        string message = null;
        Answer(() =>
        {
            ProcessVideo.Instance.Render();
            Stopwatch w = Stopwatch.StartNew();
            // Pumps messages until the error form has been read or sixty seconds pass; Answer's
            // timer only ticks while messages are pumped.
            while (message == null && w.Elapsed.TotalSeconds < 60)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }, modal =>
        {
            message = ((DrareLio.FatalErrorForm)modal).TextMessage;
            modal.Close();
        });
        // Expected text is the localized error prefix, a space, then the output path.
        Assert.Equal(Loc("strLocErrorProcessing") + " " + tool.outputFile, message);
    }

    [Fact]
    public void AboutShowsTheEngineVersionAndRevision()
    {
        Version v = typeof(MainForm).Assembly.GetName().Version;
        string label = ((Label)Field(new FormAbout(), "labelCarmelVersion")).Text;
        // The label must end with the engine's distro string, a hyphen, the first three parts of
        // the program assembly's version, a dot and the revision number.
        Assert.EndsWith(": " + Common.GetVersion().szDistro + "-" + v.Major + "." + v.Minor + "." + v.Build + "." + SvnData.Revision, label);
    }

    [Fact]
    public void TipsBesideTheProgramAreListedUpToTheFirstGap()
    {
        // The shipped tip goes beside the running program, here the test host.
        string tips = Path.Combine(Application.StartupPath, "tips");
        Directory.CreateDirectory(tips);
        File.Copy(Path.Combine(Bin, "tips", "tip_1.htm"), Path.Combine(tips, "tip_1.htm"), true);
        // tip_2 is missing, so listing stops after tip_1 and tip_3 is left out.
        File.WriteAllText(Path.Combine(tips, "tip_3.htm"), "<p>after a gap</p>");
        // The constructor fills tipsList, read here from its private field.
        List<string> listed = (List<string>)Field(new TipOfDayForm(), "tipsList");
        Assert.Equal("tip_1.htm", Path.GetFileName(Assert.Single(listed)));
    }

    [Fact]
    public void UpdateCheckOffersOnlyANewerVersion()
    {
        StandInServer server = TestProgram.Server;
        Version running = typeof(MainForm).Assembly.GetName().Version;
        Func<string> check = () =>
        {
            CheckUpdate update = new CheckUpdate();
            // Runs the background worker's DoWork handler directly and synchronously on this
            // thread, with no sender.
            Call(update, "worker_DoWork", null, new DoWorkEventArgs(false));
            return (string)Field(update, "downloadURL");
        };
        // Three checks: before any LatestVersion is set, with the running major.minor, and with
        // one minor version higher.
        string none = check();
        server.LatestVersion = new Version(running.Major, running.Minor);
        string same = check();
        server.LatestVersion = new Version(running.Major, running.Minor + 1);
        string newer = check();
        // An empty downloadURL means no update was offered.
        Assert.Equal(new[] { "", "" }, new[] { none, same });
        // The address ends in the offered version and .exe; a LatestVersion of 2.6, for example,
        // ends it with -2.6.exe.
        Assert.Equal(UploadServices.OutsideHosts.Map("http://outside/download/vReveal-") + server.LatestVersion + ".exe", newer);
    }

    [Fact]
    public void NewsStripReadsTheTrialFeedFromTheServer()
    {
        // Reads the private static trial feed address the gallery uses and checks only its ending.
        string address = (string)typeof(BrowseWorkspace).GetField("RSS_ADDRESS_FREE", Any).GetValue(null);
        Assert.EndsWith("/feed/v3/feed.xml", address);

        // as the gallery joins its strip, on the window's thread; the strip's Next shows the other item
        RssViewSkinned strip = new RssViewSkinned();
        // A window synchronization context on this thread lets the presenter post its results
        // here, where DoEvents runs them.
        SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        new RssPresenter(strip, new RssModel()).SetRssAddress(address);
        Label text = (Label)Field(strip, "labelDescription");
        var shown = new List<string>();
        Stopwatch w = Stopwatch.StartNew();
        // For up to twenty seconds, records each new description text and clicks Next, until two
        // distinct texts are seen.
        while (shown.Count < 2 && w.Elapsed.TotalSeconds < 20)
        {
            Application.DoEvents();
            Thread.Sleep(20);
            if (text.Text != "" && !shown.Contains(text.Text))
            {
                shown.Add(text.Text);
                Call(strip, "buttonNext_Click", null, EventArgs.Empty);
            }
        }
        // Sorted before comparing, so the order in which the items show does not matter.
        Assert.Equal(new[] { "Enhance your videos.", "Upload the enhanced videos to YouTube or Facebook." }, shown.OrderBy(t => t));
    }

    [Fact]
    public void ActivationFromThePanoramaPromptEndsInTheServersRefusal()
    {
        // Each message text or dialog result the activation flow shows, in order.
        var shown = new List<string>();
        Answer(() => Call(new VReveal.Upgrade.PanoramaUpgradeForm(), "buttonUpgrade_Click", null, EventArgs.Empty), modal =>
        {
            if (modal is UpgradeForm)
            {
                // a version 2 key is turned away before the server, then a version 3 key goes to it
                foreach (string key in new[] { "MDAAAA-BBBBBB-CCCCCC-DDDDDD", "VR3PRM-BBBBBB-CCCCCC-DDDDDD" })
                {
                    ((Control)Field(modal, "textBoxLicenseKey")).Text = key;
                    // Each submit shows a message box, which the timer answers while this callback
                    // waits.
                    Call(modal, "buttonSubmit_Click", null, EventArgs.Empty);
                }
                // then by e-mail: the engine installs no key with any activation code
                Call(modal, "linkLabelTrouble_LinkClicked", null, null);
                // Reached only after the trouble form opened by the link has been answered, since
                // that form runs modally inside the call.
                shown.Add(modal.DialogResult.ToString());
                modal.Close();
            }
            else if (modal is UpgradeTroubleForm)
            {
                ((Control)Field(modal, "textBoxLicenseKey")).Text = "VR3PRM-BBBBBB-CCCCCC-DDDDDD";
                ((Control)Field(modal, "textBoxActivationCode")).Text = string.Join("-", Enumerable.Repeat("ABCDEF", 10));
                // The code is ten six-letter groups joined by hyphens.
                Call(modal, "buttonActivate_Click", null, EventArgs.Empty);
                shown.Add(modal.DialogResult.ToString());
                modal.Close();
            }
            else
            {
                // Any other modal is a message: the key error box exposes MessageText, the general
                // box keeps its text in msgbox_text.
                shown.Add(modal is KeyDrmErrorMessageBox ? ((KeyDrmErrorMessageBox)modal).MessageText : (string)Field(modal, "msgbox_text"));
                modal.Close();
            }
        });
        // Order: the two submit messages, the trouble form's activation error, then the trouble
        // form's result and the upgrade form's, both None because each was closed without a
        // result.
        Assert.Equal(new[] { Loc("strLocDrmErrorMessage1"), "This license key could not be activated.", Loc("strLocActivationErrShort"), "None", "None" }, shown);
        // The failed activations must leave the protection in its trial state.
        Assert.Equal(vRevealProtection.Type.Trial, vRevealProtection.State);
    }

    [Fact]
    public void PerformanceIndexRatesThroughTheRuntimeAndShowsTheScores()
    {
        // The sample clip goes beside the running program, here the test host.
        MakeVideo(Path.Combine(Application.StartupPath, "sample.wmv"));
        DesktopConfig config = new DesktopConfig();
        // The splash type is not public, so it is built by reflection with false as its one
        // constructor argument.
        Form splash = (Form)Activator.CreateInstance(typeof(MainForm).Assembly.GetType("VReveal.Performance.PerformanceIndexerSplash"), Any, null, new object[] { false }, null);
        // Ratings are written to this config, which the asserts read after the run.
        splash.GetType().GetProperty("DesktopConfig").SetValue(splash, config);
        double[] scores = null;
        string error = null;
        // Reads the scores window or a message box's text and closes it.
        Answer(() => Call(splash, "RunPerformanceTests"), modal =>
        {
            if (modal.GetType().Name == "PerformanceIndexScores")
            {
                scores = new[] { (double)Field(modal, "CpuScore"), (double)Field(modal, "GpuScore") };
                modal.Close();
            }
            else if (modal.GetType().Name == "MessageBoxForm")
            {
                error = (string)Field(modal, "msgbox_text");
                modal.Close();
            }
        });
        Assert.Null(error);
        // Ratings must be positive, match what the scores window showed, and the CPU rating must
        // be saved to desktop.xml.
        Assert.True(config.cpuRating > 0 && config.gpuRating > 0);
        Assert.Equal(new[] { config.cpuRating, config.gpuRating }, scores);
        Assert.Equal(config.cpuRating, DesktopConfig.Load().cpuRating);
    }

    [Fact]
    public void UsageStatisticsGoToTheWatcherOnlyWhenAllowed()
    {
        // Private static field holding the tracker instance, read after tracking is turned on.
        FieldInfo instance = typeof(BBPing).GetField("instance", Any);
        BBPing.ENABLE_TRACKING = true;
        // The watcher is read once and kept, so events sent after tracking is switched off are
        // checked against the same object.
        DeskMetrics.Watcher watcher = (DeskMetrics.Watcher)instance.GetValue(null);
        BBPing.FeatureUsing("allowed");
        // Switching off again also restores the setting the static constructor made for later
        // tests.
        BBPing.ENABLE_TRACKING = false;
        BBPing.FeatureUsing("refused");
        Assert.Equal("F", watcher.CustomData["License"]);
        Assert.Contains("Feature/allowed", watcher.Events);
        Assert.DoesNotContain("Feature/refused", watcher.Events);
    }

    [Fact]
    public void SplashThreadEndsWhenHiddenBehindAModalDialog()
    {
        // The welcome dialog is up when the main window hides the splash.
        SplashForm.ShowSplash(false);
        // Kept so it can be joined later; ShowSplash stores it in a private static field.
        Thread splashThread = (Thread)typeof(SplashForm).GetField("splashThread", Any).GetValue(null);
        Form dialog = new Form();
        // Closes the dialog three seconds after HideSplash, which ends ShowDialog on this thread.
        var close = new System.Windows.Forms.Timer { Interval = 3000 };
        close.Tick += (s, e) => dialog.Close();
        // HideSplash runs only once the dialog is shown, so it is called while a modal loop runs
        // on this thread.
        dialog.Shown += (s, e) => { SplashForm.HideSplash(); close.Start(); };
        dialog.ShowDialog();
        close.Dispose();
        // Passes if the splash thread ends within five seconds of the dialog closing.
        Assert.True(splashThread.Join(5000));
    }
}
