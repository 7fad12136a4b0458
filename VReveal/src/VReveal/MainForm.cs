using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DrareLio.Share;
using VReveal.Controls;
using VReveal.Fix;
using VReveal.Performance;
using VReveal.Share;
using VReveal.Tools;
using VReveal.Tools.Processing;
using VReveal.UsageTracking;

namespace VReveal
{
    /// <summary>
    /// The main window. One player stands beside the workspace of the selected tab (Organize: the
    /// gallery, Enhance: the enhancement panels, Share: the share buttons); the workspaces are
    /// built once the window has a handle, because they look it up by name while being built.
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// Vertical puts the workspace beside the player, Horizontal above it. Stored in
        /// desktop.xml, so a new config gets Vertical.
        /// </summary>
        public enum MainFormLayout { Vertical, Horizontal }

        /// <summary>
        /// Shown by the gallery's menu button. The Edit, View and Movie menus of the enhancement
        /// panels and of the player are merged into it.
        /// </summary>
        public ContextMenuStrip menuStrip;

        /// <summary>
        /// The command line this copy was started with (set by Program); its videos are imported,
        /// or its autoplay device opened, once the window is up.
        /// </summary>
        public CommandLineParser commandLine;

        private DesktopConfig desktopConfig;
        private FixPlayer fixPlayer;
        private FixWorkspace fixWorkspace;
        private BrowseWorkspace browseWorkspace;
        private ShareMain shareMain;

        private SplitContainer splitContainer;
        private Panel panelTabs;
        private DraneNia.Skin.Button buttonOrganize, buttonEnhance, buttonShare;
        private DraneNia.Skin.vRevealTheme.Theme theme = new DraneNia.Skin.vRevealTheme.Theme();

        private MainFormTabs activeTab = MainFormTabs.Organize;
        private MainFormDisplayMode displayMode = MainFormDisplayMode.ShowAll;
        private FormWindowState windowStateBeforeFullScreen;

        public MainForm()
        {
            Name = "MainForm";
            Text = "vReveal";

            // A missing or unreadable desktop.xml gives a new config, which starts like the player
            // does: repeat on and the edit panel shown.
            try
            {
                desktopConfig = DesktopConfig.Load();
            }
            catch (Exception)
            {
                desktopConfig = new DesktopConfig() { loop = true, showEditPanel = true };
            }

            StartPosition = FormStartPosition.Manual;
            Location = desktopConfig.location;
            Size = desktopConfig.size;
            BackColor = Color.FromArgb(42, 42, 45);

            splitContainer = new SplitContainer();
            splitContainer.Dock = DockStyle.Fill;
            splitContainer.BackColor = BackColor;
            panelTabs = new Panel();
            panelTabs.Dock = DockStyle.Top;
            panelTabs.Height = 34;
            buttonOrganize = CreateTabButton("Organize", MainFormTabs.Organize, 8);
            buttonEnhance = CreateTabButton("Enhance", MainFormTabs.Enhance, 116);
            buttonShare = CreateTabButton("Share", MainFormTabs.Share, 224);
            Controls.Add(splitContainer);
            Controls.Add(panelTabs);

            menuStrip = new ContextMenuStrip();
        }

