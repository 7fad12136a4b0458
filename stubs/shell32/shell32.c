/* Stand-in for the shell32.dll calls of vRevealG (VReveal, VReveal.Win32API), which do not exist
 * off Windows. Built by the build with the machine's gcc into libshell32.so beside the exe;
 * vRevealG.exe.config maps shell32.dll to it.
 * - SHFileOperationW FO_DELETE: with FOF_ALLOWUNDO the files go to the desktop's trash
 *   ($XDG_DATA_HOME/Trash, the freedesktop.org layout: files/ and info/NAME.trashinfo), else they
 *   are removed.
 * - ShellExecute / ShellExecuteEx "open" and "openas": hand the file or link to xdg-open. The
 *   shell's Properties sheet has no counterpart here: "properties" and other verbs fail with
 *   SE_ERR_NOASSOC.
 * SHFILEOPSTRUCT strings come as UTF-16 (CharSet.Unicode), the others as UTF-8 (Mono's
 * CharSet.Auto). Paths use the Windows separator, mapped here to '/'. */
#include <errno.h>
#include <spawn.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <sys/wait.h>
#include <time.h>
#include <unistd.h>

#if defined(__i386__)
#define WINAPI __attribute__((stdcall))
#else
#define WINAPI
#endif

typedef uint16_t WCHAR;
extern char **environ;

#define FO_DELETE 3
#define FOF_ALLOWUNDO 0x40
#define SE_ERR_NOASSOC 31

typedef struct {
    void *hwnd;
    uint32_t wFunc;
    const WCHAR *pFrom;
    const WCHAR *pTo;
    uint16_t fFlags;
    int32_t fAnyOperationsAborted;
    void *hNameMappings;
    const WCHAR *lpszProgressTitle;
} SHFILEOPSTRUCT;

/* VReveal.Win32API.SHELLEXECUTEINFO: handles as int, strings as pointers. */
typedef struct {
    int32_t cbSize, fMask, hwnd;
    const char *lpVerb, *lpFile, *lpParameters, *lpDirectory;
    int32_t nShow, hInstApp;
} SHELLEXECUTEINFO;

static char *utf8(const WCHAR *w, size_t n)
{
    char *s = malloc(n * 3 + 1), *p = s;
    for (size_t k = 0; k < n; k++) {
        uint32_t c = w[k];
        if (c >= 0xD800 && c < 0xDC00 && k + 1 < n)
            c = 0x10000 + ((c - 0xD800) << 10) + (w[++k] - 0xDC00);
        if (c == '\\') c = '/';
        if (c < 0x80) *p++ = c;
        else if (c < 0x800) { *p++ = 0xC0 | c >> 6; *p++ = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { *p++ = 0xE0 | c >> 12; *p++ = 0x80 | (c >> 6 & 0x3F); *p++ = 0x80 | (c & 0x3F); }
        else { *p++ = 0xF0 | c >> 18; *p++ = 0x80 | (c >> 12 & 0x3F); *p++ = 0x80 | (c >> 6 & 0x3F); *p++ = 0x80 | (c & 0x3F); }
    }
    *p = 0;
    return s;
}

/* Creates dir and its missing parents. */
static void make_dirs(char *dir)
{
    for (char *c = dir + 1; *c; c++)
        if (*c == '/') { *c = 0; mkdir(dir, 0700); *c = '/'; }
    mkdir(dir, 0700);
}

/* Moves one file into the trash; returns 0 or an errno value. */
static int trash(const char *path)
{
    char dir[4096], info[4200], dest[4200], full[4096];
    const char *data = getenv("XDG_DATA_HOME"), *name = strrchr(path, '/');
    name = name ? name + 1 : path;
    if (data && *data) snprintf(dir, sizeof dir, "%s/Trash", data);
    else snprintf(dir, sizeof dir, "%s/.local/share/Trash", getenv("HOME") ? getenv("HOME") : "/tmp");
    if (!realpath(path, full))
        return errno;
    snprintf(info, sizeof info, "%s/files", dir); make_dirs(info);
    snprintf(info, sizeof info, "%s/info", dir); make_dirs(info);
    FILE *f = NULL;
    for (int i = 1; !f && i < 10000; i++) {
        if (i == 1) snprintf(info, sizeof info, "%s/info/%s.trashinfo", dir, name);
        else snprintf(info, sizeof info, "%s/info/%s.%d.trashinfo", dir, name, i);
        FILE *probe = fopen(info, "wx");
        if (probe) { f = probe; snprintf(dest, sizeof dest, i == 1 ? "%s/files/%s" : "%s/files/%s.%d", dir, name, i); }
        else if (errno != EEXIST) return errno;
    }
    if (!f)
        return EEXIST;
    char stamp[32];
    time_t now = time(NULL);
    strftime(stamp, sizeof stamp, "%Y-%m-%dT%H:%M:%S", localtime(&now));
    fputs("[Trash Info]\nPath=", f);
    for (const unsigned char *c = (const unsigned char *)full; *c; c++)
        if (*c == '/' || *c == '-' || *c == '_' || *c == '.' || *c == '~' || (*c >= '0' && *c <= '9') || ((*c | 32) >= 'a' && (*c | 32) <= 'z'))
            fputc(*c, f);
        else
            fprintf(f, "%%%02X", *c);
    fprintf(f, "\nDeletionDate=%s\n", stamp);
    fclose(f);
    if (rename(full, dest) != 0) {
        int e = errno;
        remove(info);
        return e;
    }
    return 0;
}

int WINAPI SHFileOperationW(SHFILEOPSTRUCT *op)
{
    if (op->wFunc != FO_DELETE || !op->pFrom)
        return EINVAL;
    for (const WCHAR *w = op->pFrom; *w;) {
        size_t n = 0;
        while (w[n]) n++;
        char *path = utf8(w, n);
        int r = (op->fFlags & FOF_ALLOWUNDO) ? trash(path) : (remove(path) == 0 ? 0 : errno);
        free(path);
        if (r)
            return r;
        w += n + 1;
    }
    return 0;
}

int WINAPI SHFileOperation(SHFILEOPSTRUCT *op) { return SHFileOperationW(op); }

/* Starts xdg-open on the file or link; returns a value over 32 when it started. */
static intptr_t open_with_desktop(const char *verb, const char *file)
{
    if (verb && *verb && strcmp(verb, "open") != 0 && strcmp(verb, "openas") != 0)
        return SE_ERR_NOASSOC;
    char *path = strdup(file ? file : "");
    if (!strstr(path, "://") && strncmp(path, "mailto:", 7) != 0)
        for (char *c = path; *c; c++) if (*c == '\\') *c = '/';
    char *argv[] = { "xdg-open", path, NULL };
    pid_t pid;
    int r = posix_spawnp(&pid, "xdg-open", NULL, NULL, argv, environ);
    free(path);
    return r == 0 ? 42 : SE_ERR_NOASSOC;
}

intptr_t WINAPI ShellExecute(void *hwnd, const char *op, const char *file, const char *params, const char *dir, int show)
{
    return open_with_desktop(op, file);
}

int32_t WINAPI ShellExecuteEx(SHELLEXECUTEINFO *sei)
{
    sei->hInstApp = (int32_t)open_with_desktop(sei->lpVerb, sei->lpFile);
    return sei->hInstApp > 32;
}
