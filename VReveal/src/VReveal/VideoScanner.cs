/*
 * Walks the configured video folders on a low-priority background worker. It raises
 * FolderScanBegin for each directory entered and VideoFound for each file whose extension the
 * monitor config accepts, both on the worker thread, then ScanningFinished when the worker
 * completes. start creates a fresh worker and marks scanning; stop only requests cancellation,
 * which the walk checks between files, between subfolders and between roots. Before walking, shell
 * item IDs for the monitored and excluded folders are put into the two shared lists that decide
 * which subfolders to descend, and they are freed when the walk ends.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using DrareLio.Shell;

namespace VReveal
{
    internal class VideoScanner
    {
        public event ScanningFinishedEventHandler ScanningFinished;
        public event FileSystemEventHandler VideoFound;
        public event FileSystemEventHandler FolderScanBegin;

        private BackgroundWorker backgroundWorkerRescan;

        private VideoMonitor _monitor;
        /// <summary>
        /// This reads through the monitor on every access, so the walk sees the config as left by
        /// PrepareConfigAndDatabaseForScanning.
        /// </summary>
        private MonitorConfig _monitorConfig { get { return _monitor.Config; } }
        /// <summary>
        /// True from start until the completion handler runs, whether the scan finished, was
        /// cancelled or failed.
        /// </summary>
        private bool _scanning;

        /// <summary>
        /// These are CoTaskMem-allocated IDs owned by this class. An entry stays IntPtr.Zero when
        /// GetPIDL does not resolve its folder, and the clear methods skip such entries.
        /// </summary>
        public List<IntPtr> monPIDLS = new List<IntPtr>();
        public List<IntPtr> notMonPIDLS = new List<IntPtr>();


        public VideoScanner(VideoMonitor monitor)
        {
            _monitor = monitor;
        }
        public bool StillScanning
        {
            get
            {
                return _scanning;
            }
        }


        /// <summary>
        /// Each call replaces the worker field, so stop reaches only the worker from the latest
        /// call.
        /// </summary>
        public void start()
        {
            backgroundWorkerRescan = new BackgroundWorker();
            backgroundWorkerRescan.WorkerSupportsCancellation = true;
            backgroundWorkerRescan.DoWork += new DoWorkEventHandler(
                backgroundWorkerRescan_DoWork);
            backgroundWorkerRescan.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(
            backgroundWorkerRescan_RunWorkerCompleted);
            _scanning = true;
            backgroundWorkerRescan.RunWorkerAsync(null);
        }

        /// <summary>
        /// This does not wait for the scan to finish and does nothing when no scan is running.
        /// </summary>
        public void stop()
        {
            if (backgroundWorkerRescan != null && backgroundWorkerRescan.IsBusy)
            {
                backgroundWorkerRescan.CancelAsync();
            }
        }
        private void OnScanningFinished(bool cancelled, Exception error)
        {
            _scanning = false;
            if (ScanningFinished != null)
            {
                ScanningFinished(this, new ScanningFinishedEventArgs(cancelled, error));
            }
        }
        private void OnVideoFound(string f)
        {
            if (VideoFound != null)
            {
                // For example, "D:\Movies\a.avi" is reported as directory "D:\Movies" with name
                // "a.avi".
                VideoFound(this, new FileSystemEventArgs(WatcherChangeTypes.Created, Path.GetDirectoryName(f), Path.GetFileName(f)));
            }
        }
        private void OnFolderScanBegin(string f)
        {
            if (FolderScanBegin != null)
            {
                // A drive root reports itself, compared case-insensitively, because
                // GetDirectoryName gives null for it. An existing "C:\Videos" or "C:\Videos\" reports
                // "C:\Videos" with an empty name.
                string root = FMTools.GetPathRoot(f);
                string noslash=f.EndsWith("\\") ? f.Substring(0,f.Length-1) : f;
                string dirname=Directory.Exists(f) ? noslash : Path.GetDirectoryName(f);
                string dir = root.ToUpper() == f.ToUpper() ? root : (dirname!=null && dirname!="") ? dirname : f ;
                FolderScanBegin(this, new FileSystemEventArgs(WatcherChangeTypes.Created, dir, Directory.Exists(f) ? "" : Path.GetFileName(f)));
            }
        }

        /// <summary>
        /// Frees the previous IDs first, then adds one per configured folder in config order;
        /// FillNotMonPIDLs does the same for the excluded folders.
        /// </summary>
        private void FillMonPIDLs()
        {
            ClearMonPIDLs();


            foreach (string d in _monitorConfig.folders)
            {
                IntPtr pidl = IntPtr.Zero;
                DrareLio.Shell.Tools.GetPIDL(d, ref pidl);
                monPIDLS.Add(pidl);
            }
        }
        private void ClearMonPIDLs()
        {
            foreach (IntPtr pidl in monPIDLS)
            {
                if (pidl != IntPtr.Zero)
                {
                    Marshal.FreeCoTaskMem(pidl);
                }
            }
            monPIDLS.Clear();
        }


        private void FillNotMonPIDLs()
        {
            ClearNotMonPIDLs();


            foreach (string d in _monitorConfig.nmfolders)
            {
                IntPtr pidl = IntPtr.Zero;
                DrareLio.Shell.Tools.GetPIDL(d, ref pidl);
                notMonPIDLS.Add(pidl);
            }
        }
        private void ClearNotMonPIDLs()
        {
            foreach (IntPtr pidl in notMonPIDLS)
            {
                if (pidl != IntPtr.Zero)
                {
                    Marshal.FreeCoTaskMem(pidl);
                }
            }
            notMonPIDLS.Clear();
        }


        /// <summary>
        /// searchedDirs is compared with exact string equality. A missing directory is recorded so
        /// that it is not checked again.
        /// </summary>
        private void DirSearch(string sDir, List<string> searchedDirs)
        {

            if (backgroundWorkerRescan.CancellationPending)
            {
                return;
            }

            if (searchedDirs.IndexOf(sDir) > -1)
            {
                return;
            }

            if (!Directory.Exists(sDir))
            {
                searchedDirs.Add(sDir);
                return;
            }

            // Any exception ends this directory's scan, including its remaining subfolders, while
            // the caller continues with its next subfolder.
            try
            {

                
                OnFolderScanBegin(sDir);
                VideoSettingsManager.CheckFiles(sDir);

                // Only this folder's own files are listed here; subfolders come from the shell
                // enumeration below.
                foreach (string f in Directory.GetFiles(sDir, "*.*", SearchOption.TopDirectoryOnly))
                {
                    if (backgroundWorkerRescan.CancellationPending)
                    {
                        return;
                    }

                    if (_monitorConfig.checkExtension(f))
                    {
                        OnVideoFound(f);
                    }
                }
                IntPtr dirp = IntPtr.Zero;
                DrareLio.Shell.Tools.GetPIDL(sDir, ref dirp);
                // If the path does not resolve, it is not added to searchedDirs and none of its
                // subfolders are walked.
                if (dirp != IntPtr.Zero)
                {
                    List<string> dirlist = DrareLio.Shell.Tools.GetSubFolders(dirp);
                    Marshal.FreeCoTaskMem(dirp);
                    // The directory is marked only after its files have been reported and before
                    // recursing.
                    searchedDirs.Add(sDir);

                    for (int i = 0; i < dirlist.Count; i++)
                    {
                        // Only subfolders that isMonitored accepts against both ID lists are
                        // descended.
                        if (_monitorConfig.isMonitored(dirlist[i], monPIDLS, notMonPIDLS))
                        {
                            DirSearch(dirlist[i], searchedDirs);
                        }
                        if (backgroundWorkerRescan.CancellationPending)
                        {
                            break;
                        }
                    }
                }

            }
            catch (System.Exception)
            {
            }
        }

        private void backgroundWorkerRescan_DoWork(object sender, DoWorkEventArgs eventArgs)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            System.Threading.Thread.CurrentThread.Priority = ThreadPriority.Lowest;

            // This must run before DoScan, which reads the config's folder lists.
            _monitor.PrepareConfigAndDatabaseForScanning();
            DoScan();

            // Setting Cancel makes the completion handler see Cancelled as true; the handler then
            // returns before reading Result.
            if (worker.CancellationPending || backgroundWorkerRescan.CancellationPending)
            {
                eventArgs.Cancel = true;
            }
        }

        private void DoScan()
        {
            FillMonPIDLs();
            FillNotMonPIDLs();
            foreach (string d in _monitorConfig.folders)
            {
                // Each root gets its own visited list, so a folder reachable from two configured
                // roots is scanned once per root.
                List<string> searchedDirs = new List<string>();
                DirSearch(d, searchedDirs);
                if (backgroundWorkerRescan.CancellationPending)
                {
                    break;
                }
            }
            // Reached after a cancel break too, so the IDs are freed on that path.
            ClearMonPIDLs();
            ClearNotMonPIDLs();
        }


        /// <summary>
        /// ScanningFinished is raised before the checks, so listeners already see StillScanning as
        /// false; any exception that escaped DoWork arrives here as Error.
        /// </summary>
        private void backgroundWorkerRescan_RunWorkerCompleted(
            object sender, RunWorkerCompletedEventArgs eventArgs)
        {
            OnScanningFinished(eventArgs.Cancelled, eventArgs.Error);

            if (eventArgs.Cancelled)
            {
                return;
            }
            // Check for an error:
            if (eventArgs.Error != null)
            {
                string message = string.Format(
                    "An error occurred: {0}", eventArgs.Error.Message);
                return;
            }

            // Check the result:
            if (eventArgs.Result != null)
            {
                string message = string.Format("Result = {0}", eventArgs.Result);
            }
        }
    }
    /// <summary>
    /// Carries the worker's completion state to ScanningFinished listeners.
    /// </summary>
    public class ScanningFinishedEventArgs : EventArgs
    {
        public bool Cancelled;

        public Exception Error;

        public ScanningFinishedEventArgs(bool cancelled, Exception error)
        {
            Cancelled = cancelled;
            Error = error;
        }
    }
}
