/*
 * Delegate for handlers that take a sender and FolderDeletedEventArgs and return nothing.
 */
namespace DrareLio
{
	public delegate void FolderDeletedEventHandler( object sender, FolderDeletedEventArgs e );
}
