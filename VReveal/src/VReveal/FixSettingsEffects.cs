/*
 * Lets the user toggle effect filters (black-and-white, sepia, vivid colors, glow, noise, vintage)
 * and keeps the toggles in step with a FixConfig. Update copies a config into the button states
 * and Apply writes those states back into a config. Button changes set a modified flag, and a
 * timer polls that flag and raises SettingModified once per tick however many changes came in. The
 * reset button only raises OnResetAll, while ResetAll restores the effect fields of a given config
 * to FixConfig defaults and marks the control modified.
 */
using DraneNia.Skin;
using System;
using System.Drawing;
using System.Windows.Forms;
using VReveal.Fix;
namespace VReveal
{
	public class FixSettingsEffects : DraneNia.Skin.UserControl, IFixView
	{
		private System.ComponentModel.IContainer components;
		public DraneNia.Skin.Button buttonBlackAndWhite;
		public DraneNia.Skin.Button buttonSepia;
		public DraneNia.Skin.Button buttonVintage;
		public DraneNia.Skin.Button buttonNoise;
		public DraneNia.Skin.Button buttonGlow;
		public ToolTip toolTip;
		public DraneNia.Skin.Button buttonVividColors;
		private DraneNia.Skin.vRevealTheme.Theme theme;
		private Timer timerRefresh;
		public DraneNia.Skin.Button button1;
		/// <summary>
		/// True only while Update runs, so that button states pushed in from a config are not
		/// counted as user edits.
		/// </summary>
		private bool _updating;
		private bool _modified;
		public event EventHandler SettingModified;
		/// <summary>
		/// The setter ignores writes while _updating is set, so CheckedChanged handlers fired by
		/// Update neither set the flag nor lead to SettingModified.
		/// </summary>
		private bool modified
		{
			get
			{
				return this._modified;
			}
			set
			{
				if (!this._updating)
				{
					this._modified = value;
				}
			}
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		public void Update(FixConfig config, DraneNia.Core.MediaInfo streamInfo)
		{
			this._updating = true;
			// The control is enabled or disabled from the video height, so streamInfo and its
			// Video must be non-null.
			base.Enabled = FixConfig.AllowEnhance(streamInfo.Video.Height);
			// Matches exactly what Apply writes for black-and-white: colorize on, the
			// black-and-white tint and a preservation of exactly 0.0; any other preservation
			// leaves the button off.
			this.buttonBlackAndWhite.Checked = (config.colorize && config.tintColor == FixConfig.tintColorBlackAndWhite && config.colorPreservation == 0.0);
			this.buttonSepia.Checked = (config.colorize && config.tintColor == FixConfig.tintColorSepia && config.colorPreservation == 0.0);
			this.buttonGlow.Checked = config.glow;
			this.buttonNoise.Checked = config.noise;
			this.buttonVintage.Checked = config.vintage;
			// Shown as checked for saturation 75 at any temperature.
			this.buttonVividColors.Checked = (config.color && config.colorSaturation == 75);
			this._updating = false;
		}
		public void Apply(FixConfig config)
		{
			if (config == null)
			{
				return;
			}
			// Black-and-white takes precedence over sepia; with neither checked, colorize is
			// cleared, preservation becomes 1.0 and the tint falls back to the sepia constant.
			if (this.buttonBlackAndWhite.Checked)
			{
				config.colorize = true;
				config.colorPreservation = 0.0;
				config.tintColor = FixConfig.tintColorBlackAndWhite;
			}
			else if (this.buttonSepia.Checked)
			{
				config.colorize = true;
				config.colorPreservation = 0.0;
				config.tintColor = FixConfig.tintColorSepia;
			}
			else
			{
				config.colorize = false;
				config.colorPreservation = 1.0;
				config.tintColor = FixConfig.tintColorSepia;
			}
			// Noise parameters are only rewritten when the toggle actually changes, so values set
			// elsewhere survive an Apply that leaves the toggle alone; glow below works the same
			// way.
			if (config.noise != this.buttonNoise.Checked)
			{
				config.noise = this.buttonNoise.Checked;
				config.noiseIntensity = FixConsts.noiseIntensity(this.buttonNoise.Checked);
				config.noiseGrainSize = FixConsts.noiseGrainSize(this.buttonNoise.Checked);
			}
			if (config.glow != this.buttonGlow.Checked)
			{
				config.glow = this.buttonGlow.Checked;
				config.glowIntensity = FixConsts.glowIntensity(config.glow);
				config.glowSigma = FixConsts.glowSigma(config.glow);
				config.glowThresh = FixConsts.glowThresh(config.glow);
			}
			if (config.vintage != this.buttonVintage.Checked)
			{
				config.vintage = this.buttonVintage.Checked;
			}
			// Vivid can switch color on but never off; only the neutral-value check further down
			// clears it.
			config.color = (this.buttonVividColors.Checked || config.color);
			// Saturation is set to 75 with vivid, and back to 50 only when vivid is turned off.
			if (this.buttonVividColors.Checked || (config.color && config.colorSaturation == 75))
			{
				config.colorSaturation = (this.buttonVividColors.Checked ? 75 : 50);
			}
			// With colorAuto off, saturation 50 and temperature 50, color adjustment is turned
			// off; at temperature 60 it stays on.
			if (!config.colorAuto && config.colorSaturation == 50 && config.colorTemperature == 50)
			{
				config.color = false;
			}
		}
		/// <summary>
		/// Polling coalesces several quick toggles into one event; Invoke runs the handlers on the
		/// control's thread.
		/// </summary>
		private void timerRefresh_Tick(object sender, EventArgs e)
		{
			if (this.modified)
			{
				this.modified = false;
				if (this.SettingModified != null)
				{
					base.Invoke(this.SettingModified, new object[]
					{
						this,
						new EventArgs()
					});
				}
			}
		}
		/// <summary>
		/// Black-and-white, sepia and vivid exclude one another only when one is checked;
		/// unchecking leaves the others as they are.
		/// </summary>
		private void buttonBlackAndWhite_CheckedChanged(object sender, EventArgs e)
		{
			if (this.buttonBlackAndWhite.Checked)
			{
				this.buttonSepia.Checked = false;
				this.buttonVividColors.Checked = false;
			}
			this.modified = true;
		}
		private void buttonSepia_CheckedChanged(object sender, EventArgs e)
		{
			if (this.buttonSepia.Checked)
			{
				this.buttonBlackAndWhite.Checked = false;
				this.buttonVividColors.Checked = false;
			}
			this.modified = true;
		}
		private void buttonVividColors_CheckedChanged(object sender, EventArgs e)
		{
			if (this.buttonVividColors.Checked)
			{
				this.buttonBlackAndWhite.Checked = false;
				this.buttonSepia.Checked = false;
			}
			this.modified = true;
		}
		private void buttonGlow_CheckedChanged(object sender, EventArgs e)
		{
			this.modified = true;
		}
		private void buttonNoise_CheckedChanged(object sender, EventArgs e)
		{
			this.modified = true;
		}
		private void buttonVintage_CheckedChanged(object sender, EventArgs e)
		{
			this.modified = true;
		}
		/// <summary>
		/// Takes images 7 to 12 of the shared filter image list; button1 is not given one.
		/// </summary>
		internal void RefreshImages()
		{
			this.buttonBlackAndWhite.Image = (Image)VReveal.Controls.FilterImages.Images[7];
			this.buttonSepia.Image = (Image)VReveal.Controls.FilterImages.Images[8];
			this.buttonVividColors.Image = (Image)VReveal.Controls.FilterImages.Images[9];
			this.buttonGlow.Image = (Image)VReveal.Controls.FilterImages.Images[10];
			this.buttonNoise.Image = (Image)VReveal.Controls.FilterImages.Images[11];
			this.buttonVintage.Image = (Image)VReveal.Controls.FilterImages.Images[12];
		}
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(FixSettingsEffects));
			this.timerRefresh = new Timer(this.components);
			this.toolTip = new ToolTip(this.components);
			this.buttonReset = new DraneNia.Skin.Button();
			this.theme = new DraneNia.Skin.vRevealTheme.Theme(this.components);
			this.groupBox1 = new DraneNia.Skin.GroupBox();
			this.flowLayoutPanel1 = new FlowLayoutPanel();
			this.buttonBlackAndWhite = new DraneNia.Skin.Button();
			this.buttonSepia = new DraneNia.Skin.Button();
			this.buttonVividColors = new DraneNia.Skin.Button();
			this.buttonGlow = new DraneNia.Skin.Button();
			this.buttonNoise = new DraneNia.Skin.Button();
			this.buttonVintage = new DraneNia.Skin.Button();
			this.button1 = new DraneNia.Skin.Button();
			this.groupBox1.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			base.SuspendLayout();
			this.timerRefresh.Enabled = true;
			this.timerRefresh.Tick += new EventHandler(this.timerRefresh_Tick);
			componentResourceManager.ApplyResources(this.buttonReset, "buttonReset");
			this.buttonReset.BackColor = Color.FromArgb(42, 42, 44);
			this.buttonReset.Checked = false;
			this.buttonReset.CheckOnClick = false;
			this.buttonReset.CornerSize = new Size(0, 0);
			this.buttonReset.CustomCornerSize = true;
			this.buttonReset.DialogResult = DialogResult.None;
			this.buttonReset.ForeColor = Color.Transparent;
			this.buttonReset.Image = null;
			this.buttonReset.ImageDown = null;
			this.buttonReset.ImageOver = null;
			this.buttonReset.ImageSet = "reset_icon";
			this.buttonReset.ImageSize = new Size(18, 18);
			this.buttonReset.Name = "buttonReset";
			this.buttonReset.OverlayImage = null;
			this.buttonReset.RadioButton = false;
			this.buttonReset.ReceiveMouseEvents = true;
			this.buttonReset.TextImageAlign = ContentAlignment.MiddleCenter;
			this.buttonReset.TextImageRelation = TextImageRelation.Overlay;
			this.buttonReset.Theme = this.theme;
			this.toolTip.SetToolTip(this.buttonReset, componentResourceManager.GetString("buttonReset.ToolTip"));
			this.buttonReset.Click += new EventHandler(this.buttonReset_Click);
			this.groupBox1.BackColor = Color.Transparent;
			this.groupBox1.BackOpacity = 255;
			this.groupBox1.Controls.Add(this.flowLayoutPanel1);
			this.groupBox1.Corners = new Padding(0);
			this.groupBox1.CustomCornerSize = false;
			componentResourceManager.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.ImageSet = "groupbox_filters";
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Opacity = 100;
			this.groupBox1.ReceiveMouseEvents = true;
			this.groupBox1.Theme = this.theme;
			componentResourceManager.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
			this.flowLayoutPanel1.BackColor = Color.FromArgb(42, 42, 44);
			this.flowLayoutPanel1.Controls.Add(this.buttonBlackAndWhite);
			this.flowLayoutPanel1.Controls.Add(this.buttonSepia);
			this.flowLayoutPanel1.Controls.Add(this.buttonVividColors);
			this.flowLayoutPanel1.Controls.Add(this.buttonGlow);
			this.flowLayoutPanel1.Controls.Add(this.buttonNoise);
			this.flowLayoutPanel1.Controls.Add(this.buttonVintage);
			this.flowLayoutPanel1.Controls.Add(this.button1);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.buttonBlackAndWhite.Checked = false;
			this.buttonBlackAndWhite.CheckOnClick = true;
			this.buttonBlackAndWhite.CornerSize = new Size(0, 0);
			this.buttonBlackAndWhite.CustomCornerSize = false;
			this.buttonBlackAndWhite.DialogResult = DialogResult.None;
			componentResourceManager.ApplyResources(this.buttonBlackAndWhite, "buttonBlackAndWhite");
			this.buttonBlackAndWhite.Image = global::VReveal.Properties.Resources.filter_base;
			this.buttonBlackAndWhite.ImageDown = null;
			this.buttonBlackAndWhite.ImageOver = null;
			this.buttonBlackAndWhite.ImageSet = "filter";
			this.buttonBlackAndWhite.ImageSize = new Size(76, 45);
			this.buttonBlackAndWhite.Name = "buttonBlackAndWhite";
			this.buttonBlackAndWhite.OverlayImage = null;
			this.buttonBlackAndWhite.RadioButton = false;
			this.buttonBlackAndWhite.ReceiveMouseEvents = true;
			this.buttonBlackAndWhite.TextImageAlign = ContentAlignment.TopCenter;
			this.buttonBlackAndWhite.TextImageRelation = TextImageRelation.ImageAboveText;
			this.buttonBlackAndWhite.Theme = this.theme;
			this.toolTip.SetToolTip(this.buttonBlackAndWhite, componentResourceManager.GetString("buttonBlackAndWhite.ToolTip"));
			this.buttonBlackAndWhite.CheckedChanged += new EventHandler(this.buttonBlackAndWhite_CheckedChanged);
			this.buttonSepia.Checked = false;
			this.buttonSepia.CheckOnClick = true;
			this.buttonSepia.CornerSize = new Size(0, 0);
			this.buttonSepia.CustomCornerSize = false;
			this.buttonSepia.DialogResult = DialogResult.None;
			componentResourceManager.ApplyResources(this.buttonSepia, "buttonSepia");
			this.buttonSepia.Image = global::VReveal.Properties.Resources.filter_base;
			this.buttonSepia.ImageDown = null;
			this.buttonSepia.ImageOver = null;
			this.buttonSepia.ImageSet = "filter";
			this.buttonSepia.ImageSize = new Size(76, 45);
			this.buttonSepia.Name = "buttonSepia";
			this.buttonSepia.OverlayImage = null;
			this.buttonSepia.RadioButton = false;
			this.buttonSepia.ReceiveMouseEvents = true;
			this.buttonSepia.TextImageAlign = ContentAlignment.TopCenter;
			this.buttonSepia.TextImageRelation = TextImageRelation.ImageAboveText;
			this.buttonSepia.Theme = this.theme;
			this.toolTip.SetToolTip(this.buttonSepia, componentResourceManager.GetString("buttonSepia.ToolTip"));
			this.buttonSepia.CheckedChanged += new EventHandler(this.buttonSepia_CheckedChanged);
			this.buttonVividColors.Checked = false;
			this.buttonVividColors.CheckOnClick = true;
			this.buttonVividColors.CornerSize = new Size(0, 0);
			this.buttonVividColors.CustomCornerSize = false;
			this.buttonVividColors.DialogResult = DialogResult.None;
			componentResourceManager.ApplyResources(this.buttonVividColors, "buttonVividColors");
			this.buttonVividColors.Image = global::VReveal.Properties.Resources.filter_base;
			this.buttonVividColors.ImageDown = null;
			this.buttonVividColors.ImageOver = null;
			this.buttonVividColors.ImageSet = "filter";
			this.buttonVividColors.ImageSize = new Size(76, 45);
			this.buttonVividColors.Name = "buttonVividColors";
			this.buttonVividColors.OverlayImage = null;
			this.buttonVividColors.RadioButton = false;
			this.buttonVividColors.ReceiveMouseEvents = true;
			this.buttonVividColors.TextImageAlign = ContentAlignment.TopCenter;
			this.buttonVividColors.TextImageRelation = TextImageRelation.ImageAboveText;
			this.buttonVividColors.Theme = this.theme;
			this.toolTip.SetToolTip(this.buttonVividColors, componentResourceManager.GetString("buttonVividColors.ToolTip"));
			this.buttonVividColors.CheckedChanged += new EventHandler(this.buttonVividColors_CheckedChanged);
			this.buttonGlow.Checked = false;
			this.buttonGlow.CheckOnClick = true;
			this.buttonGlow.CornerSize = new Size(0, 0);
			this.buttonGlow.CustomCornerSize = false;
			this.buttonGlow.DialogResult = DialogResult.None;
			componentResourceManager.ApplyResources(this.buttonGlow, "buttonGlow");
			this.buttonGlow.Image = global::VReveal.Properties.Resources.filter_base;
			this.buttonGlow.ImageDown = null;
			this.buttonGlow.ImageOver = null;
			this.buttonGlow.ImageSet = "filter";
			this.buttonGlow.ImageSize = new Size(76, 45);
			this.buttonGlow.Name = "buttonGlow";
			this.buttonGlow.OverlayImage = null;
			this.buttonGlow.RadioButton = false;
			this.buttonGlow.ReceiveMouseEvents = true;
			this.buttonGlow.TextImageAlign = ContentAlignment.TopCenter;
			this.buttonGlow.TextImageRelation = TextImageRelation.ImageAboveText;
			this.buttonGlow.Theme = this.theme;
			this.toolTip.SetToolTip(this.buttonGlow, componentResourceManager.GetString("buttonGlow.ToolTip"));
			this.buttonGlow.CheckedChanged += new EventHandler(this.buttonGlow_CheckedChanged);
			this.buttonNoise.Checked = false;
			this.buttonNoise.CheckOnClick = true;
			this.buttonNoise.CornerSize = new Size(0, 0);
			this.buttonNoise.CustomCornerSize = false;
			this.buttonNoise.DialogResult = DialogResult.None;
			componentResourceManager.ApplyResources(this.buttonNoise, "buttonNoise");
			this.buttonNoise.Image = global::VReveal.Properties.Resources.filter_base;
			this.buttonNoise.ImageDown = null;
			this.buttonNoise.ImageOver = null;
			this.buttonNoise.ImageSet = "filter";
			this.buttonNoise.ImageSize = new Size(76, 45);
			this.buttonNoise.Name = "buttonNoise";
			this.buttonNoise.OverlayImage = null;
			this.buttonNoise.RadioButton = false;
			this.buttonNoise.ReceiveMouseEvents = true;
			this.buttonNoise.TextImageAlign = ContentAlignment.TopCenter;
			this.buttonNoise.TextImageRelation = TextImageRelation.ImageAboveText;
			this.buttonNoise.Theme = this.theme;
			this.toolTip.SetToolTip(this.buttonNoise, componentResourceManager.GetString("buttonNoise.ToolTip"));
			this.buttonNoise.CheckedChanged += new EventHandler(this.buttonNoise_CheckedChanged);
			this.buttonVintage.Checked = false;
			this.buttonVintage.CheckOnClick = true;
			this.buttonVintage.CornerSize = new Size(0, 0);
			this.buttonVintage.CustomCornerSize = false;
			this.buttonVintage.DialogResult = DialogResult.None;
			componentResourceManager.ApplyResources(this.buttonVintage, "buttonVintage");
			this.buttonVintage.Image = global::VReveal.Properties.Resources.filter_base;
			this.buttonVintage.ImageDown = null;
			this.buttonVintage.ImageOver = null;
			this.buttonVintage.ImageSet = "filter";
			this.buttonVintage.ImageSize = new Size(76, 45);
			this.buttonVintage.Name = "buttonVintage";
			this.buttonVintage.OverlayImage = null;
			this.buttonVintage.RadioButton = false;
			this.buttonVintage.ReceiveMouseEvents = true;
			this.buttonVintage.TextImageAlign = ContentAlignment.TopCenter;
			this.buttonVintage.TextImageRelation = TextImageRelation.ImageAboveText;
			this.buttonVintage.Theme = this.theme;
			this.toolTip.SetToolTip(this.buttonVintage, componentResourceManager.GetString("buttonVintage.ToolTip"));
			this.buttonVintage.CheckedChanged += new EventHandler(this.buttonVintage_CheckedChanged);
			this.button1.Checked = false;
			this.button1.CheckOnClick = true;
			this.button1.CornerSize = new Size(0, 0);
			this.button1.CustomCornerSize = false;
			this.button1.DialogResult = DialogResult.None;
			componentResourceManager.ApplyResources(this.button1, "button1");
			this.button1.Image = global::VReveal.Properties.Resources.filter_base;
			this.button1.ImageDown = null;
			this.button1.ImageOver = null;
			this.button1.ImageSet = "filter";
			this.button1.ImageSize = new Size(76, 45);
			this.button1.Name = "button1";
			this.button1.OverlayImage = null;
			this.button1.RadioButton = false;
			this.button1.ReceiveMouseEvents = true;
			this.button1.TextImageAlign = ContentAlignment.TopCenter;
			this.button1.TextImageRelation = TextImageRelation.ImageAboveText;
			this.button1.Theme = this.theme;
			base.AutoScaleMode = AutoScaleMode.Inherit;
			componentResourceManager.ApplyResources(this, "$this");
			this.BackColor = Color.FromArgb(27, 27, 30);
			base.Controls.Add(this.buttonReset);
			base.Controls.Add(this.groupBox1);
			this.ForeColor = Color.White;
			this.MaximumSize = new Size(2000, 2000);
			base.Name = "FixSettingsEffects";
			base.ReceiveMouseEvents = false;
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.flowLayoutPanel1.ResumeLayout(false);
			base.ResumeLayout(false);
		}
		private Image imagePremiumRibbon;
		private DraneNia.Skin.GroupBox groupBox1;
		private FlowLayoutPanel flowLayoutPanel1;
		public DraneNia.Skin.Button buttonReset;
		public int HorizontalLayoutWidth
		{
			get
			{
				// Width for one row of three buttons, counting each button's left margin twice;
				// e.g. paddings 10 and 8, width 80, margin 3 give 10+8+3*(80+6)=276.
				return base.Padding.Horizontal + this.groupBox1.Padding.Horizontal + 3 * (this.buttonBlackAndWhite.Width + this.buttonBlackAndWhite.Margin.Left * 2);
			}
		}
		public event EventHandler OnResetAll;
		public FixSettingsEffects()
		{
			this.InitializeComponent();
			this.imagePremiumRibbon = global::VReveal.Properties.Resources.premium_ribbon;
		}
		/// <summary>
		/// Only the effect fields are reset; colorAuto and colorTemperature keep their values, and
		/// the buttons change only after a later Update.
		/// </summary>
		public void ResetAll(FixConfig config)
		{
			FixConfig fixConfig = new FixConfig();
			if (config == null)
			{
				return;
			}
			config.colorize = fixConfig.colorize;
			config.colorPreservation = fixConfig.colorPreservation;
			config.tintColor = fixConfig.tintColor;
			config.noise = fixConfig.noise;
			config.noiseIntensity = fixConfig.noiseIntensity;
			config.noiseGrainSize = fixConfig.noiseGrainSize;
			config.glow = fixConfig.glow;
			config.glowIntensity = fixConfig.glowIntensity;
			config.glowSigma = fixConfig.glowSigma;
			config.glowThresh = fixConfig.glowThresh;
			config.vintage = fixConfig.vintage;
			config.color = fixConfig.color;
			config.colorSaturation = fixConfig.colorSaturation;
			if (!config.colorAuto && config.colorSaturation == 50 && config.colorTemperature == 50)
			{
				config.color = false;
			}
			this.modified = true;
		}
		/// <summary>
		/// Forwards the click's sender and arguments unchanged and resets nothing itself.
		/// </summary>
		private void buttonReset_Click(object sender, EventArgs e)
		{
			if (this.OnResetAll != null)
			{
				this.OnResetAll(sender, e);
			}
		}
	}
}
