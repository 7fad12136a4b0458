/*
 * Drives a video player from a WinForms host control through an IPlayerWrapper taken from
 * InstanceManager, and turns host paint, layout and mouse events into repaints, zoom changes,
 * seeks, scrolling and split-line drags. Create must run before the wrapper is used; Open calls
 * it, opens the media and starts a 200 ms timer that polls position and end of stream to stop or
 * loop at the selection end, mute audio when frames fall behind, and raise events. Nearly every
 * wrapper access first passes CheckPlayerWrapper, which on any exception drops the wrapper, calls
 * Destroy and raises ReprocessError, so later calls become no-ops or return defaults. Zoom, the
 * scroll offset and the primary render rectangle are kept consistent by ResizeRenderRect and
 * ScrollRenderRect.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using DraneNia.Core;
using static DraneNia.Core.Common;
namespace DraneNia.Player
{
    public class Player: Component
    {
        /// <summary>
        /// Pixel distance from the compare-mode split line within which a press starts a line drag
        /// and the open-hand cursor shows; with the line at 300, a press at x = 315 gives |300 -
        /// 315| = 15 &lt; 20, so the drag starts.
        /// </summary>
        const int  _drag_space = 20;
        /// <summary>
        /// Static, so only the first Player built outside the designer in the process calls
        /// StartNextInstance from its constructor; after that, each Create calls it again once it
        /// has taken an instance.
        /// </summary>
        private static bool _firstTime = true;

        /// <summary>
        /// Offset of the visible area into the video; ScrollRenderRect places the render rect at
        /// its negation on each axis where the video is larger than the client area.
        /// </summary>
        private Point _hostScrollPosition;
        private Control _hostControl;
        private bool _splitLineDrag;
        private bool _mouseScrollDrag;
        /// <summary>
        /// Screen coordinates of the last mouse press; compared with Cursor.Position, not
        /// e.Location, so both ends of a drag use the same coordinate space.
        /// </summary>
        private Point _ptDown;
        /// <summary>
        /// Scroll offset captured when a scroll drag starts; each move computes the new offset from
        /// it, not from the previous move.
        /// </summary>
        private Point _scrollPosition;

        public Cursor CursorOpenHand;
        public Cursor CursorClosedHand;

        public event EventHandler RenderRectChanged;
        public Point ScrollPosition
        {
            get
            {
                return _hostScrollPosition;
            }
            // Clamps to 0 and then to RenderRect size minus client size. With a 1000 wide render
            // rect and a 600 wide client, X = 500 becomes 400. When the video is narrower than the
            // client the upper bound is negative and overrides the 0 clamp, but ScrollRenderRect
            // leaves such an axis unchanged.
            set
            {
                // Adjust limits within contraints
                if (value.X < 0)
                    value.X = 0;
                if (value.X > RenderRect.Width - _hostControl.ClientSize.Width)
                    value.X = RenderRect.Width - _hostControl.ClientSize.Width;
                if (value.Y < 0)
                    value.Y = 0;
                if (value.Y > RenderRect.Height - _hostControl.ClientSize.Height)
                    value.Y = RenderRect.Height - _hostControl.ClientSize.Height;

                _hostScrollPosition = value;
                ScrollRenderRect();
            }
        }
        public Control HostControl
        {
            get
            {
                return _hostControl;
            }
        }
        
        /// <summary>
        /// Called once from the constructor; after this the host's events drive painting, layout,
        /// mouse input and, through HandleDestroyed, the teardown in Destroy.
        /// </summary>
        private void InitHostInterface(Control hostControl)
        {
            // Cache the HostControl reference
            _hostControl = hostControl;

            _hostControl.HandleDestroyed += new EventHandler(_hostControl_HandleDestroyed);
            _hostControl.Paint += new PaintEventHandler(_hostControl_Paint);
            _hostControl.MouseWheel += new MouseEventHandler(_hostControl_MouseWheel);
            _hostControl.MouseUp += new MouseEventHandler(_hostControl_MouseUp);
            _hostControl.MouseMove += new MouseEventHandler(_hostControl_MouseMove);
            _hostControl.MouseDown += new MouseEventHandler(_hostControl_MouseDown);
            _hostControl.Layout += new LayoutEventHandler(_hostControl_Layout);
            _hostControl.Click += new EventHandler(_hostControl_Click);
        }
        
        /// <summary>
        /// Only returns early when the media is not opened and image scrolling is not allowed. An
        /// axis moves only when the render rect exceeds the client on that axis. The selection rect
        /// is sent again, then Invalidate leads to Paint and a renderer repaint.
        /// </summary>
        private void ScrollRenderRect()
        {
            if (Opened == false && AllowImageScrolling == false)
                return;

            Rectangle rect = RenderRect;

            if (RenderRect.Width > _hostControl.ClientSize.Width)
                rect.X = -_hostScrollPosition.X;
            if (RenderRect.Height > _hostControl.ClientSize.Height)
                rect.Y = -_hostScrollPosition.Y;

            RenderRect = rect;

            playerWrapper.Renderers.SelectionRect = RectangleToClientRect( _selectionRect );

            _hostControl.Invalidate();
        }

        /// <summary>
        /// With ZoomOnMouseWheel set, a plain wheel zooms and Ctrl+wheel seeks; without it the
        /// roles swap. ModifierKeys must equal Control exactly, so Ctrl+Shift counts as no Ctrl. A
        /// negative Delta zooms out or rewinds, any other value zooms in or goes forward.
        /// </summary>
        private void _hostControl_MouseWheel(object sender, MouseEventArgs e)
        {
            if (ProcessMouseWheel == false)
                return;

            bool shifted;

            if (ZoomOnMouseWheel == true)
                shifted = (Control.ModifierKeys != Keys.Control);
            else
                shifted = (Control.ModifierKeys == Keys.Control);

            if (shifted)
                if (e.Delta < 0)
                    ZoomOut();
                else
                    ZoomIn();
            else if (e.Delta < 0)
                Rewind();
            else
                Forward();
        }

        /// <summary>
        /// Repaints only while the wrapper passes the liveness check; otherwise the host paints
        /// nothing for the video.
        /// </summary>
        private void _hostControl_Paint(object sender, PaintEventArgs e)
        {
            if (CheckPlayerWrapper())
                playerWrapper.Renderers.Repaint();
        }
        /// <summary>
        /// Losing the host window handle releases the wrapper, the runtime process, the IPC channel
        /// and the timer.
        /// </summary>
        private void _hostControl_HandleDestroyed(object sender, EventArgs e)
        {   
            Destroy();
        }
        
        /// <summary>
        /// When true, SetCursor still works out a cursor but leaves the host's cursor as it is.
        /// </summary>
        public bool CaptureCursor = false;

        public bool SplitLineDrag
        {
            get
            {
                return _splitLineDrag;
            }
        }

        /// <summary>
        /// Uses integer division, so an 801 pixel wide client puts the line at 400.
        /// </summary>
        public void CenterSplitLine()
        {
            if (Opened && playerWrapper.Renderers.CompareMode && SplitLineActive)
                playerWrapper.Renderers.LinePosition = _hostControl.ClientSize.Width / 2;
        }

        /// <summary>
        /// A negative position is moved to 2 and the method returns; a position past the client
        /// width is moved to width - 2, so an 800 wide client gives 798.
        /// </summary>
        public void KeepSplitLineInside()
        {
            if (Opened && playerWrapper.Renderers.CompareMode && SplitLineActive)
            {
                if (playerWrapper.Renderers.LinePosition < 0)
                {
                    playerWrapper.Renderers.LinePosition = 2;
                    return;
                }
                if (playerWrapper.Renderers.LinePosition > _hostControl.ClientSize.Width)
                    playerWrapper.Renderers.LinePosition = _hostControl.ClientSize.Width - 2;
            }
        }

        /// <summary>
        /// The cursor is updated first so it shows drag state. Scroll example: start offset (100,
        /// 50), press at (400, 300), cursor now at (380, 320) gives (100 + 20, 50 - 20) = (120,
        /// 30), which the ScrollPosition setter then clamps.
        /// </summary>
        private void _hostControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (CheckPlayerWrapper() == false)
                return;

            SetCursor(e.Location);

            if (playerWrapper.Renderers.CompareMode && _splitLineDrag && SplitLineActive)
            {
                // Ensure split line is within renderRect bounds
                if (e.X >= RenderRect.Left + 2 && e.X <= RenderRect.Right - 2)
                    playerWrapper.Renderers.LinePosition = e.X;
            }

            if (_mouseScrollDrag && MouseScroll)
            {
                // Scroll renderRect within the window

                Point ptDrag = Cursor.Position;
                this.ScrollPosition = new Point(_scrollPosition.X - (ptDrag.X - _ptDown.X), _scrollPosition.Y - (ptDrag.Y - _ptDown.Y));
            }
        }

        /// <summary>
        /// A press near the split line in compare mode starts a line drag and blocks a scroll drag
        /// for that press. The line drag flag is set even when SplitLineActive is false, but
        /// MouseMove then does not move the line.
        /// </summary>
        private void _hostControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (CheckPlayerWrapper() == false)
                return;

            _ptDown = Cursor.Position;

            if (playerWrapper.Renderers.CompareMode && Math.Abs(playerWrapper.Renderers.LinePosition - e.X) < _drag_space)
            {
                // Handling split line dragging
                if (CursorClosedHand != null)
                    _hostControl.Cursor = CursorClosedHand;

                _splitLineDrag = true;
            }

            if (MouseScroll && !_splitLineDrag)
            {
                _scrollPosition = _hostScrollPosition;
                _mouseScrollDrag = true;
            }
        }

        /// <summary>
        /// Releasing clears both drags; the cursor returns to its hover shape on the next MouseMove
        /// through SetCursor.
        /// </summary>
        private void _hostControl_MouseUp(object sender, MouseEventArgs e)
        {
            _splitLineDrag = false;
            _mouseScrollDrag = false;
        }

        /// <summary>
        /// Skipped while the host is hidden. A fitted zoom is recomputed into the field directly,
        /// bypassing the Zoom setter and its resize, before the renderers are reset and
        /// ResizeRenderRect runs once.
        /// </summary>
        private void _hostControl_Layout(object sender, LayoutEventArgs e)
        {
            if ( _hostControl.Visible == false || CheckPlayerWrapper() == false )
                return;

            if (_fitWindow)
            {
                this.zoom = CalcFitWindowZoom();

                // Notify that zoom has changed
                if (ZoomChanged != null)
                    ZoomChanged(this, null);
            }

            playerWrapper.Renderers.RequestReset();

            ResizeRenderRect();
        }

        /// <summary>
        /// Gives the host focus on click; WinForms delivers mouse wheel messages to the focused
        /// control.
        /// </summary>
        private void _hostControl_Click(object sender, EventArgs e)
        {
            _hostControl.Focus();
        }

        /// <summary>
        /// Current scale of video pixels to screen pixels; ZoomIn and ZoomOut keep it between
        /// minZoom and maxZoom, but the Zoom setter, fit calculations and Open store values without
        /// those limits.
        /// </summary>
        private double zoom = 1.0;
        public const double maxZoom = 8.0;
        public const double minZoom = 0.2;

        public event EventHandler PositionChanged; 
        public event EventHandler ZoomChanged; 
        public event EventHandler CompareModeChanged;
        public event EventHandler PlayerShown;
        public event EventHandler PlayerHidden;
        public event EventHandler EndOfStream;
        public event EventHandler StreamingOutChanged;

        public event EventHandler ReprocessStarted;
        public event EventHandler ReprocessStopped;
        public event ReprocessErrorEventHandler ReprocessError;
        public event EventHandler EndPaint;
        public event VideoSizeChangedEventHandler VideoSizeChanged;
        public event EventHandler MediaOpened;
        public event EventHandler MediaClosing;

        public bool MouseScroll = true;
        public bool SplitLineActive = true;
        public bool ProcessMouseWheel = true;
        public bool ZoomOnMouseWheel = true;
        public bool AllowImageScrolling;

        public IPlayerWrapper PlayerWrapper
        {
            get
            {
                return playerWrapper;
            }
        }

        public int CUDADeviceId = 0;

        public RendererType RendererType = RendererType.Auto;

        public bool LimitZoomToWindow = false;
        /// <summary>
        /// Selection bounds in the units of Position; a SelectionEnd of 0 means there is no end
        /// limit in Play and the timer.
        /// </summary>
        public double SelectionStart = 0.0;
        public double SelectionEnd = 0.0;
        private Timer tmrCallbacks;
        private IPlayerWrapper playerWrapper;

        /// <summary>
        /// Taken from InstanceManager in Create and killed in Destroy; the GUID names the IPC
        /// channel Destroy unregisters.
        /// </summary>
        private Process _runtimeProcess;
        private Guid playerWrapperGuid;

        /// <summary>
        /// Delegates are kept in fields so Destroy removes the same instances it added to
        /// InstanceManager.Events.
        /// </summary>
        private EventHandler playerWrapper_ReprocessStartedH;
        private EventHandler playerWrapper_ReprocessStoppedH;
        private ReprocessErrorEventHandler playerWrapper_ReprocessErrorH;
        private EventHandler playerWrapper_EndPaintH;

        /// <summary>
        /// Last position and EOS seen by the timer, so the tick acts and raises events only on
        /// change; dateModified is the opened file's last write time.
        /// </summary>
        private double _lastPos; private bool _lastEos; private DateTime dateModified;
        public Player(Control hostControl)
        {
            InitHostInterface(hostControl);

            if(IsDesignMode() == false && _firstTime)
            {
                InstanceManager.StartNextInstance();
                _firstTime = false;
            }
        }

        // This routine is used until design-mode is dependant on run-mode support
        public bool IsDesignMode()
        {
            return Process.GetCurrentProcess().ProcessName.IndexOf("devenv") != -1;
        }
        
        /// <summary>
        /// Does nothing once a wrapper exists. It takes a prepared instance and asks
        /// InstanceManager to start the next one, subscribes the forwarding handlers, passes any
        /// secondary player before the wrapper's Create, and builds the timer disabled; Open
        /// enables it.
        /// </summary>
        public void Create()
        {
            if (playerWrapper != null)
                return;

            InstanceData data = InstanceManager.GetInstance();

            playerWrapperGuid = data.playerWrapperGuid;
            playerWrapper = data.playerWrapper;
            _runtimeProcess = data.runtimeProcess;

            InstanceManager.StartNextInstance();

            this.playerWrapper_ReprocessStartedH = new EventHandler(this.playerWrapper_ReprocessStarted);
            this.playerWrapper_ReprocessStoppedH = new EventHandler(this.playerWrapper_ReprocessStopped);
            this.playerWrapper_ReprocessErrorH = new ReprocessErrorEventHandler(this.playerWrapper_ReprocessError);
            this.playerWrapper_EndPaintH = new EventHandler(this.playerWrapper_EndPaint);

            InstanceManager.Events.ReprocessStarted += this.playerWrapper_ReprocessStartedH;
            InstanceManager.Events.ReprocessStopped += this.playerWrapper_ReprocessStoppedH;
            InstanceManager.Events.ReprocessError += this.playerWrapper_ReprocessErrorH;
            InstanceManager.Events.EndPaint += this.playerWrapper_EndPaintH;

            if ( _secondaryPlayer != null )
            {
                playerWrapper.SecondaryPlayer = _secondaryPlayer;
            }

            // Reading Handle makes the host create its window handle if it has none, so the
            // wrapper always gets a valid target.
            playerWrapper.Create(_hostControl.Handle, CUDADeviceId, this.RendererType);

            tmrCallbacks = new Timer();
            tmrCallbacks.Interval = 200;
            tmrCallbacks.Tick += new EventHandler(tmrCallbacks_Tick);
        }

        /// <summary>
        /// Forwards with the original sender, not this Player.
        /// </summary>
        private void playerWrapper_EndPaint(object sender, EventArgs e)
        {
            if ( this.EndPaint != null )
                this.EndPaint( sender, e );
        }

        /// <summary>
        /// Runs on the UI thread as a WinForms timer and skips ticks while the wrapper is
        /// processing. At the selection end or at end of stream a looping, playing player seeks to
        /// SelectionStart and plays again; otherwise it pauses and raises EndOfStream. Exceptions
        /// are swallowed so a failed tick does not stop later ticks.
        /// </summary>
        private void tmrCallbacks_Tick(object sender, EventArgs e)
        {
            if (CheckPlayerWrapper() == false)
                return;

            if ( Stats.inProcessing )
                return;

            try
            {
                if (this._lastPos != this.Position)
                {
                    this._lastPos = this.Position;

                    // Reached SelectionEnd or Stop?
                    if (playerWrapper.GetPosition() > this.SelectionEnd && SelectionEnd != 0)
                    {
                        if (this.Loop && playerWrapper.Playing )
                        {
                            playerWrapper.Seek(this.SelectionStart);
                            this.WaitForProcessing();
                            playerWrapper.Play();
                        }
                        else
                        {
                            playerWrapper.Pause();

                            if (this.EndOfStream != null)      // event registered
                            {
                                this._hostControl.Invoke(this.EndOfStream, new object[] { this, null });
                            }
                        }
                    }

                    // Mute audio when there is a synchronization problem
                    if (Playing)
                    {
                        // Hysteresis: mute below 85 percent of the frame rate and unmute only
                        // above 95, so at 90 percent the current state stays. Unmuting restores
                        // _volume, which muting leaves unchanged.
                        if (Stats.FrameratePercent < 85.0 && _volumeMuted == false)
                        {
                            playerWrapper.SetVolume(0);
                            _volumeMuted = true;
                        }
                        else if (Stats.FrameratePercent > 95.0 && _volumeMuted)
                        {
                            playerWrapper.SetVolume(_volume);
                            _volumeMuted = false;
                        }
                    }

                    this.OnPositionChanged();
                }
                if (this._lastEos != this.EOS)
                {
                    this._lastEos = this.EOS;

                    //  EOS?
                    if (EOS)
                    {
                        if (this.Loop && playerWrapper.Playing )
                        {
                            playerWrapper.Seek(this.SelectionStart);
                            this.WaitForProcessing();
                            playerWrapper.Play();
                        }
                        else
                        {
                            playerWrapper.Pause();

                            if (this.EndOfStream != null)      // event registered
                            {
                                this._hostControl.Invoke(this.EndOfStream, new object[] { this, null });
                            }

                        }
                    }
                }
            }
            catch (Exception)
            {}
        }

        /// <summary>
        /// Every step is inside one try block, so a failure skips the steps after it, but the
        /// finally block still clears the fields and later calls see no wrapper. When called from
        /// CheckPlayerWrapper, playerWrapper is already null, so unsubscribing and the wrapper's
        /// Destroy are skipped while the process kill, channel removal and timer disposal still
        /// run.
        /// </summary>
        private void Destroy()
        {
            try
            {
                if (playerWrapper != null)
                {
                    InstanceManager.Events.ReprocessStarted -= this.playerWrapper_ReprocessStartedH;
                    InstanceManager.Events.ReprocessStopped -= this.playerWrapper_ReprocessStoppedH;
                    InstanceManager.Events.ReprocessError -= this.playerWrapper_ReprocessErrorH;
                    InstanceManager.Events.EndPaint -= this.playerWrapper_EndPaintH;

                    playerWrapper.Destroy();
                }

                if (_runtimeProcess != null)
                    _runtimeProcess.Kill();

                DraneNia.Core.IPCHelper.UnregisterChannel("PlayerWrapperProxy" + playerWrapperGuid.ToString());

                if (tmrCallbacks != null)
                {
                    tmrCallbacks.Stop();
                    tmrCallbacks.Tick -= new EventHandler(tmrCallbacks_Tick);
                    tmrCallbacks.Dispose();
                    tmrCallbacks = null;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                playerWrapper = null;
                _runtimeProcess = null;
                tmrCallbacks = null;
            }
        }

        /// <summary>
        /// Rounds to the nearest tenth, then steps down 0.1: 1.23 gives (int)12.8 = 12, so 1.2,
        /// then about 1.1. The guard leaves a zoom already at or below minZoom unchanged.
        /// </summary>
        public void ZoomOut()
        {
            if (this.Zoom > Player.minZoom)
            {
                this.Zoom = Math.Min(Player.maxZoom, Math.Max(Player.minZoom, ((int)(this.Zoom * 10.0 + 0.5) / 10.0) - 0.1));
            }
        }

        /// <summary>
        /// Same rounding, then steps up 0.1: 0.87 gives (int)9.2 = 9, so 0.9, then about 1.0,
        /// capped at maxZoom.
        /// </summary>
        public void ZoomIn()
        {
            if (this.Zoom < Player.maxZoom)
            {
                this.Zoom = Math.Max(Player.minZoom, Math.Min(Player.maxZoom, ((int)(this.Zoom * 10.0 + 0.5) / 10.0) + 0.1));
            }
        }

        /// <summary>
        /// The host colour is always set; the renderer gets it only while the wrapper is alive, and
        /// ShowPlayer sends it again when the host is shown.
        /// </summary>
        public Color BackColor
        {
            get
            {
                return _hostControl.BackColor;
            }
            set
            {
                _hostControl.BackColor = value;

                if ( CheckPlayerWrapper() == false )
                    return;

                playerWrapper.Renderers.SetBackColor(value, RenderTarget.Primary);
            }
        }

        public DateTime DateModified
        {
            get
            {
                return dateModified;
            }
        }

        /// <summary>
        /// Returns at once in design mode. After opening, the zoom that fits the host becomes the
        /// initial zoom, capped to 2 above 2.0 and to 1 between 1.0 and 2.0: 640x360 in a 1920x1080
        /// host gives 3, stored as 2; 1920x1080 in a 960x600 host gives 0.5, kept. MediaOpened is
        /// raised even if opening failed.
        /// </summary>
        public void Open(string fileName, string pchainPath, QualitySettings settings, string multiSegmentMask, double initialFrameRate)
        {
            if (DesignMode == true)
                return;
            
            Create();


            DateTime dt = DateTime.Now;
            Console.WriteLine(dt.ToString("o") + "   Player.Open - 1" );
            string outFile = playerWrapper.VideoName;

            dt = DateTime.Now;
            Console.WriteLine(dt.ToString("o") + "   Player.Open - 2");
            playerWrapper.Open(fileName, pchainPath, settings, multiSegmentMask, initialFrameRate);
            Console.WriteLine(DateTime.Now.ToString("o") + "   Player.Open - 3");

            if (playerWrapper.Opened)
            {
                double zoom = CalcZoom(this.MediaInfo.Video.Size, _hostControl.Size);
                if (zoom > 2.0)
                    zoom = 2.0;
                else if (zoom > 1.0)
                    zoom = 1.0;

                // Written to the field, so neither ZoomChanged nor a resize happens here; the
                // render rect follows on the next layout or ShowPlayer.
                this.zoom = zoom;

                tmrCallbacks.Enabled = true;

                try
                {
                    FileInfo fi = new FileInfo(fileName);
                    // If reading the file's time fails, the open time is used instead.
                    dateModified = fi.LastWriteTime;
                }
                catch ( Exception )
                {
                    dateModified = DateTime.Now;
                }
            }

            if (MediaOpened != null) MediaOpened(this, new EventArgs());
        }

        public void HidePlayer()
        {
            _hostControl.Visible = false;
        }

        /// <summary>
        /// Needs Create first because it uses the wrapper directly. It waits for processing, resets
        /// the split line to 0 and leaves compare mode. Colours, the secondary render rect and the
        /// primary layout are set up only when the host was hidden, and PlayerShown is raised
        /// either way.
        /// </summary>
        public void ShowPlayer()
        {
            WaitForProcessing();
            playerWrapper.Renderers.LinePosition = 0;
            this.CompareMode = false;

            if (!this._hostControl.Visible)
            {
                playerWrapper.Renderers.SetBackColor(this.BackColor, RenderTarget.Primary);

                if (playerWrapper.SecondaryPlayer != null)
                {
                    playerWrapper.Renderers.SetBackColor(Color.Black, RenderTarget.Secondary);
                    playerWrapper.Renderers.SetRenderRect(SecondaryPlayer.ClientRectangle, RenderTarget.Secondary);
                }

                ResizeRenderRect();
                this._hostControl.Visible = true;
            }

            if (this.PlayerShown != null)
                this.PlayerShown(this, null);
        }

        /// <summary>
        /// Does nothing when no media is open. MediaClosing is raised while media is still
        /// available. The timer is stopped before the wait so no tick runs during teardown. Destroy
        /// drops the wrapper, so the next Open goes through Create again.
        /// </summary>
        public void Close(bool hidePlayer)
        {
            if ( playerWrapper == null || playerWrapper.Opened == false )
                return;

            if (MediaClosing != null)
                MediaClosing(this, new EventArgs());

            this.tmrCallbacks.Enabled = false;
            WaitForProcessing();
            
            if ( CheckPlayerWrapper() )
                playerWrapper.Close();

            Destroy();

            if (hidePlayer)
            {
                this._hostControl.Visible = false;

                // event registered
                if (this.PlayerHidden != null)
                    this.PlayerHidden( this, null );
            }
        }
        
        /// <summary>
        /// Needs Create first. Playback restarts from SelectionStart when the position is before
        /// it, past a nonzero SelectionEnd, or at end of stream, and the seek is awaited before
        /// playing.
        /// </summary>
        public void Play()
        {
            if (playerWrapper.GetPosition() < this.SelectionStart
                || (this.SelectionEnd != 0.0 && playerWrapper.GetPosition() > this.SelectionEnd)
                || playerWrapper.GetEOS())
            {
                this.Seek(this.SelectionStart);
                this.WaitForProcessing();
            }

            playerWrapper.Play();
        }
        
        /// <summary>
        /// Polls every 10 ms on the calling thread, blocking its message loop. Processing is false
        /// when media is not opened, and each poll passes the liveness check, so a failed wrapper
        /// ends the wait.
        /// </summary>
        public void WaitForProcessing()
        {
            if (!CheckPlayerWrapper())
                return;

            while (Processing)
            {
                System.Threading.Thread.Sleep(10);
            }
        }
        
        public void Pause()
        {
            playerWrapper.Pause();
        }

        private bool _loop = false;
        public bool Loop
        {
            get { return _loop; }
            set { _loop = value; }
        }

        /// <summary>
        /// True only when the last value given to the Zoom setter equals the fit zoom exactly;
        /// Layout and CheckVideoSizeChanged then refit on size changes.
        /// </summary>
        private bool _fitWindow = false;
        public bool FittedWindow 
        { 
            get { return _fitWindow; }
        }

        public void FitWindow() 
        {
            this.Zoom = CalcFitWindowZoom();
        }

        public double Zoom
        {
            get { return zoom; }
            // No clamping here. The fit flag is set by exact double comparison, the render rect is
            // rebuilt only while the host is visible, and ZoomChanged is raised on every set.
            set
            {
                zoom = value;
                _fitWindow = (value == CalcFitWindowZoom());

                if (_hostControl.Visible)
                    ResizeRenderRect();

                if (ZoomChanged != null)
                    ZoomChanged(this, null);
            }
        }

        /// <summary>
        /// Scale relative to the source frame per axis: zoom 1, a 960x540 processed frame and a
        /// 1920x1080 source give (0.5, 0.5). With no video size the plain zoom is used for both
        /// axes.
        /// </summary>
        public PointF OriginalZoom
        {
            get
            {
                Size size = this.VideoSize;

                if (!size.IsEmpty)
                {
                    return new PointF((float)zoom * VideoSize.Width / OriginalVideoSize.Width,
                        (float)zoom * VideoSize.Height / OriginalVideoSize.Height);
                }
                else
                    return new PointF((float)zoom, (float)zoom);
            }
        }

        /// <summary>
        /// Width and height swap for 90 and 270 degree rotations set through SetFilterConfig.
        /// </summary>
        public Size OriginalVideoSize
        {
            get
            {
                if (_rotateAngle == 90 || _rotateAngle == 270)
                    return new Size(this.MediaInfo.Video.Height, this.MediaInfo.Video.Width);
                else
                    return this.MediaInfo.Video.Size;
            }
        }

        public bool StreamingOut
        {
            get { return _streamingOut; }
        }

        /// <summary>
        /// Step size for Forward and Rewind in the units of Position; write-only.
        /// </summary>
        private double _windingTimeSpan = 1.0;
        public double WindingTimeSpan
        {
            set { _windingTimeSpan = value; }
        }
        
        /// <summary>
        /// Steps forward by the span plus 0.010: from 5.0 with a span of 1.0 it seeks to 6.01. A
        /// step that would reach or pass the duration does nothing.
        /// </summary>
        public void Forward()
        {
            double increment = _windingTimeSpan + 0.010;

            if (playerWrapper.GetPosition() + increment < this.MediaInfo.Format.duration)
            {
                playerWrapper.Seek(playerWrapper.GetPosition() + increment);
            }
        }

        /// <summary>
        /// Steps back by the span minus 0.010: from 5.0 with a span of 1.0 it seeks to 4.01; from
        /// 0.5 it seeks to 0.
        /// </summary>
        public void Rewind()
        {
            double increment = _windingTimeSpan - 0.010;

            if (playerWrapper.GetPosition() - increment < 0)
            {
                playerWrapper.Seek(0);
            }
            else
            {
                playerWrapper.Seek(playerWrapper.GetPosition() - increment);
            }
        }

        public bool AutoResizeVideo = true;
        /// <summary>
        /// Reentrancy guard: setting RenderRect raises RenderRectChanged and invalidates the host,
        /// and handlers may call back in. Every return after it is set must clear it.
        /// </summary>
        bool _inResize = false;

        /// <summary>
        /// Computes the video rect from video size times zoom, centering it on each axis where it
        /// fits. On an axis where it does not fit, the point at the client centre stays fixed: with
        /// an 800 wide client, old width 1600 and scroll 400, the centre 800 scales to 800 * 3200 /
        /// 1600 = 1600 at width 3200, less 400 gives X = -1200.
        /// </summary>
        public void ResizeRenderRect()
        {
            if (CheckPlayerWrapper() == false)
                return;

            if (_inResize)
                return;

            _inResize = true;

            // Determine if zoom changed
            bool zoomChanged = false;

            // Determine if zoom should be shrunk
            double zoomToFitWindow = CalcFitWindowZoom();

            // With LimitZoomToWindow the zoom field shrinks to the fit value; ZoomChanged is
            // raised at the end only for this change.
            if (this.LimitZoomToWindow && zoomToFitWindow < zoom)
            {
                zoom = zoomToFitWindow;
                zoomChanged = true;
            }

            Size size;
            // Falls back to the media's stated size when the wrapper reports no video size, and
            // gives up when nothing is open.
            if (this.VideoSize == Size.Empty)
            {
                if (this.Opened)
                    size = this.MediaInfo.Video.Size;
                else
                {
                    _inResize = false;
                    return;
                }
            }
            else
                size = VideoSize;

            if (!size.IsEmpty)
            {
                // Obtain the width and height of the client area.
                Size t = _hostControl.Size;
                if (!t.IsEmpty)
                {
                    Rectangle rectHost = new Rectangle(0, 0, _hostControl.ClientSize.Width, _hostControl.ClientSize.Height);

                    Rectangle rectVideo = new Rectangle();

                    rectVideo.Width = (int)(size.Width * zoom + 0.5);
                    rectVideo.Height = (int)(size.Height * zoom + 0.5);

                    Point scrollPosition = new Point(_hostScrollPosition.X, _hostScrollPosition.Y);

                    Rectangle rectPlayer = this.RenderRect;

                    if (rectVideo.Width <= rectHost.Width)
                        rectVideo.X = (rectHost.Width - rectVideo.Width) / 2;
                    else
                    {
                        // Both axes are gated on the previous width being nonzero; with no
                        // previous rect the oversized axis keeps X or Y at 0, so it is aligned
                        // left or top.
                        if (rectPlayer.Width != 0)
                        {
                            scrollPosition.X += rectHost.Width / 2;
                            scrollPosition.X = (scrollPosition.X * rectVideo.Width / rectPlayer.Width);
                            scrollPosition.X -= rectHost.Width / 2;

                            rectVideo.X = -scrollPosition.X;
                        }
                    }

                    if (rectVideo.Height <= rectHost.Height)
                        rectVideo.Y = (rectHost.Height - rectVideo.Height) / 2;
                    else
                    {
                        if (rectPlayer.Width != 0)
                        {
                            scrollPosition.Y += rectHost.Height / 2;
                            scrollPosition.Y = (scrollPosition.Y * rectVideo.Height / rectPlayer.Height);
                            scrollPosition.Y -= rectHost.Height / 2;

                            rectVideo.Y = -scrollPosition.Y;
                        }
                    }

                    RenderRect = new Rectangle(rectVideo.Location, rectVideo.Size);
                    _hostControl.Invalidate(new Rectangle());
                }
            }

            if (zoomChanged)
            {
                if (ZoomChanged != null)
                    ZoomChanged(this, null);
            }

            _inResize = false;
        }

        private void OnRenderRectChanged()
        {
            if (RenderRectChanged != null)
                RenderRectChanged(this, null);
        }

        /// <summary>
        /// Returns the rectangle unchanged, so selection coordinates reach the renderers as given.
        /// </summary>
        private Rectangle RectangleToClientRect(Rectangle rectangle)
        {
            return rectangle;
        }
        
        /// <summary>
        /// Returns 1.0 with no video size; otherwise it uses the client size, unlike Open, which
        /// uses the full host size.
        /// </summary>
        private double CalcFitWindowZoom()
        {
            Size size = this.VideoSize;

            if (size.IsEmpty)
            {
                return 1.0;
            }

            Rectangle rectHost = new Rectangle(0, 0, _hostControl.ClientSize.Width, _hostControl.ClientSize.Height);

            return CalcZoom(size, rectHost.Size);
        }

        /// <summary>
        /// Takes the smaller ratio so the whole frame fits: 1920x1080 into 800x600 gives min(0.417,
        /// 0.556) = 0.417. An empty video or client size gives 1.0.
        /// </summary>
        public double CalcZoom(Size videoSize, Size clientSize)
        {
            if (videoSize.IsEmpty)
                return 1.0;

            if (clientSize.IsEmpty)
                return 1.0;

            double zoomw = (double)clientSize.Width / (double)videoSize.Width;
            double zoomh = (double)clientSize.Height / (double)videoSize.Height;
            double zoom = (zoomw < zoomh) ? zoomw : zoomh;

            return zoom;
        }
        
        /// <summary>
        /// Precedence from lowest to highest: default arrow, the hand when the video overflows and
        /// MouseScroll is on, the open hand near the split line in compare mode, and the closed
        /// hand during a line drag.
        /// </summary>
        public void SetCursor(Point Location)
        {
            if (CheckPlayerWrapper() == false)
                return;

            Cursor imagenew = Cursors.Default;
            bool horzscrol = false;
            bool vertscrol = false;

            if (this.RenderRect.Width > _hostControl.ClientSize.Width)
                horzscrol = true;
            if (this.RenderRect.Height > _hostControl.ClientSize.Height)
                vertscrol = true;

            if(horzscrol || vertscrol)
            {
                if (this.MouseScroll == true)
                    imagenew = Cursors.Hand;
            }

            if (!_splitLineDrag)
            {
                if ( playerWrapper.Renderers.CompareMode && Math.Abs(playerWrapper.Renderers.LinePosition - Location.X) < _drag_space  &&  CursorOpenHand != null)
                    imagenew = CursorOpenHand;
            }
            else if (CursorOpenHand != null)
                imagenew = CursorClosedHand;

            if ( !CaptureCursor )
                _hostControl.Cursor = imagenew;
        }
        
        private void OnPositionChanged() 
        {
            if (PositionChanged != null)
                PositionChanged(this, new EventArgs());
        }
        
        /// <summary>
        /// Needs Create first. It seeks back 0.9 frame durations, then, while the position moved
        /// back by less than 0.01, widens by half a frame, up to about 10.4 frames. At 25 fps from
        /// 4.0 the first seek is 4.0 - 0.036 = 3.964. Each seek is awaited before the position is
        /// read again.
        /// </summary>
        public void StepBack()
        {
            if (playerWrapper.GetPosition() > 0)
            {
                double offset = 0.9;
                double position = playerWrapper.GetPosition();

                this.Seek(position - offset / this.MediaInfo.Video.frameRate);
                this.WaitForProcessing();

                while ((position - playerWrapper.GetPosition()) < 0.01 && offset <= 10.0)
                {
                    offset += 0.5;
                    this.Seek(position - offset / this.MediaInfo.Video.frameRate);
                    this.WaitForProcessing();
                }
            }
        }

        public bool Processing
        {
            get
            {
                return this.Opened? Stats.inProcessing : false;
            }
        }
        
        /// <summary>
        /// Set by SetFilterConfig; OriginalVideoSize swaps dimensions for 90 and 270.
        /// </summary>
        int _rotateAngle = 0;

        private void playerWrapper_ReprocessStarted(object sender, EventArgs e)
        {
            if ( ReprocessStarted != null )
                ReprocessStarted(sender, e);
        }

        /// <summary>
        /// The video size is checked before forwarding, so listeners see the updated zoom and
        /// render rect.
        /// </summary>
        private void playerWrapper_ReprocessStopped(object sender, EventArgs e)
        {
            CheckVideoSizeChanged();

            if (ReprocessStopped != null)
                ReprocessStopped(sender, e);
        }

        private void playerWrapper_ReprocessError(object sender, ReprocessErrorEventArgs e)
        {
            if ( ReprocessError != null )
                ReprocessError(sender, e );
        }

        /// <summary>
        /// Used by CheckPlayerWrapper to report a dead wrapper, with this Player as sender.
        /// </summary>
        private void OnReprocessError( ProcessingStatus status, string error )
        {
            if ( ReprocessError != null )
                ReprocessError( this, new ReprocessErrorEventArgs( status, error ) );
        }

        /// <summary>
        /// Runs after each reprocess. A pending resize after a rotation change refits if fitted and
        /// rebuilds the layout. Otherwise zoom is set so the new frame fills the current render
        /// rect: a 960x540 rect with a new 1280x720 frame gives zoom 0.75, keeping the displayed
        /// size. Listeners get the old size, then it is replaced.
        /// </summary>
        private void CheckVideoSizeChanged()
        {
            if (AutoResizeVideo == false || this.LockFrame == true || (_oldVideoSize == this.VideoSize && _resizePending == false) )
                return;

            if ( _resizePending )
            {
                if (_fitWindow)
                    zoom = CalcFitWindowZoom();

                ResizeRenderRect();
                _hostControl.Invalidate();
                _resizePending = false;
            }
            else
            {
                double calcZoom = CalcZoom(this.VideoSize, this.RenderRect.Size);
                this.zoom = calcZoom;

                if (_hostControl.Visible)
                    ResizeRenderRect();

                if (ZoomChanged != null)
                    ZoomChanged(this, null);
            }

            if (VideoSizeChanged != null)
                VideoSizeChanged(this, new VideoSizeChangedEventArgs(_oldVideoSize));

            _oldVideoSize = this.VideoSize;
        }
        
        /// <summary>
        /// The value is stored only when the wrapper accepts it; the timer restores this value
        /// after a sync mute.
        /// </summary>
        private int _volume = 100;
        public int Volume
        {
            get
            {
                return _volume;
            }
            set
            {
                if (CheckPlayerWrapper() == false)
                    return;

                playerWrapper.SetVolume(value);
                _volume = value;
            }
        }
      
        /// <summary>
        /// CompareModeChanged is raised for both this and SwitchMode.
        /// </summary>
        public bool CompareMode
        {
            get 
            {
                if (CheckPlayerWrapper() == false)
                    return false;

                return playerWrapper.Renderers.CompareMode;
            }
            set
            {
                if (CheckPlayerWrapper() == false)
                    return;

                playerWrapper.Renderers.CompareMode = value;

                if (CompareModeChanged != null)
                    CompareModeChanged(this, null);
            }
        }
        
        public bool SwitchMode
        {
            get
            {
                if (CheckPlayerWrapper() == false)
                    return false;

                return playerWrapper.Renderers.SwitchMode;
            }
            set
            {
                if (CheckPlayerWrapper() == false)
                    return;

                playerWrapper.Renderers.SwitchMode = value;

                if (CompareModeChanged != null)
                    CompareModeChanged(this, null);
            }
        }
        
        /// <summary>
        /// Each read asks the wrapper again; a default object comes back when the wrapper is gone.
        /// </summary>
        public MediaInfo MediaInfo
        {
            get
            {
                if (CheckPlayerWrapper())
                    return playerWrapper.GetMediaInfo();
                else
                    return new MediaInfo();
            }
        }

        public PlaybackStats Stats
        {
            get
            {
                if (CheckPlayerWrapper())
                    return playerWrapper.GetPlaybackStats();
                else
                    return new PlaybackStats();
            }
        }

        public double Position
        {
            get
            {
                if (CheckPlayerWrapper())
                    return playerWrapper.GetPosition();
                else
                    return 0.0;
            }
        }

        public void Seek(double timeStamp)
        {
            if (CheckPlayerWrapper())
                playerWrapper.Seek(timeStamp);
        }

        /// <summary>
        /// Reports true with no wrapper, so a dead player reads as finished.
        /// </summary>
        public bool EOS
        {
            get
            {
                if (CheckPlayerWrapper() == false)
                    return true;

                return playerWrapper.GetEOS();
            }
        }

        public bool Playing
        {
            get
            {
                if (CheckPlayerWrapper() == false)
                    return false;

                return playerWrapper.Playing;
            }
        }

        public bool Opened
        {
            get
            {
                if (CheckPlayerWrapper() == false)
                    return false;

                return playerWrapper.Opened;
            }
        }

        /// <summary>
        /// Liveness probe: GetProcessingError's result is ignored and only an exception matters.
        /// The field is cleared before Destroy, so Destroy does not call the failed wrapper again
        /// and still releases the process, channel and timer.
        /// </summary>
        private bool CheckPlayerWrapper()
        {
            try
            {
                if (playerWrapper == null)
                    return false;

                playerWrapper.GetProcessingError();

                return true;
            }
            catch (Exception ex)
            {
                playerWrapper = null;
                Destroy();

                OnReprocessError(ProcessingStatus.ERROR, ex.Message);

                return false;
            }
        }

        private object _videoSizeLock = new object();
        /// <summary>
        /// An override size set by RenderImages takes precedence; with no wrapper the override is
        /// returned, which is Size.Empty unless set.
        /// </summary>
        public Size VideoSize
        {
            get
            {
                lock (_videoSizeLock)
                {
                    if (_frameOverrideSize.IsEmpty == false || CheckPlayerWrapper() == false)
                        return _frameOverrideSize;
                    else
                        return playerWrapper.GetVideoSize();
                }
            }
        }
        
        public Rectangle RenderRect
        {
            get
            {
                if (CheckPlayerWrapper() == false)
                    return Rectangle.Empty;

                return playerWrapper.Renderers.GetRenderRect(RenderTarget.Primary);
            }
            // Unchanged values are skipped, so no renderer call or RenderRectChanged event
            // happens. The getter reads back from the renderer each time.
            set
            {
                if ( CheckPlayerWrapper() == false || RenderRect == value)
                    return;

                playerWrapper.Renderers.SetRenderRect(value, RenderTarget.Primary);
                OnRenderRectChanged();
            }
        }

        public Color SelectionRectColor
        {
            get
            {
                if (CheckPlayerWrapper() == false)
                    return Color.White;

                return playerWrapper.Renderers.SelectionRectColor;
            }
            set
            {
                if (CheckPlayerWrapper() == false)
                    return;

                playerWrapper.Renderers.SelectionRectColor = value;
            }
        }

        /// <summary>
        /// Kept here so ScrollRenderRect can send it again after scrolling; the setter stores
        /// nothing while the wrapper is gone.
        /// </summary>
        private Rectangle _selectionRect = Rectangle.Empty;
        public Rectangle SelectionRect
        {
            get
            {
                return _selectionRect;
            }
            set
            {
                if (CheckPlayerWrapper() == false)
                    return;

                _selectionRect = value;

                playerWrapper.Renderers.SelectionRect = RectangleToClientRect( _selectionRect );
            }
        }

        private Control _secondaryPlayer = null;
        /// <summary>
        /// Applied to the wrapper only in Create, so it must be set before the first Create;
        /// ShowPlayer uses its client rectangle for the secondary target.
        /// </summary>
        public Control SecondaryPlayer
        {
            get 
            {
                return _secondaryPlayer;
            }
            set
            {
                _secondaryPlayer = value;
            }
        }
        
        public void SetRendererFlags(RendererFlags flags)
        {
            if (CheckPlayerWrapper() == false)
                return;

            playerWrapper.Renderers.SetRendererFlags(flags);
        }
       
        /// <summary>
        /// Same as the overload below, but the ROI the renderer fills in is discarded.
        /// </summary>
        public void Snapshot(string fileName, int width, int height, bool enhanced)
        {
            if (CheckPlayerWrapper() == false)
                return;

            Rectangle ROI = new Rectangle();
            playerWrapper.Renderers.Snapshot(fileName, width, height, enhanced, ref ROI);
        }

        public void Snapshot(string fileName, int width, int height, bool enhanced, ref Rectangle ROI)
        {
            if (CheckPlayerWrapper() == false)
                return;

            playerWrapper.Renderers.Snapshot(fileName, width, height, enhanced, ref ROI);
        }

        Size _frameOverrideSize = Size.Empty;
        /// <summary>
        /// Last size reported through VideoSizeChanged; CheckVideoSizeChanged compares against it.
        /// </summary>
        Size _oldVideoSize = Size.Empty;

        /// <summary>
        /// Sets the frame lock flag directly without the renderer's LockFrame call; while it is
        /// set, CheckVideoSizeChanged ignores size changes and VideoSize reports frameSize.
        /// </summary>
        public void RenderImages(string origFileName, string enhFileName, Size frameSize)
        {
            if (CheckPlayerWrapper() == false)
                return;

            _frameOverrideSize = frameSize;
            _lockFrame = true;
            playerWrapper.Renderers.RenderImages(origFileName, enhFileName, frameSize);
        }

        bool _lockFrame = false;

        public bool LockFrame
        {
            get
            {
                return _lockFrame;
            }
            // Clearing the lock also drops the override size, so VideoSize reads from the wrapper
            // again.
            set
            {
                if (CheckPlayerWrapper() == false)
                    return;

                _lockFrame = value;
                playerWrapper.Renderers.LockFrame(value);

                if (value == false)
                    _frameOverrideSize = Size.Empty;
            }
        }

        /// <summary>
        /// Waits before the step so it is not issued mid-processing, and after it so the caller
        /// sees the settled frame.
        /// </summary>
        public void StepForward()
        {
            if (CheckPlayerWrapper() == false)
                return;

            WaitForProcessing();
            playerWrapper.StepForward();
            WaitForProcessing();
        }
        
        bool _streamingOut = false;
        bool _volumeMuted = false;

        /// <summary>
        /// The flag becomes true only if SetStreaming returns without throwing; StreamingOutChanged
        /// is raised in every case, from the finally block.
        /// </summary>
        public void StartStreaming(string url)
        {
            _streamingOut = false;

            try
            {
                if (CheckPlayerWrapper())
                {
                    playerWrapper.SetStreaming(url);
                    _streamingOut = true;
                }
            }
            catch
            {
                _streamingOut = false;
            }
            finally
            {
                if (this.StreamingOutChanged != null)
                    this.StreamingOutChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// An empty URL is passed to stop streaming; failures are ignored and the flag stays false.
        /// </summary>
        public void StopStreaming()
        {
            _streamingOut = false;

            try
            {
                if (CheckPlayerWrapper())
                {
                    playerWrapper.SetStreaming("");
                }
            }
            catch
            {
            }
            finally
            {
                if (this.StreamingOutChanged != null)
                    this.StreamingOutChanged(this, new EventArgs());
            }
        }

        public IFilterConfig GetFilterConfig()
        {
            if (CheckPlayerWrapper() == false)
                return null;

            return playerWrapper.GetFilterConfig();
        }

        /// <summary>
        /// Set by SetFilterConfig on a rotation change, or from outside; cleared by
        /// CheckVideoSizeChanged once the layout is rebuilt.
        /// </summary>
        bool _resizePending = false;

        public bool ResizePending
        {
            get { return _resizePending; }
            set { _resizePending = value; }
        }

        /// <summary>
        /// Needs Create first. A rotation change is recorded before the new config goes to the
        /// wrapper, so the next ReprocessStopped rebuilds the layout with swapped dimensions.
        /// </summary>
        public void SetFilterConfig(IFilterConfig filterConfig, int rotateAngle, Rectangle rectangle, StreamType streamType)
        {
            if (rotateAngle != _rotateAngle)
            {
                _resizePending = true;
            }
            
            _rotateAngle = rotateAngle;

            playerWrapper.SetFilterConfig(filterConfig, rectangle, streamType);
        }

        /// <summary>
        /// Returns -1 when the wrapper is gone.
        /// </summary>
        public int GetCUDADevice()
        {
            if (CheckPlayerWrapper() == false)
                return -1;

            return playerWrapper.GetCUDADevice();
        }

        public void SetOutputSettings(Size outputSize, int scalingMethod, double frameRate)
        {
            if (CheckPlayerWrapper())
            {
                playerWrapper.SetOutputSettings(outputSize, scalingMethod, frameRate);
            }
        }
    }
}
