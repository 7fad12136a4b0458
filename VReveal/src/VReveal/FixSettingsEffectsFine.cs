/*
 * A settings panel for the colorize, noise, glow and vintage effects that turns FixConfig fields
 * into slider positions and back again. Update loads a config into the controls while _updating is
 * set, so those changes do not set the modified flag. Apply writes the controls back into a config
 * and derives each effect's on/off flag from its slider. User edits from the color picker, the
 * vintage buttons or the registered text boxes set the modified flag. A timer polls that flag and
 * raises SettingModified once per tick, however many edits came in. ResetAll copies defaults from
 * a new FixConfig, and OnLayout moves two sections below the others when the control is narrow.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;

using DraneNia.Core;
using DraneNia.Skin;

using VReveal.Tools;

#endregion

namespace VReveal

{

	//**********************************************************************
	public class FixSettingsEffectsFine : DraneNia.Skin.UserControl, IFixView
	{

		private const int fusionLevelMin = 70;
		private const int fusionLevelMax = 0;

		#region Constructors

		//********************************************************************
		// Constructor
		public FixSettingsEffectsFine()
		{
			InitializeComponent();
			
			// Runs after InitializeComponent because it overwrites the designer's slider values
			// and defaults, and the sliders must already exist.
			MarkDefaultTrackBarValues();
		}

		#endregion

		#region Component Designer generated code

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Timers.Timer timerRefresh;
		private DraneNia.Skin.Label labelTintColor;
		private DraneNia.Skin.Label labelColorPreservation;
		private DraneNia.Skin.Label textBoxColorPreservation;
		private DraneNia.Skin.TrackBar trackBarColorPreservation;
		private VReveal.Controls.ColorPickerControl colorChooser;
		private DraneNia.Skin.Label textBoxNoiseIntensity;
		private DraneNia.Skin.TrackBar trackBarNoiseIntensity;
		private DraneNia.Skin.Label labelNoiseIntensity;
		private DraneNia.Skin.Label textBoxGlowIntensity;
		private DraneNia.Skin.TrackBar trackBarGlowIntensity;
		private DraneNia.Skin.Label labelGlowIntensity;
		private DraneNia.Skin.Label label8;
		private DraneNia.Skin.Label textBoxGlowThresh;
		private DraneNia.Skin.TrackBar trackBarGlowThresh;
		private DraneNia.Skin.Label labelGlowThresh;
		private DraneNia.Skin.Label textBoxGrainSize;
		private DraneNia.Skin.TrackBar trackBarGrainSize;
		private DraneNia.Skin.Label labelGrainSize;
		private DraneNia.Skin.Button checkBoxVintage;
		private DraneNia.Skin.vRevealTheme.Theme theme;
		private System.Windows.Forms.Panel panelNoise;
		private System.Windows.Forms.Panel panelGlow;
		private System.Windows.Forms.Panel panelVintage;
		private DraneNia.Skin.TrackBar trackBarTintColor;
		private System.Windows.Forms.Panel panelColorize;
		private DraneNia.Skin.Separator separator1;
		private DraneNia.Skin.Separator separator2;
		private DraneNia.Skin.Label label1;
		private DraneNia.Skin.Button checkBoxVintageOff;
		private DraneNia.Skin.Separator separator4;
		private DraneNia.Skin.GroupBox groupBox1;
		private System.Windows.Forms.Panel panel1;
		public DraneNia.Skin.Button buttonReset;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FixSettingsEffectsFine));
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.buttonReset = new DraneNia.Skin.Button();
			this.theme = new DraneNia.Skin.vRevealTheme.Theme(this.components);
			this.label8 = new DraneNia.Skin.Label();
			this.panelGlow = new System.Windows.Forms.Panel();
			this.separator1 = new DraneNia.Skin.Separator();
			this.textBoxGlowThresh = new DraneNia.Skin.Label();
			this.textBoxGlowIntensity = new DraneNia.Skin.Label();
			this.labelGlowThresh = new DraneNia.Skin.Label();
			this.labelGlowIntensity = new DraneNia.Skin.Label();
			this.trackBarGlowThresh = new DraneNia.Skin.TrackBar();
			this.trackBarGlowIntensity = new DraneNia.Skin.TrackBar();
			this.panelNoise = new System.Windows.Forms.Panel();
			this.separator2 = new DraneNia.Skin.Separator();
			this.textBoxGrainSize = new DraneNia.Skin.Label();
			this.textBoxNoiseIntensity = new DraneNia.Skin.Label();
			this.labelGrainSize = new DraneNia.Skin.Label();
			this.labelNoiseIntensity = new DraneNia.Skin.Label();
			this.trackBarGrainSize = new DraneNia.Skin.TrackBar();
			this.trackBarNoiseIntensity = new DraneNia.Skin.TrackBar();
			this.panelColorize = new System.Windows.Forms.Panel();
			this.separator4 = new DraneNia.Skin.Separator();
			this.trackBarTintColor = new DraneNia.Skin.TrackBar();
			this.colorChooser = new VReveal.Controls.ColorPickerControl();
			this.labelTintColor = new DraneNia.Skin.Label();
			this.labelColorPreservation = new DraneNia.Skin.Label();
			this.textBoxColorPreservation = new DraneNia.Skin.Label();
			this.trackBarColorPreservation = new DraneNia.Skin.TrackBar();
			this.panelVintage = new System.Windows.Forms.Panel();
			this.checkBoxVintageOff = new DraneNia.Skin.Button();
			this.label1 = new DraneNia.Skin.Label();
			this.checkBoxVintage = new DraneNia.Skin.Button();
			this.groupBox1 = new DraneNia.Skin.GroupBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.timerRefresh = new System.Timers.Timer();
			this.panelGlow.SuspendLayout();
			this.panelNoise.SuspendLayout();
			this.panelColorize.SuspendLayout();
			this.panelVintage.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.timerRefresh)).BeginInit();
			this.SuspendLayout();
			// 
			// toolTip
			// 
			this.toolTip.AutomaticDelay = 200;
			this.toolTip.AutoPopDelay = 2000;
			this.toolTip.InitialDelay = 200;
			this.toolTip.ReshowDelay = 40;
			this.toolTip.ToolTipTitle = "";
			// 
			// buttonReset
			// 
			this.buttonReset.AccessibleDescription = null;
			this.buttonReset.AccessibleName = null;
			resources.ApplyResources(this.buttonReset, "buttonReset");
			this.buttonReset.BackColor = System.Drawing.Color.FromArgb(42, 42, 44);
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
			// label8
			// 
			this.label8.AccessibleDescription = null;
			this.label8.AccessibleName = null;
			resources.ApplyResources(this.label8, "label8");
			this.label8.BackColor = System.Drawing.Color.Transparent;
			this.label8.BackgroundImage = null;
			this.label8.BulletChar = "";
			this.label8.BulletFont = null;
			this.label8.CornerSize = new System.Drawing.Size(0, 0);
			this.label8.CustomCornerSize = false;
			this.label8.ImageSet = "button";
			this.label8.Name = "label8";
			this.label8.ReceiveMouseEvents = true;
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label8.Theme = null;
			this.toolTip.SetToolTip(this.label8, resources.GetString("label8.ToolTip"));
			// 
			// panelGlow
			// 
			this.panelGlow.AccessibleDescription = null;
			this.panelGlow.AccessibleName = null;
			resources.ApplyResources(this.panelGlow, "panelGlow");
			this.panelGlow.BackgroundImage = null;
			this.panelGlow.Controls.Add(this.separator1);
			this.panelGlow.Controls.Add(this.textBoxGlowThresh);
			this.panelGlow.Controls.Add(this.textBoxGlowIntensity);
			this.panelGlow.Controls.Add(this.labelGlowThresh);
			this.panelGlow.Controls.Add(this.labelGlowIntensity);
			this.panelGlow.Controls.Add(this.trackBarGlowThresh);
			this.panelGlow.Controls.Add(this.trackBarGlowIntensity);
			this.panelGlow.Name = "panelGlow";
			this.toolTip.SetToolTip(this.panelGlow, resources.GetString("panelGlow.ToolTip"));
			// 
			// separator1
			// 
			this.separator1.AccessibleDescription = null;
			this.separator1.AccessibleName = null;
			resources.ApplyResources(this.separator1, "separator1");
			this.separator1.BackgroundImage = null;
			this.separator1.CornerSize = new System.Drawing.Size(0, 0);
			this.separator1.CustomCornerSize = false;
			this.separator1.Font = null;
			this.separator1.ForeColor = System.Drawing.Color.Gray;
			this.separator1.ImageSet = "button";
			this.separator1.Name = "separator1";
			this.separator1.Orientation = DraneNia.Skin.Separator.SeparatorOrientation.Horizontal;
			this.separator1.ReceiveMouseEvents = true;
			this.separator1.Theme = null;
			this.toolTip.SetToolTip(this.separator1, resources.GetString("separator1.ToolTip"));
			// 
			// textBoxGlowThresh
			// 
			this.textBoxGlowThresh.AccessibleDescription = null;
			this.textBoxGlowThresh.AccessibleName = null;
			resources.ApplyResources(this.textBoxGlowThresh, "textBoxGlowThresh");
			this.textBoxGlowThresh.BackgroundImage = null;
			this.textBoxGlowThresh.BulletChar = "";
			this.textBoxGlowThresh.BulletFont = null;
			this.textBoxGlowThresh.CornerSize = new System.Drawing.Size(0, 0);
			this.textBoxGlowThresh.CustomCornerSize = false;
			this.textBoxGlowThresh.Font = null;
			this.textBoxGlowThresh.ForeColor = System.Drawing.Color.White;
			this.textBoxGlowThresh.ImageSet = "button";
			this.textBoxGlowThresh.Name = "textBoxGlowThresh";
			this.textBoxGlowThresh.ReceiveMouseEvents = true;
			this.textBoxGlowThresh.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.textBoxGlowThresh.Theme = null;
			this.toolTip.SetToolTip(this.textBoxGlowThresh, resources.GetString("textBoxGlowThresh.ToolTip"));
			// 
			// textBoxGlowIntensity
			// 
			this.textBoxGlowIntensity.AccessibleDescription = null;
			this.textBoxGlowIntensity.AccessibleName = null;
			resources.ApplyResources(this.textBoxGlowIntensity, "textBoxGlowIntensity");
			this.textBoxGlowIntensity.BackgroundImage = null;
			this.textBoxGlowIntensity.BulletChar = "";
			this.textBoxGlowIntensity.BulletFont = null;
			this.textBoxGlowIntensity.CornerSize = new System.Drawing.Size(0, 0);
			this.textBoxGlowIntensity.CustomCornerSize = false;
			this.textBoxGlowIntensity.Font = null;
			this.textBoxGlowIntensity.ForeColor = System.Drawing.Color.White;
			this.textBoxGlowIntensity.ImageSet = "button";
			this.textBoxGlowIntensity.Name = "textBoxGlowIntensity";
			this.textBoxGlowIntensity.ReceiveMouseEvents = true;
			this.textBoxGlowIntensity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.textBoxGlowIntensity.Theme = null;
			this.toolTip.SetToolTip(this.textBoxGlowIntensity, resources.GetString("textBoxGlowIntensity.ToolTip"));
			// 
			// labelGlowThresh
			// 
			this.labelGlowThresh.AccessibleDescription = null;
			this.labelGlowThresh.AccessibleName = null;
			resources.ApplyResources(this.labelGlowThresh, "labelGlowThresh");
			this.labelGlowThresh.BackgroundImage = null;
			this.labelGlowThresh.BulletChar = "";
			this.labelGlowThresh.BulletFont = null;
			this.labelGlowThresh.CornerSize = new System.Drawing.Size(0, 0);
			this.labelGlowThresh.CustomCornerSize = false;
			this.labelGlowThresh.ImageSet = "button";
			this.labelGlowThresh.Name = "labelGlowThresh";
			this.labelGlowThresh.ReceiveMouseEvents = true;
			this.labelGlowThresh.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.labelGlowThresh.Theme = null;
			this.toolTip.SetToolTip(this.labelGlowThresh, resources.GetString("labelGlowThresh.ToolTip"));
			// 
			// labelGlowIntensity
			// 
			this.labelGlowIntensity.AccessibleDescription = null;
			this.labelGlowIntensity.AccessibleName = null;
			resources.ApplyResources(this.labelGlowIntensity, "labelGlowIntensity");
			this.labelGlowIntensity.BackgroundImage = null;
			this.labelGlowIntensity.BulletChar = "";
			this.labelGlowIntensity.BulletFont = null;
			this.labelGlowIntensity.CornerSize = new System.Drawing.Size(0, 0);
			this.labelGlowIntensity.CustomCornerSize = false;
			this.labelGlowIntensity.ImageSet = "button";
			this.labelGlowIntensity.Name = "labelGlowIntensity";
			this.labelGlowIntensity.ReceiveMouseEvents = true;
			this.labelGlowIntensity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.labelGlowIntensity.Theme = null;
			this.toolTip.SetToolTip(this.labelGlowIntensity, resources.GetString("labelGlowIntensity.ToolTip"));
			// 
			// trackBarGlowThresh
			// 
			this.trackBarGlowThresh.AccessibleDescription = null;
			this.trackBarGlowThresh.AccessibleName = null;
			resources.ApplyResources(this.trackBarGlowThresh, "trackBarGlowThresh");
			this.trackBarGlowThresh.BackgroundImage = null;
			this.trackBarGlowThresh.CornerSize = new System.Drawing.Size(0, 0);
			this.trackBarGlowThresh.CustomCornerSize = false;
			this.trackBarGlowThresh.CustomHotPoint = false;
			this.trackBarGlowThresh.DefaultValue = -1;
			this.trackBarGlowThresh.DrawFocusedRect = false;
			this.trackBarGlowThresh.Font = null;
			this.trackBarGlowThresh.HasSelection = false;
			this.trackBarGlowThresh.HotPoint = new System.Drawing.Point(0, 0);
			this.trackBarGlowThresh.ImageSet = "trackbar";
			this.trackBarGlowThresh.LargeChange = 10;
			this.trackBarGlowThresh.LockingValue = 20;
			this.trackBarGlowThresh.Maximum = 100;
			this.trackBarGlowThresh.Minimum = 0;
			this.trackBarGlowThresh.MinimumSelection = 0;
			this.trackBarGlowThresh.Name = "trackBarGlowThresh";
			this.trackBarGlowThresh.ProcessMouseWheel = true;
			this.trackBarGlowThresh.ReceiveMouseEvents = true;
			this.trackBarGlowThresh.SelectionEnd = 0;
			this.trackBarGlowThresh.SelectionStart = 0;
			this.trackBarGlowThresh.ShowTickMarks = DraneNia.Skin.TrackBar.TickMarks.BottomRight;
			this.trackBarGlowThresh.SmallChange = 1;
			this.trackBarGlowThresh.Theme = this.theme;
			this.trackBarGlowThresh.TickFrequency = 10;
			this.toolTip.SetToolTip(this.trackBarGlowThresh, resources.GetString("trackBarGlowThresh.ToolTip"));
			this.trackBarGlowThresh.Value = 10;
			// 
			// trackBarGlowIntensity
			// 
			this.trackBarGlowIntensity.AccessibleDescription = null;
			this.trackBarGlowIntensity.AccessibleName = null;
			resources.ApplyResources(this.trackBarGlowIntensity, "trackBarGlowIntensity");
			this.trackBarGlowIntensity.BackgroundImage = null;
			this.trackBarGlowIntensity.CornerSize = new System.Drawing.Size(0, 0);
			this.trackBarGlowIntensity.CustomCornerSize = false;
			this.trackBarGlowIntensity.CustomHotPoint = false;
			this.trackBarGlowIntensity.DefaultValue = -1;
			this.trackBarGlowIntensity.DrawFocusedRect = false;
			this.trackBarGlowIntensity.Font = null;
			this.trackBarGlowIntensity.HasSelection = false;
			this.trackBarGlowIntensity.HotPoint = new System.Drawing.Point(0, 0);
			this.trackBarGlowIntensity.ImageSet = "trackbar";
			this.trackBarGlowIntensity.LargeChange = 10;
			this.trackBarGlowIntensity.LockingValue = -1;
			this.trackBarGlowIntensity.Maximum = 100;
			this.trackBarGlowIntensity.Minimum = 0;
			this.trackBarGlowIntensity.MinimumSelection = 0;
			this.trackBarGlowIntensity.Name = "trackBarGlowIntensity";
			this.trackBarGlowIntensity.ProcessMouseWheel = true;
			this.trackBarGlowIntensity.ReceiveMouseEvents = true;
			this.trackBarGlowIntensity.SelectionEnd = 0;
			this.trackBarGlowIntensity.SelectionStart = 0;
			this.trackBarGlowIntensity.ShowTickMarks = DraneNia.Skin.TrackBar.TickMarks.Both;
			this.trackBarGlowIntensity.SmallChange = 1;
			this.trackBarGlowIntensity.Theme = this.theme;
			this.trackBarGlowIntensity.TickFrequency = 10;
			this.toolTip.SetToolTip(this.trackBarGlowIntensity, resources.GetString("trackBarGlowIntensity.ToolTip"));
			this.trackBarGlowIntensity.Value = 10;
			// 
			// panelNoise
			// 
			this.panelNoise.AccessibleDescription = null;
			this.panelNoise.AccessibleName = null;
			resources.ApplyResources(this.panelNoise, "panelNoise");
			this.panelNoise.BackgroundImage = null;
			this.panelNoise.Controls.Add(this.separator2);
			this.panelNoise.Controls.Add(this.textBoxGrainSize);
			this.panelNoise.Controls.Add(this.textBoxNoiseIntensity);
			this.panelNoise.Controls.Add(this.labelGrainSize);
			this.panelNoise.Controls.Add(this.labelNoiseIntensity);
			this.panelNoise.Controls.Add(this.trackBarGrainSize);
			this.panelNoise.Controls.Add(this.trackBarNoiseIntensity);
			this.panelNoise.Name = "panelNoise";
			this.toolTip.SetToolTip(this.panelNoise, resources.GetString("panelNoise.ToolTip"));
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
			// textBoxGrainSize
			// 
			this.textBoxGrainSize.AccessibleDescription = null;
			this.textBoxGrainSize.AccessibleName = null;
			resources.ApplyResources(this.textBoxGrainSize, "textBoxGrainSize");
			this.textBoxGrainSize.BackgroundImage = null;
			this.textBoxGrainSize.BulletChar = "";
			this.textBoxGrainSize.BulletFont = null;
			this.textBoxGrainSize.CornerSize = new System.Drawing.Size(0, 0);
			this.textBoxGrainSize.CustomCornerSize = false;
			this.textBoxGrainSize.Font = null;
			this.textBoxGrainSize.ForeColor = System.Drawing.Color.White;
			this.textBoxGrainSize.ImageSet = "button";
			this.textBoxGrainSize.Name = "textBoxGrainSize";
			this.textBoxGrainSize.ReceiveMouseEvents = true;
			this.textBoxGrainSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.textBoxGrainSize.Theme = null;
			this.toolTip.SetToolTip(this.textBoxGrainSize, resources.GetString("textBoxGrainSize.ToolTip"));
			// 
			// textBoxNoiseIntensity
			// 
			this.textBoxNoiseIntensity.AccessibleDescription = null;
			this.textBoxNoiseIntensity.AccessibleName = null;
			resources.ApplyResources(this.textBoxNoiseIntensity, "textBoxNoiseIntensity");
			this.textBoxNoiseIntensity.BackgroundImage = null;
			this.textBoxNoiseIntensity.BulletChar = "";
			this.textBoxNoiseIntensity.BulletFont = null;
			this.textBoxNoiseIntensity.CornerSize = new System.Drawing.Size(0, 0);
			this.textBoxNoiseIntensity.CustomCornerSize = false;
			this.textBoxNoiseIntensity.Font = null;
			this.textBoxNoiseIntensity.ForeColor = System.Drawing.Color.White;
			this.textBoxNoiseIntensity.ImageSet = "button";
			this.textBoxNoiseIntensity.Name = "textBoxNoiseIntensity";
			this.textBoxNoiseIntensity.ReceiveMouseEvents = true;
			this.textBoxNoiseIntensity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.textBoxNoiseIntensity.Theme = null;
			this.toolTip.SetToolTip(this.textBoxNoiseIntensity, resources.GetString("textBoxNoiseIntensity.ToolTip"));
			// 
			// labelGrainSize
			// 
			this.labelGrainSize.AccessibleDescription = null;
			this.labelGrainSize.AccessibleName = null;
			resources.ApplyResources(this.labelGrainSize, "labelGrainSize");
			this.labelGrainSize.BackgroundImage = null;
			this.labelGrainSize.BulletChar = "";
			this.labelGrainSize.BulletFont = null;
			this.labelGrainSize.CornerSize = new System.Drawing.Size(0, 0);
			this.labelGrainSize.CustomCornerSize = false;
			this.labelGrainSize.ImageSet = "button";
			this.labelGrainSize.Name = "labelGrainSize";
			this.labelGrainSize.ReceiveMouseEvents = true;
			this.labelGrainSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.labelGrainSize.Theme = null;
			this.toolTip.SetToolTip(this.labelGrainSize, resources.GetString("labelGrainSize.ToolTip"));
			// 
			// labelNoiseIntensity
			// 
			this.labelNoiseIntensity.AccessibleDescription = null;
			this.labelNoiseIntensity.AccessibleName = null;
			resources.ApplyResources(this.labelNoiseIntensity, "labelNoiseIntensity");
			this.labelNoiseIntensity.BackgroundImage = null;
			this.labelNoiseIntensity.BulletChar = "";
			this.labelNoiseIntensity.BulletFont = null;
			this.labelNoiseIntensity.CornerSize = new System.Drawing.Size(0, 0);
			this.labelNoiseIntensity.CustomCornerSize = false;
			this.labelNoiseIntensity.ImageSet = "button";
			this.labelNoiseIntensity.Name = "labelNoiseIntensity";
			this.labelNoiseIntensity.ReceiveMouseEvents = true;
			this.labelNoiseIntensity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.labelNoiseIntensity.Theme = null;
			this.toolTip.SetToolTip(this.labelNoiseIntensity, resources.GetString("labelNoiseIntensity.ToolTip"));
			// 
			// trackBarGrainSize
			// 
			this.trackBarGrainSize.AccessibleDescription = null;
			this.trackBarGrainSize.AccessibleName = null;
			resources.ApplyResources(this.trackBarGrainSize, "trackBarGrainSize");
			this.trackBarGrainSize.BackgroundImage = null;
			this.trackBarGrainSize.CornerSize = new System.Drawing.Size(0, 0);
			this.trackBarGrainSize.CustomCornerSize = false;
			this.trackBarGrainSize.CustomHotPoint = false;
			this.trackBarGrainSize.DefaultValue = -1;
			this.trackBarGrainSize.DrawFocusedRect = false;
			this.trackBarGrainSize.Font = null;
			this.trackBarGrainSize.HasSelection = false;
			this.trackBarGrainSize.HotPoint = new System.Drawing.Point(0, 0);
			this.trackBarGrainSize.ImageSet = "trackbar";
			this.trackBarGrainSize.LargeChange = 10;
			this.trackBarGrainSize.LockingValue = -1;
			this.trackBarGrainSize.Maximum = 40;
			this.trackBarGrainSize.Minimum = 10;
			this.trackBarGrainSize.MinimumSelection = 0;
			this.trackBarGrainSize.Name = "trackBarGrainSize";
			this.trackBarGrainSize.ProcessMouseWheel = true;
			this.trackBarGrainSize.ReceiveMouseEvents = true;
			this.trackBarGrainSize.SelectionEnd = 10;
			this.trackBarGrainSize.SelectionStart = 10;
			this.trackBarGrainSize.ShowTickMarks = DraneNia.Skin.TrackBar.TickMarks.None;
			this.trackBarGrainSize.SmallChange = 1;
			this.trackBarGrainSize.Theme = this.theme;
			this.trackBarGrainSize.TickFrequency = 10;
			this.toolTip.SetToolTip(this.trackBarGrainSize, resources.GetString("trackBarGrainSize.ToolTip"));
			this.trackBarGrainSize.Value = 20;
			// 
			// trackBarNoiseIntensity
			// 
			this.trackBarNoiseIntensity.AccessibleDescription = null;
			this.trackBarNoiseIntensity.AccessibleName = null;
			resources.ApplyResources(this.trackBarNoiseIntensity, "trackBarNoiseIntensity");
			this.trackBarNoiseIntensity.BackgroundImage = null;
			this.trackBarNoiseIntensity.CornerSize = new System.Drawing.Size(0, 0);
			this.trackBarNoiseIntensity.CustomCornerSize = false;
			this.trackBarNoiseIntensity.CustomHotPoint = false;
			this.trackBarNoiseIntensity.DefaultValue = -1;
			this.trackBarNoiseIntensity.DrawFocusedRect = false;
			this.trackBarNoiseIntensity.Font = null;
			this.trackBarNoiseIntensity.HasSelection = false;
			this.trackBarNoiseIntensity.HotPoint = new System.Drawing.Point(0, 0);
			this.trackBarNoiseIntensity.ImageSet = "trackbar";
			this.trackBarNoiseIntensity.LargeChange = 10;
			this.trackBarNoiseIntensity.LockingValue = -1;
			this.trackBarNoiseIntensity.Maximum = 100;
			this.trackBarNoiseIntensity.Minimum = 0;
			this.trackBarNoiseIntensity.MinimumSelection = 0;
			this.trackBarNoiseIntensity.Name = "trackBarNoiseIntensity";
			this.trackBarNoiseIntensity.ProcessMouseWheel = true;
			this.trackBarNoiseIntensity.ReceiveMouseEvents = true;
			this.trackBarNoiseIntensity.SelectionEnd = 0;
			this.trackBarNoiseIntensity.SelectionStart = 0;
			this.trackBarNoiseIntensity.ShowTickMarks = DraneNia.Skin.TrackBar.TickMarks.None;
			this.trackBarNoiseIntensity.SmallChange = 1;
			this.trackBarNoiseIntensity.Theme = this.theme;
			this.trackBarNoiseIntensity.TickFrequency = 10;
			this.toolTip.SetToolTip(this.trackBarNoiseIntensity, resources.GetString("trackBarNoiseIntensity.ToolTip"));
			this.trackBarNoiseIntensity.Value = 10;
			// 
			// panelColorize
			// 
			this.panelColorize.AccessibleDescription = null;
			this.panelColorize.AccessibleName = null;
			resources.ApplyResources(this.panelColorize, "panelColorize");
			this.panelColorize.BackgroundImage = null;
			this.panelColorize.Controls.Add(this.separator4);
			this.panelColorize.Controls.Add(this.trackBarTintColor);
			this.panelColorize.Controls.Add(this.colorChooser);
			this.panelColorize.Controls.Add(this.labelTintColor);
			this.panelColorize.Controls.Add(this.labelColorPreservation);
			this.panelColorize.Controls.Add(this.textBoxColorPreservation);
			this.panelColorize.Controls.Add(this.trackBarColorPreservation);
			this.panelColorize.Name = "panelColorize";
			this.toolTip.SetToolTip(this.panelColorize, resources.GetString("panelColorize.ToolTip"));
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
			// trackBarTintColor
			// 
			this.trackBarTintColor.AccessibleDescription = null;
			this.trackBarTintColor.AccessibleName = null;
			resources.ApplyResources(this.trackBarTintColor, "trackBarTintColor");
			this.trackBarTintColor.BackgroundImage = null;
			this.trackBarTintColor.CornerSize = new System.Drawing.Size(0, 0);
			this.trackBarTintColor.CustomCornerSize = false;
			this.trackBarTintColor.CustomHotPoint = false;
			this.trackBarTintColor.DefaultValue = -1;
			this.trackBarTintColor.DrawFocusedRect = false;
			this.trackBarTintColor.Font = null;
			this.trackBarTintColor.HasSelection = false;
			this.trackBarTintColor.HotPoint = new System.Drawing.Point(0, 0);
			this.trackBarTintColor.ImageSet = "trackbar";
			this.trackBarTintColor.LargeChange = 1;
			this.trackBarTintColor.LockingValue = -1;
			this.trackBarTintColor.Maximum = 100;
			this.trackBarTintColor.Minimum = 0;
			this.trackBarTintColor.MinimumSelection = 0;
			this.trackBarTintColor.Name = "trackBarTintColor";
			this.trackBarTintColor.ProcessMouseWheel = true;
			this.trackBarTintColor.ReceiveMouseEvents = true;
			this.trackBarTintColor.SelectionEnd = 0;
			this.trackBarTintColor.SelectionStart = 0;
			this.trackBarTintColor.ShowTickMarks = DraneNia.Skin.TrackBar.TickMarks.None;
			this.trackBarTintColor.SmallChange = 1;
			this.trackBarTintColor.Theme = this.theme;
			this.trackBarTintColor.TickFrequency = 1;
			this.toolTip.SetToolTip(this.trackBarTintColor, resources.GetString("trackBarTintColor.ToolTip"));
			this.trackBarTintColor.Value = 50;
			// 
			// colorChooser
			// 
			this.colorChooser.AccessibleDescription = null;
			this.colorChooser.AccessibleName = null;
			resources.ApplyResources(this.colorChooser, "colorChooser");
			this.colorChooser.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.colorChooser.BackgroundImage = null;
			this.colorChooser.CornerSize = new System.Drawing.Size(0, 0);
			this.colorChooser.CustomCornerSize = false;
			this.colorChooser.ImageSet = "button";
			this.colorChooser.Name = "colorChooser";
			this.colorChooser.ReceiveMouseEvents = true;
			this.colorChooser.SelectedColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.colorChooser.Theme = null;
			this.toolTip.SetToolTip(this.colorChooser, resources.GetString("colorChooser.ToolTip"));
			this.colorChooser.ColorChanged += new System.EventHandler(this.colorChooser_ColorChanged);
			// 
			// labelTintColor
			// 
			this.labelTintColor.AccessibleDescription = null;
			this.labelTintColor.AccessibleName = null;
			resources.ApplyResources(this.labelTintColor, "labelTintColor");
			this.labelTintColor.BackgroundImage = null;
			this.labelTintColor.BulletChar = "";
			this.labelTintColor.BulletFont = null;
			this.labelTintColor.CornerSize = new System.Drawing.Size(0, 0);
			this.labelTintColor.CustomCornerSize = false;
			this.labelTintColor.ImageSet = "button";
			this.labelTintColor.Name = "labelTintColor";
			this.labelTintColor.ReceiveMouseEvents = true;
			this.labelTintColor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.labelTintColor.Theme = null;
			this.toolTip.SetToolTip(this.labelTintColor, resources.GetString("labelTintColor.ToolTip"));
			// 
			// labelColorPreservation
			// 
			this.labelColorPreservation.AccessibleDescription = null;
			this.labelColorPreservation.AccessibleName = null;
			resources.ApplyResources(this.labelColorPreservation, "labelColorPreservation");
			this.labelColorPreservation.BackgroundImage = null;
			this.labelColorPreservation.BulletChar = "";
			this.labelColorPreservation.BulletFont = null;
			this.labelColorPreservation.CornerSize = new System.Drawing.Size(0, 0);
			this.labelColorPreservation.CustomCornerSize = false;
			this.labelColorPreservation.ImageSet = "button";
			this.labelColorPreservation.Name = "labelColorPreservation";
			this.labelColorPreservation.ReceiveMouseEvents = true;
			this.labelColorPreservation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.labelColorPreservation.Theme = null;
			this.toolTip.SetToolTip(this.labelColorPreservation, resources.GetString("labelColorPreservation.ToolTip"));
			// 
			// textBoxColorPreservation
			// 
			this.textBoxColorPreservation.AccessibleDescription = null;
			this.textBoxColorPreservation.AccessibleName = null;
			resources.ApplyResources(this.textBoxColorPreservation, "textBoxColorPreservation");
			this.textBoxColorPreservation.BackgroundImage = null;
			this.textBoxColorPreservation.BulletChar = "";
			this.textBoxColorPreservation.BulletFont = null;
			this.textBoxColorPreservation.CornerSize = new System.Drawing.Size(0, 0);
			this.textBoxColorPreservation.CustomCornerSize = false;
			this.textBoxColorPreservation.Font = null;
			this.textBoxColorPreservation.ForeColor = System.Drawing.Color.White;
			this.textBoxColorPreservation.ImageSet = "button";
			this.textBoxColorPreservation.Name = "textBoxColorPreservation";
			this.textBoxColorPreservation.ReceiveMouseEvents = true;
			this.textBoxColorPreservation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.textBoxColorPreservation.Theme = null;
			this.toolTip.SetToolTip(this.textBoxColorPreservation, resources.GetString("textBoxColorPreservation.ToolTip"));
			// 
			// trackBarColorPreservation
			// 
			this.trackBarColorPreservation.AccessibleDescription = null;
			this.trackBarColorPreservation.AccessibleName = null;
			resources.ApplyResources(this.trackBarColorPreservation, "trackBarColorPreservation");
			this.trackBarColorPreservation.BackgroundImage = null;
			this.trackBarColorPreservation.CornerSize = new System.Drawing.Size(0, 0);
			this.trackBarColorPreservation.CustomCornerSize = false;
			this.trackBarColorPreservation.CustomHotPoint = false;
			this.trackBarColorPreservation.DefaultValue = -1;
			this.trackBarColorPreservation.DrawFocusedRect = false;
			this.trackBarColorPreservation.Font = null;
			this.trackBarColorPreservation.HasSelection = false;
			this.trackBarColorPreservation.HotPoint = new System.Drawing.Point(0, 0);
			this.trackBarColorPreservation.ImageSet = "trackbar";
			this.trackBarColorPreservation.LargeChange = 1;
			this.trackBarColorPreservation.LockingValue = -1;
			this.trackBarColorPreservation.Maximum = 100;
			this.trackBarColorPreservation.Minimum = 0;
			this.trackBarColorPreservation.MinimumSelection = 0;
			this.trackBarColorPreservation.Name = "trackBarColorPreservation";
			this.trackBarColorPreservation.ProcessMouseWheel = true;
			this.trackBarColorPreservation.ReceiveMouseEvents = true;
			this.trackBarColorPreservation.SelectionEnd = 0;
			this.trackBarColorPreservation.SelectionStart = 0;
			this.trackBarColorPreservation.ShowTickMarks = DraneNia.Skin.TrackBar.TickMarks.None;
			this.trackBarColorPreservation.SmallChange = 1;
			this.trackBarColorPreservation.Theme = this.theme;
			this.trackBarColorPreservation.TickFrequency = 1;
			this.toolTip.SetToolTip(this.trackBarColorPreservation, resources.GetString("trackBarColorPreservation.ToolTip"));
			this.trackBarColorPreservation.Value = 50;
			// 
			// panelVintage
			// 
			this.panelVintage.AccessibleDescription = null;
			this.panelVintage.AccessibleName = null;
			resources.ApplyResources(this.panelVintage, "panelVintage");
			this.panelVintage.BackgroundImage = null;
			this.panelVintage.Controls.Add(this.checkBoxVintageOff);
			this.panelVintage.Controls.Add(this.label1);
			this.panelVintage.Controls.Add(this.checkBoxVintage);
			this.panelVintage.Name = "panelVintage";
			this.toolTip.SetToolTip(this.panelVintage, resources.GetString("panelVintage.ToolTip"));
			// 
			// checkBoxVintageOff
			// 
			this.checkBoxVintageOff.AccessibleDescription = null;
			this.checkBoxVintageOff.AccessibleName = null;
			resources.ApplyResources(this.checkBoxVintageOff, "checkBoxVintageOff");
			this.checkBoxVintageOff.BackgroundImage = null;
			this.checkBoxVintageOff.Checked = true;
			this.checkBoxVintageOff.CheckOnClick = true;
			this.checkBoxVintageOff.CornerSize = new System.Drawing.Size(9, 9);
			this.checkBoxVintageOff.CustomCornerSize = true;
			this.checkBoxVintageOff.DialogResult = System.Windows.Forms.DialogResult.None;
			this.checkBoxVintageOff.ForeColor = System.Drawing.Color.FromArgb(235, 235, 235);
			this.checkBoxVintageOff.Image = null;
			this.checkBoxVintageOff.ImageDown = null;
			this.checkBoxVintageOff.ImageOver = null;
			this.checkBoxVintageOff.ImageSet = "button_small_left";
			this.checkBoxVintageOff.ImageSize = new System.Drawing.Size(0, 0);
			this.checkBoxVintageOff.Name = "checkBoxVintageOff";
			this.checkBoxVintageOff.OverlayImage = null;
			this.checkBoxVintageOff.RadioButton = true;
			this.checkBoxVintageOff.ReceiveMouseEvents = true;
			this.checkBoxVintageOff.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.checkBoxVintageOff.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			this.checkBoxVintageOff.Theme = this.theme;
			this.toolTip.SetToolTip(this.checkBoxVintageOff, resources.GetString("checkBoxVintageOff.ToolTip"));
			this.checkBoxVintageOff.CheckedChanged += new System.EventHandler(this.checkBoxVintage_CheckedChanged);
			// 
			// label1
			// 
			this.label1.AccessibleDescription = null;
			this.label1.AccessibleName = null;
			resources.ApplyResources(this.label1, "label1");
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
			// checkBoxVintage
			// 
			this.checkBoxVintage.AccessibleDescription = null;
			this.checkBoxVintage.AccessibleName = null;
			resources.ApplyResources(this.checkBoxVintage, "checkBoxVintage");
			this.checkBoxVintage.BackgroundImage = null;
			this.checkBoxVintage.Checked = false;
			this.checkBoxVintage.CheckOnClick = true;
			this.checkBoxVintage.CornerSize = new System.Drawing.Size(0, 0);
			this.checkBoxVintage.CustomCornerSize = false;
			this.checkBoxVintage.DialogResult = System.Windows.Forms.DialogResult.None;
			this.checkBoxVintage.Font = null;
			this.checkBoxVintage.Image = null;
			this.checkBoxVintage.ImageDown = null;
			this.checkBoxVintage.ImageOver = null;
			this.checkBoxVintage.ImageSet = "button_small_right";
			this.checkBoxVintage.ImageSize = new System.Drawing.Size(0, 0);
			this.checkBoxVintage.Name = "checkBoxVintage";
			this.checkBoxVintage.OverlayImage = null;
			this.checkBoxVintage.RadioButton = true;
			this.checkBoxVintage.ReceiveMouseEvents = true;
			this.checkBoxVintage.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.checkBoxVintage.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			this.checkBoxVintage.Theme = this.theme;
			this.toolTip.SetToolTip(this.checkBoxVintage, resources.GetString("checkBoxVintage.ToolTip"));
			this.checkBoxVintage.CheckedChanged += new System.EventHandler(this.checkBoxVintage_CheckedChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.AccessibleDescription = null;
			this.groupBox1.AccessibleName = null;
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.BackColor = System.Drawing.Color.Transparent;
			this.groupBox1.BackgroundImage = null;
			this.groupBox1.BackOpacity = 255;
			this.groupBox1.Controls.Add(this.panel1);
			this.groupBox1.Corners = new System.Windows.Forms.Padding(0);
			this.groupBox1.CustomCornerSize = false;
			this.groupBox1.ImageSet = "groupbox_filters";
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Opacity = 100;
			this.groupBox1.ReceiveMouseEvents = true;
			this.groupBox1.Theme = this.theme;
			this.toolTip.SetToolTip(this.groupBox1, resources.GetString("groupBox1.ToolTip"));
			// 
			// panel1
			// 
			this.panel1.AccessibleDescription = null;
			this.panel1.AccessibleName = null;
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.BackColor = System.Drawing.Color.FromArgb(42, 42, 44);
			this.panel1.BackgroundImage = null;
			this.panel1.Controls.Add(this.panelNoise);
			this.panel1.Controls.Add(this.panelGlow);
			this.panel1.Controls.Add(this.panelColorize);
			this.panel1.Controls.Add(this.panelVintage);
			this.panel1.Font = null;
			this.panel1.Name = "panel1";
			this.toolTip.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
			// 
			// timerRefresh
			// 
			this.timerRefresh.Enabled = true;
			this.timerRefresh.SynchronizingObject = this;
			this.timerRefresh.Elapsed += new System.Timers.ElapsedEventHandler(this.timerRefresh_Elapsed);
			// 
			// FixSettingsEffectsFine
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
			this.Name = "FixSettingsEffectsFine";
			this.ReceiveMouseEvents = false;
			this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.panelGlow.ResumeLayout(false);
			this.panelNoise.ResumeLayout(false);
			this.panelColorize.ResumeLayout(false);
			this.panelVintage.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.timerRefresh)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
		
		#region Initialization

		// Called during intialization to establish the valid value and the rules for adjusting correct any invalid values
		public void InitializeTextBoxValidation()
		{
			// The tool's event is static, so this subscription receives changes from every
			// registered text box; trackBarNames limits the reaction to this control's sliders.
			TextBoxValidatingTool.ValuesModified += new EventHandler(_textBoxValidatingTool_ValuesModified);
			TextBoxValidatingTool.AddTextBoxValidation(new TextBoxValidatingTool.TextBoxValidationParameters(ref textBoxColorPreservation, ref trackBarColorPreservation,
				0F, 100F, 1F, 0F, 1F, "{0}"));
			trackBarNames.Add(trackBarColorPreservation.Name);
			
			TextBoxValidatingTool.AddTextBoxValidation(new TextBoxValidatingTool.TextBoxValidationParameters(ref textBoxGlowIntensity, ref trackBarGlowIntensity,
				0F, 100F, 0F, 1F, 0F, 1F, "{0}"));
			trackBarNames.Add(trackBarGlowIntensity.Name);
			
			TextBoxValidatingTool.AddTextBoxValidation(new TextBoxValidatingTool.TextBoxValidationParameters(ref textBoxGlowThresh, ref trackBarGlowThresh,
				0F, 100F, 1F, 0F, 1F, "{0}"));
			trackBarNames.Add(trackBarGlowThresh.Name);
			
			TextBoxValidatingTool.AddTextBoxValidation(new TextBoxValidatingTool.TextBoxValidationParameters(ref textBoxNoiseIntensity, ref trackBarNoiseIntensity,
				0F, 100F, 0F, 1F, 0F, 1F, "{0}"));
			trackBarNames.Add(trackBarNoiseIntensity.Name);
			
			// The one-decimal format matches the tenths scale that Apply uses for grain size,
			// where slider 20 becomes 2.0.
			TextBoxValidatingTool.AddTextBoxValidation(new TextBoxValidatingTool.TextBoxValidationParameters(ref textBoxGrainSize, ref trackBarGrainSize,
				0F, 4F, 0.1F, 0F, 0.1F, "{0:0.0}"));
			trackBarNames.Add(trackBarGrainSize.Name);
		}
		
		#endregion

		#region Properties

		//********************************************************************
		// SettingModified event signals that the setting has changed
		public event EventHandler SettingModified;

		/// <summary>
		/// Set only for the length of Update, so that loading a config does not count as a user
		/// edit.
		/// </summary>
		private bool _updating = false;

		// Property for modified flag
		private bool _modified = false;

		//****************************************************************
		// Modified flag
		private bool modified
		{
			get
			{
				return _modified;
			}
			set
			{
				// While updating, a write of either true or false is dropped, leaving the flag as
				// it was.
				if (_updating == false)
					_modified = value;
			}
		}

//****************************************************************
// Text box validation

		#region Validation

		private List<string> trackBarNames = new List<string>();

		private void _textBoxValidatingTool_ValuesModified(object sender, EventArgs e)
		{
			// Matches the sender's control Name against the sliders registered in
			// InitializeTextBoxValidation; senders that are not controls, or that have other
			// names, are ignored.
			if (sender != null && sender is System.Windows.Forms.Control && trackBarNames.Contains(((System.Windows.Forms.Control)sender).Name) == true)
			{
				modified = true;
			}
		}

		#endregion
		
//****************************************************************
		public void MarkDefaultTrackBarValues()
		{
			// 100 is the slider's Maximum, so Apply would report colorize as off until the user
			// lowers this slider.
			trackBarColorPreservation.Value = 100;
			
			trackBarNoiseIntensity.Value = 0;
			trackBarNoiseIntensity.DefaultValue = 0;
			
			trackBarGrainSize.Value = 10;
			trackBarGrainSize.DefaultValue = 10;
						
			trackBarGlowIntensity.Value = 0;
			trackBarGlowThresh.Value = 50;
			trackBarGlowIntensity.DefaultValue = 0;
			trackBarGlowThresh.DefaultValue = 50;
			
			// The designer set this to 20; here it is aligned with the default threshold of 50.
			trackBarGlowThresh.LockingValue = 50;
		}

//****************************************************************
// Configuration settings
		public void Update(FixConfig config, MediaInfo streamInfo)
		{
			_updating = true;

			// The whole panel is disabled when FixConfig.AllowEnhance rejects the video height.
			Enabled = FixConfig.AllowEnhance(streamInfo.Video.Height);

            // Config fractions become slider units by ×100, rounded to the nearest unit: 0.75 gives 75,
            // 0.999 gives 100. Apply divides by the same factor.
            trackBarColorPreservation.Value = (int)Math.Round(config.colorPreservation * 100);
            TextBoxValidatingTool.UpdateTextBox(trackBarColorPreservation, false);

			colorChooser.SelectedColor = config.tintColor;

            // Noise uses a tenths scale and truncates instead of rounding: 2.57 gives slider 25,
            // which Apply turns back into 2.5.
            trackBarNoiseIntensity.Value = (int)(config.noiseIntensity * 10);
            TextBoxValidatingTool.UpdateTextBox(trackBarNoiseIntensity, false);

            // Also in tenths and truncated: a grain size of 1.5 gives 15, within the slider's 10
            // to 40 range.
            trackBarGrainSize.Value = (int)(config.noiseGrainSize * 10);
            TextBoxValidatingTool.UpdateTextBox(trackBarGrainSize, false);

            // Glow values use hundredths and are rounded, like color preservation.
            trackBarGlowIntensity.Value = (int)Math.Round(config.glowIntensity * 100);
            TextBoxValidatingTool.UpdateTextBox(trackBarGlowIntensity, false);

            trackBarGlowThresh.Value = (int)Math.Round(config.glowThresh * 100);
            TextBoxValidatingTool.UpdateTextBox(trackBarGlowThresh, false);
						
			// Only the button for the stored state is set here; both are designer radio-style
			// buttons.
			if (config.vintage == true)
			{
				checkBoxVintage.Checked = true;
			}
			else
			{
				checkBoxVintageOff.Checked = true;
			}

			_updating = false;
		}

		public void Apply(FixConfig config)
		{
			if (config == null)
				return;

			// Colorize is on only below the slider's Maximum of 100: slider 75 gives colorize true
			// with preservation 0.75, and slider 100 gives false with 1.0.
			config.colorize = (trackBarColorPreservation.Value < trackBarColorPreservation.Maximum) ? true : false;
			config.colorPreservation = trackBarColorPreservation.Value / 100.0;
			config.tintColor = colorChooser.SelectedColor;
			
			// Noise is on whenever its intensity is above zero: slider 25 gives noise true with
			// intensity 2.5.
			config.noise = (trackBarNoiseIntensity.Value > 0) ? true : false;
			config.noiseIntensity = trackBarNoiseIntensity.Value / 10.0;
			config.noiseGrainSize = trackBarGrainSize.Value / 10.0;
			
			// Threshold alone does not enable glow; only intensity above zero does. Slider 50
			// gives a threshold of 0.5.
			config.glow = (trackBarGlowIntensity.Value > 0) ? true : false;
			config.glowThresh = trackBarGlowThresh.Value / 100.0;
			config.glowIntensity = trackBarGlowIntensity.Value / 100.0;

			// Only checkBoxVintage is read; the Off button serves only to give the pair a second
			// state.
			config.vintage = checkBoxVintage.Checked;
		}

		#endregion

		#region Internal event handling

//*********************************************************************
// Event handling
		private void timerRefresh_Elapsed(object sender, ElapsedEventArgs e)
		{
			// SynchronizingObject makes this run on the control's UI thread. The flag is cleared
			// before raising, so an edit made during a handler is reported on a later tick.
			if (modified == true)
			{
				modified = false;
				if (SettingModified != null)
					SettingModified(this, new EventArgs());

			}
		}

		#endregion

		private void colorChooser_ColorChanged(object sender, EventArgs e)
		{
			modified = true;
		}

		private void checkBoxVintage_CheckedChanged(object sender, EventArgs e)
		{
			// Both vintage buttons share this handler, so switching can fire it for each button
			// whose state changes.
			modified = true;
		}

		// This event signals that the Reset All button has been clicked
		public event EventHandler OnResetAll;

		// Reset the configutation
		public void ResetAll(FixConfig config)
		{
			// The defaults come from whatever a new FixConfig holds. The object is built before
			// the null check, so a null config still constructs one.
			FixConfig defConfig = new FixConfig();

			if (config == null)
				return;

			config.colorize = defConfig.colorize;
			config.colorPreservation = defConfig.colorPreservation;
			config.tintColor = defConfig.tintColor;
			config.noise = defConfig.noise;
			config.noiseIntensity = defConfig.noiseIntensity;
			config.noiseGrainSize = defConfig.noiseGrainSize;
			config.glow = defConfig.glow;
			config.glowThresh = defConfig.glowThresh;
			config.glowIntensity = defConfig.glowIntensity;
			config.vintage = defConfig.vintage;

			// Only the config is reset; the sliders keep their positions, and the next timer tick
			// raises SettingModified.
			modified = true;
		}

		// Fires when the Reset All button is clicked
		private void buttonReset_Click(object sender, System.EventArgs e)
		{
			// Forwards the button as sender, not this control.
			if (OnResetAll != null)
				OnResetAll(sender, e);
		}

		#region Layout

		/// <summary>
		/// Width of one section; when the control is narrower than two of these, the layout stacks.
		/// </summary>
		private int OptimalSplitWidth = 280;
		protected override void OnLayout(LayoutEventArgs e)
		{
			// Narrower than two sections side by side, the colour and vintage sections go below the others.
			bool stacked = Width < 2 * OptimalSplitWidth;
			// Worked example: at Width 500 (below 560) colorize moves to (0, 2×panelNoise.Top) and
			// vintage to (0, 3×panelNoise.Top). At Width 600 they sit at (280, 0) and (280,
			// panelNoise.Top).
			panelColorize.Location = new Point(stacked ? 0 : OptimalSplitWidth, stacked ? 2 * panelNoise.Top : 0);
			panelVintage.Location = new Point(stacked ? 0 : OptimalSplitWidth, stacked ? 3 * panelNoise.Top : panelNoise.Top);
			base.OnLayout(e);
			
		}

		#endregion

	}
}
