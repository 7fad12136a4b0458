/* Stand-in for the user32.dll calls of vRevealG (VReveal), which do not exist off Windows:
 * DestroyIcon (VReveal.IconReader) and the window calls of VReveal.Win32API. Built by the build with the machine's gcc into libuser32.so
 * beside the exe; vRevealG.exe.config maps user32.dll to it.
 *
 * Under Mono an icon handle is the libgdiplus image of the System.Drawing.Icon that handed it out
 * (Icon.Handle), and that Icon owns and frees it. So there is nothing to release here: as on Windows
 * a null handle fails and any other succeeds. */
#include <stdint.h>
#include <dlfcn.h>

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
 * window cannot be found by name (Process.MainWindowHandle is zero under Mono). So no queued message
 * is found and no window is minimized. A window handle is Mono's X11 window, though: a post sends it
 * the X client message Mono's own PostMessage queues (_SWF_PostMessageAtom: handle, message, wParam,
 * lParam), so a window whose handle was handed over (the /restart:<hwnd> of a restarted copy) gets
 * it. libX11 is opened at run time; an X error (a window that is gone) fails the post. */
int32_t WINAPI PeekMessage(void *msg, void *hWnd, uint32_t min, uint32_t max, uint32_t flags) { return 0; }

static int failed;
static int OnXError(void *display, void *error) { failed = 1; return 0; }

int32_t WINAPI PostMessage(void *hWnd, uint32_t msg, int32_t wParam, int32_t lParam)
{
    void *x11 = dlopen("libX11.so.6", RTLD_LAZY);
    void *(*openDisplay)(const char *) = x11 ? dlsym(x11, "XOpenDisplay") : 0;
    void *display = openDisplay && hWnd ? openDisplay(0) : 0;
    if (!display)
        return 0;
    unsigned long (*internAtom)(void *, const char *, int) = dlsym(x11, "XInternAtom");
    int (*sendEvent)(void *, unsigned long, int, long, void *) = dlsym(x11, "XSendEvent");
    void *(*setErrorHandler)(void *) = dlsym(x11, "XSetErrorHandler");
    int (*sync)(void *, int) = dlsym(x11, "XSync");
    int (*closeDisplay)(void *) = dlsym(x11, "XCloseDisplay");
    /* XClientMessageEvent inside the 24 longs of an XEvent */
    struct { int type; unsigned long serial; int send_event; void *display; unsigned long window, message_type; int format; long l[5]; } *m;
    long event[24] = { 0 };
    m = (void *)event;
    m->type = 33; /* ClientMessage */
    m->window = (unsigned long)hWnd;
    m->message_type = internAtom(display, "_SWF_PostMessageAtom", 0);
    m->format = 32;
    m->l[0] = (long)hWnd;
    m->l[1] = msg;
    m->l[2] = wParam;
    m->l[3] = lParam;
    failed = 0;
    void *previous = setErrorHandler(OnXError);
    int sent = sendEvent(display, m->window, 0, 0, event);
    sync(display, 0);
    setErrorHandler(previous);
    closeDisplay(display);
    return sent && !failed;
}
int32_t WINAPI IsIconic(void *hWnd) { return 0; }
int32_t WINAPI SetForegroundWindow(void *hWnd) { return hWnd != 0; }
int32_t WINAPI ShowWindowAsync(void *hWnd, int32_t nCmdShow) { return hWnd != 0; }
