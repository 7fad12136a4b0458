using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using TalvaTia;
using DrareLio.Controls;

namespace DrareLio.Share
{
	public partial class ShareSavePopup {
		private IContainer components;

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShareSavePopup));
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.panel1 = new TalvaTia.CarmelScrollablePanel();
			this.panelUpscale = new System.Windows.Forms.Panel();
			this.panelQmark = new System.Windows.Forms.Panel();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.checkBoxUpscaleToSR = new System.Windows.Forms.CheckBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.linkLabelDIVXhelp = new System.Windows.Forms.LinkLabel();
			this.comboBoxFormat = new TalvaTia.CarmelComboBox();
			this.label7 = new DrareLio.Controls.LabelIgnoreMouse();
			this.panelAdvanced = new System.Windows.Forms.Panel();
			this.linkLabelChangeAspectRatio = new System.Windows.Forms.LinkLabel();
			this.labelAspectRatio = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.buttonVideoProperties = new TalvaTia.CarmelRenderedButton();
			this.checkBoxCompareMode = new System.Windows.Forms.CheckBox();
			this.labelCompareMode = new System.Windows.Forms.Label();
			this.textBoxFolder = new TalvaTia.CarmelRenderedTextBox();
			this.textBoxFileNameShort = new TalvaTia.CarmelRenderedTextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.labelQualityBest = new System.Windows.Forms.Label();
			this.labelQualityGood = new System.Windows.Forms.Label();
			this.labelQualityBetter = new System.Windows.Forms.Label();
			this.trackBarBitrate = new TalvaTia.CarmelTrackBar();
			this.labelQuality = new System.Windows.Forms.Label();
			this.buttonBrowse = new TalvaTia.CarmelRenderedButton();
			this.label3 = new System.Windows.Forms.Label();
			this.comboBoxFrameSize = new TalvaTia.CarmelComboBox();
			this.buttonCancel = new TalvaTia.CarmelRenderedButton();
			this.buttonSave = new TalvaTia.CarmelRenderedButton();
			this.buttonAdvanced = new TalvaTia.CarmelRenderedButton();
			this.labelInputResolution = new DrareLio.Controls.LabelIgnoreMouse();
			this.labelIgnoreMouse1 = new DrareLio.Controls.LabelIgnoreMouse();
			this.label2 = new DrareLio.Controls.LabelIgnoreMouse();
			this.label1 = new TalvaTia.CarmelCaptionLabel();
			this.vScrollBar1 = new TalvaTia.CarmelVScrollBar();
			this.panel1.SuspendLayout();
			this.panelUpscale.SuspendLayout();
			this.panelQmark.SuspendLayout();
			this.panelAdvanced.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
			this.SuspendLayout();
			// 
			// saveFileDialog
			// 
			resources.ApplyResources(this.saveFileDialog, "saveFileDialog");
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.panel1.BackgroundImageClient = null;
			this.panel1.BackgroundImageTop = global::DrareLio.Properties.Resources.expanded_view_gradient;
			this.panel1.BackImageStyle = TalvaTia.CarmelPanel.ImageStyle.Tiled;
			this.panel1.Controls.Add(this.panelUpscale);
			this.panel1.Controls.Add(this.linkLabelDIVXhelp);
			this.panel1.Controls.Add(this.comboBoxFormat);
			this.panel1.Controls.Add(this.label7);
			this.panel1.Controls.Add(this.panelAdvanced);
			this.panel1.Controls.Add(this.comboBoxFrameSize);
			this.panel1.Controls.Add(this.buttonCancel);
			this.panel1.Controls.Add(this.buttonSave);
			this.panel1.Controls.Add(this.buttonAdvanced);
			this.panel1.Controls.Add(this.labelInputResolution);
			this.panel1.Controls.Add(this.labelIgnoreMouse1);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Name = "panel1";
			this.panel1.ReceiveMouseEvents = true;
			this.panel1.VerticallyScrolledPosition = 0;
			this.panel1.VScrollBar = this.vScrollBar1;
			this.panel1.VScrollMode = TalvaTia.CarmelPanelVScrollMode.Smooth;
			// 
			// panelUpscale
			// 
			resources.ApplyResources(this.panelUpscale, "panelUpscale");
			this.panelUpscale.BackgroundImage = global::DrareLio.Properties.Resources.premium_save2;
			this.panelUpscale.Controls.Add(this.panelQmark);
			this.panelUpscale.Controls.Add(this.checkBoxUpscaleToSR);
			this.panelUpscale.Controls.Add(this.panel2);
			this.panelUpscale.Name = "panelUpscale";
			// 
			// panelQmark
			// 
			resources.ApplyResources(this.panelQmark, "panelQmark");
			this.panelQmark.Controls.Add(this.linkLabel1);
			this.panelQmark.Name = "panelQmark";
			// 
			// linkLabel1
			// 
			resources.ApplyResources(this.linkLabel1, "linkLabel1");
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.TabStop = true;
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			// 
			// checkBoxUpscaleToSR
			// 
			resources.ApplyResources(this.checkBoxUpscaleToSR, "checkBoxUpscaleToSR");
			this.checkBoxUpscaleToSR.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxUpscaleToSR.Name = "checkBoxUpscaleToSR";
			this.checkBoxUpscaleToSR.UseVisualStyleBackColor = false;
			// 
			// panel2
			// 
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.BackColor = System.Drawing.Color.Transparent;
			this.panel2.Name = "panel2";
			// 
			// linkLabelDIVXhelp
			// 
			resources.ApplyResources(this.linkLabelDIVXhelp, "linkLabelDIVXhelp");
			this.linkLabelDIVXhelp.Name = "linkLabelDIVXhelp";
			this.linkLabelDIVXhelp.TabStop = true;
			this.linkLabelDIVXhelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelDIVXhelp_LinkClicked);
			// 
			// comboBoxFormat
			// 
			resources.ApplyResources(this.comboBoxFormat, "comboBoxFormat");
			this.comboBoxFormat.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(207)))), ((int)(((byte)(207)))));
			this.comboBoxFormat.ButtonImage = global::DrareLio.Properties.Resources.sort_btn_up;
			this.comboBoxFormat.ButtonImageDown = global::DrareLio.Properties.Resources.sort_btn_down;
			this.comboBoxFormat.ButtonImageOver = global::DrareLio.Properties.Resources.sort_btn_over;
			this.comboBoxFormat.ButtonWidth = 28;
			this.comboBoxFormat.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboBoxFormat.DropDownHeight = 106;
			this.comboBoxFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxFormat.DropDownWidth = 171;
			this.comboBoxFormat.DroppedDown = false;
			this.comboBoxFormat.ForeColor = System.Drawing.SystemColors.ControlText;
			this.comboBoxFormat.FormattingEnabled = true;
			this.comboBoxFormat.Name = "comboBoxFormat";
			this.comboBoxFormat.SelectedIndex = -1;
			this.comboBoxFormat.DrawItem += new System.EventHandler(this.comboBoxFormat_DrawItem);
			this.comboBoxFormat.SelectionChangeCommited += new System.EventHandler(this.comboBoxFormat_SelectionChangeCommited);
			this.comboBoxFormat.SelectedIndexChanged += new System.EventHandler(this.comboBoxFormat_SelectedIndexChanged);
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			this.label7.ReceiveMouseEvents = true;
			// 
			// panelAdvanced
			// 
			resources.ApplyResources(this.panelAdvanced, "panelAdvanced");
			this.panelAdvanced.BackColor = System.Drawing.Color.Transparent;
			this.panelAdvanced.Controls.Add(this.linkLabelChangeAspectRatio);
			this.panelAdvanced.Controls.Add(this.labelAspectRatio);
			this.panelAdvanced.Controls.Add(this.label4);
			this.panelAdvanced.Controls.Add(this.buttonVideoProperties);
			this.panelAdvanced.Controls.Add(this.checkBoxCompareMode);
			this.panelAdvanced.Controls.Add(this.labelCompareMode);
			this.panelAdvanced.Controls.Add(this.textBoxFolder);
			this.panelAdvanced.Controls.Add(this.textBoxFileNameShort);
			this.panelAdvanced.Controls.Add(this.label8);
			this.panelAdvanced.Controls.Add(this.labelQualityBest);
			this.panelAdvanced.Controls.Add(this.labelQualityGood);
			this.panelAdvanced.Controls.Add(this.labelQualityBetter);
			this.panelAdvanced.Controls.Add(this.trackBarBitrate);
			this.panelAdvanced.Controls.Add(this.labelQuality);
			this.panelAdvanced.Controls.Add(this.buttonBrowse);
			this.panelAdvanced.Controls.Add(this.label3);
			this.panelAdvanced.Name = "panelAdvanced";
			// 
			// linkLabelChangeAspectRatio
			// 
			resources.ApplyResources(this.linkLabelChangeAspectRatio, "linkLabelChangeAspectRatio");
			this.linkLabelChangeAspectRatio.Name = "linkLabelChangeAspectRatio";
			this.linkLabelChangeAspectRatio.TabStop = true;
			this.linkLabelChangeAspectRatio.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelChangeAspectRatio_LinkClicked);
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
			// buttonVideoProperties
			// 
			resources.ApplyResources(this.buttonVideoProperties, "buttonVideoProperties");
			this.buttonVideoProperties.ButtonSkinHeight = -1;
			this.buttonVideoProperties.ButtonSkinWidth = 76;
			this.buttonVideoProperties.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonVideoProperties.DisabledIconOpacity = ((byte)(255));
			this.buttonVideoProperties.DisabledOpacity = ((byte)(255));
			this.buttonVideoProperties.DoDPIResize = true;
			this.buttonVideoProperties.DrawBorder = false;
			this.buttonVideoProperties.Image = ((System.Drawing.Image)(resources.GetObject("buttonVideoProperties.Image")));
			this.buttonVideoProperties.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonVideoProperties.ImageDisabled = null;
			this.buttonVideoProperties.ImageDown = null;
			this.buttonVideoProperties.ImageIcon = null;
			this.buttonVideoProperties.ImageIconDisabled = null;
			this.buttonVideoProperties.ImageIconDown = null;
			this.buttonVideoProperties.ImageIconDownOver = null;
			this.buttonVideoProperties.ImageIconOver = null;
			this.buttonVideoProperties.ImageIconPosition = new System.Drawing.Point(0, 0);
			this.buttonVideoProperties.ImageOver = null;
			this.buttonVideoProperties.Name = "buttonVideoProperties";
			this.buttonVideoProperties.NeighborButton = null;
			this.buttonVideoProperties.PreRendered = false;
			this.buttonVideoProperties.RenderButtonOnTextChange = true;
			this.buttonVideoProperties.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.RegularSize;
			this.buttonVideoProperties.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonVideoProperties.TextLeftOffset = 0;
			this.buttonVideoProperties.TextTopOffset = 0;
			this.buttonVideoProperties.Click += new System.EventHandler(this.buttonVideoProperties_Click);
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
			this.labelCompareMode.BackColor = System.Drawing.Color.Transparent;
			this.labelCompareMode.Name = "labelCompareMode";
			// 
			// textBoxFolder
			// 
			resources.ApplyResources(this.textBoxFolder, "textBoxFolder");
			this.textBoxFolder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(207)))), ((int)(((byte)(207)))));
			this.textBoxFolder.CutLeftEdge = false;
			this.textBoxFolder.CutRightEdge = false;
			this.textBoxFolder.MaxLength = 32767;
			this.textBoxFolder.Multiline = false;
			this.textBoxFolder.MultilineHeight = 21;
			this.textBoxFolder.Name = "textBoxFolder";
			this.textBoxFolder.PasswordChar = '\0';
			this.textBoxFolder.ReadOnly = true;
			this.textBoxFolder.TabStop = false;
			this.textBoxFolder.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.textBoxFolder.UseSystemPasswordChar = false;
			// 
			// textBoxFileNameShort
			// 
			resources.ApplyResources(this.textBoxFileNameShort, "textBoxFileNameShort");
			this.textBoxFileNameShort.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(207)))), ((int)(((byte)(207)))));
			this.textBoxFileNameShort.CutLeftEdge = false;
			this.textBoxFileNameShort.CutRightEdge = false;
			this.textBoxFileNameShort.MaxLength = 32767;
			this.textBoxFileNameShort.Multiline = false;
			this.textBoxFileNameShort.MultilineHeight = 21;
			this.textBoxFileNameShort.Name = "textBoxFileNameShort";
			this.textBoxFileNameShort.PasswordChar = '\0';
			this.textBoxFileNameShort.ReadOnly = false;
			this.textBoxFileNameShort.TabStop = false;
			this.textBoxFileNameShort.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.textBoxFileNameShort.UseSystemPasswordChar = false;
			this.textBoxFileNameShort.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxFileNameShort_KeyDown);
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// labelQualityBest
			// 
			resources.ApplyResources(this.labelQualityBest, "labelQualityBest");
			this.labelQualityBest.BackColor = System.Drawing.Color.Transparent;
			this.labelQualityBest.Name = "labelQualityBest";
			// 
			// labelQualityGood
			// 
			resources.ApplyResources(this.labelQualityGood, "labelQualityGood");
			this.labelQualityGood.BackColor = System.Drawing.Color.Transparent;
			this.labelQualityGood.Name = "labelQualityGood";
			// 
			// labelQualityBetter
			// 
			resources.ApplyResources(this.labelQualityBetter, "labelQualityBetter");
			this.labelQualityBetter.BackColor = System.Drawing.Color.Transparent;
			this.labelQualityBetter.Name = "labelQualityBetter";
			// 
			// trackBarBitrate
			// 
			resources.ApplyResources(this.trackBarBitrate, "trackBarBitrate");
			this.trackBarBitrate.BackColor = System.Drawing.Color.Transparent;
			this.trackBarBitrate.BarLeft = 0;
			this.trackBarBitrate.DefaultValue = -1;
			this.trackBarBitrate.DrawFocusedRect = false;
			this.trackBarBitrate.ImageBack = null;
			this.trackBarBitrate.ImageBar = ((System.Drawing.Bitmap)(resources.GetObject("trackBarBitrate.ImageBar")));
			this.trackBarBitrate.ImageKnobDisabled = global::DrareLio.Properties.Resources.slider_knob_disabled;
			this.trackBarBitrate.ImageKnobDown = global::DrareLio.Properties.Resources.slider_knob_down;
			this.trackBarBitrate.ImageKnobNorm = global::DrareLio.Properties.Resources.trackbar_knob;
			this.trackBarBitrate.ImageKnobOver = global::DrareLio.Properties.Resources.slider_knob_over;
			this.trackBarBitrate.ImageTick = null;
			this.trackBarBitrate.KnobTop = 0;
			this.trackBarBitrate.LargeChange = 1;
			this.trackBarBitrate.LockingValue = -1;
			this.trackBarBitrate.Maximum = 2;
			this.trackBarBitrate.Minimum = 0;
			this.trackBarBitrate.Name = "trackBarBitrate";
			this.trackBarBitrate.ProcessMouseWheel = true;
			this.trackBarBitrate.RenderBar = true;
			this.trackBarBitrate.ScrollingIdle = 250;
			this.trackBarBitrate.SmallChange = 1;
			this.trackBarBitrate.TickFrequency = 10;
			this.trackBarBitrate.TickMarks = TalvaTia.CarmelTrackBarShowTickMarks.Hide;
			this.trackBarBitrate.Value = 2;
			this.trackBarBitrate.Scroll += new System.EventHandler(this.trackBarBitrate_Scroll);
			// 
			// labelQuality
			// 
			resources.ApplyResources(this.labelQuality, "labelQuality");
			this.labelQuality.BackColor = System.Drawing.Color.Transparent;
			this.labelQuality.Name = "labelQuality";
			// 
			// buttonBrowse
			// 
			resources.ApplyResources(this.buttonBrowse, "buttonBrowse");
			this.buttonBrowse.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.buttonBrowse.ButtonSkinHeight = -1;
			this.buttonBrowse.ButtonSkinWidth = 76;
			this.buttonBrowse.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonBrowse.DisabledIconOpacity = ((byte)(255));
			this.buttonBrowse.DisabledOpacity = ((byte)(255));
			this.buttonBrowse.DoDPIResize = true;
			this.buttonBrowse.DrawBorder = false;
			this.buttonBrowse.Image = ((System.Drawing.Image)(resources.GetObject("buttonBrowse.Image")));
			this.buttonBrowse.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonBrowse.ImageDisabled = null;
			this.buttonBrowse.ImageDown = null;
			this.buttonBrowse.ImageIcon = null;
			this.buttonBrowse.ImageIconDisabled = null;
			this.buttonBrowse.ImageIconDown = null;
			this.buttonBrowse.ImageIconDownOver = null;
			this.buttonBrowse.ImageIconOver = null;
			this.buttonBrowse.ImageIconPosition = new System.Drawing.Point(0, 0);
			this.buttonBrowse.ImageOver = null;
			this.buttonBrowse.Name = "buttonBrowse";
			this.buttonBrowse.NeighborButton = null;
			this.buttonBrowse.PreRendered = false;
			this.buttonBrowse.RenderButtonOnTextChange = true;
			this.buttonBrowse.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.RegularSize;
			this.buttonBrowse.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonBrowse.TextLeftOffset = 0;
			this.buttonBrowse.TextTopOffset = 0;
			this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// comboBoxFrameSize
			// 
			resources.ApplyResources(this.comboBoxFrameSize, "comboBoxFrameSize");
			this.comboBoxFrameSize.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(207)))), ((int)(((byte)(207)))));
			this.comboBoxFrameSize.ButtonImage = global::DrareLio.Properties.Resources.sort_btn_up;
			this.comboBoxFrameSize.ButtonImageDown = global::DrareLio.Properties.Resources.sort_btn_down;
			this.comboBoxFrameSize.ButtonImageOver = global::DrareLio.Properties.Resources.sort_btn_over;
			this.comboBoxFrameSize.ButtonWidth = 28;
			this.comboBoxFrameSize.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboBoxFrameSize.DropDownHeight = 106;
			this.comboBoxFrameSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxFrameSize.DropDownWidth = 190;
			this.comboBoxFrameSize.DroppedDown = false;
			this.comboBoxFrameSize.ForeColor = System.Drawing.SystemColors.ControlText;
			this.comboBoxFrameSize.FormattingEnabled = true;
			this.comboBoxFrameSize.Items.AddRange(new object[] {
            resources.GetString("comboBoxFrameSize.Items"),
            resources.GetString("comboBoxFrameSize.Items1"),
            resources.GetString("comboBoxFrameSize.Items2"),
            resources.GetString("comboBoxFrameSize.Items3"),
            resources.GetString("comboBoxFrameSize.Items4")});
			this.comboBoxFrameSize.Name = "comboBoxFrameSize";
			this.comboBoxFrameSize.SelectedIndex = -1;
			this.comboBoxFrameSize.SelectedIndexChanged += new System.EventHandler(this.comboBoxFrameSize_SelectedIndexChanged);
			// 
			// buttonCancel
			// 
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.ButtonSkinHeight = -1;
			this.buttonCancel.ButtonSkinWidth = 70;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonCancel.DisabledIconOpacity = ((byte)(255));
			this.buttonCancel.DisabledOpacity = ((byte)(255));
			this.buttonCancel.DoDPIResize = true;
			this.buttonCancel.DrawBorder = false;
			this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
			this.buttonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonCancel.ImageDisabled = null;
			this.buttonCancel.ImageDown = null;
			this.buttonCancel.ImageIcon = null;
			this.buttonCancel.ImageIconDisabled = null;
			this.buttonCancel.ImageIconDown = null;
			this.buttonCancel.ImageIconDownOver = null;
			this.buttonCancel.ImageIconOver = null;
			this.buttonCancel.ImageIconPosition = new System.Drawing.Point(0, 0);
			this.buttonCancel.ImageOver = null;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.NeighborButton = null;
			this.buttonCancel.PreRendered = false;
			this.buttonCancel.RenderButtonOnTextChange = true;
			this.buttonCancel.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.RegularSize;
			this.buttonCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonCancel.TextLeftOffset = 0;
			this.buttonCancel.TextTopOffset = 0;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonSave
			// 
			resources.ApplyResources(this.buttonSave, "buttonSave");
			this.buttonSave.ButtonSkinHeight = -1;
			this.buttonSave.ButtonSkinWidth = 70;
			this.buttonSave.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonSave.DisabledIconOpacity = ((byte)(255));
			this.buttonSave.DisabledOpacity = ((byte)(255));
			this.buttonSave.DoDPIResize = true;
			this.buttonSave.DrawBorder = false;
			this.buttonSave.Image = ((System.Drawing.Image)(resources.GetObject("buttonSave.Image")));
			this.buttonSave.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonSave.ImageDisabled = null;
			this.buttonSave.ImageDown = null;
			this.buttonSave.ImageIcon = global::DrareLio.Properties.Resources.btn_small_save_left_up;
			this.buttonSave.ImageIconDisabled = global::DrareLio.Properties.Resources.btn_small_save_left_disabled;
			this.buttonSave.ImageIconDown = global::DrareLio.Properties.Resources.btn_small_save_left_down;
			this.buttonSave.ImageIconDownOver = global::DrareLio.Properties.Resources.btn_small_save_left_down;
			this.buttonSave.ImageIconOver = global::DrareLio.Properties.Resources.btn_small_save_left_over;
			this.buttonSave.ImageIconPosition = new System.Drawing.Point(-10, 0);
			this.buttonSave.ImageOver = null;
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.NeighborButton = null;
			this.buttonSave.PreRendered = false;
			this.buttonSave.RenderButtonOnTextChange = true;
			this.buttonSave.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.RegularSize;
			this.buttonSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonSave.TextLeftOffset = 8;
			this.buttonSave.TextTopOffset = 0;
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// buttonAdvanced
			// 
			this.buttonAdvanced.ButtonSkinHeight = -1;
			this.buttonAdvanced.ButtonSkinWidth = 76;
			this.buttonAdvanced.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonAdvanced.DisabledIconOpacity = ((byte)(255));
			this.buttonAdvanced.DisabledOpacity = ((byte)(255));
			this.buttonAdvanced.DoDPIResize = true;
			this.buttonAdvanced.DrawBorder = false;
			resources.ApplyResources(this.buttonAdvanced, "buttonAdvanced");
			this.buttonAdvanced.Image = ((System.Drawing.Image)(resources.GetObject("buttonAdvanced.Image")));
			this.buttonAdvanced.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonAdvanced.ImageDisabled = null;
			this.buttonAdvanced.ImageDown = null;
			this.buttonAdvanced.ImageIcon = null;
			this.buttonAdvanced.ImageIconDisabled = null;
			this.buttonAdvanced.ImageIconDown = null;
			this.buttonAdvanced.ImageIconDownOver = null;
			this.buttonAdvanced.ImageIconOver = null;
			this.buttonAdvanced.ImageIconPosition = new System.Drawing.Point(0, 0);
			this.buttonAdvanced.ImageOver = null;
			this.buttonAdvanced.Name = "buttonAdvanced";
			this.buttonAdvanced.NeighborButton = null;
			this.buttonAdvanced.PreRendered = false;
			this.buttonAdvanced.RenderButtonOnTextChange = true;
			this.buttonAdvanced.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.RegularSize;
			this.buttonAdvanced.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonAdvanced.TextLeftOffset = 0;
			this.buttonAdvanced.TextTopOffset = 0;
			this.buttonAdvanced.Click += new System.EventHandler(this.buttonAdvanced_Click);
			// 
			// labelInputResolution
			// 
			resources.ApplyResources(this.labelInputResolution, "labelInputResolution");
			this.labelInputResolution.Name = "labelInputResolution";
			this.labelInputResolution.ReceiveMouseEvents = true;
			// 
			// labelIgnoreMouse1
			// 
			resources.ApplyResources(this.labelIgnoreMouse1, "labelIgnoreMouse1");
			this.labelIgnoreMouse1.Name = "labelIgnoreMouse1";
			this.labelIgnoreMouse1.ReceiveMouseEvents = true;
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			this.label2.ReceiveMouseEvents = true;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.BackgroundControl = null;
			this.label1.DrawBorder = true;
			this.label1.ForegroundControl = null;
			this.label1.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label1.ImageDisabled = null;
			this.label1.ImageDown = null;
			this.label1.ImageOver = null;
			this.label1.Name = "label1";
			this.label1.NeighborButton = null;
			this.label1.TabStop = false;
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label1.TextLeftOffset = 0;
			this.label1.TextTopOffset = 0;
			// 
			// vScrollBar1
			// 
			resources.ApplyResources(this.vScrollBar1, "vScrollBar1");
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
			this.vScrollBar1.PanelScroller = this.panel1;
			this.vScrollBar1.ScrollingIdle = 250;
			this.vScrollBar1.SmallChange = 5;
			this.vScrollBar1.Value = 0;
			// 
			// ShareSavePopup
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.ControlBox = false;
			this.Controls.Add(this.vScrollBar1);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ShareSavePopup";
			this.ShowInTaskbar = false;
			this.Resize += new System.EventHandler(this.ShareSavePopup_Resize);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panelUpscale.ResumeLayout(false);
			this.panelUpscale.PerformLayout();
			this.panelQmark.ResumeLayout(false);
			this.panelQmark.PerformLayout();
			this.panelAdvanced.ResumeLayout(false);
			this.panelAdvanced.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.label1)).EndInit();
			this.ResumeLayout(false);

		}

		#region data members

		private SaveFileDialog saveFileDialog;
		private FolderBrowserDialog folderBrowserDialog;
		private TalvaTia.CarmelScrollablePanel panel1;
		private TalvaTia.CarmelCaptionLabel label1;
		private LabelIgnoreMouse label2;
		private CarmelRenderedButton buttonAdvanced;
		private CarmelRenderedButton buttonCancel;
		private CarmelRenderedButton buttonSave;
		private CarmelComboBox comboBoxFrameSize;
		private Panel panelAdvanced;
		private CarmelTrackBar trackBarBitrate;
		private Label labelQuality;
		private CarmelRenderedButton buttonBrowse;
		private Label label3;
		private Label labelQualityBest;
		private Label labelQualityBetter;
		private Label labelQualityGood;
		private CarmelRenderedTextBox textBoxFileNameShort;
		private Label label8;
		private CarmelComboBox comboBoxFormat;
		private LabelIgnoreMouse label7;
		private CarmelRenderedTextBox textBoxFolder;
		private CheckBox checkBoxCompareMode;
		private Label labelCompareMode;
		private CarmelRenderedButton buttonVideoProperties;
		private LinkLabel linkLabelDIVXhelp;
		private Panel panelUpscale;
		private Panel panelQmark;
		private LinkLabel linkLabel1;
		private CheckBox checkBoxUpscaleToSR;
		private Panel panel2;
		private LabelIgnoreMouse labelInputResolution;
		private LabelIgnoreMouse labelIgnoreMouse1;
		private CarmelVScrollBar vScrollBar1;
		private Label label4;
		private LinkLabel linkLabelChangeAspectRatio;
		private Label labelAspectRatio;
		#endregion
	}
}
