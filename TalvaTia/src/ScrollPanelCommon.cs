/*
 * A panel that switches off the built-in Windows Forms scrolling and owns its own image-skinned
 * horizontal and vertical bars plus a corner grip, all created and skinned in the constructor.
 * Scroll window messages reach WndProc, which passes them to Scroll; Scroll moves the matching
 * bar's Value and raises ScrollChanged, the same event the ScrollPosition setter raises. Size
 * changes of child controls are passed on as ChildSizeChanged, queued through the message loop
 * once a handle exists. AutoScrollPosition, gated by the panel's own AutoScroll flag, scrolls by
 * moving and enlarging the panel itself inside its parent.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace TalvaTia
{
	/// <summary>
	/// Скроллинг панель, общие методы работы с ней
	/// </summary>
    public class ScrollPanelCommon : Panel
	{
        #region Members
        /// <summary>
        /// Kept as the panel's own Location, with both coordinates at zero or below, by the
        /// AutoScrollPosition setter.
        /// </summary>
        private Point _autoScrollPosition = new Point(0, 0);
        private event EventHandler _scrollChanged;
        /// <summary>
        /// Raised with the resized child as sender, not this panel.
        /// </summary>
        private event EventHandler _childSizeChanged;
		/// <summary>
		/// возможность работы со скроллом колесиком мыши
		/// </summary>
		public bool MouseScroll = true;

        #region SubClasses
        /// <summary>
        /// Created by InitializeComponent, which the constructor calls first, and disposed in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion SubClasses

        #endregion Members

        #region Properties
        /// <summary>
        /// Events declaretion 
        /// </summary>
		public event EventHandler ScrollChanged
		{
			add { this._scrollChanged += value; }
			remove { this._scrollChanged -= value; }
		}
		public event EventHandler ChildSizeChanged
		{
			add { this._childSizeChanged += value; }
			remove { this._childSizeChanged -= value; }
		}

        //IsShudowed
        private bool _autoScroll;
        /// <summary>
        /// Hides the base AutoScroll, which the constructor forces to false; this flag only decides
        /// whether the AutoScrollPosition setter does anything.
        /// </summary>
        public bool AutoScroll
        {
            get { return this._autoScroll; }
            set { this._autoScroll = value; }
        }
		protected ScrollBarHorizontal _hScroll;
		protected ScrollBarVertical _vScroll;
		protected ScrollBarsGrip _scrollGrip;

        public System.Drawing.Point AutoScrollPosition
        {
            get { return this._autoScrollPosition; }
            set
            {
                // With the flag off the assignment is ignored and the stored position stays as it
                // was.
                if (!this._autoScroll)
                    return;

                this.SuspendLayout();

                // The offset is negated and capped at zero, so the panel only moves up or left of
                // its parent's origin: a value of (30, -5) becomes (-30, 0).
                this._autoScrollPosition = new System.Drawing.Point(
                    Math.Min(0, -value.X), Math.Min(0, -value.Y));
                this.Location = this._autoScrollPosition;
                // The panel grows by the distance it was shifted, less any visible bar: parent
                // width 200, X of -30 and a visible vertical bar 16 wide give w = 200 + 30 - 16 =
                // 214. Parent must not be null here.
                int w = this.Parent.Width - this._autoScrollPosition.X -
                    (this.VScrollIsVisible ? this.VScroll.Width : 0);
                int h = this.Parent.Height - this._autoScrollPosition.Y -
                    (this.HScrollIsVisible ? this.HScroll.Height : 0);

                this.Size = new System.Drawing.Size(w, h);
                this.ResumeLayout();
                this.Invalidate();
            }
        }

		public ScrollBarHorizontal HScroll
		{ 
			get { return this._hScroll; } 
		}
		public ScrollBarVertical VScroll
		{
			get { return this._vScroll; }
		}
		public ScrollBarsGrip ScrollGrip
		{
			get { return this._scrollGrip; }
		}

		/// <summary>
		/// A bar not yet created or hidden adds no size.
		/// </summary>
		private bool HScrollIsVisible { get { return this.HScroll != null && this.HScroll.Visible; } }
		private bool VScrollIsVisible { get { return this.VScroll != null && this.VScroll.Visible; } }
		#endregion Properties

		public ScrollPanelCommon()
		{
			this.InitializeComponent();
            // Base scrolling is off and its bars hidden, so only the custom bars show.
            base.AutoScroll = false;
            this.VerticalScroll.Visible = false;
            this.HorizontalScroll.Visible = false;

            this.AllowDrop = true;
            this.InitHScrollBar();
            this.InitVScrollBar();
            // The grip must be created last because its size comes from the vertical bar's width
            // and the horizontal bar's height.
            this.InitScrollGrip();
        }

        #region Init
        /// <summary>
        /// With Opaque set the background is not erased first, so paint code must cover the whole
        /// client area; these styles apply only once this method is called.
        /// </summary>
        public void InitPlayerMode()
        {
            // эти два стиля позволяют довольно эффективно бороться с мерцанием при скроллинге
            this.SetStyle(ControlStyles.UserPaint
                | ControlStyles.Opaque
                | ControlStyles.AllPaintingInWmPaint,
                true);
        }

        private void InitScrollGrip()
        {
            this._scrollGrip = new ScrollBarsGrip();
            this._scrollGrip.BackColor = this.BackColor;
            // The grip fills the corner where the two bars meet.
            this._scrollGrip.Size = new System.Drawing.Size(this._vScroll.Width, this._hScroll.Height);
            this._scrollGrip.Visible = false;
        }

        private void InitHScrollBar()
        {
            // Anchored left, bottom and right so it stretches along the bottom edge as the panel
            // resizes.
            this._hScroll = new ScrollBarHorizontal(this);
            this._hScroll.Name = "HScroll";
            this._hScroll.Anchor = AnchorStyles.Left | AnchorStyles.Bottom | AnchorStyles.Right;
            this._hScroll.Visible = false;
            this.InitHScrollBarSkin();
        }
        private void InitHScrollBarSkin()
        {
            // The horizontal bar's left and right parts are loaded from images named top, bottom,
            // up and down.
            this._hScroll.Image_ScrollBack = WelvifenResource.GetImage("Hscroll_bck");
            this._hScroll.Image_ScrollRight = WelvifenResource.GetImage("Hscroll_bottom");
            this._hScroll.Image_ScrollRight_Down = WelvifenResource.GetImage("Hscroll_bottom_down");
            this._hScroll.Image_ScrollRight_Over = WelvifenResource.GetImage("Hscroll_bottom_over");
            this._hScroll.Image_ScrollerBack = WelvifenResource.GetImage("Hscroller_gradient");
            this._hScroll.Image_ScrollerBack_Down = WelvifenResource.GetImage("Hscroller_gradient_down");
            this._hScroll.Image_ScrollerBack_Over = WelvifenResource.GetImage("Hscroller_gradient_over");
            this._hScroll.Image_ScrollerRight = WelvifenResource.GetImage("Hscroller_down");
            this._hScroll.Image_ScrollerRight_Down = WelvifenResource.GetImage("Hscroller_down_down");
            this._hScroll.Image_ScrollerRight_Over = WelvifenResource.GetImage("Hscroller_down_over");
            this._hScroll.Image_ScrollerMid = WelvifenResource.GetImage("Hscroller_mid");
            this._hScroll.Image_ScrollerMid_Down = WelvifenResource.GetImage("Hscroller_mid_down");
            this._hScroll.Image_ScrollerMid_Over = WelvifenResource.GetImage("Hscroller_mid_over");
            this._hScroll.Image_ScrollerLeft = WelvifenResource.GetImage("Hscroller_up");
            this._hScroll.Image_ScrollerLeft_Down = WelvifenResource.GetImage("Hscroller_up_down");
            this._hScroll.Image_ScrollerLeft_Over = WelvifenResource.GetImage("Hscroller_up_over");
            this._hScroll.Image_ScrollLeft = WelvifenResource.GetImage("Hscroll_top");
            this._hScroll.Image_ScrollLeft_Down = WelvifenResource.GetImage("Hscroll_top_down");
            this._hScroll.Image_ScrollLeft_Over = WelvifenResource.GetImage("Hscroll_top_over");
        }

        private void InitVScrollBar()
        {
            // Anchored top, right and bottom so it stretches along the right edge.
            this._vScroll = new ScrollBarVertical(this);
            this._vScroll.Name = "VScroll";
            this._vScroll.Anchor = AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;
            this._vScroll.Visible = false;
            this.InitVScrollBarSkin();
        }
        private void InitVScrollBarSkin()
        {
            this._vScroll.Image_ScrollBack = WelvifenResource.GetImage("Vscroll_bck");
            this._vScroll.Image_ScrollBottom = WelvifenResource.GetImage("Vscroll_bottom");
            this._vScroll.Image_ScrollBottom_Down = WelvifenResource.GetImage("Vscroll_bottom_down");
            this._vScroll.Image_ScrollBottom_Over = WelvifenResource.GetImage("Vscroll_bottom_over");
            this._vScroll.Image_ScrollerBack = WelvifenResource.GetImage("Vscroller_gradient");
            this._vScroll.Image_ScrollerBack_Down = WelvifenResource.GetImage("Vscroller_gradient_down");
            this._vScroll.Image_ScrollerBack_Over = WelvifenResource.GetImage("Vscroller_gradient_over");
            this._vScroll.Image_ScrollerBottom = WelvifenResource.GetImage("Vscroller_down");
            this._vScroll.Image_ScrollerBottom_Down = WelvifenResource.GetImage("Vscroller_down_down");
            this._vScroll.Image_ScrollerBottom_Over = WelvifenResource.GetImage("Vscroller_down_over");
            this._vScroll.Image_ScrollerMid = WelvifenResource.GetImage("Vscroller_mid");
            this._vScroll.Image_ScrollerMid_Down = WelvifenResource.GetImage("Vscroller_mid_down");
            this._vScroll.Image_ScrollerMid_Over = WelvifenResource.GetImage("Vscroller_mid_over");
            this._vScroll.Image_ScrollerTop = WelvifenResource.GetImage("Vscroller_up");
            this._vScroll.Image_ScrollerTop_Down = WelvifenResource.GetImage("Vscroller_up_down");
            this._vScroll.Image_ScrollerTop_Over = WelvifenResource.GetImage("Vscroller_up_over");
            this._vScroll.Image_ScrollTop = WelvifenResource.GetImage("Vscroll_top");
            this._vScroll.Image_ScrollTop_Down = WelvifenResource.GetImage("Vscroll_top_down");
            this._vScroll.Image_ScrollTop_Over = WelvifenResource.GetImage("Vscroll_top_over");
        }

        /// <summary>
        /// Reapplies both bars' images with the same loaders the constructor runs, replacing what
        /// the bars held.
        /// </summary>
        public void InitScrollBarsSkin()
        {
            this.InitHScrollBarSkin();
            this.InitVScrollBarSkin();
        }

        #endregion Init

        /// <summary>
        /// Reads and writes the custom bars' Values, not the base scroll state; a missing bar reads
        /// as 0 and is skipped on write.
        /// </summary>
        public System.Drawing.Point ScrollPosition
        {
            get
            {
                int x = this._hScroll == null ? 0 : this._hScroll.Value;
                int y = this._vScroll == null ? 0 : this._vScroll.Value;
                return new System.Drawing.Point(x, y);
            }
            set
            {
                if (this._hScroll != null)
                    this._hScroll.Value = value.X;
                if (this._vScroll != null)
                    this._vScroll.Value = value.Y;
                // Raised on every set, even if nothing changed, and with null args.
                this.OnScrollChanged(null);
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Clears the bits of this mask from the window style before the handle is created.
                cp.Style &= ~0x300000;
                return cp; 
            }
        }

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // The base handler runs first; only then are the two scroll messages turned into
            // custom-bar updates.
            base.WndProc(ref m);
            if (m.Msg == (int)ScrollBarBase.Messages.WM_HSCROLL ||
                m.Msg == (int)ScrollBarBase.Messages.WM_VSCROLL)
            {
                this.Scroll(m);
            }
        }

        /// <summary>
        /// обработка события тачпада
        /// </summary>
        /// <param name="m"></param>
        private void Scroll(Message m)
        {
            // The low 16 bits of WParam carry the command; for the thumb commands the high 16 bits
            // carry the position.
            ScrollBarBase.Commands id = (ScrollBarBase.Commands)((int)m.WParam & 0xFFFF);
            int SmallChange = 8;

            // Any message other than the horizontal one is taken as vertical; WndProc only passes
            // these two.
            ScrollBarBase sbc =
                m.Msg == (int)ScrollBarBase.Messages.WM_HSCROLL ?
                (ScrollBarBase)this._hScroll : (ScrollBarBase)this._vScroll;
            int val = sbc.Value;
            switch (id)
            {
                case ScrollBarBase.Commands.SB_THUMBTRACK:
                    {
                        val = (int)m.WParam >> 16;
                        break;
                    }
                case ScrollBarBase.Commands.SB_THUMBPOSITION:	// Mouse drag end
                    {
                        val = (int)m.WParam >> 16;
                        break;
                    }
                case ScrollBarBase.Commands.SB_LINEUP:
                    {
                        // Clamped at 0: from Value 5 a line up gives 0, not -3.
                        if (val >= SmallChange) val -= SmallChange; else val = 0;
                        break;
                    }
                case ScrollBarBase.Commands.SB_LINEDOWN:
                    {
                        // The upper limit is Maximum - PageSize: with Maximum 200 and PageSize
                        // 100, Value 95 goes to 100, not 103.
                        if (val + SmallChange <= sbc.Maximum - sbc.PageSize)
                            val += SmallChange; else val = sbc.Maximum - sbc.PageSize;
                        break;
                    }
                case ScrollBarBase.Commands.SB_PAGEUP:
                    {
                        if (val >= sbc.PageSize) val -= sbc.PageSize; else val = 0;
                        break;
                    }
                case ScrollBarBase.Commands.SB_PAGEDOWN:
                    {
                        // With Maximum 200 and PageSize 100, Value 50 gives 150 > 100, so Value is
                        // clamped to 100.
                        if (val + sbc.PageSize <= sbc.Maximum - sbc.PageSize)
                            val += sbc.PageSize; else val = sbc.Maximum - sbc.PageSize;
                        break;
                    }
            }
            // Commands not handled above leave val as read, yet it is still written back and
            // ScrollChanged still raised.
            sbc.Value = val;
            this.OnScrollChanged(null);
        }

        /// <summary>
        /// Callers in this class pass null, so handlers must not rely on e.
        /// </summary>
        public void OnScrollChanged(EventArgs e)
        {
            if (this._scrollChanged != null)
                this._scrollChanged(this, e);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            // Each added child's SizeChanged is routed to Control_SizeChanged.
            e.Control.SizeChanged += new EventHandler(this.Control_SizeChanged);
            base.OnControlAdded(e);
        }

        private void Control_SizeChanged(object sender, EventArgs e)
        {
            // BeginInvoke needs a window handle, so before one exists the event is raised at once
            // on the calling thread.
            if (!this.IsHandleCreated)
            {
                this.OnChildSizeChanged(sender, e);
                return;
            }
            // Once the handle exists the event is queued to the message loop, so handlers run
            // after the child's resize finishes rather than inside it.
            this.BeginInvoke(new dlgChildSizeChanged(this.OnChildSizeChanged), new object[] { sender, e });
        }

        private void OnChildSizeChanged(object sender, EventArgs e)
        {
            if (this._childSizeChanged != null)
                this._childSizeChanged(sender, e);
        }

		#region IDisposable Members
		protected override void Dispose(bool disposing)
		{
			// On finalizer calls, where disposing is false, the container is left alone.
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}
		#endregion
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// Matches OnChildSizeChanged so it can be handed to BeginInvoke.
        /// </summary>
        private delegate void dlgChildSizeChanged(object sender, EventArgs e);
	}
}
