/* Stand-in for mdspproc.dll, the native video engine of DraneNia (player, renderers, processing tools,
 * CUDA queries, licence state). Build: gcc -shared -fPIC -O2 -o libmdspproc.so mdspproc.c -lpthread
 *
 * It shows and enhances nothing; it gives the callers what they need to run: a per-thread
 * error text cleared on every call, non-null handles, the opened file's video size (read by running
 * Debian's ffprobe), a "dev://<name>" source opened as a stand-in capture device (ffmpeg's test
 * pattern, 640x480 at 30 fps, repeating every 10 seconds, without an end), a position that runs with
 * the clock while playing, reprocess events, a blocking tool job that renders its input to its output
 * with Debian's ffmpeg (format, frame height, quality, side-by-side compare; a job without a filter
 * chain copies the file, a panorama job writes a grey image), snapshots of the source's frame at the
 * position, at the size asked, written by ffmpeg in the format of the file's extension, filter
 * parameters kept per filter handle (Dump writes them to a file). Licence: always the trial state,
 * no key ever installs.
 * Mono maps DllImport("mdspproc.dll") to libmdspproc.so beside the exe.
 *
 * Layouts follow the C# declarations; StreamInfo (Core/MediaInfo.cs): int32 type (StreamType,
 * 1 = video, 2 = audio) @0, then for video int32 Width @4, Height @8, double frameRate @16,
 * float aspectWidth @24, aspectHeight @28 (32 bytes). */
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <unistd.h>
#include <pthread.h>
#include <time.h>
#include <signal.h>
#include <spawn.h>
#include <sys/wait.h>

extern char **environ;

typedef uint16_t wchar16;
typedef void (*PlayerCallback)(int32_t eventType, int32_t status);
typedef void (*ToolCallback)(const char *toolName, int32_t eventType, double value);
typedef struct { int32_t left, top, right, bottom; } RECT;
typedef struct { char *szVersion, *szRevision, *szBuildDate, *szBuildTime, *szDistro; } VersionInfo;
typedef struct { char *name, *format; double duration; char *fileMask; } FormatInfo;
typedef struct { double playbackFps, streamFps; int32_t inProcessing; } PlaybackStats;
typedef struct { int32_t type, width, height; double frameRate; float aspectWidth, aspectHeight; } StreamInfo;
typedef struct QualitySettings QualitySettings; /* 64 bytes (Common.QualitySettings), never read */

typedef struct { int w, h; double fps, dur; char fmt[64]; } Media;
/* a filter chain: per filter, its parameters, "(class)" from AddFilter and "(enabled)" from Enable */
typedef struct { pthread_mutex_t mu; int n; struct { char f[64], k[64], v[256]; } kv[128]; } Filters;
typedef struct Player {
    void *r; /* the renderers handle points here and holds the player */
    Filters f;
    pthread_mutex_t mu; pthread_t th; int busy;
    PlayerCallback cb; int32_t inProcessing, cuda, playing; double pos, t0; Media m; char src[4096];
} Player;
typedef struct Tool {
    Filters f; ToolCallback cb; int stop, n; char name[64];
    struct { char k[64], v[256]; } kv[32];
} Tool;

static __thread char err[1024]; /* the last-error text, one per thread, cleared on every call */

static int ok(void) { err[0] = 0; return 1; }
static int fail(const char *fmt, ...) { va_list a; va_start(a, fmt); vsnprintf(err, sizeof err, fmt, a); va_end(a); return 0; }
static int text(char *buf, size_t cap, const char *s) { ok(); snprintf(buf, cap, "%s", s); return 1; }

