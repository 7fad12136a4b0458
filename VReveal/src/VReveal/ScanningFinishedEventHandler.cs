/*
 * Event signature for a sender plus ScanningFinishedEventArgs, returning void.
 */
namespace VReveal
{
    public delegate void ScanningFinishedEventHandler(object sender, ScanningFinishedEventArgs e);

}
