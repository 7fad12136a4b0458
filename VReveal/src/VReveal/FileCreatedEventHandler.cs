/*
 * Event signature taking a sender and a FileCreatedEventArgs, returning nothing.
 */
namespace VReveal
{
    public delegate void FileCreatedEventHandler(object sender, FileCreatedEventArgs e);  
}
