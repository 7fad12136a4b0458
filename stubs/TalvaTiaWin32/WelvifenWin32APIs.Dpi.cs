// Stand-in, compiled into TalvaTia (TalvaTia/TalvaTia.csproj) when it is built off Windows, for
// the user32/gdi32 calls with which TalvaTia reads the screen DPI (WelvifenTools.GetDPI, reached
// whenever a skin image is assigned): GetDesktopWindow, GetDC, ReleaseDC and GetDeviceCaps. Mono
// has no Windows device contexts: the desktop DC is a token, and LOGPIXELSX/LOGPIXELSY report the
// DPI that Mono's GDI+ draws the screen with.
using System;
using System.Drawing;

namespace TalvaTia
{
    public partial class WelvifenWin32APIs
    {
        private const int LOGPIXELSY = 90;

        public static IntPtr GetDesktopWindow()
        {
            return IntPtr.Zero;
        }

        public static IntPtr GetDC(IntPtr hWnd)
        {
            return new IntPtr(1);
        }

        public static int ReleaseDC(IntPtr hWnd, IntPtr hDC)
        {
            return hDC == IntPtr.Zero ? 0 : 1;
        }

        public static int GetDeviceCaps(IntPtr hdc, int nIndex)
        {
            if (hdc == IntPtr.Zero || (nIndex != LOGPIXELSX && nIndex != LOGPIXELSY))
                return 0;
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
                return (int)(nIndex == LOGPIXELSX ? g.DpiX : g.DpiY);
        }
    }
}
