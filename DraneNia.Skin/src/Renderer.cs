using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System;

namespace DraneNia.Skin
{
	/// <summary>
	/// Collection of graphics rendering functions
	/// </summary>
	public class Renderer
	{
        #region --- Image rendering ---

        /// <summary>
        /// Draws image into a BMP with 2x2 size change, allocating the BMP when its size differs
        /// The size change keeps the textures' borders undistorded
        /// </summary>
        /// <param name="bmp">BMP the image is rendered into</param>
        /// <param name="size">Size of the BMP</param>
        /// <param name="corners">Size of the corners</param>
        /// <param name="bmpRes">Image to draw</param>
        /// <param name="iaPic">Image rendering attributes (opacity)</param>
        public static void PreRender(ref Bitmap bmp, Size size, Padding corners,
            Bitmap bmpRes, ImageAttributes iaPic)
        {
            // A missing image or an empty target size draws nothing and leaves bmp untouched.
            if (bmpRes == null || size.Width <= 0 || size.Height <= 0)
                return;

            // A same-size bitmap is reused; it is cleared and redrawn so a changed bmpRes or
            // iaPic is always reflected.
            AllocRenderBitmap(ref bmp, size);
            using (Graphics gr = Graphics.FromImage(bmp))
            {
                gr.Clear(Color.Transparent);
                PreRender(gr, size, corners, bmpRes, iaPic);
            }

            // The attributes used are recorded on the bitmap's Tag so AttrModified can compare
            // them later.
            bmp.Tag = iaPic;
        }

        /// <summary>
        /// PreRender without image attributes.
        /// </summary>
        public static void PreRender(ref Bitmap bmp, Size size, Padding corners, Image bmpRes)
        {
            PreRender(ref bmp, size, corners, bmpRes as Bitmap, null);
        }

        private static bool AttrModified(Bitmap bmp, ImageAttributes iaPic)
        {
            // No attributes on both sides counts as unchanged, and attributes on only one side
            // counts as changed. Otherwise Equals decides.
            if (!(bmp.Tag is ImageAttributes)
                && iaPic == null)
                return false;
            if (!(bmp.Tag is ImageAttributes))
                return true;
            if (iaPic == null)
                return true;
            return !(bmp.Tag as ImageAttributes).Equals(iaPic);
        }

        /// <summary>
        /// Draws image into an existing BMP with 2x2 size change
        /// The size change keeps the textures' borders undistorded
        /// </summary>
        /// <param name="gr">Graphics on which the image is drawn</param>
        /// <param name="size">Size of the BMP</param>
        /// <param name="corners">Size of the corners</param>
        /// <param name="bmpRes">Image to draw</param>
        /// <param name="iaPic">Image rendering attributes (opacity)</param>
        public static void PreRender(Graphics gr, Size size, Padding corners,
            Bitmap bmpRes, ImageAttributes iaPic)
        {
            // Nine-slice stretch: the four corners are copied at 1:1, edges stretch along one
            // axis, and the centre stretches both ways. Example: a 30x20 source, a 100x20 target
            // and corners of 4 map the top edge 22x4 to 92x4 and the centre 22x12 to 92x12. The
            // corners must fit inside both size and bmpRes.
            DrawImage(gr, bmpRes,
                new Rectangle(0, 0,
                    corners.Left, corners.Top),
                new Rectangle(0, 0,
                    corners.Left, corners.Top),
                    iaPic);

            DrawImage(gr, bmpRes,
                new Rectangle(0, size.Height - corners.Bottom,
                    corners.Left, corners.Bottom),
                new Rectangle(0, bmpRes.Size.Height - corners.Bottom,
                    corners.Left, corners.Bottom),
                    iaPic);

            DrawImage(gr, bmpRes,
                new Rectangle(size.Width - corners.Right, 0,
                    corners.Right, corners.Top),
                new Rectangle(bmpRes.Size.Width - corners.Right, 0,
                    corners.Right, corners.Top),
                    iaPic);

            DrawImage(gr, bmpRes,
                new Rectangle(size.Width - corners.Right, size.Height - corners.Bottom,
                    corners.Right, corners.Bottom),
                new Rectangle(bmpRes.Size.Width - corners.Right, bmpRes.Size.Height - corners.Bottom,
                    corners.Right, corners.Bottom),
                    iaPic);

            DrawImage(gr, bmpRes,
                new Rectangle(0, corners.Top,
                    corners.Left, size.Height - corners.Top - corners.Bottom),
                new Rectangle(0, corners.Top,
                    corners.Left, bmpRes.Size.Height - corners.Top - corners.Bottom),
                    iaPic);

            DrawImage(gr, bmpRes,
                new Rectangle(size.Width - corners.Right, corners.Top,
                    corners.Right, size.Height - corners.Top - corners.Bottom),
                new Rectangle(bmpRes.Size.Width - corners.Right, corners.Top,
                    corners.Right, bmpRes.Size.Height - corners.Top - corners.Bottom),
                    iaPic);

            DrawImage(gr, bmpRes,
                new Rectangle(corners.Left, 0,
                    size.Width - corners.Left - corners.Right, corners.Top),
                new Rectangle(corners.Left, 0,
                    bmpRes.Size.Width - corners.Left - corners.Right, corners.Top),
                    iaPic);

            DrawImage(gr, bmpRes,
                new Rectangle(corners.Left, size.Height - corners.Bottom,
                    size.Width - corners.Left - corners.Right, corners.Bottom),
                new Rectangle(corners.Left, bmpRes.Size.Height - corners.Bottom,
                    bmpRes.Size.Width - corners.Left - corners.Right, corners.Bottom),
                    iaPic);

            // Only the centre slice gets bicubic interpolation; corners and edges use whatever
            // mode gr already had. The mode stays set on gr afterwards.
            gr.InterpolationMode = InterpolationMode.HighQualityBicubic;
            DrawImage(gr, bmpRes,
                new Rectangle(corners.Left, corners.Top,
                    size.Width - corners.Left - corners.Right, size.Height - corners.Top - corners.Bottom),
                new Rectangle(corners.Left, corners.Top,
                    bmpRes.Size.Width - corners.Left - corners.Right, bmpRes.Size.Height - corners.Top - corners.Bottom),
                    iaPic);
        }

