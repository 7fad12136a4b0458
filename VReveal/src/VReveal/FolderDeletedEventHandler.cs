/*
 * Event signature pairing a sender with FolderDeletedEventArgs, returning void.
 */
namespace VReveal
{
    public delegate void FolderDeletedEventHandler(object sender, FolderDeletedEventArgs e);  

}
