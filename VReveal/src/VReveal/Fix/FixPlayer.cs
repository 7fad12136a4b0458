/*
 * Hosts a video player inside a borderless child form and connects it to the playback controls,
 * the context menu and the per-video edit settings. The constructor builds the designer controls
 * first, then the Player on playerHost, then the SelectTool and the ActionMap that ties each menu
 * item to its matching control button. SetupDesktop must be called before Open, because Open and
 * the filter code read desktopConfig. Loaded settings flow through ApplyFilterConfig into the
 * player's filter chain, and rotation, trim edits, GPU toggles and reprocess errors all re-run
 * that same method with the stored _fixConfig, _useGPU and _livePreview. State changes reach the
 * host through the public events.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Globalization;

using static DrareLio.Shell.Types;
using DrareLio.Shell;

using VReveal.Tools;

using VReveal.Controls;

using DraneNia.Player;
using DraneNia.Core;
using static DraneNia.Core.Common;
using DraneNia.Tools;
using VReveal.Tools.MediaInfo;

namespace VReveal.Fix
{
    public class FixPlayer : Form
    {
        /// <summary>
        /// Shape used by UpdateSelectionRect: None clears the selection, and the other two centre a
        /// selection with that aspect ratio on the frame.
        /// </summary>
        private enum CropMode
        {
            None = 0,
            Crop16x9 = 1,
            Crop4x3 = 2,
        }
        /// <summary>
        /// Serves two purposes. It is the total-GPU-memory threshold below which GPU processing is
        /// switched off for videos taller than 720 rows, and it is also the preview height chosen
        /// for the 480p fast-preview setting.
        /// </summary>
        public const int GPU_MEMORY_512_MIN = 480;
        public const int GPU_MEMORY_512_MAX = 560;
        #region Fields

        /// <summary>
        /// Values reported by checkBoxLoop and PlayerControls.RepeatState. Only ON keeps the player
        /// looping by itself; OFF and ALL let the stream end so that player_EndOfStream runs.
        /// </summary>
        private const int REPEAT_OFF = 0;
        private const int REPEAT_ON = 1;
        private const int REPEAT_ALL = 2;

        /// <summary>
        /// Built with this form passed as both arguments; its next/previous video events are
        /// forwarded unchanged as this form's SelectNextVideo and SelectPrevVideo.
        /// </summary>
        public PlayerDecorator playerDecorator;
        /// <summary>
        /// Null until the first ApplyFilterConfig call. The selection, rotation and trim handlers
        /// read it directly, so they expect settings to have been loaded first.
        /// </summary>
        public FixConfig _fixConfig;

        /// <summary>
        /// The GPU and live-preview flags that ApplyFilterConfig last used; _useGPU can end up
        /// false even when true was requested.
        /// </summary>
        private bool _useGPU = false;
        private bool _livePreview = false;
        /// <summary>
        /// Set by SetupDesktop and read without a null check by Open, ApplyFilterConfig,
        /// SaveProfile and the batch-finished handler.
        /// </summary>
        private DesktopConfig desktopConfig = null;
        private FixWorkspace fixWorkspace = null;

        /// <summary>
        /// Path of the last source that opened without an exception; while it is empty, Reopen does
        /// nothing.
        /// </summary>
        private string _fileName = "";
        private SourceType _videoSourceType = SourceType.File;

        public Player player;
        private SelectTool selectTool;
        private bool _profiling = false;

        public ActionMap actionMap = new ActionMap();
        /// <summary>
        /// Target preview height in rows, recomputed from desktopConfig on every ApplyFilterConfig
        /// call; 0 means no downscaling.
        /// </summary>
        private int _downscaleResolution = 0;

        /// <summary>
        /// Pixel aspect last sent to the filter chain. A different new value marks the player for a
        /// resize.
        /// </summary>
        private SizeF _videoAspect = SizeF.Empty;

        private CropMode cropMode;

        private bool _fullScreen = false;

        /// <summary>
        /// Written when a processing batch starts.
        /// </summary>
        private DateTime timeBatchStart;

        /// <summary>
        /// Suspend rendering if the player is open
        /// but the application is not in the foreground.
        /// </summary>
        private bool _suspendRendering;
        #endregion

        public FixPlayer()
        {
            // InitializeComponent must run first because InitPlayer needs playerHost, and
            // everything after it needs player.
            InitializeComponent();
            InitPlayer();
            // Not top-level and docked to fill, so the form lives inside a parent control instead
            // of as its own window.
            TopLevel = false;
            this.Dock = DockStyle.Fill;
            playerControls.Player = player;
            playerDecorator = new PlayerDecorator(this, this);
            playerControls.StripeImageRequred += new EventHandler(playerControls_StripeImageRequred);

            // Profiling, which appends a row to profile_preview.csv on Close, is enabled only when
            // the value read equals exactly "true", case-sensitively.
            System.IniFiles.IniFile iniFile = new System.IniFiles.IniFile(CustomConstants.LocalApplicationData + "\\vReveal.ini");
            _profiling = iniFile.GetString("General", "profiling", "false") == "true";

            selectTool = new SelectTool(player);
            selectTool.SelectionChanged += new EventHandler(selectTool_SelectionChanged);

            // ActionMap entries must exist before EnableActions looks them up by name.
            InitActions();
            EnableActions();

            playerDecorator.SelectNextVideo += new EventHandler(playerDecorator_SelectNextVideo);
            playerDecorator.SelectPrevVideo += new EventHandler(playerDecorator_SelectPrevVideo);
            playerControls.checkBoxLoop.StateChanged += new StateChangedDelegate(checkBoxLoop_StateChanged);
            // The player loops by default until checkBoxLoop reports a different state.
            player.Loop = true;
        }

        /// <summary>
        /// Maps the three-state repeat control onto the player's single Loop flag. REPEAT_ALL turns
        /// player looping off, so the stream ends and player_EndOfStream can raise
        /// EndOfStreamAndRepeatAll.
        /// </summary>
        private void checkBoxLoop_StateChanged(object sender, int newState)
        {
            switch (newState)
            {
                case REPEAT_OFF:
                    player.Loop = false;
                    break;
                case REPEAT_ON:
                    player.Loop = true;
                    break;
                case REPEAT_ALL:
                    player.Loop = false;
                    break;
            }
        }

        /// <summary>
        /// Re-raises with the decorator's sender, not this form.
        /// </summary>
        private void playerDecorator_SelectPrevVideo(object sender, EventArgs e)
        {
            if (SelectPrevVideo != null)
                SelectPrevVideo(sender, e);
        }

        private void playerDecorator_SelectNextVideo(object sender, EventArgs e)
        {
            if (SelectNextVideo != null)
                SelectNextVideo(sender, e);
        }

        /// <summary>
        /// Limits zoom to the window and turns off wheel handling in the player. It also wires the
        /// reprocess-error, zoom and end-of-stream handlers that appear later in this class.
        /// </summary>
        private void InitPlayer()
        {
            player = new Player(playerHost);
            player.LimitZoomToWindow = true;
            player.ProcessMouseWheel = false;
            player.ReprocessError += new ReprocessErrorEventHandler(player_ReprocessError);
            player.ZoomChanged += new EventHandler(player_ZoomChanged);
            player.EndOfStream += new EventHandler(player_EndOfStream);
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FixPlayer));
            this.menuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editRotateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.editStartSectionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editEndSectionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editResetSectionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.movieCaptureSnapshotMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewCompareMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moviePlayMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.movieLoopPlaybackMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.fullScreenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.playVolumeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.playVolumeUpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.playVolumeDownMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.playVolumeMuteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.movieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.playerControls = new VReveal.Fix.PlayerControls();
            this.playerHost = new DraneNia.Player.ScrollableControl();
            this.panelNextVideo = new System.Windows.Forms.Panel();
            this.panelPrevVideo = new System.Windows.Forms.Panel();
            this.timerFreeSpace = new System.Windows.Forms.Timer(this.components);
            this.theme = new DraneNia.Skin.vRevealTheme.Theme(this.components);
            this.menuStrip.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.AccessibleDescription = null;
            this.menuStrip.AccessibleName = null;
            resources.ApplyResources(this.menuStrip, "menuStrip");
            this.menuStrip.BackgroundImage = null;
            this.menuStrip.Font = null;
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.movieToolStripMenuItem});
            this.menuStrip.Name = "menuStrip";
            this.toolTip1.SetToolTip(this.menuStrip, resources.GetString("menuStrip.ToolTip"));
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.AccessibleDescription = null;
            this.editToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.editToolStripMenuItem, "editToolStripMenuItem");
            this.editToolStripMenuItem.BackgroundImage = null;
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editRotateMenuItem,
            this.toolStripMenuItem2,
            this.editStartSectionMenuItem,
            this.editEndSectionMenuItem,
            this.editResetSectionMenuItem,
            this.toolStripSeparator1,
            this.movieCaptureSnapshotMenuItem,
            this.viewCompareMenuItem});
            this.editToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.ShortcutKeyDisplayString = null;
            // 
            // editRotateMenuItem
            // 
            this.editRotateMenuItem.AccessibleDescription = null;
            this.editRotateMenuItem.AccessibleName = null;
            resources.ApplyResources(this.editRotateMenuItem, "editRotateMenuItem");
            this.editRotateMenuItem.BackgroundImage = null;
            this.editRotateMenuItem.MergeIndex = 4;
            this.editRotateMenuItem.Name = "editRotateMenuItem";
            this.editRotateMenuItem.ShortcutKeyDisplayString = null;
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.AccessibleDescription = null;
            this.toolStripMenuItem2.AccessibleName = null;
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            this.toolStripMenuItem2.MergeIndex = 3;
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            // 
            // editStartSectionMenuItem
            // 
            this.editStartSectionMenuItem.AccessibleDescription = null;
            this.editStartSectionMenuItem.AccessibleName = null;
            resources.ApplyResources(this.editStartSectionMenuItem, "editStartSectionMenuItem");
            this.editStartSectionMenuItem.BackgroundImage = null;
            this.editStartSectionMenuItem.MergeIndex = 0;
            this.editStartSectionMenuItem.Name = "editStartSectionMenuItem";
            this.editStartSectionMenuItem.Click += new System.EventHandler(this.editStartSectionMenuItem_Click);
            // 
            // editEndSectionMenuItem
            // 
            this.editEndSectionMenuItem.AccessibleDescription = null;
            this.editEndSectionMenuItem.AccessibleName = null;
            resources.ApplyResources(this.editEndSectionMenuItem, "editEndSectionMenuItem");
            this.editEndSectionMenuItem.BackgroundImage = null;
            this.editEndSectionMenuItem.MergeIndex = 1;
            this.editEndSectionMenuItem.Name = "editEndSectionMenuItem";
            this.editEndSectionMenuItem.Click += new System.EventHandler(this.editEndSectionMenuItem_Click);
            // 
            // editResetSectionMenuItem
            // 
            this.editResetSectionMenuItem.AccessibleDescription = null;
            this.editResetSectionMenuItem.AccessibleName = null;
            resources.ApplyResources(this.editResetSectionMenuItem, "editResetSectionMenuItem");
            this.editResetSectionMenuItem.BackgroundImage = null;
            this.editResetSectionMenuItem.MergeIndex = 2;
            this.editResetSectionMenuItem.Name = "editResetSectionMenuItem";
            this.editResetSectionMenuItem.Click += new System.EventHandler(this.editResetSectionMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.AccessibleDescription = null;
            this.toolStripSeparator1.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.MergeIndex = 3;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // movieCaptureSnapshotMenuItem
            // 
            this.movieCaptureSnapshotMenuItem.AccessibleDescription = null;
            this.movieCaptureSnapshotMenuItem.AccessibleName = null;
            resources.ApplyResources(this.movieCaptureSnapshotMenuItem, "movieCaptureSnapshotMenuItem");
            this.movieCaptureSnapshotMenuItem.BackgroundImage = null;
            this.movieCaptureSnapshotMenuItem.Name = "movieCaptureSnapshotMenuItem";
            this.movieCaptureSnapshotMenuItem.ShortcutKeyDisplayString = null;
            this.movieCaptureSnapshotMenuItem.Click += new System.EventHandler(this.movieCaptureSnapshotMenuItem_Click);
            // 
            // viewCompareMenuItem
            // 
            this.viewCompareMenuItem.AccessibleDescription = null;
            this.viewCompareMenuItem.AccessibleName = null;
            resources.ApplyResources(this.viewCompareMenuItem, "viewCompareMenuItem");
            this.viewCompareMenuItem.BackgroundImage = null;
            this.viewCompareMenuItem.CheckOnClick = true;
            this.viewCompareMenuItem.Name = "viewCompareMenuItem";
            this.viewCompareMenuItem.ShortcutKeyDisplayString = null;
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.AccessibleDescription = null;
            this.viewToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.viewToolStripMenuItem, "viewToolStripMenuItem");
            this.viewToolStripMenuItem.BackgroundImage = null;
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.moviePlayMenuItem,
            this.movieLoopPlaybackMenuItem,
            this.toolStripMenuItem4,
            this.fullScreenToolStripMenuItem,
            this.toolStripSeparator2,
            this.playVolumeMenuItem});
            this.viewToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.ShortcutKeyDisplayString = null;
            // 
            // moviePlayMenuItem
            // 
            this.moviePlayMenuItem.AccessibleDescription = null;
            this.moviePlayMenuItem.AccessibleName = null;
            resources.ApplyResources(this.moviePlayMenuItem, "moviePlayMenuItem");
            this.moviePlayMenuItem.BackgroundImage = null;
            this.moviePlayMenuItem.Name = "moviePlayMenuItem";
            // 
            // movieLoopPlaybackMenuItem
            // 
            this.movieLoopPlaybackMenuItem.AccessibleDescription = null;
            this.movieLoopPlaybackMenuItem.AccessibleName = null;
            resources.ApplyResources(this.movieLoopPlaybackMenuItem, "movieLoopPlaybackMenuItem");
            this.movieLoopPlaybackMenuItem.BackgroundImage = null;
            this.movieLoopPlaybackMenuItem.CheckOnClick = true;
            this.movieLoopPlaybackMenuItem.Name = "movieLoopPlaybackMenuItem";
            this.movieLoopPlaybackMenuItem.ShortcutKeyDisplayString = null;
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.AccessibleDescription = null;
            this.toolStripMenuItem4.AccessibleName = null;
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            // 
            // fullScreenToolStripMenuItem
            // 
            this.fullScreenToolStripMenuItem.AccessibleDescription = null;
            this.fullScreenToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.fullScreenToolStripMenuItem, "fullScreenToolStripMenuItem");
            this.fullScreenToolStripMenuItem.BackgroundImage = null;
            this.fullScreenToolStripMenuItem.Name = "fullScreenToolStripMenuItem";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.AccessibleDescription = null;
            this.toolStripSeparator2.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // playVolumeMenuItem
            // 
            this.playVolumeMenuItem.AccessibleDescription = null;
            this.playVolumeMenuItem.AccessibleName = null;
            resources.ApplyResources(this.playVolumeMenuItem, "playVolumeMenuItem");
            this.playVolumeMenuItem.BackgroundImage = null;
            this.playVolumeMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.playVolumeUpMenuItem,
            this.playVolumeDownMenuItem,
            this.playVolumeMuteMenuItem});
            this.playVolumeMenuItem.Name = "playVolumeMenuItem";
            this.playVolumeMenuItem.ShortcutKeyDisplayString = null;
            // 
            // playVolumeUpMenuItem
            // 
            this.playVolumeUpMenuItem.AccessibleDescription = null;
            this.playVolumeUpMenuItem.AccessibleName = null;
            resources.ApplyResources(this.playVolumeUpMenuItem, "playVolumeUpMenuItem");
            this.playVolumeUpMenuItem.BackgroundImage = null;
            this.playVolumeUpMenuItem.Name = "playVolumeUpMenuItem";
            this.playVolumeUpMenuItem.ShortcutKeyDisplayString = null;
            this.playVolumeUpMenuItem.Click += new System.EventHandler(this.playVolumeUpMenuItem_Click);
            // 
            // playVolumeDownMenuItem
            // 
            this.playVolumeDownMenuItem.AccessibleDescription = null;
            this.playVolumeDownMenuItem.AccessibleName = null;
            resources.ApplyResources(this.playVolumeDownMenuItem, "playVolumeDownMenuItem");
            this.playVolumeDownMenuItem.BackgroundImage = null;
            this.playVolumeDownMenuItem.Name = "playVolumeDownMenuItem";
            this.playVolumeDownMenuItem.ShortcutKeyDisplayString = null;
            this.playVolumeDownMenuItem.Click += new System.EventHandler(this.playVolumeDownMenuItem_Click);
            // 
            // playVolumeMuteMenuItem
            // 
            this.playVolumeMuteMenuItem.AccessibleDescription = null;
            this.playVolumeMuteMenuItem.AccessibleName = null;
            resources.ApplyResources(this.playVolumeMuteMenuItem, "playVolumeMuteMenuItem");
            this.playVolumeMuteMenuItem.BackgroundImage = null;
            this.playVolumeMuteMenuItem.Name = "playVolumeMuteMenuItem";
            this.playVolumeMuteMenuItem.ShortcutKeyDisplayString = null;
            this.playVolumeMuteMenuItem.Click += new System.EventHandler(this.playVolumeMuteMenuItem_Click);
            // 
            // movieToolStripMenuItem
            // 
            this.movieToolStripMenuItem.AccessibleDescription = null;
            this.movieToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.movieToolStripMenuItem, "movieToolStripMenuItem");
            this.movieToolStripMenuItem.BackgroundImage = null;
            this.movieToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.movieToolStripMenuItem.Name = "movieToolStripMenuItem";
            this.movieToolStripMenuItem.ShortcutKeyDisplayString = null;
            // 
            // panel1
            // 
            this.panel1.AccessibleDescription = null;
            this.panel1.AccessibleName = null;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackgroundImage = null;
            this.panel1.Controls.Add(this.playerControls);
            this.panel1.Controls.Add(this.panelNextVideo);
            this.panel1.Controls.Add(this.panelPrevVideo);
            this.panel1.Font = null;
            this.panel1.Name = "panel1";
            this.toolTip1.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
            // 
            // playerControls
            // 
            this.playerControls.AccessibleDescription = null;
            this.playerControls.AccessibleName = null;
            resources.ApplyResources(this.playerControls, "playerControls");
            this.playerControls.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(30)))), ((int)(((byte)(33)))));
            this.playerControls.BackgroundImage = global::VReveal.Properties.Resources.player_controls;
            this.playerControls.Font = null;
            this.playerControls.Name = "playerControls";
            this.playerControls.Player = null;
            this.playerControls.ReceiveMouseEvents = true;
            this.playerControls.SelectionEnd = 0;
            this.playerControls.SelectionStart = 0;
            this.playerControls.Theme = null;
            this.toolTip1.SetToolTip(this.playerControls, resources.GetString("playerControls.ToolTip"));
            this.playerControls.SelectionStartChanged += new System.EventHandler(this.playerControls_SelectionStartChanged);
            this.playerControls.SelectionEndChanged += new System.EventHandler(this.playerControls_SelectionEndChanged);
            // 
            // playerHost
            // 
            this.playerHost.AccessibleDescription = null;
            this.playerHost.AccessibleName = null;
            resources.ApplyResources(this.playerHost, "playerHost");
            this.playerHost.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(42)))));
            this.playerHost.BackgroundImage = null;
            this.playerHost.Font = null;
            this.playerHost.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(42)))));
            this.playerHost.Name = "playerHost";
            this.playerHost.ScrollPosition = new System.Drawing.Point(0, 0);
            this.toolTip1.SetToolTip(this.playerHost, resources.GetString("playerHost.ToolTip"));
            this.playerHost.DoubleClick += new System.EventHandler(this.player_DoubleClick);
            this.playerHost.MouseDown += new System.Windows.Forms.MouseEventHandler(this.player_MouseDown);
            // 
            // panelNextVideo
            // 
            this.panelNextVideo.AccessibleDescription = null;
            this.panelNextVideo.AccessibleName = null;
            resources.ApplyResources(this.panelNextVideo, "panelNextVideo");
            this.panelNextVideo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(29)))), ((int)(((byte)(33)))));
            this.panelNextVideo.BackgroundImage = global::VReveal.Properties.Resources.player_controls;
            this.panelNextVideo.Font = null;
            this.panelNextVideo.Name = "panelNextVideo";
            this.toolTip1.SetToolTip(this.panelNextVideo, resources.GetString("panelNextVideo.ToolTip"));
            // 
            // panelPrevVideo
            // 
            this.panelPrevVideo.AccessibleDescription = null;
            this.panelPrevVideo.AccessibleName = null;
            resources.ApplyResources(this.panelPrevVideo, "panelPrevVideo");
            this.panelPrevVideo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(29)))), ((int)(((byte)(33)))));
            this.panelPrevVideo.BackgroundImage = global::VReveal.Properties.Resources.player_controls;
            this.panelPrevVideo.Font = null;
            this.panelPrevVideo.Name = "panelPrevVideo";
            this.toolTip1.SetToolTip(this.panelPrevVideo, resources.GetString("panelPrevVideo.ToolTip"));
            // 
            // timerFreeSpace
            // 
            this.timerFreeSpace.Interval = 1000;
            // 
            // FixPlayer
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.playerHost);
            this.Controls.Add(this.panel1);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = null;
            this.Name = "FixPlayer";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Shown += new System.EventHandler(this.FixPlayer_Shown);
            this.menuStrip.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

            
        }

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The control the Player renders into; playerHost receives the double-click and mouse-down
        /// events handled below.
        /// </summary>
        public DraneNia.Player.ScrollableControl playerHost;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem movieToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem editRotateMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        public System.Windows.Forms.ContextMenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem editStartSectionMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editEndSectionMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editResetSectionMenuItem;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStripMenuItem viewCompareMenuItem;
        private System.Windows.Forms.ToolStripMenuItem playVolumeMenuItem;
        private System.Windows.Forms.ToolStripMenuItem movieCaptureSnapshotMenuItem;
        private System.Windows.Forms.ToolStripMenuItem playVolumeUpMenuItem;
        private System.Windows.Forms.ToolStripMenuItem playVolumeDownMenuItem;
        private System.Windows.Forms.ToolStripMenuItem playVolumeMuteMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moviePlayMenuItem;
        private System.Windows.Forms.ToolStripMenuItem movieLoopPlaybackMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.Timer timerFreeSpace;
        public System.Windows.Forms.ToolStripMenuItem fullScreenToolStripMenuItem;
        public DraneNia.Skin.vRevealTheme.Theme theme;
        public PlayerControls playerControls;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panelNextVideo;
        private System.Windows.Forms.Panel panelPrevVideo;
        
        #endregion

        #region Form events
        
        /// <summary>
        /// Fires when the user selects a new video to process.
        /// </summary>
        public event EventHandler FileOpened;

        /// <summary>
        /// Fires when the user closes the video.
        /// </summary>
        public event EventHandler FileClosed;

        /// <summary>
        /// Fires when user changes start or end of section.
        /// </summary>
        public event EventHandler TrimModified;

        /// <summary>
        /// Fires when user rotates video.
        /// </summary>
        public event EventHandler RotateModified;

        /// <summary>
        /// Fires when full screen mode is changed.
        /// </summary>
        public event EventHandler FullScreenChanged;

        /// <summary>
        /// Raised from a mouse-down on playerHost, but only while a video is open.
        /// </summary>
        public event MouseEventHandler PlayerClicked;

        public event EventHandler OneClickFixChanged;

        public event EventHandler MaximizeCheckedChanged;

        public event EventHandler SaveSnapshotClicked;

        public event RecordingVideoEventHandler RecordingVideoStarted;

        public event RecordingVideoEventHandler RecordingVideoFinished;

        /// <summary>
        /// Raised by the VideoSourceType setter, and only when the value really changes.
        /// </summary>
        public event EventHandler VideoSourceTypeChanged;

        /// <summary>
        /// Raised after a reprocess error, carrying the original ReprocessErrorEventArgs.
        /// </summary>
        public event EventHandler ProcessingError;

        public event EventHandler SelectNextVideo;
        public event EventHandler SelectPrevVideo;

        /// <summary>
        /// Raised from player_EndOfStream when the repeat control is in the repeat-all state.
        /// </summary>
        public event EventHandler EndOfStreamAndRepeatAll;

        #endregion

        /// <summary>
        /// The setter refreshes the action states and raises VideoSourceTypeChanged only on a
        /// change. A device source disables the timeline actions through EnableActions.
        /// </summary>
        public SourceType VideoSourceType
        {
            get { return _videoSourceType; }
            set 
            {
                if (_videoSourceType != value)
                {
                    _videoSourceType = value;
                    EnableActions();
                    if (VideoSourceTypeChanged != null)
                        VideoSourceTypeChanged(this, null);
                }
            }
        }

        /// <summary>
        /// A SelectionEnd of 0 means "to the end", so a trim counts only when the end is non-zero
        /// and before the duration. Example: with duration 60, start 0 and end 45, the result is
        /// true even with no filters; with end 0 or 60, start 0 and no filters, it is false.
        /// </summary>
        public bool HasFilters
        {
            get
            {
                return player.Opened && 
                    _fixConfig != null && 
                    (_fixConfig.HasFilters || player.SelectionStart > 0 ||
                    (player.SelectionEnd != 0 && player.SelectionEnd < player.MediaInfo.Format.duration));
            }
        }

        /// <summary>
        /// The setter assigns only when the value differs, so an unchanged value never touches the
        /// button or its CheckedChanged path.
        /// </summary>
        public bool OneClickFixChecked
        {
            get { return playerControls.buttonOneClickFix.Checked; }
            set 
            {
                if (value != playerControls.buttonOneClickFix.Checked)
                    playerControls.buttonOneClickFix.Checked = value;
            }
        }

        /// <summary>
        /// Each ActionMap entry pairs a menu item with a control button under one name, and
        /// handlers attach to the entry, so both UI paths reach the same handler. The names here
        /// must match the lookups in EnableActions, EnableCompare and CompareMode.
        /// </summary>
        private void InitActions()
        {
            //setup actions
            actionMap.Add("FullScreen", this.fullScreenToolStripMenuItem, this.playerControls.buttonFullScreen);
            actionMap.Item("FullScreen").Click += new System.EventHandler(actionFullScreen_Click);

            actionMap.Add("Rotate", this.editRotateMenuItem, this.playerControls.buttonRotate);
            actionMap.Item("Rotate").Click += new System.EventHandler(actionRotate_Click);

            actionMap.Add("Play", this.moviePlayMenuItem, this.playerControls.buttonPlay);
            actionMap.Item("Play").Click += new System.EventHandler(actionPlay_Click);

            actionMap.Add("Compare", this.viewCompareMenuItem, this.playerControls.buttonCompare);
            actionMap.Item("Compare").CheckedChanged += new System.EventHandler(actionCompare_CheckedChanged);

            actionMap.Add("Loop", this.movieLoopPlaybackMenuItem, this.playerControls.checkBoxLoop);
            actionMap.Item("Loop").CheckedChanged += new System.EventHandler(actionLoop_CheckedChanged);
            // The one-click and maximize buttons bypass ActionMap and are wired directly; each is
            // re-raised as this form's own event.
            this.playerControls.buttonOneClickFix.CheckedChanged += new EventHandler(buttonOneClickFix_CheckedChanged);    
            this.playerControls.buttonMaximize.CheckedChanged += new EventHandler(buttonMaximize_CheckedChanged);    
        }

        private void buttonMaximize_CheckedChanged(object sender, EventArgs e)
        {
            if (this.MaximizeCheckedChanged != null)
                this.MaximizeCheckedChanged(this, null);
        }


        private void buttonOneClickFix_CheckedChanged(object sender, EventArgs e)
        {
            if (this.OneClickFixChanged != null)
                this.OneClickFixChanged(this, null);
        }

        /// <summary>
        /// Keeps the current Compare check only when comparing is allowed and clears it otherwise.
        /// CompareMode is then synced to the resulting check, so disabling also turns off the
        /// player's compare view.
        /// </summary>
        private void EnableCompare(bool enableCompare)
        {
            actionMap.Item("Compare").Checked = enableCompare ? actionMap.Item("Compare").Checked : false;
            CompareMode = actionMap.Item("Compare").Checked;
            actionMap.Item("Compare").Enabled = enableCompare;
        }

        /// <summary>
        /// Updates the state of the player controls for changes
        /// in the current state (player.Opened, VideoSourceType).
        /// </summary>
        public void EnableActions()
        {
            // LockFrame keeps the controls enabled even when no media is open.
            EnableActions(player.Opened || player.LockFrame);
        }

        private void EnableActions(bool enable)
        {
            // Timeline actions (trim, loop and the control strip's timeline) need both an open
            // source and a file source. A device source leaves play, rotate and full screen
            // enabled but disables these.
            bool enableTimeline = enable && VideoSourceType == SourceType.File;
            bool hasFilters = _fixConfig != null ? _fixConfig.HasFiltersExcludingRotate : false;

            playerControls.EnableActions(enableTimeline);

            actionMap.Item("FullScreen").Enabled = enable;
            actionMap.Item("Rotate").Enabled = enable;
            actionMap.Item("Loop").Enabled = enableTimeline;
            actionMap.Item("Play").Enabled = enable;
            actionMap.Item("Compare").Enabled = enable;
            // Every call unchecks Compare, whatever its previous state.
            actionMap.Item("Compare").Checked = false;
            playVolumeMenuItem.Enabled = enable;
            editStartSectionMenuItem.Enabled = enableTimeline;
            editEndSectionMenuItem.Enabled = enableTimeline;
            editResetSectionMenuItem.Enabled = enableTimeline;
        }

        /// <summary>
        /// The profile row is written before the player closes, while MediaInfo and the player
        /// stats still describe the video. FileClosed is raised last, after the controls are reset.
        /// </summary>
        public void Close()
        {
            if (_profiling)
                SaveProfile();
            player.Close(true);
            EnableActions(false);
            playerControls.ResetTimeline();
            playerControls.SkinPlayButton(false);

            if (FileClosed != null)
                FileClosed(this, null);
        }

        public MediaInfo MediaInfo
        {
            get { return player.MediaInfo; }
        }

        internal void Open(string fileName, string stripeImage)
        {
            try
            {
                // Any previous video is closed before the new one opens.
                if (player.Opened)
                    player.Close(true);

                string pchain_file = CustomConstants.LocalApplicationData + "\\pchain_p.ini";
 
                // Writes the processing chain file that player.Open reads; the file is rewritten
                // on every open.
                FixConfig.CreatePChain(pchain_file, false, false); // File Open

                QualitySettings settings = new QualitySettings();
                settings.mediaLooksPriority = desktopConfig.mediaLooksPriority;

                // The CUDA device and the quality priority come from desktopConfig, so
                // SetupDesktop must have run.
                player.CUDADeviceId = desktopConfig.CUDADeviceId;
                player.Open(fileName, pchain_file, settings, "", 0.0);

                if (fileName.StartsWith("dev://"))
                    VideoSourceType = SourceType.Device;
                else
                    VideoSourceType = SourceType.File;
                playerControls.Update(stripeImage);
                EnableActions();
                // Stored only after player.Open succeeded, so Reopen retries the last path that
                // worked.
                _fileName = fileName;
                
                if (FileOpened != null)
                    FileOpened(this, null);

            }
            catch (Exception )
            {
                // Any exception in the steps above ends here, including one from a missing
                // desktopConfig. It is not rethrown, FileOpened is not raised, and _fileName keeps
                // its old value.
                string message = Localization.useString("strLocNotValidVideoFile");
                ExceptionForm ef = new ExceptionForm()
                {
                    LinkText = Localization.useString("strLocLearn"),
                    Message = message
                };

                // Only an Abort result opens the support page in the browser; a failure while
                // opening it is swallowed.
                if (ef.ShowDialog() == DialogResult.Abort)
                {
                    try
                    {
                        DraneNia.Tools.HttpHelper.OpenInBrowser("http://redirect.example/app/v3/support-open-failed");
                    }
                    catch (Exception) { }
                }
            }
        }

        public void SetTimelineStrip(string stripeFileName)
        {
            playerControls.SetTimelineStrip(stripeFileName);
        }

        /// <summary>
        /// Finds BrowseWorkspace by name among the open forms and asks it to build the timeline
        /// strip. Nothing happens if that form is not open.
        /// </summary>
        private void playerControls_StripeImageRequred(object sender, EventArgs e)
        {
            BrowseWorkspace browser = System.Windows.Forms.Application.OpenForms["BrowseWorkspace"] as BrowseWorkspace;
            
            if (browser != null)
                 browser.CreateStripForPlayer();
        }

        /// <summary>
        /// The selection is made in the rotated view. Rotating it by 360 minus rotateAngle maps it
        /// back to source coordinates before it is stored as the crop. Example: a rotateAngle of 90
        /// rotates the selection by 270.
        /// </summary>
        private void selectTool_SelectionChanged(object sender, EventArgs e)
        {
            _fixConfig.cropRectangle = SelectTool.RotateRect(selectTool.Selection, player.VideoSize, 360 - _fixConfig.rotateAngle);
        }

        /// <summary>
        /// Applies the settings only when a video is open, keeping the current GPU and live-preview
        /// flags. It then updates whether Compare is available and sets the fade markers on the
        /// timeline. When nothing is open, the settings are not stored at all.
        /// </summary>
        internal void ApplyFilterConfig(FixConfig fixConfig)
        {
            if (player.Opened)
            {
                ApplyFilterConfig(fixConfig, _useGPU, _livePreview);

                bool hasFiltersExcludingRotate = fixConfig.HasFiltersExcludingRotate;

                EnableCompare(hasFiltersExcludingRotate);

                playerControls.TrackTimeline.HasFadeIn = fixConfig.slideBlendIn;
                playerControls.TrackTimeline.HasFadeOut = fixConfig.slideBlendOut;

                // Fade length in milliseconds is slide plus fade duration times 1000, truncated.
                // Example: a 1.5 slide and a 0.75 fade give 2250.
                playerControls.TrackTimeline.FadeInLength = (int)((fixConfig.slideBlendInConfig.SlideDuration + fixConfig.slideBlendInConfig.FadeDuration) * 1000.0);
                playerControls.TrackTimeline.FadeOutLength = (int)((fixConfig.slideBlendOutConfig.SlideDuration + fixConfig.slideBlendOutConfig.FadeDuration) * 1000.0);
            }
        }

        /// <summary>
        /// The setter goes through ApplyFilterConfig, which can force the stored flag to false, so
        /// reading it back may not return the value just set.
        /// </summary>
        internal bool UseGPU
        {
            get { return _useGPU; }
            set { ApplyFilterConfig(_fixConfig, value, _livePreview); }
        }

        internal bool LivePreview
        {
            get { return _livePreview; }
            set { ApplyFilterConfig(_fixConfig, _useGPU, value); }
        }

        /// <summary>
        /// Ratio of source height to preview height, using the same condition that turns on
        /// resize_input in ApplyFilterConfig. Example: a 1080-row video with a 360 target gives
        /// 3.0. Full screen, no target, or a video no taller than the target gives 1.0.
        /// </summary>
        public double DownscaleFactor
        {
            get
            {
                if (_downscaleResolution > 0 && MediaInfo.Video.Height > _downscaleResolution && !FullScreen)
                    return (double)MediaInfo.Video.Height / (double)_downscaleResolution;
                else
                    return 1.0;
            }
        }

        /// <summary>
        /// Scales the player's possibly downscaled video size back up by DownscaleFactor, rounding
        /// half up. Example: 640x360 with a factor of 3.0 gives 1920x1080.
        /// </summary>
        public Size VideoSizeBeforeDownscale
        {
            get
            {
                Size size = player.VideoSize;
                size.Width = (int)((double)size.Width * DownscaleFactor + 0.5);
                size.Height = (int)((double)size.Height * DownscaleFactor + 0.5);
                return size;
            }
        }

        /// <summary>
        /// Rebuilds the player's filter chain from the settings. GPU use may be overridden along
        /// the way, and the effective values are stored at the end even when no video is open.
        /// </summary>
        private void ApplyFilterConfig(FixConfig fixConfig, bool useGPU, bool livePreview)
        {
            if (this.desktopConfig != null)
            {
                // Default maps to 0 (no downscaling). The 240p and 360p settings map to their row
                // counts, and 480p maps to the value of GPU_MEMORY_512_MIN, which is 480.
                switch (this.desktopConfig.fastPreviewResolution)
                {
                    case FastPreviewResolution.Default:
                        this._downscaleResolution = 0;
                        break;
                    case FastPreviewResolution.Res240p:
                        this._downscaleResolution = 240;
                        break;
                    case FastPreviewResolution.Res360p:
                        this._downscaleResolution = 360;
                        break;
                    case FastPreviewResolution.Res480p:
                        this._downscaleResolution = FixPlayer.GPU_MEMORY_512_MIN;
                        break;
                }
            }

            if (player.Opened)
            {
                // Videos taller than 720 rows fall back to CPU when the device's total GPU memory
                // is below GPU_MEMORY_512_MIN.
                if(GPU.TotalGPUMemory(player.CUDADeviceId) < FixPlayer.GPU_MEMORY_512_MIN && player.MediaInfo.Video.Height > 720)
                    useGPU = false;

                // The preview also falls back to CPU while a processing batch is busy; the
                // batch-finished handler restores the desktop setting afterwards.
                if (useGPU && ProcessVideo.Instance != null && ProcessVideo.Instance.Busy() == true)
                    useGPU = false;

                if (player.Opened && fixConfig != null)
                {
                    // Works on the player's current filter config object and pushes it back at the
                    // end.
                    IFilterConfig filterConfig = player.GetFilterConfig();

                    //use live preview is true = preview video in player rendering
                    if (livePreview)
                    {
                        // With live preview on, filters are set up, then the input resize, then
                        // the blend effects and the pixel aspect, all on the same config object.
                        fixConfig.SetupFilters(filterConfig, useGPU);

                        //fast preview setup here
                        if (_downscaleResolution > 0 && MediaInfo.Video.Height > _downscaleResolution && !FullScreen)
                        {
                            // Resizes to _downscaleResolution rows. Otherwise a height of "0" is
                            // sent, which matches the 0-means-no-downscale convention of
                            // _downscaleResolution.
                            filterConfig.SetParam("resize_input", "resize_original", "true");
                            filterConfig.SetParam("resize_input", "height", this._downscaleResolution.ToString());
                        }
                        else
                            filterConfig.SetParam("resize_input", "height", "0");

                        // The blend effects span the current selection; a SelectionEnd of 0 is
                        // treated as the full duration.
                        fixConfig.SetupBlendEffects(filterConfig, player.SelectionStart,
                            (player.SelectionEnd == 0) ? MediaInfo.Format.duration : player.SelectionEnd,
                            SlideRenderer.SlideInLocation, SlideRenderer.SlideOutLocation);
                        SetupVideoAspect(filterConfig, fixConfig);
                    }
                    else
                    {
                        // With live preview off, the filters are detached, but the config is still
                        // pushed below together with the rotation.
                        fixConfig.DetachFilters(filterConfig);
                    }

                    // Rotation is passed separately from the filter chain, so it takes effect with
                    // live preview on or off.
                    player.SetFilterConfig(filterConfig, fixConfig.rotateAngle, Rectangle.Empty, StreamType.player);
                }
            }

            // Stored whether or not a video was open, so later calls and the UseGPU and
            // LivePreview getters see the effective values.
            _fixConfig = fixConfig;
            _useGPU = useGPU;
            _livePreview = livePreview;
        }

        /// <summary>
        /// Only the Width of the computed aspect is sent, as pixel_aspect, formatted in invariant
        /// culture so the decimal separator is always a point. Any aspect setting other than the
        /// three handled leaves the size empty and sends 0. A value different from the last one
        /// marks the player for a resize.
        /// </summary>
        private void SetupVideoAspect(IFilterConfig filterConfig, FixConfig fixConfig)
        {
            SizeF videoAspect = SizeF.Empty;
            AdjustVideoAspect(ref videoAspect, fixConfig.aspectRatioValue);

            filterConfig.SetParam("resize_input", "pixel_aspect", videoAspect.Width.ToString(CultureInfo.InvariantCulture));
            if (videoAspect != _videoAspect)
                player.ResizePending = true;
            _videoAspect = videoAspect;
        }

        /// <summary>
        /// Computes the horizontal pixel stretch that makes the stored frame display at the target
        /// ratio: the target ratio divided by the frame's width/height. Example: 720x480 (1.5) at
        /// 16:9 gives 1.7778/1.5 ≈ 1.185, and 1440x1080 at 4:3 gives 1.0. Any other value leaves
        /// videoAspect untouched.
        /// </summary>
        public void AdjustVideoAspect(ref SizeF videoAspect, FixConfig.AspectRatios aspectRatioValue)
        {
            switch (aspectRatioValue)
            {
                case FixConfig.AspectRatios.Aspect4to3:
                    videoAspect.Width = (4.0f / 3.0f) / ((float)(player.MediaInfo.Video.Width) / (float)player.MediaInfo.Video.Height);
                    videoAspect.Height = 1.0f;
                    break;
                case FixConfig.AspectRatios.Aspect3to2:
                    videoAspect.Width = 1.5f / ((float)(player.MediaInfo.Video.Width) / (float)player.MediaInfo.Video.Height);
                    videoAspect.Height = 1.0f;
                    break;
                case FixConfig.AspectRatios.Aspect16to9:
                    videoAspect.Width = (16.0f / 9.0f) / ((float)(player.MediaInfo.Video.Width) / (float)player.MediaInfo.Video.Height);
                    videoAspect.Height = 1.0f;
                    break;
            }
        }

#region Form side events

        /// <summary>
        /// The setter writes the player only on a change, but it always syncs the Compare action's
        /// check.
        /// </summary>
        public bool CompareMode
        {
            get 
            { 
                return player.CompareMode;
            }
            set 
            {
                if (player.CompareMode != value)
                    player.CompareMode = value;
                actionMap.Item("Compare").Checked = value;
            }
        }
        

        private void actionFullScreen_Click(object sender, EventArgs e)
        {
            FullScreen = !FullScreen;
        }

        private void actionRotate_Click(object sender, EventArgs e)
        {
            Rotate();
        }

        private void actionPlay_Click(object sender, EventArgs e)
        {
            playerControls.PlayToggle();
        }

        private void actionCompare_CheckedChanged(object sender, EventArgs e)
        {
            CompareMode = actionMap.Item("Compare").Checked;
        }

        private void actionLoop_CheckedChanged(object sender, EventArgs e)
        {
            player.Loop = actionMap.Item("Loop").Checked;
        }

        /// <summary>
        /// Each call adds 270 modulo 360, so the angle cycles 0, 270, 180, 90, 0. The crop is
        /// recomputed with the new angle before the settings are re-applied, and then
        /// RotateModified is raised. Does nothing when no video is open.
        /// </summary>
        internal void Rotate()
        {
            if (player.Opened)
            {
                _fixConfig.rotateAngle = (_fixConfig.rotateAngle + 270) % 360;
                _fixConfig.cropRectangle = SelectTool.RotateRect(selectTool.Selection, player.VideoSize, 360 - _fixConfig.rotateAngle);
                ApplyFilterConfig(_fixConfig, _useGPU, _livePreview);
                OnRotateModified();
            }
        }

        private void OnRotateModified()
        {
            if (RotateModified != null)
                RotateModified(this, new EventArgs());
        }

        private void OnTrimModified()
        {
            if (TrimModified != null)
                TrimModified(this, new EventArgs());
        }

#endregion

#region Crop

        public void Crop4x3(bool cropOn)
        {
        }

        private void Crop16x9(bool cropOn)
        {
        }

        /// <summary>
        /// Pushes the current cropMode into selectTool; None clears the selection to an empty
        /// rectangle.
        /// </summary>
        private void UpdateSelectionRect()
        {
            switch (cropMode)
            {
                case CropMode.None:
                    selectTool.Selection = new Rectangle();
                    break;
                case CropMode.Crop4x3:
                    UpdateSelectionRect(4, 3);
                    break;
                case CropMode.Crop16x9:
                    UpdateSelectionRect(16, 9);
                    break;
            }
        }

        /// <summary>
        /// Centres the largest selection with the given ratio that fits the frame. Example: a
        /// 1920x1080 frame at 4:3 is wider than 1.333, so the height of 1080 is kept, the width
        /// becomes 1080*4/3 = 1440, and the rectangle starts at x = 240, y = 0.
        /// </summary>
        private void UpdateSelectionRect(int xaspect, int yaspect)
        {
            Size size = player.VideoSize;
            double videoAspect = (double)size.Width / (double)size.Height;
            Size _selectionSize;

            selectTool.Aspect = (double)xaspect / (double)yaspect;

            _selectionSize = new Size();
            // A frame no wider than the target keeps its full width and gets a cut height;
            // otherwise it keeps its full height and gets a cut width. Integer division truncates
            // both.
            if (videoAspect <= selectTool.Aspect)
            {
                _selectionSize = new Size(size.Width, size.Width * yaspect / xaspect);
            }
            else
            {
                _selectionSize = new Size(size.Height * xaspect / yaspect, size.Height);
            }

            selectTool.Selection = new Rectangle((size.Width - _selectionSize.Width) / 2,
                (size.Height - _selectionSize.Height) / 2, _selectionSize.Width, _selectionSize.Height);
        }

#endregion

        /// <summary>
        /// The setter shows or hides the decorator's premium prompt and raises FullScreenChanged
        /// only on a change; no layout change is made here.
        /// </summary>
        public bool FullScreen
        {
            get
            {
                return _fullScreen;
            }
            set
            {
                if (_fullScreen != value)
                {
                    _fullScreen = value;
                    playerDecorator.SetUpgradePremiumVisible(!_fullScreen);
                    if (FullScreenChanged != null)
                        FullScreenChanged(this, null);
                }
            }
        }

        /// <summary>
        /// Every end of stream resets the play button to its stopped look. In the repeat-all state,
        /// EndOfStreamAndRepeatAll is raised first with the player's sender and args.
        /// </summary>
        private void player_EndOfStream(object sender, EventArgs e)
        {
            if (playerControls.RepeatState == REPEAT_ALL)
            {
                if (EndOfStreamAndRepeatAll != null)
                    EndOfStreamAndRepeatAll(sender, e);
            }
            playerControls.SkinPlayButton(false);
        }

        private void checkBoxRatio_4x3_Click(object sender, EventArgs e)
        {
        }

        private void checkBoxRatio_16x9_Click(object sender, EventArgs e)
        {
        }

        private void player_ZoomChanged(object sender, EventArgs e)
        {
            // Invalidates the host and its child controls so the new zoom is redrawn.
            player.HostControl.Invalidate(true);
        }

        private void editStartSectionMenuItem_Click(object sender, EventArgs e)
        {
            playerControls.StartSection();
        }

        private void editEndSectionMenuItem_Click(object sender, EventArgs e)
        {
            playerControls.EndSection();
        }

        private void editResetSectionMenuItem_Click(object sender, EventArgs e)
        {
            playerControls.ResetSection();
        }

        /// <summary>
        /// Subscribes to the shared ProcessVideo instance when the form is shown, and skips this in
        /// design mode.
        /// </summary>
        private void FixPlayer_Shown(object sender, EventArgs e)
        {
            if(this.DesignMode)
                return;

            ProcessVideo.Instance.ProcessingBatchStarted += new EventHandler(processVideo_ProcessingBatchStarted);
            ProcessVideo.Instance.ProcessingBatchFinished += new EventHandler(processVideo_ProcessingBatchFinished);
        }

        private void processVideo_ProcessingBatchStarted(object sender, EventArgs e)
        {
            timeBatchStart = DateTime.Now;
        }

        /// <summary>
        /// When a batch finishes, the GPU flag is set back to the desktop setting, because
        /// ApplyFilterConfig forces CPU while a batch is busy; the write happens only if the flags
        /// differ.
        /// </summary>
        private void processVideo_ProcessingBatchFinished(object sender, EventArgs e)
        {
            if (UseGPU != desktopConfig.useGPU)
                UseGPU = desktopConfig.useGPU;
        }

        private void player_DoubleClick(object sender, EventArgs e)
        {
            FullScreen = !FullScreen;
        }

        private void playVolumeUpMenuItem_Click(object sender, EventArgs e)
        {
            playerControls.AudioVolumeUp();
        }

        private void playVolumeDownMenuItem_Click(object sender, EventArgs e)
        {
            playerControls.AudioVolumeDown();
        }

        private void playVolumeMuteMenuItem_Click(object sender, EventArgs e)
        {
            playerControls.AudioMuteToggle();
        }

        /// <summary>
        /// Stores the desktop settings and builds the player's hand cursors from embedded resource
        /// bytes, closing each stream after its Cursor is created.
        /// </summary>
        internal void SetupDesktop(DesktopConfig desktopConfig, FixWorkspace fixWorkspace)
        {
            this.desktopConfig = desktopConfig;
            this.fixWorkspace = fixWorkspace;
            this.playerControls.SetupDesktop(desktopConfig);
            MemoryStream s = new MemoryStream(VReveal.Properties.Resources.openhand);
            this.player.CursorOpenHand = new Cursor(s);
            s.Close();
            s = new MemoryStream(VReveal.Properties.Resources.closedhand);
            this.player.CursorClosedHand = new Cursor(s);
            s.Close();
        }

        /// <summary>
        /// Resolves the user's video folder through the shell and creates the recordings subfolder
        /// if it is missing, so every read may touch the disk.
        /// </summary>
        public static string RecordingFolder
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                API.SHGetSpecialFolderPath((IntPtr)0, sb, CSIDL.MYVIDEO, true);
                string result = sb.ToString() + @"\vReveal\Recorded Videos";
                if (!System.IO.Directory.Exists(result))
                    System.IO.Directory.CreateDirectory(result);
                return result;
            }
        }

        /// <summary>
        /// Returns true when the available free space is under 1024*1024 bytes (1 MiB); DriveInfo
        /// throws if driveLetter is not a valid drive name.
        /// </summary>
        private bool LowFreeSpace(string driveLetter)
        {
            long freeSpaceLimit = 1024L * 1024L;
            DriveInfo drive = new DriveInfo(driveLetter);
            long freeSpace = drive.AvailableFreeSpace;
            return freeSpace < freeSpaceLimit;
        }

        /// <summary>
        /// Appends one tab-separated row per closed video, writing the header only if the file did
        /// not exist beforehand. The date and time share the first column. Nothing is written when
        /// no settings were applied.
        /// </summary>
        private void SaveProfile()
        {
            if (_fixConfig == null)
                return;
            string path = CustomConstants.LocalApplicationData + @"\profile_preview.csv";
            bool fileExists = File.Exists(path);
            StreamWriter profiler = new StreamWriter(path, true);
            if (!fileExists)
            {
                profiler.WriteLine("Date/Time\tFile\tCPU/GPU\tClean\tStabilization\tContrast\tFramerate\tPercent RT");
            }
            profiler.WriteLine("{0} {1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7:0.00}\t{8:0.0}%",
                                DateTime.Now.ToShortDateString(),
                                DateTime.Now.ToShortTimeString(),
                                Path.GetFileName(this.MediaInfo.Format.name),
                                desktopConfig.useGPU ? "GPU" : "CPU",
                                _fixConfig.clean ? "Y" : "N",
                                _fixConfig.stabilization ? "Y" : "N",
                                _fixConfig.contrast ? "Y" : "N",
                                player.Stats.RealFramerate,
                                player.Stats.FrameratePercent);
            profiler.Close();
        }



        /// <summary>
        /// Reopens the file on CPU first and then shows a message. CUDA and out-of-GPU-memory
        /// statuses get the GPU-specific text, and every other status gets the generic one.
        /// </summary>
        private void player_ReprocessError(object sender, ReprocessErrorEventArgs e)
        {
            Reopen(false);
            if (e.status == ProcessingStatus.CUDAERROR || e.status == ProcessingStatus.GPUOUTOFMEM)
            {
                string message = Localization.useString("strLocGpuErrCpu");
                MessageBox.Show(message,
                    System.Windows.Forms.Application.ProductName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
            }
            else
            {
                string message = Localization.useString("strLocInternalErrorReopen");
                MessageBox.Show(message,
                    System.Windows.Forms.Application.ProductName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
            }
            if (ProcessingError != null)
                ProcessingError(this, e);
        }

        /// <summary>
        /// Closes and reopens the last file without a stripe image. _useGPU is set first so the
        /// re-applied settings use it, though ApplyFilterConfig may still force it off. Then the
        /// player is shown and fitted.
        /// </summary>
        public void Reopen(bool useGPU)
        {
            if (_fileName != "")
            {
                player.Close(true);
                _useGPU = useGPU;
                Open(_fileName, null);
                player.ShowPlayer();
                ApplyFilterConfig(_fixConfig);
                player.FitWindow();
            }
        }

        /// <summary>
        /// Loads the settings saved for this path, or starts new ones whose rotation comes from the
        /// file's metadata. The default title lines are filled in before the settings are applied.
        /// </summary>
        public void LoadPlayerVideoSettings()
        {
            VideoSettings videoSettings;
            
            videoSettings = VideoSettingsManager.LoadIfExists(MediaInfo.Format.name);
            if (videoSettings == null)
            {
                videoSettings = new VideoSettings(MediaInfo.Format.name);
                int rotation = MediaInfoTools.GetMediaInfoRotationParameter(MediaInfo.Format.name);
                videoSettings.fixConfig.rotateAngle = rotation;
            }

            playerControls.LoadVideoSettings(videoSettings);

            SetDefaultTitleText(MediaInfo.Format.name, videoSettings.fixConfig.slideBlendInConfig);
            ApplyFilterConfig(videoSettings.fixConfig);
        }

        /// <summary>
        /// Fills only an empty title. The first line is the name of the folder that holds the file,
        /// and the second is its last-write date in the current culture's long date format. An
        /// exception ends it silently, possibly after the first line was added.
        /// </summary>
        private void SetDefaultTitleText(string fileName, SlideConfig slideConfig)
        {
            try
            {
                if (slideConfig.TextLines.Count == 0)
                {
                    DateTime lastWriteTime = File.GetLastWriteTime(fileName);
                    string folderName = Path.GetFileName(Path.GetDirectoryName(fileName));
                    slideConfig.TextLines.Add(folderName);
                    slideConfig.TextLines.Add(lastWriteTime.ToString("D"));
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Stores the result of Copy rather than the live _fixConfig reference, together with the
        /// trim points from the controls and the source's aspect width and height.
        /// </summary>
        public void SavePlayerVideoSettings()
        {
            VideoSettings videoSettings = new VideoSettings(MediaInfo.Format.name);
            videoSettings.fixConfig = (FixConfig)_fixConfig.Copy();
            videoSettings.selectionEnd = playerControls.SelectionEnd;
            videoSettings.selectionStart = playerControls.SelectionStart;
            videoSettings.videoAspect = new SizeF(
                player.MediaInfo.Video.aspectWidth,
                player.MediaInfo.Video.aspectHeight);
            VideoSettingsManager.Save(videoSettings);
        }

        private void player_MouseDown(object sender, MouseEventArgs e)
        {
            if (!player.Opened)
                return;

            if (PlayerClicked != null)
                PlayerClicked(this, e);
        }

        /// <summary>
        /// A trim change moves the blend effects, so the chain is rebuilt only when slide-in or
        /// slide-out is on. TrimModified is raised either way.
        /// </summary>
        private void playerControls_SelectionStartChanged(object sender, EventArgs e)
        {
            if (_fixConfig.slideBlendIn || _fixConfig.slideBlendOut)
                ApplyFilterConfig(_fixConfig, _useGPU, _livePreview);

            OnTrimModified();
        }

        private void playerControls_SelectionEndChanged(object sender, EventArgs e)
        {
            if (_fixConfig.slideBlendIn || _fixConfig.slideBlendOut)
                ApplyFilterConfig(_fixConfig, _useGPU, _livePreview);
            OnTrimModified();
        }

        /// <summary>
        /// The height is fixed at 1024 and the width follows the aspect, rounded up to a multiple
        /// of 4. Example: a 4:3 frame gives 1365.33, truncated to 1365, and (1365+3)&amp;~3 = 1368.
        /// Returns false with an empty name when no video is open or the snapshot throws.
        /// </summary>
        internal bool SaveSnapshot(out string savedFileName)
        {
            savedFileName = "";

            if (!player.Opened)
                return false;

            string fileName = ProcessVideo.GetSnapshotFileName(this.MediaInfo.Format.name, "jpg");
            try
            {
                Size sizeVideo = player.VideoSize;
                double aspect = (double)sizeVideo.Width / (double)player.VideoSize.Height;

                const int height = 1024;
                int width = (int)(height * aspect);
                width = (width + 3) & ~3;

                player.Snapshot(fileName, width, height, true);
                savedFileName = fileName;
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }

        private void movieCaptureSnapshotMenuItem_Click(object sender, EventArgs e)
        {
            if (SaveSnapshotClicked != null)
                SaveSnapshotClicked(sender, e);
        }

        /// <summary>
        /// Flips the maximize button, then raises MaximizeCheckedChanged explicitly through its
        /// handler.
        /// </summary>
        internal void ToggleEditButton()
        {
            playerControls.buttonMaximize.Checked = !playerControls.buttonMaximize.Checked;
            buttonMaximize_CheckedChanged(this, null);
        }

        /// <summary>
        /// Suspending only sets the flag that ShowPlayer checks. Resuming shows and fits the player
        /// again when a video is open.
        /// </summary>
        public void SuspendRendering(bool suspend)
        {
            _suspendRendering = suspend;
            if (!_suspendRendering && player.Opened)
                ShowPlayer();
        }

        /// <summary>
        /// Does nothing while rendering is suspended; otherwise it shows the player, fits it to the
        /// window and focuses this form.
        /// </summary>
        internal void ShowPlayer()
        {
            if (!_suspendRendering)
            {
                player.ShowPlayer();
                player.FitWindow();
                this.Focus();
            }
        }

    }

}