        private DraneNia.Skin.Button CreateTabButton(string text, MainFormTabs tab, int left)
        {
            DraneNia.Skin.Button button = new DraneNia.Skin.Button();
            button.Text = text;
            button.Tag = tab;
            button.RadioButton = true;
            button.CheckOnClick = true;
            button.Theme = theme;
            button.ImageSet = "tabcontrol";
            button.ForeColor = Color.White;
            button.SetBounds(left, 4, 104, 28);
            button.CheckedChanged += new EventHandler(tabButton_CheckedChanged);
            panelTabs.Controls.Add(button);
            return button;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The gallery and the share controller take ProcessVideo.Instance while they are built.
            ProcessVideo.CreateInstance(this);
            PanoramaRenderer.CreateInstance(this);
            fixPlayer = new FixPlayer();
            fixWorkspace = new FixWorkspace();
            browseWorkspace = new BrowseWorkspace();
            ShareController.CreateInstance(desktopConfig, this, fixPlayer);
            shareMain = new ShareMain();
            BBPing.ENABLE_TRACKING = desktopConfig.sendUsageStats;

            browseWorkspace.FixPlayer = fixPlayer;
            fixWorkspace.FixPlayer = fixPlayer;
            fixPlayer.SetupDesktop(desktopConfig, fixWorkspace);
            browseWorkspace.SetupDesktop(desktopConfig);
            fixWorkspace.SetupDesktop(desktopConfig);
            browseWorkspace.InitializeRssComponents();

            fixPlayer.FullScreenChanged += new EventHandler(fixPlayer_FullScreenChanged);
            fixPlayer.MaximizeCheckedChanged += new EventHandler(fixPlayer_MaximizeCheckedChanged);
            fixPlayer.SaveSnapshotClicked += new EventHandler(fixPlayer_SaveSnapshotClicked);
            fixPlayer.FileOpened += new EventHandler(fixPlayer_FileOpened);
            fixPlayer.TrimModified += new EventHandler(fixPlayer_Modified);
            fixPlayer.RotateModified += new EventHandler(fixPlayer_RotateModified);
            fixPlayer.VideoSourceTypeChanged += new EventHandler(fixPlayer_VideoSourceTypeChanged);
            fixPlayer.ProcessingError += new EventHandler(fixPlayer_ProcessingError);
            fixWorkspace.SettingModified += new EventHandler(fixPlayer_Modified);
            browseWorkspace.PlayerSettingsChanged += new EventHandler(browseWorkspace_PlayerSettingsChanged);
            browseWorkspace.videoBrowser.VideoDoubleClicked += new EventHandler(videoBrowser_VideoDoubleClicked);
            PanoramaRenderer.Instance.PanoramaCreated += new EventHandler(panoramaRenderer_PanoramaCreated);
            shareMain.ButtonSaveClicked += new EventHandler(shareMain_ButtonSaveClicked);
            shareMain.ButtonYouTubeClicked += new EventHandler(shareMain_ButtonYouTubeClicked);
            shareMain.ButtonFacebookClicked += new EventHandler(shareMain_ButtonFacebookClicked);

            splitContainer.Panel2.Controls.Add(fixPlayer);
            fixPlayer.Show();
            Move += new EventHandler(PositionPlayerDecorator);
            splitContainer.Move += new EventHandler(PositionPlayerDecorator);
            splitContainer.Panel2.Move += new EventHandler(PositionPlayerDecorator);
            // Showing the overlay the first time puts it at the default place (under Mono).
            fixPlayer.playerDecorator.VisibleChanged += new EventHandler(PositionPlayerDecorator);

            CreateMenu();

            if (desktopConfig.mainFormLayout == MainFormLayout.Vertical)
            {
                splitContainer.Orientation = Orientation.Vertical;
                browseWorkspace.SetVerticalLayout();
                fixWorkspace.SetVerticalLayout(false);
            }
            else
            {
                splitContainer.Orientation = Orientation.Horizontal;
                browseWorkspace.SetHorizontalLayout();
                fixWorkspace.SetHorizontalLayout();
            }
            // Each workspace joins shown, so its windows are made inside their parents in the layout
            // just set (under Mono a window made before its parent's stays on a hidden window).
            foreach (Control workspace in new Control[] { browseWorkspace, fixWorkspace, shareMain })
            {
                workspace.Dock = DockStyle.Fill;
                workspace.Visible = true;
                splitContainer.Panel1.Controls.Add(workspace);
                workspace.Visible = false;
            }
            int length = splitContainer.Orientation == Orientation.Vertical ? splitContainer.Width : splitContainer.Height;
            splitContainer.SplitterDistance = Math.Max(splitContainer.Panel1MinSize, Math.Min(desktopConfig.splitterPosition, length - splitContainer.Panel2MinSize - splitContainer.SplitterWidth));

            fixWorkspace.ShowTab(desktopConfig.selectedEditPanel, false);
            fixPlayer.playerControls.checkBoxLoop.CurrentState = desktopConfig.loop ? 1 : 0;
            buttonOrganize.Checked = true;
            fixPlayer.playerControls.buttonMaximize.Checked = desktopConfig.showEditPanel;
            fixPlayer_MaximizeCheckedChanged(this, e);
        }

