/*
 * A toggle-button panel for basic video fixes, kept in step with a FixConfig in both directions.
 * Update pushes a config into the buttons while _updating is set, so those programmatic changes
 * are not recorded as edits. User toggles set the modified flag, and timerRefresh turns each batch
 * of them into one SettingModified event. Apply writes the buttons back into a config and touches
 * only filters whose on/off state differs. ResetAll restores defaults, while the reset and
 * one-click buttons only forward their clicks as events.
 */
using System;
using System.Text;
using System.Windows.Forms;
using DraneNia.Core;
using System.Drawing;
using System.ComponentModel;
using VReveal.Controls;
using DraneNia.Skin;
using VReveal.Fix;
using DraneNia.Skin.vRevealTheme;
using Button = DraneNia.Skin.Button;
using GroupBox = DraneNia.Skin.GroupBox;
using Theme = DraneNia.Skin.vRevealTheme.Theme;

namespace VReveal
{
    public class FixSettingsBasic : DraneNia.Skin.UserControl, IFixView
    {
		/// <summary>
		/// Owns the timer, tooltip and theme created in InitializeComponent, so Dispose releases
		/// them together.
		/// </summary>
		private IContainer components;

		public FixSettingsBasic()
		{
            this.InitializeComponent();
            this.imagePremiumRibbon = VReveal.Properties.Resources.premium_ribbon;
        }

        public event EventHandler SettingModified;

        public event EventHandler OneClickFixClicked;

        /// <summary>
        /// Writes are ignored while _updating is true, so CheckedChanged handlers fired by Update
        /// leave the pending flag as it was.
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

        public int VerticalLayoutHeight
        {
            get
            {
                // Height of three button rows, each counted as the button height plus twice its
                // top margin. For example, 80-pixel buttons with a 3-pixel margin give 3 * 86 =
                // 258, plus both paddings.
                return this.Padding.Vertical + this.groupBox1.Padding.Vertical + 3 * (this.buttonAutoContrast.Height + this.buttonAutoContrast.Margin.Top * 2);
            }
        }

        public int HorizontalLayoutWidth
        {
            get
            {
                // Width of four button columns, each counted as the button width plus twice its
                // left margin, plus both paddings.
                return this.Padding.Horizontal + this.groupBox1.Padding.Horizontal + 4 * (this.buttonAutoContrast.Width + this.buttonAutoContrast.Margin.Left * 2);
            }
        }

        public void Update(FixConfig config, MediaInfo streamInfo)
        {
            this._updating = true;
            // The whole control is disabled when FixConfig.AllowEnhance rejects the video height;
            // streamInfo and its Video must be non-null.
            base.Enabled = FixConfig.AllowEnhance(streamInfo.Video.Height);
            this.buttonClean.Checked = config.clean;
            this.buttonSharpen.Checked = config.sharpen;
            this.buttonAutoContrast.Checked = config.contrastAuto;
            // The colour toggle shows as on only when both auto colour and colour are enabled.
            this.buttonColor.Checked = (config.colorAuto && config.color);
            this.buttonStabilize.Checked = config.stabilization;
            // Fill light is stored as a level, not a flag, so any positive level shows as on.
            this.buttonFillLight.Checked = (config.contrastFillLight > 0);
            this.buttonDeinterlace.Checked = config.deinterlacing;
            this._updating = false;
        }

