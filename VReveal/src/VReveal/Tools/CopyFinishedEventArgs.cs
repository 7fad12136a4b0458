/*
 * Read-only result of a finished copy for event handlers: the cancel flag, the exception if the
 * copy failed, and an optional message, all fixed at construction.
 */
using System;

namespace VReveal.Tools
{
    //-------------------------------------------------------------------------------
    public class CopyFinishedEventArgs : System.EventArgs
    {
        public bool Canceled { get { return _canceled; } }
        public Exception Error { get { return error; } }
        public string Message { get { return message; } }

        private bool _canceled;
        private Exception error;
        private string message = "";
        
        /// <summary>
        /// Leaves Message empty; pass a null exception when the copy ended without error.
        /// </summary>
        public CopyFinishedEventArgs(bool isCanceled, Exception exception)
        {
            _canceled = isCanceled;
            error = exception;
        }

        public CopyFinishedEventArgs(bool isCanceled, Exception exception, string msgText)
        {
            _canceled = isCanceled;
            error = exception;
            message = msgText;
        }
    }
}
