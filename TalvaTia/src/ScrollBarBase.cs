using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace TalvaTia
{
	/// <summary>
	/// Range and position of a scroll bar that stands in for the native scroll bars of a control.
	/// The control passed to the constructor is the window whose native bars are hidden and which
	/// receives the WM_HSCROLL / WM_VSCROLL messages the bar posts.
	/// </summary>
	public class ScrollBarBase : Control
	{
		public enum Messages { WM_HSCROLL = 0x0114, WM_VSCROLL = 0x0115 }

		public enum Commands { SB_LINEUP = 0, SB_LINEDOWN = 1, SB_PAGEUP = 2, SB_PAGEDOWN = 3, SB_THUMBPOSITION = 4, SB_THUMBTRACK = 5 }

		private const int SB_BOTH = 3;

		protected IntPtr _handle;
		protected IntPtr _parentHandle;
		protected int _type = SB_BOTH;
		protected Timer _timer;

		private int _minimum;
		private int _maximum;
		private int _pageSize;
		private int _value;

		public ScrollBarBase(Control control)
		{
			_handle = control.Handle;
			_parentHandle = control.Handle;
			_timer = GetTimer();
		}

		[DllImport("user32.dll")]
		public static extern bool ShowScrollBar(IntPtr hWnd, int wBar, bool bShow);

		/// <summary>
		/// The timer a derived bar repeats with; it is stopped and disposed with the bar.
		/// </summary>
		protected virtual Timer GetTimer()
		{
			return null;
		}

		/// <summary>
		/// Called whenever the page size is set.
		/// </summary>
		protected virtual void PageChanged()
		{
		}

		public int Minimum
		{
			get { return _minimum; }
			set { _minimum = value; Invalidate(); }
		}

		public int Maximum
		{
			get { return _maximum; }
			set { _maximum = value; Invalidate(); }
		}

		public int PageSize
		{
			get { return _pageSize; }
			set { _pageSize = value; PageChanged(); Invalidate(); }
		}

		public virtual int Value
		{
			get { return _value; }
			set { _value = value; Invalidate(); }
		}

		/// <summary>
		/// Sets the range end (the content length) and the page (the visible length) together.
		/// </summary>
		public void SetInfo(int maximum, int pageSize)
		{
			_maximum = maximum;
			PageSize = pageSize;
		}
	}
}
