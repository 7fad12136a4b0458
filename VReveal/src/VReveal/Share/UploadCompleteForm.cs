/*
 * Shows a topmost popup announcing a finished upload, with a clickable link. The caller sets the
 * link and notification text. Showing the form sets Opacity to 255 and starts a one-shot timer
 * that sets it to 0 after a minute. Clicking the link opens it in the browser and hides the popup,
 * and the close button just hides it. Each layout pass pins the popup near the owner's
 * bottom-right corner.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using DraneNia.Tools;
using DraneNia.Skin;
using DraneNia.Skin.vRevealTheme;

using VReveal;
using VReveal.Properties;
using VReveal.Tools;

namespace VReveal.Share
{
	public class UploadCompleteForm : DraneNia.Skin.TransparentControl
    {
		private string link;

        #region Windows.FormDesigner
        private System.ComponentModel.IContainer components;
        private DraneNia.Skin.Label labelUploadNotification;
        private DraneNia.Skin.Label linkUsername;
        private System.Windows.Forms.Timer timerHide;

        private DraneNia.Skin.Button buttonClose;
        private DraneNia.Skin.vRevealTheme.Theme theme1;
        private DraneNia.Skin.GroupBox groupBox1;
		
		public UploadCompleteForm(Form Owner)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			FontPatcher.SetSystemFont(this);
			
			this.Owner = Owner;
		}

        /// <summary>
        /// Stores the string for the click handler and shows it as the label text, so it must be
        /// called before the link is clicked.
        /// </summary>
        public void SetLink(string link)
        {
            this.link = link;
            linkUsername.Text = link;
        }

        public string NotificationText
        {
            get { return labelUploadNotification.Text; }
            set { labelUploadNotification.Text = value; }
        }

        private void linkUsername_Click(object sender, EventArgs e)
        {
            HttpHelper.OpenInBrowser(link);
            Hide();
        }

        /// <summary>
        /// Disabling the timer first makes it fire only once, 60000 ms after it was enabled.
        /// </summary>
        private void timerHide_Tick(object sender, EventArgs e)
        {
            timerHide.Enabled = false;
            Opacity = 0;
        }


        /// <summary>
        /// Only a change to visible, outside the designer, resets opacity and arms the timer.
        /// </summary>
        private void UploadCompleteForm_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible && !DesignMode)
            {
                Opacity = 255;
                timerHide.Enabled = true;
            }
        }

        /// <summary>
        /// Left is the owner's X plus its client width, minus the popup width, minus 20: X=100,
        /// width 800, popup 300 gives 580. A null or minimized owner falls back to the primary
        /// screen.
        /// </summary>
        private void UploadCompleteForm_Layout(object sender, LayoutEventArgs e)
        {
            if (Owner != null && Owner.WindowState != FormWindowState.Minimized)
            {
                Left = Owner.Location.X + Owner.ClientSize.Width - Width - 20;
                Top = Owner.Location.Y + Owner.ClientSize.Height - Height - 40;
            }
            else
            {
                Left = Screen.PrimaryScreen.WorkingArea.Width - Width - 20;
                Top = Screen.PrimaryScreen.WorkingArea.Height - Height - 40;
            }
        }
        #endregion


        private void buttonClose_Click(object sender, EventArgs e)
        {
            Hide();
        }

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			// theme1 and timerHide were created with components as their container, so they are
			// disposed here too.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Windows.FormDesigner generated code
		/// <summary>
		/// This method loads the data required for the form.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UploadCompleteForm));
            this.labelUploadNotification = new DraneNia.Skin.Label();
            this.theme1 = new DraneNia.Skin.vRevealTheme.Theme(this.components);
            this.linkUsername = new DraneNia.Skin.Label();
            this.timerHide = new System.Windows.Forms.Timer(this.components);
            this.buttonClose = new DraneNia.Skin.Button();
            this.groupBox1 = new DraneNia.Skin.GroupBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelUploadNotification
            // 
            this.labelUploadNotification.AccessibleDescription = null;
            this.labelUploadNotification.AccessibleName = null;
            resources.ApplyResources(this.labelUploadNotification, "labelUploadNotification");
            this.labelUploadNotification.BackColor = System.Drawing.Color.Transparent;
            this.labelUploadNotification.BackgroundImage = null;
            this.labelUploadNotification.BulletChar = "";
            this.labelUploadNotification.BulletFont = null;
            this.labelUploadNotification.CornerSize = new System.Drawing.Size(0, 0);
            this.labelUploadNotification.CustomCornerSize = false;
            this.labelUploadNotification.ImageSet = "button";
            this.labelUploadNotification.Name = "labelUploadNotification";
            this.labelUploadNotification.ReceiveMouseEvents = true;
            this.labelUploadNotification.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.labelUploadNotification.Theme = this.theme1;
            // 
            // linkUsername
            // 
            this.linkUsername.AccessibleDescription = null;
            this.linkUsername.AccessibleName = null;
            resources.ApplyResources(this.linkUsername, "linkUsername");
            this.linkUsername.BackColor = System.Drawing.Color.Transparent;
            this.linkUsername.BackgroundImage = null;
            this.linkUsername.BulletChar = "";
            this.linkUsername.BulletFont = null;
            this.linkUsername.CornerSize = new System.Drawing.Size(0, 0);
            this.linkUsername.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkUsername.CustomCornerSize = false;
            this.linkUsername.ForeColor = System.Drawing.Color.Yellow;
            this.linkUsername.ImageSet = "button";
            this.linkUsername.Name = "linkUsername";
            this.linkUsername.ReceiveMouseEvents = true;
            this.linkUsername.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.linkUsername.Theme = this.theme1;
            this.linkUsername.Click += new System.EventHandler(this.linkUsername_Click);
            // 
            // timerHide
            // 
            this.timerHide.Interval = 60000;
            this.timerHide.Tick += new System.EventHandler(this.timerHide_Tick);
            // 
            // buttonClose
            // 
            this.buttonClose.AccessibleDescription = null;
            this.buttonClose.AccessibleName = null;
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.BackColor = System.Drawing.Color.Transparent;
            this.buttonClose.BackgroundImage = null;
            this.buttonClose.Checked = false;
            this.buttonClose.CheckOnClick = false;
            this.buttonClose.CornerSize = new System.Drawing.Size(0, 0);
            this.buttonClose.CustomCornerSize = false;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonClose.Image = global::VReveal.Properties.Resources.close_icon;
            this.buttonClose.ImageDown = null;
            this.buttonClose.ImageOver = null;
            this.buttonClose.ImageSet = "filter0";
            this.buttonClose.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.OverlayImage = null;
            this.buttonClose.RadioButton = false;
            this.buttonClose.ReceiveMouseEvents = true;
            this.buttonClose.TabStop = false;
            this.buttonClose.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonClose.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.buttonClose.Theme = this.theme1;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = null;
            this.groupBox1.AccessibleName = null;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackgroundImage = null;
            this.groupBox1.BackOpacity = 255;
            this.groupBox1.Controls.Add(this.linkUsername);
            this.groupBox1.Controls.Add(this.labelUploadNotification);
            this.groupBox1.Controls.Add(this.buttonClose);
            this.groupBox1.Corners = new System.Windows.Forms.Padding(0);
            this.groupBox1.CustomCornerSize = false;
            this.groupBox1.Font = null;
            this.groupBox1.ImageSet = "groupbox_popup";
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Opacity = 90;
            this.groupBox1.ReceiveMouseEvents = true;
            this.groupBox1.Theme = this.theme1;
            // 
            // UploadCompleteForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.BackgroundImage = null;
            this.Controls.Add(this.groupBox1);
            this.FadeOutOpacity = true;
            this.Font = null;
            this.ForeColor = System.Drawing.Color.White;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UploadCompleteForm";
            this.Selectable = true;
            this.Theme = this.theme1;
            this.TopMost = true;
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.UploadCompleteForm_Layout);
            this.VisibleChanged += new System.EventHandler(this.UploadCompleteForm_VisibleChanged);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
        #endregion
    }
}
