/*
 * Renders a borderless form as a layered window from an off-screen bitmap instead of normal
 * painting. Paint, layout and text changes add to a pending region and reset a countdown, which a
 * 5 ms timer decrements. When the countdown reaches zero, CaptureContents draws the background and
 * skinned children into the bitmap, clipped to that region. Renderer then pushes the bitmap to the
 * window at the current Opacity. Opacity can also step toward a target on a 10 ms fade timer,
 * raising FadeInComplete or FadeOutComplete when it arrives.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace DraneNia.Skin
{
    public class TransparentControl : System.Windows.Forms.Form, ISkinnedControl
    {
        const int _invalidateRequestTimeout = 3; // # of cycles to wait after last invalidate request before performing the actual invalidate

        private IContainer components;
        private System.Windows.Forms.Timer timerFade;
        private System.Windows.Forms.Timer timerInvalidate;

        private FadeMode _fadeMode;
        private bool _selectable;
        private bool _fadeInOpacity;
        private bool _fadeOutOpacity;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                timerFade.Dispose();
                timerInvalidate.Dispose();
            }
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TransparentControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(20, 20);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimumSize = new System.Drawing.Size(20, 20);
            this.Name = "TransparentControl";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }

        // Events
        public event EventHandler FadeInComplete;
        public event EventHandler FadeOutComplete;

        public TransparentControl()
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.Transparent;
            timerFade = new System.Windows.Forms.Timer();
            timerFade.Interval = 10;
            timerFade.Tick += new EventHandler(timerFade_Tick);
            timerInvalidate = new System.Windows.Forms.Timer();
            timerInvalidate.Interval = 5; // 5ms
            timerInvalidate.Tick += new EventHandler(timerInvalidate_Tick);
            timerInvalidate.Start();
            // A Region built with no arguments is infinite, so it is emptied here so that only
            // invalidated areas are rendered.
            _invalidRegion.MakeEmpty();
        }

        public bool Selectable
        {
            get { return _selectable; }
            set { _selectable = value; }
        }

        public bool FadeInOpacity
        {
            get { return _fadeInOpacity; }
            set { _fadeInOpacity = value; }
        }

        public bool FadeOutOpacity
        {
            get { return _fadeOutOpacity; }
            set { _fadeOutOpacity = value; }
        }

        private enum FadeMode
        {
            None,
            In,
            Out
        }

        private byte _opacity = 255;

        public virtual byte Opacity
        {
            get { return _opacity; }
            set
            {
               if(this.DesignMode)
                  return;
                  
                if (_opacity == value)
                    return; // nothing to change

                // Raising opacity fades only with FadeInOpacity, and lowering it fades only with
                // FadeOutOpacity. Any other change applies at once, and the render happens on the
                // next invalidate tick.
                if ((_opacity < value && _fadeInOpacity) || 
                    (_opacity > value && _fadeOutOpacity))
                {
                    // gradual fading is enabled
                    if (this._opacity > value)
                        _fadeMode = FadeMode.Out;
                    else
                        _fadeMode = FadeMode.In;
                    _opacitySet = value;
                    // The first step runs at once, so a fade that reaches its target in one step
                    // finishes and raises its event before the timer is enabled.
                    timerFade_Tick(this, null);
                    timerFade.Enabled = _opacity != _opacitySet;
                }
                else
                {
                    _opacity = value;
                    timerFade.Enabled = false;

                    Refresh();
                }
            }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Bindable(true)]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                Invalidate();
            }
        }

        byte _opacitySet = 255;
        protected byte _opacityStepUp = 120;   // the fade in step. higher values will increase fading speed.
        protected byte _opacityStepDown = 30;  //  the fade out step. higher values will increase fading speed.

        /// <summary>
        /// The step is computed as an int and clamped at the target, so it cannot wrap. Fading out
        /// from 255 to 0 goes 225, 195 … 15, 0 over nine steps; fading in from 0 goes 120, 240,
        /// 255.
        /// </summary>
        void timerFade_Tick(object sender, EventArgs e)
        {
            if (this.DesignMode)
                return;
            if (_opacitySet < _opacity)
                _opacity = (byte)((_opacity - _opacityStepDown) > _opacitySet ? _opacity - _opacityStepDown : _opacitySet);
            else _opacity = (byte)((_opacity + _opacityStepUp) < _opacitySet ? _opacity + _opacityStepUp : _opacitySet);
            if (_opacity == _opacitySet)
            {
                timerFade.Enabled = false;
                if (_fadeMode == FadeMode.In)
                {
                    if (FadeInComplete != null)
                        FadeInComplete(this, null);
                }
                else if (FadeOutComplete != null)
                    FadeOutComplete(this, null);
            }
            Refresh();
        }

        /// <summary>
        /// WS_EX_LAYERED lets Renderer set the window content from a bitmap. Without Selectable,
        /// WS_EX_TRANSPARENT makes the layered window pass mouse input through to what lies beneath
        /// it.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams baseParams = base.CreateParams;

                if(this.DesignMode)
                   return baseParams;

                /* Don't use base CreateParams. */
                baseParams.Style = 0x16000000; // WS_VISIBLE | WS_CLIPSIBLINGS | WS_CLIPCHILDREN
                baseParams.ExStyle |= 0x00080000; // WS_EX_LAYERED

                if (!_selectable)
                {
                    baseParams.ExStyle |= 0x00000020; // WS_EX_TRANSPARENT 
                }

                return baseParams;
            }
        }

        bool _moveable = false;

        public bool Moveable
        {
            get { return _moveable; }
            set { _moveable = value; }
        }

        /// <summary>
        /// Answering the hit test with HTCAPTION makes a press anywhere act as a press on the title
        /// bar, so dragging moves the form.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (!this.DesignMode)
            {
                if (_moveable)
                {
                    if (m.Msg == 0x84 /*WM_NCHITEST*/) // check to see if this is a request to check what area the mouse was clicked on.
                    {
                        m.Result = (IntPtr)2/*HTCAPTION*/;
                        return;
                    }
                    else if (m.Msg == 0xA3 /*WM_NCLBUTTONDBLCLK*/)
                    {
                        // don't allow maximizing the window upon double click
                        return;
                    }
                }
            }
            base.WndProc(ref m);
        }
        private PaintEventHandler _paintClient;

        private Region _invalidRegion = new Region();
        private bool _redrawSuspended = false;
        private object _invalidateRequestLock = new object();
        private object _timerInvalidateLock = new object();

        /// <summary>
        /// Requests keep adding to the region while suspended, and the countdown waits, so
        /// rendering continues on the tick after ResumeRedraw.
        /// </summary>
        public void SuspendRedraw()
        {
            _redrawSuspended = true;
        }

        public void ResumeRedraw()
        {
            _redrawSuspended = false;
        }

        public event PaintEventHandler PaintClient
        {

            add { _paintClient += value; }
            remove { _paintClient -= value; }

         }


        /// <summary>
        /// Drawing is clipped to the given region, so this call clears and redraws only those
        /// bitmap pixels.
        /// </summary>
        public void CaptureContents(Region invalidRegion)
        {
            if (this.Width == 0 || this.Height == 0)
                return;

            Renderer.AllocRenderBitmap(ref _layeredBitmap, this.Size);

            // Create a graphics object from the buffer.
            Graphics gr = Graphics.FromImage(_layeredBitmap);

            gr.IntersectClip(invalidRegion);

            // Clear the buffer.
            gr.Clear(Color.FromArgb(0, Color.Black));
            if (this.BackgroundImage != null)
            {
                gr.DrawImage(
                    this.BackgroundImage,
                    new Rectangle(0, 0, this.Width, this.Height),
                   new Rectangle(0, 0, this.BackgroundImage.Width, this.BackgroundImage.Height), GraphicsUnit.Pixel);
            }       
            // Paint child controls
            PaintChildren(this, gr);
            gr.Flush();
            gr.Dispose();
            
            
        }

        /// <summary>
        /// Children are walked from the last index to the first, which is back to front, so front
        /// controls are drawn on top. The clip and origin move to each child and are restored
        /// afterwards. Hidden or clipped-out children are skipped along with their descendants.
        /// </summary>
        private void PaintChildren(System.Windows.Forms.Control parentControl, Graphics gr)
        {
            for (int ix = parentControl.Controls.Count - 1; ix >= 0; ix--)
            {
                System.Windows.Forms.Control control=parentControl.Controls[ix];
                Region oldClip = gr.Clip;
                // make child control relative to parent.
                gr.IntersectClip(control.Bounds);
                if (control.Visible && !gr.IsVisibleClipEmpty)
                {
                    gr.TranslateTransform(control.Left, control.Top);
                    if (control is ISkinnedControl)
                        (control as ISkinnedControl).OnPaintClient(new PaintEventArgs(gr, new Rectangle(0, 0, control.Width, control.Height)));
                    PaintChildren(control, gr);
                    gr.TranslateTransform(-control.Left, -control.Top);
                }
                gr.Clip = oldClip;
            }
        }

        /// <summary>
        /// Invalidates the specified rectangle of the control and schedules
        /// a re-render on the invalidate timer.
        /// </summary>
        /// <param name="invalidRect">The rectangle to refresh.</param>
        /// <param name="now">True to re-render on the next timer cycle.</param>
        protected void Invalidate(Rectangle invalidRect, bool now)
        {
            // Requests on a hidden form are dropped. Each call sets the countdown rather than
            // adding to it, so a deferred render waits three ticks after the last request.
            if(!this.Visible)
                return;
            lock (_invalidateRequestLock)
            {
                if (now)
                    _invalidateRequestCnt = 1;
                else
                    _invalidateRequestCnt = _invalidateRequestTimeout;
                _invalidRegion.Union(invalidRect);
            }
        }

        protected void Invalidate()
        {
            Invalidate(new Rectangle(0, 0, this.Width, this.Height), false);
        }
        protected void Refresh()
        {
            Invalidate(new Rectangle(0, 0, this.Width, this.Height), true);
        }

        int _invalidateRequestCnt = 0;
        Theme _theme;
        
        /// <summary>
        /// Rendering happens only on the tick that brings the countdown to zero. The region is
        /// cloned and emptied under the lock, so requests made during capture start a new region.
        /// </summary>
        void timerInvalidate_Tick(object sender, EventArgs e)
        {
            if (this.DesignMode || _redrawSuspended || _invalidateRequestCnt == 0)
                return;
            bool commit = false;
            Region commitRegion;
            lock (_invalidateRequestLock)
            {
                _invalidateRequestCnt--;
                if (_invalidateRequestCnt == 0) commit = true;
            }
            if (!commit)
                return;
            if (System.Threading.Monitor.TryEnter(_timerInvalidateLock))
            {
                lock (_invalidateRequestLock)
                {
                    commitRegion = _invalidRegion.Clone();
                    _invalidRegion.MakeEmpty();
                }
                CaptureContents(commitRegion);
                if(_layeredBitmap!=null && !this.DesignMode && this.Container == null)
                    Renderer.UpdateLayeredWindowFromBitmap(this, _layeredBitmap, this.Opacity);
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
                Invalidate();
        }

        Bitmap _layeredBitmap;

        protected override void OnPaint(PaintEventArgs e)
        {
            Invalidate();
        }

        /// <summary>
        /// With no affected control, the whole form is re-rendered; otherwise only that control's
        /// area is invalidated.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (levent.AffectedControl == null)
            {
                Invalidate();
                return;
            }

            Update(levent.AffectedControl, false);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (this.Owner != null && !_selectable)
                this.Owner.Focus();
        }
        /// <summary>
        /// Renderer.PreRender (Control version)
        /// </summary>
        public void PreRender(Graphics gr, string resString, System.Drawing.Imaging.ImageAttributes iaPic)
        {
            // This overload looks up the image by name in Theme, so it needs a Theme to be set.
            Renderer.PreRender(gr, this.Size, GetCorners(), Theme.GetImage(resString), iaPic);
        }
        /// <summary>
        /// Renderer.PreRender (Control version)
        /// </summary>
        public void PreRender(Graphics gr, Bitmap resBmp, System.Drawing.Imaging.ImageAttributes iaPic)
        {
            Renderer.PreRender(gr, this.Size, GetCorners(), resBmp, iaPic);
        }

        private Padding GetCorners()
        {
            if (this is TransparentInfoBox)
            {
                return Theme.Settings.InfoBoxCorners;
            }
            else
            {
                return Padding.Empty;
            }
        }

        public Theme Theme
        {
            get
            {
                return _theme;
            }
            set
            {
                _theme = value;
            }
        }

        public virtual void OnPaintClient(System.Windows.Forms.PaintEventArgs pe)
        {
        }

        /// <summary>
        /// Adds up parent offsets until a TransparentControl is found, so a control at (5, 5) in a
        /// panel at (10, 20) gives a rectangle at (15, 25). Returns false when no such parent is
        /// found.
        /// </summary>
        internal static bool Update(System.Windows.Forms.Control control, bool now)
        {
            if (control is TransparentControl)
            {
                (control as TransparentControl).Invalidate();
                return true;
            }
            else
            {
                System.Windows.Forms.Control p = control.Parent;
                Point po = control.Location;
                while (p != null && !(p is TransparentControl))
                {
                    po = new Point(po.X + p.Left, po.Y + p.Top);
                    p = p.Parent;
                }
                if (p != null)
                    (p as TransparentControl).Invalidate(new Rectangle(po, control.Size), now);
                return !(p == null);
            }
        }
    }
}
