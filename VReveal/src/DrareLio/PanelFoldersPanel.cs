/*
 * Computes the scrolling height of a double-buffered panel by adding up the heights of its valid
 * VideoFolderBrowser children, and rejects the HideScroller vertical mode.
 */
using System;
using System.Windows.Forms;
using TalvaTia;
using VReveal;

namespace DrareLio
{
    public class PanelFoldersPanel : WelvifenScrollablePanel
    {
        public PanelFoldersPanel()
        {
            DoubleBuffered = true;
        }
        public override int VirtualHeight()
        {
            int height = 0;
            if (VScrollMode == WelvifenPanelVScrollMode.HideScroller)
            {
                throw new System.Exception("invalid scroll mode");
            }
            else
            {
                // Controls that are not VideoFolderBrowser are skipped, and so are browsers whose
                // Valid is false.
                foreach (Control control in Controls)
                {
                    VideoFolderBrowser videoFolder = control as VideoFolderBrowser;
                    if (videoFolder != null && videoFolder.Valid)
                    {
                        height += videoFolder.Bottom - videoFolder.Top;
                    }
                }
                // An empty panel, or one with no valid browsers, reports 1 instead of 0.
                if (height <= 0)
                    return 1;
                else
                    return height;
            }
        }
    }
}
