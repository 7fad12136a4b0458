/*
 * Prerenders header button skins and the header background into GDI bitmap handles, which are
 * drawn by passing them to CarmelTools.BitBltBitmap. FolderHeaderItemSkin lays out five state
 * images side by side, each itemWidth wide, over a band of browse_bar_middle. The images come
 * either from the supplied bitmaps or from a temporary CarmelRenderedButton that also draws a text
 * label, and DrawSkin draws the slice for the requested state. FolderHeaderBackSkin repeats
 * browse_bar_middle across a chosen width. Each class owns one HBITMAP, which is replaced on
 * rebuild and released by Dispose.
 */
using System;
using System.Drawing;
using TalvaTia;
using System.Drawing.Drawing2D;
using DrareLio.Properties;

namespace DrareLio
{
  public class FolderHeaderItemSkin : IDisposable
  {
    /// <summary>
    /// GDI bitmap handle holding the strip; while it is zero, DrawSkin draws nothing.
    /// </summary>
    IntPtr hSkin = IntPtr.Zero;

    int itemWidth;

    public Size itemSize = new Size(0, 0);

    public String itemText = "";

    /// <summary>
    /// Nothing is built when bmpUp is null. Missing states fall back: down, over and disabled use
    /// bmpUp, and down-over uses the resolved down image, so when only bmpUp and bmpOver are given,
    /// down-over also shows bmpUp.
    /// </summary>
    public FolderHeaderItemSkin(Bitmap bmpUp, Bitmap bmpDown, Bitmap bmpOver, Bitmap bmpDownOver, Bitmap bmpDisabled)
    {
      if (bmpUp != null)
      {
        itemWidth = bmpUp.Width;
        Size s = new Size(itemWidth, bmpUp.Height);

        if (bmpDown == null)
        {
          bmpDown = bmpUp;
        }
        if (bmpOver == null)
        {
          bmpOver = bmpUp;
        }
        if (bmpDownOver == null)
        {
          bmpDownOver = bmpDown;
        }
        if (bmpDisabled == null)
        {
          bmpDisabled = bmpUp;
        }

        // The strip holds the slots up, down, over, down-over and disabled at x = 0, 1, 2, 3 and 4
        // times itemWidth; DrawSkin relies on this order.
        Bitmap newSkin = new Bitmap(5 * itemWidth, bmpUp.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
        Graphics grSkin = Graphics.FromImage(newSkin);

        // Draws the background bmp (only the centerish part) across the entire thing
        Bitmap backgroundToDraw = Resources.browse_bar_middle;
        Rectangle rctDest = new Rectangle(0, 0, newSkin.Width, newSkin.Height);
        // Takes a band from the vertical middle of the background: a 40-pixel background and a
        // 24-pixel skin start the band at y = 8.
        Rectangle rctSrc = new Rectangle(0, (backgroundToDraw.Height - newSkin.Height) / 2, newSkin.Width, newSkin.Height);
        grSkin.DrawImage(backgroundToDraw, rctDest, rctSrc, GraphicsUnit.Pixel);
        backgroundToDraw.Dispose();

        // Draws each of the five states over it which might have otherwise transparent parts.
        grSkin.DrawImage(bmpUp, new Rectangle(new Point(0, 0), s));
        grSkin.DrawImage(bmpDown, new Rectangle(new Point(itemWidth, 0), s));
        grSkin.DrawImage(bmpOver, new Rectangle(new Point(2 * itemWidth, 0), s));
        grSkin.DrawImage(bmpDownOver, new Rectangle(new Point(3 * itemWidth, 0), s));
        grSkin.DrawImage(bmpDisabled, new Rectangle(new Point(4 * itemWidth, 0), s));

        grSkin.Dispose();

        if (hSkin != IntPtr.Zero)
        {
          CarmelWin32APIs.DeleteObject(hSkin);
        }
        // GetHbitmap returns a separate GDI bitmap, so the managed Bitmap can be disposed at once
        // while the handle lives until DeleteObject.
        hSkin = newSkin.GetHbitmap();
        newSkin.Dispose();

        itemSize = s;
      }
    }

    /// <summary>
    /// Builds the skin from images that a throwaway CarmelRenderedButton renders with the label
    /// text, so itemWidth follows the rendered button rather than the width of bmpUp; the previous
    /// handle is deleted before the new one is stored.
    /// </summary>
    public void GetResizeableItemSkin(Bitmap bmpUp, Bitmap bmpDown, Bitmap bmpOver, Bitmap bmpDownOver, Bitmap bmpDisabled, String text)
    {
      if (bmpUp != null)
      {
        if (bmpDown == null)
        {
          bmpDown = bmpUp;
        }
        if (bmpOver == null)
        {
          bmpOver = bmpUp;
        }
        if (bmpDownOver == null)
        {
          bmpDownOver = bmpDown;
        }
        if (bmpDisabled == null)
        {
          bmpDisabled = bmpUp;
        }

        itemText = text;

        CarmelRenderedButton tempButton = new CarmelRenderedButton();
        tempButton.DoDPIResize = false;
        tempButton.ButtonSkinWidth = 105;
        tempButton.DrawBorder = false;
        tempButton.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 1);
        tempButton.ImageAlign = ContentAlignment.MiddleCenter;
        tempButton.ImageIcon = bmpUp;
        tempButton.ImageIconDown = bmpDown;
        tempButton.ImageIconOver = bmpOver;
        tempButton.ImageIconDownOver = bmpDownOver;
        tempButton.ImageIconDisabled = bmpDisabled;
        tempButton.ImageIconPosition = new Point(-10, 0);
        tempButton.PreRendered = false;
        tempButton.RenderButtonOnTextChange = false;
        tempButton.RenderingSize = CarmelSkinRenderer.CarmelRenderingButtonSize.DefaultSize;
        tempButton.Text = text;
        tempButton.TextAlign = ContentAlignment.MiddleCenter;
        tempButton.TextLeftOffset = 10;
        tempButton.TextTopOffset = 0;
        tempButton.RenderButton();

        itemWidth = tempButton.Image.Width;
        Size s = new Size(itemWidth, tempButton.Image.Height);

        // Now we can make the skin exactly the same as we did in the other skin constructor, since we have all of
        // the right information.
        Bitmap newSkin = new Bitmap(5 * itemWidth, tempButton.Image.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
        Graphics grSkin = Graphics.FromImage(newSkin);

        // Draws the background bmp (only the centerish part) across the entire thing
        Bitmap backgroundToDraw = Resources.browse_bar_middle;
        Rectangle rctSrc = new Rectangle(0, (backgroundToDraw.Height - newSkin.Height) / 2, newSkin.Width, newSkin.Height);
        int i = 0;
        Rectangle rctDest;
        // Repeats the background draw at each multiple of its width until the strip is covered.
        while (i < newSkin.Width)
        {
          rctDest = new Rectangle(i, 0, newSkin.Width, newSkin.Height);
          grSkin.DrawImage(backgroundToDraw, rctDest, rctSrc, GraphicsUnit.Pixel);
          i += backgroundToDraw.Width;
        }
        backgroundToDraw.Dispose();

        // Draws each of the five states over it.
        grSkin.DrawImage(tempButton.Image, new Rectangle(new Point(0, 0), s));
        grSkin.DrawImage(tempButton.ImageDown, new Rectangle(new Point(itemWidth, 0), s));
        grSkin.DrawImage(tempButton.ImageOver, new Rectangle(new Point(2 * itemWidth, 0), s));
        grSkin.DrawImage(tempButton.ImageDownOver, new Rectangle(new Point(3 * itemWidth, 0), s));
        // The disabled slot uses the normal image when the button rendered no disabled image.
        Image tmp = (tempButton.ImageDisabled == null) ? tempButton.Image : tempButton.ImageDisabled;
        grSkin.DrawImage(tmp, new Rectangle(new Point(4 * itemWidth, 0), s));
        grSkin.Dispose();
        tempButton.Dispose();

        if (hSkin != IntPtr.Zero)
        {
          CarmelWin32APIs.DeleteObject(hSkin);
        }
        hSkin = newSkin.GetHbitmap();
        newSkin.Dispose();

        itemSize = s;
      }
      
    }

    /// <summary>
    /// Passes hSkin with a source x of (int)state * itemWidth: with itemWidth 40, index 2 reads
    /// from x = 80, the slot holding the over image, and draws it into rctDest.
    /// </summary>
    public void DrawSkin(Graphics grDest, Rectangle rctDest, SkinStateIndex state)
    {
      if (hSkin != IntPtr.Zero)
      {
        CarmelTools.BitBltBitmap(grDest, rctDest, hSkin, ((int)state) * itemWidth, 0);
      }
    }

    #region IDisposable Members

    /// <summary>
    /// Zeroes the sizes and the handle so DrawSkin does nothing afterwards and a second Dispose
    /// deletes nothing.
    /// </summary>
    public void Dispose()
    {
      itemWidth = 0;
      itemSize = new Size(0, 0);
      if (hSkin != IntPtr.Zero)
      {
        CarmelWin32APIs.DeleteObject(hSkin);
      }
      hSkin = IntPtr.Zero;
    }

    #endregion
  }

