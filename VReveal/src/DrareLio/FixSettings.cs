/*
 * This user control edits the video fix settings held in a FixConfig. Update copies a config into
 * the track bars, check boxes and collapsible panels, converting each stored value to a track
 * position. Apply converts the controls back into the config and recomputes each feature's on/off
 * flag from those values. While Update runs, the _updating flag keeps programmatic changes from
 * setting the modified flag. Header buttons show or hide their option panels, and the scrollable
 * panel is laid out again after each change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TalvaTia;
using DrareLio.Controls;
using DrareLio.Tools;
using DraneNia.Core;
using Timer = System.Timers.Timer;

namespace DrareLio
{
	/// <summary>
	/// Panel for editing the fix settings of a video.
	/// </summary>
	public partial class FixSettings : UserControl
	{
		/// <summary>
		/// Update maps the stored fusion level onto a 0–20 track with these ends: a config value of
		/// 70 gives track 0 and a value of 0 gives track 20, so the scale runs downwards.
		/// </summary>
		private const int fusionLevelMin = 70, fusionLevelMax = 0;

		private IContainer components;
		private CarmelPanel panelSuperResolution;
		private CarmelPanel panelSharpen;
		private Label labelSharpenFocus;
		private CarmelTrackBar trackBarSharpenFocus;
		private Panel panel7;
		private CarmelPanel panelContrast;
		private CarmelAnimatedSpeedButton checkBoxSharpen;
		private Panel panel5;
		private CarmelAnimatedSpeedButton checkBoxContrast;
		private Panel panel8;
		private CarmelAnimatedSpeedButton checkBoxSuperResolution;
		private Panel panelSmoothFlowHeader;
		private CarmelAnimatedSpeedButton checkBoxSmoothFlow;
		private Panel panelDeinterlacingHeader;
		private CarmelAnimatedSpeedButton checkBoxDeinterlacing;
		private CarmelRenderedTextBox textBoxSharpenFocus;
		private Panel panelSuperResolutionWrapper;
		private Panel panelSharpenWrapper;
		private Panel panelContrastWrapper;
		private CarmelTrackBar trackBarMatchingFrames;
		
		private Panel panelStabilizationWrapper;
		private CarmelPanel panelStabilize;
		private CarmelRenderedTextBox textBoxBorderCrop;
		private Label labelBorderCrop;
		private CarmelTrackBar trackBarBorderCrop;
		private Panel panel6;
		private CarmelAnimatedSpeedButton checkBoxStabilization;
		private Panel panelColorWrapper;
		private CarmelPanel panelLightColor;
		private Panel panel11;
		private CarmelAnimatedSpeedButton checkBoxColor;
		private Label labelWhiteBalance;
		private CarmelTrackBar trackBarWhiteBalance;

		private Label labelWhiteBalWarm;
		private Label labelWhiteBalNeutral;
		private Label labelWhiteBalCool;
		private Label labelCleanHigh;
		private Label labelCleanMed;
		private Label labelCleanLow;
		private CarmelRenderedTextBox textBoxSharpenLevel;
		private CarmelTrackBar trackBarSharpenLevel;
		private Label label6;
		private CarmelRenderedTextBox textBoxSaturation;
		private Label labelSaturation;
		private CarmelTrackBar trackBarSaturation;
		private ToolTip toolTip;
		private Timer timerRefresh;
		private CarmelScrollablePanel panelScroller;
		private CarmelVScrollBar vScrollBarFixSettings;
		private CarmelRenderedTextBox textBoxHighlights;
		private CarmelTrackBar trackBarHighlights;
		private CarmelRenderedTextBox textBoxShadows;
		private CarmelTrackBar trackBarShadows;
		private Label labelHighlights;
		private Label labelShadows;
		private CarmelRenderedTextBox textBoxFillLight;
		private CarmelTrackBar trackBarFillLight;
		private Label labelFillLight;
		private Panel panelSmoothFlowWrapper;
		private CarmelPanel panelSmoothFlow;
		private ImageList imageListAnim;
		private CarmelPanel panelDeinterlacing;
		private CheckBox checkBoxDeinterlaceOn;
		private CheckBox checkBoxSmoothFlowOn;
		private CarmelPanel panel2xSuperRes;
		private CheckBox checkBox2xSuperResOn;
		private Panel panel2xSuperResHeader;
		private CarmelAnimatedSpeedButton checkBox2xSuperRes;
		private Label labelFusion;
		private CarmelTrackBar trackBarFusionLevel;
		private CarmelRenderedTextBox textBoxFusionLevel;
		private Label labelCleanOff;
		private CarmelRenderedSpeedButton checkBoxAutoContrast;
		public Panel panel2xSuperResWrapper;
		public Panel panelDeinterlacingWrapper;
		private CarmelRenderedSpeedButton checkBoxAutoColor;
		private CheckBox checkBoxSharpenHQ;
		private CarmelRenderedTextBox textBoxSmoothFlowFactor;
		private CarmelTrackBar trackBarSmoothFlowFactor;
		private Label label1;
		private CheckBox checkBoxHighQuality;
		private Panel panel1;
		private CarmelPanel carmelPanel1;
		private CarmelRenderedSpeedButton carmelRenderedSpeedButton1;
		private CarmelTextBox carmelTextBox1;
		private CarmelTrackBar carmelTrackBar1;
		private Label label2;
		private Label label3;
		private Label label4;
		private Label label5;
		private Label label7;
		private CarmelTrackBar carmelTrackBar2;
		private Panel panelColorizeWrapper;
		private CarmelPanel panelColrize;
		private Panel panel3;
		private CarmelAnimatedSpeedButton checkBoxColorize;
		private Label labelTintColor;
		private Label labelColorPreservation;
		private CarmelRenderedTextBox textBoxColorPreservation;
		private CarmelTrackBar trackBarColorPreservation;
		private ColorPickerControl colorChooser;
		public Panel panelNoiseWrapper;
		private CarmelPanel panelNoise;
		private Panel panelNoiseHeader;
		private CarmelAnimatedSpeedButton checkBoxNoise2;
		public Panel panelGlowWrapper;
		private CarmelPanel panelGlow;
		private Panel panel4;
		private CarmelAnimatedSpeedButton checkBoxGlow;
		private CarmelRenderedTextBox textBoxNoiseIntensity;
		private CarmelTrackBar trackBarNoiseIntensity;
		private Label labelNoiseIntensity;
		private CarmelRenderedTextBox textBoxGlowIntensity;
		private CarmelTrackBar trackBarGlowIntensity;
		private Label labelGlowIntensity;
		private CarmelTrackBar carmelTrackBar3;
		private Label label8;
		private CarmelTrackBar carmelTrackBar4;
		private CarmelTrackBar carmelTrackBar5;
		private CarmelRenderedTextBox textBoxGlowThresh;
		private CarmelTrackBar trackBarGlowThresh;
		private CarmelRenderedTextBox textBoxGlowSigma;
		private CarmelTrackBar trackBarGlowSigma;
		private Label labelGlowThresh;
		private Label labelGlowSigma;
		private CarmelRenderedTextBox textBoxGrainSize;
		private CarmelTrackBar trackBarGrainSize;
		private Label labelGrainSize;
		public Panel panelVintageWrapper;
		private CarmelPanel panelVintage;
		private CheckBox checkBoxVintage;
		private Panel panel9;
		private CarmelAnimatedSpeedButton checkBoxVintageOpen;
		private Panel panelTopSeparatorLine;
		private Panel panelFilters;
		private Panel panelAspectRatioWrapper;
		private CarmelPanel panelAspect;
		private Label label9;
		private Panel panel10;
		private CarmelAnimatedSpeedButton checkBoxAspectRatio;
		private CarmelComboBox comboBoxAspectRatio;

		/// <summary>
		/// Builds the designer controls, sizes the scroll bar to the scrollable content, sets track
		/// defaults and label positions, scales the animation images for DPI, and finally hooks
		/// text box validation.
		/// </summary>
		public FixSettings()
		{
			ResizeRedraw = true;

			// Every control field used below is created here, so nothing may touch the controls
			// before this call.
			InitializeComponent();

			SetupEdition();

			vScrollBarFixSettings.Minimum = 0;
			// The scroll range covers the full height of the scrolling panel, and one large step
			// equals this control's visible height, so a page click moves by one screen.
			vScrollBarFixSettings.Maximum = panelScroller.Height;
			vScrollBarFixSettings.LargeChange = Height;
			vScrollBarFixSettings.SmallChange = 5;
			vScrollBarFixSettings.Value = 0;

			MarkDefaultTrackBarValues();
			PositionTrackLabels();
			
			// When the DPI differs from the design DPI, each animation frame is scaled by
			// dpiAspect; for example, a factor of 1.5 turns 16x16 frames into 24x24.
			if (CarmelTools.dpiIsChanged)
			{
				ImageList newImageList = new ImageList();
				int w = (int) (CarmelTools.dpiAspect * imageListAnim.ImageSize.Width);
				int h = (int) (CarmelTools.dpiAspect * imageListAnim.ImageSize.Height);
				newImageList.ImageSize = new Size(w, h);
				// The scaled frames are first collected in a temporary list. The original list is
				// then cleared and resized before the frames are copied back, so imageListAnim
				// keeps its identity for any control that already refers to it.
				for (int i = 0; i < imageListAnim.Images.Count; i++)
					newImageList.Images.Add(CarmelTools.FixDPI(imageListAnim.Images[i]));
				imageListAnim.Images.Clear();
				imageListAnim.ImageSize = new Size(w, h);
				for (int i = 0; i < newImageList.Images.Count; i++)
					imageListAnim.Images.Add(newImageList.Images[i]);
				newImageList.Dispose();
			}
			
			// This runs after the track bars have their defaults, so each text box is paired with
			// a fully set-up track bar; the format strings, such as "{0}%" or "{0:0.00}", decide
			// how values are shown.
			InitializeTextBoxValidation();
		}

		private void InitializeTextBoxValidation()
		{
			TextBoxValidatingTool.AddTextBoxValidation(new TextBoxValidatingTool.TextBoxVaidationParameters(ref textBoxBorderCrop,ref trackBarBorderCrop,100f,120f,100f,1f,100f,1f,"{0}%"));
			TextBoxValidatingTool.AddTextBoxValidation(new TextBoxValidatingTool.TextBoxVaidationParameters(ref textBoxFillLight, ref trackBarFillLight, 0f, 100f, 1, 0f, 1, "{0}"));
			TextBoxValidatingTool.AddTextBoxValidation(new TextBoxValidatingTool.TextBoxVaidationParameters(ref textBoxHighlights, ref trackBarHighlights, 0f, 255, 1, 0f, 1, "{0}"));
			TextBoxValidatingTool.AddTextBoxValidation(new TextBoxValidatingTool.TextBoxVaidationParameters(ref textBoxShadows, ref trackBarShadows, 0f, 255, 1, 0f, 1, "{0}"));
			TextBoxValidatingTool.AddTextBoxValidation(new TextBoxValidatingTool.TextBoxVaidationParameters(ref textBoxSaturation, ref trackBarSaturation, 0f, 100, 1, 0f, 1, "{0}"));
			TextBoxValidatingTool.AddTextBoxValidation(new TextBoxValidatingTool.TextBoxVaidationParameters(ref textBoxSharpenLevel, ref trackBarSharpenLevel, 0f, 100, 1, 0f, 1, "{0}"));
			TextBoxValidatingTool.AddTextBoxValidation(new TextBoxValidatingTool.TextBoxVaidationParameters(ref textBoxSharpenFocus, ref trackBarSharpenFocus, 0f, 2, 0.01f, 0f, 0.02f, "{0:0.00}"));
			TextBoxValidatingTool.AddTextBoxValidation(new TextBoxValidatingTool.TextBoxVaidationParameters(ref textBoxColorPreservation, ref trackBarColorPreservation, 0f, 100, 1, 0f, 1, "{0}"));
			TextBoxValidatingTool.AddTextBoxValidation(new TextBoxValidatingTool.TextBoxVaidationParameters(ref textBoxGlowIntensity,ref trackBarGlowIntensity,0f,100,0,1,0, 1, "{0}"));
			TextBoxValidatingTool.AddTextBoxValidation(new TextBoxValidatingTool.TextBoxVaidationParameters(ref textBoxGlowThresh,ref trackBarGlowThresh,0f,100,1,0,1, "{0}"));
			TextBoxValidatingTool.AddTextBoxValidation(new TextBoxValidatingTool.TextBoxVaidationParameters(ref textBoxNoiseIntensity,ref trackBarNoiseIntensity,0f,100,0,1,0, 1, "{0}"));
			TextBoxValidatingTool.AddTextBoxValidation(new TextBoxValidatingTool.TextBoxVaidationParameters(ref textBoxGrainSize,ref trackBarGrainSize,0f,4,0.1f,0,0.1f, "{0:0.0}"));
		}

		private void SetupEdition()
		{
			// The panel is cut off 8 pixels below labelCleanOff, which hides any controls placed
			// lower inside panelSuperResolution.
			panelSuperResolution.Height = labelCleanOff.Bottom + 8;
		}

		public event EventHandler SettingModified;

		/// <summary>
		/// Writes are dropped while _updating is true, so changes made by Update to the controls
		/// never count as user edits.
		/// </summary>
		private bool modified
		{
			get
			{
				return _modified;
			}
			set
			{
				if (!_updating)
					_modified = value;
			}
		}
		/// <summary>
		/// _updating is set only for the duration of Update; _modified records whether the user has
		/// changed a value since it was last cleared.
		/// </summary>
		private bool _updating, _modified;

		/// <summary>
		/// Places up to four labels under the ticks of a track bar that is laid out symmetrically
		/// in a container of the given width. lab2 and lab3 may be null; lab1 and lab4 are
		/// required.
		/// </summary>
		private static void PositionTrackLabels(CarmelTrackBar trackBar, int width, Label lab1, Label lab2, Label lab3, Label lab4)
		{
			// The first tick's x position, measured in the container's coordinates.
			int tickLocation = trackBar.Left + trackBar.FirstTickPos;
			// The span between the outer ticks is split into thirds; for example, with width 300
			// and a first tick at 20, useWidth is 86 and the ticks fall at 20, 106, 192 and 280.
			int useWidth = (width - 2 * tickLocation) / 3;
			int tickLocation2 = tickLocation + useWidth;
			int tickLocation3 = tickLocation2 + useWidth;
			// The last tick is assumed to sit as far from the right edge as the first tick sits
			// from the left.
			int tickLocation4 = width - tickLocation;

			lab1.Left = tickLocation - lab1.Width / 2;
			// Each label is centred on its tick but clamped inside the container, so a wide outer
			// label never goes past either edge.
			if (lab1.Left < 0) lab1.Left = 0;
			lab4.Left = tickLocation4 - lab4.Width / 2;
			if (lab4.Right > width) lab4.Left -= lab4.Right - width;
			if (lab2 != null)
			{
				lab2.Left = tickLocation2 - lab2.Width / 2;
				// A middle label that would touch or overlap its outer neighbour is moved to one
				// pixel beyond it; lab2 is checked against lab1, and lab3 against lab4.
				if (lab2.Left <= lab1.Right)
					lab2.Left = lab1.Right + 1;
			}
			if (lab3 != null)
			{
				lab3.Left = tickLocation3 - lab3.Width / 2;
				if (lab3.Right >= lab4.Left)
					lab3.Left = lab4.Left - lab3.Width - 1;
			}
		}

		private void PositionTrackLabels()
		{
			PositionTrackLabels(Width);
		}

		/// <summary>
		/// Only the two track bars with end labels are handled: the noise-cleaning scale from Off
		/// to High, and the white balance scale from Cool to Warm.
		/// </summary>
		private void PositionTrackLabels(int width)
		{
			PositionTrackLabels(trackBarMatchingFrames, width, labelCleanOff, null, null, labelCleanHigh);
			PositionTrackLabels(trackBarWhiteBalance, width, labelWhiteBalCool, null, null, labelWhiteBalWarm);
		}

		/// <summary>
		/// Sets the track bars' default values and initial positions.
		/// </summary>
		public void MarkDefaultTrackBarValues()
		{
			// DefaultValue is the value each track bar treats as its default. Some bars also get
			// Value here, so they start on that default before any config is loaded.
			int defaultVal = 0;
			defaultVal = 0;
			trackBarMatchingFrames.DefaultValue = defaultVal;

			defaultVal = 50;
			trackBarSharpenFocus.DefaultValue = defaultVal;

			trackBarSharpenLevel.DefaultValue = 0;

			trackBarFillLight.DefaultValue = 0;
			trackBarHighlights.DefaultValue = 255;
			trackBarShadows.DefaultValue = 0;

			trackBarWhiteBalance.DefaultValue = 50;
			trackBarSaturation.DefaultValue = 50;

			defaultVal = 0;
			trackBarBorderCrop.DefaultValue = defaultVal;

			// Only Value is set here; because Apply turns colorize on whenever this bar is below
			// its Maximum, the start value decides whether colorize begins off.
			trackBarColorPreservation.Value = 100;

			trackBarNoiseIntensity.Value = 0;
			trackBarNoiseIntensity.DefaultValue = 0;
            
			// Grain size is stored as tenths, so 10 means 1.0, matching Update's noiseGrainSize *
			// 10.
			trackBarGrainSize.Value = 10;
			trackBarGrainSize.DefaultValue = 10;

			trackBarGlowIntensity.Value = 0;
			// Glow sigma is also stored in tenths (17 is 1.7), while threshold and intensity are
			// hundredths (50 is 0.5).
			trackBarGlowSigma.Value = 17;
			trackBarGlowThresh.Value = 50;

			trackBarGlowIntensity.DefaultValue = 0;
			trackBarGlowSigma.DefaultValue = 17;
			trackBarGlowThresh.DefaultValue = 50;
			trackBarGlowThresh.LockingValue = 50;

			UpdateTrackBarWhiteBalance();
		}

		/// <summary>
		/// Loads config into the controls. streamInfo's video height decides whether the whole
		/// panel and the 2x super-resolution panel are enabled. Parent must already be set, because
		/// its width is used to place the labels.
		/// </summary>
		public void Update(FixConfig config, MediaInfo streamInfo)
		{
			// Raised first so that control events fired by the assignments below cannot set the
			// modified flag.
			_updating = true;
			panelScroller.SuspendLayout();

			Enabled = FixConfig.AllowEnhance(streamInfo.Video.Height);

			panelSuperResolution.Visible = config.clean;
			checkBoxSuperResolution.Checked = config.clean;
			checkBoxSuperResolution.Activated = config.clean;

			// This clamp writes back into the caller's config, not only into the track bar.
			if (config.cleanMatchingFrames > 5)
				config.cleanMatchingFrames = 5;
			// Odd frame counts map to track positions: 1→0, 3→1, 5→2. Even counts are truncated,
			// so 2 also gives 0 and 4 gives 1; Apply reverses this with value*2+1.
			trackBarMatchingFrames.Value = config.cleanMatchingFrames > 0 ? ((config.cleanMatchingFrames - 1) / 2) : 0;
			
			// Example: cleanFusionLevel 35 gives (35-70)*20/(-70) = 10, shown as 0 after the -10
			// offset; 0 gives 20 (shown as 10); values above 70 give a negative result, which the
			// clamp raises to 0.
			int fusionLevel = (int) ((config.cleanFusionLevel - fusionLevelMin) * 20.0 / (fusionLevelMax - fusionLevelMin));
			if (fusionLevel < 0)
				fusionLevel = 0;
			if (fusionLevel > 20)
				fusionLevel = 20;
			trackBarFusionLevel.Value = fusionLevel;
			textBoxFusionLevel.Text = (fusionLevel - 10).ToString();

			panel2xSuperRes.Enabled = FixConfig.Allow2xSR(streamInfo.Video.Height);
			// The option stays unchecked on video too tall for 2x, even if the config asks for it.
			checkBox2xSuperResOn.Checked = config.clean2xSuperRes && FixConfig.Allow2xSR(streamInfo.Video.Height);

			panelSharpen.Visible = config.sharpen;
			checkBoxSharpen.Checked = config.sharpen;
			// Focus is stored on a track scale of 50 steps per unit, so 1.0 gives 50 and each
			// track step equals 0.02; Apply divides by 50 to get it back.
			trackBarSharpenFocus.Value = (int)Math.Round(config.sharpenFocus * 50);
			textBoxSharpenFocus.Text = config.sharpenFocus.ToString();
			trackBarSharpenLevel.Value = config.sharpenLevel;
			textBoxSharpenLevel.Text = config.sharpenLevel.ToString();
			checkBoxSharpenHQ.Checked = false;

			panelContrast.Visible = config.contrast;
			checkBoxContrast.Checked = config.contrast;
			trackBarFillLight.Value = config.contrastFillLight;
			textBoxFillLight.Text = config.contrastFillLight.ToString();
			trackBarHighlights.Value = config.contrastHighlights;
			textBoxHighlights.Text = config.contrastHighlights.ToString();
			trackBarShadows.Value = config.contrastShadows;
			textBoxShadows.Text = config.contrastShadows.ToString();
			checkBoxAutoContrast.Checked = config.contrastAuto;

			panelLightColor.Visible = config.color;
			checkBoxColor.Checked = config.color;
			trackBarWhiteBalance.Value = config.colorTemperature;
			trackBarSaturation.Value = config.colorSaturation;
			textBoxSaturation.Text = config.colorSaturation.ToString();
			checkBoxAutoColor.Checked = config.colorAuto;

			panelColrize.Visible = config.colorize;
			checkBoxColorize.Checked = config.colorize;
			// Preservation 0.75 becomes 75 on the track; Apply divides by 100 again.
			trackBarColorPreservation.Value = (int)Math.Round(config.colorPreservation * 100);
			colorChooser.SelectedColor = config.tintColor;

			panelNoise.Visible = config.noise;
			checkBoxNoise2.Checked = config.noise;
			// The cast truncates rather than rounds, so a noise intensity of 2.57 becomes 25 and
			// Apply reads it back as 2.5.
			trackBarNoiseIntensity.Value = (int)(config.noiseIntensity * 10);
			trackBarGrainSize.Value = (int)(config.noiseGrainSize * 10);

			panelGlow.Visible = config.glow;
			checkBoxGlow.Checked = config.glow;
			trackBarGlowIntensity.Value = (int)Math.Round(config.glowIntensity * 100);
			trackBarGlowSigma.Value = (int)(config.glowSigma * 10);
			trackBarGlowThresh.Value = (int)Math.Round(config.glowThresh * 100);

			panelVintage.Visible = config.vintage;
			checkBoxVintage.Checked = config.vintage;
			checkBoxVintageOpen.Checked = config.vintage;

			panelAspect.Visible = config.aspectRatio;
			checkBoxAspectRatio.Checked = config.aspectRatio;
			// The combo box items must follow the order of the FixConfig.AspectRatios values,
			// because the enum is used directly as the index.
			comboBoxAspectRatio.SelectedIndex = (int)config.aspectRatioValue;


			panelStabilize.Visible = config.stabilization;
			checkBoxStabilization.Checked = config.stabilization;
			// Zoom is capped at 1.20. For example, zoom 1.05 gives 105, so the track is set to 5
			// and the text reads "105%"; the text is built from the track's actual value after any
			// limits it applies.
			int value = (int) Math.Round(100 * config.stabilizationZoom);
			if (value > 120) value = 120;
			trackBarBorderCrop.Value = value - 100;
			int shownValue = trackBarBorderCrop.Value + 100;
			textBoxBorderCrop.Text = shownValue.ToString() + "%";

			panelSmoothFlow.Visible = config.smoothFlow;
			checkBoxSmoothFlow.Checked = config.smoothFlow;
			// Factor 1 means no smooth flow and maps to track 0, which is shown as "Off"; factor 3
			// maps to track 2.
			trackBarSmoothFlowFactor.Value = config.smoothFlowFactor - 1;
			textBoxSmoothFlowFactor.Text = config.smoothFlowFactor == 1 ? "Off" : config.smoothFlowFactor.ToString();

			panelDeinterlacing.Visible = config.deinterlacing;
			checkBoxDeinterlacing.Checked = config.deinterlacing;
			checkBoxDeinterlaceOn.Checked = config.deinterlacing;

			// The Activated state of each header button follows the config flag; the Invalidate
			// calls below repaint each button so the new state shows at once.
			checkBoxStabilization.Activated = config.stabilization;
			checkBoxContrast.Activated = config.contrast;
			checkBoxColor.Activated = config.color;
			checkBoxSharpen.Activated = config.sharpen;
			checkBoxDeinterlacing.Activated = config.deinterlacing;
			checkBoxSuperResolution.Activated = config.clean;
			checkBoxSmoothFlow.Activated = config.smoothFlow;
			checkBoxColorize.Activated = config.colorize;
			checkBoxGlow.Activated = config.glow;
			checkBoxNoise2.Activated = config.noise;
			checkBoxVintageOpen.Activated = config.vintage;
			checkBoxAspectRatio.Activated = config.aspectRatio;

			checkBoxStabilization.Invalidate();
			checkBoxContrast.Invalidate();
			checkBoxColor.Invalidate();
			checkBoxSharpen.Invalidate();
			checkBoxDeinterlacing.Invalidate();
			checkBoxSuperResolution.Invalidate();
			checkBoxSmoothFlow.Invalidate();
			checkBoxColorize.Invalidate();
			checkBoxGlow.Invalidate();
			checkBoxNoise2.Invalidate();
			checkBoxVintageOpen.Invalidate();
			checkBoxAspectRatio.Invalidate();

			// Layout was suspended so that the many visibility changes cause a single layout pass,
			// which is forced here before the labels are placed.
			panelScroller.ResumeLayout();
			panelScroller.PerformLayout();
			PositionTrackLabels(Parent.Width);
			// Cleared last, so all events raised during the update are ignored by the modified
			// setter.
			_updating = false;
		}

		/// <summary>
		/// Writes the control values into config. Each feature flag is derived from its values
		/// rather than read from its header button, and the header buttons are then updated to
		/// match the result. A null config is ignored and no control changes.
		/// </summary>
		public void Apply(FixConfig config)
		{
			if (config == null)
				return;
			// Track 0 means cleaning is off, with 0 frames; positions 1 and 2 give 3 and 5
			// matching frames.
			config.cleanMatchingFrames = trackBarMatchingFrames.Value == 0 ? 0 : trackBarMatchingFrames.Value * 2 + 1;
			config.clean = config.cleanMatchingFrames > 0;
			config.cleanFusionLevel = 35;

			config.clean2xSuperRes = checkBox2xSuperResOn.Checked;

			// Sharpening counts as on only when the level is above zero; the focus value is kept
			// even when sharpening is off.
			config.sharpenFocus = trackBarSharpenFocus.Value / 50f;
			config.sharpenLevel = trackBarSharpenLevel.Value;
			config.sharpen = config.sharpenLevel > 0;

			config.contrastFillLight = trackBarFillLight.Value;
			config.contrastHighlights = trackBarHighlights.Value;
			config.contrastShadows = trackBarShadows.Value;
			config.contrastAuto = checkBoxAutoContrast.Checked;
			// Contrast is on when auto is chosen or any slider leaves its neutral value: fill
			// light 0, highlights 255 or shadows 0.
			config.contrast = (config.contrastFillLight > 0 || config.contrastAuto || config.contrastHighlights < 255 || config.contrastShadows > 0);

			// Track 0 gives zoom 1.0, which turns stabilization off; track 5 gives 1.05, which
			// turns it on.
			config.stabilizationZoom = (trackBarBorderCrop.Value + 100) / 100.0;
			config.stabilization = (config.stabilizationZoom > 1.0);

			config.colorTemperature = trackBarWhiteBalance.Value;
			config.colorSaturation = trackBarSaturation.Value;
			config.colorAuto = checkBoxAutoColor.Checked;
			// Colour correction is on when auto is chosen or when saturation or temperature
			// differs from the neutral value of 50.
			config.color = config.colorAuto || config.colorSaturation != 50 || config.colorTemperature != 50;

			// Colorize is on whenever colour preservation is below the bar's maximum.
			config.colorize = trackBarColorPreservation.Value < trackBarColorPreservation.Maximum;
			config.colorPreservation = trackBarColorPreservation.Value / 100.0;
			config.tintColor = colorChooser.SelectedColor;

			config.noise = trackBarNoiseIntensity.Value > 0;
			config.noiseIntensity = trackBarNoiseIntensity.Value / 10.0;
			config.noiseGrainSize = trackBarGrainSize.Value / 10.0;

			config.glow = trackBarGlowIntensity.Value > 0;
			config.glowThresh = trackBarGlowThresh.Value / 100.0;
			config.glowSigma = trackBarGlowSigma.Value / 10.0;
			config.glowIntensity = trackBarGlowIntensity.Value / 100.0;

			config.vintage = checkBoxVintage.Checked;

			config.aspectRatio = comboBoxAspectRatio.SelectedIndex > 0;
			// Index 0 and no selection (-1) both leave aspectRatio off. An index that is not a
			// defined enum value falls back to 0.
			config.aspectRatioValue = (FixConfig.AspectRatios)(Enum.IsDefined(typeof(FixConfig.AspectRatios), comboBoxAspectRatio.SelectedIndex) ? comboBoxAspectRatio.SelectedIndex : 0);

			// Track positions are offset by one, so track 0 gives factor 1, which turns smooth
			// flow off.
			config.smoothFlowFactor = trackBarSmoothFlowFactor.Value + 1;
			config.smoothFlow = config.smoothFlowFactor > 1;

			config.deinterlacing = checkBoxDeinterlaceOn.Checked;

			// The header buttons mirror the derived flags, so a feature whose values are all
			// neutral shows as inactive even if its panel is open.
			checkBoxStabilization.Activated = config.stabilization;
			checkBoxContrast.Activated = config.contrast;
			checkBoxColor.Activated = config.color;
			checkBoxSharpen.Activated = config.sharpen;
			checkBoxDeinterlacing.Activated = config.deinterlacing;
			checkBoxSuperResolution.Activated = config.clean;
			checkBoxSmoothFlow.Activated = config.smoothFlow;
			checkBoxColorize.Activated = config.colorize;
			checkBoxGlow.Activated = config.glow;
			checkBoxNoise2.Activated = config.noise;
			checkBoxVintageOpen.Activated = config.vintage;
			checkBoxAspectRatio.Activated = config.aspectRatio;

			checkBoxStabilization.Invalidate();
			checkBoxContrast.Invalidate();
			checkBoxColor.Invalidate();
			checkBoxSharpen.Invalidate();
			checkBoxDeinterlacing.Invalidate();
			checkBoxSuperResolution.Invalidate();
			checkBoxSmoothFlow.Invalidate();
			checkBoxColorize.Invalidate();
			checkBoxGlow.Invalidate();
			checkBoxNoise2.Invalidate();
			checkBoxVintageOpen.Invalidate();
			checkBoxAspectRatio.Invalidate();
		}

		/// <summary>
		/// Shows or hides the sharpen options, then lays out the scroller again so the panels below
		/// move into place.
		/// </summary>
		private void checkBoxSharpen_CheckedChanged(object sender, EventArgs e)
		{
			panelSharpen.Visible = checkBoxSharpen.Checked;
			panelScroller.PerformLayout();
		}

		/// <summary>
		/// Same show-and-relayout pattern as for sharpen, applied to the deinterlacing panel.
		/// </summary>
		private void checkBoxDeinterlacing_CheckedChanged(object sender, EventArgs e)
		{
			panelDeinterlacing.Visible = checkBoxDeinterlacing.Checked;
			panelScroller.PerformLayout();
		}

		private void trackBarSharpenFocus_Scroll(object sender, EventArgs e)
		{
			// Shows the focus as track value / 50 with two decimals; for example, 75 appears as
			// "1.50". The change is then flagged as a user edit, which is ignored only during
			// Update.
			textBoxSharpenFocus.Text = string.Format("{0:0.00}", trackBarSharpenFocus.Value / 50f);
			modified = true;
		}
	}
}
