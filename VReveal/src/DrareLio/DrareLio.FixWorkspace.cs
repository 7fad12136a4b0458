/*
 * Hosts the video-fix settings panel: three pages (basic, effects, fine tuning) share one filter
 * configuration and send every change to the player. Tab buttons and pages are linked through
 * their Tag properties. Checking a tab button brings its page to the front of the host panel, and
 * the page at index 0 of that panel is then treated as the active one. Edits from any page go
 * through fixSettings_SettingModified, which writes them into fixConfig and pushes the config to
 * fixPlayer. The Edit menu's enhance items mirror the buttons on the basic page. fixPlayer and
 * desktopConfig must be assigned before the player-dependent handlers run.
 */
using System;
using System.Text;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using DraneNiaPlayer;
using DraneNiaCore;
using DraneNiaWinAPI;
using AldeZo;
using System.Management;

using DrareLio.Tools;
using DrareLio.mhTools;
using CarmelSkin;
using TalvaTia;
using Microsoft.Win32;
using UploadServices;

namespace DrareLio
{
	public class FixWorkspace : Form
	{
		/// <summary>
		/// Passed to ShowTab(Tabs) to select a page from outside. Each member maps to one tab
		/// button.
		/// </summary>
		public enum Tabs
		{
			Basic,
			FineTuning,
			Effects
		}

		/// <summary>
		/// Most handlers read fixPlayer.player without a null check, so this must be assigned
		/// before the form is used with media. ShowTab(button) is the only method that checks it
		/// for null.
		/// </summary>
		public FixPlayer fixPlayer;
		/// <summary>
		/// Assigned by SetupDesktop. Auto-enhance reads the saved one-click preset from it, and the
		/// save-as-one-click handler writes that preset back.
		/// </summary>
		private DesktopConfig desktopConfig;
		/// <summary>
		/// The live configuration. The pages write into it, and OnSettingModified sends it to the
		/// player. The FilterConfig getter hands out this same instance, not a copy.
		/// </summary>
		private FixConfig fixConfig;

		private System.ComponentModel.IContainer components;
		public FixSettings fixSettings;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private System.Windows.Forms.ContextMenuStrip viewContextMenu;
		public System.Windows.Forms.MenuStrip menuStrip;
		private System.Windows.Forms.ToolStripMenuItem editMenuItem;
		private System.Windows.Forms.ToolStripMenuItem viewMenuItem;
		private System.Windows.Forms.ToolStripMenuItem movieMenuItem;
		private System.Windows.Forms.ToolStripMenuItem editResetSettingsMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.FlowLayoutPanel panelTabHeader;
		private CarmelRenderedSpeedButton buttonBasic;
		private CarmelRenderedSpeedButton buttonTuning;
		private System.Windows.Forms.Panel panelTabHost;
		private System.Windows.Forms.Panel panelHeader;
		private CarmelButton buttonRedo;
		private CarmelButton buttonUndo;
		private CarmelRenderedSpeedButton buttonAutoEnhance;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.ToolStripMenuItem editEnhanceOneClickFixMenuItem;
		private System.Windows.Forms.ToolStripMenuItem editEnhanceCleanMenuItem;
		private System.Windows.Forms.ToolStripMenuItem editEnhance2xResolutionMenuItem;
		private System.Windows.Forms.ToolStripMenuItem editEnhanceSharpenMenuItem;
		private System.Windows.Forms.ToolStripMenuItem editEnhanceAutoContrastMenuItem;
		private System.Windows.Forms.ToolStripMenuItem editEnhanceStabilizeToolStripMenuItem;
		private FixSettingsBasic fixSettingsBasic;
		public System.Windows.Forms.ToolStripMenuItem editEnhanceMenuItem;
		private CarmelRenderedSpeedButton buttonEffects;
		private FixSettingsEffects fixSettingsEffects;
		private System.Windows.Forms.ToolStripMenuItem editEnhanceAutoWhiteBalanceToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem editEnhanceDeinterlaceToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveSettingsAsOneClickFixToolStripMenuItem;
		
		#region Constructor and Private Stuff
		
		public FixWorkspace()
		{
			ResizeRedraw = true;
			
			InitializeComponent();
			
			//try to patch font on each machine
			FontPatcher.SetSystemFont(this);
			
			// Created before any tab is checked, so the change handlers never see a null config
			// during construction.
			fixConfig = new FixConfig();
			
			//-- Setup Tabs
			AddTab(buttonBasic  , fixSettingsBasic  );
			// The Tag links must exist before the Checked assignment below, because checking a
			// button raises CheckedChanged, and ShowTab then reads button.Tag to find its page.
			AddTab(buttonEffects, fixSettingsEffects);
			AddTab(buttonTuning , fixSettings       );
			// Raises tabButton_CheckedChanged, which brings the basic page to the front. fixPlayer
			// is still null here, so no page refresh happens.
			buttonBasic.Checked = true;
			
			fixSettings.Enabled = false;
			fixSettingsBasic.Enabled = false;
			
			MinimumSize = new Size(0, 0);
		}

		/// <summary>
		/// Links a button and a page both ways through Tag. Only the button-to-page direction is
		/// read in this class.
		/// </summary>
		private void AddTab(CarmelSpeedButton button, Control page)
		{
			page.Tag = button;
			button.Tag = page;
		}

		/// <summary>
		/// Only checks the matching button. The actual page switch happens in
		/// tabButton_CheckedChanged. A value outside the three members leaves button null.
		/// </summary>
		public void ShowTab(Tabs tab)
		{
			CarmelSpeedButton button = null;
			switch (tab)
			{
				case Tabs.Basic     : button = buttonBasic  ; break;
				case Tabs.FineTuning: button = buttonTuning ; break;
				case Tabs.Effects   : button = buttonEffects; break;
			}
			
			button.Checked = true;
			// Re-centres the auto-enhance button on the form's width. Example: a width of 300 and
			// a button width of 100 give Left = 100.
			buttonAutoEnhance.Left = (this.Width - buttonAutoEnhance.Width) / 2;
		}

