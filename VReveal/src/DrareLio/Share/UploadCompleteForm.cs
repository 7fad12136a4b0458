/*
 * Displays a topmost notification with a clickable link, placed at the lower right of an owner
 * form or of the primary screen, that fades away on its own. Each time it becomes visible, a 5000
 * ms timer starts. That timer's tick hands over to a 50 ms fade timer, which lowers opacity until
 * the form hides and then restores opacity for the next showing. The link click opens the string
 * last passed to setLink.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DraneNia.Tools;
using DrareLio.Tools;

namespace DrareLio.Share
{
    /// <summary>
    /// Description résumée de UploadCompleteForm.
    /// </summary>
    public class UploadCompleteForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label labelUploadNotification;
        private System.Windows.Forms.LinkLabel linkUsername;
        private TalvaTia.CarmelRenderedButton buttonOK;

        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Form to anchor against. When it is null or minimized, the layout handler uses the
        /// primary screen's working area instead.
        /// </summary>
        public Form VirtualOwner;
        private string link;
        private System.Windows.Forms.Timer timerFadeout;
        private System.Windows.Forms.Timer timerHide;
		private TalvaTia.CarmelButton buttonCancelRendering;

        public UploadCompleteForm()
        {
            // Requis pour la prise en charge du Concepteur Windows Forms
            InitializeComponent();
            FontPatcher.SetSystemFont(this);
        }
         
        public void setLink(string link)
        {
            this.link = link;
            linkUsername.Text = link;
        }

        private void linkUsername_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            HttpHelper.OpenInBrowser(link);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void timerHide_Tick(object sender, EventArgs e)
        {
            // Hands over to the fade timer and disables this one so it does not restart the fade
            // every 5 seconds.
            timerHide.Enabled = false;
            timerFadeout.Enabled = true;
        }

        private void timerFadeout_Tick(object sender, EventArgs e)
        {
            // Starting from 0.9, the values run 0.7, 0.5, 0.3, about 0.1, then a negative result
            // that Form.Opacity clamps to 0. The form therefore hides after five ticks, about 250
            // ms.
            this.Opacity -= 0.2;
            if (this.Opacity == 0)
            {
                timerFadeout.Enabled = false;
                this.Hide();
                // Restores opacity so the next showing starts visible rather than fully
                // transparent.
                this.Opacity = 0.9;
            }
        }

        private void UploadCompleteForm_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
                this.timerHide.Enabled = true;
        }

        private void UploadCompleteForm_Layout(object sender, LayoutEventArgs e)
        {
            if ((VirtualOwner != null) && (VirtualOwner.WindowState != FormWindowState.Minimized))
            {
                // Sits at the bottom right of the owner with an 80-pixel gap. For example, an
                // owner at (100, 50) with an 800x600 client area and a 300x100 form gives Left 600
                // and Top 470.
                this.Left = VirtualOwner.Location.X + VirtualOwner.ClientSize.Width - this.Width;
                this.Top = VirtualOwner.Location.Y + VirtualOwner.ClientSize.Height - this.Height - 80;
            }
            else
            {
                // Keeps a 4-pixel margin from the working area's right and bottom edges.
                this.Left = Screen.PrimaryScreen.WorkingArea.Width - this.Width - 4;
                this.Top = Screen.PrimaryScreen.WorkingArea.Height - this.Height - 4;
            }
            this.DesktopLocation = this.Location;
        }

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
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


        #region Code généré par le Concepteur Windows Forms
        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UploadCompleteForm));
            this.labelUploadNotification = new System.Windows.Forms.Label();
            this.linkUsername = new System.Windows.Forms.LinkLabel();
            this.buttonOK = new TalvaTia.CarmelRenderedButton();
            this.timerFadeout = new System.Windows.Forms.Timer(this.components);
            this.timerHide = new System.Windows.Forms.Timer(this.components);
            this.buttonCancelRendering = new TalvaTia.CarmelButton();
            this.SuspendLayout();
            // 
            // labelUploadNotification
            // 
            this.labelUploadNotification.AccessibleDescription = null;
            this.labelUploadNotification.AccessibleName = null;
            resources.ApplyResources(this.labelUploadNotification, "labelUploadNotification");
            this.labelUploadNotification.BackColor = System.Drawing.Color.Transparent;
            this.labelUploadNotification.Font = null;
            this.labelUploadNotification.Name = "labelUploadNotification";
            // 
            // linkUsername
            // 
            this.linkUsername.AccessibleDescription = null;
            this.linkUsername.AccessibleName = null;
            resources.ApplyResources(this.linkUsername, "linkUsername");
            this.linkUsername.BackColor = System.Drawing.Color.Transparent;
            this.linkUsername.Font = null;
            this.linkUsername.Name = "linkUsername";
            this.linkUsername.TabStop = true;
            this.linkUsername.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkUsername_LinkClicked);
            // 
            // buttonOK
            // 
            this.buttonOK.AccessibleDescription = null;
            this.buttonOK.AccessibleName = null;
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.BackColor = System.Drawing.Color.Transparent;
            this.buttonOK.BackgroundImage = null;
            this.buttonOK.ButtonSkinHeight = -1;
            this.buttonOK.ButtonSkinWidth = 70;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonOK.DisabledIconOpacity = ((byte)(255));
            this.buttonOK.DisabledOpacity = ((byte)(255));
            this.buttonOK.DoDPIResize = true;
            this.buttonOK.DrawBorder = false;
            this.buttonOK.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK.Image")));
            this.buttonOK.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonOK.ImageDisabled = null;
            this.buttonOK.ImageDown = null;
            this.buttonOK.ImageIcon = null;
            this.buttonOK.ImageIconDisabled = null;
            this.buttonOK.ImageIconDown = null;
            this.buttonOK.ImageIconDownOver = null;
            this.buttonOK.ImageIconOver = null;
            this.buttonOK.ImageIconPosition = new System.Drawing.Point(0, 0);
            this.buttonOK.ImageOver = null;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.NeighborButton = null;
            this.buttonOK.PreRendered = false;
            this.buttonOK.RenderButtonOnTextChange = true;
            this.buttonOK.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.BigButton;
            this.buttonOK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonOK.TextLeftOffset = 0;
            this.buttonOK.TextTopOffset = 0;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // timerFadeout
            // 
            this.timerFadeout.Interval = 50;
            this.timerFadeout.Tick += new System.EventHandler(this.timerFadeout_Tick);
            // 
            // timerHide
            // 
            this.timerHide.Interval = 5000;
            this.timerHide.Tick += new System.EventHandler(this.timerHide_Tick);
            // 
            // buttonCancelRendering
            // 
            this.buttonCancelRendering.AccessibleDescription = null;
            this.buttonCancelRendering.AccessibleName = null;
            resources.ApplyResources(this.buttonCancelRendering, "buttonCancelRendering");
            this.buttonCancelRendering.BackColor = System.Drawing.Color.Transparent;
            this.buttonCancelRendering.BackgroundImage = null;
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
            // UploadCompleteForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.BackgroundImage = global::DrareLio.Properties.Resources.background_minimized;
            this.Controls.Add(this.buttonCancelRendering);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.linkUsername);
            this.Controls.Add(this.labelUploadNotification);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UploadCompleteForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.UploadCompleteForm_Layout);
            this.VisibleChanged += new System.EventHandler(this.UploadCompleteForm_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

		private void buttonCancelRendering_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			this.Hide();
		}
    }
}