        /// <summary>
        /// A null config is ignored. Comparing before writing keeps a filter's detailed levels,
        /// such as a custom sharpenLevel, unless that filter was switched on or off.
        /// </summary>
        public void Apply(FixConfig config)
        {
            if (config == null)
            {
                return;
            }
            if (config.clean != this.buttonClean.Checked)
            {
                config.clean = this.buttonClean.Checked;
                config.cleanMatchingFrames = FixConsts.cleanMatchingFrames(this.buttonClean.Checked);
            }
            if (config.sharpen != this.buttonSharpen.Checked)
            {
                config.sharpen = this.buttonSharpen.Checked;
                config.sharpenLevel = FixConsts.sharpenLevel(this.buttonSharpen.Checked);
                config.sharpenFocus = FixConsts.sharpenFocus(this.buttonSharpen.Checked);
            }
            if (config.contrastAuto != this.buttonAutoContrast.Checked)
            {
                // Auto contrast also switches contrast itself and resets highlights and shadows to
                // the full 0–255 range.
                config.contrast = this.buttonAutoContrast.Checked;
                config.contrastAuto = this.buttonAutoContrast.Checked;
                config.contrastHighlights = 255;
                config.contrastShadows = 0;
            }
            // The level is reduced to on/off so that it can be compared with the button; a new
            // level comes from FixConsts only when that state flips.
            bool fillLightOn = config.contrastFillLight > 0;
            if (fillLightOn != this.buttonFillLight.Checked)
            {
                config.contrastFillLight = FixConsts.contrastFillLight(this.buttonFillLight.Checked);
            }
            if (config.colorAuto != this.buttonColor.Checked)
            {
                // Turning auto colour on enables colour. Turning it off keeps colour enabled
                // unless saturation and temperature both sit at 50. For example, 50/50 disables
                // colour, while saturation 60 leaves it on.
                config.color = (this.buttonColor.Checked || config.color);
                config.colorAuto = this.buttonColor.Checked;
                if (!config.colorAuto && config.colorSaturation == 50 && config.colorTemperature == 50)
                {
                    config.color = false;
                }
            }
            if (config.deinterlacing != this.buttonDeinterlace.Checked)
            {
                config.deinterlacing = this.buttonDeinterlace.Checked;
            }
            if (config.stabilization != this.buttonStabilize.Checked)
            {
                config.stabilization = this.buttonStabilize.Checked;
                config.stabilizationSmoothness = FixConsts.stabilizationSmoothness(this.buttonStabilize.Checked);
                config.stabilizationZoom = FixConsts.stabilizationZoom(this.buttonStabilize.Checked);
            }
        }

        private void timerRefresh_Tick(object sender, EventArgs e)
        {
            // The flag is cleared before the event is raised, so several toggles between ticks
            // produce a single SettingModified, delivered through Invoke on the control's thread.
            if (this.modified)
            {
                this.modified = false;
                if (this.SettingModified != null)
                {
                    base.Invoke(this.SettingModified, this, new EventArgs());
                }
            }
        }

        private void buttonClean_CheckedChanged(object sender, EventArgs e)
        {
            this.modified = true;
        }

        private void buttonSharpen_CheckedChanged(object sender, EventArgs e)
        {
            this.modified = true;
        }

        private void buttonAutoContrast_CheckedChanged(object sender, EventArgs e)
        {
            this.modified = true;
        }

        private void buttonStabilize_CheckedChanged(object sender, EventArgs e)
        {
            this.modified = true;
        }

        private void buttonDeinterlace_CheckedChanged(object sender, EventArgs e)
        {
            this.modified = true;
        }

        private void buttonColor_CheckedChanged(object sender, EventArgs e)
        {
            this.modified = true;
        }

        private void trackBarFillLight_Scroll(object sender, EventArgs e)
        {
            this.modified = true;
        }

        internal void RefreshImages()
        {
            // Each index in FilterImages is fixed to one button, so that list must hold at least
            // seven images in this order.
            this.buttonStabilize.Image = (Image)FilterImages.Images[0];
            this.buttonAutoContrast.Image = (Image)FilterImages.Images[1];
            this.buttonColor.Image = (Image)FilterImages.Images[2];
            this.buttonSharpen.Image = (Image)FilterImages.Images[3];
            this.buttonFillLight.Image = (Image)FilterImages.Images[4];
            this.buttonClean.Image = (Image)FilterImages.Images[5];
            this.buttonDeinterlace.Image = (Image)FilterImages.Images[6];
        }

        private void buttonOneClickFix_CheckedChanged(object sender, EventArgs e)
        {
            if (this.OneClickFixClicked != null)
            {
                // The clicked button is passed as sender, with null event arguments.
                this.OneClickFixClicked(sender, null);
            }    
        }

        private void buttonFillLight_CheckedChanged(object sender, EventArgs e)
        {
            this.modified = true;
        }

        private int FlowPanelHeight(FlowLayoutPanel flowLayoutPanel)
        {
            // The size of the first control is used for every control, so the panel must contain
            // at least one. It must also be at least as wide as that control, or controlsPerRow is
            // zero.
            Size size = flowLayoutPanel.Controls[0].Size;
            int controlsPerRow = flowLayoutPanel.Width / size.Width;
            // This rounds up. For example, a 300-pixel panel with 80-pixel controls fits 3 per
            // row, so 7 controls need (7 + 2) / 3 = 3 rows.
            int rows = (flowLayoutPanel.Controls.Count + controlsPerRow - 1) / controlsPerRow;
            return rows * size.Height + 4;
        }

        public event EventHandler OnResetAll;

