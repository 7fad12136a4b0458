namespace DrareLio
{
    partial class AbstractModalProgressForm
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

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Method required for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AbstractModalProgressForm));
            this.imageListAnim = new System.Windows.Forms.ImageList(this.components);
            this.buttonCancelRendering = new TalvaTia.CarmelButton();
            this.panelRendering = new TalvaTia.CarmelPanel();
            this.progressBarRender = new TalvaTia.CarmelProgressBar();
            this.labelRenderTime = new DrareLio.Controls.LabelIgnoreMouse();
            this.labelRenderPercent = new DrareLio.Controls.LabelIgnoreMouse();
            this.labelExporting = new DrareLio.Controls.LabelIgnoreMouse();
            this.processAnim = new DrareLio.Controls.AnimationIgnoreMouse();
            this.panelRendering.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageListAnim
            // 
            this.imageListAnim.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListAnim.ImageStream")));
            this.imageListAnim.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListAnim.Images.SetKeyName(0, "render_anim01.png");
            this.imageListAnim.Images.SetKeyName(1, "render_anim02.png");
            this.imageListAnim.Images.SetKeyName(2, "render_anim03.png");
            this.imageListAnim.Images.SetKeyName(3, "render_anim04.png");
            // 
            // buttonCancelRendering
            // 
            resources.ApplyResources(this.buttonCancelRendering, "buttonCancelRendering");
            this.buttonCancelRendering.BackColor = System.Drawing.Color.Transparent;
            this.buttonCancelRendering.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonCancelRendering.DoDPIResize = true;
            this.buttonCancelRendering.DrawBorder = false;
            this.buttonCancelRendering.Image = global::DrareLio.Properties.Resources.close_btn;
            this.buttonCancelRendering.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonCancelRendering.ImageDisabled = global::DrareLio.Properties.Resources.close_btn_disabled;
            this.buttonCancelRendering.ImageDown = global::DrareLio.Properties.Resources.close_btn_down;
            this.buttonCancelRendering.ImageOver = global::DrareLio.Properties.Resources.close_btn_over;
            this.buttonCancelRendering.Name = "buttonCancelRendering";
            this.buttonCancelRendering.NeighborButton = null;
            this.buttonCancelRendering.TabStop = false;
            this.buttonCancelRendering.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonCancelRendering.TextLeftOffset = 0;
            this.buttonCancelRendering.TextTopOffset = 0;
            this.buttonCancelRendering.Click += new System.EventHandler(this.buttonCancelRendering_Click);
            // 
            // panelRendering
            // 
            this.panelRendering.BackColor = System.Drawing.Color.Transparent;
            this.panelRendering.BackgroundImageClient = null;
            resources.ApplyResources(this.panelRendering, "panelRendering");
            this.panelRendering.BackgroundImageTop = null;
            this.panelRendering.BackImageStyle = TalvaTia.CarmelPanel.ImageStyle.NoStyle;
            this.panelRendering.Controls.Add(this.labelRenderTime);
            this.panelRendering.Controls.Add(this.labelRenderPercent);
            this.panelRendering.Controls.Add(this.labelExporting);
            this.panelRendering.Controls.Add(this.processAnim);
            this.panelRendering.Controls.Add(this.progressBarRender);
            this.panelRendering.Name = "panelRendering";
            this.panelRendering.ReceiveMouseEvents = false;
            // 
            // progressBarRender
            // 
            resources.ApplyResources(this.progressBarRender, "progressBarRender");
            this.progressBarRender.ImageEmpty = global::DrareLio.Properties.Resources.render_progress_blank_middle;
            this.progressBarRender.ImageEmptyLeft = global::DrareLio.Properties.Resources.render_progress_blank_left;
            this.progressBarRender.ImageEmptyRight = global::DrareLio.Properties.Resources.render_progress_blank_right;
            this.progressBarRender.ImageFull = global::DrareLio.Properties.Resources.render_progress_fill_middle;
            this.progressBarRender.ImageFullLeft = global::DrareLio.Properties.Resources.render_progress_fill_left;
            this.progressBarRender.ImageFullRight = global::DrareLio.Properties.Resources.render_progress_fill_right;
            this.progressBarRender.Maximum = 100;
            this.progressBarRender.Minimum = 0;
            this.progressBarRender.Name = "progressBarRender";
            this.progressBarRender.ReceiveMouseEvents = false;
            this.progressBarRender.Value = 20;
            // 
            // labelRenderTime
            // 
            resources.ApplyResources(this.labelRenderTime, "labelRenderTime");
            this.labelRenderTime.BackColor = System.Drawing.Color.Transparent;
            this.labelRenderTime.Name = "labelRenderTime";
            this.labelRenderTime.ReceiveMouseEvents = false;
            // 
            // labelRenderPercent
            // 
            resources.ApplyResources(this.labelRenderPercent, "labelRenderPercent");
            this.labelRenderPercent.BackColor = System.Drawing.Color.Transparent;
            this.labelRenderPercent.Name = "labelRenderPercent";
            this.labelRenderPercent.ReceiveMouseEvents = false;
            // 
            // labelExporting
            // 
            this.labelExporting.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelExporting, "labelExporting");
            this.labelExporting.Name = "labelExporting";
            this.labelExporting.ReceiveMouseEvents = false;
            // 
            // processAnim
            // 
            this.processAnim.BackColor = System.Drawing.Color.Transparent;
            this.processAnim.Images = ((System.Collections.ArrayList)(resources.GetObject("processAnim.Images")));
            this.processAnim.Interval = 100;
            resources.ApplyResources(this.processAnim, "processAnim");
            this.processAnim.Name = "processAnim";
            this.processAnim.ReceiveMouseEvents = false;
            // 
            // PanoramaProgressForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.BackgroundImage = global::DrareLio.Properties.Resources.background;
            this.Controls.Add(this.buttonCancelRendering);
            this.Controls.Add(this.panelRendering);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PanoramaProgressForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.PanoramaProgressForm_Shown);
            this.panelRendering.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private TalvaTia.CarmelPanel panelRendering;
        private DrareLio.Controls.LabelIgnoreMouse labelRenderTime;
        private DrareLio.Controls.LabelIgnoreMouse labelRenderPercent;
        private DrareLio.Controls.LabelIgnoreMouse labelExporting;
        private TalvaTia.CarmelProgressBar progressBarRender;
        private System.Windows.Forms.ImageList imageListAnim;
        private TalvaTia.CarmelButton buttonCancelRendering;
        private DrareLio.Controls.AnimationIgnoreMouse processAnim;


    }
}
