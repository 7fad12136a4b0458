namespace DrareLio
{
    using TalvaTia;
    using DrareLio.Controls;
    using DrareLio.Properties;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Text;
    using System.Resources;
    using System.Timers;
    using System.Windows.Forms;

    public partial class FixSettings : UserControl
    {
        /// <summary>
        /// Builds every section's controls; layout is suspended until all children are added, then
        /// resumed in one pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FixSettings));
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.checkBoxSuperResolution = new CarmelAnimatedSpeedButton();
            this.imageListAnim = new System.Windows.Forms.ImageList(this.components);
            this.checkBoxSharpen = new CarmelAnimatedSpeedButton();
            this.checkBoxStabilization = new CarmelAnimatedSpeedButton();
            this.checkBoxColor = new CarmelAnimatedSpeedButton();
            this.vScrollBarFixSettings = new TalvaTia.CarmelVScrollBar();
            this.panelScroller = new TalvaTia.CarmelScrollablePanel();
            this.panelVintageWrapper = new System.Windows.Forms.Panel();
            this.panelVintage = new TalvaTia.CarmelPanel();
            this.checkBoxVintage = new System.Windows.Forms.CheckBox();
            this.panel9 = new System.Windows.Forms.Panel();
            this.checkBoxVintageOpen = new CarmelAnimatedSpeedButton();
            this.panelNoiseWrapper = new System.Windows.Forms.Panel();
            this.panelNoise = new TalvaTia.CarmelPanel();
            this.textBoxGrainSize = new TalvaTia.CarmelRenderedTextBox();
            this.textBoxNoiseIntensity = new TalvaTia.CarmelRenderedTextBox();
            this.labelGrainSize = new System.Windows.Forms.Label();
            this.labelNoiseIntensity = new System.Windows.Forms.Label();
            this.trackBarGrainSize = new TalvaTia.CarmelTrackBar();
            this.trackBarNoiseIntensity = new TalvaTia.CarmelTrackBar();
            this.panelNoiseHeader = new System.Windows.Forms.Panel();
            this.checkBoxNoise2 = new CarmelAnimatedSpeedButton();
            this.panelGlowWrapper = new System.Windows.Forms.Panel();
            this.panelGlow = new TalvaTia.CarmelPanel();
            this.textBoxGlowThresh = new TalvaTia.CarmelRenderedTextBox();
            this.textBoxGlowSigma = new TalvaTia.CarmelRenderedTextBox();
            this.textBoxGlowIntensity = new TalvaTia.CarmelRenderedTextBox();
            this.labelGlowThresh = new System.Windows.Forms.Label();
            this.labelGlowSigma = new System.Windows.Forms.Label();
            this.labelGlowIntensity = new System.Windows.Forms.Label();
            this.trackBarGlowThresh = new TalvaTia.CarmelTrackBar();
            this.trackBarGlowSigma = new TalvaTia.CarmelTrackBar();
            this.trackBarGlowIntensity = new TalvaTia.CarmelTrackBar();
            this.panel4 = new System.Windows.Forms.Panel();
            this.checkBoxGlow = new CarmelAnimatedSpeedButton();
            this.panelColorizeWrapper = new System.Windows.Forms.Panel();
            this.panelColrize = new TalvaTia.CarmelPanel();
            this.colorChooser = new DrareLio.Controls.ColorPickerControl();
            this.labelTintColor = new System.Windows.Forms.Label();
            this.labelColorPreservation = new System.Windows.Forms.Label();
            this.textBoxColorPreservation = new TalvaTia.CarmelRenderedTextBox();
            this.trackBarColorPreservation = new TalvaTia.CarmelTrackBar();
            this.panel3 = new System.Windows.Forms.Panel();
            this.checkBoxColorize = new CarmelAnimatedSpeedButton();
            this.panelSmoothFlowWrapper = new System.Windows.Forms.Panel();
            this.panelSmoothFlow = new TalvaTia.CarmelPanel();
            this.textBoxSmoothFlowFactor = new TalvaTia.CarmelRenderedTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.trackBarSmoothFlowFactor = new TalvaTia.CarmelTrackBar();
            this.checkBoxSmoothFlowOn = new System.Windows.Forms.CheckBox();
            this.panelSmoothFlowHeader = new System.Windows.Forms.Panel();
            this.checkBoxSmoothFlow = new CarmelAnimatedSpeedButton();
            this.panel2xSuperResWrapper = new System.Windows.Forms.Panel();
            this.panel2xSuperRes = new TalvaTia.CarmelPanel();
            this.checkBox2xSuperResOn = new System.Windows.Forms.CheckBox();
            this.panel2xSuperResHeader = new System.Windows.Forms.Panel();
            this.checkBox2xSuperRes = new CarmelAnimatedSpeedButton();
            this.panelSuperResolutionWrapper = new System.Windows.Forms.Panel();
            this.panelSuperResolution = new TalvaTia.CarmelPanel();
            this.checkBoxHighQuality = new System.Windows.Forms.CheckBox();
            this.labelCleanOff = new System.Windows.Forms.Label();
            this.textBoxFusionLevel = new TalvaTia.CarmelRenderedTextBox();
            this.trackBarFusionLevel = new TalvaTia.CarmelTrackBar();
            this.labelFusion = new System.Windows.Forms.Label();
            this.labelCleanHigh = new System.Windows.Forms.Label();
            this.trackBarMatchingFrames = new TalvaTia.CarmelTrackBar();
            this.labelCleanMed = new System.Windows.Forms.Label();
            this.labelCleanLow = new System.Windows.Forms.Label();
            this.panel8 = new System.Windows.Forms.Panel();
            this.panelDeinterlacingWrapper = new System.Windows.Forms.Panel();
            this.panelDeinterlacing = new TalvaTia.CarmelPanel();
            this.checkBoxDeinterlaceOn = new System.Windows.Forms.CheckBox();
            this.panelDeinterlacingHeader = new System.Windows.Forms.Panel();
            this.checkBoxDeinterlacing = new CarmelAnimatedSpeedButton();
            this.panelSharpenWrapper = new System.Windows.Forms.Panel();
            this.panelSharpen = new TalvaTia.CarmelPanel();
            this.checkBoxSharpenHQ = new System.Windows.Forms.CheckBox();
            this.textBoxSharpenLevel = new TalvaTia.CarmelRenderedTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxSharpenFocus = new TalvaTia.CarmelRenderedTextBox();
            this.labelSharpenFocus = new System.Windows.Forms.Label();
            this.trackBarSharpenLevel = new TalvaTia.CarmelTrackBar();
            this.trackBarSharpenFocus = new TalvaTia.CarmelTrackBar();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panelColorWrapper = new System.Windows.Forms.Panel();
            this.panelLightColor = new TalvaTia.CarmelPanel();
            this.checkBoxAutoColor = new TalvaTia.CarmelRenderedSpeedButton();
            this.textBoxSaturation = new TalvaTia.CarmelRenderedTextBox();
            this.labelSaturation = new System.Windows.Forms.Label();
            this.labelWhiteBalWarm = new System.Windows.Forms.Label();
            this.labelWhiteBalCool = new System.Windows.Forms.Label();
            this.labelWhiteBalance = new System.Windows.Forms.Label();
            this.trackBarSaturation = new TalvaTia.CarmelTrackBar();
            this.labelWhiteBalNeutral = new System.Windows.Forms.Label();
            this.trackBarWhiteBalance = new TalvaTia.CarmelTrackBar();
            this.panel11 = new System.Windows.Forms.Panel();
            this.panelContrastWrapper = new System.Windows.Forms.Panel();
            this.panelContrast = new TalvaTia.CarmelPanel();
            this.checkBoxAutoContrast = new TalvaTia.CarmelRenderedSpeedButton();
            this.textBoxHighlights = new TalvaTia.CarmelRenderedTextBox();
            this.textBoxShadows = new TalvaTia.CarmelRenderedTextBox();
            this.labelHighlights = new System.Windows.Forms.Label();
            this.labelShadows = new System.Windows.Forms.Label();
            this.trackBarHighlights = new TalvaTia.CarmelTrackBar();
            this.trackBarShadows = new TalvaTia.CarmelTrackBar();
            this.textBoxFillLight = new TalvaTia.CarmelRenderedTextBox();
            this.labelFillLight = new System.Windows.Forms.Label();
            this.trackBarFillLight = new TalvaTia.CarmelTrackBar();
            this.panel5 = new System.Windows.Forms.Panel();
            this.checkBoxContrast = new CarmelAnimatedSpeedButton();
            this.panelStabilizationWrapper = new System.Windows.Forms.Panel();
            this.panelStabilize = new TalvaTia.CarmelPanel();
            this.textBoxBorderCrop = new TalvaTia.CarmelRenderedTextBox();
            this.labelBorderCrop = new System.Windows.Forms.Label();
            this.trackBarBorderCrop = new TalvaTia.CarmelTrackBar();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panelAspectRatioWrapper = new System.Windows.Forms.Panel();
            this.panelAspect = new TalvaTia.CarmelPanel();
            this.comboBoxAspectRatio = new TalvaTia.CarmelComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.panel10 = new System.Windows.Forms.Panel();
            this.checkBoxAspectRatio = new CarmelAnimatedSpeedButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.carmelPanel1 = new TalvaTia.CarmelPanel();
            this.carmelRenderedSpeedButton1 = new TalvaTia.CarmelRenderedSpeedButton();
            this.carmelTextBox1 = new TalvaTia.CarmelTextBox();
            this.carmelTrackBar1 = new TalvaTia.CarmelTrackBar();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.carmelTrackBar2 = new TalvaTia.CarmelTrackBar();
            this.carmelTrackBar3 = new TalvaTia.CarmelTrackBar();
            this.label8 = new System.Windows.Forms.Label();
            this.carmelTrackBar4 = new TalvaTia.CarmelTrackBar();
            this.carmelTrackBar5 = new TalvaTia.CarmelTrackBar();
            this.panelTopSeparatorLine = new System.Windows.Forms.Panel();
            this.panelFilters = new System.Windows.Forms.Panel();
            this.timerRefresh = new System.Timers.Timer();
            this.panelScroller.SuspendLayout();
            this.panelVintageWrapper.SuspendLayout();
            this.panelVintage.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panelNoiseWrapper.SuspendLayout();
            this.panelNoise.SuspendLayout();
            this.panelNoiseHeader.SuspendLayout();
            this.panelGlowWrapper.SuspendLayout();
            this.panelGlow.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panelColorizeWrapper.SuspendLayout();
            this.panelColrize.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panelSmoothFlowWrapper.SuspendLayout();
            this.panelSmoothFlow.SuspendLayout();
            this.panelSmoothFlowHeader.SuspendLayout();
            this.panel2xSuperResWrapper.SuspendLayout();
            this.panel2xSuperRes.SuspendLayout();
            this.panel2xSuperResHeader.SuspendLayout();
            this.panelSuperResolutionWrapper.SuspendLayout();
            this.panelSuperResolution.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panelDeinterlacingWrapper.SuspendLayout();
            this.panelDeinterlacing.SuspendLayout();
            this.panelDeinterlacingHeader.SuspendLayout();
            this.panelSharpenWrapper.SuspendLayout();
            this.panelSharpen.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panelColorWrapper.SuspendLayout();
            this.panelLightColor.SuspendLayout();
            this.panel11.SuspendLayout();
            this.panelContrastWrapper.SuspendLayout();
            this.panelContrast.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panelStabilizationWrapper.SuspendLayout();
            this.panelStabilize.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panelAspectRatioWrapper.SuspendLayout();
            this.panelAspect.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panelFilters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timerRefresh)).BeginInit();
            this.SuspendLayout();
            // 
            // toolTip
            // 
            this.toolTip.AutomaticDelay = 200;
            this.toolTip.AutoPopDelay = 2000;
            this.toolTip.InitialDelay = 200;
            this.toolTip.IsBalloon = true;
            this.toolTip.ReshowDelay = 40;
            this.toolTip.ToolTipTitle = " ";
            this.toolTip.Popup += new System.Windows.Forms.PopupEventHandler(this.toolTip_Popup);
            // 
            // checkBoxSuperResolution
            // 
            this.checkBoxSuperResolution.Activated = false;
            this.checkBoxSuperResolution.AnimImageList = this.imageListAnim;
            this.checkBoxSuperResolution.AnimImageOver = ((System.Drawing.Image)(resources.GetObject("checkBoxSuperResolution.AnimImageOver")));
            this.checkBoxSuperResolution.AnimImageOverChecked = ((System.Drawing.Image)(resources.GetObject("checkBoxSuperResolution.AnimImageOverChecked")));
            this.checkBoxSuperResolution.AnimLocation = new System.Drawing.Point(0, 0);
            this.checkBoxSuperResolution.AnimSpeedFPS = 10;
            this.checkBoxSuperResolution.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.checkBoxSuperResolution.Checked = false;
            resources.ApplyResources(this.checkBoxSuperResolution, "checkBoxSuperResolution");
            this.checkBoxSuperResolution.DrawBorder = false;
            this.checkBoxSuperResolution.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkBoxSuperResolution.ForegroundControl = null;
            this.checkBoxSuperResolution.HoodOver = false;
            this.checkBoxSuperResolution.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxSuperResolution.Image")));
            this.checkBoxSuperResolution.ImageActivated = ((System.Drawing.Image)(resources.GetObject("checkBoxSuperResolution.ImageActivated")));
            this.checkBoxSuperResolution.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxSuperResolution.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("checkBoxSuperResolution.ImageDisabled")));
            this.checkBoxSuperResolution.ImageDown = ((System.Drawing.Image)(resources.GetObject("checkBoxSuperResolution.ImageDown")));
            this.checkBoxSuperResolution.ImageDownOver = ((System.Drawing.Image)(resources.GetObject("checkBoxSuperResolution.ImageDownOver")));
            this.checkBoxSuperResolution.ImageHood = ((System.Drawing.Image)(resources.GetObject("checkBoxSuperResolution.ImageHood")));
            this.checkBoxSuperResolution.ImageOver = ((System.Drawing.Image)(resources.GetObject("checkBoxSuperResolution.ImageOver")));
            this.checkBoxSuperResolution.ImageSpecial = global::DrareLio.Properties.Resources.browse_bar_premium;
            this.checkBoxSuperResolution.ImageWidthStretched = true;
            this.checkBoxSuperResolution.Mode = TalvaTia.CarmelSpeedButtonMode.OneClick;
            this.checkBoxSuperResolution.Name = "checkBoxSuperResolution";
            this.checkBoxSuperResolution.NeighborButton = null;
            this.checkBoxSuperResolution.SpecialFeature = false;
            this.checkBoxSuperResolution.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.checkBoxSuperResolution.TextLeftOffset = 35;
            this.checkBoxSuperResolution.TextTopOffset = 0;
            this.checkBoxSuperResolution.TwoLinesOfText = false;
            this.checkBoxSuperResolution.Paint += new System.Windows.Forms.PaintEventHandler(this.checkBoxSuperResolution_Paint);
            this.checkBoxSuperResolution.CheckedChanged += new System.EventHandler(this.checkBoxSuperResolution_CheckedChanged);
            // 
            // imageListAnim
            // 
            this.imageListAnim.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListAnim.ImageStream")));
            this.imageListAnim.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListAnim.Images.SetKeyName(0, "arrow_01.png");
            this.imageListAnim.Images.SetKeyName(1, "arrow_02.png");
            this.imageListAnim.Images.SetKeyName(2, "arrow_03.png");
            this.imageListAnim.Images.SetKeyName(3, "arrow_04.png");
            // 
            // checkBoxSharpen
            // 
            this.checkBoxSharpen.Activated = false;
            this.checkBoxSharpen.AnimImageList = this.imageListAnim;
            this.checkBoxSharpen.AnimImageOver = ((System.Drawing.Image)(resources.GetObject("checkBoxSharpen.AnimImageOver")));
            this.checkBoxSharpen.AnimImageOverChecked = ((System.Drawing.Image)(resources.GetObject("checkBoxSharpen.AnimImageOverChecked")));
            this.checkBoxSharpen.AnimLocation = new System.Drawing.Point(0, 0);
            this.checkBoxSharpen.AnimSpeedFPS = 10;
            this.checkBoxSharpen.Checked = false;
            resources.ApplyResources(this.checkBoxSharpen, "checkBoxSharpen");
            this.checkBoxSharpen.DrawBorder = false;
            this.checkBoxSharpen.ForegroundControl = null;
            this.checkBoxSharpen.HoodOver = false;
            this.checkBoxSharpen.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxSharpen.Image")));
            this.checkBoxSharpen.ImageActivated = ((System.Drawing.Image)(resources.GetObject("checkBoxSharpen.ImageActivated")));
            this.checkBoxSharpen.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxSharpen.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("checkBoxSharpen.ImageDisabled")));
            this.checkBoxSharpen.ImageDown = ((System.Drawing.Image)(resources.GetObject("checkBoxSharpen.ImageDown")));
            this.checkBoxSharpen.ImageDownOver = ((System.Drawing.Image)(resources.GetObject("checkBoxSharpen.ImageDownOver")));
            this.checkBoxSharpen.ImageHood = ((System.Drawing.Image)(resources.GetObject("checkBoxSharpen.ImageHood")));
            this.checkBoxSharpen.ImageOver = ((System.Drawing.Image)(resources.GetObject("checkBoxSharpen.ImageOver")));
            this.checkBoxSharpen.ImageSpecial = null;
            this.checkBoxSharpen.ImageWidthStretched = true;
            this.checkBoxSharpen.Mode = TalvaTia.CarmelSpeedButtonMode.OneClick;
            this.checkBoxSharpen.Name = "checkBoxSharpen";
            this.checkBoxSharpen.NeighborButton = null;
            this.checkBoxSharpen.SpecialFeature = false;
            this.checkBoxSharpen.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.checkBoxSharpen.TextLeftOffset = 35;
            this.checkBoxSharpen.TextTopOffset = 0;
            this.checkBoxSharpen.TwoLinesOfText = false;
            this.checkBoxSharpen.CheckedChanged += new System.EventHandler(this.checkBoxSharpen_CheckedChanged);
            // 
            // checkBoxStabilization
            // 
            this.checkBoxStabilization.Activated = false;
            this.checkBoxStabilization.AnimImageList = this.imageListAnim;
            this.checkBoxStabilization.AnimImageOver = ((System.Drawing.Image)(resources.GetObject("checkBoxStabilization.AnimImageOver")));
            this.checkBoxStabilization.AnimImageOverChecked = ((System.Drawing.Image)(resources.GetObject("checkBoxStabilization.AnimImageOverChecked")));
            this.checkBoxStabilization.AnimLocation = new System.Drawing.Point(0, 0);
            this.checkBoxStabilization.AnimSpeedFPS = 10;
            this.checkBoxStabilization.Checked = false;
            resources.ApplyResources(this.checkBoxStabilization, "checkBoxStabilization");
            this.checkBoxStabilization.DrawBorder = false;
            this.checkBoxStabilization.ForegroundControl = null;
            this.checkBoxStabilization.HoodOver = false;
            this.checkBoxStabilization.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxStabilization.Image")));
            this.checkBoxStabilization.ImageActivated = ((System.Drawing.Image)(resources.GetObject("checkBoxStabilization.ImageActivated")));
            this.checkBoxStabilization.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxStabilization.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("checkBoxStabilization.ImageDisabled")));
            this.checkBoxStabilization.ImageDown = ((System.Drawing.Image)(resources.GetObject("checkBoxStabilization.ImageDown")));
            this.checkBoxStabilization.ImageDownOver = ((System.Drawing.Image)(resources.GetObject("checkBoxStabilization.ImageDownOver")));
            this.checkBoxStabilization.ImageHood = ((System.Drawing.Image)(resources.GetObject("checkBoxStabilization.ImageHood")));
            this.checkBoxStabilization.ImageOver = ((System.Drawing.Image)(resources.GetObject("checkBoxStabilization.ImageOver")));
            this.checkBoxStabilization.ImageSpecial = null;
            this.checkBoxStabilization.ImageWidthStretched = true;
            this.checkBoxStabilization.Mode = TalvaTia.CarmelSpeedButtonMode.OneClick;
            this.checkBoxStabilization.Name = "checkBoxStabilization";
            this.checkBoxStabilization.NeighborButton = null;
            this.checkBoxStabilization.SpecialFeature = false;
            this.checkBoxStabilization.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.checkBoxStabilization.TextLeftOffset = 35;
            this.checkBoxStabilization.TextTopOffset = 0;
            this.checkBoxStabilization.TwoLinesOfText = false;
            this.checkBoxStabilization.CheckedChanged += new System.EventHandler(this.checkBoxStabilize_CheckedChanged);
            // 
            // checkBoxColor
            // 
            this.checkBoxColor.Activated = false;
            this.checkBoxColor.AnimImageList = this.imageListAnim;
            this.checkBoxColor.AnimImageOver = ((System.Drawing.Image)(resources.GetObject("checkBoxColor.AnimImageOver")));
            this.checkBoxColor.AnimImageOverChecked = ((System.Drawing.Image)(resources.GetObject("checkBoxColor.AnimImageOverChecked")));
            this.checkBoxColor.AnimLocation = new System.Drawing.Point(0, 0);
            this.checkBoxColor.AnimSpeedFPS = 10;
            this.checkBoxColor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.checkBoxColor.Checked = false;
            resources.ApplyResources(this.checkBoxColor, "checkBoxColor");
            this.checkBoxColor.DrawBorder = false;
            this.checkBoxColor.ForegroundControl = null;
            this.checkBoxColor.HoodOver = false;
            this.checkBoxColor.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxColor.Image")));
            this.checkBoxColor.ImageActivated = ((System.Drawing.Image)(resources.GetObject("checkBoxColor.ImageActivated")));
            this.checkBoxColor.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxColor.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("checkBoxColor.ImageDisabled")));
            this.checkBoxColor.ImageDown = ((System.Drawing.Image)(resources.GetObject("checkBoxColor.ImageDown")));
            this.checkBoxColor.ImageDownOver = ((System.Drawing.Image)(resources.GetObject("checkBoxColor.ImageDownOver")));
            this.checkBoxColor.ImageHood = ((System.Drawing.Image)(resources.GetObject("checkBoxColor.ImageHood")));
            this.checkBoxColor.ImageOver = ((System.Drawing.Image)(resources.GetObject("checkBoxColor.ImageOver")));
            this.checkBoxColor.ImageSpecial = null;
            this.checkBoxColor.ImageWidthStretched = true;
            this.checkBoxColor.Mode = TalvaTia.CarmelSpeedButtonMode.OneClick;
            this.checkBoxColor.Name = "checkBoxColor";
            this.checkBoxColor.NeighborButton = null;
            this.checkBoxColor.SpecialFeature = false;
            this.checkBoxColor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.checkBoxColor.TextLeftOffset = 35;
            this.checkBoxColor.TextTopOffset = 0;
            this.checkBoxColor.TwoLinesOfText = false;
            this.checkBoxColor.CheckedChanged += new System.EventHandler(this.checkBoxColor_CheckedChanged);
            // 
            // vScrollBarFixSettings
            // 
            resources.ApplyResources(this.vScrollBarFixSettings, "vScrollBarFixSettings");
            this.vScrollBarFixSettings.Image_ScrollBack = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBarFixSettings.Image_ScrollBack")));
            this.vScrollBarFixSettings.Image_ScrollBottom = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBarFixSettings.Image_ScrollBottom")));
            this.vScrollBarFixSettings.Image_ScrollBottom_Down = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBarFixSettings.Image_ScrollBottom_Down")));
            this.vScrollBarFixSettings.Image_ScrollBottom_Over = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBarFixSettings.Image_ScrollBottom_Over")));
            this.vScrollBarFixSettings.Image_ScrollerBack = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBarFixSettings.Image_ScrollerBack")));
            this.vScrollBarFixSettings.Image_ScrollerBack_Down = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBarFixSettings.Image_ScrollerBack_Down")));
            this.vScrollBarFixSettings.Image_ScrollerBack_Over = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBarFixSettings.Image_ScrollerBack_Over")));
            this.vScrollBarFixSettings.Image_ScrollerBottom = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBarFixSettings.Image_ScrollerBottom")));
            this.vScrollBarFixSettings.Image_ScrollerBottom_Down = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBarFixSettings.Image_ScrollerBottom_Down")));
            this.vScrollBarFixSettings.Image_ScrollerBottom_Over = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBarFixSettings.Image_ScrollerBottom_Over")));
            this.vScrollBarFixSettings.Image_ScrollerMid = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBarFixSettings.Image_ScrollerMid")));
            this.vScrollBarFixSettings.Image_ScrollerMid_Down = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBarFixSettings.Image_ScrollerMid_Down")));
            this.vScrollBarFixSettings.Image_ScrollerMid_Over = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBarFixSettings.Image_ScrollerMid_Over")));
            this.vScrollBarFixSettings.Image_ScrollerTop = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBarFixSettings.Image_ScrollerTop")));
            this.vScrollBarFixSettings.Image_ScrollerTop_Down = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBarFixSettings.Image_ScrollerTop_Down")));
            this.vScrollBarFixSettings.Image_ScrollerTop_Over = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBarFixSettings.Image_ScrollerTop_Over")));
            this.vScrollBarFixSettings.Image_ScrollTop = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBarFixSettings.Image_ScrollTop")));
            this.vScrollBarFixSettings.Image_ScrollTop_Down = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBarFixSettings.Image_ScrollTop_Down")));
            this.vScrollBarFixSettings.Image_ScrollTop_Over = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBarFixSettings.Image_ScrollTop_Over")));
            this.vScrollBarFixSettings.LargeChange = 578;
            this.vScrollBarFixSettings.Maximum = 973;
            this.vScrollBarFixSettings.Minimum = 0;
            this.vScrollBarFixSettings.Name = "vScrollBarFixSettings";
            this.vScrollBarFixSettings.PanelScroller = this.panelScroller;
            this.vScrollBarFixSettings.ScrollingIdle = 250;
            this.vScrollBarFixSettings.SmallChange = 5;
            this.vScrollBarFixSettings.Value = 0;
            this.vScrollBarFixSettings.VisibleChanged += new System.EventHandler(this.vScrollBarFixSettings_VisibleChanged);
            // 
            // panelScroller
            // 
            resources.ApplyResources(this.panelScroller, "panelScroller");
            this.panelScroller.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.panelScroller.BackgroundImageClient = null;
            this.panelScroller.BackgroundImageTop = null;
            this.panelScroller.BackImageStyle = TalvaTia.CarmelPanel.ImageStyle.UseBackColor;
            this.panelScroller.Controls.Add(this.panelVintageWrapper);
            this.panelScroller.Controls.Add(this.panelNoiseWrapper);
            this.panelScroller.Controls.Add(this.panelGlowWrapper);
            this.panelScroller.Controls.Add(this.panelColorizeWrapper);
            this.panelScroller.Controls.Add(this.panelSmoothFlowWrapper);
            this.panelScroller.Controls.Add(this.panel2xSuperResWrapper);
            this.panelScroller.Controls.Add(this.panelSuperResolutionWrapper);
            this.panelScroller.Controls.Add(this.panelDeinterlacingWrapper);
            this.panelScroller.Controls.Add(this.panelSharpenWrapper);
            this.panelScroller.Controls.Add(this.panelColorWrapper);
            this.panelScroller.Controls.Add(this.panelContrastWrapper);
            this.panelScroller.Controls.Add(this.panelStabilizationWrapper);
            this.panelScroller.Controls.Add(this.panelAspectRatioWrapper);
            this.panelScroller.Name = "panelScroller";
            this.panelScroller.ReceiveMouseEvents = true;
            this.panelScroller.VerticallyScrolledPosition = 0;
            this.panelScroller.VScrollBar = this.vScrollBarFixSettings;
            this.panelScroller.VScrollMode = TalvaTia.CarmelPanelVScrollMode.HardScrolling;
            // 
            // panelVintageWrapper
            // 
            resources.ApplyResources(this.panelVintageWrapper, "panelVintageWrapper");
            this.panelVintageWrapper.Controls.Add(this.panelVintage);
            this.panelVintageWrapper.Controls.Add(this.panel9);
            this.panelVintageWrapper.Name = "panelVintageWrapper";
            // 
            // panelVintage
            // 
            resources.ApplyResources(this.panelVintage, "panelVintage");
            this.panelVintage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.panelVintage.BackgroundImageClient = null;
            this.panelVintage.BackgroundImageTop = ((System.Drawing.Image)(resources.GetObject("panelVintage.BackgroundImageTop")));
            this.panelVintage.BackImageStyle = TalvaTia.CarmelPanel.ImageStyle.TileUpDown;
            this.panelVintage.Controls.Add(this.checkBoxVintage);
            this.panelVintage.Name = "panelVintage";
            this.panelVintage.ReceiveMouseEvents = true;
            // 
            // checkBoxVintage
            // 
            resources.ApplyResources(this.checkBoxVintage, "checkBoxVintage");
            this.checkBoxVintage.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxVintage.Name = "checkBoxVintage";
            this.checkBoxVintage.UseVisualStyleBackColor = false;
            this.checkBoxVintage.CheckedChanged += new System.EventHandler(this.checkBoxVintage_CheckedChanged);
            // 
            // panel9
            // 
            this.panel9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.panel9.Controls.Add(this.checkBoxVintageOpen);
            resources.ApplyResources(this.panel9, "panel9");
            this.panel9.Name = "panel9";
            // 
            // checkBoxVintageOpen
            // 
            this.checkBoxVintageOpen.Activated = false;
            this.checkBoxVintageOpen.AnimImageList = this.imageListAnim;
            this.checkBoxVintageOpen.AnimImageOver = ((System.Drawing.Image)(resources.GetObject("checkBoxVintageOpen.AnimImageOver")));
            this.checkBoxVintageOpen.AnimImageOverChecked = ((System.Drawing.Image)(resources.GetObject("checkBoxVintageOpen.AnimImageOverChecked")));
            this.checkBoxVintageOpen.AnimLocation = new System.Drawing.Point(0, 0);
            this.checkBoxVintageOpen.AnimSpeedFPS = 10;
            this.checkBoxVintageOpen.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.checkBoxVintageOpen.Checked = false;
            resources.ApplyResources(this.checkBoxVintageOpen, "checkBoxVintageOpen");
            this.checkBoxVintageOpen.DrawBorder = false;
            this.checkBoxVintageOpen.ForegroundControl = null;
            this.checkBoxVintageOpen.HoodOver = false;
            this.checkBoxVintageOpen.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxVintageOpen.Image")));
            this.checkBoxVintageOpen.ImageActivated = ((System.Drawing.Image)(resources.GetObject("checkBoxVintageOpen.ImageActivated")));
            this.checkBoxVintageOpen.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxVintageOpen.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("checkBoxVintageOpen.ImageDisabled")));
            this.checkBoxVintageOpen.ImageDown = ((System.Drawing.Image)(resources.GetObject("checkBoxVintageOpen.ImageDown")));
            this.checkBoxVintageOpen.ImageDownOver = ((System.Drawing.Image)(resources.GetObject("checkBoxVintageOpen.ImageDownOver")));
            this.checkBoxVintageOpen.ImageHood = ((System.Drawing.Image)(resources.GetObject("checkBoxVintageOpen.ImageHood")));
            this.checkBoxVintageOpen.ImageOver = ((System.Drawing.Image)(resources.GetObject("checkBoxVintageOpen.ImageOver")));
            this.checkBoxVintageOpen.ImageSpecial = global::DrareLio.Properties.Resources.browse_bar_premium;
            this.checkBoxVintageOpen.ImageWidthStretched = true;
            this.checkBoxVintageOpen.Mode = TalvaTia.CarmelSpeedButtonMode.OneClick;
            this.checkBoxVintageOpen.Name = "checkBoxVintageOpen";
            this.checkBoxVintageOpen.NeighborButton = null;
            this.checkBoxVintageOpen.SpecialFeature = false;
            this.checkBoxVintageOpen.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.checkBoxVintageOpen.TextLeftOffset = 35;
            this.checkBoxVintageOpen.TextTopOffset = 0;
            this.checkBoxVintageOpen.TwoLinesOfText = false;
            this.checkBoxVintageOpen.Paint += new System.Windows.Forms.PaintEventHandler(this.checkBoxVintageOpen_Paint);
            this.checkBoxVintageOpen.CheckedChanged += new System.EventHandler(this.checkBoxVintageOpen_CheckedChanged);
            // 
            // panelNoiseWrapper
            // 
            resources.ApplyResources(this.panelNoiseWrapper, "panelNoiseWrapper");
            this.panelNoiseWrapper.Controls.Add(this.panelNoise);
            this.panelNoiseWrapper.Controls.Add(this.panelNoiseHeader);
            this.panelNoiseWrapper.Name = "panelNoiseWrapper";
            // 
            // panelNoise
            // 
            resources.ApplyResources(this.panelNoise, "panelNoise");
            this.panelNoise.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.panelNoise.BackgroundImageClient = null;
            this.panelNoise.BackgroundImageTop = ((System.Drawing.Image)(resources.GetObject("panelNoise.BackgroundImageTop")));
            this.panelNoise.BackImageStyle = TalvaTia.CarmelPanel.ImageStyle.TileUpDown;
            this.panelNoise.Controls.Add(this.textBoxGrainSize);
            this.panelNoise.Controls.Add(this.textBoxNoiseIntensity);
            this.panelNoise.Controls.Add(this.labelGrainSize);
            this.panelNoise.Controls.Add(this.labelNoiseIntensity);
            this.panelNoise.Controls.Add(this.trackBarGrainSize);
            this.panelNoise.Controls.Add(this.trackBarNoiseIntensity);
            this.panelNoise.Name = "panelNoise";
            this.panelNoise.ReceiveMouseEvents = true;
            // 
            // textBoxGrainSize
            // 
            resources.ApplyResources(this.textBoxGrainSize, "textBoxGrainSize");
            this.textBoxGrainSize.BackColor = System.Drawing.Color.Transparent;
            this.textBoxGrainSize.CutLeftEdge = false;
            this.textBoxGrainSize.CutRightEdge = false;
            this.textBoxGrainSize.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxGrainSize.MaxLength = 32767;
            this.textBoxGrainSize.Multiline = false;
            this.textBoxGrainSize.MultilineHeight = 21;
            this.textBoxGrainSize.Name = "textBoxGrainSize";
            this.textBoxGrainSize.PasswordChar = '\0';
            this.textBoxGrainSize.ReadOnly = true;
            this.textBoxGrainSize.TabStop = false;
            this.textBoxGrainSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxGrainSize.UseSystemPasswordChar = false;
            // 
            // textBoxNoiseIntensity
            // 
            resources.ApplyResources(this.textBoxNoiseIntensity, "textBoxNoiseIntensity");
            this.textBoxNoiseIntensity.BackColor = System.Drawing.Color.Transparent;
            this.textBoxNoiseIntensity.CutLeftEdge = false;
            this.textBoxNoiseIntensity.CutRightEdge = false;
            this.textBoxNoiseIntensity.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxNoiseIntensity.MaxLength = 32767;
            this.textBoxNoiseIntensity.Multiline = false;
            this.textBoxNoiseIntensity.MultilineHeight = 21;
            this.textBoxNoiseIntensity.Name = "textBoxNoiseIntensity";
            this.textBoxNoiseIntensity.PasswordChar = '\0';
            this.textBoxNoiseIntensity.ReadOnly = true;
            this.textBoxNoiseIntensity.TabStop = false;
            this.textBoxNoiseIntensity.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxNoiseIntensity.UseSystemPasswordChar = false;
            // 
            // labelGrainSize
            // 
            resources.ApplyResources(this.labelGrainSize, "labelGrainSize");
            this.labelGrainSize.BackColor = System.Drawing.Color.Transparent;
            this.labelGrainSize.Name = "labelGrainSize";
            // 
            // labelNoiseIntensity
            // 
            resources.ApplyResources(this.labelNoiseIntensity, "labelNoiseIntensity");
            this.labelNoiseIntensity.BackColor = System.Drawing.Color.Transparent;
            this.labelNoiseIntensity.Name = "labelNoiseIntensity";
            // 
            // trackBarGrainSize
            // 
            resources.ApplyResources(this.trackBarGrainSize, "trackBarGrainSize");
            this.trackBarGrainSize.BackColor = System.Drawing.Color.Transparent;
            this.trackBarGrainSize.BarLeft = 0;
            this.trackBarGrainSize.DefaultValue = -1;
            this.trackBarGrainSize.DrawFocusedRect = false;
            this.trackBarGrainSize.ImageBack = null;
            this.trackBarGrainSize.ImageBar = ((System.Drawing.Bitmap)(resources.GetObject("trackBarGrainSize.ImageBar")));
            this.trackBarGrainSize.ImageKnobDisabled = ((System.Drawing.Bitmap)(resources.GetObject("trackBarGrainSize.ImageKnobDisabled")));
            this.trackBarGrainSize.ImageKnobDown = ((System.Drawing.Bitmap)(resources.GetObject("trackBarGrainSize.ImageKnobDown")));
            this.trackBarGrainSize.ImageKnobNorm = ((System.Drawing.Bitmap)(resources.GetObject("trackBarGrainSize.ImageKnobNorm")));
            this.trackBarGrainSize.ImageKnobOver = ((System.Drawing.Bitmap)(resources.GetObject("trackBarGrainSize.ImageKnobOver")));
            this.trackBarGrainSize.ImageTick = ((System.Drawing.Bitmap)(resources.GetObject("trackBarGrainSize.ImageTick")));
            this.trackBarGrainSize.KnobTop = 0;
            this.trackBarGrainSize.LargeChange = 10;
            this.trackBarGrainSize.LockingValue = -1;
            this.trackBarGrainSize.Maximum = 40;
            this.trackBarGrainSize.Minimum = 10;
            this.trackBarGrainSize.Name = "trackBarGrainSize";
            this.trackBarGrainSize.ProcessMouseWheel = true;
            this.trackBarGrainSize.RenderBar = false;
            this.trackBarGrainSize.ScrollingIdle = 250;
            this.trackBarGrainSize.SmallChange = 1;
            this.trackBarGrainSize.TickFrequency = 10;
            this.trackBarGrainSize.TickMarks = TalvaTia.CarmelTrackBarShowTickMarks.Bottom;
            this.trackBarGrainSize.Value = 20;
            this.trackBarGrainSize.MouseCaptureChanged += new System.EventHandler(this.trackBar_MouseCaptureChanged);
            this.trackBarGrainSize.Scroll += new System.EventHandler(this.trackBarGrainSize_Scroll);
            // 
            // trackBarNoiseIntensity
            // 
            resources.ApplyResources(this.trackBarNoiseIntensity, "trackBarNoiseIntensity");
            this.trackBarNoiseIntensity.BackColor = System.Drawing.Color.Transparent;
            this.trackBarNoiseIntensity.BarLeft = 0;
            this.trackBarNoiseIntensity.DefaultValue = -1;
            this.trackBarNoiseIntensity.DrawFocusedRect = false;
            this.trackBarNoiseIntensity.ImageBack = null;
            this.trackBarNoiseIntensity.ImageBar = ((System.Drawing.Bitmap)(resources.GetObject("trackBarNoiseIntensity.ImageBar")));
            this.trackBarNoiseIntensity.ImageKnobDisabled = ((System.Drawing.Bitmap)(resources.GetObject("trackBarNoiseIntensity.ImageKnobDisabled")));
            this.trackBarNoiseIntensity.ImageKnobDown = ((System.Drawing.Bitmap)(resources.GetObject("trackBarNoiseIntensity.ImageKnobDown")));
            this.trackBarNoiseIntensity.ImageKnobNorm = ((System.Drawing.Bitmap)(resources.GetObject("trackBarNoiseIntensity.ImageKnobNorm")));
            this.trackBarNoiseIntensity.ImageKnobOver = ((System.Drawing.Bitmap)(resources.GetObject("trackBarNoiseIntensity.ImageKnobOver")));
            this.trackBarNoiseIntensity.ImageTick = ((System.Drawing.Bitmap)(resources.GetObject("trackBarNoiseIntensity.ImageTick")));
            this.trackBarNoiseIntensity.KnobTop = 0;
            this.trackBarNoiseIntensity.LargeChange = 10;
            this.trackBarNoiseIntensity.LockingValue = -1;
            this.trackBarNoiseIntensity.Maximum = 100;
            this.trackBarNoiseIntensity.Minimum = 0;
            this.trackBarNoiseIntensity.Name = "trackBarNoiseIntensity";
            this.trackBarNoiseIntensity.ProcessMouseWheel = true;
            this.trackBarNoiseIntensity.RenderBar = false;
            this.trackBarNoiseIntensity.ScrollingIdle = 250;
            this.trackBarNoiseIntensity.SmallChange = 1;
            this.trackBarNoiseIntensity.TickFrequency = 10;
            this.trackBarNoiseIntensity.TickMarks = TalvaTia.CarmelTrackBarShowTickMarks.Bottom;
            this.trackBarNoiseIntensity.Value = 10;
            this.trackBarNoiseIntensity.MouseCaptureChanged += new System.EventHandler(this.trackBar_MouseCaptureChanged);
            this.trackBarNoiseIntensity.Scroll += new System.EventHandler(this.trackBarNoiseIntensity_Scroll);
            // 
            // panelNoiseHeader
            // 
            this.panelNoiseHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.panelNoiseHeader.Controls.Add(this.checkBoxNoise2);
            resources.ApplyResources(this.panelNoiseHeader, "panelNoiseHeader");
            this.panelNoiseHeader.Name = "panelNoiseHeader";
            // 
            // checkBoxNoise2
            // 
            this.checkBoxNoise2.Activated = false;
            this.checkBoxNoise2.AnimImageList = this.imageListAnim;
            this.checkBoxNoise2.AnimImageOver = ((System.Drawing.Image)(resources.GetObject("checkBoxNoise2.AnimImageOver")));
            this.checkBoxNoise2.AnimImageOverChecked = ((System.Drawing.Image)(resources.GetObject("checkBoxNoise2.AnimImageOverChecked")));
            this.checkBoxNoise2.AnimLocation = new System.Drawing.Point(0, 0);
            this.checkBoxNoise2.AnimSpeedFPS = 10;
            this.checkBoxNoise2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.checkBoxNoise2.Checked = false;
            resources.ApplyResources(this.checkBoxNoise2, "checkBoxNoise2");
            this.checkBoxNoise2.DrawBorder = false;
            this.checkBoxNoise2.ForegroundControl = null;
            this.checkBoxNoise2.HoodOver = false;
            this.checkBoxNoise2.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxNoise2.Image")));
            this.checkBoxNoise2.ImageActivated = ((System.Drawing.Image)(resources.GetObject("checkBoxNoise2.ImageActivated")));
            this.checkBoxNoise2.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxNoise2.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("checkBoxNoise2.ImageDisabled")));
            this.checkBoxNoise2.ImageDown = ((System.Drawing.Image)(resources.GetObject("checkBoxNoise2.ImageDown")));
            this.checkBoxNoise2.ImageDownOver = ((System.Drawing.Image)(resources.GetObject("checkBoxNoise2.ImageDownOver")));
            this.checkBoxNoise2.ImageHood = ((System.Drawing.Image)(resources.GetObject("checkBoxNoise2.ImageHood")));
            this.checkBoxNoise2.ImageOver = ((System.Drawing.Image)(resources.GetObject("checkBoxNoise2.ImageOver")));
            this.checkBoxNoise2.ImageSpecial = null;
            this.checkBoxNoise2.ImageWidthStretched = true;
            this.checkBoxNoise2.Mode = TalvaTia.CarmelSpeedButtonMode.OneClick;
            this.checkBoxNoise2.Name = "checkBoxNoise2";
            this.checkBoxNoise2.NeighborButton = null;
            this.checkBoxNoise2.SpecialFeature = false;
            this.checkBoxNoise2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.checkBoxNoise2.TextLeftOffset = 35;
            this.checkBoxNoise2.TextTopOffset = 0;
            this.checkBoxNoise2.TwoLinesOfText = false;
            this.checkBoxNoise2.CheckedChanged += new System.EventHandler(this.checkBoxNoise2_CheckedChanged);
            // 
            // panelGlowWrapper
            // 
            resources.ApplyResources(this.panelGlowWrapper, "panelGlowWrapper");
            this.panelGlowWrapper.Controls.Add(this.panelGlow);
            this.panelGlowWrapper.Controls.Add(this.panel4);
            this.panelGlowWrapper.Name = "panelGlowWrapper";
            // 
            // panelGlow
            // 
            resources.ApplyResources(this.panelGlow, "panelGlow");
            this.panelGlow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.panelGlow.BackgroundImageClient = null;
            this.panelGlow.BackgroundImageTop = ((System.Drawing.Image)(resources.GetObject("panelGlow.BackgroundImageTop")));
            this.panelGlow.BackImageStyle = TalvaTia.CarmelPanel.ImageStyle.TileUpDown;
            this.panelGlow.Controls.Add(this.textBoxGlowThresh);
            this.panelGlow.Controls.Add(this.textBoxGlowSigma);
            this.panelGlow.Controls.Add(this.textBoxGlowIntensity);
            this.panelGlow.Controls.Add(this.labelGlowThresh);
            this.panelGlow.Controls.Add(this.labelGlowSigma);
            this.panelGlow.Controls.Add(this.labelGlowIntensity);
            this.panelGlow.Controls.Add(this.trackBarGlowThresh);
            this.panelGlow.Controls.Add(this.trackBarGlowSigma);
            this.panelGlow.Controls.Add(this.trackBarGlowIntensity);
            this.panelGlow.Name = "panelGlow";
            this.panelGlow.ReceiveMouseEvents = true;
            // 
            // textBoxGlowThresh
            // 
            resources.ApplyResources(this.textBoxGlowThresh, "textBoxGlowThresh");
            this.textBoxGlowThresh.BackColor = System.Drawing.Color.Transparent;
            this.textBoxGlowThresh.CutLeftEdge = false;
            this.textBoxGlowThresh.CutRightEdge = false;
            this.textBoxGlowThresh.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxGlowThresh.MaxLength = 32767;
            this.textBoxGlowThresh.Multiline = false;
            this.textBoxGlowThresh.MultilineHeight = 21;
            this.textBoxGlowThresh.Name = "textBoxGlowThresh";
            this.textBoxGlowThresh.PasswordChar = '\0';
            this.textBoxGlowThresh.ReadOnly = true;
            this.textBoxGlowThresh.TabStop = false;
            this.textBoxGlowThresh.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxGlowThresh.UseSystemPasswordChar = false;
            // 
            // textBoxGlowSigma
            // 
            resources.ApplyResources(this.textBoxGlowSigma, "textBoxGlowSigma");
            this.textBoxGlowSigma.BackColor = System.Drawing.Color.White;
            this.textBoxGlowSigma.CutLeftEdge = false;
            this.textBoxGlowSigma.CutRightEdge = false;
            this.textBoxGlowSigma.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxGlowSigma.MaxLength = 32767;
            this.textBoxGlowSigma.Multiline = false;
            this.textBoxGlowSigma.MultilineHeight = 21;
            this.textBoxGlowSigma.Name = "textBoxGlowSigma";
            this.textBoxGlowSigma.PasswordChar = '\0';
            this.textBoxGlowSigma.ReadOnly = true;
            this.textBoxGlowSigma.TabStop = false;
            this.textBoxGlowSigma.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxGlowSigma.UseSystemPasswordChar = false;
            // 
            // textBoxGlowIntensity
            // 
            resources.ApplyResources(this.textBoxGlowIntensity, "textBoxGlowIntensity");
            this.textBoxGlowIntensity.BackColor = System.Drawing.Color.Transparent;
            this.textBoxGlowIntensity.CutLeftEdge = false;
            this.textBoxGlowIntensity.CutRightEdge = false;
            this.textBoxGlowIntensity.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxGlowIntensity.MaxLength = 32767;
            this.textBoxGlowIntensity.Multiline = false;
            this.textBoxGlowIntensity.MultilineHeight = 21;
            this.textBoxGlowIntensity.Name = "textBoxGlowIntensity";
            this.textBoxGlowIntensity.PasswordChar = '\0';
            this.textBoxGlowIntensity.ReadOnly = true;
            this.textBoxGlowIntensity.TabStop = false;
            this.textBoxGlowIntensity.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxGlowIntensity.UseSystemPasswordChar = false;
            // 
            // labelGlowThresh
            // 
            resources.ApplyResources(this.labelGlowThresh, "labelGlowThresh");
            this.labelGlowThresh.BackColor = System.Drawing.Color.Transparent;
            this.labelGlowThresh.Name = "labelGlowThresh";
            // 
            // labelGlowSigma
            // 
            resources.ApplyResources(this.labelGlowSigma, "labelGlowSigma");
            this.labelGlowSigma.BackColor = System.Drawing.Color.Transparent;
            this.labelGlowSigma.Name = "labelGlowSigma";
            // 
            // labelGlowIntensity
            // 
            resources.ApplyResources(this.labelGlowIntensity, "labelGlowIntensity");
            this.labelGlowIntensity.BackColor = System.Drawing.Color.Transparent;
            this.labelGlowIntensity.Name = "labelGlowIntensity";
            // 
            // trackBarGlowThresh
            // 
            resources.ApplyResources(this.trackBarGlowThresh, "trackBarGlowThresh");
            this.trackBarGlowThresh.BackColor = System.Drawing.Color.Transparent;
            this.trackBarGlowThresh.BarLeft = 0;
            this.trackBarGlowThresh.DefaultValue = -1;
            this.trackBarGlowThresh.DrawFocusedRect = false;
            this.trackBarGlowThresh.ImageBack = null;
            this.trackBarGlowThresh.ImageBar = ((System.Drawing.Bitmap)(resources.GetObject("trackBarGlowThresh.ImageBar")));
            this.trackBarGlowThresh.ImageKnobDisabled = ((System.Drawing.Bitmap)(resources.GetObject("trackBarGlowThresh.ImageKnobDisabled")));
            this.trackBarGlowThresh.ImageKnobDown = ((System.Drawing.Bitmap)(resources.GetObject("trackBarGlowThresh.ImageKnobDown")));
            this.trackBarGlowThresh.ImageKnobNorm = ((System.Drawing.Bitmap)(resources.GetObject("trackBarGlowThresh.ImageKnobNorm")));
            this.trackBarGlowThresh.ImageKnobOver = ((System.Drawing.Bitmap)(resources.GetObject("trackBarGlowThresh.ImageKnobOver")));
            this.trackBarGlowThresh.ImageTick = ((System.Drawing.Bitmap)(resources.GetObject("trackBarGlowThresh.ImageTick")));
            this.trackBarGlowThresh.KnobTop = 0;
            this.trackBarGlowThresh.LargeChange = 10;
            this.trackBarGlowThresh.LockingValue = 20;
            this.trackBarGlowThresh.Maximum = 100;
            this.trackBarGlowThresh.Minimum = 0;
            this.trackBarGlowThresh.Name = "trackBarGlowThresh";
            this.trackBarGlowThresh.ProcessMouseWheel = true;
            this.trackBarGlowThresh.RenderBar = false;
            this.trackBarGlowThresh.ScrollingIdle = 250;
            this.trackBarGlowThresh.SmallChange = 1;
            this.trackBarGlowThresh.TickFrequency = 10;
            this.trackBarGlowThresh.TickMarks = TalvaTia.CarmelTrackBarShowTickMarks.TopLeft;
            this.trackBarGlowThresh.Value = 10;
            this.trackBarGlowThresh.MouseCaptureChanged += new System.EventHandler(this.trackBar_MouseCaptureChanged);
            this.trackBarGlowThresh.Scroll += new System.EventHandler(this.trackBarGlowThresh_Scroll);
            // 
            // trackBarGlowSigma
            // 
            resources.ApplyResources(this.trackBarGlowSigma, "trackBarGlowSigma");
            this.trackBarGlowSigma.BackColor = System.Drawing.Color.Transparent;
            this.trackBarGlowSigma.BarLeft = 0;
            this.trackBarGlowSigma.DefaultValue = -1;
            this.trackBarGlowSigma.DrawFocusedRect = false;
            this.trackBarGlowSigma.ImageBack = null;
            this.trackBarGlowSigma.ImageBar = ((System.Drawing.Bitmap)(resources.GetObject("trackBarGlowSigma.ImageBar")));
            this.trackBarGlowSigma.ImageKnobDisabled = ((System.Drawing.Bitmap)(resources.GetObject("trackBarGlowSigma.ImageKnobDisabled")));
            this.trackBarGlowSigma.ImageKnobDown = ((System.Drawing.Bitmap)(resources.GetObject("trackBarGlowSigma.ImageKnobDown")));
            this.trackBarGlowSigma.ImageKnobNorm = ((System.Drawing.Bitmap)(resources.GetObject("trackBarGlowSigma.ImageKnobNorm")));
            this.trackBarGlowSigma.ImageKnobOver = ((System.Drawing.Bitmap)(resources.GetObject("trackBarGlowSigma.ImageKnobOver")));
            this.trackBarGlowSigma.ImageTick = ((System.Drawing.Bitmap)(resources.GetObject("trackBarGlowSigma.ImageTick")));
            this.trackBarGlowSigma.KnobTop = 0;
            this.trackBarGlowSigma.LargeChange = 10;
            this.trackBarGlowSigma.LockingValue = -1;
            this.trackBarGlowSigma.Maximum = 100;
            this.trackBarGlowSigma.Minimum = 0;
            this.trackBarGlowSigma.Name = "trackBarGlowSigma";
            this.trackBarGlowSigma.ProcessMouseWheel = true;
            this.trackBarGlowSigma.RenderBar = false;
            this.trackBarGlowSigma.ScrollingIdle = 250;
            this.trackBarGlowSigma.SmallChange = 1;
            this.trackBarGlowSigma.TickFrequency = 10;
            this.trackBarGlowSigma.TickMarks = TalvaTia.CarmelTrackBarShowTickMarks.Bottom;
            this.trackBarGlowSigma.Value = 10;
            this.trackBarGlowSigma.MouseCaptureChanged += new System.EventHandler(this.trackBar_MouseCaptureChanged);
            this.trackBarGlowSigma.Scroll += new System.EventHandler(this.trackBarGlowSigma_Scroll);
            // 
            // trackBarGlowIntensity
            // 
            resources.ApplyResources(this.trackBarGlowIntensity, "trackBarGlowIntensity");
            this.trackBarGlowIntensity.BackColor = System.Drawing.Color.Transparent;
            this.trackBarGlowIntensity.BarLeft = 0;
            this.trackBarGlowIntensity.DefaultValue = -1;
            this.trackBarGlowIntensity.DrawFocusedRect = false;
            this.trackBarGlowIntensity.ImageBack = null;
            this.trackBarGlowIntensity.ImageBar = ((System.Drawing.Bitmap)(resources.GetObject("trackBarGlowIntensity.ImageBar")));
            this.trackBarGlowIntensity.ImageKnobDisabled = ((System.Drawing.Bitmap)(resources.GetObject("trackBarGlowIntensity.ImageKnobDisabled")));
            this.trackBarGlowIntensity.ImageKnobDown = ((System.Drawing.Bitmap)(resources.GetObject("trackBarGlowIntensity.ImageKnobDown")));
            this.trackBarGlowIntensity.ImageKnobNorm = ((System.Drawing.Bitmap)(resources.GetObject("trackBarGlowIntensity.ImageKnobNorm")));
            this.trackBarGlowIntensity.ImageKnobOver = ((System.Drawing.Bitmap)(resources.GetObject("trackBarGlowIntensity.ImageKnobOver")));
            this.trackBarGlowIntensity.ImageTick = ((System.Drawing.Bitmap)(resources.GetObject("trackBarGlowIntensity.ImageTick")));
            this.trackBarGlowIntensity.KnobTop = 0;
            this.trackBarGlowIntensity.LargeChange = 10;
            this.trackBarGlowIntensity.LockingValue = -1;
            this.trackBarGlowIntensity.Maximum = 100;
            this.trackBarGlowIntensity.Minimum = 0;
            this.trackBarGlowIntensity.Name = "trackBarGlowIntensity";
            this.trackBarGlowIntensity.ProcessMouseWheel = true;
            this.trackBarGlowIntensity.RenderBar = false;
            this.trackBarGlowIntensity.ScrollingIdle = 250;
            this.trackBarGlowIntensity.SmallChange = 1;
            this.trackBarGlowIntensity.TickFrequency = 10;
            this.trackBarGlowIntensity.TickMarks = TalvaTia.CarmelTrackBarShowTickMarks.Bottom;
            this.trackBarGlowIntensity.Value = 10;
            this.trackBarGlowIntensity.MouseCaptureChanged += new System.EventHandler(this.trackBar_MouseCaptureChanged);
            this.trackBarGlowIntensity.Scroll += new System.EventHandler(this.trackBarGlowIntensity_Scroll);
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.panel4.Controls.Add(this.checkBoxGlow);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // checkBoxGlow
            // 
            this.checkBoxGlow.Activated = false;
            this.checkBoxGlow.AnimImageList = this.imageListAnim;
            this.checkBoxGlow.AnimImageOver = ((System.Drawing.Image)(resources.GetObject("checkBoxGlow.AnimImageOver")));
            this.checkBoxGlow.AnimImageOverChecked = ((System.Drawing.Image)(resources.GetObject("checkBoxGlow.AnimImageOverChecked")));
            this.checkBoxGlow.AnimLocation = new System.Drawing.Point(0, 0);
            this.checkBoxGlow.AnimSpeedFPS = 10;
            this.checkBoxGlow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.checkBoxGlow.Checked = false;
            resources.ApplyResources(this.checkBoxGlow, "checkBoxGlow");
            this.checkBoxGlow.DrawBorder = false;
            this.checkBoxGlow.ForegroundControl = null;
            this.checkBoxGlow.HoodOver = false;
            this.checkBoxGlow.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxGlow.Image")));
            this.checkBoxGlow.ImageActivated = ((System.Drawing.Image)(resources.GetObject("checkBoxGlow.ImageActivated")));
            this.checkBoxGlow.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxGlow.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("checkBoxGlow.ImageDisabled")));
            this.checkBoxGlow.ImageDown = ((System.Drawing.Image)(resources.GetObject("checkBoxGlow.ImageDown")));
            this.checkBoxGlow.ImageDownOver = ((System.Drawing.Image)(resources.GetObject("checkBoxGlow.ImageDownOver")));
            this.checkBoxGlow.ImageHood = ((System.Drawing.Image)(resources.GetObject("checkBoxGlow.ImageHood")));
            this.checkBoxGlow.ImageOver = ((System.Drawing.Image)(resources.GetObject("checkBoxGlow.ImageOver")));
            this.checkBoxGlow.ImageSpecial = null;
            this.checkBoxGlow.ImageWidthStretched = true;
            this.checkBoxGlow.Mode = TalvaTia.CarmelSpeedButtonMode.OneClick;
            this.checkBoxGlow.Name = "checkBoxGlow";
            this.checkBoxGlow.NeighborButton = null;
            this.checkBoxGlow.SpecialFeature = false;
            this.checkBoxGlow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.checkBoxGlow.TextLeftOffset = 35;
            this.checkBoxGlow.TextTopOffset = 0;
            this.checkBoxGlow.TwoLinesOfText = false;
            this.checkBoxGlow.CheckedChanged += new System.EventHandler(this.checkBoxGlow_CheckedChanged);
            // 
            // panelColorizeWrapper
            // 
            resources.ApplyResources(this.panelColorizeWrapper, "panelColorizeWrapper");
            this.panelColorizeWrapper.Controls.Add(this.panelColrize);
            this.panelColorizeWrapper.Controls.Add(this.panel3);
            this.panelColorizeWrapper.Name = "panelColorizeWrapper";
            // 
            // panelColrize
            // 
            resources.ApplyResources(this.panelColrize, "panelColrize");
            this.panelColrize.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.panelColrize.BackgroundImageClient = null;
            this.panelColrize.BackgroundImageTop = ((System.Drawing.Image)(resources.GetObject("panelColrize.BackgroundImageTop")));
            this.panelColrize.BackImageStyle = TalvaTia.CarmelPanel.ImageStyle.TileUpDown;
            this.panelColrize.Controls.Add(this.colorChooser);
            this.panelColrize.Controls.Add(this.labelTintColor);
            this.panelColrize.Controls.Add(this.labelColorPreservation);
            this.panelColrize.Controls.Add(this.textBoxColorPreservation);
            this.panelColrize.Controls.Add(this.trackBarColorPreservation);
            this.panelColrize.Name = "panelColrize";
            this.panelColrize.ReceiveMouseEvents = true;
            // 
            // colorChooser
            // 
            resources.ApplyResources(this.colorChooser, "colorChooser");
            this.colorChooser.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.colorChooser.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorChooser.Name = "colorChooser";
            this.colorChooser.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.colorChooser.ColorChanged += new System.EventHandler(this.colorChooser_ColorChanged);
            // 
            // labelTintColor
            // 
            resources.ApplyResources(this.labelTintColor, "labelTintColor");
            this.labelTintColor.BackColor = System.Drawing.Color.Transparent;
            this.labelTintColor.Name = "labelTintColor";
            // 
            // labelColorPreservation
            // 
            resources.ApplyResources(this.labelColorPreservation, "labelColorPreservation");
            this.labelColorPreservation.BackColor = System.Drawing.Color.Transparent;
            this.labelColorPreservation.Name = "labelColorPreservation";
            // 
            // textBoxColorPreservation
            // 
            resources.ApplyResources(this.textBoxColorPreservation, "textBoxColorPreservation");
            this.textBoxColorPreservation.BackColor = System.Drawing.Color.Transparent;
            this.textBoxColorPreservation.CutLeftEdge = false;
            this.textBoxColorPreservation.CutRightEdge = false;
            this.textBoxColorPreservation.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxColorPreservation.MaxLength = 32767;
            this.textBoxColorPreservation.Multiline = false;
            this.textBoxColorPreservation.MultilineHeight = 21;
            this.textBoxColorPreservation.Name = "textBoxColorPreservation";
            this.textBoxColorPreservation.PasswordChar = '\0';
            this.textBoxColorPreservation.ReadOnly = true;
            this.textBoxColorPreservation.TabStop = false;
            this.textBoxColorPreservation.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxColorPreservation.UseSystemPasswordChar = false;
            // 
            // trackBarColorPreservation
            // 
            resources.ApplyResources(this.trackBarColorPreservation, "trackBarColorPreservation");
            this.trackBarColorPreservation.BackColor = System.Drawing.Color.Transparent;
            this.trackBarColorPreservation.BarLeft = 0;
            this.trackBarColorPreservation.DefaultValue = -1;
            this.trackBarColorPreservation.DrawFocusedRect = false;
            this.trackBarColorPreservation.ImageBack = null;
            this.trackBarColorPreservation.ImageBar = ((System.Drawing.Bitmap)(resources.GetObject("trackBarColorPreservation.ImageBar")));
            this.trackBarColorPreservation.ImageKnobDisabled = ((System.Drawing.Bitmap)(resources.GetObject("trackBarColorPreservation.ImageKnobDisabled")));
            this.trackBarColorPreservation.ImageKnobDown = ((System.Drawing.Bitmap)(resources.GetObject("trackBarColorPreservation.ImageKnobDown")));
            this.trackBarColorPreservation.ImageKnobNorm = ((System.Drawing.Bitmap)(resources.GetObject("trackBarColorPreservation.ImageKnobNorm")));
            this.trackBarColorPreservation.ImageKnobOver = ((System.Drawing.Bitmap)(resources.GetObject("trackBarColorPreservation.ImageKnobOver")));
            this.trackBarColorPreservation.ImageTick = ((System.Drawing.Bitmap)(resources.GetObject("trackBarColorPreservation.ImageTick")));
            this.trackBarColorPreservation.KnobTop = 0;
            this.trackBarColorPreservation.LargeChange = 1;
            this.trackBarColorPreservation.LockingValue = 50;
            this.trackBarColorPreservation.Maximum = 100;
            this.trackBarColorPreservation.Minimum = 0;
            this.trackBarColorPreservation.Name = "trackBarColorPreservation";
            this.trackBarColorPreservation.ProcessMouseWheel = true;
            this.trackBarColorPreservation.RenderBar = true;
            this.trackBarColorPreservation.ScrollingIdle = 250;
            this.trackBarColorPreservation.SmallChange = 1;
            this.trackBarColorPreservation.TickFrequency = 10;
            this.trackBarColorPreservation.TickMarks = TalvaTia.CarmelTrackBarShowTickMarks.TopLeft;
            this.trackBarColorPreservation.Value = 50;
            this.trackBarColorPreservation.MouseCaptureChanged += new System.EventHandler(this.trackBar_MouseCaptureChanged);
            this.trackBarColorPreservation.MouseLeave += new System.EventHandler(this.trackBar_MouseLeave);
            this.trackBarColorPreservation.Scroll += new System.EventHandler(this.trackBarColorPreservation_Scroll);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.panel3.Controls.Add(this.checkBoxColorize);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // checkBoxColorize
            // 
            this.checkBoxColorize.Activated = false;
            this.checkBoxColorize.AnimImageList = this.imageListAnim;
            this.checkBoxColorize.AnimImageOver = ((System.Drawing.Image)(resources.GetObject("checkBoxColorize.AnimImageOver")));
            this.checkBoxColorize.AnimImageOverChecked = ((System.Drawing.Image)(resources.GetObject("checkBoxColorize.AnimImageOverChecked")));
            this.checkBoxColorize.AnimLocation = new System.Drawing.Point(0, 0);
            this.checkBoxColorize.AnimSpeedFPS = 10;
            this.checkBoxColorize.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.checkBoxColorize.Checked = false;
            resources.ApplyResources(this.checkBoxColorize, "checkBoxColorize");
            this.checkBoxColorize.DrawBorder = false;
            this.checkBoxColorize.ForegroundControl = null;
            this.checkBoxColorize.HoodOver = false;
            this.checkBoxColorize.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxColorize.Image")));
            this.checkBoxColorize.ImageActivated = ((System.Drawing.Image)(resources.GetObject("checkBoxColorize.ImageActivated")));
            this.checkBoxColorize.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxColorize.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("checkBoxColorize.ImageDisabled")));
            this.checkBoxColorize.ImageDown = ((System.Drawing.Image)(resources.GetObject("checkBoxColorize.ImageDown")));
            this.checkBoxColorize.ImageDownOver = ((System.Drawing.Image)(resources.GetObject("checkBoxColorize.ImageDownOver")));
            this.checkBoxColorize.ImageHood = ((System.Drawing.Image)(resources.GetObject("checkBoxColorize.ImageHood")));
            this.checkBoxColorize.ImageOver = ((System.Drawing.Image)(resources.GetObject("checkBoxColorize.ImageOver")));
            this.checkBoxColorize.ImageSpecial = null;
            this.checkBoxColorize.ImageWidthStretched = true;
            this.checkBoxColorize.Mode = TalvaTia.CarmelSpeedButtonMode.OneClick;
            this.checkBoxColorize.Name = "checkBoxColorize";
            this.checkBoxColorize.NeighborButton = null;
            this.checkBoxColorize.SpecialFeature = false;
            this.checkBoxColorize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.checkBoxColorize.TextLeftOffset = 35;
            this.checkBoxColorize.TextTopOffset = 0;
            this.checkBoxColorize.TwoLinesOfText = false;
            this.checkBoxColorize.CheckedChanged += new System.EventHandler(this.checkBoxColorize_CheckedChanged);
            // 
            // panelSmoothFlowWrapper
            // 
            resources.ApplyResources(this.panelSmoothFlowWrapper, "panelSmoothFlowWrapper");
            this.panelSmoothFlowWrapper.Controls.Add(this.panelSmoothFlow);
            this.panelSmoothFlowWrapper.Controls.Add(this.panelSmoothFlowHeader);
            this.panelSmoothFlowWrapper.Name = "panelSmoothFlowWrapper";
            // 
            // panelSmoothFlow
            // 
            resources.ApplyResources(this.panelSmoothFlow, "panelSmoothFlow");
            this.panelSmoothFlow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.panelSmoothFlow.BackgroundImageClient = null;
            this.panelSmoothFlow.BackgroundImageTop = ((System.Drawing.Image)(resources.GetObject("panelSmoothFlow.BackgroundImageTop")));
            this.panelSmoothFlow.BackImageStyle = TalvaTia.CarmelPanel.ImageStyle.TileUpDown;
            this.panelSmoothFlow.Controls.Add(this.textBoxSmoothFlowFactor);
            this.panelSmoothFlow.Controls.Add(this.label1);
            this.panelSmoothFlow.Controls.Add(this.trackBarSmoothFlowFactor);
            this.panelSmoothFlow.Controls.Add(this.checkBoxSmoothFlowOn);
            this.panelSmoothFlow.Name = "panelSmoothFlow";
            this.panelSmoothFlow.ReceiveMouseEvents = true;
            // 
            // textBoxSmoothFlowFactor
            // 
            resources.ApplyResources(this.textBoxSmoothFlowFactor, "textBoxSmoothFlowFactor");
            this.textBoxSmoothFlowFactor.BackColor = System.Drawing.Color.Transparent;
            this.textBoxSmoothFlowFactor.CutLeftEdge = false;
            this.textBoxSmoothFlowFactor.CutRightEdge = false;
            this.textBoxSmoothFlowFactor.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxSmoothFlowFactor.MaxLength = 32767;
            this.textBoxSmoothFlowFactor.Multiline = false;
            this.textBoxSmoothFlowFactor.MultilineHeight = 21;
            this.textBoxSmoothFlowFactor.Name = "textBoxSmoothFlowFactor";
            this.textBoxSmoothFlowFactor.PasswordChar = '\0';
            this.textBoxSmoothFlowFactor.ReadOnly = true;
            this.textBoxSmoothFlowFactor.TabStop = false;
            this.textBoxSmoothFlowFactor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxSmoothFlowFactor.UseSystemPasswordChar = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // trackBarSmoothFlowFactor
            // 
            resources.ApplyResources(this.trackBarSmoothFlowFactor, "trackBarSmoothFlowFactor");
            this.trackBarSmoothFlowFactor.BackColor = System.Drawing.Color.Transparent;
            this.trackBarSmoothFlowFactor.BarLeft = 0;
            this.trackBarSmoothFlowFactor.DefaultValue = -1;
            this.trackBarSmoothFlowFactor.DrawFocusedRect = false;
            this.trackBarSmoothFlowFactor.ImageBack = null;
            this.trackBarSmoothFlowFactor.ImageBar = ((System.Drawing.Bitmap)(resources.GetObject("trackBarSmoothFlowFactor.ImageBar")));
            this.trackBarSmoothFlowFactor.ImageKnobDisabled = ((System.Drawing.Bitmap)(resources.GetObject("trackBarSmoothFlowFactor.ImageKnobDisabled")));
            this.trackBarSmoothFlowFactor.ImageKnobDown = ((System.Drawing.Bitmap)(resources.GetObject("trackBarSmoothFlowFactor.ImageKnobDown")));
            this.trackBarSmoothFlowFactor.ImageKnobNorm = ((System.Drawing.Bitmap)(resources.GetObject("trackBarSmoothFlowFactor.ImageKnobNorm")));
            this.trackBarSmoothFlowFactor.ImageKnobOver = ((System.Drawing.Bitmap)(resources.GetObject("trackBarSmoothFlowFactor.ImageKnobOver")));
            this.trackBarSmoothFlowFactor.ImageTick = ((System.Drawing.Bitmap)(resources.GetObject("trackBarSmoothFlowFactor.ImageTick")));
            this.trackBarSmoothFlowFactor.KnobTop = 0;
            this.trackBarSmoothFlowFactor.LargeChange = 10;
            this.trackBarSmoothFlowFactor.LockingValue = -1;
            this.trackBarSmoothFlowFactor.Maximum = 6;
            this.trackBarSmoothFlowFactor.Minimum = 0;
            this.trackBarSmoothFlowFactor.Name = "trackBarSmoothFlowFactor";
            this.trackBarSmoothFlowFactor.ProcessMouseWheel = true;
            this.trackBarSmoothFlowFactor.RenderBar = false;
            this.trackBarSmoothFlowFactor.ScrollingIdle = 250;
            this.trackBarSmoothFlowFactor.SmallChange = 1;
            this.trackBarSmoothFlowFactor.TickFrequency = 10;
            this.trackBarSmoothFlowFactor.TickMarks = TalvaTia.CarmelTrackBarShowTickMarks.Bottom;
            this.trackBarSmoothFlowFactor.Value = 6;
            this.trackBarSmoothFlowFactor.MouseCaptureChanged += new System.EventHandler(this.trackBar_MouseCaptureChanged);
            this.trackBarSmoothFlowFactor.Scroll += new System.EventHandler(this.trackBarSmoothFlowFactor_Scroll);
            // 
            // checkBoxSmoothFlowOn
            // 
            resources.ApplyResources(this.checkBoxSmoothFlowOn, "checkBoxSmoothFlowOn");
            this.checkBoxSmoothFlowOn.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxSmoothFlowOn.Name = "checkBoxSmoothFlowOn";
            this.checkBoxSmoothFlowOn.UseVisualStyleBackColor = false;
            this.checkBoxSmoothFlowOn.CheckedChanged += new System.EventHandler(this.checkBoxSmoothFlowOn_CheckedChanged);
            // 
            // panelSmoothFlowHeader
            // 
            this.panelSmoothFlowHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.panelSmoothFlowHeader.Controls.Add(this.checkBoxSmoothFlow);
            resources.ApplyResources(this.panelSmoothFlowHeader, "panelSmoothFlowHeader");
            this.panelSmoothFlowHeader.Name = "panelSmoothFlowHeader";
            // 
            // checkBoxSmoothFlow
            // 
            this.checkBoxSmoothFlow.Activated = false;
            this.checkBoxSmoothFlow.AnimImageList = this.imageListAnim;
            this.checkBoxSmoothFlow.AnimImageOver = ((System.Drawing.Image)(resources.GetObject("checkBoxSmoothFlow.AnimImageOver")));
            this.checkBoxSmoothFlow.AnimImageOverChecked = ((System.Drawing.Image)(resources.GetObject("checkBoxSmoothFlow.AnimImageOverChecked")));
            this.checkBoxSmoothFlow.AnimLocation = new System.Drawing.Point(0, 0);
            this.checkBoxSmoothFlow.AnimSpeedFPS = 10;
            this.checkBoxSmoothFlow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.checkBoxSmoothFlow.Checked = false;
            resources.ApplyResources(this.checkBoxSmoothFlow, "checkBoxSmoothFlow");
            this.checkBoxSmoothFlow.DrawBorder = false;
            this.checkBoxSmoothFlow.ForegroundControl = null;
            this.checkBoxSmoothFlow.HoodOver = false;
            this.checkBoxSmoothFlow.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxSmoothFlow.Image")));
            this.checkBoxSmoothFlow.ImageActivated = ((System.Drawing.Image)(resources.GetObject("checkBoxSmoothFlow.ImageActivated")));
            this.checkBoxSmoothFlow.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxSmoothFlow.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("checkBoxSmoothFlow.ImageDisabled")));
            this.checkBoxSmoothFlow.ImageDown = ((System.Drawing.Image)(resources.GetObject("checkBoxSmoothFlow.ImageDown")));
            this.checkBoxSmoothFlow.ImageDownOver = ((System.Drawing.Image)(resources.GetObject("checkBoxSmoothFlow.ImageDownOver")));
            this.checkBoxSmoothFlow.ImageHood = ((System.Drawing.Image)(resources.GetObject("checkBoxSmoothFlow.ImageHood")));
            this.checkBoxSmoothFlow.ImageOver = ((System.Drawing.Image)(resources.GetObject("checkBoxSmoothFlow.ImageOver")));
            this.checkBoxSmoothFlow.ImageSpecial = null;
            this.checkBoxSmoothFlow.ImageWidthStretched = true;
            this.checkBoxSmoothFlow.Mode = TalvaTia.CarmelSpeedButtonMode.OneClick;
            this.checkBoxSmoothFlow.Name = "checkBoxSmoothFlow";
            this.checkBoxSmoothFlow.NeighborButton = null;
            this.checkBoxSmoothFlow.SpecialFeature = false;
            this.checkBoxSmoothFlow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.checkBoxSmoothFlow.TextLeftOffset = 35;
            this.checkBoxSmoothFlow.TextTopOffset = 0;
            this.checkBoxSmoothFlow.TwoLinesOfText = false;
            this.checkBoxSmoothFlow.CheckedChanged += new System.EventHandler(this.checkBoxSmoothFlow_CheckedChanged);
            // 
            // panel2xSuperResWrapper
            // 
            resources.ApplyResources(this.panel2xSuperResWrapper, "panel2xSuperResWrapper");
            this.panel2xSuperResWrapper.Controls.Add(this.panel2xSuperRes);
            this.panel2xSuperResWrapper.Controls.Add(this.panel2xSuperResHeader);
            this.panel2xSuperResWrapper.Name = "panel2xSuperResWrapper";
            // 
            // panel2xSuperRes
            // 
            resources.ApplyResources(this.panel2xSuperRes, "panel2xSuperRes");
            this.panel2xSuperRes.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.panel2xSuperRes.BackgroundImageClient = null;
            this.panel2xSuperRes.BackgroundImageTop = ((System.Drawing.Image)(resources.GetObject("panel2xSuperRes.BackgroundImageTop")));
            this.panel2xSuperRes.BackImageStyle = TalvaTia.CarmelPanel.ImageStyle.TileUpDown;
            this.panel2xSuperRes.Controls.Add(this.checkBox2xSuperResOn);
            this.panel2xSuperRes.Name = "panel2xSuperRes";
            this.panel2xSuperRes.ReceiveMouseEvents = true;
            // 
            // checkBox2xSuperResOn
            // 
            resources.ApplyResources(this.checkBox2xSuperResOn, "checkBox2xSuperResOn");
            this.checkBox2xSuperResOn.BackColor = System.Drawing.Color.Transparent;
            this.checkBox2xSuperResOn.Name = "checkBox2xSuperResOn";
            this.checkBox2xSuperResOn.UseVisualStyleBackColor = false;
            this.checkBox2xSuperResOn.CheckedChanged += new System.EventHandler(this.checkBox2xSuperResOn_CheckedChanged);
            // 
            // panel2xSuperResHeader
            // 
            this.panel2xSuperResHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.panel2xSuperResHeader.Controls.Add(this.checkBox2xSuperRes);
            resources.ApplyResources(this.panel2xSuperResHeader, "panel2xSuperResHeader");
            this.panel2xSuperResHeader.Name = "panel2xSuperResHeader";
            // 
            // checkBox2xSuperRes
            // 
            this.checkBox2xSuperRes.Activated = false;
            this.checkBox2xSuperRes.AnimImageList = this.imageListAnim;
            this.checkBox2xSuperRes.AnimImageOver = ((System.Drawing.Image)(resources.GetObject("checkBox2xSuperRes.AnimImageOver")));
            this.checkBox2xSuperRes.AnimImageOverChecked = ((System.Drawing.Image)(resources.GetObject("checkBox2xSuperRes.AnimImageOverChecked")));
            this.checkBox2xSuperRes.AnimLocation = new System.Drawing.Point(0, 0);
            this.checkBox2xSuperRes.AnimSpeedFPS = 10;
            this.checkBox2xSuperRes.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.checkBox2xSuperRes.Checked = false;
            resources.ApplyResources(this.checkBox2xSuperRes, "checkBox2xSuperRes");
            this.checkBox2xSuperRes.DrawBorder = false;
            this.checkBox2xSuperRes.ForegroundControl = null;
            this.checkBox2xSuperRes.HoodOver = false;
            this.checkBox2xSuperRes.Image = ((System.Drawing.Image)(resources.GetObject("checkBox2xSuperRes.Image")));
            this.checkBox2xSuperRes.ImageActivated = ((System.Drawing.Image)(resources.GetObject("checkBox2xSuperRes.ImageActivated")));
            this.checkBox2xSuperRes.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBox2xSuperRes.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("checkBox2xSuperRes.ImageDisabled")));
            this.checkBox2xSuperRes.ImageDown = ((System.Drawing.Image)(resources.GetObject("checkBox2xSuperRes.ImageDown")));
            this.checkBox2xSuperRes.ImageDownOver = ((System.Drawing.Image)(resources.GetObject("checkBox2xSuperRes.ImageDownOver")));
            this.checkBox2xSuperRes.ImageHood = ((System.Drawing.Image)(resources.GetObject("checkBox2xSuperRes.ImageHood")));
            this.checkBox2xSuperRes.ImageOver = ((System.Drawing.Image)(resources.GetObject("checkBox2xSuperRes.ImageOver")));
            this.checkBox2xSuperRes.ImageSpecial = null;
            this.checkBox2xSuperRes.ImageWidthStretched = true;
            this.checkBox2xSuperRes.Mode = TalvaTia.CarmelSpeedButtonMode.OneClick;
            this.checkBox2xSuperRes.Name = "checkBox2xSuperRes";
            this.checkBox2xSuperRes.NeighborButton = null;
            this.checkBox2xSuperRes.SpecialFeature = false;
            this.checkBox2xSuperRes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.checkBox2xSuperRes.TextLeftOffset = 35;
            this.checkBox2xSuperRes.TextTopOffset = 0;
            this.checkBox2xSuperRes.TwoLinesOfText = false;
            this.checkBox2xSuperRes.CheckedChanged += new System.EventHandler(this.checkBox2xSuperRes_CheckedChanged);
            // 
            // panelSuperResolutionWrapper
            // 
            resources.ApplyResources(this.panelSuperResolutionWrapper, "panelSuperResolutionWrapper");
            this.panelSuperResolutionWrapper.Controls.Add(this.panelSuperResolution);
            this.panelSuperResolutionWrapper.Controls.Add(this.panel8);
            this.panelSuperResolutionWrapper.Name = "panelSuperResolutionWrapper";
            // 
            // panelSuperResolution
            // 
            resources.ApplyResources(this.panelSuperResolution, "panelSuperResolution");
            this.panelSuperResolution.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.panelSuperResolution.BackgroundImageClient = null;
            this.panelSuperResolution.BackgroundImageTop = ((System.Drawing.Image)(resources.GetObject("panelSuperResolution.BackgroundImageTop")));
            this.panelSuperResolution.BackImageStyle = TalvaTia.CarmelPanel.ImageStyle.TileUpDown;
            this.panelSuperResolution.Controls.Add(this.checkBoxHighQuality);
            this.panelSuperResolution.Controls.Add(this.labelCleanOff);
            this.panelSuperResolution.Controls.Add(this.textBoxFusionLevel);
            this.panelSuperResolution.Controls.Add(this.trackBarFusionLevel);
            this.panelSuperResolution.Controls.Add(this.labelFusion);
            this.panelSuperResolution.Controls.Add(this.labelCleanHigh);
            this.panelSuperResolution.Controls.Add(this.trackBarMatchingFrames);
            this.panelSuperResolution.Controls.Add(this.labelCleanMed);
            this.panelSuperResolution.Controls.Add(this.labelCleanLow);
            this.panelSuperResolution.Name = "panelSuperResolution";
            this.panelSuperResolution.ReceiveMouseEvents = true;
            this.panelSuperResolution.Tag = "noAdvanced";
            this.panelSuperResolution.Layout += new System.Windows.Forms.LayoutEventHandler(this.panelSuperResolution_Layout);
            // 
            // checkBoxHighQuality
            // 
            resources.ApplyResources(this.checkBoxHighQuality, "checkBoxHighQuality");
            this.checkBoxHighQuality.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxHighQuality.Name = "checkBoxHighQuality";
            this.checkBoxHighQuality.UseVisualStyleBackColor = false;
            this.checkBoxHighQuality.CheckedChanged += new System.EventHandler(this.checkBoxHighQuality_CheckedChanged);
            // 
            // labelCleanOff
            // 
            resources.ApplyResources(this.labelCleanOff, "labelCleanOff");
            this.labelCleanOff.BackColor = System.Drawing.Color.Transparent;
            this.labelCleanOff.Name = "labelCleanOff";
            // 
            // textBoxFusionLevel
            // 
            resources.ApplyResources(this.textBoxFusionLevel, "textBoxFusionLevel");
            this.textBoxFusionLevel.BackColor = System.Drawing.Color.Transparent;
            this.textBoxFusionLevel.CutLeftEdge = false;
            this.textBoxFusionLevel.CutRightEdge = false;
            this.textBoxFusionLevel.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxFusionLevel.MaxLength = 32767;
            this.textBoxFusionLevel.Multiline = false;
            this.textBoxFusionLevel.MultilineHeight = 21;
            this.textBoxFusionLevel.Name = "textBoxFusionLevel";
            this.textBoxFusionLevel.PasswordChar = '\0';
            this.textBoxFusionLevel.ReadOnly = true;
            this.textBoxFusionLevel.TabStop = false;
            this.textBoxFusionLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxFusionLevel.UseSystemPasswordChar = false;
            // 
            // trackBarFusionLevel
            // 
            resources.ApplyResources(this.trackBarFusionLevel, "trackBarFusionLevel");
            this.trackBarFusionLevel.BackColor = System.Drawing.Color.Transparent;
            this.trackBarFusionLevel.BarLeft = 0;
            this.trackBarFusionLevel.DefaultValue = -1;
            this.trackBarFusionLevel.DrawFocusedRect = false;
            this.trackBarFusionLevel.ImageBack = null;
            this.trackBarFusionLevel.ImageBar = ((System.Drawing.Bitmap)(resources.GetObject("trackBarFusionLevel.ImageBar")));
            this.trackBarFusionLevel.ImageKnobDisabled = ((System.Drawing.Bitmap)(resources.GetObject("trackBarFusionLevel.ImageKnobDisabled")));
            this.trackBarFusionLevel.ImageKnobDown = ((System.Drawing.Bitmap)(resources.GetObject("trackBarFusionLevel.ImageKnobDown")));
            this.trackBarFusionLevel.ImageKnobNorm = ((System.Drawing.Bitmap)(resources.GetObject("trackBarFusionLevel.ImageKnobNorm")));
            this.trackBarFusionLevel.ImageKnobOver = ((System.Drawing.Bitmap)(resources.GetObject("trackBarFusionLevel.ImageKnobOver")));
            this.trackBarFusionLevel.ImageTick = null;
            this.trackBarFusionLevel.KnobTop = 0;
            this.trackBarFusionLevel.LargeChange = 10;
            this.trackBarFusionLevel.LockingValue = -1;
            this.trackBarFusionLevel.Maximum = 20;
            this.trackBarFusionLevel.Minimum = 0;
            this.trackBarFusionLevel.Name = "trackBarFusionLevel";
            this.trackBarFusionLevel.ProcessMouseWheel = true;
            this.trackBarFusionLevel.RenderBar = false;
            this.trackBarFusionLevel.ScrollingIdle = 250;
            this.trackBarFusionLevel.SmallChange = 1;
            this.trackBarFusionLevel.TickFrequency = 10;
            this.trackBarFusionLevel.TickMarks = TalvaTia.CarmelTrackBarShowTickMarks.None;
            this.trackBarFusionLevel.Value = 9;
            this.trackBarFusionLevel.Scroll += new System.EventHandler(this.trackbarFusionLevel_Scroll);
            // 
            // labelFusion
            // 
            this.labelFusion.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelFusion, "labelFusion");
            this.labelFusion.Name = "labelFusion";
            // 
            // labelCleanHigh
            // 
            resources.ApplyResources(this.labelCleanHigh, "labelCleanHigh");
            this.labelCleanHigh.BackColor = System.Drawing.Color.Transparent;
            this.labelCleanHigh.Name = "labelCleanHigh";
            // 
            // trackBarMatchingFrames
            // 
            resources.ApplyResources(this.trackBarMatchingFrames, "trackBarMatchingFrames");
            this.trackBarMatchingFrames.BackColor = System.Drawing.Color.Transparent;
            this.trackBarMatchingFrames.BarLeft = 0;
            this.trackBarMatchingFrames.DefaultValue = -1;
            this.trackBarMatchingFrames.DrawFocusedRect = false;
            this.trackBarMatchingFrames.ImageBack = null;
            this.trackBarMatchingFrames.ImageBar = ((System.Drawing.Bitmap)(resources.GetObject("trackBarMatchingFrames.ImageBar")));
            this.trackBarMatchingFrames.ImageKnobDisabled = ((System.Drawing.Bitmap)(resources.GetObject("trackBarMatchingFrames.ImageKnobDisabled")));
            this.trackBarMatchingFrames.ImageKnobDown = ((System.Drawing.Bitmap)(resources.GetObject("trackBarMatchingFrames.ImageKnobDown")));
            this.trackBarMatchingFrames.ImageKnobNorm = ((System.Drawing.Bitmap)(resources.GetObject("trackBarMatchingFrames.ImageKnobNorm")));
            this.trackBarMatchingFrames.ImageKnobOver = ((System.Drawing.Bitmap)(resources.GetObject("trackBarMatchingFrames.ImageKnobOver")));
            this.trackBarMatchingFrames.ImageTick = ((System.Drawing.Bitmap)(resources.GetObject("trackBarMatchingFrames.ImageTick")));
            this.trackBarMatchingFrames.KnobTop = 0;
            this.trackBarMatchingFrames.LargeChange = 1;
            this.trackBarMatchingFrames.LockingValue = -1;
            this.trackBarMatchingFrames.Maximum = 2;
            this.trackBarMatchingFrames.Minimum = 0;
            this.trackBarMatchingFrames.Name = "trackBarMatchingFrames";
            this.trackBarMatchingFrames.ProcessMouseWheel = true;
            this.trackBarMatchingFrames.RenderBar = true;
            this.trackBarMatchingFrames.ScrollingIdle = 250;
            this.trackBarMatchingFrames.SmallChange = 1;
            this.trackBarMatchingFrames.TickFrequency = 1;
            this.trackBarMatchingFrames.TickMarks = TalvaTia.CarmelTrackBarShowTickMarks.Bottom;
            this.trackBarMatchingFrames.Value = 2;
            this.trackBarMatchingFrames.MouseCaptureChanged += new System.EventHandler(this.trackBar_MouseCaptureChanged);
            this.trackBarMatchingFrames.MouseLeave += new System.EventHandler(this.trackBar_MouseLeave);
            this.trackBarMatchingFrames.Scroll += new System.EventHandler(this.trackBarMatchingFrames_Scroll);
            // 
            // labelCleanMed
            // 
            this.labelCleanMed.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelCleanMed, "labelCleanMed");
            this.labelCleanMed.Name = "labelCleanMed";
            // 
            // labelCleanLow
            // 
            resources.ApplyResources(this.labelCleanLow, "labelCleanLow");
            this.labelCleanLow.BackColor = System.Drawing.Color.Transparent;
            this.labelCleanLow.Name = "labelCleanLow";
            // 
            // panel8
            // 
            this.panel8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.panel8.Controls.Add(this.checkBoxSuperResolution);
            resources.ApplyResources(this.panel8, "panel8");
            this.panel8.Name = "panel8";
            // 
            // panelDeinterlacingWrapper
            // 
            resources.ApplyResources(this.panelDeinterlacingWrapper, "panelDeinterlacingWrapper");
            this.panelDeinterlacingWrapper.Controls.Add(this.panelDeinterlacing);
            this.panelDeinterlacingWrapper.Controls.Add(this.panelDeinterlacingHeader);
            this.panelDeinterlacingWrapper.Name = "panelDeinterlacingWrapper";
            // 
            // panelDeinterlacing
            // 
            resources.ApplyResources(this.panelDeinterlacing, "panelDeinterlacing");
            this.panelDeinterlacing.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.panelDeinterlacing.BackgroundImageClient = null;
            this.panelDeinterlacing.BackgroundImageTop = ((System.Drawing.Image)(resources.GetObject("panelDeinterlacing.BackgroundImageTop")));
            this.panelDeinterlacing.BackImageStyle = TalvaTia.CarmelPanel.ImageStyle.TileUpDown;
            this.panelDeinterlacing.Controls.Add(this.checkBoxDeinterlaceOn);
            this.panelDeinterlacing.Name = "panelDeinterlacing";
            this.panelDeinterlacing.ReceiveMouseEvents = true;
            // 
            // checkBoxDeinterlaceOn
            // 
            resources.ApplyResources(this.checkBoxDeinterlaceOn, "checkBoxDeinterlaceOn");
            this.checkBoxDeinterlaceOn.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxDeinterlaceOn.Name = "checkBoxDeinterlaceOn";
            this.checkBoxDeinterlaceOn.UseVisualStyleBackColor = false;
            this.checkBoxDeinterlaceOn.CheckedChanged += new System.EventHandler(this.checkBoxDeinterlaceOn_CheckedChanged);
            // 
            // panelDeinterlacingHeader
            // 
            this.panelDeinterlacingHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.panelDeinterlacingHeader.Controls.Add(this.checkBoxDeinterlacing);
            resources.ApplyResources(this.panelDeinterlacingHeader, "panelDeinterlacingHeader");
            this.panelDeinterlacingHeader.Name = "panelDeinterlacingHeader";
            // 
            // checkBoxDeinterlacing
            // 
            this.checkBoxDeinterlacing.Activated = false;
            this.checkBoxDeinterlacing.AnimImageList = this.imageListAnim;
            this.checkBoxDeinterlacing.AnimImageOver = ((System.Drawing.Image)(resources.GetObject("checkBoxDeinterlacing.AnimImageOver")));
            this.checkBoxDeinterlacing.AnimImageOverChecked = ((System.Drawing.Image)(resources.GetObject("checkBoxDeinterlacing.AnimImageOverChecked")));
            this.checkBoxDeinterlacing.AnimLocation = new System.Drawing.Point(0, 0);
            this.checkBoxDeinterlacing.AnimSpeedFPS = 10;
            this.checkBoxDeinterlacing.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.checkBoxDeinterlacing.Checked = false;
            resources.ApplyResources(this.checkBoxDeinterlacing, "checkBoxDeinterlacing");
            this.checkBoxDeinterlacing.DrawBorder = false;
            this.checkBoxDeinterlacing.ForegroundControl = null;
            this.checkBoxDeinterlacing.HoodOver = false;
            this.checkBoxDeinterlacing.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxDeinterlacing.Image")));
            this.checkBoxDeinterlacing.ImageActivated = ((System.Drawing.Image)(resources.GetObject("checkBoxDeinterlacing.ImageActivated")));
            this.checkBoxDeinterlacing.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxDeinterlacing.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("checkBoxDeinterlacing.ImageDisabled")));
            this.checkBoxDeinterlacing.ImageDown = ((System.Drawing.Image)(resources.GetObject("checkBoxDeinterlacing.ImageDown")));
            this.checkBoxDeinterlacing.ImageDownOver = ((System.Drawing.Image)(resources.GetObject("checkBoxDeinterlacing.ImageDownOver")));
            this.checkBoxDeinterlacing.ImageHood = ((System.Drawing.Image)(resources.GetObject("checkBoxDeinterlacing.ImageHood")));
            this.checkBoxDeinterlacing.ImageOver = ((System.Drawing.Image)(resources.GetObject("checkBoxDeinterlacing.ImageOver")));
            this.checkBoxDeinterlacing.ImageSpecial = null;
            this.checkBoxDeinterlacing.ImageWidthStretched = true;
            this.checkBoxDeinterlacing.Mode = TalvaTia.CarmelSpeedButtonMode.OneClick;
            this.checkBoxDeinterlacing.Name = "checkBoxDeinterlacing";
            this.checkBoxDeinterlacing.NeighborButton = null;
            this.checkBoxDeinterlacing.SpecialFeature = false;
            this.checkBoxDeinterlacing.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.checkBoxDeinterlacing.TextLeftOffset = 35;
            this.checkBoxDeinterlacing.TextTopOffset = 0;
            this.checkBoxDeinterlacing.TwoLinesOfText = false;
            this.checkBoxDeinterlacing.CheckedChanged += new System.EventHandler(this.checkBoxDeinterlacing_CheckedChanged);
            // 
            // panelSharpenWrapper
            // 
            resources.ApplyResources(this.panelSharpenWrapper, "panelSharpenWrapper");
            this.panelSharpenWrapper.Controls.Add(this.panelSharpen);
            this.panelSharpenWrapper.Controls.Add(this.panel7);
            this.panelSharpenWrapper.Name = "panelSharpenWrapper";
            // 
            // panelSharpen
            // 
            resources.ApplyResources(this.panelSharpen, "panelSharpen");
            this.panelSharpen.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.panelSharpen.BackgroundImageClient = null;
            this.panelSharpen.BackgroundImageTop = ((System.Drawing.Image)(resources.GetObject("panelSharpen.BackgroundImageTop")));
            this.panelSharpen.BackImageStyle = TalvaTia.CarmelPanel.ImageStyle.TileUpDown;
            this.panelSharpen.Controls.Add(this.checkBoxSharpenHQ);
            this.panelSharpen.Controls.Add(this.textBoxSharpenLevel);
            this.panelSharpen.Controls.Add(this.label6);
            this.panelSharpen.Controls.Add(this.textBoxSharpenFocus);
            this.panelSharpen.Controls.Add(this.labelSharpenFocus);
            this.panelSharpen.Controls.Add(this.trackBarSharpenLevel);
            this.panelSharpen.Controls.Add(this.trackBarSharpenFocus);
            this.panelSharpen.Name = "panelSharpen";
            this.panelSharpen.ReceiveMouseEvents = true;
            // 
            // checkBoxSharpenHQ
            // 
            resources.ApplyResources(this.checkBoxSharpenHQ, "checkBoxSharpenHQ");
            this.checkBoxSharpenHQ.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxSharpenHQ.Name = "checkBoxSharpenHQ";
            this.checkBoxSharpenHQ.UseVisualStyleBackColor = false;
            this.checkBoxSharpenHQ.CheckedChanged += new System.EventHandler(this.checkBoxSharpenHQ_CheckedChanged);
            // 
            // textBoxSharpenLevel
            // 
            resources.ApplyResources(this.textBoxSharpenLevel, "textBoxSharpenLevel");
            this.textBoxSharpenLevel.BackColor = System.Drawing.Color.Transparent;
            this.textBoxSharpenLevel.CutLeftEdge = false;
            this.textBoxSharpenLevel.CutRightEdge = false;
            this.textBoxSharpenLevel.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxSharpenLevel.MaxLength = 32767;
            this.textBoxSharpenLevel.Multiline = false;
            this.textBoxSharpenLevel.MultilineHeight = 21;
            this.textBoxSharpenLevel.Name = "textBoxSharpenLevel";
            this.textBoxSharpenLevel.PasswordChar = '\0';
            this.textBoxSharpenLevel.ReadOnly = true;
            this.textBoxSharpenLevel.TabStop = false;
            this.textBoxSharpenLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxSharpenLevel.UseSystemPasswordChar = false;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Name = "label6";
            // 
            // textBoxSharpenFocus
            // 
            resources.ApplyResources(this.textBoxSharpenFocus, "textBoxSharpenFocus");
            this.textBoxSharpenFocus.BackColor = System.Drawing.Color.Transparent;
            this.textBoxSharpenFocus.CutLeftEdge = false;
            this.textBoxSharpenFocus.CutRightEdge = false;
            this.textBoxSharpenFocus.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxSharpenFocus.MaxLength = 32767;
            this.textBoxSharpenFocus.Multiline = false;
            this.textBoxSharpenFocus.MultilineHeight = 21;
            this.textBoxSharpenFocus.Name = "textBoxSharpenFocus";
            this.textBoxSharpenFocus.PasswordChar = '\0';
            this.textBoxSharpenFocus.ReadOnly = true;
            this.textBoxSharpenFocus.TabStop = false;
            this.textBoxSharpenFocus.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxSharpenFocus.UseSystemPasswordChar = false;
            // 
            // labelSharpenFocus
            // 
            resources.ApplyResources(this.labelSharpenFocus, "labelSharpenFocus");
            this.labelSharpenFocus.BackColor = System.Drawing.Color.Transparent;
            this.labelSharpenFocus.Name = "labelSharpenFocus";
            // 
            // trackBarSharpenLevel
            // 
            resources.ApplyResources(this.trackBarSharpenLevel, "trackBarSharpenLevel");
            this.trackBarSharpenLevel.BackColor = System.Drawing.Color.Transparent;
            this.trackBarSharpenLevel.BarLeft = 0;
            this.trackBarSharpenLevel.DefaultValue = -1;
            this.trackBarSharpenLevel.DrawFocusedRect = false;
            this.trackBarSharpenLevel.ImageBack = null;
            this.trackBarSharpenLevel.ImageBar = ((System.Drawing.Bitmap)(resources.GetObject("trackBarSharpenLevel.ImageBar")));
            this.trackBarSharpenLevel.ImageKnobDisabled = ((System.Drawing.Bitmap)(resources.GetObject("trackBarSharpenLevel.ImageKnobDisabled")));
            this.trackBarSharpenLevel.ImageKnobDown = ((System.Drawing.Bitmap)(resources.GetObject("trackBarSharpenLevel.ImageKnobDown")));
            this.trackBarSharpenLevel.ImageKnobNorm = ((System.Drawing.Bitmap)(resources.GetObject("trackBarSharpenLevel.ImageKnobNorm")));
            this.trackBarSharpenLevel.ImageKnobOver = ((System.Drawing.Bitmap)(resources.GetObject("trackBarSharpenLevel.ImageKnobOver")));
            this.trackBarSharpenLevel.ImageTick = ((System.Drawing.Bitmap)(resources.GetObject("trackBarSharpenLevel.ImageTick")));
            this.trackBarSharpenLevel.KnobTop = 0;
            this.trackBarSharpenLevel.LargeChange = 10;
            this.trackBarSharpenLevel.LockingValue = -1;
            this.trackBarSharpenLevel.Maximum = 100;
            this.trackBarSharpenLevel.Minimum = 0;
            this.trackBarSharpenLevel.Name = "trackBarSharpenLevel";
            this.trackBarSharpenLevel.ProcessMouseWheel = true;
            this.trackBarSharpenLevel.RenderBar = true;
            this.trackBarSharpenLevel.ScrollingIdle = 250;
            this.trackBarSharpenLevel.SmallChange = 1;
            this.trackBarSharpenLevel.TickFrequency = 10;
            this.trackBarSharpenLevel.TickMarks = TalvaTia.CarmelTrackBarShowTickMarks.Bottom;
            this.trackBarSharpenLevel.Value = 9;
            this.trackBarSharpenLevel.MouseCaptureChanged += new System.EventHandler(this.trackBar_MouseCaptureChanged);
            this.trackBarSharpenLevel.MouseLeave += new System.EventHandler(this.trackBar_MouseLeave);
            this.trackBarSharpenLevel.Scroll += new System.EventHandler(this.trackBarSharpenLevel_Scroll);
            // 
            // trackBarSharpenFocus
            // 
            resources.ApplyResources(this.trackBarSharpenFocus, "trackBarSharpenFocus");
            this.trackBarSharpenFocus.BackColor = System.Drawing.Color.Transparent;
            this.trackBarSharpenFocus.BarLeft = 0;
            this.trackBarSharpenFocus.DefaultValue = -1;
            this.trackBarSharpenFocus.DrawFocusedRect = false;
            this.trackBarSharpenFocus.ImageBack = null;
            this.trackBarSharpenFocus.ImageBar = ((System.Drawing.Bitmap)(resources.GetObject("trackBarSharpenFocus.ImageBar")));
            this.trackBarSharpenFocus.ImageKnobDisabled = ((System.Drawing.Bitmap)(resources.GetObject("trackBarSharpenFocus.ImageKnobDisabled")));
            this.trackBarSharpenFocus.ImageKnobDown = ((System.Drawing.Bitmap)(resources.GetObject("trackBarSharpenFocus.ImageKnobDown")));
            this.trackBarSharpenFocus.ImageKnobNorm = ((System.Drawing.Bitmap)(resources.GetObject("trackBarSharpenFocus.ImageKnobNorm")));
            this.trackBarSharpenFocus.ImageKnobOver = ((System.Drawing.Bitmap)(resources.GetObject("trackBarSharpenFocus.ImageKnobOver")));
            this.trackBarSharpenFocus.ImageTick = ((System.Drawing.Bitmap)(resources.GetObject("trackBarSharpenFocus.ImageTick")));
            this.trackBarSharpenFocus.KnobTop = 0;
            this.trackBarSharpenFocus.LargeChange = 10;
            this.trackBarSharpenFocus.LockingValue = 50;
            this.trackBarSharpenFocus.Maximum = 100;
            this.trackBarSharpenFocus.Minimum = 0;
            this.trackBarSharpenFocus.Name = "trackBarSharpenFocus";
            this.trackBarSharpenFocus.ProcessMouseWheel = true;
            this.trackBarSharpenFocus.RenderBar = true;
            this.trackBarSharpenFocus.ScrollingIdle = 250;
            this.trackBarSharpenFocus.SmallChange = 1;
            this.trackBarSharpenFocus.TickFrequency = 10;
            this.trackBarSharpenFocus.TickMarks = TalvaTia.CarmelTrackBarShowTickMarks.TopLeft;
            this.trackBarSharpenFocus.Value = 9;
            this.trackBarSharpenFocus.MouseCaptureChanged += new System.EventHandler(this.trackBar_MouseCaptureChanged);
            this.trackBarSharpenFocus.MouseLeave += new System.EventHandler(this.trackBar_MouseLeave);
            this.trackBarSharpenFocus.Scroll += new System.EventHandler(this.trackBarSharpenFocus_Scroll);
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.panel7.Controls.Add(this.checkBoxSharpen);
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Name = "panel7";
            // 
            // panelColorWrapper
            // 
            resources.ApplyResources(this.panelColorWrapper, "panelColorWrapper");
            this.panelColorWrapper.Controls.Add(this.panelLightColor);
            this.panelColorWrapper.Controls.Add(this.panel11);
            this.panelColorWrapper.Name = "panelColorWrapper";
            // 
            // panelLightColor
            // 
            resources.ApplyResources(this.panelLightColor, "panelLightColor");
            this.panelLightColor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.panelLightColor.BackgroundImageClient = null;
            this.panelLightColor.BackgroundImageTop = ((System.Drawing.Image)(resources.GetObject("panelLightColor.BackgroundImageTop")));
            this.panelLightColor.BackImageStyle = TalvaTia.CarmelPanel.ImageStyle.TileUpDown;
            this.panelLightColor.Controls.Add(this.checkBoxAutoColor);
            this.panelLightColor.Controls.Add(this.textBoxSaturation);
            this.panelLightColor.Controls.Add(this.labelSaturation);
            this.panelLightColor.Controls.Add(this.labelWhiteBalWarm);
            this.panelLightColor.Controls.Add(this.labelWhiteBalCool);
            this.panelLightColor.Controls.Add(this.labelWhiteBalance);
            this.panelLightColor.Controls.Add(this.trackBarSaturation);
            this.panelLightColor.Controls.Add(this.labelWhiteBalNeutral);
            this.panelLightColor.Controls.Add(this.trackBarWhiteBalance);
            this.panelLightColor.Name = "panelLightColor";
            this.panelLightColor.ReceiveMouseEvents = true;
            this.panelLightColor.Layout += new System.Windows.Forms.LayoutEventHandler(this.panelLightColor_Layout);
            // 
            // checkBoxAutoColor
            // 
            this.checkBoxAutoColor.ButtonSkinHeight = -1;
            this.checkBoxAutoColor.ButtonSkinWidth = 96;
            this.checkBoxAutoColor.Checked = false;
            this.checkBoxAutoColor.DisabledIconOpacity = ((byte)(255));
            this.checkBoxAutoColor.DisabledOpacity = ((byte)(255));
            this.checkBoxAutoColor.DisabledPreservesCheckedState = false;
            this.checkBoxAutoColor.DrawBorder = false;
            resources.ApplyResources(this.checkBoxAutoColor, "checkBoxAutoColor");
            this.checkBoxAutoColor.ForegroundControl = null;
            this.checkBoxAutoColor.HoodOver = false;
            this.checkBoxAutoColor.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxAutoColor.Image")));
            this.checkBoxAutoColor.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxAutoColor.ImageDisabled = null;
            this.checkBoxAutoColor.ImageDown = null;
            this.checkBoxAutoColor.ImageDownOver = null;
            this.checkBoxAutoColor.ImageHood = null;
            this.checkBoxAutoColor.ImageIcon = null;
            this.checkBoxAutoColor.ImageIconDisabled = null;
            this.checkBoxAutoColor.ImageIconDown = null;
            this.checkBoxAutoColor.ImageIconDownOver = null;
            this.checkBoxAutoColor.ImageIconOver = null;
            this.checkBoxAutoColor.ImageIconPosition = new System.Drawing.Point(0, 0);
            this.checkBoxAutoColor.ImageOver = null;
            this.checkBoxAutoColor.ImageWidthStretched = false;
            this.checkBoxAutoColor.Mode = TalvaTia.CarmelSpeedButtonMode.OneClick;
            this.checkBoxAutoColor.Name = "checkBoxAutoColor";
            this.checkBoxAutoColor.NeighborButton = null;
            this.checkBoxAutoColor.RenderButtonOnTextChange = true;
            this.checkBoxAutoColor.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Small;
            this.checkBoxAutoColor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxAutoColor.TextLeftOffset = 0;
            this.checkBoxAutoColor.TextTopOffset = 0;
            this.checkBoxAutoColor.TwoLinesOfText = false;
            this.checkBoxAutoColor.CheckedChanged += new System.EventHandler(this.checkBoxAutoColor_CheckedChanged);
            // 
            // textBoxSaturation
            // 
            resources.ApplyResources(this.textBoxSaturation, "textBoxSaturation");
            this.textBoxSaturation.BackColor = System.Drawing.Color.Transparent;
            this.textBoxSaturation.CutLeftEdge = false;
            this.textBoxSaturation.CutRightEdge = false;
            this.textBoxSaturation.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxSaturation.MaxLength = 32767;
            this.textBoxSaturation.Multiline = false;
            this.textBoxSaturation.MultilineHeight = 21;
            this.textBoxSaturation.Name = "textBoxSaturation";
            this.textBoxSaturation.PasswordChar = '\0';
            this.textBoxSaturation.ReadOnly = true;
            this.textBoxSaturation.TabStop = false;
            this.textBoxSaturation.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxSaturation.UseSystemPasswordChar = false;
            // 
            // labelSaturation
            // 
            resources.ApplyResources(this.labelSaturation, "labelSaturation");
            this.labelSaturation.BackColor = System.Drawing.Color.Transparent;
            this.labelSaturation.Name = "labelSaturation";
            // 
            // labelWhiteBalWarm
            // 
            resources.ApplyResources(this.labelWhiteBalWarm, "labelWhiteBalWarm");
            this.labelWhiteBalWarm.BackColor = System.Drawing.Color.Transparent;
            this.labelWhiteBalWarm.Name = "labelWhiteBalWarm";
            // 
            // labelWhiteBalCool
            // 
            resources.ApplyResources(this.labelWhiteBalCool, "labelWhiteBalCool");
            this.labelWhiteBalCool.BackColor = System.Drawing.Color.Transparent;
            this.labelWhiteBalCool.Name = "labelWhiteBalCool";
            // 
            // labelWhiteBalance
            // 
            resources.ApplyResources(this.labelWhiteBalance, "labelWhiteBalance");
            this.labelWhiteBalance.BackColor = System.Drawing.Color.Transparent;
            this.labelWhiteBalance.Name = "labelWhiteBalance";
            // 
            // trackBarSaturation
            // 
            resources.ApplyResources(this.trackBarSaturation, "trackBarSaturation");
            this.trackBarSaturation.BackColor = System.Drawing.Color.Transparent;
            this.trackBarSaturation.BarLeft = 0;
            this.trackBarSaturation.DefaultValue = -1;
            this.trackBarSaturation.DrawFocusedRect = false;
            this.trackBarSaturation.ImageBack = null;
            this.trackBarSaturation.ImageBar = ((System.Drawing.Bitmap)(resources.GetObject("trackBarSaturation.ImageBar")));
            this.trackBarSaturation.ImageKnobDisabled = ((System.Drawing.Bitmap)(resources.GetObject("trackBarSaturation.ImageKnobDisabled")));
            this.trackBarSaturation.ImageKnobDown = ((System.Drawing.Bitmap)(resources.GetObject("trackBarSaturation.ImageKnobDown")));
            this.trackBarSaturation.ImageKnobNorm = ((System.Drawing.Bitmap)(resources.GetObject("trackBarSaturation.ImageKnobNorm")));
            this.trackBarSaturation.ImageKnobOver = ((System.Drawing.Bitmap)(resources.GetObject("trackBarSaturation.ImageKnobOver")));
            this.trackBarSaturation.ImageTick = ((System.Drawing.Bitmap)(resources.GetObject("trackBarSaturation.ImageTick")));
            this.trackBarSaturation.KnobTop = 0;
            this.trackBarSaturation.LargeChange = 1;
            this.trackBarSaturation.LockingValue = 50;
            this.trackBarSaturation.Maximum = 100;
            this.trackBarSaturation.Minimum = 0;
            this.trackBarSaturation.Name = "trackBarSaturation";
            this.trackBarSaturation.ProcessMouseWheel = true;
            this.trackBarSaturation.RenderBar = true;
            this.trackBarSaturation.ScrollingIdle = 250;
            this.trackBarSaturation.SmallChange = 1;
            this.trackBarSaturation.TickFrequency = 10;
            this.trackBarSaturation.TickMarks = TalvaTia.CarmelTrackBarShowTickMarks.TopLeft;
            this.trackBarSaturation.Value = 50;
            this.trackBarSaturation.MouseCaptureChanged += new System.EventHandler(this.trackBar_MouseCaptureChanged);
            this.trackBarSaturation.MouseLeave += new System.EventHandler(this.trackBar_MouseLeave);
            this.trackBarSaturation.Scroll += new System.EventHandler(this.trackBarSaturation_Scroll);
            // 
            // labelWhiteBalNeutral
            // 
            resources.ApplyResources(this.labelWhiteBalNeutral, "labelWhiteBalNeutral");
            this.labelWhiteBalNeutral.BackColor = System.Drawing.Color.Transparent;
            this.labelWhiteBalNeutral.Name = "labelWhiteBalNeutral";
            // 
            // trackBarWhiteBalance
            // 
            resources.ApplyResources(this.trackBarWhiteBalance, "trackBarWhiteBalance");
            this.trackBarWhiteBalance.BackColor = System.Drawing.Color.Transparent;
            this.trackBarWhiteBalance.BarLeft = 0;
            this.trackBarWhiteBalance.DefaultValue = -1;
            this.trackBarWhiteBalance.DrawFocusedRect = false;
            this.trackBarWhiteBalance.ImageBack = null;
            this.trackBarWhiteBalance.ImageBar = ((System.Drawing.Bitmap)(resources.GetObject("trackBarWhiteBalance.ImageBar")));
            this.trackBarWhiteBalance.ImageKnobDisabled = ((System.Drawing.Bitmap)(resources.GetObject("trackBarWhiteBalance.ImageKnobDisabled")));
            this.trackBarWhiteBalance.ImageKnobDown = ((System.Drawing.Bitmap)(resources.GetObject("trackBarWhiteBalance.ImageKnobDown")));
            this.trackBarWhiteBalance.ImageKnobNorm = ((System.Drawing.Bitmap)(resources.GetObject("trackBarWhiteBalance.ImageKnobNorm")));
            this.trackBarWhiteBalance.ImageKnobOver = ((System.Drawing.Bitmap)(resources.GetObject("trackBarWhiteBalance.ImageKnobOver")));
            this.trackBarWhiteBalance.ImageTick = ((System.Drawing.Bitmap)(resources.GetObject("trackBarWhiteBalance.ImageTick")));
            this.trackBarWhiteBalance.KnobTop = 0;
            this.trackBarWhiteBalance.LargeChange = 10;
            this.trackBarWhiteBalance.LockingValue = 50;
            this.trackBarWhiteBalance.Maximum = 100;
            this.trackBarWhiteBalance.Minimum = 0;
            this.trackBarWhiteBalance.Name = "trackBarWhiteBalance";
            this.trackBarWhiteBalance.ProcessMouseWheel = true;
            this.trackBarWhiteBalance.RenderBar = true;
            this.trackBarWhiteBalance.ScrollingIdle = 250;
            this.trackBarWhiteBalance.SmallChange = 2;
            this.trackBarWhiteBalance.TickFrequency = 25;
            this.trackBarWhiteBalance.TickMarks = TalvaTia.CarmelTrackBarShowTickMarks.TopLeft;
            this.trackBarWhiteBalance.Value = 50;
            this.trackBarWhiteBalance.MouseCaptureChanged += new System.EventHandler(this.trackBar_MouseCaptureChanged);
            this.trackBarWhiteBalance.MouseLeave += new System.EventHandler(this.trackBar_MouseLeave);
            this.trackBarWhiteBalance.Scroll += new System.EventHandler(this.trackBarWhiteBalance_Scroll);
            // 
            // panel11
            // 
            this.panel11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.panel11.Controls.Add(this.checkBoxColor);
            resources.ApplyResources(this.panel11, "panel11");
            this.panel11.Name = "panel11";
            // 
            // panelContrastWrapper
            // 
            resources.ApplyResources(this.panelContrastWrapper, "panelContrastWrapper");
            this.panelContrastWrapper.Controls.Add(this.panelContrast);
            this.panelContrastWrapper.Controls.Add(this.panel5);
            this.panelContrastWrapper.Name = "panelContrastWrapper";
            // 
            // panelContrast
            // 
            resources.ApplyResources(this.panelContrast, "panelContrast");
            this.panelContrast.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.panelContrast.BackgroundImageClient = null;
            this.panelContrast.BackgroundImageTop = ((System.Drawing.Image)(resources.GetObject("panelContrast.BackgroundImageTop")));
            this.panelContrast.BackImageStyle = TalvaTia.CarmelPanel.ImageStyle.TileUpDown;
            this.panelContrast.Controls.Add(this.checkBoxAutoContrast);
            this.panelContrast.Controls.Add(this.textBoxHighlights);
            this.panelContrast.Controls.Add(this.textBoxShadows);
            this.panelContrast.Controls.Add(this.labelHighlights);
            this.panelContrast.Controls.Add(this.labelShadows);
            this.panelContrast.Controls.Add(this.trackBarHighlights);
            this.panelContrast.Controls.Add(this.trackBarShadows);
            this.panelContrast.Controls.Add(this.textBoxFillLight);
            this.panelContrast.Controls.Add(this.labelFillLight);
            this.panelContrast.Controls.Add(this.trackBarFillLight);
            this.panelContrast.Name = "panelContrast";
            this.panelContrast.ReceiveMouseEvents = true;
            this.panelContrast.Layout += new System.Windows.Forms.LayoutEventHandler(this.panelContrast_Layout);
            // 
            // checkBoxAutoContrast
            // 
            this.checkBoxAutoContrast.ButtonSkinHeight = -1;
            this.checkBoxAutoContrast.ButtonSkinWidth = 96;
            this.checkBoxAutoContrast.Checked = false;
            this.checkBoxAutoContrast.DisabledIconOpacity = ((byte)(255));
            this.checkBoxAutoContrast.DisabledOpacity = ((byte)(255));
            this.checkBoxAutoContrast.DisabledPreservesCheckedState = false;
            this.checkBoxAutoContrast.DrawBorder = false;
            resources.ApplyResources(this.checkBoxAutoContrast, "checkBoxAutoContrast");
            this.checkBoxAutoContrast.ForegroundControl = null;
            this.checkBoxAutoContrast.HoodOver = false;
            this.checkBoxAutoContrast.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxAutoContrast.Image")));
            this.checkBoxAutoContrast.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxAutoContrast.ImageDisabled = null;
            this.checkBoxAutoContrast.ImageDown = null;
            this.checkBoxAutoContrast.ImageDownOver = null;
            this.checkBoxAutoContrast.ImageHood = null;
            this.checkBoxAutoContrast.ImageIcon = null;
            this.checkBoxAutoContrast.ImageIconDisabled = null;
            this.checkBoxAutoContrast.ImageIconDown = null;
            this.checkBoxAutoContrast.ImageIconDownOver = null;
            this.checkBoxAutoContrast.ImageIconOver = null;
            this.checkBoxAutoContrast.ImageIconPosition = new System.Drawing.Point(0, 0);
            this.checkBoxAutoContrast.ImageOver = null;
            this.checkBoxAutoContrast.ImageWidthStretched = false;
            this.checkBoxAutoContrast.Mode = TalvaTia.CarmelSpeedButtonMode.OneClick;
            this.checkBoxAutoContrast.Name = "checkBoxAutoContrast";
            this.checkBoxAutoContrast.NeighborButton = null;
            this.checkBoxAutoContrast.RenderButtonOnTextChange = true;
            this.checkBoxAutoContrast.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Small;
            this.checkBoxAutoContrast.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxAutoContrast.TextLeftOffset = 0;
            this.checkBoxAutoContrast.TextTopOffset = 0;
            this.checkBoxAutoContrast.TwoLinesOfText = false;
            this.checkBoxAutoContrast.CheckedChanged += new System.EventHandler(this.checkBoxAutoContrast_CheckedChanged);
            // 
            // textBoxHighlights
            // 
            resources.ApplyResources(this.textBoxHighlights, "textBoxHighlights");
            this.textBoxHighlights.BackColor = System.Drawing.Color.Transparent;
            this.textBoxHighlights.CutLeftEdge = false;
            this.textBoxHighlights.CutRightEdge = false;
            this.textBoxHighlights.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxHighlights.MaxLength = 32767;
            this.textBoxHighlights.Multiline = false;
            this.textBoxHighlights.MultilineHeight = 21;
            this.textBoxHighlights.Name = "textBoxHighlights";
            this.textBoxHighlights.PasswordChar = '\0';
            this.textBoxHighlights.ReadOnly = true;
            this.textBoxHighlights.TabStop = false;
            this.textBoxHighlights.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxHighlights.UseSystemPasswordChar = false;
            // 
            // textBoxShadows
            // 
            resources.ApplyResources(this.textBoxShadows, "textBoxShadows");
            this.textBoxShadows.BackColor = System.Drawing.Color.Transparent;
            this.textBoxShadows.CutLeftEdge = false;
            this.textBoxShadows.CutRightEdge = false;
            this.textBoxShadows.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxShadows.MaxLength = 32767;
            this.textBoxShadows.Multiline = false;
            this.textBoxShadows.MultilineHeight = 21;
            this.textBoxShadows.Name = "textBoxShadows";
            this.textBoxShadows.PasswordChar = '\0';
            this.textBoxShadows.ReadOnly = true;
            this.textBoxShadows.TabStop = false;
            this.textBoxShadows.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxShadows.UseSystemPasswordChar = false;
            // 
            // labelHighlights
            // 
            resources.ApplyResources(this.labelHighlights, "labelHighlights");
            this.labelHighlights.BackColor = System.Drawing.Color.Transparent;
            this.labelHighlights.Name = "labelHighlights";
            // 
            // labelShadows
            // 
            resources.ApplyResources(this.labelShadows, "labelShadows");
            this.labelShadows.BackColor = System.Drawing.Color.Transparent;
            this.labelShadows.Name = "labelShadows";
            // 
            // trackBarHighlights
            // 
            resources.ApplyResources(this.trackBarHighlights, "trackBarHighlights");
            this.trackBarHighlights.BackColor = System.Drawing.Color.Transparent;
            this.trackBarHighlights.BarLeft = 0;
            this.trackBarHighlights.DefaultValue = -1;
            this.trackBarHighlights.DrawFocusedRect = false;
            this.trackBarHighlights.ImageBack = null;
            this.trackBarHighlights.ImageBar = ((System.Drawing.Bitmap)(resources.GetObject("trackBarHighlights.ImageBar")));
            this.trackBarHighlights.ImageKnobDisabled = ((System.Drawing.Bitmap)(resources.GetObject("trackBarHighlights.ImageKnobDisabled")));
            this.trackBarHighlights.ImageKnobDown = ((System.Drawing.Bitmap)(resources.GetObject("trackBarHighlights.ImageKnobDown")));
            this.trackBarHighlights.ImageKnobNorm = ((System.Drawing.Bitmap)(resources.GetObject("trackBarHighlights.ImageKnobNorm")));
            this.trackBarHighlights.ImageKnobOver = ((System.Drawing.Bitmap)(resources.GetObject("trackBarHighlights.ImageKnobOver")));
            this.trackBarHighlights.ImageTick = ((System.Drawing.Bitmap)(resources.GetObject("trackBarHighlights.ImageTick")));
            this.trackBarHighlights.KnobTop = 0;
            this.trackBarHighlights.LargeChange = 1;
            this.trackBarHighlights.LockingValue = -1;
            this.trackBarHighlights.Maximum = 255;
            this.trackBarHighlights.Minimum = 0;
            this.trackBarHighlights.Name = "trackBarHighlights";
            this.trackBarHighlights.ProcessMouseWheel = true;
            this.trackBarHighlights.RenderBar = true;
            this.trackBarHighlights.ScrollingIdle = 250;
            this.trackBarHighlights.SmallChange = 1;
            this.trackBarHighlights.TickFrequency = 16;
            this.trackBarHighlights.TickMarks = TalvaTia.CarmelTrackBarShowTickMarks.Bottom;
            this.trackBarHighlights.Value = 3;
            this.trackBarHighlights.MouseCaptureChanged += new System.EventHandler(this.trackBar_MouseCaptureChanged);
            this.trackBarHighlights.Scroll += new System.EventHandler(this.trackBarHighlights_Scroll);
            // 
            // trackBarShadows
            // 
            resources.ApplyResources(this.trackBarShadows, "trackBarShadows");
            this.trackBarShadows.BackColor = System.Drawing.Color.Transparent;
            this.trackBarShadows.BarLeft = 0;
            this.trackBarShadows.DefaultValue = -1;
            this.trackBarShadows.DrawFocusedRect = false;
            this.trackBarShadows.ImageBack = null;
            this.trackBarShadows.ImageBar = ((System.Drawing.Bitmap)(resources.GetObject("trackBarShadows.ImageBar")));
            this.trackBarShadows.ImageKnobDisabled = ((System.Drawing.Bitmap)(resources.GetObject("trackBarShadows.ImageKnobDisabled")));
            this.trackBarShadows.ImageKnobDown = ((System.Drawing.Bitmap)(resources.GetObject("trackBarShadows.ImageKnobDown")));
            this.trackBarShadows.ImageKnobNorm = ((System.Drawing.Bitmap)(resources.GetObject("trackBarShadows.ImageKnobNorm")));
            this.trackBarShadows.ImageKnobOver = ((System.Drawing.Bitmap)(resources.GetObject("trackBarShadows.ImageKnobOver")));
            this.trackBarShadows.ImageTick = ((System.Drawing.Bitmap)(resources.GetObject("trackBarShadows.ImageTick")));
            this.trackBarShadows.KnobTop = 0;
            this.trackBarShadows.LargeChange = 1;
            this.trackBarShadows.LockingValue = -1;
            this.trackBarShadows.Maximum = 255;
            this.trackBarShadows.Minimum = 0;
            this.trackBarShadows.Name = "trackBarShadows";
            this.trackBarShadows.ProcessMouseWheel = true;
            this.trackBarShadows.RenderBar = true;
            this.trackBarShadows.ScrollingIdle = 250;
            this.trackBarShadows.SmallChange = 1;
            this.trackBarShadows.TickFrequency = 16;
            this.trackBarShadows.TickMarks = TalvaTia.CarmelTrackBarShowTickMarks.Bottom;
            this.trackBarShadows.Value = 50;
            this.trackBarShadows.MouseCaptureChanged += new System.EventHandler(this.trackBar_MouseCaptureChanged);
            this.trackBarShadows.Scroll += new System.EventHandler(this.trackBarShadows_Scroll);
            // 
            // textBoxFillLight
            // 
            resources.ApplyResources(this.textBoxFillLight, "textBoxFillLight");
            this.textBoxFillLight.BackColor = System.Drawing.Color.Transparent;
            this.textBoxFillLight.CutLeftEdge = false;
            this.textBoxFillLight.CutRightEdge = false;
            this.textBoxFillLight.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxFillLight.MaxLength = 32767;
            this.textBoxFillLight.Multiline = false;
            this.textBoxFillLight.MultilineHeight = 21;
            this.textBoxFillLight.Name = "textBoxFillLight";
            this.textBoxFillLight.PasswordChar = '\0';
            this.textBoxFillLight.ReadOnly = true;
            this.textBoxFillLight.TabStop = false;
            this.textBoxFillLight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxFillLight.UseSystemPasswordChar = false;
            // 
            // labelFillLight
            // 
            resources.ApplyResources(this.labelFillLight, "labelFillLight");
            this.labelFillLight.BackColor = System.Drawing.Color.Transparent;
            this.labelFillLight.Name = "labelFillLight";
            // 
            // trackBarFillLight
            // 
            resources.ApplyResources(this.trackBarFillLight, "trackBarFillLight");
            this.trackBarFillLight.BackColor = System.Drawing.Color.Transparent;
            this.trackBarFillLight.BarLeft = 0;
            this.trackBarFillLight.DefaultValue = -1;
            this.trackBarFillLight.DrawFocusedRect = false;
            this.trackBarFillLight.ImageBack = null;
            this.trackBarFillLight.ImageBar = ((System.Drawing.Bitmap)(resources.GetObject("trackBarFillLight.ImageBar")));
            this.trackBarFillLight.ImageKnobDisabled = ((System.Drawing.Bitmap)(resources.GetObject("trackBarFillLight.ImageKnobDisabled")));
            this.trackBarFillLight.ImageKnobDown = ((System.Drawing.Bitmap)(resources.GetObject("trackBarFillLight.ImageKnobDown")));
            this.trackBarFillLight.ImageKnobNorm = ((System.Drawing.Bitmap)(resources.GetObject("trackBarFillLight.ImageKnobNorm")));
            this.trackBarFillLight.ImageKnobOver = ((System.Drawing.Bitmap)(resources.GetObject("trackBarFillLight.ImageKnobOver")));
            this.trackBarFillLight.ImageTick = ((System.Drawing.Bitmap)(resources.GetObject("trackBarFillLight.ImageTick")));
            this.trackBarFillLight.KnobTop = 0;
            this.trackBarFillLight.LargeChange = 1;
            this.trackBarFillLight.LockingValue = -1;
            this.trackBarFillLight.Maximum = 100;
            this.trackBarFillLight.Minimum = 0;
            this.trackBarFillLight.Name = "trackBarFillLight";
            this.trackBarFillLight.ProcessMouseWheel = true;
            this.trackBarFillLight.RenderBar = true;
            this.trackBarFillLight.ScrollingIdle = 250;
            this.trackBarFillLight.SmallChange = 1;
            this.trackBarFillLight.TickFrequency = 10;
            this.trackBarFillLight.TickMarks = TalvaTia.CarmelTrackBarShowTickMarks.Bottom;
            this.trackBarFillLight.Value = 50;
            this.trackBarFillLight.MouseCaptureChanged += new System.EventHandler(this.trackBar_MouseCaptureChanged);
            this.trackBarFillLight.Scroll += new System.EventHandler(this.trackBarFillLight_Scroll);
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.panel5.Controls.Add(this.checkBoxContrast);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // checkBoxContrast
            // 
            this.checkBoxContrast.Activated = false;
            this.checkBoxContrast.AnimImageList = this.imageListAnim;
            this.checkBoxContrast.AnimImageOver = ((System.Drawing.Image)(resources.GetObject("checkBoxContrast.AnimImageOver")));
            this.checkBoxContrast.AnimImageOverChecked = ((System.Drawing.Image)(resources.GetObject("checkBoxContrast.AnimImageOverChecked")));
            this.checkBoxContrast.AnimLocation = new System.Drawing.Point(0, 0);
            this.checkBoxContrast.AnimSpeedFPS = 10;
            this.checkBoxContrast.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.checkBoxContrast.Checked = false;
            resources.ApplyResources(this.checkBoxContrast, "checkBoxContrast");
            this.checkBoxContrast.DrawBorder = false;
            this.checkBoxContrast.ForegroundControl = null;
            this.checkBoxContrast.HoodOver = false;
            this.checkBoxContrast.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxContrast.Image")));
            this.checkBoxContrast.ImageActivated = ((System.Drawing.Image)(resources.GetObject("checkBoxContrast.ImageActivated")));
            this.checkBoxContrast.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxContrast.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("checkBoxContrast.ImageDisabled")));
            this.checkBoxContrast.ImageDown = ((System.Drawing.Image)(resources.GetObject("checkBoxContrast.ImageDown")));
            this.checkBoxContrast.ImageDownOver = ((System.Drawing.Image)(resources.GetObject("checkBoxContrast.ImageDownOver")));
            this.checkBoxContrast.ImageHood = ((System.Drawing.Image)(resources.GetObject("checkBoxContrast.ImageHood")));
            this.checkBoxContrast.ImageOver = ((System.Drawing.Image)(resources.GetObject("checkBoxContrast.ImageOver")));
            this.checkBoxContrast.ImageSpecial = null;
            this.checkBoxContrast.ImageWidthStretched = true;
            this.checkBoxContrast.Mode = TalvaTia.CarmelSpeedButtonMode.OneClick;
            this.checkBoxContrast.Name = "checkBoxContrast";
            this.checkBoxContrast.NeighborButton = null;
            this.checkBoxContrast.SpecialFeature = false;
            this.checkBoxContrast.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.checkBoxContrast.TextLeftOffset = 35;
            this.checkBoxContrast.TextTopOffset = 0;
            this.checkBoxContrast.TwoLinesOfText = false;
            this.checkBoxContrast.CheckedChanged += new System.EventHandler(this.checkBoxContrast_CheckedChanged);
            // 
            // panelStabilizationWrapper
            // 
            resources.ApplyResources(this.panelStabilizationWrapper, "panelStabilizationWrapper");
            this.panelStabilizationWrapper.Controls.Add(this.panelStabilize);
            this.panelStabilizationWrapper.Controls.Add(this.panel6);
            this.panelStabilizationWrapper.Name = "panelStabilizationWrapper";
            // 
            // panelStabilize
            // 
            resources.ApplyResources(this.panelStabilize, "panelStabilize");
            this.panelStabilize.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.panelStabilize.BackgroundImageClient = null;
            this.panelStabilize.BackgroundImageTop = ((System.Drawing.Image)(resources.GetObject("panelStabilize.BackgroundImageTop")));
            this.panelStabilize.BackImageStyle = TalvaTia.CarmelPanel.ImageStyle.TileUpDown;
            this.panelStabilize.Controls.Add(this.textBoxBorderCrop);
            this.panelStabilize.Controls.Add(this.labelBorderCrop);
            this.panelStabilize.Controls.Add(this.trackBarBorderCrop);
            this.panelStabilize.Name = "panelStabilize";
            this.panelStabilize.ReceiveMouseEvents = true;
            this.panelStabilize.Layout += new System.Windows.Forms.LayoutEventHandler(this.panelStabilize_Layout);
            // 
            // textBoxBorderCrop
            // 
            resources.ApplyResources(this.textBoxBorderCrop, "textBoxBorderCrop");
            this.textBoxBorderCrop.BackColor = System.Drawing.Color.Transparent;
            this.textBoxBorderCrop.CutLeftEdge = false;
            this.textBoxBorderCrop.CutRightEdge = false;
            this.textBoxBorderCrop.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxBorderCrop.MaxLength = 32767;
            this.textBoxBorderCrop.Multiline = false;
            this.textBoxBorderCrop.MultilineHeight = 21;
            this.textBoxBorderCrop.Name = "textBoxBorderCrop";
            this.textBoxBorderCrop.PasswordChar = '\0';
            this.textBoxBorderCrop.ReadOnly = false;
            this.textBoxBorderCrop.TabStop = false;
            this.textBoxBorderCrop.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxBorderCrop.UseSystemPasswordChar = false;
            // 
            // labelBorderCrop
            // 
            resources.ApplyResources(this.labelBorderCrop, "labelBorderCrop");
            this.labelBorderCrop.BackColor = System.Drawing.Color.Transparent;
            this.labelBorderCrop.Name = "labelBorderCrop";
            // 
            // trackBarBorderCrop
            // 
            resources.ApplyResources(this.trackBarBorderCrop, "trackBarBorderCrop");
            this.trackBarBorderCrop.BackColor = System.Drawing.Color.Transparent;
            this.trackBarBorderCrop.BarLeft = 0;
            this.trackBarBorderCrop.DefaultValue = -1;
            this.trackBarBorderCrop.DrawFocusedRect = false;
            this.trackBarBorderCrop.ImageBack = null;
            this.trackBarBorderCrop.ImageBar = ((System.Drawing.Bitmap)(resources.GetObject("trackBarBorderCrop.ImageBar")));
            this.trackBarBorderCrop.ImageKnobDisabled = ((System.Drawing.Bitmap)(resources.GetObject("trackBarBorderCrop.ImageKnobDisabled")));
            this.trackBarBorderCrop.ImageKnobDown = ((System.Drawing.Bitmap)(resources.GetObject("trackBarBorderCrop.ImageKnobDown")));
            this.trackBarBorderCrop.ImageKnobNorm = ((System.Drawing.Bitmap)(resources.GetObject("trackBarBorderCrop.ImageKnobNorm")));
            this.trackBarBorderCrop.ImageKnobOver = ((System.Drawing.Bitmap)(resources.GetObject("trackBarBorderCrop.ImageKnobOver")));
            this.trackBarBorderCrop.ImageTick = ((System.Drawing.Bitmap)(resources.GetObject("trackBarBorderCrop.ImageTick")));
            this.trackBarBorderCrop.KnobTop = 0;
            this.trackBarBorderCrop.LargeChange = 1;
            this.trackBarBorderCrop.LockingValue = -1;
            this.trackBarBorderCrop.Maximum = 20;
            this.trackBarBorderCrop.Minimum = 0;
            this.trackBarBorderCrop.Name = "trackBarBorderCrop";
            this.trackBarBorderCrop.ProcessMouseWheel = true;
            this.trackBarBorderCrop.RenderBar = true;
            this.trackBarBorderCrop.ScrollingIdle = 250;
            this.trackBarBorderCrop.SmallChange = 5;
            this.trackBarBorderCrop.TickFrequency = 5;
            this.trackBarBorderCrop.TickMarks = TalvaTia.CarmelTrackBarShowTickMarks.Bottom;
            this.trackBarBorderCrop.Value = 15;
            this.trackBarBorderCrop.MouseCaptureChanged += new System.EventHandler(this.trackBar_MouseCaptureChanged);
            this.trackBarBorderCrop.MouseLeave += new System.EventHandler(this.trackBar_MouseLeave);
            this.trackBarBorderCrop.Scroll += new System.EventHandler(this.trackBarBorderCrop_Scroll);
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.panel6.Controls.Add(this.checkBoxStabilization);
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            // 
            // panelAspectRatioWrapper
            // 
            resources.ApplyResources(this.panelAspectRatioWrapper, "panelAspectRatioWrapper");
            this.panelAspectRatioWrapper.Controls.Add(this.panelAspect);
            this.panelAspectRatioWrapper.Controls.Add(this.panel10);
            this.panelAspectRatioWrapper.Name = "panelAspectRatioWrapper";
            // 
            // panelAspect
            // 
            resources.ApplyResources(this.panelAspect, "panelAspect");
            this.panelAspect.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.panelAspect.BackgroundImageClient = null;
            this.panelAspect.BackgroundImageTop = ((System.Drawing.Image)(resources.GetObject("panelAspect.BackgroundImageTop")));
            this.panelAspect.BackImageStyle = TalvaTia.CarmelPanel.ImageStyle.TileUpDown;
            this.panelAspect.Controls.Add(this.comboBoxAspectRatio);
            this.panelAspect.Controls.Add(this.label9);
            this.panelAspect.Name = "panelAspect";
            this.panelAspect.ReceiveMouseEvents = true;
            // 
            // comboBoxAspectRatio
            // 
            this.comboBoxAspectRatio.BackColor = System.Drawing.Color.Transparent;
            this.comboBoxAspectRatio.ButtonImage = global::DrareLio.Properties.Resources.sort_btn_up;
            this.comboBoxAspectRatio.ButtonImageDown = global::DrareLio.Properties.Resources.sort_btn_down;
            this.comboBoxAspectRatio.ButtonImageOver = global::DrareLio.Properties.Resources.sort_btn_over;
            this.comboBoxAspectRatio.ButtonWidth = 28;
            this.comboBoxAspectRatio.DrawMode = System.Windows.Forms.DrawMode.Normal;
            this.comboBoxAspectRatio.DropDownHeight = 106;
            this.comboBoxAspectRatio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAspectRatio.DropDownWidth = 190;
            this.comboBoxAspectRatio.DroppedDown = false;
            resources.ApplyResources(this.comboBoxAspectRatio, "comboBoxAspectRatio");
            this.comboBoxAspectRatio.ForeColor = System.Drawing.SystemColors.ControlText;
            this.comboBoxAspectRatio.FormattingEnabled = true;
            this.comboBoxAspectRatio.Items.AddRange(new object[] {
            resources.GetString("comboBoxAspectRatio.Items"),
            resources.GetString("comboBoxAspectRatio.Items1"),
            resources.GetString("comboBoxAspectRatio.Items2"),
            resources.GetString("comboBoxAspectRatio.Items3")});
            this.comboBoxAspectRatio.Name = "comboBoxAspectRatio";
            this.comboBoxAspectRatio.SelectedIndex = 0;
            this.comboBoxAspectRatio.SelectedIndexChanged += new System.EventHandler(this.comboBoxAspectRatio_SelectedIndexChanged);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Name = "label9";
            // 
            // panel10
            // 
            this.panel10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.panel10.Controls.Add(this.checkBoxAspectRatio);
            resources.ApplyResources(this.panel10, "panel10");
            this.panel10.Name = "panel10";
            // 
            // checkBoxAspectRatio
            // 
            this.checkBoxAspectRatio.Activated = false;
            this.checkBoxAspectRatio.AnimImageList = this.imageListAnim;
            this.checkBoxAspectRatio.AnimImageOver = ((System.Drawing.Image)(resources.GetObject("checkBoxAspectRatio.AnimImageOver")));
            this.checkBoxAspectRatio.AnimImageOverChecked = ((System.Drawing.Image)(resources.GetObject("checkBoxAspectRatio.AnimImageOverChecked")));
            this.checkBoxAspectRatio.AnimLocation = new System.Drawing.Point(0, 0);
            this.checkBoxAspectRatio.AnimSpeedFPS = 10;
            this.checkBoxAspectRatio.Checked = false;
            resources.ApplyResources(this.checkBoxAspectRatio, "checkBoxAspectRatio");
            this.checkBoxAspectRatio.DrawBorder = false;
            this.checkBoxAspectRatio.ForegroundControl = null;
            this.checkBoxAspectRatio.HoodOver = false;
            this.checkBoxAspectRatio.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxAspectRatio.Image")));
            this.checkBoxAspectRatio.ImageActivated = ((System.Drawing.Image)(resources.GetObject("checkBoxAspectRatio.ImageActivated")));
            this.checkBoxAspectRatio.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxAspectRatio.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("checkBoxAspectRatio.ImageDisabled")));
            this.checkBoxAspectRatio.ImageDown = ((System.Drawing.Image)(resources.GetObject("checkBoxAspectRatio.ImageDown")));
            this.checkBoxAspectRatio.ImageDownOver = ((System.Drawing.Image)(resources.GetObject("checkBoxAspectRatio.ImageDownOver")));
            this.checkBoxAspectRatio.ImageHood = ((System.Drawing.Image)(resources.GetObject("checkBoxAspectRatio.ImageHood")));
            this.checkBoxAspectRatio.ImageOver = ((System.Drawing.Image)(resources.GetObject("checkBoxAspectRatio.ImageOver")));
            this.checkBoxAspectRatio.ImageSpecial = null;
            this.checkBoxAspectRatio.ImageWidthStretched = true;
            this.checkBoxAspectRatio.Mode = TalvaTia.CarmelSpeedButtonMode.OneClick;
            this.checkBoxAspectRatio.Name = "checkBoxAspectRatio";
            this.checkBoxAspectRatio.NeighborButton = null;
            this.checkBoxAspectRatio.SpecialFeature = false;
            this.checkBoxAspectRatio.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.checkBoxAspectRatio.TextLeftOffset = 35;
            this.checkBoxAspectRatio.TextTopOffset = 0;
            this.checkBoxAspectRatio.TwoLinesOfText = false;
            this.checkBoxAspectRatio.CheckedChanged += new System.EventHandler(this.checkBoxAspectRatio_CheckedChanged);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // carmelPanel1
            // 
            resources.ApplyResources(this.carmelPanel1, "carmelPanel1");
            this.carmelPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.carmelPanel1.BackgroundImageClient = null;
            this.carmelPanel1.BackgroundImageTop = ((System.Drawing.Image)(resources.GetObject("carmelPanel1.BackgroundImageTop")));
            this.carmelPanel1.BackImageStyle = TalvaTia.CarmelPanel.ImageStyle.TileUpDown;
            this.carmelPanel1.Name = "carmelPanel1";
            this.carmelPanel1.ReceiveMouseEvents = true;
            // 
            // carmelRenderedSpeedButton1
            // 
            this.carmelRenderedSpeedButton1.ButtonSkinHeight = -1;
            this.carmelRenderedSpeedButton1.ButtonSkinWidth = 96;
            this.carmelRenderedSpeedButton1.Checked = false;
            this.carmelRenderedSpeedButton1.DisabledIconOpacity = ((byte)(255));
            this.carmelRenderedSpeedButton1.DisabledOpacity = ((byte)(255));
            this.carmelRenderedSpeedButton1.DisabledPreservesCheckedState = false;
            this.carmelRenderedSpeedButton1.DrawBorder = false;
            resources.ApplyResources(this.carmelRenderedSpeedButton1, "carmelRenderedSpeedButton1");
            this.carmelRenderedSpeedButton1.ForegroundControl = null;
            this.carmelRenderedSpeedButton1.HoodOver = false;
            this.carmelRenderedSpeedButton1.Image = ((System.Drawing.Image)(resources.GetObject("carmelRenderedSpeedButton1.Image")));
            this.carmelRenderedSpeedButton1.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.carmelRenderedSpeedButton1.ImageDisabled = null;
            this.carmelRenderedSpeedButton1.ImageDown = null;
            this.carmelRenderedSpeedButton1.ImageDownOver = null;
            this.carmelRenderedSpeedButton1.ImageHood = null;
            this.carmelRenderedSpeedButton1.ImageIcon = null;
            this.carmelRenderedSpeedButton1.ImageIconDisabled = null;
            this.carmelRenderedSpeedButton1.ImageIconDown = null;
            this.carmelRenderedSpeedButton1.ImageIconDownOver = null;
            this.carmelRenderedSpeedButton1.ImageIconOver = null;
            this.carmelRenderedSpeedButton1.ImageIconPosition = new System.Drawing.Point(0, 0);
            this.carmelRenderedSpeedButton1.ImageOver = null;
            this.carmelRenderedSpeedButton1.ImageWidthStretched = false;
            this.carmelRenderedSpeedButton1.Mode = TalvaTia.CarmelSpeedButtonMode.OneClick;
            this.carmelRenderedSpeedButton1.Name = "carmelRenderedSpeedButton1";
            this.carmelRenderedSpeedButton1.NeighborButton = null;
            this.carmelRenderedSpeedButton1.RenderButtonOnTextChange = true;
            this.carmelRenderedSpeedButton1.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Small;
            this.carmelRenderedSpeedButton1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.carmelRenderedSpeedButton1.TextLeftOffset = 0;
            this.carmelRenderedSpeedButton1.TextTopOffset = 0;
            this.carmelRenderedSpeedButton1.TwoLinesOfText = false;
            // 
            // carmelTextBox1
            // 
            resources.ApplyResources(this.carmelTextBox1, "carmelTextBox1");
            this.carmelTextBox1.BackColor = System.Drawing.Color.White;
            this.carmelTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.carmelTextBox1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.carmelTextBox1.FrameImage = ((System.Drawing.Image)(resources.GetObject("carmelTextBox1.FrameImage")));
            this.carmelTextBox1.FrameImageDisabled = ((System.Drawing.Image)(resources.GetObject("carmelTextBox1.FrameImageDisabled")));
            this.carmelTextBox1.MasterTrackBar = this.carmelTrackBar1;
            this.carmelTextBox1.Name = "carmelTextBox1";
            this.carmelTextBox1.ReadOnly = true;
            this.carmelTextBox1.TabStop = false;
            // 
            // carmelTrackBar1
            // 
            resources.ApplyResources(this.carmelTrackBar1, "carmelTrackBar1");
            this.carmelTrackBar1.BackColor = System.Drawing.Color.Transparent;
            this.carmelTrackBar1.BarLeft = 0;
            this.carmelTrackBar1.DefaultValue = -1;
            this.carmelTrackBar1.DrawFocusedRect = false;
            this.carmelTrackBar1.ImageBack = null;
            this.carmelTrackBar1.ImageBar = ((System.Drawing.Bitmap)(resources.GetObject("carmelTrackBar1.ImageBar")));
            this.carmelTrackBar1.ImageKnobDisabled = ((System.Drawing.Bitmap)(resources.GetObject("carmelTrackBar1.ImageKnobDisabled")));
            this.carmelTrackBar1.ImageKnobDown = ((System.Drawing.Bitmap)(resources.GetObject("carmelTrackBar1.ImageKnobDown")));
            this.carmelTrackBar1.ImageKnobNorm = ((System.Drawing.Bitmap)(resources.GetObject("carmelTrackBar1.ImageKnobNorm")));
            this.carmelTrackBar1.ImageKnobOver = ((System.Drawing.Bitmap)(resources.GetObject("carmelTrackBar1.ImageKnobOver")));
            this.carmelTrackBar1.ImageTick = ((System.Drawing.Bitmap)(resources.GetObject("carmelTrackBar1.ImageTick")));
            this.carmelTrackBar1.KnobTop = 0;
            this.carmelTrackBar1.LargeChange = 1;
            this.carmelTrackBar1.LockingValue = 50;
            this.carmelTrackBar1.Maximum = 100;
            this.carmelTrackBar1.Minimum = 0;
            this.carmelTrackBar1.Name = "carmelTrackBar1";
            this.carmelTrackBar1.ProcessMouseWheel = true;
            this.carmelTrackBar1.RenderBar = false;
            this.carmelTrackBar1.ScrollingIdle = 250;
            this.carmelTrackBar1.SmallChange = 1;
            this.carmelTrackBar1.TickFrequency = 10;
            this.carmelTrackBar1.TickMarks = TalvaTia.CarmelTrackBarShowTickMarks.TopLeft;
            this.carmelTrackBar1.Value = 50;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Name = "label5";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Name = "label7";
            // 
            // carmelTrackBar2
            // 
            resources.ApplyResources(this.carmelTrackBar2, "carmelTrackBar2");
            this.carmelTrackBar2.BackColor = System.Drawing.Color.Transparent;
            this.carmelTrackBar2.BarLeft = 0;
            this.carmelTrackBar2.DefaultValue = -1;
            this.carmelTrackBar2.DrawFocusedRect = false;
            this.carmelTrackBar2.ImageBack = null;
            this.carmelTrackBar2.ImageBar = ((System.Drawing.Bitmap)(resources.GetObject("carmelTrackBar2.ImageBar")));
            this.carmelTrackBar2.ImageKnobDisabled = ((System.Drawing.Bitmap)(resources.GetObject("carmelTrackBar2.ImageKnobDisabled")));
            this.carmelTrackBar2.ImageKnobDown = ((System.Drawing.Bitmap)(resources.GetObject("carmelTrackBar2.ImageKnobDown")));
            this.carmelTrackBar2.ImageKnobNorm = ((System.Drawing.Bitmap)(resources.GetObject("carmelTrackBar2.ImageKnobNorm")));
            this.carmelTrackBar2.ImageKnobOver = ((System.Drawing.Bitmap)(resources.GetObject("carmelTrackBar2.ImageKnobOver")));
            this.carmelTrackBar2.ImageTick = ((System.Drawing.Bitmap)(resources.GetObject("carmelTrackBar2.ImageTick")));
            this.carmelTrackBar2.KnobTop = 0;
            this.carmelTrackBar2.LargeChange = 10;
            this.carmelTrackBar2.LockingValue = 50;
            this.carmelTrackBar2.Maximum = 100;
            this.carmelTrackBar2.Minimum = 0;
            this.carmelTrackBar2.Name = "carmelTrackBar2";
            this.carmelTrackBar2.ProcessMouseWheel = true;
            this.carmelTrackBar2.RenderBar = false;
            this.carmelTrackBar2.ScrollingIdle = 250;
            this.carmelTrackBar2.SmallChange = 2;
            this.carmelTrackBar2.TickFrequency = 25;
            this.carmelTrackBar2.TickMarks = TalvaTia.CarmelTrackBarShowTickMarks.TopLeft;
            this.carmelTrackBar2.Value = 50;
            // 
            // carmelTrackBar3
            // 
            resources.ApplyResources(this.carmelTrackBar3, "carmelTrackBar3");
            this.carmelTrackBar3.BackColor = System.Drawing.Color.Transparent;
            this.carmelTrackBar3.BarLeft = 0;
            this.carmelTrackBar3.DefaultValue = -1;
            this.carmelTrackBar3.DrawFocusedRect = false;
            this.carmelTrackBar3.ImageBack = null;
            this.carmelTrackBar3.ImageBar = ((System.Drawing.Bitmap)(resources.GetObject("carmelTrackBar3.ImageBar")));
            this.carmelTrackBar3.ImageKnobDisabled = ((System.Drawing.Bitmap)(resources.GetObject("carmelTrackBar3.ImageKnobDisabled")));
            this.carmelTrackBar3.ImageKnobDown = ((System.Drawing.Bitmap)(resources.GetObject("carmelTrackBar3.ImageKnobDown")));
            this.carmelTrackBar3.ImageKnobNorm = ((System.Drawing.Bitmap)(resources.GetObject("carmelTrackBar3.ImageKnobNorm")));
            this.carmelTrackBar3.ImageKnobOver = ((System.Drawing.Bitmap)(resources.GetObject("carmelTrackBar3.ImageKnobOver")));
            this.carmelTrackBar3.ImageTick = ((System.Drawing.Bitmap)(resources.GetObject("carmelTrackBar3.ImageTick")));
            this.carmelTrackBar3.KnobTop = 0;
            this.carmelTrackBar3.LargeChange = 1;
            this.carmelTrackBar3.LockingValue = -1;
            this.carmelTrackBar3.Maximum = 100;
            this.carmelTrackBar3.Minimum = 0;
            this.carmelTrackBar3.Name = "carmelTrackBar3";
            this.carmelTrackBar3.ProcessMouseWheel = true;
            this.carmelTrackBar3.RenderBar = true;
            this.carmelTrackBar3.ScrollingIdle = 250;
            this.carmelTrackBar3.SmallChange = 1;
            this.carmelTrackBar3.TickFrequency = 10;
            this.carmelTrackBar3.TickMarks = TalvaTia.CarmelTrackBarShowTickMarks.Bottom;
            this.carmelTrackBar3.Value = 50;
            this.carmelTrackBar3.MouseCaptureChanged += new System.EventHandler(this.trackBar_MouseCaptureChanged);
            this.carmelTrackBar3.Scroll += new System.EventHandler(this.trackBarFillLight_Scroll);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Name = "label8";
            // 
            // carmelTrackBar4
            // 
            resources.ApplyResources(this.carmelTrackBar4, "carmelTrackBar4");
            this.carmelTrackBar4.BackColor = System.Drawing.Color.Transparent;
            this.carmelTrackBar4.BarLeft = 0;
            this.carmelTrackBar4.DefaultValue = -1;
            this.carmelTrackBar4.DrawFocusedRect = false;
            this.carmelTrackBar4.ImageBack = null;
            this.carmelTrackBar4.ImageBar = ((System.Drawing.Bitmap)(resources.GetObject("carmelTrackBar4.ImageBar")));
            this.carmelTrackBar4.ImageKnobDisabled = ((System.Drawing.Bitmap)(resources.GetObject("carmelTrackBar4.ImageKnobDisabled")));
            this.carmelTrackBar4.ImageKnobDown = ((System.Drawing.Bitmap)(resources.GetObject("carmelTrackBar4.ImageKnobDown")));
            this.carmelTrackBar4.ImageKnobNorm = ((System.Drawing.Bitmap)(resources.GetObject("carmelTrackBar4.ImageKnobNorm")));
            this.carmelTrackBar4.ImageKnobOver = ((System.Drawing.Bitmap)(resources.GetObject("carmelTrackBar4.ImageKnobOver")));
            this.carmelTrackBar4.ImageTick = ((System.Drawing.Bitmap)(resources.GetObject("carmelTrackBar4.ImageTick")));
            this.carmelTrackBar4.KnobTop = 0;
            this.carmelTrackBar4.LargeChange = 1;
            this.carmelTrackBar4.LockingValue = -1;
            this.carmelTrackBar4.Maximum = 255;
            this.carmelTrackBar4.Minimum = 0;
            this.carmelTrackBar4.Name = "carmelTrackBar4";
            this.carmelTrackBar4.ProcessMouseWheel = true;
            this.carmelTrackBar4.RenderBar = false;
            this.carmelTrackBar4.ScrollingIdle = 250;
            this.carmelTrackBar4.SmallChange = 1;
            this.carmelTrackBar4.TickFrequency = 16;
            this.carmelTrackBar4.TickMarks = TalvaTia.CarmelTrackBarShowTickMarks.Bottom;
            this.carmelTrackBar4.Value = 50;
            this.carmelTrackBar4.MouseCaptureChanged += new System.EventHandler(this.trackBar_MouseCaptureChanged);
            this.carmelTrackBar4.Scroll += new System.EventHandler(this.trackBarShadows_Scroll);
            // 
            // carmelTrackBar5
            // 
            resources.ApplyResources(this.carmelTrackBar5, "carmelTrackBar5");
            this.carmelTrackBar5.BackColor = System.Drawing.Color.Transparent;
            this.carmelTrackBar5.BarLeft = 0;
            this.carmelTrackBar5.DefaultValue = -1;
            this.carmelTrackBar5.DrawFocusedRect = false;
            this.carmelTrackBar5.ImageBack = null;
            this.carmelTrackBar5.ImageBar = ((System.Drawing.Bitmap)(resources.GetObject("carmelTrackBar5.ImageBar")));
            this.carmelTrackBar5.ImageKnobDisabled = ((System.Drawing.Bitmap)(resources.GetObject("carmelTrackBar5.ImageKnobDisabled")));
            this.carmelTrackBar5.ImageKnobDown = ((System.Drawing.Bitmap)(resources.GetObject("carmelTrackBar5.ImageKnobDown")));
            this.carmelTrackBar5.ImageKnobNorm = ((System.Drawing.Bitmap)(resources.GetObject("carmelTrackBar5.ImageKnobNorm")));
            this.carmelTrackBar5.ImageKnobOver = ((System.Drawing.Bitmap)(resources.GetObject("carmelTrackBar5.ImageKnobOver")));
            this.carmelTrackBar5.ImageTick = ((System.Drawing.Bitmap)(resources.GetObject("carmelTrackBar5.ImageTick")));
            this.carmelTrackBar5.KnobTop = 0;
            this.carmelTrackBar5.LargeChange = 1;
            this.carmelTrackBar5.LockingValue = -1;
            this.carmelTrackBar5.Maximum = 255;
            this.carmelTrackBar5.Minimum = 0;
            this.carmelTrackBar5.Name = "carmelTrackBar5";
            this.carmelTrackBar5.ProcessMouseWheel = true;
            this.carmelTrackBar5.RenderBar = false;
            this.carmelTrackBar5.ScrollingIdle = 250;
            this.carmelTrackBar5.SmallChange = 1;
            this.carmelTrackBar5.TickFrequency = 16;
            this.carmelTrackBar5.TickMarks = TalvaTia.CarmelTrackBarShowTickMarks.Bottom;
            this.carmelTrackBar5.Value = 3;
            this.carmelTrackBar5.MouseCaptureChanged += new System.EventHandler(this.trackBar_MouseCaptureChanged);
            this.carmelTrackBar5.Scroll += new System.EventHandler(this.trackBarHighlights_Scroll);
            // 
            // panelTopSeparatorLine
            // 
            this.panelTopSeparatorLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            resources.ApplyResources(this.panelTopSeparatorLine, "panelTopSeparatorLine");
            this.panelTopSeparatorLine.Name = "panelTopSeparatorLine";
            this.panelTopSeparatorLine.Paint += new System.Windows.Forms.PaintEventHandler(this.panelTopSeparatorLine_Paint);
            // 
            // panelFilters
            // 
            this.panelFilters.Controls.Add(this.vScrollBarFixSettings);
            this.panelFilters.Controls.Add(this.panelScroller);
            resources.ApplyResources(this.panelFilters, "panelFilters");
            this.panelFilters.Name = "panelFilters";
            // 
            // timerRefresh
            // 
            this.timerRefresh.Enabled = true;
            this.timerRefresh.SynchronizingObject = this;
            this.timerRefresh.Elapsed += new System.Timers.ElapsedEventHandler(this.timerRefresh_Elapsed);
            // 
            // FixSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.Controls.Add(this.panelFilters);
            this.Controls.Add(this.panelTopSeparatorLine);
            this.DoubleBuffered = true;
            this.MaximumSize = new System.Drawing.Size(2000, 2000);
            this.MinimumSize = new System.Drawing.Size(245, 0);
            this.Name = "FixSettings";
            this.Resize += new System.EventHandler(this.FixSettings_Resize);
            this.MouseEnter += new System.EventHandler(this.fixSettings_MouseEnter);
            this.panelScroller.ResumeLayout(false);
            this.panelScroller.PerformLayout();
            this.panelVintageWrapper.ResumeLayout(false);
            this.panelVintage.ResumeLayout(false);
            this.panelVintage.PerformLayout();
            this.panel9.ResumeLayout(false);
            this.panelNoiseWrapper.ResumeLayout(false);
            this.panelNoise.ResumeLayout(false);
            this.panelNoise.PerformLayout();
            this.panelNoiseHeader.ResumeLayout(false);
            this.panelGlowWrapper.ResumeLayout(false);
            this.panelGlow.ResumeLayout(false);
            this.panelGlow.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panelColorizeWrapper.ResumeLayout(false);
            this.panelColrize.ResumeLayout(false);
            this.panelColrize.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panelSmoothFlowWrapper.ResumeLayout(false);
            this.panelSmoothFlow.ResumeLayout(false);
            this.panelSmoothFlow.PerformLayout();
            this.panelSmoothFlowHeader.ResumeLayout(false);
            this.panel2xSuperResWrapper.ResumeLayout(false);
            this.panel2xSuperRes.ResumeLayout(false);
            this.panel2xSuperResHeader.ResumeLayout(false);
            this.panelSuperResolutionWrapper.ResumeLayout(false);
            this.panelSuperResolution.ResumeLayout(false);
            this.panelSuperResolution.PerformLayout();
            this.panel8.ResumeLayout(false);
            this.panelDeinterlacingWrapper.ResumeLayout(false);
            this.panelDeinterlacing.ResumeLayout(false);
            this.panelDeinterlacing.PerformLayout();
            this.panelDeinterlacingHeader.ResumeLayout(false);
            this.panelSharpenWrapper.ResumeLayout(false);
            this.panelSharpen.ResumeLayout(false);
            this.panelSharpen.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panelColorWrapper.ResumeLayout(false);
            this.panelLightColor.ResumeLayout(false);
            this.panelLightColor.PerformLayout();
            this.panel11.ResumeLayout(false);
            this.panelContrastWrapper.ResumeLayout(false);
            this.panelContrast.ResumeLayout(false);
            this.panelContrast.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panelStabilizationWrapper.ResumeLayout(false);
            this.panelStabilize.ResumeLayout(false);
            this.panelStabilize.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panelAspectRatioWrapper.ResumeLayout(false);
            this.panelAspect.ResumeLayout(false);
            this.panelAspect.PerformLayout();
            this.panel10.ResumeLayout(false);
            this.panelFilters.ResumeLayout(false);
            this.panelFilters.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timerRefresh)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
