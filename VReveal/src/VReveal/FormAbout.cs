/*
 * Shows a border-less About dialog. At construction it builds the version label from the localized
 * version word, the distro name from Common.GetVersion, the executing assembly's major, minor and
 * build numbers and SvnData.Revision. The premium label is visible only when the protection check
 * reports that the build is not a trial. The single button is both the accept and the cancel
 * button and closes the form, and the link label opens a fixed web address in the browser.
 */
namespace VReveal
{
    using System;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;

    using VReveal.Tools;
    using DraneNia.Tools;
    using DraneNia.Core;
    using DraneNia.Skin.vRevealTheme;
    using static DraneNia.Protection.DrmUtil;

    /// <summary>
    /// About dialog form.
    /// </summary>
    public class FormAbout : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Label labelCarmelVersion;
        private Label labelCopyright;
        private LinkLabel linkLabel1;
        private DraneNia.Skin.Button button1;
        DraneNia.Skin.vRevealTheme.Theme theme;
        private Panel panel1;
        private Panel panel2;
        private Label labelPremium;
        private DraneNia.Skin.Separator separator1;
        

        /// <summary>
        /// Initializes a new instance of the <see cref="FormAbout"/> class.
        /// The constructor.
        /// </summary>
        public FormAbout()
        {
            InitializeComponent();
            // Runs after InitializeComponent so that it acts on controls that already exist.
            FontPatcher.SetSystemFont(this);

            Version	apVersion = Assembly.GetExecutingAssembly().GetName().Version;

            Common.VersionInfo vi = Common.GetVersion();

            string versionText = Localization.useString("strLocVersion");
            labelCarmelVersion.Text = String.Format(versionText+ ": {0}-{1}.{2}.{3}.{4}",
                    vi.szDistro, apVersion.Major, apVersion.Minor, apVersion.Build, SvnData.Revision);

            labelPremium.Visible = !DraneNia.Protection.DrmUtil.Protection.IsTrialVersion();
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // ORs one extra window style bit into the creation parameters while keeping all
                // the base style bits, so the border-less form is still created with that style.
                cp.Style = cp.Style | 0x00040000;
                return cp;
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            HttpHelper.OpenInBrowser("http://redirect.example/app/v3/home");
        }

        /// <summary>
        /// Releases resources used by the component.
        /// </summary>
        /// <param name="disposing">True to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose call, not on the
            // finalizer path.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAbout));
            this.labelCarmelVersion = new System.Windows.Forms.Label();
            this.labelCopyright = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.button1 = new DraneNia.Skin.Button();
            this.theme = new DraneNia.Skin.vRevealTheme.Theme(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.separator1 = new DraneNia.Skin.Separator();
            this.labelPremium = new System.Windows.Forms.Label();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelCarmelVersion
            // 
            resources.ApplyResources(this.labelCarmelVersion, "labelCarmelVersion");
            this.labelCarmelVersion.BackColor = System.Drawing.Color.Transparent;
            this.labelCarmelVersion.Name = "labelCarmelVersion";
            // 
            // labelCopyright
            // 
            resources.ApplyResources(this.labelCopyright, "labelCopyright");
            this.labelCopyright.BackColor = System.Drawing.Color.Transparent;
            this.labelCopyright.Name = "labelCopyright";
            // 
            // linkLabel1
            // 
            resources.ApplyResources(this.linkLabel1, "linkLabel1");
            this.linkLabel1.BackColor = System.Drawing.Color.Transparent;
            this.linkLabel1.ForeColor = System.Drawing.Color.Transparent;
            this.linkLabel1.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabel1.LinkColor = System.Drawing.Color.Yellow;
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.TabStop = true;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.BackColor = System.Drawing.Color.Transparent;
            this.button1.Checked = false;
            this.button1.CheckOnClick = false;
            this.button1.CornerSize = new System.Drawing.Size(0, 0);
            this.button1.CustomCornerSize = false;
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.Image = null;
            this.button1.ImageDown = null;
            this.button1.ImageOver = null;
            this.button1.ImageSet = "button";
            this.button1.ImageSize = new System.Drawing.Size(0, 0);
            this.button1.Name = "button1";
            this.button1.OverlayImage = null;
            this.button1.RadioButton = false;
            this.button1.ReceiveMouseEvents = true;
            this.button1.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button1.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.button1.Theme = this.theme;
            this.button1.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = VReveal.Properties.Resources.vReveal02;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Controls.Add(this.separator1);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // separator1
            // 
            this.separator1.CornerSize = new System.Drawing.Size(0, 0);
            this.separator1.CustomCornerSize = false;
            resources.ApplyResources(this.separator1, "separator1");
            this.separator1.ForeColor = System.Drawing.Color.Gray;
            this.separator1.ImageSet = "button";
            this.separator1.Name = "separator1";
            this.separator1.Orientation = DraneNia.Skin.Separator.SeparatorOrientation.Horizontal;
            this.separator1.ReceiveMouseEvents = true;
            this.separator1.Theme = null;
            // 
            // labelPremium
            // 
            this.labelPremium.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelPremium, "labelPremium");
            this.labelPremium.Name = "labelPremium";
            // 
            // FormAbout
            // 
            this.AcceptButton = this.button1;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.BackgroundImage = VReveal.Properties.Resources.gallery_back_flip;
            this.CancelButton = this.button1;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.labelPremium);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.labelCopyright);
            this.Controls.Add(this.labelCarmelVersion);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAbout";
            this.ShowInTaskbar = false;
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
