/*
 * Event signature for a sender plus ImportProgressEventArgs, returning void.
 */
namespace VReveal
{
    public delegate void ImportProgressEventHandler(object sender, ImportProgressEventArgs e);  
}
