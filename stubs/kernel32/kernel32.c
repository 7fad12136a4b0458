/* Stand-in for the kernel32.dll calls of vRevealG (VReveal), which do not exist off Windows:
 * GetPrivateProfileStringW / WritePrivateProfileStringW (System.IniFiles.IniFile: vRevealSetup.ini,
 * vReveal.ini, the filter-chain ini of ConfigWriter) and CopyFileExW (VReveal.Tools.CopyFileAsync).
 * Built by the build with the machine's gcc into libkernel32.so beside the exe; vRevealG.exe.config
 * maps kernel32.dll to it (Mono otherwise sends kernel32 imports to __Internal).
 *
 * Strings arrive as UTF-16 (CharSet.Unicode). Paths use the Windows separator, mapped here to '/'.
 * Ini files are read as UTF-8 (a BOM is skipped) and written with CRLF line ends, as Windows does. */
#include <errno.h>
#include <fcntl.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>
#include <unistd.h>

#if defined(__i386__)
#define WINAPI __attribute__((stdcall))
#else
#define WINAPI
#endif

typedef uint16_t WCHAR;

/* UTF-16 to a new UTF-8 string; NULL stays NULL. */
static char *utf8(const WCHAR *w)
{
    size_t n = 0, i = 0;
    char *s;
    if (!w)
        return NULL;
    while (w[n])
        n++;
    s = malloc(n * 3 + 1);
    for (size_t k = 0; k < n; k++) {
        uint32_t c = w[k];
        if (c >= 0xD800 && c < 0xDC00 && k + 1 < n && w[k + 1] >= 0xDC00 && w[k + 1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (w[++k] - 0xDC00);
        if (c < 0x80) s[i++] = c;
        else if (c < 0x800) { s[i++] = 0xC0 | c >> 6; s[i++] = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { s[i++] = 0xE0 | c >> 12; s[i++] = 0x80 | (c >> 6 & 0x3F); s[i++] = 0x80 | (c & 0x3F); }
        else { s[i++] = 0xF0 | c >> 18; s[i++] = 0x80 | (c >> 12 & 0x3F); s[i++] = 0x80 | (c >> 6 & 0x3F); s[i++] = 0x80 | (c & 0x3F); }
    }
    s[i] = 0;
    return s;
}

static char *path_of(const WCHAR *w)
{
    char *p = utf8(w);
    for (char *c = p; c && *c; c++)
        if (*c == '\\')
            *c = '/';
    return p;
}

/* Appends UTF-8 text s (len bytes) to buf as UTF-16 at *pos, stopping at cap; returns chars written. */
static int put_utf16(WCHAR *buf, int *pos, int cap, const char *s, size_t len)
{
    int start = *pos;
    for (size_t i = 0; i < len && *pos < cap;) {
        unsigned char b = s[i];
        uint32_t c = b;
        int extra = b >= 0xF0 ? 3 : b >= 0xE0 ? 2 : b >= 0xC0 ? 1 : 0;
        if (extra) c = b & (0x3F >> extra);
        for (int e = 0; e < extra && i + 1 < len; e++)
            c = c << 6 | (s[++i] & 0x3F);
        i++;
        if (c >= 0x10000 && *pos + 1 < cap) {
            buf[(*pos)++] = 0xD800 + ((c - 0x10000) >> 10);
            buf[(*pos)++] = 0xDC00 + ((c - 0x10000) & 0x3FF);
        } else if (c < 0x10000)
            buf[(*pos)++] = c;
        else
            break;
    }
    return *pos - start;
}

/* The ini file as an array of lines without line ends. */
typedef struct { char **line; int count; } Ini;

static void ini_load(Ini *ini, const char *path)
{
    FILE *f = fopen(path, "rb");
    char *text = NULL;
    long size = 0;
    ini->line = NULL;
    ini->count = 0;
    if (!f)
        return;
    fseek(f, 0, SEEK_END);
    size = ftell(f);
    fseek(f, 0, SEEK_SET);
    text = malloc(size + 1);
    size = fread(text, 1, size, f);
    fclose(f);
    text[size] = 0;
    char *p = text;
    if (size >= 3 && !memcmp(p, "\xEF\xBB\xBF", 3))
        p += 3;
    while (*p) {
        char *end = strchr(p, '\n');
        size_t len = end ? (size_t)(end - p) : strlen(p);
        ini->line = realloc(ini->line, (ini->count + 1) * sizeof(char *));
        ini->line[ini->count] = strndup(p, len && p[len - 1] == '\r' ? len - 1 : len);
        ini->count++;
        p += len + (end ? 1 : 0);
    }
    free(text);
}

static void ini_free(Ini *ini)
{
    for (int i = 0; i < ini->count; i++)
        free(ini->line[i]);
    free(ini->line);
}

/* Trims blanks on both sides of s[0..*len); returns the new start. */
static const char *trim(const char *s, size_t *len)
{
    while (*len && (*s == ' ' || *s == '\t')) { s++; (*len)--; }
    while (*len && (s[*len - 1] == ' ' || s[*len - 1] == '\t')) (*len)--;
    return s;
}

/* If line i is a section header, its name (trimmed) and length; otherwise NULL. */
static const char *section_name(const char *line, size_t *len)
{
    size_t n = strlen(line);
    const char *s = trim(line, &n), *close;
    if (!n || *s != '[' || !(close = memchr(s, ']', n)))
        return NULL;
    *len = close - s - 1;
    return trim(s + 1, len);
}

/* If the line is "key=value", the key (trimmed) and its length; comments and other lines give NULL. */
static const char *key_name(const char *line, size_t *len)
{
    const char *eq = strchr(line, '=');
    size_t n = strlen(line);
    const char *s = trim(line, &n);
    if (!eq || !n || *s == ';' || *s == '[')
        return NULL;
    *len = eq - s;
    return trim(s, len);
}

static int same(const char *a, size_t alen, const char *b)
{
    return b && strlen(b) == alen && !strncasecmp(a, b, alen);
}

/* Index of the header of section name, or -1; *end receives the index after its last line. */
static int find_section(const Ini *ini, const char *name, int *end)
{
    size_t len;
    const char *s;
    for (int i = 0; i < ini->count; i++) {
        if ((s = section_name(ini->line[i], &len)) && same(s, len, name)) {
            for (*end = i + 1; *end < ini->count && !section_name(ini->line[*end], &len); (*end)++)
                ;
            return i;
        }
    }
    return -1;
}

static int find_key(const Ini *ini, int from, int to, const char *key)
{
    size_t len;
    const char *k;
    for (int i = from; i < to; i++)
        if ((k = key_name(ini->line[i], &len)) && same(k, len, key))
            return i;
    return -1;
}

/* With an app name and a key: the key's value (blanks trimmed, one pair of quotes removed) or the
 * default without its trailing blanks. With no app name: the section names; with no key: the key
 * names of the section; each ended by a null, the list by a second null. Returns the number of
 * characters copied without the final null; a value cut to fit returns nSize - 1, a cut list
 * nSize - 2. */
int WINAPI GetPrivateProfileStringW(const WCHAR *lpAppName, const WCHAR *lpKeyName, const WCHAR *lpDefault,
                                    WCHAR *lpReturnedString, int32_t nSize, const WCHAR *lpFileName)
{
    char *path = path_of(lpFileName), *app = utf8(lpAppName), *key = utf8(lpKeyName), *def = utf8(lpDefault);
    Ini ini;
    int pos = 0, result, end = 0, sec;
    if (nSize <= 0) {
        free(path); free(app); free(key); free(def);
        return 0;
    }
    ini_load(&ini, path);
    sec = app ? find_section(&ini, app, &end) : -1;
    if (!app || !key) {
        int cut = 0, from = app ? sec + 1 : 0, to = app ? (sec < 0 ? 0 : end) : ini.count;
        for (int i = from; i < to && !cut && nSize >= 2; i++) {
            size_t len;
            const char *name = app ? key_name(ini.line[i], &len) : section_name(ini.line[i], &len);
            if (!name)
                continue;
            cut = pos + (int)len + 2 > nSize;
            put_utf16(lpReturnedString, &pos, cut ? nSize - 2 : nSize, name, len);
            lpReturnedString[pos++] = 0;
        }
        result = cut ? nSize - 2 : pos;
        if (pos == 0 && nSize >= 2)
            lpReturnedString[pos++] = 0;
        lpReturnedString[pos] = 0;
    } else {
        int k = sec < 0 ? -1 : find_key(&ini, sec + 1, end, key);
        const char *v;
        size_t len;
        if (k >= 0) {
            v = strchr(ini.line[k], '=') + 1;
            len = strlen(v);
            v = trim(v, &len);
            if (len >= 2 && (*v == '"' || *v == '\'') && v[len - 1] == *v) { v++; len -= 2; }
        } else {
            v = def ? def : "";
            len = strlen(v);
            while (len && (v[len - 1] == ' ' || v[len - 1] == '\t')) len--;
        }
        put_utf16(lpReturnedString, &pos, nSize - 1, v, len);
        lpReturnedString[pos] = 0;
        result = pos;
    }
    ini_free(&ini);
    free(path); free(app); free(key); free(def);
    return result;
}

/* Sets key = value in the section, adding the section (at the end) or the key (after the section's
 * last line) when missing. A null value deletes the key; a null key deletes the whole section.
 * Returns nonzero on success, 0 when the file cannot be written. */
int32_t WINAPI WritePrivateProfileStringW(const WCHAR *lpAppName, const WCHAR *lpKeyName, const WCHAR *lpString,
                                          const WCHAR *lpFileName)
{
    char *path = path_of(lpFileName), *app = utf8(lpAppName), *key = utf8(lpKeyName), *val = utf8(lpString);
    Ini ini;
    int end = 0, sec, k, ok = 0, at = -1, remove_from = -1, remove_to = -1;
    char *newline = NULL;
    FILE *f;
    if (!app) {
        free(path); free(key); free(val);
        return 1;
    }
    ini_load(&ini, path);
    sec = find_section(&ini, app, &end);
    if (!key) {
        if (sec >= 0) { remove_from = sec; remove_to = end; }
    } else {
        k = sec < 0 ? -1 : find_key(&ini, sec + 1, end, key);
        if (!val) {
            if (k >= 0) { remove_from = k; remove_to = k + 1; }
        } else {
            newline = malloc(strlen(key) + strlen(val) + 2);
            sprintf(newline, "%s=%s", key, val);
            if (k >= 0) {
                free(ini.line[k]);
                ini.line[k] = newline;
                newline = NULL;
            } else if (sec >= 0) {
                for (at = end; at > sec + 1 && !ini.line[at - 1][0]; at--)
                    ;
            }
        }
    }
    if ((f = fopen(path, "wb"))) {
        for (int i = 0; i <= ini.count; i++) {
            if (i == at)
                fprintf(f, "%s\r\n", newline);
            if (i < ini.count && !(i >= remove_from && i < remove_to))
                fprintf(f, "%s\r\n", ini.line[i]);
        }
        if (newline && at < 0)
            fprintf(f, "[%s]\r\n%s\r\n", app, newline);
        ok = fclose(f) == 0;
    }
    free(newline);
    ini_free(&ini);
    free(path); free(app); free(key); free(val);
    return ok;
}

#define COPY_FILE_FAIL_IF_EXISTS 0x1
#define CALLBACK_CHUNK_FINISHED 0
#define CALLBACK_STREAM_SWITCH 1
#define PROGRESS_CONTINUE 0
#define PROGRESS_CANCEL 1
#define PROGRESS_STOP 2
#define PROGRESS_QUIET 3
#define CHUNK (1 << 20)

typedef uint32_t (WINAPI *CopyProgressRoutine)(int64_t TotalFileSize, int64_t TotalBytesTransferred,
                                              int64_t StreamSize, int64_t StreamBytesTransferred,
                                              uint32_t dwStreamNumber, uint32_t dwCallbackReason,
                                              void *hSourceFile, void *hDestinationFile, void *lpData);

/* Copies the file in 1 MiB chunks, calling the progress routine once with CALLBACK_STREAM_SWITCH and
 * after each chunk with CALLBACK_CHUNK_FINISHED. PROGRESS_CANCEL stops and deletes the destination,
 * PROGRESS_STOP stops and keeps it, PROGRESS_QUIET goes on without further calls. The destination
 * gets the source's permissions and times. The caller declares pbCancel as a BOOL passed by value
 * (always FALSE, a null pointer on Windows), so it is taken as such and not read. Returns nonzero on
 * success; on failure 0 with errno set. */
int32_t WINAPI CopyFileExW(const WCHAR *lpExistingFileName, const WCHAR *lpNewFileName, CopyProgressRoutine lpProgressRoutine,
                           void *lpData, int32_t pbCancel, uint32_t dwCopyFlags)
{
    char *src = path_of(lpExistingFileName), *dst = path_of(lpNewFileName), *buf = NULL;
    int in = open(src, O_RDONLY), out = -1, ok = 0;
    uint32_t reply = PROGRESS_CONTINUE;
    int64_t done = 0;
    struct stat st;
    (void)pbCancel;
    if (in >= 0 && fstat(in, &st) == 0 && S_ISDIR(st.st_mode))
        errno = EISDIR;
    else if (in >= 0)
        out = open(dst, O_WRONLY | O_CREAT | O_TRUNC | (dwCopyFlags & COPY_FILE_FAIL_IF_EXISTS ? O_EXCL : 0), st.st_mode & 07777);
    if (out >= 0) {
        buf = malloc(CHUNK);
        if (lpProgressRoutine)
            reply = lpProgressRoutine(st.st_size, 0, st.st_size, 0, 1, CALLBACK_STREAM_SWITCH, (void *)(intptr_t)in, (void *)(intptr_t)out, lpData);
        while (reply == PROGRESS_CONTINUE || reply == PROGRESS_QUIET) {
            ssize_t n = read(in, buf, CHUNK), w = 0;
            if (reply == PROGRESS_QUIET)
                lpProgressRoutine = NULL;
            if (n == 0) {
                ok = 1;
                break;
            }
            while (n > 0 && w < n) {
                ssize_t k = write(out, buf + w, n - w);
                if (k < 0) break;
                w += k;
            }
            if (n < 0 || w < n)
                break;
            done += n;
            if (lpProgressRoutine)
                reply = lpProgressRoutine(st.st_size, done, st.st_size, done, 1, CALLBACK_CHUNK_FINISHED, (void *)(intptr_t)in, (void *)(intptr_t)out, lpData);
        }
        if (ok) {
            struct timespec times[2] = { st.st_atim, st.st_mtim };
            futimens(out, times);
            fchmod(out, st.st_mode & 07777);
        }
        if (close(out) != 0)
            ok = 0;
        if (!ok && reply != PROGRESS_STOP)
            unlink(dst);
        if (!ok && (reply == PROGRESS_CANCEL || reply == PROGRESS_STOP))
            errno = ECANCELED;
    }
    if (in >= 0) {
        int e = errno;
        close(in);
        errno = e;
    }
    free(buf);
    free(src);
    free(dst);
    return ok;
}
