/*
 * A UserControl of six toggle buttons (black-and-white, sepia, vivid colors, glow, noise, vintage)
 * that shows and edits the effect settings of a FixConfig. Update copies a config into the buttons
 * while _updating is set, so those changes are not counted as user edits. Apply writes the button
 * states back into a config. Each checked-change handler sets a dirty flag, and the refresh timer
 * polls it and raises SettingModified, so several clicks between two ticks give one event. Button
 * visibility and enabled changes are copied to each button's label and passed on as events.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DrareLio.Fix;
using DraneNia.Core;
using DrareLio.Properties;
using DrareLio.Tools;
using TalvaTia;

namespace DrareLio
{
  public class FixSettingsEffects : UserControl
  {
    /// <summary>
    /// True only while Update runs; the modified setter ignores writes then, so checked-changes
    /// caused by Update do not raise SettingModified.
    /// </summary>
    private bool _updating;
    /// <summary>
    /// Dirty flag set by the checked-change handlers and cleared by timerRefresh_Tick.
    /// </summary>
    private bool _modified;
    /// <summary>
    /// Drawn over the vintage button in trial mode.
    /// </summary>
    private Image imagePremiumRibbon;
    private System.ComponentModel.IContainer components;
    private CarmelScrollablePanel panelButtons;
    private Panel panel1;
    private Label labelBlackAndWhite;
    private Label labelSepia;
    private Label labelVintage;
    private Label labelNoise;
    private Label labelGlow;
    private Timer timerRefresh;
    public ToolTip toolTip;
    private Label labelVividColors;
    private CarmelRenderedButton buttonGoToFixes;
    private CarmelVScrollBar vScrollBar1;
    public CarmelRenderedSpeedButton buttonBlackAndWhite;
    public CarmelRenderedSpeedButton buttonSepia;
    public CarmelRenderedSpeedButton buttonVintage;
    public CarmelRenderedSpeedButton buttonNoise;
    public CarmelRenderedSpeedButton buttonGlow;
    public CarmelRenderedSpeedButton buttonVividColors;

    public FixSettingsEffects()
    {
      this.InitializeComponent();
      FontPatcher.SetSystemFont(this);
      this.imagePremiumRibbon = Resources.premium_ribbon;
      this.vScrollBar1.Minimum = 0;
      // The scroll range is the button panel's height and a page is the control's height,
      // replacing the designer values 973 and 578.
      this.vScrollBar1.Maximum = this.panelButtons.Height;
      this.vScrollBar1.LargeChange = this.Height;
      this.vScrollBar1.SmallChange = 5;
      this.vScrollBar1.Value = 0;
      // Without a DPI change the designer layout stands; otherwise each row is laid out again
      // below.
      if (!CarmelTools.dpiIsChanged)
        return;
      this.panel1.Left = 3;
      // Two rows of three, each button sharing its left edge with its label and placed at the
      // previous left plus the previous button's width plus a 15 gap; with 70-wide buttons the
      // first row falls at 9, 94 and 179, and the second row starts at 12.
      int blackAndWhiteLeft = 9;
      this.buttonBlackAndWhite.Left = blackAndWhiteLeft;
      this.labelBlackAndWhite.Left = blackAndWhiteLeft;
      int sepiaLeft = blackAndWhiteLeft + (this.buttonBlackAndWhite.Width + 15);
      this.buttonSepia.Left = sepiaLeft;
      this.labelSepia.Left = sepiaLeft;
      int vividColorsLeft = sepiaLeft + (this.buttonSepia.Width + 15);
      this.buttonVividColors.Left = vividColorsLeft;
      this.labelVividColors.Left = vividColorsLeft;
      int glowLeft = 12;
      this.buttonGlow.Left = glowLeft;
      this.labelGlow.Left = glowLeft;
      int noiseLeft = glowLeft + (this.buttonGlow.Width + 15);
      this.buttonNoise.Left = noiseLeft;
      this.labelNoise.Left = noiseLeft;
      int vintageLeft = noiseLeft + (this.buttonNoise.Width + 15);
      this.buttonVintage.Left = vintageLeft;
      this.labelVintage.Left = vintageLeft;
    }

    public event EventHandler SettingModified;

    public event EventHandler EffectsFilterCheckedChanged;

    public event EventHandler EffectsFilterEnabledChanged;

    public event EventHandler EffectsFilterVisibleChanged;

    public event EventHandler GoToBasicClick;

    private bool modified
    {
      get
      {
        return this._modified;
      }
      set
      {
        if (this._updating)
          return;
        this._modified = value;
      }
    }

    public void Update(FixConfig config, MediaInfo streamInfo)
    {
      this._updating = true;
      // Enablement depends only on the video height, through FixConfig.AllowEnhance.
      this.Enabled = FixConfig.AllowEnhance(streamInfo.Video.Height);
      // Checked only when colorize is on with this tint and colorPreservation is exactly 0; the
      // neutral branch of Apply sets preservation to 1.0, so then neither tint button matches.
      this.buttonBlackAndWhite.Checked = config.colorize && config.tintColor == FixConfig.tintColorBlackAndWhite && config.colorPreservation == 0.0;
      this.buttonSepia.Checked = config.colorize && config.tintColor == FixConfig.tintColorSepia && config.colorPreservation == 0.0;
      this.buttonGlow.Checked = config.glow;
      this.buttonNoise.Checked = config.noise;
      this.buttonVintage.Checked = config.vintage;
      // Vivid shows as checked for saturation 75 at any temperature. Apply writes the 75 but
      // leaves the temperature as it is.
      this.buttonVividColors.Checked = config.color && (int)config.colorSaturation == 75;
      this._updating = false;
    }

    public void Apply(FixConfig config)
    {
      // A null config is left alone.
      if (config == null)
        return;
      // If both tint buttons were checked, black-and-white wins; with neither checked, colorize is
      // switched off, preservation is set to 1.0 and the tint is reset to sepia.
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
      // Intensity and grain come from FixConsts only when the on/off state changes, so values set
      // elsewhere survive an Apply that leaves noise as it was.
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
        config.vintage = this.buttonVintage.Checked;
      // Vivid can turn color on here but never turns it off; only the check below does that.
      config.color = this.buttonVividColors.Checked || config.color;
      // Unchecking vivid drops a saturation of exactly 75 back to 50; other saturations are kept.
      if (this.buttonVividColors.Checked)
        config.colorSaturation = (byte)75;
      else if (config.color && (int)config.colorSaturation == 75)
        config.colorSaturation = (byte)50;
      // Color is switched off only when auto is off and saturation and temperature both sit at 50;
      // for example, unchecking vivid turns 75 into 50, and with temperature 50 color ends up
      // false.
      if (config.colorAuto || (int)config.colorSaturation != 50 || (int)config.colorTemperature != 50)
        return;
      config.color = false;
    }

    private void timerRefresh_Tick(object sender, EventArgs e)
    {
      if (!this.modified)
        return;
      this.modified = false;
      if (this.SettingModified == null)
        return;
      // Invoke runs the handlers synchronously on the control's UI thread.
      this.Invoke((Delegate) this.SettingModified, (object) this, (object) new EventArgs());
    }

    private void buttonBlackAndWhite_CheckedChanged(object sender, EventArgs e)
    {
      // Clearing the other two raises their CheckedChanged, but they clear others only when
      // checked, so the chain stops after one step.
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
    /// Returns null for a sender that is not a speed button or is not one of the six.
    /// </summary>
    private Label GetButtonLabel(object sender)
    {
      if (!(sender is CarmelRenderedSpeedButton))
        return (Label) null;
      Label label = (Label) null;
      if (sender == this.buttonBlackAndWhite)
        label = this.labelBlackAndWhite;
      else if (sender == this.buttonSepia)
        label = this.labelSepia;
      else if (sender == this.buttonGlow)
        label = this.labelGlow;
      else if (sender == this.buttonNoise)
        label = this.labelNoise;
      else if (sender == this.buttonVintage)
        label = this.labelVintage;
      else if (sender == this.buttonVividColors)
        label = this.labelVividColors;
      return label;
    }

    private void button_VisibleChange(object sender, EventArgs e)
    {
      Label buttonLabel = this.GetButtonLabel(sender);
      if (buttonLabel != null)
        buttonLabel.Visible = (sender as CarmelRenderedSpeedButton).Visible;
      if (this.EffectsFilterVisibleChanged == null)
        return;
      this.EffectsFilterVisibleChanged((object) sender, e);
    }

    private void button_EnabledChange(object sender, EventArgs e)
    {
      Label buttonLabel = this.GetButtonLabel(sender);
      // Unlike the visibility handler, EffectsFilterEnabledChanged is raised only when the sender
      // has a label.
      if (buttonLabel == null)
        return;
      bool enabled = (sender as CarmelRenderedSpeedButton).Enabled;
      buttonLabel.ForeColor = enabled ? SystemColors.ControlText : Color.Gray;
      if (this.EffectsFilterEnabledChanged == null)
        return;
      this.EffectsFilterEnabledChanged((object) sender, e);
    }

    private void buttonGoToFixes_Click(object sender, EventArgs e)
    {
      if (this.GoToBasicClick == null)
        return;
      this.GoToBasicClick((object) sender, e);
    }

    private void buttonVintage_Paint(object sender, PaintEventArgs e)
    {
      // Nothing is drawn in the designer or outside the trial version; otherwise the ribbon is
      // drawn at its own size at the button's top-left corner.
      if (this.DesignMode || !DraneNia.Protection.DrmUtil.Protection.IsTrialVersion())
        return;
      Rectangle destRect = new Rectangle(0, 0, (int) this.imagePremiumRibbon.Width, (int) this.imagePremiumRibbon.Height);
      e.Graphics.DrawImage(this.imagePremiumRibbon, destRect, destRect, GraphicsUnit.Pixel);
    }

    private void FixSettingsEffects_Resize(object sender, EventArgs e)
    {
      this.panelButtons.SetScrollBarValues();
      // A panel narrower than the control is widened, with its width set while Dock is None and
      // Top docking restored afterwards.
      if (this.panelButtons.Width >= this.Width)
        return;
      this.panelButtons.Dock = DockStyle.None;
      this.panelButtons.Width = this.Width;
      this.panelButtons.Dock = DockStyle.Top;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// The refresh timer is enabled here, so polling starts at construction. panel1 holds the three
    /// color buttons and labels; panelButtons holds panel1, the other three buttons with their
    /// labels, and the back button. The scrollbar and panelButtons are linked to each other through
    /// PanelScroller and VScrollBar.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (FixSettingsEffects));
      this.timerRefresh = new Timer(this.components);
      this.toolTip = new ToolTip(this.components);
      this.vScrollBar1 = new CarmelVScrollBar();
      this.panelButtons = new CarmelScrollablePanel();
      this.buttonGoToFixes = new CarmelRenderedButton();
      this.panel1 = new Panel();
      this.buttonBlackAndWhite = new CarmelRenderedSpeedButton();
      this.labelBlackAndWhite = new Label();
      this.buttonSepia = new CarmelRenderedSpeedButton();
      this.labelSepia = new Label();
      this.buttonVividColors = new CarmelRenderedSpeedButton();
      this.labelVividColors = new Label();
      this.buttonVintage = new CarmelRenderedSpeedButton();
      this.buttonNoise = new CarmelRenderedSpeedButton();
      this.buttonGlow = new CarmelRenderedSpeedButton();
      this.labelVintage = new Label();
      this.labelNoise = new Label();
      this.labelGlow = new Label();
      this.panelButtons.SuspendLayout();
      this.panel1.SuspendLayout();
      this.SuspendLayout();
      this.timerRefresh.Enabled = true;
      this.timerRefresh.Tick += new EventHandler(this.timerRefresh_Tick);
      this.vScrollBar1.AccessibleDescription = (string) null;
      this.vScrollBar1.AccessibleName = (string) null;
      resources.ApplyResources((object) this.vScrollBar1, "vScrollBar1");
      this.vScrollBar1.BackgroundImage = (Image) null;
      this.vScrollBar1.Font = (Font) null;
      this.vScrollBar1.Image_ScrollBack = (Bitmap) resources.GetObject("vScrollBar1.Image_ScrollBack");
      this.vScrollBar1.Image_ScrollBottom = (Bitmap) resources.GetObject("vScrollBar1.Image_ScrollBottom");
      this.vScrollBar1.Image_ScrollBottom_Down = (Bitmap) resources.GetObject("vScrollBar1.Image_ScrollBottom_Down");
      this.vScrollBar1.Image_ScrollBottom_Over = (Bitmap) resources.GetObject("vScrollBar1.Image_ScrollBottom_Over");
      this.vScrollBar1.Image_ScrollerBack = (Bitmap) resources.GetObject("vScrollBar1.Image_ScrollerBack");
      this.vScrollBar1.Image_ScrollerBack_Down = (Bitmap) resources.GetObject("vScrollBar1.Image_ScrollerBack_Down");
      this.vScrollBar1.Image_ScrollerBack_Over = (Bitmap) resources.GetObject("vScrollBar1.Image_ScrollerBack_Over");
      this.vScrollBar1.Image_ScrollerBottom = (Bitmap) resources.GetObject("vScrollBar1.Image_ScrollerBottom");
      this.vScrollBar1.Image_ScrollerBottom_Down = (Bitmap) resources.GetObject("vScrollBar1.Image_ScrollerBottom_Down");
      this.vScrollBar1.Image_ScrollerBottom_Over = (Bitmap) resources.GetObject("vScrollBar1.Image_ScrollerBottom_Over");
      this.vScrollBar1.Image_ScrollerMid = (Bitmap) resources.GetObject("vScrollBar1.Image_ScrollerMid");
      this.vScrollBar1.Image_ScrollerMid_Down = (Bitmap) resources.GetObject("vScrollBar1.Image_ScrollerMid_Down");
      this.vScrollBar1.Image_ScrollerMid_Over = (Bitmap) resources.GetObject("vScrollBar1.Image_ScrollerMid_Over");
      this.vScrollBar1.Image_ScrollerTop = (Bitmap) resources.GetObject("vScrollBar1.Image_ScrollerTop");
      this.vScrollBar1.Image_ScrollerTop_Down = (Bitmap) resources.GetObject("vScrollBar1.Image_ScrollerTop_Down");
      this.vScrollBar1.Image_ScrollerTop_Over = (Bitmap) resources.GetObject("vScrollBar1.Image_ScrollerTop_Over");
      this.vScrollBar1.Image_ScrollTop = (Bitmap) resources.GetObject("vScrollBar1.Image_ScrollTop");
      this.vScrollBar1.Image_ScrollTop_Down = (Bitmap) resources.GetObject("vScrollBar1.Image_ScrollTop_Down");
      this.vScrollBar1.Image_ScrollTop_Over = (Bitmap) resources.GetObject("vScrollBar1.Image_ScrollTop_Over");
      this.vScrollBar1.LargeChange = 578;
      this.vScrollBar1.Maximum = 973;
      this.vScrollBar1.Minimum = 0;
      this.vScrollBar1.Name = "vScrollBar1";
      this.vScrollBar1.PanelScroller = this.panelButtons;
      this.vScrollBar1.ScrollingIdle = 250;
      this.vScrollBar1.SmallChange = 5;
      this.toolTip.SetToolTip((Control) this.vScrollBar1, resources.GetString("vScrollBar1.ToolTip"));
      this.vScrollBar1.Value = 0;
      this.panelButtons.AccessibleDescription = (string) null;
      this.panelButtons.AccessibleName = (string) null;
      resources.ApplyResources((object) this.panelButtons, "panelButtons");
      this.panelButtons.BackColor = Color.FromArgb(204, 204, 204);
      this.panelButtons.BackgroundImage = (Image) null;
      this.panelButtons.BackgroundImageClient = (Image) null;
      this.panelButtons.BackgroundImageTop = (Image) Resources.expanded_view_gradient;
      this.panelButtons.BackImageStyle = CarmelPanel.ImageStyle.StretchX;
      this.panelButtons.Controls.Add((Control) this.buttonGoToFixes);
      this.panelButtons.Controls.Add((Control) this.panel1);
      this.panelButtons.Controls.Add((Control) this.buttonVintage);
      this.panelButtons.Controls.Add((Control) this.buttonNoise);
      this.panelButtons.Controls.Add((Control) this.buttonGlow);
      this.panelButtons.Controls.Add((Control) this.labelVintage);
      this.panelButtons.Controls.Add((Control) this.labelNoise);
      this.panelButtons.Controls.Add((Control) this.labelGlow);
      this.panelButtons.Name = "panelButtons";
      this.panelButtons.ReceiveMouseEvents = true;
      this.panelButtons.Tag = (object) "noAdvanced";
      this.toolTip.SetToolTip((Control) this.panelButtons, resources.GetString("panelButtons.ToolTip"));
      this.panelButtons.VerticallyScrolledPosition = 0;
      this.panelButtons.VScrollBar = this.vScrollBar1;
      this.panelButtons.VScrollMode = CarmelPanelVScrollMode.Roll;
      this.buttonGoToFixes.AccessibleDescription = (string) null;
      this.buttonGoToFixes.AccessibleName = (string) null;
      resources.ApplyResources((object) this.buttonGoToFixes, "buttonGoToFixes");
      this.buttonGoToFixes.BackgroundImage = (Image) null;
      this.buttonGoToFixes.ButtonSkinHeight = -1;
      this.buttonGoToFixes.ButtonSkinWidth = 96;
      this.buttonGoToFixes.DialogResult = DialogResult.None;
      this.buttonGoToFixes.DisabledIconOpacity = (byte) 255;
      this.buttonGoToFixes.DisabledOpacity = (byte) 255;
      this.buttonGoToFixes.DoDPIResize = true;
      this.buttonGoToFixes.DrawBorder = false;
      this.buttonGoToFixes.Image = (Image) resources.GetObject("buttonGoToFixes.Image");
      this.buttonGoToFixes.ImageAlign = ContentAlignment.MiddleCenter;
      this.buttonGoToFixes.ImageDisabled = (Image) null;
      this.buttonGoToFixes.ImageDown = (Image) null;
      this.buttonGoToFixes.ImageIcon = (Image) Resources.arrow_previous;
      this.buttonGoToFixes.ImageIconDisabled = (Image) Resources.arrow_previous;
      this.buttonGoToFixes.ImageIconDown = (Image) Resources.arrow_previous;
      this.buttonGoToFixes.ImageIconDownOver = (Image) Resources.arrow_previous;
      this.buttonGoToFixes.ImageIconOver = (Image) Resources.arrow_previous;
      this.buttonGoToFixes.ImageIconPosition = new Point(8, 6);
      this.buttonGoToFixes.ImageOver = (Image) null;
      this.buttonGoToFixes.Name = "buttonGoToFixes";
      this.buttonGoToFixes.NeighborButton = (CarmelButton) null;
      this.buttonGoToFixes.PreRendered = false;
      this.buttonGoToFixes.RenderButtonOnTextChange = true;
      this.buttonGoToFixes.RenderingSize = CarmelSkinRenderer.CarmelRenderingButtonSize.Small;
      this.buttonGoToFixes.TextAlign = ContentAlignment.MiddleCenter;
      this.buttonGoToFixes.TextLeftOffset = 8;
      this.buttonGoToFixes.TextTopOffset = 0;
      this.toolTip.SetToolTip((Control) this.buttonGoToFixes, resources.GetString("buttonGoToFixes.ToolTip"));
      this.buttonGoToFixes.Click += new EventHandler(this.buttonGoToFixes_Click);
      this.panel1.AccessibleDescription = (string) null;
      this.panel1.AccessibleName = (string) null;
      resources.ApplyResources((object) this.panel1, "panel1");
      this.panel1.BackColor = Color.Transparent;
      this.panel1.BackgroundImage = (Image) null;
      this.panel1.Controls.Add((Control) this.buttonBlackAndWhite);
      this.panel1.Controls.Add((Control) this.labelBlackAndWhite);
      this.panel1.Controls.Add((Control) this.buttonSepia);
      this.panel1.Controls.Add((Control) this.labelSepia);
      this.panel1.Controls.Add((Control) this.buttonVividColors);
      this.panel1.Controls.Add((Control) this.labelVividColors);
      this.panel1.Font = (Font) null;
      this.panel1.Name = "panel1";
      this.toolTip.SetToolTip((Control) this.panel1, resources.GetString("panel1.ToolTip"));
      this.buttonBlackAndWhite.AccessibleDescription = (string) null;
      this.buttonBlackAndWhite.AccessibleName = (string) null;
      resources.ApplyResources((object) this.buttonBlackAndWhite, "buttonBlackAndWhite");
      this.buttonBlackAndWhite.BackColor = Color.Transparent;
      this.buttonBlackAndWhite.BackgroundImage = (Image) null;
      this.buttonBlackAndWhite.ButtonSkinHeight = -1;
      this.buttonBlackAndWhite.ButtonSkinWidth = -1;
      this.buttonBlackAndWhite.Checked = false;
      this.buttonBlackAndWhite.DisabledIconOpacity = (byte) 255;
      this.buttonBlackAndWhite.DisabledOpacity = (byte) 255;
      this.buttonBlackAndWhite.DisabledPreservesCheckedState = false;
      this.buttonBlackAndWhite.DrawBorder = false;
      this.buttonBlackAndWhite.ForegroundControl = (Control) null;
      this.buttonBlackAndWhite.HoodOver = false;
      this.buttonBlackAndWhite.Image = (Image) resources.GetObject("buttonBlackAndWhite.Image");
      this.buttonBlackAndWhite.ImageAlign = ContentAlignment.MiddleCenter;
      this.buttonBlackAndWhite.ImageDisabled = (Image) null;
      this.buttonBlackAndWhite.ImageDown = (Image) null;
      this.buttonBlackAndWhite.ImageDownOver = (Image) null;
      this.buttonBlackAndWhite.ImageHood = (Image) null;
      this.buttonBlackAndWhite.ImageIcon = (Image) Resources.filter_BW_icon;
      this.buttonBlackAndWhite.ImageIconDisabled = (Image) Resources.filter_BW_icon;
      this.buttonBlackAndWhite.ImageIconDown = (Image) Resources.filter_BW_icon;
      this.buttonBlackAndWhite.ImageIconDownOver = (Image) Resources.filter_BW_icon;
      this.buttonBlackAndWhite.ImageIconOver = (Image) Resources.filter_BW_over_icon;
      this.buttonBlackAndWhite.ImageIconPosition = new Point(10, 10);
      this.buttonBlackAndWhite.ImageOver = (Image) null;
      this.buttonBlackAndWhite.ImageWidthStretched = false;
      this.buttonBlackAndWhite.Mode = CarmelSpeedButtonMode.Check;
      this.buttonBlackAndWhite.Name = "buttonBlackAndWhite";
      this.buttonBlackAndWhite.NeighborButton = (CarmelSpeedButton) null;
      this.buttonBlackAndWhite.RenderButtonOnTextChange = true;
      this.buttonBlackAndWhite.RenderingSize = CarmelSkinRenderer.CarmelRenderingButtonSize.Big;
      this.buttonBlackAndWhite.TextAlign = ContentAlignment.MiddleCenter;
      this.buttonBlackAndWhite.TextLeftOffset = 2;
      this.buttonBlackAndWhite.TextTopOffset = 86;
      this.toolTip.SetToolTip((Control) this.buttonBlackAndWhite, resources.GetString("buttonBlackAndWhite.ToolTip"));
      this.buttonBlackAndWhite.TwoLinesOfText = true;
      this.buttonBlackAndWhite.VisibleChanged += new EventHandler(this.button_VisibleChange);
      this.buttonBlackAndWhite.CheckedChanged += new EventHandler(this.buttonBlackAndWhite_CheckedChanged);
      this.buttonBlackAndWhite.EnabledChanged += new EventHandler(this.button_EnabledChange);
      this.labelBlackAndWhite.AccessibleDescription = (string) null;
      this.labelBlackAndWhite.AccessibleName = (string) null;
      resources.ApplyResources((object) this.labelBlackAndWhite, "labelBlackAndWhite");
      this.labelBlackAndWhite.BackColor = Color.Transparent;
      this.labelBlackAndWhite.Name = "labelBlackAndWhite";
      this.toolTip.SetToolTip((Control) this.labelBlackAndWhite, resources.GetString("labelBlackAndWhite.ToolTip"));
      this.buttonSepia.AccessibleDescription = (string) null;
      this.buttonSepia.AccessibleName = (string) null;
      resources.ApplyResources((object) this.buttonSepia, "buttonSepia");
      this.buttonSepia.BackColor = Color.Transparent;
      this.buttonSepia.BackgroundImage = (Image) null;
      this.buttonSepia.ButtonSkinHeight = -1;
      this.buttonSepia.ButtonSkinWidth = -1;
      this.buttonSepia.Checked = false;
      this.buttonSepia.DisabledIconOpacity = (byte) 255;
      this.buttonSepia.DisabledOpacity = (byte) 255;
      this.buttonSepia.DisabledPreservesCheckedState = false;
      this.buttonSepia.DrawBorder = false;
      this.buttonSepia.ForegroundControl = (Control) null;
      this.buttonSepia.HoodOver = false;
      this.buttonSepia.Image = (Image) resources.GetObject("buttonSepia.Image");
      this.buttonSepia.ImageAlign = ContentAlignment.MiddleCenter;
      this.buttonSepia.ImageDisabled = (Image) null;
      this.buttonSepia.ImageDown = (Image) null;
      this.buttonSepia.ImageDownOver = (Image) null;
      this.buttonSepia.ImageHood = (Image) null;
      this.buttonSepia.ImageIcon = (Image) Resources.filter_sepia_icon;
      this.buttonSepia.ImageIconDisabled = (Image) Resources.filter_sepia_icon;
      this.buttonSepia.ImageIconDown = (Image) Resources.filter_sepia_icon;
      this.buttonSepia.ImageIconDownOver = (Image) Resources.filter_sepia_icon;
      this.buttonSepia.ImageIconOver = (Image) Resources.filter_sepia_over_icon;
      this.buttonSepia.ImageIconPosition = new Point(10, 10);
      this.buttonSepia.ImageOver = (Image) null;
      this.buttonSepia.ImageWidthStretched = false;
      this.buttonSepia.Mode = CarmelSpeedButtonMode.Check;
      this.buttonSepia.Name = "buttonSepia";
      this.buttonSepia.NeighborButton = (CarmelSpeedButton) null;
      this.buttonSepia.RenderButtonOnTextChange = true;
      this.buttonSepia.RenderingSize = CarmelSkinRenderer.CarmelRenderingButtonSize.Big;
      this.buttonSepia.TextAlign = ContentAlignment.MiddleCenter;
      this.buttonSepia.TextLeftOffset = 2;
      this.buttonSepia.TextTopOffset = 86;
      this.toolTip.SetToolTip((Control) this.buttonSepia, resources.GetString("buttonSepia.ToolTip"));
      this.buttonSepia.TwoLinesOfText = true;
      this.buttonSepia.VisibleChanged += new EventHandler(this.button_VisibleChange);
      this.buttonSepia.CheckedChanged += new EventHandler(this.buttonSepia_CheckedChanged);
      this.buttonSepia.EnabledChanged += new EventHandler(this.button_EnabledChange);
      this.labelSepia.AccessibleDescription = (string) null;
      this.labelSepia.AccessibleName = (string) null;
      resources.ApplyResources((object) this.labelSepia, "labelSepia");
      this.labelSepia.BackColor = Color.Transparent;
      this.labelSepia.Name = "labelSepia";
      this.toolTip.SetToolTip((Control) this.labelSepia, resources.GetString("labelSepia.ToolTip"));
      this.buttonVividColors.AccessibleDescription = (string) null;
      this.buttonVividColors.AccessibleName = (string) null;
      resources.ApplyResources((object) this.buttonVividColors, "buttonVividColors");
      this.buttonVividColors.BackColor = Color.Transparent;
      this.buttonVividColors.BackgroundImage = (Image) null;
      this.buttonVividColors.ButtonSkinHeight = -1;
      this.buttonVividColors.ButtonSkinWidth = -1;
      this.buttonVividColors.Checked = false;
      this.buttonVividColors.DisabledIconOpacity = (byte) 255;
      this.buttonVividColors.DisabledOpacity = (byte) 255;
      this.buttonVividColors.DisabledPreservesCheckedState = false;
      this.buttonVividColors.DrawBorder = false;
      this.buttonVividColors.ForegroundControl = (Control) null;
      this.buttonVividColors.HoodOver = false;
      this.buttonVividColors.Image = (Image) resources.GetObject("buttonVividColors.Image");
      this.buttonVividColors.ImageAlign = ContentAlignment.MiddleCenter;
      this.buttonVividColors.ImageDisabled = (Image) null;
      this.buttonVividColors.ImageDown = (Image) null;
      this.buttonVividColors.ImageDownOver = (Image) null;
      this.buttonVividColors.ImageHood = (Image) null;
      this.buttonVividColors.ImageIcon = (Image) Resources.filter_vivid_icon;
      this.buttonVividColors.ImageIconDisabled = (Image) Resources.filter_vivid_icon;
      this.buttonVividColors.ImageIconDown = (Image) Resources.filter_vivid_icon;
      this.buttonVividColors.ImageIconDownOver = (Image) Resources.filter_vivid_icon;
      this.buttonVividColors.ImageIconOver = (Image) Resources.filter_vivid_over_icon;
      this.buttonVividColors.ImageIconPosition = new Point(10, 10);
      this.buttonVividColors.ImageOver = (Image) null;
      this.buttonVividColors.ImageWidthStretched = false;
      this.buttonVividColors.Mode = CarmelSpeedButtonMode.Check;
      this.buttonVividColors.Name = "buttonVividColors";
      this.buttonVividColors.NeighborButton = (CarmelSpeedButton) null;
      this.buttonVividColors.RenderButtonOnTextChange = true;
      this.buttonVividColors.RenderingSize = CarmelSkinRenderer.CarmelRenderingButtonSize.Big;
      this.buttonVividColors.TextAlign = ContentAlignment.MiddleCenter;
      this.buttonVividColors.TextLeftOffset = 2;
      this.buttonVividColors.TextTopOffset = 86;
      this.toolTip.SetToolTip((Control) this.buttonVividColors, resources.GetString("buttonVividColors.ToolTip"));
      this.buttonVividColors.TwoLinesOfText = true;
      this.buttonVividColors.VisibleChanged += new EventHandler(this.button_VisibleChange);
      this.buttonVividColors.CheckedChanged += new EventHandler(this.buttonVividColors_CheckedChanged);
      this.buttonVividColors.EnabledChanged += new EventHandler(this.button_EnabledChange);
      this.labelVividColors.AccessibleDescription = (string) null;
      this.labelVividColors.AccessibleName = (string) null;
      resources.ApplyResources((object) this.labelVividColors, "labelVividColors");
      this.labelVividColors.BackColor = Color.Transparent;
      this.labelVividColors.Name = "labelVividColors";
      this.toolTip.SetToolTip((Control) this.labelVividColors, resources.GetString("labelVividColors.ToolTip"));
      this.buttonVintage.AccessibleDescription = (string) null;
      this.buttonVintage.AccessibleName = (string) null;
      resources.ApplyResources((object) this.buttonVintage, "buttonVintage");
      this.buttonVintage.BackColor = Color.Transparent;
      this.buttonVintage.BackgroundImage = (Image) null;
      this.buttonVintage.ButtonSkinHeight = -1;
      this.buttonVintage.ButtonSkinWidth = -1;
      this.buttonVintage.Checked = false;
      this.buttonVintage.DisabledIconOpacity = (byte) 255;
      this.buttonVintage.DisabledOpacity = (byte) 255;
      this.buttonVintage.DisabledPreservesCheckedState = false;
      this.buttonVintage.DrawBorder = false;
      this.buttonVintage.ForegroundControl = (Control) null;
      this.buttonVintage.HoodOver = false;
      this.buttonVintage.Image = (Image) resources.GetObject("buttonVintage.Image");
      this.buttonVintage.ImageAlign = ContentAlignment.MiddleCenter;
      this.buttonVintage.ImageDisabled = (Image) null;
      this.buttonVintage.ImageDown = (Image) null;
      this.buttonVintage.ImageDownOver = (Image) null;
      this.buttonVintage.ImageHood = (Image) null;
      this.buttonVintage.ImageIcon = (Image) Resources.filter_vintage_icon;
      this.buttonVintage.ImageIconDisabled = (Image) Resources.filter_vintage_icon;
      this.buttonVintage.ImageIconDown = (Image) Resources.filter_vintage_icon;
      this.buttonVintage.ImageIconDownOver = (Image) Resources.filter_vintage_icon;
      this.buttonVintage.ImageIconOver = (Image) Resources.filter_vintage_over_icon;
      this.buttonVintage.ImageIconPosition = new Point(10, 10);
      this.buttonVintage.ImageOver = (Image) null;
      this.buttonVintage.ImageWidthStretched = false;
      this.buttonVintage.Mode = CarmelSpeedButtonMode.Check;
      this.buttonVintage.Name = "buttonVintage";
      this.buttonVintage.NeighborButton = (CarmelSpeedButton) null;
      this.buttonVintage.RenderButtonOnTextChange = true;
      this.buttonVintage.RenderingSize = CarmelSkinRenderer.CarmelRenderingButtonSize.Big;
      this.buttonVintage.TextAlign = ContentAlignment.MiddleCenter;
      this.buttonVintage.TextLeftOffset = 2;
      this.buttonVintage.TextTopOffset = 86;
      this.toolTip.SetToolTip((Control) this.buttonVintage, resources.GetString("buttonVintage.ToolTip"));
      this.buttonVintage.TwoLinesOfText = true;
      this.buttonVintage.VisibleChanged += new EventHandler(this.button_VisibleChange);
      this.buttonVintage.Paint += new PaintEventHandler(this.buttonVintage_Paint);
      this.buttonVintage.CheckedChanged += new EventHandler(this.buttonVintage_CheckedChanged);
      this.buttonVintage.EnabledChanged += new EventHandler(this.button_EnabledChange);
      this.buttonNoise.AccessibleDescription = (string) null;
      this.buttonNoise.AccessibleName = (string) null;
      resources.ApplyResources((object) this.buttonNoise, "buttonNoise");
      this.buttonNoise.BackColor = Color.Transparent;
      this.buttonNoise.BackgroundImage = (Image) null;
      this.buttonNoise.ButtonSkinHeight = -1;
      this.buttonNoise.ButtonSkinWidth = -1;
      this.buttonNoise.Checked = false;
      this.buttonNoise.DisabledIconOpacity = (byte) 255;
      this.buttonNoise.DisabledOpacity = (byte) 255;
      this.buttonNoise.DisabledPreservesCheckedState = false;
      this.buttonNoise.DrawBorder = false;
      this.buttonNoise.ForegroundControl = (Control) null;
      this.buttonNoise.HoodOver = false;
      this.buttonNoise.Image = (Image) resources.GetObject("buttonNoise.Image");
      this.buttonNoise.ImageAlign = ContentAlignment.MiddleCenter;
      this.buttonNoise.ImageDisabled = (Image) null;
      this.buttonNoise.ImageDown = (Image) null;
      this.buttonNoise.ImageDownOver = (Image) null;
      this.buttonNoise.ImageHood = (Image) null;
      this.buttonNoise.ImageIcon = (Image) Resources.filter_noise_icon;
      this.buttonNoise.ImageIconDisabled = (Image) Resources.filter_noise_icon;
      this.buttonNoise.ImageIconDown = (Image) Resources.filter_noise_icon;
      this.buttonNoise.ImageIconDownOver = (Image) Resources.filter_noise_icon;
      this.buttonNoise.ImageIconOver = (Image) Resources.filter_noise_over_icon;
      this.buttonNoise.ImageIconPosition = new Point(10, 10);
      this.buttonNoise.ImageOver = (Image) null;
      this.buttonNoise.ImageWidthStretched = false;
      this.buttonNoise.Mode = CarmelSpeedButtonMode.Check;
      this.buttonNoise.Name = "buttonNoise";
      this.buttonNoise.NeighborButton = (CarmelSpeedButton) null;
      this.buttonNoise.RenderButtonOnTextChange = true;
      this.buttonNoise.RenderingSize = CarmelSkinRenderer.CarmelRenderingButtonSize.Big;
      this.buttonNoise.TextAlign = ContentAlignment.MiddleCenter;
      this.buttonNoise.TextLeftOffset = 2;
      this.buttonNoise.TextTopOffset = 86;
      this.toolTip.SetToolTip((Control) this.buttonNoise, resources.GetString("buttonNoise.ToolTip"));
      this.buttonNoise.TwoLinesOfText = true;
      this.buttonNoise.VisibleChanged += new EventHandler(this.button_VisibleChange);
      this.buttonNoise.CheckedChanged += new EventHandler(this.buttonNoise_CheckedChanged);
      this.buttonNoise.EnabledChanged += new EventHandler(this.button_EnabledChange);
      this.buttonGlow.AccessibleDescription = (string) null;
      this.buttonGlow.AccessibleName = (string) null;
      resources.ApplyResources((object) this.buttonGlow, "buttonGlow");
      this.buttonGlow.BackColor = Color.Transparent;
      this.buttonGlow.BackgroundImage = (Image) null;
      this.buttonGlow.ButtonSkinHeight = -1;
      this.buttonGlow.ButtonSkinWidth = -1;
      this.buttonGlow.Checked = false;
      this.buttonGlow.DisabledIconOpacity = (byte) 255;
      this.buttonGlow.DisabledOpacity = (byte) 255;
      this.buttonGlow.DisabledPreservesCheckedState = false;
      this.buttonGlow.DrawBorder = false;
      this.buttonGlow.ForegroundControl = (Control) null;
      this.buttonGlow.HoodOver = false;
      this.buttonGlow.Image = (Image) resources.GetObject("buttonGlow.Image");
      this.buttonGlow.ImageAlign = ContentAlignment.MiddleCenter;
      this.buttonGlow.ImageDisabled = (Image) null;
      this.buttonGlow.ImageDown = (Image) null;
      this.buttonGlow.ImageDownOver = (Image) null;
      this.buttonGlow.ImageHood = (Image) null;
      this.buttonGlow.ImageIcon = (Image) Resources.filter_gloom_icon;
      this.buttonGlow.ImageIconDisabled = (Image) Resources.filter_gloom_icon;
      this.buttonGlow.ImageIconDown = (Image) Resources.filter_gloom_icon;
      this.buttonGlow.ImageIconDownOver = (Image) Resources.filter_gloom_icon;
      this.buttonGlow.ImageIconOver = (Image) Resources.filter_gloom_over_icon;
      this.buttonGlow.ImageIconPosition = new Point(10, 10);
      this.buttonGlow.ImageOver = (Image) null;
      this.buttonGlow.ImageWidthStretched = false;
      this.buttonGlow.Mode = CarmelSpeedButtonMode.Check;
      this.buttonGlow.Name = "buttonGlow";
      this.buttonGlow.NeighborButton = (CarmelSpeedButton) null;
      this.buttonGlow.RenderButtonOnTextChange = true;
      this.buttonGlow.RenderingSize = CarmelSkinRenderer.CarmelRenderingButtonSize.Big;
      this.buttonGlow.TextAlign = ContentAlignment.MiddleCenter;
      this.buttonGlow.TextLeftOffset = 2;
      this.buttonGlow.TextTopOffset = 86;
      this.toolTip.SetToolTip((Control) this.buttonGlow, resources.GetString("buttonGlow.ToolTip"));
      this.buttonGlow.TwoLinesOfText = true;
      this.buttonGlow.VisibleChanged += new EventHandler(this.button_VisibleChange);
      this.buttonGlow.CheckedChanged += new EventHandler(this.buttonGlow_CheckedChanged);
      this.buttonGlow.EnabledChanged += new EventHandler(this.button_EnabledChange);
      this.labelVintage.AccessibleDescription = (string) null;
      this.labelVintage.AccessibleName = (string) null;
      resources.ApplyResources((object) this.labelVintage, "labelVintage");
      this.labelVintage.BackColor = Color.Transparent;
      this.labelVintage.Name = "labelVintage";
      this.toolTip.SetToolTip((Control) this.labelVintage, resources.GetString("labelVintage.ToolTip"));
      this.labelNoise.AccessibleDescription = (string) null;
      this.labelNoise.AccessibleName = (string) null;
      resources.ApplyResources((object) this.labelNoise, "labelNoise");
      this.labelNoise.BackColor = Color.Transparent;
      this.labelNoise.Name = "labelNoise";
      this.toolTip.SetToolTip((Control) this.labelNoise, resources.GetString("labelNoise.ToolTip"));
      this.labelGlow.AccessibleDescription = (string) null;
      this.labelGlow.AccessibleName = (string) null;
      resources.ApplyResources((object) this.labelGlow, "labelGlow");
      this.labelGlow.BackColor = Color.Transparent;
      this.labelGlow.Name = "labelGlow";
      this.toolTip.SetToolTip((Control) this.labelGlow, resources.GetString("labelGlow.ToolTip"));
      this.AccessibleDescription = (string) null;
      this.AccessibleName = (string) null;
      resources.ApplyResources((object) this, "$this");
      this.AutoScaleMode = AutoScaleMode.Font;
      this.BackColor = Color.FromArgb(204, 204, 204);
      this.BackgroundImage = (Image) null;
      this.Controls.Add((Control) this.vScrollBar1);
      this.Controls.Add((Control) this.panelButtons);
      this.Font = (Font) null;
      this.MaximumSize = new Size(2000, 2000);
      this.MinimumSize = new Size(245, 0);
      this.Name = "FixSettingsEffects";
      this.toolTip.SetToolTip((Control) this, resources.GetString("$this.ToolTip"));
      this.Resize += new EventHandler(this.FixSettingsEffects_Resize);
      this.panelButtons.ResumeLayout(false);
      this.panel1.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
