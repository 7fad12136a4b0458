/*
 * A skinned playback bar that keeps a Player and its on-screen controls in step. The player's
 * position is mirrored onto a timeline and a "position / duration" label, and timeline drags and
 * selection handles are turned back into seeks and selection changes. Volume and mute come from a
 * trackbar and a button, and are saved to a DesktopConfig. The player works in seconds while the
 * timeline stores integer milliseconds. Most members dereference _player without a null check, so
 * Player must be assigned first, and SetupDesktop must run before any mute or volume change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using DraneNia.Skin.vRevealTheme;

using DraneNia.Skin;
using Panel = DraneNia.Skin.Panel;
using Button = DraneNia.Skin.Button;
using Label = DraneNia.Skin.Label;
using GroupBox = DraneNia.Skin.GroupBox;
using TrackBar = DraneNia.Skin.TrackBar;
using Theme = DraneNia.Skin.vRevealTheme.Theme;
using Point = System.Drawing.Point;
using DraneNia.Player;
using DraneNia;
using VReveal.Controls;
using VReveal.Tools;

namespace VReveal.Fix
{
    public class PlayerControls : Panel
    {
        private IContainer components;
        public Button buttonCompare;
        private Timeline trackTimeline;
        public NStatesButton checkBoxLoop;
        public Button buttonPlay;
        private Theme theme1;
        private ToolTip toolTip1;
        public Button buttonFullScreen;
        private GroupBox groupBox;
        private Panel panelControls;
        public Button buttonOneClickFix;
        private System.Windows.Forms.Panel panelVolumeBar;
        private TrackBar trackBarVolume;
        private Button buttonVolumeMute;
        /// <summary>
        /// True means the player gets trackBarVolume.Value; false forces the player's volume to 0.
        /// SkinVolume keeps it matched to the mute icon.
        /// </summary>
        private bool _volumeOn = true;
        private Label labelPosition;
        private Separator separator1;
        public Button buttonRotate;
        public Button buttonMaximize;
        private Separator separator3;
        private Separator separator2;
        private Separator separator4;
        private Separator separator5;


        public event EventHandler SelectionStartChanged;
        public event EventHandler SelectionEndChanged;
        /// <summary>
        /// Raised by RequreStripImage when the stripe file is not on disk yet. SetTimelineStrip
        /// later raises StripeImageChanged once the file loads.
        /// </summary>
        public event EventHandler StripeImageRequred;
        public event EventHandler StripeImageChanged;

        public PlayerControls()
        {
            InitializeComponent();

            labelPosition.Text = "";

            // SelectionEnd equal to Maximum acts as the "no end" marker, which the SelectionEnd
            // property reads back as 0.
            trackTimeline.Selection = false;
            trackTimeline.SelectionStart = 0;
            trackTimeline.SelectionEnd = trackTimeline.Maximum;

            // This overrides the designer's state 0. Per checkBoxLoop_StateChanged, state 1 means
            // "Repeat On".
            checkBoxLoop.CurrentState = 1;

        }

        /// <summary>
        /// Returns the loop button's state: 0 off, 1 on, 2 all. Assignments go through the private
        /// setter and change nothing.
        /// </summary>
        public int RepeatState
        {
            get { return checkBoxLoop.CurrentState; }
            private set
            {
            }
        }

        private Player _player;
        public Player Player
        {
            get { return _player; }
            set
            {
                // Assigning a player hooks its PositionChanged event, so the timeline follows
                // playback. A null value is stored but hooks nothing.
                _player = value;

                InitPlayer();
            }
        }

        private void InitPlayer()
        {
            if (_player != null)
            {
                _player.PositionChanged += new EventHandler(player_PositionChanged);
            }
        }

        /// <summary>
        /// Only the timeline, the one-click fix button and the maximize button are affected;
        /// playback and volume controls stay as they are.
        /// </summary>
        public void EnableActions(bool enableIfVideoFile)
        {
            trackTimeline.Enabled = enableIfVideoFile;
            buttonOneClickFix.Enabled = enableIfVideoFile;
            buttonMaximize.Enabled = enableIfVideoFile;
        }

        public void ResetTimeline()
        {
            trackTimeline.Value = 0;
            // 1000 ms is a placeholder range until Update sets the real duration.
            trackTimeline.Maximum = 1000;
            trackTimeline.Selection = false;
            trackTimeline.SelectionStart = 0;
            trackTimeline.SelectionEnd = trackTimeline.Maximum;
            trackTimeline.StripeImage = null;

            labelPosition.Text = PlayerControls.TimestampToString(0, false) + " / " + PlayerControls.TimestampToString(0, false);
        }

        /// <summary>
        /// Splits seconds into h, m, s and hundredths. For 75.25 this gives 0, 1, 15 and 25, so the
        /// result is "0:01:15.25" with showMsec and "1:15" without it. The hours field appears in
        /// the short form only at 3600 s or more.
        /// </summary>
        public static string TimestampToString(double timestamp, bool showMsec)
        {
            int hours = (int)(timestamp / 3600);
            int minutes = (int)(timestamp / 60) % 60;
            int seconds = (int)timestamp % 60;
            int msecs = (int)(timestamp * 100) % 100;

            if (showMsec)
            {
                return string.Format("{0:0}:{1:00}:{2:00}.{3:00}", hours, minutes, seconds, msecs);
            }
            else
            {
                if (hours == 0)
                    return string.Format("{0:0}:{1:00}", minutes, seconds);
                else
                    return string.Format("{0:0}:{1:00}:{2:00}", hours, minutes, seconds);
            }
        }

        public Bitmap StripeImage
        {
            get
            {
                return (Bitmap)trackTimeline.StripeImage;
            }
        }

        /// <summary>
        /// Call after a clip opens. It applies the current mute and volume, sizes the timeline to
        /// the clip, and then either loads the stripe image or asks for one to be made.
        /// </summary>
        internal void Update(string stripeImage)
        {
            if(_volumeOn)
            _player.Volume = trackBarVolume.Value;
            else
                _player.Volume = 0;

            // Converts seconds to timeline units, for example 12.5 s becomes Maximum 12500.
            trackTimeline.Maximum = (int)(_player.MediaInfo.Format.duration * 1000);

            if(stripeImage != null)
            {
                _stripeImage = stripeImage;
                // The existence check uses the name as given; the load then swaps backslashes for
                // the platform separator.
                if (File.Exists(stripeImage))
                {
                    trackTimeline.StripeImage = Bitmap.FromFile(stripeImage.Replace('\\', Path.DirectorySeparatorChar));
                }
                else
                {
                    RequreStripImage(stripeImage);
                }
            }

            labelPosition.Text = PlayerControls.TimestampToString(0, false) + " / " + PlayerControls.TimestampToString(_player.MediaInfo.Format.duration, false);
        }

        /// <summary>
        /// Name of the stripe file that is currently expected. SetTimelineStrip only accepts this
        /// name.
        /// </summary>
        private string _stripeImage;

        public void SetTimelineStrip(string stripeFileName)
        {
            // Loads only when the name matches the pending request, no image is shown yet and the
            // file now exists. This ignores stale or repeated notices.
            if(stripeFileName == _stripeImage && trackTimeline.StripeImage == null && File.Exists(_stripeImage))
            {
                trackTimeline.StripeImage = Bitmap.FromFile(_stripeImage.Replace('\\', Path.DirectorySeparatorChar));

                if (StripeImageChanged != null)
                    StripeImageChanged(this, null);
            }
        }

        private ThumbGen thumbgen = null;

        /// <summary>
        /// Remembers the name and clears any old image so SetTimelineStrip will accept the file
        /// when it appears.
        /// </summary>
        public void RequreStripImage(string stripeFileName)
        {
            _stripeImage = stripeFileName;
            trackTimeline.StripeImage = null;

            if (StripeImageRequred != null)
                StripeImageRequred(this, new EventArgs());
        }

        void player_PositionChanged(object sender, EventArgs e)
        {
            // Player seconds become timeline milliseconds, for example 3.2 s becomes Value 3200.
            trackTimeline.Value = (int)(_player.Position * 1000);

            labelPosition.Text = PlayerControls.TimestampToString(_player.Position, false) + " / " + PlayerControls.TimestampToString(_player.MediaInfo.Format.duration, false);
        }

        /// <summary>
        /// Handles user moves on the timeline: the value goes back to seconds, the player seeks,
        /// and the label updates. Nothing happens while no clip is open.
        /// </summary>
        void trackTimeline_PositionChanged(object sender, EventArgs e)
        {
            if(_player.Opened)
            {
                double timestamp = trackTimeline.Value / 1000.0;
                _player.Seek(timestamp);

                labelPosition.Text = PlayerControls.TimestampToString(timestamp, false) + " / " + PlayerControls.TimestampToString(_player.MediaInfo.Format.duration, false);
            }
        }

        public void Pause()
        {
            _player.Pause();
            SkinPlayButton(false);
        }

        public void Play()
        {
            _player.Play();
            SkinPlayButton(true);
        }

        /// <summary>
        /// Does nothing when no clip is open.
        /// </summary>
        internal void PlayToggle()
        {
            // do we have a valid clip to play?
            if (!_player.Opened)
                return;

            if( _player.Playing)
            {
                Pause();
            }
            else
            {
                Play();
                
            }
        }

        /// <summary>
        /// While playing, the button shows the pause icon and tooltip, because a click would pause.
        /// Tooltip text comes from localization keys.
        /// </summary>
        public void SkinPlayButton(bool playing)
        {
            string toolTipString;
            if (playing)
            {
                buttonPlay.Image = VReveal.Properties.Resources.pause_icon;
                toolTipString = Localization.useString("strLocToolTipPause");
                toolTip1.SetToolTip(buttonPlay, toolTipString);
                buttonPlay.Refresh();
            }
            else
            {
                buttonPlay.Image = VReveal.Properties.Resources.play_icon;
                toolTipString = Localization.useString("strLocToolTipPlay");
                toolTip1.SetToolTip(buttonPlay, toolTipString);
                buttonPlay.Refresh();
            }
        }

        private void buttonBeginning_Click(object sender, EventArgs e)
        {
            // Seeks to the player's selection start rather than to 0.
            if(_player.Opened)
                _player.Seek(_player.SelectionStart);
        }

        /// <summary>
        /// Seconds on the outside, milliseconds on the timeline: 2.5 is stored as 2500. The player
        /// only receives the value once a clip is open.
        /// </summary>
        public double SelectionStart
        {
            get { return trackTimeline.SelectionStart / 1000.0; }
            set
            {
                trackTimeline.SelectionStart = (int)(value * 1000);
                if(_player!= null && _player.Opened)
                    _player.SelectionStart = value;
            }
        }

        public Timeline TrackTimeline
        {
            get { return trackTimeline; }
        }

        /// <summary>
        /// A value of 0 means "to the end of the clip". With Maximum 12500, setting 0 stores 12500,
        /// and reading 12500 back gives 0.
        /// </summary>
        public double SelectionEnd
        {
            get
            {
                if (trackTimeline.SelectionEnd == trackTimeline.Maximum)
                    return 0;
                else
                    return trackTimeline.SelectionEnd / 1000.0;
            }
            set
            {
                trackTimeline.SelectionEnd = (value == 0) ? trackTimeline.Maximum : (int)(value * 1000);
                if (_player != null && _player.Opened)
                    _player.SelectionEnd = value;
            }
        }

        /// <summary>
        /// With the selection on, returns its span: 2000..7000 ms gives 5.0 s. Otherwise it returns
        /// the whole clip duration.
        /// </summary>
        public double SelectionRange
        {
            get
            {
                if (trackTimeline.Selection)
                    return (trackTimeline.SelectionEnd - trackTimeline.SelectionStart) / 1000.0;

                return _player.MediaInfo.Format.duration;
            }
        }

        public void StartSection()
        {
            // The start moves only if it stays before the end. The comparison is done in
            // milliseconds.
            if(trackTimeline.SelectionEnd > (int)(_player.Position * 1000))
            SelectionStart = _player.Position;
        }

        public void EndSection()
        {
            // The end moves only if it lands after the current start.
            if(SelectionStart < _player.Position)
            SelectionEnd = _player.Position;
        }

        public void ResetSection()
        {
            // Both set to 0, meaning the selection covers the whole clip.
            SelectionStart = 0;
            SelectionEnd = 0;
        }

        /// <summary>
        /// Does the same work as the mute button handler and stores the new mute flag in
        /// desktopConfig.
        /// </summary>
        public void AudioMuteToggle()
        {
            _volumeOn = !_volumeOn;

            SkinVolume(_volumeOn);
            _player.Volume = _volumeOn ? trackBarVolume.Value : 0;
            desktopConfig.volumeMute = !_volumeOn;
        }

        public void AudioVolumeUp()
        {
            // Changes only the trackbar, whose range is 0–100. The player volume is set in
            // volumeBar_VolumeChanged, which is wired to the trackbar's Scroll event.
            trackBarVolume.Value += 10;
        }

        public void AudioVolumeDown()
        {
            trackBarVolume.Value -= 10;
        }

        private void volumeBar_MuteChanged(object sender, EventArgs e)
        {
            _volumeOn = !_volumeOn;

            SkinVolume(_volumeOn);
            _player.Volume = _volumeOn ? trackBarVolume.Value : 0;
            desktopConfig.volumeMute = !_volumeOn;
        }
        private void volumeBar_VolumeChanged(object sender, EventArgs e)
        {
            _player.Volume = _volumeOn ? trackBarVolume.Value : 0;
            // The level is saved even while muted, so unmuting brings back the last chosen level.
            desktopConfig.volumeLevel = trackBarVolume.Value;
        }

        private void trackTimeline_SelectionStartChanged(object sender, EventArgs e)
        {
            // Sends the new start to the player in seconds, then notifies listeners with null
            // event args.
            _player.SelectionStart = trackTimeline.SelectionStart / 1000.0;

            if (SelectionStartChanged != null)
                SelectionStartChanged(this, null);
        }

        private void trackTimeline_SelectionEndChanged(object sender, EventArgs e)
        {
            // An end handle at Maximum is sent as 0, meaning the end of the clip.
            _player.SelectionEnd = (trackTimeline.SelectionEnd == trackTimeline.Maximum) ? 0 : trackTimeline.SelectionEnd / 1000.0;

            if (SelectionEndChanged != null)
                SelectionEndChanged(this, null);
        }

        DesktopConfig desktopConfig;
        internal void SetupDesktop(DesktopConfig desktopConfig)
        {
            this.desktopConfig = desktopConfig;
            // Restores the saved mute state, which also sets _volumeOn and enables or disables the
            // trackbar, then the saved level. The player's volume is applied later, in Update.
            SkinVolume(!desktopConfig.volumeMute);
            trackBarVolume.Value = desktopConfig.volumeLevel;
        }
        /// <summary>
        /// The single place that keeps the mute icon, the trackbar's enabled state and _volumeOn
        /// consistent.
        /// </summary>
        private void SkinVolume(bool on)
        {
            buttonVolumeMute.Image = on ? VReveal.Properties.Resources.volume_on_icon : VReveal.Properties.Resources.volume_off_icon;
            trackBarVolume.Enabled = on;
            _volumeOn = on;
        }

        internal void LoadVideoSettings(VideoSettings videoSettings)
        {
            // Saved bounds are applied only if either one is non-zero; otherwise the selection
            // resets to the whole clip. In both cases the end is set before the start, and the
            // selection is turned on afterwards.
            if(videoSettings.selectionEnd > 0 || videoSettings.selectionStart > 0)
            {
                SelectionEnd = videoSettings.selectionEnd;
                SelectionStart = videoSettings.selectionStart;
            }
            else
            {
                SelectionEnd = 0;
                SelectionStart = 0;
            }

            trackTimeline.Selection = true;
        }

        internal void SetPlayerOnly(bool playerOnly)
        {
            // The maximize button appears, unchecked, only in player-only mode.
            if (playerOnly)
            {
                buttonMaximize.Visible = true;
                buttonMaximize.Checked = false;
            }
            else
            {
                buttonMaximize.Visible = false;
            }
        }

        /// <summary>
        /// Centers the fix button, separator5 and the compare button as one group. For a width of
        /// 600 and widths 100+4+100, the offset is 198, so the three start at 198, 298 and 302.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            int w = this.buttonOneClickFix.Width + this.separator5.Width + this.buttonCompare.Width;
            int offset = (this.Width - w) / 2;

            this.buttonOneClickFix.Left = offset;
            this.separator5.Left = this.buttonOneClickFix.Right;
            this.buttonCompare.Left = this.separator5.Right;
         
            base.OnLayout(e);
        }

        private void checkBoxLoop_StateChanged(object sender, int newState)
        {
            switch(newState)
            {
                // The designer gives states 0 and 1 the same icon, so the tooltip is what tells
                // them apart.
                case 0: // off
                    toolTip1.SetToolTip(checkBoxLoop, "Repeat Off");
                    break;
                case 1: // on
                    toolTip1.SetToolTip(checkBoxLoop, "Repeat On");
                    break;
                case 2: // on all
                    toolTip1.SetToolTip(checkBoxLoop, "Repeat All");
                    break;
                default:
                    toolTip1.SetToolTip(checkBoxLoop, "");
                    break;
            }
        }

        /// <summary>
        /// Pauses while the thumb is dragged and records that playback was running.
        /// </summary>
        private void trackTimeline_StartThumbDrag(object sender, EventArgs e)
        {
            if(_player.Playing)
            {
                _playerPlayingBeforeThumbDrag = true;
                Pause();
            }
        }

        bool _playerPlayingBeforeThumbDrag = false;
        /// <summary>
        /// Playback resumes only if the drag started during playback, and the flag is cleared so
        /// the next drag starts clean.
        /// </summary>
        private void trackTimeline_EndThumbDrag(object sender, EventArgs e)
        {
            if(_playerPlayingBeforeThumbDrag)
            {
                _playerPlayingBeforeThumbDrag = false;
                Play();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the ToolTip and the Theme created in InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer setup. It nests the timeline and panelControls inside groupBox, and the
        /// trackbar and mute button inside panelVolumeBar. It wires the timeline's drag, position
        /// and selection events, the trackbar's Scroll, the mute click and the loop state changes.
        /// Sizes and positions come from resources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlayerControls));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.buttonRotate = new DraneNia.Skin.Button();
            this.theme1 = new DraneNia.Skin.vRevealTheme.Theme(this.components);
            this.buttonFullScreen = new DraneNia.Skin.Button();
            this.buttonOneClickFix = new DraneNia.Skin.Button();
            this.buttonCompare = new DraneNia.Skin.Button();
            this.trackBarVolume = new DraneNia.Skin.TrackBar();
            this.buttonMaximize = new DraneNia.Skin.Button();
            this.checkBoxLoop = new VReveal.Controls.NStatesButton();
            this.groupBox = new DraneNia.Skin.GroupBox();
            this.trackTimeline = new VReveal.Controls.Timeline();
            this.panelControls = new DraneNia.Skin.Panel();
            this.labelPosition = new DraneNia.Skin.Label();
            this.separator5 = new DraneNia.Skin.Separator();
            this.separator1 = new DraneNia.Skin.Separator();
            this.separator3 = new DraneNia.Skin.Separator();
            this.separator2 = new DraneNia.Skin.Separator();
            this.buttonPlay = new DraneNia.Skin.Button();
            this.panelVolumeBar = new System.Windows.Forms.Panel();
            this.buttonVolumeMute = new DraneNia.Skin.Button();
            this.separator4 = new DraneNia.Skin.Separator();
            this.groupBox.SuspendLayout();
            this.panelControls.SuspendLayout();
            this.panelVolumeBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonRotate
            // 
            this.buttonRotate.AccessibleDescription = null;
            this.buttonRotate.AccessibleName = null;
            resources.ApplyResources(this.buttonRotate, "buttonRotate");
            this.buttonRotate.BackColor = System.Drawing.Color.Transparent;
            this.buttonRotate.BackgroundImage = null;
            this.buttonRotate.Checked = false;
            this.buttonRotate.CheckOnClick = false;
            this.buttonRotate.CornerSize = new System.Drawing.Size(0, 0);
            this.buttonRotate.CustomCornerSize = false;
            this.buttonRotate.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonRotate.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.buttonRotate.Image = VReveal.Properties.Resources.rotate_icon;
            this.buttonRotate.ImageDown = null;
            this.buttonRotate.ImageOver = null;
            this.buttonRotate.ImageSet = "filter_small";
            this.buttonRotate.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonRotate.Name = "buttonRotate";
            this.buttonRotate.OverlayImage = null;
            this.buttonRotate.RadioButton = false;
            this.buttonRotate.ReceiveMouseEvents = true;
            this.buttonRotate.TabStop = false;
            this.buttonRotate.TextImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonRotate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonRotate.Theme = this.theme1;
            this.toolTip1.SetToolTip(this.buttonRotate, resources.GetString("buttonRotate.ToolTip"));
            // 
            // buttonFullScreen
            // 
            this.buttonFullScreen.AccessibleDescription = null;
            this.buttonFullScreen.AccessibleName = null;
            resources.ApplyResources(this.buttonFullScreen, "buttonFullScreen");
            this.buttonFullScreen.BackColor = System.Drawing.Color.Transparent;
            this.buttonFullScreen.BackgroundImage = null;
            this.buttonFullScreen.Checked = false;
            this.buttonFullScreen.CheckOnClick = false;
            this.buttonFullScreen.CornerSize = new System.Drawing.Size(0, 0);
            this.buttonFullScreen.CustomCornerSize = false;
            this.buttonFullScreen.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonFullScreen.Image = VReveal.Properties.Resources.fullscreen_icon;
            this.buttonFullScreen.ImageDown = null;
            this.buttonFullScreen.ImageOver = null;
            this.buttonFullScreen.ImageSet = "filter_small";
            this.buttonFullScreen.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonFullScreen.Name = "buttonFullScreen";
            this.buttonFullScreen.OverlayImage = null;
            this.buttonFullScreen.RadioButton = false;
            this.buttonFullScreen.ReceiveMouseEvents = true;
            this.buttonFullScreen.TabStop = false;
            this.buttonFullScreen.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonFullScreen.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.buttonFullScreen.Theme = this.theme1;
            this.toolTip1.SetToolTip(this.buttonFullScreen, resources.GetString("buttonFullScreen.ToolTip"));
            // 
            // buttonOneClickFix
            // 
            this.buttonOneClickFix.AccessibleDescription = null;
            this.buttonOneClickFix.AccessibleName = null;
            resources.ApplyResources(this.buttonOneClickFix, "buttonOneClickFix");
            this.buttonOneClickFix.BackColor = System.Drawing.Color.Transparent;
            this.buttonOneClickFix.BackgroundImage = null;
            this.buttonOneClickFix.Checked = false;
            this.buttonOneClickFix.CheckOnClick = true;
            this.buttonOneClickFix.CornerSize = new System.Drawing.Size(0, 0);
            this.buttonOneClickFix.CustomCornerSize = false;
            this.buttonOneClickFix.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonOneClickFix.ForeColor = System.Drawing.Color.White;
            this.buttonOneClickFix.Image = VReveal.Properties.Resources.modified_icon_up;
            this.buttonOneClickFix.ImageDown = null;
            this.buttonOneClickFix.ImageOver = null;
            this.buttonOneClickFix.ImageSet = "filter_small";
            this.buttonOneClickFix.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonOneClickFix.Name = "buttonOneClickFix";
            this.buttonOneClickFix.OverlayImage = null;
            this.buttonOneClickFix.RadioButton = false;
            this.buttonOneClickFix.ReceiveMouseEvents = true;
            this.buttonOneClickFix.TabStop = false;
            this.buttonOneClickFix.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonOneClickFix.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonOneClickFix.Theme = this.theme1;
            this.toolTip1.SetToolTip(this.buttonOneClickFix, resources.GetString("buttonOneClickFix.ToolTip"));
            // 
            // buttonCompare
            // 
            this.buttonCompare.AccessibleDescription = null;
            this.buttonCompare.AccessibleName = null;
            resources.ApplyResources(this.buttonCompare, "buttonCompare");
            this.buttonCompare.BackColor = System.Drawing.Color.Transparent;
            this.buttonCompare.BackgroundImage = null;
            this.buttonCompare.Checked = false;
            this.buttonCompare.CheckOnClick = true;
            this.buttonCompare.CornerSize = new System.Drawing.Size(0, 0);
            this.buttonCompare.CustomCornerSize = false;
            this.buttonCompare.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonCompare.ForeColor = System.Drawing.Color.White;
            this.buttonCompare.Image = VReveal.Properties.Resources.compare_icon;
            this.buttonCompare.ImageDown = null;
            this.buttonCompare.ImageOver = null;
            this.buttonCompare.ImageSet = "filter_small";
            this.buttonCompare.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonCompare.Name = "buttonCompare";
            this.buttonCompare.OverlayImage = null;
            this.buttonCompare.RadioButton = false;
            this.buttonCompare.ReceiveMouseEvents = true;
            this.buttonCompare.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonCompare.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonCompare.Theme = this.theme1;
            this.toolTip1.SetToolTip(this.buttonCompare, resources.GetString("buttonCompare.ToolTip"));
            // 
            // trackBarVolume
            // 
            this.trackBarVolume.AccessibleDescription = null;
            this.trackBarVolume.AccessibleName = null;
            resources.ApplyResources(this.trackBarVolume, "trackBarVolume");
            this.trackBarVolume.BackColor = System.Drawing.Color.Transparent;
            this.trackBarVolume.BackgroundImage = null;
            this.trackBarVolume.CornerSize = new System.Drawing.Size(0, 0);
            this.trackBarVolume.CustomCornerSize = false;
            this.trackBarVolume.CustomHotPoint = false;
            this.trackBarVolume.DefaultValue = -1;
            this.trackBarVolume.DrawFocusedRect = false;
            this.trackBarVolume.Font = null;
            this.trackBarVolume.HasSelection = true;
            this.trackBarVolume.HotPoint = new System.Drawing.Point(0, 0);
            this.trackBarVolume.ImageSet = "trackbar";
            this.trackBarVolume.LargeChange = 1;
            this.trackBarVolume.LockingValue = -1;
            this.trackBarVolume.Maximum = 100;
            this.trackBarVolume.Minimum = 0;
            this.trackBarVolume.MinimumSelection = 0;
            this.trackBarVolume.Name = "trackBarVolume";
            this.trackBarVolume.ProcessMouseWheel = true;
            this.trackBarVolume.ReceiveMouseEvents = true;
            this.trackBarVolume.SelectionEnd = 0;
            this.trackBarVolume.SelectionStart = 0;
            this.trackBarVolume.ShowTickMarks = DraneNia.Skin.TrackBar.TickMarks.None;
            this.trackBarVolume.SmallChange = 1;
            this.trackBarVolume.Theme = this.theme1;
            this.trackBarVolume.TickFrequency = 1;
            this.toolTip1.SetToolTip(this.trackBarVolume, resources.GetString("trackBarVolume.ToolTip"));
            this.trackBarVolume.Value = 50;
            this.trackBarVolume.Scroll += new System.EventHandler(this.volumeBar_VolumeChanged);
            // 
            // buttonMaximize
            // 
            this.buttonMaximize.AccessibleDescription = null;
            this.buttonMaximize.AccessibleName = null;
            resources.ApplyResources(this.buttonMaximize, "buttonMaximize");
            this.buttonMaximize.BackColor = System.Drawing.Color.Transparent;
            this.buttonMaximize.BackgroundImage = null;
            this.buttonMaximize.Checked = false;
            this.buttonMaximize.CheckOnClick = true;
            this.buttonMaximize.CornerSize = new System.Drawing.Size(0, 0);
            this.buttonMaximize.CustomCornerSize = false;
            this.buttonMaximize.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonMaximize.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.buttonMaximize.Image = VReveal.Properties.Resources.edit_icon;
            this.buttonMaximize.ImageDown = null;
            this.buttonMaximize.ImageOver = null;
            this.buttonMaximize.ImageSet = "filter_small";
            this.buttonMaximize.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonMaximize.Name = "buttonMaximize";
            this.buttonMaximize.OverlayImage = null;
            this.buttonMaximize.RadioButton = false;
            this.buttonMaximize.ReceiveMouseEvents = true;
            this.buttonMaximize.TabStop = false;
            this.buttonMaximize.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonMaximize.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.buttonMaximize.Theme = this.theme1;
            this.toolTip1.SetToolTip(this.buttonMaximize, resources.GetString("buttonMaximize.ToolTip"));
            // 
            // checkBoxLoop
            // 
            this.checkBoxLoop.AccessibleDescription = null;
            this.checkBoxLoop.AccessibleName = null;
            resources.ApplyResources(this.checkBoxLoop, "checkBoxLoop");
            this.checkBoxLoop.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxLoop.BackgroundImage = null;
            this.checkBoxLoop.Checked = false;
            this.checkBoxLoop.CheckOnClick = false;
            this.checkBoxLoop.CornerSize = new System.Drawing.Size(0, 0);
            this.checkBoxLoop.CurrentState = 0;
            this.checkBoxLoop.CustomCornerSize = false;
            this.checkBoxLoop.DialogResult = System.Windows.Forms.DialogResult.None;
            this.checkBoxLoop.Font = null;
            this.checkBoxLoop.Image = VReveal.Properties.Resources.loop_icon;
            this.checkBoxLoop.ImageDown = null;
            this.checkBoxLoop.ImageOver = null;
            this.checkBoxLoop.Images = new System.Drawing.Image[] {
                VReveal.Properties.Resources.loop_icon,
                VReveal.Properties.Resources.loop_icon,
                VReveal.Properties.Resources.loopall_icon};
            this.checkBoxLoop.ImageSet = "filter_small";
            this.checkBoxLoop.ImageSize = new System.Drawing.Size(0, 0);
            this.checkBoxLoop.Name = "checkBoxLoop";
            this.checkBoxLoop.NumberOfStates = 3;
            this.checkBoxLoop.OverlayImage = null;
            this.checkBoxLoop.RadioButton = false;
            this.checkBoxLoop.ReceiveMouseEvents = true;
            this.checkBoxLoop.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxLoop.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.checkBoxLoop.Theme = this.theme1;
            this.toolTip1.SetToolTip(this.checkBoxLoop, resources.GetString("checkBoxLoop.ToolTip"));
            this.checkBoxLoop.StateChanged += new VReveal.Controls.StateChangedDelegate(this.checkBoxLoop_StateChanged);
            // 
            // groupBox
            // 
            this.groupBox.AccessibleDescription = null;
            this.groupBox.AccessibleName = null;
            resources.ApplyResources(this.groupBox, "groupBox");
            this.groupBox.BackColor = System.Drawing.Color.Transparent;
            this.groupBox.BackgroundImage = null;
            this.groupBox.BackOpacity = 192;
            this.groupBox.Controls.Add(this.trackTimeline);
            this.groupBox.Controls.Add(this.panelControls);
            this.groupBox.Corners = new System.Windows.Forms.Padding(0);
            this.groupBox.CustomCornerSize = false;
            this.groupBox.Font = null;
            this.groupBox.ImageSet = "";
            this.groupBox.Name = "groupBox";
            this.groupBox.Opacity = 100;
            this.groupBox.ReceiveMouseEvents = true;
            this.groupBox.Theme = this.theme1;
            this.toolTip1.SetToolTip(this.groupBox, resources.GetString("groupBox.ToolTip"));
            // 
            // trackTimeline
            // 
            this.trackTimeline.AccessibleDescription = null;
            this.trackTimeline.AccessibleName = null;
            resources.ApplyResources(this.trackTimeline, "trackTimeline");
            this.trackTimeline.BackColor = System.Drawing.Color.Transparent;
            this.trackTimeline.BackgroundImage = null;
            this.trackTimeline.FadeInLength = 0;
            this.trackTimeline.FadeOutLength = 0;
            this.trackTimeline.Font = null;
            this.trackTimeline.HasFadeIn = true;
            this.trackTimeline.HasFadeOut = true;
            this.trackTimeline.Maximum = 100;
            this.trackTimeline.MinimumSelection = 0;
            this.trackTimeline.MinimumSize = new System.Drawing.Size(100, 28);
            this.trackTimeline.Name = "trackTimeline";
            this.trackTimeline.Selection = true;
            this.trackTimeline.SelectionEnd = 100;
            this.trackTimeline.SelectionStart = 0;
            this.trackTimeline.StripeImage = null;
            this.toolTip1.SetToolTip(this.trackTimeline, resources.GetString("trackTimeline.ToolTip"));
            this.trackTimeline.Value = 0;
            this.trackTimeline.EndThumbDrag += new System.EventHandler(this.trackTimeline_EndThumbDrag);
            this.trackTimeline.SelectionStartChanged += new System.EventHandler(this.trackTimeline_SelectionStartChanged);
            this.trackTimeline.StartThumbDrag += new System.EventHandler(this.trackTimeline_StartThumbDrag);
            this.trackTimeline.SelectionEndChanged += new System.EventHandler(this.trackTimeline_SelectionEndChanged);
            this.trackTimeline.PositionChanged += new System.EventHandler(this.trackTimeline_PositionChanged);
            // 
            // panelControls
            // 
            this.panelControls.AccessibleDescription = null;
            this.panelControls.AccessibleName = null;
            resources.ApplyResources(this.panelControls, "panelControls");
            this.panelControls.BackgroundImage = null;
            this.panelControls.Controls.Add(this.labelPosition);
            this.panelControls.Controls.Add(this.separator5);
            this.panelControls.Controls.Add(this.separator1);
            this.panelControls.Controls.Add(this.buttonRotate);
            this.panelControls.Controls.Add(this.buttonOneClickFix);
            this.panelControls.Controls.Add(this.separator3);
            this.panelControls.Controls.Add(this.checkBoxLoop);
            this.panelControls.Controls.Add(this.separator2);
            this.panelControls.Controls.Add(this.buttonPlay);
            this.panelControls.Controls.Add(this.buttonCompare);
            this.panelControls.Controls.Add(this.panelVolumeBar);
            this.panelControls.Controls.Add(this.buttonMaximize);
            this.panelControls.Controls.Add(this.separator4);
            this.panelControls.Controls.Add(this.buttonFullScreen);
            this.panelControls.Font = null;
            this.panelControls.Name = "panelControls";
            this.panelControls.ReceiveMouseEvents = true;
            this.panelControls.Theme = null;
            this.toolTip1.SetToolTip(this.panelControls, resources.GetString("panelControls.ToolTip"));
            // 
            // labelPosition
            // 
            this.labelPosition.AccessibleDescription = null;
            this.labelPosition.AccessibleName = null;
            resources.ApplyResources(this.labelPosition, "labelPosition");
            this.labelPosition.BackColor = System.Drawing.Color.Transparent;
            this.labelPosition.BackgroundImage = null;
            this.labelPosition.BulletChar = "";
            this.labelPosition.BulletFont = null;
            this.labelPosition.CornerSize = new System.Drawing.Size(0, 0);
            this.labelPosition.CustomCornerSize = false;
            this.labelPosition.ForeColor = System.Drawing.Color.White;
            this.labelPosition.ImageSet = "button";
            this.labelPosition.Name = "labelPosition";
            this.labelPosition.ReceiveMouseEvents = true;
            this.labelPosition.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelPosition.Theme = this.theme1;
            this.toolTip1.SetToolTip(this.labelPosition, resources.GetString("labelPosition.ToolTip"));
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
            // separator1
            // 
            this.separator1.AccessibleDescription = null;
            this.separator1.AccessibleName = null;
            resources.ApplyResources(this.separator1, "separator1");
            this.separator1.BackgroundImage = null;
            this.separator1.CornerSize = new System.Drawing.Size(0, 0);
            this.separator1.CustomCornerSize = false;
            this.separator1.Font = null;
            this.separator1.ForeColor = System.Drawing.Color.Transparent;
            this.separator1.ImageSet = "button";
            this.separator1.Name = "separator1";
            this.separator1.Orientation = DraneNia.Skin.Separator.SeparatorOrientation.Vertical;
            this.separator1.ReceiveMouseEvents = true;
            this.separator1.Theme = null;
            this.toolTip1.SetToolTip(this.separator1, resources.GetString("separator1.ToolTip"));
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
            // separator2
            // 
            this.separator2.AccessibleDescription = null;
            this.separator2.AccessibleName = null;
            resources.ApplyResources(this.separator2, "separator2");
            this.separator2.BackgroundImage = null;
            this.separator2.CornerSize = new System.Drawing.Size(0, 0);
            this.separator2.CustomCornerSize = false;
            this.separator2.Font = null;
            this.separator2.ForeColor = System.Drawing.Color.Transparent;
            this.separator2.ImageSet = "button";
            this.separator2.Name = "separator2";
            this.separator2.Orientation = DraneNia.Skin.Separator.SeparatorOrientation.Vertical;
            this.separator2.ReceiveMouseEvents = true;
            this.separator2.Theme = null;
            this.toolTip1.SetToolTip(this.separator2, resources.GetString("separator2.ToolTip"));
            // 
            // buttonPlay
            // 
            this.buttonPlay.AccessibleDescription = null;
            this.buttonPlay.AccessibleName = null;
            resources.ApplyResources(this.buttonPlay, "buttonPlay");
            this.buttonPlay.BackColor = System.Drawing.Color.Transparent;
            this.buttonPlay.BackgroundImage = null;
            this.buttonPlay.Checked = false;
            this.buttonPlay.CheckOnClick = false;
            this.buttonPlay.CornerSize = new System.Drawing.Size(10, 10);
            this.buttonPlay.CustomCornerSize = false;
            this.buttonPlay.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonPlay.Image = VReveal.Properties.Resources.play_icon;
            this.buttonPlay.ImageDown = null;
            this.buttonPlay.ImageOver = null;
            this.buttonPlay.ImageSet = "filter_small";
            this.buttonPlay.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonPlay.Name = "buttonPlay";
            this.buttonPlay.OverlayImage = null;
            this.buttonPlay.RadioButton = false;
            this.buttonPlay.ReceiveMouseEvents = true;
            this.buttonPlay.TabStop = false;
            this.buttonPlay.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonPlay.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.buttonPlay.Theme = this.theme1;
            this.toolTip1.SetToolTip(this.buttonPlay, resources.GetString("buttonPlay.ToolTip"));
            // 
            // panelVolumeBar
            // 
            this.panelVolumeBar.AccessibleDescription = null;
            this.panelVolumeBar.AccessibleName = null;
            resources.ApplyResources(this.panelVolumeBar, "panelVolumeBar");
            this.panelVolumeBar.BackColor = System.Drawing.Color.Transparent;
            this.panelVolumeBar.BackgroundImage = null;
            this.panelVolumeBar.Controls.Add(this.trackBarVolume);
            this.panelVolumeBar.Controls.Add(this.buttonVolumeMute);
            this.panelVolumeBar.Font = null;
            this.panelVolumeBar.Name = "panelVolumeBar";
            this.toolTip1.SetToolTip(this.panelVolumeBar, resources.GetString("panelVolumeBar.ToolTip"));
            // 
            // buttonVolumeMute
            // 
            this.buttonVolumeMute.AccessibleDescription = null;
            this.buttonVolumeMute.AccessibleName = null;
            resources.ApplyResources(this.buttonVolumeMute, "buttonVolumeMute");
            this.buttonVolumeMute.BackColor = System.Drawing.Color.Transparent;
            this.buttonVolumeMute.BackgroundImage = null;
            this.buttonVolumeMute.Checked = false;
            this.buttonVolumeMute.CheckOnClick = false;
            this.buttonVolumeMute.CornerSize = new System.Drawing.Size(0, 0);
            this.buttonVolumeMute.CustomCornerSize = true;
            this.buttonVolumeMute.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonVolumeMute.Font = null;
            this.buttonVolumeMute.Image = VReveal.Properties.Resources.volume_on_icon;
            this.buttonVolumeMute.ImageDown = null;
            this.buttonVolumeMute.ImageOver = null;
            this.buttonVolumeMute.ImageSet = "";
            this.buttonVolumeMute.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonVolumeMute.Name = "buttonVolumeMute";
            this.buttonVolumeMute.OverlayImage = null;
            this.buttonVolumeMute.RadioButton = false;
            this.buttonVolumeMute.ReceiveMouseEvents = true;
            this.buttonVolumeMute.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonVolumeMute.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.buttonVolumeMute.Theme = this.theme1;
            this.toolTip1.SetToolTip(this.buttonVolumeMute, resources.GetString("buttonVolumeMute.ToolTip"));
            this.buttonVolumeMute.Click += new System.EventHandler(this.volumeBar_MuteChanged);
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
            // PlayerControls
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(30, 30, 33);
            this.BackgroundImage = null;
            this.Controls.Add(this.groupBox);
            this.Font = null;
            this.Name = "PlayerControls";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.groupBox.ResumeLayout(false);
            this.panelControls.ResumeLayout(false);
            this.panelVolumeBar.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
