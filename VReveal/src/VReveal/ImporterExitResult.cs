using System.Linq;

namespace VReveal
{
    public enum ImporterExitResult
    {
        /// <summary>
        /// Default value, meaning no result has been set yet.
        /// </summary>
        None,
        /// <summary>Everything OK.</summary>
        OK,
        /// <summary>No videos to import.</summary>
        NoVideos,
        /// <summary>No videos on device.</summary>
        NoVideosDevice,
        /// <summary>Canceled from user.</summary>
        Canceled,
        /// <summary>Error happened</summary>
        Error
    }
}
