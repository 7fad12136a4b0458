/*
 * Delegate for handlers that take a sender and VideoFolderEventArgs and return nothing.
 */
namespace DrareLio
{
	public delegate void VideoFolderEventHandler( object sender, VideoFolderEventArgs e );
}