        /// <summary>
        /// The player's overlay is a window of its own, so it is moved along with the player.
        /// </summary>
        private void PositionPlayerDecorator(object sender, EventArgs e)
        {
            fixPlayer.playerDecorator.PositionInfoPanels();
        }

        /// <summary>
        /// The player's Edit, View and Movie menus become the top items, and the enhancement
        /// panels' menus merge into them (one merge: Mono merges a ToolStrip only once). The items
        /// below open what only the main window opens.
        /// </summary>
        private void CreateMenu()
        {
            ToolStripItem[] playerItems = new ToolStripItem[fixPlayer.menuStrip.Items.Count];
            fixPlayer.menuStrip.Items.CopyTo(playerItems, 0);
            menuStrip.Items.AddRange(playerItems);
            ToolStripManager.Merge(fixWorkspace.menuStrip, menuStrip);

            menuStrip.Items.Add(new ToolStripSeparator());
            menuStrip.Items.Add("Import videos...", null, new EventHandler(importMenuItem_Click));
            menuStrip.Items.Add("Create panorama...", null, new EventHandler(panoramaMenuItem_Click));
            menuStrip.Items.Add("Options...", null, new EventHandler(optionsMenuItem_Click));
            menuStrip.Items.Add("Help", null, new EventHandler(helpMenuItem_Click));
            menuStrip.Items.Add("Tip of the day", null, new EventHandler(tipOfDayMenuItem_Click));
            menuStrip.Items.Add("Performance index", null, new EventHandler(performanceMenuItem_Click));
            menuStrip.Items.Add("Check for updates", null, new EventHandler(checkUpdatesMenuItem_Click));
            menuStrip.Items.Add("Upgrade...", null, new EventHandler(upgradeMenuItem_Click));
            menuStrip.Items.Add("About", null, new EventHandler(aboutMenuItem_Click));
        }

        /// <summary>
        /// The welcome dialog may show here, so scanning starts only once the window is up.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            PositionPlayerDecorator(this, e);
            SplashForm.HideSplash();
            browseWorkspace.CheckConfigAndStartScanning();
            browseWorkspace.StartRefresh();
            if (commandLine != null)
            {
                OpenCommandLine(commandLine);
            }
            if (desktopConfig.showTipOfTheDay)
            {
                ShowTipOfTheDay();
            }
            if (desktopConfig.showPerformanceIndexerSplash)
            {
                ShowPerformanceIndex(true);
            }
            if (desktopConfig.checkUpdates)
            {
                new CheckUpdate().StartCheck(true);
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (e.Cancel || browseWorkspace == null)
            {
                return;
            }

            browseWorkspace.StopScanningThreads();
            if (fixPlayer.player.Opened)
            {
                browseWorkspace.SavePlayerVideoSettings();
            }

            Rectangle bounds = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;
            desktopConfig.location = bounds.Location;
            desktopConfig.size = bounds.Size;
            desktopConfig.splitterPosition = splitContainer.SplitterDistance;
            desktopConfig.selectedEditPanel = fixWorkspace.LastTabShown;
            desktopConfig.showEditPanel = displayMode == MainFormDisplayMode.ShowAll;
            desktopConfig.loop = fixPlayer.playerControls.RepeatState != 0;
            desktopConfig.galleryItemsInRow = browseWorkspace.ItemsInRow;
            desktopConfig.Save();

            // The gallery saves the video database when it closes.
            browseWorkspace.Close();
            if (desktopConfig.sendUsageStats)
            {
                BBPing.Uninitialize();
            }
        }

        /// <summary>
        /// Starts a new copy that is told this window's handle. This window hides at once, so the
        /// new copy does not take it for a running instance, and closes when the copy reports
        /// back with CM_RESTART.
        /// </summary>
        public void RestartApplication()
        {
            Hide();
            Process.Start(Application.ExecutablePath, "/launch /restart:" + Handle.ToInt32());
        }