/* UTF-16 path -> UTF-8, backslashes made slashes (as MONO_IOMAP does for the managed side) */
static char *u8(const wchar16 *s, char *o, size_t cap) {
    size_t n = 0;
    for (; s && *s && n + 5 < cap; s++) {
        uint32_t c = *s;
        if (c >= 0xD800 && c < 0xDC00 && s[1] >= 0xDC00 && s[1] < 0xE000) c = 0x10000 + ((c - 0xD800) << 10) + (*++s - 0xDC00);
        if (c == '\\') c = '/';
        if (c < 0x80) o[n++] = c;
        else if (c < 0x800) { o[n++] = 0xC0 | c >> 6; o[n++] = 0x80 | (c & 63); }
        else if (c < 0x10000) { o[n++] = 0xE0 | c >> 12; o[n++] = 0x80 | (c >> 6 & 63); o[n++] = 0x80 | (c & 63); }
        else { o[n++] = 0xF0 | c >> 18; o[n++] = 0x80 | (c >> 12 & 63); o[n++] = 0x80 | (c >> 6 & 63); o[n++] = 0x80 | (c & 63); }
    }
    o[n] = 0;
    return o;
}

/* first video stream's size and rate, and the container's name and duration, from ffprobe */
static int probe(const char *path, Media *m) {
    char cmd[9000], line[256]; int a, b; FILE *f;
    size_t n = snprintf(cmd, sizeof cmd, "ffprobe -v error -select_streams v:0 -show_entries "
        "stream=width,height,r_frame_rate:format=format_name,duration -of default=nw=1 '");
    for (; *path && n < sizeof cmd - 32; path++) n += *path == '\'' ? (size_t)sprintf(cmd + n, "'\\''") : (cmd[n] = *path, 1);
    strcpy(cmd + n, "' 2>/dev/null");
    memset(m, 0, sizeof *m);
    if (!(f = popen(cmd, "r"))) return 0;
    while (fgets(line, sizeof line, f))
        if (sscanf(line, "width=%d", &m->w) || sscanf(line, "height=%d", &m->h) || sscanf(line, "duration=%lf", &m->dur)) ;
        else if (sscanf(line, "r_frame_rate=%d/%d", &a, &b) == 2 && b) m->fps = (double)a / b;
        else sscanf(line, "format_name=%63[^\n]", m->fmt);
    return pclose(f) == 0 && m->w > 0 && m->h > 0;
}

static void put32(uint8_t *p, uint32_t v) { for (int i = 0; i < 4; i++) p[i] = v >> 8 * i; }

static int write_bmp(const char *path, int w, int h) {
    uint32_t row = (w * 3 + 3) & ~3u; uint8_t hd[54] = { 'B', 'M' }, *line; FILE *f; int r;
    if (!(f = fopen(path, "wb"))) return 0;
    put32(hd + 2, 54 + row * h); put32(hd + 10, 54); put32(hd + 14, 40); put32(hd + 18, w); put32(hd + 22, h);
    hd[26] = 1; hd[28] = 24; put32(hd + 34, row * h);
    r = fwrite(hd, 1, 54, f) == 54;
    memset(line = malloc(row), 0x80, row);
    for (int y = 0; r && y < h; y++) r = fwrite(line, 1, row, f) == row;
    free(line);
    return fclose(f) == 0 && r;
}

/* ---- lifetime, version, errors, misc ---- */
int wInit_mdspproc(void) { return ok(); }
int wUninit_mdspproc(void) { return ok(); }
int wGetInitStatus(void) { ok(); return 0; /* InitializeStatus OK */ }
int wGetVersionInfo(VersionInfo *v) {
    ok();
    snprintf(v->szVersion, 16, "1.0.0"); snprintf(v->szRevision, 16, "0"); snprintf(v->szDistro, 16, "stub");
    snprintf(v->szBuildDate, 16, "%s", __DATE__); snprintf(v->szBuildTime, 16, "%s", __TIME__);
    return 1;
}
int wSetLastError(const char *s) { snprintf(err, sizeof err, "%s", s ? s : ""); return 1; }
int wGetLastError(char *buf) { snprintf(buf, 1024, "%s", err); err[0] = 0; return 1; }
int wEnumCaptureDevices(wchar16 *list, int32_t video) { ok(); list[0] = 0; return 1; }
int wEnumAllFilters(wchar16 *list) { ok(); list[0] = 0; return 1; }
int wShowCompressorDialog(void *hwnd, int32_t type, QualitySettings *q) { return ok(); }
int wHasCompressor(QualitySettings *q, int32_t *result) { ok(); *result = 0; return 1; }
int wGetSmartSerial(char *buf) { return text(buf, 256, ""); }
int wTraceInit(const wchar16 *file, int32_t level, int32_t append) { return ok(); }
int wTraceWrite(const char *s, int32_t level) { return ok(); }
int wCreateDirectShowDump(const wchar16 *file) { return ok(); }

