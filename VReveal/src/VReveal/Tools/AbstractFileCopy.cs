/*
 * Base for file copiers: a silent flag, abstract source and destination paths, and virtual
 * transfer events with empty Start and IvokeTransferFinished bodies, which CopyFileAsync overrides
 * to run CopyFile and raise its own events.
 */
using System.Windows.Forms;
using System;

namespace VReveal.Tools
{
    public abstract class AbstractFileCopy
    {
        private bool silentMode = false;

        public bool Silentmode
        {
            get { return silentMode; }
            set { silentMode = value; }
        }
        public abstract string SourceFile { get;}
        public abstract string DestinationFile { get;}

        public virtual event EventHandler TransferStarted;
        public virtual event CopyProgressEventHandler TransferProgress;
        public virtual event CopyFinishedEventHandler TransferFinished;
        public virtual void IvokeTransferFinished(CopyFinishedEventArgs e) { }
        public virtual void Start(string path1, string path2) { }
    }
}
