/*
 * Shows a modal dialog that collects a title, a description and a public-gallery choice for
 * sharing an image through an uploader object that the caller assigns. After the dialog closes,
 * the caller reads Title, Description, ShowInPublicGallery and ChangeUser along with the
 * DialogResult. Upload gives OK, cancel or change user gives Cancel, and a failed automatic log-in
 * gives No. When AutoLogIn is set, the Shown handler covers the form with a wait panel, waits
 * briefly on a background worker, and then logs in on the UI thread using User and Password.
 * Uploader must be assigned before such a show, or the log-in fails and the dialog closes with No.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using UploadServices;
using VReveal.UsageTracking;
using VReveal.Tools;
using DraneNia.Tools;

namespace VReveal.Share
{
    public class ShareImageToFacebookPopup : ISharePopup
    {
        /// <summary>
        /// Opened in the browser by the privacy-policy link handler.
        /// </summary>
        public const string LEARN_MORE_PANORAMA_UPLOAD = "http://redirect.videoapp.example/app/v3/show-in-gallery";
        public string filename;
        
        public string Title
        {
            get { return textBoxTitle.Text; }
            set { textBoxTitle.Text = value; }
        }

        public string Description
        {
            get { return textBoxDescription.Text; }
            set { textBoxDescription.Text = value; }
        }

        /// <summary>
        /// Chains with useDrm false, so the trial check is skipped and Description keeps the text
        /// the designer resources give it.
        /// </summary>
        public ShareImageToFacebookPopup() : this(false)
        {
            this.ActiveControl = textBoxTitle;
        }

        /// <summary>
        /// Set by the change-user button and cleared by ResetForm. Exposed through ChangeUser so
        /// the caller can tell a change-user Cancel from a plain Cancel.
        /// </summary>
        private bool _changeUser = false;
        private string _username = "";
        private string _password = "";
        private FacebookUploader uploader;
        private bool autoLogIn = false;
        /// <summary>
        /// Written by Login and read by worker_RunWorkerCompleted right after it. They carry the
        /// result of one log-in attempt.
        /// </summary>
        private bool connectionExists = false;
        private bool successful = false;
        /// <summary>
        /// Starts true to match the designer, where the panorama-only controls are visible. The
        /// IsPanorama setter only touches controls when this value changes.
        /// </summary>
        private bool isPanorama = true;

        private System.ComponentModel.IContainer components;
        protected DraneNia.Skin.vRevealTheme.Theme theme;
        protected System.Windows.Forms.Panel panelMain;
        protected DraneNia.Skin.Button buttonCancel;
        protected DraneNia.Skin.Button buttonUpload;
        protected System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.LinkLabel linkUsername;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.LinkLabel linkSeePrivacyPolicy;
        private System.Windows.Forms.CheckBox checkBoxPublic;
        protected DraneNia.Skin.TextBoxEx textBoxDescription;
        protected System.Windows.Forms.Label label4;
        protected DraneNia.Skin.TextBoxEx textBoxTitle;
        protected System.Windows.Forms.Label label3;
        protected System.Windows.Forms.Label labelCarmelDesc;
        private DraneNia.Skin.Button buttonChangeUser;
        private System.Windows.Forms.Panel panelWait;
        private DraneNia.Skin.PictureBox animPreloader;


        public ShareImageToFacebookPopup(bool useDrm)
        {
            InitializeComponent();

            FontPatcher.SetSystemFont(this);

            string strDescription = Localization.useString("strLocEnhancedByVReveal");

            // Only when useDrm is true: trial versions get the localized credit line prefilled,
            // and full versions get an empty description.
            if (useDrm)
            {
                if (DraneNia.Protection.DrmUtil.Protection.IsTrialVersion())
                {
                    this.Description = strDescription;
                }
                else
                    this.Description = "";
            }
            setFocusToTextBoxes();

            // Puts the privacy link on the same row as the public checkbox, whatever the resource
            // layout gave it.
            linkSeePrivacyPolicy.Top = checkBoxPublic.Top;

        }

        public string[] GetPremiumIdentificatorStrings()
        {
            return new string[] { "(HD)" };
        }

        public string User
        {
            get { return _username; }
            set
            {
                _username = value;
                linkUsername.Text = _username;
            }
        }

        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        public bool ChangeUser
        {
            get { return _changeUser; }
        }

        /// <summary>
        /// Restores the dialog for reuse after a cancel. Unlike the constructor, it applies the
        /// trial-version description rule without regard to useDrm. Upload is re-enabled only as
        /// far as validateFields allows.
        /// </summary>
        public override void ResetForm()
        {
            enableUploadButton();  // Enable upload button

            // Reset change user flag.
            _changeUser = false;

            // Reset text
            this.Title = "";
            this.Description = "";

            string strDescription = Localization.useString("strLocEnhancedByVReveal");

            if (DraneNia.Protection.DrmUtil.Protection.IsTrialVersion())
            {
                this.Description = strDescription;
            }
            else
                this.Description = "";

            // Set keyboard focus.
            textBoxTitle.Focus();
            this.ActiveControl = textBoxTitle;
            checkBoxPublic.Checked = true;

        }

        /// <summary>
        /// Returns true here, so the error branch in UploadClicked and the disabled state in
        /// enableUploadButton are reached only through an override that returns false.
        /// </summary>
        protected virtual bool validateFields()
        {
            return true;
        }

        private void textBoxTitle_TextChanged(object sender, EventArgs e)
        {

        }

        private void textBoxDescription_TextChanged(object sender, EventArgs e)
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
            buttonUpload.Enabled = false;
        }

        /// <summary>
        /// Locks the inputs while an upload runs. removeUploadNotifications re-enables the upload
        /// button without consulting validateFields.
        /// </summary>
        public void setUploadNotifications()
        {
            buttonUpload.Enabled = false;
            textBoxTitle.Enabled = false;
            textBoxDescription.Enabled = false;
        }

        public void removeUploadNotifications()
        {
            buttonUpload.Enabled = true;
            textBoxTitle.Enabled = true;
            textBoxDescription.Enabled = true;
        }

        /// <summary>
        /// Resets before closing so the next show starts with cleared fields. The designer also
        /// gives this button DialogResult.Cancel.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Clear objects
            this.ResetForm();               // Reset form for later

            // Never Assign DialogResult after a typical event has ended.
            this.DialogResult = DialogResult.Cancel;
        }

        private void buttonUpload_Click(object sender, EventArgs e)
        {
            UploadClicked();
        }

        public void setFocusToTextBoxes()
        {
            textBoxTitle.Focus();
            this.ActiveControl = textBoxTitle;
        }

        private void textBoxTitle_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void textBoxDescription_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Wired to buttonChangeUser. It marks the uploader as logged out and calls Logout before
        /// closing. With no uploader assigned, it only sets the flag and closes.
        /// </summary>
        private void linkLabelChangeUser_Click(object sender, EventArgs e)
        {
            _changeUser = true;

            if (uploader != null)
            {
                uploader.loginSuccessful = false;
                uploader.Logout();
            }

            // Never Assign DialogResult after a typical event has ended.
            this.DialogResult = DialogResult.Cancel;
        }

        private void linkUsername_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            HttpHelper.OpenInBrowser("http://www.facebook.com/home.php?");
        }

        /// <summary>
        /// Non-panorama mode hides the title, the public checkbox, their label and the privacy
        /// link. The description stays visible.
        /// </summary>
        public bool IsPanorama
        {
            get { return isPanorama; }
            set
            {
                if (value != isPanorama)
                {
                    isPanorama = value;

                    label3.Visible = isPanorama;
                    textBoxTitle.Visible = isPanorama;
                    checkBoxPublic.Visible = isPanorama;
                    linkSeePrivacyPolicy.Visible = isPanorama;
                }
            }
        }

        public FacebookUploader Uploader
        {
            get { return uploader; }
            set { uploader = value; }
        }

        /// <summary>
        /// The output location is tracked on every click, even when validation then fails. A
        /// validation exception from an override is shown in a message box, and the dialog stays
        /// open.
        /// </summary>
        protected void UploadClicked()
        {
            BBPing.TrackOutputLocation(BBPing.OutputLocation.fb_img);
            try
            {
                // Setting DialogResult to OK closes the modal dialog. The caller then reads the
                // field values.
                if (validateFields())
                {
                    this.DialogResult = DialogResult.OK;
                    return;
                }
                else
                {
                    string strCompleteFields = Localization.useString("strLocUploadCompleteFields");

                    MessageBox.Show(strCompleteFields, Application.ProductName,
                                           MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName,
                                       MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// Indicates whether this upload will appear in the public panorama gallery.
        /// </summary>
        public bool ShowInPublicGallery
        {
            // Checked by default in the designer and set back to checked by ResetForm.
            get { return checkBoxPublic.Checked; }
            set { checkBoxPublic.Checked = value; }
        }

        private void linkSeePrivacyPolicy_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            HttpHelper.OpenInBrowser(LEARN_MORE_PANORAMA_UPLOAD);
        }

        /// <summary>
        /// Fills the preloader with its 24 frames in order and then starts the animation. The
        /// designer leaves ImageList null, so the animation has no frames until this runs.
        /// </summary>
        private void InitAnimPreloader()
        {
            animPreloader.ImageList = new System.Collections.ArrayList();
            animPreloader.ImageList.Add(VReveal.Properties.Resources.preloader_01);
            animPreloader.ImageList.Add(VReveal.Properties.Resources.preloader_02);
            animPreloader.ImageList.Add(VReveal.Properties.Resources.preloader_03);
            animPreloader.ImageList.Add(VReveal.Properties.Resources.preloader_04);
            animPreloader.ImageList.Add(VReveal.Properties.Resources.preloader_05);
            animPreloader.ImageList.Add(VReveal.Properties.Resources.preloader_06);
            animPreloader.ImageList.Add(VReveal.Properties.Resources.preloader_07);
            animPreloader.ImageList.Add(VReveal.Properties.Resources.preloader_08);
            animPreloader.ImageList.Add(VReveal.Properties.Resources.preloader_09);
            animPreloader.ImageList.Add(VReveal.Properties.Resources.preloader_10);
            animPreloader.ImageList.Add(VReveal.Properties.Resources.preloader_11);
            animPreloader.ImageList.Add(VReveal.Properties.Resources.preloader_12);
            animPreloader.ImageList.Add(VReveal.Properties.Resources.preloader_13);
            animPreloader.ImageList.Add(VReveal.Properties.Resources.preloader_14);
            animPreloader.ImageList.Add(VReveal.Properties.Resources.preloader_15);
            animPreloader.ImageList.Add(VReveal.Properties.Resources.preloader_16);
            animPreloader.ImageList.Add(VReveal.Properties.Resources.preloader_17);
            animPreloader.ImageList.Add(VReveal.Properties.Resources.preloader_18);
            animPreloader.ImageList.Add(VReveal.Properties.Resources.preloader_19);
            animPreloader.ImageList.Add(VReveal.Properties.Resources.preloader_20);
            animPreloader.ImageList.Add(VReveal.Properties.Resources.preloader_21);
            animPreloader.ImageList.Add(VReveal.Properties.Resources.preloader_22);
            animPreloader.ImageList.Add(VReveal.Properties.Resources.preloader_23);
            animPreloader.ImageList.Add(VReveal.Properties.Resources.preloader_24);

            animPreloader.Start();
        }

        public bool AutoLogIn
        {
            get { return autoLogIn; }
            set { autoLogIn = value; }
        }

        /// <summary>
        /// panelWait is added first in InitializeComponent, so it starts on top. Without auto
        /// log-in, it is sent behind the main panel at once.
        /// </summary>
        private void ShareImageToFacebookPopup_Shown(object sender, EventArgs e)
        {
            if (AutoLogIn)
            {
                panelWait.BringToFront();
                animPreloader.Visible = true;
                LoginThread();
            }
            else
            {
                animPreloader.Visible = false;
                panelWait.SendToBack();
            }
        }

        /// <summary>
        /// The worker's only job is the delay in worker_DoWork. RunWorkerCompleted is raised back
        /// on the UI thread, so Login, including its network calls, runs there after the wait panel
        /// has had time to show.
        /// </summary>
        private void LoginThread()
        {
            BackgroundWorker loginWorker = new BackgroundWorker();
            loginWorker.DoWork += new DoWorkEventHandler(worker_DoWork);
            loginWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
            loginWorker.RunWorkerAsync();
        }

        /// <summary>
        /// A missing connection shows a message before closing with No. A rejected or failed log-in
        /// closes with No silently. On success, the wait panel drops behind the form.
        /// </summary>
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Login();

            if (!connectionExists)
            {
                string notConnectedMsg = Localization.useString("strLocNotConnected");

                System.Windows.Forms.MessageBox.Show(notConnectedMsg, Application.ProductName,
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Login already leaves successful false when there is no connection. This line
                // restates it so the close-with-No branch below is taken.
                successful = false;
            }


            if (successful)
            {
                panelWait.SendToBack();
                animPreloader.Visible = false;
            }
            else
            {
                animPreloader.Visible = false;
                this.DialogResult = DialogResult.No;
            }
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            System.Threading.Thread.Sleep(500);
        }

        /// <summary>
        /// Each call starts from successful false, so only a true return from uploader.Login marks
        /// success. Empty strings pass the null check and are sent as they are.
        /// </summary>
        private void Login()
        {
            connectionExists = UploadServices.Uploader.ConnectionExists();
            successful = false;

            if (!connectionExists)
                return;


            if (this.User != null && this.Password != null)
            {
                try
                {
                    // A missing uploader becomes an exception so it ends in the same catch as a
                    // failing Login call and leaves successful false.
                    if (uploader == null)
                        throw new Exception("FBUploader == null");


                    if (uploader.Login(this.User, this.Password))
                    {
                        uploader.loginSuccessful = true;
                        successful = true;
                    }

                }
                catch (Exception)
                {
                    // Let the user log in
                }
            }
        }

        /// <summary>
        /// The designer container owns the theme component, which is disposed with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The order of Controls.Add sets the z-order: panelWait, added first, sits in front of
        /// panelMain and panelTop. The Shown handler depends on this when it brings the panel to
        /// the front or sends it back.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShareImageToFacebookPopup));
            this.panelMain = new System.Windows.Forms.Panel();
            this.labelCarmelDesc = new System.Windows.Forms.Label();
            this.textBoxDescription = new DraneNia.Skin.TextBoxEx();
            this.theme = new DraneNia.Skin.vRevealTheme.Theme(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxTitle = new DraneNia.Skin.TextBoxEx();
            this.label3 = new System.Windows.Forms.Label();
            this.linkSeePrivacyPolicy = new System.Windows.Forms.LinkLabel();
            this.checkBoxPublic = new System.Windows.Forms.CheckBox();
            this.buttonCancel = new DraneNia.Skin.Button();
            this.buttonUpload = new DraneNia.Skin.Button();
            this.panelTop = new System.Windows.Forms.Panel();
            this.buttonChangeUser = new DraneNia.Skin.Button();
            this.linkUsername = new System.Windows.Forms.LinkLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panelWait = new System.Windows.Forms.Panel();
            this.animPreloader = new DraneNia.Skin.PictureBox();
            this.panelMain.SuspendLayout();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panelWait.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.AccessibleDescription = null;
            this.panelMain.AccessibleName = null;
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.BackColor = System.Drawing.Color.FromArgb(42, 42, 45);
            this.panelMain.BackgroundImage = null;
            this.panelMain.Controls.Add(this.labelCarmelDesc);
            this.panelMain.Controls.Add(this.textBoxDescription);
            this.panelMain.Controls.Add(this.label4);
            this.panelMain.Controls.Add(this.textBoxTitle);
            this.panelMain.Controls.Add(this.label3);
            this.panelMain.Controls.Add(this.linkSeePrivacyPolicy);
            this.panelMain.Controls.Add(this.checkBoxPublic);
            this.panelMain.Controls.Add(this.buttonCancel);
            this.panelMain.Controls.Add(this.buttonUpload);
            this.panelMain.Font = null;
            this.panelMain.ForeColor = System.Drawing.Color.White;
            this.panelMain.Name = "panelMain";
            // 
            // labelCarmelDesc
            // 
            this.labelCarmelDesc.AccessibleDescription = null;
            this.labelCarmelDesc.AccessibleName = null;
            resources.ApplyResources(this.labelCarmelDesc, "labelCarmelDesc");
            this.labelCarmelDesc.Font = null;
            this.labelCarmelDesc.Name = "labelCarmelDesc";
            this.labelCarmelDesc.UseCompatibleTextRendering = true;
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.AccessibleDescription = null;
            this.textBoxDescription.AccessibleName = null;
            resources.ApplyResources(this.textBoxDescription, "textBoxDescription");
            this.textBoxDescription.BackColor = System.Drawing.Color.Transparent;
            this.textBoxDescription.BackgroundImage = null;
            this.textBoxDescription.MaxLength = 32767;
            this.textBoxDescription.Multiline = true;
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.PasswordChar = '\0';
            this.textBoxDescription.ReadOnly = false;
            this.textBoxDescription.ReceiveMouseEvents = true;
            this.textBoxDescription.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxDescription.Theme = this.theme;
            this.textBoxDescription.UseSystemPasswordChar = false;
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Font = null;
            this.label4.Name = "label4";
            // 
            // textBoxTitle
            // 
            this.textBoxTitle.AccessibleDescription = null;
            this.textBoxTitle.AccessibleName = null;
            resources.ApplyResources(this.textBoxTitle, "textBoxTitle");
            this.textBoxTitle.BackColor = System.Drawing.Color.Transparent;
            this.textBoxTitle.BackgroundImage = null;
            this.textBoxTitle.MaxLength = 32767;
            this.textBoxTitle.Multiline = false;
            this.textBoxTitle.Name = "textBoxTitle";
            this.textBoxTitle.PasswordChar = '\0';
            this.textBoxTitle.ReadOnly = false;
            this.textBoxTitle.ReceiveMouseEvents = true;
            this.textBoxTitle.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxTitle.Theme = this.theme;
            this.textBoxTitle.UseSystemPasswordChar = false;
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Font = null;
            this.label3.Name = "label3";
            // 
            // linkSeePrivacyPolicy
            // 
            this.linkSeePrivacyPolicy.AccessibleDescription = null;
            this.linkSeePrivacyPolicy.AccessibleName = null;
            resources.ApplyResources(this.linkSeePrivacyPolicy, "linkSeePrivacyPolicy");
            this.linkSeePrivacyPolicy.Font = null;
            this.linkSeePrivacyPolicy.ForeColor = System.Drawing.Color.Transparent;
            this.linkSeePrivacyPolicy.LinkColor = System.Drawing.Color.FromArgb(255, 255, 128);
            this.linkSeePrivacyPolicy.Name = "linkSeePrivacyPolicy";
            this.linkSeePrivacyPolicy.TabStop = true;
            this.linkSeePrivacyPolicy.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSeePrivacyPolicy_LinkClicked);
            // 
            // checkBoxPublic
            // 
            this.checkBoxPublic.AccessibleDescription = null;
            this.checkBoxPublic.AccessibleName = null;
            resources.ApplyResources(this.checkBoxPublic, "checkBoxPublic");
            this.checkBoxPublic.BackgroundImage = null;
            this.checkBoxPublic.Checked = true;
            this.checkBoxPublic.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPublic.Font = null;
            this.checkBoxPublic.Name = "checkBoxPublic";
            this.checkBoxPublic.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.AccessibleDescription = null;
            this.buttonCancel.AccessibleName = null;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.BackColor = System.Drawing.Color.Transparent;
            this.buttonCancel.BackgroundImage = null;
            this.buttonCancel.Checked = false;
            this.buttonCancel.CheckOnClick = false;
            this.buttonCancel.CornerSize = new System.Drawing.Size(0, 0);
            this.buttonCancel.CustomCornerSize = false;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Font = null;
            this.buttonCancel.Image = null;
            this.buttonCancel.ImageDown = null;
            this.buttonCancel.ImageOver = null;
            this.buttonCancel.ImageSet = "button";
            this.buttonCancel.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.OverlayImage = null;
            this.buttonCancel.RadioButton = false;
            this.buttonCancel.ReceiveMouseEvents = true;
            this.buttonCancel.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.buttonCancel.Theme = this.theme;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonUpload
            // 
            this.buttonUpload.AccessibleDescription = null;
            this.buttonUpload.AccessibleName = null;
            resources.ApplyResources(this.buttonUpload, "buttonUpload");
            this.buttonUpload.BackColor = System.Drawing.Color.Transparent;
            this.buttonUpload.BackgroundImage = null;
            this.buttonUpload.Checked = false;
            this.buttonUpload.CheckOnClick = false;
            this.buttonUpload.CornerSize = new System.Drawing.Size(0, 0);
            this.buttonUpload.CustomCornerSize = false;
            this.buttonUpload.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonUpload.Font = null;
            this.buttonUpload.Image = null;
            this.buttonUpload.ImageDown = null;
            this.buttonUpload.ImageOver = null;
            this.buttonUpload.ImageSet = "button";
            this.buttonUpload.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonUpload.Name = "buttonUpload";
            this.buttonUpload.OverlayImage = null;
            this.buttonUpload.RadioButton = false;
            this.buttonUpload.ReceiveMouseEvents = true;
            this.buttonUpload.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonUpload.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.buttonUpload.Theme = this.theme;
            this.buttonUpload.Click += new System.EventHandler(this.buttonUpload_Click);
            // 
            // panelTop
            // 
            this.panelTop.AccessibleDescription = null;
            this.panelTop.AccessibleName = null;
            resources.ApplyResources(this.panelTop, "panelTop");
            this.panelTop.BackColor = System.Drawing.Color.FromArgb(59, 89, 151);
            this.panelTop.BackgroundImage = null;
            this.panelTop.Controls.Add(this.buttonChangeUser);
            this.panelTop.Controls.Add(this.linkUsername);
            this.panelTop.Controls.Add(this.pictureBox1);
            this.panelTop.Font = null;
            this.panelTop.Name = "panelTop";
            // 
            // buttonChangeUser
            // 
            this.buttonChangeUser.AccessibleDescription = null;
            this.buttonChangeUser.AccessibleName = null;
            resources.ApplyResources(this.buttonChangeUser, "buttonChangeUser");
            this.buttonChangeUser.BackgroundImage = null;
            this.buttonChangeUser.Checked = false;
            this.buttonChangeUser.CheckOnClick = false;
            this.buttonChangeUser.CornerSize = new System.Drawing.Size(0, 0);
            this.buttonChangeUser.CustomCornerSize = false;
            this.buttonChangeUser.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonChangeUser.Font = null;
            this.buttonChangeUser.ForeColor = System.Drawing.Color.White;
            this.buttonChangeUser.Image = null;
            this.buttonChangeUser.ImageDown = null;
            this.buttonChangeUser.ImageOver = null;
            this.buttonChangeUser.ImageSet = "button";
            this.buttonChangeUser.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonChangeUser.Name = "buttonChangeUser";
            this.buttonChangeUser.OverlayImage = null;
            this.buttonChangeUser.RadioButton = false;
            this.buttonChangeUser.ReceiveMouseEvents = true;
            this.buttonChangeUser.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonChangeUser.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.buttonChangeUser.Theme = this.theme;
            this.buttonChangeUser.Click += new System.EventHandler(this.linkLabelChangeUser_Click);
            // 
            // linkUsername
            // 
            this.linkUsername.AccessibleDescription = null;
            this.linkUsername.AccessibleName = null;
            resources.ApplyResources(this.linkUsername, "linkUsername");
            this.linkUsername.ForeColor = System.Drawing.Color.Transparent;
            this.linkUsername.LinkColor = System.Drawing.Color.AliceBlue;
            this.linkUsername.Name = "linkUsername";
            this.linkUsername.TabStop = true;
            this.linkUsername.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkUsername_LinkClicked);
            // 
            // pictureBox1
            // 
            this.pictureBox1.AccessibleDescription = null;
            this.pictureBox1.AccessibleName = null;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.BackgroundImage = null;
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox1.Font = null;
            this.pictureBox1.Image = VReveal.Properties.Resources.share_facebook_logo;
            this.pictureBox1.ImageLocation = null;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // panelWait
            // 
            this.panelWait.AccessibleDescription = null;
            this.panelWait.AccessibleName = null;
            resources.ApplyResources(this.panelWait, "panelWait");
            this.panelWait.BackColor = System.Drawing.Color.FromArgb(42, 42, 45);
            this.panelWait.BackgroundImage = null;
            this.panelWait.Controls.Add(this.animPreloader);
            this.panelWait.Font = null;
            this.panelWait.ForeColor = System.Drawing.Color.Transparent;
            this.panelWait.Name = "panelWait";
            // 
            // animPreloader
            // 
            this.animPreloader.AccessibleDescription = null;
            this.animPreloader.AccessibleName = null;
            resources.ApplyResources(this.animPreloader, "animPreloader");
            this.animPreloader.Animate = true;
            this.animPreloader.BackgroundImage = null;
            this.animPreloader.CornerSize = new System.Drawing.Size(0, 0);
            this.animPreloader.CustomCornerSize = false;
            this.animPreloader.Font = null;
            this.animPreloader.Image = VReveal.Properties.Resources.preloader_01;
            this.animPreloader.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.animPreloader.ImageList = null;
            this.animPreloader.ImageSet = "button";
            this.animPreloader.ImageSize = new System.Drawing.Size(0, 0);
            this.animPreloader.Interval = 100;
            this.animPreloader.Name = "animPreloader";
            this.animPreloader.OneShot = false;
            this.animPreloader.ReceiveMouseEvents = true;
            this.animPreloader.Theme = null;
            // 
            // ShareImageToFacebookPopup
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.BackgroundImage = null;
            this.Controls.Add(this.panelWait);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.panelTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShareImageToFacebookPopup";
            this.Opacity = 0.97D;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler(this.ShareImageToFacebookPopup_Shown);
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.panelTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panelWait.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
