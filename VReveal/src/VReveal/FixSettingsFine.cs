/*
 * Keeps a settings panel of sliders, paired on/off buttons and an aspect-ratio list in step with a
 * FixConfig. Update copies config values into the controls, and Apply converts them back, setting
 * each feature's enable flag from whether its values differ from neutral. User edits, from control
 * events or from the shared TextBoxValidatingTool, only set a private modified flag. A timer
 * running on the UI thread later clears that flag and raises SettingModified once, so a burst of
 * edits produces one notification. While Update runs, _updating turns the modified setter into a
 * no-op, so changes made by code are not reported as user edits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DraneNia.Core;
using DraneNia.Skin;
using Control = System.Windows.Forms.Control;

using VReveal.Tools;
using VReveal.Controls;

namespace VReveal
{
	[Serializable]
	public class FixSettingsFine : DraneNia.Skin.UserControl, IFixView
	{
		private const int fusionLevelMin = 70;
		private const int fusionLevelMax = 0;
		private EventHandler _SettingModified;

		/// <summary>
		/// True only for the duration of Update. While it is set, the modified setter ignores
		/// writes, because the CheckedChanged and SelectedIndexChanged handlers fire when Update
		/// sets controls.
		/// </summary>
		private bool _updating = false;
		/// <summary>
		/// Dirty flag that timerRefresh_Elapsed polls and clears. Several edits between two timer
		/// ticks collapse into a single SettingModified event.
		/// </summary>
		private bool _modified = false;
      private EventHandler _OnResetAll;
      
      /////////////////////////////////////////////////////////////////
      //label names
		private DraneNia.Skin.Label  labelSharpenFocus;

	   private DraneNia.Skin.TrackBar trackBarSharpenFocus;
      private DraneNia.Skin.Label  textBoxSharpenFocus;

      private System.ComponentModel.Container components = null;

      
      
      private DraneNia.Skin.TrackBar trackBarMatchingFrames;

      private DraneNia.Skin.Label textBoxBorderCrop;
      private DraneNia.Skin.Label labelBorderCrop;
      private DraneNia.Skin.TrackBar trackBarBorderCrop;
      private DraneNia.Skin.Label labelWhiteBalance;
      private DraneNia.Skin.TrackBar trackBarWhiteBalance;

      
		
      
		private DraneNia.Skin.Label  textBoxSharpenLevel;
	   private DraneNia.Skin.TrackBar trackBarSharpenLevel;

      
		private DraneNia.Skin.Label  label6;
      
      private DraneNia.Skin.Label  textBoxSaturation;
		private DraneNia.Skin.Label  labelSaturation;
	   private DraneNia.Skin.TrackBar trackBarSaturation;

      private System.Windows.Forms.ToolTip toolTip;

      private System.Timers.Timer timerRefresh;
      private DraneNia.Skin.Label  textBoxHighlights;
	   private DraneNia.Skin.TrackBar trackBarHighlights;
		private DraneNia.Skin.Label  textBoxShadows;
	   private DraneNia.Skin.TrackBar trackBarShadows;
      private DraneNia.Skin.Label labelHighlights;
      private DraneNia.Skin.Label labelShadows;
		private DraneNia.Skin.Label  textBoxFillLight;
		private DraneNia.Skin.Label  labelFillLight;
	   private DraneNia.Skin.TrackBar trackBarFillLight;
		private System.Windows.Forms.Panel panelSmoothFlow;
		private DraneNia.Skin.Button  checkBoxDeinterlaceOn;
		private DraneNia.Skin.Button  checkBoxSmoothFlowOn;
		private DraneNia.Skin.Button  checkBoxAutoContrastOn;

      
		private DraneNia.Skin.Button  checkBoxAutoColorOn;

      
      private DraneNia.Skin.Label  textBoxSmoothFlowFactor;
		private DraneNia.Skin.TrackBar trackBarSmoothFlowFactor;
      private DraneNia.Skin.Label  label1;
      private DraneNia.Skin.Label  label9;
		private DraneNia.Skin.ComboBoxEx comboBoxAspectRatio;
      private DraneNia.Skin.Label  labelClean;
		private DraneNia.Skin.vRevealTheme.Theme theme;
		private System.Windows.Forms.Panel panelSuperResolution;
		private System.Windows.Forms.Panel panelSharpen;
		private System.Windows.Forms.Panel panelDeinterlacing;
		private System.Windows.Forms.Panel panelContrast;
		private System.Windows.Forms.Panel panelStabilize;
		private System.Windows.Forms.Panel panelLightColor;
		private System.Windows.Forms.Panel panelAspect;
		private DraneNia.Skin.Separator separator5;
		private DraneNia.Skin.Separator separator4;
		private DraneNia.Skin.Separator separator3;
		private DraneNia.Skin.Separator separator2;
		private DraneNia.Skin.Separator separator6;
		private DraneNia.Skin.Label labelDeinterlace;
		private DraneNia.Skin.Button checkBoxDeinterlaceOff;
		private VReveal.Controls.WBLutControl wbLutControl;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private DraneNia.Skin.Label labelCleanQuality;
		private DraneNia.Skin.Button checkBoxAutoContrastOff;
		private DraneNia.Skin.Label label3;
		private DraneNia.Skin.Label label4;
		private DraneNia.Skin.Button checkBoxAutoColorOff;
		private DraneNia.Skin.GroupBox groupBox1;
		public DraneNia.Skin.Button buttonReset;

      /// <summary>
      /// Names of the trackbars registered with the shared TextBoxValidatingTool.
      /// _textBoxValidatingTool_ValuesModified uses it to react only to this panel's own sliders.
      /// </summary>
      private List<string> trackBarNames = new List<string>();

      /// <summary>
      /// Scaled together with the control in ScaleControl, so it stays proportional at high DPI.
      /// </summary>
      public int MinSplitWidth = 240;

		public FixSettingsFine()
		{
			InitializeComponent();
			MarkDefaultTrackBarValues();
		}

	   protected override void ScaleControl(SizeF factor, System.Windows.Forms.BoundsSpecified specified)
		{
			base.ScaleControl(factor, specified);
			// For example, 240 at a width factor of 1.25 becomes 300. The cast truncates
			// fractional results.
			MinSplitWidth = (int)(MinSplitWidth * factor.Width);
		}

		/// <summary>
		/// Subscribes to the tool's ValuesModified event through the type name, so it is a shared
		/// event. It then pairs each value label with its trackbar and records the trackbar name
		/// for filtering. Calling this twice adds a second subscription and duplicate names.
		/// </summary>
		public void InitializeTextBoxValidation()
		{
			TextBoxValidatingTool.ValuesModified += _textBoxValidatingTool_ValuesModified;
			TextBoxValidatingTool.AddTextBoxValidation(new TextBoxValidatingTool.TextBoxValidationParameters(ref textBoxBorderCrop, ref trackBarBorderCrop, 100.0f, 120.0f, 100.0f, 1.0f, 100.0f, 1.0f, "{0}%"));
			trackBarNames.Add(trackBarBorderCrop.Name);

			TextBoxValidatingTool.AddTextBoxValidation(new TextBoxValidatingTool.TextBoxValidationParameters(ref textBoxFillLight, ref trackBarFillLight, 0.0f, 100.0f, 1.0f, 0.0f, 1.0f, "{0}"));
			trackBarNames.Add(trackBarFillLight.Name);

			TextBoxValidatingTool.AddTextBoxValidation(new TextBoxValidatingTool.TextBoxValidationParameters(ref textBoxHighlights, ref trackBarHighlights, 0.0f, 255.0f, 1.0f, 0.0f, 1.0f, "{0}"));
			trackBarNames.Add(trackBarHighlights.Name);

			TextBoxValidatingTool.AddTextBoxValidation(new TextBoxValidatingTool.TextBoxValidationParameters(ref textBoxShadows, ref trackBarShadows,  0.0f, 255.0f, 1.0f, 0.0f, 1.0f, "{0}"));
			trackBarNames.Add(trackBarShadows.Name);

			TextBoxValidatingTool.AddTextBoxValidation(new TextBoxValidatingTool.TextBoxValidationParameters(ref textBoxSaturation, ref trackBarSaturation, 0.0f, 100.0f, 1.0f, 0.0f, 1.0f, "{0}"));
			trackBarNames.Add(trackBarSaturation.Name);

         TextBoxValidatingTool.AddTextBoxValidation(new TextBoxValidatingTool.TextBoxValidationParameters(ref textBoxSharpenLevel, ref trackBarSharpenLevel, 0.0f, 100.0f, 1.0f, 0.0f, 1.0f, "{0}"));
         trackBarNames.Add(trackBarSharpenLevel.Name);

         TextBoxValidatingTool.AddTextBoxValidation(new TextBoxValidatingTool.TextBoxValidationParameters(ref textBoxSharpenFocus, ref trackBarSharpenFocus, 0.0f, 2.0f, 0.01f, 0.0f, 0.02f, "{0:0.00}"));
         trackBarNames.Add(trackBarSharpenFocus.Name);
		}

		private void _textBoxValidatingTool_ValuesModified(object sender, EventArgs e)
		{
			// Because the event is shared, the sender is checked against this panel's registered
			// names. Edits made in other views then do not mark this one modified.
			if (sender != null && sender is Control && trackBarNames.Contains((sender as Control).Name))
			{
				this.modified = true;
			}
		}

	   /// <summary>
	   /// Raised only from timerRefresh_Elapsed, never directly by an edit. Subscribers therefore
	   /// see changes after the next timer tick.
	   /// </summary>
	   public event EventHandler SettingModified
		{
			add
			{
				// Subscription is locked so that adding or removing a handler does not race with
				// other threads.
				lock(this)
				{
					_SettingModified += value;
				}
			}
			remove
			{
				lock(this)
				{
					_SettingModified -= value;
				}
			}
		}

		private bool modified
		{
			get
			{
				return _modified;
			}
			set
			{
				if (_updating == false)
					_modified = value;
			}
		}

		/// <summary>
		/// Sets the DefaultValue of each skin trackbar, overriding the designer's -1 entries. It
		/// then syncs the white-balance controls' enabled state with the auto-color button, because
		/// no CheckedChanged has fired yet at construction.
		/// </summary>
		public void MarkDefaultTrackBarValues()
		{
			int value = 0;

			value = 0;
			this.trackBarMatchingFrames.DefaultValue = value;

			value = 50;
			this.trackBarSharpenFocus.DefaultValue = value;
			this.trackBarSharpenLevel.DefaultValue = 0;

			this.trackBarFillLight.DefaultValue = 0;
			this.trackBarHighlights.DefaultValue = 255;
			this.trackBarShadows.DefaultValue = 0;

			this.trackBarWhiteBalance.DefaultValue = 50;
			this.trackBarSaturation.DefaultValue = 50;

			value = 0;
			this.trackBarBorderCrop.DefaultValue = value;

			UpdateTrackBarWhiteBalance();
		}

		/// <summary>
		/// Pushes config values into the controls. It writes back to config in one place:
		/// cleanMatchingFrames above 5 is clamped to 5. The whole panel is disabled when
		/// FixConfig.AllowEnhance rejects the video height.
		/// </summary>
		public void Update(FixConfig config, MediaInfo streamInfo)
		{
			_updating = true;

			this.Enabled = FixConfig.AllowEnhance(streamInfo.Video.Height);

			if (config.cleanMatchingFrames > 5)
				config.cleanMatchingFrames = 5;
         // Maps frames 1..5 onto slider steps 1..3 with (n+1)/2: 1→1, 2→1, 3→2, 4→2, 5→3. Apply
         // maps back with 2v-1, so an even count such as 4 returns as 3.
         this.trackBarMatchingFrames.Value = config.cleanMatchingFrames > 0 ? ((config.cleanMatchingFrames + 1) / 2 ): 0;
         UpdateCleanQualityLabel();
         // The focus slider stores hundredths doubled. For example, a focus of 1.0 becomes 50 and
         // 2.0 becomes 100, the slider maximum.
         this.trackBarSharpenFocus.Value = (int)Math.Round(config.sharpenFocus*50);
         TextBoxValidatingTool.UpdateTextBox(trackBarSharpenFocus, false);   
         
         this.trackBarSharpenLevel.Value = config.sharpenLevel; 
         TextBoxValidatingTool.UpdateTextBox(trackBarSharpenLevel, false);
        
         this.trackBarFillLight.Value = config.contrastFillLight;
         TextBoxValidatingTool.UpdateTextBox(trackBarFillLight, false);
         this.trackBarHighlights.Value = config.contrastHighlights;
         TextBoxValidatingTool.UpdateTextBox(trackBarHighlights, false);
         this.trackBarShadows.Value = config.contrastShadows;
         TextBoxValidatingTool.UpdateTextBox(trackBarShadows, false);
         
         if(config.contrastAuto == true)
			{
				this.checkBoxAutoContrastOn.Checked = true;
			}
         else
			{
				this.checkBoxAutoContrastOff.Checked = true;
			}

         this.trackBarWhiteBalance.Value = config.colorTemperature;
			// The preview control receives the same percentage that trackBarWhiteBalance_Scroll
			// passes it. Otherwise it would show a stale temperature.
			this.wbLutControl.ColorTemperaturePercent = trackBarWhiteBalance.Value;
         this.trackBarSaturation.Value = config.colorSaturation;
         TextBoxValidatingTool.UpdateTextBox(trackBarSaturation, false);
         

         if(config.colorAuto==true)
			{
				this.checkBoxAutoColorOn.Checked = true;
			}
         else
			{
				this.checkBoxAutoColorOff.Checked = true;
			}

         // Aspect Ratio:
         this.comboBoxAspectRatio.SelectedIndex = (int)config.aspectRatioValue;

         // Stabilization Zoom
			int zoom = (int)Math.Round(config.stabilizationZoom*100);
			// The zoom is capped at 120 because the crop slider's maximum is 20. For example, a
			// zoom of 1.15 becomes 115, which sets the slider to 15.
			if (zoom > 120)
				zoom = 120;
			this.trackBarBorderCrop.Value = zoom - 100;
         TextBoxValidatingTool.UpdateTextBox(trackBarBorderCrop, false);         

         // Smooth Flow
			this.trackBarSmoothFlowFactor.Value = config.smoothFlowFactor - 1;
         TextBoxValidatingTool.UpdateTextBox(trackBarSmoothFlowFactor, false);   
            
         if(config.deinterlacing == true)
         {
            this.checkBoxDeinterlaceOn.Checked = true;
         }
         else
         {
				this.checkBoxDeinterlaceOff.Checked = true;
         }
			
			// Cleared only at the end. If any step above throws, _updating stays true and later
			// user edits are silently ignored.
			_updating = false;
		}
      

		/// <summary>
		/// Reverse of Update. Each feature flag is derived from its values instead of being stored
		/// separately, so a feature at its neutral values reads as off.
		/// </summary>
		public void Apply(FixConfig config)
		{
			if (config == null)
				return;

         // clean
         config.cleanMatchingFrames = trackBarMatchingFrames.Value == 0 ? 0 : (trackBarMatchingFrames.Value*2-1);
         config.clean = config.cleanMatchingFrames > 0;

         // sharpen
         config.sharpenFocus = trackBarSharpenFocus.Value/50.0f;
         config.sharpenLevel = trackBarSharpenLevel.Value;
         config.sharpen = config.sharpenLevel > 0;

			// contrast
			config.contrastFillLight = trackBarFillLight.Value;
			config.contrastHighlights = trackBarHighlights.Value;
			config.contrastShadows = trackBarShadows.Value;
         config.contrastAuto = checkBoxAutoContrastOn.Checked;
         // Contrast counts as active when any value leaves neutral: fill light above 0, auto on,
         // highlights below 255 or shadows above 0.
         config.contrast = (config.contrastFillLight > 0) || config.contrastAuto || (config.contrastHighlights < 255) || (config.contrastShadows > 0);

			// Stabilization Zoom
         config.stabilizationZoom = (trackBarBorderCrop.Value + 100) / 100.0;
			config.stabilization = (config.stabilizationZoom > 1.0);

         config.colorTemperature = trackBarWhiteBalance.Value;
			config.colorSaturation = trackBarSaturation.Value;
         config.colorAuto = checkBoxAutoColorOn.Checked;
         // 50 is the neutral midpoint for both saturation and temperature. Any other value, or
         // auto, turns color on.
         config.color = config.colorAuto || config.colorSaturation != 50 || config.colorTemperature != 50;

         config.aspectRatio = (comboBoxAspectRatio.SelectedIndex > 0);
         // An index that the enum does not define, including -1 when nothing is selected, falls
         // back to 0.
         config.aspectRatioValue = (FixConfig.AspectRatios)(Enum.IsDefined(typeof(FixConfig.AspectRatios), comboBoxAspectRatio.SelectedIndex) ? comboBoxAspectRatio.SelectedIndex : 0);

         // The slider runs 0..6 for factors 1..7. A factor of 1 means smooth flow is off.
         config.smoothFlowFactor = trackBarSmoothFlowFactor.Value + 1;
         config.smoothFlow = (config.smoothFlowFactor > 1);

         config.deinterlacing = checkBoxDeinterlaceOn.Checked;
		}


      private void trackBarWhiteBalance_Scroll(object sender, System.EventArgs e)
      {
			this.wbLutControl.ColorTemperaturePercent = trackBarWhiteBalance.Value;
			this.modified = true;
		}

		/// <summary>
		/// Both the On and Off buttons use this handler. Auto contrast disables only the shadow and
		/// highlight controls, and fill light stays editable.
		/// </summary>
		private void checkBoxAutoContrast_CheckedChanged(object sender, System.EventArgs e)
		{
         
         bool enabled = !checkBoxAutoContrastOn.Checked;
         labelShadows.Enabled = enabled;
         textBoxShadows.Enabled = enabled;
         trackBarShadows.Enabled = enabled;
         labelHighlights.Enabled = enabled;
         textBoxHighlights.Enabled = enabled;
         trackBarHighlights.Enabled = enabled;

         this.modified = true;
		}
      

      
      /// <summary>
      /// The timer has SynchronizingObject set to this control, so the handler runs on the UI
      /// thread. The flag is cleared before the event is raised, so an edit made by a subscriber is
      /// reported on the next tick.
      /// </summary>
      private void timerRefresh_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
         if(true==modified)
			{
				this.modified = false;

            if(null!=_SettingModified)
				{
               _SettingModified(this, new EventArgs());
				}
         }
      }
      

      private void checkBoxSmoothFlowOn_CheckedChanged(object sender, System.EventArgs e)
      {
         this.modified = true;
      }

      private void checkBoxDeinterlaceOn_CheckedChanged(object sender, System.EventArgs e)
		{
         this.modified = true;
      }

      private void checkBoxAutoColor_CheckedChanged(object sender, System.EventArgs e)
      {
         this.modified = true;
         UpdateTrackBarWhiteBalance();
      }

		/// <summary>
		/// Auto color disables the white-balance slider, its label and the preview. Saturation
		/// stays editable.
		/// </summary>
		private void UpdateTrackBarWhiteBalance()
		{
			bool enabled = !checkBoxAutoColorOn.Checked;
			trackBarWhiteBalance.Enabled = enabled;
			labelWhiteBalance.Enabled = enabled;
			wbLutControl.Enabled = enabled;
		}

      private void checkBoxSharpenHQ_CheckedChanged(object sender, System.EventArgs e)
		{
         this.modified = true;
      }

      private void trackBarSmoothFlowFactor_Scroll(object sender, System.EventArgs e)
      {
         this.modified = true;
      }

      private void checkBoxHighQuality_CheckedChanged(object sender, System.EventArgs e)
      {
         this.modified = true;
      }

      private void colorChooser_ColorChanged(object sender, System.EventArgs e)
      {
         this.modified = true;
      }


      private void checkBoxVintage_CheckedChanged(object sender, System.EventArgs e)
      {
         this.modified = true;
      }

		#region IFixView Members

		/// <summary>
		/// Lets callers open the aspect-ratio list directly. Focus comes first so that the dropdown
		/// opens on a focused control.
		/// </summary>
		public void ExpandAspectRatioPanel()
		{
			comboBoxAspectRatio.Focus();
			comboBoxAspectRatio.DroppedDown = true;
		}

		#endregion

		private void comboBoxAspectRatio_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.modified = true;
			this.Invalidate();
		}

		private void trackBarMatchingFrames_Scroll(object sender, EventArgs e)
		{
			UpdateCleanQualityLabel();
			this.modified = true;
		}

		/// <summary>
		/// Slider steps 1..3 map to Low, Med and High. Any other value, including 0, shows Off.
		/// </summary>
		private void UpdateCleanQualityLabel()
		{
			string cq = "Off";
			switch (trackBarMatchingFrames.Value)
			{
				case 1: cq = "Low"; break;
				case 2: cq = "Med"; break;
				case 3: cq = "High"; break;
			}
			labelCleanQuality.Text = cq;
		}

		public void SetHorizontalLayout()
		{
			panel1.Dock = DockStyle.Left;
			panel2.Dock = DockStyle.Left;
		}

		/// <summary>
		/// This value is meaningful after SetVerticalLayout, which sizes both stacked panels. The
		/// result is the sum of both padding layers and the two panel heights.
		/// </summary>
		public int VerticalLayoutHeight
		{
			get
			{
				return this.Padding.Vertical + this.groupBox1.Padding.Vertical + panel1.Height + panel2.Height;
			}
		}

		public void SetVerticalLayout()
		{
			panel1.Dock = DockStyle.Top;
			panel2.Dock = DockStyle.Top;
			// Each column is trimmed to end at the bottom of its lowest section panel.
			panel1.Height = panelContrast.Bottom;
			panel2.Height = panelLightColor.Bottom;
		}

		/// <summary>
		/// In horizontal mode the two columns split the inner width evenly before base layout runs.
		/// For example, a width of 500 minus padding totals of 10 and 10 gives 480, so each column
		/// is 240. Integer division drops any odd pixel.
		/// </summary>
		protected override void OnLayout(LayoutEventArgs e)
		{
			if (panel1.Dock == DockStyle.Left)
			{
				int width = this.Width - this.Padding.Horizontal - this.groupBox1.Padding.Horizontal;
				panel1.Width = width / 2;
				panel2.Width = width / 2;
			}
			base.OnLayout(e);
		}

		public event System.EventHandler OnResetAll
		{
			add
			{
				lock(this)
				{
					_OnResetAll += value;
				}
			}
			remove
			{
				lock(this)
				{
					_OnResetAll -= value;
				}
			}
		}

      /// <summary>
      /// Copies every FixConfig default, taken from a new instance, into the given config, field by
      /// field. The controls are not changed here, so a later Update is needed to show the
      /// defaults. Marking the panel modified makes the next timer tick raise SettingModified.
      /// </summary>
      public void ResetAll(FixConfig config)
      {
         FixConfig defaultObj = new FixConfig();

         if (null == config)
            return;

         config.cleanMatchingFrames = defaultObj.cleanMatchingFrames;
         config.clean = defaultObj.clean;
         config.sharpenFocus = defaultObj.sharpenFocus;
         config.sharpenLevel = defaultObj.sharpenLevel;
         config.sharpen = defaultObj.sharpen;
         config.contrastFillLight = defaultObj.contrastFillLight;
         config.contrastHighlights = defaultObj.contrastHighlights;
         config.contrastShadows = defaultObj.contrastShadows;
         config.contrastAuto = defaultObj.contrastAuto;
         config.contrast = defaultObj.contrast;
         config.stabilizationZoom = defaultObj.stabilizationZoom;
         config.stabilization = defaultObj.stabilization;
         config.colorTemperature = defaultObj.colorTemperature;
         config.colorSaturation = defaultObj.colorSaturation;
         config.colorAuto = defaultObj.colorAuto;
         config.color = defaultObj.color;
         config.aspectRatio = defaultObj.aspectRatio;
         config.aspectRatioValue = defaultObj.aspectRatioValue;
         config.smoothFlowFactor = defaultObj.smoothFlowFactor;
         config.smoothFlow = defaultObj.smoothFlow;
         config.deinterlacing = defaultObj.deinterlacing;

         this.modified = true;
      }

      /// <summary>
      /// The button resets nothing itself; it forwards the click, with the button as sender, to the
      /// OnResetAll subscribers.
      /// </summary>
      private void buttonReset_Click(object sender, System.EventArgs e)
      {
         if (null != _OnResetAll)
         {
            _OnResetAll(sender, e);
         }
      }

      /// <summary>
      /// Disposing components also disposes the tooltip and theme that were created with that
      /// container.
      /// </summary>
      protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the control tree. The slider values set here, such as 50 for shadows, are only
		/// placeholders until Update runs. Each On/Off button pair shares one CheckedChanged
		/// handler. The refresh timer starts enabled and is bound to this control's thread.
		/// </summary>
		private void InitializeComponent()
		{
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FixSettingsFine));
         this.toolTip = new System.Windows.Forms.ToolTip(this.components);
         this.checkBoxAutoColorOn = new DraneNia.Skin.Button();
         this.theme = new DraneNia.Skin.vRevealTheme.Theme(this.components);
         this.checkBoxAutoContrastOn = new DraneNia.Skin.Button();
         this.buttonReset = new DraneNia.Skin.Button();
         this.panel1 = new System.Windows.Forms.Panel();
         this.panelContrast = new System.Windows.Forms.Panel();
         this.checkBoxAutoContrastOff = new DraneNia.Skin.Button();
         this.label3 = new DraneNia.Skin.Label();
         this.separator2 = new DraneNia.Skin.Separator();
         this.trackBarShadows = new DraneNia.Skin.TrackBar();
         this.textBoxHighlights = new DraneNia.Skin.Label();
         this.textBoxShadows = new DraneNia.Skin.Label();
         this.labelHighlights = new DraneNia.Skin.Label();
         this.labelShadows = new DraneNia.Skin.Label();
         this.trackBarHighlights = new DraneNia.Skin.TrackBar();
         this.textBoxFillLight = new DraneNia.Skin.Label();
         this.labelFillLight = new DraneNia.Skin.Label();
         this.trackBarFillLight = new DraneNia.Skin.TrackBar();
         this.panelStabilize = new System.Windows.Forms.Panel();
         this.textBoxBorderCrop = new DraneNia.Skin.Label();
         this.labelBorderCrop = new DraneNia.Skin.Label();
         this.trackBarBorderCrop = new DraneNia.Skin.TrackBar();
         this.panelSuperResolution = new System.Windows.Forms.Panel();
         this.labelCleanQuality = new DraneNia.Skin.Label();
         this.separator5 = new DraneNia.Skin.Separator();
         this.labelClean = new DraneNia.Skin.Label();
         this.trackBarMatchingFrames = new DraneNia.Skin.TrackBar();
         this.panelAspect = new System.Windows.Forms.Panel();
         this.comboBoxAspectRatio = new DraneNia.Skin.ComboBoxEx();
         this.label9 = new DraneNia.Skin.Label();
         this.panel2 = new System.Windows.Forms.Panel();
         this.panelSmoothFlow = new System.Windows.Forms.Panel();
         this.trackBarSmoothFlowFactor = new DraneNia.Skin.TrackBar();
         this.textBoxSmoothFlowFactor = new DraneNia.Skin.Label();
         this.label1 = new DraneNia.Skin.Label();
         this.checkBoxSmoothFlowOn = new DraneNia.Skin.Button();
         this.panelLightColor = new System.Windows.Forms.Panel();
         this.label4 = new DraneNia.Skin.Label();
         this.checkBoxAutoColorOff = new DraneNia.Skin.Button();
         this.wbLutControl = new VReveal.Controls.WBLutControl();
         this.separator6 = new DraneNia.Skin.Separator();
         this.textBoxSaturation = new DraneNia.Skin.Label();
         this.labelSaturation = new DraneNia.Skin.Label();
         this.labelWhiteBalance = new DraneNia.Skin.Label();
         this.trackBarSaturation = new DraneNia.Skin.TrackBar();
         this.trackBarWhiteBalance = new DraneNia.Skin.TrackBar();
         this.panelSharpen = new System.Windows.Forms.Panel();
         this.separator3 = new DraneNia.Skin.Separator();
         this.textBoxSharpenLevel = new DraneNia.Skin.Label();
         this.label6 = new DraneNia.Skin.Label();
         this.textBoxSharpenFocus = new DraneNia.Skin.Label();
         this.labelSharpenFocus = new DraneNia.Skin.Label();
         this.trackBarSharpenLevel = new DraneNia.Skin.TrackBar();
         this.trackBarSharpenFocus = new DraneNia.Skin.TrackBar();
         this.panelDeinterlacing = new System.Windows.Forms.Panel();
         this.checkBoxDeinterlaceOff = new DraneNia.Skin.Button();
         this.labelDeinterlace = new DraneNia.Skin.Label();
         this.separator4 = new DraneNia.Skin.Separator();
         this.checkBoxDeinterlaceOn = new DraneNia.Skin.Button();
         this.groupBox1 = new DraneNia.Skin.GroupBox();
         this.timerRefresh = new System.Timers.Timer();
         this.panel1.SuspendLayout();
         this.panelContrast.SuspendLayout();
         this.panelStabilize.SuspendLayout();
         this.panelSuperResolution.SuspendLayout();
         this.panelAspect.SuspendLayout();
         this.panel2.SuspendLayout();
         this.panelSmoothFlow.SuspendLayout();
         this.panelLightColor.SuspendLayout();
         this.panelSharpen.SuspendLayout();
         this.panelDeinterlacing.SuspendLayout();
         this.groupBox1.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.timerRefresh)).BeginInit();
         this.SuspendLayout();
         // 
         // toolTip
         // 
         this.toolTip.AutomaticDelay = 200;
         this.toolTip.AutoPopDelay = 2000;
         this.toolTip.InitialDelay = 200;
         this.toolTip.ReshowDelay = 40;
         // 
         // checkBoxAutoColorOn
         // 
         this.checkBoxAutoColorOn.AccessibleDescription = null;
         this.checkBoxAutoColorOn.AccessibleName = null;
         resources.ApplyResources(this.checkBoxAutoColorOn, "checkBoxAutoColorOn");
         this.checkBoxAutoColorOn.BackgroundImage = null;
         this.checkBoxAutoColorOn.Checked = false;
         this.checkBoxAutoColorOn.CheckOnClick = true;
         this.checkBoxAutoColorOn.CornerSize = new System.Drawing.Size(9, 9);
         this.checkBoxAutoColorOn.CustomCornerSize = true;
         this.checkBoxAutoColorOn.DialogResult = System.Windows.Forms.DialogResult.None;
         this.checkBoxAutoColorOn.Image = null;
         this.checkBoxAutoColorOn.ImageDown = null;
         this.checkBoxAutoColorOn.ImageOver = null;
         this.checkBoxAutoColorOn.ImageSet = "button_small_right";
         this.checkBoxAutoColorOn.ImageSize = new System.Drawing.Size(0, 0);
         this.checkBoxAutoColorOn.Name = "checkBoxAutoColorOn";
         this.checkBoxAutoColorOn.OverlayImage = null;
         this.checkBoxAutoColorOn.RadioButton = true;
         this.checkBoxAutoColorOn.ReceiveMouseEvents = true;
         this.checkBoxAutoColorOn.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
         this.checkBoxAutoColorOn.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
         this.checkBoxAutoColorOn.Theme = this.theme;
         this.toolTip.SetToolTip(this.checkBoxAutoColorOn, resources.GetString("checkBoxAutoColorOn.ToolTip"));
         this.checkBoxAutoColorOn.CheckedChanged += new System.EventHandler(this.checkBoxAutoColor_CheckedChanged);
         // 
         // checkBoxAutoContrastOn
         // 
         this.checkBoxAutoContrastOn.AccessibleDescription = null;
         this.checkBoxAutoContrastOn.AccessibleName = null;
         resources.ApplyResources(this.checkBoxAutoContrastOn, "checkBoxAutoContrastOn");
         this.checkBoxAutoContrastOn.BackgroundImage = null;
         this.checkBoxAutoContrastOn.Checked = false;
         this.checkBoxAutoContrastOn.CheckOnClick = true;
         this.checkBoxAutoContrastOn.CornerSize = new System.Drawing.Size(9, 9);
         this.checkBoxAutoContrastOn.CustomCornerSize = true;
         this.checkBoxAutoContrastOn.DialogResult = System.Windows.Forms.DialogResult.None;
         this.checkBoxAutoContrastOn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
         this.checkBoxAutoContrastOn.Image = null;
         this.checkBoxAutoContrastOn.ImageDown = null;
         this.checkBoxAutoContrastOn.ImageOver = null;
         this.checkBoxAutoContrastOn.ImageSet = "button_small_right";
         this.checkBoxAutoContrastOn.ImageSize = new System.Drawing.Size(0, 0);
         this.checkBoxAutoContrastOn.Name = "checkBoxAutoContrastOn";
         this.checkBoxAutoContrastOn.OverlayImage = null;
         this.checkBoxAutoContrastOn.RadioButton = true;
         this.checkBoxAutoContrastOn.ReceiveMouseEvents = true;
         this.checkBoxAutoContrastOn.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
         this.checkBoxAutoContrastOn.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
         this.checkBoxAutoContrastOn.Theme = this.theme;
         this.toolTip.SetToolTip(this.checkBoxAutoContrastOn, resources.GetString("checkBoxAutoContrastOn.ToolTip"));
         this.checkBoxAutoContrastOn.CheckedChanged += new System.EventHandler(this.checkBoxAutoContrast_CheckedChanged);
         // 
         // buttonReset
         // 
         this.buttonReset.AccessibleDescription = null;
         this.buttonReset.AccessibleName = null;
         resources.ApplyResources(this.buttonReset, "buttonReset");
         this.buttonReset.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(42)))), ((int)(((byte)(44)))));
         this.buttonReset.BackgroundImage = null;
         this.buttonReset.Checked = false;
         this.buttonReset.CheckOnClick = false;
         this.buttonReset.CornerSize = new System.Drawing.Size(0, 0);
         this.buttonReset.CustomCornerSize = true;
         this.buttonReset.DialogResult = System.Windows.Forms.DialogResult.None;
         this.buttonReset.ForeColor = System.Drawing.Color.Transparent;
         this.buttonReset.Image = null;
         this.buttonReset.ImageDown = null;
         this.buttonReset.ImageOver = null;
         this.buttonReset.ImageSet = "reset_icon";
         this.buttonReset.ImageSize = new System.Drawing.Size(18, 18);
         this.buttonReset.Name = "buttonReset";
         this.buttonReset.OverlayImage = null;
         this.buttonReset.RadioButton = false;
         this.buttonReset.ReceiveMouseEvents = true;
         this.buttonReset.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
         this.buttonReset.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
         this.buttonReset.Theme = this.theme;
         this.toolTip.SetToolTip(this.buttonReset, resources.GetString("buttonReset.ToolTip"));
         this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
         // 
         // panel1
         // 
         this.panel1.AccessibleDescription = null;
         this.panel1.AccessibleName = null;
         resources.ApplyResources(this.panel1, "panel1");
         this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(42)))), ((int)(((byte)(44)))));
         this.panel1.BackgroundImage = null;
         this.panel1.Controls.Add(this.panelContrast);
         this.panel1.Controls.Add(this.panelStabilize);
         this.panel1.Controls.Add(this.panelSuperResolution);
         this.panel1.Controls.Add(this.panelAspect);
         this.panel1.Font = null;
         this.panel1.Name = "panel1";
         this.toolTip.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
         // 
         // panelContrast
         // 
         this.panelContrast.AccessibleDescription = null;
         this.panelContrast.AccessibleName = null;
         resources.ApplyResources(this.panelContrast, "panelContrast");
         this.panelContrast.BackgroundImage = null;
         this.panelContrast.Controls.Add(this.checkBoxAutoContrastOff);
         this.panelContrast.Controls.Add(this.label3);
         this.panelContrast.Controls.Add(this.checkBoxAutoContrastOn);
         this.panelContrast.Controls.Add(this.separator2);
         this.panelContrast.Controls.Add(this.trackBarShadows);
         this.panelContrast.Controls.Add(this.textBoxHighlights);
         this.panelContrast.Controls.Add(this.textBoxShadows);
         this.panelContrast.Controls.Add(this.labelHighlights);
         this.panelContrast.Controls.Add(this.labelShadows);
         this.panelContrast.Controls.Add(this.trackBarHighlights);
         this.panelContrast.Controls.Add(this.textBoxFillLight);
         this.panelContrast.Controls.Add(this.labelFillLight);
         this.panelContrast.Controls.Add(this.trackBarFillLight);
         this.panelContrast.Name = "panelContrast";
         this.toolTip.SetToolTip(this.panelContrast, resources.GetString("panelContrast.ToolTip"));
         // 
         // checkBoxAutoContrastOff
         // 
         this.checkBoxAutoContrastOff.AccessibleDescription = null;
         this.checkBoxAutoContrastOff.AccessibleName = null;
         resources.ApplyResources(this.checkBoxAutoContrastOff, "checkBoxAutoContrastOff");
         this.checkBoxAutoContrastOff.BackgroundImage = null;
         this.checkBoxAutoContrastOff.Checked = true;
         this.checkBoxAutoContrastOff.CheckOnClick = true;
         this.checkBoxAutoContrastOff.CornerSize = new System.Drawing.Size(9, 9);
         this.checkBoxAutoContrastOff.CustomCornerSize = true;
         this.checkBoxAutoContrastOff.DialogResult = System.Windows.Forms.DialogResult.None;
         this.checkBoxAutoContrastOff.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
         this.checkBoxAutoContrastOff.Image = null;
         this.checkBoxAutoContrastOff.ImageDown = null;
         this.checkBoxAutoContrastOff.ImageOver = null;
         this.checkBoxAutoContrastOff.ImageSet = "button_small_left";
         this.checkBoxAutoContrastOff.ImageSize = new System.Drawing.Size(0, 0);
         this.checkBoxAutoContrastOff.Name = "checkBoxAutoContrastOff";
         this.checkBoxAutoContrastOff.OverlayImage = null;
         this.checkBoxAutoContrastOff.RadioButton = true;
         this.checkBoxAutoContrastOff.ReceiveMouseEvents = true;
         this.checkBoxAutoContrastOff.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
         this.checkBoxAutoContrastOff.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
         this.checkBoxAutoContrastOff.Theme = this.theme;
         this.toolTip.SetToolTip(this.checkBoxAutoContrastOff, resources.GetString("checkBoxAutoContrastOff.ToolTip"));
         this.checkBoxAutoContrastOff.CheckedChanged += new System.EventHandler(this.checkBoxAutoContrast_CheckedChanged);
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
         this.label3.ImageSet = "button";
         this.label3.Name = "label3";
         this.label3.ReceiveMouseEvents = true;
         this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         this.label3.Theme = null;
         this.toolTip.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
         // 
         // separator2
         // 
         this.separator2.AccessibleDescription = null;
         this.separator2.AccessibleName = null;
         resources.ApplyResources(this.separator2, "separator2");
         this.separator2.BackgroundImage = null;
         this.separator2.CornerSize = new System.Drawing.Size(0, 0);
         this.separator2.CustomCornerSize = false;
         this.separator2.Font = null;
         this.separator2.ForeColor = System.Drawing.Color.Gray;
         this.separator2.ImageSet = "button";
         this.separator2.Name = "separator2";
         this.separator2.Orientation = DraneNia.Skin.Separator.SeparatorOrientation.Horizontal;
         this.separator2.ReceiveMouseEvents = true;
         this.separator2.Theme = null;
         this.toolTip.SetToolTip(this.separator2, resources.GetString("separator2.ToolTip"));
         // 
         // trackBarShadows
         // 
         this.trackBarShadows.AccessibleDescription = null;
         this.trackBarShadows.AccessibleName = null;
         resources.ApplyResources(this.trackBarShadows, "trackBarShadows");
         this.trackBarShadows.BackgroundImage = null;
         this.trackBarShadows.CornerSize = new System.Drawing.Size(0, 0);
         this.trackBarShadows.CustomCornerSize = false;
         this.trackBarShadows.CustomHotPoint = false;
         this.trackBarShadows.DefaultValue = -1;
         this.trackBarShadows.DrawFocusedRect = false;
         this.trackBarShadows.Font = null;
         this.trackBarShadows.HasSelection = false;
         this.trackBarShadows.HotPoint = new System.Drawing.Point(0, 0);
         this.trackBarShadows.ImageSet = "trackbar";
         this.trackBarShadows.LargeChange = 1;
         this.trackBarShadows.LockingValue = -1;
         this.trackBarShadows.Maximum = 255;
         this.trackBarShadows.Minimum = 0;
         this.trackBarShadows.MinimumSelection = 0;
         this.trackBarShadows.Name = "trackBarShadows";
         this.trackBarShadows.ProcessMouseWheel = true;
         this.trackBarShadows.ReceiveMouseEvents = true;
         this.trackBarShadows.SelectionEnd = 0;
         this.trackBarShadows.SelectionStart = 0;
         this.trackBarShadows.ShowTickMarks = DraneNia.Skin.TrackBar.TickMarks.Both;
         this.trackBarShadows.SmallChange = 1;
         this.trackBarShadows.Theme = this.theme;
         this.trackBarShadows.TickFrequency = 1;
         this.toolTip.SetToolTip(this.trackBarShadows, resources.GetString("trackBarShadows.ToolTip"));
         this.trackBarShadows.Value = 50;
         // 
         // textBoxHighlights
         // 
         this.textBoxHighlights.AccessibleDescription = null;
         this.textBoxHighlights.AccessibleName = null;
         resources.ApplyResources(this.textBoxHighlights, "textBoxHighlights");
         this.textBoxHighlights.BackgroundImage = null;
         this.textBoxHighlights.BulletChar = "";
         this.textBoxHighlights.BulletFont = null;
         this.textBoxHighlights.CornerSize = new System.Drawing.Size(0, 0);
         this.textBoxHighlights.CustomCornerSize = false;
         this.textBoxHighlights.Font = null;
         this.textBoxHighlights.ForeColor = System.Drawing.Color.White;
         this.textBoxHighlights.ImageSet = "button";
         this.textBoxHighlights.Name = "textBoxHighlights";
         this.textBoxHighlights.ReceiveMouseEvents = true;
         this.textBoxHighlights.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         this.textBoxHighlights.Theme = null;
         this.toolTip.SetToolTip(this.textBoxHighlights, resources.GetString("textBoxHighlights.ToolTip"));
         // 
         // textBoxShadows
         // 
         this.textBoxShadows.AccessibleDescription = null;
         this.textBoxShadows.AccessibleName = null;
         resources.ApplyResources(this.textBoxShadows, "textBoxShadows");
         this.textBoxShadows.BackgroundImage = null;
         this.textBoxShadows.BulletChar = "";
         this.textBoxShadows.BulletFont = null;
         this.textBoxShadows.CornerSize = new System.Drawing.Size(0, 0);
         this.textBoxShadows.CustomCornerSize = false;
         this.textBoxShadows.Font = null;
         this.textBoxShadows.ForeColor = System.Drawing.Color.White;
         this.textBoxShadows.ImageSet = "button";
         this.textBoxShadows.Name = "textBoxShadows";
         this.textBoxShadows.ReceiveMouseEvents = true;
         this.textBoxShadows.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         this.textBoxShadows.Theme = null;
         this.toolTip.SetToolTip(this.textBoxShadows, resources.GetString("textBoxShadows.ToolTip"));
         // 
         // labelHighlights
         // 
         this.labelHighlights.AccessibleDescription = null;
         this.labelHighlights.AccessibleName = null;
         resources.ApplyResources(this.labelHighlights, "labelHighlights");
         this.labelHighlights.BackgroundImage = null;
         this.labelHighlights.BulletChar = "";
         this.labelHighlights.BulletFont = null;
         this.labelHighlights.CornerSize = new System.Drawing.Size(0, 0);
         this.labelHighlights.CustomCornerSize = false;
         this.labelHighlights.ImageSet = "button";
         this.labelHighlights.Name = "labelHighlights";
         this.labelHighlights.ReceiveMouseEvents = true;
         this.labelHighlights.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         this.labelHighlights.Theme = null;
         this.toolTip.SetToolTip(this.labelHighlights, resources.GetString("labelHighlights.ToolTip"));
         // 
         // labelShadows
         // 
         this.labelShadows.AccessibleDescription = null;
         this.labelShadows.AccessibleName = null;
         resources.ApplyResources(this.labelShadows, "labelShadows");
         this.labelShadows.BackgroundImage = null;
         this.labelShadows.BulletChar = "";
         this.labelShadows.BulletFont = null;
         this.labelShadows.CornerSize = new System.Drawing.Size(0, 0);
         this.labelShadows.CustomCornerSize = false;
         this.labelShadows.ImageSet = "button";
         this.labelShadows.Name = "labelShadows";
         this.labelShadows.ReceiveMouseEvents = true;
         this.labelShadows.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         this.labelShadows.Theme = null;
         this.toolTip.SetToolTip(this.labelShadows, resources.GetString("labelShadows.ToolTip"));
         // 
         // trackBarHighlights
         // 
         this.trackBarHighlights.AccessibleDescription = null;
         this.trackBarHighlights.AccessibleName = null;
         resources.ApplyResources(this.trackBarHighlights, "trackBarHighlights");
         this.trackBarHighlights.BackgroundImage = null;
         this.trackBarHighlights.CornerSize = new System.Drawing.Size(0, 0);
         this.trackBarHighlights.CustomCornerSize = false;
         this.trackBarHighlights.CustomHotPoint = false;
         this.trackBarHighlights.DefaultValue = -1;
         this.trackBarHighlights.DrawFocusedRect = false;
         this.trackBarHighlights.Font = null;
         this.trackBarHighlights.HasSelection = false;
         this.trackBarHighlights.HotPoint = new System.Drawing.Point(0, 0);
         this.trackBarHighlights.ImageSet = "trackbar";
         this.trackBarHighlights.LargeChange = 1;
         this.trackBarHighlights.LockingValue = -1;
         this.trackBarHighlights.Maximum = 255;
         this.trackBarHighlights.Minimum = 0;
         this.trackBarHighlights.MinimumSelection = 0;
         this.trackBarHighlights.Name = "trackBarHighlights";
         this.trackBarHighlights.ProcessMouseWheel = true;
         this.trackBarHighlights.ReceiveMouseEvents = true;
         this.trackBarHighlights.SelectionEnd = 0;
         this.trackBarHighlights.SelectionStart = 0;
         this.trackBarHighlights.ShowTickMarks = DraneNia.Skin.TrackBar.TickMarks.Both;
         this.trackBarHighlights.SmallChange = 1;
         this.trackBarHighlights.Theme = this.theme;
         this.trackBarHighlights.TickFrequency = 1;
         this.toolTip.SetToolTip(this.trackBarHighlights, resources.GetString("trackBarHighlights.ToolTip"));
         this.trackBarHighlights.Value = 50;
         // 
         // textBoxFillLight
         // 
         this.textBoxFillLight.AccessibleDescription = null;
         this.textBoxFillLight.AccessibleName = null;
         resources.ApplyResources(this.textBoxFillLight, "textBoxFillLight");
         this.textBoxFillLight.BackgroundImage = null;
         this.textBoxFillLight.BulletChar = "";
         this.textBoxFillLight.BulletFont = null;
         this.textBoxFillLight.CornerSize = new System.Drawing.Size(0, 0);
         this.textBoxFillLight.CustomCornerSize = false;
         this.textBoxFillLight.Font = null;
         this.textBoxFillLight.ForeColor = System.Drawing.Color.White;
         this.textBoxFillLight.ImageSet = "button";
         this.textBoxFillLight.Name = "textBoxFillLight";
         this.textBoxFillLight.ReceiveMouseEvents = true;
         this.textBoxFillLight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         this.textBoxFillLight.Theme = null;
         this.toolTip.SetToolTip(this.textBoxFillLight, resources.GetString("textBoxFillLight.ToolTip"));
         // 
         // labelFillLight
         // 
         this.labelFillLight.AccessibleDescription = null;
         this.labelFillLight.AccessibleName = null;
         resources.ApplyResources(this.labelFillLight, "labelFillLight");
         this.labelFillLight.BackgroundImage = null;
         this.labelFillLight.BulletChar = "";
         this.labelFillLight.BulletFont = null;
         this.labelFillLight.CornerSize = new System.Drawing.Size(0, 0);
         this.labelFillLight.CustomCornerSize = false;
         this.labelFillLight.ImageSet = "button";
         this.labelFillLight.Name = "labelFillLight";
         this.labelFillLight.ReceiveMouseEvents = true;
         this.labelFillLight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         this.labelFillLight.Theme = null;
         this.toolTip.SetToolTip(this.labelFillLight, resources.GetString("labelFillLight.ToolTip"));
         // 
         // trackBarFillLight
         // 
         this.trackBarFillLight.AccessibleDescription = null;
         this.trackBarFillLight.AccessibleName = null;
         resources.ApplyResources(this.trackBarFillLight, "trackBarFillLight");
         this.trackBarFillLight.BackgroundImage = null;
         this.trackBarFillLight.CornerSize = new System.Drawing.Size(0, 0);
         this.trackBarFillLight.CustomCornerSize = false;
         this.trackBarFillLight.CustomHotPoint = false;
         this.trackBarFillLight.DefaultValue = -1;
         this.trackBarFillLight.DrawFocusedRect = false;
         this.trackBarFillLight.Font = null;
         this.trackBarFillLight.HasSelection = false;
         this.trackBarFillLight.HotPoint = new System.Drawing.Point(0, 0);
         this.trackBarFillLight.ImageSet = "trackbar";
         this.trackBarFillLight.LargeChange = 1;
         this.trackBarFillLight.LockingValue = -1;
         this.trackBarFillLight.Maximum = 100;
         this.trackBarFillLight.Minimum = 0;
         this.trackBarFillLight.MinimumSelection = 0;
         this.trackBarFillLight.Name = "trackBarFillLight";
         this.trackBarFillLight.ProcessMouseWheel = true;
         this.trackBarFillLight.ReceiveMouseEvents = true;
         this.trackBarFillLight.SelectionEnd = 0;
         this.trackBarFillLight.SelectionStart = 0;
         this.trackBarFillLight.ShowTickMarks = DraneNia.Skin.TrackBar.TickMarks.Both;
         this.trackBarFillLight.SmallChange = 1;
         this.trackBarFillLight.Theme = this.theme;
         this.trackBarFillLight.TickFrequency = 1;
         this.toolTip.SetToolTip(this.trackBarFillLight, resources.GetString("trackBarFillLight.ToolTip"));
         this.trackBarFillLight.Value = 50;
         // 
         // panelStabilize
         // 
         this.panelStabilize.AccessibleDescription = null;
         this.panelStabilize.AccessibleName = null;
         resources.ApplyResources(this.panelStabilize, "panelStabilize");
         this.panelStabilize.BackgroundImage = null;
         this.panelStabilize.Controls.Add(this.textBoxBorderCrop);
         this.panelStabilize.Controls.Add(this.labelBorderCrop);
         this.panelStabilize.Controls.Add(this.trackBarBorderCrop);
         this.panelStabilize.Name = "panelStabilize";
         this.toolTip.SetToolTip(this.panelStabilize, resources.GetString("panelStabilize.ToolTip"));
         // 
         // textBoxBorderCrop
         // 
         this.textBoxBorderCrop.AccessibleDescription = null;
         this.textBoxBorderCrop.AccessibleName = null;
         resources.ApplyResources(this.textBoxBorderCrop, "textBoxBorderCrop");
         this.textBoxBorderCrop.BackgroundImage = null;
         this.textBoxBorderCrop.BulletChar = "";
         this.textBoxBorderCrop.BulletFont = null;
         this.textBoxBorderCrop.CornerSize = new System.Drawing.Size(0, 0);
         this.textBoxBorderCrop.CustomCornerSize = false;
         this.textBoxBorderCrop.Font = null;
         this.textBoxBorderCrop.ForeColor = System.Drawing.Color.White;
         this.textBoxBorderCrop.ImageSet = "button";
         this.textBoxBorderCrop.Name = "textBoxBorderCrop";
         this.textBoxBorderCrop.ReceiveMouseEvents = true;
         this.textBoxBorderCrop.TabStop = false;
         this.textBoxBorderCrop.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         this.textBoxBorderCrop.Theme = null;
         this.toolTip.SetToolTip(this.textBoxBorderCrop, resources.GetString("textBoxBorderCrop.ToolTip"));
         // 
         // labelBorderCrop
         // 
         this.labelBorderCrop.AccessibleDescription = null;
         this.labelBorderCrop.AccessibleName = null;
         resources.ApplyResources(this.labelBorderCrop, "labelBorderCrop");
         this.labelBorderCrop.BackgroundImage = null;
         this.labelBorderCrop.BulletChar = "";
         this.labelBorderCrop.BulletFont = null;
         this.labelBorderCrop.CornerSize = new System.Drawing.Size(0, 0);
         this.labelBorderCrop.CustomCornerSize = false;
         this.labelBorderCrop.ImageSet = "button";
         this.labelBorderCrop.Name = "labelBorderCrop";
         this.labelBorderCrop.ReceiveMouseEvents = true;
         this.labelBorderCrop.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         this.labelBorderCrop.Theme = null;
         this.toolTip.SetToolTip(this.labelBorderCrop, resources.GetString("labelBorderCrop.ToolTip"));
         // 
         // trackBarBorderCrop
         // 
         this.trackBarBorderCrop.AccessibleDescription = null;
         this.trackBarBorderCrop.AccessibleName = null;
         resources.ApplyResources(this.trackBarBorderCrop, "trackBarBorderCrop");
         this.trackBarBorderCrop.BackgroundImage = null;
         this.trackBarBorderCrop.CornerSize = new System.Drawing.Size(0, 0);
         this.trackBarBorderCrop.CustomCornerSize = false;
         this.trackBarBorderCrop.CustomHotPoint = false;
         this.trackBarBorderCrop.DefaultValue = -1;
         this.trackBarBorderCrop.DrawFocusedRect = false;
         this.trackBarBorderCrop.Font = null;
         this.trackBarBorderCrop.HasSelection = false;
         this.trackBarBorderCrop.HotPoint = new System.Drawing.Point(0, 0);
         this.trackBarBorderCrop.ImageSet = "trackbar";
         this.trackBarBorderCrop.LargeChange = 1;
         this.trackBarBorderCrop.LockingValue = -1;
         this.trackBarBorderCrop.Maximum = 20;
         this.trackBarBorderCrop.Minimum = 0;
         this.trackBarBorderCrop.MinimumSelection = 0;
         this.trackBarBorderCrop.Name = "trackBarBorderCrop";
         this.trackBarBorderCrop.ProcessMouseWheel = true;
         this.trackBarBorderCrop.ReceiveMouseEvents = true;
         this.trackBarBorderCrop.SelectionEnd = 0;
         this.trackBarBorderCrop.SelectionStart = 0;
         this.trackBarBorderCrop.ShowTickMarks = DraneNia.Skin.TrackBar.TickMarks.Both;
         this.trackBarBorderCrop.SmallChange = 5;
         this.trackBarBorderCrop.Theme = this.theme;
         this.trackBarBorderCrop.TickFrequency = 5;
         this.toolTip.SetToolTip(this.trackBarBorderCrop, resources.GetString("trackBarBorderCrop.ToolTip"));
         this.trackBarBorderCrop.Value = 15;
         // 
         // panelSuperResolution
         // 
         this.panelSuperResolution.AccessibleDescription = null;
         this.panelSuperResolution.AccessibleName = null;
         resources.ApplyResources(this.panelSuperResolution, "panelSuperResolution");
         this.panelSuperResolution.BackgroundImage = null;
         this.panelSuperResolution.Controls.Add(this.labelCleanQuality);
         this.panelSuperResolution.Controls.Add(this.separator5);
         this.panelSuperResolution.Controls.Add(this.labelClean);
         this.panelSuperResolution.Controls.Add(this.trackBarMatchingFrames);
         this.panelSuperResolution.Name = "panelSuperResolution";
         this.toolTip.SetToolTip(this.panelSuperResolution, resources.GetString("panelSuperResolution.ToolTip"));
         // 
         // labelCleanQuality
         // 
         this.labelCleanQuality.AccessibleDescription = null;
         this.labelCleanQuality.AccessibleName = null;
         resources.ApplyResources(this.labelCleanQuality, "labelCleanQuality");
         this.labelCleanQuality.BackgroundImage = null;
         this.labelCleanQuality.BulletChar = "";
         this.labelCleanQuality.BulletFont = null;
         this.labelCleanQuality.CornerSize = new System.Drawing.Size(0, 0);
         this.labelCleanQuality.CustomCornerSize = false;
         this.labelCleanQuality.Font = null;
         this.labelCleanQuality.ForeColor = System.Drawing.Color.White;
         this.labelCleanQuality.ImageSet = "button";
         this.labelCleanQuality.Name = "labelCleanQuality";
         this.labelCleanQuality.ReceiveMouseEvents = true;
         this.labelCleanQuality.TabStop = false;
         this.labelCleanQuality.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         this.labelCleanQuality.Theme = null;
         this.toolTip.SetToolTip(this.labelCleanQuality, resources.GetString("labelCleanQuality.ToolTip"));
         // 
         // separator5
         // 
         this.separator5.AccessibleDescription = null;
         this.separator5.AccessibleName = null;
         resources.ApplyResources(this.separator5, "separator5");
         this.separator5.BackgroundImage = null;
         this.separator5.CornerSize = new System.Drawing.Size(0, 0);
         this.separator5.CustomCornerSize = false;
         this.separator5.Font = null;
         this.separator5.ForeColor = System.Drawing.Color.Gray;
         this.separator5.ImageSet = "button";
         this.separator5.Name = "separator5";
         this.separator5.Orientation = DraneNia.Skin.Separator.SeparatorOrientation.Horizontal;
         this.separator5.ReceiveMouseEvents = true;
         this.separator5.Theme = null;
         this.toolTip.SetToolTip(this.separator5, resources.GetString("separator5.ToolTip"));
         // 
         // labelClean
         // 
         this.labelClean.AccessibleDescription = null;
         this.labelClean.AccessibleName = null;
         resources.ApplyResources(this.labelClean, "labelClean");
         this.labelClean.BackgroundImage = null;
         this.labelClean.BulletChar = "";
         this.labelClean.BulletFont = null;
         this.labelClean.CornerSize = new System.Drawing.Size(0, 0);
         this.labelClean.CustomCornerSize = false;
         this.labelClean.ImageSet = "button";
         this.labelClean.Name = "labelClean";
         this.labelClean.ReceiveMouseEvents = true;
         this.labelClean.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         this.labelClean.Theme = null;
         this.toolTip.SetToolTip(this.labelClean, resources.GetString("labelClean.ToolTip"));
         // 
         // trackBarMatchingFrames
         // 
         this.trackBarMatchingFrames.AccessibleDescription = null;
         this.trackBarMatchingFrames.AccessibleName = null;
         resources.ApplyResources(this.trackBarMatchingFrames, "trackBarMatchingFrames");
         this.trackBarMatchingFrames.BackgroundImage = null;
         this.trackBarMatchingFrames.CornerSize = new System.Drawing.Size(0, 0);
         this.trackBarMatchingFrames.CustomCornerSize = false;
         this.trackBarMatchingFrames.CustomHotPoint = false;
         this.trackBarMatchingFrames.DefaultValue = 0;
         this.trackBarMatchingFrames.DrawFocusedRect = false;
         this.trackBarMatchingFrames.Font = null;
         this.trackBarMatchingFrames.HasSelection = false;
         this.trackBarMatchingFrames.HotPoint = new System.Drawing.Point(0, 0);
         this.trackBarMatchingFrames.ImageSet = "trackbar";
         this.trackBarMatchingFrames.LargeChange = 1;
         this.trackBarMatchingFrames.LockingValue = -1;
         this.trackBarMatchingFrames.Maximum = 3;
         this.trackBarMatchingFrames.Minimum = 0;
         this.trackBarMatchingFrames.MinimumSelection = 0;
         this.trackBarMatchingFrames.Name = "trackBarMatchingFrames";
         this.trackBarMatchingFrames.ProcessMouseWheel = true;
         this.trackBarMatchingFrames.ReceiveMouseEvents = true;
         this.trackBarMatchingFrames.SelectionEnd = 0;
         this.trackBarMatchingFrames.SelectionStart = 0;
         this.trackBarMatchingFrames.ShowTickMarks = DraneNia.Skin.TrackBar.TickMarks.Both;
         this.trackBarMatchingFrames.SmallChange = 1;
         this.trackBarMatchingFrames.Theme = this.theme;
         this.trackBarMatchingFrames.TickFrequency = 1;
         this.toolTip.SetToolTip(this.trackBarMatchingFrames, resources.GetString("trackBarMatchingFrames.ToolTip"));
         this.trackBarMatchingFrames.Value = 0;
         this.trackBarMatchingFrames.Scroll += new System.EventHandler(this.trackBarMatchingFrames_Scroll);
         // 
         // panelAspect
         // 
         this.panelAspect.AccessibleDescription = null;
         this.panelAspect.AccessibleName = null;
         resources.ApplyResources(this.panelAspect, "panelAspect");
         this.panelAspect.BackgroundImage = null;
         this.panelAspect.Controls.Add(this.comboBoxAspectRatio);
         this.panelAspect.Controls.Add(this.label9);
         this.panelAspect.Name = "panelAspect";
         this.toolTip.SetToolTip(this.panelAspect, resources.GetString("panelAspect.ToolTip"));
         // 
         // comboBoxAspectRatio
         // 
         this.comboBoxAspectRatio.AccessibleDescription = null;
         this.comboBoxAspectRatio.AccessibleName = null;
         resources.ApplyResources(this.comboBoxAspectRatio, "comboBoxAspectRatio");
         this.comboBoxAspectRatio.BackColor = System.Drawing.Color.Transparent;
         this.comboBoxAspectRatio.BackgroundImage = null;
         this.comboBoxAspectRatio.DrawMode = System.Windows.Forms.DrawMode.Normal;
         this.comboBoxAspectRatio.DropDownHeight = 106;
         this.comboBoxAspectRatio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.comboBoxAspectRatio.DropDownWidth = 78;
         this.comboBoxAspectRatio.DroppedDown = false;
         this.comboBoxAspectRatio.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
         this.comboBoxAspectRatio.FormattingEnabled = true;
         this.comboBoxAspectRatio.Items.AddRange(new object[] {
            resources.GetString("comboBoxAspectRatio.Items"),
            resources.GetString("comboBoxAspectRatio.Items1"),
            resources.GetString("comboBoxAspectRatio.Items2"),
            resources.GetString("comboBoxAspectRatio.Items3")});
         this.comboBoxAspectRatio.Name = "comboBoxAspectRatio";
         this.comboBoxAspectRatio.ReceiveMouseEvents = true;
         this.comboBoxAspectRatio.SelectedIndex = 0;
         this.comboBoxAspectRatio.Theme = this.theme;
         this.toolTip.SetToolTip(this.comboBoxAspectRatio, resources.GetString("comboBoxAspectRatio.ToolTip"));
         this.comboBoxAspectRatio.SelectedIndexChanged += new System.EventHandler(this.comboBoxAspectRatio_SelectedIndexChanged);
         // 
         // label9
         // 
         this.label9.AccessibleDescription = null;
         this.label9.AccessibleName = null;
         resources.ApplyResources(this.label9, "label9");
         this.label9.BackgroundImage = null;
         this.label9.BulletChar = "";
         this.label9.BulletFont = null;
         this.label9.CornerSize = new System.Drawing.Size(0, 0);
         this.label9.CustomCornerSize = false;
         this.label9.Font = null;
         this.label9.ImageSet = "button";
         this.label9.Name = "label9";
         this.label9.ReceiveMouseEvents = true;
         this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         this.label9.Theme = null;
         this.toolTip.SetToolTip(this.label9, resources.GetString("label9.ToolTip"));
         // 
         // panel2
         // 
         this.panel2.AccessibleDescription = null;
         this.panel2.AccessibleName = null;
         resources.ApplyResources(this.panel2, "panel2");
         this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(42)))), ((int)(((byte)(44)))));
         this.panel2.BackgroundImage = null;
         this.panel2.Controls.Add(this.panelSmoothFlow);
         this.panel2.Controls.Add(this.panelLightColor);
         this.panel2.Controls.Add(this.panelSharpen);
         this.panel2.Controls.Add(this.panelDeinterlacing);
         this.panel2.Font = null;
         this.panel2.Name = "panel2";
         this.toolTip.SetToolTip(this.panel2, resources.GetString("panel2.ToolTip"));
         // 
         // panelSmoothFlow
         // 
         this.panelSmoothFlow.AccessibleDescription = null;
         this.panelSmoothFlow.AccessibleName = null;
         resources.ApplyResources(this.panelSmoothFlow, "panelSmoothFlow");
         this.panelSmoothFlow.BackgroundImage = null;
         this.panelSmoothFlow.Controls.Add(this.trackBarSmoothFlowFactor);
         this.panelSmoothFlow.Controls.Add(this.textBoxSmoothFlowFactor);
         this.panelSmoothFlow.Controls.Add(this.label1);
         this.panelSmoothFlow.Controls.Add(this.checkBoxSmoothFlowOn);
         this.panelSmoothFlow.Name = "panelSmoothFlow";
         this.toolTip.SetToolTip(this.panelSmoothFlow, resources.GetString("panelSmoothFlow.ToolTip"));
         // 
         // trackBarSmoothFlowFactor
         // 
         this.trackBarSmoothFlowFactor.AccessibleDescription = null;
         this.trackBarSmoothFlowFactor.AccessibleName = null;
         resources.ApplyResources(this.trackBarSmoothFlowFactor, "trackBarSmoothFlowFactor");
         this.trackBarSmoothFlowFactor.BackColor = System.Drawing.Color.Transparent;
         this.trackBarSmoothFlowFactor.BackgroundImage = null;
         this.trackBarSmoothFlowFactor.CornerSize = new System.Drawing.Size(0, 0);
         this.trackBarSmoothFlowFactor.CustomCornerSize = false;
         this.trackBarSmoothFlowFactor.CustomHotPoint = false;
         this.trackBarSmoothFlowFactor.DefaultValue = -1;
         this.trackBarSmoothFlowFactor.DrawFocusedRect = false;
         this.trackBarSmoothFlowFactor.Font = null;
         this.trackBarSmoothFlowFactor.HasSelection = false;
         this.trackBarSmoothFlowFactor.HotPoint = new System.Drawing.Point(0, 0);
         this.trackBarSmoothFlowFactor.ImageSet = "trackbar";
         this.trackBarSmoothFlowFactor.LargeChange = 10;
         this.trackBarSmoothFlowFactor.LockingValue = -1;
         this.trackBarSmoothFlowFactor.Maximum = 6;
         this.trackBarSmoothFlowFactor.Minimum = 0;
         this.trackBarSmoothFlowFactor.MinimumSelection = 0;
         this.trackBarSmoothFlowFactor.Name = "trackBarSmoothFlowFactor";
         this.trackBarSmoothFlowFactor.ProcessMouseWheel = true;
         this.trackBarSmoothFlowFactor.ReceiveMouseEvents = true;
         this.trackBarSmoothFlowFactor.SelectionEnd = 0;
         this.trackBarSmoothFlowFactor.SelectionStart = 0;
         this.trackBarSmoothFlowFactor.ShowTickMarks = DraneNia.Skin.TrackBar.TickMarks.Both;
         this.trackBarSmoothFlowFactor.SmallChange = 1;
         this.trackBarSmoothFlowFactor.Theme = this.theme;
         this.trackBarSmoothFlowFactor.TickFrequency = 10;
         this.toolTip.SetToolTip(this.trackBarSmoothFlowFactor, resources.GetString("trackBarSmoothFlowFactor.ToolTip"));
         this.trackBarSmoothFlowFactor.Value = 6;
         this.trackBarSmoothFlowFactor.Scroll += new System.EventHandler(this.trackBarSmoothFlowFactor_Scroll);
         // 
         // textBoxSmoothFlowFactor
         // 
         this.textBoxSmoothFlowFactor.AccessibleDescription = null;
         this.textBoxSmoothFlowFactor.AccessibleName = null;
         resources.ApplyResources(this.textBoxSmoothFlowFactor, "textBoxSmoothFlowFactor");
         this.textBoxSmoothFlowFactor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
         this.textBoxSmoothFlowFactor.BackgroundImage = null;
         this.textBoxSmoothFlowFactor.BulletChar = "";
         this.textBoxSmoothFlowFactor.BulletFont = null;
         this.textBoxSmoothFlowFactor.CornerSize = new System.Drawing.Size(0, 0);
         this.textBoxSmoothFlowFactor.CustomCornerSize = false;
         this.textBoxSmoothFlowFactor.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
         this.textBoxSmoothFlowFactor.ImageSet = "button";
         this.textBoxSmoothFlowFactor.Name = "textBoxSmoothFlowFactor";
         this.textBoxSmoothFlowFactor.ReceiveMouseEvents = true;
         this.textBoxSmoothFlowFactor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         this.textBoxSmoothFlowFactor.Theme = null;
         this.toolTip.SetToolTip(this.textBoxSmoothFlowFactor, resources.GetString("textBoxSmoothFlowFactor.ToolTip"));
         // 
         // label1
         // 
         this.label1.AccessibleDescription = null;
         this.label1.AccessibleName = null;
         resources.ApplyResources(this.label1, "label1");
         this.label1.BackColor = System.Drawing.Color.Transparent;
         this.label1.BackgroundImage = null;
         this.label1.BulletChar = "";
         this.label1.BulletFont = null;
         this.label1.CornerSize = new System.Drawing.Size(0, 0);
         this.label1.CustomCornerSize = false;
         this.label1.ImageSet = "button";
         this.label1.Name = "label1";
         this.label1.ReceiveMouseEvents = true;
         this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         this.label1.Theme = null;
         this.toolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
         // 
         // checkBoxSmoothFlowOn
         // 
         this.checkBoxSmoothFlowOn.AccessibleDescription = null;
         this.checkBoxSmoothFlowOn.AccessibleName = null;
         resources.ApplyResources(this.checkBoxSmoothFlowOn, "checkBoxSmoothFlowOn");
         this.checkBoxSmoothFlowOn.BackColor = System.Drawing.Color.Transparent;
         this.checkBoxSmoothFlowOn.BackgroundImage = null;
         this.checkBoxSmoothFlowOn.Checked = false;
         this.checkBoxSmoothFlowOn.CheckOnClick = true;
         this.checkBoxSmoothFlowOn.CornerSize = new System.Drawing.Size(0, 0);
         this.checkBoxSmoothFlowOn.CustomCornerSize = false;
         this.checkBoxSmoothFlowOn.DialogResult = System.Windows.Forms.DialogResult.None;
         this.checkBoxSmoothFlowOn.Font = null;
         this.checkBoxSmoothFlowOn.Image = null;
         this.checkBoxSmoothFlowOn.ImageDown = null;
         this.checkBoxSmoothFlowOn.ImageOver = null;
         this.checkBoxSmoothFlowOn.ImageSet = "button";
         this.checkBoxSmoothFlowOn.ImageSize = new System.Drawing.Size(0, 0);
         this.checkBoxSmoothFlowOn.Name = "checkBoxSmoothFlowOn";
         this.checkBoxSmoothFlowOn.OverlayImage = null;
         this.checkBoxSmoothFlowOn.RadioButton = false;
         this.checkBoxSmoothFlowOn.ReceiveMouseEvents = true;
         this.checkBoxSmoothFlowOn.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
         this.checkBoxSmoothFlowOn.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
         this.checkBoxSmoothFlowOn.Theme = null;
         this.toolTip.SetToolTip(this.checkBoxSmoothFlowOn, resources.GetString("checkBoxSmoothFlowOn.ToolTip"));
         this.checkBoxSmoothFlowOn.CheckedChanged += new System.EventHandler(this.checkBoxSmoothFlowOn_CheckedChanged);
         // 
         // panelLightColor
         // 
         this.panelLightColor.AccessibleDescription = null;
         this.panelLightColor.AccessibleName = null;
         resources.ApplyResources(this.panelLightColor, "panelLightColor");
         this.panelLightColor.BackgroundImage = null;
         this.panelLightColor.Controls.Add(this.label4);
         this.panelLightColor.Controls.Add(this.checkBoxAutoColorOff);
         this.panelLightColor.Controls.Add(this.wbLutControl);
         this.panelLightColor.Controls.Add(this.separator6);
         this.panelLightColor.Controls.Add(this.checkBoxAutoColorOn);
         this.panelLightColor.Controls.Add(this.textBoxSaturation);
         this.panelLightColor.Controls.Add(this.labelSaturation);
         this.panelLightColor.Controls.Add(this.labelWhiteBalance);
         this.panelLightColor.Controls.Add(this.trackBarSaturation);
         this.panelLightColor.Controls.Add(this.trackBarWhiteBalance);
         this.panelLightColor.Name = "panelLightColor";
         this.toolTip.SetToolTip(this.panelLightColor, resources.GetString("panelLightColor.ToolTip"));
         // 
         // label4
         // 
         this.label4.AccessibleDescription = null;
         this.label4.AccessibleName = null;
         resources.ApplyResources(this.label4, "label4");
         this.label4.BackgroundImage = null;
         this.label4.BulletChar = "";
         this.label4.BulletFont = null;
         this.label4.CornerSize = new System.Drawing.Size(0, 0);
         this.label4.CustomCornerSize = false;
         this.label4.ImageSet = "button";
         this.label4.Name = "label4";
         this.label4.ReceiveMouseEvents = true;
         this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         this.label4.Theme = null;
         this.toolTip.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
         // 
         // checkBoxAutoColorOff
         // 
         this.checkBoxAutoColorOff.AccessibleDescription = null;
         this.checkBoxAutoColorOff.AccessibleName = null;
         resources.ApplyResources(this.checkBoxAutoColorOff, "checkBoxAutoColorOff");
         this.checkBoxAutoColorOff.BackgroundImage = null;
         this.checkBoxAutoColorOff.Checked = true;
         this.checkBoxAutoColorOff.CheckOnClick = true;
         this.checkBoxAutoColorOff.CornerSize = new System.Drawing.Size(9, 9);
         this.checkBoxAutoColorOff.CustomCornerSize = true;
         this.checkBoxAutoColorOff.DialogResult = System.Windows.Forms.DialogResult.None;
         this.checkBoxAutoColorOff.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
         this.checkBoxAutoColorOff.Image = null;
         this.checkBoxAutoColorOff.ImageDown = null;
         this.checkBoxAutoColorOff.ImageOver = null;
         this.checkBoxAutoColorOff.ImageSet = "button_small_left";
         this.checkBoxAutoColorOff.ImageSize = new System.Drawing.Size(0, 0);
         this.checkBoxAutoColorOff.Name = "checkBoxAutoColorOff";
         this.checkBoxAutoColorOff.OverlayImage = null;
         this.checkBoxAutoColorOff.RadioButton = true;
         this.checkBoxAutoColorOff.ReceiveMouseEvents = true;
         this.checkBoxAutoColorOff.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
         this.checkBoxAutoColorOff.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
         this.checkBoxAutoColorOff.Theme = this.theme;
         this.toolTip.SetToolTip(this.checkBoxAutoColorOff, resources.GetString("checkBoxAutoColorOff.ToolTip"));
         this.checkBoxAutoColorOff.CheckedChanged += new System.EventHandler(this.checkBoxAutoColor_CheckedChanged);
         // 
         // wbLutControl
         // 
         this.wbLutControl.AccessibleDescription = null;
         this.wbLutControl.AccessibleName = null;
         resources.ApplyResources(this.wbLutControl, "wbLutControl");
         this.wbLutControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(218)))));
         this.wbLutControl.BackgroundImage = null;
         this.wbLutControl.ColorTemperature = 0.197;
         this.wbLutControl.CornerSize = new System.Drawing.Size(0, 0);
         this.wbLutControl.CustomCornerSize = false;
         this.wbLutControl.Font = null;
         this.wbLutControl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(218)))));
         this.wbLutControl.ImageSet = "button";
         this.wbLutControl.Name = "wbLutControl";
         this.wbLutControl.ReceiveMouseEvents = true;
         this.wbLutControl.Theme = null;
         this.toolTip.SetToolTip(this.wbLutControl, resources.GetString("wbLutControl.ToolTip"));
         this.wbLutControl.WriteColorTemperature = false;
         // 
         // separator6
         // 
         this.separator6.AccessibleDescription = null;
         this.separator6.AccessibleName = null;
         resources.ApplyResources(this.separator6, "separator6");
         this.separator6.BackgroundImage = null;
         this.separator6.CornerSize = new System.Drawing.Size(0, 0);
         this.separator6.CustomCornerSize = false;
         this.separator6.Font = null;
         this.separator6.ForeColor = System.Drawing.Color.Gray;
         this.separator6.ImageSet = "button";
         this.separator6.Name = "separator6";
         this.separator6.Orientation = DraneNia.Skin.Separator.SeparatorOrientation.Horizontal;
         this.separator6.ReceiveMouseEvents = true;
         this.separator6.Theme = null;
         this.toolTip.SetToolTip(this.separator6, resources.GetString("separator6.ToolTip"));
         // 
         // textBoxSaturation
         // 
         this.textBoxSaturation.AccessibleDescription = null;
         this.textBoxSaturation.AccessibleName = null;
         resources.ApplyResources(this.textBoxSaturation, "textBoxSaturation");
         this.textBoxSaturation.BackgroundImage = null;
         this.textBoxSaturation.BulletChar = "";
         this.textBoxSaturation.BulletFont = null;
         this.textBoxSaturation.CornerSize = new System.Drawing.Size(0, 0);
         this.textBoxSaturation.CustomCornerSize = false;
         this.textBoxSaturation.Font = null;
         this.textBoxSaturation.ForeColor = System.Drawing.Color.White;
         this.textBoxSaturation.ImageSet = "button";
         this.textBoxSaturation.Name = "textBoxSaturation";
         this.textBoxSaturation.ReceiveMouseEvents = true;
         this.textBoxSaturation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         this.textBoxSaturation.Theme = null;
         this.toolTip.SetToolTip(this.textBoxSaturation, resources.GetString("textBoxSaturation.ToolTip"));
         // 
         // labelSaturation
         // 
         this.labelSaturation.AccessibleDescription = null;
         this.labelSaturation.AccessibleName = null;
         resources.ApplyResources(this.labelSaturation, "labelSaturation");
         this.labelSaturation.BackgroundImage = null;
         this.labelSaturation.BulletChar = "";
         this.labelSaturation.BulletFont = null;
         this.labelSaturation.CornerSize = new System.Drawing.Size(0, 0);
         this.labelSaturation.CustomCornerSize = false;
         this.labelSaturation.ImageSet = "button";
         this.labelSaturation.Name = "labelSaturation";
         this.labelSaturation.ReceiveMouseEvents = true;
         this.labelSaturation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         this.labelSaturation.Theme = null;
         this.toolTip.SetToolTip(this.labelSaturation, resources.GetString("labelSaturation.ToolTip"));
         // 
         // labelWhiteBalance
         // 
         this.labelWhiteBalance.AccessibleDescription = null;
         this.labelWhiteBalance.AccessibleName = null;
         resources.ApplyResources(this.labelWhiteBalance, "labelWhiteBalance");
         this.labelWhiteBalance.BackgroundImage = null;
         this.labelWhiteBalance.BulletChar = "";
         this.labelWhiteBalance.BulletFont = null;
         this.labelWhiteBalance.CornerSize = new System.Drawing.Size(0, 0);
         this.labelWhiteBalance.CustomCornerSize = false;
         this.labelWhiteBalance.ImageSet = "button";
         this.labelWhiteBalance.Name = "labelWhiteBalance";
         this.labelWhiteBalance.ReceiveMouseEvents = true;
         this.labelWhiteBalance.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         this.labelWhiteBalance.Theme = null;
         this.toolTip.SetToolTip(this.labelWhiteBalance, resources.GetString("labelWhiteBalance.ToolTip"));
         // 
         // trackBarSaturation
         // 
         this.trackBarSaturation.AccessibleDescription = null;
         this.trackBarSaturation.AccessibleName = null;
         resources.ApplyResources(this.trackBarSaturation, "trackBarSaturation");
         this.trackBarSaturation.BackgroundImage = null;
         this.trackBarSaturation.CornerSize = new System.Drawing.Size(0, 0);
         this.trackBarSaturation.CustomCornerSize = false;
         this.trackBarSaturation.CustomHotPoint = false;
         this.trackBarSaturation.DefaultValue = -1;
         this.trackBarSaturation.DrawFocusedRect = false;
         this.trackBarSaturation.Font = null;
         this.trackBarSaturation.HasSelection = false;
         this.trackBarSaturation.HotPoint = new System.Drawing.Point(0, 0);
         this.trackBarSaturation.ImageSet = "trackbar";
         this.trackBarSaturation.LargeChange = 1;
         this.trackBarSaturation.LockingValue = -1;
         this.trackBarSaturation.Maximum = 100;
         this.trackBarSaturation.Minimum = 0;
         this.trackBarSaturation.MinimumSelection = 0;
         this.trackBarSaturation.Name = "trackBarSaturation";
         this.trackBarSaturation.ProcessMouseWheel = true;
         this.trackBarSaturation.ReceiveMouseEvents = true;
         this.trackBarSaturation.SelectionEnd = 0;
         this.trackBarSaturation.SelectionStart = 0;
         this.trackBarSaturation.ShowTickMarks = DraneNia.Skin.TrackBar.TickMarks.Both;
         this.trackBarSaturation.SmallChange = 1;
         this.trackBarSaturation.Theme = this.theme;
         this.trackBarSaturation.TickFrequency = 1;
         this.toolTip.SetToolTip(this.trackBarSaturation, resources.GetString("trackBarSaturation.ToolTip"));
         this.trackBarSaturation.Value = 50;
         // 
         // trackBarWhiteBalance
         // 
         this.trackBarWhiteBalance.AccessibleDescription = null;
         this.trackBarWhiteBalance.AccessibleName = null;
         resources.ApplyResources(this.trackBarWhiteBalance, "trackBarWhiteBalance");
         this.trackBarWhiteBalance.BackgroundImage = null;
         this.trackBarWhiteBalance.CornerSize = new System.Drawing.Size(0, 0);
         this.trackBarWhiteBalance.CustomCornerSize = false;
         this.trackBarWhiteBalance.CustomHotPoint = false;
         this.trackBarWhiteBalance.DefaultValue = -1;
         this.trackBarWhiteBalance.DrawFocusedRect = false;
         this.trackBarWhiteBalance.Font = null;
         this.trackBarWhiteBalance.HasSelection = false;
         this.trackBarWhiteBalance.HotPoint = new System.Drawing.Point(0, 0);
         this.trackBarWhiteBalance.ImageSet = "trackbar";
         this.trackBarWhiteBalance.LargeChange = 1;
         this.trackBarWhiteBalance.LockingValue = -1;
         this.trackBarWhiteBalance.Maximum = 100;
         this.trackBarWhiteBalance.Minimum = 0;
         this.trackBarWhiteBalance.MinimumSelection = 0;
         this.trackBarWhiteBalance.Name = "trackBarWhiteBalance";
         this.trackBarWhiteBalance.ProcessMouseWheel = true;
         this.trackBarWhiteBalance.ReceiveMouseEvents = true;
         this.trackBarWhiteBalance.SelectionEnd = 0;
         this.trackBarWhiteBalance.SelectionStart = 0;
         this.trackBarWhiteBalance.ShowTickMarks = DraneNia.Skin.TrackBar.TickMarks.Both;
         this.trackBarWhiteBalance.SmallChange = 1;
         this.trackBarWhiteBalance.Theme = this.theme;
         this.trackBarWhiteBalance.TickFrequency = 1;
         this.toolTip.SetToolTip(this.trackBarWhiteBalance, resources.GetString("trackBarWhiteBalance.ToolTip"));
         this.trackBarWhiteBalance.Value = 50;
         this.trackBarWhiteBalance.Scroll += new System.EventHandler(this.trackBarWhiteBalance_Scroll);
         // 
         // panelSharpen
         // 
         this.panelSharpen.AccessibleDescription = null;
         this.panelSharpen.AccessibleName = null;
         resources.ApplyResources(this.panelSharpen, "panelSharpen");
         this.panelSharpen.BackgroundImage = null;
         this.panelSharpen.Controls.Add(this.separator3);
         this.panelSharpen.Controls.Add(this.textBoxSharpenLevel);
         this.panelSharpen.Controls.Add(this.label6);
         this.panelSharpen.Controls.Add(this.textBoxSharpenFocus);
         this.panelSharpen.Controls.Add(this.labelSharpenFocus);
         this.panelSharpen.Controls.Add(this.trackBarSharpenLevel);
         this.panelSharpen.Controls.Add(this.trackBarSharpenFocus);
         this.panelSharpen.Name = "panelSharpen";
         this.toolTip.SetToolTip(this.panelSharpen, resources.GetString("panelSharpen.ToolTip"));
         // 
         // separator3
         // 
         this.separator3.AccessibleDescription = null;
         this.separator3.AccessibleName = null;
         resources.ApplyResources(this.separator3, "separator3");
         this.separator3.BackgroundImage = null;
         this.separator3.CornerSize = new System.Drawing.Size(0, 0);
         this.separator3.CustomCornerSize = false;
         this.separator3.Font = null;
         this.separator3.ForeColor = System.Drawing.Color.Gray;
         this.separator3.ImageSet = "button";
         this.separator3.Name = "separator3";
         this.separator3.Orientation = DraneNia.Skin.Separator.SeparatorOrientation.Horizontal;
         this.separator3.ReceiveMouseEvents = true;
         this.separator3.Theme = null;
         this.toolTip.SetToolTip(this.separator3, resources.GetString("separator3.ToolTip"));
         // 
         // textBoxSharpenLevel
         // 
         this.textBoxSharpenLevel.AccessibleDescription = null;
         this.textBoxSharpenLevel.AccessibleName = null;
         resources.ApplyResources(this.textBoxSharpenLevel, "textBoxSharpenLevel");
         this.textBoxSharpenLevel.BackgroundImage = null;
         this.textBoxSharpenLevel.BulletChar = "";
         this.textBoxSharpenLevel.BulletFont = null;
         this.textBoxSharpenLevel.CornerSize = new System.Drawing.Size(0, 0);
         this.textBoxSharpenLevel.CustomCornerSize = false;
         this.textBoxSharpenLevel.Font = null;
         this.textBoxSharpenLevel.ForeColor = System.Drawing.Color.White;
         this.textBoxSharpenLevel.ImageSet = "button";
         this.textBoxSharpenLevel.Name = "textBoxSharpenLevel";
         this.textBoxSharpenLevel.ReceiveMouseEvents = true;
         this.textBoxSharpenLevel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         this.textBoxSharpenLevel.Theme = null;
         this.toolTip.SetToolTip(this.textBoxSharpenLevel, resources.GetString("textBoxSharpenLevel.ToolTip"));
         // 
         // label6
         // 
         this.label6.AccessibleDescription = null;
         this.label6.AccessibleName = null;
         resources.ApplyResources(this.label6, "label6");
         this.label6.BackgroundImage = null;
         this.label6.BulletChar = "";
         this.label6.BulletFont = null;
         this.label6.CornerSize = new System.Drawing.Size(0, 0);
         this.label6.CustomCornerSize = false;
         this.label6.ImageSet = "button";
         this.label6.Name = "label6";
         this.label6.ReceiveMouseEvents = true;
         this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         this.label6.Theme = null;
         this.toolTip.SetToolTip(this.label6, resources.GetString("label6.ToolTip"));
         // 
         // textBoxSharpenFocus
         // 
         this.textBoxSharpenFocus.AccessibleDescription = null;
         this.textBoxSharpenFocus.AccessibleName = null;
         resources.ApplyResources(this.textBoxSharpenFocus, "textBoxSharpenFocus");
         this.textBoxSharpenFocus.BackgroundImage = null;
         this.textBoxSharpenFocus.BulletChar = "";
         this.textBoxSharpenFocus.BulletFont = null;
         this.textBoxSharpenFocus.CornerSize = new System.Drawing.Size(0, 0);
         this.textBoxSharpenFocus.CustomCornerSize = false;
         this.textBoxSharpenFocus.Font = null;
         this.textBoxSharpenFocus.ForeColor = System.Drawing.Color.White;
         this.textBoxSharpenFocus.ImageSet = "button";
         this.textBoxSharpenFocus.Name = "textBoxSharpenFocus";
         this.textBoxSharpenFocus.ReceiveMouseEvents = true;
         this.textBoxSharpenFocus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         this.textBoxSharpenFocus.Theme = null;
         this.toolTip.SetToolTip(this.textBoxSharpenFocus, resources.GetString("textBoxSharpenFocus.ToolTip"));
         // 
         // labelSharpenFocus
         // 
         this.labelSharpenFocus.AccessibleDescription = null;
         this.labelSharpenFocus.AccessibleName = null;
         resources.ApplyResources(this.labelSharpenFocus, "labelSharpenFocus");
         this.labelSharpenFocus.BackgroundImage = null;
         this.labelSharpenFocus.BulletChar = "";
         this.labelSharpenFocus.BulletFont = null;
         this.labelSharpenFocus.CornerSize = new System.Drawing.Size(0, 0);
         this.labelSharpenFocus.CustomCornerSize = false;
         this.labelSharpenFocus.ImageSet = "button";
         this.labelSharpenFocus.Name = "labelSharpenFocus";
         this.labelSharpenFocus.ReceiveMouseEvents = true;
         this.labelSharpenFocus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         this.labelSharpenFocus.Theme = null;
         this.toolTip.SetToolTip(this.labelSharpenFocus, resources.GetString("labelSharpenFocus.ToolTip"));
         // 
         // trackBarSharpenLevel
         // 
         this.trackBarSharpenLevel.AccessibleDescription = null;
         this.trackBarSharpenLevel.AccessibleName = null;
         resources.ApplyResources(this.trackBarSharpenLevel, "trackBarSharpenLevel");
         this.trackBarSharpenLevel.BackgroundImage = null;
         this.trackBarSharpenLevel.CornerSize = new System.Drawing.Size(0, 0);
         this.trackBarSharpenLevel.CustomCornerSize = false;
         this.trackBarSharpenLevel.CustomHotPoint = false;
         this.trackBarSharpenLevel.DefaultValue = -1;
         this.trackBarSharpenLevel.DrawFocusedRect = false;
         this.trackBarSharpenLevel.Font = null;
         this.trackBarSharpenLevel.HasSelection = false;
         this.trackBarSharpenLevel.HotPoint = new System.Drawing.Point(0, 0);
         this.trackBarSharpenLevel.ImageSet = "trackbar";
         this.trackBarSharpenLevel.LargeChange = 1;
         this.trackBarSharpenLevel.LockingValue = -1;
         this.trackBarSharpenLevel.Maximum = 100;
         this.trackBarSharpenLevel.Minimum = 0;
         this.trackBarSharpenLevel.MinimumSelection = 0;
         this.trackBarSharpenLevel.Name = "trackBarSharpenLevel";
         this.trackBarSharpenLevel.ProcessMouseWheel = true;
         this.trackBarSharpenLevel.ReceiveMouseEvents = true;
         this.trackBarSharpenLevel.SelectionEnd = 0;
         this.trackBarSharpenLevel.SelectionStart = 0;
         this.trackBarSharpenLevel.ShowTickMarks = DraneNia.Skin.TrackBar.TickMarks.Both;
         this.trackBarSharpenLevel.SmallChange = 1;
         this.trackBarSharpenLevel.Theme = this.theme;
         this.trackBarSharpenLevel.TickFrequency = 1;
         this.toolTip.SetToolTip(this.trackBarSharpenLevel, resources.GetString("trackBarSharpenLevel.ToolTip"));
         this.trackBarSharpenLevel.Value = 50;
         // 
         // trackBarSharpenFocus
         // 
         this.trackBarSharpenFocus.AccessibleDescription = null;
         this.trackBarSharpenFocus.AccessibleName = null;
         resources.ApplyResources(this.trackBarSharpenFocus, "trackBarSharpenFocus");
         this.trackBarSharpenFocus.BackgroundImage = null;
         this.trackBarSharpenFocus.CornerSize = new System.Drawing.Size(0, 0);
         this.trackBarSharpenFocus.CustomCornerSize = false;
         this.trackBarSharpenFocus.CustomHotPoint = false;
         this.trackBarSharpenFocus.DefaultValue = 50;
         this.trackBarSharpenFocus.DrawFocusedRect = false;
         this.trackBarSharpenFocus.Font = null;
         this.trackBarSharpenFocus.HasSelection = false;
         this.trackBarSharpenFocus.HotPoint = new System.Drawing.Point(0, 0);
         this.trackBarSharpenFocus.ImageSet = "trackbar";
         this.trackBarSharpenFocus.LargeChange = 1;
         this.trackBarSharpenFocus.LockingValue = -1;
         this.trackBarSharpenFocus.Maximum = 100;
         this.trackBarSharpenFocus.Minimum = 0;
         this.trackBarSharpenFocus.MinimumSelection = 0;
         this.trackBarSharpenFocus.Name = "trackBarSharpenFocus";
         this.trackBarSharpenFocus.ProcessMouseWheel = true;
         this.trackBarSharpenFocus.ReceiveMouseEvents = true;
         this.trackBarSharpenFocus.SelectionEnd = 0;
         this.trackBarSharpenFocus.SelectionStart = 0;
         this.trackBarSharpenFocus.ShowTickMarks = DraneNia.Skin.TrackBar.TickMarks.Both;
         this.trackBarSharpenFocus.SmallChange = 1;
         this.trackBarSharpenFocus.Theme = this.theme;
         this.trackBarSharpenFocus.TickFrequency = 1;
         this.toolTip.SetToolTip(this.trackBarSharpenFocus, resources.GetString("trackBarSharpenFocus.ToolTip"));
         this.trackBarSharpenFocus.Value = 50;
         // 
         // panelDeinterlacing
         // 
         this.panelDeinterlacing.AccessibleDescription = null;
         this.panelDeinterlacing.AccessibleName = null;
         resources.ApplyResources(this.panelDeinterlacing, "panelDeinterlacing");
         this.panelDeinterlacing.BackgroundImage = null;
         this.panelDeinterlacing.Controls.Add(this.checkBoxDeinterlaceOff);
         this.panelDeinterlacing.Controls.Add(this.labelDeinterlace);
         this.panelDeinterlacing.Controls.Add(this.separator4);
         this.panelDeinterlacing.Controls.Add(this.checkBoxDeinterlaceOn);
         this.panelDeinterlacing.Name = "panelDeinterlacing";
         this.toolTip.SetToolTip(this.panelDeinterlacing, resources.GetString("panelDeinterlacing.ToolTip"));
         // 
         // checkBoxDeinterlaceOff
         // 
         this.checkBoxDeinterlaceOff.AccessibleDescription = null;
         this.checkBoxDeinterlaceOff.AccessibleName = null;
         resources.ApplyResources(this.checkBoxDeinterlaceOff, "checkBoxDeinterlaceOff");
         this.checkBoxDeinterlaceOff.BackgroundImage = null;
         this.checkBoxDeinterlaceOff.Checked = true;
         this.checkBoxDeinterlaceOff.CheckOnClick = true;
         this.checkBoxDeinterlaceOff.CornerSize = new System.Drawing.Size(9, 9);
         this.checkBoxDeinterlaceOff.CustomCornerSize = true;
         this.checkBoxDeinterlaceOff.DialogResult = System.Windows.Forms.DialogResult.None;
         this.checkBoxDeinterlaceOff.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
         this.checkBoxDeinterlaceOff.Image = null;
         this.checkBoxDeinterlaceOff.ImageDown = null;
         this.checkBoxDeinterlaceOff.ImageOver = null;
         this.checkBoxDeinterlaceOff.ImageSet = "button_small_left";
         this.checkBoxDeinterlaceOff.ImageSize = new System.Drawing.Size(0, 0);
         this.checkBoxDeinterlaceOff.Name = "checkBoxDeinterlaceOff";
         this.checkBoxDeinterlaceOff.OverlayImage = null;
         this.checkBoxDeinterlaceOff.RadioButton = true;
         this.checkBoxDeinterlaceOff.ReceiveMouseEvents = true;
         this.checkBoxDeinterlaceOff.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
         this.checkBoxDeinterlaceOff.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
         this.checkBoxDeinterlaceOff.Theme = this.theme;
         this.toolTip.SetToolTip(this.checkBoxDeinterlaceOff, resources.GetString("checkBoxDeinterlaceOff.ToolTip"));
         this.checkBoxDeinterlaceOff.CheckedChanged += new System.EventHandler(this.checkBoxDeinterlaceOn_CheckedChanged);
         // 
         // labelDeinterlace
         // 
         this.labelDeinterlace.AccessibleDescription = null;
         this.labelDeinterlace.AccessibleName = null;
         resources.ApplyResources(this.labelDeinterlace, "labelDeinterlace");
         this.labelDeinterlace.BackgroundImage = null;
         this.labelDeinterlace.BulletChar = "";
         this.labelDeinterlace.BulletFont = null;
         this.labelDeinterlace.CornerSize = new System.Drawing.Size(0, 0);
         this.labelDeinterlace.CustomCornerSize = false;
         this.labelDeinterlace.ImageSet = "button";
         this.labelDeinterlace.Name = "labelDeinterlace";
         this.labelDeinterlace.ReceiveMouseEvents = true;
         this.labelDeinterlace.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         this.labelDeinterlace.Theme = null;
         this.toolTip.SetToolTip(this.labelDeinterlace, resources.GetString("labelDeinterlace.ToolTip"));
         // 
         // separator4
         // 
         this.separator4.AccessibleDescription = null;
         this.separator4.AccessibleName = null;
         resources.ApplyResources(this.separator4, "separator4");
         this.separator4.BackgroundImage = null;
         this.separator4.CornerSize = new System.Drawing.Size(0, 0);
         this.separator4.CustomCornerSize = false;
         this.separator4.Font = null;
         this.separator4.ForeColor = System.Drawing.Color.Gray;
         this.separator4.ImageSet = "button";
         this.separator4.Name = "separator4";
         this.separator4.Orientation = DraneNia.Skin.Separator.SeparatorOrientation.Horizontal;
         this.separator4.ReceiveMouseEvents = true;
         this.separator4.Theme = null;
         this.toolTip.SetToolTip(this.separator4, resources.GetString("separator4.ToolTip"));
         // 
         // checkBoxDeinterlaceOn
         // 
         this.checkBoxDeinterlaceOn.AccessibleDescription = null;
         this.checkBoxDeinterlaceOn.AccessibleName = null;
         resources.ApplyResources(this.checkBoxDeinterlaceOn, "checkBoxDeinterlaceOn");
         this.checkBoxDeinterlaceOn.BackgroundImage = null;
         this.checkBoxDeinterlaceOn.Checked = false;
         this.checkBoxDeinterlaceOn.CheckOnClick = true;
         this.checkBoxDeinterlaceOn.CornerSize = new System.Drawing.Size(9, 9);
         this.checkBoxDeinterlaceOn.CustomCornerSize = true;
         this.checkBoxDeinterlaceOn.DialogResult = System.Windows.Forms.DialogResult.None;
         this.checkBoxDeinterlaceOn.Font = null;
         this.checkBoxDeinterlaceOn.Image = null;
         this.checkBoxDeinterlaceOn.ImageDown = null;
         this.checkBoxDeinterlaceOn.ImageOver = null;
         this.checkBoxDeinterlaceOn.ImageSet = "button_small_right";
         this.checkBoxDeinterlaceOn.ImageSize = new System.Drawing.Size(0, 0);
         this.checkBoxDeinterlaceOn.Name = "checkBoxDeinterlaceOn";
         this.checkBoxDeinterlaceOn.OverlayImage = null;
         this.checkBoxDeinterlaceOn.RadioButton = true;
         this.checkBoxDeinterlaceOn.ReceiveMouseEvents = true;
         this.checkBoxDeinterlaceOn.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
         this.checkBoxDeinterlaceOn.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
         this.checkBoxDeinterlaceOn.Theme = this.theme;
         this.toolTip.SetToolTip(this.checkBoxDeinterlaceOn, resources.GetString("checkBoxDeinterlaceOn.ToolTip"));
         this.checkBoxDeinterlaceOn.CheckedChanged += new System.EventHandler(this.checkBoxDeinterlaceOn_CheckedChanged);
         // 
         // groupBox1
         // 
         this.groupBox1.AccessibleDescription = null;
         this.groupBox1.AccessibleName = null;
         resources.ApplyResources(this.groupBox1, "groupBox1");
         this.groupBox1.BackColor = System.Drawing.Color.Transparent;
         this.groupBox1.BackgroundImage = null;
         this.groupBox1.BackOpacity = ((byte)(255));
         this.groupBox1.Controls.Add(this.panel2);
         this.groupBox1.Controls.Add(this.panel1);
         this.groupBox1.Corners = new System.Windows.Forms.Padding(0);
         this.groupBox1.CustomCornerSize = false;
         this.groupBox1.ImageSet = "groupbox_filters";
         this.groupBox1.Name = "groupBox1";
         this.groupBox1.Opacity = ((byte)(100));
         this.groupBox1.ReceiveMouseEvents = true;
         this.groupBox1.Theme = this.theme;
         this.toolTip.SetToolTip(this.groupBox1, resources.GetString("groupBox1.ToolTip"));
         // 
         // timerRefresh
         // 
         this.timerRefresh.Enabled = true;
         this.timerRefresh.SynchronizingObject = this;
         this.timerRefresh.Elapsed += new System.Timers.ElapsedEventHandler(this.timerRefresh_Elapsed);
         // 
         // FixSettingsFine
         // 
         this.AccessibleDescription = null;
         this.AccessibleName = null;
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
         resources.ApplyResources(this, "$this");
         this.BackColor = System.Drawing.Color.Transparent;
         this.BackgroundImage = null;
         this.Controls.Add(this.buttonReset);
         this.Controls.Add(this.groupBox1);
         this.Font = null;
         this.ForeColor = System.Drawing.Color.White;
         this.MaximumSize = new System.Drawing.Size(2000, 2000);
         this.Name = "FixSettingsFine";
         this.ReceiveMouseEvents = false;
         this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
         this.panel1.ResumeLayout(false);
         this.panel1.PerformLayout();
         this.panelContrast.ResumeLayout(false);
         this.panelStabilize.ResumeLayout(false);
         this.panelSuperResolution.ResumeLayout(false);
         this.panelAspect.ResumeLayout(false);
         this.panel2.ResumeLayout(false);
         this.panel2.PerformLayout();
         this.panelSmoothFlow.ResumeLayout(false);
         this.panelLightColor.ResumeLayout(false);
         this.panelSharpen.ResumeLayout(false);
         this.panelDeinterlacing.ResumeLayout(false);
         this.groupBox1.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.timerRefresh)).EndInit();
         this.ResumeLayout(false);

		}
	}
}
