namespace VReveal
{
    partial class OptionsForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsForm));
            this.comboBoxLanguage = new DraneNia.Skin.ComboBoxEx();
            this.theme = new DraneNia.Skin.vRevealTheme.Theme(this.components);
            this.labelLanguageNote = new System.Windows.Forms.Label();
            this.labelLanguage = new System.Windows.Forms.Label();
            this.checkBoxUpdates = new System.Windows.Forms.CheckBox();
            this.checkBoxShowAds = new System.Windows.Forms.CheckBox();
            this.comboBoxCUDADevice = new DraneNia.Skin.ComboBoxEx();
            this.label2 = new System.Windows.Forms.Label();
            this.button1 = new DraneNia.Skin.Button();
            this.button3 = new DraneNia.Skin.Button();
            this.checkBoxMedialooks = new System.Windows.Forms.CheckBox();
            this.checkBoxGptWarning = new System.Windows.Forms.CheckBox();
            this.checkBoxOneClickFixWarning = new System.Windows.Forms.CheckBox();
            this.buttonRestoreDefaultFixSettings = new DraneNia.Skin.Button();
            this.checkBoxSendUsageStats = new System.Windows.Forms.CheckBox();
            this.linkSeePrivacyPolicy = new System.Windows.Forms.LinkLabel();
            this.checkBoxCancelScanning = new System.Windows.Forms.CheckBox();
            this.checkBoxFastPreview = new System.Windows.Forms.CheckBox();
            this.comboBoxResizeVideo = new DraneNia.Skin.ComboBoxEx();
            this.buttonBrowse = new DraneNia.Skin.Button();
            this.groupBoxImportFolder = new DraneNia.Skin.GroupBox();
            this.textBoxImportFolder = new System.Windows.Forms.TextBox();
            this.labelImportFolder = new System.Windows.Forms.Label();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.panel1 = new System.Windows.Forms.Panel();
            this.checkBoxDisableAutoplay = new System.Windows.Forms.CheckBox();
            this.linkFolderManager = new System.Windows.Forms.LinkLabel();
            this.linkLabelAdsAndPromotionds = new System.Windows.Forms.LinkLabel();
            this.checkBoxShowTipOfDay = new System.Windows.Forms.CheckBox();
            this.groupBoxImportFolder.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBoxLanguage
            // 
            this.comboBoxLanguage.AccessibleDescription = null;
            this.comboBoxLanguage.AccessibleName = null;
            resources.ApplyResources(this.comboBoxLanguage, "comboBoxLanguage");
            this.comboBoxLanguage.BackColor = System.Drawing.Color.Transparent;
            this.comboBoxLanguage.BackgroundImage = null;
            this.comboBoxLanguage.DrawMode = System.Windows.Forms.DrawMode.Normal;
            this.comboBoxLanguage.DropDownHeight = 166;
            this.comboBoxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLanguage.DropDownWidth = 178;
            this.comboBoxLanguage.DroppedDown = false;
            this.comboBoxLanguage.Font = null;
            this.comboBoxLanguage.FormattingEnabled = true;
            this.comboBoxLanguage.Name = "comboBoxLanguage";
            this.comboBoxLanguage.ReceiveMouseEvents = true;
            this.comboBoxLanguage.SelectedIndex = -1;
            this.comboBoxLanguage.Theme = this.theme;
            this.comboBoxLanguage.SelectedIndexChanged += new System.EventHandler(this.comboBoxLanguage_SelectedIndexChanged);
            // 
            // labelLanguageNote
            // 
            this.labelLanguageNote.AccessibleDescription = null;
            this.labelLanguageNote.AccessibleName = null;
            resources.ApplyResources(this.labelLanguageNote, "labelLanguageNote");
            this.labelLanguageNote.Font = null;
            this.labelLanguageNote.Name = "labelLanguageNote";
            // 
            // labelLanguage
            // 
            this.labelLanguage.AccessibleDescription = null;
            this.labelLanguage.AccessibleName = null;
            resources.ApplyResources(this.labelLanguage, "labelLanguage");
            this.labelLanguage.Font = null;
            this.labelLanguage.Name = "labelLanguage";
            // 
            // checkBoxUpdates
            // 
            this.checkBoxUpdates.AccessibleDescription = null;
            this.checkBoxUpdates.AccessibleName = null;
            resources.ApplyResources(this.checkBoxUpdates, "checkBoxUpdates");
            this.checkBoxUpdates.BackgroundImage = null;
            this.checkBoxUpdates.Font = null;
            this.checkBoxUpdates.Name = "checkBoxUpdates";
            this.checkBoxUpdates.UseVisualStyleBackColor = false;
            // 
            // checkBoxShowAds
            // 
            this.checkBoxShowAds.AccessibleDescription = null;
            this.checkBoxShowAds.AccessibleName = null;
            resources.ApplyResources(this.checkBoxShowAds, "checkBoxShowAds");
            this.checkBoxShowAds.BackgroundImage = null;
            this.checkBoxShowAds.Font = null;
            this.checkBoxShowAds.Name = "checkBoxShowAds";
            this.checkBoxShowAds.UseVisualStyleBackColor = false;
            // 
            // comboBoxCUDADevice
            // 
            this.comboBoxCUDADevice.AccessibleDescription = null;
            this.comboBoxCUDADevice.AccessibleName = null;
            resources.ApplyResources(this.comboBoxCUDADevice, "comboBoxCUDADevice");
            this.comboBoxCUDADevice.BackColor = System.Drawing.Color.Transparent;
            this.comboBoxCUDADevice.BackgroundImage = null;
            this.comboBoxCUDADevice.DrawMode = System.Windows.Forms.DrawMode.Normal;
            this.comboBoxCUDADevice.DropDownHeight = 106;
            this.comboBoxCUDADevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCUDADevice.DropDownWidth = 178;
            this.comboBoxCUDADevice.DroppedDown = false;
            this.comboBoxCUDADevice.Font = null;
            this.comboBoxCUDADevice.FormattingEnabled = true;
            this.comboBoxCUDADevice.Name = "comboBoxCUDADevice";
            this.comboBoxCUDADevice.ReceiveMouseEvents = true;
            this.comboBoxCUDADevice.SelectedIndex = -1;
            this.comboBoxCUDADevice.Theme = this.theme;
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.label2.Name = "label2";
            // 
            // button1
            // 
            this.button1.AccessibleDescription = null;
            this.button1.AccessibleName = null;
            resources.ApplyResources(this.button1, "button1");
            this.button1.BackgroundImage = null;
            this.button1.Checked = false;
            this.button1.CheckOnClick = false;
            this.button1.CornerSize = new System.Drawing.Size(0, 0);
            this.button1.CustomCornerSize = false;
            this.button1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.button1.Font = null;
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
            this.button1.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // button3
            // 
            this.button3.AccessibleDescription = null;
            this.button3.AccessibleName = null;
            resources.ApplyResources(this.button3, "button3");
            this.button3.BackgroundImage = null;
            this.button3.Checked = false;
            this.button3.CheckOnClick = false;
            this.button3.CornerSize = new System.Drawing.Size(0, 0);
            this.button3.CustomCornerSize = false;
            this.button3.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button3.Font = null;
            this.button3.Image = null;
            this.button3.ImageDown = null;
            this.button3.ImageOver = null;
            this.button3.ImageSet = "button";
            this.button3.ImageSize = new System.Drawing.Size(0, 0);
            this.button3.Name = "button3";
            this.button3.OverlayImage = null;
            this.button3.RadioButton = false;
            this.button3.ReceiveMouseEvents = true;
            this.button3.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button3.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.button3.Theme = this.theme;
            this.button3.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // checkBoxMedialooks
            // 
            this.checkBoxMedialooks.AccessibleDescription = null;
            this.checkBoxMedialooks.AccessibleName = null;
            resources.ApplyResources(this.checkBoxMedialooks, "checkBoxMedialooks");
            this.checkBoxMedialooks.BackgroundImage = null;
            this.checkBoxMedialooks.Font = null;
            this.checkBoxMedialooks.Name = "checkBoxMedialooks";
            this.checkBoxMedialooks.UseVisualStyleBackColor = false;
            // 
            // checkBoxGptWarning
            // 
            this.checkBoxGptWarning.AccessibleDescription = null;
            this.checkBoxGptWarning.AccessibleName = null;
            resources.ApplyResources(this.checkBoxGptWarning, "checkBoxGptWarning");
            this.checkBoxGptWarning.BackgroundImage = null;
            this.checkBoxGptWarning.Font = null;
            this.checkBoxGptWarning.Name = "checkBoxGptWarning";
            this.checkBoxGptWarning.UseVisualStyleBackColor = false;
            // 
            // checkBoxOneClickFixWarning
            // 
            this.checkBoxOneClickFixWarning.AccessibleDescription = null;
            this.checkBoxOneClickFixWarning.AccessibleName = null;
            resources.ApplyResources(this.checkBoxOneClickFixWarning, "checkBoxOneClickFixWarning");
            this.checkBoxOneClickFixWarning.BackgroundImage = null;
            this.checkBoxOneClickFixWarning.Font = null;
            this.checkBoxOneClickFixWarning.Name = "checkBoxOneClickFixWarning";
            this.checkBoxOneClickFixWarning.UseVisualStyleBackColor = false;
            // 
            // buttonRestoreDefaultFixSettings
            // 
            this.buttonRestoreDefaultFixSettings.AccessibleDescription = null;
            this.buttonRestoreDefaultFixSettings.AccessibleName = null;
            resources.ApplyResources(this.buttonRestoreDefaultFixSettings, "buttonRestoreDefaultFixSettings");
            this.buttonRestoreDefaultFixSettings.BackgroundImage = null;
            this.buttonRestoreDefaultFixSettings.Checked = false;
            this.buttonRestoreDefaultFixSettings.CheckOnClick = false;
            this.buttonRestoreDefaultFixSettings.CornerSize = new System.Drawing.Size(0, 0);
            this.buttonRestoreDefaultFixSettings.CustomCornerSize = false;
            this.buttonRestoreDefaultFixSettings.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonRestoreDefaultFixSettings.Font = null;
            this.buttonRestoreDefaultFixSettings.Image = null;
            this.buttonRestoreDefaultFixSettings.ImageDown = null;
            this.buttonRestoreDefaultFixSettings.ImageOver = null;
            this.buttonRestoreDefaultFixSettings.ImageSet = "button";
            this.buttonRestoreDefaultFixSettings.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonRestoreDefaultFixSettings.Name = "buttonRestoreDefaultFixSettings";
            this.buttonRestoreDefaultFixSettings.OverlayImage = null;
            this.buttonRestoreDefaultFixSettings.RadioButton = false;
            this.buttonRestoreDefaultFixSettings.ReceiveMouseEvents = true;
            this.buttonRestoreDefaultFixSettings.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonRestoreDefaultFixSettings.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.buttonRestoreDefaultFixSettings.Theme = this.theme;
            this.buttonRestoreDefaultFixSettings.Click += new System.EventHandler(this.buttonRestoreDefaultFixSettings_Click);
            // 
            // checkBoxSendUsageStats
            // 
            this.checkBoxSendUsageStats.AccessibleDescription = null;
            this.checkBoxSendUsageStats.AccessibleName = null;
            resources.ApplyResources(this.checkBoxSendUsageStats, "checkBoxSendUsageStats");
            this.checkBoxSendUsageStats.BackgroundImage = null;
            this.checkBoxSendUsageStats.Font = null;
            this.checkBoxSendUsageStats.Name = "checkBoxSendUsageStats";
            this.checkBoxSendUsageStats.UseVisualStyleBackColor = false;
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
            // checkBoxCancelScanning
            // 
            this.checkBoxCancelScanning.AccessibleDescription = null;
            this.checkBoxCancelScanning.AccessibleName = null;
            resources.ApplyResources(this.checkBoxCancelScanning, "checkBoxCancelScanning");
            this.checkBoxCancelScanning.BackgroundImage = null;
            this.checkBoxCancelScanning.Font = null;
            this.checkBoxCancelScanning.Name = "checkBoxCancelScanning";
            this.checkBoxCancelScanning.UseVisualStyleBackColor = false;
            // 
            // checkBoxFastPreview
            // 
            this.checkBoxFastPreview.AccessibleDescription = null;
            this.checkBoxFastPreview.AccessibleName = null;
            resources.ApplyResources(this.checkBoxFastPreview, "checkBoxFastPreview");
            this.checkBoxFastPreview.BackgroundImage = null;
            this.checkBoxFastPreview.Font = null;
            this.checkBoxFastPreview.Name = "checkBoxFastPreview";
            this.checkBoxFastPreview.UseVisualStyleBackColor = false;
            // 
            // comboBoxResizeVideo
            // 
            this.comboBoxResizeVideo.AccessibleDescription = null;
            this.comboBoxResizeVideo.AccessibleName = null;
            resources.ApplyResources(this.comboBoxResizeVideo, "comboBoxResizeVideo");
            this.comboBoxResizeVideo.BackColor = System.Drawing.Color.Transparent;
            this.comboBoxResizeVideo.BackgroundImage = null;
            this.comboBoxResizeVideo.DrawMode = System.Windows.Forms.DrawMode.Normal;
            this.comboBoxResizeVideo.DropDownHeight = 106;
            this.comboBoxResizeVideo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxResizeVideo.DropDownWidth = 59;
            this.comboBoxResizeVideo.DroppedDown = false;
            this.comboBoxResizeVideo.Font = null;
            this.comboBoxResizeVideo.FormattingEnabled = true;
            this.comboBoxResizeVideo.Items.AddRange(new object[] {
            resources.GetString("comboBoxResizeVideo.Items"),
            resources.GetString("comboBoxResizeVideo.Items1"),
            resources.GetString("comboBoxResizeVideo.Items2")});
            this.comboBoxResizeVideo.Name = "comboBoxResizeVideo";
            this.comboBoxResizeVideo.ReceiveMouseEvents = true;
            this.comboBoxResizeVideo.SelectedIndex = -1;
            this.comboBoxResizeVideo.Theme = this.theme;
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.AccessibleDescription = null;
            this.buttonBrowse.AccessibleName = null;
            resources.ApplyResources(this.buttonBrowse, "buttonBrowse");
            this.buttonBrowse.BackColor = System.Drawing.Color.Transparent;
            this.buttonBrowse.BackgroundImage = null;
            this.buttonBrowse.Checked = false;
            this.buttonBrowse.CheckOnClick = false;
            this.buttonBrowse.CornerSize = new System.Drawing.Size(0, 0);
            this.buttonBrowse.CustomCornerSize = false;
            this.buttonBrowse.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonBrowse.Font = null;
            this.buttonBrowse.Image = null;
            this.buttonBrowse.ImageDown = null;
            this.buttonBrowse.ImageOver = null;
            this.buttonBrowse.ImageSet = "button_right";
            this.buttonBrowse.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.OverlayImage = null;
            this.buttonBrowse.RadioButton = false;
            this.buttonBrowse.ReceiveMouseEvents = true;
            this.buttonBrowse.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonBrowse.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.buttonBrowse.Theme = this.theme;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // groupBoxImportFolder
            // 
            this.groupBoxImportFolder.AccessibleDescription = null;
            this.groupBoxImportFolder.AccessibleName = null;
            resources.ApplyResources(this.groupBoxImportFolder, "groupBoxImportFolder");
            this.groupBoxImportFolder.BackgroundImage = null;
            this.groupBoxImportFolder.BackOpacity = 255;
            this.groupBoxImportFolder.Controls.Add(this.textBoxImportFolder);
            this.groupBoxImportFolder.Corners = new System.Windows.Forms.Padding(10);
            this.groupBoxImportFolder.CustomCornerSize = true;
            this.groupBoxImportFolder.Font = null;
            this.groupBoxImportFolder.ImageSet = "search_field";
            this.groupBoxImportFolder.Name = "groupBoxImportFolder";
            this.groupBoxImportFolder.Opacity = 100;
            this.groupBoxImportFolder.ReceiveMouseEvents = true;
            this.groupBoxImportFolder.Theme = this.theme;
            // 
            // textBoxImportFolder
            // 
            this.textBoxImportFolder.AccessibleDescription = null;
            this.textBoxImportFolder.AccessibleName = null;
            resources.ApplyResources(this.textBoxImportFolder, "textBoxImportFolder");
            this.textBoxImportFolder.BackColor = System.Drawing.Color.White;
            this.textBoxImportFolder.BackgroundImage = null;
            this.textBoxImportFolder.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxImportFolder.Font = null;
            this.textBoxImportFolder.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.textBoxImportFolder.Name = "textBoxImportFolder";
            this.textBoxImportFolder.ReadOnly = true;
            // 
            // labelImportFolder
            // 
            this.labelImportFolder.AccessibleDescription = null;
            this.labelImportFolder.AccessibleName = null;
            resources.ApplyResources(this.labelImportFolder, "labelImportFolder");
            this.labelImportFolder.Font = null;
            this.labelImportFolder.Name = "labelImportFolder";
            // 
            // folderBrowserDialog1
            // 
            resources.ApplyResources(this.folderBrowserDialog1, "folderBrowserDialog1");
            // 
            // panel1
            // 
            this.panel1.AccessibleDescription = null;
            this.panel1.AccessibleName = null;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackgroundImage = null;
            this.panel1.Controls.Add(this.labelLanguage);
            this.panel1.Controls.Add(this.comboBoxLanguage);
            this.panel1.Controls.Add(this.labelLanguageNote);
            this.panel1.Font = null;
            this.panel1.Name = "panel1";
            // 
            // checkBoxDisableAutoplay
            // 
            this.checkBoxDisableAutoplay.AccessibleDescription = null;
            this.checkBoxDisableAutoplay.AccessibleName = null;
            resources.ApplyResources(this.checkBoxDisableAutoplay, "checkBoxDisableAutoplay");
            this.checkBoxDisableAutoplay.BackgroundImage = null;
            this.checkBoxDisableAutoplay.Font = null;
            this.checkBoxDisableAutoplay.Name = "checkBoxDisableAutoplay";
            this.checkBoxDisableAutoplay.UseVisualStyleBackColor = false;
            // 
            // linkFolderManager
            // 
            this.linkFolderManager.AccessibleDescription = null;
            this.linkFolderManager.AccessibleName = null;
            this.linkFolderManager.ActiveLinkColor = System.Drawing.Color.Yellow;
            resources.ApplyResources(this.linkFolderManager, "linkFolderManager");
            this.linkFolderManager.BackColor = System.Drawing.Color.Transparent;
            this.linkFolderManager.Font = null;
            this.linkFolderManager.LinkColor = System.Drawing.Color.Yellow;
            this.linkFolderManager.MaximumSize = new System.Drawing.Size(470, 0);
            this.linkFolderManager.Name = "linkFolderManager";
            this.linkFolderManager.UseCompatibleTextRendering = true;
            this.linkFolderManager.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkFolderManager_LinkClicked);
            // 
            // linkLabelAdsAndPromotionds
            // 
            this.linkLabelAdsAndPromotionds.AccessibleDescription = null;
            this.linkLabelAdsAndPromotionds.AccessibleName = null;
            this.linkLabelAdsAndPromotionds.ActiveLinkColor = System.Drawing.Color.Yellow;
            resources.ApplyResources(this.linkLabelAdsAndPromotionds, "linkLabelAdsAndPromotionds");
            this.linkLabelAdsAndPromotionds.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelAdsAndPromotionds.Font = null;
            this.linkLabelAdsAndPromotionds.LinkColor = System.Drawing.Color.FromArgb(255, 255, 128);
            this.linkLabelAdsAndPromotionds.Name = "linkLabelAdsAndPromotionds";
            this.linkLabelAdsAndPromotionds.TabStop = true;
            this.linkLabelAdsAndPromotionds.UseCompatibleTextRendering = true;
            this.linkLabelAdsAndPromotionds.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // checkBoxShowTipOfDay
            // 
            this.checkBoxShowTipOfDay.AccessibleDescription = null;
            this.checkBoxShowTipOfDay.AccessibleName = null;
            resources.ApplyResources(this.checkBoxShowTipOfDay, "checkBoxShowTipOfDay");
            this.checkBoxShowTipOfDay.BackgroundImage = null;
            this.checkBoxShowTipOfDay.Font = null;
            this.checkBoxShowTipOfDay.Name = "checkBoxShowTipOfDay";
            this.checkBoxShowTipOfDay.UseVisualStyleBackColor = false;
            // 
            // OptionsForm
            // 
            this.AcceptButton = this.button1;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(42, 42, 45);
            this.BackgroundImage = null;
            this.CancelButton = this.button3;
            this.Controls.Add(this.buttonRestoreDefaultFixSettings);
            this.Controls.Add(this.linkLabelAdsAndPromotionds);
            this.Controls.Add(this.linkFolderManager);
            this.Controls.Add(this.checkBoxUpdates);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.buttonBrowse);
            this.Controls.Add(this.groupBoxImportFolder);
            this.Controls.Add(this.labelImportFolder);
            this.Controls.Add(this.comboBoxResizeVideo);
            this.Controls.Add(this.checkBoxShowTipOfDay);
            this.Controls.Add(this.checkBoxDisableAutoplay);
            this.Controls.Add(this.checkBoxFastPreview);
            this.Controls.Add(this.checkBoxCancelScanning);
            this.Controls.Add(this.linkSeePrivacyPolicy);
            this.Controls.Add(this.checkBoxSendUsageStats);
            this.Controls.Add(this.checkBoxOneClickFixWarning);
            this.Controls.Add(this.checkBoxGptWarning);
            this.Controls.Add(this.checkBoxMedialooks);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboBoxCUDADevice);
            this.Controls.Add(this.checkBoxShowAds);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button3);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsForm";
            this.Opacity = 0.97D;
            this.ShowInTaskbar = false;
            this.groupBoxImportFolder.ResumeLayout(false);
            this.groupBoxImportFolder.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DraneNia.Skin.ComboBoxEx comboBoxLanguage;
        private System.Windows.Forms.Label labelLanguageNote;
        private System.Windows.Forms.Label labelLanguage;
        private System.Windows.Forms.CheckBox checkBoxUpdates;
        private DraneNia.Skin.Button button1;
        private DraneNia.Skin.Button button3;
        private System.Windows.Forms.CheckBox checkBoxShowAds;
        private DraneNia.Skin.ComboBoxEx comboBoxCUDADevice;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox checkBoxMedialooks;
        private System.Windows.Forms.CheckBox checkBoxGptWarning;
        private System.Windows.Forms.CheckBox checkBoxOneClickFixWarning;
        private DraneNia.Skin.Button buttonRestoreDefaultFixSettings;
        private System.Windows.Forms.CheckBox checkBoxSendUsageStats;
        private System.Windows.Forms.LinkLabel linkSeePrivacyPolicy;
        private System.Windows.Forms.CheckBox checkBoxCancelScanning;
        private DraneNia.Skin.vRevealTheme.Theme theme;
        private System.Windows.Forms.CheckBox checkBoxFastPreview;
        private DraneNia.Skin.ComboBoxEx comboBoxResizeVideo;
        private DraneNia.Skin.Button buttonBrowse;
        private DraneNia.Skin.GroupBox groupBoxImportFolder;
        private System.Windows.Forms.TextBox textBoxImportFolder;
        private System.Windows.Forms.Label labelImportFolder;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox checkBoxDisableAutoplay;
        private System.Windows.Forms.LinkLabel linkFolderManager;
        private System.Windows.Forms.LinkLabel linkLabelAdsAndPromotionds;
        private System.Windows.Forms.CheckBox checkBoxShowTipOfDay;
    }
}
