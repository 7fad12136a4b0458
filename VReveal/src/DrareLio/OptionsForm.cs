/*
 * Options dialog that shows desktop settings and copies the user's choices back. Apply loads a
 * DesktopConfig into the controls, and Update writes the controls into a DesktopConfig; OK and
 * Cancel only set DialogResult and close. The language list and the GPU list are each backed by a
 * parallel list, so a combo index maps directly to a culture name or a device number. In trial
 * mode the ads box is forced on and locked, both at construction and again in Apply, so a stored
 * setting cannot clear it.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DrareLio.Properties;
using DrareLio.Tools;
using DraneNia.Core;
using DraneNia.Protection.DrmUtil;

#endregion

namespace DrareLio
{
    public class OptionsForm : Form
    {
        /// <summary>
        /// Culture name of the current choice, kept in step with comboBoxLanguage through
        /// SelectedCulture and the index-changed handler.
        /// </summary>
        private string _selectedCulture;
        /// <summary>
        /// Set by the restore-defaults button; Update then replaces the stored one-click fix
        /// configuration with a fresh default.
        /// </summary>
        public bool resetFixConfigToDefault = false;
        private IContainer components;
        private ComboBox comboBoxLanguage;
        private Label labelLanguageNote;
        private Label labelLanguage;
        private CheckBox checkBoxUpdates;
        private TalvaTia.CarmelRenderedButton button1;
        private TalvaTia.CarmelRenderedButton button3;
        private CheckBox checkBoxShowAds;
        private ComboBox comboBoxCUDADevice;
        private Label label2;
        private CheckBox checkBoxMedialooks;
        private CheckBox checkBoxGptWarning;
        private CheckBox checkBoxOneClickFixWarning;
        private TalvaTia.CarmelRenderedButton buttonRestoreDefaultFixSettings;
        private CheckBox checkBoxSendUsageStats;
        private LinkLabel linkSeePrivacyPolicy;
        /// <summary>
        /// Device number for each comboBoxCUDADevice item, at the same index.
        /// </summary>
        private List<int> _cudaDeviceIDs = new List<int>();
        private CheckBox checkBoxCancelScanning;
        /// <summary>
        /// Culture names in the same order as the comboBoxLanguage items, so an index in one is
        /// valid in the other.
        /// </summary>
        private List<string> _cultures = new List<string>();

        public OptionsForm()
        {
            InitializeComponent();
            FontPatcher.SetSystemFont(this);

            // Must run before SelectedCulture is set, since the setter indexes into the lists
            // filled here.
            fillCombo();

            if (Protection.IsTrialVersion())
            {
                checkBoxShowAds.Checked = true;
                checkBoxShowAds.Enabled = false;
            }

            // Each device is listed as its name plus total memory in MB; with no device, the
            // chooser and its label are disabled and SelectedDevice stays -1.
            int nbGPUs = GPU.getDeviceCount();
            if (nbGPUs > 0)
            {
                for (int i = 0; i < nbGPUs; i++)
                {
                    string deviceName = GPU.getDeviceName(i) + " (" + GPU.TotalGPUMemory(i) + "MB)";
                    this.comboBoxCUDADevice.Items.Add(deviceName);
                    _cudaDeviceIDs.Add(i);
                }
            }
            else
            {
                this.comboBoxCUDADevice.Enabled = false;
                this.label2.Enabled = false;
            }
        }

        private void fillCombo()
        {
            this._cultures.Add("en-US");
            this._cultures.Add("de-DE");
            this._cultures.Add("fr-FR");
            this._cultures.Add("it-IT");
            this._cultures.Add("es-ES");
            this._cultures.Add("ja-JP");
            this._cultures.Add("ru-RU");

            foreach (string cult in _cultures)
            {
                CultureInfo cultInfo = CultureInfo.GetCultureInfo(cult);
                string lang = cultInfo.NativeName;
                switch (cult)
                {
                    case "es-ES":
                    case "fr-FR":
                    case "it-IT":
                    case "ru-RU":
                        // For these cultures the first character of the native name is replaced
                        // with the first character after its last '(', so "xyz (Abc)" is shown as
                        // "Ayz (Abc)".
                        string c = lang.Substring(lang.LastIndexOf('(') + 1, 1);
                        string cc = lang.Remove(0, 1);
                        lang = cc.Insert(0, c);
                        break;
                }
                comboBoxLanguage.Items.Add(lang);
            }
        }

        /// <summary>
        /// Passed by ref so the default object replaces the field in the caller's config rather
        /// than a local copy.
        /// </summary>
        private void UpdateOneClickConfig(ref FixConfig fixConfig)
        {
            if (resetFixConfigToDefault)
            {
                fixConfig = FixConfig.CreateDefaultOneClickFixConfig();
            }
        }

        private void ApplyOneClickConfig(FixConfig fixConfig)
        {
        }

        public string SelectedCulture
        {
            get { return _selectedCulture; }

            set
            {
                _selectedCulture = value;
                // An unknown or null culture selects the first entry; setting SelectedIndex can
                // raise comboBoxLanguage_SelectedIndexChanged, which writes the matching list
                // entry back into _selectedCulture.
                if (_cultures.IndexOf(value) >= 0)
                    comboBoxLanguage.SelectedIndex = _cultures.IndexOf(value);
                else
                    comboBoxLanguage.SelectedIndex = 0;
            }
        }

        private void comboBoxLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            this._selectedCulture = this._cultures[this.comboBoxLanguage.SelectedIndex];
        }

        /// <summary>
        /// Wired to button1 in InitializeComponent.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Wired to button3 in InitializeComponent.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void checkBoxClean_CheckedChanged(object sender, EventArgs e)
        {
        }

        internal void Apply(DesktopConfig desktopConfig)
        {
            ApplyOneClickConfig(desktopConfig.oneClickFixConfig);

            SelectedCulture = desktopConfig.culture;
            checkBoxUpdates.Checked = desktopConfig.checkUpdates;
            checkBoxShowAds.Checked = desktopConfig.showAds;
            checkBoxMedialooks.Checked = desktopConfig.mediaLooksPriority;
            if (Protection.IsTrialVersion())
            {
                checkBoxShowAds.Checked = true;
                checkBoxShowAds.Enabled = false;
            }

            // The stored id is used as a combo index, which matches because device i sits at index
            // i; -1 or an id beyond the detected devices leaves the current selection unchanged.
            if (_cudaDeviceIDs.Count > 0 && desktopConfig.CUDADeviceId != -1 && desktopConfig.CUDADeviceId < _cudaDeviceIDs.Count)
            {
                comboBoxCUDADevice.SelectedIndex = desktopConfig.CUDADeviceId;
            }
            checkBoxGptWarning.Checked = desktopConfig.showGPUMemoryWarning;
            checkBoxOneClickFixWarning.Checked = desktopConfig.showOneClickFixMessage;
            checkBoxSendUsageStats.Checked = desktopConfig.sendUsageStats;
            checkBoxCancelScanning.Checked = desktopConfig.showStopScanningConfirmation;
        }

        internal void Update(DesktopConfig desktopConfig)
        {
            UpdateOneClickConfig(ref desktopConfig.oneClickFixConfig);
            desktopConfig.culture = this.SelectedCulture;
            desktopConfig.checkUpdates = checkBoxUpdates.Checked;
            desktopConfig.showAds = checkBoxShowAds.Checked;
            // An empty device chooser yields -1 here.
            desktopConfig.CUDADeviceId = this.SelectedDevice;
            desktopConfig.mediaLooksPriority = this.checkBoxMedialooks.Checked;
            desktopConfig.showGPUMemoryWarning = this.checkBoxGptWarning.Checked;
            desktopConfig.showOneClickFixMessage = checkBoxOneClickFixWarning.Checked;
            desktopConfig.sendUsageStats = checkBoxSendUsageStats.Checked;
            desktopConfig.showStopScanningConfirmation = checkBoxCancelScanning.Checked;
        }

        public int SelectedDevice
        {
            get
            {
                // No selection maps to -1, the same value Apply treats as no stored device.
                if (comboBoxCUDADevice.SelectedIndex != -1)
                {
                    return _cudaDeviceIDs[comboBoxCUDADevice.SelectedIndex];
                }
                return -1;
            }
        }

        private void OptionsForm_Load(object sender, EventArgs e)
        {
        }

        private void buttonRestoreDefaultFixSettings_Click(object sender, EventArgs e)
        {
            SetDefaultFixConfig();
        }

        private void SetDefaultFixConfig()
        {
            // Only sets the flag; the config itself is replaced later in Update.
            resetFixConfigToDefault = true;
        }

        private void linkSeePrivacyPolicy_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Any failure to open the browser is ignored.
                DraneNia.Tools.HttpHelper.OpenInBrowser("http://www.videoapp.example/privacy");
            }
            catch (Exception)
            {

            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is only disposed when called through Dispose(), not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsForm));
            this.comboBoxLanguage = new System.Windows.Forms.ComboBox();
            this.labelLanguageNote = new System.Windows.Forms.Label();
            this.labelLanguage = new System.Windows.Forms.Label();
            this.checkBoxUpdates = new System.Windows.Forms.CheckBox();
            this.checkBoxShowAds = new System.Windows.Forms.CheckBox();
            this.comboBoxCUDADevice = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.button1 = new TalvaTia.CarmelRenderedButton();
            this.button3 = new TalvaTia.CarmelRenderedButton();
            this.checkBoxMedialooks = new System.Windows.Forms.CheckBox();
            this.checkBoxGptWarning = new System.Windows.Forms.CheckBox();
            this.checkBoxOneClickFixWarning = new System.Windows.Forms.CheckBox();
            this.buttonRestoreDefaultFixSettings = new TalvaTia.CarmelRenderedButton();
            this.checkBoxSendUsageStats = new System.Windows.Forms.CheckBox();
            this.linkSeePrivacyPolicy = new System.Windows.Forms.LinkLabel();
            this.checkBoxCancelScanning = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // comboBoxLanguage
            // 
            this.comboBoxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLanguage.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxLanguage, "comboBoxLanguage");
            this.comboBoxLanguage.Name = "comboBoxLanguage";
            this.comboBoxLanguage.SelectedIndexChanged += new System.EventHandler(this.comboBoxLanguage_SelectedIndexChanged);
            // 
            // labelLanguageNote
            // 
            this.labelLanguageNote.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelLanguageNote, "labelLanguageNote");
            this.labelLanguageNote.Name = "labelLanguageNote";
            // 
            // labelLanguage
            // 
            resources.ApplyResources(this.labelLanguage, "labelLanguage");
            this.labelLanguage.BackColor = System.Drawing.Color.Transparent;
            this.labelLanguage.Name = "labelLanguage";
            // 
            // checkBoxUpdates
            // 
            resources.ApplyResources(this.checkBoxUpdates, "checkBoxUpdates");
            this.checkBoxUpdates.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxUpdates.Name = "checkBoxUpdates";
            this.checkBoxUpdates.UseVisualStyleBackColor = false;
            // 
            // checkBoxShowAds
            // 
            this.checkBoxShowAds.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.checkBoxShowAds, "checkBoxShowAds");
            this.checkBoxShowAds.Name = "checkBoxShowAds";
            this.checkBoxShowAds.UseVisualStyleBackColor = false;
            // 
            // comboBoxCUDADevice
            // 
            this.comboBoxCUDADevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCUDADevice.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxCUDADevice, "comboBoxCUDADevice");
            this.comboBoxCUDADevice.Name = "comboBoxCUDADevice";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Name = "label2";
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.BackColor = System.Drawing.Color.Transparent;
            this.button1.ButtonSkinHeight = -1;
            this.button1.ButtonSkinWidth = 75;
            this.button1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.button1.DisabledIconOpacity = ((byte)(255));
            this.button1.DisabledOpacity = ((byte)(255));
            this.button1.DoDPIResize = true;
            this.button1.DrawBorder = true;
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button1.ImageDisabled = null;
            this.button1.ImageDown = null;
            this.button1.ImageIcon = null;
            this.button1.ImageIconDisabled = null;
            this.button1.ImageIconDown = null;
            this.button1.ImageIconDownOver = null;
            this.button1.ImageIconOver = null;
            this.button1.ImageIconPosition = new System.Drawing.Point(-1, -1);
            this.button1.ImageOver = null;
            this.button1.Name = "button1";
            this.button1.NeighborButton = null;
            this.button1.PreRendered = false;
            this.button1.RenderButtonOnTextChange = true;
            this.button1.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.MediumWide;
            this.button1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button1.TextLeftOffset = 0;
            this.button1.TextTopOffset = 0;
            this.button1.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.BackColor = System.Drawing.Color.Transparent;
            this.button3.ButtonSkinHeight = -1;
            this.button3.ButtonSkinWidth = 75;
            this.button3.DialogResult = System.Windows.Forms.DialogResult.None;
            this.button3.DisabledIconOpacity = ((byte)(255));
            this.button3.DisabledOpacity = ((byte)(255));
            this.button3.DoDPIResize = true;
            this.button3.DrawBorder = true;
            this.button3.Image = ((System.Drawing.Image)(resources.GetObject("button3.Image")));
            this.button3.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button3.ImageDisabled = null;
            this.button3.ImageDown = null;
            this.button3.ImageIcon = null;
            this.button3.ImageIconDisabled = null;
            this.button3.ImageIconDown = null;
            this.button3.ImageIconDownOver = null;
            this.button3.ImageIconOver = null;
            this.button3.ImageIconPosition = new System.Drawing.Point(-1, -1);
            this.button3.ImageOver = null;
            this.button3.Name = "button3";
            this.button3.NeighborButton = null;
            this.button3.PreRendered = false;
            this.button3.RenderButtonOnTextChange = true;
            this.button3.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.MediumWide;
            this.button3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button3.TextLeftOffset = 0;
            this.button3.TextTopOffset = 0;
            this.button3.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // checkBoxMedialooks
            // 
            resources.ApplyResources(this.checkBoxMedialooks, "checkBoxMedialooks");
            this.checkBoxMedialooks.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxMedialooks.Name = "checkBoxMedialooks";
            this.checkBoxMedialooks.UseVisualStyleBackColor = false;
            // 
            // checkBoxGptWarning
            // 
            this.checkBoxGptWarning.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.checkBoxGptWarning, "checkBoxGptWarning");
            this.checkBoxGptWarning.Name = "checkBoxGptWarning";
            this.checkBoxGptWarning.UseVisualStyleBackColor = false;
            // 
            // checkBoxOneClickFixWarning
            // 
            this.checkBoxOneClickFixWarning.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.checkBoxOneClickFixWarning, "checkBoxOneClickFixWarning");
            this.checkBoxOneClickFixWarning.Name = "checkBoxOneClickFixWarning";
            this.checkBoxOneClickFixWarning.UseVisualStyleBackColor = false;
            // 
            // buttonRestoreDefaultFixSettings
            // 
            this.buttonRestoreDefaultFixSettings.BackColor = System.Drawing.Color.Transparent;
            this.buttonRestoreDefaultFixSettings.ButtonSkinHeight = -1;
            this.buttonRestoreDefaultFixSettings.ButtonSkinWidth = 75;
            this.buttonRestoreDefaultFixSettings.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonRestoreDefaultFixSettings.DisabledIconOpacity = ((byte)(255));
            this.buttonRestoreDefaultFixSettings.DisabledOpacity = ((byte)(255));
            this.buttonRestoreDefaultFixSettings.DoDPIResize = true;
            this.buttonRestoreDefaultFixSettings.DrawBorder = true;
            this.buttonRestoreDefaultFixSettings.Image = ((System.Drawing.Image)(resources.GetObject("buttonRestoreDefaultFixSettings.Image")));
            this.buttonRestoreDefaultFixSettings.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonRestoreDefaultFixSettings.ImageDisabled = null;
            this.buttonRestoreDefaultFixSettings.ImageDown = null;
            this.buttonRestoreDefaultFixSettings.ImageIcon = null;
            this.buttonRestoreDefaultFixSettings.ImageIconDisabled = null;
            this.buttonRestoreDefaultFixSettings.ImageIconDown = null;
            this.buttonRestoreDefaultFixSettings.ImageIconDownOver = null;
            this.buttonRestoreDefaultFixSettings.ImageIconOver = null;
            this.buttonRestoreDefaultFixSettings.ImageIconPosition = new System.Drawing.Point(-1, -1);
            this.buttonRestoreDefaultFixSettings.ImageOver = null;
            resources.ApplyResources(this.buttonRestoreDefaultFixSettings, "buttonRestoreDefaultFixSettings");
            this.buttonRestoreDefaultFixSettings.Name = "buttonRestoreDefaultFixSettings";
            this.buttonRestoreDefaultFixSettings.NeighborButton = null;
            this.buttonRestoreDefaultFixSettings.PreRendered = false;
            this.buttonRestoreDefaultFixSettings.RenderButtonOnTextChange = true;
            this.buttonRestoreDefaultFixSettings.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.MediumWide;
            this.buttonRestoreDefaultFixSettings.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonRestoreDefaultFixSettings.TextLeftOffset = 0;
            this.buttonRestoreDefaultFixSettings.TextTopOffset = 0;
            this.buttonRestoreDefaultFixSettings.Click += new System.EventHandler(this.buttonRestoreDefaultFixSettings_Click);
            // 
            // checkBoxSendUsageStats
            // 
            this.checkBoxSendUsageStats.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.checkBoxSendUsageStats, "checkBoxSendUsageStats");
            this.checkBoxSendUsageStats.Name = "checkBoxSendUsageStats";
            this.checkBoxSendUsageStats.UseVisualStyleBackColor = false;
            // 
            // linkSeePrivacyPolicy
            // 
            resources.ApplyResources(this.linkSeePrivacyPolicy, "linkSeePrivacyPolicy");
            this.linkSeePrivacyPolicy.BackColor = System.Drawing.Color.Transparent;
            this.linkSeePrivacyPolicy.ForeColor = System.Drawing.Color.Transparent;
            this.linkSeePrivacyPolicy.Name = "linkSeePrivacyPolicy";
            this.linkSeePrivacyPolicy.TabStop = true;
            this.linkSeePrivacyPolicy.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSeePrivacyPolicy_LinkClicked);
            // 
            // checkBoxCancelScanning
            // 
            this.checkBoxCancelScanning.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.checkBoxCancelScanning, "checkBoxCancelScanning");
            this.checkBoxCancelScanning.Name = "checkBoxCancelScanning";
            this.checkBoxCancelScanning.UseVisualStyleBackColor = false;
            // 
            // OptionsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(208)))), ((int)(((byte)(208)))));
            this.BackgroundImage = global::DrareLio.Properties.Resources.window_bck;
            this.Controls.Add(this.checkBoxCancelScanning);
            this.Controls.Add(this.linkSeePrivacyPolicy);
            this.Controls.Add(this.checkBoxSendUsageStats);
            this.Controls.Add(this.checkBoxOneClickFixWarning);
            this.Controls.Add(this.checkBoxGptWarning);
            this.Controls.Add(this.checkBoxMedialooks);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboBoxCUDADevice);
            this.Controls.Add(this.checkBoxShowAds);
            this.Controls.Add(this.buttonRestoreDefaultFixSettings);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.checkBoxUpdates);
            this.Controls.Add(this.labelLanguage);
            this.Controls.Add(this.labelLanguageNote);
            this.Controls.Add(this.comboBoxLanguage);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsForm";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.OptionsForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
