using System;
using System.Collections.Generic;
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

    static void MakeVideo(string file, int seconds)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        Process.Start(new ProcessStartInfo("ffmpeg", "-loglevel error -y -f lavfi -i testsrc=size=320x240:rate=25 -t " + seconds + " \"" + file + "\"") { UseShellExecute = false }).WaitForExit();
    }

    static string NewFolder()
    {
        string folder = Path.Combine(Path.GetTempPath(), "organize-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        return folder;
    }

    static VideoManager Manager(MainForm form)
    {
        return (VideoManager)Field(Field(form, "browseWorkspace"), "_videoManager");
    }

    /// <summary>
    /// Starts the main window on an empty gallery of the monitored folders. Once the welcome
    /// dialog (shown at every start in the trial state) is closed with Start, step runs once a
    /// second on the window's thread until it returns true or a minute has passed.
    /// </summary>
    static void Run(string monitored, string excluded, Func<MainForm, bool> step)
    {
        TestProgram.Start();
        File.Delete(VideoDatabase.Location);
        DesktopConfig desktop = new DesktopConfig();
        desktop.showEditPanel = true;
        desktop.showTipOfTheDay = desktop.checkUpdates = desktop.showPerformanceIndexerSplash = false;
        desktop.Save();
        MonitorConfig monitor = new MonitorConfig();
        if (monitored != null) monitor.folders.Add(monitored);
        if (excluded != null) monitor.nmfolders.Add(excluded);
        monitor.Save(MonitorConfig.Location);

        MainForm form = new MainForm();
        bool welcomeShown = false;
        DateTime deadline = DateTime.Now.AddSeconds(60);
        System.Threading.Timer timer = null;
        timer = new System.Threading.Timer(_ => form.BeginInvoke((Action)(() =>
        {
            foreach (Form open in Application.OpenForms)
            {
                if (open is StartForm && !welcomeShown)
                {
                    welcomeShown = true;
                    IButtonControl start = open.AcceptButton;
                    start.GetType().GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(start, new object[] { EventArgs.Empty });
                    return;
                }
            }
            if (welcomeShown && (step(form) || DateTime.Now > deadline))
            {
                timer.Dispose();
                form.Close();
            }
        })), null, 1000, 1000);
        Application.Run(form);
        Assert.True(welcomeShown);
    }

    [Fact]
    public void ScanSkipsExcludedFoldersAndTheGallerySurvivesTheRestart()
    {
        string root = NewFolder();
        string excluded = Path.Combine(root, "excluded");
        string video = Path.Combine(root, "a.mp4");
        MakeVideo(video, 2);
        MakeVideo(Path.Combine(excluded, "b.mp4"), 2);
        string snapshot = Path.Combine(root, "a_snapshot_01.jpg");
        using (System.Drawing.Bitmap image = new System.Drawing.Bitmap(32, 24))
            image.Save(snapshot, System.Drawing.Imaging.ImageFormat.Jpeg);

        VideoManager manager = null;
        bool scanned = false;
        VideoEntry found = null;
        string stripe = "";
        Run(root, excluded, form =>
        {
            manager = Manager(form);
            scanned = !((VideoMonitor)Field(Field(form, "browseWorkspace"), "_videoMonitor")).StillScanning;
            found = manager.FindEntry(video);
            stripe = found == null ? "" : VideoDatabase.ThumbPath + "\\" + Path.GetFileNameWithoutExtension(found.thumbName) + ".stripe.jpg";
            return scanned && found != null && File.Exists(stripe);
        });

        Assert.True(scanned);
        Assert.NotNull(found);
        Assert.NotEqual("", found.thumbName);
        Assert.Equal(new System.Drawing.Size(320, 240), found.videoSize);
        Assert.True(File.Exists(stripe));
        Assert.Null(manager.FindEntry(Path.Combine(excluded, "b.mp4")));
        // a snapshot beside its video joins the gallery under it
        Assert.Equal(VideoEntry.FlagsEx.Snapshot, manager.FindEntry(snapshot).flagsEx & VideoEntry.FlagsEx.Snapshot);
        // Closing saved the gallery; the next start reads the same entry back.
        VideoEntry loaded = VideoDatabase.Load(VideoDatabase.Location).videoEntryList.Find(v => v.sourceVideoName == video);
        Assert.Equal(found.thumbName, loaded.thumbName);
        Assert.Equal(found.duration, loaded.duration);
        Directory.Delete(root, true);
    }

    // A new file in a watched folder is added by the folder watcher once it has settled and by a
    // scan of the folder (as after an import or the folder manager), each on its own thread.
    [Fact]
    public void ScanAndWatcherAddingTheSameNewFileLeaveOneEntry()
    {
        string root = NewFolder(), made = Path.Combine(NewFolder(), "b2.mp4"), video = Path.Combine(root, "b2.mp4");
        MakeVideo(made, 2);
        int stage = 0, entries = 0;
        Run(root, null, form =>
        {
            VideoManager manager = Manager(form);
            VideoMonitor monitor = (VideoMonitor)Field(Field(form, "browseWorkspace"), "_videoMonitor");
            var waiting = (System.Collections.Generic.List<VideoMonitor.WatcherEntry>)Field(monitor, "_watcherEntries");
            entries = manager.Videos.FindAll(v => v.sourceVideoName == video).Count;
            if (stage == 0 && !monitor.StillScanning && ++stage > 0)
                File.Copy(made, video);
            else if (stage == 1 && waiting.Count > 0 && ++stage > 0)
            {
                // while the gallery's list is busy, the file settles for the watcher and a scan
                // starts, so both reach the file before either lists it
                var busy = new System.Threading.ManualResetEvent(false);
                new System.Threading.Thread(() => { lock (manager.Events.LockVideoEntryList) { busy.Set(); System.Threading.Thread.Sleep(3000); } }).Start();
                busy.WaitOne();
                waiting[0].dateModified = DateTime.Now.AddSeconds(-15);
                monitor.restart();
            }
            return stage == 2 && !monitor.StillScanning && waiting.Count == 0 && entries > 0;
        });
        Assert.Equal(1, entries);
        Directory.Delete(root, true);
    }

    // A renamed watched folder takes its videos along, and leaves those of a folder whose name
    // begins with its name where they are.
    [Fact]
    public void RenamedFolderMovesOnlyItsOwnVideos()
    {
        string root = NewFolder(), trip = Path.Combine(root, "Trip"), kept = Path.Combine(root, "Trip2", "b.mp4");
        MakeVideo(Path.Combine(trip, "a.mp4"), 2);
        MakeVideo(kept, 2);
        bool renamed = false;
        VideoManager manager = null;
        Run(root, null, form =>
        {
            manager = Manager(form);
            VideoMonitor monitor = (VideoMonitor)Field(Field(form, "browseWorkspace"), "_videoMonitor");
            if (!renamed && !monitor.StillScanning && manager.FindEntry(kept) != null && manager.FindEntry(Path.Combine(trip, "a.mp4")) != null)
            {
                renamed = true;
                Directory.Move(trip, Path.Combine(root, "Journey"));
            }
            return renamed && manager.FindEntry(Path.Combine(root, "Journey", "a.mp4")) != null;
        });
        Assert.NotNull(manager.FindEntry(kept));
        Directory.Delete(root, true);
    }

    // A second start saves its command line as arguments.xml and posts message 1025 to the
    // first copy's window, which imports the videos (done here in-process: under Mono a window
    // of another process cannot be reached).
    [Fact]
    public void VideosHandedOverWithMessage1025AreImported()
    {
        string video = Path.Combine(NewFolder(), "handed.mp4");
        MakeVideo(video, 3);
        bool posted = false;
        VideoEntry entry = null;
        Run(null, null, form =>
        {
            if (!posted)
            {
                posted = true;
                new Arguments { files = new[] { "vRevealG.exe", "/gpu", video } }.Save();
                object[] message = { Message.Create(form.Handle, CustomConstants.CM_LOAD_VIDEO, IntPtr.Zero, IntPtr.Zero) };
                typeof(MainForm).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, message);
            }
            entry = Manager(form).FindEntry(video);
            return entry != null && entry.thumbName != "";
        });
        Assert.Equal(VideoEntry.Flags.Imported, entry.flags & VideoEntry.Flags.Imported);
        // Read once: under Mono 1025 is also the mouse entering the window.
        Assert.False(File.Exists(CustomConstants.argsFileName));
        Assert.Equal(new System.Drawing.Size(320, 240), entry.videoSize);
    }

    // A copy from a card reports its progress, then deletes the copied videos only.
    [Fact]
    public void ImportFromCardReportsProgressAndDeletesTheCopiedFiles()
    {
        string card = NewFolder(), clip = Path.Combine(card, "DCIM", "clip.avi"), note = Path.Combine(card, "note.txt");
        MakeVideo(clip, 4);
        File.WriteAllText(note, "not a video");
        string destination = Path.Combine(NewFolder(), "New Event");
        // a second card whose copy cannot be written keeps its video
        string card2 = NewFolder(), clip2 = Path.Combine(card2, "clip2.avi"), blocked = Path.Combine(NewFolder(), "Blocked");
        MakeVideo(clip2, 1);
        Directory.CreateDirectory(Path.Combine(blocked, "clip2.avi"));
        long size = new FileInfo(clip).Length, progress = 0;
        ImportManager importer = null, second = null;
        ImportFinishedEventArgs finished = null, failed = null;
        Run(null, null, form =>
        {
            if (importer == null)
            {
                importer = new ImportManager(Manager(form));
                importer.ImportProgress += (s, e) => progress = Math.Max(progress, e.BytesTransferred);
                importer.Finished += (s, e) => finished = e;
                Assert.Equal(ImporterStartResult.OK, importer.Start(card, destination, AfterCopyAction.deleteCopied));
            }
            else if (finished != null && second == null)
            {
                second = new ImportManager(Manager(form));
                second.Finished += (s, e) => failed = e;
                Assert.Equal(ImporterStartResult.OK, second.Start(card2, blocked, AfterCopyAction.deleteCopied));
            }
            return failed != null;
        });
        Assert.Equal(ImporterExitResult.Error, failed.Result);
        Assert.True(File.Exists(clip2));
        Assert.Equal(ImporterExitResult.OK, finished.Result);
        Assert.Equal(size, progress);
        Assert.Equal(size, new FileInfo(Path.Combine(destination, "clip.avi")).Length);
        Assert.False(File.Exists(clip));
        Assert.True(File.Exists(note));
    }

    // The star on a thumbnail marks a favourite; the search text and the favourites
    // filter narrow the gallery to the matching videos.
    [Fact]
    public void StarMarksAFavouriteAndSearchFiltersTheGallery()
    {
        string root = NewFolder(), beach = Path.Combine(root, "beach.mp4"), city = Path.Combine(root, "city.mp4");
        MakeVideo(beach, 2);
        MakeVideo(city, 3);
        int all = -1, byText = -1, favourites = -1;
        VideoEntry starred = null;
        Run(root, null, form =>
        {
            BrowseWorkspace browse = (BrowseWorkspace)Field(form, "browseWorkspace");
            starred = Manager(form).FindEntry(city);
            VideoFolderBrowser folder = starred == null ? null : browse.videoBrowser.FindFolderBrowser(starred);
            if (folder == null || folder.listView.Items.Count < 2)
            {
                return false;
            }
            all = folder.ValidVideosCount;
            System.Drawing.Point star = folder.listView.ImageBounds(folder.listView.Items.FindIndex(i => i.Tag == starred)).Location;
            object[] click = { new MouseEventArgs(MouseButtons.Left, 1, star.X + 5, star.Y + 5, 0) };
            typeof(VReveal.Browse.VideoListView).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(folder.listView, click);
            ((TextBox)Field(browse, "textBoxSearch")).Text = "beach";
            byText = browse.videoBrowser.FindFolderBrowser(Manager(form).FindEntry(beach)).ValidVideosCount;
            ((TextBox)Field(browse, "textBoxSearch")).Text = "";
            ((DraneNia.Skin.Button)Field(browse, "buttonFavorites")).Checked = true;
            favourites = browse.videoBrowser.FindFolderBrowser(starred).ValidVideosCount;
            return true;
        });
        Assert.Equal(VideoEntry.FlagsEx.Favorite, starred.flagsEx);
        Assert.Equal(2, all);
        Assert.Equal(1, byText);
        Assert.Equal(1, favourites);
    }

    // The gallery menu's Delete (answered Yes) moves the file to the desktop's trash and
    // drops its entry; Remove from gallery drops the entry and keeps the file.
    [Fact]
    public void GalleryMenuDeletesToTheTrashOrRemovesFromTheGallery()
    {
        string root = NewFolder(), name = "gone-" + Guid.NewGuid().ToString("N") + ".mp4";
        string gone = Path.Combine(root, name), kept = Path.Combine(root, "kept.mp4");
        MakeVideo(gone, 2);
        MakeVideo(kept, 3);
        bool clicked = false;
        VideoManager manager = null;
        Run(root, null, form =>
        {
            manager = Manager(form);
            VideoBrowser browser = ((BrowseWorkspace)Field(form, "browseWorkspace")).videoBrowser;
            foreach (Form open in Application.OpenForms)
            {
                if (open.GetType().Name == "MessageBoxForm")
                {
                    open.DialogResult = DialogResult.Yes;
                    return false;
                }
            }
            if (!clicked)
            {
                VideoEntry first = manager.FindEntry(gone), second = manager.FindEntry(kept);
                if (first == null || second == null || first.thumbName == "" || second.thumbName == "")
                {
                    return false;
                }
                clicked = true;
                FieldInfo focused = typeof(VideoBrowser).GetField("_lastFocusedVideoArgs", BindingFlags.NonPublic | BindingFlags.Instance);
                focused.SetValue(browser, new VideoSelectedEventArgs(second, browser.FindFolderBrowser(second)));
                typeof(VideoBrowser).GetMethod("RemoveGalleryMenuItem_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(browser, new object[] { null, EventArgs.Empty });
                focused.SetValue(browser, new VideoSelectedEventArgs(first, browser.FindFolderBrowser(first)));
                // The confirmation is modal, so the click runs after this step.
                form.BeginInvoke((Action)(() => typeof(VideoBrowser).GetMethod("deleteMenuItem_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(browser, new object[] { null, EventArgs.Empty })));
                return false;
            }
            return !File.Exists(gone);
        });
        Assert.True(clicked);
        Assert.True(File.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Trash", "files", name)));
        Assert.Null(manager.FindEntry(gone));
        Assert.Null(manager.FindEntry(kept));
        Assert.True(File.Exists(kept));
    }

    // In the folder manager an excluded folder stays excluded when another folder, whose
    // parent is expanded, is ticked and unticked: its node is found through its parents' paths.
    // A click on a folder below a watched one excludes it.
    [Fact]
    public void AnExcludedFolderStaysExcludedWhenAnotherFolderIsTickedAndUnticked()
    {
        TestProgram.Start();
        string home = NewFolder(), videos = Path.Combine(home, "Videos"), old = Path.Combine(videos, "Old");
        Directory.CreateDirectory(old);
        Directory.CreateDirectory(Path.Combine(home, "Other"));
        Directory.CreateDirectory(Path.Combine(videos, "New", "Deep"));
        using (FolderManagerDialog dialog = new FolderManagerDialog())
        {
            dialog.Init(new List<string> { videos }, new List<string> { old });
            TreeView tree = (TreeView)Field(dialog, "treeView1");
            MethodInfo afterCheck = dialog.GetType().GetMethod("treeView1_AfterCheck", BindingFlags.NonPublic | BindingFlags.Instance);
            Func<string, TreeNode> click = path =>
            {
                TreeNode node = tree.Nodes[0];
                foreach (string name in ("Computer/" + path).Split('/'))
                {
                    node.Expand();
                    foreach (TreeNode child in node.Nodes)
                        if (child.Text == (name == "" ? "/" : name))
                            node = child;
                }
                node.Checked = !node.Checked;
                afterCheck.Invoke(dialog, new object[] { tree, new TreeViewEventArgs(node, TreeViewAction.ByMouse) });
                return node;
            };
            Assert.Equal("Other", click(home + "/Other").Text);
            click(home + "/Other");
            Assert.Equal(new List<string> { videos }, dialog.folders);
            Assert.Equal(new List<string> { old }, dialog.notMonitoredFolders);
            Assert.False(click(videos + "/New/Deep").Checked);
            Assert.Equal(new List<string> { videos }, dialog.folders);
            Assert.Contains(Path.Combine(videos, "New", "Deep"), dialog.notMonitoredFolders);
        }
    }
}
