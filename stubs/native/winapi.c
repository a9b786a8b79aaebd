/*
 * Stand-in for the Windows system libraries (shell32, kernel32, advapi32, ntdll) that
 * JalroRio calls through P/Invoke. It is not part of the program: Windows is the host the
 * program runs on, and this small library lets the program's own code run on Linux under Mono.
 * Mono maps the Windows library names to it with <dllmap> entries in the program's .config.
 *
 * Only the functions the program calls are here, with the argument conventions its
 * declarations have under Mono: CharSet.Unicode strings arrive as UTF-16 ("W" entry points),
 * CharSet.Auto and Ansi strings as UTF-8 ("A" entry points). Errors are passed back through
 * errno with Windows error codes, which Mono hands to Marshal.GetLastWin32Error().
 *
 * Build: gcc -shared -fPIC -o libwinapi.so winapi.c
 */
#include <errno.h>
#include <fcntl.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <sys/time.h>
#include <unistd.h>

#define ERROR_FILE_NOT_FOUND 2
#define ERROR_PATH_NOT_FOUND 3
#define ERROR_ACCESS_DENIED 5
#define ERROR_INVALID_HANDLE 6
#define ERROR_FILE_EXISTS 80
#define ERROR_ALREADY_EXISTS 183
#define STATUS_INVALID_HANDLE 0xC0000008u

typedef uint16_t wchar16;

/* ---- string conversion ---- */

static char *utf16_to_utf8(const wchar16 *s)
{
    size_t n = 0, i, o = 0;
    char *r;
    if (s == NULL)
        return NULL;
    while (s[n])
        n++;
    r = malloc(n * 3 + 1);
    for (i = 0; i < n; i++) {
        uint32_t c = s[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n && s[i + 1] >= 0xDC00 && s[i + 1] < 0xE000) {
            c = 0x10000 + ((c - 0xD800) << 10) + (s[i + 1] - 0xDC00);
            i++;
        }
        if (c < 0x80) {
            r[o++] = (char)c;
        } else if (c < 0x800) {
            r[o++] = (char)(0xC0 | (c >> 6));
            r[o++] = (char)(0x80 | (c & 0x3F));
        } else if (c < 0x10000) {
            r[o++] = (char)(0xE0 | (c >> 12));
            r[o++] = (char)(0x80 | ((c >> 6) & 0x3F));
            r[o++] = (char)(0x80 | (c & 0x3F));
        } else {
            r[o++] = (char)(0xF0 | (c >> 18));
            r[o++] = (char)(0x80 | ((c >> 12) & 0x3F));
            r[o++] = (char)(0x80 | ((c >> 6) & 0x3F));
            r[o++] = (char)(0x80 | (c & 0x3F));
        }
    }
    r[o] = 0;
    return r;
}

/* Returns the UTF-16 length of s; writes it (with terminator) to out when it fits in cap. */
static size_t utf8_to_utf16(const char *s, wchar16 *out, size_t cap)
{
    const unsigned char *p = (const unsigned char *)s;
    wchar16 tmp[2];
    size_t n = 0;
    while (*p) {
        uint32_t c = *p++;
        int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        int k = 0;
        if (more)
            c &= (0x3F >> more);
        while (more-- && (*p & 0xC0) == 0x80)
            c = (c << 6) | (*p++ & 0x3F);
        if (c >= 0x10000) {
            tmp[k++] = (wchar16)(0xD800 + ((c - 0x10000) >> 10));
            tmp[k++] = (wchar16)(0xDC00 + ((c - 0x10000) & 0x3FF));
        } else {
            tmp[k++] = (wchar16)c;
        }
        for (int j = 0; j < k; j++, n++)
            if (out != NULL && n < cap)
                out[n] = tmp[j];
    }
    if (out != NULL && n < cap)
        out[n] = 0;
    return n;
}

/* The extended-length prefix \\?\ tells Windows not to parse the path; here it is dropped. */
static const char *strip_prefix(const char *path)
{
    return strncmp(path, "\\\\?\\", 4) == 0 ? path + 4 : path;
}

static int win_error(int e)
{
    switch (e) {
    case ENOENT: case ENOTDIR: return ERROR_PATH_NOT_FOUND;
    case EEXIST: return ERROR_ALREADY_EXISTS;
    case EACCES: case EPERM: case EROFS: case EISDIR: return ERROR_ACCESS_DENIED;
    case ENOSPC: return 112; /* ERROR_DISK_FULL */
    case ENAMETOOLONG: return 206; /* ERROR_FILENAME_EXCED_RANGE */
    default: return e;
    }
}

