/*
 * A control that paints itself and handles native Windows scroll bar messages, keeping the scroll
 * position in two ScrollBar wrappers. The scroll bar style bits are added when the window handle
 * is created. Each WM_HSCROLL or WM_VSCROLL message goes to the base handler first. It is then
 * turned into a new value on the matching bar, after which ScrollChanged is raised. Setting
 * ScrollPosition also raises ScrollChanged, and both bars start hidden.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using DraneNia.Win32API;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using ScrollBar = DraneNia.Win32API.ScrollBar;

namespace DraneNia.Player
{
	public class ScrollableControl : Control
	{

		/// <summary>
		/// The add and remove accessors are synchronized on the instance, so handlers can be
		/// changed from several threads.
		/// </summary>
		public event EventHandler ScrollChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add			{				ScrollChangedEvent += value;			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove		{				ScrollChangedEvent -= value;			}
		}
		event EventHandler ScrollChangedEvent;

		public bool MouseScroll = true;

		private ScrollBar _hScroll;

		public ScrollBar HScroll
		{
			get { return _hScroll; }
		}
		private ScrollBar _vScroll;

		public ScrollBar VScroll
		{
			get { return _vScroll; }
		}

		private System.ComponentModel.IContainer components = null;

		public ScrollableControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// With these three styles the control paints everything in its own paint handler, and
			// the background is not erased first.
			SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque
				| ControlStyles.AllPaintingInWmPaint, true);
			_hScroll = new ScrollBar(this, ScrollBar.Direction.Horizontal);
			_vScroll = new ScrollBar(this, ScrollBar.Direction.Vertical);

			_hScroll.Visible = false;
			_vScroll.Visible = false;

		}

		public Point ScrollPosition
		{
			get
			{
				return new Point(_hScroll.Value, _vScroll.Value);
			}
			// Raises ScrollChanged even when the values are unchanged.
			set
			{
				_hScroll.Value = value.X;
				_vScroll.Value = value.Y;
				OnScrollChanged(null);
			}
		}

		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				cp.Style |= (Win32.WS_HSCROLL | Win32.WS_VSCROLL);
				return cp;
			}
		}

		protected override void WndProc(ref Message m)
		{
			base.WndProc(ref m);
			if (m.Msg == Win32.WM_HSCROLL || m.Msg == Win32.WM_VSCROLL)
			{
				Scroll(m);
			}
		}

		private void Scroll(Message m)
		{
			// The low word of WParam holds the scroll command.
			ScrollBar.Commands cmd = (ScrollBar.Commands)((uint)m.WParam.ToInt32() & 0xFFFF);
			// Each line step moves eight units.
			int smallChange = 8;

			ScrollBar sb;

			if (m.Msg == Win32.WM_HSCROLL)
			{
				sb = _hScroll;
			}
			else
			{
				sb = _vScroll;
			}

			// movement amount for new value
			int value = sb.Value;

			switch (cmd)
			{
				case ScrollBar.Commands.EndScroll:
					break;

				case ScrollBar.Commands.ThumbPosition:
					// For thumb messages the high word of WParam holds the thumb position.
					value = m.WParam.ToInt32() >> 16;
					break;

				case ScrollBar.Commands.ThumbTrack:
					value = m.WParam.ToInt32() >> 16;
					break;

				case ScrollBar.Commands.LineUp:
					if (value >= smallChange)
					{
						value -= smallChange;
					}
					else
					{
						value = 0;
					}
					break;

				case ScrollBar.Commands.LineDown:
					// The value is clamped to Maximum minus PageSize, the last position that still
					// fills a page. With Maximum 100, PageSize 20 and value 75, the result is 80
					// rather than 83.
					if (value + smallChange <= sb.Maximum - sb.PageSize)
					{
						value += smallChange;
					}
					else
					{
						value = sb.Maximum - sb.PageSize;
					}
					break;

				case ScrollBar.Commands.PageUp:
					if (value >= sb.PageSize)
					{
						value -= sb.PageSize;
					}
					else
					{
						value = 0;
					}
					break;

				// With Maximum 100 and PageSize 20, value 50 becomes 70, and value 65 becomes 80.
				case ScrollBar.Commands.PageDown:
					if (value + sb.PageSize <= sb.Maximum - sb.PageSize)
					{
						value += sb.PageSize;
					}
					else
					{
						value = sb.Maximum - sb.PageSize;
					}
					break;

				default:
					break;
			}

			// The value is written back and ScrollChanged is raised for every command, including
			// EndScroll and unknown ones.
			sb.Value = value;
			OnScrollChanged(null);
		}

		protected virtual void OnScrollChanged(EventArgs e)
		{
			if (ScrollChangedEvent != null)
			{
				ScrollChangedEvent(this, e);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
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
		}
		#endregion
	}
}