/* ---- protection: always the trial state, no key, no features ---- */
int wGetProtectionState(int32_t *state) { ok(); *state = 1; /* vRevealProtection.Type.Trial */ return 1; }
int32_t wBuyNow(void *hwnd) { ok(); return 0; }
int32_t wShowReminderMessage(void *hwnd) { ok(); return 0; }
int32_t wInstallKey(const char *key, const char *activation) { ok(); return 0; /* always refused */ }
int wGetEnhFingerprint(char *buf) { return text(buf, 20, ""); }
int wRefreshArmadillo(void) { return ok(); }
int wGetWelsanoProtectionFeatures(char *buf) { return text(buf, 4096, ""); }

/* ---- CUDA: no device ---- */
int wCUDAGetDeviceCount(int32_t *count) { ok(); *count = 0; return 1; }
int wCUDAGetDeviceName(int32_t dev, char *buf) { return text(buf, 256, ""); }
int wCUDAGetGPUMemory(int32_t dev, int32_t *mb) { ok(); *mb = 0; return 1; }
int wCUDAIsOutOfMemory(int32_t dev, int32_t *oom) { ok(); *oom = 0; return 1; }
int wCUDASetDevice(void *h, int32_t dev) { ok(); ((Player *)h)->cuda = dev; return 1; }
int wCUDAGetDevice(void *h, int32_t *dev) { ok(); *dev = ((Player *)h)->cuda; return 1; }

/* ---- player ---- */
static void *reprocess_run(void *a) {
    Player *p = a; PlayerCallback cb = p->cb;
    if (cb) cb(0, 0); /* StartProcessing, OK */
    __atomic_store_n(&p->inProcessing, 0, __ATOMIC_SEQ_CST);
    if (cb) cb(1, 0); /* EndProcessing, OK */
    return NULL;
}
/* reprocesses the current frame on a thread of its own, as the engine does */
static int reprocess(Player *p) {
    pthread_mutex_lock(&p->mu);
    if (p->busy) pthread_join(p->th, NULL);
    __atomic_store_n(&p->inProcessing, 1, __ATOMIC_SEQ_CST);
    if (!(p->busy = pthread_create(&p->th, NULL, reprocess_run, p) == 0)) p->inProcessing = 0;
    pthread_mutex_unlock(&p->mu);
    return 1;
}