/* Copies s into a caller buffer of cap characters the way the Windows path functions do:
   the length without terminator when it fits, else the size needed with the terminator. */
static uint32_t give_a(const char *s, char *buf, uint32_t cap)
{
    size_t n = strlen(s);
    if (buf == NULL || n + 1 > cap)
        return (uint32_t)(n + 1);
    memcpy(buf, s, n + 1);
    return (uint32_t)n;
}

static uint32_t give_w(const char *s, wchar16 *buf, uint32_t cap)
{
    size_t n = utf8_to_utf16(s, NULL, 0);
    if (buf == NULL || n + 1 > cap)
        return (uint32_t)(n + 1);
    utf8_to_utf16(s, buf, cap);
    return (uint32_t)n;
}

/* ---- shell32 ---- */

/* XDG user directory from ~/.config/user-dirs.dirs, or $HOME/fallback. */
static void xdg_user_dir(char *out, size_t cap, const char *key, const char *fallback)
{
    const char *home = getenv("HOME") ? getenv("HOME") : "/";
    const char *cfg = getenv("XDG_CONFIG_HOME");
    char file[4096], line[4096];
    FILE *f;
    snprintf(out, cap, "%s/%s", home, fallback);
    if (cfg != NULL && *cfg)
        snprintf(file, sizeof file, "%s/user-dirs.dirs", cfg);
    else
        snprintf(file, sizeof file, "%s/.config/user-dirs.dirs", home);
    f = fopen(file, "r");
    if (f == NULL)
        return;
    while (fgets(line, sizeof line, f) != NULL) {
        size_t k = strlen(key);
        char *v = line + k + 1, *end;
        if (strncmp(line, key, k) != 0 || line[k] != '=')
            continue;
        if (*v == '"')
            v++;
        end = strpbrk(v, "\"\n");
        if (end != NULL)
            *end = 0;
        if (strncmp(v, "$HOME", 5) == 0)
            snprintf(out, cap, "%s%s", home, v + 5);
        else if (*v == '/')
            snprintf(out, cap, "%s", v);
    }
    fclose(f);
}

static void xdg_base_dir(char *out, size_t cap, const char *var, const char *fallback)
{
    const char *v = getenv(var);
    if (v != NULL && *v == '/')
        snprintf(out, cap, "%s", v);
    else
        snprintf(out, cap, "%s/%s", getenv("HOME") ? getenv("HOME") : "", fallback);
}

static int make_dirs(const char *path)
{
    char tmp[4096];
    snprintf(tmp, sizeof tmp, "%s", path);
    for (char *p = tmp + 1; *p; p++) {
        if (*p == '/') {
            *p = 0;
            mkdir(tmp, 0777);
            *p = '/';
        }
    }
    return mkdir(tmp, 0777) == 0 || errno == EEXIST;
}

/* CSIDL numbers of the folders that have a counterpart here; the others are not found. */
int SHGetSpecialFolderPathW(void *hwnd, wchar16 *path, int csidl, int create)
{
    char dir[4096];
    struct stat st;
    switch (csidl & 0xFF) {
    case 0x00: case 0x10: xdg_user_dir(dir, sizeof dir, "XDG_DESKTOP_DIR", "Desktop"); break;
    case 0x05: xdg_user_dir(dir, sizeof dir, "XDG_DOCUMENTS_DIR", "Documents"); break;
    case 0x0d: xdg_user_dir(dir, sizeof dir, "XDG_MUSIC_DIR", "Music"); break;
    case 0x0e: xdg_user_dir(dir, sizeof dir, "XDG_VIDEOS_DIR", "Videos"); break;
    case 0x27: xdg_user_dir(dir, sizeof dir, "XDG_PICTURES_DIR", "Pictures"); break;
    case 0x15: xdg_user_dir(dir, sizeof dir, "XDG_TEMPLATES_DIR", "Templates"); break;
    case 0x1a: xdg_base_dir(dir, sizeof dir, "XDG_CONFIG_HOME", ".config"); break;
    case 0x1c: xdg_base_dir(dir, sizeof dir, "XDG_DATA_HOME", ".local/share"); break;
    case 0x20: xdg_base_dir(dir, sizeof dir, "XDG_CACHE_HOME", ".cache"); break;
    case 0x28: snprintf(dir, sizeof dir, "%s", getenv("HOME") ? getenv("HOME") : "/"); break;
    default: return 0;
    }
    if (stat(dir, &st) != 0 && !(create && make_dirs(dir)))
        return 0;
    /* The caller's buffer holds MAX_PATH (260) characters. */
    return give_w(dir, path, 260) < 260;
}

