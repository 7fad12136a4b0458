using System;
using VReveal;

namespace VReveal.Fix
{
    /// <summary>
    /// RecordingVideoEventArgs.
    /// </summary>
    public class RecordingVideoEventArgs : EventArgs
    {
        /// <summary>Name of the video file.</summary>
        public string videoFileName = "";
        
        /// <summary>Initializes a new instance of the RecordingVideoEventArgs class.</summary>
        /// <param name="fileName">Filename of the file.</param>
        public RecordingVideoEventArgs(string fileName)
        {
            // The name is stored as given, so a null argument replaces the empty default.
            videoFileName = fileName;
        }
    }
}