int wPlayerCreate(void **h) {
    Player *p = calloc(1, sizeof *p);
    ok(); p->r = p; p->cuda = -1; pthread_mutex_init(&p->mu, NULL); pthread_mutex_init(&p->f.mu, NULL); *h = p;
    return 1;
}
int wPlayerDestroy(void *h) {
    Player *p = h;
    ok(); pthread_mutex_lock(&p->mu);
    if (p->busy) pthread_join(p->th, NULL);
    pthread_mutex_unlock(&p->mu); pthread_mutex_destroy(&p->mu); pthread_mutex_destroy(&p->f.mu); free(p);
    return 1;
}
#define DEVICE "testsrc=size=640x480:rate=30"
int wPlayerOpen(void *h, const wchar16 *file, const wchar16 *pchain, QualitySettings *q) {
    Player *p = h;
    ok(); p->pos = 0;
    if (!strncmp(u8(file, p->src, sizeof p->src), "dev://", 6)) { /* the stand-in capture device: a live source, no duration */
        memset(&p->m, 0, sizeof p->m); p->m.w = 640; p->m.h = 480; p->m.fps = 30; strcpy(p->m.fmt, "capture");
        return 1;
    }
    return probe(p->src, &p->m) ? 1 : fail("Cannot open video file '%s'", p->src);
}
/* playback moves the position with the clock, up to the end of the video */
static double now(void) { struct timespec t; clock_gettime(CLOCK_MONOTONIC, &t); return t.tv_sec + t.tv_nsec / 1e9; }
static double position(Player *p) {
    double t = p->pos + (p->playing ? now() - p->t0 : 0);
    return p->m.dur > 0 && t > p->m.dur ? p->m.dur : t;
}
int wPlayerClose(void *h) { ok(); memset(&((Player *)h)->m, 0, sizeof(Media)); ((Player *)h)->playing = 0; return 1; }
int wPlayerSeek(void *h, double t) { Player *p = h; ok(); p->pos = t; p->t0 = now(); return reprocess(h); }
int wPlayerPlay(void *h) { Player *p = h; ok(); if (!p->playing) p->t0 = now(), p->playing = 1; return 1; }
int wPlayerPause(void *h) { Player *p = h; ok(); p->pos = position(p); p->playing = 0; return 1; }
int wPlayerStep(void *h) { ok(); return reprocess(h); }
int wPlayerGetPos(void *h, double *t) { ok(); *t = position(h); return 1; }
int wPlayerGetEos(void *h, int32_t *eos) { Player *p = h; ok(); *eos = p->playing && p->m.dur > 0 && position(p) >= p->m.dur; return 1; }
int wPlayerSetVolume(void *h, int32_t v) { return ok(); }
int wPlayerGetRenderers(void *h, void **r) { ok(); *r = &((Player *)h)->r; return 1; }
int wPlayerGetFilterConfig(void *h, void **f) { ok(); *f = &((Player *)h)->f; return 1; }
int wPlayerSetFilterConfig(void *h, void *f, RECT roi, int32_t streamType) { ok(); return reprocess(h); }
int wPlayerGetStreamInfo(void *h, StreamInfo *s) {
    Media *m = &((Player *)h)->m;
    ok();
    if (s && s->type == 1) { s->width = s->aspectWidth = m->w; s->height = s->aspectHeight = m->h; s->frameRate = m->fps; }
    return 1;
}
int wPlayerQueryStreamInfo(void *h, StreamInfo *s) { return wPlayerGetStreamInfo(h, s); }
int wPlayerGetFormatInfo(void *h, FormatInfo *f) {
    Media *m = &((Player *)h)->m;
    ok(); snprintf(f->format, 256, "%s", m->fmt); snprintf(f->fileMask, 260, "%s", ""); f->duration = m->dur;
    return 1;
}
int wPlayerGetStats(void *h, PlaybackStats *s) {
    Player *p = h;
    ok(); s->playbackFps = s->streamFps = p->m.fps; s->inProcessing = __atomic_load_n(&p->inProcessing, __ATOMIC_SEQ_CST);
    return 1;
}
int wPlayerShowCaptureDialog(void *h, void *hwnd, int32_t type, int32_t bits) { return ok(); }
int wPlayerSetCapture(void *h, const wchar16 *outO, const wchar16 *outE, QualitySettings *q) { return ok(); }
int wPlayerSetStreaming(void *h, const wchar16 *url) { return ok(); }
int wPlayerIsIPSource(void *h, int32_t *r) { ok(); *r = 0; return 1; }
int wPlayerHasCrossbar(void *h, int32_t *r) { ok(); *r = 0; return 1; }
int wPlayerHasTuner(void *h, int32_t *r) { ok(); *r = 0; return 1; }
int wPlayerShowCrossbarDialog(void *h, void *hwnd) { return ok(); }
int wPlayerShowTunerDialog(void *h, void *hwnd) { return ok(); }
int wPlayerSetCallback(void *h, PlayerCallback cb) { ok(); ((Player *)h)->cb = cb; return 1; }
int wPlayerGetProcessingError(void *h, char *buf) { return text(buf, 4096, ""); }
int wPlayerTransformForward(void *h, int32_t *x, int32_t *y) { return ok(); }
int wPlayerTransformBackward(void *h, int32_t *x, int32_t *y) { return ok(); }
int wPlayerSetOutputSettings(void *h, int32_t w, int32_t ht, int32_t scaling, int64_t timePerFrame) { return ok(); }
int wPlayerSetRealTime(void *h, int32_t realTime) { return ok(); }