        public void ResetAll(FixConfig config)
        {
            // A fresh FixConfig supplies the default values; only the filter fields listed below
            // are copied, so colour saturation and temperature are left as they are.
            FixConfig fixConfig = new FixConfig();
            if (config == null)
            {
                return;
            }
            config.clean = fixConfig.clean;
            config.cleanMatchingFrames = fixConfig.cleanMatchingFrames;
            config.sharpen = fixConfig.sharpen;
            config.sharpenLevel = fixConfig.sharpenLevel;
            config.sharpenFocus = fixConfig.sharpenFocus;
            config.contrast = fixConfig.contrast;
            config.contrastAuto = fixConfig.contrastAuto;
            config.contrastHighlights = fixConfig.contrastHighlights;
            config.contrastShadows = fixConfig.contrastShadows;
            config.contrastFillLight = fixConfig.contrastFillLight;
            config.color = fixConfig.color;
            config.colorAuto = fixConfig.colorAuto;
            config.deinterlacing = fixConfig.deinterlacing;
            config.stabilization = fixConfig.stabilization;
            config.stabilizationSmoothness = fixConfig.stabilizationSmoothness;
            config.stabilizationZoom = fixConfig.stabilizationZoom;
            // Marking the panel modified makes the next timer tick raise SettingModified.
            this.modified = true;
        }

