/*
 * A skinned group box that paints its background image through the skin renderer with padding for
 * all corners, and falls back to the base painting when no image is set.
 */
using DraneNia.Skin;
using System.Windows.Forms;

namespace VReveal.Controls
{
    class RssGroupBox : DraneNia.Skin.GroupBox
    {
        protected override void OnPaint(PaintEventArgs pe)
        {
            if (this.BackgroundImage != null)
            {
                // BackgroundImage must be a Bitmap or this cast throws; in this branch,
                // base.OnPaint is not called.
                Renderer.PreRender(pe.Graphics, this.Size, new Padding(Corners.All), (System.Drawing.Bitmap)this.BackgroundImage, null);
            }
            else
                base.OnPaint(pe);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support 
        /// </summary> 
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // RssGroupBox
            // 
            this.Name = "RssGroupBox";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
