/*
 * A panel that grows to cover its children and moves itself to scroll them. It creates horizontal
 * and vertical bars and a corner grip, but it does not add them to its own Controls; the host
 * places them, and PositionScrollBars positions them in the Parent's coordinates. On each layout,
 * ResizeRenderRect measures the children's far edges against Parent.ClientSize, decides which bars
 * are needed, sets their range and page, resizes the panel and repositions the bars. Both methods
 * read Parent, so a layout before the panel has a parent throws.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace DraneNia.Skin
{
	public class ScrollPanelCommon : Control
	{
		protected ScrollBarHorizontal _hScroll;
		protected ScrollBarVertical _vScroll;
		protected ScrollBarsGrip _scrollGrip;
		public bool MouseScroll = true;
		
		public event EventHandler ScrollPositionChanged;
		/// <summary>
		/// Raised later through BeginInvoke, not during the child's resize.
		/// </summary>
		public event EventHandler ChildSizeChanged;
		
		private bool _autoScroll;
		public bool AutoScroll { get { return _autoScroll; } set {_autoScroll = value; } }
		public ScrollBarHorizontal HScroll { get { return _hScroll; } }
		public ScrollBarVertical VScroll { get { return _vScroll; } }
		public ScrollBarsGrip ScrollGrip { get { return _scrollGrip; } }
		private bool HScrollIsVisible { get  { return HScroll != null && HScroll.Visible; } }
		private bool VScrollIsVisible { get  { return VScroll != null && VScroll.Visible; } }
		
		
		/// <summary>
		/// InitScrollGrip reads the width of _vScroll and the height of _hScroll, so it must run
		/// after both bar initialisers.
		/// </summary>
		public ScrollPanelCommon() : base()
		{
			InitializeComponent();
			this.AllowDrop = true;
			
			this.InitHScrollBar();
			this.InitVScrollBar();
			this.InitScrollGrip();
		}
		
		public void InitPlayerMode()
		{
            // Turns on user painting with an opaque background. Nothing in this class calls it, so
            // whoever creates the panel chooses when it applies.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque | ControlStyles.AllPaintingInWmPaint, true);
		}
		
		
		private void InitScrollGrip()
		{
			this._scrollGrip = new ScrollBarsGrip();
			this._scrollGrip.BackColor = this.BackColor;
			this._scrollGrip.Size = new Size(this._vScroll.Width, this._hScroll.Height);
            this._scrollGrip.Visible = false;
		}
		
		private void InitHScrollBar()
		{
			this._hScroll = new ScrollBarHorizontal();
			this._hScroll.Name = "HScroll";
			this._hScroll.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			// The bar starts hidden. ResizeRenderRect shows it only when the content is wider than
			// the parent.
			this._hScroll.Visible = false;
			this._hScroll.Scroll += new ScrollEventHandler(scrollBar_Scroll);
		}
		
		
		private void InitVScrollBar()
		{
			this._vScroll = new ScrollBarVertical();
			this._vScroll.Name = "VScroll";
			this._vScroll.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this._vScroll.Visible = false;
			this._vScroll.Scroll += new ScrollEventHandler(scrollBar_Scroll);
		}
		
		/// <summary>
		/// Both bars share this handler, so moving either one repositions the whole panel.
		/// </summary>
		private void scrollBar_Scroll(object sender, ScrollEventArgs e)
		{
			DoScroll();
		}
		
		public Point ScrollPosition
		{
			get
			{
				// A hidden bar counts as 0 even if its Value is nonzero.
				int hScroll = !HScrollIsVisible ? 0 : _hScroll.Value;
				int vScroll = !VScrollIsVisible ? 0 : _vScroll.Value;
				return new Point(hScroll, vScroll);
			}
			set
			{
				// Values are written even to hidden bars. The event is then raised with null
				// arguments.
				if (_hScroll != null) {_hScroll.Value = value.X;}
				if (_vScroll != null) {_vScroll.Value = value.Y;}
				DoScroll();
				OnScrollPositionChanged(null);
			}
		}
		
		private void DoScroll()
		{
			// With AutoScroll off, bar changes do not move the content.
			if (!this._autoScroll)
				return;

			base.SuspendLayout();
			// The panel is shifted by the negative scroll offset. For example, scroll (30,120)
			// gives Location (-30,-120) inside the parent.
			this.Location = new Point(-ScrollPosition.X,-ScrollPosition.Y);
			base.ResumeLayout();
		}
		
		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);	
			ResizeRenderRect();
		}

		
		/// <summary>
		/// Finds the furthest Right and Bottom among visible children, skipping children docked
		/// Fill. A child at (10,20) sized 100x50 gives 110,70. Children docked Top, Bottom or Right
		/// are left out of the width, and those docked Left, Right or Bottom are left out of the
		/// height, because they follow the panel's own size. Both values start at 0, so the result
		/// is never negative.
		/// </summary>
		private Size MaxChildOffsetForCurrentScrollPosition
		{
			get
			{
				int maxOffsetX = 0;
				int maxOffsetY = 0;
				
				foreach (System.Windows.Forms.Control childControl in this.Controls)
				{
					if ( !childControl.Visible || (childControl.Dock == System.Windows.Forms.DockStyle.Fill) )
						continue;

					int childOffsetX = childControl.Right;
					int childOffsetY = childControl.Bottom;

					if ( (childControl.Dock != System.Windows.Forms.DockStyle.Top) &&
						 (childControl.Dock != System.Windows.Forms.DockStyle.Bottom) &&
						 (childControl.Dock != System.Windows.Forms.DockStyle.Right) )
						maxOffsetX = Math.Max(maxOffsetX, childOffsetX);

					if ( (childControl.Dock != System.Windows.Forms.DockStyle.Left) && 
						 (childControl.Dock != System.Windows.Forms.DockStyle.Right) &&
						 (childControl.Dock != System.Windows.Forms.DockStyle.Bottom) )
						maxOffsetY = Math.Max(maxOffsetY, childOffsetY);
				} 
				
				return new Size(maxOffsetX, maxOffsetY);
			}
		}

		protected void PositionScrollBars()
		{
			if (this.HScrollIsVisible)
			{
				// Bars are placed along the parent's bottom and right edges using
				// Parent.Width/Height. Each bar is shortened when the other is also visible.
				this.HScroll.Location = new Point(0, Parent.Height - this.HScroll.Height);
				this.HScroll.Width = VScrollIsVisible ? Parent.Width - VScroll.Width : Parent.Width;
				this.HScroll.Invalidate();
			}
			if (this.VScrollIsVisible)
			{
				this.VScroll.Location = new Point(Parent.Width - this.VScroll.Width, 0);
				this.VScroll.Height = HScrollIsVisible ? Parent.Height - this.HScroll.Height : Parent.Height;
				this.VScroll.Invalidate();
			}
			if (this.ScrollGrip != null)
			{
				// The grip fills the corner square only when both bars show.
				if (this.VScrollIsVisible && this.HScrollIsVisible)
				{
					((System.Windows.Forms.Control)this.ScrollGrip).Size = new Size(this.VScroll.Width, this.HScroll.Height);
					this.ScrollGrip.Location = new Point(this.VScroll.Left, this.HScroll.Top);
					this.ScrollGrip.BackColor = this.BackColor;
					this.ScrollGrip.Visible = true;
				}
				else
					this.ScrollGrip.Visible = false;
			}
		}
		
		/// <summary>
		/// Example with parent client 200x100, children extent 300x90, and both bars 17 thick.
		/// Width 300&gt;200 needs the horizontal bar, so the height becomes 83. Then 90&gt;83 also
		/// needs the vertical bar, so the width becomes 183. Scroll is clamped to at most 117
		/// across and 7 down, the maxima are 300 and 90, and the panel stays 300x90.
		/// </summary>
		public virtual void ResizeRenderRect()
		{
			Size maxChildOffset = this.MaxChildOffsetForCurrentScrollPosition;
			int maxChildOffsetX = maxChildOffset.Width;
			int maxChildOffsetY = maxChildOffset.Height;
			
			if ( ( maxChildOffsetX < 0 ) || ( maxChildOffsetY < 0 ) )
				return;
			
			//get the visible client width/height minus initially visible scrollbars
			int visibleClientWidth, visibleClientHeight;
			Size s = Parent.ClientSize;
			visibleClientWidth = s.Width;
			visibleClientHeight = Parent.ClientSize.Height;
			
			//determine scrollbar necessity
			bool hNeeded = maxChildOffsetX > visibleClientWidth;
			bool vNeeded = maxChildOffsetY > visibleClientHeight;

			// Each bar eats space, which can make the other bar necessary. The checks are
			// therefore repeated after each subtraction.
			if (hNeeded && HScroll != null)
			{
				visibleClientHeight -= HScroll.Height;
				if (!vNeeded)
					vNeeded = maxChildOffsetY > visibleClientHeight; //changed due to the modified h scrollbar
			}
			if (vNeeded && VScroll != null)
			{
				visibleClientWidth -= VScroll.Width;
				if (!hNeeded)
				{
					hNeeded = maxChildOffsetX > visibleClientWidth; //changes due to the modified v scrollbar
					if (hNeeded && HScroll != null)
						visibleClientHeight -= HScroll.Height;
				}
			}

			// determine the correct scroll range and scroll position
			int minScrollX = hNeeded ? Math.Min(this.ScrollPosition.X, maxChildOffsetX - visibleClientWidth) : 0;
			int minScrollY = vNeeded ? Math.Min(this.ScrollPosition.Y, maxChildOffsetY - visibleClientHeight) : 0;
			int maxScrollX = hNeeded ? maxChildOffsetX : 0;
			int maxScrollY = vNeeded ? maxChildOffsetY : 0;
			
			//update and activate scroll bars
			if (HScroll != null)
			{
				this.HScroll.Maximum = maxScrollX;
				this.HScroll.PageSize = visibleClientWidth;
				this.HScroll.Visible = hNeeded;
				this.HScroll.Value = minScrollX;
			}
			if (VScroll != null)
			{
				this.VScroll.Maximum = maxScrollY;
				this.VScroll.PageSize = visibleClientHeight;
				this.VScroll.Visible = vNeeded;
				this.VScroll.Value = minScrollY;
			}
			
			// The panel is never smaller than the visible area, so its background covers the whole
			// parent.
			Size panenNewClientSize = new Size(maxChildOffsetX, maxChildOffsetY);
			if (panenNewClientSize.Width < visibleClientWidth)
				panenNewClientSize.Width = visibleClientWidth;
			if (panenNewClientSize.Height < visibleClientHeight)
				panenNewClientSize.Height = visibleClientHeight;
			
			//set panel size
			Size = new Size(panenNewClientSize.Width, panenNewClientSize.Height);
			//set proper scroll position on panel
			ScrollPosition = new Point(minScrollX, minScrollY);
			
			// Runs last so that it uses the final visibility of both bars.
			PositionScrollBars();
		}
		
		protected virtual void OnScrollPositionChanged(EventArgs e)
		{
			if (ScrollPositionChanged != null)
				ScrollPositionChanged(this, e);
		}
		
		
		protected override void OnControlAdded(System.Windows.Forms.ControlEventArgs e)
		{
			// Each child's size changes are relayed as ChildSizeChanged.
			e.Control.SizeChanged += new System.EventHandler(this.Control_SizeChanged);
			base.OnControlAdded(e);
		}
		
		private void Control_SizeChanged(object sender, EventArgs e)
		{
			OnChildSizeChanged(sender, e);
		}
		
		private void OnChildSizeChanged(object sender, EventArgs e) 
		{
			// BeginInvoke needs a window handle, so changes that happen before the handle exists
			// are not reported.
			if (this.ChildSizeChanged != null && this.IsHandleCreated)
			{
				this.BeginInvoke(this.ChildSizeChanged, new Object[] {sender, e});
			}
		}

		#region Component Designer generated code
		private System.ComponentModel.IContainer components;
		
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