        private void buttonReset_Click(object sender, EventArgs e)
        {
            // Only forwards the click; this control does not itself reset any config here.
            if (this.OnResetAll != null)
            {
                this.OnResetAll(sender, e);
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

        /// <summary>
        /// The timer is enabled here, so polling for modifications starts as soon as the control is
        /// constructed.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FixSettingsBasic));
            this.timerRefresh = new System.Windows.Forms.Timer(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.buttonReset = new Button();
            this.theme = new Theme(this.components);
            this.buttonDeinterlace = new Button();
            this.buttonSharpen = new Button();
            this.buttonColor = new Button();
            this.buttonStabilize = new Button();
            this.buttonClean = new Button();
            this.buttonAutoContrast = new Button();
            this.groupBox1 = new GroupBox();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.buttonFillLight = new Button();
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
            this.buttonReset.CheckedChanged += new EventHandler(this.buttonClean_CheckedChanged);
            this.buttonDeinterlace.Checked = false;
            this.buttonDeinterlace.CheckOnClick = true;
            this.buttonDeinterlace.CornerSize = new Size(0, 0);
            this.buttonDeinterlace.CustomCornerSize = false;
            this.buttonDeinterlace.DialogResult = DialogResult.None;
            componentResourceManager.ApplyResources(this.buttonDeinterlace, "buttonDeinterlace");
            this.buttonDeinterlace.Image = VReveal.Properties.Resources.filter_base;
            this.buttonDeinterlace.ImageDown = null;
            this.buttonDeinterlace.ImageOver = null;
            this.buttonDeinterlace.ImageSet = "filter";
            this.buttonDeinterlace.ImageSize = new Size(76, 45);
            this.buttonDeinterlace.Name = "buttonDeinterlace";
            this.buttonDeinterlace.OverlayImage = null;
            this.buttonDeinterlace.RadioButton = false;
            this.buttonDeinterlace.ReceiveMouseEvents = true;
            this.buttonDeinterlace.TextImageAlign = ContentAlignment.TopCenter;
            this.buttonDeinterlace.TextImageRelation = TextImageRelation.ImageAboveText;
            this.buttonDeinterlace.Theme = this.theme;
            this.toolTip.SetToolTip(this.buttonDeinterlace, componentResourceManager.GetString("buttonDeinterlace.ToolTip"));
            this.buttonDeinterlace.CheckedChanged += new EventHandler(this.buttonDeinterlace_CheckedChanged);
            this.buttonSharpen.Checked = false;
            this.buttonSharpen.CheckOnClick = true;
            this.buttonSharpen.CornerSize = new Size(0, 0);
            this.buttonSharpen.CustomCornerSize = false;
            this.buttonSharpen.DialogResult = DialogResult.None;
            componentResourceManager.ApplyResources(this.buttonSharpen, "buttonSharpen");
            this.buttonSharpen.Image = VReveal.Properties.Resources.filter_base;
            this.buttonSharpen.ImageDown = null;
            this.buttonSharpen.ImageOver = null;
            this.buttonSharpen.ImageSet = "filter";
            this.buttonSharpen.ImageSize = new Size(76, 45);
            this.buttonSharpen.Name = "buttonSharpen";
            this.buttonSharpen.OverlayImage = null;
            this.buttonSharpen.RadioButton = false;
            this.buttonSharpen.ReceiveMouseEvents = true;
            this.buttonSharpen.TextImageAlign = ContentAlignment.TopCenter;
            this.buttonSharpen.TextImageRelation = TextImageRelation.ImageAboveText;
            this.buttonSharpen.Theme = this.theme;
            this.toolTip.SetToolTip(this.buttonSharpen, componentResourceManager.GetString("buttonSharpen.ToolTip"));
            this.buttonSharpen.CheckedChanged += new EventHandler(this.buttonSharpen_CheckedChanged);
            this.buttonColor.Checked = false;
            this.buttonColor.CheckOnClick = true;
            this.buttonColor.CornerSize = new Size(0, 0);
            this.buttonColor.CustomCornerSize = false;
            this.buttonColor.DialogResult = DialogResult.None;
            componentResourceManager.ApplyResources(this.buttonColor, "buttonColor");
            this.buttonColor.Image = VReveal.Properties.Resources.filter_base;
            this.buttonColor.ImageDown = null;
            this.buttonColor.ImageOver = null;
            this.buttonColor.ImageSet = "filter";
            this.buttonColor.ImageSize = new Size(76, 45);
            this.buttonColor.Name = "buttonColor";
            this.buttonColor.OverlayImage = null;
            this.buttonColor.RadioButton = false;
            this.buttonColor.ReceiveMouseEvents = true;
            this.buttonColor.TextImageAlign = ContentAlignment.TopCenter;
            this.buttonColor.TextImageRelation = TextImageRelation.ImageAboveText;
            this.buttonColor.Theme = this.theme;
            this.toolTip.SetToolTip(this.buttonColor, componentResourceManager.GetString("buttonColor.ToolTip"));
            this.buttonColor.CheckedChanged += new EventHandler(this.buttonColor_CheckedChanged);
            this.buttonStabilize.Checked = false;
            this.buttonStabilize.CheckOnClick = true;
            this.buttonStabilize.CornerSize = new Size(0, 0);
            this.buttonStabilize.CustomCornerSize = false;
            this.buttonStabilize.DialogResult = DialogResult.None;
            componentResourceManager.ApplyResources(this.buttonStabilize, "buttonStabilize");
            this.buttonStabilize.Image = VReveal.Properties.Resources.filter_base;
            this.buttonStabilize.ImageDown = null;
            this.buttonStabilize.ImageOver = null;
            this.buttonStabilize.ImageSet = "filter";
            this.buttonStabilize.ImageSize = new Size(76, 45);
            this.buttonStabilize.Name = "buttonStabilize";
            this.buttonStabilize.OverlayImage = null;
            this.buttonStabilize.RadioButton = false;
            this.buttonStabilize.ReceiveMouseEvents = true;
            this.buttonStabilize.TextImageAlign = ContentAlignment.TopCenter;
            this.buttonStabilize.TextImageRelation = TextImageRelation.ImageAboveText;
            this.buttonStabilize.Theme = this.theme;
            this.toolTip.SetToolTip(this.buttonStabilize, componentResourceManager.GetString("buttonStabilize.ToolTip"));
            this.buttonStabilize.CheckedChanged += new EventHandler(this.buttonStabilize_CheckedChanged);
            this.buttonClean.Checked = false;
            this.buttonClean.CheckOnClick = true;
            this.buttonClean.CornerSize = new Size(0, 0);
            this.buttonClean.CustomCornerSize = false;
            this.buttonClean.DialogResult = DialogResult.None;
            componentResourceManager.ApplyResources(this.buttonClean, "buttonClean");
            this.buttonClean.Image = VReveal.Properties.Resources.filter_base;
            this.buttonClean.ImageDown = null;
            this.buttonClean.ImageOver = null;
            this.buttonClean.ImageSet = "filter";
            this.buttonClean.ImageSize = new Size(76, 45);
            this.buttonClean.Name = "buttonClean";
            this.buttonClean.OverlayImage = null;
            this.buttonClean.RadioButton = false;
            this.buttonClean.ReceiveMouseEvents = true;
            this.buttonClean.TextImageAlign = ContentAlignment.TopCenter;
            this.buttonClean.TextImageRelation = TextImageRelation.ImageAboveText;
            this.buttonClean.Theme = this.theme;
            this.toolTip.SetToolTip(this.buttonClean, componentResourceManager.GetString("buttonClean.ToolTip"));
            this.buttonClean.CheckedChanged += new EventHandler(this.buttonClean_CheckedChanged);
            this.buttonAutoContrast.Checked = false;
            this.buttonAutoContrast.CheckOnClick = true;
            this.buttonAutoContrast.CornerSize = new Size(0, 0);
            this.buttonAutoContrast.CustomCornerSize = false;
            this.buttonAutoContrast.DialogResult = DialogResult.None;
            componentResourceManager.ApplyResources(this.buttonAutoContrast, "buttonAutoContrast");
            this.buttonAutoContrast.Image = VReveal.Properties.Resources.filter_base;
            this.buttonAutoContrast.ImageDown = null;
            this.buttonAutoContrast.ImageOver = null;
            this.buttonAutoContrast.ImageSet = "filter";
            this.buttonAutoContrast.ImageSize = new Size(76, 45);
            this.buttonAutoContrast.Name = "buttonAutoContrast";
            this.buttonAutoContrast.OverlayImage = null;
            this.buttonAutoContrast.RadioButton = false;
            this.buttonAutoContrast.ReceiveMouseEvents = true;
            this.buttonAutoContrast.TextImageAlign = ContentAlignment.TopCenter;
            this.buttonAutoContrast.TextImageRelation = TextImageRelation.ImageAboveText;
            this.buttonAutoContrast.Theme = this.theme;
            this.toolTip.SetToolTip(this.buttonAutoContrast, componentResourceManager.GetString("buttonAutoContrast.ToolTip"));
            this.buttonAutoContrast.CheckedChanged += new EventHandler(this.buttonAutoContrast_CheckedChanged);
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
            this.flowLayoutPanel1.BackColor = Color.FromArgb(42, 42, 44);
            this.flowLayoutPanel1.Controls.Add(this.buttonDeinterlace);
            this.flowLayoutPanel1.Controls.Add(this.buttonSharpen);
            this.flowLayoutPanel1.Controls.Add(this.buttonColor);
            this.flowLayoutPanel1.Controls.Add(this.buttonFillLight);
            this.flowLayoutPanel1.Controls.Add(this.buttonStabilize);
            this.flowLayoutPanel1.Controls.Add(this.buttonClean);
            this.flowLayoutPanel1.Controls.Add(this.buttonAutoContrast);
            componentResourceManager.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.buttonFillLight.Checked = false;
            this.buttonFillLight.CheckOnClick = true;
            this.buttonFillLight.CornerSize = new Size(0, 0);
            this.buttonFillLight.CustomCornerSize = false;
            this.buttonFillLight.DialogResult = DialogResult.None;
            componentResourceManager.ApplyResources(this.buttonFillLight, "buttonFillLight");
            this.buttonFillLight.Image = VReveal.Properties.Resources.filter_base;
            this.buttonFillLight.ImageDown = null;
            this.buttonFillLight.ImageOver = null;
            this.buttonFillLight.ImageSet = "filter";
            this.buttonFillLight.ImageSize = new Size(76, 45);
            this.buttonFillLight.Name = "buttonFillLight";
            this.buttonFillLight.OverlayImage = null;
            this.buttonFillLight.RadioButton = false;
            this.buttonFillLight.ReceiveMouseEvents = true;
            this.buttonFillLight.TabStop = false;
            this.buttonFillLight.TextImageAlign = ContentAlignment.TopCenter;
            this.buttonFillLight.TextImageRelation = TextImageRelation.ImageAboveText;
            this.buttonFillLight.Theme = this.theme;
            this.toolTip.SetToolTip(this.buttonFillLight, componentResourceManager.GetString("buttonFillLight.ToolTip"));
            this.buttonFillLight.CheckedChanged += new EventHandler(this.buttonFillLight_CheckedChanged);
            base.AutoScaleMode = AutoScaleMode.Inherit;
            componentResourceManager.ApplyResources(this, "$this");
            this.BackColor = Color.Transparent;
            base.Controls.Add(this.buttonReset);
            base.Controls.Add(this.groupBox1);
            this.ForeColor = Color.White;
            this.MaximumSize = new Size(2000, 2000);
            this.MinimumSize = new Size(280, 0);
            base.Name = "FixSettingsBasic";
            base.ReceiveMouseEvents = false;
            this.groupBox1.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        private Button buttonFillLight;

        private System.Drawing.Image imagePremiumRibbon;

        /// <summary>
        /// True only inside Update, and read by the modified setter.
        /// </summary>
        private bool _updating;

        /// <summary>
        /// Pending-change flag, set by the toggle handlers and ResetAll and consumed by
        /// timerRefresh_Tick.
        /// </summary>
        private bool _modified;

        public System.Windows.Forms.ToolTip toolTip;

        public Button buttonClean;

        public Button buttonStabilize;

        public Button buttonColor;

        public Button buttonAutoContrast;

        public Button buttonSharpen;

        public Button buttonDeinterlace;

        private System.Windows.Forms.Timer timerRefresh;

        private Theme theme;

        private FlowLayoutPanel flowLayoutPanel1;

        private GroupBox groupBox1;

        public Button buttonReset;
    }
}
