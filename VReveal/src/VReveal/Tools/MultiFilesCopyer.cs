/*
 * Copies a list of files one at a time through a single CopyFileAsync, starting each next copy
 * from the finish handler of the one before, and re-raises its events as batch-wide ones. The
 * caller builds it with a Control, subscribes to its events, then calls CopyFiles. Shared counters
 * hold the current index, the bytes of finished files and the batch total, which turn per-file
 * progress into progress over the whole batch. A cancel or an error stops the chain and resets the
 * counters.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace VReveal.Tools
{
    //--------------------------------------------------------------------------------------------
    public class MultiFilesCopyer
    {
        public bool IsBusy { get { return exporterBusy; } }
        public long Progress { get { return exporterProgress; } }
        public long Total { get { return exporterTotal; } }
        public int Count { get { return fileCopierList.Count; } }
        public int CurrentIndex { get { return exporterIndex; } }
        /// <summary>
        /// Returns the empty string when the index is out of range or when the item's source did
        /// not exist at the time the item was built.
        /// </summary>
        public string CurrentFileName
        { 
            get 
            {
                if (CurrentIndex < 0 || CurrentIndex >= Count) return "";
                FileCopierItem fi = fileCopierList[exporterIndex];
                if (fi.Valid) return fi.SourceFileName; else return ""; 
            } 
        }
        /// <summary>
        /// The getter reads the per-file copier's flag. The setter always records _canceled but
        /// passes true on to the copier only while a copy runs, so setting it while idle does not
        /// change what the getter reports.
        /// </summary>
        public bool CancelationRequested { get { return fileExporter.CancelationRequested; } set { _canceled = value; if (value && fileExporter.IsBusy) fileExporter.CancelationRequested = true; } }
        public List<FileCopierItem> FileCopierList { get { return fileCopierList; } }

        //----------------------------------------------------------------------------------------
        private bool _canceled = false;
        private Control Parent = null;
        private List<FileCopierItem> fileCopierList = new List<FileCopierItem>();
        private int exporterIndex = 0;
        private long exporterTotal = 0;
        private long exporterProgress = 0;
        private bool exporterBusy = false;
        private CopyFileAsync fileExporter = null;

        //----------------------------------------------------------------------------------------
        public MultiFilesCopyer(Control _parent)
        {
            Parent = _parent;
            fileExporter = new CopyFileAsync(Parent);
            fileExporter.TransferFinished += new CopyFinishedEventHandler(fileExporter_CopyFinished);
            fileExporter.TransferProgress += new CopyProgressEventHandler(fileExporter_CopyProgress);
            fileExporter.TransferStarted += new EventHandler(fileExporter_CopyStarted);
        }

        //----------------------------------------------------------------------------------------
        public void CopyFiles(List<FileCopierItem> fileList)
        {
            // Counters are reset before the first copy starts, so the started handler sees index 0
            // and raises CopyStarted.
            exporterBusy = true;
            exporterProgress = 0;
            exporterTotal = 0;
            exporterIndex = 0;

            fileCopierList.Clear();
            // Items are added by reference. An item whose source was missing adds 0 to the total;
            // for example, sizes 100 and 50 give an exporterTotal of 150.
            for (int i = 0; i < fileList.Count; i++)
            {
                exporterTotal += fileList[i].FileSize;
                fileCopierList.Add(fileList[i]);
            }

            if (fileCopierList.Count > 0)
                fileExporter.CopyFile(fileCopierList[0].SourceFileName, fileCopierList[0].DestinationFileName);
        }

        //----------------------------------------------------------------------------------------
        public void ClearCopyData()
        {
            fileCopierList.Clear();
        }

        //----------------------------------------------------------------------------------------
        private void fileExporter_CopyStarted(object sender, EventArgs e)
        {
            // Index 0 marks the first file, so CopyStarted fires once per batch, while
            // CopyNextStarted fires for every file.
            if (exporterIndex == 0)
                InvokeCopyStarted();

            InvokeCopyNextStarted();
        }

        //----------------------------------------------------------------------------------------
        private void fileExporter_CopyProgress(object sender, CopyProgressEventArgs e)
        {
            // The copier reports bytes for the current file only, so the sizes of finished files
            // are added. For example, with files of 100 and 50 bytes, 20 bytes into the second
            // file this reports 120 of 150.
            CopyProgressEventArgs batchProgress = new CopyProgressEventArgs(exporterTotal, exporterProgress + e.TotalBytesTransferred);
            batchProgress.Cancel = fileExporter.CancelationRequested;
            InvokeCopyProgress(batchProgress);
        }

        //----------------------------------------------------------------------------------------
        private void fileExporter_CopyFinished(object sender, CopyFinishedEventArgs e)
        {
            // The index moves past the finished file first, so the check below compares the number
            // of finished files with the list size.
            exporterIndex++;
            _canceled = e.Canceled;

            // A cancel or a failed copy ends the whole batch at once, and the remaining files are
            // not started.
            // Counters are reset before CopyFinished is raised, so a handler sees IsBusy false and
            // may start a new batch.
            if (e.Canceled || e.Error != null || exporterIndex >= fileCopierList.Count)
            {
                exporterBusy = false;
                exporterProgress = 0;
                exporterTotal = 0;
                exporterIndex = 0;

                InvokeCopyFinished(e.Error);
                return;
            }

            // Adds the size of the file just finished. With sizes 100 and 50, this becomes 100
            // after the first file, and index 1 starts the second.
            exporterProgress += fileCopierList[exporterIndex - 1].FileSize;
            fileExporter.CopyFile(fileCopierList[exporterIndex].SourceFileName, fileCopierList[exporterIndex].DestinationFileName);
        }

        //----------------------------------------------------------------------------------------
        public event EventHandler CopyStarted;
        public event EventHandler CopyNextStarted;
        public event CopyProgressEventHandler CopyProgress;
        public event CopyFinishedEventHandler CopyFinished;

        //----------------------------------------------------------------------------------------
        protected void InvokeCopyStarted()
        {
            // Clears any cancel left over from an earlier batch before handlers run.
            _canceled = false;
            if (CopyStarted != null)
                CopyStarted(this, new EventArgs());
        }

        //----------------------------------------------------------------------------------------
        protected void InvokeCopyNextStarted()
        {
            if (CopyNextStarted != null)
                CopyNextStarted(this, new EventArgs());
        }

        //----------------------------------------------------------------------------------------
        protected void InvokeCopyProgress(CopyProgressEventArgs e)
        {
            // Progress is posted to the parent control's thread with BeginInvoke, which does not
            // wait for the handler; the other events are called directly.
            if (CopyProgress != null)
                Parent.BeginInvoke(CopyProgress, this, e);

            // Cancel is set back to the copier's current flag, because a request to stop goes
            // through CancelationRequested.
            if (e.Cancel != fileExporter.CancelationRequested)
                e.Cancel = fileExporter.CancelationRequested;
        }

        //----------------------------------------------------------------------------------------
        protected void InvokeCopyFinished(Exception error)
        {
            if (CopyFinished != null)
                CopyFinished(this, new CopyFinishedEventArgs(_canceled, error));
        }
    }

    //--------------------------------------------------------------------------------------------
    public class FileCopierItem
    {
        public string SourceFileName { get { return _sourceFileName; } }
        public string DestinationFileName { get { return _destinationFileName; } }
        public bool Valid { get { return _valid; } }
        public long FileSize { get { return _fileSize; } }

        private bool _valid = false;
        private string _sourceFileName = "";
        private string _destinationFileName = "";
        private long _fileSize = 0;

        /// <summary>
        /// The item is valid only if the source exists at this moment, and its size is read once
        /// here. Otherwise the names stay empty and the size stays 0, so the item adds nothing to a
        /// batch total.
        /// </summary>
        public FileCopierItem(string src, string dst)
        {
            if (System.IO.File.Exists(src))
            {
                _sourceFileName = src;
                _destinationFileName = dst;
                _valid = true;

                System.IO.FileInfo fi = new System.IO.FileInfo(src);
                _fileSize = fi.Length;
            }
        }
    }
}