  public class FolderHeaderBackSkin : IDisposable
  {
    IntPtr hSkin = IntPtr.Zero;
    public int headerWidth;
    public int headerHeight;
    Bitmap _bmpBack = Resources.browse_bar_middle;

    public FolderHeaderBackSkin(int width)
    {
      Resize(width);
    }

    /// <summary>
    /// Replaces the strip with one newWidth wide at the background's own height. newWidth must be
    /// positive because Bitmap rejects a zero width, and Resize must not follow Dispose, which
    /// releases _bmpBack.
    /// </summary>
    public void Resize(int newWidth)
    {
      Bitmap newSkin = new Bitmap(newWidth, _bmpBack.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
      Graphics grSkin = Graphics.FromImage(newSkin);
      Rectangle rctSrc = new Rectangle(0, 0, this._bmpBack.Width, this._bmpBack.Height);
      int i = 0;
      Rectangle rctDest;

      while (i < newSkin.Width)
      {
        rctDest = new Rectangle(i, 0, newSkin.Width, newSkin.Height);
        grSkin.DrawImage(_bmpBack, rctDest, rctSrc, GraphicsUnit.Pixel);
        i += _bmpBack.Width;
      }

      grSkin.Dispose();

      if (hSkin != IntPtr.Zero)
      {
        CarmelWin32APIs.DeleteObject(hSkin);
      }
      hSkin = newSkin.GetHbitmap();
      headerWidth = newSkin.Width;
      headerHeight = newSkin.Height;
      newSkin.Dispose();
    }

    public void DrawSkin(Graphics grDest)
    {
      if (hSkin != IntPtr.Zero)
      {
        // Draws the whole strip at the origin, at the size recorded by the last Resize.
        Rectangle rctDest = new Rectangle(0, 0, headerWidth, headerHeight);
        CarmelTools.BitBltBitmap(grDest, rctDest, hSkin, 0, 0);
      }
    }

    #region IDisposable Members

    /// <summary>
    /// Releases both the source background and the strip handle; the fields are cleared so a
    /// repeated call does nothing more.
    /// </summary>
    public void Dispose()
    {
      headerWidth = 0;
      headerHeight = 0;

      if (_bmpBack != null)
      {
        _bmpBack.Dispose();
      }
      _bmpBack = null;

      if (hSkin != IntPtr.Zero)
      {
        CarmelWin32APIs.DeleteObject(hSkin);
      }
      hSkin = IntPtr.Zero;
    }

    #endregion
  }


}
