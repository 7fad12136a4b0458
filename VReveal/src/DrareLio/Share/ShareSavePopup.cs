/*
 * Drives a save dialog in which the user picks an export format, an output height, a quality level
 * from 0 to 2, a folder and a file name, plus compare-mode and 2x upscale options; callers then
 * read these choices back through properties. The format list comes from one ExportFormats
 * collection whose index matches the combo index, and format changes rewrite the extension, enable
 * or disable quality and Save, and skip formats marked unavailable. The frame-size choice decides
 * whether the compare and upscale checkboxes are enabled. The form works either as a modal dialog,
 * where Save and Cancel set DialogResult, or embedded in another form, where they raise events
 * instead. InputFrameSize must be set before SelectedFrameSize is read for any entry past the
 * first, because only that setter fills the size list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TalvaTia;
using DrareLio.Controls;
using DrareLio.Tools;
using IO = System.IO;
using DRM = DraneNia.Protection.DrmUtil;
using DraneNia.Core;
using DraneNia.Tools;

namespace DrareLio.Share{
	public partial class ShareSavePopup : ISharePopup{
		#region events
		/// <summary>
		/// Private backing delegate; the public event below only forwards add and remove to it, and
		/// buttonCancel_Click raises it only when the form is not modal.
		/// </summary>
		event System.EventHandler cancelClicked;
		public event System.EventHandler ButtonCancelClicked {
			add { cancelClicked += value; }
			remove { cancelClicked -= value; }
		}

		event System.EventHandler saveClicked;
		public event System.EventHandler ButtonSaveClicked {
			add { saveClicked += value; }
			remove { saveClicked -= value; }
		}

		event System.EventHandler fineTuningClicked;
		public event System.EventHandler GoToFineTuningClicked {
			add { fineTuningClicked += value; }
			remove { fineTuningClicked -= value; }
		}
		#endregion

		#region data
		/// <summary>
		/// When true, the frame-size handler enables the upscale checkbox without asking
		/// AllowUpscale.
		/// </summary>
		bool batchSavingMode = false;

		private Size _inputFrameSize = new Size();
        #endregion

        #region data members
        bool _moveable = false;
		/// <summary>
		/// Top of buttonAdvanced as laid out by the designer, captured in the constructor;
		/// setAdvancedView positions the panel relative to it.
		/// </summary>
		int _locationAdvanced=0;
		/// <summary>
		/// Only written by the FileName setter; the FileName getter rebuilds the path from the two
		/// text boxes instead.
		/// </summary>
		String _fileName;

        /// <summary>
        /// Heights for frame-size combo entries 1 to 4; entry 0 means keep the input height, so
        /// entry i maps to outputSizes[i - 1].
        /// </summary>
        List<Size> outputSizes = new List<Size>();

        ExportFormats exportFormats = new ExportFormats(false);
		#endregion

        #region constructor
        public ShareSavePopup() {
			InitializeComponent();

            FontPatcher.SetSystemFont(this);

			vScrollBar1.Minimum = 0;
			// The scroll range spans the whole panel and one page equals the form height.
			vScrollBar1.Maximum = panel1.Height;
			vScrollBar1.LargeChange = this.Height;
			vScrollBar1.SmallChange = 5;
			vScrollBar1.Value = 0;

			trackBarBitrate.Value = 2;
			_locationAdvanced = buttonAdvanced.Top;
			comboBoxFrameSize.DrawItem += ComboBox_DrawItem;
			// Must follow InitializeComponent and the exportFormats field, since it fills the
			// combo from that collection.
			FillComboFormat();

            // Trial builds keep the premium background on the upscale panel; other builds drop it.
            if (! DRM.Protection.IsTrialVersion()){
                this.panelUpscale.BackgroundImage = null;
            }

            // Centres the Good label under the first tick and the Best label under the mirrored
            // tick at the right end of the bar.
            labelQualityGood.Left = trackBarBitrate.Left + trackBarBitrate.FirstTickPos - labelQualityGood.Width / 2;
            labelQualityBest.Left = trackBarBitrate.Right - trackBarBitrate.FirstTickPos - labelQualityBest.Width / 2;
            linkLabelChangeAspectRatio.Left = textBoxFileNameShort.Right - linkLabelChangeAspectRatio.Width;

                if (CarmelTools.dpiIsChanged) {

                this.panelUpscale.BackgroundImage = CarmelTools.FixDPI(this.panelUpscale.BackgroundImage);

            }
        }

            #endregion
            #region properties
            public bool BatchSavingMode {
			get { return batchSavingMode; }
			set { 
				batchSavingMode = value;
				if (batchSavingMode) {
					// Reruns the frame-size handler so the upscale checkbox is re-enabled at once,
					// not only on the next frame-size change.
					this.comboBoxFrameSize_SelectedIndexChanged(null, null);
				}
			}
		}



        override public Size InputFrameSize {
			get { return _inputFrameSize; }
			set { 
				_inputFrameSize = value;
				labelInputResolution.Text = value.Height + "";
				// FillCombo ignores its argument: it rebuilds the same four heights and selects
				// entry 0.
				this.FillCombo(value);
                this.checkBoxUpscaleToSR.Enabled = this.AllowUpscale();
			}
		}

		public String AspectRatioLabel {
			get { return labelAspectRatio.Text; }
			set { labelAspectRatio.Text = value; }
		}

		private void FillCombo(Size size) {
			outputSizes.Clear();
			outputSizes.Add(new Size(0, 240));
			outputSizes.Add(new Size(0, 480));
			outputSizes.Add(new Size(0, 720));
			outputSizes.Add(new Size(0, 1080));
			this.comboBoxFrameSize.SelectedIndex = 0;
		}



		/// <summary>
		/// Example: with an input of 1280x720, entry 0 gives (0, 720) and entry 2 gives (0, 480);
		/// width is always 0 here.
		/// </summary>
		override public Size SelectedFrameSize {
			get {
				if (this.comboBoxFrameSize.SelectedIndex == 0)
					return new Size(0, this._inputFrameSize.Height);
				return outputSizes[comboBoxFrameSize.SelectedIndex - 1];
			}
		}

		public String Format {
			get {
				ExportFormat fmt = exportFormats[comboBoxFormat.SelectedIndex];
				return fmt.ext;
			}
		}

		/// <summary>
		/// Get QualitySettings based on new QualityForm
		/// </summary>
		public DraneNia.Core.Common.QualitySettings QualitySettings {
			get {
				ExportFormat fmt = exportFormats[comboBoxFormat.SelectedIndex];
				return fmt.GetSettings(Quality);
			}
		}

		public bool CompareMode {
			get { return checkBoxCompareMode.Enabled && checkBoxCompareMode.Checked; }
			set { checkBoxCompareMode.Checked = value; }
		}

        #endregion
        /// <summary>
        /// Fills ComboBox with format items (avi etc.)
        /// </summary>
        public void FillComboFormat(){
			comboBoxFormat.Items.Clear();
			// Item order must match exportFormats order, because every handler indexes
			// exportFormats by the combo's SelectedIndex.
			foreach (var ef in exportFormats) {
				comboBoxFormat.Items.Add(ef.name);
			}
			comboBoxFormat.SelectedIndex = 0;
			// Called directly so that, if format 0 is unavailable, the selection moves to the
			// first available one without waiting for a user commit.
			comboBoxFormat_SelectionChangeCommited(null, null);
		}



		private void comboBoxFormat_SelectedIndexChanged(object sender, EventArgs e) {
			// FileName already carries the old-or-new extension, so stripping it and appending
			// Format turns "clip.avi" into "clip.mp4" when mp4 is chosen.
			textBoxFileNameShort.Text = System.IO.Path.GetFileNameWithoutExtension(FileName) + "." + Format;
			// Quality slider and its labels are disabled for the avi format only.
			EnableQuality(Format != "avi");
			ExportFormat fmt = exportFormats[comboBoxFormat.SelectedIndex];
			buttonSave.Enabled = fmt.available;
			buttonVideoProperties.Enabled = fmt.fileFormat == ExportFileFormat.DIVX;
		}
		private void comboBoxFormat_SelectionChangeCommited(object sender, EventArgs e) {
			ExportFormat fmt = exportFormats[comboBoxFormat.SelectedIndex];
			// Falls forward to the first available format; if none is available, the unavailable
			// selection stays and Save remains disabled.
			if (!fmt.available) {
				for (int i = 0; i < exportFormats.Count; i++)
					if (exportFormats[i].available) {
						comboBoxFormat.SelectedIndex = i;
						break;
					}
			}
		}

		private void comboBoxFormat_DrawItem(object sender, EventArgs eventArgs) {
			DrawItemEventArgs e = eventArgs as DrawItemEventArgs;
			// Only the first five items are drawn; a list with more formats would leave the rest
			// blank.
			if (e.Index < 0 || e.Index > 4)
				return;
			Brush brush = ((e.State & DrawItemState.Focus) != 0) ? SystemBrushes.ButtonHighlight : SystemBrushes.WindowText;
			e.DrawBackground();
			string s = comboBoxFormat.Items[e.Index].ToString();
			if (e.Index >= 0) {
				ExportFormat fmt = exportFormats[e.Index];
				if (!fmt.available)
					brush = SystemBrushes.GrayText;
			}

			// In trial builds, names containing a marker from GetPremiumIdentificatorStrings get
			// the premium label drawn before the text.
			if (DRM.Protection.IsTrialVersion()) {
				if (ContainsAnyOf(s, GetPremiumIdentificatorStrings())) {
					ComboBox_DrawPremiumLabel(s, e);
				}
			}
			
			e.Graphics.DrawString(s, comboBoxFormat.Font, brush, new RectangleF((float) e.Bounds.X, (float) e.Bounds.Y, 
				(float) e.Bounds.Width, (float) e.Bounds.Height));
			e.DrawFocusRectangle();
		}

		private void EnableQuality(bool p) {
			trackBarBitrate.Enabled = p;
			labelQuality.Enabled = p;
			labelQualityBest.Enabled = p;
			labelQualityBetter.Enabled = p;
			labelQualityGood.Enabled = p;
		}

        #region properties
        public DraneNia.Core.Common.videoQuality Quality {
			get {
				int value = trackBarBitrate.Value;
				// Cast of the slider position, whose designer range is 0 to 2, straight onto the
				// videoQuality enum.
				return (DraneNia.Core.Common.videoQuality) value;
			}
		}
        #endregion


        #region filename
        //nazev jak chceme aby se ukladalo
        public string FileName {
			get {
				string fnshort = textBoxFileNameShort.Text;
				string newext = IO.Path.GetExtension(fnshort);
				// GetExtension returns the dot, so ".mp4" becomes "mp4" for comparison with the
				// format extensions.
				if (newext.IndexOf('.') == 0)
					newext = newext.Substring(1);
				bool found = false;
				foreach (var fmt in exportFormats) {
					if (fmt.ext == newext) {
						found = true;
						break;
					}
				}
				// A known extension is replaced, anything else is kept and the format appended:
				// "clip.mp4" becomes "clip.avi" with avi selected, while "clip.v2" becomes
				// "clip.v2.avi".
				if (found) {
					fnshort = IO.Path.GetFileNameWithoutExtension(fnshort) + "." + Format;
				} else
					fnshort = fnshort + "." + Format;
				return IO.Path.Combine(textBoxFolder.Text, fnshort);
			}

			//umisteni na disku
			set{
				_fileName = value;
				textBoxFileNameShort.Text = IO.Path.GetFileName(value);
				textBoxFolder.Text = IO.Path.GetDirectoryName (value);
			}

		}

        public string FileNameShort {
            get {
                return this.textBoxFileNameShort.Text;
            }
            set {
                this.textBoxFileNameShort.Text = value;
            }
        }

        public string FileFolder {
            get {
                return this.textBoxFolder.Text;
            }
            set {
                this.textBoxFolder.Text = value;
            }
        }



        private void buttonBrowse_Click(object sender, EventArgs e) {
			if (folderBrowserDialog.ShowDialog() == DialogResult.OK) {
				textBoxFolder.Text = folderBrowserDialog.SelectedPath;
			}
		}
		#endregion


        public bool AdvancedView {
			get { return advancedView; }
			set { setAdvancedView(value); }
		}

        bool advancedView = false;

        /// <summary>
        /// Showing moves the panel one button height above the remembered button top and puts the
        /// three buttons under it; hiding puts them one button height below the panel top, so with
        /// _locationAdvanced 300 and height 24 they return to 300.
        /// </summary>
        private void setAdvancedView(bool value) {
			if (value == true) {
				panelAdvanced.Top = _locationAdvanced - buttonAdvanced.Height;
				buttonAdvanced.Top = panelAdvanced.Bottom;
				buttonCancel.Top = panelAdvanced.Bottom;
				buttonSave.Top = panelAdvanced.Bottom;

                string m = Localization.useString("strLocBtnBasic");
                this.buttonAdvanced.Text = m;

				panelAdvanced.Visible = true;

			} else {

                string m = Localization.useString("strLocBtnAdvanced");

                this.buttonAdvanced.Text = m;

                panelAdvanced.Visible = false;
				buttonAdvanced.Top = panelAdvanced.Top + buttonAdvanced.Height;
				buttonCancel.Top = panelAdvanced.Top + buttonAdvanced.Height;
				buttonSave.Top = panelAdvanced.Top + buttonAdvanced.Height;
			}
			advancedView = value;
		}
		private void buttonAdvanced_Click(object sender, EventArgs e) {
			AdvancedView = !AdvancedView;
		}

		private void buttonCancel_Click(object sender, EventArgs e) {
			// A modal form closes through DialogResult; an embedded one only notifies subscribers,
			// and does nothing if there are none.
			if (this.Modal)
				this.DialogResult = DialogResult.Cancel;
			else if (cancelClicked != null)
				cancelClicked(this, e);
		}

		private void buttonSave_Click(object sender, EventArgs e) {
			if (this.Modal)
				this.DialogResult = DialogResult.OK;
			else {
				// Writes back the normalised name so the text box shows the same extension the
				// subscribers will save with.
				textBoxFileNameShort.Text = IO.Path.GetFileName(FileName);
				if (saveClicked != null)
					saveClicked(this, e);
			}
		}

		#region events handler
		private void trackBarBitrate_Scroll(object sender, EventArgs e) {
		}
		#endregion

		/// <summary>
		/// Turns the form into a child control filling its owner, so it can sit inside another
		/// window without a border.
		/// </summary>
		internal void SetEmbedded(Form form) {
			this.FormBorderStyle = FormBorderStyle.None;
			this.Owner = form;
			this.TopLevel = false;
			this.Dock = DockStyle.Fill;
			this.Visible = true;
			buttonAdvanced.Visible = true;
		}

		internal void SetDialog() {
			// Shrinks the form to end 40 pixels below the Cancel button plus the top padding, and
			// lets WndProc make it draggable.
			this.Height = buttonCancel.Bottom + this.Padding.Top + 40;
			_moveable = true;
			panel1.ReceiveMouseEvents = false;
			label2.ReceiveMouseEvents = false;
			label7.ReceiveMouseEvents = false;
		}

		protected override void WndProc(ref Message m) {
			// WM_NCHITTEST answered with HTCAPTION makes a press anywhere on the form act like the
			// title bar, so the borderless dialog can be dragged.
			if (!DesignMode && _moveable && m.Msg == 0x0084) {
				m.Result = new IntPtr(0x2); // return a caption
			} else
				base.WndProc(ref m);
		}

		private void buttonVideoProperties_Click(object sender, EventArgs e) {
			// Settings come from the selected format and the slider position at the moment of the
			// click.
			DraneNia.Core.Common.QualitySettings settings = this.QualitySettings;
			DraneNia.Core.Common.ShowCompressorDialog(this, StreamType.stVIDEO, ref settings);
		}

		private void buttonAudioProperties_Click(object sender, EventArgs e) {
			DraneNia.Core.Common.QualitySettings settings = this.QualitySettings;
			DraneNia.Core.Common.ShowCompressorDialog(this, StreamType.stAUDIO, ref settings);
		}

		private void linkLabelDIVXhelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			HttpHelper.OpenInBrowser("http://vendor.example/support/faq/save-to-divx");
		}

        public static Boolean isOSVista() {
            bool isVista = false;
        
            OperatingSystem os = Environment.OSVersion;
            // Matches every NT version whose major number is 6, so 6.1 also returns true.
            if (os.Platform == PlatformID.Win32NT && os.Version.Major == 6) {
                isVista = true;
            }
            return isVista;
        }

        private void CheckCompareMode() {
            // Entry 0 yields (0, input height), which equals Size.Empty only when the input height
            // is 0; with a 720-pixel input it falls to the height test, where 720 > 576 disables
            // compare mode.
            if (this.SelectedFrameSize == Size.Empty) {//original
                if (this.InputFrameSize.Width <= 960 && this.InputFrameSize.Height <= 1080){
                        checkBoxCompareMode.Enabled = true;
                } else{
                    checkBoxCompareMode.Enabled = false;
                }
            } else if (this.SelectedFrameSize.Height <= 576){
                checkBoxCompareMode.Enabled = true;
            } else{
                checkBoxCompareMode.Enabled = false;
            }
        }

        public bool Clean2xSuperRes {
            get {
                // Reports true only when the checkbox is both enabled and checked, so a stale
                // check on a disabled box is ignored.
                return checkBoxUpscaleToSR.Enabled && checkBoxUpscaleToSR.Checked;
            }
            private set { }
        }


        private void textBoxFileNameShort_KeyDown(object sender, KeyEventArgs e) {
            // Swallows keystrokes that CarmelTools flags as invalid file-name characters before
            // they reach the text box.
            e.SuppressKeyPress = CarmelTools.InvalidFileNameKeyValue(e.KeyValue);
        }

        private void comboBoxFrameSize_SelectedIndexChanged(object sender, EventArgs e) {
            this.CheckCompareMode();

            if (this.batchSavingMode) {
                this.checkBoxUpscaleToSR.Enabled = true;
            } else {
                this.checkBoxUpscaleToSR.Enabled = this.AllowUpscale();
            }
        }

        private void ShareSavePopup_Resize(object sender, EventArgs e) {
            this.panel1.SetScrollBarValues();
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            // Uses one shared info window and only brings it up when it is not already visible.
            if (!SuperResInfoForm.GetInstance().Visible){
                SuperResInfoForm.GetInstance().TopMost = true;
                SuperResInfoForm.GetInstance().Show();
            }
        }

        public override void ResetForm() {
            this.checkBoxUpscaleToSR.Checked = false;
            this.CompareMode = false;
            // Refilling the formats also reselects entry 0, or the first available format.
            this.FillComboFormat();
        }

        public override string[] GetPremiumIdentificatorStrings() {
            // Format names containing either marker get the premium label in trial builds.
            return new string[] { "(HD)", "(MP4)"};
        }

        private void linkLabelChangeAspectRatio_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            if (fineTuningClicked != null){
                // Raised with a fresh EventArgs; with no subscribers the link does nothing.
                fineTuningClicked(this, new EventArgs());
            }            
        }
    }
}
