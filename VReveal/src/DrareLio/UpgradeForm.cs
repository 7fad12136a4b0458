/*
 * Runs a dialog for buying or activating a license. The upgrade button opens a purchase page in
 * the browser. The submit button checks the typed key's format, sends the key, machine fingerprint
 * and UI language to an activation server, and installs the code that comes back.
 * ValidateKeyFormat checks key shape for both key kinds: dash-separated groups of six characters,
 * four groups for a license key and ten for an activation code. When the dialog ends with
 * DialogResult.OK, whether from activation or the trouble form, FormClosing has the main form
 * restart the application.
 */
namespace DrareLio
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using DraneNia.Core;
	using System.Globalization;


	public class UpgradeForm : System.Windows.Forms.Form
	{
        private IContainer components;
		private System.Windows.Forms.Panel panelBack;
		private System.Windows.Forms.Label label1;
        private TalvaTia.CarmelRenderedButton buttonUpgrade;
		private System.Windows.Forms.Label label3;
        private TalvaTia.CarmelRenderedTextBox textBoxLicenseKey;
        private TalvaTia.CarmelRenderedButton buttonSubmit;
		private System.Windows.Forms.LinkLabel linkLabelTrouble;
		private ToolTip toolTip1;
		private PictureBox pictureBoxAdv;
		private PictureBox pictureBoxSR;
		private PictureBox pictureBoxVnt;
		private PictureBox pictureBoxCln;
		private PictureBox pictureBoxMP4;
		private PictureBox pictureBoxWM;
		private PictureBox pictureBoxHD;
		private Label labelHD;
		private Label labelCln;
		private Label labelVnt;
		private Label labelSR;
		private Label labelBS;
		private Label labelAdv;
		private Label labelWM;
		private Label labelMP4;
		private PictureBox pictureBoxBS;

		public UpgradeForm()
		{
			InitializeComponent();
			DrareLio.Tools.FontPatcher.SetSystemFont(this);
		}

		/// <summary>
		/// The getter yields "" when the text is not four six-character groups, so callers test
		/// against "". The setter sets ReadOnly around its write so textBoxKey_TextChanged, which
		/// skips read-only boxes, ignores its own assignment.
		/// </summary>
		private string LicenseKey
		{
			get 
			{
				return ValidateLicenseKey(textBoxLicenseKey.Text);
			}
			set
			{
				this.textBoxLicenseKey.ReadOnly = true;
				this.textBoxLicenseKey.Text = ValidateLicenseKey(value);
				this.textBoxLicenseKey.ReadOnly = false;
			}
		}

		internal static string ValidateLicenseKey(string key)
		{
			return ValidateKeyFormat(key, 4);
		}

		internal static string ValidateActivationCode(string key)
		{
			return ValidateKeyFormat(key, 10);
		}

		/// <summary>
		/// Trims, removes CR, LF and tab, then splits on dashes, dropping empty pieces. The cleaned
		/// key is returned only for exactly items groups of six characters, otherwise "". Example:
		/// "ABCDEF-GHIJKL-MNOPQR-STUVWX\r\n" with items 4 returns the key without the line break,
		/// while three groups return "".
		/// </summary>
		internal static string ValidateKeyFormat(string key, int items)
		{
			key = key.Trim();
			key = key.Replace("\r", "");
			key = key.Replace("\n", "");
			key = key.Replace("\t", "");
			string[] keys = key.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
			bool isValid = keys.Length == items;
			if (isValid)
			{
				foreach (string k in keys)
				{
					if (k.Length != 6)
					{
						isValid = false;
						break;
					}
				}
			}
			if (!isValid)
				return "";
			return key;
		}

		private void buttonUpgrade_Click(object sender, EventArgs e)
		{
			Common.VersionInfo verInfo = Common.GetVersion();
			DraneNia.Tools.HttpHelper.OpenInBrowser("http://redirect.product-site.example/buynow/" + verInfo.szDistro);
		}

		private void buttonSubmit_Click(object sender, EventArgs e)
		{
			toolTip1.Hide(textBoxLicenseKey);
			if (textBoxLicenseKey.Text == "")
				return;
			// MaxLength is 27, which is four six-character groups plus three dashes, so shorter
			// text fails before parsing.
			bool isValid = (textBoxLicenseKey.TextLength == textBoxLicenseKey.MaxLength);
			if (isValid)
				isValid = (this.LicenseKey != "");
			if (!isValid)
			{
				ShowBadLicenseFormatMsg();
				return;
			}

			bool success = false;
			string fingerPrint = vRevealProtection.GetFingerprint();
			// An empty fingerprint is replaced so the request path keeps its middle segment.
			if (fingerPrint == "")
				fingerPrint = vRevealProtection.EMPTY_FINGERPRINT;
			string licenseKey = this.LicenseKey;
            string language = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
			string request = "http://activate.product-site.example/" + licenseKey + "/" + fingerPrint + "/" + language;
			string activationCode = "";
			// Any request failure is swallowed and leaves activationCode empty, which ends in the
			// generic failure message.
			try
			{
				activationCode = DraneNia.Tools.HttpHelper.GetPageContent(request, 0);
			}
			catch (Exception)
			{
			}
			// A reply that is not a ten-group code is treated as a server message and shown
			// verbatim. An empty reply instead falls through to ShowUnsuccessfulMsg. A nonzero
			// InstallKey result counts as success.
			string key = ValidateActivationCode(activationCode);
			bool isServerMessage = (key == "");
			if (!isServerMessage)
				success = (vRevealProtection.ImportedFunctions.InstallKey(licenseKey, activationCode) != 0);
			if (activationCode == "")
				isServerMessage = false;
			if (isServerMessage)
				MessageBox.Show(activationCode, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			else if (!success)
				ShowUnsuccessfulMsg();
			if (success)
			{
				// Setting DialogResult closes a modal form after this handler returns, which fires
				// UpgradeForm_FormClosing and its restart.
				this.DialogResult = DialogResult.OK;
				ShowSuccessfulMsg();
			}
		}

		private void ShowBadLicenseFormatMsg()
		{
			string s = Localization.useString("strLocIncorrectFormat");
			string t = Localization.useString("strLocLicenceKeyFormat");
			string y = s;
			string z = t + "\r\n'XXXXXX-XXXXXX-XXXXXX-XXXXXX'";
			string w = y + "\r\n" + z;
			int h = (int)TalvaTia.CarmelTools.getMeasureGraphics(this).MeasureString(w, SystemFonts.DefaultFont).Height;
			toolTip1.ToolTipTitle = y;
			// Places the balloon above the box's centre, lifted by the measured height of title
			// plus text and a further 50 pixels.
			Point p = new Point(textBoxLicenseKey.Width / 2, textBoxLicenseKey.Height / 2 - h - 50);
			toolTip1.Show(z, textBoxLicenseKey, p, 5000);
			return;
		}

		private void ShowUnsuccessfulMsg()
		{
			string s = Localization.useString("strLocActivationErr");
			MessageBox.Show(s, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private void ShowSuccessfulMsg()
		{
			string s = Localization.useString("strLocActivationComplete");
			MessageBox.Show(s, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

        private void linkLabelTrouble_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            UpgradeTroubleForm upgradeTroubleForm = new UpgradeTroubleForm();
            if (upgradeTroubleForm.ShowDialog() == DialogResult.OK)
            {
                base.DialogResult = DialogResult.OK;
            }
        }

		private void textBoxKey_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
		}

		private void textBoxKey_KeyUp(object sender, KeyEventArgs e)
		{
			TalvaTia.CarmelRenderedTextBox tb = sender as TalvaTia.CarmelRenderedTextBox;
			tb.ReadOnly = false;
		}

		private void textBoxKey_TextChanged(object sender, EventArgs e)
		{
			TalvaTia.CarmelRenderedTextBox tb = sender as TalvaTia.CarmelRenderedTextBox;
			// Once the box is full, for example after a paste cut off at 27 characters, the whole
			// clipboard text replaces it if it begins with the box contents. It goes through the
			// LicenseKey setter, which strips whitespace or clears the box when the key is
			// malformed.
			if (!tb.ReadOnly && tb.TextLength >= tb.MaxLength)
			{
				string txt = tb.Text;
				string clip = Clipboard.GetText();
				if (clip.IndexOf(txt) == 0)
					LicenseKey = clip;
			}
		}

		private void UpgradeForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Any close with an OK result triggers the restart, through the open form registered
			// under the name "MainForm".
			if (base.DialogResult == DialogResult.OK)
			{
				(Application.OpenForms["MainForm"] as DrareLio.MainForm).RestartApplication();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpgradeForm));
			this.panelBack = new System.Windows.Forms.Panel();
			this.labelMP4 = new System.Windows.Forms.Label();
			this.pictureBoxBS = new System.Windows.Forms.PictureBox();
			this.pictureBoxAdv = new System.Windows.Forms.PictureBox();
			this.pictureBoxSR = new System.Windows.Forms.PictureBox();
			this.pictureBoxVnt = new System.Windows.Forms.PictureBox();
			this.pictureBoxCln = new System.Windows.Forms.PictureBox();
			this.pictureBoxMP4 = new System.Windows.Forms.PictureBox();
			this.pictureBoxWM = new System.Windows.Forms.PictureBox();
			this.pictureBoxHD = new System.Windows.Forms.PictureBox();
			this.linkLabelTrouble = new System.Windows.Forms.LinkLabel();
			this.buttonSubmit = new TalvaTia.CarmelRenderedButton();
			this.textBoxLicenseKey = new TalvaTia.CarmelRenderedTextBox();
			this.label3 = new System.Windows.Forms.Label();
            this.buttonUpgrade = new TalvaTia.CarmelRenderedButton();
			this.labelHD = new System.Windows.Forms.Label();
			this.labelCln = new System.Windows.Forms.Label();
			this.labelVnt = new System.Windows.Forms.Label();
			this.labelSR = new System.Windows.Forms.Label();
			this.labelBS = new System.Windows.Forms.Label();
			this.labelAdv = new System.Windows.Forms.Label();
			this.labelWM = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.panelBack.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxBS)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxAdv)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxSR)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxVnt)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxCln)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxMP4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxWM)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxHD)).BeginInit();
			this.SuspendLayout();
			// 
			// panelBack
			// 
			this.panelBack.BackColor = System.Drawing.Color.Transparent;
			this.panelBack.Controls.Add(this.labelMP4);
			this.panelBack.Controls.Add(this.pictureBoxBS);
			this.panelBack.Controls.Add(this.pictureBoxAdv);
			this.panelBack.Controls.Add(this.pictureBoxSR);
			this.panelBack.Controls.Add(this.pictureBoxVnt);
			this.panelBack.Controls.Add(this.pictureBoxCln);
			this.panelBack.Controls.Add(this.pictureBoxMP4);
			this.panelBack.Controls.Add(this.pictureBoxWM);
			this.panelBack.Controls.Add(this.pictureBoxHD);
			this.panelBack.Controls.Add(this.linkLabelTrouble);
			this.panelBack.Controls.Add(this.buttonSubmit);
			this.panelBack.Controls.Add(this.textBoxLicenseKey);
			this.panelBack.Controls.Add(this.label3);
			this.panelBack.Controls.Add(this.buttonUpgrade);
			this.panelBack.Controls.Add(this.labelHD);
			this.panelBack.Controls.Add(this.labelCln);
			this.panelBack.Controls.Add(this.labelVnt);
			this.panelBack.Controls.Add(this.labelSR);
			this.panelBack.Controls.Add(this.labelBS);
			this.panelBack.Controls.Add(this.labelAdv);
			this.panelBack.Controls.Add(this.labelWM);
			this.panelBack.Controls.Add(this.label1);
			resources.ApplyResources(this.panelBack, "panelBack");
			this.panelBack.Name = "panelBack";
			// 
			// labelMP4
			// 
			resources.ApplyResources(this.labelMP4, "labelMP4");
			this.labelMP4.BackColor = System.Drawing.Color.Transparent;
			this.labelMP4.ForeColor = System.Drawing.SystemColors.ControlText;
			this.labelMP4.Name = "labelMP4";
			// 
			// pictureBoxBS
			// 
			resources.ApplyResources(this.pictureBoxBS, "pictureBoxBS");
			this.pictureBoxBS.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxBS.BackgroundImage = global::DrareLio.Properties.Resources.bullet;
			this.pictureBoxBS.Name = "pictureBoxBS";
			this.pictureBoxBS.TabStop = false;
			// 
			// pictureBoxAdv
			// 
			this.pictureBoxAdv.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxAdv.BackgroundImage = global::DrareLio.Properties.Resources.bullet;
			resources.ApplyResources(this.pictureBoxAdv, "pictureBoxAdv");
			this.pictureBoxAdv.Name = "pictureBoxAdv";
			this.pictureBoxAdv.TabStop = false;
			// 
			// pictureBoxSR
			// 
			this.pictureBoxSR.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxSR.BackgroundImage = global::DrareLio.Properties.Resources.bullet;
			resources.ApplyResources(this.pictureBoxSR, "pictureBoxSR");
			this.pictureBoxSR.Name = "pictureBoxSR";
			this.pictureBoxSR.TabStop = false;
			// 
			// pictureBoxVnt
			// 
			this.pictureBoxVnt.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxVnt.BackgroundImage = global::DrareLio.Properties.Resources.bullet;
			resources.ApplyResources(this.pictureBoxVnt, "pictureBoxVnt");
			this.pictureBoxVnt.Name = "pictureBoxVnt";
			this.pictureBoxVnt.TabStop = false;
			// 
			// pictureBoxCln
			// 
			this.pictureBoxCln.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxCln.BackgroundImage = global::DrareLio.Properties.Resources.bullet;
			resources.ApplyResources(this.pictureBoxCln, "pictureBoxCln");
			this.pictureBoxCln.Name = "pictureBoxCln";
			this.pictureBoxCln.TabStop = false;
			// 
			// pictureBoxMP4
			// 
			this.pictureBoxMP4.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxMP4.BackgroundImage = global::DrareLio.Properties.Resources.bullet;
			resources.ApplyResources(this.pictureBoxMP4, "pictureBoxMP4");
			this.pictureBoxMP4.Name = "pictureBoxMP4";
			this.pictureBoxMP4.TabStop = false;
			// 
			// pictureBoxWM
			// 
			this.pictureBoxWM.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxWM.BackgroundImage = global::DrareLio.Properties.Resources.bullet;
			resources.ApplyResources(this.pictureBoxWM, "pictureBoxWM");
			this.pictureBoxWM.Name = "pictureBoxWM";
			this.pictureBoxWM.TabStop = false;
			// 
			// pictureBoxHD
			// 
			this.pictureBoxHD.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxHD.BackgroundImage = global::DrareLio.Properties.Resources.bullet;
			resources.ApplyResources(this.pictureBoxHD, "pictureBoxHD");
			this.pictureBoxHD.Name = "pictureBoxHD";
			this.pictureBoxHD.TabStop = false;
			// 
			// linkLabelTrouble
			// 
			resources.ApplyResources(this.linkLabelTrouble, "linkLabelTrouble");
			this.linkLabelTrouble.LinkColor = System.Drawing.Color.RoyalBlue;
			this.linkLabelTrouble.Name = "linkLabelTrouble";
			this.linkLabelTrouble.TabStop = true;
			this.linkLabelTrouble.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelTrouble_LinkClicked);
			// 
			// buttonSubmit
			// 
			this.buttonSubmit.BackColor = System.Drawing.Color.Transparent;
			this.buttonSubmit.ButtonSkinHeight = -1;
			this.buttonSubmit.ButtonSkinWidth = -1;
			this.buttonSubmit.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonSubmit.DisabledIconOpacity = ((byte)(255));
			this.buttonSubmit.DisabledOpacity = ((byte)(255));
			this.buttonSubmit.DoDPIResize = true;
			this.buttonSubmit.DrawBorder = false;
			resources.ApplyResources(this.buttonSubmit, "buttonSubmit");
			this.buttonSubmit.Image = ((System.Drawing.Image)(resources.GetObject("buttonSubmit.Image")));
			this.buttonSubmit.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonSubmit.ImageDisabled = null;
			this.buttonSubmit.ImageDown = null;
			this.buttonSubmit.ImageIcon = null;
			this.buttonSubmit.ImageIconDisabled = null;
			this.buttonSubmit.ImageIconDown = null;
			this.buttonSubmit.ImageIconDownOver = null;
			this.buttonSubmit.ImageIconOver = null;
			this.buttonSubmit.ImageIconPosition = new System.Drawing.Point(0, 0);
			this.buttonSubmit.ImageOver = null;
			this.buttonSubmit.Name = "buttonSubmit";
			this.buttonSubmit.NeighborButton = null;
			this.buttonSubmit.PreRendered = false;
			this.buttonSubmit.RenderButtonOnTextChange = true;
			this.buttonSubmit.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Default;
			this.buttonSubmit.TabStop = false;
			this.buttonSubmit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonSubmit.TextLeftOffset = 0;
			this.buttonSubmit.TextTopOffset = 0;
			this.buttonSubmit.Click += new System.EventHandler(this.buttonSubmit_Click);
			// 
			// textBoxLicenseKey
			// 
			this.textBoxLicenseKey.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(207)))), ((int)(((byte)(207)))));
			resources.ApplyResources(this.textBoxLicenseKey, "textBoxLicenseKey");
			this.textBoxLicenseKey.CutLeftEdge = false;
			this.textBoxLicenseKey.CutRightEdge = false;
			this.textBoxLicenseKey.MaxLength = 27;
			this.textBoxLicenseKey.Multiline = false;
			this.textBoxLicenseKey.MultilineHeight = 21;
			this.textBoxLicenseKey.Name = "textBoxLicenseKey";
			this.textBoxLicenseKey.PasswordChar = '\0';
			this.textBoxLicenseKey.ReadOnly = false;
			this.textBoxLicenseKey.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.textBoxLicenseKey.UseSystemPasswordChar = false;
			this.textBoxLicenseKey.TextChanged += new System.EventHandler(this.textBoxKey_TextChanged);
			this.textBoxLicenseKey.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBoxKey_PreviewKeyDown);
			this.textBoxLicenseKey.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxKey_KeyUp);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label3.Name = "label3";
			// 
			// buttonUpgrade
			// 
			this.buttonUpgrade.BackColor = System.Drawing.Color.Transparent;
			this.buttonUpgrade.ButtonSkinHeight = 50;
			this.buttonUpgrade.ButtonSkinWidth = 200;
			this.buttonUpgrade.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonUpgrade.DisabledIconOpacity = ((byte)(255));
			this.buttonUpgrade.DisabledOpacity = ((byte)(255));
			this.buttonUpgrade.DoDPIResize = true;
			this.buttonUpgrade.DrawBorder = false;
			resources.ApplyResources(this.buttonUpgrade, "buttonUpgrade");
			this.buttonUpgrade.Image = ((System.Drawing.Image)(resources.GetObject("buttonUpgrade.Image")));
			this.buttonUpgrade.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonUpgrade.ImageDisabled = null;
			this.buttonUpgrade.ImageDown = null;
			this.buttonUpgrade.ImageIcon = null;
			this.buttonUpgrade.ImageIconDisabled = null;
			this.buttonUpgrade.ImageIconDown = null;
			this.buttonUpgrade.ImageIconDownOver = null;
			this.buttonUpgrade.ImageIconOver = null;
			this.buttonUpgrade.ImageIconPosition = new System.Drawing.Point(0, 0);
			this.buttonUpgrade.ImageOver = null;
			this.buttonUpgrade.Name = "buttonUpgrade";
			this.buttonUpgrade.NeighborButton = null;
			this.buttonUpgrade.PreRendered = false;
			this.buttonUpgrade.RenderButtonOnTextChange = true;
			this.buttonUpgrade.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Larger;
			this.buttonUpgrade.TabStop = false;
			this.buttonUpgrade.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonUpgrade.TextLeftOffset = 0;
			this.buttonUpgrade.TextTopOffset = 0;
			this.buttonUpgrade.Click += new System.EventHandler(this.buttonUpgrade_Click);
			// 
			// labelHD
			// 
			resources.ApplyResources(this.labelHD, "labelHD");
			this.labelHD.BackColor = System.Drawing.Color.Transparent;
			this.labelHD.ForeColor = System.Drawing.SystemColors.ControlText;
			this.labelHD.Name = "labelHD";
			// 
			// labelCln
			// 
			resources.ApplyResources(this.labelCln, "labelCln");
			this.labelCln.BackColor = System.Drawing.Color.Transparent;
			this.labelCln.ForeColor = System.Drawing.SystemColors.ControlText;
			this.labelCln.Name = "labelCln";
			// 
			// labelVnt
			// 
			resources.ApplyResources(this.labelVnt, "labelVnt");
			this.labelVnt.BackColor = System.Drawing.Color.Transparent;
			this.labelVnt.ForeColor = System.Drawing.SystemColors.ControlText;
			this.labelVnt.Name = "labelVnt";
			// 
			// labelSR
			// 
			resources.ApplyResources(this.labelSR, "labelSR");
			this.labelSR.BackColor = System.Drawing.Color.Transparent;
			this.labelSR.ForeColor = System.Drawing.SystemColors.ControlText;
			this.labelSR.Name = "labelSR";
			// 
			// labelBS
			// 
			resources.ApplyResources(this.labelBS, "labelBS");
			this.labelBS.BackColor = System.Drawing.Color.Transparent;
			this.labelBS.ForeColor = System.Drawing.SystemColors.ControlText;
			this.labelBS.Name = "labelBS";
			// 
			// labelAdv
			// 
			resources.ApplyResources(this.labelAdv, "labelAdv");
			this.labelAdv.BackColor = System.Drawing.Color.Transparent;
			this.labelAdv.ForeColor = System.Drawing.SystemColors.ControlText;
			this.labelAdv.Name = "labelAdv";
			// 
			// labelWM
			// 
			resources.ApplyResources(this.labelWM, "labelWM");
			this.labelWM.BackColor = System.Drawing.Color.Transparent;
			this.labelWM.ForeColor = System.Drawing.SystemColors.ControlText;
			this.labelWM.Name = "labelWM";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label1.Name = "label1";
			// 
			// toolTip1
			// 
			this.toolTip1.IsBalloon = true;
			this.toolTip1.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Error;
			// 
			// UpgradeForm
			// 
			resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
			this.BackgroundImage = global::DrareLio.Properties.Resources.scan_disk_background;
			this.Controls.Add(this.panelBack);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UpgradeForm";
			this.ShowInTaskbar = false;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UpgradeForm_FormClosing);
			this.panelBack.ResumeLayout(false);
			this.panelBack.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxBS)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxAdv)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxSR)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxVnt)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxCln)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxMP4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxWM)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxHD)).EndInit();
			this.ResumeLayout(false);

        }
    }
}
