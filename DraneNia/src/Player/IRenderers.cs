/*
 * Declares rendering to a primary and a secondary target: render rectangles, back colors, a
 * selection rectangle, compare and switch modes, snapshots and still-image rendering. RenderTarget
 * and RendererFlags are bit flags. MultiSelection shares DrawSelectionRect's bit, so setting
 * either one sets both.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DraneNia.Player
{
  public enum RendererType
  {
    D3D,
    GDI,
    Auto,
    StillImage
  }

  [Flags]
  public enum RenderTarget
  {
    Primary = 0x01,
    Secondary = 0x02,
  }

  [Flags]
  public enum RendererFlags
  {
    Default = 0x00,
    DrawFrameROI = 0x01,
    DrawSelectionRect = 0x02,
    MultiSelection = DrawSelectionRect
  }

  [Serializable()]
  public struct PlaybackStats
  {
    public double RealFramerate;
    public double StreamFramerate;
    public double FrameratePercent;
    public bool inProcessing;
  }

  public interface IRenderers
  {
    void AddRenderer(IntPtr hWnd, RendererType rendererType);
    void Repaint();
    void RequestReset();

    Rectangle GetRenderRect(RenderTarget target);
    void SetRenderRect(Rectangle dst, RenderTarget target);

    Color SelectionRectColor { get; set; }

    Rectangle SelectionRect { get; set; }

    bool CompareMode { get; set; }
    bool SwitchMode { get; set; }

    void SetBackColor(Color backColor, RenderTarget renderTarget);

    void Snapshot(string fileName, int width, int height, bool enhanced, ref Rectangle roi);

    int LinePosition { get; set; }

    void SetRendererFlags(RendererFlags flags);

    void RenderImages(String origFileName, String enhFileName, System.Drawing.Size frameSize);

    void LockFrame(bool locked);
	}

  /// <summary>
  /// Four ints in left, top, right, bottom order, the same field layout as the Win32 RECT.
  /// </summary>
  internal struct RECT
  {
    public int left;
    public int top;
    public int right;
    public int bottom;
  }
}
