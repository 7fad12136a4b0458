namespace DrareLio
{
    partial class FixSettingsBasic
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FixSettingsBasic));
            this.timerRefresh = new System.Windows.Forms.Timer(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.button2xResolution = new TalvaTia.CarmelRenderedSpeedButton();
            this.buttonStabilize = new TalvaTia.CarmelRenderedSpeedButton();
            this.buttonLight = new TalvaTia.CarmelRenderedSpeedButton();
            this.buttonSharpen = new TalvaTia.CarmelRenderedSpeedButton();
            this.buttonClean = new TalvaTia.CarmelRenderedSpeedButton();
            this.buttonColor = new TalvaTia.CarmelRenderedSpeedButton();
            this.buttonDeinterlace = new TalvaTia.CarmelRenderedSpeedButton();
            this.vScrollBar1 = new TalvaTia.CarmelVScrollBar();
            this.panelButtons = new TalvaTia.CarmelScrollablePanel();
            this.buttonGoToEffects = new TalvaTia.CarmelRenderedButton();
            this.panelFillLight = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.trackBarFillLight = new TalvaTia.CarmelTrackBar();
            this.labelCleanMed = new System.Windows.Forms.Label();
            this.rgn2xResolutionDisabled = new TalvaTia.CarmelTransparentRegion();
            this.labelColor = new System.Windows.Forms.Label();
            this.labelStabilize = new System.Windows.Forms.Label();
            this.labelLight = new System.Windows.Forms.Label();
            this.labelSharpen = new System.Windows.Forms.Label();
            this.label2xResolution = new System.Windows.Forms.Label();
            this.labelDeinterlace = new System.Windows.Forms.Label();
            this.labelClean = new System.Windows.Forms.Label();
            this.panelButtons.SuspendLayout();
            this.panelFillLight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // timerRefresh
            // 
            this.timerRefresh.Enabled = true;
            this.timerRefresh.Tick += new System.EventHandler(this.timerRefresh_Tick);
            // 
            // toolTip
            // 
            this.toolTip.Popup += new System.Windows.Forms.PopupEventHandler(this.toolTip_Popup);
            // 
            // button2xResolution
            // 
            this.button2xResolution.AccessibleDescription = null;
            this.button2xResolution.AccessibleName = null;
            resources.ApplyResources(this.button2xResolution, "button2xResolution");
            this.button2xResolution.BackColor = System.Drawing.Color.Transparent;
            this.button2xResolution.BackgroundImage = null;
            this.button2xResolution.ButtonSkinHeight = -1;
            this.button2xResolution.ButtonSkinWidth = -1;
            this.button2xResolution.Checked = false;
            this.button2xResolution.DisabledIconOpacity = ((byte)(255));
            this.button2xResolution.DisabledOpacity = ((byte)(255));
            this.button2xResolution.DisabledPreservesCheckedState = false;
            this.button2xResolution.DrawBorder = false;
            this.button2xResolution.ForegroundControl = null;
            this.button2xResolution.HoodOver = false;
            this.button2xResolution.Image = ((System.Drawing.Image)(resources.GetObject("button2xResolution.Image")));
            this.button2xResolution.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button2xResolution.ImageDisabled = null;
            this.button2xResolution.ImageDown = null;
            this.button2xResolution.ImageDownOver = null;
            this.button2xResolution.ImageHood = null;
            this.button2xResolution.ImageIcon = global::DrareLio.Properties.Resources.filter_2xresolution_icon;
            this.button2xResolution.ImageIconDisabled = global::DrareLio.Properties.Resources.filter_2xresolution_icon;
            this.button2xResolution.ImageIconDown = global::DrareLio.Properties.Resources.filter_2xresolution_icon;
            this.button2xResolution.ImageIconDownOver = global::DrareLio.Properties.Resources.filter_2xresolution_icon;
            this.button2xResolution.ImageIconOver = global::DrareLio.Properties.Resources.filter_2xresolution_over_icon;
            this.button2xResolution.ImageIconPosition = new System.Drawing.Point(10, 10);
            this.button2xResolution.ImageOver = null;
            this.button2xResolution.ImageWidthStretched = false;
            this.button2xResolution.Mode = TalvaTia.CarmelSpeedButtonMode.Check;
            this.button2xResolution.Name = "button2xResolution";
            this.button2xResolution.NeighborButton = null;
            this.button2xResolution.RenderButtonOnTextChange = true;
            this.button2xResolution.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Regular;
            this.button2xResolution.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button2xResolution.TextLeftOffset = 2;
            this.button2xResolution.TextTopOffset = 86;
            this.toolTip.SetToolTip(this.button2xResolution, resources.GetString("button2xResolution.ToolTip"));
            this.button2xResolution.TwoLinesOfText = true;
            this.button2xResolution.VisibleChanged += new System.EventHandler(this.button_VisibleChange);
            this.button2xResolution.CheckedChanged += new System.EventHandler(this.button2xResolution_CheckedChanged);
            this.button2xResolution.EnabledChanged += new System.EventHandler(this.button_EnabledChange);
            // 
            // buttonStabilize
            // 
            this.buttonStabilize.AccessibleDescription = null;
            this.buttonStabilize.AccessibleName = null;
            resources.ApplyResources(this.buttonStabilize, "buttonStabilize");
            this.buttonStabilize.BackColor = System.Drawing.Color.Transparent;
            this.buttonStabilize.BackgroundImage = null;
            this.buttonStabilize.ButtonSkinHeight = -1;
            this.buttonStabilize.ButtonSkinWidth = -1;
            this.buttonStabilize.Checked = false;
            this.buttonStabilize.DisabledIconOpacity = ((byte)(255));
            this.buttonStabilize.DisabledOpacity = ((byte)(255));
            this.buttonStabilize.DisabledPreservesCheckedState = false;
            this.buttonStabilize.DrawBorder = false;
            this.buttonStabilize.ForegroundControl = null;
            this.buttonStabilize.HoodOver = false;
            this.buttonStabilize.Image = ((System.Drawing.Image)(resources.GetObject("buttonStabilize.Image")));
            this.buttonStabilize.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonStabilize.ImageDisabled = null;
            this.buttonStabilize.ImageDown = null;
            this.buttonStabilize.ImageDownOver = null;
            this.buttonStabilize.ImageHood = null;
            this.buttonStabilize.ImageIcon = global::DrareLio.Properties.Resources.filter_stabilize_icon;
            this.buttonStabilize.ImageIconDisabled = global::DrareLio.Properties.Resources.filter_stabilize_icon;
            this.buttonStabilize.ImageIconDown = global::DrareLio.Properties.Resources.filter_stabilize_icon;
            this.buttonStabilize.ImageIconDownOver = global::DrareLio.Properties.Resources.filter_stabilize_icon;
            this.buttonStabilize.ImageIconOver = global::DrareLio.Properties.Resources.filter_stabilize_over_icon;
            this.buttonStabilize.ImageIconPosition = new System.Drawing.Point(10, 10);
            this.buttonStabilize.ImageOver = null;
            this.buttonStabilize.ImageWidthStretched = false;
            this.buttonStabilize.Mode = TalvaTia.CarmelSpeedButtonMode.Check;
            this.buttonStabilize.Name = "buttonStabilize";
            this.buttonStabilize.NeighborButton = null;
            this.buttonStabilize.RenderButtonOnTextChange = true;
            this.buttonStabilize.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Regular;
            this.buttonStabilize.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonStabilize.TextLeftOffset = 2;
            this.buttonStabilize.TextTopOffset = 86;
            this.toolTip.SetToolTip(this.buttonStabilize, resources.GetString("buttonStabilize.ToolTip"));
            this.buttonStabilize.TwoLinesOfText = true;
            this.buttonStabilize.VisibleChanged += new System.EventHandler(this.button_VisibleChange);
            this.buttonStabilize.CheckedChanged += new System.EventHandler(this.buttonStabilize_CheckedChanged);
            this.buttonStabilize.EnabledChanged += new System.EventHandler(this.button_EnabledChange);
            // 
            // buttonLight
            // 
            this.buttonLight.AccessibleDescription = null;
            this.buttonLight.AccessibleName = null;
            resources.ApplyResources(this.buttonLight, "buttonLight");
            this.buttonLight.BackColor = System.Drawing.Color.Transparent;
            this.buttonLight.BackgroundImage = null;
            this.buttonLight.ButtonSkinHeight = -1;
            this.buttonLight.ButtonSkinWidth = -1;
            this.buttonLight.Checked = false;
            this.buttonLight.DisabledIconOpacity = ((byte)(255));
            this.buttonLight.DisabledOpacity = ((byte)(255));
            this.buttonLight.DisabledPreservesCheckedState = false;
            this.buttonLight.DrawBorder = false;
            this.buttonLight.ForegroundControl = null;
            this.buttonLight.HoodOver = false;
            this.buttonLight.Image = ((System.Drawing.Image)(resources.GetObject("buttonLight.Image")));
            this.buttonLight.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonLight.ImageDisabled = null;
            this.buttonLight.ImageDown = null;
            this.buttonLight.ImageDownOver = null;
            this.buttonLight.ImageHood = null;
            this.buttonLight.ImageIcon = global::DrareLio.Properties.Resources.filter_autocontrast_icon;
            this.buttonLight.ImageIconDisabled = global::DrareLio.Properties.Resources.filter_autocontrast_icon;
            this.buttonLight.ImageIconDown = global::DrareLio.Properties.Resources.filter_autocontrast_icon;
            this.buttonLight.ImageIconDownOver = global::DrareLio.Properties.Resources.filter_autocontrast_icon;
            this.buttonLight.ImageIconOver = global::DrareLio.Properties.Resources.filter_autocontrast_over_icon;
            this.buttonLight.ImageIconPosition = new System.Drawing.Point(10, 10);
            this.buttonLight.ImageOver = null;
            this.buttonLight.ImageWidthStretched = false;
            this.buttonLight.Mode = TalvaTia.CarmelSpeedButtonMode.Check;
            this.buttonLight.Name = "buttonLight";
            this.buttonLight.NeighborButton = null;
            this.buttonLight.RenderButtonOnTextChange = true;
            this.buttonLight.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Regular;
            this.buttonLight.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonLight.TextLeftOffset = 2;
            this.buttonLight.TextTopOffset = 86;
            this.toolTip.SetToolTip(this.buttonLight, resources.GetString("buttonLight.ToolTip"));
            this.buttonLight.TwoLinesOfText = true;
            this.buttonLight.VisibleChanged += new System.EventHandler(this.button_VisibleChange);
            this.buttonLight.CheckedChanged += new System.EventHandler(this.buttonLight_CheckedChanged);
            this.buttonLight.EnabledChanged += new System.EventHandler(this.button_EnabledChange);
            // 
            // buttonSharpen
            // 
            this.buttonSharpen.AccessibleDescription = null;
            this.buttonSharpen.AccessibleName = null;
            resources.ApplyResources(this.buttonSharpen, "buttonSharpen");
            this.buttonSharpen.BackColor = System.Drawing.Color.Transparent;
            this.buttonSharpen.BackgroundImage = null;
            this.buttonSharpen.ButtonSkinHeight = -1;
            this.buttonSharpen.ButtonSkinWidth = -1;
            this.buttonSharpen.Checked = false;
            this.buttonSharpen.DisabledIconOpacity = ((byte)(255));
            this.buttonSharpen.DisabledOpacity = ((byte)(255));
            this.buttonSharpen.DisabledPreservesCheckedState = false;
            this.buttonSharpen.DrawBorder = false;
            this.buttonSharpen.ForegroundControl = null;
            this.buttonSharpen.HoodOver = false;
            this.buttonSharpen.Image = ((System.Drawing.Image)(resources.GetObject("buttonSharpen.Image")));
            this.buttonSharpen.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonSharpen.ImageDisabled = null;
            this.buttonSharpen.ImageDown = null;
            this.buttonSharpen.ImageDownOver = null;
            this.buttonSharpen.ImageHood = null;
            this.buttonSharpen.ImageIcon = global::DrareLio.Properties.Resources.filter_sharpen_icon;
            this.buttonSharpen.ImageIconDisabled = global::DrareLio.Properties.Resources.filter_sharpen_icon;
            this.buttonSharpen.ImageIconDown = global::DrareLio.Properties.Resources.filter_sharpen_icon;
            this.buttonSharpen.ImageIconDownOver = global::DrareLio.Properties.Resources.filter_sharpen_icon;
            this.buttonSharpen.ImageIconOver = global::DrareLio.Properties.Resources.filter_sharpen_over_icon;
            this.buttonSharpen.ImageIconPosition = new System.Drawing.Point(10, 10);
            this.buttonSharpen.ImageOver = null;
            this.buttonSharpen.ImageWidthStretched = false;
            this.buttonSharpen.Mode = TalvaTia.CarmelSpeedButtonMode.Check;
            this.buttonSharpen.Name = "buttonSharpen";
            this.buttonSharpen.NeighborButton = null;
            this.buttonSharpen.RenderButtonOnTextChange = true;
            this.buttonSharpen.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Regular;
            this.buttonSharpen.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonSharpen.TextLeftOffset = 2;
            this.buttonSharpen.TextTopOffset = 86;
            this.toolTip.SetToolTip(this.buttonSharpen, resources.GetString("buttonSharpen.ToolTip"));
            this.buttonSharpen.TwoLinesOfText = true;
            this.buttonSharpen.VisibleChanged += new System.EventHandler(this.button_VisibleChange);
            this.buttonSharpen.CheckedChanged += new System.EventHandler(this.buttonSharpen_CheckedChanged);
            this.buttonSharpen.EnabledChanged += new System.EventHandler(this.button_EnabledChange);
            // 
            // buttonClean
            // 
            this.buttonClean.AccessibleDescription = null;
            this.buttonClean.AccessibleName = null;
            resources.ApplyResources(this.buttonClean, "buttonClean");
            this.buttonClean.BackColor = System.Drawing.Color.Transparent;
            this.buttonClean.BackgroundImage = null;
            this.buttonClean.ButtonSkinHeight = -1;
            this.buttonClean.ButtonSkinWidth = -1;
            this.buttonClean.Checked = false;
            this.buttonClean.DisabledIconOpacity = ((byte)(255));
            this.buttonClean.DisabledOpacity = ((byte)(255));
            this.buttonClean.DisabledPreservesCheckedState = false;
            this.buttonClean.DrawBorder = false;
            this.buttonClean.ForegroundControl = null;
            this.buttonClean.HoodOver = false;
            this.buttonClean.Image = ((System.Drawing.Image)(resources.GetObject("buttonClean.Image")));
            this.buttonClean.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonClean.ImageDisabled = null;
            this.buttonClean.ImageDown = null;
            this.buttonClean.ImageDownOver = null;
            this.buttonClean.ImageHood = null;
            this.buttonClean.ImageIcon = global::DrareLio.Properties.Resources.filter_clean_icon;
            this.buttonClean.ImageIconDisabled = global::DrareLio.Properties.Resources.filter_clean_icon;
            this.buttonClean.ImageIconDown = global::DrareLio.Properties.Resources.filter_clean_icon;
            this.buttonClean.ImageIconDownOver = global::DrareLio.Properties.Resources.filter_clean_icon;
            this.buttonClean.ImageIconOver = global::DrareLio.Properties.Resources.filter_clean_over_icon;
            this.buttonClean.ImageIconPosition = new System.Drawing.Point(10, 10);
            this.buttonClean.ImageOver = null;
            this.buttonClean.ImageWidthStretched = false;
            this.buttonClean.Mode = TalvaTia.CarmelSpeedButtonMode.Check;
            this.buttonClean.Name = "buttonClean";
            this.buttonClean.NeighborButton = null;
            this.buttonClean.RenderButtonOnTextChange = true;
            this.buttonClean.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Regular;
            this.buttonClean.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonClean.TextLeftOffset = 2;
            this.buttonClean.TextTopOffset = 86;
            this.toolTip.SetToolTip(this.buttonClean, resources.GetString("buttonClean.ToolTip"));
            this.buttonClean.TwoLinesOfText = true;
            this.buttonClean.VisibleChanged += new System.EventHandler(this.button_VisibleChange);
            this.buttonClean.Paint += new System.Windows.Forms.PaintEventHandler(this.buttonClean_Paint);
            this.buttonClean.CheckedChanged += new System.EventHandler(this.buttonClean_CheckedChanged);
            this.buttonClean.EnabledChanged += new System.EventHandler(this.button_EnabledChange);
            // 
            // buttonColor
            // 
            this.buttonColor.AccessibleDescription = null;
            this.buttonColor.AccessibleName = null;
            resources.ApplyResources(this.buttonColor, "buttonColor");
            this.buttonColor.BackColor = System.Drawing.Color.Transparent;
            this.buttonColor.BackgroundImage = null;
            this.buttonColor.ButtonSkinHeight = -1;
            this.buttonColor.ButtonSkinWidth = -1;
            this.buttonColor.Checked = false;
            this.buttonColor.DisabledIconOpacity = ((byte)(255));
            this.buttonColor.DisabledOpacity = ((byte)(255));
            this.buttonColor.DisabledPreservesCheckedState = false;
            this.buttonColor.DrawBorder = false;
            this.buttonColor.ForegroundControl = null;
            this.buttonColor.HoodOver = false;
            this.buttonColor.Image = ((System.Drawing.Image)(resources.GetObject("buttonColor.Image")));
            this.buttonColor.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonColor.ImageDisabled = null;
            this.buttonColor.ImageDown = null;
            this.buttonColor.ImageDownOver = null;
            this.buttonColor.ImageHood = null;
            this.buttonColor.ImageIcon = global::DrareLio.Properties.Resources.filter_wbalance_icon;
            this.buttonColor.ImageIconDisabled = global::DrareLio.Properties.Resources.filter_wbalance_icon;
            this.buttonColor.ImageIconDown = global::DrareLio.Properties.Resources.filter_wbalance_icon;
            this.buttonColor.ImageIconDownOver = global::DrareLio.Properties.Resources.filter_wbalance_icon;
            this.buttonColor.ImageIconOver = global::DrareLio.Properties.Resources.filter_wbalance_over_icon;
            this.buttonColor.ImageIconPosition = new System.Drawing.Point(10, 10);
            this.buttonColor.ImageOver = null;
            this.buttonColor.ImageWidthStretched = false;
            this.buttonColor.Mode = TalvaTia.CarmelSpeedButtonMode.Check;
            this.buttonColor.Name = "buttonColor";
            this.buttonColor.NeighborButton = null;
            this.buttonColor.RenderButtonOnTextChange = true;
            this.buttonColor.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Regular;
            this.buttonColor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonColor.TextLeftOffset = 2;
            this.buttonColor.TextTopOffset = 86;
            this.toolTip.SetToolTip(this.buttonColor, resources.GetString("buttonColor.ToolTip"));
            this.buttonColor.TwoLinesOfText = true;
            this.buttonColor.VisibleChanged += new System.EventHandler(this.button_VisibleChange);
            this.buttonColor.CheckedChanged += new System.EventHandler(this.buttonColor_CheckedChanged);
            this.buttonColor.EnabledChanged += new System.EventHandler(this.button_EnabledChange);
            // 
            // buttonDeinterlace
            // 
            this.buttonDeinterlace.AccessibleDescription = null;
            this.buttonDeinterlace.AccessibleName = null;
            resources.ApplyResources(this.buttonDeinterlace, "buttonDeinterlace");
            this.buttonDeinterlace.BackColor = System.Drawing.Color.Transparent;
            this.buttonDeinterlace.BackgroundImage = null;
            this.buttonDeinterlace.ButtonSkinHeight = -1;
            this.buttonDeinterlace.ButtonSkinWidth = -1;
            this.buttonDeinterlace.Checked = false;
            this.buttonDeinterlace.DisabledIconOpacity = ((byte)(255));
            this.buttonDeinterlace.DisabledOpacity = ((byte)(255));
            this.buttonDeinterlace.DisabledPreservesCheckedState = false;
            this.buttonDeinterlace.DrawBorder = false;
            this.buttonDeinterlace.Font = null;
            this.buttonDeinterlace.ForegroundControl = null;
            this.buttonDeinterlace.HoodOver = false;
            this.buttonDeinterlace.Image = ((System.Drawing.Image)(resources.GetObject("buttonDeinterlace.Image")));
            this.buttonDeinterlace.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonDeinterlace.ImageDisabled = null;
            this.buttonDeinterlace.ImageDown = null;
            this.buttonDeinterlace.ImageDownOver = null;
            this.buttonDeinterlace.ImageHood = null;
            this.buttonDeinterlace.ImageIcon = global::DrareLio.Properties.Resources.filter_deinterlace_icon;
            this.buttonDeinterlace.ImageIconDisabled = global::DrareLio.Properties.Resources.filter_deinterlace_icon;
            this.buttonDeinterlace.ImageIconDown = global::DrareLio.Properties.Resources.filter_deinterlace_icon;
            this.buttonDeinterlace.ImageIconDownOver = global::DrareLio.Properties.Resources.filter_deinterlace_icon;
            this.buttonDeinterlace.ImageIconOver = global::DrareLio.Properties.Resources.filter_deinterlace_over_icon;
            this.buttonDeinterlace.ImageIconPosition = new System.Drawing.Point(10, 10);
            this.buttonDeinterlace.ImageOver = null;
            this.buttonDeinterlace.ImageWidthStretched = false;
            this.buttonDeinterlace.Mode = TalvaTia.CarmelSpeedButtonMode.Check;
            this.buttonDeinterlace.Name = "buttonDeinterlace";
            this.buttonDeinterlace.NeighborButton = null;
            this.buttonDeinterlace.RenderButtonOnTextChange = true;
            this.buttonDeinterlace.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Regular;
            this.buttonDeinterlace.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonDeinterlace.TextLeftOffset = 2;
            this.buttonDeinterlace.TextTopOffset = 86;
            this.toolTip.SetToolTip(this.buttonDeinterlace, resources.GetString("buttonDeinterlace.ToolTip"));
            this.buttonDeinterlace.TwoLinesOfText = true;
            this.buttonDeinterlace.VisibleChanged += new System.EventHandler(this.button_VisibleChange);
            this.buttonDeinterlace.CheckedChanged += new System.EventHandler(this.buttonDeinterlace_CheckedChanged);
            this.buttonDeinterlace.EnabledChanged += new System.EventHandler(this.button_EnabledChange);
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.AccessibleDescription = null;
            this.vScrollBar1.AccessibleName = null;
            resources.ApplyResources(this.vScrollBar1, "vScrollBar1");
            this.vScrollBar1.BackgroundImage = null;
            this.vScrollBar1.Font = null;
            this.vScrollBar1.Image_ScrollBack = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollBack")));
            this.vScrollBar1.Image_ScrollBottom = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollBottom")));
            this.vScrollBar1.Image_ScrollBottom_Down = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollBottom_Down")));
            this.vScrollBar1.Image_ScrollBottom_Over = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollBottom_Over")));
            this.vScrollBar1.Image_ScrollerBack = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollerBack")));
            this.vScrollBar1.Image_ScrollerBack_Down = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollerBack_Down")));
            this.vScrollBar1.Image_ScrollerBack_Over = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollerBack_Over")));
            this.vScrollBar1.Image_ScrollerBottom = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollerBottom")));
            this.vScrollBar1.Image_ScrollerBottom_Down = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollerBottom_Down")));
            this.vScrollBar1.Image_ScrollerBottom_Over = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollerBottom_Over")));
            this.vScrollBar1.Image_ScrollerMid = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollerMid")));
            this.vScrollBar1.Image_ScrollerMid_Down = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollerMid_Down")));
            this.vScrollBar1.Image_ScrollerMid_Over = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollerMid_Over")));
            this.vScrollBar1.Image_ScrollerTop = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollerTop")));
            this.vScrollBar1.Image_ScrollerTop_Down = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollerTop_Down")));
            this.vScrollBar1.Image_ScrollerTop_Over = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollerTop_Over")));
            this.vScrollBar1.Image_ScrollTop = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollTop")));
            this.vScrollBar1.Image_ScrollTop_Down = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollTop_Down")));
            this.vScrollBar1.Image_ScrollTop_Over = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollTop_Over")));
            this.vScrollBar1.LargeChange = 578;
            this.vScrollBar1.Maximum = 973;
            this.vScrollBar1.Minimum = 0;
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.PanelScroller = this.panelButtons;
            this.vScrollBar1.ScrollingIdle = 250;
            this.vScrollBar1.SmallChange = 5;
            this.toolTip.SetToolTip(this.vScrollBar1, resources.GetString("vScrollBar1.ToolTip"));
            this.vScrollBar1.Value = 0;
            // 
            // panelButtons
            // 
            this.panelButtons.AccessibleDescription = null;
            this.panelButtons.AccessibleName = null;
            resources.ApplyResources(this.panelButtons, "panelButtons");
            this.panelButtons.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.panelButtons.BackgroundImage = null;
            this.panelButtons.BackgroundImageClient = null;
            this.panelButtons.BackgroundImageTop = global::DrareLio.Properties.Resources.expanded_view_gradient;
            this.panelButtons.BackImageStyle = TalvaTia.CarmelPanel.ImageStyle.Fill;
            this.panelButtons.Controls.Add(this.button2xResolution);
            this.panelButtons.Controls.Add(this.buttonGoToEffects);
            this.panelButtons.Controls.Add(this.panelFillLight);
            this.panelButtons.Controls.Add(this.buttonStabilize);
            this.panelButtons.Controls.Add(this.buttonColor);
            this.panelButtons.Controls.Add(this.buttonLight);
            this.panelButtons.Controls.Add(this.buttonSharpen);
            this.panelButtons.Controls.Add(this.buttonDeinterlace);
            this.panelButtons.Controls.Add(this.buttonClean);
            this.panelButtons.Controls.Add(this.rgn2xResolutionDisabled);
            this.panelButtons.Controls.Add(this.labelColor);
            this.panelButtons.Controls.Add(this.labelStabilize);
            this.panelButtons.Controls.Add(this.labelLight);
            this.panelButtons.Controls.Add(this.labelSharpen);
            this.panelButtons.Controls.Add(this.label2xResolution);
            this.panelButtons.Controls.Add(this.labelDeinterlace);
            this.panelButtons.Controls.Add(this.labelClean);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.ReceiveMouseEvents = true;
            this.panelButtons.Tag = "noAdvanced";
            this.toolTip.SetToolTip(this.panelButtons, resources.GetString("panelButtons.ToolTip"));
            this.panelButtons.VerticallyScrolledPosition = 0;
            this.panelButtons.VScrollBar = this.vScrollBar1;
            this.panelButtons.VScrollMode = TalvaTia.CarmelPanelVScrollMode.Sticky;
            // 
            // buttonGoToEffects
            // 
            this.buttonGoToEffects.AccessibleDescription = null;
            this.buttonGoToEffects.AccessibleName = null;
            resources.ApplyResources(this.buttonGoToEffects, "buttonGoToEffects");
            this.buttonGoToEffects.BackgroundImage = null;
            this.buttonGoToEffects.ButtonSkinHeight = -1;
            this.buttonGoToEffects.ButtonSkinWidth = 96;
            this.buttonGoToEffects.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonGoToEffects.DisabledIconOpacity = ((byte)(255));
            this.buttonGoToEffects.DisabledOpacity = ((byte)(255));
            this.buttonGoToEffects.DoDPIResize = true;
            this.buttonGoToEffects.DrawBorder = false;
            this.buttonGoToEffects.Image = ((System.Drawing.Image)(resources.GetObject("buttonGoToEffects.Image")));
            this.buttonGoToEffects.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonGoToEffects.ImageDisabled = null;
            this.buttonGoToEffects.ImageDown = null;
            this.buttonGoToEffects.ImageIcon = global::DrareLio.Properties.Resources.arrow_next;
            this.buttonGoToEffects.ImageIconDisabled = global::DrareLio.Properties.Resources.arrow_next;
            this.buttonGoToEffects.ImageIconDown = global::DrareLio.Properties.Resources.arrow_next;
            this.buttonGoToEffects.ImageIconDownOver = global::DrareLio.Properties.Resources.arrow_next;
            this.buttonGoToEffects.ImageIconOver = global::DrareLio.Properties.Resources.arrow_next;
            this.buttonGoToEffects.ImageIconPosition = new System.Drawing.Point(80, 6);
            this.buttonGoToEffects.ImageOver = null;
            this.buttonGoToEffects.Name = "buttonGoToEffects";
            this.buttonGoToEffects.NeighborButton = null;
            this.buttonGoToEffects.PreRendered = false;
            this.buttonGoToEffects.RenderButtonOnTextChange = true;
            this.buttonGoToEffects.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Small;
            this.buttonGoToEffects.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonGoToEffects.TextLeftOffset = 6;
            this.buttonGoToEffects.TextTopOffset = 0;
            this.toolTip.SetToolTip(this.buttonGoToEffects, resources.GetString("buttonGoToEffects.ToolTip"));
            this.buttonGoToEffects.Click += new System.EventHandler(this.buttonGoToEffects_Click);
            // 
            // panelFillLight
            // 
            this.panelFillLight.AccessibleDescription = null;
            this.panelFillLight.AccessibleName = null;
            resources.ApplyResources(this.panelFillLight, "panelFillLight");
            this.panelFillLight.BackgroundImage = null;
            this.panelFillLight.Controls.Add(this.pictureBox1);
            this.panelFillLight.Controls.Add(this.trackBarFillLight);
            this.panelFillLight.Controls.Add(this.labelCleanMed);
            this.panelFillLight.Font = null;
            this.panelFillLight.Name = "panelFillLight";
            this.toolTip.SetToolTip(this.panelFillLight, resources.GetString("panelFillLight.ToolTip"));
            // 
            // pictureBox1
            // 
            this.pictureBox1.AccessibleDescription = null;
            this.pictureBox1.AccessibleName = null;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BackgroundImage = null;
            this.pictureBox1.ErrorImage = null;
            this.pictureBox1.Font = null;
            this.pictureBox1.Image = global::DrareLio.Properties.Resources.filter_fill_light_icon;
            this.pictureBox1.ImageLocation = null;
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            this.toolTip.SetToolTip(this.pictureBox1, resources.GetString("pictureBox1.ToolTip"));
            // 
            // trackBarFillLight
            // 
            this.trackBarFillLight.AccessibleDescription = null;
            this.trackBarFillLight.AccessibleName = null;
            resources.ApplyResources(this.trackBarFillLight, "trackBarFillLight");
            this.trackBarFillLight.BackColor = System.Drawing.Color.Transparent;
            this.trackBarFillLight.BackgroundImage = null;
            this.trackBarFillLight.BarLeft = 0;
            this.trackBarFillLight.DefaultValue = -1;
            this.trackBarFillLight.DrawFocusedRect = false;
            this.trackBarFillLight.Font = null;
            this.trackBarFillLight.ImageBack = null;
            this.trackBarFillLight.ImageBar = ((System.Drawing.Bitmap)(resources.GetObject("trackBarFillLight.ImageBar")));
            this.trackBarFillLight.ImageKnobDisabled = ((System.Drawing.Bitmap)(resources.GetObject("trackBarFillLight.ImageKnobDisabled")));
            this.trackBarFillLight.ImageKnobDown = ((System.Drawing.Bitmap)(resources.GetObject("trackBarFillLight.ImageKnobDown")));
            this.trackBarFillLight.ImageKnobNorm = ((System.Drawing.Bitmap)(resources.GetObject("trackBarFillLight.ImageKnobNorm")));
            this.trackBarFillLight.ImageKnobOver = ((System.Drawing.Bitmap)(resources.GetObject("trackBarFillLight.ImageKnobOver")));
            this.trackBarFillLight.ImageTick = null;
            this.trackBarFillLight.KnobTop = 0;
            this.trackBarFillLight.LargeChange = 1;
            this.trackBarFillLight.LockingValue = -1;
            this.trackBarFillLight.Maximum = 100;
            this.trackBarFillLight.Minimum = 0;
            this.trackBarFillLight.Name = "trackBarFillLight";
            this.trackBarFillLight.ProcessMouseWheel = true;
            this.trackBarFillLight.RenderBar = false;
            this.trackBarFillLight.ScrollingIdle = 250;
            this.trackBarFillLight.SmallChange = 1;
            this.trackBarFillLight.TickFrequency = 1;
            this.trackBarFillLight.TickMarks = TalvaTia.CarmelTrackBarShowTickMarks.None;
            this.toolTip.SetToolTip(this.trackBarFillLight, resources.GetString("trackBarFillLight.ToolTip"));
            this.trackBarFillLight.Value = 0;
            this.trackBarFillLight.Scroll += new System.EventHandler(this.trackBarFillLight_Scroll);
            // 
            // labelCleanMed
            // 
            this.labelCleanMed.AccessibleDescription = null;
            this.labelCleanMed.AccessibleName = null;
            resources.ApplyResources(this.labelCleanMed, "labelCleanMed");
            this.labelCleanMed.BackColor = System.Drawing.Color.Transparent;
            this.labelCleanMed.Name = "labelCleanMed";
            this.toolTip.SetToolTip(this.labelCleanMed, resources.GetString("labelCleanMed.ToolTip"));
            // 
            // rgn2xResolutionDisabled
            // 
            this.rgn2xResolutionDisabled.AccessibleDescription = null;
            this.rgn2xResolutionDisabled.AccessibleName = null;
            resources.ApplyResources(this.rgn2xResolutionDisabled, "rgn2xResolutionDisabled");
            this.rgn2xResolutionDisabled.BackgroundImage = null;
            this.rgn2xResolutionDisabled.Font = null;
            this.rgn2xResolutionDisabled.Name = "rgn2xResolutionDisabled";
            this.rgn2xResolutionDisabled.TabStop = false;
            this.toolTip.SetToolTip(this.rgn2xResolutionDisabled, resources.GetString("rgn2xResolutionDisabled.ToolTip"));
            // 
            // labelColor
            // 
            this.labelColor.AccessibleDescription = null;
            this.labelColor.AccessibleName = null;
            resources.ApplyResources(this.labelColor, "labelColor");
            this.labelColor.BackColor = System.Drawing.Color.Transparent;
            this.labelColor.Name = "labelColor";
            this.toolTip.SetToolTip(this.labelColor, resources.GetString("labelColor.ToolTip"));
            // 
            // labelStabilize
            // 
            this.labelStabilize.AccessibleDescription = null;
            this.labelStabilize.AccessibleName = null;
            resources.ApplyResources(this.labelStabilize, "labelStabilize");
            this.labelStabilize.BackColor = System.Drawing.Color.Transparent;
            this.labelStabilize.Name = "labelStabilize";
            this.toolTip.SetToolTip(this.labelStabilize, resources.GetString("labelStabilize.ToolTip"));
            // 
            // labelLight
            // 
            this.labelLight.AccessibleDescription = null;
            this.labelLight.AccessibleName = null;
            resources.ApplyResources(this.labelLight, "labelLight");
            this.labelLight.BackColor = System.Drawing.Color.Transparent;
            this.labelLight.Name = "labelLight";
            this.toolTip.SetToolTip(this.labelLight, resources.GetString("labelLight.ToolTip"));
            this.labelLight.UseMnemonic = false;
            // 
            // labelSharpen
            // 
            this.labelSharpen.AccessibleDescription = null;
            this.labelSharpen.AccessibleName = null;
            resources.ApplyResources(this.labelSharpen, "labelSharpen");
            this.labelSharpen.BackColor = System.Drawing.Color.Transparent;
            this.labelSharpen.Name = "labelSharpen";
            this.toolTip.SetToolTip(this.labelSharpen, resources.GetString("labelSharpen.ToolTip"));
            // 
            // label2xResolution
            // 
            this.label2xResolution.AccessibleDescription = null;
            this.label2xResolution.AccessibleName = null;
            resources.ApplyResources(this.label2xResolution, "label2xResolution");
            this.label2xResolution.BackColor = System.Drawing.Color.Transparent;
            this.label2xResolution.Name = "label2xResolution";
            this.toolTip.SetToolTip(this.label2xResolution, resources.GetString("label2xResolution.ToolTip"));
            // 
            // labelDeinterlace
            // 
            this.labelDeinterlace.AccessibleDescription = null;
            this.labelDeinterlace.AccessibleName = null;
            resources.ApplyResources(this.labelDeinterlace, "labelDeinterlace");
            this.labelDeinterlace.BackColor = System.Drawing.Color.Transparent;
            this.labelDeinterlace.Name = "labelDeinterlace";
            this.toolTip.SetToolTip(this.labelDeinterlace, resources.GetString("labelDeinterlace.ToolTip"));
            // 
            // labelClean
            // 
            this.labelClean.AccessibleDescription = null;
            this.labelClean.AccessibleName = null;
            resources.ApplyResources(this.labelClean, "labelClean");
            this.labelClean.BackColor = System.Drawing.Color.Transparent;
            this.labelClean.Name = "labelClean";
            this.toolTip.SetToolTip(this.labelClean, resources.GetString("labelClean.ToolTip"));
            // 
            // FixSettingsBasic
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.BackgroundImage = null;
            this.Controls.Add(this.vScrollBar1);
            this.Controls.Add(this.panelButtons);
            this.Font = null;
            this.MaximumSize = new System.Drawing.Size(2000, 2000);
            this.MinimumSize = new System.Drawing.Size(245, 0);
            this.Name = "FixSettingsBasic";
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Resize += new System.EventHandler(this.FixSettingsBasic_Resize);
            this.panelButtons.ResumeLayout(false);
            this.panelFillLight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelFillLight;
        private System.Windows.Forms.Label labelCleanMed;
        private TalvaTia.CarmelTrackBar trackBarFillLight;
        private System.Windows.Forms.PictureBox pictureBox1;
        public System.Windows.Forms.ToolTip toolTip;
        private TalvaTia.CarmelTransparentRegion rgn2xResolutionDisabled;
        private System.Windows.Forms.Label labelClean;
        private System.Windows.Forms.Label labelColor;
        private System.Windows.Forms.Label labelStabilize;
        private System.Windows.Forms.Label labelLight;
        private System.Windows.Forms.Label labelSharpen;
        private System.Windows.Forms.Label label2xResolution;
        public TalvaTia.CarmelRenderedSpeedButton buttonClean;
        public TalvaTia.CarmelRenderedSpeedButton buttonStabilize;
        public TalvaTia.CarmelRenderedSpeedButton buttonColor;
        public TalvaTia.CarmelRenderedSpeedButton buttonLight;
        public TalvaTia.CarmelRenderedSpeedButton buttonSharpen;
        public TalvaTia.CarmelRenderedSpeedButton button2xResolution;
        private TalvaTia.CarmelScrollablePanel panelButtons;
        private System.Windows.Forms.Timer timerRefresh;
        private TalvaTia.CarmelRenderedButton buttonGoToEffects;
        public TalvaTia.CarmelRenderedSpeedButton buttonDeinterlace;
        private System.Windows.Forms.Label labelDeinterlace;
        private TalvaTia.CarmelVScrollBar vScrollBar1;
    }
}
