using System.Windows.Forms;
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace VReveal.Tools
{
    //
    //  Helps to copy a file asynchronously while
    //  providing progress, cancel copy and error notification.
    //
    public class CopyFileAsync : AbstractFileCopy
    {
        // Specify that the Win32 API CopyFileEx function
        // should succeed even if the destination file
        // cannot be encrypted because the destination
        // file system does not support encryption.
        private const UInt32 COPY_FILE_ALLOW_DECRYPTED_DESTINATION = 0x00000008;

        // Specify that the copy operation should fail
        // immediately if the target file already exists.
        private const UInt32 COPY_FILE_FAIL_IF_EXISTS = 0x00000001;

        // Specify that the source file should be opened
        // with write access. 
        private const UInt32 COPY_FILE_OPEN_SOURCE_FOR_WRITE = 0x00000004;

        // Specify that the copy operation is to be restartable.
        private const UInt32 COPY_FILE_RESTARTABLE = 0x00000002;

        // The specified chunk was successfully copied to the destination file
        private const UInt32 CALLBACK_CHUNK_FINISHED = 0x00000000;

        // A stream was created and is about to be copied
        private const UInt32 CALLBACK_STREAM_SWITCH = 0x00000001;

        // The routine should continue the operation.
        private const UInt32 PROGRESS_CONTINUE = 0;
        // The routine should cancel the operation.
        private const UInt32 PROGRESS_CANCEL = 1;
        // The routine should stop the operation but preserve existing state.
        private const UInt32 PROGRESS_STOP = 2;
        // The routine should continue the operation without further progress callbacks.
        private const UInt32 PROGRESS_QUIET = 3;


        #region Windows API 
        /// <summary>
        /// Unicode entry point with SetLastError, so the native failure code can be read after the
        /// call.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool CopyFileEx(
            [MarshalAs(UnmanagedType.LPWStr)] string lpExistingFileName,
            [MarshalAs(UnmanagedType.LPWStr)] string lpNewFileName,
            CopyProgressRoutine lpProgressRoutine,
            IntPtr lpData,
            bool pbCancel,
            UInt32 dwCopyFlags);

        /// <summary>
        /// Must match the native progress routine. The return value is one of the PROGRESS_ codes.
        /// </summary>
        private delegate UInt32 CopyProgressRoutine(
            long TotalFileSize,
            long TotalBytesTransferred,
            long StreamSize,
            long StreamBytesTransferred,
            UInt32 dwStreamNumber,
            UInt32 dwCallbackReason,
            IntPtr hSourceFile,
            IntPtr hDestinationFile,
            IntPtr lpData);
        #endregion

        private BackgroundWorker _worker = new BackgroundWorker();

        private string _sourceFile;
        private string _destinationFile;
        private Control Parent;
        /// <summary>
        /// Holds the caller's cancel request for the finished event. It is reset on every start.
        /// </summary>
        private bool _canceled = false;

        public override event EventHandler TransferStarted;
        public override event CopyProgressEventHandler TransferProgress;
        public override event CopyFinishedEventHandler TransferFinished;

        public CopyFileAsync(Control _parent)
        {
            // Progress events are marshalled through Parent.BeginInvoke, so Parent needs a created
            // window handle.
            Parent = _parent;
            _worker.DoWork += new DoWorkEventHandler(_worker_DoWork);
            _worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_worker_RunWorkerCompleted);
            // Without this, CancelAsync throws.
            _worker.WorkerSupportsCancellation = true;
        }

        public bool IsBusy
        {
            get { return _worker.IsBusy; }
        }

        public bool CancelationRequested
        {
            // Reads the worker's pending flag. Setting false only clears _canceled and does not
            // undo an earlier CancelAsync.
            get { return _worker.CancellationPending; }
            set
            {
                _canceled = value;
                if (value)
                {
                    _worker.CancelAsync();
                }
            }
        }

        public override string DestinationFile
        {
            get { return _destinationFile; }
        }

        public override string SourceFile
        {
            get { return _sourceFile; }
        }

        //
        //  Called back by CopyFileEx.
        //  In turn calls events CopyProgress and CopyStart.
        //
        protected UInt32 CopyProgressCallback(
            long TotalFileSize,
            long TotalBytesTransferred,
            long StreamSize,
            long StreamBytesTransferred,
            UInt32 dwStreamNumber,
            UInt32 dwCallbackReason,
            IntPtr hSourceFile,
            IntPtr hDestinationFile,
            IntPtr lpData)
        {
            CopyProgressEventArgs e;
            // Runs on the worker thread, inside the CopyFileEx call.
            switch (dwCallbackReason)
            {
                // When we are informed of copied chunk fire off a new CopyProgress event.
                case CALLBACK_CHUNK_FINISHED:
                    e = new CopyProgressEventArgs(TotalFileSize, TotalBytesTransferred);
                    InvokeCopyProgress(e);
                    // PROGRESS_CANCEL makes CopyFileEx stop and delete the partly written
                    // destination file.
                    if (!e.Cancel)
                    {
                        return PROGRESS_CONTINUE;
                    }
                    else
                    {
                        return PROGRESS_CANCEL;
                    }
                // It is observed that CALLBACK_STREAM_SWITCH is only
                // call for a file with /decrypt (COPY_FILE_ALLOW_DECRYPTED_DESTINATION)
                // option to CopyFileEx and destination volume ntfs.
                case CALLBACK_STREAM_SWITCH:
                    return PROGRESS_CONTINUE;
                // Any other callback reason lets the copy continue.
                default:
                    return PROGRESS_CONTINUE;
            }
        }


        //
        //  Starts the copy operation.
        //  CopyFile will be fired when starting copying.
        //  CopyProgress will be fired on regular basis.
        //
        public void CopyFile(string sourceFile, string destinationFile )
        {
            // Only one copy runs at a time. A request made while busy shows a message and is
            // dropped.
            if (IsBusy)
            {
                string message = Localization.useString("strLocOpCanceledSaving");
                MessageBox.Show(message, Application.ProductName);
                return;
            }
            // store so we can use the values in the worker event
            _sourceFile = sourceFile;
            _destinationFile = destinationFile;
            // The Started event fires on the caller's thread before the worker begins, and it
            // clears _canceled.
            InvokeCopyStarted();
            // RunWorkerAsync throws when the worker is busy, which is why IsBusy is checked first.
            _worker.RunWorkerAsync();
        }

        //
        //  Does actual CopyFileEx async so it does not
        //  block while file is copied.
        //
        private void _worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // We allow copy from encrypted (COPY_FILE_ALLOW_DECRYPTED_DESTINATION)
            // to non-encrypted volume.
            bool copied = CopyFileEx(
                this._sourceFile,
                this._destinationFile,
                new CopyProgressRoutine(this.CopyProgressCallback),
                IntPtr.Zero,
                false,
                COPY_FILE_ALLOW_DECRYPTED_DESTINATION);
            if (!copied && !_worker.CancellationPending)
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }
        }

        //
        //  Called after the worker is finished and provides
        //  us with the exception, if an error did take place.
        //
        private void _worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // e.Error holds only an exception thrown inside DoWork.
            InvokeCopyFinished(e.Error);
        }

        // Invoke TransferStart event if asigned.
        protected void InvokeCopyStarted()
        {
            _canceled = false;
            if (TransferStarted != null)
            {
                TransferStarted(this, new EventArgs());
            }
        }


        // Invoke CopyProgress event if asigned and check if copying should be canceled.
        protected void InvokeCopyProgress(CopyProgressEventArgs e)
        {
            if (TransferProgress != null)
            {
                // BeginInvoke does not wait, so handlers run later on the UI thread. They cannot
                // set e.Cancel in time for this chunk.
                Parent.BeginInvoke(TransferProgress, this, e);
            }
            if (e.Cancel != _worker.CancellationPending)
            {
                // The worker's pending flag decides cancellation, so a CancelAsync call makes the
                // callback return PROGRESS_CANCEL.
                e.Cancel = _worker.CancellationPending;
            }
        }

        // Invoke CopyEnd event if asigned.
        protected void InvokeCopyFinished(Exception error)
        {
            if (TransferFinished != null)
            {
                // Reports the caller's cancel request, not whether the copy actually stopped.
                TransferFinished(this, new CopyFinishedEventArgs(_canceled, error));
            }
        }
        /// <summary>
        /// Raises TransferFinished with caller-supplied arguments instead of _canceled.
        /// </summary>
        public override void IvokeTransferFinished(CopyFinishedEventArgs e)
        {
            if (TransferFinished != null)
            {
                TransferFinished(this, e);
            }
        }

        public override void Start(string path1, string path2)
        {
            // path1 is the source and path2 is the destination.
            this.CopyFile(path1, path2);
        }
    }
}
