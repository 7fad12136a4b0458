/*
 * Dialog for buying an upgrade or activating a license key online. On construction the designer
 * layout is built, and a paid copy without the panorama feature is turned into a panorama add-on
 * offer. Submitting a key first checks its shape (four dash-separated groups of six characters)
 * and sorts it by prefix to stop kinds that can't be used here. It then sends the key, machine
 * fingerprint and UI language, encrypted, to an activation server. A reply of ten six-character
 * groups is installed with the key; success sets DialogResult to OK, and closing with OK restarts
 * the application through the main form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using DraneNia.Skin;
using Panel = System.Windows.Forms.Panel;
using DraneNia.Tools;
using DraneNia.Core;
using DraneNia.Protection;
using static DraneNia.Protection.DrmUtil;
using VReveal.Tools;
using VReveal.Upgrade;

namespace VReveal
{
    public class UpgradeForm : Form
    {
        /// <summary>
        /// Key categories taken from the leading characters of the entered text by GetKeyType; only
        /// vrv2, vr3pan and vr3upg lead to checks in ValidateKeyForDrmIssues, and the rest pass
        /// through.
        /// </summary>
        private enum KeyTypes
        {
            vrv2,
            vrv3premium,
            vrv3pwp,
            vr3pan,
            vr3upg,
            invalid
        };

        private IContainer components;
        private Panel panelBack;
        private DraneNia.Skin.Label labelTopText;
        private DraneNia.Skin.Button buttonUpgrade;
        private DraneNia.Skin.Label label3;
        /// <summary>
        /// MaxLength here is 27, exactly four six-character groups plus three dashes;
        /// buttonSubmit_Click compares the text length against it, and textBoxKey_TextChanged
        /// treats a full box as a paste.
        /// </summary>
        private TextBoxEx textBoxLicenseKey;
        private DraneNia.Skin.Button buttonSubmit;
        private LinkLabel linkLabelTrouble;
        private ToolTip toolTip1;
        private DraneNia.Skin.Label labelHD;
        private DraneNia.Skin.Label labelCln;
        private DraneNia.Skin.Label labelVnt;
        private DraneNia.Skin.Label labelAdv;
        private DraneNia.Skin.Label labelWM;
        private DraneNia.Skin.Label labelMP4;
        private DraneNia.Skin.vRevealTheme.Theme theme;
        private Panel panelHeader;
        private DraneNia.Skin.PictureBox pictureBox6;
        private Separator separator1;
        private DraneNia.Skin.Button buttonCancel;
        private DraneNia.Skin.Label labelPanoramaFull;

        // 32 characters each: the cipher takes a 256-bit key and block.
        private static string key = "ENCRYPTION_KEY_PLACEHOLDER______";
        /// <summary>
        /// Used only when buttonSubmit_Click encrypts the activation request with
        /// SecurityTools.EncryptPassword.
        /// </summary>
        private static string  iv = "ENCRYPTION_IV_PLACEHOLDER_______";

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The tooltip and theme were created with the components container, so disposing it
            // releases them.
            if (disposing && (components != null)) {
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
            this.labelTopText = new DraneNia.Skin.Label();
            this.labelMP4 = new DraneNia.Skin.Label();
            this.linkLabelTrouble = new System.Windows.Forms.LinkLabel();
            this.buttonCancel = new DraneNia.Skin.Button();
            this.buttonSubmit = new DraneNia.Skin.Button();
            this.theme = new DraneNia.Skin.vRevealTheme.Theme(this.components);
            this.textBoxLicenseKey = new DraneNia.Skin.TextBoxEx();
            this.label3 = new DraneNia.Skin.Label();
            this.buttonUpgrade = new DraneNia.Skin.Button();
            this.labelHD = new DraneNia.Skin.Label();
            this.labelCln = new DraneNia.Skin.Label();
            this.labelVnt = new DraneNia.Skin.Label();
            this.labelAdv = new DraneNia.Skin.Label();
            this.labelPanoramaFull = new DraneNia.Skin.Label();
            this.labelWM = new DraneNia.Skin.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelHeader = new System.Windows.Forms.Panel();
            this.pictureBox6 = new DraneNia.Skin.PictureBox();
            this.separator1 = new DraneNia.Skin.Separator();
            this.panelBack.SuspendLayout();
            this.panelHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.AccessibleDescription = null;
            this.panelBack.AccessibleName = null;
            resources.ApplyResources(this.panelBack, "panelBack");
            this.panelBack.BackColor = System.Drawing.Color.Transparent;
            this.panelBack.BackgroundImage = null;
            this.panelBack.Controls.Add(this.labelTopText);
            this.panelBack.Controls.Add(this.labelMP4);
            this.panelBack.Controls.Add(this.linkLabelTrouble);
            this.panelBack.Controls.Add(this.buttonCancel);
            this.panelBack.Controls.Add(this.buttonSubmit);
            this.panelBack.Controls.Add(this.textBoxLicenseKey);
            this.panelBack.Controls.Add(this.label3);
            this.panelBack.Controls.Add(this.buttonUpgrade);
            this.panelBack.Controls.Add(this.labelHD);
            this.panelBack.Controls.Add(this.labelCln);
            this.panelBack.Controls.Add(this.labelVnt);
            this.panelBack.Controls.Add(this.labelAdv);
            this.panelBack.Controls.Add(this.labelPanoramaFull);
            this.panelBack.Controls.Add(this.labelWM);
            this.panelBack.ForeColor = System.Drawing.Color.White;
            this.panelBack.Name = "panelBack";
            this.toolTip1.SetToolTip(this.panelBack, resources.GetString("panelBack.ToolTip"));
            // 
            // labelTopText
            // 
            this.labelTopText.AccessibleDescription = null;
            this.labelTopText.AccessibleName = null;
            resources.ApplyResources(this.labelTopText, "labelTopText");
            this.labelTopText.BackgroundImage = null;
            this.labelTopText.BulletChar = "";
            this.labelTopText.BulletFont = null;
            this.labelTopText.CornerSize = new System.Drawing.Size(0, 0);
            this.labelTopText.CustomCornerSize = false;
            this.labelTopText.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.labelTopText.ImageSet = "button";
            this.labelTopText.Name = "labelTopText";
            this.labelTopText.ReceiveMouseEvents = true;
            this.labelTopText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelTopText.Theme = null;
            this.toolTip1.SetToolTip(this.labelTopText, resources.GetString("labelTopText.ToolTip"));
            // 
            // labelMP4
            // 
            this.labelMP4.AccessibleDescription = null;
            this.labelMP4.AccessibleName = null;
            resources.ApplyResources(this.labelMP4, "labelMP4");
            this.labelMP4.BackgroundImage = null;
            this.labelMP4.BulletChar = "•";
            this.labelMP4.BulletFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMP4.CornerSize = new System.Drawing.Size(0, 0);
            this.labelMP4.CustomCornerSize = false;
            this.labelMP4.ForeColor = System.Drawing.Color.White;
            this.labelMP4.ImageSet = "button";
            this.labelMP4.Name = "labelMP4";
            this.labelMP4.ReceiveMouseEvents = true;
            this.labelMP4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelMP4.Theme = null;
            this.toolTip1.SetToolTip(this.labelMP4, resources.GetString("labelMP4.ToolTip"));
            // 
            // linkLabelTrouble
            // 
            this.linkLabelTrouble.AccessibleDescription = null;
            this.linkLabelTrouble.AccessibleName = null;
            resources.ApplyResources(this.linkLabelTrouble, "linkLabelTrouble");
            this.linkLabelTrouble.Font = null;
            this.linkLabelTrouble.ForeColor = System.Drawing.Color.Transparent;
            this.linkLabelTrouble.LinkColor = System.Drawing.Color.Yellow;
            this.linkLabelTrouble.Name = "linkLabelTrouble";
            this.linkLabelTrouble.TabStop = true;
            this.toolTip1.SetToolTip(this.linkLabelTrouble, resources.GetString("linkLabelTrouble.ToolTip"));
            this.linkLabelTrouble.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelTrouble_LinkClicked);
            // 
            // buttonCancel
            // 
            this.buttonCancel.AccessibleDescription = null;
            this.buttonCancel.AccessibleName = null;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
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
            this.buttonCancel.TabStop = false;
            this.buttonCancel.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.buttonCancel.Theme = null;
            this.toolTip1.SetToolTip(this.buttonCancel, resources.GetString("buttonCancel.ToolTip"));
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonSubmit
            // 
            this.buttonSubmit.AccessibleDescription = null;
            this.buttonSubmit.AccessibleName = null;
            resources.ApplyResources(this.buttonSubmit, "buttonSubmit");
            this.buttonSubmit.BackgroundImage = null;
            this.buttonSubmit.Checked = false;
            this.buttonSubmit.CheckOnClick = false;
            this.buttonSubmit.CornerSize = new System.Drawing.Size(0, 0);
            this.buttonSubmit.CustomCornerSize = false;
            this.buttonSubmit.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonSubmit.Font = null;
            this.buttonSubmit.Image = null;
            this.buttonSubmit.ImageDown = null;
            this.buttonSubmit.ImageOver = null;
            this.buttonSubmit.ImageSet = "button";
            this.buttonSubmit.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonSubmit.Name = "buttonSubmit";
            this.buttonSubmit.OverlayImage = null;
            this.buttonSubmit.RadioButton = false;
            this.buttonSubmit.ReceiveMouseEvents = true;
            this.buttonSubmit.TabStop = false;
            this.buttonSubmit.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonSubmit.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.buttonSubmit.Theme = this.theme;
            this.toolTip1.SetToolTip(this.buttonSubmit, resources.GetString("buttonSubmit.ToolTip"));
            this.buttonSubmit.Click += new System.EventHandler(this.buttonSubmit_Click);
            // 
            // textBoxLicenseKey
            // 
            this.textBoxLicenseKey.AccessibleDescription = null;
            this.textBoxLicenseKey.AccessibleName = null;
            resources.ApplyResources(this.textBoxLicenseKey, "textBoxLicenseKey");
            this.textBoxLicenseKey.BackgroundImage = null;
            this.textBoxLicenseKey.ForeColor = System.Drawing.Color.Black;
            this.textBoxLicenseKey.MaxLength = 27;
            this.textBoxLicenseKey.Multiline = false;
            this.textBoxLicenseKey.Name = "textBoxLicenseKey";
            this.textBoxLicenseKey.PasswordChar = '\0';
            this.textBoxLicenseKey.ReadOnly = false;
            this.textBoxLicenseKey.ReceiveMouseEvents = true;
            this.textBoxLicenseKey.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxLicenseKey.Theme = this.theme;
            this.toolTip1.SetToolTip(this.textBoxLicenseKey, resources.GetString("textBoxLicenseKey.ToolTip"));
            this.textBoxLicenseKey.UseSystemPasswordChar = false;
            this.textBoxLicenseKey.TextChanged += new System.EventHandler(this.textBoxKey_TextChanged);
            this.textBoxLicenseKey.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBoxKey_PreviewKeyDown);
            this.textBoxLicenseKey.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxKey_KeyUp);
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackgroundImage = null;
            this.label3.BulletChar = "";
            this.label3.BulletFont = null;
            this.label3.CornerSize = new System.Drawing.Size(0, 0);
            this.label3.CustomCornerSize = false;
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.ImageSet = "button";
            this.label3.Name = "label3";
            this.label3.ReceiveMouseEvents = true;
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label3.Theme = null;
            this.toolTip1.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            // 
            // buttonUpgrade
            // 
            this.buttonUpgrade.AccessibleDescription = null;
            this.buttonUpgrade.AccessibleName = null;
            resources.ApplyResources(this.buttonUpgrade, "buttonUpgrade");
            this.buttonUpgrade.BackColor = System.Drawing.Color.Transparent;
            this.buttonUpgrade.BackgroundImage = null;
            this.buttonUpgrade.Checked = false;
            this.buttonUpgrade.CheckOnClick = false;
            this.buttonUpgrade.CornerSize = new System.Drawing.Size(19, 19);
            this.buttonUpgrade.CustomCornerSize = true;
            this.buttonUpgrade.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonUpgrade.ForeColor = System.Drawing.Color.White;
            this.buttonUpgrade.Image = null;
            this.buttonUpgrade.ImageDown = null;
            this.buttonUpgrade.ImageOver = null;
            this.buttonUpgrade.ImageSet = "button_spec_big";
            this.buttonUpgrade.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonUpgrade.Name = "buttonUpgrade";
            this.buttonUpgrade.OverlayImage = null;
            this.buttonUpgrade.RadioButton = false;
            this.buttonUpgrade.ReceiveMouseEvents = true;
            this.buttonUpgrade.TabStop = false;
            this.buttonUpgrade.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonUpgrade.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.buttonUpgrade.Theme = this.theme;
            this.toolTip1.SetToolTip(this.buttonUpgrade, resources.GetString("buttonUpgrade.ToolTip"));
            this.buttonUpgrade.Click += new System.EventHandler(this.buttonUpgrade_Click);
            // 
            // labelHD
            // 
            this.labelHD.AccessibleDescription = null;
            this.labelHD.AccessibleName = null;
            resources.ApplyResources(this.labelHD, "labelHD");
            this.labelHD.BackgroundImage = null;
            this.labelHD.BulletChar = "•";
            this.labelHD.BulletFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelHD.CornerSize = new System.Drawing.Size(0, 0);
            this.labelHD.CustomCornerSize = false;
            this.labelHD.ForeColor = System.Drawing.Color.White;
            this.labelHD.ImageSet = "button";
            this.labelHD.Name = "labelHD";
            this.labelHD.ReceiveMouseEvents = true;
            this.labelHD.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelHD.Theme = null;
            this.toolTip1.SetToolTip(this.labelHD, resources.GetString("labelHD.ToolTip"));
            // 
            // labelCln
            // 
            this.labelCln.AccessibleDescription = null;
            this.labelCln.AccessibleName = null;
            resources.ApplyResources(this.labelCln, "labelCln");
            this.labelCln.BackgroundImage = null;
            this.labelCln.BulletChar = "•";
            this.labelCln.BulletFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCln.CornerSize = new System.Drawing.Size(0, 0);
            this.labelCln.CustomCornerSize = false;
            this.labelCln.ForeColor = System.Drawing.Color.White;
            this.labelCln.ImageSet = "button";
            this.labelCln.Name = "labelCln";
            this.labelCln.ReceiveMouseEvents = true;
            this.labelCln.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelCln.Theme = null;
            this.toolTip1.SetToolTip(this.labelCln, resources.GetString("labelCln.ToolTip"));
            // 
            // labelVnt
            // 
            this.labelVnt.AccessibleDescription = null;
            this.labelVnt.AccessibleName = null;
            resources.ApplyResources(this.labelVnt, "labelVnt");
            this.labelVnt.BackgroundImage = null;
            this.labelVnt.BulletChar = "•";
            this.labelVnt.BulletFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelVnt.CornerSize = new System.Drawing.Size(0, 0);
            this.labelVnt.CustomCornerSize = false;
            this.labelVnt.ForeColor = System.Drawing.Color.White;
            this.labelVnt.ImageSet = "button";
            this.labelVnt.Name = "labelVnt";
            this.labelVnt.ReceiveMouseEvents = true;
            this.labelVnt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelVnt.Theme = null;
            this.toolTip1.SetToolTip(this.labelVnt, resources.GetString("labelVnt.ToolTip"));
            // 
            // labelAdv
            // 
            this.labelAdv.AccessibleDescription = null;
            this.labelAdv.AccessibleName = null;
            resources.ApplyResources(this.labelAdv, "labelAdv");
            this.labelAdv.BackgroundImage = null;
            this.labelAdv.BulletChar = "•";
            this.labelAdv.BulletFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAdv.CornerSize = new System.Drawing.Size(0, 0);
            this.labelAdv.CustomCornerSize = false;
            this.labelAdv.ForeColor = System.Drawing.Color.White;
            this.labelAdv.ImageSet = "button";
            this.labelAdv.Name = "labelAdv";
            this.labelAdv.ReceiveMouseEvents = true;
            this.labelAdv.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelAdv.Theme = null;
            this.toolTip1.SetToolTip(this.labelAdv, resources.GetString("labelAdv.ToolTip"));
            // 
            // labelPanoramaFull
            // 
            this.labelPanoramaFull.AccessibleDescription = null;
            this.labelPanoramaFull.AccessibleName = null;
            resources.ApplyResources(this.labelPanoramaFull, "labelPanoramaFull");
            this.labelPanoramaFull.BackgroundImage = null;
            this.labelPanoramaFull.BulletChar = "•";
            this.labelPanoramaFull.BulletFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPanoramaFull.CornerSize = new System.Drawing.Size(0, 0);
            this.labelPanoramaFull.CustomCornerSize = false;
            this.labelPanoramaFull.ForeColor = System.Drawing.Color.White;
            this.labelPanoramaFull.ImageSet = "button";
            this.labelPanoramaFull.Name = "labelPanoramaFull";
            this.labelPanoramaFull.ReceiveMouseEvents = true;
            this.labelPanoramaFull.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelPanoramaFull.Theme = null;
            this.toolTip1.SetToolTip(this.labelPanoramaFull, resources.GetString("labelPanoramaFull.ToolTip"));
            // 
            // labelWM
            // 
            this.labelWM.AccessibleDescription = null;
            this.labelWM.AccessibleName = null;
            resources.ApplyResources(this.labelWM, "labelWM");
            this.labelWM.BackgroundImage = null;
            this.labelWM.BulletChar = "•";
            this.labelWM.BulletFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelWM.CornerSize = new System.Drawing.Size(0, 0);
            this.labelWM.CustomCornerSize = false;
            this.labelWM.ForeColor = System.Drawing.Color.White;
            this.labelWM.ImageSet = "button";
            this.labelWM.Name = "labelWM";
            this.labelWM.ReceiveMouseEvents = true;
            this.labelWM.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelWM.Theme = null;
            this.toolTip1.SetToolTip(this.labelWM, resources.GetString("labelWM.ToolTip"));
            // 
            // toolTip1
            // 
            this.toolTip1.IsBalloon = true;
            this.toolTip1.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Error;
            // 
            // panelHeader
            // 
            this.panelHeader.AccessibleDescription = null;
            this.panelHeader.AccessibleName = null;
            resources.ApplyResources(this.panelHeader, "panelHeader");
            this.panelHeader.BackColor = System.Drawing.Color.Transparent;
            this.panelHeader.BackgroundImage = null;
            this.panelHeader.Controls.Add(this.pictureBox6);
            this.panelHeader.Controls.Add(this.separator1);
            this.panelHeader.Font = null;
            this.panelHeader.Name = "panelHeader";
            this.toolTip1.SetToolTip(this.panelHeader, resources.GetString("panelHeader.ToolTip"));
            // 
            // pictureBox6
            // 
            this.pictureBox6.AccessibleDescription = null;
            this.pictureBox6.AccessibleName = null;
            resources.ApplyResources(this.pictureBox6, "pictureBox6");
            this.pictureBox6.Animate = false;
            this.pictureBox6.BackgroundImage = null;
            this.pictureBox6.CornerSize = new System.Drawing.Size(0, 0);
            this.pictureBox6.CustomCornerSize = false;
            this.pictureBox6.Font = null;
            this.pictureBox6.Image = global::VReveal.Properties.Resources.vReveal02;
            this.pictureBox6.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.pictureBox6.ImageList = null;
            this.pictureBox6.ImageSet = "button";
            this.pictureBox6.ImageSize = new System.Drawing.Size(0, 0);
            this.pictureBox6.Interval = 100;
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.OneShot = false;
            this.pictureBox6.ReceiveMouseEvents = true;
            this.pictureBox6.Theme = null;
            this.toolTip1.SetToolTip(this.pictureBox6, resources.GetString("pictureBox6.ToolTip"));
            // 
            // separator1
            // 
            this.separator1.AccessibleDescription = null;
            this.separator1.AccessibleName = null;
            resources.ApplyResources(this.separator1, "separator1");
            this.separator1.BackgroundImage = null;
            this.separator1.CornerSize = new System.Drawing.Size(0, 0);
            this.separator1.CustomCornerSize = false;
            this.separator1.Font = null;
            this.separator1.ForeColor = System.Drawing.Color.Gray;
            this.separator1.ImageSet = "button";
            this.separator1.Name = "separator1";
            this.separator1.Orientation = DraneNia.Skin.Separator.SeparatorOrientation.Horizontal;
            this.separator1.ReceiveMouseEvents = true;
            this.separator1.Theme = null;
            this.toolTip1.SetToolTip(this.separator1, resources.GetString("separator1.ToolTip"));
            // 
            // UpgradeForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.BackgroundImage = global::VReveal.Properties.Resources.gallery_back_flip;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.panelBack);
            this.Controls.Add(this.panelHeader);
            this.DoubleBuffered = true;
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpgradeForm";
            this.ShowInTaskbar = false;
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UpgradeForm_FormClosing);
            this.panelBack.ResumeLayout(false);
            this.panelBack.PerformLayout();
            this.panelHeader.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        
        public UpgradeForm()
        {
            // InitDrm must come after InitializeComponent, because it overwrites label texts,
            // visibility and the height that the designer code sets.
            InitializeComponent();
            FontPatcher.SetSystemFont(this);

            InitDrm();
        }

        /// <summary>
        /// Store and help addresses, either opened in the browser by buttonUpgrade_Click or handed
        /// to the error box by ValidateKeyForDrmIssues, depending on license state.
        /// </summary>
        public const string BUY_PREMIUM = "http://redirect.videoshop.example/buynow/store/premium";
        public const string BUY_BUNDLE = "http://redirect.videoshop.example/buynow/store/premium-with-panorama";
        public const string BUY_BUNDLE_FROM_PANORAMA = "http://redirect.videoshop.example/buynow/store/premium-with-panorama-2";
        public const string BUY_V2_TO_V3 = "http://redirect.videoshop.example/buynow/store/premium-upgrade";
        public const string BUY_PREMIUM_TO_PANORAMA = "http://redirect.videoshop.example/buynow/store/panorama-add-on";
        public const string FAQ_LINK = "http://redirect.videoshop.example/app/upgrade-2-to-3";
        public const string V2_DOWNLOAD = "http://redirect.videoshop.example/app/download-v2";
        /// <summary>
        /// Only a non-trial copy without the panorama feature is changed. It reuses labelHD and
        /// labelPanoramaFull for the two panorama points, hides the other five bullets and sets the
        /// height to 353. Trial copies and copies with panorama keep the designer layout.
        /// </summary>
        private void InitDrm()
        {
            if(!Protection.IsTrialVersion() && !Protection.CheckFeature(Features.Panorama))
            {  
                string strTitle = Localization.useString("strLocUpgradeToPanorama");
                labelTopText.Text = strTitle;

                string strHd = Localization.useString("strLocSavePanoramasFullResolution");
                string strPano = Localization.useString("strLocStreamlinedPanoramaWorkflow");
                
                labelHD.Text = strHd;
                labelPanoramaFull.Text = strPano;

                this.Height = 353;

                labelCln.Visible = false;
                labelMP4.Visible = false;
                labelWM.Visible = false;
                labelVnt.Visible = false;
                labelAdv.Visible = false;
            }
        }

        /// <summary>
        /// The getter returns the box text normalized by ValidateLicenseKey, or an empty string if
        /// it is not four six-character groups. The setter makes the box read-only around its write
        /// so textBoxKey_TextChanged, which ignores read-only boxes, does not react to the setter's
        /// own assignment.
        /// </summary>
        private string LicenseKey
        {
            get
            {
                return ValidateLicenseKey(textBoxLicenseKey.Text);
            }
            set
            {
                textBoxLicenseKey.ReadOnly = true;
                textBoxLicenseKey.Text = ValidateLicenseKey(value);
                textBoxLicenseKey.ReadOnly = false;
            }
        }

        internal static string ValidateLicenseKey(String key)
        {
            // License keys have four groups, as in ABCDEF-GHIJKL-MNOPQR-STUVWX.
            return ValidateKeyFormat(key, 4);
        }

        internal static string ValidateActivationCode(String key)
        {
            // Activation codes returned by the server have ten six-character groups.
            return ValidateKeyFormat(key, 10);
        }

        /// <summary>
        /// Trims and removes CR, LF and tab, then splits on '-' while dropping empty pieces, so
        /// doubled dashes don't change the count. It returns the cleaned text if there are exactly
        /// items pieces of six characters each, otherwise an empty string. Inner spaces stay and
        /// change a group's length. Example: " ABCDEF--GHIJKL-MNOPQR-STUVWX\n" with items 4 gives
        /// four groups and returns the text without outer whitespace, double dash kept. A null
        /// argument throws at Trim.
        /// </summary>
        internal static string ValidateKeyFormat(String key, int items)
        {
            key = key.Trim();
            key = key.Replace("\r", "");
            key = key.Replace("\n", "");
            key = key.Replace("\t", "");
            String[] items_key = key.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
            bool valid = (items_key.Length == items);
            if (valid)
            {
                foreach (string item in items_key)
                {
                    if (item.Length != 6)
                    {
                        valid = false;
                        break;
                    }
                }
            }
            if (!valid) return "";
            return key;
        }
   
        /// <summary>
        /// Chooses a store page by license state. A paid copy without panorama gets the add-on
        /// page. A trial copy gets the v2-to-v3 page if it has the vReveal2Premium feature, else
        /// the bundle page. A paid copy that already has panorama opens nothing.
        /// </summary>
        private void buttonUpgrade_Click(object sender, EventArgs e)
        {
            Common.VersionInfo progVersion = Common.GetVersion();
            
            if (!Protection.IsTrialVersion() && !Protection.CheckFeature(Features.Panorama))
            {
                //llamar de url para licencia Panorama
                HttpHelper.OpenInBrowser(BUY_PREMIUM_TO_PANORAMA);
            }
            else
            {
                if (Protection.IsTrialVersion())
                {
                    if (Protection.CheckFeature(Features.vReveal2Premium))
                    {
                        HttpHelper.OpenInBrowser(BUY_V2_TO_V3);
                    }
                    else
                    {
                        HttpHelper.OpenInBrowser(BUY_BUNDLE);
                    }
                }
             }
        }

        /// <summary>
        /// Hides any earlier format tooltip and ignores an empty box. It rejects text whose length
        /// isn't 27 or that fails the group check, then lets ValidateKeyForDrmIssues block key
        /// kinds unusable in the current state. Only after these steps is the activation request
        /// sent.
        /// </summary>
        private void buttonSubmit_Click(object sender, EventArgs e)
        {
            toolTip1.Hide(textBoxLicenseKey);

            if (textBoxLicenseKey.Text == "")
            {
                return;
            }

            // Key Format
            bool valid = (textBoxLicenseKey.TextLength == textBoxLicenseKey.MaxLength);
            // Text of the right length can still have misplaced dashes, so the group check done by
            // the LicenseKey getter follows.
            if (valid)
            {
                valid = (this.LicenseKey != "");
            }

            if(!valid)
            {
                ShowBadLicenseFormatMsg();
                return;
            }

            string errorMessage, linkInfo, linkAddress;
            // False means the key kind can't be activated from this state; the box shows the
            // message, and a link only when both link strings are non-empty.
            if (!ValidateKeyForDrmIssues(out errorMessage, out linkInfo, out linkAddress))
            {
                KeyDrmErrorMessageBox errorMessageBox = new KeyDrmErrorMessageBox()
                {
                    MessageText = errorMessage,
                    LinkAreaVisible = (linkInfo != "") && linkAddress != "",
                    LinkInfoText = linkInfo,
                    LinkAddress = linkAddress,
                    StartPosition = FormStartPosition.CenterScreen
                };
                errorMessageBox.ShowDialog(this);
                return;
            }

            if (linkAddress != "")
            {
                KeyDrmErrorMessageBox errorMessageBox = new KeyDrmErrorMessageBox()
                {
                    MessageText = errorMessage,
                    LinkAreaVisible = linkAddress != "",
                    LinkInfoText = linkInfo,
                    LinkAddress = linkAddress,
                    LinkText = "here",
                    StartPosition = FormStartPosition.CenterScreen
                };
                errorMessageBox.ShowDialog(this);
            }
            bool isActivated = false;
            {
                // An empty fingerprint is replaced by vRevealProtection.EMPTY_FINGERPRINT, so the
                // middle part of the request is never empty.
                string fp = vRevealProtection.GetFingerprint();
                if (fp == "") fp = vRevealProtection.EMPTY_FINGERPRINT;
                string key = LicenseKey;
                string culture = System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
                // The plain text is key, fingerprint and two-letter language joined by slashes,
                // e.g. "ABCDEF-GHIJKL-MNOPQR-STUVWX/<fingerprint>/en".
                string keyConcatene = key + "/" + fp + "/" + culture;
                keyConcatene = SecurityTools.EncryptPassword(keyConcatene, UpgradeForm.key, UpgradeForm.iv);
                // '+' becomes '_' and '/' becomes '-' so the ciphertext can be appended as one
                // path segment of the server URL; a '/' would split the path.
                keyConcatene = keyConcatene.Replace("+", "_").Replace("/", "-");

                string serverURL = UploadServices.OutsideHosts.Map("http://activate.videoshop.example/v3c/") +
                keyConcatene;

                string locActivationCode = "";
                // Any exception from the request leaves the code empty, which ends in the generic
                // failure message below.
                try
                {
                    locActivationCode = HttpHelper.GetPageContent(serverURL, 0);
                }
                catch(Exception){}

                // A non-empty reply that fails the ten-group check is shown word for word as an
                // error. An empty reply falls through to ShowUnsuccessfulMsg instead.
                string valitadeActCode = ValidateActivationCode(locActivationCode);

                bool showMsg = (valitadeActCode == "");

                if(!showMsg)
                {
                    // A nonzero return from InstallKey counts as a successful activation.
                    isActivated = (vRevealProtection.ImportedFunctions.InstallKey(key, locActivationCode) != 0);
                }

                if (locActivationCode == "") showMsg = false;

                if (showMsg)
                {
                    MessageBox.Show(locActivationCode, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if(!isActivated)
                {
                    ShowUnsuccessfulMsg();
                }

                // Setting DialogResult closes the modal form only after this handler returns, so
                // the success box appears first; UpgradeForm_FormClosing then restarts the
                // application.
                if (isActivated)
                {
                    this.DialogResult = DialogResult.OK;
                    ShowSuccessfulMsg();
                }
            }
            
        }

        /// <summary>
        /// Sorts the raw box text by prefix and returns false, with a localized message, link
        /// caption and address, for kinds that can't be used now. These are any v2 key (FAQ without
        /// the v2 premium feature, else the v2 download), a panorama key on a trial copy (premium
        /// store) or an upgrade key without the v2 premium feature (FAQ). All other cases return
        /// true with empty outputs.
        /// </summary>
        private bool ValidateKeyForDrmIssues(out string errorMessage, out string linkInfo, out string linkAddress)
        {
                errorMessage = "";
                string key = textBoxLicenseKey.Text;
                KeyTypes keyType = this.GetKeyType(key);

                switch (keyType)
                {
                    case KeyTypes.vrv2:
                        {
#region vrv2
                            if (!Protection.CheckFeature(Features.vReveal2Premium))
                            {
                                string strDrmErrorMessage1 = Localization.useString("strLocDrmErrorMessage1");
                                string strDrmLinkInfo1 = Localization.useString("strLocDrmLinkInfo1");
                                
                                errorMessage = strDrmErrorMessage1;
                                linkInfo = strDrmLinkInfo1 + " ";
                                linkAddress = FAQ_LINK;
                                return false;
                            }
                            else
                            {
                                string strDrmErrorMessage2 = Localization.useString("strLocDrmErrorMessage2");
                                string strDrmLinkInfo2 = Localization.useString("strLocDrmLinkInfo2");
                                
                                errorMessage = strDrmErrorMessage2;
                                linkInfo = strDrmLinkInfo2 + " ";
                                linkAddress = V2_DOWNLOAD;
                                return false;
                            }
#endregion
                        }
                    case KeyTypes.vr3pan:
                        {
#region vr3pan
                            if (Protection.IsTrialVersion())
                            {
                                string strDrmErrorMessage3 = Localization.useString("strLocDrmErrorMessage3");
                                string strDrmLinkInfo3 = Localization.useString("strLocDrmLinkInfo3");
                                
                                errorMessage = strDrmErrorMessage3 + " ";
                                linkInfo = strDrmLinkInfo3 + " ";
                                linkAddress = BUY_PREMIUM;
                                return false;
                            }
#endregion
                            break;
                        }
                    case KeyTypes.vr3upg:
                        {
#region vr3upd
                            if (!Protection.CheckFeature(Features.vReveal2Premium))
                            {
                                string strDrmErrorMessage4 = Localization.useString("strLocDrmErrorMessage4");
                                string strDrmLinkInfo4 = Localization.useString("strLocDrmLinkInfo4");
                                
                                errorMessage = strDrmErrorMessage4 + " ";
                                linkInfo = strDrmLinkInfo4 + " ";
                                linkAddress = FAQ_LINK;
                                return false;
                            }
#endregion
                            break;
                        }
                    // Unrecognized prefixes pass here; the format check in buttonSubmit_Click has
                    // already run.
                    case KeyTypes.invalid:
                        errorMessage = "";
                        linkAddress = "";
                        linkInfo = "";
                        return true;
                   }
                   linkAddress = "";
                    linkInfo = "";
                    errorMessage = "";
                    return true;
              }

        /// <summary>
        /// Matches prefixes without regard to case, in a fixed order. MDRBFB is tested before the
        /// two-letter MD v2 prefix it begins with, so it yields invalid rather than vrv2. Example:
        /// "vr3pan-..." upper-cases to VR3PAN and gives vr3pan; null gives invalid.
        /// </summary>
        private KeyTypes GetKeyType(string key)
        {
            if (key == null) return KeyTypes.invalid;
            if (key.ToUpper().StartsWith("MDRBFB")) return KeyTypes.invalid; // no debe funcionar ninguna clave mdrbfb
            if (key.ToUpper().StartsWith("MD") ||          /// v2 key
                key.ToUpper().StartsWith("AC") ||          /// v2 key
                key.ToUpper().StartsWith("DR")             /// v2 key
                ) return KeyTypes.vrv2;
            if (key.ToUpper().StartsWith("VR3PRM")) return KeyTypes.vrv3premium;
            if (key.ToUpper().StartsWith("VR3PWP")) return KeyTypes.vrv3pwp;
            if (key.ToUpper().StartsWith("VR3PAN")) return KeyTypes.vr3pan;
            if (key.ToUpper().StartsWith("VR3UPG")) return KeyTypes.vr3upg;
            return KeyTypes.invalid;
        }

        /// <summary>
        /// Shows a balloon tooltip on the key box for 5000 ms. The first localized string is the
        /// title; the second string plus the expected pattern is the body.
        /// </summary>
        private void ShowBadLicenseFormatMsg()
        {
            string strTooltip1 = Localization.useString("strLocIncorrectFormat");
            string strTooltip2 = Localization.useString("strLocLicenceKeyFormat");
            string toolTipMain = strTooltip1;
            string toolTipFinal = strTooltip2 + "\r\n'XXXXXX-XXXXXX-XXXXXX-XXXXXX'";
            string message = toolTipMain + "\r\n" + toolTipFinal;
            Graphics g = SkinTools.getMeasureGraphics(this);
            int maxtooltipheight = (int)g.MeasureString(message, SystemFonts.DefaultFont).Height;
            toolTip1.ToolTipTitle = toolTipMain;
            // The y offset is half the box height minus the measured height of the whole two-part
            // message minus 50, a negative value that puts the balloon above the box.
            Point tooltipLocation = new Point(textBoxLicenseKey.Width / 2, textBoxLicenseKey.Height/2 - maxtooltipheight - 50);
            toolTip1.Show(toolTipFinal, textBoxLicenseKey, tooltipLocation, 5000);
        }

        private void ShowUnsuccessfulMsg()
        {
            string strActError = Localization.useString("strLocActivationErr");
            MessageBox.Show(strActError, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void ShowSuccessfulMsg()
        {
            string strActComplete = Localization.useString("strLocActivationComplete");
            MessageBox.Show(strActComplete, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// If the troubleshooting dialog returns OK, this dialog is marked OK too, so it closes and
        /// UpgradeForm_FormClosing restarts the application.
        /// </summary>
        private void linkLabelTrouble_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            UpgradeTroubleForm form = new UpgradeTroubleForm();
            if (form.ShowDialog() == DialogResult.OK)
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        private void textBoxKey_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
        }

        /// <summary>
        /// Clears ReadOnly on every key release, so the box can be edited again even if the flag
        /// stayed set.
        /// </summary>
        private void textBoxKey_KeyUp(object sender, KeyEventArgs e)
        {
            DraneNia.Skin.TextBoxEx item = sender as DraneNia.Skin.TextBoxEx;
            item.ReadOnly = false;
        }

        /// <summary>
        /// Handles pastes. Once the box is full, if the clipboard text begins with the box text,
        /// the whole clipboard goes through the LicenseKey setter, which writes the cleaned key or
        /// an empty string. Example: pasting " ABCDEF-GHIJKL-MNOPQR-STUVWX" fills the box with its
        /// first 27 characters; these match the clipboard start, and the setter writes the key
        /// without the space.
        /// </summary>
        private void textBoxKey_TextChanged(object sender, EventArgs e)
        {
            DraneNia.Skin.TextBoxEx item = sender as DraneNia.Skin.TextBoxEx;
            if (!item.ReadOnly)
            {
                if (item.TextLength >= item.MaxLength)
                {
                    string itemText = item.Text;
                    string clipboard = Clipboard.GetText();
                    int begins = clipboard.IndexOf(itemText);
                    if (begins == 0)
                    {
                        this.LicenseKey = clipboard;
                    }
                }
            }
        }

        /// <summary>
        /// The main form is found by name among the open forms, and its RestartApplication is
        /// called only when the dialog ends with OK.
        /// </summary>
        private void UpgradeForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK)
            {
                (Application.OpenForms["MainForm"] as MainForm).RestartApplication();
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
