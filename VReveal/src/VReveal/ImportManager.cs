/*
 * Imports video files from a source folder tree into a destination folder as a staged run: Start
 * checks the folders and builds a fresh copier, progress form and background worker, then
 * preparation scans the tree, copying hands the queued files to the copier, and an optional delete
 * stage removes source files. Each stage begins in the completion callback of the one before, and
 * all of them share the _files queue, the _status value and the _terminate flag set by Stop. One
 * BackgroundWorker is reused for the scan and the delete pass, so each stage attaches its handlers
 * before running and detaches them when it completes. Every exit path goes through Finish, which
 * runs once per Start, raises Finished and tears down the per-run objects. The small EventArgs
 * classes at the end carry progress counts and the final result to subscribers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.ComponentModel;
using VReveal.Tools;
using System.Windows.Forms;

namespace VReveal
{
    public class ImportManager
    {
        /// <summary>
        /// Source tree root given to Start; preparation scans it, and the deleteAll pass scans it
        /// again.
        /// </summary>
        private string _sourceRootFolder = "";
        /// <summary>
        /// Always holds a trailing backslash once Start has run, so a file name can be appended
        /// directly.
        /// </summary>
        private string _destinationFolder = "";
        /// <summary>
        /// Copy queue built during preparation, handed to the copier, read again by the
        /// deleteCopied pass, and cleared by Finish or a cancelled scan.
        /// </summary>
        private List<FileCopierItem> _files = new List<FileCopierItem>();
        /// <summary>
        /// Starts true so that Finish does nothing before the first Start; Start clears it and
        /// Finish sets it again.
        /// </summary>
        private bool _finished = true;

        public event PrepareProgressEventHandler PrepareStarted;
        public event PrepareProgressEventHandler PrepareProgress;
        public event ImportProgressEventHandler ImportStarted;
        public event ImportProgressEventHandler ImportProgress;
        public event PrepareProgressEventHandler DeleteStarted;
        public event PrepareProgressEventHandler DeleteProgress;
        public event ImportFinishedEventHandler Finished;

        private VideoManager _videoManager;
        
        /// <summary>
        /// Finds the open form named "MainForm" on first use and caches it; it owns the progress
        /// form and is used to marshal worker-thread events onto the UI thread.
        /// </summary>
        private MainForm parentForm
        {
            get
            {
                if (_mainForm == null)
                {
                    _mainForm = Application.OpenForms["MainForm"] as MainForm;
                }
                return _mainForm;
            }
        }

        /// <summary>
        /// Strips every trailing backslash from the stored folder, e.g. "D:\\Import\\" reads back
        /// as "D:\\Import"; used in the success message.
        /// </summary>
        public string DestinationFolder
        {
            get
            {
                string f = _destinationFolder;
                while (f.EndsWith("\\")) { f = f.Substring(0, f.Length - 1); }
                return f;
            }
        }

        public ImportManager(VideoManager videoManager)
        {
            _videoManager = videoManager;
        }

        private MainForm _mainForm;
        private ImporterSource _importFrom;

        private MultiFilesCopyer _filesImporter;

        private ImportProgressForm _progressForm;

        private BackgroundWorker _worker;
        private AfterCopyAction _afterCopyAction;

        private ImporterStatus _status;

        /// <summary>
        /// Set by Stop and read between stages, so a stop that arrives while a stage is ending
        /// still routes the run to Canceled.
        /// </summary>
        private bool _terminate;

        public ImporterStatus Status { get { return _status; } }

        /// <summary>
        /// True from Start until Finish resets the status, which happens after the Finished event
        /// has been raised, so IsBusy still reads true inside Finished handlers.
        /// </summary>
        public bool IsBusy { get { return !(_status == ImporterStatus.Idle); } }

        /// <summary>
        /// Estimates the bytes a run would copy by applying the same filter as preparation, with no
        /// progress events and no copy items; returns 0 for a missing or unreadable folder or an
        /// empty tree.
        /// </summary>
        public static long CalculateSize(string sourceFolder, VideoManager manager)
        {
            if (!Directory.Exists(sourceFolder)) { return 0; }

            DirectoryInfo rootFolderInfo = null;
            try { rootFolderInfo = new DirectoryInfo(sourceFolder); }
            catch { return 0; }
            if (rootFolderInfo == null) { return 0; }

            List<string> tmpFilesNamesOriginal = null;
            try { tmpFilesNamesOriginal = GetAllFilesRecursive(rootFolderInfo.FullName); }
            catch (Exception) { return 0; }
            if (tmpFilesNamesOriginal == null || tmpFilesNamesOriginal.Count == 0) { return 0; }

            // Paths that fail to become FileInfo objects are dropped silently, leaving a partial
            // list.
            List<FileInfo> tmpfis = new List<FileInfo>();

            foreach (string s in tmpFilesNamesOriginal)
            {
                try
                {
                    FileInfo fi = new FileInfo(s);
                    tmpfis.Add(fi);
                }
                catch (Exception)
                {
                }
            }

            FileInfo[] allFiles = tmpfis.ToArray();
            tmpFilesNamesOriginal.Clear();
            tmpfis.Clear();

            List<FileInfo> tmpFilesInfoList = new List<FileInfo>();

            for (int i = 0; i < allFiles.Length; i++)
            {
                FileInfo fileInfo = allFiles[i];

                if (MonitorConfig.CheckExtension(fileInfo.Name))
                {
                    // Files with the same name and byte length count once across the whole tree,
                    // e.g. two 100-byte "a.mp4" files in different subfolders add 100 to the
                    // total, not 200.
                    bool alreadyExists = false;
                    foreach (FileInfo tmpPrevInfo in tmpFilesInfoList)
                    {
                        if (tmpPrevInfo.Name == fileInfo.Name && tmpPrevInfo.Length == fileInfo.Length)
                        {
                            alreadyExists = true;
                            break;
                        }
                    }
                    if (!alreadyExists && !VideoAlreadyInDatabase(manager, fileInfo))
                    {
                        tmpFilesInfoList.Add(fileInfo);
                    }
                }
            }
            long totalSize = 0;
            foreach(FileInfo tmpInfo in tmpFilesInfoList)
            {
                totalSize += tmpInfo.Length;
            }

            return totalSize;
        }

        /// <summary>
        /// Validates the folders and builds the objects for one run, then starts the background
        /// scan; the returned result only covers this setup, and the outcome of the run arrives
        /// later through the Finished event.
        /// </summary>
        public ImporterStartResult Start(string sourceFolder, string destinationFolder, AfterCopyAction afterCopy)
        {
            _importFrom = ImporterSource.RemovableDrive;
            _sourceRootFolder = sourceFolder;
            // A trailing backslash is added when missing, e.g. "D:\\Import" becomes
            // "D:\\Import\\".
            _destinationFolder = destinationFolder.EndsWith("\\") ? destinationFolder : destinationFolder + "\\";
            _afterCopyAction = afterCopy;

            if (!Directory.Exists(_sourceRootFolder))
            {
                return ImporterStartResult.NoSourceFolder;
            }

            // Creating the destination before any scan means a bad path fails here with
            // ErrorCreatingFolder rather than partway through copying.
            try { if (!Directory.Exists(_destinationFolder)) { Directory.CreateDirectory(_destinationFolder); } }
            catch { return ImporterStartResult.ErrorCreatingFolder; }

            _progressForm = new ImportProgressForm(parentForm, this);
            
            _filesImporter = new MultiFilesCopyer(parentForm);
            _filesImporter.CopyStarted += new EventHandler(_filesImporter_CopyStarted);
            _filesImporter.CopyProgress += new CopyProgressEventHandler(_filesImporter_CopyProgress);
            _filesImporter.CopyFinished += new CopyFinishedEventHandler(_filesImporter_CopyFinished);

            _worker = new BackgroundWorker();
            _worker.WorkerSupportsCancellation = true;

            // Both flags are reset before Prepare so that a Stop left over from an earlier run
            // does not cancel this one, and so that Finish will run again.
            _terminate = false;
            _finished = false;

            Prepare();

            return ImporterStartResult.OK;
        }

        /// <summary>
        /// Stop only asks the active stage to end; the run still exits through Finish once that
        /// stage reports back. When idle, Finish returns at once because _finished is already set.
        /// </summary>
        public void Stop()
        {
            _terminate = true;
            switch (_status)
            {
                case ImporterStatus.Idle:
                    Finish(ImporterExitResult.None, "");
                    break;
                case ImporterStatus.Preparing:
                    _worker.CancelAsync();
                    break;
                // During copying, a removable-drive run is stopped through the copier's flag
                // rather than the worker.
                case ImporterStatus.Copying:
                    if(_importFrom == ImporterSource.PortableDevice)
                        _worker.CancelAsync();
                    else
                        _filesImporter.CancelationRequested = true;
                    break;
                case ImporterStatus.Deleting:
                    _worker.CancelAsync();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Status becomes Preparing before the worker starts, so a Stop during the scan is sent to
        /// CancelAsync.
        /// </summary>
        private void Prepare()
        {
            _status = ImporterStatus.Preparing;
            _files.Clear();
            _progressForm.Show();

            // These handlers stay attached only for the scan; the completion handler removes them
            // before the same worker is reused for deletion.
            _worker.DoWork += new DoWorkEventHandler(_worker_DoPrepareWork);
            _worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_worker_RunWorkerPrepareCompleted);
            _worker.RunWorkerAsync();
        }

        /// <summary>
        /// Case-insensitive match against items already queued in this run, e.g. "Clip.MP4" matches
        /// "clip.mp4". Files already present in the destination folder are not checked.
        /// </summary>
        private bool DestinationFileNameExistsInItems(string destFileName)
        {
            string s = destFileName.ToLowerInvariant();
            foreach (FileCopierItem fci in _files)
            {
                if (fci.DestinationFileName.ToLowerInvariant() == s)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Adds an increasing numbered suffix before the extension until no queued item uses the
        /// name, e.g. with "D:\\Import\\clip.mp4" and "D:\\Import\\clip(1).mp4" both queued, the
        /// result is "D:\\Import\\clip(2).mp4".
        /// </summary>
        private string UniqueDestFileName(string initialFileName)
        {
            int suffix = 0;
            string extension = Path.GetExtension(initialFileName);
            string s = initialFileName.Substring(0, initialFileName.LastIndexOf(extension));

            string finalFileName = initialFileName;
            while (DestinationFileNameExistsInItems(finalFileName))
            {
                suffix++;
                finalFileName = s + "(" + suffix.ToString() + ")" + extension;
            }

            return finalFileName;
        }

        /// <summary>
        /// Treats a file as already imported when any entry in the library has the same lowercase
        /// extension and the same byte size; names are not compared, so a 5000-byte "x.MP4" matches
        /// an entry "y.mp4" of 5000 bytes.
        /// </summary>
        private static bool VideoAlreadyInDatabase(VideoManager videoManager, FileInfo fileNfo)
        {
            bool matches = false;
            string fileExt = Path.GetExtension(fileNfo.Name).ToLowerInvariant();
            long fileLen = fileNfo.Length;
            string s;
            foreach (VideoEntry ve in videoManager.Videos)
            {
                s = Path.GetExtension(ve.sourceVideoName).ToLowerInvariant();
                if (fileExt == s && fileLen == ve.fileSize)
                {
                    matches = true;
                    break;
                }
            }
            return matches;
        }

        /// <summary>
        /// Runs on the worker thread. It filters by extension, drops repeats by name and length and
        /// drops files the library already holds, then queues a copy item with a unique destination
        /// name for each file left.
        /// </summary>
        private void PrepareVideoFiles(FileInfo[] allFiles)
        {
            List<FileInfo> tmp = new List<FileInfo>();
            for (int fileIndex = 0; fileIndex < allFiles.Length; fileIndex++)
            {
                // A cancelled scan empties the queue so that nothing partial is copied.
                if (_worker.CancellationPending)
                {
                    _files.Clear();
                    return;
                }
                if(PrepareProgress != null)
                    parentForm.Invoke(PrepareProgress, this, new PrepareProgressEventArgs(fileIndex, allFiles.Length));

                FileInfo fileInfo = allFiles[fileIndex];

                if (MonitorConfig.CheckExtension(fileInfo.Name))
                {
                    bool alreadyExists = false;
                    foreach (FileInfo tmpPrevInfo in tmp)
                    {
                        if (tmpPrevInfo.Name == fileInfo.Name && tmpPrevInfo.Length == fileInfo.Length)
                        {
                            alreadyExists = true;
                            break;
                        }
                    }
                    if (!alreadyExists && !VideoAlreadyInDatabase(_videoManager, fileInfo))
                    {
                        // The file is recorded as seen before the copy item is checked, so a later
                        // file with the same name and length is still skipped even if this item
                        // turns out invalid.
                        tmp.Add(fileInfo);
                        string destFileName = UniqueDestFileName(_destinationFolder + fileInfo.Name);
                        FileCopierItem item = new FileCopierItem(fileInfo.FullName, destFileName);
                        if (item.Valid)
                        {
                            _files.Add(item);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Any early return here ends the worker normally with an empty queue, so Copy reports
        /// NoVideos unless Stop has set _terminate.
        /// </summary>
        private void _worker_DoPrepareWork(object sender, DoWorkEventArgs e)
        {
            DirectoryInfo rootFolderInfo = null;
            try { rootFolderInfo = new DirectoryInfo(_sourceRootFolder); }
            catch { return; }
            if (rootFolderInfo == null) { return; }

            List<string> tmpFilesNamesOriginal = null;
            try { tmpFilesNamesOriginal = GetAllFilesRecursive(rootFolderInfo.FullName); }
            catch (Exception) { }
            if (tmpFilesNamesOriginal == null || tmpFilesNamesOriginal.Count == 0) { return; }
            
            List<FileInfo> tmpfis = new List<FileInfo>();

            foreach(string s in tmpFilesNamesOriginal)
            {
                try
                {
                    FileInfo fi = new FileInfo(s);
                    tmpfis.Add(fi);
                }
                catch (Exception)
                {
                }
            }

            FileInfo[] allFiles = tmpfis.ToArray();
            tmpFilesNamesOriginal.Clear();
            tmpfis.Clear();

            // PrepareStarted carries the number of files found, and PrepareProgress then counts
            // from zero up to that number.
            if (PrepareStarted != null)
                parentForm.Invoke(PrepareStarted, this, new PrepareProgressEventArgs(0, allFiles.Length));

            PrepareVideoFiles(allFiles);
        }

        ///<summary>Recursively return a list of all file paths from a parent dir that may or may not contain child dirs.</summary>
        private static List<string> GetAllFilesRecursive(string directory)
        {
            List<string> files = new List<string>();
            string[] tmp;
            try
            {
                tmp = Directory.GetFiles(directory, "*.*", SearchOption.TopDirectoryOnly);
                files.AddRange(tmp);
                string[] dirs = Directory.GetDirectories(directory);
                List<string> tmp2;
                foreach (string subDir in dirs)
                {
                    tmp2 = GetAllFilesRecursive(subDir);
                    if(tmp2 != null)
                        files.AddRange(tmp2);
                }

            }
            catch (Exception) { }
            return files;
        }

        /// <summary>
        /// Runs on the thread that started the worker. It detaches the scan handlers first so that
        /// a later delete pass on the same worker does not run the scan again.
        /// </summary>
        private void _worker_RunWorkerPrepareCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _worker.DoWork -= new DoWorkEventHandler(_worker_DoPrepareWork);
            _worker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(_worker_RunWorkerPrepareCompleted);

            // The scan returns on CancellationPending without setting e.Cancel, so a stopped scan
            // normally reaches Copy, where _terminate turns it into Canceled.
            if (e.Cancelled)
            {
                Finish(ImporterExitResult.Canceled, "");
            }
            else if (e.Error != null)
            {
                Finish(ImporterExitResult.Error, e.Error.Message);
            }
            else
            {
                Copy();
            }
        }

        /// <summary>
        /// The check of _terminate here catches a Stop that arrived after the scan had ended; an
        /// empty queue with no stop is reported as NoVideos.
        /// </summary>
        private void Copy()
        {
            if(_files.Count == 0 || _terminate)
            {
                if (_terminate)
                {
                    Finish(ImporterExitResult.Canceled, "");
                }
                else
                {
                    Finish(ImporterExitResult.NoVideos, "");
                }
            }
            else
            {
                _filesImporter.CancelationRequested = false;
                // Status changes to Copying before the copier starts, so a Stop from then on is
                // sent to the copier's flag.
                _status = ImporterStatus.Copying;
                _filesImporter.CopyFiles(_files);
            }
        }
        
        private void _filesImporter_CopyStarted(object sender, EventArgs e)
        {
            if (ImportStarted != null)
                ImportStarted(this, new ImportProgressEventArgs(0, "", _filesImporter.Count, _filesImporter.Total, 0));
        }

        /// <summary>
        /// A cancel seen in a progress report ends the run at once; a later CopyFinished that also
        /// reports cancellation is then ignored by the guard in Finish.
        /// </summary>
        private void _filesImporter_CopyProgress(object sender, CopyProgressEventArgs e)
        {
            if (e.Cancel)
            {
                Finish(ImporterExitResult.Canceled, "");
            }
            else
            {
                if (ImportProgress != null)
                {
                    ImportProgressEventArgs epargs = new ImportProgressEventArgs(_filesImporter.CurrentIndex, _filesImporter.CurrentFileName, _filesImporter.Count, _filesImporter.Total, e.TotalBytesTransferred);
                    ImportProgress(this, epargs);
                }
            }
        }

        /// <summary>
        /// A clean copy moves on to the delete stage; a cancelled or failed copy finishes with that
        /// result and deletes nothing.
        /// </summary>
        private void _filesImporter_CopyFinished(object sender, CopyFinishedEventArgs e)
        {
            if (e.Canceled || e.Error != null)
            {
                if (e.Canceled) { Finish(ImporterExitResult.Canceled, ""); }
                else { Finish(ImporterExitResult.Error, e.Error.Message); }
            }
            else
            {
                Delete();
            }
        }

        /// <summary>
        /// With doNothing the run ends as OK, and a Stop pending by now ends it as Canceled;
        /// otherwise the shared worker runs the delete pass.
        /// </summary>
        private void Delete()
        {
            if (_afterCopyAction == AfterCopyAction.doNothing || _terminate)
            {
                if(_terminate)
                    Finish(ImporterExitResult.Canceled, "");
                else
                    Finish(ImporterExitResult.OK, "");
            }
            else
            {
                _status = ImporterStatus.Deleting;

                _worker.DoWork += new DoWorkEventHandler(_worker_DoDeleteWork);
                _worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_worker_RunWorkerDeleteCompleted);
                _worker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Runs on the worker thread. A failure to delete one file is swallowed and the pass goes
        /// on to the next file; a cancellation request ends the pass early.
        /// </summary>
        private void _worker_DoDeleteWork(object sender, DoWorkEventArgs e)
        {
            if (DeleteStarted != null)
                parentForm.Invoke(DeleteStarted, this, new PrepareProgressEventArgs(0, _files.Count));

            // deleteAll removes every file found under the source root, not only the videos that
            // were queued or copied.
            if (_afterCopyAction == AfterCopyAction.deleteAll)
            {
                DirectoryInfo rootFolderInfo = null;
                try { rootFolderInfo = new DirectoryInfo(_sourceRootFolder); }
                catch { return; }

                if (rootFolderInfo == null) { return; }

                // Like the prepare scan, this walk skips an inaccessible subfolder and keeps the
                // files it could read elsewhere.
                FileInfo[] allFiles = GetAllFilesRecursive(rootFolderInfo.FullName).ConvertAll<FileInfo>(delegate(string f) { return new FileInfo(f); }).ToArray();

                for (int i = 0, len = allFiles.Length; i < len; i++)
                {
                    if (_worker.CancellationPending) { return; }

                    if (DeleteProgress != null)
                        parentForm.Invoke(DeleteProgress, this, new PrepareProgressEventArgs(i, allFiles.Length));
                    try
                    {
                        if (File.Exists(allFiles[i].FullName))
                        {
                            File.Delete(allFiles[i].FullName);
                        }
                    }
                    catch { }
                }
            }
            else if(_afterCopyAction == AfterCopyAction.deleteCopied)
            {
                for (int i = 0; i < _files.Count; i++)
                {
                    if (_worker.CancellationPending) { return; }

                    if (DeleteProgress != null)
                        parentForm.Invoke(DeleteProgress, this, new PrepareProgressEventArgs(i, _files.Count));

                    try 
                    {
                        File.Delete(_files[i].SourceFileName);
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Detaches the delete handlers so the worker holds no stage handlers when Finish disposes
        /// it.
        /// </summary>
        private void _worker_RunWorkerDeleteCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _worker.DoWork -= new DoWorkEventHandler(_worker_DoDeleteWork);
            _worker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(_worker_RunWorkerDeleteCompleted);

            Finish(ImporterExitResult.OK, "");
        }

        /// <summary>
        /// Builds the text shown to the user. An empty message is replaced with localized default
        /// text for the result; a supplied message is cleared for None, has a localized heading
        /// added for Error, and is passed on unchanged for any other result.
        /// </summary>
        private void TriggerFinishedEvent(ImporterExitResult result, string message)
        {
            if (Finished == null) { return; }

            if (message == "")
            {
                switch (result)
                {
                    case ImporterExitResult.OK:
                        {
                            string s = Localization.useString("strLocVideosImportedTo");
                            // The success text is followed by the destination path with its
                            // trailing backslashes removed.
                            message = s + "\r\n" + DestinationFolder;
                        }
                        break;
                    case ImporterExitResult.NoVideos:
                        {
                            string s = Localization.useString("strLocNoNewVideosFound");
                            message = s + " " + _sourceRootFolder;
                        }
                        break;
                    case ImporterExitResult.NoVideosDevice:
                        message = Localization.useString("strLocNoVideosFoundOnDevice");
                        break;
                    case ImporterExitResult.Canceled:

                        {
                            string s = Localization.useString("strLocImportCanceled");
                            message = s;
                        }
                        break;
                    case ImporterExitResult.Error:

                        {
                            string s = Localization.useString("strLocErrorImporting");
                            message = s;
                        }
                        break;
                }
            }
            else
            {
                switch (result)
                {
                    case ImporterExitResult.None:
                        message = "";
                        break;

                    case ImporterExitResult.Error:
                        {
                            string s = Localization.useString("strLocErrorImporting");
                            message = s + "\r\n\r\n" + message;
                        }
                        break;
                }
            }
            Finished(this, new ImportFinishedEventArgs(result, message));
        }

        /// <summary>
        /// The _finished guard makes a second call in the same run do nothing, e.g. when
        /// CopyProgress and CopyFinished both report a cancel. Copier events are detached and the
        /// form is closed before Finished is raised, and the per-run objects are released
        /// afterwards; the status goes back to Idle last.
        /// </summary>
        private void Finish(ImporterExitResult result, string message)
        {
            if (_finished) { return; }
            _finished = true;

            if (_importFrom == ImporterSource.RemovableDrive)
            {
                _filesImporter.CopyStarted -= _filesImporter_CopyStarted;
                _filesImporter.CopyProgress -= _filesImporter_CopyProgress;
                _filesImporter.CopyFinished -= _filesImporter_CopyFinished;
            }

            _progressForm.Close();
            TriggerFinishedEvent(result, message);

            _files.Clear();

            if (_importFrom == ImporterSource.RemovableDrive)
            {
                _filesImporter.ClearCopyData();
                _filesImporter = null;
            }

            _worker.Dispose();
            _worker = null;

            _progressForm.Dispose();
            _progressForm = null;

            _status = ImporterStatus.Idle;
        }
    }

    /// <summary>
    /// Carries a zero-based position and a total for the scan and delete stages; during the scan
    /// the total is the number of files found.
    /// </summary>
    public class PrepareProgressEventArgs : EventArgs
    {
        private int _index;
        private int _count;

        public PrepareProgressEventArgs(int currentIndex, int totalCount)
        {
            _count = totalCount;
            _index = currentIndex;
        }

        public int TotalCount { get { return _count; } }
        public int CurrentIndex { get { return _index; } }
    }

    /// <summary>
    /// Copy progress: the index and name of the current file, the file count and byte total
    /// reported by the copier, and the bytes transferred so far.
    /// </summary>
    public class ImportProgressEventArgs : EventArgs
    {
        private int _index;
        private int _count;
        private long _totalFileSize;
        private long _bytesTransferred;
        private string _videoName;

        public ImportProgressEventArgs(int currentIndex, string currentVideoName, int totalCount, long totalFileSize, long totalBytesTransferred)
        {
            _count = totalCount;
            _index = currentIndex;
            _totalFileSize = totalFileSize;
            _bytesTransferred = totalBytesTransferred;
            _videoName = currentVideoName;
        }

        public int TotalCount { get { return _count; } }
        public int CurrentIndex { get { return _index; } }
        public long TotalFileSize { get { return _totalFileSize; } }
        public long BytesTransferred { get { return _bytesTransferred; } }
        public string CurrentVideoName { get { return _videoName; } }
    }

    /// <summary>
    /// The final result and the display message built by TriggerFinishedEvent.
    /// </summary>
    public class ImportFinishedEventArgs : EventArgs
    {
        private ImporterExitResult _result;
        private string _message;

        public ImportFinishedEventArgs(ImporterExitResult exitResult, string exitMessage)
        {
            _result = exitResult;
            _message = exitMessage;
        }

        public ImporterExitResult Result { get { return _result; } }
        public string Message { get { return _message; } }
    }

    /// <summary>
    /// Carries the name of a created file in a public field that starts as an empty string.
    /// </summary>
    public class FileCreatedEventArgs : EventArgs
    {
        public string fileName = "";
        public FileCreatedEventArgs(string createdFileName)
        {
            fileName = createdFileName;
        }
    }
}