        /// <summary>
        /// Draws (possibly not source-sized) section of an image
        /// </summary>
        /// <param name="gr">Graphics on which the image is drawn</param>
        /// <param name="bmpRes">Image to draw</param>
        /// <param name="dstRect">Destination rectangle</param>
        /// <param name="srcRect">Source rectangle</param>
        /// <param name="iaPic">Image rendering attributes (opacity)</param>
        public static void DrawImage(Graphics gr, Bitmap bmpRes,
            System.Drawing.Rectangle dstRect, System.Drawing.Rectangle srcRect,
            ImageAttributes iaPic)
        {
            // Rectangle.IsEmpty is true only when position and size are all zero. With zero
            // corners, the corner slices are (0,0,0,0) and are skipped here.
            if (srcRect.IsEmpty ||
                dstRect.IsEmpty ||
                bmpRes == null)
                return;

            // The ImageAttributes overload takes the source as separate pixel coordinates. Without
            // attributes, the Rectangle overload is used.
            if (iaPic != null)
            {
                gr.DrawImage(bmpRes,
                    dstRect,
                    srcRect.Left, srcRect.Top, srcRect.Width, srcRect.Height,
                    GraphicsUnit.Pixel,
                    iaPic);
            }
            else
            {
                gr.DrawImage(bmpRes, dstRect, srcRect, GraphicsUnit.Pixel);
            }
        }

        /// <summary>
        /// DrawImage without image attributes.
        /// </summary>
        public static void DrawImage(Graphics gr, Bitmap bmpRes, Rectangle dstRect, Rectangle srcRect)
        {
            DrawImage(gr, bmpRes, dstRect, srcRect, null);
        }

        /// <summary>
        /// Deallocates a bitmap if its size differ from the required one
        /// </summary>
        public static bool AllocRenderBitmap(ref Bitmap bmp, Size size)
        {
            // Returns true only when a new bitmap was created, which tells callers it is blank and
            // must be drawn. A same-size bitmap returns false. A zero or negative size disposes
            // any old bitmap, leaves bmp null and returns false.
            if (bmp != null && bmp.Size == size)
                return false;
            if (bmp != null && bmp.Size != size)
            {
                bmp.Dispose();
                bmp = null;
            }

            if (bmp == null && size.Width > 0 && size.Height > 0)
            {
                // Premultiplied 32-bit ARGB keeps per-pixel alpha, and GDI+ composites it without
                // a format conversion.
                bmp = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppPArgb);
                return true;
            }
            return false;
        }
        #endregion --- Image rendering ---

