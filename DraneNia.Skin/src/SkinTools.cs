/*
 * Static helpers for skinned WinForms controls: text trimming with an ellipsis, redraw suspension
 * and GDI bitmap copying. The control-based ellipsis overloads get a shared measuring Graphics
 * from getMeasureGraphics and pass it to the Graphics-based overload. The blit helpers borrow the
 * destination HDC, select the source bitmap into a temporary compatible memory DC, copy, then
 * restore and release everything in finally.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DraneNia.Skin
{	
	public class SkinTools
	{	
		/// <summary>
		/// Created from the first control passed in and cached while that control lives; once it
		/// is disposed, the next control passed in gives the context.
		/// </summary>
		private static Graphics _measureGraphics;
		private static System.Windows.Forms.Control _measureControl;
		public static Graphics getMeasureGraphics(System.Windows.Forms.Control ctrl)
		{
			// Testing _measureGraphics for null also covers _measureControl, because the two are
			// always assigned together.
			if(_measureGraphics == null || _measureControl.IsDisposed)
			{
				if(_measureGraphics != null)
					_measureGraphics.Dispose();
				_measureControl = ctrl;
				_measureGraphics  = Graphics.FromHwnd(ctrl.Handle);
			}
			return _measureGraphics;
		}
		
		public static string TrimStringEllipsis(string original, System.Windows.Forms.Control ctrl, int width)
		{
			return TrimStringEllipsis(original, ctrl, width, "...");
		}
		public static string TrimStringEllipsis(string original, System.Windows.Forms.Control ctrl, int width, string ellipsis)
		{
			Font font				= ctrl.Font;
			Graphics g				= getMeasureGraphics(ctrl);
			string trimmed = SkinTools.TrimStringEllipsis(original, g, font, width, ellipsis);
			return trimmed;
		}
		public static string TrimStringEllipsis(string original, Graphics gr, Font fnt, int width)
		{
			return TrimStringEllipsis(original, gr, fnt, width, "...");
		}
		/// <summary>
		/// Returns original unchanged when it fits. Otherwise it drops three characters, then
		/// removes one at a time until the text plus the ellipsis fits or one character is left,
		/// and appends the ellipsis. Example: with width 50 and an ellipsis measuring 10,
		/// characters are removed until the text measures 40 or less.
		/// </summary>
		public static string TrimStringEllipsis(string original, Graphics gr, Font fnt, int width, string ellipsis)
		{
			string workstr = original;
			int add=0;
			SizeF szf = gr.MeasureString(workstr, fnt);
			// Widths are truncated to int before the comparison, so text measuring 50.7 still
			// counts as fitting a width of 50.
			if((int)szf.Width > width )
			{
				SizeF szs = gr.MeasureString(ellipsis, fnt);
				add = (int)szs.Width;
				workstr = workstr.Substring(0, Math.Max(0, workstr.Length-3));
				do 
				{
					if(workstr.Length > 0)
						workstr = workstr.Substring(0, workstr.Length-1);
					szf = gr.MeasureString(workstr, fnt);
				} while ( ((int)szf.Width + add) > width && workstr.Length > 1);

				workstr += ellipsis;			
			}
			return workstr;
		}
	
		public static void SuspendDrawing(System.Windows.Forms.Control ctrl)
		{
			if(ctrl == null)
				return;

			// WM_SETREDRAW with 0 stops the control from repainting, so each call should be paired
			// with ResumeDrawing.
			Win32API.SendMessage(ctrl.Handle, Win32API.WM_SETREDRAW, 0, 0);
		}
		public static void ResumeDrawing(System.Windows.Forms.Control ctrl)
		{
			if(ctrl == null)
				return;
			
			Win32API.SendMessage(ctrl.Handle, Win32API.WM_SETREDRAW, 1, 0);
		}
		
		public static void BitBltBitmap(Graphics grDest, Rectangle rectDest, IntPtr hSrcBitmap, int xSrc, int ySrc)
		{
			if(hSrcBitmap == IntPtr.Zero)
				return;

			// Until ReleaseHdc runs in the finally block, the Graphics cannot be drawn on through
			// GDI+.
			IntPtr hdestdc	= grDest.GetHdc();
			IntPtr hsrcdc	= Win32API.CreateCompatibleDC(hdestdc);
			IntPtr hprior	= IntPtr.Zero;
			try
			{
				hprior = Win32API.SelectObject(hsrcdc, hSrcBitmap);
				Win32API.BitBlt(hdestdc, rectDest.X, rectDest.Y, rectDest.Width, rectDest.Height, hsrcdc, xSrc, ySrc, Win32API.BitBltOperation.SRCCOPY);
			}
			finally
			{
				grDest.ReleaseHdc(hdestdc);
				// Selecting the prior object back before DeleteDC unselects hSrcBitmap, so the
				// caller still owns the bitmap and can reuse it.
				Win32API.SelectObject(hsrcdc, hprior);
				Win32API.DeleteDC(hsrcdc);
			}
		}

		public static bool StretchBltBitmap(Graphics grDest, Rectangle rectDest, IntPtr hSrcBitmap, Rectangle rectSrc, bool fast)
		{
			if(hSrcBitmap == IntPtr.Zero)
				return false;

			IntPtr hdestdc	= grDest.GetHdc();
			IntPtr hsrcdc	= Win32API.CreateCompatibleDC(hdestdc);
			IntPtr hprior	= IntPtr.Zero;
			
			// The fast path uses mode 3. Otherwise halftone averages source pixels, which scales
			// more smoothly but more slowly.
			if(fast)
			{
				Win32API.SetStretchBltMode(hdestdc, 3);
				Win32API.SetStretchBltMode(hsrcdc, 3);
			}
			else
			{
				Win32API.SetStretchBltMode(hdestdc, Win32API.STRETCH_HALFTONE);
				Win32API.SetStretchBltMode(hsrcdc, Win32API.STRETCH_HALFTONE);
			}
			bool success = false;

			try
			{
				hprior = Win32API.SelectObject(hsrcdc, hSrcBitmap);

				success = Win32API.StretchBlt(hdestdc, 
					rectDest.X, rectDest.Y, rectDest.Width, rectDest.Height, 
					hsrcdc, rectSrc.X, rectSrc.Y, rectSrc.Width, rectSrc.Height, 
					Win32API.BitBltOperation.SRCCOPY);
			}
			finally
			{
				grDest.ReleaseHdc(hdestdc);
				Win32API.SelectObject(hsrcdc, hprior);
				Win32API.DeleteDC(hsrcdc);
			}
			// Returns false when hSrcBitmap is zero or when StretchBlt reports failure.
			return success;
		}
	}

}
