/*
 * Progress report for a copy, with total and transferred byte counts fixed at construction and a
 * writable Cancel flag.
 */
using System;

namespace VReveal.Tools
{
    //------------------------------------------------------------------------------
    public class CopyProgressEventArgs : System.EventArgs
    {
        public long TotalFileSize { get { return _totalFileSize; } }
        public long TotalBytesTransferred { get { return _totalBytesTransferred; } }
        public bool Cancel { get { return _cancel; } set { _cancel = value; } } // Getting the _cancel flag indicates that the copy operation has been canceled

        private long _totalFileSize;
        private long _totalBytesTransferred;
        private bool _cancel;

        /// <summary>
        /// Both counts are stored as given, with no range check; MultiFilesCopyer passes batch-wide
        /// counts here rather than single-file ones.
        /// </summary>
        public CopyProgressEventArgs(long totalFileSize, long totalBytesTransferred)
        {
            _totalFileSize = totalFileSize;
            _totalBytesTransferred = totalBytesTransferred;
        }
    }
}