        /// <summary>
        /// Aligns a child rectangle within a parent rectangle. Covers the GDI+ 9-segment alignment mode.
        /// </summary>
        /// <param name="align">The alignment mode</param>
        /// <param name="size">The size of the parent rectangle</param>
        /// <param name="childSize">The size of the child rectangle</param>
        /// <returns>The point where the child control or image should be drawn</returns>
        public static Point Align(ContentAlignment align, Size size, Size childSize)
        {
            // Offsets use integer division, which truncates toward zero, and a child larger than
            // its parent gives negative offsets. Example: parent 100x20, child 31x9, MiddleCenter
            // gives (34, 5). Values not listed fall to TopLeft, (0, 0).
            Point pt = new Point();

            switch (align)
            {
                case ContentAlignment.TopLeft:
                default:
                    break;
                case ContentAlignment.TopCenter:
                    pt.X = (size.Width - childSize.Width) / 2;
                    break;
                case ContentAlignment.TopRight:
                    pt.X = (size.Width - childSize.Width);
                    break;

                case ContentAlignment.MiddleLeft:
                    pt.Y = (size.Height - childSize.Height) / 2;
                    break;
                case ContentAlignment.MiddleCenter:
                    pt.X = (size.Width - childSize.Width) / 2;
                    pt.Y = (size.Height - childSize.Height) / 2;
                    break;
                case ContentAlignment.MiddleRight:
                    pt.X = (size.Width - childSize.Width);
                    pt.Y = (size.Height - childSize.Height) / 2;
                    break;

                case ContentAlignment.BottomLeft:
                    pt.Y = (size.Height - childSize.Height);
                    break;
                case ContentAlignment.BottomCenter:
                    pt.X = (size.Width - childSize.Width) / 2;
                    pt.Y = (size.Height - childSize.Height);
                    break;
                case ContentAlignment.BottomRight:
                    pt.X = (size.Width - childSize.Width);
                    pt.Y = (size.Height - childSize.Height);
                    break;
            }

            return pt;
        }
        /// <summary>
        /// Updates a WS_EX_LAYERED window with image from a bitmap. Window positionis is set by the location of the control.
        /// </summary>
        /// <param name="ctrl">Layered control to redraw</param>
        /// <param name="bitmap">Image to use</param>
        /// <param name="opacity">Opacity (value of 255 fully changes opacity to per-pixel as defined by image alpha,
        /// smaller values make the window more transparent</param>
        public static void UpdateLayeredWindowFromBitmap(System.Windows.Forms.Control ctrl, Bitmap bitmap, byte opacity)
        {
            if (ctrl.IsDisposed || !ctrl.IsHandleCreated)
                return;

            IntPtr hwnd = ctrl.Handle;
            // The screen DC and the compatible memory DC are released in the finally block on
            // every path.
            IntPtr hscrdc = Win32API.GetDC(IntPtr.Zero);
            IntPtr hmemdc = Win32API.CreateCompatibleDC(hscrdc);
            IntPtr hbitmap = IntPtr.Zero;
            IntPtr hbitmapOld = IntPtr.Zero;
            try
            {
                hbitmap = bitmap.GetHbitmap(Color.FromArgb(0));
                // The previously selected object is kept so it can be restored before the GDI
                // bitmap is deleted, since a bitmap still selected into a DC should not be
                // deleted.
                hbitmapOld = Win32API.SelectObject(hmemdc, hbitmap);

                Win32API.Size bitmapSize = new Win32API.Size(bitmap.Width, bitmap.Height);
                Win32API.Point srcPoint = new Win32API.Point(0, 0);
                // The control's Left and Top go in as the destination, which UpdateLayeredWindow
                // reads as screen coordinates.
                Win32API.Point dstPoint = new Win32API.Point(ctrl.Left, ctrl.Top);

                Win32API.BLENDFUNCTION blend = new Win32API.BLENDFUNCTION();
                blend.BlendOp = (byte)Win32API.AlphaFlags.AC_SRC_OVER;
                blend.BlendFlags = 0;
                blend.SourceConstantAlpha = opacity;
                // AC_SRC_ALPHA makes UpdateLayeredWindow use per-pixel alpha, which it reads as
                // premultiplied. SourceConstantAlpha scales it further: 255 keeps the image alpha
                // and 128 halves it.
                blend.AlphaFormat = (byte)Win32API.AlphaFlags.AC_SRC_ALPHA;

                Win32API.UpdateLayeredWindow(hwnd, hscrdc, ref dstPoint, ref bitmapSize, hmemdc,
                    ref srcPoint, 0, ref blend, (int)Win32API.WindowLayerFlags.ULW_ALPHA);
            }
            catch (Exception excp)
            {
                // Errors are written to the console and not rethrown, so the caller gets no error.
                System.Console.WriteLine(excp.Message);
                System.GC.Collect();
            }
            finally
            {
                Win32API.ReleaseDC(IntPtr.Zero, hscrdc);
                if (hbitmap != IntPtr.Zero)
                {
                    Win32API.SelectObject(hmemdc, hbitmapOld);
                    Win32API.DeleteObject(hbitmap);
                }
                Win32API.DeleteDC(hmemdc);
            }
        }


