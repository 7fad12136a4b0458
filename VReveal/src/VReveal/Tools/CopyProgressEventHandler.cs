/*
 * Event signature for a sender plus CopyProgressEventArgs, returning void.
 */
namespace VReveal.Tools
{
    public delegate void CopyProgressEventHandler(object sender, CopyProgressEventArgs e);  

}
