/*
 * Delegate for handlers that take a sender and RecordingVideoEventArgs and return nothing.
 */
namespace DrareLio
{
	public delegate void RecordingVideoEventHandler( object sender, RecordingVideoEventArgs e );
}
