/*
 * Defines the panel's vertical scroll modes and a scrolling-event delegate that carries
 * PanelScrollingEventArgs.
 */
using System.Windows.Forms;
using System.Drawing.Text;

namespace TalvaTia
{
    public enum WelvifenPanelVScrollMode { WholePanel, ChildControlsOnly, HideScroller };

    public delegate void PanelScrollingEventHandler(object sender, PanelScrollingEventArgs e);
}
