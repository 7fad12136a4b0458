/*
 * Implements a save dialog for exporting video, where the user picks output height, container
 * format, quality level, file name and folder, and callers read the choices back through
 * properties. The format combo is filled from exportFormats, and each format change rewrites the
 * file name's extension and enables Save only for an available format. Output height, the quality
 * track bar and the bitrate text box are tied together by CalcBitrate, so any of them changing
 * refreshes the others. When shown modally the buttons set DialogResult; otherwise they raise
 * ButtonSaveClicked and ButtonCancelClicked. DesktopConfig carries the chosen combo indices
 * between sessions.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using DraneNia.Skin;
using Control = System.Windows.Forms.Control;
using Label = System.Windows.Forms.Label;
using System.Text;
using VReveal.Tools;
using System.Collections.Generic; // List

namespace VReveal.Share
{
    /// <summary>
    /// Summary description for ShareSavePopup.
    /// </summary>
    public class ShareSavePopup : ISharePopup
    {
        /// <summary>
        /// Source frame size set through InputFrameSize; its height backs the original-size entry,
        /// and the whole size feeds CalcBitrate and CheckCompareMode.
        /// </summary>
        Size _inputFrameSize = new Size();
        bool batchSavingMode = false;
        string _fileName = null;
        /// <summary>
        /// Changed only by setAdvancedView, after the layout for the new mode has been applied.
        /// </summary>
        bool advancedView = false; // false = simple mode, true = advanced mode
        /// <summary>
        /// Fixed output heights with width 0, indexed by frame combo index minus one because index
        /// 0 means original size: index 1 gives 240, 2 gives 480, 3 gives 720 and 4 gives 1080.
        /// </summary>
        List<Size> outputSizes = new List<Size>();
        /// <summary>
        /// Indexed by comboBoxFormat's SelectedIndex throughout, so the combo items must stay in
        /// the order FillComboFormat enumerates them.
        /// </summary>
        private ExportFormats exportFormats = new ExportFormats(false);

        /// <summary>
        /// These three events are raised only when the form is not shown modally.
        /// </summary>
        public event EventHandler ButtonCancelClicked;
        public event EventHandler ButtonSaveClicked;
        public event EventHandler GoToFineTuningClicked;

        #region Windows Form Designer
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private DraneNia.Skin.Button buttonAdvanced;
        private DraneNia.Skin.Button buttonCancel;
        private DraneNia.Skin.Button buttonSave;
        private DraneNia.Skin.ComboBoxEx comboBoxFrameSize;
        private System.Windows.Forms.Panel panelAdvanced;
        private DraneNia.Skin.TrackBar trackBarBitrate;
        private Label labelQuality;
        private DraneNia.Skin.Button buttonBrowse;
        private Label label3;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private Label labelQualitySelection;
        private DraneNia.Skin.TextBoxEx textBoxFileNameShort;
        private Label label8;
        private DraneNia.Skin.ComboBoxEx comboBoxFormat;
        private Label label7;
        private DraneNia.Skin.TextBoxEx textBoxFolder;
        private FolderBrowserDialog folderBrowserDialog;
        private CheckBox checkBoxCompareMode;
        private Label labelCompareMode;
        private Label labelInputResolution;
        private Label labelInputResText;
        private Label label4;
        private Label labelAspectRatio;
        private DraneNia.Skin.vRevealTheme.Theme theme;
        private DraneNia.Skin.Separator separator1;
        private Label labelBitrate;
        private DraneNia.Skin.TextBoxEx textBoxBitrate;
        private System.ComponentModel.IContainer components;
        private Label labelKBPS;
        #endregion

        public ShareSavePopup()
        {
            // Controls must exist before anything below touches them, and FillComboFormat must run
            // before trackBarBitrate_Scroll because CalcBitrate reads the frame combo and the
            // format is needed for the file name.
            InitializeComponent();
            FontPatcher.SetSystemFont(this);

            //
            // Show the controls for the basic save popup
            //
            trackBarBitrate.Value = 2; // Best
            comboBoxFrameSize.DrawItem += new EventHandler(ComboBox_DrawItem);
            FillComboFormat();
            // Called directly to fill the quality label and bitrate text for the preset value 2,
            // since setting Value in code does not raise Scroll.
            trackBarBitrate_Scroll(null, null);
            // Starts collapsed; the advanced panel appears only after buttonAdvanced is clicked.
            AdvancedView = false;
        }

        /// <summary>
        /// Load previous session saving parameters
        /// </summary>
        /// <param name="config"></param>
        public void SetLastSavingParameters(DesktopConfig config)
        {
            // A stored -1 means nothing was saved. Any exception from setting an index is
            // swallowed, so an index the combo no longer has leaves the current selection.
            if (config.saveSettingsFrameSize != -1)
            {
                try
                {
                    this.comboBoxFrameSize.SelectedIndex = config.saveSettingsFrameSize;
                }
                catch (Exception)
                {
                }
            }

            if (config.saveSettingsQualitySettings != -1)
            {
                try
                {
                    // Raises SelectedIndexChanged but not SelectionChangeCommited, so a restored
                    // format that is unavailable stays selected with Save disabled.
                    this.comboBoxFormat.SelectedIndex = config.saveSettingsQualitySettings;
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Store current session saving parameters
        /// </summary>
        /// <param name="config"></param>
        public void GetSavingParameters(ref DesktopConfig config)
        {
            // Raw combo indices are stored; an empty selection is written as -1, which
            // SetLastSavingParameters treats as nothing saved.
            config.saveSettingsCompareMode = this.checkBoxCompareMode.Checked;
            config.saveSettingsFrameSize = this.comboBoxFrameSize.SelectedIndex;
            config.saveSettingsQualitySettings = this.comboBoxFormat.SelectedIndex;
        }

        public bool BatchSavingMode
        {
            get
            {
                return batchSavingMode;
            }

            set
            {
                // Turning batch mode on reruns the frame-size handler so compare mode and bitrate
                // are recomputed; turning it off only stores the flag.
                batchSavingMode = value;
                if (batchSavingMode)
                {
                    comboBoxFrameSize_SelectedIndexChanged(null, null);
                }
            }
        }

        public Size InputFrameSize
        {
            get
            {
                return _inputFrameSize;
            }

            set
            {
                // Refilling through FillCombo also resets the frame-size choice to original size.
                _inputFrameSize = value;
                this.labelInputResolution.Text = value.Height.ToString();
                FillCombo(value);
            }
        }

        public string AspectRatioLabel
        {
            get
            {
                return this.labelAspectRatio.Text;
            }

            set
            {
                this.labelAspectRatio.Text = value;
            }
        }

        /// <summary>
        /// Rebuilds the height list and selects original size. Each entry has width 0; only the
        /// height is read by CalcBitrate and CheckCompareMode.
        /// </summary>
        void FillCombo(Size size) // video size
        {
            outputSizes.Clear();

            outputSizes.Add(new Size(0, 240));
            outputSizes.Add(new Size(0, 480));
            outputSizes.Add(new Size(0, 720));
            outputSizes.Add(new Size(0, 1080));

            this.comboBoxFrameSize.SelectedIndex = 0;
        }

        public Size SelectedFrameSize
        {
            get
            {
                // Index 0 yields width 0 and the source height; for example index 3 yields
                // outputSizes[2], which is (0, 720).
                if (comboBoxFrameSize.SelectedIndex == 0) // original size
                {
                    return new Size(0, _inputFrameSize.Height);
                }
                else
                {
                    return outputSizes[comboBoxFrameSize.SelectedIndex - 1];
                }
            }
        }

        public string Format
        {
            get
            {
                // Extension of the selected format without a dot, since callers add the dot
                // themselves.
                ExportFormat fmt = exportFormats[this.comboBoxFormat.SelectedIndex];
                return fmt.ext;
            }
        }

        public DraneNia.Core.Common.QualitySettings QualitySettings
        {
            get
            {
                // Maps the track bar level through the selected format's own GetSettings.
                ExportFormat fmt = exportFormats[this.comboBoxFormat.SelectedIndex];
                return fmt.GetSettings(Quality);
            }
        }

        public bool CompareMode
        {
            get
            {
                // Reads false whenever CheckCompareMode has disabled the box, even if it is still
                // checked.
                return checkBoxCompareMode.Enabled && checkBoxCompareMode.Checked;
            }

            set
            {
                checkBoxCompareMode.Checked = value;
            }
        }

        public void FillComboFormat()
        {
            comboBoxFormat.Items.Clear();
            foreach (ExportFormat fmt in exportFormats)
            {
                comboBoxFormat.Items.Add(fmt.name);
            }
            // Setting the index in code does not raise SelectionChangeCommited, so it is called by
            // hand to move to the first available format. If none is available, index 0 stays
            // selected and Save is disabled.
            comboBoxFormat.SelectedIndex = 0;
            comboBoxFormat_SelectionChangeCommited(null, null);
        }

        private void comboBoxFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rebuilds the short name with the new extension: "clip.avi" becomes "clip.mp4" when
            // mp4 is chosen, because FileName already swaps a known format extension for the
            // current one.
            textBoxFileNameShort.Text = Path.GetFileNameWithoutExtension(FileName) + "." + Format;
            // Quality controls are enabled for every format except avi.
            EnableQuality(Format != "avi", Format == "mp4");

            ExportFormat fmt = exportFormats[comboBoxFormat.SelectedIndex];
            // Save stays enabled only while an available format is selected.
            this.buttonSave.Enabled = fmt.available;
        }

        private void comboBoxFormat_SelectionChangeCommited(object sender, EventArgs e)
        {
            // Runs on a user-committed choice; if that format is unavailable, the selection jumps
            // to the first available one. The assignment raises SelectedIndexChanged, which
            // refreshes the name and Save button.
            ExportFormat fmt = exportFormats[comboBoxFormat.SelectedIndex];
            if (!fmt.available)
            {
                for (int i = 0; i < exportFormats.Count; ++i)
                {
                    if (exportFormats[i].available)
                    {
                        comboBoxFormat.SelectedIndex = i;
                        return;
                    }
                }
            }
        }

        private void comboBoxFormat_DrawItem(object sender, EventArgs eventArgs)
        {
            DrawItemEventArgs e = eventArgs as DrawItemEventArgs;
            // Only indices 0 to 4 are drawn; any later entry is skipped.
            if (e.Index < 0 || e.Index > 4) return;

            // Focused items are drawn with the highlight brush, but the gray brush below overrides
            // it for unavailable formats.
            Brush myBrush = (e.State & DrawItemState.Focus) != 0 ? SystemBrushes.ButtonHighlight : SystemBrushes.WindowText;

            e.DrawBackground();
            string itemText = comboBoxFormat.Items[e.Index].ToString();

            if (e.Index >= 0)
            {
                ExportFormat fmt = exportFormats[e.Index];
                if (!fmt.available)
                {
                    myBrush = SystemBrushes.GrayText;
                }
            }

            // In trial builds, items matched by ContainsAnyOf against the premium tokens get their
            // premium label drawn first, and the item text is drawn over it.
            if (DraneNia.Protection.DrmUtil.Protection.IsTrialVersion() && ContainsAnyOf(itemText, this.GetPremiumIdentificatorStrings()))
            {
                ComboBox_DrawPremiumLabel(itemText, e);
            }
            e.Graphics.DrawString(itemText, comboBoxFormat.Font, myBrush, new RectangleF(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height));
            e.DrawFocusRectangle();
        }

        /// <summary>
        /// Toggles the quality controls as a group. The bitrate box and both of its labels are
        /// hidden regardless of the arguments.
        /// </summary>
        void EnableQuality(bool qualityEnabled, bool bitrateVisible)
        {
            trackBarBitrate.Enabled = qualityEnabled;
            labelQuality.Enabled = qualityEnabled;

            labelQualitySelection.Enabled = qualityEnabled;

            labelBitrate.Visible = false;
            this.textBoxBitrate.Visible = false;
            this.labelKBPS.Visible = false;
        }

        public DraneNia.Core.Common.videoQuality Quality
        {
            get
            {
                // Track bar positions 0 to 2 are cast directly to videoQuality.
                return (DraneNia.Core.Common.videoQuality)trackBarBitrate.Value;
            }
        }

        public string FileName
        {
            get
            {
                // Derives the full path from the text boxes rather than from _fileName, so edits
                // in the box are always reflected.
                string fileName = this.textBoxFileNameShort.Text;
                string currentExtension = Path.GetExtension(fileName);
                // Strips the dot that Path.GetExtension keeps, so the extension compares with
                // format extensions.
                if (currentExtension.IndexOf('.') == 0)
                {
                    currentExtension = currentExtension.Substring(1);
                }

                bool hasExtensionAlready = false;
                foreach (ExportFormat fmt in exportFormats)
                {
                    if (fmt.ext == currentExtension)
                    {
                        hasExtensionAlready = true;
                        break;
                    }
                }

                // A known format extension is replaced and anything else is kept and appended to.
                // With mp4 selected, "trip.avi" becomes "trip.mp4", and "trip" or "trip.v1"
                // becomes "trip.mp4" or "trip.v1.mp4", assuming no format uses "v1".
                if (hasExtensionAlready)
                {
                    fileName = Path.GetFileNameWithoutExtension(fileName) + "." + Format;
                }
                else
                {
                    fileName = fileName + "." + Format;
                }

                return Path.Combine(this.textBoxFolder.Text, fileName);
            }
            set
            {
                // Splits a full path into the name and folder boxes. The extension is left as
                // typed until the getter rewrites it.
                _fileName = value;
                textBoxFileNameShort.Text = Path.GetFileName(value);
                textBoxFolder.Text = Path.GetDirectoryName(value);
            }
        }

        public string FileNameShort
        {
            get
            {
                return this.textBoxFileNameShort.Text;
            }
        }

        public string FileFolder
        {
            get
            {
                return this.textBoxFolder.Text;
            }
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            // The folder box is read-only, so this dialog is the way to change it; cancelling
            // keeps the old folder.
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                this.textBoxFolder.Text = folderBrowserDialog.SelectedPath;
            }
        }

        public bool AdvancedView
        {
            get
            {
                return this.advancedView;
            }
            set
            {
                setAdvancedView(value);
            }
        }

        /// <summary>
        /// Resizes the form to show or hide panelAdvanced and moves Save and Cancel under whichever
        /// panel is last. The button label switches to the localized text for the other mode.
        /// </summary>
        private void setAdvancedView(bool value)
        {
            if (value)
            {
                this.ClientSize = new Size(this.ClientSize.Width, this.Padding.Vertical + panel1.Height + panelAdvanced.Height + buttonCancel.Height);

                // Recentres vertically on the open form named "MainForm", so that form must be
                // open when advanced view is turned on.
                Top = (System.Windows.Forms.Application.OpenForms["MainForm"].Height - this.Height) / 2;

                this.panelAdvanced.Visible = true;
                this.separator1.Visible = true;
                this.buttonSave.Top = this.panelAdvanced.Bottom;
                this.buttonCancel.Top = this.panelAdvanced.Bottom;
                String advanceButtonUserControl = Localization.useString("strLocBtnBasic");
                this.buttonAdvanced.Text = advanceButtonUserControl;
            }
            else
            {
                // Collapsing shrinks the form to panel1 and lines the buttons up with
                // buttonAdvanced; unlike expanding, it does not recentre the form.
                this.ClientSize = new Size(this.ClientSize.Width, this.Padding.Vertical + panel1.Height);
                String advanceButtonUserControl = Localization.useString("strLocBtnAdvanced");
                this.buttonAdvanced.Text = advanceButtonUserControl;
                this.panelAdvanced.Visible = false;
                this.separator1.Visible = false;
                this.buttonSave.Top = this.buttonAdvanced.Top + this.Padding.Top;
                this.buttonCancel.Top = this.buttonAdvanced.Top + this.Padding.Top;
            }

            this.advancedView = value;
        }

        private void buttonAdvanced_Click(object sender, EventArgs e)
        {
            this.AdvancedView = !this.AdvancedView;
            // Refreshes the bitrate text, which may be stale if the frame size changed while the
            // panel was hidden.
            this.textBoxBitrate.Text = CalcBitrate(this.trackBarBitrate.Value).ToString();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // A modal form closes on the DialogResult assignment; when embedded, the owner decides
            // through the event.
            if (this.Modal)
            {
                this.DialogResult = DialogResult.Cancel;
            }
            else
            {
                if (ButtonCancelClicked != null)
                {
                    ButtonCancelClicked(this, e);
                }
            }
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            if (this.Modal)
            {
                // The name and folder are read before the setter runs, then the unique path from
                // ProcessVideo.GetUniqueFileName is split back into both boxes, so callers read
                // the final path after OK.
                this.FileName = ProcessVideo.GetUniqueFileName(
                    this.FileFolder, 
                    Path.GetFileNameWithoutExtension(this.FileNameShort), 
                    "",
                    this.Format);

                this.DialogResult = DialogResult.OK;
            }
            else
            {
                // Normalises the box to the name FileName would produce, so handlers reading
                // FileNameShort see the corrected extension.
                textBoxFileNameShort.Text = Path.GetFileName(this.FileName);

                EventHandler handler = ButtonSaveClicked;
                if (handler != null)
                {
                    handler(this, e);
                }
            }
        }

        void UpdateQualityText()
        {
            // Maps positions 0 to 2 to localized good, better and best; any other value leaves the
            // label unchanged.
            switch (trackBarBitrate.Value)
            {
                case 0: this.labelQualitySelection.Text = Localization.useString("strLocQualityGood"); break;
                case 1: this.labelQualitySelection.Text = Localization.useString("strLocQualityBetter"); break;
                case 2: this.labelQualitySelection.Text = Localization.useString("strLocQualityBest"); break;
            }
        }

        /// <summary>
        /// Raised also when Validating sets Value in code, and it keeps only the label in step; the
        /// bitrate text is set by the caller.
        /// </summary>
        private void trackBarBitrate_ValueChanged(object sender, EventArgs e)
        {
            UpdateQualityText();
        }

        private void trackBarBitrate_Scroll(object sender, EventArgs e)
        {
            UpdateQualityText();
            // Scroll comes from user movement, so the bitrate text is recomputed for the new level
            // here.
            this.textBoxBitrate.Text = CalcBitrate(this.trackBarBitrate.Value).ToString();
        }

        /// <summary>
        /// Snaps the typed number to the nearest of the three preset bitrates using midpoints. For
        /// a 1280x720 target the presets are 2700, 5400 and 10800, the thresholds are 4050 and
        /// 8100, and typing 6000 gives level 1 and the text 5400. Text that is not a number falls
        /// to the highest level. The event is never cancelled.
        /// </summary>
        private void textBoxBitrate_Validating(object sender, CancelEventArgs e)
        {
            int lowest = CalcBitrate(0);
            int high = CalcBitrate(1);
            int highest = CalcBitrate(2);
            int lowThreshold = (lowest + high) / 2;
            int highThreshold = (high + highest) / 2;
            int val = highest;

            bool inputable = Int32.TryParse(this.textBoxBitrate.Text, out val);
            if (!inputable)
            {
                val = highest;
            }

            int quality = (val <= lowThreshold) ? 0 : (val <= highThreshold) ? 1 : 2;

            this.textBoxBitrate.Text = CalcBitrate(quality).ToString();
            this.trackBarBitrate.Value = quality;
        }

        int CalcBitrate(int qualityIndex)
        {
            // Level 2 or above uses factor 1.0, level 1 uses 0.5, and anything lower uses 0.25.
            double QualityConstant = qualityIndex >= 2 ? 1.0 : qualityIndex == 1 ? 0.5 : 0.25;

            Size videoSize = ShareController.GetTargetSize(this.InputFrameSize, this.SelectedFrameSize.Height);

            // The factor comes first, so the product is computed in double and the large pixel
            // count cannot overflow an int. At factor 1.0, 1280x720 gives 921600 * 12 / 1024 =
            // 10800, truncated to int.
            return (int)(QualityConstant * videoSize.Width * videoSize.Height * 12 / 1024);
        }

        /// <summary>
        /// Form RenderForm ESC로 꺼지는것을 방지
        /// </summary>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // While the bitrate box or a child of it is focused, digits, Backspace, Tab, Return,
            // Escape and Delete skip base dialog handling, so Escape there does not trigger the
            // form's CancelButton. Every other key is reported handled, and other controls get
            // normal handling.
            Control active = this.ActiveControl;

            if (active != null && active.Visible)
            {
                // There are textBoxBitrate and unit("kbps") label. to get textBoxBitrate
                if (active == textBoxBitrate || active.Parent != null && active.Parent == textBoxBitrate)
                {
                    if ((keyData >= Keys.D0 && keyData <= Keys.D9) || (keyData >= Keys.NumPad0 && keyData <= Keys.NumPad9))
                        return false;

                    switch (keyData)
                    {
                        case Keys.Tab:
                        case Keys.Return:
                        case Keys.Escape:
                        case Keys.Delete:
                            return false;
                    }

                    return keyData != Keys.Back;
                }
            }

            return base.ProcessDialogKey(keyData);
        }

        private void textBoxBitrate_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Moving focus to the track bar leaves the box, which lets its Validating handler snap
            // the typed value.
            if (e.KeyData == Keys.Tab || e.KeyData == Keys.Return || e.KeyData == Keys.Escape)
            {
                this.trackBarBitrate.Focus();
            }
        }

        /// <summary>
        /// True for every NT 6.x version, because only the major number is checked.
        /// </summary>
        public static bool isOSVista()
        {
            bool isVista = false;
            System.OperatingSystem osInfo = System.Environment.OSVersion;
            if ((osInfo.Platform == System.PlatformID.Win32NT) && (osInfo.Version.Major == 6))
            {
                isVista = true;
            }
            return isVista;
        }

        private void textBoxFileNameShort_KeyDown(object sender, KeyEventArgs e)
        {
            // Suppresses keys that TextBoxEx.InvalidFileNameKeyValue reports for the key value, so
            // they never reach the name box.
            e.SuppressKeyPress = TextBoxEx.InvalidFileNameKeyValue(e.KeyValue);
        }

        private void comboBoxFrameSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new output height can change both compare-mode eligibility and the bitrate
            // estimate.
            CheckCompareMode();

            this.textBoxBitrate.Text = CalcBitrate(this.trackBarBitrate.Value).ToString();
        }

        private void CheckCompareMode()
        {
            // Compare mode is allowed only for small outputs. Choosing 720 or 1080 disables it,
            // choosing 240 or 480 enables it, and original size enables it only when the source
            // height is 576 or less; a 1920x1080 source gives (0, 1080) and is disabled.
            if (SelectedFrameSize == Size.Empty &&
                !(this.InputFrameSize.Width <= 960 && this.InputFrameSize.Height <= 1080))
            {
                checkBoxCompareMode.Enabled = false;
                return;
            }

            if (SelectedFrameSize.Height > 576)
            {
                checkBoxCompareMode.Enabled = false;
                return;
            }

            checkBoxCompareMode.Enabled = true;
        }

        /// <summary>
        /// Reset form that are shared controls like format combo box
        /// </summary>
        public override void ResetForm()
        {
            // Clears compare mode and refills the formats, which reselects the first available
            // format.
            this.CompareMode = false;
            FillComboFormat();
        }

        /// <summary>
        /// Premium feature identificators string array that are applied to combo,check,namelabel
        /// </summary>
        /// <returns></returns>
        public override string[] GetPremiumIdentificatorStrings()
        {
            // Substrings checked against each format name in comboBoxFormat_DrawItem for trial
            // builds.
            return new string[] { "(HD)", "(MP4)" };
        }

        private void linkLabelChangeAspectRatio_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Forwards the click with empty event arguments to whoever owns the fine-tuning view.
            if (GoToFineTuningClicked != null)
            {
                GoToFineTuningClicked(this, new EventArgs());
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed disposal releases the container that holds the theme component.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShareSavePopup));
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.panel1 = new System.Windows.Forms.Panel();
            this.separator1 = new DraneNia.Skin.Separator();
            this.comboBoxFormat = new DraneNia.Skin.ComboBoxEx();
            this.theme = new DraneNia.Skin.vRevealTheme.Theme(this.components);
            this.label7 = new System.Windows.Forms.Label();
            this.comboBoxFrameSize = new DraneNia.Skin.ComboBoxEx();
            this.buttonAdvanced = new DraneNia.Skin.Button();
            this.labelInputResolution = new System.Windows.Forms.Label();
            this.labelInputResText = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonCancel = new DraneNia.Skin.Button();
            this.buttonSave = new DraneNia.Skin.Button();
            this.panelAdvanced = new System.Windows.Forms.Panel();
            this.textBoxBitrate = new DraneNia.Skin.TextBoxEx();
            this.labelBitrate = new System.Windows.Forms.Label();
            this.labelAspectRatio = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.checkBoxCompareMode = new System.Windows.Forms.CheckBox();
            this.labelCompareMode = new System.Windows.Forms.Label();
            this.textBoxFolder = new DraneNia.Skin.TextBoxEx();
            this.textBoxFileNameShort = new DraneNia.Skin.TextBoxEx();
            this.label8 = new System.Windows.Forms.Label();
            this.buttonBrowse = new DraneNia.Skin.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.labelQualitySelection = new System.Windows.Forms.Label();
            this.trackBarBitrate = new DraneNia.Skin.TrackBar();
            this.labelQuality = new System.Windows.Forms.Label();
            this.labelKBPS = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panelAdvanced.SuspendLayout();
            this.SuspendLayout();
            // 
            // saveFileDialog
            // 
            resources.ApplyResources(this.saveFileDialog, "saveFileDialog");
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.separator1);
            this.panel1.Controls.Add(this.comboBoxFormat);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.comboBoxFrameSize);
            this.panel1.Controls.Add(this.buttonAdvanced);
            this.panel1.Controls.Add(this.labelInputResolution);
            this.panel1.Controls.Add(this.labelInputResText);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Name = "panel1";
            // 
            // separator1
            // 
            this.separator1.CornerSize = new System.Drawing.Size(0, 0);
            this.separator1.CustomCornerSize = false;
            this.separator1.ForeColor = System.Drawing.Color.LightGray;
            this.separator1.ImageSet = "button";
            resources.ApplyResources(this.separator1, "separator1");
            this.separator1.Name = "separator1";
            this.separator1.Orientation = DraneNia.Skin.Separator.SeparatorOrientation.Horizontal;
            this.separator1.ReceiveMouseEvents = true;
            this.separator1.Theme = null;
            // 
            // comboBoxFormat
            // 
            this.comboBoxFormat.BackColor = System.Drawing.Color.Transparent;
            this.comboBoxFormat.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxFormat.DropDownHeight = 106;
            this.comboBoxFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFormat.DropDownWidth = 178;
            this.comboBoxFormat.DroppedDown = false;
            this.comboBoxFormat.ForeColor = System.Drawing.Color.White;
            this.comboBoxFormat.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxFormat, "comboBoxFormat");
            this.comboBoxFormat.Name = "comboBoxFormat";
            this.comboBoxFormat.ReceiveMouseEvents = true;
            this.comboBoxFormat.SelectedIndex = -1;
            this.comboBoxFormat.Theme = this.theme;
            this.comboBoxFormat.DrawItem += new System.EventHandler(this.comboBoxFormat_DrawItem);
            this.comboBoxFormat.SelectionChangeCommited += new System.EventHandler(this.comboBoxFormat_SelectionChangeCommited);
            this.comboBoxFormat.SelectedIndexChanged += new System.EventHandler(this.comboBoxFormat_SelectedIndexChanged);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // comboBoxFrameSize
            // 
            this.comboBoxFrameSize.BackColor = System.Drawing.Color.Transparent;
            this.comboBoxFrameSize.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxFrameSize.DropDownHeight = 106;
            this.comboBoxFrameSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFrameSize.DropDownWidth = 178;
            this.comboBoxFrameSize.DroppedDown = false;
            this.comboBoxFrameSize.FormattingEnabled = true;
            this.comboBoxFrameSize.Items.AddRange(new object[] {
            resources.GetString("comboBoxFrameSize.Items"),
            resources.GetString("comboBoxFrameSize.Items1"),
            resources.GetString("comboBoxFrameSize.Items2"),
            resources.GetString("comboBoxFrameSize.Items3"),
            resources.GetString("comboBoxFrameSize.Items4")});
            resources.ApplyResources(this.comboBoxFrameSize, "comboBoxFrameSize");
            this.comboBoxFrameSize.Name = "comboBoxFrameSize";
            this.comboBoxFrameSize.ReceiveMouseEvents = true;
            this.comboBoxFrameSize.SelectedIndex = 0;
            this.comboBoxFrameSize.Theme = this.theme;
            this.comboBoxFrameSize.SelectedIndexChanged += new System.EventHandler(this.comboBoxFrameSize_SelectedIndexChanged);
            // 
            // buttonAdvanced
            // 
            this.buttonAdvanced.Checked = false;
            this.buttonAdvanced.CheckOnClick = false;
            this.buttonAdvanced.CornerSize = new System.Drawing.Size(0, 0);
            this.buttonAdvanced.CustomCornerSize = false;
            this.buttonAdvanced.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonAdvanced.Image = null;
            this.buttonAdvanced.ImageDown = null;
            this.buttonAdvanced.ImageOver = null;
            this.buttonAdvanced.ImageSet = "button";
            this.buttonAdvanced.ImageSize = new System.Drawing.Size(0, 0);
            resources.ApplyResources(this.buttonAdvanced, "buttonAdvanced");
            this.buttonAdvanced.Name = "buttonAdvanced";
            this.buttonAdvanced.OverlayImage = null;
            this.buttonAdvanced.RadioButton = false;
            this.buttonAdvanced.ReceiveMouseEvents = true;
            this.buttonAdvanced.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonAdvanced.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.buttonAdvanced.Theme = this.theme;
            this.buttonAdvanced.Click += new System.EventHandler(this.buttonAdvanced_Click);
            // 
            // labelInputResolution
            // 
            resources.ApplyResources(this.labelInputResolution, "labelInputResolution");
            this.labelInputResolution.Name = "labelInputResolution";
            // 
            // labelInputResText
            // 
            resources.ApplyResources(this.labelInputResText, "labelInputResText");
            this.labelInputResText.Name = "labelInputResText";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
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
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.OverlayImage = null;
            this.buttonCancel.RadioButton = false;
            this.buttonCancel.ReceiveMouseEvents = true;
            this.buttonCancel.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.buttonCancel.Theme = this.theme;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonSave
            // 
            resources.ApplyResources(this.buttonSave, "buttonSave");
            this.buttonSave.Checked = false;
            this.buttonSave.CheckOnClick = false;
            this.buttonSave.CornerSize = new System.Drawing.Size(0, 0);
            this.buttonSave.CustomCornerSize = false;
            this.buttonSave.DialogResult = System.Windows.Forms.DialogResult.None;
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
            this.buttonSave.Theme = this.theme;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // panelAdvanced
            // 
            this.panelAdvanced.Controls.Add(this.labelKBPS);
            this.panelAdvanced.Controls.Add(this.textBoxBitrate);
            this.panelAdvanced.Controls.Add(this.labelBitrate);
            this.panelAdvanced.Controls.Add(this.labelAspectRatio);
            this.panelAdvanced.Controls.Add(this.label4);
            this.panelAdvanced.Controls.Add(this.checkBoxCompareMode);
            this.panelAdvanced.Controls.Add(this.labelCompareMode);
            this.panelAdvanced.Controls.Add(this.textBoxFolder);
            this.panelAdvanced.Controls.Add(this.textBoxFileNameShort);
            this.panelAdvanced.Controls.Add(this.label8);
            this.panelAdvanced.Controls.Add(this.buttonBrowse);
            this.panelAdvanced.Controls.Add(this.label3);
            this.panelAdvanced.Controls.Add(this.labelQualitySelection);
            this.panelAdvanced.Controls.Add(this.trackBarBitrate);
            this.panelAdvanced.Controls.Add(this.labelQuality);
            resources.ApplyResources(this.panelAdvanced, "panelAdvanced");
            this.panelAdvanced.Name = "panelAdvanced";
            // 
            // textBoxBitrate
            // 
            resources.ApplyResources(this.textBoxBitrate, "textBoxBitrate");
            this.textBoxBitrate.MaxLength = 32767;
            this.textBoxBitrate.Multiline = false;
            this.textBoxBitrate.Name = "textBoxBitrate";
            this.textBoxBitrate.PasswordChar = '\0';
            this.textBoxBitrate.ReadOnly = false;
            this.textBoxBitrate.ReceiveMouseEvents = true;
            this.textBoxBitrate.TabStop = false;
            this.textBoxBitrate.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxBitrate.Theme = this.theme;
            this.textBoxBitrate.UseSystemPasswordChar = false;
            this.textBoxBitrate.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBoxBitrate_PreviewKeyDown);
            this.textBoxBitrate.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxBitrate_Validating);
            // 
            // labelBitrate
            // 
            resources.ApplyResources(this.labelBitrate, "labelBitrate");
            this.labelBitrate.Name = "labelBitrate";
            // 
            // labelAspectRatio
            // 
            resources.ApplyResources(this.labelAspectRatio, "labelAspectRatio");
            this.labelAspectRatio.Name = "labelAspectRatio";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // checkBoxCompareMode
            // 
            resources.ApplyResources(this.checkBoxCompareMode, "checkBoxCompareMode");
            this.checkBoxCompareMode.Name = "checkBoxCompareMode";
            this.checkBoxCompareMode.UseVisualStyleBackColor = true;
            // 
            // labelCompareMode
            // 
            resources.ApplyResources(this.labelCompareMode, "labelCompareMode");
            this.labelCompareMode.Name = "labelCompareMode";
            // 
            // textBoxFolder
            // 
            resources.ApplyResources(this.textBoxFolder, "textBoxFolder");
            this.textBoxFolder.MaxLength = 32767;
            this.textBoxFolder.Multiline = false;
            this.textBoxFolder.Name = "textBoxFolder";
            this.textBoxFolder.PasswordChar = '\0';
            this.textBoxFolder.ReadOnly = true;
            this.textBoxFolder.ReceiveMouseEvents = true;
            this.textBoxFolder.TabStop = false;
            this.textBoxFolder.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxFolder.Theme = this.theme;
            this.textBoxFolder.UseSystemPasswordChar = false;
            // 
            // textBoxFileNameShort
            // 
            resources.ApplyResources(this.textBoxFileNameShort, "textBoxFileNameShort");
            this.textBoxFileNameShort.MaxLength = 32767;
            this.textBoxFileNameShort.Multiline = false;
            this.textBoxFileNameShort.Name = "textBoxFileNameShort";
            this.textBoxFileNameShort.PasswordChar = '\0';
            this.textBoxFileNameShort.ReadOnly = false;
            this.textBoxFileNameShort.ReceiveMouseEvents = true;
            this.textBoxFileNameShort.TabStop = false;
            this.textBoxFileNameShort.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxFileNameShort.Theme = this.theme;
            this.textBoxFileNameShort.UseSystemPasswordChar = false;
            this.textBoxFileNameShort.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxFileNameShort_KeyDown);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Checked = false;
            this.buttonBrowse.CheckOnClick = false;
            this.buttonBrowse.CornerSize = new System.Drawing.Size(0, 0);
            this.buttonBrowse.CustomCornerSize = false;
            this.buttonBrowse.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonBrowse.Image = null;
            this.buttonBrowse.ImageDown = null;
            this.buttonBrowse.ImageOver = null;
            this.buttonBrowse.ImageSet = "button";
            this.buttonBrowse.ImageSize = new System.Drawing.Size(0, 0);
            resources.ApplyResources(this.buttonBrowse, "buttonBrowse");
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.OverlayImage = null;
            this.buttonBrowse.RadioButton = false;
            this.buttonBrowse.ReceiveMouseEvents = true;
            this.buttonBrowse.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonBrowse.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.buttonBrowse.Theme = this.theme;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // labelQualitySelection
            // 
            resources.ApplyResources(this.labelQualitySelection, "labelQualitySelection");
            this.labelQualitySelection.Name = "labelQualitySelection";
            // 
            // trackBarBitrate
            // 
            this.trackBarBitrate.CornerSize = new System.Drawing.Size(0, 0);
            this.trackBarBitrate.CustomCornerSize = false;
            this.trackBarBitrate.CustomHotPoint = false;
            this.trackBarBitrate.DefaultValue = -1;
            this.trackBarBitrate.DrawFocusedRect = false;
            this.trackBarBitrate.HasSelection = false;
            this.trackBarBitrate.HotPoint = new System.Drawing.Point(0, 0);
            this.trackBarBitrate.ImageSet = "trackbar";
            resources.ApplyResources(this.trackBarBitrate, "trackBarBitrate");
            this.trackBarBitrate.LargeChange = 1;
            this.trackBarBitrate.LockingValue = -1;
            this.trackBarBitrate.Maximum = 2;
            this.trackBarBitrate.Minimum = 0;
            this.trackBarBitrate.MinimumSelection = 0;
            this.trackBarBitrate.Name = "trackBarBitrate";
            this.trackBarBitrate.ProcessMouseWheel = true;
            this.trackBarBitrate.ReceiveMouseEvents = true;
            this.trackBarBitrate.SelectionEnd = 0;
            this.trackBarBitrate.SelectionStart = 0;
            this.trackBarBitrate.ShowTickMarks = DraneNia.Skin.TrackBar.TickMarks.None;
            this.trackBarBitrate.SmallChange = 1;
            this.trackBarBitrate.Theme = this.theme;
            this.trackBarBitrate.TickFrequency = 10;
            this.trackBarBitrate.Value = 2;
            this.trackBarBitrate.ValueChanged += new System.EventHandler(this.trackBarBitrate_ValueChanged);
            this.trackBarBitrate.Scroll += new System.EventHandler(this.trackBarBitrate_Scroll);
            // 
            // labelQuality
            // 
            resources.ApplyResources(this.labelQuality, "labelQuality");
            this.labelQuality.Name = "labelQuality";
            // 
            // labelKBPS
            // 
            resources.ApplyResources(this.labelKBPS, "labelKBPS");
            this.labelKBPS.Name = "labelKBPS";
            // 
            // ShareSavePopup
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(42)))), ((int)(((byte)(45)))));
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.panelAdvanced);
            this.Controls.Add(this.panel1);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShareSavePopup";
            this.Opacity = 0.97D;
            this.ShowInTaskbar = false;
            this.panel1.ResumeLayout(false);
            this.panelAdvanced.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
