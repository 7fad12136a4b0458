/*
 * A Panel that paints a skin image rendered by WelvifenSkinRenderer as its background. Each layout
 * pass re-renders the image and invalidates the panel, and OnPaint draws it at the top-left corner
 * before base painting runs.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TalvaTia
{
    public class WelvifenGroupBoxPanel : Panel
    {
        private Image _backImage = null;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Loaded when the instance is created, before the constructor body runs.
        /// </summary>
        private Bitmap _backSkin = WelvifenResource.GetImage("filter_field");

        public WelvifenGroupBoxPanel()
        {
            InitializeComponent();
            // AllPaintingInWmPaint skips the separate background-erase step, so all drawing
            // happens in OnPaint.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
        }
        public Bitmap BackSkin { get { return _backSkin; } }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            _backImage = WelvifenSkinRenderer.RenderGroupBoxPanel(this);

            base.OnLayout(levent);
            // Forces a repaint so the newly rendered image appears at the new size.
            this.Invalidate();
        }
        protected override void OnPaint(PaintEventArgs e)
        {

            // The image stays null until the first layout pass.
            if (_backImage != null)
            {
                e.Graphics.DrawImage(_backImage, new Point(0, 0));
            }

            base.OnPaint(e);
        }

        /// <summary>
        /// Because this hides Control.Refresh rather than overriding it, the image is re-rendered
        /// only when called through a WelvifenGroupBoxPanel reference.
        /// </summary>
        new public void Refresh()
        {
            _backImage = WelvifenSkinRenderer.RenderGroupBoxPanel(this);

            base.Refresh();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