/* ---- renderers (handle = &player->r) ---- */
int wRenderersAddRenderer(void *r, void *hwnd, int32_t type) { return ok(); }
int wRenderersSetRect(void *r, RECT dst, int32_t mask) { return ok(); }
int wRenderersSetSelectionRect(void *r, RECT roi, uint32_t argb) { return ok(); }
int wRenderersRequestReset(void *r) { return ok(); }
int wRenderersSetCompare(void *r, int32_t lineX) { return ok(); }
int wRenderersSetFlags(void *r, uint32_t flags) { return ok(); }
int wRenderersSetBkGndColor(void *r, uint32_t argb, int32_t mask) { return ok(); }
int wRenderersRepaint(void *r) { return ok(); }
int wRenderersLockFrame(void *r, int32_t locked) { return ok(); }
int wRenderersRenderImages(void *r, const wchar16 *orig, const wchar16 *enh) { return ok(); }
/* the frame at the player's position, scaled to w x h, written by ffmpeg in the format of the file's
 * extension (JPEG for .jpg); the device's frame is the test pattern's at the position within its 10 seconds */
int wRenderersSnapshot(void *r, const wchar16 *file, int32_t w, int32_t h, int32_t enhanced, RECT *roi) {
    Player *p = *(Player **)r; Media *m = &p->m; char path[4096], at[32], vf[64], *av[24];
    int dev = !strncmp(p->src, "dev://", 6), n = 0, st; double t = position(p), last = m->dur - 1 / (m->fps > 0 ? m->fps : 25); pid_t pid;
    ok();
    if (w <= 0 || h <= 0) w = m->w, h = m->h;
    if (w <= 0 || h <= 0) return fail("No frame to snapshot");
    if (dev) t -= 10 * (int)(t / 10);
    else if (m->dur > 0 && t > last) t = last; /* at the end: the last frame */
    snprintf(at, sizeof at, "%.3f", t > 0 ? t : 0); snprintf(vf, sizeof vf, "scale=%d:%d,setsar=1", w, h);
    av[n++] = "ffmpeg"; av[n++] = "-nostdin"; av[n++] = "-v"; av[n++] = "error"; av[n++] = "-y"; av[n++] = "-ss"; av[n++] = at;
    if (dev) { av[n++] = "-f"; av[n++] = "lavfi"; }
    av[n++] = "-i"; av[n++] = dev ? DEVICE : p->src; av[n++] = "-frames:v"; av[n++] = "1"; av[n++] = "-vf"; av[n++] = vf;
    av[n++] = "-q:v"; av[n++] = "2"; av[n++] = "-update"; av[n++] = "1"; av[n++] = u8(file, path, sizeof path); av[n] = NULL;
    if (posix_spawnp(&pid, "ffmpeg", NULL, NULL, av, environ) || waitpid(pid, &st, 0) < 0 || !WIFEXITED(st) || WEXITSTATUS(st)
        || access(path, F_OK)) return fail("Cannot write snapshot '%s'", path);
    roi->left = roi->top = 0; roi->right = m->w; roi->bottom = m->h;
    return 1;
}

/* ---- processing tools ---- */
static const char *param(Tool *t, const char *k) {
    for (int i = 0; i < t->n; i++) if (!strcmp(t->kv[i].k, k)) return t->kv[i].v;
    return NULL;
}
static double seconds(Tool *t, const char *k) { /* "MMM:SS.hh" */
    const char *v = param(t, k); int mm; double ss;
    return v && sscanf(v, "%d:%lf", &mm, &ss) == 2 ? mm * 60 + ss : 0;
}
static void emit(Tool *t, int ev, double v) { if (t->cb) t->cb(t->name, ev, v); }

