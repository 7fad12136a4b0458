/*
 * Shows a YouTube upload form that collects a title, description, tags, category and public flag,
 * and can sign in in the background before the user fills it in. The caller sets User, Password
 * and AutoLogIn, shows the dialog and reads the result: OK after a valid save click, Cancel for
 * cancel or a change-user request (told apart by ChangeUser), and No when the automatic login
 * fails. Keypresses and category picks rerun validateFields, which both enables the save button
 * and copies the entered text into the fields behind Title, Description, Tags and
 * CategoryProperty. ResetForm clears the form and, until one attempt succeeds, replaces the
 * built-in category list with one fetched for LocaleCode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using UploadServices;
using UploadServices.YouTubeTools;
using DraneNia.Skin;
using Control = System.Windows.Forms.Control;
using static DraneNia.Protection.DrmUtil;
using DraneNia.Tools;
using VReveal.UsageTracking;
using VReveal.Tools;
using VReveal.Properties;

namespace VReveal.Share
{
	public class ShareYouTubePopup : ISharePopup
	{
		/// <summary>
		/// Set through User, and overwritten by Login with the name the uploader reports after
		/// signing in.
		/// </summary>
		private string _username;

		private string _password;

		private string _videoFile;

		private string _title;

		private string _description;

		private string _category;

		private string _tags;

		/// <summary>
		/// True only after the change-user button closed the dialog; ResetForm clears it.
		/// </summary>
		private bool _changeUser;

		/// <summary>
		/// True once TryToPopulateCategories has filled the combo box with fetched YtCategoryInfo
		/// items; it switches Category from the fixed index table to those items' terms.
		/// </summary>
		private bool dynamicCategories;

		private bool autoLogIn;

		/// <summary>
		/// connectionExists and successful are written by Login on the worker thread and read in
		/// worker_RunWorkerCompleted after it finishes.
		/// </summary>
		private bool connectionExists;

		private bool successful;

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Panel panel1;

		private DraneNia.Skin.Button buttonCancel;

		private DraneNia.Skin.Button buttonSave;

		private System.Windows.Forms.Label labelCarmelDesc;

		private System.Windows.Forms.Label label9;

		private DraneNia.Skin.Button buttonChangeUser;

		private System.Windows.Forms.Label label12;

		private System.Windows.Forms.Label label13;

		private System.Windows.Forms.Label label10;

		private System.Windows.Forms.CheckBox checkBoxPublicYes;

		private System.Windows.Forms.Label label8;

		private DraneNia.Skin.ComboBoxEx comboBoxCategory;

		private DraneNia.Skin.TextBoxEx textBoxTags;

		private DraneNia.Skin.TextBoxEx textBoxDescription;

		private System.Windows.Forms.Label label6;

		private System.Windows.Forms.Label label5;

		private System.Windows.Forms.Label label4;

		private DraneNia.Skin.TextBoxEx textBoxTitle;

		private System.Windows.Forms.Label label3;

		private System.Windows.Forms.LinkLabel linkUsername;

		private System.Windows.Forms.ToolTip toolTip1;

		private DraneNia.Skin.vRevealTheme.Theme theme1;

		private System.Windows.Forms.Panel panel2;

		private System.Windows.Forms.PictureBox pictureBox2;

		private System.Windows.Forms.Panel panelWait;

		private DraneNia.Skin.PictureBox animPreloader;

		private System.Windows.Forms.Timer timer1;

		public string VideoFile
		{
			get
			{
				return _videoFile;
			}
			set
			{
				_videoFile = value;
			}
		}

		/// <summary>
		/// Title, Description, Tags and CategoryProperty return values copied by validateFields,
		/// which updates each one only when its own check passes, so they are current only after a
		/// validation that passed.
		/// </summary>
		public string Title
		{
			get
			{
				return _title;
			}
		}

		public string Description
		{
			get
			{
				return _description;
			}
		}

		public string CategoryProperty
		{
			get
			{
				return _category;
			}
		}

		public string Tags
		{
			get
			{
				return _tags;
			}
		}

		/// <summary>
		/// Read straight from the check box, unlike the cached text values.
		/// </summary>
		public bool CheckedPublic
		{
			get
			{
				return checkBoxPublicYes.Checked;
			}
		}

		public string User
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

		public string Password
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

		public string Category
		{
			get
			{
				// With fetched categories the selected item's CategoryTerm is returned; index 0 is
				// the placeholder whose term is "Choose one". With nothing selected, Items[-1]
				// throws, the exception is swallowed and the switch below runs instead.
				if (dynamicCategories)
				{
					int selectedIndex = comboBoxCategory.SelectedIndex;
					try
					{
						YtCategoryInfo ytCategoryInfo = comboBoxCategory.Items[selectedIndex] as YtCategoryInfo;
						if (ytCategoryInfo != null)
						{
							return ytCategoryInfo.CategoryTerm;
						}
					}
					catch (Exception)
					{
					}
				}
				// Fixed names for the sixteen built-in items, e.g. index 3 gives "Education"; any
				// other index, including -1, falls to the default.
				switch (comboBoxCategory.SelectedIndex)
				{
				case 0:
					return "Choose one";
				case 1:
					return "Autos";
				case 2:
					return "Comedy";
				case 3:
					return "Education";
				case 4:
					return "Entertainment";
				case 5:
					return "Film";
				case 6:
					return "Games";
				case 7:
					return "Howto";
				case 8:
					return "Music";
				case 9:
					return "News";
				case 10:
					return "Nonprofit";
				case 11:
					return "People";
				case 12:
					return "Animals";
				case 13:
					return "Tech";
				case 14:
					return "Sports";
				case 15:
					return "Travel";
				default:
					return "Nonprofit";
				}
			}
		}

		public override string[] GetPremiumIdentificatorStrings()
		{
			return new string[1]
			{
				"(HD)"
			};
		}

		public bool ChangeUser
		{
			get
			{
				return _changeUser;
			}
		}

		/// <summary>
		/// Brings the form back to its empty state with the placeholder category selected and
		/// saving disabled.
		/// </summary>
		public override void ResetForm()
		{
			if (!dynamicCategories)
			{
				// Retried on each reset until a fetch succeeds; after that the fetched list is
				// kept.
				dynamicCategories = TryToPopulateCategories();
			}
			_changeUser = false;
			textBoxTitle.Text = "";
			_title = textBoxTitle.Text;
			textBoxDescription.Text = "";
			_description = textBoxDescription.Text;
			// Trial builds prefill the tags box with a fixed tag while others start empty; _tags
			// is then copied from whatever the box holds.
			if (Protection.IsTrialVersion())
			{
				textBoxTags.Text = "vReveal, ";
			}
			else
			{
				textBoxTags.Text = "";
			}
			_tags = textBoxTags.Text;
			// Index 0 is the placeholder in both the built-in and the fetched list, so validation
			// fails until a real category is chosen.
			comboBoxCategory.SelectedIndex = 0;
			checkBoxPublicYes.Checked = true;
			buttonSave.Enabled = false;
			textBoxTitle.Focus();
			base.ActiveControl = textBoxTitle;
		}

		/// <summary>
		/// Passed to the category fetch in TryToPopulateCategories, so it affects only fetches made
		/// after it is set.
		/// </summary>
		public string LocaleCode = "";

		/// <summary>
		/// Prefills the tags and selects the placeholder; categories are fetched only later, in
		/// ResetForm.
		/// </summary>
		public ShareYouTubePopup()
		{
			InitializeComponent();
			FontPatcher.SetSystemFont(this);
			textBoxTags.Text = "vReveal, ";
			comboBoxCategory.SelectedIndex = 0;
			InitAnimPreloader();
		}

        /// <summary>
        /// Returns false and leaves the items untouched when the fetch yields nothing or the box
        /// has no first item to reuse.
        /// </summary>
        private bool TryToPopulateCategories()
		{
			List<YtCategoryInfo> list = YouTubeTools.GetCategories(LocaleCode);
			if (list.Count > 0)
			{
				try
				{
					// The current first item's text becomes the placeholder's label; on an empty
					// box the indexing throws and the fetch counts as failed.
					string label = comboBoxCategory.Items[0].ToString();
					YtCategoryInfo item = new YtCategoryInfo
					{
						CategoryLabel = label,
						CategoryTerm = "Choose one"
					};
					list.Insert(0, item);
				}
				catch (Exception)
				{
					return false;
				}
				// Clearing drops the built-in strings, so every item afterwards is a
				// YtCategoryInfo, with the placeholder at index 0.
				comboBoxCategory.Items.Clear();
				foreach (object category in list)
				{
					comboBoxCategory.Items.Add(category);
				}
			}
			else
			{
				return false;
			}
			return true;
		}

		public void setFocusToTextBoxes()
		{
			textBoxTitle.Focus();
			base.ActiveControl = textBoxTitle;
		}

		/// <summary>
		/// Opens the user's YouTube page, built from the stored user name, through HttpHelper.
		/// </summary>
		private void linkUsername_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
		    var url = @"http://www.youtube.com/" + _username;
		    HttpHelper.OpenInBrowser(url);
		}

		/// <summary>
		/// Closes with Cancel but leaves the flag set, so the caller can tell a change-user request
		/// apart from a plain cancel.
		/// </summary>
		private void linkLabelChangeUser_Click(object sender, EventArgs e)
		{
			_changeUser = true;
			DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// The output location is tracked before validation, so failed clicks are counted too; on
		/// failure the dialog stays open behind a localized message.
		/// </summary>
		private void buttonSave_Click(object sender, EventArgs e)
		{
			BBPing.TrackOutputLocation(BBPing.OutputLocation.yt);
			if (validateFields())
			{
				DialogResult = DialogResult.OK;
				return;
			}
			string locTitle_Upload_Incomplete = Localization.useString("strLocUploadCompleteFields");
			MessageBox.Show(locTitle_Upload_Incomplete, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}

		/// <summary>
		/// Checks every field without stopping at the first failure, copying each passing value
		/// into its cached field.
		/// </summary>
		private bool validateFields()
		{
			bool result = true;
			if (textBoxTitle.Text.Length > 0)
			{
				_title = textBoxTitle.Text;
			}
			else
			{
				result = false;
			}
			if (textBoxDescription.Text.Length > 0)
			{
				_description = textBoxDescription.Text;
			}
			else
			{
				result = false;
			}
			// Tags need at least two characters, so a single character fails while the prefilled
			// tag text passes on its own.
			if (textBoxTags.Text.Length > 1)
			{
				_tags = textBoxTags.Text;
			}
			else
			{
				result = false;
			}
			// A placeholder selection, whose term is "Choose one", fails.
			if (Category != "Choose one")
			{
				_category = Category;
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Rerun from keypresses and category picks, it also refreshes the cached values as a side
		/// effect.
		/// </summary>
		public void enableUploadButton()
		{
			if (validateFields())
			{
				buttonSave.Enabled = true;
			}
			else
			{
				buttonSave.Enabled = false;
			}
		}

		private void textBoxDescription_KeyPress(object sender, KeyPressEventArgs e)
		{
			enableUploadButton();
		}

		private void textBoxTitle_KeyPress(object sender, KeyPressEventArgs e)
		{
			enableUploadButton();
		}

		private void textBoxTags_KeyPress(object sender, KeyPressEventArgs e)
		{
			enableUploadButton();
		}

		/// <summary>
		/// A box with no selection gets the placeholder when focused, so the index is at least 0
		/// afterwards.
		/// </summary>
		private void comboBoxCategory_Enter(object sender, EventArgs e)
		{
			if (comboBoxCategory.SelectedIndex < 0)
			{
				comboBoxCategory.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Moves focus onward after a pick and revalidates, so choosing a category can enable
		/// saving.
		/// </summary>
		private void comboBoxCategory_SelectionChangeCommitted(object sender, EventArgs e)
		{
			Control nextControl = GetNextControl((Control)sender, forward: true);
			if (nextControl != null)
			{
				nextControl.Focus();
			}
			enableUploadButton();
		}

		private void comboBox3_SelectionChangeCommitted(object sender, EventArgs e)
		{
			Control nextControl = GetNextControl((Control)sender, forward: true);
			if (nextControl != null)
			{
				nextControl.Focus();
			}
			enableUploadButton();
		}

		private void comboBox2_SelectionChangeCommitted(object sender, EventArgs e)
		{
			Control nextControl = GetNextControl((Control)sender, forward: true);
			if (nextControl != null)
			{
				nextControl.Focus();
			}
			enableUploadButton();
		}

		public void disableUploadButton()
		{
			buttonSave.Enabled = false;
		}

		/// <summary>
		/// Resets first, which also clears the change-user flag, so a reopened dialog starts blank.
		/// </summary>
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			ResetForm();
			DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Locks every input and button except cancel while an upload runs.
		/// </summary>
		public void setUploadNotifications()
		{
			buttonSave.Enabled = false;
			textBoxTitle.Enabled = false;
			textBoxDescription.Enabled = false;
			textBoxTags.Enabled = false;
			comboBoxCategory.Enabled = false;
			checkBoxPublicYes.Enabled = false;
			buttonChangeUser.Enabled = false;
		}

		/// <summary>
		/// Unlocks the inputs and enables saving without revalidating the fields.
		/// </summary>
		public void removeUploadNotifications()
		{
			textBoxTitle.Enabled = true;
			textBoxDescription.Enabled = true;
			textBoxTags.Enabled = true;
			comboBoxCategory.Enabled = true;
			checkBoxPublicYes.Enabled = true;
			buttonChangeUser.Enabled = true;
			buttonSave.Enabled = true;
		}
        
		/// <summary>
		/// Loads the 24 frame images in order and starts the animation at the interval set in
		/// InitializeComponent.
		/// </summary>
		private void InitAnimPreloader()
		{
			animPreloader.ImageList = new System.Collections.ArrayList();
			animPreloader.ImageList.Add(Resources.preloader_01);
			animPreloader.ImageList.Add(Resources.preloader_02);
			animPreloader.ImageList.Add(Resources.preloader_03);
			animPreloader.ImageList.Add(Resources.preloader_04);
			animPreloader.ImageList.Add(Resources.preloader_05);
			animPreloader.ImageList.Add(Resources.preloader_06);
			animPreloader.ImageList.Add(Resources.preloader_07);
			animPreloader.ImageList.Add(Resources.preloader_08);
			animPreloader.ImageList.Add(Resources.preloader_09);
			animPreloader.ImageList.Add(Resources.preloader_10);
			animPreloader.ImageList.Add(Resources.preloader_11);
			animPreloader.ImageList.Add(Resources.preloader_12);
			animPreloader.ImageList.Add(Resources.preloader_13);
			animPreloader.ImageList.Add(Resources.preloader_14);
			animPreloader.ImageList.Add(Resources.preloader_15);
			animPreloader.ImageList.Add(Resources.preloader_16);
			animPreloader.ImageList.Add(Resources.preloader_17);
			animPreloader.ImageList.Add(Resources.preloader_18);
			animPreloader.ImageList.Add(Resources.preloader_19);
			animPreloader.ImageList.Add(Resources.preloader_20);
			animPreloader.ImageList.Add(Resources.preloader_21);
			animPreloader.ImageList.Add(Resources.preloader_22);
			animPreloader.ImageList.Add(Resources.preloader_23);
			animPreloader.ImageList.Add(Resources.preloader_24);
			animPreloader.Start();
		}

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

		private void ShareYouTubePopup_Shown(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// With AutoLogIn the wait panel covers the form while the background login runs; otherwise
		/// it is pushed behind.
		/// </summary>
		private void ShareYouTubePopup_Load(object sender, EventArgs e)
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
			// Starts fully transparent; timer1_Tick then raises the opacity to show the form.
			base.Opacity = 0.0;
			timer1.Start();
		}

		/// <summary>
		/// Outside design mode an extra extended window style bit is added to the window created
		/// for the form.
		/// </summary>
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams createParams = base.CreateParams;
				if (base.DesignMode)
				{
					return createParams;
				}
				createParams.ExStyle |= 524288;
				return createParams;
			}
		}

		/// <summary>
		/// Login runs in DoWork off the UI thread; the completion handler, raised back on the
		/// thread that started the worker, updates the controls.
		/// </summary>
		private void LoginThread()
		{
			BackgroundWorker backgroundWorker = new BackgroundWorker();
			backgroundWorker.DoWork += worker_DoWork;
			backgroundWorker.RunWorkerCompleted += worker_RunWorkerCompleted;
			backgroundWorker.RunWorkerAsync();
		}

		private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// A missing connection overrides the login result and gets its own message before the
			// failure path.
			if (!connectionExists)
			{
				string locNotConnected = Localization.useString("strLocNotConnected");
				MessageBox.Show(locNotConnected, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				successful = false;
			}
			if (successful)
			{
				panelWait.SendToBack();
				animPreloader.Visible = false;
				// The label is set here, on the UI thread, because Login writes _username directly
				// from the worker thread without touching controls.
				linkUsername.Text = _username;
			}
			else
			{
				animPreloader.Visible = false;
				// Setting DialogResult closes the dialog with No, telling the caller the automatic
				// login failed.
				DialogResult = DialogResult.No;
			}
		}

		private void worker_DoWork(object sender, DoWorkEventArgs e)
		{
			Login();
		}

		/// <summary>
		/// Resets successful first, so every early return reports failure.
		/// </summary>
		private void Login()
		{
			connectionExists = Uploader.ConnectionExists();
			successful = false;
			if (!connectionExists)
			{
				return;
			}
			// With no stored credentials successful stays false, and the completion handler closes
			// the dialog.
			if (User != null && Password != null)
			{
				YouTubeUploader uploader = new YouTubeUploader();
				try
				{
					successful = uploader.Login(User, Password);
					_username = uploader.Username;
				}
				catch (Exception)
				{
					successful = false;
				}
			}
		}

		/// <summary>
		/// From 0.0 one tick adds 0.9, reaching 0.9; since 0.9 is not below 0.9, later ticks change
		/// nothing.
		/// </summary>
		private void timer1_Tick(object sender, EventArgs e)
		{
			if (base.Opacity < 0.9)
			{
				base.Opacity += 0.9;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

	    /// <summary>
	    /// The category box gets sixteen resource strings, one per index 0 to 15 that Category's
	    /// switch maps; buttonSave has DialogResult None so its Click handler decides whether to
	    /// close, while buttonCancel also serves as the form's CancelButton.
	    /// </summary>
	    private void InitializeComponent()
	    {
	        this.components = new System.ComponentModel.Container();
	        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (ShareYouTubePopup));
	        this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
	        this.panel1 = new System.Windows.Forms.Panel();
	        this.label10 = new System.Windows.Forms.Label();
	        this.label13 = new System.Windows.Forms.Label();
	        this.checkBoxPublicYes = new System.Windows.Forms.CheckBox();
	        this.label8 = new System.Windows.Forms.Label();
	        this.comboBoxCategory = new DraneNia.Skin.ComboBoxEx();
	        this.theme1 = new DraneNia.Skin.vRevealTheme.Theme(this.components);
	        this.textBoxTags = new DraneNia.Skin.TextBoxEx();
	        this.textBoxDescription = new DraneNia.Skin.TextBoxEx();
	        this.label6 = new System.Windows.Forms.Label();
	        this.label5 = new System.Windows.Forms.Label();
	        this.label4 = new System.Windows.Forms.Label();
	        this.textBoxTitle = new DraneNia.Skin.TextBoxEx();
	        this.label3 = new System.Windows.Forms.Label();
	        this.label12 = new System.Windows.Forms.Label();
	        this.label9 = new System.Windows.Forms.Label();
	        this.buttonCancel = new DraneNia.Skin.Button();
	        this.buttonSave = new DraneNia.Skin.Button();
	        this.labelCarmelDesc = new System.Windows.Forms.Label();
	        this.linkUsername = new System.Windows.Forms.LinkLabel();
	        this.buttonChangeUser = new DraneNia.Skin.Button();
	        this.panel2 = new System.Windows.Forms.Panel();
	        this.pictureBox2 = new System.Windows.Forms.PictureBox();
	        this.panelWait = new System.Windows.Forms.Panel();
	        this.animPreloader = new DraneNia.Skin.PictureBox();
	        this.timer1 = new System.Windows.Forms.Timer(this.components);
	        this.panel1.SuspendLayout();
	        this.panel2.SuspendLayout();
	        ((System.ComponentModel.ISupportInitialize) (this.pictureBox2)).BeginInit();
	        this.panelWait.SuspendLayout();
	        this.SuspendLayout();
	        this.panel1.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (42)))), ((int) (((byte) (42)))), ((int) (((byte) (45)))));
	        resources.ApplyResources(this.panel1, "panel1");
	        this.panel1.Controls.Add(this.label10);
	        this.panel1.Controls.Add(this.label13);
	        this.panel1.Controls.Add(this.checkBoxPublicYes);
	        this.panel1.Controls.Add(this.label8);
	        this.panel1.Controls.Add(this.comboBoxCategory);
	        this.panel1.Controls.Add(this.textBoxTags);
	        this.panel1.Controls.Add(this.textBoxDescription);
	        this.panel1.Controls.Add(this.label6);
	        this.panel1.Controls.Add(this.label5);
	        this.panel1.Controls.Add(this.label4);
	        this.panel1.Controls.Add(this.textBoxTitle);
	        this.panel1.Controls.Add(this.label3);
	        this.panel1.Controls.Add(this.label12);
	        this.panel1.Controls.Add(this.label9);
	        this.panel1.Controls.Add(this.buttonCancel);
	        this.panel1.Controls.Add(this.buttonSave);
	        this.panel1.Controls.Add(this.labelCarmelDesc);
	        this.panel1.Name = "panel1";
	        resources.ApplyResources(this.label10, "label10");
	        this.label10.Name = "label10";
	        resources.ApplyResources(this.label13, "label13");
	        this.label13.Name = "label13";
	        resources.ApplyResources(this.checkBoxPublicYes, "checkBoxPublicYes");
	        this.checkBoxPublicYes.Checked = true;
	        this.checkBoxPublicYes.CheckState = System.Windows.Forms.CheckState.Checked;
	        this.checkBoxPublicYes.Name = "checkBoxPublicYes";
	        this.checkBoxPublicYes.UseVisualStyleBackColor = false;
	        resources.ApplyResources(this.label8, "label8");
	        this.label8.Name = "label8";
	        this.comboBoxCategory.DrawMode = System.Windows.Forms.DrawMode.Normal;
	        this.comboBoxCategory.DropDownHeight = 106;
	        this.comboBoxCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
	        this.comboBoxCategory.DropDownWidth = 178;
	        this.comboBoxCategory.DroppedDown = false;
	        resources.ApplyResources(this.comboBoxCategory, "comboBoxCategory");
	        this.comboBoxCategory.FormattingEnabled = true;
	        this.comboBoxCategory.Items.AddRange(new object[]
	        {
	            resources.GetString("comboBoxCategory.Items"),
	            resources.GetString("comboBoxCategory.Items1"),
	            resources.GetString("comboBoxCategory.Items2"),
	            resources.GetString("comboBoxCategory.Items3"),
	            resources.GetString("comboBoxCategory.Items4"),
	            resources.GetString("comboBoxCategory.Items5"),
	            resources.GetString("comboBoxCategory.Items6"),
	            resources.GetString("comboBoxCategory.Items7"),
	            resources.GetString("comboBoxCategory.Items8"),
	            resources.GetString("comboBoxCategory.Items9"),
	            resources.GetString("comboBoxCategory.Items10"),
	            resources.GetString("comboBoxCategory.Items11"),
	            resources.GetString("comboBoxCategory.Items12"),
	            resources.GetString("comboBoxCategory.Items13"),
	            resources.GetString("comboBoxCategory.Items14"),
	            resources.GetString("comboBoxCategory.Items15")
	        });
	        this.comboBoxCategory.Name = "comboBoxCategory";
	        this.comboBoxCategory.ReceiveMouseEvents = true;
	        this.comboBoxCategory.SelectedIndex = -1;
	        this.comboBoxCategory.Theme = this.theme1;
	        this.comboBoxCategory.SelectionChangeCommited +=
	            new System.EventHandler(this.comboBoxCategory_SelectionChangeCommitted);
	        this.comboBoxCategory.Enter += new System.EventHandler(this.comboBoxCategory_Enter);
	        resources.ApplyResources(this.textBoxTags, "textBoxTags");
	        this.textBoxTags.MaxLength = 32767;
	        this.textBoxTags.Multiline = false;
	        this.textBoxTags.Name = "textBoxTags";
	        this.textBoxTags.PasswordChar = '\0';
	        this.textBoxTags.ReadOnly = false;
	        this.textBoxTags.ReceiveMouseEvents = true;
	        this.textBoxTags.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
	        this.textBoxTags.Theme = this.theme1;
	        this.textBoxTags.UseSystemPasswordChar = false;
	        this.textBoxTags.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxTags_KeyPress);
	        resources.ApplyResources(this.textBoxDescription, "textBoxDescription");
	        this.textBoxDescription.MaxLength = 32767;
	        this.textBoxDescription.Multiline = true;
	        this.textBoxDescription.Name = "textBoxDescription";
	        this.textBoxDescription.PasswordChar = '\0';
	        this.textBoxDescription.ReadOnly = false;
	        this.textBoxDescription.ReceiveMouseEvents = true;
	        this.textBoxDescription.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
	        this.textBoxDescription.Theme = this.theme1;
	        this.textBoxDescription.UseSystemPasswordChar = false;
	        this.textBoxDescription.KeyPress +=
	            new System.Windows.Forms.KeyPressEventHandler(this.textBoxDescription_KeyPress);
	        resources.ApplyResources(this.label6, "label6");
	        this.label6.Name = "label6";
	        resources.ApplyResources(this.label5, "label5");
	        this.label5.Name = "label5";
	        resources.ApplyResources(this.label4, "label4");
	        this.label4.Name = "label4";
	        resources.ApplyResources(this.textBoxTitle, "textBoxTitle");
	        this.textBoxTitle.MaxLength = 32767;
	        this.textBoxTitle.Multiline = false;
	        this.textBoxTitle.Name = "textBoxTitle";
	        this.textBoxTitle.PasswordChar = '\0';
	        this.textBoxTitle.ReadOnly = false;
	        this.textBoxTitle.ReceiveMouseEvents = true;
	        this.textBoxTitle.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
	        this.textBoxTitle.Theme = this.theme1;
	        this.textBoxTitle.UseSystemPasswordChar = false;
	        this.textBoxTitle.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxTitle_KeyPress);
	        resources.ApplyResources(this.label3, "label3");
	        this.label3.Name = "label3";
	        resources.ApplyResources(this.label12, "label12");
	        this.label12.Name = "label12";
	        resources.ApplyResources(this.label9, "label9");
	        this.label9.Name = "label9";
	        this.buttonCancel.Checked = false;
	        this.buttonCancel.CheckOnClick = false;
	        this.buttonCancel.CornerSize = new System.Drawing.Size(0, 0);
	        this.buttonCancel.CustomCornerSize = false;
	        this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
	        this.buttonCancel.Image = null;
	        this.buttonCancel.ImageDown = null;
	        this.buttonCancel.ImageOver = null;
	        this.buttonCancel.ImageSet = "button";
	        this.buttonCancel.ImageSize = new System.Drawing.Size(0, 0);
	        resources.ApplyResources(this.buttonCancel, "buttonCancel");
	        this.buttonCancel.Name = "buttonCancel";
	        this.buttonCancel.OverlayImage = null;
	        this.buttonCancel.RadioButton = false;
	        this.buttonCancel.ReceiveMouseEvents = true;
	        this.buttonCancel.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
	        this.buttonCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
	        this.buttonCancel.Theme = this.theme1;
	        this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
	        this.buttonSave.Checked = false;
	        this.buttonSave.CheckOnClick = false;
	        this.buttonSave.CornerSize = new System.Drawing.Size(0, 0);
	        this.buttonSave.CustomCornerSize = false;
	        this.buttonSave.DialogResult = System.Windows.Forms.DialogResult.None;
	        resources.ApplyResources(this.buttonSave, "buttonSave");
	        this.buttonSave.Image = null;
	        this.buttonSave.ImageDown = null;
	        this.buttonSave.ImageOver = null;
	        this.buttonSave.ImageSet = "button";
	        this.buttonSave.ImageSize = new System.Drawing.Size(0, 0);
	        this.buttonSave.Name = "buttonSave";
	        this.buttonSave.OverlayImage = null;
	        this.buttonSave.RadioButton = false;
	        this.buttonSave.ReceiveMouseEvents = true;
	        this.buttonSave.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
	        this.buttonSave.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
	        this.buttonSave.Theme = this.theme1;
	        this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
	        resources.ApplyResources(this.labelCarmelDesc, "labelCarmelDesc");
	        this.labelCarmelDesc.Name = "labelCarmelDesc";
	        this.labelCarmelDesc.UseCompatibleTextRendering = true;
	        resources.ApplyResources(this.linkUsername, "linkUsername");
	        this.linkUsername.ForeColor = System.Drawing.Color.Transparent;
	        this.linkUsername.LinkColor = System.Drawing.Color.Navy;
	        this.linkUsername.Name = "linkUsername";
	        this.linkUsername.TabStop = true;
	        this.linkUsername.LinkClicked +=
	            new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkUsername_LinkClicked);
	        this.buttonChangeUser.Checked = false;
	        this.buttonChangeUser.CheckOnClick = false;
	        this.buttonChangeUser.CornerSize = new System.Drawing.Size(0, 0);
	        this.buttonChangeUser.CustomCornerSize = false;
	        this.buttonChangeUser.DialogResult = System.Windows.Forms.DialogResult.None;
	        this.buttonChangeUser.ForeColor = System.Drawing.Color.White;
	        this.buttonChangeUser.Image = null;
	        this.buttonChangeUser.ImageDown = null;
	        this.buttonChangeUser.ImageOver = null;
	        this.buttonChangeUser.ImageSet = "button";
	        this.buttonChangeUser.ImageSize = new System.Drawing.Size(0, 0);
	        resources.ApplyResources(this.buttonChangeUser, "buttonChangeUser");
	        this.buttonChangeUser.Name = "buttonChangeUser";
	        this.buttonChangeUser.OverlayImage = null;
	        this.buttonChangeUser.RadioButton = false;
	        this.buttonChangeUser.ReceiveMouseEvents = true;
	        this.buttonChangeUser.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
	        this.buttonChangeUser.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
	        this.buttonChangeUser.Theme = this.theme1;
	        this.buttonChangeUser.Click += new System.EventHandler(this.linkLabelChangeUser_Click);
	        this.panel2.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (204)))), ((int) (((byte) (204)))),
	            ((int) (((byte) (204)))));
	        this.panel2.Controls.Add(this.buttonChangeUser);
	        this.panel2.Controls.Add(this.pictureBox2);
	        this.panel2.Controls.Add(this.linkUsername);
	        resources.ApplyResources(this.panel2, "panel2");
	        this.panel2.Name = "panel2";
	        resources.ApplyResources(this.pictureBox2, "pictureBox2");
	        this.pictureBox2.Image = global::VReveal.Properties.Resources.youtube_logo;
	        this.pictureBox2.Name = "pictureBox2";
	        this.pictureBox2.TabStop = false;
	        this.panelWait.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (42)))), ((int) (((byte) (42)))),
	            ((int) (((byte) (45)))));
	        this.panelWait.Controls.Add(this.animPreloader);
	        resources.ApplyResources(this.panelWait, "panelWait");
	        this.panelWait.ForeColor = System.Drawing.Color.Transparent;
	        this.panelWait.Name = "panelWait";
	        this.animPreloader.Animate = true;
	        this.animPreloader.CornerSize = new System.Drawing.Size(0, 0);
	        this.animPreloader.CustomCornerSize = false;
	        this.animPreloader.Image = global::VReveal.Properties.Resources.preloader_01;
	        this.animPreloader.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
	        this.animPreloader.ImageList = null;
	        this.animPreloader.ImageSet = "button";
	        this.animPreloader.ImageSize = new System.Drawing.Size(0, 0);
	        this.animPreloader.Interval = 100;
	        resources.ApplyResources(this.animPreloader, "animPreloader");
	        this.animPreloader.Name = "animPreloader";
	        this.animPreloader.OneShot = false;
	        this.animPreloader.ReceiveMouseEvents = true;
	        this.animPreloader.Theme = null;
	        this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
	        resources.ApplyResources(this, "$this");
	        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
	        this.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (153)))), ((int) (((byte) (153)))),
	            ((int) (((byte) (153)))));
	        this.CancelButton = this.buttonCancel;
	        this.Controls.Add(this.panel1);
	        this.Controls.Add(this.panelWait);
	        this.Controls.Add(this.panel2);
	        this.DoubleBuffered = true;
	        this.ForeColor = System.Drawing.Color.White;
	        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
	        this.MaximizeBox = false;
	        this.MinimizeBox = false;
	        this.Name = "ShareYouTubePopup";
	        this.Opacity = 0.97;
	        this.ShowIcon = false;
	        this.ShowInTaskbar = false;
	        this.Load += new System.EventHandler(this.ShareYouTubePopup_Load);
	        this.Shown += new System.EventHandler(this.ShareYouTubePopup_Shown);
	        this.panel1.ResumeLayout(false);
	        this.panel1.PerformLayout();
	        this.panel2.ResumeLayout(false);
	        ((System.ComponentModel.ISupportInitialize) (this.pictureBox2)).EndInit();
	        this.panelWait.ResumeLayout(false);
	        this.ResumeLayout(false);
	    }
	}
}
