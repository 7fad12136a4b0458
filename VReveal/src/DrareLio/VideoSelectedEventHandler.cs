/*
 * Delegate for handlers that take a sender and VideoSelectedEventArgs and return nothing.
 */
namespace DrareLio
{
	public delegate void VideoSelectedEventHandler( object sender, VideoSelectedEventArgs e );
}
