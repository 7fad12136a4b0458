/*
 * Runs a transparent overlay window that sits over the video area of a FixPlayer and shows status
 * panels, zoom and compare labels, a reprocessing animation, previous/next video buttons and an
 * upgrade button. The constructor hooks mouse, layout and player events, and from then on
 * everything is event driven: layout events call PositionInfoPanels to keep the overlay and its
 * panels aligned with the player host. A half-second timer rebuilds the info line and fades the
 * overlay out after the cursor stays still during playback, while mouse movement fades it back in.
 * Navigation buttons ask subscribers through the ShowNextButton and ShowPrevButton events whether
 * they may be shown.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using DraneNia.Core;
using DraneNia.Player;
using DraneNia.Tools;
using DraneNia.Skin;
using DraneNia.Skin.vRevealTheme;

using VReveal.Properties;
using System.Timers;
using System.Globalization;


namespace VReveal.Fix
{
    //------------------------------------------------------------

    [Serializable]
    public partial class PlayerDecorator : TransparentControl
    {
        /// <summary>
        /// Handlers answer whether a navigation button may be shown; with several subscribers, the
        /// value returned by the last one is what the caller receives.
        /// </summary>
        public delegate bool ShowNavigationButtonDelegate(PlayerDecorator sender);
        public event ShowNavigationButtonDelegate ShowNextButton;
        public event ShowNavigationButtonDelegate ShowPrevButton;
        public event EventHandler SelectNextVideo;
        public event EventHandler SelectPrevVideo;

        /// <summary>
        /// Ticks every 500 ms on the UI thread; drives UpdateInfoDisplay and the idle-cursor
        /// fade-out.
        /// </summary>
        System.Timers.Timer timerFramerate;

        Player _player;
        FixPlayer _fixPlayer;
        Form _owner;
        /// <summary>
        /// Padding of the FixPlayer as it was at construction, restored by SetPlayerOnly(false)
        /// after player-only mode has set it to zero.
        /// </summary>
        Padding _fixPlayerPadding;

        /// <summary>
        /// Number of consecutive timer ticks during playback in which the cursor has not moved; any
        /// movement resets it to 0.
        /// </summary>
        int _stripeSelectionHideCnt = 0;
        /// <summary>
        /// Cursor position sampled at the last timer tick, compared by ShowPlayerControls and
        /// timerFramerate_Elapsed to detect movement.
        /// </summary>
        Point _mousePosition = Point.Empty;
        bool _panoramaEventsHooked = false;
        bool showFramerate = true;
        double prevRealFramerate = 0;
   
        //------------------------------------------------------

        public PlayerDecorator(FixPlayer fixPlayer, Form owner)
        {
            // Set before InitializeComponent; the mouse handlers read Selectable to decide whether
            // panelInfo or the host control is the source whose events count.
            this.Selectable = true;

            InitializeComponent();

            Tools.FontPatcher.SetSystemFont(this);

            // The overlay keeps references to both the wrapped Player and its FixPlayer container;
            // most handlers read state from both.
            _player = fixPlayer.player;
            _fixPlayer = fixPlayer;
            _owner = owner;

            this.Owner = _owner;
            // The window is made with the player, so dialogs opened later stack above it (under
            // X11 a new window goes on top of those made before).
            this.CreateHandle();

            // panelInfo and the host control share the same move and click handlers, which filter
            // by sender according to Selectable.
            panelInfo.MouseMove += new MouseEventHandler(player_MouseMove);
            panelInfo.MouseClick += new MouseEventHandler(player_MouseClick);
            _player.HostControl.MouseMove += new MouseEventHandler(player_MouseMove);
            _player.HostControl.MouseClick += new MouseEventHandler(player_MouseClick);

            // Host control layout repositions the overlay while a video is shown; FixPlayer layout
            // covers the case where the host is hidden.
            _player.HostControl.Layout += new LayoutEventHandler(player_Layout);
            _fixPlayer.Layout += new LayoutEventHandler(fixPlayer_Layout);

            _player.ZoomChanged += new EventHandler(player_ZoomChanged);
            _player.CompareModeChanged += new EventHandler(player_CompareModeChanged);
            _player.PlayerShown += new EventHandler(player_PlayerShown);
            _player.PlayerHidden += new EventHandler(player_PlayerHidden);
            _player.ReprocessStarted += new EventHandler(_player_ReprocessStarted);
            _player.ReprocessStopped += new EventHandler(_player_ReprocessStopped);
            _player.HostControl.MouseEnter += new EventHandler(_MouseEnter);
            _player.HostControl.MouseLeave += new EventHandler(_MouseLeave);

            // The preloader is started once here, and from then on its visibility is switched by
            // the reprocess events.
            InitAnimPreloader();
            CreateTimers();
            SetUpgradePremiumVisible(true);

            // Captured after the hooks and before any SetPlayerOnly call, so it holds the padding
            // to return to in normal mode.
            _fixPlayerPadding = _fixPlayer.Padding;

            this.FadeOutComplete += new EventHandler(PlayerDecorator_FadeOutComplete);
            // The overlay starts fully transparent; the first mouse movement over the player fades
            // it in.
            this.Opacity = 0;   
        }

        /// <summary>
        /// Turns Visible back on after a fade-out so that a later FadeIn, which only raises
        /// Opacity, can make the overlay appear again.
        /// </summary>
        private void PlayerDecorator_FadeOutComplete(object sender, EventArgs e)
        {
            if (!this.Visible)
                this.Visible = true;
        }

        //--------------------------------------------------
        // Methods
        //--------------------------------------------------

        public void SetUpgradePremiumVisible(bool visible)
        {
            // Passing true does not force the button on: it appears only in design mode or when
            // the protection layer reports a trial version.
            if (visible)
            {
                buttonUpgradePremium.Visible = _player.IsDesignMode() || DraneNia.Protection.DrmUtil.Protection.IsTrialVersion();
            }
            else
            {
                buttonUpgradePremium.Visible = false;
            }
        }

        /// <summary>
        /// Any mouse movement may fade the overlay in; the cursor then changes to a hand only while
        /// it is over the link text inside panelInfo.
        /// </summary>
        private void player_MouseMove(object sender, MouseEventArgs e)
        {
            ShowPlayerControls(e.Location);
            // Only one source is honoured: panelInfo when the overlay is selectable, otherwise the
            // host control beneath it.
            var hitTestOnPlayerBox = (sender == panelInfo && Selectable) || sender == _player.HostControl && !Selectable;

            if (hitTestOnPlayerBox)
            {
                // The event location is mapped through screen coordinates into panelInfo's client
                // space before hit-testing the link.
                Point pt = panelInfo.PointToClient(this.PointToScreen(e.Location));
                if(panelInfo.Bounds.Contains(pt))
                    _player.HostControl.Cursor = panelInfo.HitTestLink(pt) ? Cursors.Hand : Cursors.Default;
            }
        }

        /// <summary>
        /// Opens a help page in the browser when the link text of panelInfo is clicked; the link
        /// text itself is set by UpdateInfoDisplay.
        /// </summary>
        private void player_MouseClick(object sender, MouseEventArgs e)
        {
            var hitTestOnPlayerBox = (sender == panelInfo && Selectable) || sender == _player.HostControl && !Selectable;
            if (hitTestOnPlayerBox)
            {
                Point pt = panelInfo.PointToClient(this.PointToScreen(e.Location));
                if (panelInfo.Bounds.Contains(pt) && panelInfo.HitTestLink(pt))
                {
                    string linkUrl = "";
                    // The page is chosen by comparing the current link text with the same
                    // localized strings UpdateInfoDisplay assigns; any other text leaves linkUrl
                    // empty and nothing is opened.
                    if (panelInfo.LinkText == Localization.useString("strLocGPUNo"))
                    {
                        linkUrl = "http://redirect.example/app/v3/no_compatible_gpu";
                    }
                    else if (panelInfo.LinkText == Localization.useString("strLocGPULlanoVisionOn"))
                    {
                        linkUrl = "http://redirect.example/app/v3/vision";
                    }
                    if (linkUrl != "")
                    {
                        // A failure to launch the browser is swallowed so a click never raises an
                        // error to the user.
                        try
                        {
                            HttpHelper.OpenInBrowser(linkUrl);
                        }
                        catch (Exception) { }
                    }
                }
            }
        }

        //-----------------------------------------------------
        private void ShowPlayerControls(Point mousept)
        {
            // Compares against the position stored by the last timer tick, so only real cursor
            // motion counts; resetting the idle counter postpones the next automatic fade-out.
            if (Cursor.Position != _mousePosition)
            {
                _stripeSelectionHideCnt = 0;
                this.FadeIn(false, false);    // fade in whole player
            }
        }

        //--------------------------------------------------
        // player event handlers
        //--------------------------------------------------
        private void player_PlayerHidden(object sender, EventArgs e)
        {
        }

        private void player_PlayerShown(object sender, EventArgs e)
        {
            // Nothing is done here beyond the checks; both branches are empty.
            if (!_player.Opened)
            {
                if (_player.LockFrame)
                {
                }
            }
        }

        /// <summary>
        /// The original and enhanced labels follow compare mode only while a video is open; changes
        /// with no video leave them as they were.
        /// </summary>
        private void player_CompareModeChanged(object sender, EventArgs e)
        {
            if (_player.Opened)
            {
                panelOriginal.Visible = _player.CompareMode;
                panelEnhanced.Visible = _player.CompareMode;
            }
        }

        private void player_Layout(object sender, LayoutEventArgs e)
        {
            PositionInfoPanels();
        }

        /// <summary>
        /// When a video is present the host control's own Layout event already calls
        /// PositionInfoPanels, so this path only handles the hidden-host case.
        /// </summary>
        private void fixPlayer_Layout(object sender, LayoutEventArgs e)
        {
            if(!_fixPlayer.playerHost.Visible) // only update visible when no video present
                PositionInfoPanels();
        }

        /// <summary>
        /// Shows the zoom level as a whole percentage, truncated: a zoom of 1.5 gives "150%", 0.05
        /// gives "05%" because of the two-digit format; the panel hides itself after its auto-hide
        /// interval.
        /// </summary>
        private void player_ZoomChanged(object sender, EventArgs e)
        {
            if (_player.Opened)
            {
                string loczm = Localization.useString("strLocZoomTo");
                panelZoom.Text = string.Format("{0:00}%", (int)(_player.Zoom * 100));
                panelZoom.Visible = true;
            }
        }

        //-------------------------------------------------
        // Init

        private void CreateTimers()
        {
            // SynchronizingObject makes Elapsed run on the host control's UI thread, which the
            // handler needs because it touches controls and Cursor.
            timerFramerate = new System.Timers.Timer();
            timerFramerate.Enabled = true;
            timerFramerate.SynchronizingObject = _player.HostControl;
            timerFramerate.Interval = 500; // 2 updates/sec
            timerFramerate.Elapsed += new ElapsedEventHandler(timerFramerate_Elapsed);
        }

        private void InitAnimPreloader()
        {
            // The 24 frames are added in order; the control cycles through this list once Start is
            // called.
            animPreloader.ImageList = new ArrayList();

            animPreloader.ImageList.Add(Resources.preloader_01);
            animPreloader.ImageList.Add(Resources.preloader_02);
            animPreloader.ImageList.Add(Resources.preloader_03);
            animPreloader.ImageList.Add(Resources.preloader_04);
            animPreloader.ImageList.Add(Resources.preloader_05);
            animPreloader.ImageList.Add(Resources.preloader_06);
            animPreloader.ImageList.Add(Resources.preloader_07);
            animPreloader.ImageList.Add(Resources.preloader_08);
            animPreloader.ImageList.Add(Resources.preloader_09);
            animPreloader.ImageList.Add(Resources.preloader_10);
            animPreloader.ImageList.Add(Resources.preloader_11);
            animPreloader.ImageList.Add(Resources.preloader_12);
            animPreloader.ImageList.Add(Resources.preloader_13);
            animPreloader.ImageList.Add(Resources.preloader_14);
            animPreloader.ImageList.Add(Resources.preloader_15);
            animPreloader.ImageList.Add(Resources.preloader_16);
            animPreloader.ImageList.Add(Resources.preloader_17);
            animPreloader.ImageList.Add(Resources.preloader_18);
            animPreloader.ImageList.Add(Resources.preloader_19);
            animPreloader.ImageList.Add(Resources.preloader_20);
            animPreloader.ImageList.Add(Resources.preloader_21);
            animPreloader.ImageList.Add(Resources.preloader_22);
            animPreloader.ImageList.Add(Resources.preloader_23);
            animPreloader.ImageList.Add(Resources.preloader_24);

            animPreloader.Start();
        }

        //-------------------------------------------------
        // Utility

        public void PositionInfoPanels()
        {
            // Nothing is positioned until the FixPlayer has a parent, because its screen location
            // is meaningless before that.
            if (_fixPlayer.Parent == null)
                return;

            // The overlay is placed at the FixPlayer's screen origin, and its size is either the
            // host's client size or, with no video shown, the FixPlayer minus the control strip.
            Point WSLoc = _fixPlayer.PointToScreen(Point.Empty);    
            Size WSSize;
            if (_fixPlayer.playerHost.Visible)
                WSSize = _fixPlayer.playerHost.ClientSize;
            else // for video size: reduce height by "panelControls" height
                WSSize = new Size(_fixPlayer.Width, _fixPlayer.Height - _fixPlayer.playerControls.Height);

            // same as _player.HostControl bounds
            this.Location = WSLoc;
            this.Size = WSSize;

            // All panels are aligned inside the host bounds: zoom, escape hint and preloader
            // centred, original and enhanced labels on the left and right edges.
            Rectangle HostControlBounds = _fixPlayer.playerHost.Bounds;

            panelZoom.Location      = Renderer.Align(ContentAlignment.MiddleCenter, HostControlBounds, panelZoom.Size);
            // center
            panelEsc.Location       = Renderer.Align(ContentAlignment.MiddleCenter, HostControlBounds, panelEsc.Size);
            // left, right
            panelOriginal.Location  = Renderer.Align(ContentAlignment.MiddleLeft, HostControlBounds, panelOriginal.Size);
            panelEnhanced.Location  = Renderer.Align(ContentAlignment.MiddleRight, HostControlBounds, panelEnhanced.Size);
            animPreloader.Location  = Renderer.Align(ContentAlignment.MiddleCenter, HostControlBounds, animPreloader.Size);


            // The navigation buttons use an area inset 20 px from each side and 50 px shorter at
            // the bottom; for host bounds (0,0,640,480) that is (20,0,600,430), so the buttons sit
            // at x=20 and against x=620, centred at height 215.
            Rectangle DataFeedAreaBounds = new Rectangle(HostControlBounds.X + 20, HostControlBounds.Y, HostControlBounds.Width - 40, HostControlBounds.Height - 50);
            infoBoxPrevVideo.Location = Renderer.Align(ContentAlignment.MiddleLeft, DataFeedAreaBounds, infoBoxPrevVideo.Size);
            infoBoxNextVideo.Location = Renderer.Align(ContentAlignment.MiddleRight, DataFeedAreaBounds, infoBoxNextVideo.Size);
        }

        /// <summary>
        /// Builds the single info line in panelInfo from file name, date and time, resolution,
        /// frame rate and GPU mode, trimming the file name to the width left over.
        /// </summary>
        private void UpdateInfoDisplay()
        {
            string fn = "";
            string fps = "";
            string resol = "";
            string mode = "";
            string gpustate = "";
            showFramerate = _player.Opened;
            string gputype = Localization.useString("strLocGPUNo");
            string gpuname = Localization.useString("strLocGPUOn");
            string gpunamenogpu = Localization.useString("strLocGPUOff");
            string info = "";
            // mode keeps the no-GPU text unless the device reports GPU memory, in which case it
            // shows the on or off text according to UseGPU.
            mode = gputype;
            if(Program.LlanoGPUVisionDetected)
            {
                gpuname = Localization.useString("strLocGPULlanoVisionOn");
                info = gpuname;
                gpunamenogpu = Localization.useString("strLocGPULlanoVisionOff");
            }

            if (GPU.TotalGPUMemory(_player.CUDADeviceId) > 0)
            {
                if (_fixPlayer.UseGPU)
                    mode = gpuname;
                else
                    mode = gpunamenogpu;
            }

            // info becomes the link text: the vision text when that GPU was detected, otherwise
            // the no-GPU text only when no GPU memory was found; player_MouseClick matches on
            // these same strings.
            if (info == "" && mode == gputype)
                info = gputype;

            if (_player.Opened)
            {
                fn = _player.MediaInfo.Format.name;
                fps = string.Format("     {0:0.0} fps   {1}", _player.MediaInfo.Video.frameRate, mode);
                try
                {
                    Size videoSize = _fixPlayer.VideoSizeBeforeDownscale;
                    // When the size before downscale differs from the playing size, the width is
                    // rounded up to a multiple of 4, e.g. 1366 becomes 1368 and 1368 stays 1368.
                    if (videoSize != _player.VideoSize)
                        videoSize.Width = (videoSize.Width + 3) & ~0x03; // align 4
                    resol = String.Format("     {0}x{1}", videoSize.Width, videoSize.Height);
                }
                catch (Exception)
                {
                }
            }

            // While playing, the nominal frame rate is replaced by the measured one and its
            // percentage, capped at 100.
            if (showFramerate && _player.Playing && (_player.Stats.RealFramerate > 0))
            {
                prevRealFramerate = _player.Stats.RealFramerate;

                double fp = _player.Stats.FrameratePercent;
                if (fp > 100)
                    fp = 100;
                // Rates below 5 fps keep one decimal so slow playback does not read as 0 or 1 fps;
                // faster rates are shown as whole numbers.
                if (prevRealFramerate < 5)
                    fps = string.Format("     {0:0.0} fps [{1}%]   {2}", prevRealFramerate, (int)fp, mode);
                else
                    fps = string.Format("     {0} fps [{1}%]   {2}", (int)prevRealFramerate, (int)fp, mode);

                // The yellow warning panel appears whenever playback reaches less than 95 percent
                // of the target rate.
                panelWarning.Visible = (fp < 95);
            }

            if (_player.Opened)
            {
                DateTimeFormatInfo dtfmt = new DateTimeFormatInfo();
                dtfmt = Program.systemCulture.DateTimeFormat;

                // Uses the standard short date ("d") and short time ("t") patterns of the system
                // culture.
                string date = _player.DateModified.ToString("d", dtfmt);
                string time = _player.DateModified.ToString("t", dtfmt);
                string dateTime = "";
                dateTime = "     " + date + ", " + time;

                Graphics gr = Graphics.FromHwnd(_player.HostControl.Handle);
                // Widths are measured on fixed sample strings rather than the current values, so
                // the space reserved for resolution and frame rate stays steady as the numbers
                // change.
                var fontSize = gr.MeasureString("   1920x1080", panelInfo.Font);
                int fntSizeWSmm = (int)fontSize.Width;
                fontSize = gr.MeasureString( "   30.0 fps [100%]   "+mode, panelInfo.Font);
                int fntSizeFR = (int)fontSize.Width;
                fontSize = gr.MeasureString(dateTime, panelInfo.Font);
                int fntDateTime = (int)fontSize.Width;
                int ButtonsWidth = 0;
                if (buttonUpgradePremium.Visible)
                {
                    ButtonsWidth = 2 * buttonUpgradePremium.Width;
                }

                // Width left for the file name: host width minus 32 px of margins, twice the
                // upgrade button's width if it is visible, and the three measured widths; e.g. 800
                // - 32 - 0 - 80 - 200 - 150 = 338.
                int t_flen = _player.HostControl.Width - 32 - ButtonsWidth - fntSizeWSmm - fntSizeFR - fntDateTime; // left & right margin pixels 
                // If fewer than 150 px would remain, the date and time are dropped and the budget
                // is recomputed without them.
                if (t_flen < 150)
                {
                    dateTime = ""; fntDateTime = 0;
                    t_flen = _player.HostControl.Width - 32 - ButtonsWidth - fntSizeWSmm - fntSizeFR;
                }

                try
                {
                    // If Path.GetFileName throws on the stored name, the raw name is trimmed
                    // instead.
                    fn = SkinTools.TrimStringEllipsis(Path.GetFileName(fn), panelInfo, t_flen);
                }
                catch (Exception ) 
                {
                    fn = SkinTools.TrimStringEllipsis(fn, panelInfo, t_flen);
                }
               
                panelInfo.Text = fn + dateTime + resol + fps + gpustate;
                panelInfo.LinkText = info;

                // The same text is copied to the player host so both show identical information.
                _fixPlayer.playerHost.Text = panelInfo.Text;
            }
        }

        private void _player_ReprocessStopped(object sender, EventArgs e)
        {
            animPreloader.Visible = false;
        }

        private void _player_ReprocessStarted(object sender, EventArgs e)
        {
            animPreloader.Visible = true;
        }

        /// <summary>
        /// Runs every 500 ms: refreshes the info line, then advances the idle counter that decides
        /// when the overlay fades out.
        /// </summary>
        private void timerFramerate_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (_player.Opened)
            {
                UpdateInfoDisplay();

                // While paused the counter is reset on every tick, so it never gets past 1 and the
                // overlay stays up.
                if(!_player.Playing)
                    _stripeSelectionHideCnt = 0; //hide for video paused case 

                // The check runs before the counter is advanced, so four unchanged ticks are
                // needed and the fade starts on the fifth, about 2.5 s after the cursor stopped.
                if (_stripeSelectionHideCnt > 3 && _fixPlayer.playerControls.Visible) // hide playerControls, overlay
                {   // no mouse movements while video playback
                    // The overlay is kept while the cursor Y is within the control strip height
                    // plus an 8 px margin of the host's bottom edge.
                    if (Cursor.Position.Y < _fixPlayer.player.HostControl.ClientSize.Height - _fixPlayer.playerControls.Height - 8)
                        FadeOut(true);
                }

                if (_mousePosition == Cursor.Position)
                    _stripeSelectionHideCnt++;
                else
                    _stripeSelectionHideCnt = 0;
                _mousePosition = Cursor.Position;  
            }
            else // clear
                panelInfo.Text = "";
        }

        /// <summary>
        /// Switches between a bare video view (no padding, black info background) and the normal
        /// view that restores the saved padding, hides the escape and warning panels, and shows the
        /// controls and info panel.
        /// </summary>
        internal void SetPlayerOnly(bool playerOnly, System.Windows.Forms.Control fixWorkspace)
        {
            if (playerOnly) // fit video without controls
            {
                _fixPlayer.Padding = new Padding(0);
                _fixPlayer.playerControls.SetPlayerOnly(playerOnly);
                panelInfo.BackColor = Color.Black;
            }
            else // normal: with controls
            {
                panelEsc.Visible = false;
                panelWarning.Visible = false;
                _fixPlayer.Padding = _fixPlayerPadding;
                panelInfo.BackColor = Color.FromArgb(51, 51, 51);
                _fixPlayer.playerControls.SetPlayerOnly(playerOnly);
                _fixPlayer.playerControls.Visible = true;
                panelInfo.Visible = true;
            }
        }

        //-----------------------------------------------------

        internal byte FadeInSpeed
        { get { return this._opacityStepUp; } set { _opacityStepUp = value; } }

        /// <summary>
        /// Both speed properties read and write the base class opacity step fields used for fading
        /// up and down.
        /// </summary>
        internal byte FadeOutSpeed
        { get { return this._opacityStepDown; } set { _opacityStepDown = value; }}

        /// <summary>
        /// slowly is stored as the fade-out mode before Opacity drops to 0, so the base control
        /// uses it for this fade.
        /// </summary>
        internal void FadeOut(bool slowly)
        {
            this.FadeOutOpacity = slowly;
            this.Opacity = 0;
        }

        /// <summary>
        /// In full screen the escape hint is also shown; per its designer settings it hides itself
        /// after its auto-hide interval.
        /// </summary>
        internal void FadeIn(bool slowly, bool fullScreen)
        {
            this.FadeInOpacity = slowly;
            this.Opacity = 255;
            if(fullScreen)
                this.panelEsc.Visible = true;
        }

        //-----------------------------------------------------

        private void infoBoxNextVideo_Click(object sender, EventArgs e)
        {
            // After the subscriber switches videos, both buttons are re-queried so they reflect
            // whether another next or previous video exists.
            if (SelectNextVideo != null)
            {
                SelectNextVideo(sender, e);

				infoBoxNextVideo.Visible = ShowNextButton(this);
				infoBoxPrevVideo.Visible = ShowPrevButton(this);
            }
        }

        private void infoBoxPrevVideo_Click(object sender, EventArgs e)
        {
            if (SelectPrevVideo != null)
            {
                SelectPrevVideo(sender, e);

                infoBoxNextVideo.Visible = ShowNextButton(this);
                infoBoxPrevVideo.Visible = ShowPrevButton(this);
            }
        }

        /// <summary>
        /// A button is shown only when its ShowNextButton or ShowPrevButton handler allows it and
        /// show is true; otherwise it is hidden.
        /// </summary>
        private void ShowNavigationButtons(bool show)
        {
            if (ShowNextButton(this))
            {
                infoBoxNextVideo.Visible = show;
            }
            else
            {
                infoBoxNextVideo.Visible = false;
            }

            if (ShowPrevButton(this))
            {
                infoBoxPrevVideo.Visible = show;
            }
            else
            {
                infoBoxPrevVideo.Visible = false;
            }
        }

        /// <summary>
        /// Entering the player shows the allowed navigation buttons only in full screen; in
        /// windowed mode they are hidden.
        /// </summary>
        private void _MouseEnter(object sender, EventArgs e)
        {
            if (_fixPlayer.FullScreen)
            {
                ShowNavigationButtons(true);
            }
            else
            {
                ShowNavigationButtons(false);
            }
        }

        /// <summary>
        /// Leaving the player hides the buttons only outside full screen, so in full screen they
        /// stay as they are.
        /// </summary>
        private void _MouseLeave(object sender, EventArgs e)
        {
            if (!_fixPlayer.FullScreen)
            {
                ShowNavigationButtons(false);
            }
        }

        /// <summary>
        /// Shows the upgrade dialog modally; the overlay waits until it is closed.
        /// </summary>
        private void buttonUpgradePremium_Click(object sender, EventArgs e)
        {
            UpgradeForm upgradeForm = new UpgradeForm();
            upgradeForm.ShowDialog();
        }

        /// <summary>
        /// Hovering a navigation button gives it focus; the designer wires
        /// infoBoxNextVideo_MouseLeave to both buttons, returning focus to the FixPlayer on leave.
        /// </summary>
        private void infoBoxNextVideo_MouseEnter(object sender, EventArgs e)
        {
            infoBoxNextVideo.Focus();
        }

        private void infoBoxNextVideo_MouseLeave(object sender, EventArgs e)
        {
            _fixPlayer.Focus();
        }

        private void infoBoxPrevVideo_MouseEnter(object sender, EventArgs e)
        {
            infoBoxPrevVideo.Focus();
        }
    }
}
