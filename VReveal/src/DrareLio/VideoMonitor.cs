/*
 * Keeps a video library in step with the file system. FileSystemWatchers on the configured
 * folders, and on the folders of imported videos, feed created, changed, deleted and renamed
 * events into the VideoManager, while a VideoScanner started by start() reports the videos it
 * finds. Created and changed files are not added at once: AddWatcherCache records them in a list
 * guarded by _watcherLock, and a one-second timer hands each one to the manager only after it has
 * had no new event for fifteen seconds. Every outward event is raised on the parent control's
 * thread through BeginInvoke. start() loads and saves the config, builds watchers only when the
 * config is active and always launches a fresh scanner; stop() tears both down, and restart() runs
 * stop() and then start().
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.ComponentModel;
using DrareLio.Shell;

namespace VReveal
{
    public class VideoMonitor
    {

        private VideoManager _videoManager;
        /// <summary>
        /// Null when no scan is set up; start() creates a new scanner, and StopScanning and stop()
        /// drop it, which StillScanning relies on.
        /// </summary>
        private VideoScanner _videoScanner;
        /// <summary>
        /// Null until start() runs init with an active config, and null again after stop(); holds
        /// the watchers for both monitored and imported folders so stop() can disable and dispose
        /// them.
        /// </summary>
        private List<FileSystemWatcher> _fswList;
        /// <summary>
        /// Taken from the manager; all outward events go through its BeginInvoke, and the watchers
        /// use it as SynchronizingObject, so their callbacks run on its thread.
        /// </summary>
        private Control _parentControl;

        public event FileSystemEventHandler VideoFound;
        public event FileSystemEventHandler FolderScanBegin;
        public event ScanningFinishedEventHandler ScanningFinished;

        /// <summary>
        /// One instance for the monitor's lifetime, so its busy check spans every call to
        /// PrepareConfigAndDatabaseForScanning.
        /// </summary>
        private DeleteUnusedThumbs deleteThumbs = new DeleteUnusedThumbs();

        /// <summary>
        /// This deletes thumbnail images no longer referenced by the library, on a
        /// BackgroundWorker. Only one run happens at a time.
        /// </summary>
        private class DeleteUnusedThumbs
        {
            /// <summary>
            /// Created for each run and set back to null on completion; a worker that is still busy
            /// makes DoDelete return without doing anything.
            /// </summary>
            private BackgroundWorker backWorkerDeleting;
            /// <summary>
            /// Private copies of the caller's lists, filled before the worker starts so the worker
            /// never reads a list the caller may still change.
            /// </summary>
            private List<string> databaseThumbs = new List<string>();
            private List<string> obsoliteFolders = new List<string>();

            public DeleteUnusedThumbs()
            {
            }
            public void DoDelete(List<string> _thumbsList, List<string> _foldersList)
            {
                // A request that arrives while a run is in progress is dropped, not queued; a
                // later PrepareConfigAndDatabaseForScanning call gets another chance.
                if (backWorkerDeleting != null && backWorkerDeleting.IsBusy)
                {
                    return;
                }
                databaseThumbs.Clear();
                foreach (string s in _thumbsList)
                {
                    databaseThumbs.Add(s);
                }
                obsoliteFolders.Clear();
                foreach (string s in _foldersList)
                {
                    obsoliteFolders.Add(s);
                }
                backWorkerDeleting = new BackgroundWorker();
                backWorkerDeleting.WorkerSupportsCancellation = true;
                backWorkerDeleting.DoWork += new DoWorkEventHandler(backWorkerDeleting_DoWork);
                backWorkerDeleting.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backWorkerDeleting_RunWorkerCompleted);
                backWorkerDeleting.RunWorkerAsync(null);
            }

            private void backWorkerDeleting_DoWork(object sender, DoWorkEventArgs e)
            {
                string[] allThumbs;
                // With no referenced thumbnails nothing is deleted, so an empty list cannot wipe
                // the whole folder.
                if (databaseThumbs.Count > 0)
                {
                    allThumbs = Directory.GetFiles(VideoDatabase.ThumbPath, "*.jpg", SearchOption.TopDirectoryOnly);
                    // Deletes only when the folder holds more .jpg files than referenced names.
                    // With 10 files and 8 names, the 2 files whose names are missing are removed;
                    // with 8 files and 8 names the pass is skipped even if some names differ.
                    if (allThumbs.Length > databaseThumbs.Count)
                    {
                        foreach (string thumb in allThumbs)
                        {
                            // Matches on the bare file name with a case-sensitive list search,
                            // because the list holds thumbName values without the folder.
                            if (databaseThumbs.IndexOf(Path.GetFileName(thumb)) < 0)
                            {
                                try
                                {
                                    // A file that is locked or already gone is skipped, and the
                                    // loop goes on.
                                    File.Delete(thumb);
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                }
            }

            private void backWorkerDeleting_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
            {
                backWorkerDeleting.Dispose();
                backWorkerDeleting = null;
                databaseThumbs.Clear();
                obsoliteFolders.Clear();
            }
        }

        private MonitorConfig _monitorConfig = new MonitorConfig();
        /// <summary>
        /// A System.Timers.Timer with no SynchronizingObject, so Elapsed runs on a pool thread;
        /// this is why _watcherEntries is guarded by _watcherLock.
        /// </summary>
        private System.Timers.Timer _watcherTimer;

        public class WatcherEntry
        {
            /// <summary>
            /// Time of the latest event seen for the path, not the file's own timestamp; Update
            /// moves it forward, so repeated events keep pushing the entry's handling back.
            /// </summary>
            public DateTime dateModified;
            public WatcherChangeTypes changeType;
            public string fileName;
            public WatcherEntry(string fileName, WatcherChangeTypes changeType)
            {
                this.changeType = changeType;
                this.fileName = fileName;
                Update();
            }
            public void Update()
            {
                dateModified = DateTime.Now;
            }
        }

        /// <summary>
        /// Pending entries, at most one per path, written by the watcher callbacks and drained by
        /// the timer; every access goes through _watcherLock.
        /// </summary>
        private List<WatcherEntry> _watcherEntries = new List<WatcherEntry>();
        private object _watcherLock = new object();
        /// <summary>
        /// Folders that received a watcher in initImported; checkImported accepts events only from
        /// these exact paths.
        /// </summary>
        private List<string> _importedFolders = new List<string>();

        public VideoMonitor(VideoManager videoManager)
        {
            _videoManager = videoManager;
            _parentControl = videoManager.Parent;

            // The timer runs from construction, before start(); until watchers add entries, each
            // tick finds an empty list.
            _watcherTimer = new System.Timers.Timer();
            _watcherTimer.Interval = 1000;
            _watcherTimer.Elapsed += new System.Timers.ElapsedEventHandler(_watcherTimer_Elapsed);
            _watcherTimer.Enabled = true;
        }

        private void _watcherTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            lock (_watcherLock)
            {
                DateTime dtnow = DateTime.Now;
                WatcherEntry removeEntry = null;
                foreach (WatcherEntry we in _watcherEntries)
                {
                    TimeSpan ts = dtnow - we.dateModified;
                    // 150,000,000 ticks of 100 ns is 15 seconds. For example, a file created at 0
                    // s and written again at 5 s has its time reset to 5 s, so it is handled on
                    // the first tick after 20 s.
                    if (ts.Ticks > 150000000)
                    {
                        if (we.changeType == WatcherChangeTypes.Created)
                        {
                            // Entries from fsw_Created and fsw_Changed both carry Created, so they
                            // reach this Add path.
                            AddVideoEntry(sender, we.fileName);
                        }
                        else
                        {
                            _videoManager.Update(we.fileName);
                        }
                        OnVideoChanged(new FileSystemEventArgs(we.changeType, Path.GetDirectoryName(we.fileName), Path.GetFileName(we.fileName)));
                        removeEntry = we;
                        // At most one due entry is handled per one-second tick; any others wait
                        // for later ticks.
                        break;
                    }
                }
                // When nothing was due, removeEntry is null; removing null finds nothing and
                // leaves the list unchanged.
                _watcherEntries.Remove(removeEntry);
            }
        }

        private void AddVideoEntry(object sender, string fileName)
        {
            _videoManager.Add(fileName, "", false);
        }

        /// <summary>
        /// Collapses a burst of events for one path into a single pending entry. A repeat keeps the
        /// entry, switches it to Created when the new event is Created, and restarts its quiet
        /// period.
        /// </summary>
        private void AddWatcherCache(string fileName, WatcherChangeTypes changeType)
        {
            lock (_watcherLock)
            {
                bool fileNameFound = false;
                foreach (WatcherEntry we in _watcherEntries)
                {
                    // Exact, case-sensitive path comparison, so two spellings of one path make two
                    // entries.
                    if (we.fileName == fileName)
                    {
                        //created can be recreated either by Explorer's copy & overwrite or by MediaCoder conversion to avi file type.
                        if (changeType == WatcherChangeTypes.Created)
                        {
                            we.changeType = changeType;
                        }
                        we.Update();
                        fileNameFound = true;
                        break;
                    }
                }
                if (!fileNameFound)
                {
                    _watcherEntries.Add(new WatcherEntry(fileName, changeType));
                }
            }
        }

        private void _videoScanner_BackgroundScanningThreadActivated(object sender, EventArgs e)
        {
        }

        private void _videoScanner_ScanningFinished(object sender, ScanningFinishedEventArgs e)
        {
            // The IsDisposed check avoids BeginInvoke on a control that has been closed.
            if (ScanningFinished != null && _parentControl != null && !_parentControl.IsDisposed)
            {
                _parentControl.BeginInvoke(ScanningFinished, this, e);
            }
        }

        private void _videoScanner_VideoFound(object sender, FileSystemEventArgs e)
        {
            // Runs on the scanner's thread, so the manager has the file before the UI is told.
            AddVideoEntry(sender, e.FullPath);

            if (VideoFound != null && _parentControl != null)
            {
                _parentControl.BeginInvoke(VideoFound, this, e);
            }
        }

        private void _videoScanner_FolderScanBegin(object sender, FileSystemEventArgs e)
        {
            if (FolderScanBegin != null && _parentControl != null)
            {
                _parentControl.BeginInvoke(FolderScanBegin, this, e);
            }
        }

        public bool StillScanning
        {
            get
            {
                if (_videoScanner == null)
                {
                    return false;
                }
                return _videoScanner.StillScanning;
            }
        }

        public void StopScanning()
        {
            if (StillScanning)
            {
                // stop is called only while the scanner reports it is still running; either way
                // the reference is dropped, so the next start builds a new scanner.
                _videoScanner.stop();
            }
            _videoScanner = null;
        }

        /// <summary>
        /// Stops the running scan for now; the next start or restart scans again.
        /// </summary>
        public void PostponeScanning()
        {
            // Behaves exactly like StopScanning; a later start() or restart() creates a new
            // scanner.
            StopScanning();
        }

        public MonitorConfig Config
        {
            get
            {
                return _monitorConfig;
            }
        }

        public void start()
        {
            try
            {
                _monitorConfig = MonitorConfig.Load(MonitorConfig.Location);
            }
            catch (Exception)
            {
                _monitorConfig = new MonitorConfig();
            }
            // Saved right away, so a defaulted config is written back to MonitorConfig.Location.
            _monitorConfig.Save(MonitorConfig.Location);
            if (_monitorConfig.active)
            {
                // init must run before initImported, which adds to the _fswList that init creates;
                // with an inactive config neither runs and _fswList stays null.
                init();
                initImported();
            }
            // The scanner is created even when monitoring is inactive.
            _videoScanner = new VideoScanner(this);
            _videoScanner.VideoFound += new FileSystemEventHandler(_videoScanner_VideoFound);
            _videoScanner.FolderScanBegin += new FileSystemEventHandler(_videoScanner_FolderScanBegin);
            _videoScanner.ScanningFinished += new ScanningFinishedEventHandler(_videoScanner_ScanningFinished);
            _videoScanner.start();
        }

        /// <summary>
        /// This prunes the library before a scan, on the scanner's worker thread. It drops entries
        /// with no thumbnail when a full thumbnail refresh is requested. It also removes
        /// non-imported videos whose folders are no longer monitored, and queues cleanup of
        /// orphaned thumbnails.
        /// </summary>
        public void PrepareConfigAndDatabaseForScanning()
        {
            List<IntPtr> folderPidls = new List<IntPtr>();
            List<IntPtr> nmfolderPidls = new List<IntPtr>();
            List<string> otherFolders = new List<string>();
            List<string> ThumbsList = new List<string>();
            List<string> obsoliteFolders = new List<string>();
            int i;
            // Walking from the end keeps the lower indexes pointing at the same entries if Delete
            // removes items from Videos.
            for (i = _videoManager.Videos.Count - 1; i >= 0; i--)
            {
                VideoEntry ve = _videoManager.Videos[i];
                // With RefreshAllThumbnails set, an entry with no thumbnail name that is not being
                // saved is removed; continue keeps its folder and thumbnail out of the lists
                // below.
                if (ve.thumbName == "" && (ve.flags & VideoEntry.Flags.Saving) == 0 && _videoManager.RefreshAllThumbnails)
                {
                    _videoManager.Delete(ve.sourceVideoName);
                    continue;
                }
                // Imported entries are kept whatever the folder monitoring, so only non-imported
                // entries put their folder forward as a candidate for removal.
                if ((ve.flags & VideoEntry.Flags.Imported) == 0)
                {
                    string folderPath = Path.GetDirectoryName(ve.sourceVideoName);
                    if (!otherFolders.Contains(folderPath))
                    {
                        otherFolders.Add(folderPath);
                    }
                }
                // Only thumbnails whose files exist are listed; DeleteUnusedThumbs keeps these
                // names and may delete the rest.
                if (File.Exists(VideoDatabase.ThumbPath + "\\" + ve.thumbName))
                {
                    ThumbsList.Add(ve.thumbName);
                }
            }
            foreach (string folderPath in _monitorConfig.folders)
            {
                IntPtr pidl = IntPtr.Zero;
                // A PIDL is built once per configured folder so isMonitored can compare every
                // candidate folder against it; an entry still IntPtr.Zero is skipped when freeing.
                DrareLio.Shell.Tools.GetPIDL(folderPath, ref pidl);
                folderPidls.Add(pidl);
            }
            foreach (string nmfolderPath in _monitorConfig.nmfolders)
            {
                IntPtr pidl = IntPtr.Zero;
                DrareLio.Shell.Tools.GetPIDL(nmfolderPath, ref pidl);
                nmfolderPidls.Add(pidl);
            }
            VideoEntry _entry;
            foreach (string folderPath in otherFolders)
            {
                // A folder that isMonitored rejects loses all its non-imported entries; the inner
                // loop applies ToLower to both sides, so case differences still match.
                if (!_monitorConfig.isMonitored(folderPath, folderPidls, nmfolderPidls))
                {
                    for (i = _videoManager.Videos.Count - 1; i >= 0; i--)
                    {
                        _entry = _videoManager.Videos[i];
                        if (Path.GetDirectoryName(_entry.sourceVideoName).ToLower() == folderPath.ToLower())
                        {
                            if ((_entry.flags & VideoEntry.Flags.Imported) == 0)
                            {
                                _videoManager.Delete(_entry.sourceVideoName);
                            }
                        }
                    }
                    obsoliteFolders.Add(folderPath);
                }
            }
            // The worker receives its own copies of both lists.
            deleteThumbs.DoDelete(ThumbsList, obsoliteFolders);
            // The PIDLs are freed only after the last isMonitored call that uses them.
            foreach (IntPtr pidl in folderPidls)
            {
                if (pidl != IntPtr.Zero)
                {
                    Marshal.FreeCoTaskMem(pidl);
                }
            }
            foreach (IntPtr pidl in nmfolderPidls)
            {
                if (pidl != IntPtr.Zero)
                {
                    Marshal.FreeCoTaskMem(pidl);
                }
            }
            _videoManager.Save();
        }

        public void stop()
        {
            if (_videoScanner != null)
            {
                // Unlike StopScanning, this asks the scanner to stop without checking
                // StillScanning first.
                _videoScanner.stop();
            }
            _videoScanner = null;
            // Null when start() ran with an inactive config or stop() already ran, so a second
            // stop() returns here.
            if (_fswList == null)
            {
                return;
            }
            foreach (FileSystemWatcher watcher in _fswList)
            {
                watcher.EnableRaisingEvents = false;
                watcher.Dispose();
            }
            _fswList.Clear();
            _fswList = null;
        }

        public void restart()
        {
            // stop runs first, so the old watchers are disposed before start replaces _fswList and
            // the scanner.
            stop();
            start();
        }



        //file event notifier

        public event FileSystemEventHandler VideoChanged;
        public event RenamedEventHandler VideoRenamed;
        public event FolderDeletedEventHandler FolderDeleted;
        public event RenamedEventHandler FolderRenamed;

        /// <summary>
        /// Each On... method follows one pattern: raise only if there are subscribers and the
        /// parent control exists and is not disposed, queued to its thread with BeginInvoke so the
        /// caller does not wait.
        /// </summary>
        private void OnVideoRenamed(RenamedEventArgs eventArgs)
        {
            if (VideoRenamed != null && _parentControl != null && !_parentControl.IsDisposed)
            {
                _parentControl.BeginInvoke(VideoRenamed, this, eventArgs);
            }
        }

        private void OnVideoChanged(FileSystemEventArgs eventArgs)
        {
            if (VideoChanged != null && _parentControl != null && !_parentControl.IsDisposed)
            {
                _parentControl.BeginInvoke(VideoChanged, this, eventArgs);
            }
        }

        private void OnFolderRenamed(RenamedEventArgs eventArgs)
        {
            if (FolderRenamed != null && _parentControl != null && !_parentControl.IsDisposed)
            {
                _parentControl.BeginInvoke(FolderRenamed, this, eventArgs);
            }
        }

        private void OnFolderDeleted(FolderDeletedEventArgs eventArgs)
        {
            if (FolderDeleted != null && _parentControl != null && !_parentControl.IsDisposed)
            {
                _parentControl.BeginInvoke(FolderDeleted, this, eventArgs);
            }
        }

        /// <summary>
        /// Builds one watcher per non-empty configured folder; a folder that cannot be watched is
        /// skipped without stopping the rest.
        /// </summary>
        [PermissionSetAttribute(SecurityAction.Demand, Name = "FullTrust")]
        private void init()
        {
            _fswList = new List<FileSystemWatcher>();
            foreach (string monitoringFolder in _monitorConfig.folders)
            {
                try
                {
                    if (monitoringFolder != "")
                    {
                        FileSystemWatcher fsw = createWatcher(monitoringFolder);
                        _fswList.Add(fsw);
                    }
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Adds one watcher per distinct folder that holds an imported video, recording each folder
        /// in _importedFolders for checkImported.
        /// </summary>
        [PermissionSetAttribute(SecurityAction.Demand, Name = "FullTrust")]
        private void initImported()
        {
            _importedFolders.Clear();
            string s;
            FileSystemWatcher fsw_imported;
            foreach (VideoEntry ve in _videoManager.Videos.FindAll(v => v.ContainsFlags(VideoEntry.Flags.Imported)))
            {
                try
                {
					s = Path.GetDirectoryName(ve.sourceVideoName);
					if (_importedFolders.IndexOf(s) == -1)
					{
						_importedFolders.Add(s);
						fsw_imported = createWatcher(s);
						_fswList.Add(fsw_imported);
					}
				}
				catch (Exception) { }
            }
        }

        private FileSystemWatcher createWatcher(string f)
        {
            FileSystemWatcher fsw = new FileSystemWatcher(f);
            // Subdirectories are included, so isMonitored and checkImported must filter events
            // from folders below the watched one.
            fsw.IncludeSubdirectories = true;
            // With the parent control as SynchronizingObject, the callbacks below run on its
            // thread; they still lock _watcherEntries because the timer thread reads it.
            fsw.SynchronizingObject = _parentControl;
            fsw.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.LastWrite;
            // 64 KB lowers the chance that the watcher's buffer overflows during a burst of
            // changes.
            fsw.InternalBufferSize = 64 * 1024;// Default is 4096, and minimum 4096.
            fsw.Filter = "*.*";
            fsw.Renamed += new RenamedEventHandler(fsw_Renamed);
            fsw.Deleted += new FileSystemEventHandler(fsw_Deleted);
            fsw.Created += new FileSystemEventHandler(fsw_Created);
            fsw.Changed += new FileSystemEventHandler(fsw_Changed);
            fsw.Error += new ErrorEventHandler(fsw_Error);
            fsw.EnableRaisingEvents = true;
            return (fsw);
        }

        /// <summary>
        /// True if: imported and file exist. This check is mandatory because file watchers for imported folders live forever.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private bool checkImported(string path)
        {
            // Exact string comparison on the directory, so a file in a subfolder of an imported
            // folder does not match.
            string folder = Path.GetDirectoryName(path);
            return (_importedFolders.IndexOf(folder) >= 0 && _videoManager.FindEntry(path) != null);
        }

        private void fsw_Error(object sender, ErrorEventArgs e)
        {
        }

        private void fsw_Changed(object sender, FileSystemEventArgs e)
        {
            if (e.ChangeType != WatcherChangeTypes.Changed)
            {
                return;
            }
            try
            {
                if (_monitorConfig.checkExtension(e.FullPath))
                {
                    // Accepts the event if its folder is monitored or the file is a known imported
                    // video; otherwise it is ignored.
                    if (!(_monitorConfig.isMonitored(Path.GetDirectoryName(e.FullPath)) || checkImported(e.FullPath)))
                    {
                        return;
                    }
                    // Queued as Created, so after its quiet period the file goes to the manager's
                    // Add path rather than Update.
                    AddWatcherCache(e.FullPath, WatcherChangeTypes.Created);
                }
            }
            catch (Exception) { }
        }

        private void fsw_Deleted(object sender, FileSystemEventArgs e)
        {
            string fullPath = e.FullPath;
            EventFolder eventFound = null;
            // A deleted path is first matched, ignoring case, against the event folders; a match
            // raises FolderDeleted and skips the video handling.
            foreach (EventFolder ef in _videoManager.Events.Folders)
            {
                if (ef.Entry.eventPath.ToLowerInvariant() == fullPath.ToLowerInvariant())
                {
                    eventFound = ef;
                    break;
                }
            }
            if (eventFound != null)
            {
                OnFolderDeleted(new FolderDeletedEventArgs(fullPath, eventFound));
                return;
            }
            if (_monitorConfig.checkExtension(e.FullPath))
            {
                if (!(_monitorConfig.isMonitored(Path.GetDirectoryName(e.FullPath)) || checkImported(e.FullPath)))
                {
                    return;
                }
                // The entry is removed at once; deletions are not delayed like creations.
                _videoManager.Delete(e.FullPath);
                OnVideoChanged(e);
            }
        }

        private void fsw_Renamed(object sender, RenamedEventArgs e)
        {
            try
            {
                // Attributes are read from the new path to tell a folder rename from a file
                // rename; if that path has vanished, the exception is swallowed and the rename is
                // ignored.
                FileAttributes attributes = File.GetAttributes(e.FullPath);
                if ((attributes & FileAttributes.Directory) == FileAttributes.Directory)
                {
                    if (_monitorConfig.isMonitored(e.FullPath))
                    {
                        OnFolderRenamed(e);
                    }
                }
                else if (_monitorConfig.checkExtension(e.FullPath))
                {
                    // Monitoring is checked against the old path, since that is where the library
                    // entry lives.
                    if (!(_monitorConfig.isMonitored(Path.GetDirectoryName(e.OldFullPath)) || checkImported(e.OldFullPath)))
                    {
                        return;
                    }
                    _videoManager.Rename(e.OldFullPath, e.FullPath);
                    OnVideoRenamed(e);
                }
            }
            catch (Exception) { }
        }

        private void fsw_Created(object sender, FileSystemEventArgs e)
        {
            try
            {
                if (_monitorConfig.checkExtension(e.FullPath))
                {
                    if (!(_monitorConfig.isMonitored(Path.GetDirectoryName(e.FullPath)) || checkImported(e.FullPath)))
                    {
                        return;
                    }
                    // Queued so that a file still being copied is added only after fifteen seconds
                    // with no further events.
                    AddWatcherCache(e.FullPath, WatcherChangeTypes.Created);
                }
            }
            catch (Exception) { }
        }
    }
    /// <summary>
    /// Carries the deleted path and the event folder that fsw_Deleted matched it to.
    /// </summary>
    public class FolderDeletedEventArgs : EventArgs
    {
        public EventFolder eventFolder;
        public string folderPath = "";
        public FolderDeletedEventArgs(string path, EventFolder ef)
        {
            folderPath = path;
            eventFolder = ef;
        }
    }
}