/* No icon resources are read from files here, so no icon is found. */
uint32_t ExtractIconExA(const char *file, int index, void **large, void **small, uint32_t count)
{
    return 0;
}

/* ---- kernel32 ---- */

/* Linux has no 8.3 names: the short and the long name of an existing path are the path. */
uint32_t GetShortPathNameA(const char *in, char *out, uint32_t cap)
{
    struct stat st;
    if (in == NULL || stat(strip_prefix(in), &st) != 0) {
        errno = ERROR_FILE_NOT_FOUND;
        return 0;
    }
    return give_a(in, out, cap);
}

uint32_t GetLongPathNameA(const char *in, char *out, uint32_t cap)
{
    return GetShortPathNameA(in, out, cap);
}

static int create_directory(const char *path)
{
    if (mkdir(strip_prefix(path), 0777) != 0) {
        errno = win_error(errno);
        return 0;
    }
    return 1;
}

int CreateDirectoryW(const wchar16 *path, void *sa)
{
    char *p = utf16_to_utf8(path);
    int r = create_directory(p);
    int e = errno;
    free(p);
    errno = e;
    return r;
}

/* WIN32_FILE_ATTRIBUTE_DATA */
typedef struct {
    uint32_t attributes;
    uint64_t creation, access, write; /* FILETIME, 4-byte aligned as in the Windows headers */
    uint32_t sizeHigh, sizeLow;
} __attribute__((packed)) file_attribute_data;

static uint64_t filetime(struct timespec t)
{
    return ((uint64_t)t.tv_sec + 11644473600ULL) * 10000000ULL + (uint64_t)t.tv_nsec / 100;
}

static int get_file_attributes(const char *path, int level, file_attribute_data *d)
{
    struct stat st;
    const char *name;
    path = strip_prefix(path);
    if (stat(path, &st) != 0) {
        errno = errno == ENOENT ? ERROR_FILE_NOT_FOUND : win_error(errno);
        return 0;
    }
    name = strrchr(path, '/') ? strrchr(path, '/') + 1 : path;
    d->attributes = 0;
    if (S_ISDIR(st.st_mode))
        d->attributes |= 0x10;
    if (access(path, W_OK) != 0)
        d->attributes |= 0x1;
    if (name[0] == '.' && strcmp(name, ".") != 0 && strcmp(name, "..") != 0)
        d->attributes |= 0x2;
    if (d->attributes == 0)
        d->attributes = 0x80;
    d->creation = filetime(st.st_ctim);
    d->access = filetime(st.st_atim);
    d->write = filetime(st.st_mtim);
    d->sizeHigh = S_ISDIR(st.st_mode) ? 0 : (uint32_t)((uint64_t)st.st_size >> 32);
    d->sizeLow = S_ISDIR(st.st_mode) ? 0 : (uint32_t)st.st_size;
    return 1;
}

int GetFileAttributesExW(const wchar16 *path, int level, file_attribute_data *d)
{
    char *p = utf16_to_utf8(path);
    int r = get_file_attributes(p, level, d);
    int e = errno;
    free(p);
    errno = e;
    return r;
}

/* Copies the contents, the permission bits and the last write time, as CopyFile does. */
static int copy_file(const char *src, const char *dst, int failIfExists)
{
    char buf[65536];
    struct stat st;
    struct timespec times[2];
    ssize_t n;
    int in, out, ok = 1, e = 0;
    src = strip_prefix(src);
    dst = strip_prefix(dst);
    in = open(src, O_RDONLY);
    if (in < 0 || fstat(in, &st) != 0) {
        errno = errno == ENOENT ? ERROR_FILE_NOT_FOUND : win_error(errno);
        if (in >= 0)
            close(in);
        return 0;
    }
    out = open(dst, O_WRONLY | O_CREAT | O_TRUNC | (failIfExists ? O_EXCL : 0), st.st_mode & 0777);
    if (out < 0) {
        e = errno == EEXIST ? ERROR_FILE_EXISTS : win_error(errno);
        close(in);
        errno = e;
        return 0;
    }
    while ((n = read(in, buf, sizeof buf)) > 0) {
        if (write(out, buf, (size_t)n) != n) {
            ok = 0;
            break;
        }
    }
    if (n < 0)
        ok = 0;
    e = errno;
    fchmod(out, st.st_mode & 0777);
    times[0] = st.st_atim;
    times[1] = st.st_mtim;
    futimens(out, times);
    close(in);
    close(out);
    if (!ok) {
        errno = win_error(e);
        return 0;
    }
    return 1;
}

