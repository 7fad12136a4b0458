/*
 * Drives the Share features end to end through the real main window on the Windows Forms message
 * loop, reaching private fields, click handlers and methods by reflection. RunShare is the hub: it
 * resets the gallery and monitor files, starts MainForm, and a timer posted onto the UI thread
 * opens the video, calls a press callback, then hands each modal dialog to an answer callback
 * until nothing renders and a done condition holds. Share, Save, YouTube, Facebook and Folder_
 * build those callbacks. The tests check the dialog sequence, ffprobe output of rendered files and
 * the requests recorded by the shared Server. The static constructor makes the two-second source
 * video once, before any test runs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using DraneNia.Core;
using DraneNia.Player;
using VReveal;
using VReveal.Fix;
using VReveal.Share;
using UploadServer;
using UploadServices;
using Xunit;

// The Share jobs run from the main window as a user runs them: a video is opened, a Share button
// is pressed and the dialogs that open are answered; the render goes through vRevealR.exe and the
// engine stand-in (ffmpeg).
public class ShareTests
{
    /// <summary>
    /// A fresh folder per run, so names such as beach_enhanced.avi never clash with files left by
    /// earlier runs.
    /// </summary>
    static readonly string Folder = Path.Combine(Path.GetTempPath(), "share-" + Guid.NewGuid().ToString("N"));
    static readonly string Video = Path.Combine(Folder, "beach.avi");

    static ShareTests()
    {
        Directory.CreateDirectory(Folder);
        // Renders 2 seconds of a 640x480 test pattern at 25 fps as MPEG-4. WaitForExit makes sure
        // the file exists before any test opens it, and the quotes keep a temp path with spaces
        // intact.
        Process.Start(new ProcessStartInfo("ffmpeg", "-loglevel error -y -f lavfi -i testsrc=size=640x480:rate=25 -t 2 -c:v mpeg4 \"" + Video + "\"") { UseShellExecute = false }).WaitForExit();
    }

    static object Field(object o, string name)
    {
        // Reads an instance field, public or not, by name; GetField returns null for an unknown
        // name, so a misspelt name ends in a NullReferenceException here.
        return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
    }

    static void Call(object o, string method, params object[] args)
    {
        // Invokes an instance method, public or not, with the given arguments; exceptions thrown
        // inside arrive wrapped in TargetInvocationException.
        o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);
    }

    static void Select(object comboBox, int index)
    {
        comboBox.GetType().GetProperty("SelectedIndex").SetValue(comboBox, index);
    }

    static bool Click(object form, string button)
    {
        // Runs the handler named button + "_Click" directly, with a null sender, instead of
        // raising the control's Click event. It always returns true, so it can end a boolean chain
        // such as the PanoramaViewer answer below.
        Call(form, button + "_Click", null, EventArgs.Empty);
        return true;
    }

    /// <summary>
    /// Starts the main window with the video open, presses a button (press), hands each
    /// dialog that opens to answer (their type names are returned, in order) and closes the window
    /// once done holds and nothing renders any more.
    /// </summary>
    static List<string> RunShare(Func<MainForm, bool> press, Func<Form, bool> answer, Func<bool> done = null, bool keepConfig = false, string watch = null, string open = null)
    {
        // the gallery starts empty, watching only the folder given
        File.Delete(VideoDatabase.Location);
        // File.Delete does nothing for a missing file, so every run starts from an empty gallery
        // and monitor list whether or not a previous run left them.
        File.Delete(MonitorConfig.Location);
        if (watch != null)
        {
            MonitorConfig monitor = new MonitorConfig();
            monitor.folders.Add(watch);
            monitor.Save(MonitorConfig.Location);
        }
        // keepConfig lets a run reuse the DesktopConfig saved before it, such as a stored sign-in.
        // Otherwise a new config with the tip of the day, update check and splash turned off
        // replaces it, so those windows cannot interrupt the run.
        if (!keepConfig)
        {
            DesktopConfig desktop = new DesktopConfig();
            desktop.showTipOfTheDay = desktop.checkUpdates = desktop.showPerformanceIndexerSplash = false;
            desktop.Save();
        }
        var seen = new List<string>();
        Exception error = null;
        MainForm form = new MainForm();
        int stage = 0, idle = 0;
        // The whole run gets 90 seconds; on timeout the exception message lists the dialogs seen
        // so far.
        DateTime deadline = DateTime.Now.AddSeconds(90);
        System.Threading.Timer timer = null;
        // The timer fires on a pool thread after 1 s and then every 500 ms, and BeginInvoke moves
        // each tick onto the UI thread so every form is touched there. Ticks keep arriving while
        // press or a dialog runs a nested message loop, which is how dialogs opened from inside
        // press get answered.
        timer = new System.Threading.Timer(_ => form.BeginInvoke((Action)(() =>
        {
            try
            {
                // The last visible modal form is taken as the current dialog; one dialog is
                // handled per tick.
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (DateTime.Now > deadline)
                {
                    timer.Dispose();
                    error = new TimeoutException(string.Join(", ", seen));
                    Application.Exit();
                }
                else if (dialog is StartForm)
                    dialog.Close();
                else if (dialog != null)
                {
                    // A dialog stays open across several ticks, so a name is recorded only when it
                    // differs from the last one. The same type is recorded again after another
                    // dialog, as in YouTubeLoginForm, MessageBoxForm, YouTubeLoginForm.
                    if (seen.LastOrDefault() != dialog.GetType().Name)
                        seen.Add(dialog.GetType().Name);
                    // False from answer means the dialog is not one it handles; closing it lets
                    // the run go on.
                    if (!answer(dialog))
                        dialog.Close();
                }
                else if (stage == 0 && ++stage > 0)
                {
                    // as the gallery opens a video: the player, then the video's settings
                    Call(Field(form, "fixPlayer"), "Open", open ?? Video, "");
                    // ++stage runs inside the condition, so this branch runs once. The next
                    // dialog-free tick enters the press branch, which leaves stage at 2 when press
                    // acted and at 1 when it returned false, so press is retried; Folder_ relies
                    // on this until the scan has listed the videos.
                    Call(Field(form, "browseWorkspace"), "LoadPlayerVideoSettings");
                }
                else if (stage == 1 && ++stage > 0)
                    stage = press(form) ? 2 : 1; // press may run the message loop (dialogs)
                else if ((ProcessVideo.Instance.Busy() || !(done ?? (() => true))() ? idle = 0 : ++idle) > 2)
                {
                    // The idle branch is reached only at stage 2. idle resets while the render
                    // queue is busy or done is false (a null done counts as true), and the window
                    // closes on the third quiet tick in a row, about 1.5 s of calm.
                    timer.Dispose();
                    form.Close();
                }
            }
            catch (Exception e)
            {
                // Only the first exception is kept and rethrown after the loop; ticks go on, so
                // the run still ends by the idle close or the deadline.
                error = error ?? e;
            }
        })), null, 1000, 500);
        // Blocks until the form closes or Application.Exit runs, so seen and error are complete
        // when read below.
        Application.Run(form);
        if (error != null)
            throw error;
        return seen;
    }

    /// <summary>A button of the Share tab.</summary>
    static Func<MainForm, bool> Share(string button)
    {
        // Always reports success, so RunShare moves on to waiting for the render or upload.
        return form => Click(Field(form, "shareMain"), button);
    }

    static void SetText(Form form, string control, string text)
    {
        ((Control)Field(form, control)).Text = text;
    }

    /// <summary>
    /// One server serves all tests, so each upload test clears Received first and counts from zero.
    /// </summary>
    static readonly StandInServer Server = TestProgram.Server;

    static bool Uploaded(int count)
    {
        // An upload counts as done once the server holds at least count requests and no upload
        // progress window is visible; with count 0 only the progress window matters.
        return Server.Received.Count >= count && Application.OpenForms.OfType<UploadProgressForm>().All(f => !f.Visible);
    }

    /// <summary>Signs in as ann (password given) and fills the YouTube popup.</summary>
    static Func<Form, bool> YouTube(string password)
    {
        // Returns true for the two forms it fills, which RunShare then leaves open, and false for
        // any other dialog, which RunShare closes.
        return dialog =>
        {
            YouTubeLoginForm login = dialog as YouTubeLoginForm;
            ShareYouTubePopup popup = dialog as ShareYouTubePopup;
            if (login != null)
            {
                login.loginUsername = "ann@example.com";
                login.loginPassword = password;
                login.RememberMe = true;
                Click(login, "buttonLogin");
            }
            else if (popup != null)
            {
                SetText(popup, "textBoxTitle", "Beach day");
                SetText(popup, "textBoxDescription", "Waves at noon");
                // The tests later expect "Travel" as the category sent for this choice.
                Select(Field(popup, "comboBoxCategory"), 6);
                Click(popup, "buttonSave");
            }
            return login != null || popup != null;
        };
    }

    /// <summary>Signs in to Facebook as ann and fills the video or image popup.</summary>
    static bool Facebook(Form dialog)
    {
        FacebookLoginForm login = dialog as FacebookLoginForm;
        if (login != null)
        {
            login.loginUsername = "ann@example.com";
            login.loginPassword = "sea";
            // Facebook sign-in goes through the form's Login method, not a button handler.
            Call(login, "Login");
            return true;
        }
        // The video and the image popup share the description box and upload button, so one answer
        // serves both.
        if (!(dialog is ShareFacebookPopup || dialog is ShareImageToFacebookPopup))
            return false;
        SetText(dialog, "textBoxDescription", "Waves at noon in Sète");
        Click(dialog, "buttonUpload");
        return true;
    }

    static string Probe(string file)
    {
        // Prints codec, width and height of the first video stream as one comma-separated line
        // with no header, e.g. "mjpeg,640,240", which the tests compare as a single string.
        Process p = Process.Start(new ProcessStartInfo("ffprobe", "-v error -select_streams v:0 -show_entries stream=codec_name,width,height -of csv=p=0 \"" + file + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
        return p.StandardOutput.ReadToEnd().Trim();
    }

    /// <summary>Answers the save dialog with a format, a frame size and side-by-side compare.</summary>
    static Func<Form, bool> Save(int format, int frameSize, bool compare)
    {
        return dialog =>
        {
            ShareSavePopup save = dialog as ShareSavePopup;
            if (save == null)
                return false;
            // Both values are combo box indexes. The tests tie them to ffprobe results: format 2
            // with size 1 and compare gives mjpeg at 640x240, and format 0 with size 1 gives wmv2
            // at 320x240.
            Select(Field(save, "comboBoxFormat"), format);
            Select(Field(save, "comboBoxFrameSize"), frameSize);
            save.CompareMode = compare;
            Click(save, "buttonSave");
            return true;
        };
    }

    [Fact]
    public void SaveRendersTheChosenFormatSizeAndCompareToAFreshName()
    {
        // MJPEG AVI at 240 lines, side by side; an existing file keeps its name and content
        File.WriteAllText(Path.Combine(Folder, "beach_enhanced.avi"), "keep");
        // Because beach_enhanced.avi already exists, the render has to use beach_enhanced__01.avi;
        // 640 wide at 240 lines is two 320x240 frames side by side.
        List<string> dialogs = RunShare(Share("buttonRender"), Save(2, 1, true));
        Assert.Equal(new[] { "ShareSavePopup" }, dialogs);
        Assert.Equal("keep", File.ReadAllText(Path.Combine(Folder, "beach_enhanced.avi")));
        Assert.Equal("mjpeg,640,240", Probe(Path.Combine(Folder, "beach_enhanced__01.avi")));
    }

    [Fact]
    public void TrialShowsTheUpgradeInsteadOfRenderingHdOrMp4()
    {
        // Each pair is a format and a frame size index; the snapshot taken before each round
        // singles out the files that round created.
        foreach (var choice in new[] { new[] { 3, 0 }, new[] { 2, 3 } })
        {
            string[] before = Directory.GetFiles(Folder);
            Assert.Equal(new[] { "ShareSavePopup", "SaveUpgradeForm" }, RunShare(Share("buttonRender"), Save(choice[0], choice[1], false)));
            // the file made ahead of the render stays empty
            Assert.All(Directory.GetFiles(Folder).Except(before), f => Assert.Equal(0, new FileInfo(f).Length));
        }
    }

    [Fact]
    public void YouTubeUploadSignsInOnceThenUsesTheStoredSignIn()
    {
        Server.Received.Clear();
        {
            Assert.Equal(new[] { "YouTubeLoginForm", "ShareYouTubePopup" }, RunShare(Share("buttonYouTube"), YouTube("sea"), () => Uploaded(1)));
            DesktopConfig stored = DesktopConfig.Load();
            Assert.True(stored.rememberYt);
            Assert.Equal("ann", stored.youTubeUser);
            // The stored password string must not hold the plain password.
            Assert.DoesNotContain("sea", stored.YString);
            // the next start signs in with what was stored
            Assert.Equal(new[] { "ShareYouTubePopup" }, RunShare(Share("buttonYouTube"), YouTube(null), () => Uploaded(2), true));
            Assert.All(Server.Received, r => Assert.Equal("Beach day", r.Field("title")));
            Assert.Equal("Travel", Server.Received[0].Field("category"));
            // The second upload's body equals the source video's bytes.
            Assert.Equal(File.ReadAllBytes(Video), Server.Received[1].File);
        }
    }

    [Fact]
    public void TwoYouTubeUploadsAfterARestartBothUseTheStoredSignIn()
    {
        Server.Received.Clear();
        // an earlier session stored ann's sign-in with "remember me"
        DesktopConfig desktop = new DesktopConfig();
        desktop.showTipOfTheDay = desktop.checkUpdates = desktop.showPerformanceIndexerSplash = false;
        desktop.youTubeUser = "ann";
        desktop.rememberYt = true;
        // Encrypted with the same Crypton the application uses, as a remember-me sign-in would be
        // stored.
        desktop.YString = new Crypton().EncryptToString("sea");
        desktop.Save();
        bool again = false;
        // once the first upload is done, the Share button is pressed again
        Func<bool> done = () =>
        {
            if (!again && Uploaded(1))
                again = Share("buttonYouTube")(Application.OpenForms.OfType<MainForm>().First());
            return Uploaded(2);
        };
        // The two popups follow each other with no other dialog between them, so seen records
        // ShareYouTubePopup only once.
        Assert.Equal(new[] { "ShareYouTubePopup" }, RunShare(Share("buttonYouTube"), YouTube(null), done, true));
        Assert.Equal(2, Server.Received.Count);
        DesktopConfig stored = DesktopConfig.Load();
        Assert.True(stored.rememberYt);
        Assert.Equal("sea", new Crypton().DecryptString(stored.YString));
    }

    [Fact]
    public void FacebookVideoUploadReachesTheServer()
    {
        Server.Received.Clear();
        Assert.Equal(new[] { "FacebookLoginForm", "ShareFacebookPopup" }, RunShare(Share("ButtonFacebook"), Facebook, () => Uploaded(1)));
        Received video = Assert.Single(Server.Received);
        Assert.Equal("/me/videos", video.Path);
        // The title sent is the video's file name without its extension.
        Assert.Equal(new[] { "beach", "Waves at noon in Sète" }, new[] { video.Field("title"), video.Field("description") });
        Assert.Equal(File.ReadAllBytes(Video), video.File);
        // a sign-in that the server has since forgotten ends the upload with a message, not as done
        bool reported = false;
        Func<Form, bool> forgotten = dialog =>
        {
            if (dialog.GetType().Name == "MessageBoxForm")
                return reported = (dialog.DialogResult = DialogResult.OK) == DialogResult.OK;
            var tokens = (Dictionary<string, string>)Field(Server, "tokens");
            // Emptying the server's token dictionary while the popup is open makes the sign-in
            // used by the upload unknown to the server.
            if (dialog is ShareFacebookPopup)
                lock (tokens)
                    tokens.Clear();
            return Facebook(dialog);
        };
        // done is reported, so the run ends only after the message box has been answered.
        Assert.Equal(new[] { "FacebookLoginForm", "ShareFacebookPopup", "MessageBoxForm" }, RunShare(Share("ButtonFacebook"), forgotten, () => reported));
    }

    [Fact]
    public void FacebookImageFromTheViewerReachesTheServer()
    {
        string image = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".jpg");
        Process.Start(new ProcessStartInfo("ffmpeg", "-loglevel error -y -f lavfi -i testsrc=size=320x240 -frames:v 1 \"" + image + "\"") { UseShellExecute = false }).WaitForExit();
        Server.Received.Clear();
        bool pressed = false;
        // the gallery opens an image in the viewer, whose Facebook button shares it
        Func<Form, bool> answer = dialog => dialog is PanoramaViewer ? pressed || (pressed = true) && Click(dialog, "buttonUploadFacebook") : Facebook(dialog);
        bool overlayShown = true, panorama = false;
        Func<MainForm, bool> view = form =>
        {
            PanoramaViewer viewer = new PanoramaViewer(image, "", panorama);
            Form overlay = (Form)Field(viewer, "_decorator");
            // ShowDialog blocks inside the press callback, running a nested loop in which the
            // timer answers the viewer and the dialogs it opens; view returns only after the
            // viewer closes.
            bool shown = viewer.ShowDialog(form) != DialogResult.None;
            overlayShown = overlay.Visible;
            return shown;
        };
        Assert.Equal(new[] { "PanoramaViewer", "FacebookLoginForm", "ShareImageToFacebookPopup" },
            RunShare(view, answer, () => Uploaded(1)).Distinct());
        // the viewer's overlay went with it, so it no longer covers the main window
        Assert.False(overlayShown);
        Received photo = Assert.Single(Server.Received);
        Assert.Equal("/me/photos", photo.Path);
        Assert.Equal("Waves at noon in Sète", photo.Field("message"));
        Assert.Equal(File.ReadAllBytes(image), photo.File);
        // a panorama goes to the gallery under the user's id, then its link is posted
        Server.Received.Clear();
        pressed = false;
        panorama = true;
        RunShare(view, answer, () => Uploaded(2));
        // The panorama is sent to the gallery path first, then its link is posted.
        Assert.Equal(new[] { "/p/", "/me/links" }, Server.Received.Select(r => r.Path));
        Assert.Matches("^[0-9]+$", Server.Received[0].Field("fb_id"));
        Assert.Equal("ann", Server.Received[0].Field("fb_name"));
    }

    /// <summary>
    /// Selects the gallery's entries of the videos given (once the scan has listed them) and
    /// presses their folder header's button.
    /// </summary>
    static Func<MainForm, bool> Folder_(string button, params string[] videos)
    {
        return form =>
        {
            // browser lists one VideoFolderBrowser per watched folder.
            VideoBrowser browser = ((BrowseWorkspace)Field(form, "browseWorkspace")).videoBrowser;
            foreach (VideoFolderBrowser folder in browser.FolderBrowsers)
            {
                var items = folder.listView.Items.Where(i => videos.Contains(((VideoEntry)i.Tag).sourceVideoName)).ToList();
                // A folder that does not yet list every wanted video is skipped; if none does,
                // false makes RunShare press again on a later tick.
                if (items.Count < videos.Length)
                    continue;
                // Clearing first makes the given videos the only selection.
                folder.listView.SelectedItems.Clear();
                folder.listView.SelectedItems.AddRange(items);
                Click(folder, button);
                return true;
            }
            return false;
        };
    }

    [Fact]
    public void FolderHeaderSavesAndAutoEnhancesTheSelection()
    {
        // the gallery watches a folder of two videos
        string gallery = Path.Combine(Folder, "gallery"), first = Path.Combine(gallery, "a.avi"), second = Path.Combine(gallery, "b.avi");
        Directory.CreateDirectory(gallery);
        File.Copy(Video, first, true);
        File.Copy(Video, second, true);

        // The gallery folder is watched and first is opened in the player before its header's Save
        // is pressed.
        Assert.Equal(new[] { "ShareSavePopup" }, RunShare(Folder_("buttonSave", first), Save(0, 1, false), null, false, gallery, first));
        Assert.Equal("wmv2,320,240", Probe(Path.Combine(gallery, "a_enhanced.wmv")));
        // the trial saves one video at a time
        Assert.Equal(new[] { "SaveUpgradeForm" }, RunShare(Folder_("buttonSave", first, second), Save(0, 1, false), null, false, gallery, first));
        // Enhance opens no dialog; the answer would close any that appeared.
        Assert.Empty(RunShare(Folder_("buttonEnhance", first, second), d => false, null, false, gallery, first));
        // VideoSettingsManager is reached by name and its static Load reads the second video's
        // stored settings, whose fix config must now ask for auto enhance.
        object settings = typeof(MainForm).Assembly.GetType("VReveal.VideoSettingsManager").GetMethod("Load").Invoke(null, new object[] { second });
        Assert.True(((FixConfig)Field(settings, "fixConfig")).autoEnhance);
    }

    [Fact]
    public void RefusedSignInKeepsTheLoginFormAndStoresNothing()
    {
        int tries = 0;
        Assert.Equal(new[] { "YouTubeLoginForm", "MessageBoxForm", "YouTubeLoginForm" },
            RunShare(Share("buttonYouTube"), d => d is YouTubeLoginForm && tries++ == 0 && YouTube("wrong")(d)));
        Assert.False(DesktopConfig.Load().rememberYt);
        // A null user counts as empty.
        Assert.Equal("", DesktopConfig.Load().youTubeUser ?? "");
    }

    [Fact]
    public void CancelledUploadSendsNothing()
    {
        Server.Received.Clear();
        bool reported = false;
        var confirmed = new System.Threading.ManualResetEventSlim();
        System.ComponentModel.ProgressChangedEventHandler slow = null;
        Func<Form, bool> answer = dialog =>
        {
            if (dialog is ShareFacebookPopup && slow == null)
            {
                // the upload's first part waits, as on a slow line, while the user presses Cancel on
                // the progress window
                Control main = dialog.Owner ?? Application.OpenForms["MainForm"];
                // The handler removes itself on the first progress event, so only one part is
                // held. It posts the cancel to the UI thread and then blocks the thread that
                // raised the event until that cancel has run, or for 30 s at most, so the cancel
                // lands before the part is sent.
                slow = (s, e) =>
                {
                    UploadServices.FacebookAPI.Web.ProgressChanged -= slow;
                    main.BeginInvoke((Action)(() =>
                    {
                        // Acts as the Cancel button of the upload progress window.
                        Call(Field(ShareController.Instance, "uploadPopup"), "CancelClicked");
                        confirmed.Set();
                    }));
                    confirmed.Wait(30000);
                };
                UploadServices.FacebookAPI.Web.ProgressChanged += slow;
            }
            if (dialog.GetType().Name != "MessageBoxForm")
                return Facebook(dialog);
            // the user confirms, then the canceled upload is reported
            reported = confirmed.IsSet;
            // A box shown before the cancel has run is answered Yes, one shown after it OK;
            // reported records whether the box came after the cancel.
            dialog.DialogResult = reported ? DialogResult.OK : DialogResult.Yes;
            return true;
        };
        // The run ends only once the cancel has run and no progress window is visible.
        Assert.Equal(new[] { "FacebookLoginForm", "ShareFacebookPopup", "MessageBoxForm" }, RunShare(Share("ButtonFacebook"), answer, () => confirmed.IsSet && Uploaded(0)));
        Assert.Empty(Server.Received);
        Assert.True(reported);
    }
}
