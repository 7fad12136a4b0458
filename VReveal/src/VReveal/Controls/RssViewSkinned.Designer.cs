namespace VReveal.Controls
{
    partial class RssViewSkinned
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RssViewSkinned));
            this.theme1 = new DraneNia.Skin.vRevealTheme.Theme(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.buttonClose = new DraneNia.Skin.Button();
            this.panelBackground = new RssGroupBox();
            this.buttonPrevious = new DraneNia.Skin.Button();
            this.buttonNext = new DraneNia.Skin.Button();
            this.labelDescription = new System.Windows.Forms.Label();
            this.panelImage = new ImagePanel();
            this.panelBackground.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.BackColor = System.Drawing.Color.Transparent;
            this.buttonClose.Checked = false;
            this.buttonClose.CheckOnClick = false;
            this.buttonClose.CornerSize = new System.Drawing.Size(1, 1);
            this.buttonClose.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.buttonClose.CustomCornerSize = true;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonClose.ForeColor = System.Drawing.Color.White;
            this.buttonClose.Image = null;
            this.buttonClose.ImageDown = null;
            this.buttonClose.ImageOver = null;
            this.buttonClose.ImageSet = "close";
            this.buttonClose.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonClose.MaximumSize = new System.Drawing.Size(20, 20);
            this.buttonClose.MinimumSize = new System.Drawing.Size(20, 20);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.OverlayImage = null;
            this.buttonClose.RadioButton = false;
            this.buttonClose.ReceiveMouseEvents = true;
            this.buttonClose.TabStop = false;
            this.buttonClose.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonClose.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.buttonClose.Theme = this.theme1;
            this.toolTip1.SetToolTip(this.buttonClose, resources.GetString("buttonClose.ToolTip"));
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // panelBackground
            // 
            this.panelBackground.BackgroundImage = global::VReveal.Properties.Resources.black;
            this.panelBackground.BackOpacity = 255;
            this.panelBackground.Controls.Add(this.buttonClose);
            this.panelBackground.Controls.Add(this.buttonPrevious);
            this.panelBackground.Controls.Add(this.buttonNext);
            this.panelBackground.Controls.Add(this.labelDescription);
            this.panelBackground.Controls.Add(this.panelImage);
            this.panelBackground.Corners = new System.Windows.Forms.Padding(0);
            this.panelBackground.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panelBackground.CustomCornerSize = false;
            resources.ApplyResources(this.panelBackground, "panelBackground");
            this.panelBackground.ImageSet = "groupbox";
            this.panelBackground.MaximumSize = new System.Drawing.Size(3000, 60);
            this.panelBackground.MinimumSize = new System.Drawing.Size(150, 60);
            this.panelBackground.Name = "panelBackground";
            this.panelBackground.Opacity = 100;
            this.panelBackground.ReceiveMouseEvents = true;
            this.panelBackground.Theme = null;
            this.panelBackground.Click += new System.EventHandler(this.link_Click);
            // 
            // buttonPrevious
            // 
            resources.ApplyResources(this.buttonPrevious, "buttonPrevious");
            this.buttonPrevious.BackColor = System.Drawing.Color.Transparent;
            this.buttonPrevious.Checked = false;
            this.buttonPrevious.CheckOnClick = false;
            this.buttonPrevious.CornerSize = new System.Drawing.Size(9, 9);
            this.buttonPrevious.CustomCornerSize = true;
            this.buttonPrevious.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonPrevious.ForeColor = System.Drawing.Color.White;
            this.buttonPrevious.Image = null;
            this.buttonPrevious.ImageDown = null;
            this.buttonPrevious.ImageOver = null;
            this.buttonPrevious.ImageSet = "button_small";
            this.buttonPrevious.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonPrevious.Name = "buttonPrevious";
            this.buttonPrevious.OverlayImage = null;
            this.buttonPrevious.RadioButton = false;
            this.buttonPrevious.ReceiveMouseEvents = true;
            this.buttonPrevious.TabStop = false;
            this.buttonPrevious.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonPrevious.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.buttonPrevious.Theme = this.theme1;
            this.buttonPrevious.Click += new System.EventHandler(this.buttonPrevious_Click);
            // 
            // buttonNext
            // 
            resources.ApplyResources(this.buttonNext, "buttonNext");
            this.buttonNext.BackColor = System.Drawing.Color.Transparent;
            this.buttonNext.Checked = false;
            this.buttonNext.CheckOnClick = false;
            this.buttonNext.CornerSize = new System.Drawing.Size(9, 9);
            this.buttonNext.CustomCornerSize = false;
            this.buttonNext.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonNext.ForeColor = System.Drawing.Color.White;
            this.buttonNext.Image = null;
            this.buttonNext.ImageDown = null;
            this.buttonNext.ImageOver = null;
            this.buttonNext.ImageSet = "button_small";
            this.buttonNext.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.OverlayImage = null;
            this.buttonNext.RadioButton = false;
            this.buttonNext.ReceiveMouseEvents = true;
            this.buttonNext.TabStop = false;
            this.buttonNext.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonNext.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.buttonNext.Theme = this.theme1;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // labelDescription
            // 
            this.labelDescription.AutoEllipsis = true;
            resources.ApplyResources(this.labelDescription, "labelDescription");
            this.labelDescription.BackColor = System.Drawing.Color.Transparent;
            this.labelDescription.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.labelDescription.MaximumSize = new System.Drawing.Size(310, 100);
            this.labelDescription.Name = "labelDescription";
            // 
            // panelImage
            // 
            this.panelImage.BackColor = System.Drawing.Color.Transparent;
            this.panelImage.BackgroundImage = global::VReveal.Properties.Resources.vreveal_noc;
            resources.ApplyResources(this.panelImage, "panelImage");
            this.panelImage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panelImage.Name = "panelImage";
            // 
            // RssViewSkinned
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panelBackground);
            this.DoubleBuffered = true;
            this.MaximumSize = new System.Drawing.Size(3000, 66);
            this.MinimumSize = new System.Drawing.Size(50, 66);
            this.Name = "RssViewSkinned";
            this.SizeChanged += new System.EventHandler(this.groupBox1_SizeChanged);
            this.panelBackground.ResumeLayout(false);
            this.panelBackground.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DraneNia.Skin.Button buttonClose;
        private DraneNia.Skin.Button buttonPrevious;
        private DraneNia.Skin.Button buttonNext;
        private DraneNia.Skin.vRevealTheme.Theme theme1;
        private ImagePanel panelImage;
        private System.Windows.Forms.Label labelDescription;
        private RssGroupBox panelBackground;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
