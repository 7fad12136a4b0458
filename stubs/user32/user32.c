/* Stand-in for the user32.dll calls of vRevealG (007_VReveal), which do not exist off Windows:
 * DestroyIcon (VReveal.IconReader) and the window calls of VReveal.Win32API. Built by the build with the machine's gcc into libuser32.so
 * beside the exe; vRevealG.exe.config maps user32.dll to it.
 *
 * Under Mono an icon handle is the libgdiplus image of the System.Drawing.Icon that handed it out
 * (Icon.Handle), and that Icon owns and frees it. So there is nothing to release here: as on Windows
 * a null handle fails and any other succeeds. */
#include <stdint.h>

#if defined(__i386__)
#define WINAPI __attribute__((stdcall))
#else
#define WINAPI
#endif

int32_t WINAPI DestroyIcon(void *hIcon)
{
    return hIcon != 0;
}

/* Mono's windows live in its own managed message queue, not in a user32 one, and another process's
 * window cannot be reached through a handle (Process.MainWindowHandle is zero under Mono). So no
 * queued message is found, a post to a foreign window fails, and no window is minimized. */
int32_t WINAPI PeekMessage(void *msg, void *hWnd, uint32_t min, uint32_t max, uint32_t flags) { return 0; }
int32_t WINAPI PostMessage(void *hWnd, uint32_t msg, int32_t wParam, int32_t lParam) { return 0; }
int32_t WINAPI IsIconic(void *hWnd) { return 0; }
int32_t WINAPI SetForegroundWindow(void *hWnd) { return hWnd != 0; }
int32_t WINAPI ShowWindowAsync(void *hWnd, int32_t nCmdShow) { return hWnd != 0; }
