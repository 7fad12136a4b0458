using System.Windows.Forms;

namespace VReveal
{
    partial class RatingModalProgressForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RatingModalProgressForm));
            this.panelRendering.SuspendLayout();
            this.SuspendLayout();
            // 
            // RatingModalProgressForm
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "RatingModalProgressForm";
            this.panelRendering.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
