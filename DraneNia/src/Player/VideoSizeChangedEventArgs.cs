using System;
using System.Drawing;

namespace DraneNia.Player
{
    /// <summary>
    /// Event data carrying the video size from before a change, in a public field.
    /// </summary>
    public class VideoSizeChangedEventArgs : EventArgs
    {
        public Size oldVideoSize;
        public VideoSizeChangedEventArgs( Size oldVideoSize )
        {
            this.oldVideoSize = oldVideoSize;
        }
    }
}
