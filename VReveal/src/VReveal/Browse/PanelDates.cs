using System.Windows.Forms;

namespace VReveal.Browse
{
    /// <summary>
    /// Clipping strip that holds the date buttons of VideoFolderSelector, which places and scrolls
    /// them itself.
    /// </summary>
    public class PanelDates : Panel
    {
        public PanelDates()
        {
            DoubleBuffered = true;
        }
    }
}