        /// <summary>
        /// Draws a section of a bitmap on a graphics
        /// </summary>
        /// <param name="graphics">Graphics on which the drawing operation takes place</param>
        /// <param name="bmp">Image to draw</param>
        /// <param name="srcRect">Rectangle to be drawn from the image</param>
        public static void Draw(Graphics graphics, Bitmap bmp, int X, int Y, Rectangle srcRect)
        {
            // Copies srcRect at its native pixel size to (X, Y), with no scaling.
            graphics.DrawImage(bmp, X, Y, srcRect, GraphicsUnit.Pixel);
        }

        /// <summary>
        /// Aligns a child rectangle inside a parent rectangle.
        /// </summary>
        /// <param name="contentAlignment">Alignment mode</param>
        /// <param name="bounds">Bounds of the parent</param>
        /// <param name="size">Size of the child</param>
        /// <returns>The point where the child should be positioned</returns>
        public static Point Align(ContentAlignment contentAlignment, Rectangle bounds, Size size)
        {
            // Example: bounds (10, 5, 100, 20) with a 31x9 child at MiddleCenter gives (44, 10).
            Point point = Align(contentAlignment, bounds.Size, size);
            point.X += bounds.Left;
            point.Y += bounds.Top;

            return point;
        }

        /// <summary>
        /// Clones a bitmap by allocating a new one and redrawing
        /// </summary>
        /// <param name="origBitmap">Bitmap to clone</param>
        /// <returns>The new bitmap. A new allocation is needed because the original bitmap may
        /// go out of scope and thus the graphics may be destroyed.</returns>
        public static Bitmap CloneBitmap(Bitmap origBitmap)
        {
            // The clone keeps the pixel format and is a new bitmap the caller owns.
            // Graphics.FromImage throws for indexed pixel formats.
            Bitmap bmp = new Bitmap(origBitmap.Width, origBitmap.Height, origBitmap.PixelFormat);
            Graphics graphics = Graphics.FromImage(bmp);
            Renderer.DrawImage(graphics, origBitmap,
                new Rectangle(0, 0, origBitmap.Width, origBitmap.Height),
                new Rectangle(0, 0, origBitmap.Width, origBitmap.Height),
                null);
            graphics.Dispose();
            return bmp;
        }

        /// <summary>
        /// Draws text with antialiasing
        /// </summary>
        /// <param name="gr">Graphics on which the text is drawn</param>
        /// <param name="text">The text</param>
        /// <param name="font">The font</param>
        /// <param name="bounds">Containing rectangle</param>
        /// <param name="color">Text color</param>
        /// <param name="fmt">Text format (alignment, etc)</param>
        static public void DrawText(Graphics gr, string text, Font font, Rectangle bounds, Color color, StringFormat fmt)
        {
            // Supersampling: text is drawn at double size into a temporary bitmap, then scaled
            // down with bicubic interpolation. Example: 80x16 bounds with a 9pt font use a 160x32
            // bitmap and an 18pt font. The caller's interpolation mode is restored afterwards.
            if (bounds.Width <= 0 || bounds.Height <= 0)
                return;

            Bitmap bmp = new Bitmap(bounds.Width * 2, bounds.Height * 2, PixelFormat.Format32bppArgb);
            Graphics bmpGraphics = Graphics.FromImage(bmp);
            bmpGraphics.Clear(Color.Transparent);

            Font fontBig = new System.Drawing.Font(font.FontFamily, font.Size * 2, font.Style);
            bmpGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

            Rectangle bigBounds = new Rectangle(0, 0, bounds.Width * 2, bounds.Height * 2);

            using (SolidBrush brush = new SolidBrush(color))
                bmpGraphics.DrawString(text, fontBig, brush, bigBounds, fmt);

            InterpolationMode origMode = gr.InterpolationMode;
            gr.InterpolationMode = InterpolationMode.HighQualityBicubic;
            Renderer.DrawImage(gr, bmp, bounds, bigBounds, null);
            gr.InterpolationMode = origMode;

            bmpGraphics.Dispose();
            fontBig.Dispose();
            bmp.Dispose();
        }


