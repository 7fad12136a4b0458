/*
 * An empty user control whose only setup is the designer routine, which applies the control's
 * stored resources and font-based scaling; it adds no drawing or behaviour of its own.
 */
using System.Windows.Forms;
using VReveal.Tools;

namespace VReveal.Controls
{
    public class ImagePanel : UserControl
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

		#region Component Designer generated code
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImagePanel));
            this.SuspendLayout();
            // 
            // ImagePanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ImagePanel";
            this.ResumeLayout(false);

		}
		#endregion

		public ImagePanel ()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
    }
}
