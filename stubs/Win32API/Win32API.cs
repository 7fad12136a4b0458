// Stand-in for DraneNia.Win32API, the user32 wrapper over a control's own scroll bars
// (WS_HSCROLL / WS_VSCROLL, Get/SetScrollInfo, ShowScrollBar). User32 is absent under Mono: the
// bar's values are kept here and no native bar is shown; the message and style values are Win32's.
using System.Windows.Forms;

namespace DraneNia.Win32API
{
  public class Win32
  {
    public const int WS_HSCROLL = 0x00100000;
    public const int WS_VSCROLL = 0x00200000;
    public const int WM_HSCROLL = 0x0114;
    public const int WM_VSCROLL = 0x0115;
  }

  public class ScrollBar
  {
    public enum Direction { Horizontal, Vertical }

    // Low word of the WM_HSCROLL / WM_VSCROLL wParam (SB_* values).
    public enum Commands { LineUp = 0, LineDown = 1, PageUp = 2, PageDown = 3, ThumbPosition = 4, ThumbTrack = 5, EndScroll = 8 }

    public int Value;
    public int Maximum;
    public int PageSize;
    public bool Visible;

    public ScrollBar(Control owner, Direction direction)
    {
    }
  }
}
