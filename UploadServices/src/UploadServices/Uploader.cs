/*
 * Base class for asynchronous uploads: subclasses implement Upload and Cancel and report through
 * OnStarted, OnProgressChanged and OnCompleted. When ControlTarget is set, progress and completion
 * are queued onto that control's thread with BeginInvoke and the raise returns at once. Started is
 * always raised directly on the calling thread.
 */
using System;
using System.ComponentModel;
using System.Net.Sockets;
using System.Windows.Forms;

namespace UploadServices
{
    public abstract class Uploader
    {
        #region Events

        public event EventHandler Started;
        public event ProgressChangedEventHandler ProgressChanged;
        public event RunWorkerCompletedEventHandler Completed;

        /// <summary>
        /// Reflects only Started subscribers; ProgressChanged and Completed handlers are not
        /// counted.
        /// </summary>
        public bool HasEvents
        {
            get { return (Started != null); }
        }

        protected void OnStarted()
        {
            if (Started != null)
                Started(this, new EventArgs());
        }

        protected void OnCompleted(RunWorkerCompletedEventArgs runWorkerCompletedEventArgs)
        {
            if (Completed != null)       {
                if (ControlTarget != null)
                    ControlTarget.BeginInvoke(Completed, new object[2] { this, runWorkerCompletedEventArgs });
                else
                    Completed(this, runWorkerCompletedEventArgs);
            }
        }

        protected void OnProgressChanged(int progressPercentage)
        {
            if (ProgressChanged != null)         {
                if (ControlTarget != null)
                    ControlTarget.BeginInvoke(ProgressChanged, new object[2] { this, new ProgressChangedEventArgs(progressPercentage, null) });
                else
                    ProgressChanged(this, new ProgressChangedEventArgs(progressPercentage, null));
            }
        }

        #endregion

        #region Abstract methods

        abstract public void Upload();

        abstract public void Cancel();

        #endregion

        // attempt to connect to http://www.google.com
        public static bool ConnectionExists()
        {
            try
            {
                // The URL carries port 80 explicitly, so TcpClient connects to the mapped host and
                // port. Success means a TCP connect worked, not that an HTTP response came back,
                // and any failure returns false.
                var host = new Uri(OutsideHosts.Map("http://www.google.com:80/"));
                var tcpClient = new TcpClient(host.Host, host.Port);
                tcpClient.Close();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
            

        /// <summary>
        /// When this is null, events run synchronously on whatever thread raises them.
        /// </summary>
        public Control ControlTarget;
    }
}