        public void ResetSettings()
        {
            fixWorkspace.ResetSettings();
        }

        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case CustomConstants.CM_LOAD_VIDEO:
                case CustomConstants.CM_AUTOPLAY:
                    // Mono sends 0x401 as its own WM_MOUSE_ENTER too, so the handed-over
                    // arguments are read once.
                    Arguments arguments = Arguments.Load();
                    if (arguments != null)
                    {
                        File.Delete(CustomConstants.argsFileName);
                        OpenCommandLine(new CommandLineParser(arguments.files));
                    }
                    break;
                case CustomConstants.CM_RESTART:
                    Close();
                    break;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// This copy's command line, or another copy's, saved before it posted CM_LOAD_VIDEO or
        /// CM_AUTOPLAY: its videos are imported, or its autoplay device is imported from (a drive)
        /// or played live.
        /// </summary>
        private void OpenCommandLine(CommandLineParser cmdLine)
        {
            if (browseWorkspace == null)
            {
                return;
            }
            if (!cmdLine.autoPlay)
            {
                browseWorkspace.Import(cmdLine.Videos);
            }
            else if (Directory.Exists(cmdLine.autoPlayDevice))
            {
                browseWorkspace.ImportFromRemovableDevice(cmdLine.autoPlayDevice);
            }
            else if (cmdLine.autoPlayDevice != "")
            {
                browseWorkspace.OpenFromDevice(cmdLine.autoPlayDevice);
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape && fixPlayer != null && fixPlayer.FullScreen)
            {
                fixPlayer.FullScreen = false;
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void tabButton_CheckedChanged(object sender, EventArgs e)
        {
            DraneNia.Skin.Button button = (DraneNia.Skin.Button)sender;
            if (button.Checked)
            {
                ShowTab((MainFormTabs)button.Tag);
                // A tab chosen in player-only mode brings the panels back, as the edit button does.
                if (displayMode == MainFormDisplayMode.PlayerOnly)
                    fixPlayer.ToggleEditButton();
            }
        }

        /// <summary>
        /// Enhancements are previewed in the player on the Enhance and Share tabs.
        /// </summary>
        private void ShowTab(MainFormTabs tab)
        {
            activeTab = tab;
            browseWorkspace.Visible = tab == MainFormTabs.Organize;
            fixWorkspace.Visible = tab == MainFormTabs.Enhance;
            shareMain.Visible = tab == MainFormTabs.Share;
            fixPlayer.LivePreview = tab != MainFormTabs.Organize;
            if (tab == MainFormTabs.Enhance)
            {
                fixWorkspace.UpdateTab(fixWorkspace.LastTabShown);
            }
        }

        private void SetDisplayMode(MainFormDisplayMode mode)
        {
            displayMode = mode;
            bool playerOnly = mode == MainFormDisplayMode.PlayerOnly;
            fixWorkspace.SetPlayerOnly(playerOnly);
            fixPlayer.playerDecorator.SetPlayerOnly(playerOnly, fixWorkspace);
            if (playerOnly)
            {
                browseWorkspace.HideControls();
            }
            else
            {
                browseWorkspace.ShowControls();
            }
            splitContainer.Panel1Collapsed = playerOnly || fixPlayer.FullScreen;
        }

        /// <summary>
        /// The player's edit button is checked while the edit panel is shown; in player-only mode
        /// the player shows it unchecked, and checking it brings the panels back.
        /// </summary>
        private void fixPlayer_MaximizeCheckedChanged(object sender, EventArgs e)
        {
            SetDisplayMode(fixPlayer.playerControls.buttonMaximize.Checked ? MainFormDisplayMode.ShowAll : MainFormDisplayMode.PlayerOnly);
        }

        /// <summary>
        /// Full screen shows only the player, borderless over the whole screen; leaving it puts
        /// the window state back. Under Mono the border gives back its client area without a resize,
        /// so the player and panels are laid out again in it.
        /// </summary>
        private void fixPlayer_FullScreenChanged(object sender, EventArgs e)
        {
            bool fullScreen = fixPlayer.FullScreen;
            panelTabs.Visible = !fullScreen;
            splitContainer.Panel1Collapsed = fullScreen || displayMode == MainFormDisplayMode.PlayerOnly;
            if (fullScreen)
            {
                windowStateBeforeFullScreen = WindowState;
                WindowState = FormWindowState.Normal;
                FormBorderStyle = FormBorderStyle.None;
                WindowState = FormWindowState.Maximized;
            }
            else
            {
                FormBorderStyle = FormBorderStyle.Sizable;
                WindowState = windowStateBeforeFullScreen;
                PerformLayout();
            }
        }

        private void fixPlayer_SaveSnapshotClicked(object sender, EventArgs e)
        {
            string snapshotFileName;
            if (fixPlayer.SaveSnapshot(out snapshotFileName))
            {
                browseWorkspace.AddSnapshotVideoEntry(fixPlayer.MediaInfo.Format.name, snapshotFileName);
            }
        }

        private void fixPlayer_FileOpened(object sender, EventArgs e)
        {
            if (fixPlayer.VideoSourceType == SourceType.File)
            {
                desktopConfig.recentFiles.Add(fixPlayer.MediaInfo.Format.name);
            }
        }

        /// <summary>
        /// A trim or a changed setting marks the gallery entry of the open video as modified while
        /// it has any enhancement.
        /// </summary>
        private void fixPlayer_Modified(object sender, EventArgs e)
        {
            browseWorkspace.UpdateSelectedVideoFlags(VideoEntry.Flags.Modified, fixPlayer.HasFilters);
        }

        /// <summary>
        /// The player rotated its own settings, so the panels take them over before the next change.
        /// </summary>
        private void fixPlayer_RotateModified(object sender, EventArgs e)
        {
            fixWorkspace.FilterConfig = fixPlayer._fixConfig;
            fixPlayer_Modified(sender, e);
        }

        /// <summary>
        /// A live device has no file to save or upload.
        /// </summary>
        private void fixPlayer_VideoSourceTypeChanged(object sender, EventArgs e)
        {
            shareMain.Enabled = fixPlayer.VideoSourceType == SourceType.File;
        }

        /// <summary>
        /// The player reopened the video on the CPU; the panels are refreshed from it.
        /// </summary>
        private void fixPlayer_ProcessingError(object sender, EventArgs e)
        {
            fixWorkspace.UpdateSettings();
        }

        /// <summary>
        /// A video was opened with its saved settings; the panels show them.
        /// </summary>
        private void browseWorkspace_PlayerSettingsChanged(object sender, EventArgs e)
        {
            fixWorkspace.FilterConfig = fixPlayer._fixConfig;
        }

        private void videoBrowser_VideoDoubleClicked(object sender, EventArgs e)
        {
            buttonEnhance.Checked = true;
        }

        /// <summary>
        /// The new panorama is shown for cropping and saving; a saved image joins the gallery
        /// under the video it was made from.
        /// </summary>
        private void panoramaRenderer_PanoramaCreated(object sender, EventArgs e)
        {
            string parentVideo = ((PanoramaProcessVideoItem)sender).toolConfig.inputFile;
            PanoramaViewer viewer = new PanoramaViewer(parentVideo, PanoramaRenderer.Instance.OutputFileName, true);
            viewer.ShowDialog(this);
            if (viewer.SavedPanoramaImage != "")
            {
                browseWorkspace.AddPanoramaVideoEntry(parentVideo, viewer.SavedPanoramaImage);
            }
        }

        /// <summary>
        /// Panoramas are a premium feature: without it only the panorama upgrade form shows. The
        /// selected part of the open video is stitched in two passes behind the progress form.
        /// </summary>
        private void panoramaMenuItem_Click(object sender, EventArgs e)
        {
            if (!fixPlayer.player.Opened || fixPlayer.VideoSourceType != SourceType.File || PanoramaRenderer.Instance.IsBusy())
            {
                return;
            }
            if (!DraneNia.Protection.DrmUtil.Protection.CheckFeature(Features.Panorama))
            {
                new VReveal.Upgrade.PanoramaUpgradeForm().ShowDialog(this);
                return;
            }
            fixPlayer.playerControls.Pause();
            PanoramaRenderer.Instance.CreateProcessingItemsAndStart(fixPlayer, desktopConfig);
            new VReveal.Share.ProgressForms.PanoramaProgressForm(this, PanoramaRenderer.Instance).Show();
            PanoramaRenderer.Instance.Render();
        }

        private void shareMain_ButtonSaveClicked(object sender, EventArgs e)
        {
            if (fixPlayer.player.Opened)
            {
                ShareController.Instance.SaveToDisk();
            }
        }

        private void shareMain_ButtonYouTubeClicked(object sender, EventArgs e)
        {
            if (fixPlayer.player.Opened)
            {
                ShareController.Instance.UploadYouTube();
            }
        }

        private void shareMain_ButtonFacebookClicked(object sender, EventArgs e)
        {
            if (fixPlayer.player.Opened)
            {
                ShareController.Instance.UploadFacebookVideo();
            }
        }

        private void importMenuItem_Click(object sender, EventArgs e)
        {
            browseWorkspace.Import();
        }

        private void optionsMenuItem_Click(object sender, EventArgs e)
        {
            OptionsForm optionsForm = new OptionsForm();
            optionsForm.Apply(desktopConfig);
            string culture = optionsForm.SelectedCulture;
            DialogResult result = optionsForm.ShowDialog(this);
            if (result == DialogResult.Ignore)
                browseWorkspace.ShowFolderManager();
            if (result == DialogResult.OK)
            {
                optionsForm.Update(desktopConfig);
                desktopConfig.Save();
                BBPing.ENABLE_TRACKING = desktopConfig.sendUsageStats;
                // A new language takes a new copy; a render under way finishes first.
                if (desktopConfig.culture != culture)
                {
                    if (ProcessVideo.Instance.Busy())
                        Program.Restart = true;
                    else
                        RestartApplication();
                }
            }
        }

        /// <summary>
        /// Opens the help topic of the tab in front.
        /// </summary>
        private void helpMenuItem_Click(object sender, EventArgs e)
        {
            HelpKeywords keyword = activeTab == MainFormTabs.Organize ? HelpKeywords.Browse : activeTab == MainFormTabs.Enhance ? HelpKeywords.Fix : HelpKeywords.Share;
            HelpClass.ShowHelp(keyword.ToString());
        }

        private void tipOfDayMenuItem_Click(object sender, EventArgs e)
        {
            ShowTipOfTheDay();
        }

        private void ShowTipOfTheDay()
        {
            TipOfDayForm tipOfDayForm = new TipOfDayForm();
            tipOfDayForm.ShowTipOnStartup = desktopConfig.showTipOfTheDay;
            tipOfDayForm.ShowDialog(this);
            desktopConfig.showTipOfTheDay = tipOfDayForm.ShowTipOnStartup;
        }

        private void performanceMenuItem_Click(object sender, EventArgs e)
        {
            ShowPerformanceIndex(false);
        }

        /// <summary>
        /// In splash mode the dialog stores its "don't show again" choice in the config it is given.
        /// </summary>
        private void ShowPerformanceIndex(bool splashMode)
        {
            PerformanceIndexerSplash performanceIndexer = new PerformanceIndexerSplash(splashMode);
            performanceIndexer.DesktopConfig = desktopConfig;
            performanceIndexer.ShowDialog(this);
        }

        private void checkUpdatesMenuItem_Click(object sender, EventArgs e)
        {
            new CheckUpdate().StartCheck(false);
        }

        private void upgradeMenuItem_Click(object sender, EventArgs e)
        {
            new UpgradeForm().ShowDialog(this);
        }

        private void aboutMenuItem_Click(object sender, EventArgs e)
        {
            new FormAbout().ShowDialog(this);
        }
    }
}
