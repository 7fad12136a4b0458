// Stand-in, compiled into DraneNia.Skin (DraneNia.Skin/DraneNia.Skin.csproj), for its missing
// Win32API class of user32/gdi32 calls, which Mono does not have. Device contexts are tokens that
// remember the object selected into them; UpdateLayeredWindow paints the bitmap selected into the
// source DC onto the window, at the blend's constant alpha; window styles are kept per window.
// WM_SETREDRAW and the BitBlt/StretchBlt copies (which no program reaches) do nothing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace DraneNia.Skin
{
	internal static class Win32API
	{
		public const int WM_SETREDRAW = 0x000B;
		public const int STRETCH_HALFTONE = 4;

		public enum GWL { GWL_EXSTYLE = -20 }
		public enum WindowStylesEx { WS_EX_COMPOSITED = 0x02000000 }
		public enum AlphaFlags : byte { AC_SRC_OVER = 0x00, AC_SRC_ALPHA = 0x01 }
		public enum WindowLayerFlags { ULW_ALPHA = 0x02 }
		public enum BitBltOperation { SRCCOPY = 0x00CC0020 }

		public struct Point
		{
			public int x, y;
			public Point(int x, int y) { this.x = x; this.y = y; }
		}

		public struct Size
		{
			public int cx, cy;
			public Size(int cx, int cy) { this.cx = cx; this.cy = cy; }
		}

		public struct BLENDFUNCTION
		{
			public byte BlendOp, BlendFlags, SourceConstantAlpha, AlphaFormat;
		}

		private static readonly Dictionary<IntPtr, IntPtr> _selected = new Dictionary<IntPtr, IntPtr>();
		private static readonly Dictionary<IntPtr, IntPtr> _exStyles = new Dictionary<IntPtr, IntPtr>();
		private static int _lastDC;

		[DllImport("gdiplus")]
		private static extern int GdipDisposeImage(IntPtr image);

		public static IntPtr GetDC(IntPtr hWnd)
		{
			lock (_selected)
			{
				// Unlike user32, the window is ignored: each call gives a new counter token with
				// nothing selected.
				IntPtr dc = new IntPtr(++_lastDC);
				_selected[dc] = IntPtr.Zero;
				return dc;
			}
		}

		public static IntPtr CreateCompatibleDC(IntPtr hdc)
		{
			return GetDC(IntPtr.Zero);
		}

		public static int ReleaseDC(IntPtr hWnd, IntPtr hDC)
		{
			return DeleteDC(hDC) ? 1 : 0;
		}

		public static bool DeleteDC(IntPtr hdc)
		{
			lock (_selected)
				return _selected.Remove(hdc);
		}

		public static IntPtr SelectObject(IntPtr hdc, IntPtr hgdiobj)
		{
			lock (_selected)
			{
				IntPtr previous;
				if (!_selected.TryGetValue(hdc, out previous))
					return IntPtr.Zero;
				_selected[hdc] = hgdiobj;
				return previous;
			}
		}

		/// <summary>
		/// Frees a bitmap handle from Bitmap.GetHbitmap, which under Mono is a GDI+ image.
		/// </summary>
		public static bool DeleteObject(IntPtr hObject)
		{
			return hObject != IntPtr.Zero && GdipDisposeImage(hObject) == 0;
		}

		public static bool UpdateLayeredWindow(IntPtr hwnd, IntPtr hdcDst, ref Point pptDst, ref Size psize,
			IntPtr hdcSrc, ref Point pptSrc, int crKey, ref BLENDFUNCTION pblend, int dwFlags)
		{
			// User32 also moves and sizes the window to pptDst and psize, but this stub only draws
			// on the client area and reads none of AlphaFormat, crKey or dwFlags.
			System.Windows.Forms.Control window = System.Windows.Forms.Control.FromHandle(hwnd);
			IntPtr hbitmap;
			lock (_selected)
				_selected.TryGetValue(hdcSrc, out hbitmap);
			if (window == null || hbitmap == IntPtr.Zero)
				return false;

			ImageAttributes attr = new ImageAttributes();
			attr.SetColorMatrix(new ColorMatrix { Matrix33 = pblend.SourceConstantAlpha / 255f });
			using (Bitmap bitmap = Image.FromHbitmap(hbitmap))
			using (Graphics graphics = window.CreateGraphics())
			{
				graphics.DrawImage(bitmap, new Rectangle(0, 0, psize.cx, psize.cy),
					pptSrc.x, pptSrc.y, psize.cx, psize.cy, GraphicsUnit.Pixel, attr);
			}
			return true;
		}

		public static IntPtr GetWindowLongPtr(IntPtr hWnd, GWL nIndex)
		{
			IntPtr value;
			lock (_exStyles)
				return _exStyles.TryGetValue(hWnd, out value) ? value : IntPtr.Zero;
		}

		public static IntPtr SetWindowLongPtr(IntPtr hWnd, GWL nIndex, IntPtr dwNewLong)
		{
			lock (_exStyles)
			{
				IntPtr previous = GetWindowLongPtr(hWnd, nIndex);
				_exStyles[hWnd] = dwNewLong;
				return previous;
			}
		}

		public static IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, int lParam)
		{
			return IntPtr.Zero;
		}

		public static int SetStretchBltMode(IntPtr hdc, int iStretchMode)
		{
			return 0;
		}

		public static bool BitBlt(IntPtr hdc, int nXDest, int nYDest, int nWidth, int nHeight,
			IntPtr hdcSrc, int nXSrc, int nYSrc, BitBltOperation dwRop)
		{
			return false;
		}

		public static bool StretchBlt(IntPtr hdcDest, int nXOriginDest, int nYOriginDest, int nWidthDest, int nHeightDest,
			IntPtr hdcSrc, int nXOriginSrc, int nYOriginSrc, int nWidthSrc, int nHeightSrc, BitBltOperation dwRop)
		{
			return false;
		}
	}
}
