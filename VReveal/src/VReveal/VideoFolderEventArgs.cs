using System;
using System.Drawing;
using System.Windows.Forms;

namespace VReveal
{
    /// <summary>
    /// Raised for a click on a video or an asset. Carries the entry and the browser that owns the
    /// list.
    /// </summary>
    public class VideoSelectedEventArgs : EventArgs
    {
        /// <summary>
        /// Video clicked
        /// </summary>
        public VideoEntry videoEntry;

        /// <summary>
        /// VFB so you can get to .listView
        /// </summary>
        public VideoFolderBrowser videoFolderBrowser;

        /// <summary>
        /// Mouse Click Location
        /// </summary>
        public Point Location = Point.Empty;

        /// <summary>
        /// Mouse Click Button
        /// </summary>
        public MouseButtons Button;

        /// <summary>
        /// Whether this is an asset clicked
        /// </summary>
        public bool IsAsset;

        /// <summary>
        /// Location stays Point.Empty, Button is MouseButtons.None and IsAsset is false.
        /// </summary>
        public VideoSelectedEventArgs(VideoEntry videoEntry, VideoFolderBrowser vfb)
        {
            this.videoEntry = videoEntry;
            this.videoFolderBrowser = vfb;
        }

        public VideoSelectedEventArgs(VideoEntry videoEntry, VideoFolderBrowser vfb, Point location, MouseButtons button, bool isAsset)
        {
            this.videoEntry = videoEntry;
            this.videoFolderBrowser = vfb;
            this.Location = location;
            this.Button = button;
            this.IsAsset = isAsset;
        }
    }

    /// <summary>
    /// Folder events carry only the browser.
    /// </summary>
    public class VideoFolderEventArgs : EventArgs
    {
         /// <summary>
        /// VFB so you can get to .listView
        /// </summary>
        public VideoFolderBrowser videoFolderBrowser;

        public VideoFolderEventArgs(VideoFolderBrowser vfb)
        {
            this.videoFolderBrowser = vfb;
        }
    }
}
