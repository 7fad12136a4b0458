using System;
using System.Drawing;
using System.Xml.Serialization;

namespace VReveal
{
    /// <summary>
    /// Settings stored for a single video
    /// </summary>
    public class VideoSettings
    {
        /// <summary>
        /// Selection start for video
        /// </summary>
        public double selectionStart = 0;

        /// <summary>
        /// Selection end for video
        /// </summary>
        public double selectionEnd = 0;

        /// <summary>
        /// Name of video file, no path
        /// </summary>
        public string fileName = "";

        /// <summary>
        /// Fix configuration for the video
        /// </summary>
        public FixConfig fixConfig = new FixConfig();

        /// <summary>
        /// Folder path for source video file - no file name
        /// </summary>
        private string _folder = "";

        /// <summary>
        /// Aspect of the video
        /// </summary>
        public SizeF videoAspect = SizeF.Empty;

        /// <summary>
        /// Empty constructor
        /// </summary>
        public VideoSettings()
        {
        }

        /// <summary>
        /// Constructor using video path
        /// </summary>
        /// <param name="fullPath">Full path of the video file</param>
        public VideoSettings(string fullPath)
        {
            // On an invalid path these calls throw. The fields then keep whatever was set before
            // the failure, and the error is only logged.
            try
            {
                fileName = System.IO.Path.GetFileName(fullPath);
                _folder = System.IO.Path.GetDirectoryName(fullPath);
            }
            catch (Exception)
            {
                Console.WriteLine("VideoSettings, bad file name: " + fullPath);
            }
        }

        /// <summary>
        /// Folder of the video file
        /// </summary>
        [XmlIgnore]
        public string Folder
        {
            // The folder is private or XmlIgnore'd, so only fileName is serialized. After an XML
            // load the folder is empty until set.
            get { return _folder; }
            set { _folder = value; }
        }

        /// <summary>
        /// Full path of the video file
        /// </summary>
        [XmlIgnore]
        public string FullPath
        {
            get { return _folder + "\\" + fileName; }
        }

        /// <summary>
        /// Copy values from another video settings
        /// </summary>
        /// <param name="videoSettings">Settings to copy from</param>
        internal void CopyFrom(VideoSettings videoSettings)
        {
            // fixConfig is copied so the two settings do not share it. File name and folder are
            // not copied; only edits transfer.
            fixConfig = (FixConfig)videoSettings.fixConfig.Copy();
            selectionStart = videoSettings.selectionStart;
            selectionEnd = videoSettings.selectionEnd;
            videoAspect = videoSettings.videoAspect;
        }

        /// <summary>
        /// True if a filter or a selection is active
        /// </summary>
        /// <param name="duration">Duration of the video</param>
        /// <returns>True if the video has filters</returns>
        public bool HasFilters(double duration)
        {
            // selectionEnd 0 means no end trim, and an end at or past the duration is no trim
            // either. Example: duration 60 with end 60 gives false, end 45 gives true. A null
            // fixConfig gives false regardless.
            return (fixConfig != null && (fixConfig.HasFilters || selectionStart > 0.0 || (selectionEnd != 0.0 && selectionEnd < duration)));
        }
    }
}
