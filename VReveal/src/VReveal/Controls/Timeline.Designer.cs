namespace VReveal.Controls
{
    partial class Timeline
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.trackBar = new DraneNia.Skin.TrackBar();
            this.theme = new DraneNia.Skin.vRevealTheme.Theme(this.components);
            this.stripeSelection = new VReveal.Controls.StripeSelection();
            this.SuspendLayout();
            // 
            // trackBar
            // 
            this.trackBar.BackColor = System.Drawing.Color.Transparent;
            this.trackBar.CornerSize = new System.Drawing.Size(0, 0);
            this.trackBar.CustomCornerSize = false;
            this.trackBar.CustomHotPoint = true;
            this.trackBar.DefaultValue = -1;
            this.trackBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.trackBar.DrawFocusedRect = false;
            this.trackBar.HasSelection = true;
            this.trackBar.HotPoint = new System.Drawing.Point(8, 8);
            this.trackBar.ImageSet = "timeline";
            this.trackBar.LargeChange = 1000;
            this.trackBar.Location = new System.Drawing.Point(2, 36);
            this.trackBar.LockingValue = -1;
            this.trackBar.Maximum = 100;
            this.trackBar.Minimum = 0;
            this.trackBar.MinimumSelection = 0;
            this.trackBar.Name = "trackBar";
            this.trackBar.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.trackBar.ProcessMouseWheel = true;
            this.trackBar.ReceiveMouseEvents = true;
            this.trackBar.SelectionEnd = 80;
            this.trackBar.SelectionStart = 10;
            this.trackBar.ShowTickMarks = DraneNia.Skin.TrackBar.TickMarks.None;
            this.trackBar.Size = new System.Drawing.Size(861, 16);
            this.trackBar.SmallChange = 100;
            this.trackBar.TabIndex = 5;
            this.trackBar.Text = "trackBar1";
            this.trackBar.Theme = this.theme;
            this.trackBar.TickFrequency = 1;
            this.trackBar.Value = 50;
            this.trackBar.Visible = false;
            this.trackBar.Scroll += new System.EventHandler(this.trackBar_Scroll);
            // 
            // stripeSelection
            // 
            this.stripeSelection.CornerSize = new System.Drawing.Size(0, 0);
            this.stripeSelection.CustomCornerSize = false;
            this.stripeSelection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stripeSelection.FadeInLength = 10;
            this.stripeSelection.FadeOutLength = 10;
            this.stripeSelection.HasFadeIn = true;
            this.stripeSelection.HasFadeOut = true;
            this.stripeSelection.HasSelection = true;
            this.stripeSelection.Image = null;
            this.stripeSelection.ImageSet = "button";
            this.stripeSelection.Location = new System.Drawing.Point(2, 0);
            this.stripeSelection.Maximum = 100;
            this.stripeSelection.MinimumSelection = 0;
            this.stripeSelection.Name = "stripeSelection";
            this.stripeSelection.Padding = new System.Windows.Forms.Padding(12, 3, 12, 3);
            this.stripeSelection.ReceiveMouseEvents = true;
            this.stripeSelection.SelectionEnd = 50;
            this.stripeSelection.SelectionStart = 10;
            this.stripeSelection.Size = new System.Drawing.Size(861, 36);
            this.stripeSelection.TabIndex = 4;
            this.stripeSelection.Text = "stripeSelection1";
            this.stripeSelection.Theme = null;
            this.stripeSelection.Value = 0;
            this.stripeSelection.EndThumbDrag += new System.EventHandler(this.stripeSelection_EndThumbDrag);
            this.stripeSelection.SelectionStartChanged += new System.EventHandler(this.stripeSelection_SelectionStartChanged);
            this.stripeSelection.Scroll += new System.EventHandler(this.stripeSelection_Scroll);
            this.stripeSelection.StartThumbDrag += new System.EventHandler(this.stripeSelection_StartThumbDrag);
            this.stripeSelection.SelectionEndChanged += new System.EventHandler(this.stripeSelection_SelectionEndChanged);
            // 
            // Timeline
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.stripeSelection);
            this.Controls.Add(this.trackBar);
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(100, 28);
            this.Name = "Timeline";
            this.Padding = new System.Windows.Forms.Padding(2, 0, 0, 4);
            this.Size = new System.Drawing.Size(863, 56);
            this.ResumeLayout(false);
        }

        #endregion
        private DraneNia.Skin.vRevealTheme.Theme theme;
        private DraneNia.Skin.TrackBar trackBar;
        public VReveal.Controls.StripeSelection stripeSelection;
    }
}
