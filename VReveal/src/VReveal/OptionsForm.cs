/*
 * Loads a DesktopConfig into the dialog's controls through Apply and writes the edited values back
 * through Update. The constructor must run first: it fills _cultures and _cudaDevices in step with
 * the language and CUDA combo boxes, so later code can turn a combo position into a culture name
 * or a GPU device number. Trial versions get the ads box locked on and the purchase link shown.
 * The restore-defaults button only sets a flag, which takes effect when Update runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;

namespace VReveal
{
    public partial class OptionsForm : Form
    {
        /// <summary>
        /// Holds the listed GPUs in the same order as comboBoxCUDADevice, so a combo position is
        /// also a list position. Index keeps the GPU's own number, which differs when devices are
        /// skipped: if device 0 reports zero memory and device 1 does not, combo entry 0 maps to
        /// Index 1.
        /// </summary>
        List<CudeDevice> _cudaDevices = new List<CudeDevice>();
        /// <summary>
        /// Culture names in the same order as comboBoxLanguage entries, so SelectedCulture and the
        /// change handler can use one index for both.
        /// </summary>
        List<string> _cultures = new List<string>();

        public OptionsForm()
        {
            InitializeComponent();
            Tools.FontPatcher.SetSystemFont(this);
            // Must come before any SelectedCulture assignment, since the setter looks up positions
            // in _cultures.
            fillCombo();

            // Apply repeats this lock because it sets the ads box from the stored config.
            if (DraneNia.Protection.DrmUtil.Protection.IsTrialVersion())
            {
                checkBoxShowAds.Checked = true;
                checkBoxShowAds.Enabled = false;
                linkLabelAdsAndPromotionds.Enabled = true;
                linkLabelAdsAndPromotionds.Visible = true;
            }
            else
            {
                linkLabelAdsAndPromotionds.Visible = false;
            }

            int iDCount = DraneNia.Core.GPU.getDeviceCount();

            if (iDCount > 0)
            {
                for (int i = 0; i < iDCount; i++)
                {
                    // Devices that report zero total memory get no combo entry.
                    if (DraneNia.Core.GPU.TotalGPUMemory(i) != 0)
                    {
                        CudeDevice device = new CudeDevice();
                        device.Name = DraneNia.Core.GPU.getDeviceName(i);
                        device.Memory = DraneNia.Core.GPU.TotalGPUMemory(i);
                        device.Index = i;
                        comboBoxCUDADevice.Items.Add(device);
                        _cudaDevices.Add(device);
                    }
                }
            }
            else
            {
                // The empty combo keeps SelectedIndex at -1, so SelectedDevice returns -1 and
                // Update stores that.
                comboBoxCUDADevice.Enabled = false;
                label2.Enabled = false;
            }
        }

        private void fillCombo()
        {
            //only add cultures that are resources-initialized
            _cultures.Add("en-US");
            _cultures.Add("de-DE");
            _cultures.Add("fr-FR");
            _cultures.Add("it-IT");
            _cultures.Add("es-ES");
            _cultures.Add("ja-JP");
            _cultures.Add("pt-BR");
            _cultures.Add("zh-CHS");
            _cultures.Add("ru-RU");

            foreach (string culture in _cultures)
            {
                System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.GetCultureInfo(culture);
                string cultureNativeName = ci.NativeName;

                switch (culture)
                {
                    case "fr-FR":
                    case "es-ES":
                    case "it-IT":
                    case "ru-RU":

                        {
                            // Swaps the first character of the native name for the character after
                            // the last '('. For fr-FR, "français (France)" becomes "Français
                            // (France)". With no '(', LastIndexOf gives -1, the offset is 0, and
                            // the name is unchanged.
                            string firstLetter = cultureNativeName.Substring(cultureNativeName.LastIndexOf('(') + 1, 1);
                            string rest = cultureNativeName.Remove(0, 1);
                            cultureNativeName = rest.Insert(0, firstLetter);
                        }
                        break;
                }

                comboBoxLanguage.Items.Add(cultureNativeName);
            }
        }

        /// <summary>
        /// Replaces the caller's config only after the restore button was clicked; otherwise the
        /// config is left as it was.
        /// </summary>
        private void UpdateOneClickConfig(ref FixConfig fixConfig)
        {
            if (this.resetFixConfigToDefault)
            {
                fixConfig = FixConfig.CreateDefaultOneClickFixConfig();
            }
        }

        private void ApplyOneClickConfig(FixConfig fixConfig)
        {
        }

        string _selectedCulture;
        /// <summary>
        /// Unknown names select the first entry, en-US. Changing SelectedIndex raises
        /// SelectedIndexChanged, which overwrites _selectedCulture with the name at that position.
        /// If the index does not change, the assigned value is kept as given.
        /// </summary>
        public string SelectedCulture
        {
            get
            {
                return _selectedCulture;
            }

            set
            {
                _selectedCulture = value;

                if (_cultures.IndexOf(value) >= 0)
                {
                    comboBoxLanguage.SelectedIndex = _cultures.IndexOf(value);
                }
                else
                {
                    comboBoxLanguage.SelectedIndex = 0;
                }
            }
        }

        private void comboBoxLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps the stored culture in step with the user's choice through the parallel
            // _cultures list.
            _selectedCulture = _cultures[comboBoxLanguage.SelectedIndex];
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void checkBoxClean_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Pushes stored settings into the controls; the constructor must already have filled the
        /// device and culture lists.
        /// </summary>
        internal void Apply(DesktopConfig desktopConfig)
        {
            ApplyOneClickConfig(desktopConfig.oneClickFixConfig);
            SelectedCulture = desktopConfig.culture;
            checkBoxUpdates.Checked = desktopConfig.checkUpdates;
            checkBoxShowAds.Checked = desktopConfig.showAds;
            checkBoxMedialooks.Checked = desktopConfig.mediaLooksPriority;

            if (DraneNia.Protection.DrmUtil.Protection.IsTrialVersion())
            {
                checkBoxShowAds.Checked = true;
                checkBoxShowAds.Enabled = false;
            }

            //use GPU or no?
            if (_cudaDevices.Count > 0 && desktopConfig.CUDADeviceId != -1)
            {
                int deviceIndex = _cudaDevices.FindIndex(device => device.Index == desktopConfig.CUDADeviceId);
                if (deviceIndex >= 0)
                {
                    comboBoxCUDADevice.SelectedIndex = deviceIndex;
                }
            }

            checkBoxGptWarning.Checked = desktopConfig.showGPUMemoryWarning;
            checkBoxOneClickFixWarning.Checked = desktopConfig.showOneClickFixMessage;
            checkBoxSendUsageStats.Checked = desktopConfig.sendUsageStats;
            checkBoxCancelScanning.Checked = desktopConfig.showStopScanningConfirmation;
            checkBoxFastPreview.Checked = !(desktopConfig.fastPreviewResolution == FastPreviewResolution.Default);

            if (desktopConfig.fastPreviewResolution == FastPreviewResolution.Default)
            {
                comboBoxResizeVideo.SelectedIndex = 0;
            }
            else
            {
                // Non-default resolutions sit one below their enum value in the combo: a value of
                // 2 selects entry 1. Update adds the 1 back.
                comboBoxResizeVideo.SelectedIndex = (int)desktopConfig.fastPreviewResolution - 1;
            }

            // Goes through the ImportFolder setter, so an invalid stored path keeps the current
            // folder, which starts as "".
            ImportFolder = desktopConfig.ImportVideoPath;
            checkBoxDisableAutoplay.Checked = desktopConfig.disableAutoPlay;
            checkBoxShowTipOfDay.Checked = desktopConfig.showTipOfTheDay;
        }

        /// <summary>
        /// Copies the controls back into the config, the reverse of Apply.
        /// </summary>
        internal void Update(DesktopConfig desktopConfig)
        {
            UpdateOneClickConfig(ref desktopConfig.oneClickFixConfig);
            desktopConfig.culture = SelectedCulture;
            desktopConfig.checkUpdates = checkBoxUpdates.Checked;
            desktopConfig.showAds = checkBoxShowAds.Checked;
            desktopConfig.CUDADeviceId = SelectedDevice;
            desktopConfig.mediaLooksPriority = checkBoxMedialooks.Checked;
            desktopConfig.showGPUMemoryWarning = checkBoxGptWarning.Checked;
            desktopConfig.showOneClickFixMessage = checkBoxOneClickFixWarning.Checked;
            desktopConfig.sendUsageStats = checkBoxSendUsageStats.Checked;
            desktopConfig.showStopScanningConfirmation = checkBoxCancelScanning.Checked;
            desktopConfig.ImportVideoPath = ImportFolder;
            // With fast preview unchecked, Default is stored whatever the resolution combo shows.
            if (checkBoxFastPreview.Checked)
            {
                desktopConfig.fastPreviewResolution = (FastPreviewResolution)(comboBoxResizeVideo.SelectedIndex + 1);
            }
            else
            {
                desktopConfig.fastPreviewResolution = FastPreviewResolution.Default;
            }

            desktopConfig.disableAutoPlay = checkBoxDisableAutoplay.Checked;
            desktopConfig.showTipOfTheDay = checkBoxShowTipOfDay.Checked;
        }

        public int SelectedDevice
        {
            get
            {
                // Converts the combo position into the GPU's own device number through
                // _cudaDevices.
                if (comboBoxCUDADevice.SelectedIndex != -1)
                {
                    return _cudaDevices[comboBoxCUDADevice.SelectedIndex].Index;
                }
                else
                {
                    return -1;
                }
            }
        }

        private void buttonRestoreDefaultFixSettings_Click(object sender, EventArgs e)
        {
            SetDefaultFixConfig();
        }

        /// <summary>
        /// Set by the restore button and read by UpdateOneClickConfig; nothing here clears it, so
        /// it stays set for the life of this dialog.
        /// </summary>
        public bool resetFixConfigToDefault = false;

        // sets a flag so that the fix configuration is reset to the defaults when the settings are updated
        private void SetDefaultFixConfig()
        {
            this.resetFixConfigToDefault = true;
        }

        private void linkSeePrivacyPolicy_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Any exception from opening the browser is caught and ignored, so the dialog stays
            // open.
            try
            {
                DraneNia.Tools.HttpHelper.OpenInBrowser("http://redirect.example/app/v3/privacy");
            }
            catch (Exception)
            {

            }
        }

        private void linkFolderManager_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Ignore tells the caller to open the folder manager, as the import form's link does.
            DialogResult = DialogResult.Ignore;
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            // Starts the picker at the current folder; the value is only changed when the user
            // confirms with OK.
            folderBrowserDialog1.SelectedPath = _importFolder;

            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                ImportFolder = folderBrowserDialog1.SelectedPath;
            }
        }

        string _importFolder = "";
        public string ImportFolder
        {
            get
            {
                return _importFolder;
            }

            set
            {
                // Values rejected by CheckValidImportVideoPath are dropped, but the text box is
                // still refreshed with the stored folder.
                if (DesktopConfig.CheckValidImportVideoPath(value))
                {
                    this._importFolder = value;
                }

                textBoxImportFolder.Text = _importFolder;
            }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link is only visible in trial versions, as set in the constructor. It opens the
            // purchase page in the browser.
            DraneNia.Tools.HttpHelper.OpenInBrowser("http://redirect.example/buynow/product/premium-with-panorama");
        }
    }
}