		/// <summary>
		/// Refreshes the target page from fixConfig only while media is open. It then brings the
		/// page to the front, which is how the active page is later found.
		/// </summary>
		private void ShowTab(CarmelSpeedButton button)
		{
			Control tabPage = button.Tag as Control;
			
			if (fixPlayer != null && fixPlayer.player.Opened)
			{
				if (tabPage == fixSettings)
				{
					fixSettings.Update(fixConfig, fixPlayer.MediaInfo);
				}
				else if (tabPage == fixSettingsBasic)
				{
					fixSettingsBasic.Update(fixConfig, fixPlayer.MediaInfo);
				}
				else //effects tab
				{
					fixSettingsEffects.Update(fixConfig, fixPlayer.MediaInfo);
				}
			}
			
			// Index 0 marks the active page. fixSettings_SettingModified relies on this to decide
			// which page to apply.
			panelTabHost.Controls.SetChildIndex(tabPage, 0);
			// Auto-enhance does not apply to the effects page, so the button is hidden there.
			buttonAutoEnhance.Visible = (tabPage != fixSettingsEffects);
			
			if (tabPage == fixSettings)
			{
				fixSettings.FixLabels();
			}
			if (tabPage == fixSettingsBasic)
			{
				fixSettingsBasic.CheckScrollBar();
			}
		}

		public void SetupDesktop(DesktopConfig desktopConfig)
		{
			this.desktopConfig = desktopConfig;
		}

		#endregion
		
		#region Interface
		
		/// <summary>
		/// The setter stores a copy, so later changes to the caller's object do not leak in. It
		/// then refreshes the pages but does not push the config to the player. A null value
		/// throws.
		/// </summary>
		public FixConfig FilterConfig
		{
			get { return fixConfig; }
			set
			{
				fixConfig = (FixConfig)value.Copy();
				UpdateSettings();
			}
		}
		
		public event EventHandler SettingModified;

		/// <summary>
		/// Shared by all three pages. Only the front page, Controls[0], is applied into fixConfig.
		/// Any manual edit clears auto-enhance in both the button and the config.
		/// </summary>
		private void fixSettings_SettingModified(object sender, EventArgs e)
		{
			if (fixConfig == null)
				return;
			
			if (panelTabHost.Controls[0] == fixSettings)
				fixSettings.Apply(fixConfig);
			else if (panelTabHost.Controls[0] == fixSettingsBasic)
				fixSettingsBasic.Apply(fixConfig);
			else
				fixSettingsEffects.Apply(fixConfig);
			
			buttonAutoEnhance.Checked = false;
			fixConfig.autoEnhance = false;
			OnSettingModified();
		}

		public bool HasPremiumFeature_Clean
		{
			get { return fixConfig.clean; }
		}

		public bool HasPremiumFeature_Vintage
		{
			get { return fixConfig.vintage; }
		}

		/// <summary>
		/// Turns compare mode off when no filters remain and applies the config to the player. The
		/// player's own HasFilters result becomes SettingsModified. Subscribers get null event
		/// args.
		/// </summary>
		private void OnSettingModified()
		{
			if (!fixConfig.HasFilters)
				fixPlayer.CompareMode = false;
			fixPlayer.ApplyFilterConfig(fixConfig);
			fixPlayer.SettingsModified = fixPlayer.HasFilters;
			if (SettingModified != null)
				SettingModified(this, null);
		}

		/// <summary>
		/// Does nothing while no media is open. Otherwise it replaces the config with a default
		/// one, refreshes the pages, turns off the 4x3 crop, and then propagates the change.
		/// </summary>
		public void ResetSettings()
		{
			if (!fixPlayer.player.Opened)
				return;
			
			fixConfig = new FixConfig();
			UpdateSettings();
			fixPlayer.Crop4x3(false);
			
			OnSettingModified();
		}

		/// <summary>
		/// Returns the menu item's text after resources have been applied, so callers get the
		/// localized label.
		/// </summary>
		public String GetResetSettingsLocalizedText()
		{
			return this.editResetSettingsMenuItem.Text;
		}
		
		private void editResetSettingsMenuItem_Click(object sender, EventArgs e)
		{
			ResetSettings();
		}

		#endregion
		
		#region Events Implementation
		
		/// <summary>
		/// Centres on the form's width, not the header panel's width. The same formula is used in
		/// ShowTab.
		/// </summary>
		private void panelHeader_Layout(object sender, LayoutEventArgs e)
		{
			//align to center
			buttonAutoEnhance.Left = (this.Width - buttonAutoEnhance.Width) / 2;
		}
		
		/// <summary>
		/// Runs only with media open. Auto-enhance is enabled when FixConfig.AllowEnhance accepts
		/// the video height. It shows as checked only if the config asks for it and the height is
		/// allowed. Example: if AllowEnhance rejects the height, the button stays unchecked even
		/// with autoEnhance set.
		/// </summary>
		internal void UpdateSettings()
		{
			if (fixPlayer.player.Opened)
			{
				buttonAutoEnhance.Enabled = FixConfig.AllowEnhance(
					fixPlayer.MediaInfo.Video.Height);
				buttonAutoEnhance.Checked = (fixConfig.autoEnhance &&
					FixConfig.AllowEnhance(fixPlayer.MediaInfo.Video.Height));
				
				// Passes true rather than the Edit > Enhance item's own Enabled state, so
				// sub-items follow only their matching buttons here.
				this.UpdateEnhanceMenuSubItemsEnabled(true);
				
				fixSettings.Update(fixConfig, fixPlayer.MediaInfo);
				fixSettingsBasic.Update(fixConfig, fixPlayer.MediaInfo);
				fixSettingsEffects.Update(fixConfig, fixPlayer.MediaInfo);
			}
		}
		