int CopyFileW(const wchar16 *src, const wchar16 *dst, int failIfExists)
{
    char *s = utf16_to_utf8(src), *d = utf16_to_utf8(dst);
    int r = copy_file(s, d, failIfExists);
    int e = errno;
    free(s);
    free(d);
    errno = e;
    return r;
}

/* Absolute form of path: relative paths start at the current directory, "." and ".." are
   resolved by name. Paths with the \\?\ prefix are returned as they are, as Windows does. */
static char *full_path(const char *path)
{
    char cwd[4096], *src, *res, *seg, *save = NULL;
    size_t o = 0;
    if (strncmp(path, "\\\\?\\", 4) == 0)
        return strdup(path);
    if (path[0] == '/') {
        src = strdup(path);
    } else {
        if (getcwd(cwd, sizeof cwd) == NULL)
            return NULL;
        src = malloc(strlen(cwd) + strlen(path) + 2);
        sprintf(src, "%s/%s", cwd, path);
    }
    res = malloc(strlen(src) + 2);
    for (seg = strtok_r(src, "/", &save); seg != NULL; seg = strtok_r(NULL, "/", &save)) {
        if (strcmp(seg, ".") == 0)
            continue;
        if (strcmp(seg, "..") == 0) {
            while (o > 0 && res[--o] != '/')
                ;
            continue;
        }
        res[o++] = '/';
        strcpy(res + o, seg);
        o += strlen(seg);
    }
    if (o == 0)
        res[o++] = '/';
    if (path[strlen(path) - 1] == '/' && res[o - 1] != '/')
        res[o++] = '/';
    res[o] = 0;
    free(src);
    return res;
}

uint32_t GetFullPathNameW(const wchar16 *path, uint32_t cap, wchar16 *buf, wchar16 **filePart)
{
    char *p = utf16_to_utf8(path), *full;
    uint32_t r;
    if (p == NULL || *p == 0 || (full = full_path(p)) == NULL) {
        free(p);
        errno = ERROR_PATH_NOT_FOUND;
        return 0;
    }
    r = give_w(full, buf, cap);
    if (filePart != NULL && r < cap) {
        wchar16 *last = NULL;
        for (wchar16 *c = buf; *c; c++)
            if (*c == '/')
                last = c;
        *filePart = last != NULL && last[1] ? last + 1 : NULL;
    }
    free(full);
    free(p);
    return r;
}

/* ---- advapi32 and ntdll ---- */

/* Keys live where Mono's registry keeps them: one lower-case folder per key. A handle is the
   folder's path. */
int RegOpenKeyExW(uintptr_t root, const wchar16 *subKey, uint32_t options, uint32_t sam, char **result)
{
    char *sub = utf16_to_utf8(subKey), *dir, *p;
    const char *store;
    struct stat st;
    /* The predefined keys are 32-bit values, sign-extended in 64-bit handles. */
    uint32_t hkey = (uint32_t)root;
    *result = NULL;
    if (hkey == 0x80000001u) {
        store = "CurrentUser";
    } else if (hkey == 0x80000002u) {
        store = "LocalMachine";
    } else {
        free(sub);
        return ERROR_INVALID_HANDLE;
    }
    for (p = sub; p != NULL && *p; p++)
        *p = *p == '\\' ? '/' : (*p >= 'A' && *p <= 'Z' ? *p + 32 : *p);
    dir = malloc(4096 + (sub ? strlen(sub) : 0));
    if (hkey == 0x80000001u)
        sprintf(dir, "%s/.mono/registry/%s/%s", getenv("HOME") ? getenv("HOME") : "", store, sub ? sub : "");
    else
        sprintf(dir, "%s/%s/%s", getenv("MONO_REGISTRY_PATH") ? getenv("MONO_REGISTRY_PATH") : "/etc/mono/registry", store, sub ? sub : "");
    free(sub);
    if (stat(dir, &st) != 0 || !S_ISDIR(st.st_mode)) {
        free(dir);
        return ERROR_FILE_NOT_FOUND;
    }
    *result = dir;
    return 0;
}

int RegCloseKey(char *key)
{
    if (key == NULL)
        return ERROR_INVALID_HANDLE;
    if ((uint32_t)(uintptr_t)key >= 0x80000000u && (uint32_t)(uintptr_t)key <= 0x80000006u)
        return 0;
    free(key);
    return 0;
}

/* Registry handles are not kernel object handles here, so the kernel knows none of them. */
uint32_t NtQueryKey(void *key, int infoClass, void *info, uint32_t length, uint32_t *resultLength)
{
    *resultLength = 0;
    return STATUS_INVALID_HANDLE;
}
