namespace DrareLio
{
    partial class UploadProgressForm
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UploadProgressForm));
            this.imageListAnim = new System.Windows.Forms.ImageList(this.components);
            this.panelRendering = new TalvaTia.CarmelPanel();
            this.labelRenderTime = new DrareLio.Controls.LabelIgnoreMouse();
            this.labelRenderPercent = new DrareLio.Controls.LabelIgnoreMouse();
            this.labelExporting = new DrareLio.Controls.LabelIgnoreMouse();
            this.progressBarRender = new TalvaTia.CarmelProgressBar();
            this.processAnim = new DrareLio.Controls.AnimationIgnoreMouse();
            this.panelHandle = new System.Windows.Forms.Panel();
            this.timerDelayHide = new System.Windows.Forms.Timer(this.components);
            this.buttonMaximize = new TalvaTia.CarmelButton();
            this.buttonMinimize = new TalvaTia.CarmelRenderedButton();
            this.buttonCancelRendering = new TalvaTia.CarmelButton();
            this.panel1 = new TalvaTia.CarmelPanel();
            this.panelRendering.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageListAnim
            // 
            this.imageListAnim.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imageListAnim, "imageListAnim");
            this.imageListAnim.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // panelRendering
            // 
            this.panelRendering.BackColor = System.Drawing.Color.Transparent;
            this.panelRendering.BackgroundImageClient = null;
            this.panelRendering.BackgroundImageTop = null;
            this.panelRendering.BackImageStyle = TalvaTia.CarmelPanel.ImageStyle.Stretch;
            this.panelRendering.Controls.Add(this.labelRenderTime);
            this.panelRendering.Controls.Add(this.labelRenderPercent);
            this.panelRendering.Controls.Add(this.labelExporting);
            this.panelRendering.Controls.Add(this.progressBarRender);
            this.panelRendering.Controls.Add(this.processAnim);
            resources.ApplyResources(this.panelRendering, "panelRendering");
            this.panelRendering.Name = "panelRendering";
            this.panelRendering.ReceiveMouseEvents = false;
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
            // processAnim
            // 
            this.processAnim.BackColor = System.Drawing.Color.Transparent;
            this.processAnim.Images = null;
            this.processAnim.Interval = 100;
            resources.ApplyResources(this.processAnim, "processAnim");
            this.processAnim.Name = "processAnim";
            this.processAnim.ReceiveMouseEvents = false;
            // 
            // panelHandle
            // 
            this.panelHandle.BackgroundImage = global::DrareLio.Properties.Resources.render_minimized_handle;
            resources.ApplyResources(this.panelHandle, "panelHandle");
            this.panelHandle.Name = "panelHandle";
            this.panelHandle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelHandle_MouseMove);
            this.panelHandle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelHandle_MouseDown);
            this.panelHandle.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelHandle_MouseUp);
            // 
            // timerDelayHide
            // 
            this.timerDelayHide.Interval = 200;
            this.timerDelayHide.Tick += new System.EventHandler(this.timerDelayHide_Tick);
            // 
            // buttonMaximize
            // 
            resources.ApplyResources(this.buttonMaximize, "buttonMaximize");
            this.buttonMaximize.BackColor = System.Drawing.Color.Transparent;
            this.buttonMaximize.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonMaximize.DoDPIResize = true;
            this.buttonMaximize.DrawBorder = false;
            this.buttonMaximize.Image = global::DrareLio.Properties.Resources.save_maximize_up;
            this.buttonMaximize.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonMaximize.ImageDisabled = global::DrareLio.Properties.Resources.save_maximize_up;
            this.buttonMaximize.ImageDown = global::DrareLio.Properties.Resources.save_maximize_down;
            this.buttonMaximize.ImageOver = global::DrareLio.Properties.Resources.save_maximize_over;
            this.buttonMaximize.Name = "buttonMaximize";
            this.buttonMaximize.NeighborButton = null;
            this.buttonMaximize.TabStop = false;
            this.buttonMaximize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonMaximize.TextLeftOffset = 0;
            this.buttonMaximize.TextTopOffset = 0;
            this.buttonMaximize.Click += new System.EventHandler(this.carmelButton1_Click);
            // 
            // buttonMinimize
            // 
            this.buttonMinimize.BackColor = System.Drawing.Color.FromArgb(208, 208, 208);
            this.buttonMinimize.ButtonSkinHeight = -1;
            this.buttonMinimize.ButtonSkinWidth = 76;
            this.buttonMinimize.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonMinimize.DisabledIconOpacity = ((byte)(255));
            this.buttonMinimize.DisabledOpacity = ((byte)(255));
            this.buttonMinimize.DoDPIResize = true;
            this.buttonMinimize.DrawBorder = false;
            this.buttonMinimize.Image = ((System.Drawing.Image)(resources.GetObject("buttonMinimize.Image")));
            this.buttonMinimize.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonMinimize.ImageDisabled = null;
            this.buttonMinimize.ImageDown = null;
            this.buttonMinimize.ImageIcon = null;
            this.buttonMinimize.ImageIconDisabled = null;
            this.buttonMinimize.ImageIconDown = null;
            this.buttonMinimize.ImageIconDownOver = null;
            this.buttonMinimize.ImageIconOver = null;
            this.buttonMinimize.ImageIconPosition = new System.Drawing.Point(0, 0);
            this.buttonMinimize.ImageOver = null;
            resources.ApplyResources(this.buttonMinimize, "buttonMinimize");
            this.buttonMinimize.Name = "buttonMinimize";
            this.buttonMinimize.NeighborButton = null;
            this.buttonMinimize.PreRendered = false;
            this.buttonMinimize.RenderButtonOnTextChange = true;
            this.buttonMinimize.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Normal;
            this.buttonMinimize.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonMinimize.TextLeftOffset = 0;
            this.buttonMinimize.TextTopOffset = 0;
            this.buttonMinimize.Click += new System.EventHandler(this.buttonMinimize_Click);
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
            this.buttonCancelRendering.ImageDisabled = global::DrareLio.Properties.Resources.close_btn;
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
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.BackgroundImage = global::DrareLio.Properties.Resources.youtube_logo;
            this.panel1.BackgroundImageClient = null;
            this.panel1.BackgroundImageTop = null;
            this.panel1.BackImageStyle = TalvaTia.CarmelPanel.ImageStyle.Stretch;
            this.panel1.Name = "panel1";
            this.panel1.ReceiveMouseEvents = false;
            // 
            // UploadProgressForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.BackgroundImage = global::DrareLio.Properties.Resources.background;
            this.Controls.Add(this.buttonMaximize);
            this.Controls.Add(this.buttonMinimize);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.buttonCancelRendering);
            this.Controls.Add(this.panelRendering);
            this.Controls.Add(this.panelHandle);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "UploadProgressForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.UploadProgressForm_Layout);
            this.panelRendering.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private TalvaTia.CarmelPanel panelRendering;
        private DrareLio.Controls.LabelIgnoreMouse labelRenderTime;
        private DrareLio.Controls.LabelIgnoreMouse labelRenderPercent;
        private DrareLio.Controls.LabelIgnoreMouse labelExporting;
        private TalvaTia.CarmelProgressBar progressBarRender;
        private System.Windows.Forms.ImageList imageListAnim;
        private TalvaTia.CarmelButton buttonCancelRendering;
        private DrareLio.Controls.AnimationIgnoreMouse processAnim;
        private System.Windows.Forms.Panel panelHandle;
        private TalvaTia.CarmelRenderedButton buttonMinimize;
        private TalvaTia.CarmelButton buttonMaximize;
        private System.Windows.Forms.Timer timerDelayHide;
        private TalvaTia.CarmelPanel panel1;
    }
}
