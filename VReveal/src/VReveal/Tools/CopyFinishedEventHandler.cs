/*
 * Event signature for a sender plus CopyFinishedEventArgs, returning void.
 */
namespace VReveal.Tools
{
    public delegate void CopyFinishedEventHandler(object sender, CopyFinishedEventArgs e);  

}
