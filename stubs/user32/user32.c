/* Stand-in for the user32.dll call of vRevealG (007_VReveal), which does not exist off Windows:
 * DestroyIcon (VReveal.IconReader). Built by the build with the machine's gcc into libuser32.so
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
