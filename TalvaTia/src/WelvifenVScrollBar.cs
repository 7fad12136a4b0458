/*
 * Draws a skinned vertical scroll bar from bitmaps and turns mouse and wheel input into changes of
 * Value, which it passes on to an attached WelvifenScrollablePanel. Every rectangle is recomputed
 * on demand from Width, Height, the skin images and Minimum, Maximum, LargeChange and Value, so
 * hit tests and painting always agree. Mouse handlers set per-part button states. A repeat timer
 * keeps stepping Value while an arrow or thumb cap stays pressed, and tracks the pointer while the
 * thumb middle is dragged. Setting Value to a new number raises OnScroll, which calls DoVScroll to
 * move or scroll the panel and restarts an idle timer that raises ScrollingEnd once changes stop.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TalvaTia;

namespace TalvaTia
{
	/// <summary>
	/// Description of WelvifenVScrollBar.
	/// </summary>
	public class WelvifenVScrollBar : ScrollableControl
	{
		/// <summary>
		/// Raised from OnScroll on every scroll change, not just the first one of a run, because
		/// OnScroll clears _scrolling before setting Scrolling.
		/// </summary>
		public event EventHandler ScrollingBegin;
		/// <summary>
		/// Raised once, when timerIdle ticks after ScrollingIdle milliseconds with no further
		/// OnScroll call.
		/// </summary>
		public event EventHandler ScrollingEnd;
		/// <summary>
		/// Repeat rate of timerMousePressed after its first tick. The first delay for arrows and
		/// thumb caps is SystemInformation.MouseHoverTime.
		/// </summary>
		int mousePressedIntervalInMS=40;
		/// <summary>
		/// Thumb top and mouse screen Y, both captured when a drag of the thumb middle starts. The
		/// drag is computed relative to these two values.
		/// </summary>
		int scrlrY;
		int mouseY;
		/// <summary>
		/// Ends a scrolling run: each OnScroll restarts it, and its tick turns Scrolling off.
		/// </summary>
		Timer timerIdle=new Timer();
		Timer timerMousePressed=new Timer();
		/// <summary>
		/// Stops a tick from running while another tick is still inside the handler.
		/// </summary>
		bool timerMousePressedBusy=false;
		IContainer components;
		
		WelvifenScrollablePanel _panelScroller=null;
		int _maximum=100;
		int _minimum=0;
		/// <summary>
		/// Value before the most recent SetValue call. Thumb dragging reads it to size each step.
		/// </summary>
		int _lastVal=50;
		int _value=50;
		int _largeChange=20;
		int _smallChange=1;
		/// <summary>
		/// Skin images. The Down and Over variants may be null, because their property getters fall
		/// back to the base image.
		/// </summary>
		Bitmap _image_ScrollBack=WelvifenResource.GetImage("scroll_bck");
		Bitmap _image_ScrollTop=WelvifenResource.GetImage("scroll_top");
		Bitmap _image_ScrollTop_Down=WelvifenResource.GetImage("scroll_top_down");
		Bitmap _image_ScrollTop_Over=WelvifenResource.GetImage("scroll_top_over");
		Bitmap _image_ScrollBottom=WelvifenResource.GetImage("scroll_bottom");
		Bitmap _image_ScrollBottom_Down=WelvifenResource.GetImage("scroll_bottom_down");
		Bitmap _image_ScrollBottom_Over=WelvifenResource.GetImage("scroll_bottom_over");
		Bitmap _image_ScrollerTop=WelvifenResource.GetImage("scroller_up");
		Bitmap _image_ScrollerTop_Down=WelvifenResource.GetImage("scroller_up_down");
		Bitmap _image_ScrollerTop_Over=WelvifenResource.GetImage("scroller_up_over");
		Bitmap _image_ScrollerBottom=WelvifenResource.GetImage("scroller_down");
		Bitmap _image_ScrollerBottom_Down=WelvifenResource.GetImage("scroller_down_down");
		Bitmap _image_ScrollerBottom_Over=WelvifenResource.GetImage("scroller_down_over");
		Bitmap _image_ScrollerMid=WelvifenResource.GetImage("scroller_mid");
		Bitmap _image_ScrollerMid_Down=WelvifenResource.GetImage("scroller_mid_down");
		Bitmap _image_ScrollerMid_Over=WelvifenResource.GetImage("scroller_mid_over");
		Bitmap _image_ScrollerBack=WelvifenResource.GetImage("scroller_gradient");
		Bitmap _image_ScrollerBack_Down=WelvifenResource.GetImage("scroller_gradient_down");
		Bitmap _image_ScrollerBack_Over=WelvifenResource.GetImage("scroller_gradient_over");
		
		bool _scrolling=false;
		/// <summary>
		/// Direction of the last change to _value. It is reset to None when scrolling ends or when
		/// the idle timer stops.
		/// </summary>
		ScrollingDirection _scrollDirection=ScrollingDirection.None;
		
		//  Scroll
		Bitmap _bitmapScrollBack=null;
		/// <summary>
		/// Cached tiled backgrounds for the thumb middle, one per button state. All three are built
		/// and disposed together.
		/// </summary>
		Bitmap _bitmapScrollerBack_Norm=null;
		Bitmap _bitmapScrollerBack_Down=null;
		Bitmap _bitmapScrollerBack_Over=null;
		/// <summary>
		/// Visual state of each clickable part. The three thumb parts share a state when the middle
		/// is hovered or pressed.
		/// </summary>
		WelvifenButtonState _stateBarTop=WelvifenButtonState.Normal;
		WelvifenButtonState _stateBarBottom=WelvifenButtonState.Normal;
		WelvifenButtonState _stateScrollerTop=WelvifenButtonState.Normal;
		WelvifenButtonState _stateScrollerMid=WelvifenButtonState.Normal;
		WelvifenButtonState _stateScrollerBottom=WelvifenButtonState.Normal;
		public enum ScrollingDirection
		{
			None,
			Up,
			Down,
		}
		public WelvifenScrollablePanel PanelScroller
		{
			get
			{
				return _panelScroller;
			}
			set
			{
				SetPanelScroller(value);
			}
		} 
		
		public int Maximum
		{
			get
			{
				return _maximum;
			}
			set 
			{
				SetMaximum(value);
			}
		} 

		public int Minimum
		{
			get
			{
				return _minimum;
			}
			set 
			{
				SetMinimum(value);
			}
		} 

		public int Value
		{
			get
			{
				return _value;
			}
			set 
			{
				SetValue(value);
			}
		} 

		/// <summary>
		/// Upper bound of Value, because one page of LargeChange stays visible. For example,
		/// Maximum 100 and LargeChange 20 allow Value from 0 to 80.
		/// </summary>
		int maxValue
		{
			get
			{
				return Maximum-LargeChange;
			}
		}
		int barHeight
		{
			get
			{
				// Track height in pixels: Height minus the top arrow height less 1 and minus the
				// bottom arrow height less 2. For example, Height 200 with two 15-pixel arrows
				// gives 200-14-13 = 173.
				int scrollBackTop_Height=_image_ScrollTop==null?0:_image_ScrollTop.Height-1;
				int scrollBackBottom_Height=_image_ScrollBottom==null?0:_image_ScrollBottom.Height-2;
				return Height-scrollBackTop_Height-scrollBackBottom_Height;
			}
		}
		public int LargeChange
		{
			get
			{
				return _largeChange;
			}
			set 
			{
				SetLargeChange(value);
			}
		} 

		public int SmallChange
		{
			get
			{
				return _smallChange;
			}
			set 
			{
				// SmallChange is stored without clamping or repainting.
				_smallChange=value;
			}
		} 
		
		public int ScrollingIdle
		{
			get
			{
				// Idle delay in milliseconds before ScrollingEnd. The constructor sets it to 250.
				return timerIdle.Interval;
			}
			set
			{
				timerIdle.Interval=value;
			}
		}
		
		protected bool Scrolling
		{
			get
			{
				return _scrolling;
			}
			set
			{
				// Goes through SetScrolling, which raises events only when the flag actually
				// changes.
				SetScrolling(value);
			}
		}
	
		public ScrollingDirection ScrollDirection
		{
			get
			{
				return _scrollDirection;
			}
		}
		
		void SetPanelScroller(WelvifenScrollablePanel value)
		{
			// Keeps the panel-to-bar link two-way. The old panel is detached only if it still
			// points to this bar, and the new one is attached only if it does not already.
			if (
				_panelScroller!=null && 
				_panelScroller!=value && 
				_panelScroller.VScrollBar==this
			)
				_panelScroller.VScrollBar=null;
				
			_panelScroller=value;
			if (value==null)
				return;
			
			if (_panelScroller.VScrollBar!=this)
				_panelScroller.VScrollBar=this;
		}

		void SetMaximum(int val)
		{
			_maximum=val;
			this.Invalidate();
		}
		void SetMinimum(int val)
		{
			_minimum=val;
			this.Invalidate();
		}

		void SetValue(int val)
		{
			// _lastVal is updated even when the value is unchanged, so a repeated set of the same
			// number makes the next drag step see no movement.
			_lastVal=_value;
			// The equality check runs before clamping. At Value 80 with maxValue 80, setting 85
			// clamps back to 80 and still raises OnScroll with old and new both 80.
			if (_value==val)
				return;
			if(val<Minimum)val=Minimum;
			if(val>maxValue) val=maxValue;
			_scrollDirection=_value>val?ScrollingDirection.Up:ScrollingDirection.Down;
			// The event carries the old value in _value and the new, clamped one in val, so it is
			// built before _value is overwritten.
			ScrollEventArgs se=new ScrollEventArgs(ScrollEventType.ThumbPosition,_value,val,ScrollOrientation.VerticalScroll);
			_value=val;
			OnScroll(se);
			this.Invalidate();
		}
		void SetLargeChange(int val)
		{
			_largeChange=val;
			this.Invalidate();
		}
		void SetScrolling(bool val)
		{
			if (_scrolling==val)
				return;
			_scrolling=val;
			if (_scrolling)
			{
				// Starting a run raises ScrollingBegin and arms timerIdle. Stopping it disarms the
				// timer first, then raises ScrollingEnd.
				OnScrollingBegin(new EventArgs());
				timerIdle.Start();
			}
			else
			{	
				timerIdle.Stop();
				OnScrollingEnd(new EventArgs());
			}
		}
		
		public Bitmap Image_ScrollBack
		{
			get { return _image_ScrollBack; }
			set { 
				_image_ScrollBack = value; 
				// Assigning a background image also resizes the control to that image's width. A
				// null value throws here.
				this.Width=value.Width;
			}
		}
		public Bitmap Image_ScrollTop
		{
			get { return _image_ScrollTop; }
			set { _image_ScrollTop = value; }
		}
		public Bitmap Image_ScrollTop_Down
		{
			// Each Down and Over getter returns its base image when no variant is set, so painting
			// never needs a null check for these.
			get { return _image_ScrollTop_Down==null?_image_ScrollTop:_image_ScrollTop_Down;}
			set { _image_ScrollTop_Down = value; }
		}
		public Bitmap Image_ScrollTop_Over
		{
			get { return _image_ScrollTop_Over==null?_image_ScrollTop:_image_ScrollTop_Over; }
			set { _image_ScrollTop_Over = value; }
		}
		public Bitmap Image_ScrollBottom
		{
			get { return _image_ScrollBottom; }
			set { _image_ScrollBottom = value; }
		}
		public Bitmap Image_ScrollBottom_Down
		{
			get { return _image_ScrollBottom_Down==null?_image_ScrollBottom:_image_ScrollBottom_Down; }
			set { _image_ScrollBottom_Down = value; }
		}
		public Bitmap Image_ScrollBottom_Over
		{
			get { return _image_ScrollBottom_Over==null?_image_ScrollBottom:_image_ScrollBottom_Over; }
			set { _image_ScrollBottom_Over = value; }
		}
		public Bitmap Image_ScrollerTop
		{
			get { return _image_ScrollerTop; }
			set { _image_ScrollerTop = value; }
		}
		public Bitmap Image_ScrollerTop_Down
		{
			get { return _image_ScrollerTop_Down==null?_image_ScrollerTop:_image_ScrollerTop_Down; }
			set { _image_ScrollerTop_Down = value; }
		}
		public Bitmap Image_ScrollerTop_Over
		{
			get { return _image_ScrollerTop_Over==null?_image_ScrollerTop:_image_ScrollerTop_Over; }
			set { _image_ScrollerTop_Over = value; }
		}
		public Bitmap Image_ScrollerBottom
		{
			get { return _image_ScrollerBottom; }
			set { _image_ScrollerBottom = value; }
		}
		public Bitmap Image_ScrollerBottom_Down
		{
			get { return _image_ScrollerBottom_Down==null?_image_ScrollerBottom:_image_ScrollerBottom_Down; }
			set { _image_ScrollerBottom_Down = value; }
		}
		public Bitmap Image_ScrollerBottom_Over
		{
			get { return _image_ScrollerBottom_Over==null?_image_ScrollerBottom:_image_ScrollerBottom_Over; }
			set { _image_ScrollerBottom_Over = value; }
		}
		public Bitmap Image_ScrollerMid
		{
			get { return _image_ScrollerMid; }
			set { _image_ScrollerMid = value; }
		}
		public Bitmap Image_ScrollerMid_Down
		{
			get { return _image_ScrollerMid_Down==null?_image_ScrollerMid:_image_ScrollerMid_Down; }
			set { _image_ScrollerMid_Down = value; }
		}
		public Bitmap Image_ScrollerMid_Over
		{
			get { return _image_ScrollerMid_Over==null?_image_ScrollerMid:_image_ScrollerMid_Over; }
			set { _image_ScrollerMid_Over = value; }
		}
		public Bitmap Image_ScrollerBack
		{
			get { return _image_ScrollerBack; }
			set { _image_ScrollerBack = value; }
		}
		public Bitmap Image_ScrollerBack_Down
		{
			get { return _image_ScrollerBack_Down==null?_image_ScrollerBack:_image_ScrollerBack_Down; }
			set { _image_ScrollerBack_Down = value; }
		}
		public Bitmap Image_ScrollerBack_Over
		{
			get { return _image_ScrollerBack_Over==null?_image_ScrollerBack:_image_ScrollerBack_Over; }
			set { _image_ScrollerBack_Over = value; }
		}
		
		/// <summary>
		/// flag dictating if Skin is complete
		/// </summary>
		bool haveSkin
		{
			get
			{
				// All seven base images must be present. Until then OnPaint only clears to
				// BackColor. The Down and Over variants are not required.
				return 
					_image_ScrollBack!=null &&
					_image_ScrollBottom!=null &&
					_image_ScrollTop!=null &&
					_image_ScrollerBack!=null &&
					_image_ScrollerBottom!=null &&
					_image_ScrollerMid!=null &&
					_image_ScrollerTop!=null;
			}
		}

		//  Scroll
		Bitmap bitmapScrollBack
		{
			get
			{
				// Tiles the background image down the space between the two arrows into a cached
				// 24-bit bitmap. The cache is rebuilt only when the track grows taller than it.
				Rectangle rectBarTop=this.rectBarTop;
				Rectangle rectBarBottom=this.rectBarBottom;
				int backHeight=rectBarBottom.Top-rectBarTop.Bottom;
				if (_bitmapScrollBack!=null && _bitmapScrollBack.Height<backHeight)
				{
					_bitmapScrollBack.Dispose();
					_bitmapScrollBack=null;
				}
				if (_bitmapScrollBack==null)
				{
					_bitmapScrollBack=new Bitmap(this.Width,backHeight,System.Drawing.Imaging.PixelFormat.Format24bppRgb);
					Graphics g=Graphics.FromImage(_bitmapScrollBack);
					Rectangle rectDraw=new Rectangle(0,0,this.Width,_image_ScrollBack.Height);
					// Tiles are placed at 0, h, 2h and so on. The last one gets only the remaining
					// height: a 50-pixel gap with 16-pixel tiles places tiles at 0, 16, 32 and 48,
					// the last 2 pixels high.
					for (int y=0; y<backHeight; y+=_image_ScrollBack.Height)
					{
						rectDraw.Y=y;
						if (backHeight-y<_image_ScrollBack.Height)
							rectDraw.Height=backHeight-y;
						g.DrawImage(_image_ScrollBack,rectDraw);
					}
					g.Dispose();
				}
				return _bitmapScrollBack;
			}
		}

		Bitmap bitmapScrollerBack(WelvifenButtonState state)
		{
			// Builds the Normal, Down and Over backgrounds for the thumb middle in one pass, and
			// rebuilds all three when the middle grows taller than the cache.
			Rectangle rectScrollerMid=this.rectScrollerMid;
			if (_bitmapScrollerBack_Norm!=null && _bitmapScrollerBack_Norm.Height<rectScrollerMid.Height)
			{
				_bitmapScrollerBack_Norm.Dispose();
				_bitmapScrollerBack_Down.Dispose();
				_bitmapScrollerBack_Over.Dispose();
				_bitmapScrollerBack_Norm=null;
			}
			if (_bitmapScrollerBack_Norm==null)
			{
				_bitmapScrollerBack_Norm=new Bitmap(rectScrollerMid.Width,rectScrollerMid.Height,System.Drawing.Imaging.PixelFormat.Format24bppRgb);
				_bitmapScrollerBack_Down=new Bitmap(rectScrollerMid.Width,rectScrollerMid.Height,System.Drawing.Imaging.PixelFormat.Format24bppRgb);
				_bitmapScrollerBack_Over=new Bitmap(rectScrollerMid.Width,rectScrollerMid.Height,System.Drawing.Imaging.PixelFormat.Format24bppRgb);
				Graphics g1=Graphics.FromImage(_bitmapScrollerBack_Norm);
				Graphics g2=Graphics.FromImage(_bitmapScrollerBack_Down);
				Graphics g3=Graphics.FromImage(_bitmapScrollerBack_Over);
				Rectangle rectDraw=new Rectangle(0,0,this.Width,_image_ScrollerBack.Height);
				for (int y=0; y<rectScrollerMid.Height; y+=_image_ScrollerBack.Height)
				{
					rectDraw.Y=y;
					if (rectScrollerMid.Bottom-y<_image_ScrollerBack.Height)
						rectDraw.Height=rectScrollerMid.Bottom-y;
					g1.DrawImage(_image_ScrollerBack,rectDraw);
					g2.DrawImage(Image_ScrollerBack_Down,rectDraw);
					g3.DrawImage(Image_ScrollerBack_Over,rectDraw);
				}
				g1.Dispose();g2.Dispose();g3.Dispose();
			}
			// The bitmap is picked by the current stateScrollerMid.
			switch (stateScrollerMid)
			{
				case WelvifenButtonState.Normal: return _bitmapScrollerBack_Norm;
				case WelvifenButtonState.Down: return _bitmapScrollerBack_Down;
				case WelvifenButtonState.Over: return _bitmapScrollerBack_Over;
			}
			return _bitmapScrollerBack_Norm;
		}
		
		WelvifenButtonState stateBarTop
		{
			get { return _stateBarTop; }
			// These setters pass normalize=true, so a change first resets every part to Normal and
			// at most one part stays highlighted.
			set { SetState(ref _stateBarTop,value,rectBarTop,true); }
		}
		WelvifenButtonState stateBarBottom
		{
			get { return _stateBarBottom; }
			set { SetState(ref _stateBarBottom,value,rectBarBottom,true); }
		}
		WelvifenButtonState stateScrollerTop
		{
			get { return _stateScrollerTop; }
			set { SetState(ref _stateScrollerTop,value,rectScrollerTop,true); }
		}
		WelvifenButtonState stateScrollerMid
		{
			get 
			{ 
				return _stateScrollerMid; 
			}
			set 
			{ 
				// The thumb middle delegates to SetStateMid so the whole thumb changes state as
				// one unit.
				SetStateMid(value,true);
			}
		}
		WelvifenButtonState stateScrollerBottom
		{
			get 
			{ 
				return _stateScrollerBottom; 
			}
			set 
			{ 
				SetState(ref _stateScrollerBottom,value,rectScrollerBottom,true);
			}
		}
		void SetStateMid(WelvifenButtonState value,bool normalize)
		{
			// Resets all parts first, then gives the top cap, bottom cap and middle the same
			// state, invalidating each part that changed.
			if (normalize)
				NormalizeButons();
			SetState(ref _stateScrollerTop,value,rectScrollerTop,false);
			SetState(ref _stateScrollerBottom,value,rectScrollerBottom,false);
			SetState(ref _stateScrollerMid,value,rectScrollerMid,false);
		}
		void SetState(ref WelvifenButtonState state,WelvifenButtonState value,Rectangle rect,bool normalize)
		{
			// Does nothing when the state is unchanged, so normalizing and repainting happen only
			// on a real change. Only the part's own rectangle is invalidated.
			if (state != value)
			{
				if (normalize)
					NormalizeButons();
				state=value;
				this.Invalidate(rect);
			}
		}
		void NormalizeButons()
		{
			// Returns every part to Normal. Only the parts that were not already Normal get
			// repainted.
			SetState(ref _stateBarTop,WelvifenButtonState.Normal,rectBarTop,false);
			SetState(ref _stateBarBottom,WelvifenButtonState.Normal,rectBarBottom,false);
			SetState(ref _stateScrollerTop,WelvifenButtonState.Normal,rectScrollerTop,false);
			SetState(ref _stateScrollerMid,WelvifenButtonState.Normal,rectScrollerMid,false);
			SetState(ref _stateScrollerBottom,WelvifenButtonState.Normal,rectScrollerBottom,false);
		}

		int scrollerMinHeight
		{
			get 
			{
				// Smallest thumb: both caps plus the middle icon plus 20 pixels. It is 0 when any
				// of the three images is missing.
				if (_image_ScrollerTop==null || _image_ScrollerMid==null || _image_ScrollerBottom==null)
					return 0;
				return _image_ScrollerTop.Height+_image_ScrollerMid.Height+_image_ScrollerBottom.Height+20;
			}
		}
		int scrollerCalculatedHeight
		{
			get 
			{
				// Thumb size proportional to the visible page. With a 173-pixel track, LargeChange
				// 20 and range 100, the size is 173*20/100 = 34 after integer division.
				if (Maximum==Minimum)
					return 0;
				int barHeight=this.barHeight;
				return barHeight*LargeChange/(Maximum-Minimum);
			}
		}
		int scrollerHeight
		{
			get
			{
				// The proportional size is used unless it falls below the minimum thumb height.
				return Math.Max(scrollerMinHeight,scrollerCalculatedHeight);
			}
		}
		int scrollerTop
		{
			get 
			{
				// Any extra height added by the minimum is taken out of the track before Value is
				// mapped. Example: top offset 14, track 173, minimum 60 against calculated 34
				// gives 173-26 = 147, so Value 40 puts the thumb at 14+40*147/100 = 72.
				if (Maximum==Minimum)
					return 0;
				int scrollBackTop_Height=_image_ScrollTop==null?0:_image_ScrollTop.Height-1;
				int barHeight=this.barHeight-(scrollerHeight-scrollerCalculatedHeight);
				int result=scrollBackTop_Height+Value*barHeight/(Maximum-Minimum);
				return result;
			}
		}

		Rectangle rectScroller
		{
			get
			{
				// With an empty range the thumb collapses to an empty rectangle at the origin.
				if (Maximum==Minimum)
					return new Rectangle(0,0,0,0);
				int width=this.Width;
				int height=scrollerHeight;
				int top=scrollerTop;
				return new Rectangle(0,top,width,height);
			}
		}
		
		Rectangle rectBarTop
		{
			get
			{
				if (_image_ScrollTop==null)
					return new Rectangle(0,0,0,0);
				// The full arrow image height is used here, while barHeight subtracts one pixel
				// less.
				return new Rectangle(0,0,Width,_image_ScrollTop.Height);
			}
		}
		bool OverBarTop(int X,int Y)
		{
			return WelvifenTools.OverRectangle(X,Y,rectBarTop);
		}
		Rectangle rectBarBottom
		{
			get
			{
				if (_image_ScrollBottom==null)
					return new Rectangle(0,0,0,0);
				return new Rectangle(0,Height-_image_ScrollBottom.Height,Width,_image_ScrollBottom.Height);
			}
		}
		bool OverBarBottom(int X,int Y)
		{
			return WelvifenTools.OverRectangle(X,Y,rectBarBottom);
		}
		Rectangle rectScrollerTop
		{
			get
			{
				if (_image_ScrollerTop==null)
					return new Rectangle(0,0,0,0);
				// The top cap starts at the thumb top and the bottom cap ends at the thumb bottom.
				// The middle fills the space between them.
				int top=scrollerTop;
				return new Rectangle(0,top,Width,_image_ScrollerTop.Height);
			}
		}
		bool OverScrollerTop(int X,int Y)
		{
			return WelvifenTools.OverRectangle(X,Y,rectScrollerTop);
		}
		Rectangle rectScrollerBottom
		{
			get
			{
				if (_image_ScrollerBottom==null)
					return new Rectangle(0,0,0,0);
				Rectangle rectScroller=this.rectScroller;
				return new Rectangle(0,rectScroller.Bottom-_image_ScrollerBottom.Height,Width,_image_ScrollerBottom.Height);
			}
		}
		bool OverScrollerBottom(int X,int Y)
		{
			return WelvifenTools.OverRectangle(X,Y,rectScrollerBottom);
		}
		Rectangle rectScrollerMid
		{
			get
			{
				// A zero rectangle is returned when the middle images are missing. Its height can
				// also be zero or negative when the thumb is no taller than its caps.
				if (_image_ScrollerBack==null || _image_ScrollerMid==null)
					return new Rectangle(0,0,0,0);
				Rectangle rectScroller=this.rectScroller;
				int scrollTop_Height=_image_ScrollerTop==null?0:_image_ScrollerTop.Height;
				int scrollBottom_Height=_image_ScrollerBottom==null?0:_image_ScrollerBottom.Height;
				int top=rectScroller.Top+scrollTop_Height;
				int width=Width;
				int height=rectScroller.Height-scrollTop_Height-scrollBottom_Height;
				return new Rectangle(0,top,width,height);
			}
		}
		bool OverScrollerMid(int X,int Y)
		{
			return WelvifenTools.OverRectangle(X,Y,rectScrollerMid);
		}

		protected override void OnMouseWheel(MouseEventArgs me)
		{
			base.OnMouseWheel(me);
			// Integer math is done after multiplying. One forward notch (Delta 120) with
			// SmallChange 1 gives Value -= 3, and Delta 60 still gives 1.
			int wheel=120;  //  120 ticks per wheel
			Value-=SmallChange*3*me.Delta/wheel;
		}
		protected override void OnMouseDown(MouseEventArgs me)
		{
			base.OnMouseDown(me);
			// Arrows and thumb caps step once right away, then start the repeat timer with the
			// hover time as the first delay. Its first tick switches to the faster interval.
			if (OverBarTop(me.X,me.Y))
			{
				stateBarTop=WelvifenButtonState.Down;
				timerMousePressed.Interval=SystemInformation.MouseHoverTime;
				timerMousePressed.Start();
				Value-=SmallChange;
			}
			else if (OverBarBottom(me.X,me.Y))
			{
				stateBarBottom=WelvifenButtonState.Down;
				timerMousePressed.Interval=SystemInformation.MouseHoverTime;
				timerMousePressed.Start();
				Value+=SmallChange;
			}
			else	if (OverScrollerTop(me.X,me.Y))
			{
				stateScrollerTop=WelvifenButtonState.Down;
				timerMousePressed.Interval=SystemInformation.MouseHoverTime;
				timerMousePressed.Start();
				Value-=SmallChange;
			}
			else	if (OverScrollerBottom(me.X,me.Y))
			{
				stateScrollerBottom=WelvifenButtonState.Down;
				timerMousePressed.Interval=SystemInformation.MouseHoverTime;
				timerMousePressed.Start();
				Value+=SmallChange;
			}
			else	if (OverScrollerMid(me.X,me.Y))
			{
				stateScrollerMid=WelvifenButtonState.Down;
				// Drag starts from the thumb top and the screen Y of the pointer. Screen
				// coordinates are used because the timer tick reads Control.MousePosition, not
				// event arguments.
				scrlrY=scrollerTop;
				
				mouseY=Control.MousePosition.Y;
				// The drag timer keeps whatever interval it already has; after a mouse-up that is
				// mousePressedIntervalInMS.
				timerMousePressed.Start();
			}
			else
			{	
				// A click on the bare track pages once by LargeChange toward the click. It goes up
				// when the click is above the thumb middle, and there is no repeat.
				Rectangle rectScrollerMid=this.rectScrollerMid;
				if (me.Y<rectScrollerMid.Top)
					Value-=LargeChange;
				else
					Value+=LargeChange;
			}
		}
		protected override void OnMouseUp(MouseEventArgs me)
		{
			// The interval is restored and the timer stopped, which ends any repeat or drag. Then
			// only an arrow under the pointer is shown as Over; the thumb parts are left Normal.
			timerMousePressed.Interval=mousePressedIntervalInMS;
			timerMousePressed.Stop();
			base.OnMouseUp(me);
			NormalizeButons();
			if (OverBarTop(me.X,me.Y))
			{
				stateBarTop=WelvifenButtonState.Over;
			}
			else if (OverBarBottom(me.X,me.Y))
			{
				stateBarBottom=WelvifenButtonState.Over;
			}
		}

		protected override void OnEnter(EventArgs e)
		{
			this.Focus();
			base.OnEnter(e);
		}

		protected override void OnMouseMove(MouseEventArgs me)
		{
			base.OnMouseMove(me);
			// Hover states update only while the left button is not held, so a pressed part keeps
			// its Down look during a drag.
			if (me.Button!=MouseButtons.Left)
			{	
				if (OverBarTop(me.X,me.Y))
				{
					stateBarTop=WelvifenButtonState.Over;
				}
				else if (OverBarBottom(me.X,me.Y))
				{
					stateBarBottom=WelvifenButtonState.Over;
				}
				else	if (OverScrollerTop(me.X,me.Y))
				{
					stateScrollerTop=WelvifenButtonState.Over;
				}
				else	if (OverScrollerBottom(me.X,me.Y))
				{
					stateScrollerBottom=WelvifenButtonState.Over;
				}
				else	if (OverScrollerMid(me.X,me.Y))
				{
					stateScrollerMid=WelvifenButtonState.Over;
				}
				else 
				{
					NormalizeButons();
				}
			}
		}
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave (e);
			NormalizeButons();
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
		}
		protected override void OnPaint(PaintEventArgs pe)
		{
			Graphics g=pe.Graphics;
			// A hidden control, or one whose skin is incomplete, is only cleared to BackColor.
			if (!Visible)
			{
				g.Clear(BackColor);
				return;
			}
			if (!haveSkin)
			{
				g.Clear(BackColor);
				return;
			}
			
			Rectangle rectBarTop=this.rectBarTop;
			Rectangle rectBarBottom=this.rectBarBottom;
			Rectangle rectScrollerTop=this.rectScrollerTop;
			Rectangle rectScrollerMid=this.rectScrollerMid;
			Rectangle rectScrollerBottom=this.rectScrollerBottom;

			//  Scroller
			Rectangle rectScrollerMidIcon=new Rectangle(0,rectScrollerMid.Top+(rectScrollerMid.Height-_image_ScrollerMid.Height)/2,Width,_image_ScrollerMid.Height);
			// Paint order matters: track background first, then both arrows, both thumb caps, the
			// middle background and finally the icon on top.
			g.DrawImage(bitmapScrollBack,new Rectangle(0,rectBarTop.Bottom,Width,rectBarBottom.Top-rectBarTop.Bottom));
			switch (stateBarTop)
			{
				case WelvifenButtonState.Normal:	g.DrawImage(_image_ScrollTop,rectBarTop);break;
				case WelvifenButtonState.Down:		g.DrawImage(Image_ScrollTop_Down,rectBarTop);break;
				case WelvifenButtonState.Over:		g.DrawImage(Image_ScrollTop_Over,rectBarTop);break;
			}
			switch (stateBarBottom)
			{
				case WelvifenButtonState.Normal:	g.DrawImage(_image_ScrollBottom,rectBarBottom);break;
				case WelvifenButtonState.Down:		g.DrawImage(Image_ScrollBottom_Down,rectBarBottom);break;
				case WelvifenButtonState.Over:		g.DrawImage(Image_ScrollBottom_Over,rectBarBottom);break;
			}
			switch (stateScrollerTop)
			{
				case WelvifenButtonState.Normal:	g.DrawImage(_image_ScrollerTop,rectScrollerTop);break;
				case WelvifenButtonState.Down:		g.DrawImage(Image_ScrollerTop_Down,rectScrollerTop);break;
				case WelvifenButtonState.Over:		g.DrawImage(Image_ScrollerTop_Over,rectScrollerTop);break;
			}
			switch (stateScrollerBottom)
			{
				case WelvifenButtonState.Normal:	g.DrawImage(_image_ScrollerBottom,rectScrollerBottom);break;
				case WelvifenButtonState.Down:		g.DrawImage(Image_ScrollerBottom_Down,rectScrollerBottom);break;
				case WelvifenButtonState.Over:		g.DrawImage(Image_ScrollerBottom_Over,rectScrollerBottom);break;
			}
			// The middle background is skipped when the middle has no height, which avoids
			// building zero-height bitmaps.
			if (rectScrollerMid.Height>0)
				g.DrawImage(bitmapScrollerBack(stateScrollerMid),rectScrollerMid);
			switch (stateScrollerMid)
			{
				case WelvifenButtonState.Normal:	g.DrawImage(_image_ScrollerMid,rectScrollerMidIcon);break;
				case WelvifenButtonState.Down:		g.DrawImage(Image_ScrollerMid_Down,rectScrollerMidIcon);break;
				case WelvifenButtonState.Over:		g.DrawImage(Image_ScrollerMid_Over,rectScrollerMidIcon);break;
			}
		}

		protected override void OnScroll(ScrollEventArgs se)
		{
		  base.OnScroll(se);
			// In the designer the base event is raised, but the panel is not moved and no
			// scrolling events fire.
			if (DesignMode)
			  return;
			// Stopping the timer and clearing _scrolling forces SetScrolling through its start
			// branch. ScrollingBegin fires and the idle countdown restarts from this change.
			timerIdle.Stop();
			_scrolling=false;
			Scrolling=true;
			DoVScroll();
		}
		protected void OnScrollingBegin(EventArgs eventArgs)
		{
			if (ScrollingBegin!=null)
				ScrollingBegin(this,eventArgs);
		}
		protected void OnScrollingEnd(EventArgs eventArgs)
		{
			// Direction is cleared before handlers run, so they already see None.
			_scrollDirection=ScrollingDirection.None;
			if (ScrollingEnd!=null)
				ScrollingEnd(this,eventArgs);
		}
		
		public WelvifenVScrollBar()
		{
			// Defaults to a 15-pixel bar docked right with double buffering. UserMouse leaves
			// mouse handling to the overrides above.
			this.Width=15;
			this.Dock=DockStyle.Right;
			this.DoubleBuffered=true;
			timerMousePressed.Interval=mousePressedIntervalInMS;
			timerMousePressed.Tick+=new EventHandler(timerMousePressed_Tick);
			timerIdle.Interval=250;
			timerIdle.Tick+=new EventHandler(timerIdle_Tick);
			InitializeComponent();
			this.SetStyle(ControlStyles.UserMouse,true);
		}
		void timerIdle_Tick(object sender, EventArgs e)
		{
			// When a run is active, the tick ends it and raises ScrollingEnd. When started by
			// SetValueWithoutScrollingEvent, it just stops and clears the direction, with no
			// event.
			if (_scrolling)
				Scrolling=false;
			else
			{
				timerIdle.Stop();
				_scrollDirection=ScrollingDirection.None;
			}
		}

		void timerMousePressed_Tick(object sender, EventArgs e)
		{
			// The first tick switches from the hover delay to the repeat interval. The checks run
			// in order: track arrows, thumb middle, then thumb caps. With no part pressed, the
			// timer stops.
			if (timerMousePressedBusy)
				return;
			timerMousePressedBusy=true;
			if (timerMousePressed.Interval!=mousePressedIntervalInMS)
				timerMousePressed.Interval=mousePressedIntervalInMS;

			if (stateBarTop==WelvifenButtonState.Down)
			{
				Value-=SmallChange;
			}
			else if (stateBarBottom==WelvifenButtonState.Down)
			{
				Value+=SmallChange;
			}
			else if (stateScrollerMid==WelvifenButtonState.Down)
			{
				// Maps the dragged thumb top back to a target value. Start 72, pointer +20, offset
				// 14, range 80, track 173 and thumb 60 give (92-14)*80/113 = 55.2, which rounds to
				// 55.
				int curMouseY=Control.MousePosition.Y;
				int scrolerHeight=this.scrollerHeight;
				int draggedScrlrY=this.scrlrY+curMouseY-mouseY;
				int scrollBackTop_Height=_image_ScrollTop==null?0:_image_ScrollTop.Height-1;
				int barHeight=this.barHeight;
				// Keeps the divisor at one or more when the thumb fills the whole track.
				if (scrolerHeight>=barHeight)
					scrolerHeight=barHeight-1;
				int value=(int)Math.Round((draggedScrlrY-scrollBackTop_Height)*(this.maxValue-this.Minimum)/(double)(barHeight-scrolerHeight));
				if (Value != value)
				{
					int valueDelta=value-Value;
					// Eases toward the target. The divisor is LargeChange over the last step, plus
					// 1, capped at 8 and at the distance left. From 40 toward 55 with no last
					// step: 20+1 capped to 8, so the step is 15/8 = 1. After a 5-pixel step the
					// divisor is 5, so the step is 3.
					int valueDeltaBase=LargeChange/(Value==_lastVal?1:Math.Abs(Value-_lastVal));
					// The distance left is at least 1 here, since Value differs from value, so the
					// division below never divides by zero.
					valueDeltaBase=Math.Min(Math.Min(valueDeltaBase+1,8),Math.Abs(value-Value));
					int newValue=Value+valueDelta/(valueDeltaBase);
					if (newValue<Minimum)
						newValue=Minimum;
					if (newValue>maxValue)
						newValue=maxValue;
					Value=newValue;
				}
			}
			else 	if (stateScrollerTop==WelvifenButtonState.Down)
			{
				Value-=SmallChange;
			}
			else 	if (stateScrollerBottom==WelvifenButtonState.Down)
			{
				Value+=SmallChange;
			}
			else
			{
				timerMousePressed.Stop();
			}

			timerMousePressedBusy=false;
		}

		public void DoVScroll()
		{
			if (PanelScroller==null)
				return;
			// WholePanel mode replaces the panel's Anchor with Left|Right while it still has Top,
			// then moves the panel's Top to -Value. Top is added back only on a call where the
			// panel is already at that position.
			if (PanelScroller.VScrollMode==WelvifenPanelVScrollMode.WholePanel)
			{
				// WholePanel mode moves the panel itself to -Value.
				int newTop=-Value;
				if ((PanelScroller.Anchor & AnchorStyles.Top) == AnchorStyles.Top)
					PanelScroller.Anchor=AnchorStyles.Left | AnchorStyles.Right;
				if (PanelScroller.Top==newTop)
					PanelScroller.Anchor=PanelScroller.Anchor | AnchorStyles.Top;
				else
					PanelScroller.Top=newTop;
			}
			else
				PanelScroller.VerticallyScrolledPosition=Value;
		}

		public void DoMouseWheel(MouseEventArgs me)
		{
			// Lets other controls forward their wheel events so they scroll this bar.
			OnMouseWheel(me);
		}
		
		/// <summary>
		/// Set the Scroller Back position without Scrolling Event
		/// </summary>
		public void SetValueWithoutScrollingEvent(int val,int height)
		{
			// The upper bound is the content height minus the parent's height inside its padding.
			// A 500-pixel height in a 200-pixel parent with 5+5 padding allows up to 310.
			int newHeight=height;
			int viewsHeight=this.Parent.Height-this.Parent.Padding.Top-this.Parent.Padding.Bottom;
			int wv=newHeight-viewsHeight;
			if(val<Minimum)val=Minimum;
			if(val>wv) val=wv;
			if (_value==val)
				return;
			_scrollDirection=_value>val?ScrollingDirection.Up:ScrollingDirection.Down;
			// Only the stored value and direction change. No OnScroll, DoVScroll, repaint or
			// ScrollingBegin happens, and the idle timer later just clears the direction.
			_value=val;
			timerIdle.Start();
		}

		protected override void Dispose(bool disposing)
		{
			// Releases the components container before the base control is disposed.
			if (disposing && components!=null)
				components.Dispose();
			base.Dispose(disposing);
		}

		void InitializeComponent()
		{
			components=new Container();
		}
	}
}
