using System;

namespace TalvaTia
{
    /// <summary>
    /// Text box whose frame is rendered from the skin's text box pieces at the box's own size. A
    /// cut edge leaves out that end piece, for boxes that join another control.
    /// </summary>
    public class WelvifenRenderedTextBox : WelvifenTextBox
    {
        private bool _cutLeftEdge;
        private bool _cutRightEdge;

        public bool CutLeftEdge
        {
            get { return _cutLeftEdge; }
            set { _cutLeftEdge = value; RenderFrame(); }
        }

        public bool CutRightEdge
        {
            get { return _cutRightEdge; }
            set { _cutRightEdge = value; RenderFrame(); }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            RenderFrame();
        }

        private void RenderFrame()
        {
            if (Width > 0)
            {
                FrameImage = WelvifenSkinRenderer.RenderTextBox(this);
                Invalidate();
            }
        }
    }
}