int wToolCreate(void **h, const char *name) {
    Tool *t = calloc(1, sizeof *t);
    ok(); pthread_mutex_init(&t->f.mu, NULL); snprintf(t->name, sizeof t->name, "%s", name ? name : ""); *h = t;
    return 1;
}
int wToolDestroy(void *h) { ok(); pthread_mutex_destroy(&((Tool *)h)->f.mu); free(h); return 1; }
int wToolSetCallback(void *h, ToolCallback cb) { ok(); ((Tool *)h)->cb = cb; return 1; }
int wToolGetFilterConfig(void *h, void **f, int32_t streamType) { ok(); *f = &((Tool *)h)->f; return 1; }
int wToolTerminate(void *h) { ok(); __atomic_store_n(&((Tool *)h)->stop, 1, __ATOMIC_SEQ_CST); return 1; }
int wToolSetParam(void *h, const char *k, const char *v) {
    Tool *t = h; int i = 0;
    ok();
    while (i < t->n && strcmp(t->kv[i].k, k)) i++;
    if (i == 32) return fail("Too many parameters for tool '%s'", t->name);
    if (i == t->n) snprintf(t->kv[t->n++].k, 64, "%s", k);
    snprintf(t->kv[i].v, 256, "%s", v);
    return 1;
}
int wToolGetParam(void *h, const char *k, char *buf) {
    const char *v = param(h, k);
    ok();
    return v ? text(buf, 256, v) : fail("Unknown parameter '%s'", k);
}
static int fget(Filters *c, const char *f, const char *k, char *buf, size_t cap);
static int on(Filters *c, const char *f) { char v[8]; return c && fget(c, f, "(enabled)", v, sizeof v) && v[0] == '1'; }
static char *slashes(char *s) { for (char *p = s; *p; p++) if (*p == '\\') *p = '/'; return s; }
/* the panorama passes write their own files (the output is "null"): the preparing pass its parameters
 * file, the stitching pass a grey image of the clip's frame size, capped at panorama_height;
 * -1 when the chain holds neither */
