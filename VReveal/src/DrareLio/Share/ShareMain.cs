/*
 * A sharing panel: four skinned buttons for saving, YouTube, email and Facebook sit on a grey
 * panel, and each click is re-raised as a public event of this control so the host form decides
 * what happens. The constructor builds the controls and applies the system font. Then, when the
 * DPI has changed, it lays three of the buttons out in a row. Enabled and visibility changes on
 * the save, YouTube and email buttons are copied to their captions.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using VReveal.Tools;

using TalvaTia;


namespace DrareLio.Share
{
    public class ShareMain : UserControl
    {
        #region VS.NET Designer support declarations

        private TalvaTia.WelvifenRenderedButton buttonRender;
        private TalvaTia.WelvifenRenderedButton buttonEmail;
        private TalvaTia.WelvifenRenderedButton buttonYouTube;
        private System.Windows.Forms.Label label1;
        private TalvaTia.WelvifenPanel panel1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label labelYouTube;
        private System.Windows.Forms.Label labelEmail;
        private System.Windows.Forms.Label labelRender;
        private TalvaTia.WelvifenRenderedButton buttonFacebook;
        private System.Windows.Forms.Label labelFacebook;

        #endregion

        #region Public Event

        /// <summary>
        /// Raised by the render button, not by a button named save.
        /// </summary>
        public event EventHandler ButtonSaveClicked;
        public event EventHandler ButtonYouTubeClicked;
        public event EventHandler ButtonEmailClicked;
        public event EventHandler ButtonFacebookClicked;

        #endregion

        #region Constructor

        public ShareMain()
        {
            InitializeComponent();

            // Runs after InitializeComponent so that the created labels and buttons exist to
            // receive the font.
            FontPatcher.SetSystemFont(this);

            if (TalvaTia.WelvifenTools.dpiIsChanged)
            {
                // The row starts 16 pixels in, and each next button starts 16 pixels past the
                // previous one's Right. With an 80-wide render button, YouTube starts at 16 + 80 +
                // 16 = 112. The email button and its label keep their resource positions.
                this.buttonRender.Left = 16;
                this.labelRender.Left = 16;

                this.buttonYouTube.Left = this.buttonRender.Right + 16;
                this.labelYouTube.Left = this.buttonYouTube.Left;

                this.buttonFacebook.Left = this.buttonYouTube.Right + 16;
                this.labelFacebook.Left = this.buttonFacebook.Left;
            }
        }

        #endregion

        #region Event Handlers

        private void buttonRender_Click(object sender, System.EventArgs e)
        {
            if (this.ButtonSaveClicked != null)
            {
                // The sender is this control, not the button; with no subscriber the click does
                // nothing.
                this.ButtonSaveClicked(this, e);
            }
        }

        private void buttonYouTube_Click(object sender, System.EventArgs e)
        {
            if (this.ButtonYouTubeClicked != null)
            {
                this.ButtonYouTubeClicked(this, e);
            }
        }

        private void buttonEmail_Click(object sender, System.EventArgs e)
        {
            if (this.ButtonEmailClicked != null)
            {
                this.ButtonEmailClicked(this, e);
            }
        }

        private void ButtonFacebook_Click(object sender, EventArgs e)
        {
            if (this.ButtonFacebookClicked != null)
            {
                this.ButtonFacebookClicked(this, e);
            }
        }

        private void button_EnabledChanged(object sender, System.EventArgs e)
        {
            // Shared by three buttons; it copies all three states whatever the sender, so the
            // order of the changes does not matter.
            this.labelYouTube.Enabled = this.buttonYouTube.Enabled;
            this.labelEmail.Enabled = this.buttonEmail.Enabled;
            this.labelRender.Enabled = this.buttonRender.Enabled;
        }

        private void button_VisibleChanged(object sender, System.EventArgs e)
        {
            this.labelYouTube.Visible = this.buttonYouTube.Visible;
            this.labelEmail.Visible = this.buttonEmail.Visible;
            this.labelRender.Visible = this.buttonRender.Visible;
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns the tooltip, so disposing it frees the tooltip; this is skipped when
            // disposing is false.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShareMain));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.buttonFacebook = new TalvaTia.WelvifenRenderedButton();
            this.buttonYouTube = new TalvaTia.WelvifenRenderedButton();
            this.buttonRender = new TalvaTia.WelvifenRenderedButton();
            this.panel1 = new TalvaTia.WelvifenPanel();
            this.labelEmail = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonEmail = new TalvaTia.WelvifenRenderedButton();
            this.labelFacebook = new System.Windows.Forms.Label();
            this.labelRender = new System.Windows.Forms.Label();
            this.labelYouTube = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonFacebook
            // 
            this.buttonFacebook.ButtonSkinHeight = -1;
            this.buttonFacebook.ButtonSkinWidth = -1;
            this.buttonFacebook.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonFacebook.DisabledIconOpacity = ((byte)(255));
            this.buttonFacebook.DisabledOpacity = ((byte)(255));
            this.buttonFacebook.DoDPIResize = true;
            this.buttonFacebook.DrawBorder = false;
            resources.ApplyResources(this.buttonFacebook, "buttonFacebook");
            this.buttonFacebook.Image = ((System.Drawing.Image)(resources.GetObject("buttonFacebook.Image")));
            this.buttonFacebook.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonFacebook.ImageDisabled = null;
            this.buttonFacebook.ImageDown = null;
            this.buttonFacebook.ImageIcon = VReveal.Properties.Resources.facebook_icon;
            this.buttonFacebook.ImageIconDisabled = VReveal.Properties.Resources.facebook_icon;
            this.buttonFacebook.ImageIconDown = VReveal.Properties.Resources.facebook_icon;
            this.buttonFacebook.ImageIconDownOver = VReveal.Properties.Resources.facebook_icon;
            this.buttonFacebook.ImageIconOver = VReveal.Properties.Resources.facebook_icon;
            this.buttonFacebook.ImageIconPosition = new System.Drawing.Point(10, 10);
            this.buttonFacebook.ImageOver = null;
            this.buttonFacebook.Name = "buttonFacebook";
            this.buttonFacebook.NeighborButton = null;
            this.buttonFacebook.RenderingSize = TalvaTia.WelvifenSkinRenderer.WelvifenRenderingButtonSize.Small;
            this.buttonFacebook.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonFacebook.TextLeftOffset = 0;
            this.buttonFacebook.TextTopOffset = 45;
            this.toolTip1.SetToolTip(this.buttonFacebook, resources.GetString("buttonFacebook.ToolTip"));
            this.buttonFacebook.Click += new System.EventHandler(this.ButtonFacebook_Click);
            // 
            // buttonYouTube
            // 
            this.buttonYouTube.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.buttonYouTube.ButtonSkinHeight = -1;
            this.buttonYouTube.ButtonSkinWidth = -1;
            this.buttonYouTube.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonYouTube.DisabledIconOpacity = ((byte)(255));
            this.buttonYouTube.DisabledOpacity = ((byte)(255));
            this.buttonYouTube.DoDPIResize = true;
            this.buttonYouTube.DrawBorder = false;
            resources.ApplyResources(this.buttonYouTube, "buttonYouTube");
            this.buttonYouTube.Image = ((System.Drawing.Image)(resources.GetObject("buttonYouTube.Image")));
            this.buttonYouTube.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonYouTube.ImageDisabled = null;
            this.buttonYouTube.ImageDown = null;
            this.buttonYouTube.ImageIcon = VReveal.Properties.Resources.youtube_icon;
            this.buttonYouTube.ImageIconDisabled = VReveal.Properties.Resources.youtube_icon;
            this.buttonYouTube.ImageIconDown = VReveal.Properties.Resources.youtube_icon;
            this.buttonYouTube.ImageIconDownOver = VReveal.Properties.Resources.youtube_icon;
            this.buttonYouTube.ImageIconOver = VReveal.Properties.Resources.youtube_icon;
            this.buttonYouTube.ImageIconPosition = new System.Drawing.Point(10, 10);
            this.buttonYouTube.ImageOver = null;
            this.buttonYouTube.Name = "buttonYouTube";
            this.buttonYouTube.NeighborButton = null;
            this.buttonYouTube.RenderingSize = TalvaTia.WelvifenSkinRenderer.WelvifenRenderingButtonSize.Small;
            this.buttonYouTube.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonYouTube.TextLeftOffset = 0;
            this.buttonYouTube.TextTopOffset = 45;
            this.toolTip1.SetToolTip(this.buttonYouTube, resources.GetString("buttonYouTube.ToolTip"));
            this.buttonYouTube.VisibleChanged += new System.EventHandler(this.button_VisibleChanged);
            this.buttonYouTube.Click += new System.EventHandler(this.buttonYouTube_Click);
            this.buttonYouTube.EnabledChanged += new System.EventHandler(this.button_EnabledChanged);
            // 
            // buttonRender
            // 
            this.buttonRender.ButtonSkinHeight = -1;
            this.buttonRender.ButtonSkinWidth = -1;
            this.buttonRender.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonRender.DisabledIconOpacity = ((byte)(255));
            this.buttonRender.DisabledOpacity = ((byte)(255));
            this.buttonRender.DoDPIResize = true;
            this.buttonRender.DrawBorder = false;
            resources.ApplyResources(this.buttonRender, "buttonRender");
            this.buttonRender.Image = ((System.Drawing.Image)(resources.GetObject("buttonRender.Image")));
            this.buttonRender.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonRender.ImageDisabled = null;
            this.buttonRender.ImageDown = null;
            this.buttonRender.ImageIcon = VReveal.Properties.Resources.savetodisk_icon;
            this.buttonRender.ImageIconDisabled = VReveal.Properties.Resources.savetodisk_icon;
            this.buttonRender.ImageIconDown = VReveal.Properties.Resources.savetodisk_icon;
            this.buttonRender.ImageIconDownOver = VReveal.Properties.Resources.savetodisk_icon;
            this.buttonRender.ImageIconOver = VReveal.Properties.Resources.savetodisk_icon;
            this.buttonRender.ImageIconPosition = new System.Drawing.Point(10, 10);
            this.buttonRender.ImageOver = null;
            this.buttonRender.Name = "buttonRender";
            this.buttonRender.NeighborButton = null;
            this.buttonRender.RenderingSize = TalvaTia.WelvifenSkinRenderer.WelvifenRenderingButtonSize.Small;
            this.buttonRender.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonRender.TextLeftOffset = 0;
            this.buttonRender.TextTopOffset = 45;
            this.toolTip1.SetToolTip(this.buttonRender, resources.GetString("buttonRender.ToolTip"));
            this.buttonRender.VisibleChanged += new System.EventHandler(this.button_VisibleChanged);
            this.buttonRender.Click += new System.EventHandler(this.buttonRender_Click);
            this.buttonRender.EnabledChanged += new System.EventHandler(this.button_EnabledChanged);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.panel1.BackgroundImageClient = null;
            this.panel1.BackgroundImageTop = null;
            this.panel1.BackImageStyle = TalvaTia.WelvifenPanel.ImageStyle.Client;
            this.panel1.Controls.Add(this.buttonFacebook);
            this.panel1.Controls.Add(this.labelEmail);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.buttonEmail);
            this.panel1.Controls.Add(this.buttonYouTube);
            this.panel1.Controls.Add(this.buttonRender);
            this.panel1.Controls.Add(this.labelFacebook);
            this.panel1.Controls.Add(this.labelRender);
            this.panel1.Controls.Add(this.labelYouTube);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.panel1.ReceiveMouseEvents = true;
            // 
            // labelEmail
            // 
            this.labelEmail.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelEmail, "labelEmail");
            this.labelEmail.Name = "labelEmail";
            this.labelEmail.UseCompatibleTextRendering = true;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.label1.UseCompatibleTextRendering = true;
            // 
            // buttonEmail
            // 
            this.buttonEmail.ButtonSkinHeight = -1;
            this.buttonEmail.ButtonSkinWidth = -1;
            this.buttonEmail.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonEmail.DisabledIconOpacity = ((byte)(255));
            this.buttonEmail.DisabledOpacity = ((byte)(255));
            this.buttonEmail.DoDPIResize = true;
            this.buttonEmail.DrawBorder = false;
            resources.ApplyResources(this.buttonEmail, "buttonEmail");
            this.buttonEmail.Image = ((System.Drawing.Image)(resources.GetObject("buttonEmail.Image")));
            this.buttonEmail.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEmail.ImageDisabled = null;
            this.buttonEmail.ImageDown = null;
            this.buttonEmail.ImageIcon = null;
            this.buttonEmail.ImageIconDisabled = null;
            this.buttonEmail.ImageIconDown = null;
            this.buttonEmail.ImageIconDownOver = null;
            this.buttonEmail.ImageIconOver = null;
            this.buttonEmail.ImageIconPosition = new System.Drawing.Point(10, 10);
            this.buttonEmail.ImageOver = null;
            this.buttonEmail.Name = "buttonEmail";
            this.buttonEmail.NeighborButton = null;
            this.buttonEmail.RenderingSize = TalvaTia.WelvifenSkinRenderer.WelvifenRenderingButtonSize.Small;
            this.buttonEmail.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEmail.TextLeftOffset = 0;
            this.buttonEmail.TextTopOffset = 45;
            this.buttonEmail.VisibleChanged += new System.EventHandler(this.button_VisibleChanged);
            this.buttonEmail.Click += new System.EventHandler(this.buttonEmail_Click);
            this.buttonEmail.EnabledChanged += new System.EventHandler(this.button_EnabledChanged);
            // 
            // labelFacebook
            // 
            this.labelFacebook.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelFacebook, "labelFacebook");
            this.labelFacebook.Name = "labelFacebook";
            this.labelFacebook.UseCompatibleTextRendering = true;
            // 
            // labelRender
            // 
            this.labelRender.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelRender, "labelRender");
            this.labelRender.Name = "labelRender";
            this.labelRender.UseCompatibleTextRendering = true;
            // 
            // labelYouTube
            // 
            this.labelYouTube.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelYouTube, "labelYouTube");
            this.labelYouTube.Name = "labelYouTube";
            this.labelYouTube.UseCompatibleTextRendering = true;
            // 
            // ShareMain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.Controls.Add(this.panel1);
            this.Name = "ShareMain";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