        /// <summary>
        /// Enable/disables window composition for a given control
        /// </summary>
        /// <param name="control">Target control</param>
        /// <param name="enable">If the window is enabled to be composited
        /// If set to false, composition is disabled</param>
        public static void SetComposited(System.Windows.Forms.Control control, bool enable)
        {
            // Reading Handle creates the window handle if it does not exist yet. Other extended
            // style bits are kept; only WS_EX_COMPOSITED is toggled.
            IntPtr windowHandle = control.Handle;

            int currentExtStyle = (int)Win32API.GetWindowLongPtr(windowHandle, Win32API.GWL.GWL_EXSTYLE);
            if (enable)
                currentExtStyle |= (int)Win32API.WindowStylesEx.WS_EX_COMPOSITED;
            else
                currentExtStyle &= ~(int)Win32API.WindowStylesEx.WS_EX_COMPOSITED;

            Win32API.SetWindowLongPtr(windowHandle, Win32API.GWL.GWL_EXSTYLE, new IntPtr(currentExtStyle));
        }

        /// <summary>
        /// Default means top-left, so TopLeft adds no flags. Values not listed also return Default.
        /// </summary>
        internal static TextFormatFlags TextFormatFlagsFromAlignment(ContentAlignment _textAlign)
        {
            TextFormatFlags tff = TextFormatFlags.Default;
            switch (_textAlign)
            {
                case ContentAlignment.BottomCenter:
                    tff |= TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter;
                    break;
                case ContentAlignment.TopLeft:
                    break;
                case ContentAlignment.TopCenter:
                    tff |= TextFormatFlags.HorizontalCenter;
                    break;
                case ContentAlignment.TopRight:
                    tff |= TextFormatFlags.Right;
                    break;
                case ContentAlignment.MiddleLeft:
                    tff |= TextFormatFlags.VerticalCenter;
                    break;
                case ContentAlignment.MiddleCenter:
                    tff |= TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
                    break;
                case ContentAlignment.MiddleRight:
                    tff |= TextFormatFlags.Right | TextFormatFlags.VerticalCenter;
                    break;
                case ContentAlignment.BottomLeft:
                    tff |= TextFormatFlags.Bottom;
                    break;
                case ContentAlignment.BottomRight:
                    tff |= TextFormatFlags.Bottom | TextFormatFlags.Right;
                    break;
            }
            return tff;
        }

        internal static StringFormat StringFormatFromAlignment(ContentAlignment _textAlign)
        {
            // Alignment sets the horizontal position and LineAlignment the vertical one. Each call
            // returns a new StringFormat.
            StringFormat sf = new StringFormat();
            switch (_textAlign)
            {
                case ContentAlignment.TopLeft:
                    sf.Alignment = StringAlignment.Near;
                    sf.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopCenter:
                    sf.Alignment = StringAlignment.Center;
                    sf.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopRight:
                    sf.Alignment = StringAlignment.Far;
                    sf.LineAlignment = StringAlignment.Near;
                    break;

                case ContentAlignment.MiddleLeft:
                    sf.Alignment = StringAlignment.Near;
                    sf.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.MiddleCenter:
                    sf.Alignment = StringAlignment.Center;
                    sf.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.MiddleRight:
                    sf.Alignment = StringAlignment.Far;
                    sf.LineAlignment = StringAlignment.Center;
                    break;

                case ContentAlignment.BottomLeft:
                    sf.Alignment = StringAlignment.Near;
                    sf.LineAlignment = StringAlignment.Far;
                    break;
                case ContentAlignment.BottomCenter:
                    sf.Alignment = StringAlignment.Center;
                    sf.LineAlignment = StringAlignment.Far;
                    break;
                case ContentAlignment.BottomRight:
                    sf.Alignment = StringAlignment.Far;
                    sf.LineAlignment = StringAlignment.Far;
                    break;
            }
            return sf;
        }
	}
}
