/*
 * Upload targets by service and media kind, plus handler delegates for video folder and video
 * selection events.
 */
namespace VReveal
{
    public enum UploadType
    {
        FacebookVideo = 0,
        FacebookImg = 1,
        YouTube = 2,
    }

    public delegate void VideoFolderEventHandler(object sender, VideoFolderEventArgs e);

    public delegate void VideoSelectedEventHandler(object sender, VideoSelectedEventArgs e);
}
