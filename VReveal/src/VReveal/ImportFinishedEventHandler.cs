/*
 * Event signature for a sender plus ImportFinishedEventArgs, returning void.
 */
namespace VReveal
{
    public delegate void ImportFinishedEventHandler(object sender, ImportFinishedEventArgs e);  
}
