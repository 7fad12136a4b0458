/*
 * Handler delegate for recording events, and whether a video source is a file or a device.
 */
namespace VReveal.Fix
{
    public delegate void RecordingVideoEventHandler(object sender, RecordingVideoEventArgs e);

    public enum SourceType
    {
        File = 0,
        Device = 1,
    }
}
