namespace VReveal
{
    public partial class CommonProgressForm : DraneNia.Skin.TransparentControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        protected System.Windows.Forms.Panel panelRendering;
        protected DraneNia.Skin.Label labelRenderTime;
        protected DraneNia.Skin.Label labelRenderPercent;
        protected DraneNia.Skin.ProgressBar progressBarRender;
        protected DraneNia.Skin.Button buttonCancelRendering;
        protected DraneNia.Skin.PictureBox processAnim;
        protected DraneNia.Skin.Button buttonMaximize;
        protected System.Windows.Forms.Timer timerDelayHide;
        protected DraneNia.Skin.vRevealTheme.Theme theme1;
        protected DraneNia.Skin.GroupBox groupBox1;
        protected System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommonProgressForm));
            this.panelRendering = new System.Windows.Forms.Panel();
            this.labelRenderTime = new DraneNia.Skin.Label();
            this.labelRenderPercent = new DraneNia.Skin.Label();
            this.progressBarRender = new DraneNia.Skin.ProgressBar();
            this.theme1 = new DraneNia.Skin.vRevealTheme.Theme(this.components);
            this.processAnim = new DraneNia.Skin.PictureBox();
            this.timerDelayHide = new System.Windows.Forms.Timer(this.components);
            this.buttonMaximize = new DraneNia.Skin.Button();
            this.buttonCancelRendering = new DraneNia.Skin.Button();
            this.groupBox1 = new DraneNia.Skin.GroupBox();
            this.panelRendering.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelRendering
            // 
            this.panelRendering.BackColor = System.Drawing.Color.Transparent;
            this.panelRendering.Controls.Add(this.labelRenderTime);
            this.panelRendering.Controls.Add(this.labelRenderPercent);
            this.panelRendering.Controls.Add(this.progressBarRender);
            this.panelRendering.Controls.Add(this.processAnim);
            resources.ApplyResources(this.panelRendering, "panelRendering");
            this.panelRendering.Name = "panelRendering";
            this.panelRendering.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panel_MouseMove);
            this.panelRendering.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel_MouseDown);
            this.panelRendering.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel_MouseUp);
            // 
            // labelRenderTime
            // 
            resources.ApplyResources(this.labelRenderTime, "labelRenderTime");
            this.labelRenderTime.BulletChar = "";
            this.labelRenderTime.BulletFont = null;
            this.labelRenderTime.CornerSize = new System.Drawing.Size(0, 0);
            this.labelRenderTime.CustomCornerSize = false;
            this.labelRenderTime.ImageSet = "button";
            this.labelRenderTime.Name = "labelRenderTime";
            this.labelRenderTime.ReceiveMouseEvents = false;
            this.labelRenderTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelRenderTime.Theme = null;
            // 
            // labelRenderPercent
            // 
            this.labelRenderPercent.BulletChar = "";
            this.labelRenderPercent.BulletFont = null;
            this.labelRenderPercent.CornerSize = new System.Drawing.Size(0, 0);
            this.labelRenderPercent.CustomCornerSize = false;
            this.labelRenderPercent.ImageSet = "button";
            resources.ApplyResources(this.labelRenderPercent, "labelRenderPercent");
            this.labelRenderPercent.Name = "labelRenderPercent";
            this.labelRenderPercent.ReceiveMouseEvents = false;
            this.labelRenderPercent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelRenderPercent.Theme = null;
            // 
            // progressBarRender
            // 
            resources.ApplyResources(this.progressBarRender, "progressBarRender");
            this.progressBarRender.CornerSize = new System.Drawing.Size(0, 0);
            this.progressBarRender.CustomCornerSize = false;
            this.progressBarRender.ImageFull = null;
            this.progressBarRender.ImageSet = "button";
            this.progressBarRender.Maximum = 100;
            this.progressBarRender.Minimum = 0;
            this.progressBarRender.Name = "progressBarRender";
            this.progressBarRender.ReceiveMouseEvents = true;
            this.progressBarRender.Theme = this.theme1;
            this.progressBarRender.Value = 20;
            // 
            // theme1
            // 
            this.theme1.Theme = "default";
            // 
            // processAnim
            // 
            this.processAnim.Animate = true;
            this.processAnim.CornerSize = new System.Drawing.Size(0, 0);
            this.processAnim.CustomCornerSize = false;
            this.processAnim.Image = global::VReveal.Properties.Resources.render_01;
            this.processAnim.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.processAnim.ImageList = null;
            this.processAnim.ImageSet = "button";
            this.processAnim.ImageSize = new System.Drawing.Size(0, 0);
            this.processAnim.Interval = 100;
            resources.ApplyResources(this.processAnim, "processAnim");
            this.processAnim.Name = "processAnim";
            this.processAnim.OneShot = false;
            this.processAnim.ReceiveMouseEvents = false;
            this.processAnim.Theme = null;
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
            this.buttonMaximize.Checked = false;
            this.buttonMaximize.CheckOnClick = false;
            this.buttonMaximize.CornerSize = new System.Drawing.Size(9, 9);
            this.buttonMaximize.CustomCornerSize = true;
            this.buttonMaximize.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonMaximize.Image = global::VReveal.Properties.Resources.minimize_icon;
            this.buttonMaximize.ImageDown = null;
            this.buttonMaximize.ImageOver = null;
            this.buttonMaximize.ImageSet = "filter0";
            this.buttonMaximize.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonMaximize.Name = "buttonMaximize";
            this.buttonMaximize.OverlayImage = null;
            this.buttonMaximize.RadioButton = false;
            this.buttonMaximize.ReceiveMouseEvents = true;
            this.buttonMaximize.TabStop = false;
            this.buttonMaximize.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonMaximize.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.buttonMaximize.Theme = this.theme1;
            this.buttonMaximize.Click += new System.EventHandler(this.buttonMaximize_Click);
            // 
            // buttonCancelRendering
            // 
            resources.ApplyResources(this.buttonCancelRendering, "buttonCancelRendering");
            this.buttonCancelRendering.BackColor = System.Drawing.Color.Transparent;
            this.buttonCancelRendering.Checked = false;
            this.buttonCancelRendering.CheckOnClick = false;
            this.buttonCancelRendering.CornerSize = new System.Drawing.Size(9, 9);
            this.buttonCancelRendering.CustomCornerSize = true;
            this.buttonCancelRendering.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonCancelRendering.Image = global::VReveal.Properties.Resources.close_icon;
            this.buttonCancelRendering.ImageDown = null;
            this.buttonCancelRendering.ImageOver = null;
            this.buttonCancelRendering.ImageSet = "filter0";
            this.buttonCancelRendering.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonCancelRendering.Name = "buttonCancelRendering";
            this.buttonCancelRendering.OverlayImage = null;
            this.buttonCancelRendering.RadioButton = false;
            this.buttonCancelRendering.ReceiveMouseEvents = true;
            this.buttonCancelRendering.TabStop = false;
            this.buttonCancelRendering.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonCancelRendering.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.buttonCancelRendering.Theme = this.theme1;
            this.buttonCancelRendering.Click += new System.EventHandler(this.buttonCancelRendering_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BackOpacity = 255;
            this.groupBox1.Controls.Add(this.panelRendering);
            this.groupBox1.Controls.Add(this.buttonCancelRendering);
            this.groupBox1.Controls.Add(this.buttonMaximize);
            this.groupBox1.Corners = new System.Windows.Forms.Padding(0);
            this.groupBox1.CustomCornerSize = false;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.ImageSet = "groupbox_popup";
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Opacity = 90;
            this.groupBox1.ReceiveMouseEvents = true;
            this.groupBox1.Theme = this.theme1;
            this.groupBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panel_MouseMove);
            this.groupBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel_MouseDown);
            this.groupBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel_MouseUp);
            // 
            // CommonProgressForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.Controls.Add(this.groupBox1);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "CommonProgressForm";
            this.Selectable = true;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.panelRendering.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        protected System.Drawing.Size minimizedSize = new System.Drawing.Size(260, 70);
    }
}
