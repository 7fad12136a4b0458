/*
 * Shows a Facebook upload form, either as a dialog or docked inside a share workspace, and
 * collects a title, description, output height and optional upscale choice. The host sets
 * InputFrameSize, which refreshes the height list and whether upscaling is offered, and reads
 * SelectedFrameSize, Clean2xSuperRes, Title and Description when ButtonUploadClicked fires.
 * Cancel, upload and link clicks are passed on through public events rather than acted on here.
 * setUploadNotifications locks the inputs while an upload runs and removeUploadNotifications
 * unlocks them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using DrareLio;
using DrareLio.Controls;
using DrareLio.Share;
using DrareLio.Tools;

using UploadServices;

using DrareLio.UsageTracking;

namespace DrareLio.Share
{
	public class ShareFacebookPopup : DrareLio.Share.ISharePopup
	{
		/// <summary>
		/// Raised only when a handler is attached; each raise passes this form as the sender and
		/// the original event args.
		/// </summary>
		public event EventHandler ButtonCancelClicked;
		public event EventHandler ButtonUploadClicked;
		public event EventHandler LinkChangeUserClicked;
		public event EventHandler LinkUsernameClicked;

		public string filename;
		public bool KeepOriginal;

		public string Title { get { return this.textBoxTitle.Text; } set { this.textBoxTitle.Text = value; } }
		public String Description { get { return this.textBoxDescription.Text; } set { this.textBoxDescription.Text = value; } }
		private Size _inputFrameSize = new Size();
		private List<Size> outputSizes = new List<Size>();
		/// <summary>
		/// Setting this puts only the height in the label, rebuilds the output list and re-checks
		/// whether upscaling may be offered.
		/// </summary>
		public override Size InputFrameSize
		{
			get
			{
				return _inputFrameSize;
			}
			set
			{
				_inputFrameSize = value;
				labelInputResolution.Text = value.Height + "";
				FillCombo(value);
				checkBoxUpscaleToSR.Enabled = AllowUpscale();
			}
		}

		/// <summary>
		/// Keeps the input aspect ratio and rounds the width up to a multiple of 8. For example,
		/// 1280x720 at height 480 gives 853.33, truncated to 853, then (853+7) &amp; -8 = 856.
		/// </summary>
		Size getOutputSize(Size inputSize, int outputHeight)
		{
			double aspectRatio = inputSize.Width / (double)inputSize.Height;

			Size outputSize = new Size((int)(outputHeight * aspectRatio), outputHeight);
			outputSize.Width = ((outputSize.Width + 7) & (-8));

			return outputSize;
		}

		/// <summary>
		/// Entries have width 0 and are in the same order as the combo's three resource items, so a
		/// combo index is also a list index. Setting SelectedIndex may raise SelectedIndexChanged.
		/// </summary>
		private void FillCombo(Size size)
		{
			outputSizes.Clear();
			outputSizes.Add(new Size(0, 240));
			outputSizes.Add(new Size(0, 480));
			outputSizes.Add(new Size(0, 720));
			this.comboBoxQuality.SelectedIndex = (int)0;
		}

		public override Size SelectedFrameSize
		{
			get
			{
				// An index of -1 or one past the list throws, and the catch falls back to the
				// first entry (height 240).
				try { return outputSizes[comboBoxQuality.SelectedIndex]; } catch (Exception) { return outputSizes[0]; }
			}
		}

		public ShareFacebookPopup()
		{
			InitializeComponent();
			DrareLio.Tools.FontPatcher.SetSystemFont(this);
			// These replace the designer's scroll range: the maximum becomes the panel height and
			// a page becomes the form height.
			this.vScrollBar1.Minimum = 0;
			this.vScrollBar1.Maximum = this.panel1.Height;
			this.vScrollBar1.LargeChange = this.Height;
			this.vScrollBar1.SmallChange = 5;
			this.vScrollBar1.Value = 0;
			string s = DrareLio.Localization.useString("strLocEnhancedByVReveal");
			// Only when IsTrialVersion returns true is the description prefilled with the
			// localized string; otherwise it starts empty.
			if (DraneNia.Protection.DrmUtil.Protection.IsTrialVersion())
			{
				this.Description = s;
			}
			else
			{
				this.Description = "";
			}
			this.FillCombo(Size.Empty);
			this.setFocusToTextBoxes();

			if (!DraneNia.Protection.DrmUtil.Protection.IsTrialVersion())
			{
				this.panelUpscale.BackgroundImage = null;
			}

			this.comboBoxQuality.DrawItem += new EventHandler(ComboBox_DrawItem);

			if (TalvaTia.CarmelTools.dpiIsChanged)
			{
				panelUpscale.BackgroundImage = TalvaTia.CarmelTools.FixDPI(panelUpscale.BackgroundImage);
			}
		}

		public override string[] GetPremiumIdentificatorStrings()
		{
			return new string[] { "(HD)" };
		}

		/// <summary>
		/// Puts the fields back to their starting state. The description gets the same
		/// trial-dependent prefill as in the constructor.
		/// </summary>
		public override void ResetForm()
		{
			this.Title = "";
			this.Description = "";
			this.comboBoxQuality.SelectedIndex = (int)0;

			string s = DrareLio.Localization.useString("strLocEnhancedByVReveal");
			if (DraneNia.Protection.DrmUtil.Protection.IsTrialVersion())
			{
				this.Description = s;
			}
			else
			{
				this.Description = "";
			}
			checkBoxUpscaleToSR.Checked = false;

			this.textBoxTitle.Focus();
			// Setting ActiveControl as well as calling Focus keeps the title box focused even when
			// Focus is called before the form is shown.
			this.ActiveControl = this.textBoxTitle;
		}

		private bool validateFields()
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
			{
				this.buttonUpload.Enabled = true;
			}
			else
			{
				this.buttonUpload.Enabled = false;
			}
		}

		public void disableUploadButton()
		{
			this.buttonUpload.Enabled = false;
		}

		/// <summary>
		/// Must be paired with removeUploadNotifications; disabling the checkbox here also makes
		/// Clean2xSuperRes read false while the inputs are locked.
		/// </summary>
		public void setUploadNotifications()
		{
			this.buttonUpload.Enabled = false;
			this.textBoxTitle.Enabled = false;
			this.textBoxDescription.Enabled = false;
			this.comboBoxQuality.Enabled = false;
			this.linkLabelChangeUser.Enabled = false;

			this.checkBoxUpscaleToSR.Enabled = false;
		}

		public void removeUploadNotifications()
		{
			this.buttonUpload.Enabled = true;
			this.textBoxTitle.Enabled = true;
			this.textBoxDescription.Enabled = true;
			this.comboBoxQuality.Enabled = true;
			this.linkLabelChangeUser.Enabled = true;

			// The checkbox comes back only as far as AllowUpscale permits, not simply enabled.
			this.checkBoxUpscaleToSR.Enabled = AllowUpscale();
		}

		/// <summary>
		/// Turns the form into a borderless, non-top-level child that fills its host and is shown
		/// straight away.
		/// </summary>
		internal void SetEmbedded(ShareWorkspace shareWorkspace)
		{
			this.FormBorderStyle = FormBorderStyle.None;
			this.Owner = shareWorkspace;
			this.TopLevel = false;
			this.Dock = DockStyle.Fill;
			this.Visible = true;
		}

		private void linkUsername_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (null != this.LinkUsernameClicked)
			{
				this.LinkUsernameClicked(this, e);
			}
		}

		private void linkLabelChangeUser_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (null != this.LinkChangeUserClicked)
			{
				this.LinkChangeUserClicked(this, e);
			}
		}

		/// <summary>
		/// The form is reset before closing. A modal dialog closes with Cancel, and an embedded one
		/// notifies its host instead.
		/// </summary>
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			this.ResetForm();
			if (this.Modal)
			{
				this.DialogResult = DialogResult.Cancel;
			}
			else
			{
				if (null != this.ButtonCancelClicked)
				{
					this.ButtonCancelClicked(this, e);
				}
			}
		}

		/// <summary>
		/// Reads true only when the box is both enabled and checked, so a checked box that has been
		/// disabled counts as off.
		/// </summary>
		public bool Clean2xSuperRes { get { return this.checkBoxUpscaleToSR.Enabled && this.checkBoxUpscaleToSR.Checked; } private set { } }

		private void buttonUpload_Click(object sender, EventArgs e)
		{
			// The output location is tracked on every click, before the fields are checked.
			DrareLio.UsageTracking.BBPing.TrackOutputLocation(DrareLio.UsageTracking.BBPing.OutputLocation.fb);
			if (this.validateFields())
			{
				if (null != this.ButtonUploadClicked)
				{
					this.ButtonUploadClicked(this, e);
				}
			}
			else
			{
				string localizedCompletemessage = DrareLio.Localization.useString("strLocUploadCompleteFields");
				MessageBox.Show(localizedCompletemessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		internal void RemoveLinks()
		{
			linkLabelChangeUser.Visible = false;
			linkUsername.Text = "www.facebook.com";
			labelDelimiter.Visible = false;
		}

		public void setFocusToTextBoxes()
		{
			this.textBoxTitle.Focus();
			this.ActiveControl = this.textBoxTitle;
		}

		private void textBoxTitle_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Handling Enter stops the key being typed into the box. The upload event is raised
			// only while the upload button is enabled, without the tracking call a button click
			// makes.
			if (e.KeyChar == (char)Keys.Enter)
			{
				e.Handled = true;
				if (this.buttonUpload.Enabled)
				{
					if (null != this.ButtonUploadClicked)
					{
						ButtonUploadClicked(this, e);
					}
				}
			}
		}

		private void textBoxDescription_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == (char)Keys.Enter)
			{
				// In the multiline description this means Enter submits instead of starting a new
				// line.
				e.Handled = true;
				if (this.buttonUpload.Enabled)
				{
					if (null != this.ButtonUploadClicked)
					{
						ButtonUploadClicked(this, e);
					}
				}
			}
		}

		private void comboBoxQuality_SelectedIndexChanged(object sender, EventArgs e)
		{
			checkBoxUpscaleToSR.Enabled = AllowUpscale();
		}

		private void ShareFacebookPopup_Resize(object sender, EventArgs e)
		{
			this.panel1.SetScrollBarValues();
		}

		private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// The info form is a shared instance, so it is only shown again when it is not already
			// visible.
			if (!SuperResInfoForm.GetInstance().Visible)
			{
				SuperResInfoForm.GetInstance().TopMost = true;
				SuperResInfoForm.GetInstance().Show();
			}
		}

		/// <summary>
		/// This overwrites the label's template, so a second call finds no {MB} or {MIN}
		/// placeholders and leaves the text unchanged.
		/// </summary>
		public void SetLimits(int inMB, int inMin)
		{
			string s = label9.Text;
			s = s.Replace("{MB}", inMB.ToString());
			s = s.Replace("{MIN}", inMin.ToString());
			label9.Text = s;
		}

		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls from resources. The combo starts with no selection until FillCombo
		/// sets index 0, and the constructor overrides the scroll values set here.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShareFacebookPopup));
			this.vScrollBar1 = new TalvaTia.CarmelVScrollBar();
			this.panel1 = new TalvaTia.CarmelScrollablePanel();
			this.labelInputResolution = new DrareLio.Controls.LabelIgnoreMouse();
			this.labelIgnoreMouse1 = new DrareLio.Controls.LabelIgnoreMouse();
			this.panelUpscale = new System.Windows.Forms.Panel();
			this.panelQmark = new System.Windows.Forms.Panel();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.checkBoxUpscaleToSR = new System.Windows.Forms.CheckBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.linkUsername = new System.Windows.Forms.LinkLabel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label10 = new System.Windows.Forms.Label();
			this.textBoxDescription = new TalvaTia.CarmelRenderedTextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.comboBoxQuality = new TalvaTia.CarmelComboBox();
			this.textBoxTitle = new TalvaTia.CarmelRenderedTextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.linkLabelChangeUser = new System.Windows.Forms.LinkLabel();
			this.labelDelimiter = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.buttonCancel = new TalvaTia.CarmelRenderedButton();
			this.buttonUpload = new TalvaTia.CarmelRenderedButton();
			this.labelCarmelDesc = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.panelUpscale.SuspendLayout();
			this.panelQmark.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// vScrollBar1
			// 
			resources.ApplyResources(this.vScrollBar1, "vScrollBar1");
			this.vScrollBar1.Image_ScrollBack = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollBack")));
			this.vScrollBar1.Image_ScrollBottom = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollBottom")));
			this.vScrollBar1.Image_ScrollBottom_Down = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollBottom_Down")));
			this.vScrollBar1.Image_ScrollBottom_Over = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollBottom_Over")));
			this.vScrollBar1.Image_ScrollerBack = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollerBack")));
			this.vScrollBar1.Image_ScrollerBack_Down = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollerBack_Down")));
			this.vScrollBar1.Image_ScrollerBack_Over = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollerBack_Over")));
			this.vScrollBar1.Image_ScrollerBottom = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollerBottom")));
			this.vScrollBar1.Image_ScrollerBottom_Down = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollerBottom_Down")));
			this.vScrollBar1.Image_ScrollerBottom_Over = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollerBottom_Over")));
			this.vScrollBar1.Image_ScrollerMid = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollerMid")));
			this.vScrollBar1.Image_ScrollerMid_Down = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollerMid_Down")));
			this.vScrollBar1.Image_ScrollerMid_Over = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollerMid_Over")));
			this.vScrollBar1.Image_ScrollerTop = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollerTop")));
			this.vScrollBar1.Image_ScrollerTop_Down = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollerTop_Down")));
			this.vScrollBar1.Image_ScrollerTop_Over = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollerTop_Over")));
			this.vScrollBar1.Image_ScrollTop = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollTop")));
			this.vScrollBar1.Image_ScrollTop_Down = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollTop_Down")));
			this.vScrollBar1.Image_ScrollTop_Over = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollTop_Over")));
			this.vScrollBar1.LargeChange = 578;
			this.vScrollBar1.Maximum = 973;
			this.vScrollBar1.Minimum = 0;
			this.vScrollBar1.Name = "vScrollBar1";
			this.vScrollBar1.PanelScroller = this.panel1;
			this.vScrollBar1.ScrollingIdle = 250;
			this.vScrollBar1.SmallChange = 5;
			this.vScrollBar1.Value = 0;
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.panel1.BackgroundImageClient = null;
			this.panel1.BackgroundImageTop = global::DrareLio.Properties.Resources.expanded_view_gradient;
			this.panel1.BackImageStyle = TalvaTia.CarmelPanel.ImageStyle.Stretch;
			this.panel1.Controls.Add(this.labelInputResolution);
			this.panel1.Controls.Add(this.labelIgnoreMouse1);
			this.panel1.Controls.Add(this.panelUpscale);
			this.panel1.Controls.Add(this.linkUsername);
			this.panel1.Controls.Add(this.pictureBox1);
			this.panel1.Controls.Add(this.label10);
			this.panel1.Controls.Add(this.textBoxDescription);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.comboBoxQuality);
			this.panel1.Controls.Add(this.textBoxTitle);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.label12);
			this.panel1.Controls.Add(this.linkLabelChangeUser);
			this.panel1.Controls.Add(this.labelDelimiter);
			this.panel1.Controls.Add(this.label9);
			this.panel1.Controls.Add(this.buttonCancel);
			this.panel1.Controls.Add(this.buttonUpload);
			this.panel1.Controls.Add(this.labelCarmelDesc);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			this.panel1.ReceiveMouseEvents = true;
			this.panel1.VerticallyScrolledPosition = 0;
			this.panel1.VScrollBar = this.vScrollBar1;
			this.panel1.VScrollMode = TalvaTia.CarmelPanelVScrollMode.Normal;
			// 
			// labelInputResolution
			// 
			resources.ApplyResources(this.labelInputResolution, "labelInputResolution");
			this.labelInputResolution.Name = "labelInputResolution";
			this.labelInputResolution.ReceiveMouseEvents = true;
			// 
			// labelIgnoreMouse1
			// 
			resources.ApplyResources(this.labelIgnoreMouse1, "labelIgnoreMouse1");
			this.labelIgnoreMouse1.Name = "labelIgnoreMouse1";
			this.labelIgnoreMouse1.ReceiveMouseEvents = true;
			// 
			// panelUpscale
			// 
			this.panelUpscale.BackgroundImage = global::DrareLio.Properties.Resources.premium_save2;
			resources.ApplyResources(this.panelUpscale, "panelUpscale");
			this.panelUpscale.Controls.Add(this.panelQmark);
			this.panelUpscale.Controls.Add(this.checkBoxUpscaleToSR);
			this.panelUpscale.Controls.Add(this.panel2);
			this.panelUpscale.Name = "panelUpscale";
			// 
			// panelQmark
			// 
			this.panelQmark.Controls.Add(this.linkLabel1);
			resources.ApplyResources(this.panelQmark, "panelQmark");
			this.panelQmark.Name = "panelQmark";
			// 
			// linkLabel1
			// 
			resources.ApplyResources(this.linkLabel1, "linkLabel1");
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.TabStop = true;
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			// 
			// checkBoxUpscaleToSR
			// 
			resources.ApplyResources(this.checkBoxUpscaleToSR, "checkBoxUpscaleToSR");
			this.checkBoxUpscaleToSR.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxUpscaleToSR.Name = "checkBoxUpscaleToSR";
			this.checkBoxUpscaleToSR.UseVisualStyleBackColor = false;
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			// 
			// linkUsername
			// 
			resources.ApplyResources(this.linkUsername, "linkUsername");
			this.linkUsername.BackColor = System.Drawing.Color.Transparent;
			this.linkUsername.Name = "linkUsername";
			this.linkUsername.TabStop = true;
			this.linkUsername.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkUsername_LinkClicked);
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.Image = global::DrareLio.Properties.Resources.share_facebook_logo;
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			// 
			// textBoxDescription
			// 
			this.textBoxDescription.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(207)))), ((int)(((byte)(207)))));
			resources.ApplyResources(this.textBoxDescription, "textBoxDescription");
			this.textBoxDescription.CutLeftEdge = false;
			this.textBoxDescription.CutRightEdge = false;
			this.textBoxDescription.MaxLength = 32767;
			this.textBoxDescription.Multiline = true;
			this.textBoxDescription.MultilineHeight = 46;
			this.textBoxDescription.Name = "textBoxDescription";
			this.textBoxDescription.PasswordChar = '\0';
			this.textBoxDescription.ReadOnly = false;
			this.textBoxDescription.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.textBoxDescription.UseSystemPasswordChar = false;
			this.textBoxDescription.TextChanged += new System.EventHandler(this.textBoxDescription_TextChanged);
			this.textBoxDescription.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxDescription_KeyPress);
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// comboBoxQuality
			// 
			this.comboBoxQuality.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(207)))), ((int)(((byte)(207)))));
			this.comboBoxQuality.ButtonImage = global::DrareLio.Properties.Resources.sort_btn_up;
			this.comboBoxQuality.ButtonImageDown = global::DrareLio.Properties.Resources.sort_btn_down;
			this.comboBoxQuality.ButtonImageOver = global::DrareLio.Properties.Resources.sort_btn_over;
			this.comboBoxQuality.ButtonWidth = 28;
			this.comboBoxQuality.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboBoxQuality.DropDownHeight = 106;
			this.comboBoxQuality.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxQuality.DropDownWidth = 190;
			this.comboBoxQuality.DroppedDown = false;
			resources.ApplyResources(this.comboBoxQuality, "comboBoxQuality");
			this.comboBoxQuality.ForeColor = System.Drawing.SystemColors.ControlText;
			this.comboBoxQuality.FormattingEnabled = true;
			this.comboBoxQuality.Items.AddRange(new object[] {
			resources.GetString("comboBoxQuality.Items"),
			resources.GetString("comboBoxQuality.Items1"),
			resources.GetString("comboBoxQuality.Items2")});
			this.comboBoxQuality.Name = "comboBoxQuality";
			this.comboBoxQuality.SelectedIndex = -1;
			this.comboBoxQuality.SelectedIndexChanged += new System.EventHandler(this.comboBoxQuality_SelectedIndexChanged);
			// 
			// textBoxTitle
			// 
			this.textBoxTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(207)))), ((int)(((byte)(207)))));
			resources.ApplyResources(this.textBoxTitle, "textBoxTitle");
			this.textBoxTitle.CutLeftEdge = false;
			this.textBoxTitle.CutRightEdge = false;
			this.textBoxTitle.MaxLength = 32767;
			this.textBoxTitle.Multiline = false;
			this.textBoxTitle.MultilineHeight = 21;
			this.textBoxTitle.Name = "textBoxTitle";
			this.textBoxTitle.PasswordChar = '\0';
			this.textBoxTitle.ReadOnly = false;
			this.textBoxTitle.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.textBoxTitle.UseSystemPasswordChar = false;
			this.textBoxTitle.TextChanged += new System.EventHandler(this.textBoxTitle_TextChanged);
			this.textBoxTitle.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxTitle_KeyPress);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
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
			// linkLabelChangeUser
			// 
			resources.ApplyResources(this.linkLabelChangeUser, "linkLabelChangeUser");
			this.linkLabelChangeUser.BackColor = System.Drawing.Color.Transparent;
			this.linkLabelChangeUser.Name = "linkLabelChangeUser";
			this.linkLabelChangeUser.TabStop = true;
			this.linkLabelChangeUser.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelChangeUser_LinkClicked);
			// 
			// labelDelimiter
			// 
			resources.ApplyResources(this.labelDelimiter, "labelDelimiter");
			this.labelDelimiter.BackColor = System.Drawing.Color.Transparent;
			this.labelDelimiter.Name = "labelDelimiter";
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// buttonCancel
			// 
			this.buttonCancel.ButtonSkinHeight = -1;
			this.buttonCancel.ButtonSkinWidth = 70;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonCancel.DisabledIconOpacity = ((byte)(255));
			this.buttonCancel.DisabledOpacity = ((byte)(255));
			this.buttonCancel.DoDPIResize = true;
			this.buttonCancel.DrawBorder = false;
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
			this.buttonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonCancel.ImageDisabled = null;
			this.buttonCancel.ImageDown = null;
			this.buttonCancel.ImageIcon = null;
			this.buttonCancel.ImageIconDisabled = null;
			this.buttonCancel.ImageIconDown = null;
			this.buttonCancel.ImageIconDownOver = null;
			this.buttonCancel.ImageIconOver = null;
			this.buttonCancel.ImageIconPosition = new System.Drawing.Point(0, 0);
			this.buttonCancel.ImageOver = null;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.NeighborButton = null;
			this.buttonCancel.PreRendered = false;
			this.buttonCancel.RenderButtonOnTextChange = true;
			this.buttonCancel.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Normal;
			this.buttonCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonCancel.TextLeftOffset = 0;
			this.buttonCancel.TextTopOffset = 0;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonUpload
			// 
			this.buttonUpload.ButtonSkinHeight = -1;
			this.buttonUpload.ButtonSkinWidth = 110;
			this.buttonUpload.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonUpload.DisabledIconOpacity = ((byte)(255));
			this.buttonUpload.DisabledOpacity = ((byte)(255));
			this.buttonUpload.DoDPIResize = true;
			this.buttonUpload.DrawBorder = false;
			resources.ApplyResources(this.buttonUpload, "buttonUpload");
			this.buttonUpload.Image = ((System.Drawing.Image)(resources.GetObject("buttonUpload.Image")));
			this.buttonUpload.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonUpload.ImageDisabled = null;
			this.buttonUpload.ImageDown = null;
			this.buttonUpload.ImageIcon = global::DrareLio.Properties.Resources.btn_small_save_left_up;
			this.buttonUpload.ImageIconDisabled = global::DrareLio.Properties.Resources.btn_small_save_left_disabled;
			this.buttonUpload.ImageIconDown = global::DrareLio.Properties.Resources.btn_small_save_left_down;
			this.buttonUpload.ImageIconDownOver = global::DrareLio.Properties.Resources.btn_small_save_left_down;
			this.buttonUpload.ImageIconOver = global::DrareLio.Properties.Resources.btn_small_save_left_over;
			this.buttonUpload.ImageIconPosition = new System.Drawing.Point(-10, 0);
			this.buttonUpload.ImageOver = null;
			this.buttonUpload.Name = "buttonUpload";
			this.buttonUpload.NeighborButton = null;
			this.buttonUpload.PreRendered = false;
			this.buttonUpload.RenderButtonOnTextChange = true;
			this.buttonUpload.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Normal;
			this.buttonUpload.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonUpload.TextLeftOffset = 8;
			this.buttonUpload.TextTopOffset = 0;
			this.buttonUpload.Click += new System.EventHandler(this.buttonUpload_Click);
			// 
			// labelCarmelDesc
			// 
			this.labelCarmelDesc.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.labelCarmelDesc, "labelCarmelDesc");
			this.labelCarmelDesc.Name = "labelCarmelDesc";
			this.labelCarmelDesc.UseCompatibleTextRendering = true;
			// 
			// ShareFacebookPopup
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.Controls.Add(this.vScrollBar1);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ShareFacebookPopup";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Resize += new System.EventHandler(this.ShareFacebookPopup_Resize);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panelUpscale.ResumeLayout(false);
			this.panelUpscale.PerformLayout();
			this.panelQmark.ResumeLayout(false);
			this.panelQmark.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
		}

		private TalvaTia.CarmelScrollablePanel panel1;
		private System.Windows.Forms.LinkLabel linkUsername;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label10;
		private TalvaTia.CarmelRenderedTextBox textBoxDescription;
		private System.Windows.Forms.Label label4;
		private TalvaTia.CarmelComboBox comboBoxQuality;
		private TalvaTia.CarmelRenderedTextBox textBoxTitle;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.LinkLabel linkLabelChangeUser;
		private System.Windows.Forms.Label labelDelimiter;
		private System.Windows.Forms.Label label9;
		private TalvaTia.CarmelRenderedButton buttonCancel;
		private TalvaTia.CarmelRenderedButton buttonUpload;
		private System.Windows.Forms.Label labelCarmelDesc;
		private System.Windows.Forms.Panel panelUpscale;
		private System.Windows.Forms.CheckBox checkBoxUpscaleToSR;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panelQmark;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private DrareLio.Controls.LabelIgnoreMouse labelInputResolution;
		private DrareLio.Controls.LabelIgnoreMouse labelIgnoreMouse1;
		private TalvaTia.CarmelVScrollBar vScrollBar1;
	}
}
