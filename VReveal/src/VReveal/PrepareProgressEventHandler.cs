/*
 * Event signature for a sender plus PrepareProgressEventArgs, returning void.
 */
namespace VReveal
{
    public delegate void PrepareProgressEventHandler(object sender, PrepareProgressEventArgs e);
}
