namespace DrareLio.Controls
{
  partial class CarmelTimeline
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CarmelTimeline));
      this.pictMarkerLeft = new System.Windows.Forms.PictureBox();
      this.pictMarkerRight = new System.Windows.Forms.PictureBox();
      this.buttonThumb = new CustomThumb();
      this.panelTrack = new CustomTrack();
      this.panelSelection = new CustomTrack();
      this.timerPosition = new System.Timers.Timer();
      ((System.ComponentModel.ISupportInitialize)(this.pictMarkerLeft)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictMarkerRight)).BeginInit();
      this.panelTrack.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.timerPosition)).BeginInit();
      this.SuspendLayout();
      // 
      // pictMarkerLeft
      // 
      this.pictMarkerLeft.ErrorImage = null;
      this.pictMarkerLeft.Image = global::DrareLio.Properties.Resources.marker_left;
      this.pictMarkerLeft.InitialImage = null;
      this.pictMarkerLeft.Location = new System.Drawing.Point(0, 18);
      this.pictMarkerLeft.Name = "pictMarkerLeft";
      this.pictMarkerLeft.Size = new System.Drawing.Size(17, 15);
      this.pictMarkerLeft.TabIndex = 2;
      this.pictMarkerLeft.TabStop = false;
      this.pictMarkerLeft.MouseLeave += new System.EventHandler(this.MarkerMouseLeave);
      this.pictMarkerLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictMarkerLeft_MouseDown);
      this.pictMarkerLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictMarkerLeft_MouseUp);
      this.pictMarkerLeft.MouseEnter += new System.EventHandler(this.MarkerMouseEnter);
      // 
      // pictMarkerRight
      // 
      this.pictMarkerRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.pictMarkerRight.ErrorImage = null;
      this.pictMarkerRight.Image = global::DrareLio.Properties.Resources.marker_right;
      this.pictMarkerRight.InitialImage = null;
      this.pictMarkerRight.Location = new System.Drawing.Point(246, 18);
      this.pictMarkerRight.Name = "pictMarkerRight";
      this.pictMarkerRight.Size = new System.Drawing.Size(17, 15);
      this.pictMarkerRight.TabIndex = 3;
      this.pictMarkerRight.TabStop = false;
      this.pictMarkerRight.MouseLeave += new System.EventHandler(this.MarkerMouseLeave);
      this.pictMarkerRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictMarkerRight_MouseDown);
      this.pictMarkerRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictMarkerRight_MouseUp);
      this.pictMarkerRight.MouseEnter += new System.EventHandler(this.MarkerMouseEnter);
      // 
      // buttonThumb
      // 
      this.buttonThumb.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
      this.buttonThumb.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonThumb.BackgroundImage")));
      this.buttonThumb.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
      this.buttonThumb.DrawBorder = false;
      this.buttonThumb.Image = global::DrareLio.Properties.Resources.trackbar_knob;
      this.buttonThumb.ImageDisabled = null;
      this.buttonThumb.ImageDown = global::DrareLio.Properties.Resources.slider_knob_down;
      this.buttonThumb.ImageOver = global::DrareLio.Properties.Resources.slider_knob_over;
      this.buttonThumb.Location = new System.Drawing.Point(143, 0);
      this.buttonThumb.Name = "buttonThumb";
      this.buttonThumb.NeighborButton = null;
      this.buttonThumb.Size = new System.Drawing.Size(24, 24);
      this.buttonThumb.TabIndex = 1;
      this.buttonThumb.TextLeftOffset = 0;
      this.buttonThumb.TextTopOffset = 0;
      this.buttonThumb.MouseLeave += new System.EventHandler(this.buttonThumb_MouseLeave);
      this.buttonThumb.TraverseMouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonThumb_TraverseMouseMove);
      this.buttonThumb.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonThumb_MouseDown);
      this.buttonThumb.TraverseMouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonThumb_TraverseMouseDown);
      this.buttonThumb.TraverseMouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonThumb_TraverseMouseUp);
      this.buttonThumb.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonThumb_MouseUp);
      // 
      // panelTrack
      // 
      this.panelTrack.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
      this.panelTrack.BackgroundImage = global::DrareLio.Properties.Resources.play_control_empty_mid;
      this.panelTrack.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
      this.panelTrack.BackgroundImageLeft = global::DrareLio.Properties.Resources.play_control_empty_left;
      this.panelTrack.BackgroundImageRight = global::DrareLio.Properties.Resources.play_control_empty_right;
      this.panelTrack.Controls.Add(this.panelSelection);
      this.panelTrack.Location = new System.Drawing.Point(17, 9);
      this.panelTrack.Name = "panelTrack";
      this.panelTrack.Size = new System.Drawing.Size(229, 7);
      this.panelTrack.TabIndex = 0;
      this.panelTrack.Paint += new System.Windows.Forms.PaintEventHandler(this.panelTrack_Paint);
      this.panelTrack.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelTrack_MouseMove);
      this.panelTrack.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panelTrack_MouseClick);
      this.panelTrack.Resize += new System.EventHandler(this.panelTrack_Resize);
      this.panelTrack.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelTrack_MouseUp);
      // 
      // panelSelection
      // 
      this.panelSelection.BackColor = System.Drawing.Color.LightSkyBlue;
      this.panelSelection.BackgroundImage = global::DrareLio.Properties.Resources.play_control_fill_mid;
      this.panelSelection.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
      this.panelSelection.BackgroundImageLeft = global::DrareLio.Properties.Resources.play_control_fill_left;
      this.panelSelection.BackgroundImageRight = global::DrareLio.Properties.Resources.play_control_fill_right;
      this.panelSelection.Location = new System.Drawing.Point(150, 0);
      this.panelSelection.Margin = new System.Windows.Forms.Padding(0);
      this.panelSelection.Name = "panelSelection";
      this.panelSelection.Size = new System.Drawing.Size(50, 7);
      this.panelSelection.TabIndex = 0;
      this.panelSelection.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panelSelection_MouseClick);
      // 
      // timerPosition
      // 
      this.timerPosition.Enabled = true;
      this.timerPosition.SynchronizingObject = this;
      this.timerPosition.Elapsed += new System.Timers.ElapsedEventHandler(this.timerPosition_Elapsed);
      // 
      // CarmelTimeline
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
      this.Controls.Add(this.buttonThumb);
      this.Controls.Add(this.pictMarkerLeft);
      this.Controls.Add(this.pictMarkerRight);
      this.Controls.Add(this.panelTrack);
      this.DoubleBuffered = true;
      this.MinimumSize = new System.Drawing.Size(100, 28);
      this.Name = "CarmelTimeline";
      this.Size = new System.Drawing.Size(263, 36);
      this.Resize += new System.EventHandler(this.CustomTrackBar_Resize);
      ((System.ComponentModel.ISupportInitialize)(this.pictMarkerLeft)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictMarkerRight)).EndInit();
      this.panelTrack.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.timerPosition)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private CustomTrack panelTrack;
    private CustomThumb buttonThumb;
    private CustomTrack panelSelection;
    private System.Windows.Forms.PictureBox pictMarkerLeft;
    private System.Windows.Forms.PictureBox pictMarkerRight;
    private System.Timers.Timer timerPosition;
  }
}
