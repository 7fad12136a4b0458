/*
 * Provides WinForms drawing helpers and two owner-drawn skinned controls. WelvifenTools holds
 * static utilities: scaling images for the screen DPI, which it reads once and caches; pausing
 * redraw; keyboard-to-character checks; alignment math; raw 32-bit pixel access through a lock,
 * copy, write-back and unlock pair; tiling; text trimming; and GDI blits and layered-window
 * updates through WelvifenWin32APIs. WelvifenPanel paints a top image and a client image over its
 * back color instead of the normal erased background. WelvifenProgressBar prebuilds full and empty
 * bitmaps on resize and shows part of each in proportion to Value. Both controls can let mouse
 * hit-testing pass through to whatever lies beneath them.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Drawing.Printing;

namespace TalvaTia
{
    /// <summary>
    /// Stateless helpers apart from three cached values: the DPI, a retry flag for layered windows
    /// and one measuring Graphics.
    /// </summary>
    public class WelvifenTools
    {
        private const int origDPI = 96; // assumed by our bitmaps

        /// <summary>
        /// The value -1 means the DPI has not been read yet; GetDPI replaces it on its first call.
        /// </summary>
        private static int currDPI = -1;

        /// <summary>
        /// Set only while UpdateLayeredWindowFromBitmap runs its single retry, so a second failure
        /// is rethrown instead of recursing again.
        /// </summary>
        private static bool _layeredRetry = false;

        /// <summary>
        /// Reads the horizontal logical pixels per inch of the desktop DC once and caches it. A DPI
        /// change after the first call is not seen for the rest of the process.
        /// </summary>
        private static int GetDPI()
        {
            if (currDPI == -1)
            {
                IntPtr hdcDesktop = WelvifenWin32APIs.GetDesktopWindow();
                IntPtr hdc = WelvifenWin32APIs.GetDC(hdcDesktop);
                currDPI = WelvifenWin32APIs.GetDeviceCaps(hdc, WelvifenWin32APIs.LOGPIXELSX);
                // The DC is released at once because only the number is kept.
                WelvifenWin32APIs.ReleaseDC(hdcDesktop, hdc);
            }
            return currDPI;
        }

        public static bool dpiIsChanged
        {
            get
            {
                return GetDPI() != origDPI;
            }
        }

        /// <summary>
        /// Scale factor from the 96 DPI the bitmaps are drawn for to the current DPI, for example
        /// 120 / 96 = 1.25.
        /// </summary>
        public static double dpiAspect
        {
            get
            {
                return ((double) GetDPI()) / origDPI;
            }
        }

        /// <summary>
        /// Returns the same image object at 96 DPI and a new scaled Bitmap otherwise, so the caller
        /// cannot assume a copy. Example at 120 DPI: a 32x32 image becomes 40x40, and sizes are
        /// truncated toward zero.
        /// </summary>
        public static Image FixDPI(Image srcImg) // replace bitmaps already loaded (e.g., in the skin) if the current DPI setting is not the one assumed by our application ("real 96 points-per-inch"; "96 DPI")
        {
            if (null == srcImg)
            {
                return null;
            }

            int dpi = GetDPI();
            if (dpi == origDPI)
            {
                return srcImg;
            }
            double aspect = (double)dpi / origDPI;
            return new Bitmap(srcImg, new Size( (int) (srcImg.Width * aspect), (int) (srcImg.Height * aspect)) );
        }

        /// <summary>
        /// Example at 120 DPI: a 100x20 image becomes 100x25. As with FixDPI, the input is returned
        /// unchanged at 96 DPI.
        /// </summary>
        public static Image FixDPIHeight(Image srcImg) // fix dpi only for height; we don't want to distort the width, as the width might be stretched by code.
        {
            if (null == srcImg)
            {
                return null;
            }

            int dpi = GetDPI();
            if (dpi == origDPI)
            {
                return srcImg;
            }
            double aspect = (double)dpi / origDPI;
            return new Bitmap(srcImg, new Size(srcImg.Width, (int)(srcImg.Height * aspect)));
        }

        /// <summary>
        /// Sends WM_SETREDRAW with 0 so the control stops repainting until ResumeDrawing is called.
        /// Reading Handle may create the window handle, and any exception is swallowed, so a failed
        /// call leaves drawing as it was.
        /// </summary>
        public static void SuspendDrawing(Control ctrl)
        {
            if (null == ctrl)
            {
                return;
            }

            try
            {
                WelvifenWin32APIs.SendMessage(ctrl.Handle, WelvifenWin32APIs.WM_SETREDRAW, (UInt32)0, 0);
            }
            catch (Exception)
            {
                // do nothing.
            }
        }

        /// <summary>
        /// Turns redraw back on. It does not repaint by itself, so changes made while drawing was
        /// paused show only on the next invalidation.
        /// </summary>
        public static void ResumeDrawing(Control ctrl)
        {
            if (null == ctrl)
            {
                return;
            }
            try
            {
                WelvifenWin32APIs.SendMessage(ctrl.Handle, WelvifenWin32APIs.WM_SETREDRAW, (UInt32)1, 0); // Auto-resume repainting
            }
            catch (Exception)
            {
                // do nothing.
            }
        }

        /// <summary>
        /// Turns a virtual key into a character using the current keyboard state, which includes
        /// shift state. ToAscii returns 1 when it produces exactly one character; any other result,
        /// such as a dead key or no translation, gives '\0'.
        /// </summary>
        public static char GetAsciiCharacter(int uVirtKey, int uScanCode)
        {
            byte[] keyState = new byte[256];
            WelvifenWin32APIs.GetKeyboardState(keyState);
            // Two bytes, since ToAscii can write up to two characters.
            byte[] resOut = new byte[2];

            if (1 == WelvifenWin32APIs.ToAscii(uVirtKey, uScanCode, keyState, resOut, 0))
                return (char)resOut[0];
            return '\0';
        }

        /// <summary>
        /// True when the key would type a character that is not allowed in a file name. Example: a
        /// key that gives '*' returns true, and a letter key returns false.
        /// </summary>
        public static bool InvalidFileNameKeyValue(int keyValue)
        {
            char ch = WelvifenTools.GetAsciiCharacter(keyValue, 0);
            // A '?' result counts as untranslatable, and so as allowed, unless keyValue is 0xbf.
            if (('?' == ch) && (0xbf != keyValue))
                return false; // this character doesn't have an Ascii value.

            // Space, control characters and the '\0' of an untranslated key are all treated as
            // allowed.
            if (ch < '!')
            {
                return false; 
            }
            // Braces are rejected in addition to the platform's invalid file name characters.
            if (('{' == ch) || ('}' == ch))
            {
                return true;
            }
            bool value = false;
            // Linear search of the platform's invalid file name list; the first match decides.
            char[] aryInvalidPathChars = Path.GetInvalidFileNameChars();
            for (int ki = 0; ki < aryInvalidPathChars.Length; ki++)
            {
                if (ch == aryInvalidPathChars[ki])
                {
                    value = true;
                    break;
                }
            }
            return value;
        }

        /// <summary>
        /// Returns a new Font on each call, which the caller owns and should dispose.
        /// </summary>
        public static Font DefaultTextBoxFont()
        {
            return new Font("Tahoma", 9, GraphicsUnit.Point);
        }

        /// <summary>
        /// Resets left and top to 0 first, so TopLeft and unlisted values give (0, 0). Example:
        /// width 200, childWidth 50, centered gives left 75. A child wider than the area gives a
        /// negative offset.
        /// </summary>
        public static void AlignmentToPosition(ref int left, ref int top, ContentAlignment align, int width, int height, int childWidth, int childHeight)
        {
            left = top = 0;
            switch (align)
            {
                case ContentAlignment.TopCenter:
                    left = (width - childWidth) / 2;
                    break;

                case ContentAlignment.TopRight:
                    left = width - childWidth;
                    break;

                case ContentAlignment.MiddleLeft:
                    top = (height - childHeight) / 2;
                    break;

                case ContentAlignment.MiddleCenter:
                    left = (width - childWidth) / 2;
                    top = (height - childHeight) / 2;
                    break;

                case ContentAlignment.MiddleRight:
                    left = width - childWidth;
                    top = (height - childHeight) / 2;
                    break;

                case ContentAlignment.BottomLeft:
                    top = height - childHeight;
                    break;

                case ContentAlignment.BottomCenter:
                    left = (width - childWidth) / 2;
                    top = height - childHeight;
                    break;

                case ContentAlignment.BottomRight:
                    left = width - childWidth;
                    top = height - childHeight;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Unlike the first overload, this gives the anchor point the text should be drawn at, not
        /// a top-left corner, and sets fmt so that DrawString aligns the text around that point.
        /// Example: width 200, height 40, BottomRight gives (200, 40) with Far/Far alignment.
        /// childWidth and childHeight are not read.
        /// </summary>
        public static void AlignmentToPosition(ref int left, ref int top, ref StringFormat fmt, ContentAlignment align, int width, int height, int childWidth, int childHeight)
        {
            // HAlignment
            StringAlignment hAlign = StringAlignment.Near;
            // VAlignment
            StringAlignment vAlign = StringAlignment.Near;
            // TopLeft and unlisted values keep (0, 0) with Near/Near alignment.
            left = top = 0;
           
            switch (align)
            {
                case ContentAlignment.BottomCenter: // origin at the bottom middle, text centered
                    hAlign = StringAlignment.Center;
                    vAlign = StringAlignment.Far;
                    left = width / 2;
                    top = height;
                    break;

                case ContentAlignment.BottomRight: // origin at the bottom right, text right / bottom aligned
                    hAlign = StringAlignment.Far;
                    vAlign = StringAlignment.Far;
                    left = width;
                    top = height;
                    break;

                case ContentAlignment.MiddleLeft: // origin at the middle left, text left / center aligned
                    vAlign = StringAlignment.Center;
                    top = height / 2;
                    break;

                case ContentAlignment.MiddleCenter: // origin at the center, text middle aligned
                    hAlign = StringAlignment.Center;
                    vAlign = StringAlignment.Center;
                    left = width / 2;
                    top = height / 2;
                    break;

                case ContentAlignment.MiddleRight: // origin at the center of the right, text right and center aligned
                    hAlign = StringAlignment.Far;
                    vAlign = StringAlignment.Center;
                    left = width;
                    top = height / 2;
                    break;

                case ContentAlignment.BottomLeft: // origin at the bottom left, text left / bottom aligned
                    vAlign = StringAlignment.Far;
                    top = height;
                    break;

                case ContentAlignment.TopCenter: // origin at the top middle, text center/top aligned
                    hAlign = StringAlignment.Center;
                    vAlign = StringAlignment.Near;
                    left = width / 2;
                    break;

                case ContentAlignment.TopRight: // origin at the top right, text right/top aligned
                    hAlign = StringAlignment.Far;
                    vAlign = StringAlignment.Near;
                    left = width;
                    break;

                default:
                    break;
            }
            // A null fmt is allowed; only the anchor position is returned then.
            if (null != fmt)
            {
                fmt.Alignment = hAlign;
                fmt.LineAlignment = vAlign;
            }
        }

        /// <summary>
        /// Locks the whole bitmap for read and write and copies its pixels into a managed array.
        /// The size of Width*Height*4 bytes assumes 4 bytes per pixel and rows with no padding, for
        /// example 10x5 gives 200 bytes. The bitmap stays locked until ReleasePixels is called with
        /// the same data object.
        /// </summary>
        public static void RetreivePixels(ref System.Drawing.Bitmap bmp, ref System.Drawing.Imaging.BitmapData data, ref byte[] pixels)
        {
            Rectangle rect = new Rectangle(0, 0, bmp.Width, bmp.Height);
            data = bmp.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadWrite, bmp.PixelFormat);
            IntPtr ptr = data.Scan0;
            int numBytes = bmp.Width * bmp.Height * 4;
            pixels = new byte[numBytes];
            System.Runtime.InteropServices.Marshal.Copy(ptr, pixels, 0, numBytes);
        }

        /// <summary>
        /// Writes the managed array back into the locked bits and then unlocks them, so changes
        /// made to pixels take effect only here.
        /// </summary>
        public static void ReleasePixels(ref System.Drawing.Bitmap bmp, ref System.Drawing.Imaging.BitmapData data, byte[] pixels)
        {
            IntPtr ptr = data.Scan0;
            System.Runtime.InteropServices.Marshal.Copy(pixels, 0, ptr, bmp.Width * bmp.Height * 4);
            bmp.UnlockBits(data);
        }

        /// <summary>
        /// Copies every source pixel's B, G, R and A bytes over the destination at pos, with no
        /// blending, so destination pixels are replaced and not mixed. Both bitmaps are locked at
        /// once, so bmpDest and bmpSrc must be different objects.
        /// </summary>
        public static void DrawAlphaBitmap(ref System.Drawing.Bitmap bmpDest, System.Drawing.Point pos, System.Drawing.Bitmap bmpSrc)
        {
            System.Drawing.Imaging.BitmapData dataDest = null, dataSrc = null;
            byte[] pixelsDest = null, pixelsSrc = null;
            RetreivePixels(ref bmpDest, ref dataDest, ref pixelsDest);
            RetreivePixels(ref bmpSrc, ref dataSrc, ref pixelsSrc);
            for (int i = 0; i < bmpSrc.Height; i++)
            {
                for (int j = 0; j < bmpSrc.Width; j++)
                {
                    int destX = j + pos.X;
                    int destY = i + pos.Y;

                    // Byte offset of a pixel is 4 * (x + y * width). Example: x 3, y 2 in a
                    // 10-pixel-wide bitmap gives 4 * 23 = 92.
                    int indexSrc = 4 * (j + i * bmpSrc.Width);
                    int indexDest = 4 * (destX + destY * bmpDest.Width);
                    try
                    {
                        // pixelsSrc[indexSrc+3] is the alpha value.
                        // pixelsSrc[indexSrc+0, 1, 2] is the B, G, R values
                        pixelsDest[indexDest] = pixelsSrc[indexSrc];
                        pixelsDest[indexDest + 1] = pixelsSrc[indexSrc + 1];
                        pixelsDest[indexDest + 2] = pixelsSrc[indexSrc + 2];
                        pixelsDest[indexDest + 3] = pixelsSrc[indexSrc + 3];
                    }
                    catch
                    {
                        // An index outside either array ends the copy. Both bitmaps are unlocked
                        // without writing back, so any pixels already copied are discarded and the
                        // destination stays as it was.
                        bmpDest.UnlockBits(dataDest);
                        bmpSrc.UnlockBits(dataSrc);
                        return; // out of range - don't draw anything
                    }
                }
            }
            ReleasePixels(ref bmpDest, ref dataDest, pixelsDest);
            ReleasePixels(ref bmpSrc, ref dataSrc, pixelsSrc);
        }

        /// <summary>
        /// Copies only rectSrc, placing its top-left corner at posDest. Example: rectSrc at (10, 0)
        /// and posDest (50, 20) give deltas (40, 20), so source pixel (12, 3) lands at (52, 23).
        /// </summary>
        public static void DrawAlphaBitmap(ref System.Drawing.Bitmap bmpDest, System.Drawing.Point posDest, System.Drawing.Bitmap bmpSrc, System.Drawing.Rectangle rectSrc)
        {
            int deltaX = posDest.X - rectSrc.X;
            int deltaY = posDest.Y - rectSrc.Y;
            System.Drawing.Imaging.BitmapData dataDest = null, dataSrc = null;
            byte[] pixelsDest = null, pixelsSrc = null;
            RetreivePixels(ref bmpDest, ref dataDest, ref pixelsDest);
            RetreivePixels(ref bmpSrc, ref dataSrc, ref pixelsSrc);
            for (int i = rectSrc.Top; i < rectSrc.Bottom; i++)
            {
                for (int j = rectSrc.Left; j < rectSrc.Right; j++)
                {
                    int destX = j + deltaX;
                    int destY = i + deltaY;

                    int indexSrc = 4 * (j + i * bmpSrc.Width); 
                    int indexDest = 4 * (destX + destY * bmpDest.Width);
                    try
                    {
                        // pixelsSrc[indexSrc+3] is the alpha value.
                        // pixelsSrc[indexSrc+0, 1, 2] is the B, G, R values
                        pixelsDest[indexDest] = pixelsSrc[indexSrc];
                        pixelsDest[indexDest + 1] = pixelsSrc[indexSrc + 1];
                        pixelsDest[indexDest + 2] = pixelsSrc[indexSrc + 2];
                        pixelsDest[indexDest + 3] = pixelsSrc[indexSrc + 3];
                    }
                    catch
                    {
                        // As in the first overload, going out of range discards the whole copy.
                        bmpDest.UnlockBits(dataDest);
                        bmpSrc.UnlockBits(dataSrc);
                        return; // out of range - don't draw anything
                    }
                }
            }
            ReleasePixels(ref bmpDest, ref dataDest, pixelsDest);
            ReleasePixels(ref bmpSrc, ref dataSrc, pixelsSrc);
        }

        /// <summary>
        /// Scales every pixel's alpha by opacity/255 and leaves the colors as they are. Example:
        /// alpha 200 with opacity 128 gives 200*128/255 = 100 after integer division. Opacity 255
        /// keeps alpha, and 0 makes the bitmap fully transparent.
        /// </summary>
        public static void MakeOpaque(ref System.Drawing.Bitmap bmp, byte opacity)
        {
            System.Drawing.Imaging.BitmapData data = null;
            byte[] pixels = null;
            RetreivePixels(ref bmp, ref data, ref pixels);
            for (int i = 0; i < bmp.Height; i++)
            {
                int rowIndex = i * 4 * bmp.Width;
                for (int j = 0; j < bmp.Width; j++)
                {
                    int index = rowIndex + j * 4;
                    // pixels[index+3] is the alpha value.
                    pixels[index+3] = (byte) ((pixels[index+3] * opacity) / 255);
                }
            }
            ReleasePixels(ref bmp, ref data, pixels);
        }

        /// <summary>
        /// Strict comparisons, so points on any edge of rc, including its left and top, count as
        /// outside.
        /// </summary>
        public static bool OverRectangle(int X, int Y, System.Drawing.Rectangle rc)
        {
            return ( X > rc.X && X < rc.Right && Y > rc.Y && Y < rc.Bottom );
        }

        /// <summary>
        /// Compares the cursor's screen position with the control's client area converted to screen
        /// coordinates.
        /// </summary>
        public static bool MouseOverControl(Control ctrl)
        {
            Point pt = System.Windows.Forms.Cursor.Position;
            Rectangle rc = ctrl.RectangleToScreen(ctrl.ClientRectangle);
            return OverRectangle(pt.X, pt.Y, rc);
        }

        /// <summary>
        /// Repeats imgSrc from destLeft up to but not including destRight at its natural height.
        /// Example: an image 30 wide from 0 to 70 draws tiles at 0, 30 and 60, and the last one is
        /// cut to 10 pixels. A range with destRight at or before destLeft draws nothing.
        /// </summary>
        public static void DrawHorizontallyTiledImage(System.Drawing.Graphics grDest, int destLeft, int destRight, System.Drawing.Image imgSrc)
        {
            int imgWidth = imgSrc.Width;
            int imgHeight = imgSrc.Height;

            Rectangle rcDest = new Rectangle(0, 0, imgWidth, imgHeight);
            for (int pos = destLeft; pos < destRight; pos += imgWidth)
            {
                rcDest.X = pos;
                // The last tile narrows both rectangles by the same amount, so the image is
                // cropped and not squeezed.
                if (destRight - pos < imgWidth)
                {
                    rcDest.Width = destRight - pos;
                }
                Rectangle rcSrc = new Rectangle(0, 0, rcDest.Width, imgHeight);
                grDest.DrawImage(imgSrc, rcDest, rcSrc, GraphicsUnit.Pixel);
            }
        }

        public static void DrawHorizontallyTiledImage(System.Drawing.Graphics grDest, int destWidth, System.Drawing.Image imgSrc)
        {
            DrawHorizontallyTiledImage(grDest, 0, destWidth, imgSrc);
        }

        public static void UpdateLayeredWindowFromBitmap(Control ctrl, Bitmap bitmap)
        {
            UpdateLayeredWindowFromBitmap(ctrl, bitmap, 255);
        }

        /// <summary>
        /// Puts the whole bitmap on a layered window at the control's Left/Top, mixing per-pixel
        /// alpha with the constant opacity. On failure it forces a garbage collection and retries
        /// once; a second failure is rethrown to the caller. The screen DC, memory DC and GDI
        /// bitmap are released in finally on every path.
        /// </summary>
        public static void UpdateLayeredWindowFromBitmap(Control ctrl, Bitmap bitmap, byte opacity)
        {
            IntPtr handle = ctrl.Handle;
            if (bitmap.PixelFormat != PixelFormat.Format32bppArgb)
            {
                throw new ApplicationException("The bitmap must be 32ppp with alpha-channel.");
            }
            IntPtr dcScreen = WelvifenWin32APIs.GetDC(IntPtr.Zero);
            IntPtr dcMem = WelvifenWin32APIs.CreateCompatibleDC(dcScreen);
            IntPtr hBitmap = IntPtr.Zero;
            IntPtr hOldBitmap = IntPtr.Zero;

            try
            {
                // GetHbitmap creates a new GDI bitmap that has to be deleted; the fully
                // transparent background color keeps alpha areas clear.
                hBitmap = bitmap.GetHbitmap(Color.FromArgb(0));
                hOldBitmap = WelvifenWin32APIs.SelectObject(dcMem, hBitmap);

                WelvifenWin32APIs.Size newSize = new WelvifenWin32APIs.Size(bitmap.Width, bitmap.Height);
                WelvifenWin32APIs.Point sourceLocation = new WelvifenWin32APIs.Point(0, 0);
                WelvifenWin32APIs.Point destLocation = new WelvifenWin32APIs.Point(ctrl.Left, ctrl.Top);

                WelvifenWin32APIs.BLENDFUNCTION blend = new WelvifenWin32APIs.BLENDFUNCTION();
                blend.BlendOp = WelvifenWin32APIs.AC_SRC_OVER;
                blend.BlendFlags = 0;
                blend.SourceConstantAlpha = opacity;
                // AC_SRC_ALPHA makes the window use the bitmap's own alpha channel, which is why
                // the 32bpp ARGB format is checked above.
                blend.AlphaFormat = WelvifenWin32APIs.AC_SRC_ALPHA;

                WelvifenWin32APIs.UpdateLayeredWindow(handle, dcScreen, ref destLocation, ref  newSize, dcMem, ref  sourceLocation, 0, ref  blend, WelvifenWin32APIs.ULW_ALPHA);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                // Collecting garbage before the retry can free GDI resources held by objects that
                // are waiting for finalization.
                GC.Collect();
                if (_layeredRetry)
                {
                    throw;
                }
                _layeredRetry = true;
                try
                {
                    UpdateLayeredWindowFromBitmap(ctrl, bitmap, opacity);
                }
                finally
                {
                    // The flag is cleared even when the retry throws, so the next call can retry
                    // again.
                    _layeredRetry = false;
                }
            }
            finally
            {
                WelvifenWin32APIs.ReleaseDC(IntPtr.Zero, dcScreen);
                if (hBitmap != IntPtr.Zero)
                {
                    // The original bitmap is selected back before the GDI bitmap is deleted,
                    // because a bitmap that is still selected into a DC cannot be deleted.
                    WelvifenWin32APIs.SelectObject(dcMem, hOldBitmap);
                    WelvifenWin32APIs.DeleteObject(hBitmap);
                }
                WelvifenWin32APIs.DeleteDC(dcMem);
            }
        }

        /// <summary>
        /// Created from the first control passed to getMeasureGraphics and kept for the life of the
        /// process.
        /// </summary>
        private static Graphics _measureGraphics = null;

        /// <summary>
        /// Later calls ignore ctrl and return the first Graphics, so every measurement uses that
        /// window's DC settings.
        /// </summary>
        public static Graphics getMeasureGraphics(Control ctrl)
        {
            if (null == _measureGraphics)
            {
                _measureGraphics = Graphics.FromHwnd(ctrl.Handle);
            }
            return _measureGraphics;
        }

        /// <summary>
        /// Measures with the control's Font through the shared measuring Graphics.
        /// </summary>
        public static string TrimStringEllipsis(string original, Control ctrl, int width)
        {
            Font fnt = ctrl.Font;
            Graphics gr = getMeasureGraphics(ctrl);
            string newStr = TrimStringEllipsis(original, gr, fnt, width);
            return newStr;
        }

        /// <summary>
        /// Returns original when it fits or has 3 or fewer characters. Otherwise it drops three
        /// characters, then one more at a time until the text plus "..." fits or one character is
        /// left, and appends "...". Example: "Document" drops to "Docum", then to at least "Docu"
        /// before the width test, so the loop always removes at least four characters.
        /// </summary>
        public static string TrimStringEllipsis(string original, Graphics gr, Font fnt, int width)
        {
            string newStr = original;
            SizeF szText = gr.MeasureString(newStr, fnt);
            if ((int) szText.Width > width && newStr.Length > 3)
            {
                SizeF szTextEllipsis = gr.MeasureString("...", fnt);
                int ellipsisWidth = (int)szTextEllipsis.Width;
                newStr = newStr.Substring(0, newStr.Length - 3);
                SizeF szNewStr;

                do
                {
                    newStr = newStr.Substring(0, newStr.Length - 1);
                    szNewStr = gr.MeasureString(newStr, fnt);
                } while ((int)szNewStr.Width + ellipsisWidth > width && newStr.Length > 1);

                newStr += "...";
            }

            return newStr;
        }

        /// <summary>
        /// Copies a bitmap onto grDest through a temporary GDI bitmap, which is created and deleted
        /// on each call. The source is taken from (xSrc, ySrc) at the size of rectDest, with no
        /// scaling.
        /// </summary>
        public static void BitBltBitmap(Graphics grDest, Rectangle rectDest, Bitmap bmpSrc, int xSrc, int ySrc)
        {
            IntPtr hDC = grDest.GetHdc();
            IntPtr hMemDC = (IntPtr)WelvifenWin32APIs.CreateCompatibleDC(hDC);
            IntPtr hBitmap = IntPtr.Zero;
            IntPtr hOrigBitmap = IntPtr.Zero;

            try
            {
                hBitmap = bmpSrc.GetHbitmap();
                hOrigBitmap = WelvifenWin32APIs.SelectObject(hMemDC, hBitmap);
                WelvifenWin32APIs.BitBlt(hDC, rectDest.X, rectDest.Y, rectDest.Width, rectDest.Height,
                                        hMemDC, xSrc, ySrc, WelvifenWin32APIs.SRCCOPY);
            }
            finally
            {
                // The HDC must be released before grDest can be used for GDI+ drawing again.
                grDest.ReleaseHdc(hDC);

                if (IntPtr.Zero != hBitmap)
                {
                    WelvifenWin32APIs.SelectObject(hMemDC, hOrigBitmap);
                    WelvifenWin32APIs.DeleteObject(hBitmap);
                }
                WelvifenWin32APIs.DeleteDC(hMemDC);
            }
        }

        /// <summary>
        /// The caller keeps ownership of hSrcBitmap; it is only selected for the copy and then
        /// selected out again, never deleted. A zero handle draws nothing.
        /// </summary>
        public static void BitBltBitmap(Graphics grDest, Rectangle rectDest, IntPtr hSrcBitmap, int xSrc, int ySrc)
        {
            if (IntPtr.Zero == hSrcBitmap)
            {
                return;
            }

            IntPtr hDC = grDest.GetHdc();
            IntPtr hMemDC = (IntPtr)WelvifenWin32APIs.CreateCompatibleDC(hDC);
            IntPtr hOrigBitmap = IntPtr.Zero;
            try
            {
                hOrigBitmap = WelvifenWin32APIs.SelectObject(hMemDC, hSrcBitmap);
                WelvifenWin32APIs.BitBlt(hDC, rectDest.X, rectDest.Y, rectDest.Width, rectDest.Height,
                                        hMemDC, xSrc, ySrc, WelvifenWin32APIs.SRCCOPY);
            }
            finally
            {
                grDest.ReleaseHdc(hDC);
                WelvifenWin32APIs.SelectObject(hMemDC, hOrigBitmap);
                WelvifenWin32APIs.DeleteDC(hMemDC);
            }
        }

        /// <summary>
        /// Scales rectSrc of the bitmap into rectDest and returns the StretchBlt result, or false
        /// for a zero handle without drawing. The caller keeps ownership of hSrcBitmap.
        /// </summary>
        public static bool StretchBltBitmap(Graphics grDest, Rectangle rectDest, IntPtr hSrcBitmap, Rectangle rectSrc, bool fast)
        {
            if (IntPtr.Zero == hSrcBitmap)
            {
                return false;
            }

            IntPtr hDC = grDest.GetHdc();
            IntPtr hMemDC = (IntPtr)WelvifenWin32APIs.CreateCompatibleDC(hDC);
            IntPtr hOrigBitmap = IntPtr.Zero;
            if (fast)
            {
                WelvifenWin32APIs.SetStretchBltMode(hDC, WelvifenWin32APIs.STRETCH_DELETESCANS);
                WelvifenWin32APIs.SetStretchBltMode(hMemDC, WelvifenWin32APIs.STRETCH_DELETESCANS); // sooner or later BMPs will be loaded (or moved) into the hMemDC... Using this mode, we get to Copy the BMPs faster, although less sharply.
            }
            else
            {
                // Halftone stretching gives smoother scaling than deleting scan lines, at a higher
                // cost.
                WelvifenWin32APIs.SetStretchBltMode(hDC, WelvifenWin32APIs.STRETCH_HALFTONE);
                WelvifenWin32APIs.SetStretchBltMode(hMemDC, WelvifenWin32APIs.STRETCH_HALFTONE);
            }
            bool retVal = false;

            try
            {
                hOrigBitmap = WelvifenWin32APIs.SelectObject(hMemDC, hSrcBitmap);
                retVal = WelvifenWin32APIs.StretchBlt(hDC, rectDest.X, rectDest.Y, rectDest.Width, rectDest.Height,
                                        hMemDC, rectSrc.X, rectSrc.Y, rectSrc.Width, rectSrc.Height, WelvifenWin32APIs.SRCCOPY);
            }
            finally
            {
                grDest.ReleaseHdc(hDC);
                WelvifenWin32APIs.SelectObject(hMemDC, hOrigBitmap);
                WelvifenWin32APIs.DeleteDC(hMemDC);
            }
            return retVal;
        }
    }

    /// <summary>
    /// Panel that paints an optional top image and a client image itself; with neither image set it
    /// falls back to normal Panel painting.
    /// </summary>
    public class WelvifenPanel : Panel
    {
        private Image _backgroundImageTop;
        private Image _backgroundImageClient;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Placement of both background images: Left at Padding.Left, Center at mid-width, both at
        /// natural width, and Client across the full width.
        /// </summary>
        public enum ImageStyle { Left, Center, Client };

        private WelvifenPanel.ImageStyle _backImageStyle = WelvifenPanel.ImageStyle.Center;

        private bool _receiveMouseEvents = true;

        /// <summary>
        /// DoubleBuffered is set so the Clear followed by image drawing in OnPaint does not
        /// flicker.
        /// </summary>
        public WelvifenPanel()
        {
            InitializeComponent();
            DoubleBuffered = true;

        }

        /// <summary>
        /// Setting the images does not repaint; the caller has to invalidate.
        /// </summary>
        public Image BackgroundImageTop
        {
            set
            {
                _backgroundImageTop = value;
            }
            get
            {
                return _backgroundImageTop;
            }
        }


        public Image BackgroundImageClient
        {
            set
            {
                _backgroundImageClient = value;
            }
            get
            {
                return _backgroundImageClient;
            }
        }

        public WelvifenPanel.ImageStyle BackImageStyle
        {
            get
            { 
                return _backImageStyle; 
            }
            set
            {
                _backImageStyle = value;
            }
        }
        
        public bool ReceiveMouseEvents
        {
            get
            {
                return _receiveMouseEvents;
            }
            set
            {
                _receiveMouseEvents = value;
            }
        }

        /// <summary>
        /// Outside the designer, WM_ERASEBKGND is swallowed because OnPaint clears or paints the
        /// whole area itself. When mouse events are off, hit-testing answers HTTRANSPARENT so the
        /// mouse acts on what lies beneath the panel.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (!DesignMode)
            {
                if (m.Msg == WelvifenWin32APIs.WM_ERASEBKGND) // disable background erase
                {
                    return; // don't erase background, and don't have OnPaintBackground called.
                }

                if (!_receiveMouseEvents && m.Msg == WelvifenWin32APIs.WM_NCHITTEST)
                {
                    m.Result = (IntPtr)WelvifenWin32APIs.HTTRANSPARENT;
                    return;
                }
            }
            
            base.WndProc(ref m);
        }

        /// <summary>
        /// The client image is drawn first, starting below the top image and stretched to fill the
        /// remaining height, and the top image is drawn over it. Example for Center: client width
        /// 300 and image width 100 give x 100.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            if (DesignMode)
            {
                base.OnPaint(pe);
                return;
            }
            Graphics gr = pe.Graphics;

            // With any image set, the background is cleared to BackColor because WM_ERASEBKGND
            // erasing is suppressed.
            if ((null != _backgroundImageClient) || (null != _backgroundImageTop))
            {
                gr.Clear(BackColor);
            }
            else
            {
                base.OnPaint(pe);
            }
            
            if (null != _backgroundImageClient)
            {
                int xPos = 0, width = ClientRectangle.Width;
                // The client image starts where the top image ends, so the two do not overlap.
                int yPos = null == _backgroundImageTop ? 0 : _backgroundImageTop.Height;
                switch (_backImageStyle)
                {
                    case ImageStyle.Left:
                        xPos = Padding.Left;
                        width = _backgroundImageClient.Width;
                        break;
                    case ImageStyle.Center:
                        xPos = (ClientRectangle.Width - _backgroundImageClient.Width) / 2;
                        width = _backgroundImageClient.Width;
                        break;
                }
                // The client image is stretched to ClientRectangle.Height - yPos, and for the
                // Client style also to the full width.
                Rectangle rcClientDest = new Rectangle(xPos, yPos, width, ClientRectangle.Height - yPos);
                gr.DrawImage(_backgroundImageClient, rcClientDest);
            }
            if (null != _backgroundImageTop)
            {
                bool clientBackground = false;
                int xPos = 0, width = ClientRectangle.Width;
                switch (_backImageStyle)
                {
                    case ImageStyle.Client:
                        clientBackground = true;
                        break;
                    case ImageStyle.Left:
                        xPos = this.Padding.Left;
                        width = _backgroundImageTop.Width;
                        break;
                    case ImageStyle.Center:
                        xPos = (this.ClientRectangle.Width - _backgroundImageTop.Width) / 2;
                        width = _backgroundImageTop.Width;
                        break;
                }

                // In the Client style the top image is tiled across the width at its own size and
                // not stretched.
                if (clientBackground)
                {
                    WelvifenTools.DrawHorizontallyTiledImage(gr, width, _backgroundImageTop);
                }
                else
                {
                    Rectangle rcDest = new Rectangle(xPos, 0, width, _backgroundImageTop.Height);
                    gr.DrawImage(_backgroundImageTop, rcDest);
                }
            }
        }


        /// <summary>
        /// Disposes the designer container along with the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

    }

    /// <summary>
    /// Progress bar drawn from six skin images: when all of them are set, a full and an empty
    /// bitmap are built at the control's size and the part left of the Value position comes from
    /// the full one. Without all six images the base painting is used.
    /// </summary>
    public class WelvifenProgressBar : Control
    {
        private int _minimum;
        private int _maximum = 100;
        private int _value = 50;

        private bool _receiveMouseEvents = true;
        private System.ComponentModel.IContainer components;

        private Image _imageEmpty, _imageEmptyLeft, _imageEmptyRight;
        private Image _imageFull, _imageFullLeft, _imageFullRight;
        /// <summary>
        /// Cached renderings at the control's size, rebuilt on resize and built lazily in OnPaint
        /// when missing.
        /// </summary>
        private Bitmap bmpEmpty, bmpFull;

        public WelvifenProgressBar()
        {
            // UserPaint and AllPaintingInWmPaint send all drawing through OnPaint, and transparent
            // back colors are allowed.
            SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint, true);
            DoubleBuffered = true;
        }

        /// <summary>
        /// Setting Maximum, Minimum or Value repaints but does not clamp, so Value may lie outside
        /// the range.
        /// </summary>
        public int Maximum
        {
            get { return _maximum; }
            set { SetMaximum(value); }
        }

        public int Minimum
        {
            get { return _minimum; }
            set { SetMinimum(value); }
        }

        public int Value 
        {
            get { return _value; } 
            set { SetValue(value); } 
        }

        /// <summary>
        /// Changing an image does not rebuild the cached bitmaps; the change shows after the next
        /// resize.
        /// </summary>
        public Image ImageEmpty
        {
            get { return _imageEmpty; }
            set { _imageEmpty = value; }
        }

        public Image ImageEmptyLeft
        {
            get { return _imageEmptyLeft; }
            set { _imageEmptyLeft = value; }
        }

        public Image ImageEmptyRight
        {
            get { return _imageEmptyRight; }
            set { _imageEmptyRight = value; }
        }

        public Image ImageFull
        {
            get { return _imageFull; }
            set { _imageFull = value; }
        }

        public Image ImageFullLeft
        {
            get { return _imageFullLeft; }
            set { _imageFullLeft = value; }
        }

        public Image ImageFullRight
        {
            get { return _imageFullRight; }
            set { _imageFullRight = value; }
        }

        /// <summary>
        /// True when any of the six images is missing, which sends painting to the base class.
        /// </summary>
        private bool classicalView
        {
            get { return null == ImageEmpty || null == ImageEmptyLeft || null == ImageEmptyRight || null == ImageFull || null == ImageFullLeft || null == ImageFullRight; }
        }

        private void SetMaximum(int val) 
        { 
            _maximum = val; 
            Invalidate();
        }

        private void SetMinimum(int val)
        { 
            _minimum = val;
            Invalidate();
        }
        
        private void SetValue(int val)
        { 
            _value = val;
            Invalidate();
        }

        public bool ReceiveMouseEvents
        {
            get
            {
                return _receiveMouseEvents;
            }
            set
            {
                _receiveMouseEvents = value;
            }
        }

        /// <summary>
        /// When mouse events are off, hit-testing answers HTTRANSPARENT so clicks reach what lies
        /// beneath.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (!DesignMode && !_receiveMouseEvents && m.Msg == WelvifenWin32APIs.WM_NCHITTEST)
            {
                m.Result = (IntPtr)WelvifenWin32APIs.HTTRANSPARENT;
                return;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Bitmaps are rebuilt before the base resize handling so they match the new size.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            CreateBitmaps();
            base.OnResize(e);
        }

        /// <summary>
        /// Disposes the old bitmaps and renders new 32bpp ARGB ones at the control's size. A
        /// builder that finds an image missing disposes its own Graphics and bitmap and returns
        /// false, so the Graphics is disposed here only on success.
        /// </summary>
        private void CreateBitmaps()
        {
            if (null != bmpEmpty)
            {
                bmpEmpty.Dispose();
            }
            if (null != bmpFull)
            {
                bmpFull.Dispose();
            }
            bmpEmpty = new Bitmap(Width, Height, PixelFormat.Format32bppArgb);
            Graphics grEmpty = Graphics.FromImage(bmpEmpty);
            if (CreateEmptyBitmap(grEmpty))
            {
                grEmpty.Dispose();
            }
            bmpFull = new Bitmap(Width, Height, PixelFormat.Format32bppArgb);
            Graphics grFull = Graphics.FromImage(bmpFull);
            if (CreateFullBitmap(grFull))
            {
                grFull.Dispose();
            }
        }
        
        /// <summary>
        /// Layout is the left cap at x 0, the middle image tiled between the caps, and the right
        /// cap flush with the right edge; all are drawn at pixel size without scaling.
        /// </summary>
        private bool CreateFullBitmap(Graphics grFull)
        {
            if (null == ImageFull || null == ImageFullLeft || null == ImageFullRight)
            {
                // Leaves bmpFull null, which OnPaint treats as a bitmap to build again.
                grFull.Dispose();
                bmpFull.Dispose();
                bmpFull = null;
                return false;
            }

            // draw the ImageFull as tiled between the left and right margins.
            grFull.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            WelvifenTools.DrawHorizontallyTiledImage(grFull, ImageFullLeft.Width, ClientRectangle.Width - ImageFullRight.Width, ImageFull);
            Rectangle rcDest = new Rectangle(0, 0, ImageFullLeft.Width, ImageFullLeft.Height); // == rcSrc
            grFull.DrawImage(ImageFullLeft, rcDest, rcDest, GraphicsUnit.Pixel);
            int destX = ClientRectangle.Width - ImageFullRight.Width;
            rcDest = new Rectangle(destX, 0, ImageFullRight.Width, ImageFullRight.Height);
            grFull.DrawImage(ImageFullRight, rcDest, new Rectangle(new Point(0, 0), rcDest.Size), GraphicsUnit.Pixel);
            return true;
        }

        /// <summary>
        /// Same layout as CreateFullBitmap, using the empty images.
        /// </summary>
        private bool CreateEmptyBitmap(Graphics grEmpty)
        {
            if (null == ImageEmpty || null == ImageEmptyLeft || null == ImageEmptyRight)
            {
                grEmpty.Dispose();
                bmpEmpty.Dispose();
                bmpEmpty = null;
                return false;
            }
            grEmpty.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            WelvifenTools.DrawHorizontallyTiledImage(grEmpty, ImageEmptyLeft.Width, ClientRectangle.Width - ImageEmptyRight.Width, ImageEmpty);
            Rectangle rcDest = new Rectangle(0, 0, ImageEmptyLeft.Width, ImageEmptyLeft.Height); // == rcSrc
            grEmpty.DrawImage(ImageEmptyLeft, rcDest, rcDest, GraphicsUnit.Pixel);
            int destX = ClientRectangle.Width - ImageEmptyRight.Width;
            rcDest = new Rectangle(destX, 0, ImageEmptyRight.Width, ImageEmptyRight.Height);
            grEmpty.DrawImage(ImageEmptyRight, rcDest, new Rectangle(new Point(0, 0), rcDest.Size), GraphicsUnit.Pixel);
            return true;
        }

        /// <summary>
        /// Paints the full bitmap from x 0 to the Value position and the empty bitmap from there to
        /// the right edge. Example: Minimum 0, Maximum 100, Value 50, Width 200 gives 100, so full
        /// covers 0 to 99 and empty covers 100 to 199.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            if (classicalView)
            {
                base.OnPaint(pe);
                return;
            }
            
            Graphics gr = pe.Graphics;

            if (null == bmpEmpty || null == bmpFull)
            {
                CreateBitmaps();
            }

            int denom = Maximum;
            // An empty range would divide by zero; the divisor becomes 1 and with Value at
            // Minimum the bar shows empty.
            if (denom == Minimum)
                denom = Minimum + 1;
            // Integer math: Value 33 in 0 to 100 with Width 150 gives 4950 / 100 = 49.
            int numer = ((Value - Minimum) * Width) / (denom - Minimum);
            
            // At zero or a negative position no full part is drawn.
            if (numer > 0)
            {
                gr.DrawImage(bmpFull, 0, 0, new Rectangle(0, 0, numer, Height), GraphicsUnit.Pixel);
            }

            // The empty part is skipped once the position reaches Width - 1.
            if (numer < Width - 1)
            {
                gr.DrawImage(bmpEmpty, numer, 0, new Rectangle(numer, 0, Width - numer, Height), GraphicsUnit.Pixel);
            }
        }

        /// <summary>
        /// Disposes the designer container along with the control; the cached bitmaps are not
        /// disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // WelvifenProgressBar
            // 
            this.DoubleBuffered = true;
            this.Name = "WelvifenProgressBar";
            this.ResumeLayout(false);

        }
    }
}