		/// <summary>
		/// Gives the tab buttons radio behaviour. Unchecking the other buttons raises their
		/// CheckedChanged too, but those calls stop at the Checked test.
		/// </summary>
		private void tabButton_CheckedChanged(object sender, EventArgs e)
		{
			if ((sender as CarmelSpeedButton).Checked)
			{
				foreach (Control ctrl in panelTabHeader.Controls)
					if ((ctrl is CarmelSpeedButton) && (ctrl != sender))
						(ctrl as CarmelSpeedButton).Checked = false;
				this.ShowTab(sender as CarmelSpeedButton);
			}
		}
		
		/// <summary>
		/// Sets Checked instead of toggling it, so clicking the current tab never leaves every tab
		/// unchecked.
		/// </summary>
		private void tabButton_Click(object sender, EventArgs e)
		{
			(sender as CarmelSpeedButton).Checked = true;
		}
		
		/// <summary>
		/// Uses the button's current Checked state. FixConfig.AutoEnhance may replace fixConfig
		/// through ref, using the saved one-click preset. Both the pages and the player are then
		/// refreshed, under a wait cursor on the main form.
		/// </summary>
		private void buttonAutoEnhance_Click(object sender, EventArgs e)
		{
			if (!fixPlayer.player.Opened)
				return;
			MainForm.GetMainForm(this).Cursor = Cursors.WaitCursor;
			
			FixConfig.AutoEnhance(buttonAutoEnhance.Checked, ref fixConfig,
								  desktopConfig.oneClickFixConfig);
			UpdateSettings();
			
			OnSettingModified();
			
			MainForm.GetMainForm(this).Cursor = Cursors.Default;
		}
		
        /// <summary>
        /// A menu click does not pass through the button, so the button's state is flipped here
        /// first and then the same handler runs.
        /// </summary>
        private void editEnhanceOneClickFixMenuItem_Click(object sender, EventArgs e)
        {
			buttonAutoEnhance.Checked = !buttonAutoEnhance.Checked;
			buttonAutoEnhance_Click(sender, e);
        }

		/// <summary>
		/// Each of these menu handlers flips a toggle on the basic page. Any config change comes
		/// from that page's own handling of the toggle, not from here.
		/// </summary>
		private void editEnhanceAutoWhiteBalanceToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.fixSettingsBasic.buttonColor.Checked = !this.fixSettingsBasic.buttonColor.Checked;
		}
		
		private void editEnhanceDeinterlaceToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.fixSettingsBasic.buttonDeinterlace.Checked = !this.fixSettingsBasic.buttonDeinterlace.Checked;
		}

		private void editEnhanceCleanMenuItem_Click(object sender, EventArgs e)
		{
			this.fixSettingsBasic.buttonClean.Checked = !this.fixSettingsBasic.buttonClean.Checked;
		}
		
		private void editEnhance2xResolutionMenuItem_Click(object sender, EventArgs e)
		{
			this.fixSettingsBasic.button2xResolution.Checked = !this.fixSettingsBasic.button2xResolution.Checked;
		}

        private void editEnhanceSharpenMenuItem_Click(object sender, EventArgs e)
        {
            this.fixSettingsBasic.buttonSharpen.Checked = !this.fixSettingsBasic.buttonSharpen.Checked;
        }

        private void editEnhanceAutoContrastMenuItem_Click(object sender, EventArgs e)
        {
            this.fixSettingsBasic.buttonLight.Checked = !this.fixSettingsBasic.buttonLight.Checked;
        }

        private void editEnhanceStabilizeToolStripMenuItem_Click(object sender, EventArgs e)
        {
 			this.fixSettingsBasic.buttonStabilize.Checked = !this.fixSettingsBasic.buttonStabilize.Checked;
       }

        /// <summary>
        /// When the parent menu item's Enabled state changes, the new state is passed down to both
        /// the enabled and checked states of its sub-items.
        /// </summary>
        private void editEnhanceMenuItem_EnabledChanged(object sender, EventArgs e)
		{
			this.UpdateEnhanceMenuSubItemsEnabled(this.editEnhanceMenuItem.Enabled);
			this.UpdateEnhanceMenuSubItemsChecked(this.editEnhanceMenuItem.Enabled);
		}

        private void buttonAutoEnhance_CheckedChanged(object sender, EventArgs e)
        {
            UpdateEnhanceMenuSubItemsChecked(this.editEnhanceMenuItem.Enabled);
        }

        private void fixSettingsBasic_BasicFilterEnabledChanged(object sender, EventArgs e)
        {
            UpdateEnhanceMenuSubItemsEnabled(this.editEnhanceMenuItem.Enabled);
        }

        private void fixSettingsBasic_BasicFilterCheckedChanged(object sender, EventArgs e)
        {
            UpdateEnhanceMenuSubItemsChecked(this.editEnhanceMenuItem.Enabled);
        }

        /// <summary>
        /// A sub-item is enabled only when mainCondition holds and the matching button, or the
        /// auto-enhance button, is enabled.
        /// </summary>
        private void UpdateEnhanceMenuSubItemsEnabled(bool mainCondition)
        {
            this.editEnhanceOneClickFixMenuItem.Enabled = mainCondition && this.buttonAutoEnhance.Enabled;
            this.editEnhanceCleanMenuItem.Enabled = mainCondition && this.fixSettingsBasic.buttonClean.Enabled;
            this.editEnhanceSharpenMenuItem.Enabled = mainCondition && this.fixSettingsBasic.buttonSharpen.Enabled;
            this.editEnhanceAutoContrastMenuItem.Enabled = mainCondition && this.fixSettingsBasic.buttonLight.Enabled;
            this.editEnhanceStabilizeToolStripMenuItem.Enabled = mainCondition && this.fixSettingsBasic.buttonStabilize.Enabled;
            this.editEnhanceDeinterlaceToolStripMenuItem.Enabled = mainCondition && this.fixSettingsBasic.buttonDeinterlace.Enabled;
            this.editEnhanceAutoWhiteBalanceToolStripMenuItem.Enabled = mainCondition && this.fixSettingsBasic.buttonColor.Enabled;
        }

        /// <summary>
        /// Most items are checked only when their button is both enabled and checked. The
        /// deinterlace and white-balance items skip the enabled test.
        /// </summary>
        private void UpdateEnhanceMenuSubItemsChecked(bool mainCondition)
        {
            this.editEnhanceOneClickFixMenuItem.Checked = mainCondition && this.buttonAutoEnhance.Enabled && this.buttonAutoEnhance.Checked;
            this.editEnhanceCleanMenuItem.Checked = mainCondition && this.fixSettingsBasic.buttonClean.Enabled && this.fixSettingsBasic.buttonClean.Checked;
            this.editEnhanceSharpenMenuItem.Checked = mainCondition && this.fixSettingsBasic.buttonSharpen.Enabled && this.fixSettingsBasic.buttonSharpen.Checked;
            this.editEnhanceAutoContrastMenuItem.Checked = mainCondition && this.fixSettingsBasic.buttonLight.Enabled && this.fixSettingsBasic.buttonLight.Checked;
            this.editEnhanceStabilizeToolStripMenuItem.Checked = mainCondition && this.fixSettingsBasic.buttonStabilize.Enabled && this.fixSettingsBasic.buttonStabilize.Checked;
            this.editEnhanceDeinterlaceToolStripMenuItem.Checked = mainCondition && this.fixSettingsBasic.buttonDeinterlace.Checked;
            this.editEnhanceAutoWhiteBalanceToolStripMenuItem.Checked = mainCondition && this.fixSettingsBasic.buttonColor.Checked;
        }

        private void fixSettingsEffects_EffectsFilterCheckedChanged(object sender, EventArgs e)
        {

        }

        private void fixSettingsEffects_EffectsFilterEnabledChanged(object sender, EventArgs e)
        {

        }
	
	    /// <summary>
	    /// Switches tabs by checking the target button, which runs the normal tab-change path.
	    /// </summary>
	    private void fixSettingsBasic_GoToEffectsClick(object sender, EventArgs e)
	    {
            this.buttonEffects.Checked = true;
	    }
	
	    private void fixSettingsEffects_GoToBasicClick(object sender, EventArgs e)
	    {
            this.buttonBasic.Checked = true;
	    }
	
		/// <summary>
		/// Stores a copy, so later edits do not alter the saved preset. The notice appears until
		/// the user ticks "don't show again". The desktop config is saved to file either way.
		/// </summary>
		void saveSettingsAsOneClickFixToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.desktopConfig.oneClickFixConfig = (FixConfig)this.fixConfig.Copy();
			if(this.desktopConfig.showOneClickFixMessage){
				MessageFormWithCheckbox dlg = new MessageFormWithCheckbox();
				dlg.TextMessage = "One Click Fix settings saved. To reset to defaults, go to Tools -> Options.";
				dlg.ShowDialog(this);
				this.desktopConfig.showOneClickFixMessage = !dlg.DontShowAgain;
			}
			//save it to file
			this.desktopConfig.Save();
		}
        #endregion

		#region Windows Form Designer generated code

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the designer layout. All three settings pages feed the same SettingModified
		/// handler. The Edit, View and Movie items use MatchOnly, and the Edit sub-items use Insert
		/// with a MergeIndex, so they merge into a matching host menu strip.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FixWorkspace));
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.viewContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuStrip = new System.Windows.Forms.MenuStrip();
			this.editMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editEnhanceMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editEnhanceOneClickFixMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editEnhanceStabilizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editEnhanceAutoContrastMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editEnhanceAutoWhiteBalanceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editEnhanceSharpenMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editEnhanceCleanMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editEnhanceDeinterlaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editEnhance2xResolutionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveSettingsAsOneClickFixToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editResetSettingsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.viewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.movieMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.panelTabHost = new System.Windows.Forms.Panel();
			this.fixSettingsBasic = new FixSettingsBasic();
			this.fixSettings = new FixSettings();
			this.fixSettingsEffects = new FixSettingsEffects();
			this.panelHeader = new System.Windows.Forms.Panel();
			this.buttonRedo = new CarmelButton();
			this.buttonUndo = new CarmelButton();
			this.buttonAutoEnhance = new CarmelRenderedSpeedButton();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.panelTabHeader = new System.Windows.Forms.FlowLayoutPanel();
			this.buttonBasic = new CarmelRenderedSpeedButton();
			this.buttonEffects = new CarmelRenderedSpeedButton();
			this.buttonTuning = new CarmelRenderedSpeedButton();
			this.menuStrip.SuspendLayout();
			this.panelTabHost.SuspendLayout();
			this.panelHeader.SuspendLayout();
			this.panelTabHeader.SuspendLayout();
			this.SuspendLayout();
			// 
			// saveFileDialog
			// 
			this.saveFileDialog.DefaultExt = "avi";
			resources.ApplyResources(this.saveFileDialog, "saveFileDialog");
			// 
			// viewContextMenu
			// 
			this.viewContextMenu.Name = "viewContextMenu";
			resources.ApplyResources(this.viewContextMenu, "viewContextMenu");
			// 
			// menuStrip
			// 
			this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.editMenuItem,
				this.viewMenuItem,
				this.movieMenuItem});
			resources.ApplyResources(this.menuStrip, "menuStrip");
			this.menuStrip.Name = "menuStrip";
			this.menuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			// 
			// editMenuItem
			// 
			this.editMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.editEnhanceMenuItem,
				this.saveSettingsAsOneClickFixToolStripMenuItem,
				this.editResetSettingsMenuItem,
				this.toolStripMenuItem1});
			this.editMenuItem.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
			this.editMenuItem.Name = "editMenuItem";
			resources.ApplyResources(this.editMenuItem, "editMenuItem");
			// 
			// editEnhanceMenuItem
			// 
			this.editEnhanceMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.editEnhanceOneClickFixMenuItem,
				this.editEnhanceStabilizeToolStripMenuItem,
				this.editEnhanceAutoContrastMenuItem,
				this.editEnhanceAutoWhiteBalanceToolStripMenuItem,
				this.editEnhanceSharpenMenuItem,
				this.editEnhanceCleanMenuItem,
				this.editEnhanceDeinterlaceToolStripMenuItem,
				this.editEnhance2xResolutionMenuItem});
			resources.ApplyResources(this.editEnhanceMenuItem, "editEnhanceMenuItem");
			this.editEnhanceMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.editEnhanceMenuItem.MergeIndex = 0;
			this.editEnhanceMenuItem.Name = "editEnhanceMenuItem";
			this.editEnhanceMenuItem.EnabledChanged += new System.EventHandler(this.editEnhanceMenuItem_EnabledChanged);
			// 
			// editEnhanceOneClickFixMenuItem
			// 
			resources.ApplyResources(this.editEnhanceOneClickFixMenuItem, "editEnhanceOneClickFixMenuItem");
			this.editEnhanceOneClickFixMenuItem.Name = "editEnhanceOneClickFixMenuItem";
			this.editEnhanceOneClickFixMenuItem.Click += new System.EventHandler(this.editEnhanceOneClickFixMenuItem_Click);
			// 
			// editEnhanceStabilizeToolStripMenuItem
			// 
			resources.ApplyResources(this.editEnhanceStabilizeToolStripMenuItem, "editEnhanceStabilizeToolStripMenuItem");
			this.editEnhanceStabilizeToolStripMenuItem.Name = "editEnhanceStabilizeToolStripMenuItem";
			this.editEnhanceStabilizeToolStripMenuItem.Click += new System.EventHandler(this.editEnhanceStabilizeToolStripMenuItem_Click);
			// 
			// editEnhanceAutoContrastMenuItem
			// 
			resources.ApplyResources(this.editEnhanceAutoContrastMenuItem, "editEnhanceAutoContrastMenuItem");
			this.editEnhanceAutoContrastMenuItem.Name = "editEnhanceAutoContrastMenuItem";
			this.editEnhanceAutoContrastMenuItem.Click += new System.EventHandler(this.editEnhanceAutoContrastMenuItem_Click);
			// 
			// editEnhanceAutoWhiteBalanceToolStripMenuItem
			// 
			resources.ApplyResources(this.editEnhanceAutoWhiteBalanceToolStripMenuItem, "editEnhanceAutoWhiteBalanceToolStripMenuItem");
			this.editEnhanceAutoWhiteBalanceToolStripMenuItem.Name = "editEnhanceAutoWhiteBalanceToolStripMenuItem";
			this.editEnhanceAutoWhiteBalanceToolStripMenuItem.Click += new System.EventHandler(this.editEnhanceAutoWhiteBalanceToolStripMenuItem_Click);
			// 
			// editEnhanceSharpenMenuItem
			// 
			resources.ApplyResources(this.editEnhanceSharpenMenuItem, "editEnhanceSharpenMenuItem");
			this.editEnhanceSharpenMenuItem.Name = "editEnhanceSharpenMenuItem";
			this.editEnhanceSharpenMenuItem.Click += new System.EventHandler(this.editEnhanceSharpenMenuItem_Click);
			// 
			// editEnhanceCleanMenuItem
			// 
			resources.ApplyResources(this.editEnhanceCleanMenuItem, "editEnhanceCleanMenuItem");
			this.editEnhanceCleanMenuItem.Name = "editEnhanceCleanMenuItem";
			this.editEnhanceCleanMenuItem.Click += new System.EventHandler(this.editEnhanceCleanMenuItem_Click);
			// 
			// editEnhanceDeinterlaceToolStripMenuItem
			// 
			resources.ApplyResources(this.editEnhanceDeinterlaceToolStripMenuItem, "editEnhanceDeinterlaceToolStripMenuItem");
			this.editEnhanceDeinterlaceToolStripMenuItem.Name = "editEnhanceDeinterlaceToolStripMenuItem";
			this.editEnhanceDeinterlaceToolStripMenuItem.Click += new System.EventHandler(this.editEnhanceDeinterlaceToolStripMenuItem_Click);
			// 
			// editEnhance2xResolutionMenuItem
			// 
			resources.ApplyResources(this.editEnhance2xResolutionMenuItem, "editEnhance2xResolutionMenuItem");
			this.editEnhance2xResolutionMenuItem.Name = "editEnhance2xResolutionMenuItem";
			this.editEnhance2xResolutionMenuItem.Click += new System.EventHandler(this.editEnhance2xResolutionMenuItem_Click);
			// 
			// saveSettingsAsOneClickFixToolStripMenuItem
			// 
			this.saveSettingsAsOneClickFixToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.saveSettingsAsOneClickFixToolStripMenuItem.MergeIndex = 0;
			this.saveSettingsAsOneClickFixToolStripMenuItem.Name = "saveSettingsAsOneClickFixToolStripMenuItem";
			resources.ApplyResources(this.saveSettingsAsOneClickFixToolStripMenuItem, "saveSettingsAsOneClickFixToolStripMenuItem");
			this.saveSettingsAsOneClickFixToolStripMenuItem.Click += new System.EventHandler(this.saveSettingsAsOneClickFixToolStripMenuItem_Click);
			// 
			// editResetSettingsMenuItem
			// 
			this.editResetSettingsMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.editResetSettingsMenuItem.MergeIndex = 1;
			this.editResetSettingsMenuItem.Name = "editResetSettingsMenuItem";
			resources.ApplyResources(this.editResetSettingsMenuItem, "editResetSettingsMenuItem");
			this.editResetSettingsMenuItem.Click += new System.EventHandler(this.editResetSettingsMenuItem_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.toolStripMenuItem1.MergeIndex = 2;
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
			// 
			// viewMenuItem
			// 
			this.viewMenuItem.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
			this.viewMenuItem.Name = "viewMenuItem";
			resources.ApplyResources(this.viewMenuItem, "viewMenuItem");
			// 
			// movieMenuItem
			// 
			this.movieMenuItem.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
			this.movieMenuItem.Name = "movieMenuItem";
			resources.ApplyResources(this.movieMenuItem, "movieMenuItem");
			// 
			// panelTabHost
			// 
			this.panelTabHost.Controls.Add(this.fixSettingsBasic);
			this.panelTabHost.Controls.Add(this.fixSettings);
			this.panelTabHost.Controls.Add(this.fixSettingsEffects);
			this.panelTabHost.Controls.Add(this.panelHeader);
			resources.ApplyResources(this.panelTabHost, "panelTabHost");
			this.panelTabHost.Name = "panelTabHost";
			// 
			// fixSettingsBasic
			// 
			resources.ApplyResources(this.fixSettingsBasic, "fixSettingsBasic");
			this.fixSettingsBasic.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.fixSettingsBasic.MaximumSize = new System.Drawing.Size(2000, 2000);
			this.fixSettingsBasic.MinimumSize = new System.Drawing.Size(245, 0);
			this.fixSettingsBasic.Name = "fixSettingsBasic";
			this.fixSettingsBasic.GoToEffectsClick += new System.EventHandler(this.fixSettingsBasic_GoToEffectsClick);
			this.fixSettingsBasic.SettingModified += new System.EventHandler(this.fixSettings_SettingModified);
			this.fixSettingsBasic.BasicFilterEnabledChanged += new System.EventHandler(this.fixSettingsBasic_BasicFilterEnabledChanged);
			this.fixSettingsBasic.BasicFilterCheckedChanged += new System.EventHandler(this.fixSettingsBasic_BasicFilterCheckedChanged);
			// 
			// fixSettings
			// 
			resources.ApplyResources(this.fixSettings, "fixSettings");
			this.fixSettings.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
			this.fixSettings.MaximumSize = new System.Drawing.Size(2000, 2000);
			this.fixSettings.MinimumSize = new System.Drawing.Size(245, 0);
			this.fixSettings.Name = "fixSettings";
			this.fixSettings.SettingModified += new System.EventHandler(this.fixSettings_SettingModified);
			// 
			// fixSettingsEffects
			// 
			resources.ApplyResources(this.fixSettingsEffects, "fixSettingsEffects");
			this.fixSettingsEffects.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.fixSettingsEffects.MaximumSize = new System.Drawing.Size(2000, 2000);
			this.fixSettingsEffects.MinimumSize = new System.Drawing.Size(245, 0);
			this.fixSettingsEffects.Name = "fixSettingsEffects";
			this.fixSettingsEffects.EffectsFilterCheckedChanged += new System.EventHandler(this.fixSettingsEffects_EffectsFilterCheckedChanged);
			this.fixSettingsEffects.GoToBasicClick += new System.EventHandler(this.fixSettingsEffects_GoToBasicClick);
			this.fixSettingsEffects.EffectsFilterEnabledChanged += new System.EventHandler(this.fixSettingsEffects_EffectsFilterEnabledChanged);
			this.fixSettingsEffects.SettingModified += new System.EventHandler(this.fixSettings_SettingModified);
			// 
			// panelHeader
			// 
			this.panelHeader.Controls.Add(this.buttonRedo);
			this.panelHeader.Controls.Add(this.buttonUndo);
			this.panelHeader.Controls.Add(this.buttonAutoEnhance);
			resources.ApplyResources(this.panelHeader, "panelHeader");
			this.panelHeader.Name = "panelHeader";
			this.panelHeader.Layout += new System.Windows.Forms.LayoutEventHandler(this.panelHeader_Layout);
			// 
			// buttonRedo
			// 
			resources.ApplyResources(this.buttonRedo, "buttonRedo");
			this.buttonRedo.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonRedo.DoDPIResize = true;
			this.buttonRedo.DrawBorder = false;
			this.buttonRedo.Image = Properties.Resources.cancel_button_up;
			this.buttonRedo.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonRedo.ImageDisabled = Properties.Resources.cancel_button_disabled;
			this.buttonRedo.ImageDown = Properties.Resources.cancel_button_down;
			this.buttonRedo.ImageOver = Properties.Resources.cancel_button_over;
			this.buttonRedo.Name = "buttonRedo";
			this.buttonRedo.NeighborButton = null;
			this.buttonRedo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonRedo.TextLeftOffset = 0;
			this.buttonRedo.TextTopOffset = 0;
			// 
			// buttonUndo
			// 
			resources.ApplyResources(this.buttonUndo, "buttonUndo");
			this.buttonUndo.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonUndo.DoDPIResize = true;
			this.buttonUndo.DrawBorder = false;
			this.buttonUndo.Image = Properties.Resources.cancel_button_up;
			this.buttonUndo.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonUndo.ImageDisabled = Properties.Resources.cancel_button_disabled;
			this.buttonUndo.ImageDown = Properties.Resources.cancel_button_down;
			this.buttonUndo.ImageOver = Properties.Resources.cancel_button_over;
			this.buttonUndo.Name = "buttonUndo";
			this.buttonUndo.NeighborButton = null;
			this.buttonUndo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonUndo.TextLeftOffset = 0;
			this.buttonUndo.TextTopOffset = 0;
			// 
			// buttonAutoEnhance
			// 
			resources.ApplyResources(this.buttonAutoEnhance, "buttonAutoEnhance");
			this.buttonAutoEnhance.ButtonSkinHeight = -1;
			this.buttonAutoEnhance.ButtonSkinWidth = -1;
			this.buttonAutoEnhance.Checked = false;
			this.buttonAutoEnhance.DisabledIconOpacity = ((byte)(255));
			this.buttonAutoEnhance.DisabledOpacity = ((byte)(255));
			this.buttonAutoEnhance.DisabledPreservesCheckedState = false;
			this.buttonAutoEnhance.DrawBorder = false;
			this.buttonAutoEnhance.ForegroundControl = null;
			this.buttonAutoEnhance.HoodOver = false;
			this.buttonAutoEnhance.Image = ((System.Drawing.Image)(resources.GetObject("buttonAutoEnhance.Image")));
			this.buttonAutoEnhance.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonAutoEnhance.ImageDisabled = null;
			this.buttonAutoEnhance.ImageDown = null;
			this.buttonAutoEnhance.ImageDownOver = null;
			this.buttonAutoEnhance.ImageHood = null;
			this.buttonAutoEnhance.ImageIcon = Properties.Resources.btn_small_auto_enh_left_up;
			this.buttonAutoEnhance.ImageIconDisabled = Properties.Resources.btn_small_auto_enh_left_disabled;
			this.buttonAutoEnhance.ImageIconDown = Properties.Resources.btn_small_auto_enh_left_down;
			this.buttonAutoEnhance.ImageIconDownOver = Properties.Resources.btn_small_auto_enh_left_down_over;
			this.buttonAutoEnhance.ImageIconOver = Properties.Resources.btn_small_auto_enh_left_over;
			this.buttonAutoEnhance.ImageIconPosition = new System.Drawing.Point(-10, -2);
			this.buttonAutoEnhance.ImageOver = null;
			this.buttonAutoEnhance.ImageWidthStretched = false;
			this.buttonAutoEnhance.Mode = CarmelSpeedButtonMode.Normal;
			this.buttonAutoEnhance.Name = "buttonAutoEnhance";
			this.buttonAutoEnhance.NeighborButton = null;
			this.buttonAutoEnhance.RenderButtonOnTextChange = true;
			this.buttonAutoEnhance.RenderingSize = CarmelSkinRenderer.CarmelRenderingButtonSize.Small;
			this.buttonAutoEnhance.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonAutoEnhance.TextLeftOffset = 8;
			this.buttonAutoEnhance.TextTopOffset = 0;
			this.toolTip1.SetToolTip(this.buttonAutoEnhance, resources.GetString("buttonAutoEnhance.ToolTip"));
			this.buttonAutoEnhance.TwoLinesOfText = false;
			this.buttonAutoEnhance.Click += new System.EventHandler(this.buttonAutoEnhance_Click);
			this.buttonAutoEnhance.CheckedChanged += new System.EventHandler(this.buttonAutoEnhance_CheckedChanged);
			// 
			// panelTabHeader
			// 
			this.panelTabHeader.BackgroundImage = Properties.Resources.tab_small_bck;
			resources.ApplyResources(this.panelTabHeader, "panelTabHeader");
			this.panelTabHeader.Controls.Add(this.buttonBasic);
			this.panelTabHeader.Controls.Add(this.buttonEffects);
			this.panelTabHeader.Controls.Add(this.buttonTuning);
			this.panelTabHeader.Name = "panelTabHeader";
			// 
			// buttonBasic
			// 
			resources.ApplyResources(this.buttonBasic, "buttonBasic");
			this.buttonBasic.BackColor = System.Drawing.Color.Transparent;
			this.buttonBasic.ButtonSkinHeight = -1;
			this.buttonBasic.ButtonSkinWidth = 56;
			this.buttonBasic.Checked = false;
			this.buttonBasic.DisabledIconOpacity = ((byte)(255));
			this.buttonBasic.DisabledOpacity = ((byte)(255));
			this.buttonBasic.DisabledPreservesCheckedState = false;
			this.buttonBasic.DrawBorder = false;
			this.buttonBasic.ForegroundControl = null;
			this.buttonBasic.HoodOver = false;
			this.buttonBasic.Image = ((System.Drawing.Image)(resources.GetObject("buttonBasic.Image")));
			this.buttonBasic.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonBasic.ImageDisabled = null;
			this.buttonBasic.ImageDown = null;
			this.buttonBasic.ImageDownOver = null;
			this.buttonBasic.ImageHood = null;
			this.buttonBasic.ImageIcon = null;
			this.buttonBasic.ImageIconDisabled = null;
			this.buttonBasic.ImageIconDown = null;
			this.buttonBasic.ImageIconDownOver = null;
			this.buttonBasic.ImageIconOver = null;
			this.buttonBasic.ImageIconPosition = new System.Drawing.Point(-1, -1);
			this.buttonBasic.ImageOver = null;
			this.buttonBasic.ImageWidthStretched = false;
			this.buttonBasic.Mode = CarmelSpeedButtonMode.Normal;
			this.buttonBasic.Name = "buttonBasic";
			this.buttonBasic.NeighborButton = null;
			this.buttonBasic.RenderButtonOnTextChange = true;
			this.buttonBasic.RenderingSize = CarmelSkinRenderer.CarmelRenderingButtonSize.TabSmall;
			this.buttonBasic.TabStop = false;
			this.buttonBasic.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonBasic.TextLeftOffset = 0;
			this.buttonBasic.TextTopOffset = 2;
			this.buttonBasic.TwoLinesOfText = false;
			this.buttonBasic.Click += new System.EventHandler(this.tabButton_Click);
			this.buttonBasic.CheckedChanged += new System.EventHandler(this.tabButton_CheckedChanged);
			// 
			// buttonEffects
			// 
			resources.ApplyResources(this.buttonEffects, "buttonEffects");
			this.buttonEffects.BackColor = System.Drawing.Color.Transparent;
			this.buttonEffects.ButtonSkinHeight = -1;
			this.buttonEffects.ButtonSkinWidth = 96;
			this.buttonEffects.Checked = false;
			this.buttonEffects.DisabledIconOpacity = ((byte)(255));
			this.buttonEffects.DisabledOpacity = ((byte)(255));
			this.buttonEffects.DisabledPreservesCheckedState = false;
			this.buttonEffects.DrawBorder = false;
			this.buttonEffects.ForegroundControl = null;
			this.buttonEffects.HoodOver = false;
			this.buttonEffects.Image = ((System.Drawing.Image)(resources.GetObject("buttonEffects.Image")));
			this.buttonEffects.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonEffects.ImageDisabled = null;
			this.buttonEffects.ImageDown = null;
			this.buttonEffects.ImageDownOver = null;
			this.buttonEffects.ImageHood = null;
			this.buttonEffects.ImageIcon = null;
			this.buttonEffects.ImageIconDisabled = null;
			this.buttonEffects.ImageIconDown = null;
			this.buttonEffects.ImageIconDownOver = null;
			this.buttonEffects.ImageIconOver = null;
			this.buttonEffects.ImageIconPosition = new System.Drawing.Point(-1, -1);
			this.buttonEffects.ImageOver = null;
			this.buttonEffects.ImageWidthStretched = false;
			this.buttonEffects.Mode = CarmelSpeedButtonMode.Normal;
			this.buttonEffects.Name = "buttonEffects";
			this.buttonEffects.NeighborButton = null;
			this.buttonEffects.RenderButtonOnTextChange = true;
			this.buttonEffects.RenderingSize = CarmelSkinRenderer.CarmelRenderingButtonSize.TabSmall;
			this.buttonEffects.TabStop = false;
			this.buttonEffects.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonEffects.TextLeftOffset = 0;
			this.buttonEffects.TextTopOffset = 2;
			this.buttonEffects.TwoLinesOfText = false;
			this.buttonEffects.Click += new System.EventHandler(this.tabButton_Click);
			this.buttonEffects.CheckedChanged += new System.EventHandler(this.tabButton_CheckedChanged);
			// 
			// buttonTuning
			// 
			resources.ApplyResources(this.buttonTuning, "buttonTuning");
			this.buttonTuning.BackColor = System.Drawing.Color.Transparent;
			this.buttonTuning.ButtonSkinHeight = -1;
			this.buttonTuning.ButtonSkinWidth = 86;
			this.buttonTuning.Checked = false;
			this.buttonTuning.DisabledIconOpacity = ((byte)(255));
			this.buttonTuning.DisabledOpacity = ((byte)(255));
			this.buttonTuning.DisabledPreservesCheckedState = false;
			this.buttonTuning.DrawBorder = false;
			this.buttonTuning.ForegroundControl = null;
			this.buttonTuning.HoodOver = false;
			this.buttonTuning.Image = ((System.Drawing.Image)(resources.GetObject("buttonTuning.Image")));
			this.buttonTuning.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonTuning.ImageDisabled = null;
			this.buttonTuning.ImageDown = null;
			this.buttonTuning.ImageDownOver = null;
			this.buttonTuning.ImageHood = null;
			this.buttonTuning.ImageIcon = null;
			this.buttonTuning.ImageIconDisabled = null;
			this.buttonTuning.ImageIconDown = null;
			this.buttonTuning.ImageIconDownOver = null;
			this.buttonTuning.ImageIconOver = null;
			this.buttonTuning.ImageIconPosition = new System.Drawing.Point(-1, -1);
			this.buttonTuning.ImageOver = null;
			this.buttonTuning.ImageWidthStretched = false;
			this.buttonTuning.Mode = CarmelSpeedButtonMode.Normal;
			this.buttonTuning.Name = "buttonTuning";
			this.buttonTuning.NeighborButton = null;
			this.buttonTuning.RenderButtonOnTextChange = true;
			this.buttonTuning.RenderingSize = CarmelSkinRenderer.CarmelRenderingButtonSize.TabSmall;
			this.buttonTuning.TabStop = false;
			this.buttonTuning.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonTuning.TextLeftOffset = 0;
			this.buttonTuning.TextTopOffset = 2;
			this.buttonTuning.TwoLinesOfText = false;
			this.buttonTuning.Click += new System.EventHandler(this.tabButton_Click);
			this.buttonTuning.CheckedChanged += new System.EventHandler(this.tabButton_CheckedChanged);
			// 
			// FixWorkspace
			// 
			this.AllowDrop = true;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
			this.Controls.Add(this.panelTabHost);
			this.Controls.Add(this.panelTabHeader);
			this.Controls.Add(this.menuStrip);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.KeyPreview = true;
			this.Name = "FixWorkspace";
			this.menuStrip.ResumeLayout(false);
			this.menuStrip.PerformLayout();
			this.panelTabHost.ResumeLayout(false);
			this.panelHeader.ResumeLayout(false);
			this.panelTabHeader.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
    }
}