static int panorama(Filters *c, const char *src) {
    char v[256]; Media m; FILE *f; int h;
    if (on(c, "panorama_preprocess") && fget(c, "panorama_preprocess", "params_path", v, sizeof v)) {
        if (!(f = fopen(slashes(v), "w"))) return fail("Cannot create '%s'", v);
        fprintf(f, "%s\n", src);
        return fclose(f) == 0 ? 1 : fail("Cannot write '%s'", v);
    }
    if (!on(c, "panorama_stitch") || !fget(c, "panorama_stitch", "image_path", v, sizeof v)) return -1;
    if (!probe(src, &m)) return fail("Cannot open input file '%s'", src);
    { char cap[32]; h = fget(c, "panorama_stitch", "panorama_height", cap, sizeof cap) ? atoi(cap) : 0; }
    if (h > 0 && h < m.h) m.w = m.w * h / m.h, m.h = h;
    return write_bmp(slashes(v), m.w, m.h) ? 1 : fail("Cannot write '%s'", v);
}
#define STEPS 10
#define STEP_US 200000
/* the output's codecs by extension and the job's video_compression, audio_compression, video_quality */
static int render_args(Tool *t, const char *src, const char *dst, const char *pchain, char **av, char *fc, char *q) {
    const char *vc = param(t, "video_compression"), *ac = param(t, "audio_compression"), *vq = param(t, "video_quality");
    const char *ext = strrchr(dst, '.'), *cv, *ca; char h[256] = "", line[512]; int n = 0, hi, cmp = 0; FILE *f;
    double start = seconds(t, "start"), end = seconds(t, "end"); static __thread char ss[32], to[32];
    hi = vq && !strcmp(vq, "High") ? 2 : vq && !strcmp(vq, "Low") ? 0 : 1;
    if ((f = fopen(pchain, "r"))) { while (fgets(line, sizeof line, f)) cmp |= strstr(line, "MergeFilter") != NULL; fclose(f); }
    fget(&t->f, "resize_output", "height", h, sizeof h);
    if (ext && !strcasecmp(ext, ".wmv")) cv = "wmv2", ca = "wmav2";
    else if (vc && !strcmp(vc, "h264")) cv = "libx264", ca = "aac";
    else if (vc && !strcmp(vc, "mjpg")) cv = "mjpeg", ca = "pcm_s16le";
    else if (vc && !strcmp(vc, "raw")) cv = "rawvideo", ca = "pcm_s16le";
    else cv = "mpeg4", ca = "mp3";
    if (ac && !strcmp(ac, "aac")) ca = "aac";
    /* compare mode: original and enhanced side by side (the stand-in enhances nothing) */
    snprintf(fc, 512, "[0:v:0]scale=-2:%s%s[v]", atoi(h) > 0 ? h : "ih", cmp ? ",split[a][b];[a][b]hstack" : "");
    av[n++] = "ffmpeg"; av[n++] = "-v"; av[n++] = "error"; av[n++] = "-nostats"; av[n++] = "-progress"; av[n++] = "pipe:1"; av[n++] = "-y";
    if (start > 0) { snprintf(ss, sizeof ss, "%.3f", start); av[n++] = "-ss"; av[n++] = ss; }
    if (end > start) { snprintf(to, sizeof to, "%.3f", end); av[n++] = "-to"; av[n++] = to; }
    av[n++] = "-i"; av[n++] = (char *)src; av[n++] = "-filter_complex"; av[n++] = fc; av[n++] = "-map"; av[n++] = "[v]";
    av[n++] = "-c:v"; av[n++] = (char *)cv;
    if (!strcmp(cv, "rawvideo")) { av[n++] = "-pix_fmt"; av[n++] = "bgr24"; }
    else if (!strcmp(cv, "libx264")) { sprintf(q, "%d", 28 - 5 * hi); av[n++] = "-pix_fmt"; av[n++] = "yuv420p"; av[n++] = "-crf"; av[n++] = q; }
    else { sprintf(q, "%d", 9 - 3 * hi); av[n++] = "-q:v"; av[n++] = q; }
    if (ac && !strcmp(ac, "remove_audio")) av[n++] = "-an";
    else { av[n++] = "-map"; av[n++] = "0:a:0?"; av[n++] = "-c:a"; av[n++] = (char *)ca; }
    /* "null": the frames are processed and dropped (the performance index) */
    if (!strcmp(dst, "null")) { av[n++] = "-f"; av[n++] = "null"; av[n++] = "-"; }
    else av[n++] = (char *)dst;
    av[n] = NULL;
    return n;
}
/* blocks until ffmpeg ends, reporting the seconds done; Terminate stops it */
static int render(Tool *t, const char *src, const char *dst, const char *pchain, double span) {
    char *av[48], fc[512], q[16], line[256]; int fd[2], st = 1; long long us; pid_t pid; FILE *p;
    posix_spawn_file_actions_t fa;
    render_args(t, src, dst, pchain, av, fc, q);
    if (pipe(fd)) return fail("Cannot start ffmpeg");
    posix_spawn_file_actions_init(&fa);
    posix_spawn_file_actions_adddup2(&fa, fd[1], 1); posix_spawn_file_actions_addclose(&fa, fd[0]);
    st = posix_spawnp(&pid, "ffmpeg", &fa, NULL, av, environ);
    posix_spawn_file_actions_destroy(&fa); close(fd[1]);
    if (st) { close(fd[0]); return fail("Cannot start ffmpeg"); }
    emit(t, 1, 0); /* Opened */
    p = fdopen(fd[0], "r");
    while (fgets(line, sizeof line, p)) {
        if (__atomic_load_n(&t->stop, __ATOMIC_SEQ_CST)) { kill(pid, SIGTERM); break; }
        if (sscanf(line, "out_time_us=%lld", &us) == 1 && us > 0) emit(t, 2, us / 1e6 < span || span <= 0 ? us / 1e6 : span); /* Running */
    }
    fclose(p); waitpid(pid, &st, 0);
    if (t->stop) { if (strcmp(dst, "null")) unlink(dst); emit(t, 4, 0); return 1; } /* Terminated */
    if (!WIFEXITED(st) || WEXITSTATUS(st)) return fail("Cannot render output file '%s'", dst);
    emit(t, 2, span); emit(t, 3, 0); /* Running to the end, Finished */
    return 1;
}
/* blocks until the job ends: renders the input, or, without a filter chain, copies it in STEPS parts,
 * reporting the seconds done */
