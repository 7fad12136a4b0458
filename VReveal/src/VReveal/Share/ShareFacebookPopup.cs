/*
 * A WinForms dialog that collects a title and description for sharing a video through a
 * FacebookUploader, and reports the user's choice through DialogResult. The caller sets Uploader,
 * and User and Password when AutoLogIn is true, before showing it. On Shown, auto-login covers the
 * form with a wait panel, lets a background worker pause, then logs in on the UI thread and either
 * reveals the form or closes with DialogResult.No. Upload returns OK once validateFields passes.
 * Cancel resets the fields, and change-user logs out and returns Cancel with ChangeUser set.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using DraneNia.Skin.vRevealTheme;
using DraneNia.Tools;

using UploadServices;

using VReveal.UsageTracking;

namespace VReveal.Share
{
	public class ShareFacebookPopup : ISharePopup
	{
		private System.ComponentModel.IContainer components;

		private PictureBox pictureBox1;

		private Label label12;

		private LinkLabel linkUsername;

		protected Label label10;
		protected DraneNia.Skin.TextBoxEx textBoxDescription;

		protected Label label4;
		protected DraneNia.Skin.TextBoxEx textBoxTitle;

		protected Label	label3;
		protected Label label9;

		protected DraneNia.Skin.Button buttonCancel;
		protected DraneNia.Skin.Button buttonUpload;

		protected Label labelCarmelDesc;
		protected Theme theme;

		protected Panel panelMain;
		protected Panel panelTop;
		private DraneNia.Skin.Button buttonChangeUser;

		private Panel panelWait;
		private DraneNia.Skin.PictureBox animPreloader;
		public string filename;
		
		/// <summary>
		/// Set only by the change-user button and cleared by ResetForm, so the caller can tell a
		/// change-user Cancel from a plain Cancel.
		/// </summary>
		private bool _changeUser = false;

		private UploadServices.FacebookUploader uploader;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShareFacebookPopup));
			this.panelMain = new System.Windows.Forms.Panel();
			this.label10 = new System.Windows.Forms.Label();
			this.textBoxDescription = new DraneNia.Skin.TextBoxEx();
			this.theme = new DraneNia.Skin.vRevealTheme.Theme(this.components);
			this.label4 = new System.Windows.Forms.Label();
			this.textBoxTitle = new DraneNia.Skin.TextBoxEx();
			this.label3 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.buttonCancel = new DraneNia.Skin.Button();
			this.buttonUpload = new DraneNia.Skin.Button();
			this.labelCarmelDesc = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panelTop = new System.Windows.Forms.Panel();
			this.buttonChangeUser = new DraneNia.Skin.Button();
			this.linkUsername = new System.Windows.Forms.LinkLabel();
			this.panelWait = new System.Windows.Forms.Panel();
			this.animPreloader = new DraneNia.Skin.PictureBox();
			this.panelMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.panelTop.SuspendLayout();
			this.panelWait.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelMain
			// 
			resources.ApplyResources(this.panelMain, "panelMain");
			this.panelMain.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(42)), ((System.Byte)(42)), ((System.Byte)(45)));
			this.panelMain.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.label10,
																					this.textBoxDescription,
																					this.label4,
																					this.textBoxTitle,
																					this.label3,
																					this.label12,
																					this.label9,
																					this.buttonCancel,
																					this.buttonUpload,
																					this.labelCarmelDesc});
			this.panelMain.ForeColor = System.Drawing.Color.White;
			this.panelMain.Name = "panelMain";
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			// 
			// textBoxDescription
			// 
			resources.ApplyResources(this.textBoxDescription, "textBoxDescription");
			this.textBoxDescription.BackColor = System.Drawing.Color.Transparent;
			this.textBoxDescription.MaxLength = 32767;
			this.textBoxDescription.Multiline = true;
			this.textBoxDescription.Name = "textBoxDescription";
			this.textBoxDescription.PasswordChar = '\0';
			this.textBoxDescription.ReadOnly = false;
			this.textBoxDescription.ReceiveMouseEvents = true;
			this.textBoxDescription.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.textBoxDescription.Theme = this.theme;
			this.textBoxDescription.UseSystemPasswordChar = false;
			this.textBoxDescription.TextChanged += new System.EventHandler(this.textBoxDescription_TextChanged);
			this.textBoxDescription.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxDescription_KeyPress);
			// 
			// theme
			// 
			this.theme.GlobalFont = "xSegoe UI-10";
			this.theme.PreferVectorIcons = false;
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// textBoxTitle
			// 
			resources.ApplyResources(this.textBoxTitle, "textBoxTitle");
			this.textBoxTitle.BackColor = System.Drawing.Color.Transparent;
			this.textBoxTitle.MaxLength = 32767;
			this.textBoxTitle.Multiline = false;
			this.textBoxTitle.Name = "textBoxTitle";
			this.textBoxTitle.PasswordChar = '\0';
			this.textBoxTitle.ReadOnly = false;
			this.textBoxTitle.ReceiveMouseEvents = true;
			this.textBoxTitle.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.textBoxTitle.Theme = this.theme;
			this.textBoxTitle.UseSystemPasswordChar = false;
			this.textBoxTitle.TextChanged += new System.EventHandler(this.textBoxTitle_TextChanged);
			this.textBoxTitle.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxTitle_KeyPress);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// label12
			// 
			resources.ApplyResources(this.label12, "label12");
			this.label12.Name = "label12";
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// buttonCancel
			// 
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.BackColor = System.Drawing.Color.Transparent;
			this.buttonCancel.Checked = false;
			this.buttonCancel.CheckOnClick = false;
			this.buttonCancel.CornerSize = new System.Drawing.Size(0, 0);
			this.buttonCancel.CustomCornerSize = false;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.ImageSet = "button";
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.RadioButton = false;
			this.buttonCancel.ReceiveMouseEvents = true;
			this.buttonCancel.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			this.buttonCancel.Theme = this.theme;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonUpload
			// 
			resources.ApplyResources(this.buttonUpload, "buttonUpload");
			this.buttonUpload.BackColor = System.Drawing.Color.Transparent;
			this.buttonUpload.Checked = false;
			this.buttonUpload.CheckOnClick = false;
			this.buttonUpload.CornerSize = new System.Drawing.Size(0, 0);
			this.buttonUpload.CustomCornerSize = false;
			this.buttonUpload.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonUpload.ImageSet = "button";
			this.buttonUpload.Name = "buttonUpload";
			this.buttonUpload.RadioButton = false;
			this.buttonUpload.ReceiveMouseEvents = true;
			this.buttonUpload.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonUpload.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			this.buttonUpload.Theme = this.theme;
			this.buttonUpload.Click += new System.EventHandler(this.buttonUpload_Click);
			// 
			// labelCarmelDesc
			// 
			resources.ApplyResources(this.labelCarmelDesc, "labelCarmelDesc");
			this.labelCarmelDesc.Name = "labelCarmelDesc";
			this.labelCarmelDesc.UseCompatibleTextRendering = true;
			// 
			// pictureBox1
			// 
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox1.Image = global::VReveal.Properties.Resources.share_facebook_logo;
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
			// 
			// panelTop
			// 
			resources.ApplyResources(this.panelTop, "panelTop");
			this.panelTop.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(59)), ((System.Byte)(89)), ((System.Byte)(151)));
			this.panelTop.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.buttonChangeUser,
																				   this.pictureBox1,
																				   this.linkUsername});
			this.panelTop.Name = "panelTop";
			// 
			// buttonChangeUser
			// 
			resources.ApplyResources(this.buttonChangeUser, "buttonChangeUser");
			this.buttonChangeUser.Checked = false;
			this.buttonChangeUser.CheckOnClick = false;
			this.buttonChangeUser.CornerSize = new System.Drawing.Size(0, 0);
			this.buttonChangeUser.CustomCornerSize = false;
			this.buttonChangeUser.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonChangeUser.ForeColor = System.Drawing.Color.White;
			this.buttonChangeUser.ImageSet = "button";
			this.buttonChangeUser.Name = "buttonChangeUser";
			this.buttonChangeUser.RadioButton = false;
			this.buttonChangeUser.ReceiveMouseEvents = true;
			this.buttonChangeUser.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonChangeUser.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			this.buttonChangeUser.Theme = this.theme;
			this.buttonChangeUser.Click += new System.EventHandler(this.linkLabelChangeUser_Click);
			// 
			// linkUsername
			// 
			resources.ApplyResources(this.linkUsername, "linkUsername");
			this.linkUsername.ForeColor = System.Drawing.Color.Transparent;
			this.linkUsername.LinkColor = System.Drawing.Color.AliceBlue;
			this.linkUsername.Name = "linkUsername";
			this.linkUsername.TabStop = true;
			this.linkUsername.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkUsername_LinkClicked);
			// 
			// panelWait
			// 
			resources.ApplyResources(this.panelWait, "panelWait");
			this.panelWait.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(42)), ((System.Byte)(42)), ((System.Byte)(45)));
			this.panelWait.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.animPreloader});
			this.panelWait.ForeColor = System.Drawing.Color.Transparent;
			this.panelWait.Name = "panelWait";
			// 
			// animPreloader
			// 
			resources.ApplyResources(this.animPreloader, "animPreloader");
			this.animPreloader.Animate = true;
			this.animPreloader.CornerSize = new System.Drawing.Size(0, 0);
			this.animPreloader.CustomCornerSize = false;
			this.animPreloader.Image = global::VReveal.Properties.Resources.preloader_01;
			this.animPreloader.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.animPreloader.ImageSet = "button";
			this.animPreloader.Interval = 100;
			this.animPreloader.Name = "animPreloader";
			this.animPreloader.OneShot = false;
			this.animPreloader.ReceiveMouseEvents = true;
			// 
			// ShareFacebookPopup
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
			this.CancelButton = this.buttonCancel;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.panelMain,
																		  this.panelTop,
																		  this.panelWait});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ShareFacebookPopup";
			this.Opacity = 0.97;
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Shown += new System.EventHandler(this.ShareToFacebookPopup_Shown);
			this.panelMain.ResumeLayout(false);
			this.panelMain.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.panelTop.ResumeLayout(false);
			this.panelWait.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		public String Title
		{
			get
			{
				return this.textBoxTitle.Text;
			}
			set
			{
				this.textBoxTitle.Text = value;
			}
		}

		public String Description
		{
			get
			{
				return this.textBoxDescription.Text;
			}
			set
			{
				this.textBoxDescription.Text = value;
			}
		}

		protected ShareFacebookPopup() : this(false)
		{}

		private String _username = "";
		private String _password = "";


        /// <summary>
        /// With useDrm false the description keeps its designer text; with true, trial builds get
        /// the localized line and other builds an empty string.
        /// </summary>
        public ShareFacebookPopup(bool useDrm)
        {
			InitializeComponent();
			Tools.FontPatcher.SetSystemFont(this);

			string description;
			description = Localization.useString("strLocEnhancedByVReveal");
			if (useDrm)
            {
                if (DraneNia.Protection.DrmUtil.Protection.IsTrialVersion())
                    this.Description = description;
				else
					this.Description = "";
			}
			setFocusToTextBoxes();
		}

		public override string[] GetPremiumIdentificatorStrings()
		{
			return new string[] {"(HD)"};
		}


		public String User
		{
			get
			{
				return _username;
			}
			set
			{
				_username = value;
				linkUsername.Text = _username;
			}
		}

		public String Password
		{
			get
			{
				return _password;
			}
			set
			{ 
				_password = value;
			}
		}

		public bool ChangeUser
		{
			get
			{
				return _changeUser;																									 
			}
		}

		/// <summary>
		/// Unlike the constructor, this checks the trial state every time, so a reset form gets the
		/// localized description line in trial builds even if the dialog was built with useDrm
		/// false.
		/// </summary>
		public override void ResetForm()
		{
			_changeUser = false;
			this.Title = "";
			this.Description = "";

			String preInfo = Localization.useString("strLocEnhancedByVReveal");

            if (DraneNia.Protection.DrmUtil.Protection.IsTrialVersion())
                this.Description = preInfo;
			else
				this.Description = "";

			textBoxTitle.Focus();
			this.ActiveControl = this.textBoxTitle;
		}

		/// <summary>
		/// The base form accepts every input; subclasses override this to gate both
		/// enableUploadButton and UploadClicked.
		/// </summary>
		protected virtual bool validateFields()
		{
			return true;
		}

        private void textBoxTitle_TextChanged(object sender, System.EventArgs e)
        {
            
		}

		private void textBoxDescription_TextChanged(object sender, System.EventArgs e)
		{

		}

        public void enableUploadButton()
        {
            if (validateFields())
                buttonUpload.Enabled = true;
            else
                buttonUpload.Enabled = false;
		}

		public void disableUploadButton()
		{
			this.buttonUpload.Enabled = false;
		}

		/// <summary>
		/// Locks the upload button and both text boxes while an upload runs;
		/// removeUploadNotifications re-enables all three without consulting validateFields.
		/// </summary>
		public void setUploadNotifications()
		{
			this.buttonUpload.Enabled = false;

			this.textBoxTitle.Enabled = false;
			this.textBoxDescription.Enabled = false;
		}

		public void removeUploadNotifications()
		{
			this.buttonUpload.Enabled = true;

			this.textBoxTitle.Enabled = true;
			this.textBoxDescription.Enabled = true;
		}

        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
			ResetForm();
			DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// The tracking ping is sent before validation, so it is recorded even when the fields are
		/// rejected and the error box is shown. Setting DialogResult to OK closes the modal dialog.
		/// </summary>
		protected virtual void UploadClicked()
		{
			UsageTracking.BBPing.TrackOutputLocation(BBPing.OutputLocation.fb);
			if (validateFields())
				DialogResult = DialogResult.OK;
			else
			{
				String complete = Localization.useString("strLocUploadCompleteFields");
				MessageBox.Show ( 
					complete, 
					Application.ProductName,
					MessageBoxButtons.OK, 
					MessageBoxIcon.Error );
			}
		}

		private void buttonUpload_Click(object sender, System.EventArgs e)
		{
			UploadClicked();
		}

		public void setFocusToTextBoxes()
		{
			textBoxTitle.Focus();
			this.ActiveControl = this.textBoxTitle;
		}

		private void textBoxTitle_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
		}

        private void textBoxDescription_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {

        }

		/// <summary>
		/// Substitutes the placeholders in label9's current text, e.g. "{MB} MB / {MIN} min" with
		/// 1024 and 20 becomes "1024 MB / 20 min". Once replaced, the placeholders are gone, so a
		/// second call leaves the text unchanged.
		/// </summary>
		public void SetLimits(int inMB, int inMin)
		{
			string text = label9.Text;
			text = text.Replace("{MB}", inMB.ToString());
			text = text.Replace("{MIN}", inMin.ToString());

			label9.Text = text;
		}

		private void pictureBox1_Click(object sender, System.EventArgs e)
		{
		}

		public UploadServices.FacebookUploader Uploader
		{
			get
			{
				return uploader;
			}
			set
			{
				uploader = value;
			}
		}

		/// <summary>
		/// With no uploader the logout is skipped, but the dialog still closes with Cancel and
		/// ChangeUser reads true.
		/// </summary>
		private void linkLabelChangeUser_Click(object sender, System.EventArgs e)
		{
			_changeUser = true;
			if (uploader != null)
			{
				uploader.loginSuccessful = false;
				uploader.Logout();
			}

			DialogResult = DialogResult.Cancel;
		}

		private void linkUsername_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			HttpHelper.OpenInBrowser("http://www.facebook.com/home.php?");
		}

		/// <summary>
		/// Loads the 24 preloader frames in order 01 to 24 into the animated picture box, then
		/// starts it.
		/// </summary>
		private void InitAnimPreloader()
		{
			animPreloader.ImageList = new ArrayList();
			animPreloader.ImageList.Add(Properties.Resources.preloader_01);
			animPreloader.ImageList.Add(Properties.Resources.preloader_02);
			animPreloader.ImageList.Add(Properties.Resources.preloader_03);
			animPreloader.ImageList.Add(Properties.Resources.preloader_04);
			animPreloader.ImageList.Add(Properties.Resources.preloader_05);
			animPreloader.ImageList.Add(Properties.Resources.preloader_06);
			animPreloader.ImageList.Add(Properties.Resources.preloader_07);
			animPreloader.ImageList.Add(Properties.Resources.preloader_08);
			animPreloader.ImageList.Add(Properties.Resources.preloader_09);
			animPreloader.ImageList.Add(Properties.Resources.preloader_10);
			animPreloader.ImageList.Add(Properties.Resources.preloader_11);
			animPreloader.ImageList.Add(Properties.Resources.preloader_12);
			animPreloader.ImageList.Add(Properties.Resources.preloader_13);
			animPreloader.ImageList.Add(Properties.Resources.preloader_14);
			animPreloader.ImageList.Add(Properties.Resources.preloader_15);
			animPreloader.ImageList.Add(Properties.Resources.preloader_16);
			animPreloader.ImageList.Add(Properties.Resources.preloader_17);
			animPreloader.ImageList.Add(Properties.Resources.preloader_18);
			animPreloader.ImageList.Add(Properties.Resources.preloader_19);
			animPreloader.ImageList.Add(Properties.Resources.preloader_20);
			animPreloader.ImageList.Add(Properties.Resources.preloader_21);
			animPreloader.ImageList.Add(Properties.Resources.preloader_22);
			animPreloader.ImageList.Add(Properties.Resources.preloader_23);
			animPreloader.ImageList.Add(Properties.Resources.preloader_24);

			animPreloader.Start();
		}

		private bool autoLogIn = false;
		public bool AutoLogIn
		{
			get
			{
				return autoLogIn;
			}
			set
			{
				autoLogIn = value;
			}
		}

		/// <summary>
		/// Both branches read Uploader's limits, so Uploader must be set before the form is shown
		/// or a NullReferenceException follows.
		/// </summary>
		private void ShareToFacebookPopup_Shown(object sender, System.EventArgs e)
		{
			if (AutoLogIn)
			{
				// Bringing the wait panel to the front hides the input panels while the login
				// runs.
				panelWait.BringToFront();
				animPreloader.Visible = true;
				LoginThread();
			}
			else
			{
				animPreloader.Visible = false;
				panelWait.SendToBack();
				SetLimits(Uploader.VideoSizeLimit, Uploader.VideoLengthLimit);
			}
		}

		/// <summary>
		/// The worker only sleeps; the real login runs in RunWorkerCompleted, which fires on the UI
		/// thread when the worker is started from it. The pause lets the wait panel paint before
		/// Login blocks that thread.
		/// </summary>
		private void LoginThread()
		{
			BackgroundWorker worker = new System.ComponentModel.BackgroundWorker();
			worker.DoWork += new DoWorkEventHandler(worker_DoWork);
			worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);

			worker.RunWorkerAsync();
		}

		private bool connectionExists;
		private bool successful;
		/// <summary>
		/// A missing connection shows an error box and is treated as a failed login, and a failed
		/// login closes the dialog with DialogResult.No.
		/// </summary>
		private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			Login();
			
			if (!connectionExists)
			{
				String msg = Localization.useString("strLocNotConnected");
				MessageBox.Show(msg, Application.ProductName,	MessageBoxButtons.OK, MessageBoxIcon.Error );
				successful = false;
			}

			if (successful)
			{
				panelWait.SendToBack();
				animPreloader.Visible = false;
				// Limits are applied only after a successful login, as in the non-auto path.
				SetLimits(Uploader.VideoSizeLimit, Uploader.VideoLengthLimit);
			}
			else
			{
				animPreloader.Visible = false;
				DialogResult = DialogResult.No;
			}
		}

		private void worker_DoWork(object sender, DoWorkEventArgs e)
		{
			Thread.Sleep(500);
		}

		/// <summary>
		/// Resets successful on every call, so a stale result from an earlier attempt cannot leak
		/// through.
		/// </summary>
		private void Login()
		{
			connectionExists = UploadServices.Uploader.ConnectionExists();
			successful = false;
			if (!connectionExists)
				return;

			// The backing fields start as empty strings, so this check passes unless a caller has
			// explicitly set null.
			if (User != null && Password != null)
			{
				try
				{
					// A null uploader throws into the catch below, which swallows it along with
					// any login exception and leaves successful false.
					if (uploader == null)
						throw new Exception("FBUploader == null");

					if (uploader.Login(User, Password))
					{
						// Marks the uploader as logged in; the change-user button clears this flag
						// again before logging out.
						uploader.loginSuccessful = true;
						successful = true;
					}
				}
				catch (Exception )
				{}
			}
		}
	}
}
