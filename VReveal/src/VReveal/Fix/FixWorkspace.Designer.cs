namespace VReveal.Fix
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;


    partial class FixWorkspace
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FixWorkspace));
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.viewContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editOcfMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveSettingsAsOneClickFixToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editResetSettingsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.viewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.movieMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelTabHeader = new DraneNia.Skin.Panel();
            this.buttonTuning = new DraneNia.Skin.Button();
            this.theme = new DraneNia.Skin.vRevealTheme.Theme(this.components);
            this.separator3 = new DraneNia.Skin.Separator();
            this.buttonBasic = new DraneNia.Skin.Button();
            this.separator4 = new DraneNia.Skin.Separator();
            this.buttonFadeInOut = new DraneNia.Skin.Button();
            this.separator6 = new DraneNia.Skin.Separator();
            this.panelTabHost = new DraneNia.Skin.Panel();
            this.separatorEnd = new DraneNia.Skin.Separator();
            this.fixSettingsEffectsFine = new VReveal.FixSettingsEffectsFine();
            this.fixSettingsFine = new VReveal.FixSettingsFine();
            this.separator1 = new DraneNia.Skin.Separator();
            this.fixSettingsEffects = new VReveal.FixSettingsEffects();
            this.fixSettingsBasic = new VReveal.FixSettingsBasic();
            this.separator2 = new DraneNia.Skin.Separator();
            this.fixSettingsFadeOut = new VReveal.FixSettingsFade();
            this.fixSettingsFadeIn = new VReveal.FixSettingsFade();
            this.separator7 = new DraneNia.Skin.Separator();
            this.separator5 = new DraneNia.Skin.Separator();
            this.menuStrip.SuspendLayout();
            this.panelTabHeader.SuspendLayout();
            this.panelTabHost.SuspendLayout();
            this.SuspendLayout();
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "avi";
            resources.ApplyResources(this.saveFileDialog, "saveFileDialog");
            // 
            // viewContextMenu
            // 
            this.viewContextMenu.AccessibleDescription = null;
            this.viewContextMenu.AccessibleName = null;
            resources.ApplyResources(this.viewContextMenu, "viewContextMenu");
            this.viewContextMenu.BackgroundImage = null;
            this.viewContextMenu.Font = null;
            this.viewContextMenu.Name = "viewContextMenu";
            this.toolTip1.SetToolTip(this.viewContextMenu, resources.GetString("viewContextMenu.ToolTip"));
            // 
            // menuStrip
            // 
            this.menuStrip.AccessibleDescription = null;
            this.menuStrip.AccessibleName = null;
            resources.ApplyResources(this.menuStrip, "menuStrip");
            this.menuStrip.BackgroundImage = null;
            this.menuStrip.Font = null;
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editMenuItem,
            this.viewMenuItem,
            this.movieMenuItem});
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolTip1.SetToolTip(this.menuStrip, resources.GetString("menuStrip.ToolTip"));
            // 
            // editMenuItem
            // 
            this.editMenuItem.AccessibleDescription = null;
            this.editMenuItem.AccessibleName = null;
            resources.ApplyResources(this.editMenuItem, "editMenuItem");
            this.editMenuItem.BackgroundImage = null;
            this.editMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editOcfMenuItem,
            this.saveSettingsAsOneClickFixToolStripMenuItem,
            this.editResetSettingsMenuItem,
            this.toolStripMenuItem1});
            this.editMenuItem.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.editMenuItem.Name = "editMenuItem";
            this.editMenuItem.ShortcutKeyDisplayString = null;
            // 
            // editOcfMenuItem
            // 
            this.editOcfMenuItem.AccessibleDescription = null;
            this.editOcfMenuItem.AccessibleName = null;
            resources.ApplyResources(this.editOcfMenuItem, "editOcfMenuItem");
            this.editOcfMenuItem.BackgroundImage = null;
            this.editOcfMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.editOcfMenuItem.MergeIndex = 0;
            this.editOcfMenuItem.Name = "editOcfMenuItem";
            this.editOcfMenuItem.ShortcutKeyDisplayString = null;
            this.editOcfMenuItem.Click += new System.EventHandler(this.editOcfMenuItem_Click);
            // 
            // saveSettingsAsOneClickFixToolStripMenuItem
            // 
            this.saveSettingsAsOneClickFixToolStripMenuItem.AccessibleDescription = null;
            this.saveSettingsAsOneClickFixToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.saveSettingsAsOneClickFixToolStripMenuItem, "saveSettingsAsOneClickFixToolStripMenuItem");
            this.saveSettingsAsOneClickFixToolStripMenuItem.BackgroundImage = null;
            this.saveSettingsAsOneClickFixToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.saveSettingsAsOneClickFixToolStripMenuItem.MergeIndex = 0;
            this.saveSettingsAsOneClickFixToolStripMenuItem.Name = "saveSettingsAsOneClickFixToolStripMenuItem";
            this.saveSettingsAsOneClickFixToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.saveSettingsAsOneClickFixToolStripMenuItem.Click += new System.EventHandler(this.saveSettingsAsOneClickFixToolStripMenuItem_Click);
            // 
            // editResetSettingsMenuItem
            // 
            this.editResetSettingsMenuItem.AccessibleDescription = null;
            this.editResetSettingsMenuItem.AccessibleName = null;
            resources.ApplyResources(this.editResetSettingsMenuItem, "editResetSettingsMenuItem");
            this.editResetSettingsMenuItem.BackgroundImage = null;
            this.editResetSettingsMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.editResetSettingsMenuItem.MergeIndex = 1;
            this.editResetSettingsMenuItem.Name = "editResetSettingsMenuItem";
            this.editResetSettingsMenuItem.ShortcutKeyDisplayString = null;
            this.editResetSettingsMenuItem.Click += new System.EventHandler(this.editResetSettingsMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.AccessibleDescription = null;
            this.toolStripMenuItem1.AccessibleName = null;
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            this.toolStripMenuItem1.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.toolStripMenuItem1.MergeIndex = 2;
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            // 
            // viewMenuItem
            // 
            this.viewMenuItem.AccessibleDescription = null;
            this.viewMenuItem.AccessibleName = null;
            resources.ApplyResources(this.viewMenuItem, "viewMenuItem");
            this.viewMenuItem.BackgroundImage = null;
            this.viewMenuItem.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.viewMenuItem.Name = "viewMenuItem";
            this.viewMenuItem.ShortcutKeyDisplayString = null;
            // 
            // movieMenuItem
            // 
            this.movieMenuItem.AccessibleDescription = null;
            this.movieMenuItem.AccessibleName = null;
            resources.ApplyResources(this.movieMenuItem, "movieMenuItem");
            this.movieMenuItem.BackgroundImage = null;
            this.movieMenuItem.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.movieMenuItem.Name = "movieMenuItem";
            this.movieMenuItem.ShortcutKeyDisplayString = null;
            // 
            // panelTabHeader
            // 
            this.panelTabHeader.AccessibleDescription = null;
            this.panelTabHeader.AccessibleName = null;
            resources.ApplyResources(this.panelTabHeader, "panelTabHeader");
            this.panelTabHeader.BackColor = System.Drawing.Color.Transparent;
            this.panelTabHeader.BackgroundImage = global::VReveal.Properties.Resources.player_share_controls;
            this.panelTabHeader.Controls.Add(this.buttonTuning);
            this.panelTabHeader.Controls.Add(this.separator3);
            this.panelTabHeader.Controls.Add(this.buttonBasic);
            this.panelTabHeader.Controls.Add(this.separator4);
            this.panelTabHeader.Controls.Add(this.buttonFadeInOut);
            this.panelTabHeader.Controls.Add(this.separator6);
            this.panelTabHeader.Font = null;
            this.panelTabHeader.Name = "panelTabHeader";
            this.panelTabHeader.ReceiveMouseEvents = true;
            this.panelTabHeader.Theme = null;
            this.toolTip1.SetToolTip(this.panelTabHeader, resources.GetString("panelTabHeader.ToolTip"));
            // 
            // buttonTuning
            // 
            this.buttonTuning.AccessibleDescription = null;
            this.buttonTuning.AccessibleName = null;
            resources.ApplyResources(this.buttonTuning, "buttonTuning");
            this.buttonTuning.BackColor = System.Drawing.Color.Transparent;
            this.buttonTuning.BackgroundImage = null;
            this.buttonTuning.Checked = false;
            this.buttonTuning.CheckOnClick = true;
            this.buttonTuning.CornerSize = new System.Drawing.Size(0, 0);
            this.buttonTuning.CustomCornerSize = false;
            this.buttonTuning.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonTuning.ForeColor = System.Drawing.Color.White;
            this.buttonTuning.Image = global::VReveal.Properties.Resources.finetune_icon;
            this.buttonTuning.ImageDown = null;
            this.buttonTuning.ImageOver = null;
            this.buttonTuning.ImageSet = "filter_small";
            this.buttonTuning.ImageSize = new System.Drawing.Size(24, 24);
            this.buttonTuning.Name = "buttonTuning";
            this.buttonTuning.OverlayImage = null;
            this.buttonTuning.RadioButton = true;
            this.buttonTuning.ReceiveMouseEvents = true;
            this.buttonTuning.TabStop = false;
            this.buttonTuning.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonTuning.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonTuning.Theme = this.theme;
            this.toolTip1.SetToolTip(this.buttonTuning, resources.GetString("buttonTuning.ToolTip"));
            this.buttonTuning.CheckedChanged += new System.EventHandler(this.tabButton_CheckedChanged);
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
            this.separator3.ForeColor = System.Drawing.Color.Transparent;
            this.separator3.ImageSet = "button";
            this.separator3.Name = "separator3";
            this.separator3.Orientation = DraneNia.Skin.Separator.SeparatorOrientation.Vertical;
            this.separator3.ReceiveMouseEvents = true;
            this.separator3.Theme = null;
            this.toolTip1.SetToolTip(this.separator3, resources.GetString("separator3.ToolTip"));
            // 
            // buttonBasic
            // 
            this.buttonBasic.AccessibleDescription = null;
            this.buttonBasic.AccessibleName = null;
            resources.ApplyResources(this.buttonBasic, "buttonBasic");
            this.buttonBasic.BackgroundImage = null;
            this.buttonBasic.Checked = true;
            this.buttonBasic.CheckOnClick = true;
            this.buttonBasic.CornerSize = new System.Drawing.Size(0, 0);
            this.buttonBasic.CustomCornerSize = false;
            this.buttonBasic.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonBasic.ForeColor = System.Drawing.Color.White;
            this.buttonBasic.Image = global::VReveal.Properties.Resources.fix_icon;
            this.buttonBasic.ImageDown = null;
            this.buttonBasic.ImageOver = null;
            this.buttonBasic.ImageSet = "filter_small";
            this.buttonBasic.ImageSize = new System.Drawing.Size(24, 24);
            this.buttonBasic.Name = "buttonBasic";
            this.buttonBasic.OverlayImage = null;
            this.buttonBasic.RadioButton = true;
            this.buttonBasic.ReceiveMouseEvents = true;
            this.buttonBasic.TabStop = false;
            this.buttonBasic.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonBasic.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonBasic.Theme = this.theme;
            this.toolTip1.SetToolTip(this.buttonBasic, resources.GetString("buttonBasic.ToolTip"));
            this.buttonBasic.CheckedChanged += new System.EventHandler(this.tabButton_CheckedChanged);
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
            this.separator4.ForeColor = System.Drawing.Color.Transparent;
            this.separator4.ImageSet = "button";
            this.separator4.Name = "separator4";
            this.separator4.Orientation = DraneNia.Skin.Separator.SeparatorOrientation.Vertical;
            this.separator4.ReceiveMouseEvents = true;
            this.separator4.Theme = null;
            this.toolTip1.SetToolTip(this.separator4, resources.GetString("separator4.ToolTip"));
            // 
            // buttonFadeInOut
            // 
            this.buttonFadeInOut.AccessibleDescription = null;
            this.buttonFadeInOut.AccessibleName = null;
            resources.ApplyResources(this.buttonFadeInOut, "buttonFadeInOut");
            this.buttonFadeInOut.BackColor = System.Drawing.Color.Transparent;
            this.buttonFadeInOut.BackgroundImage = null;
            this.buttonFadeInOut.Checked = false;
            this.buttonFadeInOut.CheckOnClick = true;
            this.buttonFadeInOut.CornerSize = new System.Drawing.Size(0, 0);
            this.buttonFadeInOut.CustomCornerSize = false;
            this.buttonFadeInOut.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonFadeInOut.ForeColor = System.Drawing.Color.White;
            this.buttonFadeInOut.Image = global::VReveal.Properties.Resources.titles_icon;
            this.buttonFadeInOut.ImageDown = null;
            this.buttonFadeInOut.ImageOver = null;
            this.buttonFadeInOut.ImageSet = "filter_small";
            this.buttonFadeInOut.ImageSize = new System.Drawing.Size(24, 24);
            this.buttonFadeInOut.Name = "buttonFadeInOut";
            this.buttonFadeInOut.OverlayImage = null;
            this.buttonFadeInOut.RadioButton = true;
            this.buttonFadeInOut.ReceiveMouseEvents = true;
            this.buttonFadeInOut.TabStop = false;
            this.buttonFadeInOut.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonFadeInOut.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonFadeInOut.Theme = this.theme;
            this.toolTip1.SetToolTip(this.buttonFadeInOut, resources.GetString("buttonFadeInOut.ToolTip"));
            this.buttonFadeInOut.CheckedChanged += new System.EventHandler(this.tabButton_CheckedChanged);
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
            this.separator6.ForeColor = System.Drawing.Color.Transparent;
            this.separator6.ImageSet = "button";
            this.separator6.Name = "separator6";
            this.separator6.Orientation = DraneNia.Skin.Separator.SeparatorOrientation.Vertical;
            this.separator6.ReceiveMouseEvents = true;
            this.separator6.Theme = null;
            this.toolTip1.SetToolTip(this.separator6, resources.GetString("separator6.ToolTip"));
            // 
            // panelTabHost
            // 
            this.panelTabHost.AccessibleDescription = null;
            this.panelTabHost.AccessibleName = null;
            resources.ApplyResources(this.panelTabHost, "panelTabHost");
            this.panelTabHost.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(36)))), ((int)(((byte)(39)))));
            this.panelTabHost.BackgroundImage = global::VReveal.Properties.Resources.gallery_back_flip;
            this.panelTabHost.Controls.Add(this.separatorEnd);
            this.panelTabHost.Controls.Add(this.fixSettingsEffectsFine);
            this.panelTabHost.Controls.Add(this.fixSettingsFine);
            this.panelTabHost.Controls.Add(this.separator1);
            this.panelTabHost.Controls.Add(this.fixSettingsEffects);
            this.panelTabHost.Controls.Add(this.fixSettingsBasic);
            this.panelTabHost.Controls.Add(this.separator2);
            this.panelTabHost.Controls.Add(this.fixSettingsFadeOut);
            this.panelTabHost.Controls.Add(this.fixSettingsFadeIn);
            this.panelTabHost.Controls.Add(this.separator7);
            this.panelTabHost.Font = null;
            this.panelTabHost.Name = "panelTabHost";
            this.panelTabHost.ReceiveMouseEvents = true;
            this.panelTabHost.Theme = null;
            this.toolTip1.SetToolTip(this.panelTabHost, resources.GetString("panelTabHost.ToolTip"));
            this.panelTabHost.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelTabHost_MouseMove);
            this.panelTabHost.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelTabHost_MouseDown);
            this.panelTabHost.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelTabHost_MouseUp);
            // 
            // separatorEnd
            // 
            this.separatorEnd.AccessibleDescription = null;
            this.separatorEnd.AccessibleName = null;
            resources.ApplyResources(this.separatorEnd, "separatorEnd");
            this.separatorEnd.BackColor = System.Drawing.Color.Transparent;
            this.separatorEnd.BackgroundImage = null;
            this.separatorEnd.CornerSize = new System.Drawing.Size(0, 0);
            this.separatorEnd.CustomCornerSize = false;
            this.separatorEnd.Font = null;
            this.separatorEnd.ForeColor = System.Drawing.Color.Transparent;
            this.separatorEnd.ImageSet = "button";
            this.separatorEnd.Name = "separatorEnd";
            this.separatorEnd.Orientation = DraneNia.Skin.Separator.SeparatorOrientation.Horizontal;
            this.separatorEnd.ReceiveMouseEvents = true;
            this.separatorEnd.Theme = null;
            this.toolTip1.SetToolTip(this.separatorEnd, resources.GetString("separatorEnd.ToolTip"));
            // 
            // fixSettingsEffectsFine
            // 
            this.fixSettingsEffectsFine.AccessibleDescription = null;
            this.fixSettingsEffectsFine.AccessibleName = null;
            resources.ApplyResources(this.fixSettingsEffectsFine, "fixSettingsEffectsFine");
            this.fixSettingsEffectsFine.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.fixSettingsEffectsFine.BackColor = System.Drawing.Color.Transparent;
            this.fixSettingsEffectsFine.BackgroundImage = null;
            this.fixSettingsEffectsFine.Font = null;
            this.fixSettingsEffectsFine.ForeColor = System.Drawing.Color.White;
            this.fixSettingsEffectsFine.MaximumSize = new System.Drawing.Size(0x7d0, 0x7d0);
            this.fixSettingsEffectsFine.Name = "fixSettingsEffectsFine";
            this.fixSettingsEffectsFine.ReceiveMouseEvents = false;
            this.fixSettingsEffectsFine.Theme = null;
            this.toolTip1.SetToolTip(this.fixSettingsEffectsFine, resources.GetString("fixSettingsEffectsFine.ToolTip"));
            this.fixSettingsEffectsFine.OnResetAll += new System.EventHandler(this.fixSettingsEffectsFine_OnResetAll);
            this.fixSettingsEffectsFine.SettingModified += new System.EventHandler(this.fixSettings_SettingModified);
            // 
            // fixSettingsFine
            // 
            this.fixSettingsFine.AccessibleDescription = null;
            this.fixSettingsFine.AccessibleName = null;
            resources.ApplyResources(this.fixSettingsFine, "fixSettingsFine");
            this.fixSettingsFine.BackColor = System.Drawing.Color.Transparent;
            this.fixSettingsFine.BackgroundImage = null;
            this.fixSettingsFine.Font = null;
            this.fixSettingsFine.ForeColor = System.Drawing.Color.White;
            this.fixSettingsFine.MaximumSize = new System.Drawing.Size(0x7d0, 0x7d0);
            this.fixSettingsFine.Name = "fixSettingsFine";
            this.fixSettingsFine.ReceiveMouseEvents = false;
            this.fixSettingsFine.Theme = null;
            this.toolTip1.SetToolTip(this.fixSettingsFine, resources.GetString("fixSettingsFine.ToolTip"));
            this.fixSettingsFine.OnResetAll += new System.EventHandler(this.fixSettingsFine_OnResetAll);
            this.fixSettingsFine.SettingModified += new System.EventHandler(this.fixSettings_SettingModified);
            // 
            // separator1
            // 
            this.separator1.AccessibleDescription = null;
            this.separator1.AccessibleName = null;
            resources.ApplyResources(this.separator1, "separator1");
            this.separator1.BackColor = System.Drawing.Color.Transparent;
            this.separator1.BackgroundImage = null;
            this.separator1.CornerSize = new System.Drawing.Size(0, 0);
            this.separator1.CustomCornerSize = false;
            this.separator1.Font = null;
            this.separator1.ForeColor = System.Drawing.Color.Transparent;
            this.separator1.ImageSet = "button";
            this.separator1.Name = "separator1";
            this.separator1.Orientation = DraneNia.Skin.Separator.SeparatorOrientation.Horizontal;
            this.separator1.ReceiveMouseEvents = true;
            this.separator1.Theme = null;
            this.toolTip1.SetToolTip(this.separator1, resources.GetString("separator1.ToolTip"));
            // 
            // fixSettingsEffects
            // 
            this.fixSettingsEffects.AccessibleDescription = null;
            this.fixSettingsEffects.AccessibleName = null;
            resources.ApplyResources(this.fixSettingsEffects, "fixSettingsEffects");
            this.fixSettingsEffects.BackColor = System.Drawing.Color.Transparent;
            this.fixSettingsEffects.BackgroundImage = null;
            this.fixSettingsEffects.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.fixSettingsEffects.MaximumSize = new System.Drawing.Size(0x7d0, 0x7d0);
            this.fixSettingsEffects.MinimumSize = new System.Drawing.Size(0xf5, 0);
            this.fixSettingsEffects.Name = "fixSettingsEffects";
            this.fixSettingsEffects.ReceiveMouseEvents = false;
            this.fixSettingsEffects.Theme = null;
            this.toolTip1.SetToolTip(this.fixSettingsEffects, resources.GetString("fixSettingsEffects.ToolTip"));
            this.fixSettingsEffects.OnResetAll += new System.EventHandler(this.fixSettingsEffects_OnResetAll);
            this.fixSettingsEffects.SettingModified += new System.EventHandler(this.fixSettings_SettingModified);
            // 
            // fixSettingsBasic
            // 
            this.fixSettingsBasic.AccessibleDescription = null;
            this.fixSettingsBasic.AccessibleName = null;
            resources.ApplyResources(this.fixSettingsBasic, "fixSettingsBasic");
            this.fixSettingsBasic.BackColor = System.Drawing.Color.Transparent;
            this.fixSettingsBasic.BackgroundImage = null;
            this.fixSettingsBasic.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.fixSettingsBasic.MaximumSize = new System.Drawing.Size(0x7d0, 0x7d0);
            this.fixSettingsBasic.MinimumSize = new System.Drawing.Size(290, 0);
            this.fixSettingsBasic.Name = "fixSettingsBasic";
            this.fixSettingsBasic.ReceiveMouseEvents = false;
            this.fixSettingsBasic.Theme = null;
            this.toolTip1.SetToolTip(this.fixSettingsBasic, resources.GetString("fixSettingsBasic.ToolTip"));
            this.fixSettingsBasic.OnResetAll += new System.EventHandler(this.fixSettingsBasic_OnResetAll);
            this.fixSettingsBasic.SettingModified += new System.EventHandler(this.fixSettings_SettingModified);
            // 
            // separator2
            // 
            this.separator2.AccessibleDescription = null;
            this.separator2.AccessibleName = null;
            resources.ApplyResources(this.separator2, "separator2");
            this.separator2.BackColor = System.Drawing.Color.Transparent;
            this.separator2.BackgroundImage = null;
            this.separator2.CornerSize = new System.Drawing.Size(0, 0);
            this.separator2.CustomCornerSize = false;
            this.separator2.Font = null;
            this.separator2.ForeColor = System.Drawing.Color.Transparent;
            this.separator2.ImageSet = "button";
            this.separator2.Name = "separator2";
            this.separator2.Orientation = DraneNia.Skin.Separator.SeparatorOrientation.Horizontal;
            this.separator2.ReceiveMouseEvents = true;
            this.separator2.Theme = null;
            this.toolTip1.SetToolTip(this.separator2, resources.GetString("separator2.ToolTip"));
            // 
            // fixSettingsFadeOut
            // 
            this.fixSettingsFadeOut.AccessibleDescription = null;
            this.fixSettingsFadeOut.AccessibleName = null;
            resources.ApplyResources(this.fixSettingsFadeOut, "fixSettingsFadeOut");
            this.fixSettingsFadeOut.BackColor = System.Drawing.Color.Transparent;
            this.fixSettingsFadeOut.BackgroundImage = null;
            this.fixSettingsFadeOut.ForeColor = System.Drawing.Color.White;
            this.fixSettingsFadeOut.MaximumSize = new System.Drawing.Size(0x7d0, 0x7d0);
            this.fixSettingsFadeOut.MinimumSize = new System.Drawing.Size(0xf5, 0);
            this.fixSettingsFadeOut.Name = "fixSettingsFadeOut";
            this.fixSettingsFadeOut.ReceiveMouseEvents = false;
            this.fixSettingsFadeOut.Theme = null;
            this.toolTip1.SetToolTip(this.fixSettingsFadeOut, resources.GetString("fixSettingsFadeOut.ToolTip"));
            this.fixSettingsFadeOut.SettingModified += new System.EventHandler(this.fixSettings_SettingModified);
            // 
            // fixSettingsFadeIn
            // 
            this.fixSettingsFadeIn.AccessibleDescription = null;
            this.fixSettingsFadeIn.AccessibleName = null;
            resources.ApplyResources(this.fixSettingsFadeIn, "fixSettingsFadeIn");
            this.fixSettingsFadeIn.BackColor = System.Drawing.Color.Transparent;
            this.fixSettingsFadeIn.BackgroundImage = null;
            this.fixSettingsFadeIn.ForeColor = System.Drawing.Color.White;
            this.fixSettingsFadeIn.MaximumSize = new System.Drawing.Size(0x7d0, 0x7d0);
            this.fixSettingsFadeIn.MinimumSize = new System.Drawing.Size(0xf5, 0);
            this.fixSettingsFadeIn.Name = "fixSettingsFadeIn";
            this.fixSettingsFadeIn.ReceiveMouseEvents = false;
            this.fixSettingsFadeIn.Theme = null;
            this.toolTip1.SetToolTip(this.fixSettingsFadeIn, resources.GetString("fixSettingsFadeIn.ToolTip"));
            this.fixSettingsFadeIn.SettingModified += new System.EventHandler(this.fixSettings_SettingModified);
            // 
            // separator7
            // 
            this.separator7.AccessibleDescription = null;
            this.separator7.AccessibleName = null;
            resources.ApplyResources(this.separator7, "separator7");
            this.separator7.BackColor = System.Drawing.Color.Transparent;
            this.separator7.BackgroundImage = null;
            this.separator7.CornerSize = new System.Drawing.Size(0, 0);
            this.separator7.CustomCornerSize = false;
            this.separator7.Font = null;
            this.separator7.ForeColor = System.Drawing.Color.Transparent;
            this.separator7.ImageSet = "button";
            this.separator7.Name = "separator7";
            this.separator7.Orientation = DraneNia.Skin.Separator.SeparatorOrientation.Horizontal;
            this.separator7.ReceiveMouseEvents = true;
            this.separator7.Theme = null;
            this.toolTip1.SetToolTip(this.separator7, resources.GetString("separator7.ToolTip"));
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
            this.separator5.ForeColor = System.Drawing.Color.Transparent;
            this.separator5.ImageSet = "button";
            this.separator5.Name = "separator5";
            this.separator5.Orientation = DraneNia.Skin.Separator.SeparatorOrientation.Vertical;
            this.separator5.ReceiveMouseEvents = true;
            this.separator5.Theme = null;
            this.toolTip1.SetToolTip(this.separator5, resources.GetString("separator5.ToolTip"));
            // 
            // FixWorkspace
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(42)))), ((int)(((byte)(45)))));
            this.BackgroundImage = null;
            this.Controls.Add(this.panelTabHost);
            this.Controls.Add(this.panelTabHeader);
            this.Controls.Add(this.separator5);
            this.Font = null;
            this.Name = "FixWorkspace";
            this.ReceiveMouseEvents = false;
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.menuStrip.ResumeLayout(false);
            this.panelTabHeader.ResumeLayout(false);
            this.panelTabHost.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        public FixSettingsFine fixSettingsFine;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.ContextMenuStrip viewContextMenu;
        public System.Windows.Forms.ContextMenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem editMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewMenuItem;
        private System.Windows.Forms.ToolStripMenuItem movieMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editResetSettingsMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private DraneNia.Skin.Button buttonBasic;
        private DraneNia.Skin.Button buttonTuning;
        private DraneNia.Skin.Panel panelTabHost;
        private System.Windows.Forms.ToolTip toolTip1;
        public FixSettingsBasic fixSettingsBasic;
        private FixSettingsEffects fixSettingsEffects;
        private System.Windows.Forms.ToolStripMenuItem saveSettingsAsOneClickFixToolStripMenuItem;
        private FixSettingsEffectsFine fixSettingsEffectsFine;
        private DraneNia.Skin.vRevealTheme.Theme theme;
        private DraneNia.Skin.Button buttonFadeInOut;
        private FixSettingsFade fixSettingsFadeOut;
        private FixSettingsFade fixSettingsFadeIn;
        private DraneNia.Skin.Separator separator1;
        private DraneNia.Skin.Separator separator2;
        private DraneNia.Skin.Separator separatorEnd;
        private DraneNia.Skin.Separator separator7;
        public DraneNia.Skin.Panel panelTabHeader;
        public System.Windows.Forms.ToolStripMenuItem editOcfMenuItem;
        private DraneNia.Skin.Separator separator3;
        private DraneNia.Skin.Separator separator4;
        private DraneNia.Skin.Separator separator6;
        private DraneNia.Skin.Separator separator5;

        private FixPlayer fixPlayer;
        private DesktopConfig desktopConfig;
        private FixConfig fixConfig;
        private int ScrollTarget;
        private Layout _layout;
        private DockStyle _savedDockStyle;
        private Layout _savedLayout;

        public FixPlayer FixPlayer
        {
            get
            {
                return fixPlayer;
            }
            set
            {
                fixPlayer = value;

                if (fixPlayer != null)
                {
                    fixPlayer.playerControls.StripeImageChanged += new EventHandler(playerControls_StripeImageChanged);
                    fixPlayer.FileClosed += new EventHandler(fixPlayer_FileClosed);
                }
            }
        }

        public DesktopConfig DesktopConfig
        {
            get
            {
                return desktopConfig;
            }
            private set
            {
            }
        }

        public event EventHandler SettingModified;

        System.Windows.Forms.Timer scrollTimer = new System.Windows.Forms.Timer();

        public FixWorkspace()
        {
            InitializeComponent();

            fixConfig = new FixConfig();

            AddTab(buttonBasic, fixSettingsBasic);
            AddTab(buttonTuning, fixSettingsFine);
            AddTab(buttonFadeInOut, fixSettingsFadeIn);

            buttonBasic.Checked = true;

            if (!(DesignMode || Container != null))
            {
                fixSettingsFine.InitializeTextBoxValidation();
                fixSettingsEffectsFine.InitializeTextBoxValidation();
                fixSettingsFadeIn.InitializeTextBoxValidation();
                fixSettingsFadeOut.InitializeTextBoxValidation();
            }

            RefreshImages();

            scrollTimer.Interval = 10;
            scrollTimer.Tick += scrollTimer_Tick;
            scrollTimer.Enabled = false;
        }

        void playerControls_StripeImageChanged(object sender, EventArgs e)
        {
            if (fixPlayer.player.Opened)
            {
                UpdateThumbs(fixPlayer.playerControls.StripeImage,
                    fixPlayer.player.SelectionStart,
                    fixPlayer.player.SelectionEnd,
                    fixPlayer.MediaInfo.Format.duration);
            }
        }

        void fixPlayer_FileClosed(object sender, EventArgs e)
        {
            UpdateThumbs(null, 0, 0, 0);
        }

        public FixConfig FilterConfig
        {
            get
            {
                return fixConfig;
            }
            set
            {
                fixConfig = (FixConfig)value.Copy();

                UpdateSettings();
            }
        }

        void RefreshImages()
        {
            Bitmap img = Properties.Resources.filter_base;
            Rectangle source = new Rectangle(0, 0, img.Width, img.Height);
            Bitmap smallImage = Tools.ThumbGen.CreateImageThumb(img, source, new Size(80, 45));
            VReveal.Controls.FilterImages.CreateImages(smallImage);

            fixSettingsBasic.RefreshImages();
            fixSettingsEffects.RefreshImages();
        }


        void SetFilterImage(string thumbFile)
        {
        }

        void AddTab(DraneNia.Skin.Button button, Control page)
        {
            page.Tag = button;
            button.Tag = page;
        }

        void scrollTimer_Tick(object sender, EventArgs e)
        {
            if ((_layout == VReveal.Fix.FixWorkspace.Layout.Horizontal) && (panelTabHost.Left != -ScrollTarget))
            {
                int delta = (-ScrollTarget - panelTabHost.Left) / 2;
                if (Math.Abs(delta) > 150)
                {
                    delta = (delta < 0) ? -150 : 150;
                }
                if (delta != 0)
                {
                    panelTabHost.Left += delta;
                }
                else
                {
                    panelTabHost.Left = -ScrollTarget;
                    SetPlayerOnly(true);
                    scrollTimer.Enabled = false;
                }
            }
        }

        FixWorkspaceTabs _lastTabShown;
        public FixWorkspaceTabs LastTabShown
        {
            get
            {
                return (_lastTabShown);
            }
        }

        public void ShowTab(FixWorkspaceTabs tab, bool animate)
        {
            if (_layout == Layout.Horizontal)
            {
                int desiredLeft = 0;
                if (tab == FixWorkspaceTabs.Advanced)
                {
                    int sumWidth = Width - (fixSettingsFine.Width + fixSettingsEffectsFine.Width);
                    desiredLeft = fixSettingsFine.Left - (sumWidth / 2);
                    if (!buttonTuning.Checked)
                    {
                        buttonTuning.Checked = true;
                    }
                }
                else if (tab == FixWorkspaceTabs.Basic)
                {
                    int sumWidth = Width - (fixSettingsBasic.Width + fixSettingsEffects.Width);
                    desiredLeft = fixSettingsBasic.Left - (sumWidth / 2);
                    if (!buttonBasic.Checked)
                    {
                        buttonBasic.Checked = true;
                    }
                }
                else
                {
                    int sumWidth = Width - (fixSettingsFadeIn.Width + fixSettingsFadeOut.Width);
                    desiredLeft = fixSettingsFadeIn.Left - (sumWidth / 2);
                    if (!buttonFadeInOut.Checked)
                    {
                        buttonFadeInOut.Checked = true;
                    }
                }

                if (!animate)
                {
                    panelTabHost.Left = -desiredLeft;
                }
                else
                {
                    SetPlayerOnly(false);
                    ScrollTarget = desiredLeft;
                    scrollTimer.Enabled = true;
                }
            }
            if (_layout == Layout.Vertical)
            {
                panelTabHost.AutoScrollPosition = Point.Empty;
                fixSettingsBasic.Visible = tab == FixWorkspaceTabs.Basic;
                fixSettingsEffects.Visible = tab == FixWorkspaceTabs.Basic;
                fixSettingsFine.Visible = tab == FixWorkspaceTabs.Advanced;
                fixSettingsEffectsFine.Visible = tab == FixWorkspaceTabs.Advanced;
                fixSettingsFadeIn.Visible = tab == FixWorkspaceTabs.Titles;
                fixSettingsFadeOut.Visible = tab == FixWorkspaceTabs.Titles;
                (tab == FixWorkspaceTabs.Basic ? buttonBasic : tab == FixWorkspaceTabs.Advanced ? buttonTuning : buttonFadeInOut).Checked = true;
                panelTabHost.PerformLayout();
            }
            _lastTabShown = tab;
        }

        public void UpdateTab(FixWorkspaceTabs tab)
        {
            if (fixPlayer != null)
            {
                if (fixPlayer.player.Opened)
                {
                    if (tab == FixWorkspaceTabs.Advanced)
                    {
                        fixSettingsFine.Update(fixConfig, fixPlayer.MediaInfo);
                        fixSettingsEffectsFine.Update(fixConfig, fixPlayer.MediaInfo);
                    }
                    else if (tab == FixWorkspaceTabs.Basic)
                    {
                        fixSettingsBasic.Update(fixConfig, fixPlayer.MediaInfo);
                        fixSettingsEffects.Update(fixConfig, fixPlayer.MediaInfo);
                    }
                }
            }
        }

        public void SetupDesktop(DesktopConfig desktopConfig)
        {
            this.desktopConfig = desktopConfig;
            fixPlayer.player.VideoSizeChanged += player_VideoSizeChanged;
            fixPlayer.OneClickFixChanged += new EventHandler(fixPlayer_OneClickFixChanged);
            Visible = false;
        }

        void fixPlayer_OneClickFixChanged(object sender, EventArgs e)
        {
            OneClickFix(fixPlayer.OneClickFixChecked);
        }

        void player_VideoSizeChanged(object sender, DraneNia.Player.VideoSizeChangedEventArgs eventArgs)
        {
            fixSettingsFadeIn.Update(fixConfig, fixPlayer.MediaInfo, fixPlayer.player.VideoSize);
            fixSettingsFadeOut.Update(fixConfig, fixPlayer.MediaInfo, fixPlayer.player.VideoSize);
        }

        void fixSettingsEffects_OnResetAll(object sender, EventArgs e)
        {
            fixSettingsEffects.ResetAll(fixConfig);
            fixSettingsEffects.Update(fixConfig, fixPlayer.MediaInfo);
        }

        void fixSettingsEffectsFine_OnResetAll(object sender, EventArgs e)
        {
            fixSettingsEffectsFine.ResetAll(fixConfig);
            fixSettingsEffectsFine.Update(fixConfig, fixPlayer.MediaInfo);
        }

        void fixSettingsBasic_OnResetAll(object sender, EventArgs e)
        {
            fixSettingsBasic.ResetAll(fixConfig);
            fixSettingsBasic.Update(fixConfig, fixPlayer.MediaInfo);
        }

        void fixSettingsFine_OnResetAll(object sender, EventArgs e)
        {
            fixSettingsFine.ResetAll(fixConfig);
            fixSettingsFine.Update(fixConfig, fixPlayer.MediaInfo);
        }

        void fixSettings_SettingModified(object sender, EventArgs e)
        {
            if (fixConfig == null)
            {
                return;
            }

            if (buttonTuning.Checked)
            {
                fixSettingsFine.Apply(fixConfig);
                fixSettingsEffectsFine.Apply(fixConfig);
            }
            else if (buttonBasic.Checked)
            {
                fixSettingsBasic.Apply(fixConfig);
                fixSettingsEffects.Apply(fixConfig);
            }
            else
            {
                fixSettingsFadeIn.Apply(fixConfig);
                fixSettingsFadeOut.Apply(fixConfig);
            }

            if (!(sender is FixSettingsFade))
            {
                fixConfig.autoEnhance = false;
            }

            OnSettingModified();
        }

        public bool HasPremiumFeature_Clean
        {
            get
            {
                return fixConfig.clean;
            }
        }

        public bool HasPremiumFeature_Vintage
        {
            get
            {
                return fixConfig.vintage;
            }
        }

        void OnSettingModified()
        {
            if (!fixConfig.HasFilters)
            {
                fixPlayer.CompareMode = false;
            }

            fixPlayer.ApplyFilterConfig(fixConfig);

            if (SettingModified != null)
            {
                SettingModified(this, null);
            }
        }

        public void ResetSettings()
        {
            if (!(fixPlayer.player.Opened))
            {
                return;
            }
            fixConfig = new FixConfig();
            int rotationAngle = Tools.MediaInfo.MediaInfoTools.GetMediaInfoRotationParameter(fixPlayer.MediaInfo.Format.name);
            fixConfig.rotateAngle = rotationAngle;
            UpdateSettings();
            fixPlayer.Crop4x3(false);

            OnSettingModified();
        }

        public string GetResetSettingsLocalizedText()
        {
            return editResetSettingsMenuItem.Text;
        }

        void editResetSettingsMenuItem_Click(object sender, EventArgs e)
        {
            ResetSettings();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            if (e.AffectedComponent == this)
            {
                if (_layout == Layout.Horizontal)
                {
                    int width = fixSettingsFine.Width + fixSettingsEffectsFine.Width;
                    width = Math.Min(width, fixSettingsBasic.Width + fixSettingsEffects.Width);
                    width = Math.Min(width, fixSettingsFadeIn.Width + fixSettingsFadeOut.Width);

                    int separatorWidth = this.Width - width;

                    foreach (Control ctrl in panelTabHost.Controls)
                    {
                        if (ctrl is DraneNia.Skin.Separator)
                        {
                            DraneNia.Skin.Separator separator = ctrl as DraneNia.Skin.Separator;
                            separator.Width = separatorWidth / 2;
                        }
                    }

                    panelTabHost.Width = separatorEnd.Right;
                }
                else
                {
                    foreach (Control ctrl in panelTabHost.Controls)
                    {
                        if (ctrl is DraneNia.Skin.Separator)
                        {
                            DraneNia.Skin.Separator separator = ctrl as DraneNia.Skin.Separator;
                            separator.Width = 0;
                        }
                    }
                }
                ShowTab(_lastTabShown, false);
            }

            base.OnLayout(e);
        }

        internal void UpdateSettings()
        {
            if (fixPlayer.player.Opened)
            {
                fixSettingsFine.Update(fixConfig, fixPlayer.MediaInfo);
                fixSettingsEffectsFine.Update(fixConfig, fixPlayer.MediaInfo);
                fixSettingsBasic.Update(fixConfig, fixPlayer.MediaInfo);
                fixSettingsEffects.Update(fixConfig, fixPlayer.MediaInfo);
                fixSettingsFadeIn.Update(fixConfig, fixPlayer.MediaInfo, fixPlayer.player.VideoSize);
                fixSettingsFadeOut.Update(fixConfig, fixPlayer.MediaInfo, fixPlayer.player.VideoSize);
                fixSettingsFadeIn.UpdateSettings();
                fixSettingsFadeOut.UpdateSettings();
            }
        }

        public void UpdateThumbs(Bitmap stripeImage, double selectionStart, double selectionEnd, double duration)
        {
            fixSettingsFadeIn.UpdateTemplateThumb(stripeImage, selectionStart, duration);
            if (selectionEnd == 0)
            {
                selectionEnd = duration - 0.01;
            }
            fixSettingsFadeOut.UpdateTemplateThumb(stripeImage, selectionEnd, duration);
        }

        void tabButton_CheckedChanged(object sender, EventArgs e)
        {
            DraneNia.Skin.Button button = sender as DraneNia.Skin.Button;
            if (button.Checked)
            {
                FixWorkspaceTabs newPanel = FixWorkspaceTabs.Basic;
                if (button == buttonBasic)
                {
                    newPanel = FixWorkspaceTabs.Basic;
                }
                else if (button == buttonTuning)
                {
                    newPanel = FixWorkspaceTabs.Advanced;
                }
                else
                {
                    newPanel = FixWorkspaceTabs.Titles;
                }
                UpdateTab(newPanel);
                ShowTab(newPanel, true);
            }
        }

        void OneClickFix(bool isChecked)
        {
            if (!(fixPlayer.player.Opened))
            {
                return;
            }

            FixConfig.AutoEnhance(isChecked, ref fixConfig, desktopConfig.oneClickFixConfig);
            UpdateSettings();
            OnSettingModified();

            // Push back to the player widget
            fixPlayer.OneClickFixChecked = isChecked;
        }

        void saveSettingsAsOneClickFixToolStripMenuItem_Click(object sender, EventArgs e)
        {
            desktopConfig.oneClickFixConfig = (FixConfig)fixConfig.Copy();
            if (desktopConfig.showOneClickFixMessage)
            {
                MessageFormWithCheckbox form = new MessageFormWithCheckbox();
                string message = Localization.useString("strLocOcfSettingsSaved");
                form.TextMessage = message;
                form.ShowDialog(this);
                desktopConfig.showOneClickFixMessage = !(form.DontShowAgain);
            }
            desktopConfig.Save();
        }

        internal void SetVerticalLayout(bool fullScreen)
        {
            panelTabHost.Dock = DockStyle.Fill;
            fixSettingsBasic.Dock = DockStyle.Top;
            fixSettingsFine.Dock = DockStyle.Top;
            fixSettingsFadeIn.Dock = DockStyle.Top;
            fixSettingsEffects.Dock = DockStyle.Top;
            fixSettingsEffectsFine.Dock = DockStyle.Top;
            fixSettingsFadeOut.Dock = DockStyle.Top;

            fixSettingsBasic.Height = fixSettingsBasic.VerticalLayoutHeight;
            fixSettingsFine.SetVerticalLayout();
            fixSettingsFine.Height = fixSettingsFine.VerticalLayoutHeight;
            fixSettingsFadeIn.SetVerticalLayout();
            fixSettingsFadeIn.Height = fixSettingsFadeIn.VerticalLayoutHeight;
            fixSettingsFadeOut.SetVerticalLayout();
            fixSettingsFadeOut.Height = fixSettingsFadeOut.VerticalLayoutHeight;

            Width = fixSettingsBasic.MinimumSize.Width + Padding.Horizontal;

            panelTabHeader.Visible = true;

            _layout = FixWorkspace.Layout.Vertical;
        }

        internal void SetHorizontalLayout()
        {
            panelTabHost.Dock = DockStyle.None;
            fixSettingsBasic.Dock = DockStyle.Left;
            fixSettingsEffects.Dock = DockStyle.Left;
            fixSettingsFine.Dock = DockStyle.Left;
            fixSettingsEffectsFine.Dock = DockStyle.Left;
            fixSettingsFadeIn.Dock = DockStyle.Left;
            fixSettingsFadeOut.Dock = DockStyle.Left;

            fixSettingsBasic.Width = fixSettingsBasic.HorizontalLayoutWidth;

            fixSettingsEffects.Width = fixSettingsEffects.HorizontalLayoutWidth;
            fixSettingsFine.SetHorizontalLayout();
            fixSettingsFine.Width = fixSettingsFine.MinSplitWidth * 2;
            fixSettingsFadeIn.SetHorizontalLayout();
            fixSettingsFadeIn.Width = fixSettingsFadeIn.HorizontalLayoutWidth;
            fixSettingsFadeOut.SetHorizontalLayout();
            fixSettingsFadeOut.Width = fixSettingsFadeOut.HorizontalLayoutWidth;

            foreach (Control ctrl in panelTabHost.Controls)
            {
                ctrl.Visible = true;
            }
            panelTabHeader.Visible = false;

            _layout = FixWorkspace.Layout.Horizontal;
        }

        void panelTabHost_MouseDown(object sender, MouseEventArgs e)
        {
            this.OnMouseDown(e);
        }

        void panelTabHost_MouseMove(object sender, MouseEventArgs e)
        {
            this.OnMouseMove(e);
        }

        void panelTabHost_MouseUp(object sender, MouseEventArgs e)
        {
            this.OnMouseUp(e);
        }

        internal void SaveLayout()
        {
            _savedDockStyle = this.Dock;
            _savedLayout = _layout;
        }

        internal void RestoreLayout()
        {
            this.Dock = _savedDockStyle;
            if (_savedLayout == Layout.Horizontal)
            {
                SetHorizontalLayout();
            }
        }

        internal void SetPlayerOnly(bool playerOnly)
        {
            DraneNia.Skin.Renderer.SetComposited(this, playerOnly);
            DraneNia.Skin.Renderer.SetComposited(fixSettingsBasic, !playerOnly);
            DraneNia.Skin.Renderer.SetComposited(fixSettingsEffects, !playerOnly);
            DraneNia.Skin.Renderer.SetComposited(fixSettingsFine, !playerOnly);
            DraneNia.Skin.Renderer.SetComposited(fixSettingsEffectsFine, !playerOnly);
            DraneNia.Skin.Renderer.SetComposited(fixSettingsFadeIn, !playerOnly);
            DraneNia.Skin.Renderer.SetComposited(fixSettingsFadeOut, !playerOnly);
        }

        void editOcfMenuItem_Click(object sender, EventArgs e)
        {
            fixPlayer.OneClickFixChecked = !fixPlayer.OneClickFixChecked;
            OneClickFix(fixPlayer.OneClickFixChecked);
        }
    }
}