int wToolProcess(void *h, const wchar16 *in, const wchar16 *out, const wchar16 *pchain, void *filters) {
    Tool *t = h; char src[4096], dst[4096], chain[4096], buf[65536]; Media m; FILE *i, *o; long size, done = 0, n = 0; int k, bad = 0;
    double start = seconds(t, "start"), end = seconds(t, "end");
    ok(); u8(in, src, sizeof src); u8(out, dst, sizeof dst); u8(pchain, chain, sizeof chain);
    emit(t, 0, 0); /* Started */
    if (!(k = panorama(filters, src))) return 0;
    if (k < 0 && access(src, R_OK)) return fail("Cannot open input file '%s'", src);
    if (end <= 0) end = seconds(t, "duration");
    if (end <= 0 && probe(src, &m)) end = m.dur;
    if (k < 0 && chain[0]) return render(t, src, dst, chain, end - start);
    if (k > 0) i = o = NULL, size = 0;
    else if (!(i = fopen(src, "rb"))) return fail("Cannot open input file '%s'", src);
    else if (!(o = fopen(dst, "wb"))) { fclose(i); return fail("Cannot create output file '%s'", dst); }
    else fseek(i, 0, SEEK_END), size = ftell(i), rewind(i);
    emit(t, 1, 0); /* Opened */
    for (k = 1; k <= STEPS && !bad && !__atomic_load_n(&t->stop, __ATOMIC_SEQ_CST); k++) {
        for (long want = size * k / STEPS; done < want && !bad; done += n) {
            n = fread(buf, 1, want - done < (long)sizeof buf ? want - done : (long)sizeof buf, i);
            bad = n <= 0 || fwrite(buf, 1, n, o) != (size_t)n;
        }
        emit(t, 2, end > start ? (end - start) * k / STEPS : 0); /* Running */
        usleep(STEP_US);
    }
    if (i) fclose(i);
    if (o && (fclose(o) != 0) | bad) return fail("Cannot write output file '%s'", dst);
    emit(t, t->stop ? 4 : 3, 0); /* Terminated or Finished */
    return 1;
}

/* ---- filter chains (handle = &player->f or &tool->f) ---- */
static int fset(Filters *c, const char *f, const char *k, const char *v) {
    int i = 0;
    ok(); pthread_mutex_lock(&c->mu);
    while (i < c->n && (strcmp(c->kv[i].f, f) || strcmp(c->kv[i].k, k))) i++;
    if (i < 128) {
        if (i == c->n) { snprintf(c->kv[i].f, 64, "%s", f); snprintf(c->kv[i].k, 64, "%s", k); c->n++; }
        snprintf(c->kv[i].v, 256, "%s", v);
    }
    pthread_mutex_unlock(&c->mu);
    return i < 128 ? 1 : fail("Too many filter parameters");
}
/* copies the value into buf (cap bytes, may be NULL); 1 if the parameter is set */
static int fget(Filters *c, const char *f, const char *k, char *buf, size_t cap) {
    int i = 0, r;
    ok(); pthread_mutex_lock(&c->mu);
    while (i < c->n && (strcmp(c->kv[i].f, f) || strcmp(c->kv[i].k, k))) i++;
    if ((r = i < c->n) && buf) snprintf(buf, cap, "%s", c->kv[i].v);
    else if (buf) buf[0] = 0;
    pthread_mutex_unlock(&c->mu);
    return r;
}
int wFiltersSetParam(void *h, const char *f, const char *k, const char *v) { return fset(h, f, k, v); }
int wFiltersSetParamQuery(void *h, const char *f, const char *k) { return fget(h, f, k, NULL, 0); }
int wFiltersGetParam(void *h, const char *f, const char *k, char *buf) {
    return fget(h, f, k, buf, 256) ? 1 : fail("Unknown parameter '%s' of filter '%s'", k, f);
}
int wFiltersEnable(void *h, const char *f, int32_t enabled) { return fset(h, f, "(enabled)", enabled ? "1" : "0"); }
int wFiltersAddFilter(void *h, const char *f, const char *cls) { return fset(h, f, "(class)", cls); }
int wFiltersDump(void *h, const wchar16 *file) {
    Filters *c = h; char path[4096]; FILE *o; int r;
    ok();
    if (!(o = fopen(u8(file, path, sizeof path), "w"))) return fail("Cannot write '%s'", path);
    pthread_mutex_lock(&c->mu);
    for (int i = 0; i < c->n; i++) fprintf(o, "%s.%s=%s\n", c->kv[i].f, c->kv[i].k, c->kv[i].v);
    pthread_mutex_unlock(&c->mu);
    r = fclose(o) == 0;
    return r ? 1 : fail("Cannot write '%s'", path);
}
