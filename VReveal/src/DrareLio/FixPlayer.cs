/*
 * Hosts a video player inside a borderless child form and wires its timeline, playback buttons,
 * menus and volume bar to a DraneNia.Player.Player bound to playerHost. Opening a source does
 * several things in order: it writes a preview processing-chain ini, opens the player, sizes the
 * timeline in milliseconds and raises FileOpened. Every filter edit goes through
 * ApplyFilterConfig, which turns the shared _fixConfig into the player's live filter config and
 * falls back to CPU when GPU memory is small or a batch export is busy. The trim section lives in
 * the timeline control in milliseconds and is mirrored into the player in seconds, where a
 * timeline end equal to Maximum maps to 0, meaning no end trim. Per-video trim and filter settings
 * are saved and restored through VideoSettingsManager, and a reprocess error reopens the same
 * source on CPU.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IniFiles;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using TalvaTia;
using DrareLio.Controls;
using DrareLio.Properties;
using DrareLio.Share;
using DrareLio.Shell;
using DrareLio.Shell.Types;
using DraneNia.Core;
using DraneNia.Core.Common;
using DraneNia.Player;
using DraneNia.Tools;

namespace DrareLio
{
    /// <summary>
    /// One instance of this class is instantiated in the main window in Player panel.
    /// It is responsible for all the logic necessary to preview and apply all the filter settings.
    /// </summary>
    public class FixPlayer : Form
    {
        #region inner types

        /// <summary>
        /// Chooses the fixed aspect that UpdateSelectionRect fits the crop selection to; None
        /// clears the selection to an empty rectangle.
        /// </summary>
        enum CropMode
        {
            None,
            Crop16x9,
            Crop4x3
        }

        #endregion


        #region constants

        /// <summary>
        /// Threshold checked against GPU.TotalGPUMemory for the player's CUDA device. Below it,
        /// ApplyFilterConfig turns GPU off for videos taller than 720 lines.
        /// </summary>
        public const int GPU_MEMORY_512_MIN = 480;
        public const int GPU_MEMORY_512_MAX = 560;

        #endregion
    
        #region public fields

        /// <summary>
        /// This variable describes current filters: cleaning, stabilization etc.
        /// Since we need to apply filter settings instantly - in preview modes -
        /// we connect this variable to player and enable/disable the corresponding
        /// filters of proc chain on the fly without stopping the player. That is,
        /// when we apply a setting - like turn on cleaning - we call player.SetFilterConfig
        /// right away.
        /// </summary>
        public FixConfig _fixConfig;

        /// <summary>
        /// Video associated with this player has this attribute True if they differ from ones
        /// in the player, False otherwise
        /// </summary>
        public bool SettingsModified;

#endregion

        #region private fields

        /// <summary>
        /// This variable is synchronized with corresponding property of player.
        /// </summary>
        private bool _useGPU;

        /// <summary>
        /// This live preview is synchronized with corresponding property of player.
        /// </summary>
        private bool _livePreview;

        #endregion

        #region external fields

        /// <summary>
        /// This event is fired when a video file or a capture device has been opened.
        /// </summary>
        public event EventHandler FileOpened;

        /// <summary>
        /// This event is fired when a video file or a capture device has been closed.
        /// </summary>
        public event EventHandler FileClosed;

        /// <summary>
        /// This event is fired when either the rotate angle or the trimmed section has changed.
        /// The rotate angle is changed by clicking ButtonRotate in the player panel,
        /// the section is changed as user adjusts the selection in the timeline.
        /// </summary>
        [DefaultValue("")]
        public event EventHandler TrimRotateModified;

        /// <summary>
        /// This event is fired when recording into an AVI file is started.
        /// </summary>
        [DefaultValue("")]
        public event RecordingVideoEventHandler RecordingVideoStarted;

        /// <summary>
        /// This event is fired when recording into an AVI file finished,
        /// either in completion or cancellation.
        /// </summary>
        [DefaultValue("")]
        public event RecordingVideoEventHandler RecordingVideoFinished;

        /// <summary>
        /// Assigned only by SetupDesktop. Open, the volume handlers, SaveProfile and the
        /// batch-finished handler all read it, so SetupDesktop must run before any of them.
        /// </summary>
        private DesktopConfig desktopConfig;
        /// <summary>
        /// Backing field for VideoSourceType. EnableActions reads it to decide which controls a
        /// file, a device or a panorama source allows.
        /// </summary>
        private SourceType sourceType;
        /// <summary>
        /// Last pixel aspect sent to the resize_output filter. ApplyFilterConfig compares each new
        /// value against it to decide whether to flag a pending resize on the player.
        /// </summary>
        private SizeF _videoAspect = SizeF.Empty;

        /// <summary>
        /// This event is fired when video source type changes.
        /// </summary>
        public event EventHandler VideoSourceTypeChanged;

        /// <summary>
        /// This event cought processing error
        /// </summary>
        public event EventHandler ProcessingError;

        #endregion

        #region public methods and properties

        /// <summary>
        /// Order matters here. InitializeComponent must create playerHost before InitPlayer binds
        /// the player to it, and the ActionItems must exist before EnableActions sets their Enabled
        /// flags.
        /// </summary>
        public FixPlayer()
        {
            InitializeComponent();
            InitPlayer();

            // With TopLevel off, the form can be added as a child control and fill its parent
            // panel.
            TopLevel = false;
            Dock = DockStyle.Fill;

            actionRotate = new ActionItem(editRotateMenuItem, buttonRotate);
            actionSnapshot = new ActionItem(movieCaptureSnapshotMenuItem, buttonSnapshot);
            actionCompare = new ActionItem(viewCompareMenuItem, buttonCompare);
            actionLoop = new ActionItem(movieLoopPlaybackMenuItem, checkBoxLoop);
            actionPlay = new ActionItem(moviePlayMenuItem, buttonPlay);

            // This runs before playerDecorator is created, which is why EnableActions null-checks
            // the decorator.
            EnableActions();
            labelPosition.Text = "";

            playerDecorator = new CarmelPlayerDecorator(this, this);
            playerDecorator.ButtonFullScreenClick += new EventHandler(playerDecorator_ButtonFullScreenClick);
            playerDecorator.ButtonPanoramaSaveClick += new EventHandler(playerDecorator_ButtonPanoramaSaveClick);
            playerDecorator.ButtonPanoramaExitClick += new EventHandler(playerDecorator_ButtonPanoramaExitClick);

            IniFile ini = new IniFile(CustomConstants.LocalApplicationData + "\\vReveal.ini");
            // Profiling is on only when the ini value is exactly the lowercase string true. When
            // it is on, Close appends a timing row to the profile CSV.
            _profiling = ini.GetString("General", "profiling", "false") == "true";

            // SelectTool draws the crop selection over the player. Each change to the selection is
            // converted into _fixConfig.cropRectangle.
            selectTool = new SelectTool(player);
            selectTool.SelectionChanged += new EventHandler(selectTool_SelectionChanged);

            trackTimeline.MarkersVisible = true;
            trackTimeline.SelectionStart = 0;
            // A selection end equal to Maximum is the timeline's way of saying the end is not
            // trimmed.
            trackTimeline.SelectionEnd = trackTimeline.Maximum;
        }

        private void InitPlayer()
        {
            // The player renders into playerHost. Its events drive the position label, the
            // preloader animation, error recovery, repaint on zoom and the play icon at end of
            // stream.
            player = new DraneNia.Player.Player(playerHost);
            player.LimitZoomToWindow = true;
            player.ReprocessStarted += new EventHandler(player_ReprocessStarted);
            player.PositionChanged += new EventHandler(player_PositionChanged);
            player.ReprocessError += new ReprocessErrorEventHandler(player_ReprocessError);
            player.ReprocessStopped += new EventHandler(player_ReprocessStopped);
            player.ZoomChanged += new EventHandler(player_ZoomChanged);
            player.EndOfStream += new EventHandler(player_EndOfStream);
        }

        public SourceType VideoSourceType
        {
            get { return sourceType; }
            // Acts only on an actual change. It then recomputes control enablement and raises
            // VideoSourceTypeChanged with null event args.
            set
            {
                if (sourceType != value)
                {
                    sourceType = value;
                    EnableActions();

                    if (VideoSourceTypeChanged != null)
                        VideoSourceTypeChanged(this, null);
                }
            }
        }

        public bool HasFilters
        {
            get
            {
                // True only when a source is open, a config exists, and either filters are set or
                // the clip is trimmed. Because && binds tighter than ||, the end counts as trimmed
                // only when it is non-zero and below the duration. For a 60 s clip, SelectionEnd
                // 45 counts as a filter, while SelectionEnd 0 (untrimmed) does not.
                return player.Opened && _fixConfig != null &&
                       (_fixConfig.HasFilters ||
                        player.SelectionStart > 0 ||
                        player.SelectionEnd != 0 && player.SelectionEnd < player.MediaInfo.Format.duration);
            }
        }

        /// <summary>
        /// When compare is being disabled, its checked state is cleared first and pushed to the
        /// player through CompareMode. That way the player never stays in compare mode once its
        /// control is greyed out.
        /// </summary>
        private void EnableCompare(bool enableCompare)
        {
            actionCompare.Checked = enableCompare ? actionCompare.Checked : false;
            CompareMode = actionCompare.Checked;
            actionCompare.Enabled = enableCompare;
        }

        public void EnableActions()
        {
            // Controls count as usable while a source is open or while the player holds a locked
            // frame.
            EnableActions(player.Opened || player.LockFrame);
        }

        private void EnableActions(bool enable)
        {
            // File-only actions (jump to beginning, loop) need a file source. Most other actions
            // only need the source not to be a panorama.
            bool enableFile = enable && (VideoSourceType == SourceType.File);
            bool enablePano = enable && (VideoSourceType != SourceType.Panorama);
            // Compare is offered only when there are filters besides rotation, and only for
            // non-panorama sources.
            bool hasFilter = _fixConfig != null && _fixConfig.HasFiltersExcludingRotate;
            hasFilter = enablePano && hasFilter;

            buttonBeginning.Enabled = enableFile;

            trackTimeline.Enabled = enablePano;

            // actionFullScreen is a public field set from outside. Until it is set, the menu item
            // and the decorator's full-screen button are enabled directly.
            if (actionFullScreen != null)
                actionFullScreen.Enabled = enable;
            else
            {
                fullScreenToolStripMenuItem.Enabled = enable;
                if (playerDecorator != null && playerDecorator.buttonFullScreen != null)
                    playerDecorator.buttonFullScreen.Enabled = enable;
            }
            actionRotate.Enabled = enablePano;
            actionSnapshot.Enabled = enablePano;
            EnableCompare(hasFilter);
            actionLoop.Enabled = enableFile;
            actionPlay.Enabled = enablePano;

            playVolumeMenuItem.Enabled = enablePano;

            editStartSectionMenuItem.Enabled = enablePano;
            editEndSectionMenuItem.Enabled = enablePano;
            editResetSectionMenuItem.Enabled = enablePano;
            viewZoomInMenuItem.Enabled = enable;
            viewZoomOutMenuItem.Enabled = enable;
            viewFitToWindowMenuItem.Enabled = enable;
            PanoramaRenderer.CheckEnabled();
        }

        /// <summary>
        /// Close the video file or a capture device currently opened.
        /// </summary>
        public void Close()
        {
            // The profile row is written before the player closes, because SaveProfile reads
            // MediaInfo and player.Stats from the open stream.
            if (_profiling) SaveProfile();

            player.Close(true);
            EnableActions(false);
            // Puts the timeline back to its 0..1000 default range with the full range selected and
            // a zero position label.
            ResetTimeline();

            // Force 'play' icon to be displayed even if video hasn't reached EOS;
            SkinPlayButton(false);

            if (FileClosed != null)
                FileClosed(this,null);
        }

        private void ResetTimeline()
        {
            trackTimeline.Value = 0;
            trackTimeline.Maximum = 1000;
            trackTimeline.SelectionStart = 0;
            trackTimeline.SelectionEnd = trackTimeline.Maximum;
            labelPosition.Text = TimestampToString(0, false) + " / " + TimestampToString(0, false);
        }

        public MediaInfo MediaInfo
        {
            get
            {
                return player.MediaInfo;
            }
        }

        // fileName: path to file, or device URL prepended with "dev://". Example for WebCam: "dev://vfw".
        /// <summary>
        /// Open a video file for playback or open a capture device.
        /// </summary>
        /// <param name="fileName"></param>
        internal void Open(string fileName)
        {
            // Any exception while opening is caught here and never rethrown. The user sees an
            // ExceptionForm, and an Abort result (the link) opens a support page in the browser,
            // ignoring any failure to do so.
            try
            {
                // A previous source is closed before the new one is opened, so only one source is
                // open at a time.
                if (player.Opened)
                    player.Close(true);

            // ini that prescribes the proc chain config for processing in preview/live preview...
                string iniPreview = CustomConstants.LocalApplicationData + "\\pchain_p.ini";
                // The preview chain ini is regenerated in local application data on every open and
                // is then passed to player.Open.
                FixConfig.CreatePChain(iniPreview, false, false);

                QualitySettings quality = new QualitySettings();
                // desktopConfig is dereferenced here, so SetupDesktop must have been called first.
                quality.mediaLooksPriority = desktopConfig.mediaLooksPriority;

                player.CUDADeviceId = desktopConfig.CUDADeviceId;

                player.Open(fileName, iniPreview, quality, "");

                // player.Open() recognizes a device if its URL is prepended with "dev://", and creates a
                // Source instead of Decoder.
                if (fileName.StartsWith("dev://"))
                    VideoSourceType = SourceType.Device;
                else
                    VideoSourceType = SourceType.File;

                // A muted volume bar opens the source at volume 0 without changing the bar's
                // stored level.
                if (volumeBar.Mute == false)
                    player.Volume = volumeBar.Value;
                else
                    player.Volume = 0;

                // The timeline counts in milliseconds, with fractions truncated. A 12.5 s duration
                // gives Maximum 12500.
                trackTimeline.Maximum = (int) (player.MediaInfo.Format.duration * 1000);
                labelPosition.Text = TimestampToString(0, false) + " / " +
                                     TimestampToString(player.MediaInfo.Format.duration, false);

                EnableActions();
                // A freshly opened source starts with no unsaved settings. FileOpened fires only
                // after the timeline and controls are ready.
                SettingsModified = false;
                if (FileOpened != null)
                    FileOpened(this, null);
            }
            catch (Exception)
            {
                string message = Localization.useString("strLocNotValidVideoFile");
                ExceptionForm errorForm = new ExceptionForm()
                                                 {
                                                     LinkText = Localization.useString("strLocLearn"),
                                                     Message = message
                                                 };
                DialogResult result = errorForm.ShowDialog();

                if (result == DialogResult.Abort)
                {
                    try
                    {
                        HttpHelper.OpenInBrowser("http://www.video-help.example/support");
                    }
                    catch (Exception) { }
                }
            }
        }

        /// <summary>
        /// Splits whole seconds into h:mm:ss. The optional fraction is in hundredths, even though
        /// it is named msec. Example: 3725.5 gives hour 1, min 62 % 60 = 2, sec 5 and fraction
        /// 372550 % 100 = 50, so the result is "1:02:05.50", or "1:02:05" without the fraction.
        /// </summary>
        private string TimestampToString(double timestamp, bool showMsec)
        {
            int hour = ((int) timestamp) / 3600;
            int min = ((int) timestamp) / 60 % 60;
            int sec = ((int) timestamp) % 60;
            int msec = ((int) (timestamp * 100) % 100);

            if (showMsec)
                return string.Format(@"{0:0}:{1:00}:{2:00}.{3:00}", hour, min, sec, msec);
            else
                return string.Format(@"{0:0}:{1:00}:{2:00}", hour, min, sec);
        }

        private void player_PositionChanged(object sender, EventArgs e)
        {
            {
                // Converts the player position in seconds into timeline milliseconds. 3.2 s
                // becomes Value 3200.
                trackTimeline.Value = (int) (player.Position*1000);
                labelPosition.Text = TimestampToString(player.Position, false) + " / " +
                                     TimestampToString(player.MediaInfo.Format.duration, false);
            }
        }

        private void selectTool_SelectionChanged(object sender, EventArgs e)
        {
            // Stores the crop by rotating the on-screen selection through 360 minus the current
            // rotation angle. With rotateAngle 90, the angle passed is 270.
            _fixConfig.cropRectangle = SelectTool.RotateRect(selectTool.Selection, player.VideoSize,
                                                             360 - _fixConfig.rotateAngle);
        }

        /// <summary>
        /// Does nothing while no source is open, so _fixConfig is not replaced in that case. It
        /// keeps the current GPU and live-preview flags and refreshes compare availability from the
        /// new config.
        /// </summary>
        internal void ApplyFilterConfig(FixConfig fixConfig)
        {
            {
                if (player.Opened)
                {
                    ApplyFilterConfig(fixConfig, _useGPU, _livePreview);

                    bool hasFilter = fixConfig.HasFiltersExcludingRotate;
                    EnableCompare(hasFilter);
                }
            }
        }

        /// <summary>
        /// The setter does not store the value directly. It goes through ApplyFilterConfig, which
        /// may force it to false, so reading it back gives the effective setting.
        /// </summary>
        internal bool UseGPU
        {
            get { return _useGPU; }
            set
            {
                ApplyFilterConfig(_fixConfig, value, _livePreview);
            }
        }

        /// <summary>
        /// Like UseGPU, the value takes effect by rebuilding the player's filter config with the
        /// new live-preview flag.
        /// </summary>
        internal bool LivePreview
        {
            get { return _livePreview; }
            set { ApplyFilterConfig(_fixConfig, _useGPU, value); }
        }

        /// <summary>
        /// The sole purpose of this function is to create a 'IFilterConfig' config out of fixConfig,
        /// and to apply it to the player in live modes.
        /// </summary>
        /// <param name="fixConfig"></param>
        /// <param name="useGPU"></param>
        /// <param name="livePreview"></param>
        private void ApplyFilterConfig(FixConfig fixConfig, bool useGPU, bool livePreview)
        {
            // The GPU clamps and filter changes apply only while open. When closed, the arguments
            // are stored exactly as passed.
            if (player.Opened)
            {
                // 512MB limitations
                if (GPU.TotalGPUMemory(player.CUDADeviceId) < GPU_MEMORY_512_MIN)
                {
                    if (player.MediaInfo.Video.Height>720) useGPU = false;
                }

                // We should not use GPU when processing exports, else collision is inevitable
                if (useGPU && (ProcessVideo.Instance != null) && ProcessVideo.Instance.Busy())
                    useGPU = false;

                if (player.Opened && fixConfig != null)
                {
                    // The player's current filter config is fetched, changed in place by
                    // FixConfig, and then handed back through SetFilterConfig.
                    IFilterConfig filterConfig = player.GetFilterConfig();

                    if (livePreview)
                    {
                        // With live preview on, the FixConfig filters are set up on the chain and
                        // the output pixel aspect is recomputed. With it off, the filters are
                        // detached and no aspect is recomputed.
                        fixConfig.SetupFilters(filterConfig, useGPU);
                        SizeF videoAspect = SetupVideoAspect(filterConfig, fixConfig);
                        if (videoAspect != _videoAspect)
                        {
                            // A pending resize is flagged only when the pixel aspect differs from
                            // the last one applied.
                            player.ResizePending = true;
                        }

                        _videoAspect = videoAspect;
                    }
                    else
                    {
                        fixConfig.DetachFilters(filterConfig);
                    }
                    // Rotation is passed separately from the chain. The crop rectangle passed for
                    // preview is always empty.
                    player.SetFilterConfig(filterConfig, fixConfig.rotateAngle, Rectangle.Empty, StreamType.Preview);
                }
            }

            // These three fields are updated even when no source is open, so the next open and
            // apply uses them.
            _fixConfig = fixConfig;
            _useGPU = useGPU;
            _livePreview = livePreview;
        }

        private SizeF SetupVideoAspect(IFilterConfig filterConfig, FixConfig fixConfig)
        {
            // Starts from SizeF.Empty. Aspect values that AdjustVideoAspect does not handle leave
            // Width at 0, so the string "0" is sent.
            SizeF videoAspect = SizeF.Empty;
            AdjustVideoAspect(ref videoAspect, fixConfig.aspectRatioValue);

            // Invariant culture keeps '.' as the decimal separator whatever the user's locale, so
            // the filter parameter parses the same everywhere.
            var videoAspectStr = videoAspect.Width.ToString(CultureInfo.InvariantCulture);
            filterConfig.SetParam("resize_output", "pixel_aspect", videoAspectStr);

            return videoAspect;
        }

        /// <summary>
        /// Computes the pixel aspect as the target display aspect divided by the frame's
        /// width/height, with Height fixed at 1. Example: a 720x480 frame (1.5) gives about 1.185
        /// for 16:9 and about 0.889 for 4:3. Values not listed leave videoAspect unchanged.
        /// </summary>
        public void AdjustVideoAspect(ref SizeF videoAspect, FixConfig.AspectRatios aspectRatioValue)
        {
            switch (aspectRatioValue)
            {
                case FixConfig.AspectRatios.Aspect4to3:
                {
                    videoAspect.Width = 4.0f/3/((float) player.MediaInfo.Video.Width/player.MediaInfo.Video.Height);
                    videoAspect.Height = 1;
                    break;
                }
                case FixConfig.AspectRatios.Aspect3to2:
                {
                    videoAspect.Width = 3.0f/2/((float) player.MediaInfo.Video.Width/player.MediaInfo.Video.Height);
                    videoAspect.Height = 1;
                    break;
                }
                case FixConfig.AspectRatios.Aspect16to9:
                {
                    videoAspect.Width = 16.0f/9/((float) player.MediaInfo.Video.Width/player.MediaInfo.Video.Height);
                    videoAspect.Height = 1;
                    break;
                }
            }
        }

        public bool CompareMode
        {
            get { return player.CompareMode; }
            set
            {
                // The player and the button are written only when they differ from the new value,
                // so repeated sets cause no extra assignments.
                if (player.CompareMode != value)
                    player.CompareMode = value;

                if (buttonCompare.Checked != value)
                    buttonCompare.Checked = value;
            }
        }

        private void trackTimeline_PositionChanged(object sender, EventArgs e)
        {
            {
                if (player.Opened)
                {
                    // Converts timeline milliseconds back to seconds for the seek. Value 4500
                    // seeks to 4.5 s.
                    double position = (double) trackTimeline.Value/1000;
                    player.Seek(position);
                }
            }
        }

        private void buttonPlay_Click(object sender, EventArgs e)
        {
           PlayToggle();

        }

        public void Pause()
        {
            player.Pause();
            SkinPlayButton(false);
        }

        public void Play()
        {
            player.Play();
            SkinPlayButton(true);
        }

        internal void PlayToggle()
        {
            if (player.Opened)
                // if file opened
            {
                // Does nothing when no source is open. Otherwise it flips between Play and Pause
                // based on player.Playing.
                if (!player.Playing)
                {
                    Play();
                }
                else
                {
                    Pause();
                }
                return;
            }
        }

        private void SkinPlayButton(bool playing)
        {
            // While playing, the button shows the pause icon and pause tooltip, and the reverse
            // when stopped. The down/over icon variants are cleared in both cases.
            if (playing)
            {
                buttonPlay.ImageIconDown = null;
                buttonPlay.ImageIconOver = null;
                buttonPlay.ImageIconDownOver = null;
                buttonPlay.ImageIcon = Resources.pause_icon;
                buttonPlay.ImageIconDisabled = Resources.pause_icon_disabled;
                string newTooltipText = Localization.useString("strLocToolTipPause");
                toolTip1.SetToolTip(buttonPlay, newTooltipText);
                buttonPlay.Refresh();
            }
            else
            {
                buttonPlay.ImageIconDown = null;
                buttonPlay.ImageIconOver = null;
                buttonPlay.ImageIconDownOver = null;
                buttonPlay.ImageIcon = Resources.play_icon;
                buttonPlay.ImageIconDisabled = Resources.play_icon_disabled;
                string newTooltipText = Localization.useString("strLocToolTipPlay");
                toolTip1.SetToolTip(buttonPlay, newTooltipText);
                buttonPlay.Refresh();
            }
        }

        private void playerDecorator_ButtonFullScreenClick(object sender, EventArgs e)
        {
            // Toggles through the FullScreen property, which forwards to the main window.
            FullScreen = !FullScreen;
        }

        private void playerDecorator_ButtonPanoramaSaveClick(object sender, EventArgs e)
        {
            PanoramaRenderer.Instance.SavePanorama();
        }

        private void playerDecorator_ButtonPanoramaExitClick(object sender, EventArgs e)
        {
            PanoramaRenderer.Instance.ExitPanorama();
        }

        private void buttonZoomOut_Click(object sender, EventArgs e)
        {
            ZoomOut();
        }

        private void buttonZoomIn_Click(object sender, EventArgs e)
        {
            ZoomIn();
        }

        private void buttonRotate_Click(object sender, EventArgs e)
        {
            Rotate();
        }

        private void buttonSnapshot_Click(object sender, EventArgs e)
        {
            SaveSnapshot();
        }

        private void editCrop43MenuItem_Click(object sender, EventArgs e)
        {
            
        }

        private void editCrop169MenuItem_Click(object sender, EventArgs e)
        {
            
        }

        private void editRotateMenuItem_Click(object sender, EventArgs e)
        {
            Rotate();
        }

        private void viewFitToWindowMenuItem_Click(object sender, EventArgs e)
        {
            FitToWindow();
        }

        private void viewZoomOutMenuItem_Click(object sender, EventArgs e)
        {
    
            ZoomOut();
        }

        private void viewZoomInMenuItem_Click(object sender, EventArgs e)
        {

             ZoomIn();
        }

        private void movieCaptureSnapshotMenuItem_Click(object sender, EventArgs e)
        {
            SaveSnapshot();
        }

        internal void FitToWindow()
        {
            player.FitWindow();
        }

        internal void ZoomIn()
        {
            player.ZoomIn();
        }

        internal void ZoomOut()
        {
            player.ZoomOut();
        }

        internal void Rotate()
        {
            // Rotation advances by 270 modulo 360, so repeated presses go 0, 270, 180, 90, 0. The
            // crop is then re-derived for the new angle, the filters are re-applied, and
            // TrimRotateModified is raised.
            if (player.Opened)
            {
                _fixConfig.rotateAngle = (_fixConfig.rotateAngle + 270)%360;
                _fixConfig.cropRectangle = SelectTool.RotateRect(selectTool.Selection, player.VideoSize,
                                                                 360 - _fixConfig.rotateAngle);
                ApplyFilterConfig(_fixConfig, _useGPU, _livePreview);
                OnTrimRotateModified();
            }
        }

        public double SelectionStart
        {
            // Seconds map to timeline milliseconds, truncated in both directions. Setting 12.3456
            // stores 12345 and reads back 12.345.
            get { return (double) (trackTimeline.SelectionStart)/1000; }
            set { trackTimeline.SelectionStart = (int) (value*1000); }
        }

        public double SelectionEnd
        {
            get
            {
                // A selection end at Maximum reads as 0, meaning no end trim. Setting 0 moves the
                // end back to Maximum. For a 60 s clip, setting 0 stores 60000 and reading then
                // returns 0.
                if (trackTimeline.SelectionEnd != trackTimeline.Maximum)
                    return (double) (trackTimeline.SelectionEnd)/1000;
                else
                    return 0;
            }
            set { trackTimeline.SelectionEnd = (value != 0) ? (int) (value*1000) : trackTimeline.Maximum; }
        }

        public double SelectionRange
        {
            get
            {
                // With the timeline's Selection flag on, this is the selected span in seconds.
                // Otherwise it is the whole duration.
                if (trackTimeline.Selection)
                    return (double) (trackTimeline.SelectionEnd - trackTimeline.SelectionStart)/1000;
                else
                    return MediaInfo.Format.duration;
            }
        }

        public void StartSection()
        {
            // The start moves to the current position only if that position is before the current
            // end. Otherwise the request is ignored.
            if (trackTimeline.SelectionEnd > (int) (player.Position*1000))
                trackTimeline.SelectionStart = (int) (player.Position*1000);
        }

        public void EndSection()
        {
            // The end moves only if the position is after the start. The Selection flag is turned
            // on either way.
            if (trackTimeline.SelectionStart < (int) (player.Position*1000))
                trackTimeline.SelectionEnd = (int) (player.Position*1000);
            trackTimeline.Selection = true;
        }

        public void ResetSection()
        {
            trackTimeline.SelectionStart = 0;
            trackTimeline.SelectionEnd = trackTimeline.Maximum;
        }

        private CropMode cropMode = CropMode.None;

        public void Crop4x3(bool cropOn)
        {
            
        }

        private void Crop16x9(bool cropOn)
        {
           
        }

        private void UpdateSelectionRect()
        {
            // None clears the selection. The two crop modes fit a centred rectangle of 4:3 or 16:9
            // to the video.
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
        /// Fits the largest centred rectangle with the given aspect inside the video, using integer
        /// arithmetic. For 720x480 at 16:9, the frame is narrower than the target, so the crop is
        /// 720x405 at (0, 37). At 4:3 the frame is wider, so the crop is 640x480 at (40, 0).
        /// </summary>
        private void UpdateSelectionRect(int xaspect, int yaspect)
        {
            Size size = player.VideoSize;
            double aspect = (double) size.Width/size.Height;

            selectTool.Aspect = (double) (xaspect)/yaspect;

            Size crop = new Size();
            if (aspect <= selectTool.Aspect)
                crop = new Size(size.Width, size.Width*yaspect/xaspect);
            else
                crop = new Size(size.Height*xaspect/yaspect, size.Height);

            selectTool.Selection = new Rectangle((size.Width - crop.Width)/2, (size.Height - crop.Height)/2, crop.Width,
                                                 crop.Height);
        }

        internal void SaveSnapshot()
        {
            // Does nothing when no source is open. A cancelled dialog also writes nothing.
            if (!player.Opened)
                return;

            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.DefaultExt = "jpg";
                dialog.Filter = @"JPEG image(*.jpg)|*.jpg|PNG image(*.png)|*.png|Windows bitmap (*.bmp)|*.bmp";
                DialogResult result = dialog.ShowDialog();

                if (result == DialogResult.OK)
                {
                    // The snapshot is 1024 pixels high, with the width taken from the video size
                    // ratio and rounded up to a multiple of 4. A 4:3 video gives 1365.33,
                    // truncated to 1365, then aligned to 1368.
                    double ratio = (double) player.VideoSize.Width/player.VideoSize.Height;
                    int height = 1024;
                    int width = (int) (height*ratio);

                    // align width
                    width = (width + 3) & ~3;

                    player.Snapshot(dialog.FileName, width, height, true);
                }
            }
        }

        private void panelPlaybackControls_Layout(object sender, LayoutEventArgs e)
        {
            {
               
            }
        }

        private void panelPlayer_Layout(object sender, LayoutEventArgs e)
        {
            // Keeps the playback button group and the position label centred horizontally in the
            // form.
            panelPlaybackControls.Left = (Width - panelPlaybackControls.Width)/2;
            labelPosition.Left=(Width - labelPosition.Width)/2;
        }

        public bool FullScreen
        {
            // Full screen belongs to the main window, which is found by name among the open forms.
            // The getter reports false when that window is not open.
            get { return GetFullScreen(); }
            set
            {
                if (FullScreen != value)
                    SetFullScreen(value);
            }
        }

        public bool GetFullScreen()
        {
            MainForm mainForm = Application.OpenForms["MainForm"] as MainForm;
            return (mainForm != null && mainForm.FullScreen);
        }

        public void SetFullScreen(bool full)
        {
            // Unlike the getter, this assumes the main window is open.
            MainForm mainForm = Application.OpenForms["MainForm"] as MainForm;
            mainForm.FullScreen = full;
        }

        private void ShowFullScreenPlayerControls()
        {
            // In panorama mode the bottom control panel is always hidden.
            if (VideoSourceType == SourceType.Panorama)
            {
                panelPlayer.Visible = false;
                return;
            }

            Point mouse = MousePosition;
            {
                // In full screen, the panel appears when the mouse comes within 32 px of the
                // bottom of the host. It hides only when the mouse rises above the panel's top
                // minus 8 px, and the gap between the two thresholds keeps it from toggling on
                // small movements.
                if (!panelPlayer.Visible)
                    if (mouse.Y > player.HostControl.ClientSize.Height - 32)
                    {
                        panelPlayer.Width = Width;
                        panelPlayer.Top = player.HostControl.Height - panelPlayer.Height;
                        panelPlayer.Visible = true;
                    }

                if (panelPlayer.Visible)
                    if (mouse.Y < player.HostControl.ClientSize.Height - panelPlayer.Height - 8)
                        panelPlayer.Visible = false;
            }
        }

        private void AudioMuteToggle()
        {
            volumeBar.Mute = !volumeBar.Mute;
        }

        private void AudioVolumeUp()
        {
            // Volume steps by 10 on the volume bar, which the designer sets to the range 0 to 100.
            volumeBar.Value += 10;
        }

        private void AudioVolumeDown()
        {
            volumeBar.Value -= 10;
        }

        private void volumeBar_MuteChanged(object sender, EventArgs e)
        {
            // Mute sets the player volume to 0 but keeps the bar level, and the mute state is
            // persisted into desktopConfig.
            player.Volume = volumeBar.Mute ? 0 : volumeBar.Value;
            desktopConfig.volumeMute = volumeBar.Mute;
            
        }

        private void player_EndOfStream(object sender, EventArgs e)
        {
             // Resets the button to the play icon once the stream ends.
             SkinPlayButton(false);
        }

        private void checkBoxRatio_4x3_Click(object sender, EventArgs e)
        {
           
        }

        private void checkBoxRatio_16x9_Click(object sender, EventArgs e)
        {
          
        }

        private void player_ZoomChanged(object sender, EventArgs e)
        {
            // Repaints the host and its children after the player's zoom changes.
            player.HostControl.Invalidate(true);
        }

        private void player_MouseMove(object sender, MouseEventArgs e)
        {
            if (FullScreen)
                ShowFullScreenPlayerControls();
        }

        private void editStartSectionMenuItem_Click(object sender, EventArgs e)
        {
            StartSection();
        }

        private void editEndSectionMenuItem_Click(object sender, EventArgs e)
        {
            EndSection();
        }

        private void editResetSectionMenuItem_Click(object sender, EventArgs e)
        {
            ResetSection();
        }

        private void volumeBar_VolumeChanged(object sender, EventArgs e)
        {
            // The level is persisted even while muted. Only the player's audible volume depends on
            // Mute.
            player.Volume = volumeBar.Mute ? 0 : volumeBar.Value;
            desktopConfig.volumeLevel = volumeBar.Value;

           
        }

        private void movieLoopPlaybackMenuItem_Click(object sender, EventArgs e)
        {
            // The menu item and the loop checkbox both route through actionLoop, and player.Loop
            // follows its checked state.
            actionLoop.Checked = movieLoopPlaybackMenuItem.Checked;
            player.Loop = actionLoop.Checked;
        }

        private void checkBoxLoop_CheckedChanged(object sender, EventArgs e)
        {
            actionLoop.Checked = checkBoxLoop.Checked;
            player.Loop = actionLoop.Checked;
        }

        private void buttonBeginning_Click(object sender, EventArgs e)
        {
            if (player.Opened)
            {
                // The beginning button seeks to the trim start rather than to 0.
                player.Seek(player.SelectionStart);
            }
        }

        private void viewCompareMenuItem_Click(object sender, EventArgs e)
        {
            actionCompare.Checked = viewCompareMenuItem.Checked;
            CompareMode = buttonCompare.Checked;
        }

        private void buttonCompare_Click(object sender, EventArgs e)
        {
            actionCompare.Checked = buttonCompare.Checked;
            CompareMode = buttonCompare.Checked;
        }

        private void moviePlayMenuItem_Click(object sender, EventArgs e)
        {
            PlayToggle();
        }

        private void trackTimeline_SelectionStartChanged(object sender, EventArgs e)
        {
            // Pushes the new trim start to the player in seconds and notifies listeners through
            // TrimRotateModified.
            player.SelectionStart = (double) (trackTimeline.SelectionStart) / 1000;
            OnTrimRotateModified();
        }

        private void trackTimeline_SelectionEndChanged(object sender, EventArgs e)
        {
            // An end at Maximum is sent to the player as 0, the player's value for no end trim.
            // Any other end is sent in seconds.
            player.SelectionEnd = (trackTimeline.SelectionEnd == trackTimeline.Maximum) ? 0 : (double) (trackTimeline.SelectionEnd) / 1000;
            OnTrimRotateModified();
        }

        private void trackTimeline_MarkerLeftChanged(object sender, EventArgs e)
        {
            // Dragging a marker pauses playback and seeks to the marker, so the frame at that
            // point is shown.
            Pause();
            player.Seek((double) trackTimeline.MarkerLeftPosition / 1000);
        }

        private void trackTimeline_MarkerRightChanged(object sender, EventArgs e)
        {
            Pause();
            player.Seek((double) trackTimeline.MarkerRightPosition / 1000);
        }

        private void OnTrimRotateModified()
        {
            // Raised for both rotation and trim changes, with fresh empty EventArgs.
            if (TrimRotateModified != null)
                TrimRotateModified(this, new EventArgs());
        }

        internal void HideTransparentControls()
        {
            // Hiding sets opacity to 0 with fading off and repaints at once.
            // ShowTransparentControls restores opacity 220 with fading on.
            if (playerDecorator.buttonFullScreen != null)
            {
                playerDecorator.buttonFullScreen.FadeOpacity = false;
                playerDecorator.buttonFullScreen.Opacity = 0;
                playerDecorator.buttonFullScreen.Refresh();
            }

            playerDecorator.HidePanoramaControls();

            if (playerDecorator.panelInfo != null)
            {
                playerDecorator.panelInfo.FadeOpacity = false;
                playerDecorator.panelInfo.Opacity = 0;
                playerDecorator.panelInfo.Refresh();
            }
        }

        internal void ShowTransparentControls()
        {
            if (playerDecorator.buttonFullScreen != null)
            {
                playerDecorator.buttonFullScreen.FadeOpacity = true;
                playerDecorator.buttonFullScreen.Opacity = 220;
            }

            playerDecorator.ShowPanoramaControls();

            if (playerDecorator.panelInfo != null)
            {
                playerDecorator.panelInfo.FadeOpacity = true;
                playerDecorator.panelInfo.Opacity = 220;
            }
        }

        private void FixPlayer_Shown(object sender, EventArgs e)
        {
            // Skipped in the designer, where ProcessVideo and the main window are not set up.
            if (DesignMode)
                return;

            saveCompletePopup = new SaveCompleteForm();
            // The save-complete popup is tied to the main window and is reused for every batch.
            saveCompletePopup.VirtualOwner = Application.OpenForms["MainForm"];

            // Subscribes to batch events so the popup, the panorama state and the GPU setting can
            // be updated around each export.
            ProcessVideo.Instance.ProcessingBatchStarted += new EventHandler(processVideo_ProcessingBatchStarted);
            ProcessVideo.Instance.ProcessingBatchFinished += new EventHandler(processVideo_ProcessingBatchFinished);

            trackTimeline.ForceSelection();
        }

        private SaveCompleteForm saveCompletePopup;
        public DraneNia.Player.Player player;
        public CarmelPlayerDecorator playerDecorator;

        private void processVideo_ProcessingBatchStarted(object sender, EventArgs e)
        {
            PanoramaRenderer.CheckEnabled();

            // Records the start time, which the finished handler uses to report total encoding
            // time.
            timeBatchStart = DateTime.Now;

            if (saveCompletePopup.Visible)
                saveCompletePopup.Hide();
        }

        private void processVideo_ProcessingBatchFinished(object sender, EventArgs e)
        {
            string saving = Localization.useString("strLocSaving");

            // Total time is shown only for a batch that was not terminated. It uses the Hours,
            // Minutes and Seconds components of the elapsed span.
            if (!ProcessVideo.Instance.Terminated)
            {
                TimeSpan timeEncoding = DateTime.Now - timeBatchStart;

                //  Handle 'Save Complete' notification
                string txtTotalTime = Localization.useString("strLocTotalTime");
                saveCompletePopup.labelTotalTime.Text = txtTotalTime + " " +
                                                            String.Format("{0:00}:{1:00}:{2:00}", timeEncoding.Hours, timeEncoding.Minutes, timeEncoding.Seconds);
                saveCompletePopup.Show();
            }

            // While the batch was busy, ApplyFilterConfig forced CPU. Reassigning UseGPU here
            // brings preview back to the desktop setting.
            if (UseGPU != desktopConfig.useGPU)
            {
                UseGPU = desktopConfig.useGPU;
            }

            PanoramaRenderer.CheckEnabled();
        }

        DateTime timeBatchStart;

        private void player_DoubleClick(object sender, EventArgs e)
        {
            FullScreen = !FullScreen;
        }

        private void playVolumeUpMenuItem_Click(object sender, EventArgs e)
        {
            AudioVolumeUp();
        }

        private void playVolumeDownMenuItem_Click(object sender, EventArgs e)
        {
            AudioVolumeDown();
        }

        private void playVolumeMuteMenuItem_Click(object sender, EventArgs e)
        {
            AudioMuteToggle();
        }

        private void fullScreenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FullScreen = !FullScreen;
        }

        public ActionItem actionFullScreen;
        private ActionItem actionRotate;
        private ActionItem actionSnapshot;
        private ActionItem actionCompare;
        private ActionItem actionLoop;
        private ActionItem actionPlay;
        private SelectTool selectTool;

        internal void SetupDesktop(DesktopConfig desktopConfig)
        {
            // Must be called before Open, because Open and the volume handlers read this config.
            this.desktopConfig = desktopConfig;

            volumeBar.Mute = desktopConfig.volumeMute;
            volumeBar.Value = desktopConfig.volumeLevel;

            // Each cursor is built from embedded resource bytes, and the stream is closed once the
            // Cursor has been constructed.
            MemoryStream streamOpen = new MemoryStream(Resources.openhand);
            player.CursorOpenHand = new Cursor(streamOpen);
            streamOpen.Close();

            MemoryStream streamClosed = new MemoryStream(Resources.closedhand);
            player.CursorClosedHand = new Cursor(streamClosed);
            streamClosed.Close();
        }

        public static string RecordingFolder
        {
            get
            {
                StringBuilder folder = new StringBuilder();
                // The folder path is built under the user's My Videos special folder, and the
                // subfolder is created if it does not exist.
                API.SHGetSpecialFolderPath(IntPtr.Zero, folder, CSIDL.CSIDL_MYVIDEO, true);
                string recordingFolder = folder + "\\vReveal\\Recorded Videos";
                if (!Directory.Exists(recordingFolder))
                    Directory.CreateDirectory(recordingFolder);
                return recordingFolder;

            }
        }

        private bool LowFreeSpace(string driveLetter)
        {
            // Reports low space when the drive has less than 1 MiB available to the current user.
            const long driveLimit = 1024*1024; // 1 MB
            DriveInfo d = new DriveInfo(driveLetter);
            long freeSpace = d.AvailableFreeSpace;
            return (freeSpace < driveLimit);
        }

        private void SaveProfile()
        {
            // Nothing is written without a config. Otherwise a tab-separated row is appended, with
            // the header written only when the file is new.
            if (_fixConfig == null)
                return;

            string profileFile = CustomConstants.LocalApplicationData + "\\profile_preview.csv";
            bool bFileExists = File.Exists(profileFile);
            StreamWriter sw = new StreamWriter(profileFile, true);
            if (!bFileExists)
                sw.WriteLine("Date/Time\tFile\tCPU/GPU\tClean\tStabilization\tContrast\tFramerate\tPercent RT");
            sw.WriteLine("{0} {1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7:0.00}\t{8:0.0}%",
                         DateTime.Now.ToShortDateString(),
                         DateTime.Now.ToShortTimeString(),
                         Path.GetFileName(MediaInfo.Format.name),
                         (desktopConfig.useGPU == true) ? "GPU" : "CPU",
                         (_fixConfig.clean)             ? "Y" : "N",
                         (_fixConfig.stabilization)     ? "Y" : "N",
                         (_fixConfig.contrast)          ? "Y" : "N",
                         player.Stats.RealFramerate,
                         player.Stats.FrameratePercent);
            sw.Close();
        }

        private bool _profiling;

        private void player_ReprocessStarted(object sender, EventArgs e)
        {
            playerDecorator.ShowAnimPreloader();
        }

        private void player_ReprocessStopped(object sender, EventArgs e)
        {
            playerDecorator.HideAnimPreloader();
        }

        private void player_ReprocessError(object sender, ReprocessErrorEventArgs e)
        {
            // The source is reopened on CPU before the message is shown, so preview recovers
            // whichever error occurred. GPU memory errors and other GPU errors get the GPU-to-CPU
            // message.
            Reopen(false);

            if (e.status == ProcessingStatus.GpuMemoryError || e.status == ProcessingStatus.GpuOtherError)
            {
                string message = Localization.useString("strLocGpuErrCpu");
                MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                string message = Localization.useString("strLocInternalErrorReopen");
                MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // Listeners receive the original ReprocessErrorEventArgs as the event args.
            if (ProcessingError != null) ProcessingError(this, e);
        }

        private void Reopen(bool useGPU)
        {
            // The source name is captured before closing, because MediaInfo comes from the open
            // player.
            string source = MediaInfo.Format.name;
            player.Close(true);

            // Force update of useGPU control
            _useGPU = useGPU;

            Open(source);
            player.ShowPlayer();

            ApplyFilterConfig(_fixConfig);
        }

        public void LoadPlayerVideoSettings()
        {
            // Loads the stored settings by the source file name. A stored start or end above zero
            // restores that trim. Otherwise the selection resets to the full clip.
            VideoSettings settings = VideoSettingsManager.Load(this.MediaInfo.Format.name);

            if (settings.selectionEnd > 0 || settings.selectionStart > 0)
            {
                // The end is set before the start in both branches.
                SelectionEnd = settings.selectionEnd;
                SelectionStart = settings.selectionStart;
            }
            else
            {
                SelectionEnd = 0;
                SelectionStart = 0;
            }

            // Takes effect only while a source is open, as with any call to the public
            // ApplyFilterConfig.
            ApplyFilterConfig(settings.fixConfig);
        }

        public void SavePlayerVideoSettings()
        {
            VideoSettings videoSettings;

            // Saves against the current source name, storing a Copy of the config together with
            // the trim in seconds (an end of 0 meaning untrimmed) and the video's aspect from
            // MediaInfo.
            videoSettings = new VideoSettings(this.MediaInfo.Format.name);
            videoSettings.fixConfig = (FixConfig) _fixConfig.Copy();
            videoSettings.selectionEnd = SelectionEnd;
            videoSettings.selectionStart = SelectionStart;
            videoSettings.videoAspect = new SizeF(MediaInfo.Video.aspectWidth, MediaInfo.Video.aspectHeight);            

            VideoSettingsManager.Save(videoSettings);
        }

        private void player_MouseDown(object sender, MouseEventArgs e)
        {
            if (!player.Opened)
                return;

            // Assumes the BrowseWorkspace form is open. It keeps the browser's thumbnail selection
            // in step with the video in the player.
            BrowseWorkspace browse = Application.OpenForms["BrowseWorkspace"] as BrowseWorkspace;
            VideoFolderBrowser vfb = browse.videoBrowser.SelectedFolderBrowser;

            // make sure that thumb corresponding to this video is selected and focused
            ListViewItem curListViewSelectedItem = null;
            // Walks the selection backwards because matching is case-insensitive on the name and
            // non-matching items are removed by index as the loop goes.
            for (int i = vfb.SelectedItems.Count - 1; i >= 0; i--)
            {
                ListViewItem thumb = vfb.SelectedItems[i];
                if ((thumb.Tag as VideoEntry).sourceVideoName.ToLowerInvariant() == player.MediaInfo.Format.name.ToLowerInvariant())
                {
                    curListViewSelectedItem = thumb;
                }
                else
                {
                    thumb.Selected = false;
                    thumb.Focused = false;
                    vfb.SelectedItems.RemoveAt(i);
                }
            }

            // in case if we can't find selection or focused item in thumb - select everything and highlight proper thumb
            if ((curListViewSelectedItem == null) || (vfb.listView.FocusedItemIndex < 0))
            {
                int t_ind = 0;
                foreach (ListViewItem thumb in vfb.listView.Items)
                {
                    if ((thumb.Tag as VideoEntry).sourceVideoName.ToLowerInvariant() == player.MediaInfo.Format.name.ToLowerInvariant())
                    {
                        if (curListViewSelectedItem == null)
                        {
                            curListViewSelectedItem = thumb;
                            vfb.listView.AddSelection(t_ind);
                        }
                        if (vfb.listView.FocusedItemIndex < 0)
                            vfb.listView.SetFocused(t_ind);
                        break;
                    }
                    t_ind++;
                }
            }

            // exit if unable to make proper thumb selected and focused 
            if ((curListViewSelectedItem == null) || (vfb.listView.FocusedItemIndex < 0))
                return;

            if (e.Button == MouseButtons.Right)
            {
                // The thumbnail index is set only while the context menu is shown at the click
                // point, then reset to -1.
                vfb.listView.RMouseUpThumbIndex = vfb.listView.FocusedItemIndex;
                browse.videoBrowser.contextMenuIsOpenedFromPlayer = true;
                vfb.thumbsContextMenu.Show(PointToScreen(e.Location));
                vfb.listView.RMouseUpThumbIndex = -1;
            }
        }

        #endregion

        #region designer

        private IContainer components;
        private Label labelPosition;
        private CarmelRenderedButton buttonPlay;
        private CarmelTimeline trackTimeline;
        public DraneNia.Player.ScrollableControl playerHost;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem viewToolStripMenuItem;
        private ToolStripMenuItem movieToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem editRotateMenuItem;
        private ToolStripMenuItem viewZoomOutMenuItem;
        private ToolStripMenuItem viewZoomInMenuItem;
        private ToolStripMenuItem viewFitToWindowMenuItem;
        private ToolStripSeparator toolStripMenuItem4;
        public MenuStrip menuStrip;
        private Panel panelPlaybackControls;
        private CarmelRenderedButton buttonRotate;
        private CarmelRenderedButton buttonSnapshot;
        private ToolStripMenuItem editStartSectionMenuItem;
        private ToolStripMenuItem editEndSectionMenuItem;
        private ToolStripMenuItem editResetSectionMenuItem;
        private ToolTip toolTip1;
        private CarmelRenderedButton buttonBeginning;
        private CarmelRenderedSpeedButton checkBoxLoop;
        private CarmelRenderedSpeedButton buttonCompare;
        private CarmelVolumeBar volumeBar;
        public Panel panelPlayer;
        private ToolStripMenuItem viewCompareMenuItem;
        private ToolStripMenuItem playVolumeMenuItem;
        private ToolStripMenuItem movieCaptureSnapshotMenuItem;
        private ToolStripMenuItem playVolumeUpMenuItem;
        private ToolStripMenuItem playVolumeDownMenuItem;
        private ToolStripMenuItem playVolumeMuteMenuItem;
        private ToolStripMenuItem moviePlayMenuItem;
        private ToolStripMenuItem movieLoopPlaybackMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.Timer timerFreeSpace;
        public ToolStripMenuItem fullScreenToolStripMenuItem;

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components container, which holds the tooltip and the timer,
            // before the base form cleanup.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and menus and wires their events. The designer sets the timeline
        /// range to 1000 with a minimum selection of 1000 and the volume bar to 0 to 100 at 100.
        /// Open and ResetTimeline later replace the timeline range.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FixPlayer));
            panelPlayer = new Panel();
            volumeBar = new CarmelVolumeBar();
            buttonCompare = new CarmelRenderedSpeedButton();
            trackTimeline = new CarmelTimeline();
            buttonRotate = new CarmelRenderedButton();
            buttonSnapshot = new CarmelRenderedButton();
            panelPlaybackControls = new Panel();
            checkBoxLoop = new CarmelRenderedSpeedButton();
            buttonBeginning = new CarmelRenderedButton();
            buttonPlay = new CarmelRenderedButton();
            labelPosition = new Label();
            menuStrip = new MenuStrip();
            editToolStripMenuItem = new ToolStripMenuItem();
            editRotateMenuItem = new ToolStripMenuItem();
            toolStripMenuItem2 = new ToolStripSeparator();
            editStartSectionMenuItem = new ToolStripMenuItem();
            editEndSectionMenuItem = new ToolStripMenuItem();
            editResetSectionMenuItem = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            movieCaptureSnapshotMenuItem = new ToolStripMenuItem();
            viewCompareMenuItem = new ToolStripMenuItem();
            viewToolStripMenuItem = new ToolStripMenuItem();
            moviePlayMenuItem = new ToolStripMenuItem();
            movieLoopPlaybackMenuItem = new ToolStripMenuItem();
            toolStripMenuItem4 = new ToolStripSeparator();
            viewZoomInMenuItem = new ToolStripMenuItem();
            viewZoomOutMenuItem = new ToolStripMenuItem();
            viewFitToWindowMenuItem = new ToolStripMenuItem();
            fullScreenToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator2 = new ToolStripSeparator();
            playVolumeMenuItem = new ToolStripMenuItem();
            playVolumeUpMenuItem = new ToolStripMenuItem();
            playVolumeDownMenuItem = new ToolStripMenuItem();
            playVolumeMuteMenuItem = new ToolStripMenuItem();
            movieToolStripMenuItem = new ToolStripMenuItem();
            toolTip1 = new ToolTip(components);
            playerHost = new DraneNia.Player.ScrollableControl();
            timerFreeSpace = new System.Windows.Forms.Timer(components);
            panelPlayer.SuspendLayout();
            panelPlaybackControls.SuspendLayout();
            menuStrip.SuspendLayout();
            SuspendLayout();
            // 
            // panelPlayer
            // 
            panelPlayer.BackColor = Color.FromArgb(235, 235, 235);
            panelPlayer.Controls.Add(volumeBar);
            panelPlayer.Controls.Add(buttonCompare);
            panelPlayer.Controls.Add(trackTimeline);
            panelPlayer.Controls.Add(buttonRotate);
            panelPlayer.Controls.Add(buttonSnapshot);
            panelPlayer.Controls.Add(panelPlaybackControls);
            panelPlayer.Controls.Add(labelPosition);
            resources.ApplyResources(panelPlayer, "panelPlayer");
            panelPlayer.Name = "panelPlayer";
            panelPlayer.Layout += new LayoutEventHandler(panelPlayer_Layout);
            // 
            // volumeBar
            // 
            resources.ApplyResources(volumeBar, "volumeBar");
            volumeBar.ImageEmpty = Resources.volume_adj_off;
            volumeBar.ImageFull = Resources.volume_adj_on;
            volumeBar.ImageKnob = Resources.volume_knob;
            volumeBar.ImageMuteOff = Resources.volume_speaker_on;
            volumeBar.ImageMuteOn = Resources.volume_speaker_off;
            volumeBar.Maximum = 100;
            volumeBar.Minimum = 0;
            volumeBar.Mute = false;
            volumeBar.Name = "volumeBar";
            volumeBar.TabStop = false;
            volumeBar.Value = 100;
            volumeBar.VolumeChanged += new EventHandler(volumeBar_VolumeChanged);
            volumeBar.MuteChanged += new EventHandler(volumeBar_MuteChanged);
            // 
            // buttonCompare
            // 
            buttonCompare.ButtonSkinHeight = -1;
            buttonCompare.ButtonSkinWidth = -1;
            buttonCompare.Checked = false;
            buttonCompare.DisabledIconOpacity = 255;
            buttonCompare.DisabledOpacity = 255;
            buttonCompare.DisabledPreservesCheckedState = false;
            buttonCompare.DrawBorder = false;
            resources.ApplyResources(buttonCompare, "buttonCompare");
            buttonCompare.ForegroundControl = null;
            buttonCompare.HoodOver = false;
            buttonCompare.Image = (Image)resources.GetObject("buttonCompare.Image");
            buttonCompare.ImageAlign = ContentAlignment.MiddleCenter;
            buttonCompare.ImageDisabled = null;
            buttonCompare.ImageDown = null;
            buttonCompare.ImageDownOver = null;
            buttonCompare.ImageHood = null;
            buttonCompare.ImageIcon = Resources.split_screen;
            buttonCompare.ImageIconDisabled = Resources.split_screen_disabled;
            buttonCompare.ImageIconDown = Resources.split_screen;
            buttonCompare.ImageIconDownOver = Resources.split_screen;
            buttonCompare.ImageIconOver = Resources.split_screen;
            buttonCompare.ImageIconPosition = new Point(-1, -1);
            buttonCompare.ImageOver = null;
            buttonCompare.ImageWidthStretched = false;
            buttonCompare.Mode = CarmelSpeedButtonMode.CheckBox;
            buttonCompare.Name = "buttonCompare";
            buttonCompare.NeighborButton = null;
            buttonCompare.RenderButtonOnTextChange = true;
            buttonCompare.RenderingSize = CarmelSkinRenderer.CarmelRenderingButtonSize.Medium;
            buttonCompare.TextAlign = ContentAlignment.MiddleCenter;
            buttonCompare.TextLeftOffset = 0;
            buttonCompare.TextTopOffset = 0;
            toolTip1.SetToolTip(buttonCompare, resources.GetString("buttonCompare.ToolTip"));
            buttonCompare.TwoLinesOfText = false;
            buttonCompare.Click += new EventHandler(buttonCompare_Click);
            // 
            // trackTimeline
            // 
            resources.ApplyResources(trackTimeline, "trackTimeline");
            trackTimeline.BackColor = Color.Transparent;
            trackTimeline.MarkerLeftPosition = 0;
            trackTimeline.MarkerRightPosition = 0;
            trackTimeline.MarkersVisible = true;
            trackTimeline.Maximum = 1000;
            trackTimeline.MinimumSelection = 1000;
            trackTimeline.MinimumSize = new Size(100, 28);
            trackTimeline.Name = "trackTimeline";
            trackTimeline.Selection = true;
            trackTimeline.SelectionEnd = 1000;
            trackTimeline.SelectionStart = 0;
            trackTimeline.ThumbHeight = 24;
            trackTimeline.Value = 0;
            trackTimeline.PositionChanged += new EventHandler(trackTimeline_PositionChanged);
            trackTimeline.SelectionEndChanged += new EventHandler(trackTimeline_SelectionEndChanged);
            trackTimeline.SelectionStartChanged += new EventHandler(trackTimeline_SelectionStartChanged);
            trackTimeline.MarkerLeftChanged += new EventHandler(trackTimeline_MarkerLeftChanged);
            trackTimeline.MarkerRightChanged += new EventHandler(trackTimeline_MarkerRightChanged);
            // 
            // buttonRotate
            // 
            buttonRotate.BackColor = Color.FromArgb(235, 235, 235);
            buttonRotate.ButtonSkinHeight = -1;
            buttonRotate.ButtonSkinWidth = -1;
            buttonRotate.DialogResult = DialogResult.None;
            buttonRotate.DisabledIconOpacity = 255;
            buttonRotate.DisabledOpacity = 255;
            buttonRotate.DoDPIResize = true;
            buttonRotate.DrawBorder = false;
            resources.ApplyResources(buttonRotate, "buttonRotate");
            buttonRotate.Image = (Image)resources.GetObject("buttonRotate.Image");
            buttonRotate.ImageAlign = ContentAlignment.MiddleCenter;
            buttonRotate.ImageDisabled = null;
            buttonRotate.ImageDown = null;
            buttonRotate.ImageIcon = Resources.rotate_icon;
            buttonRotate.ImageIconDisabled = Resources.rotate_icon_disabled;
            buttonRotate.ImageIconDown = Resources.rotate_icon;
            buttonRotate.ImageIconDownOver = Resources.rotate_icon;
            buttonRotate.ImageIconOver = Resources.rotate_icon;
            buttonRotate.ImageIconPosition = new Point(-1, -1);
            buttonRotate.ImageOver = null;
            buttonRotate.Name = "buttonRotate";
            buttonRotate.NeighborButton = null;
            buttonRotate.PreRendered = false;
            buttonRotate.RenderButtonOnTextChange = true;
            buttonRotate.RenderingSize = CarmelSkinRenderer.CarmelRenderingButtonSize.Medium;
            buttonRotate.TabStop = false;
            buttonRotate.TextAlign = ContentAlignment.MiddleCenter;
            buttonRotate.TextLeftOffset = 0;
            buttonRotate.TextTopOffset = 0;
            toolTip1.SetToolTip(buttonRotate, resources.GetString("buttonRotate.ToolTip"));
            buttonRotate.Click += new EventHandler(buttonRotate_Click);
            // 
            // buttonSnapshot
            // 
            resources.ApplyResources(buttonSnapshot, "buttonSnapshot");
            buttonSnapshot.BackColor = Color.FromArgb(235, 235, 235);
            buttonSnapshot.ButtonSkinHeight = -1;
            buttonSnapshot.ButtonSkinWidth = -1;
            buttonSnapshot.DialogResult = DialogResult.None;
            buttonSnapshot.DisabledIconOpacity = 255;
            buttonSnapshot.DisabledOpacity = 255;
            buttonSnapshot.DoDPIResize = true;
            buttonSnapshot.DrawBorder = false;
            buttonSnapshot.Image = (Image)resources.GetObject("buttonSnapshot.Image");
            buttonSnapshot.ImageAlign = ContentAlignment.MiddleCenter;
            buttonSnapshot.ImageDisabled = null;
            buttonSnapshot.ImageDown = null;
            buttonSnapshot.ImageIcon = Resources.snapshot_icon;
            buttonSnapshot.ImageIconDisabled = Resources.snapshot_icon_disabled;
            buttonSnapshot.ImageIconDown = Resources.snapshot_icon;
            buttonSnapshot.ImageIconDownOver = Resources.snapshot_icon;
            buttonSnapshot.ImageIconOver = Resources.snapshot_icon;
            buttonSnapshot.ImageIconPosition = new Point(-1, -1);
            buttonSnapshot.ImageOver = null;
            buttonSnapshot.Name = "buttonSnapshot";
            buttonSnapshot.NeighborButton = null;
            buttonSnapshot.PreRendered = false;
            buttonSnapshot.RenderButtonOnTextChange = true;
            buttonSnapshot.RenderingSize = CarmelSkinRenderer.CarmelRenderingButtonSize.Medium;
            buttonSnapshot.TabStop = false;
            buttonSnapshot.TextAlign = ContentAlignment.MiddleCenter;
            buttonSnapshot.TextLeftOffset = 0;
            buttonSnapshot.TextTopOffset = 0;
            toolTip1.SetToolTip(buttonSnapshot, resources.GetString("buttonSnapshot.ToolTip"));
            buttonSnapshot.Click += new EventHandler(buttonSnapshot_Click);
            // 
            // panelPlaybackControls
            // 
            panelPlaybackControls.Controls.Add(checkBoxLoop);
            panelPlaybackControls.Controls.Add(buttonBeginning);
            panelPlaybackControls.Controls.Add(buttonPlay);
            resources.ApplyResources(panelPlaybackControls, "panelPlaybackControls");
            panelPlaybackControls.Name = "panelPlaybackControls";
            panelPlaybackControls.Layout += new LayoutEventHandler(panelPlaybackControls_Layout);
            // 
            // checkBoxLoop
            // 
            checkBoxLoop.ButtonSkinHeight = -1;
            checkBoxLoop.ButtonSkinWidth = -1;
            checkBoxLoop.Checked = false;
            checkBoxLoop.DisabledIconOpacity = 255;
            checkBoxLoop.DisabledOpacity = 255;
            checkBoxLoop.DisabledPreservesCheckedState = false;
            checkBoxLoop.DrawBorder = false;
            checkBoxLoop.ForegroundControl = null;
            checkBoxLoop.HoodOver = false;
            checkBoxLoop.Image = (Image)resources.GetObject("checkBoxLoop.Image");
            checkBoxLoop.ImageAlign = ContentAlignment.MiddleCenter;
            checkBoxLoop.ImageDisabled = null;
            checkBoxLoop.ImageDown = null;
            checkBoxLoop.ImageDownOver = null;
            checkBoxLoop.ImageHood = null;
            checkBoxLoop.ImageIcon = Resources.loop_icon;
            checkBoxLoop.ImageIconDisabled = Resources.loop_icon_disabled;
            checkBoxLoop.ImageIconDown = Resources.loop_icon;
            checkBoxLoop.ImageIconDownOver = Resources.loop_icon;
            checkBoxLoop.ImageIconOver = Resources.loop_icon;
            checkBoxLoop.ImageIconPosition = new Point(-1, -1);
            checkBoxLoop.ImageOver = null;
            checkBoxLoop.ImageWidthStretched = false;
            resources.ApplyResources(checkBoxLoop, "checkBoxLoop");
            checkBoxLoop.Mode = CarmelSpeedButtonMode.CheckBox;
            checkBoxLoop.Name = "checkBoxLoop";
            checkBoxLoop.NeighborButton = null;
            checkBoxLoop.RenderButtonOnTextChange = true;
            checkBoxLoop.RenderingSize = CarmelSkinRenderer.CarmelRenderingButtonSize.Medium;
            checkBoxLoop.TextAlign = ContentAlignment.MiddleCenter;
            checkBoxLoop.TextLeftOffset = 0;
            checkBoxLoop.TextTopOffset = 0;
            toolTip1.SetToolTip(checkBoxLoop, resources.GetString("checkBoxLoop.ToolTip"));
            checkBoxLoop.TwoLinesOfText = false;
            checkBoxLoop.CheckedChanged += new EventHandler(checkBoxLoop_CheckedChanged);
            // 
            // buttonBeginning
            // 
            buttonBeginning.ButtonSkinHeight = -1;
            buttonBeginning.ButtonSkinWidth = -1;
            buttonBeginning.DialogResult = DialogResult.None;
            buttonBeginning.DisabledIconOpacity = 255;
            buttonBeginning.DisabledOpacity = 255;
            buttonBeginning.DoDPIResize = true;
            buttonBeginning.DrawBorder = false;
            buttonBeginning.Image = (Image)resources.GetObject("buttonBeginning.Image");
            buttonBeginning.ImageAlign = ContentAlignment.MiddleCenter;
            buttonBeginning.ImageDisabled = null;
            buttonBeginning.ImageDown = null;
            buttonBeginning.ImageIcon = Resources.beginning_video_icon;
            buttonBeginning.ImageIconDisabled = Resources.beginning_video_icon_disabled;
            buttonBeginning.ImageIconDown = Resources.beginning_video_icon;
            buttonBeginning.ImageIconDownOver = Resources.beginning_video_icon;
            buttonBeginning.ImageIconOver = Resources.beginning_video_icon;
            buttonBeginning.ImageIconPosition = new Point(-1, -1);
            buttonBeginning.ImageOver = null;
            resources.ApplyResources(buttonBeginning, "buttonBeginning");
            buttonBeginning.Name = "buttonBeginning";
            buttonBeginning.NeighborButton = null;
            buttonBeginning.PreRendered = false;
            buttonBeginning.RenderButtonOnTextChange = true;
            buttonBeginning.RenderingSize = CarmelSkinRenderer.CarmelRenderingButtonSize.Medium;
            buttonBeginning.TextAlign = ContentAlignment.MiddleCenter;
            buttonBeginning.TextLeftOffset = 0;
            buttonBeginning.TextTopOffset = 0;
            toolTip1.SetToolTip(buttonBeginning, resources.GetString("buttonBeginning.ToolTip"));
            buttonBeginning.Click += new EventHandler(buttonBeginning_Click);
            // 
            // buttonPlay
            // 
            buttonPlay.BackColor = Color.FromArgb(235, 235, 235);
            resources.ApplyResources(buttonPlay, "buttonPlay");
            buttonPlay.ButtonSkinHeight = -1;
            buttonPlay.ButtonSkinWidth = -1;
            buttonPlay.DialogResult = DialogResult.None;
            buttonPlay.DisabledIconOpacity = 255;
            buttonPlay.DisabledOpacity = 255;
            buttonPlay.DoDPIResize = true;
            buttonPlay.DrawBorder = false;
            buttonPlay.Image = (Image)resources.GetObject("buttonPlay.Image");
            buttonPlay.ImageAlign = ContentAlignment.MiddleCenter;
            buttonPlay.ImageDisabled = null;
            buttonPlay.ImageDown = null;
            buttonPlay.ImageIcon = Resources.play_icon;
            buttonPlay.ImageIconDisabled = Resources.play_icon_disabled;
            buttonPlay.ImageIconDown = Resources.play_icon;
            buttonPlay.ImageIconDownOver = Resources.play_icon;
            buttonPlay.ImageIconOver = Resources.play_icon;
            buttonPlay.ImageIconPosition = new Point(-1, -1);
            buttonPlay.ImageOver = null;
            buttonPlay.Name = "buttonPlay";
            buttonPlay.NeighborButton = null;
            buttonPlay.PreRendered = false;
            buttonPlay.RenderButtonOnTextChange = true;
            buttonPlay.RenderingSize = CarmelSkinRenderer.CarmelRenderingButtonSize.Large;
            buttonPlay.TabStop = false;
            buttonPlay.TextAlign = ContentAlignment.TopCenter;
            buttonPlay.TextLeftOffset = 0;
            buttonPlay.TextTopOffset = 0;
            toolTip1.SetToolTip(buttonPlay, resources.GetString("buttonPlay.ToolTip"));
            buttonPlay.Click += new EventHandler(buttonPlay_Click);
            // 
            // labelPosition
            // 
            resources.ApplyResources(labelPosition, "labelPosition");
            labelPosition.Name = "labelPosition";
            // 
            // menuStrip
            // 
            menuStrip.Items.AddRange(new ToolStripItem[] {
                editToolStripMenuItem,
                viewToolStripMenuItem,
                movieToolStripMenuItem});
            resources.ApplyResources(menuStrip, "menuStrip");
            menuStrip.Name = "menuStrip";
            // 
            // editToolStripMenuItem
            // 
            editToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                editRotateMenuItem,
                toolStripMenuItem2,
                editStartSectionMenuItem,
                editEndSectionMenuItem,
                editResetSectionMenuItem,
                toolStripSeparator1,
                movieCaptureSnapshotMenuItem,
                viewCompareMenuItem});
            editToolStripMenuItem.MergeAction = MergeAction.MatchOnly;
            editToolStripMenuItem.Name = "editToolStripMenuItem";
            resources.ApplyResources(editToolStripMenuItem, "editToolStripMenuItem");
            // 
            // editRotateMenuItem
            // 
            editRotateMenuItem.MergeIndex = 4;
            editRotateMenuItem.Name = "editRotateMenuItem";
            resources.ApplyResources(editRotateMenuItem, "editRotateMenuItem");
            editRotateMenuItem.Click += new EventHandler(editRotateMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            toolStripMenuItem2.MergeIndex = 3;
            toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(toolStripMenuItem2, "toolStripMenuItem2");
            // 
            // editStartSectionMenuItem
            // 
            editStartSectionMenuItem.MergeIndex = 0;
            editStartSectionMenuItem.Name = "editStartSectionMenuItem";
            resources.ApplyResources(editStartSectionMenuItem, "editStartSectionMenuItem");
            editStartSectionMenuItem.Click += new EventHandler(editStartSectionMenuItem_Click);
            // 
            // editEndSectionMenuItem
            // 
            editEndSectionMenuItem.MergeIndex = 1;
            editEndSectionMenuItem.Name = "editEndSectionMenuItem";
            resources.ApplyResources(editEndSectionMenuItem, "editEndSectionMenuItem");
            editEndSectionMenuItem.Click += new EventHandler(editEndSectionMenuItem_Click);
            // 
            // editResetSectionMenuItem
            // 
            editResetSectionMenuItem.MergeIndex = 2;
            editResetSectionMenuItem.Name = "editResetSectionMenuItem";
            resources.ApplyResources(editResetSectionMenuItem, "editResetSectionMenuItem");
            editResetSectionMenuItem.Click += new EventHandler(editResetSectionMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.MergeIndex = 3;
            toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(toolStripSeparator1, "toolStripSeparator1");
            // 
            // movieCaptureSnapshotMenuItem
            // 
            movieCaptureSnapshotMenuItem.Name = "movieCaptureSnapshotMenuItem";
            resources.ApplyResources(movieCaptureSnapshotMenuItem, "movieCaptureSnapshotMenuItem");
            movieCaptureSnapshotMenuItem.Click += new EventHandler(movieCaptureSnapshotMenuItem_Click);
            // 
            // viewCompareMenuItem
            // 
            viewCompareMenuItem.CheckOnClick = true;
            viewCompareMenuItem.Name = "viewCompareMenuItem";
            resources.ApplyResources(viewCompareMenuItem, "viewCompareMenuItem");
            viewCompareMenuItem.Click += new EventHandler(viewCompareMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            viewToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                moviePlayMenuItem,
                movieLoopPlaybackMenuItem,
                toolStripMenuItem4,
                viewZoomInMenuItem,
                viewZoomOutMenuItem,
                viewFitToWindowMenuItem,
                fullScreenToolStripMenuItem,
                toolStripSeparator2,
                playVolumeMenuItem});
            viewToolStripMenuItem.MergeAction = MergeAction.MatchOnly;
            viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            resources.ApplyResources(viewToolStripMenuItem, "viewToolStripMenuItem");
            // 
            // moviePlayMenuItem
            // 
            moviePlayMenuItem.Name = "moviePlayMenuItem";
            resources.ApplyResources(moviePlayMenuItem, "moviePlayMenuItem");
            moviePlayMenuItem.Click += new EventHandler(moviePlayMenuItem_Click);
            // 
            // movieLoopPlaybackMenuItem
            // 
            movieLoopPlaybackMenuItem.CheckOnClick = true;
            movieLoopPlaybackMenuItem.Name = "movieLoopPlaybackMenuItem";
            resources.ApplyResources(movieLoopPlaybackMenuItem, "movieLoopPlaybackMenuItem");
            movieLoopPlaybackMenuItem.Click += new EventHandler(movieLoopPlaybackMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            toolStripMenuItem4.Name = "toolStripMenuItem4";
            resources.ApplyResources(toolStripMenuItem4, "toolStripMenuItem4");
            // 
            // viewZoomInMenuItem
            // 
            viewZoomInMenuItem.Name = "viewZoomInMenuItem";
            resources.ApplyResources(viewZoomInMenuItem, "viewZoomInMenuItem");
            viewZoomInMenuItem.Click += new EventHandler(viewZoomInMenuItem_Click);
            // 
            // viewZoomOutMenuItem
            // 
            viewZoomOutMenuItem.Name = "viewZoomOutMenuItem";
            resources.ApplyResources(viewZoomOutMenuItem, "viewZoomOutMenuItem");
            viewZoomOutMenuItem.Click += new EventHandler(viewZoomOutMenuItem_Click);
            // 
            // viewFitToWindowMenuItem
            // 
            viewFitToWindowMenuItem.Name = "viewFitToWindowMenuItem";
            resources.ApplyResources(viewFitToWindowMenuItem, "viewFitToWindowMenuItem");
            viewFitToWindowMenuItem.Click += new EventHandler(viewFitToWindowMenuItem_Click);
            // 
            // fullScreenToolStripMenuItem
            // 
            fullScreenToolStripMenuItem.Name = "fullScreenToolStripMenuItem";
            resources.ApplyResources(fullScreenToolStripMenuItem, "fullScreenToolStripMenuItem");
            fullScreenToolStripMenuItem.Click += new EventHandler(fullScreenToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(toolStripSeparator2, "toolStripSeparator2");
            // 
            // playVolumeMenuItem
            // 
            playVolumeMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                playVolumeUpMenuItem,
                playVolumeDownMenuItem,
                playVolumeMuteMenuItem});
            playVolumeMenuItem.Name = "playVolumeMenuItem";
            resources.ApplyResources(playVolumeMenuItem, "playVolumeMenuItem");
            // 
            // playVolumeUpMenuItem
            // 
            playVolumeUpMenuItem.Name = "playVolumeUpMenuItem";
            resources.ApplyResources(playVolumeUpMenuItem, "playVolumeUpMenuItem");
            playVolumeUpMenuItem.Click += new EventHandler(playVolumeUpMenuItem_Click);
            // 
            // playVolumeDownMenuItem
            // 
            playVolumeDownMenuItem.Name = "playVolumeDownMenuItem";
            resources.ApplyResources(playVolumeDownMenuItem, "playVolumeDownMenuItem");
            playVolumeDownMenuItem.Click += new EventHandler(playVolumeDownMenuItem_Click);
            // 
            // playVolumeMuteMenuItem
            // 
            playVolumeMuteMenuItem.Name = "playVolumeMuteMenuItem";
            resources.ApplyResources(playVolumeMuteMenuItem, "playVolumeMuteMenuItem");
            playVolumeMuteMenuItem.Click += new EventHandler(playVolumeMuteMenuItem_Click);
            // 
            // movieToolStripMenuItem
            // 
            movieToolStripMenuItem.MergeAction = MergeAction.MatchOnly;
            movieToolStripMenuItem.Name = "movieToolStripMenuItem";
            resources.ApplyResources(movieToolStripMenuItem, "movieToolStripMenuItem");
            // 
            // playerHost
            // 
            playerHost.BackColor = Color.FromArgb(200, 200, 200);
            resources.ApplyResources(playerHost, "playerHost");
            playerHost.ForeColor = Color.White;
            playerHost.Name = "playerHost";
            playerHost.ScrollPosition = new Point(0, 0);
            playerHost.DoubleClick += new EventHandler(player_DoubleClick);
            playerHost.MouseMove += new MouseEventHandler(player_MouseMove);
            playerHost.MouseDown += new MouseEventHandler(player_MouseDown);
            // 
            // timerFreeSpace
            // 
            timerFreeSpace.Interval = 1000;
            // 
            // FixPlayer
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(200, 200, 200);
            Controls.Add(playerHost);
            Controls.Add(panelPlayer);
            Controls.Add(menuStrip);
            FormBorderStyle = FormBorderStyle.None;
            Name = "FixPlayer";
            Shown += new EventHandler(FixPlayer_Shown);
            panelPlayer.ResumeLayout(false);
            panelPlaybackControls.ResumeLayout(false);
            menuStrip.ResumeLayout(false);
            menuStrip.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }

}
