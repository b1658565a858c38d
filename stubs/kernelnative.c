/*
 * Native stand-in for the Windows libraries the kernel imports (msvcrt.dll, msvcp140.dll,
 * vcruntime140.dll, KERNEL32.dll), mapped to this library by eRCM_Kernel.dll.config.
 * It defines what the kernel needs and Linux lacks: a heap whose blocks lie below 2 GB (the
 * kernel keeps native pointers in 4-byte fields), the Win32 file search on UTF-16 names, the
 * CRT's 16-bit wide-character conversions and _set_errno, and std::_Fiopen (imported as cuz).
 * Any other name the kernel imports (memmove...) is found in libc through this library.
 */
#define _GNU_SOURCE
#include <dirent.h>
#include <errno.h>
#include <fnmatch.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stddef.h>
#include <string.h>
#include <sys/mman.h>
#include <sys/stat.h>
#include <unistd.h>

#ifndef MAP_FIXED_NOREPLACE
#define MAP_FIXED_NOREPLACE 0x100000
#endif

typedef uint16_t wchar16;

/* ---- Heap below 2 GB: one mapping a block, its length in a 16-byte header. ---- */

#define LOW_START 0x10000000UL
#define LOW_END 0x7ff00000UL
#define PAGE 4096UL

static uintptr_t next_address = LOW_START;
static pthread_mutex_t heap_lock = PTHREAD_MUTEX_INITIALIZER;

void *malloc_low(size_t size)
{
    size_t length = (size + 16 + PAGE - 1) & ~(PAGE - 1);
    void *block = NULL;
    pthread_mutex_lock(&heap_lock);
    for (int wrapped = 0; wrapped < 2 && block == NULL;) {
        if (next_address + length > LOW_END) {
            next_address = LOW_START;
            wrapped++;
            continue;
        }
        void *hint = (void *)next_address;
        void *got = mmap(hint, length, PROT_READ | PROT_WRITE,
                         MAP_PRIVATE | MAP_ANONYMOUS | MAP_FIXED_NOREPLACE, -1, 0);
        if (got == hint)
            block = got;
        else if (got != MAP_FAILED)
            munmap(got, length); /* an old kernel took the hint as a hint only */
        next_address += length;
    }
    pthread_mutex_unlock(&heap_lock);
    if (block == NULL) {
        errno = ENOMEM;
        return NULL;
    }
    *(size_t *)block = length;
    return (char *)block + 16;
}

void free_low(void *p)
{
    if (p != NULL) {
        char *block = (char *)p - 16;
        munmap(block, *(size_t *)block);
    }
}

/* The kernel's imports take 32-bit sizes. This file itself calls neither of them, nor libc's. */
void *malloc(uint32_t size) { return malloc_low(size); }

void free(void *p) { free_low(p); }

void *new(uint32_t size)
{
    return malloc_low(size == 0 ? 1 : size);
}

void delete(void *p, uint32_t size)
{
    (void)size;
    free_low(p);
}

int _set_errno(int value)
{
    errno = value;
    return 0;
}

/* ---- UTF-16 <-> UTF-8 ---- */

/* Decodes one code point from UTF-16 at *s; advances *s. */
static uint32_t next_utf16(const wchar16 **s)
{
    uint32_t c = *(*s)++;
    if (c >= 0xD800 && c < 0xDC00 && **s >= 0xDC00 && **s < 0xE000)
        c = 0x10000 + ((c - 0xD800) << 10) + (*(*s)++ - 0xDC00);
    return c;
}

/* Decodes one code point from UTF-8 at *s; advances *s. Returns -1 on a bad sequence. */
static int32_t next_utf8(const unsigned char **s)
{
    const unsigned char *p = *s;
    int32_t c = *p++;
    int more = c < 0x80 ? 0 : c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : -1;
    if (more < 0)
        return -1;
    if (more > 0)
        c &= 0x3F >> more;
    for (; more > 0; more--, p++) {
        if ((*p & 0xC0) != 0x80)
            return -1;
        c = (c << 6) | (*p & 0x3F);
    }
    *s = p;
    return c;
}

static size_t put_utf8(uint32_t c, char *out)
{
    if (c < 0x80) { out[0] = (char)c; return 1; }
    if (c < 0x800) { out[0] = (char)(0xC0 | c >> 6); out[1] = (char)(0x80 | (c & 0x3F)); return 2; }
    if (c < 0x10000) {
        out[0] = (char)(0xE0 | c >> 12); out[1] = (char)(0x80 | ((c >> 6) & 0x3F));
        out[2] = (char)(0x80 | (c & 0x3F)); return 3;
    }
    out[0] = (char)(0xF0 | c >> 18); out[1] = (char)(0x80 | ((c >> 12) & 0x3F));
    out[2] = (char)(0x80 | ((c >> 6) & 0x3F)); out[3] = (char)(0x80 | (c & 0x3F)); return 4;
}

static size_t put_utf16(uint32_t c, wchar16 *out)
{
    if (c < 0x10000) { out[0] = (wchar16)c; return 1; }
    c -= 0x10000;
    out[0] = (wchar16)(0xD800 + (c >> 10));
    out[1] = (wchar16)(0xDC00 + (c & 0x3FF));
    return 2;
}

/* Paths: up to PATH_UNITS UTF-16 units, PATH_BYTES bytes of UTF-8. */
#define PATH_UNITS 4096
#define PATH_BYTES (PATH_UNITS * 3 + 1)

/* A UTF-8 copy of a NUL-terminated UTF-16 string; 0 when it is too long. */
static int to_utf8(const wchar16 *s, char *out)
{
    char *o = out;
    while (*s) {
        if (o - out > PATH_BYTES - 5) return 0;
        o += put_utf8(next_utf16(&s), o);
    }
    *o = 0;
    return 1;
}

/* A UTF-16 copy of a UTF-8 string, at most limit units; returns the units written. */
static size_t to_utf16(const char *text, wchar16 *out, size_t limit)
{
    const unsigned char *s = (const unsigned char *)text;
    size_t n = 0;
    while (*s && n + 2 < limit) {
        int32_t c = next_utf8(&s);
        if (c < 0) c = *s++; /* keep a stray byte as it is */
        n += put_utf16((uint32_t)c, out + n);
    }
    out[n] = 0;
    return n;
}

#define TRUNCATE 0xFFFFFFFFu
#define STRUNCATE 80

int mbstowcs_s(uint32_t *converted, wchar16 *dst, uint32_t size, const char *src, uint32_t count)
{
    if ((dst == NULL && size > 0) || (dst != NULL && size == 0) || src == NULL) {
        if (dst != NULL && size > 0) dst[0] = 0;
        return errno = EINVAL;
    }
    const unsigned char *s = (const unsigned char *)src;
    wchar16 unit[2];
    uint32_t written = 0;
    while (*s && written < count) {
        int32_t c = next_utf8(&s);
        if (c < 0) {
            if (dst) dst[0] = 0;
            return errno = EILSEQ;
        }
        uint32_t n = (uint32_t)put_utf16((uint32_t)c, unit);
        if (dst != NULL && written + n + 1 > size) {
            if (count != TRUNCATE) { dst[0] = 0; return errno = ERANGE; }
            dst[written] = 0;
            if (converted) *converted = written + 1;
            return STRUNCATE;
        }
        if (dst) memcpy(dst + written, unit, n * sizeof(wchar16));
        written += n;
    }
    if (dst) dst[written] = 0;
    if (converted) *converted = written + 1;
    return 0;
}

int wcstombs_s(uint32_t *converted, char *dst, uint32_t size, const wchar16 *src, uint32_t count)
{
    if ((dst == NULL && size > 0) || (dst != NULL && size == 0) || src == NULL) {
        if (dst != NULL && size > 0) dst[0] = 0;
        return errno = EINVAL;
    }
    char bytes[4];
    uint32_t written = 0;
    while (*src && written < count) {
        uint32_t n = (uint32_t)put_utf8(next_utf16(&src), bytes);
        if (written + n > count)
            break;
        if (dst != NULL && written + n + 1 > size) {
            if (count != TRUNCATE) { dst[0] = 0; return errno = ERANGE; }
            dst[written] = 0;
            if (converted) *converted = written + 1;
            return STRUNCATE;
        }
        if (dst) memcpy(dst + written, bytes, n);
        written += n;
    }
    if (dst) dst[written] = 0;
    if (converted) *converted = written + 1;
    return 0;
}

/* ---- Win32 file search ---- */

uint32_t GetFullPathNameW(const wchar16 *name, uint32_t size, wchar16 *buffer, wchar16 **file_part)
{
    static char path[PATH_BYTES], full[2 * PATH_BYTES];
    static wchar16 wide[2 * PATH_UNITS];
    static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
    uint32_t result = 0;
    pthread_mutex_lock(&lock);
    if (to_utf8(name, path)) {
        full[0] = 0;
        if (path[0] != '/' && path[0] != '\\' && getcwd(full, PATH_BYTES) != NULL)
            strcat(full, "/");
        strcat(full, path);
        size_t n = to_utf16(full, wide, 2 * PATH_UNITS);
        result = (uint32_t)n + 1; /* the size needed, NUL included */
        if (buffer != NULL && size > n) {
            memcpy(buffer, wide, (n + 1) * sizeof(wchar16));
            result = (uint32_t)n;
            if (file_part != NULL) {
                wchar16 *last = NULL;
                for (size_t i = 0; i < n; i++)
                    if (buffer[i] == '/' || buffer[i] == '\\') last = buffer + i + 1;
                *file_part = last != NULL && *last ? last : NULL;
            }
        }
    }
    pthread_mutex_unlock(&lock);
    return result;
}

#define MAX_SEARCHES 64
#define FILE_ATTRIBUTE_DIRECTORY 0x10
#define FILE_ATTRIBUTE_NORMAL 0x80

struct search {
    DIR *dir;
    char folder[PATH_BYTES];
    char pattern[PATH_BYTES];
};

static struct search searches[MAX_SEARCHES]; /* handle n is searches[n - 1] */
static pthread_mutex_t search_lock = PTHREAD_MUTEX_INITIALIZER;

static void put_filetime(unsigned char *at, time_t seconds)
{
    uint64_t ticks = (uint64_t)seconds * 10000000ULL + 116444736000000000ULL;
    memcpy(at, &ticks, 8);
}

/* Fills WIN32_FIND_DATAW with the next entry that matches; 0 when there is none. */
static int next_match(struct search *search, unsigned char *data)
{
    struct dirent *entry;
    while ((entry = readdir(search->dir)) != NULL) {
        if (fnmatch(search->pattern, entry->d_name, 0) != 0)
            continue;
        char path[2 * PATH_BYTES];
        snprintf(path, sizeof path, "%s/%s", search->folder, entry->d_name);
        struct stat info;
        if (stat(path, &info) != 0 && lstat(path, &info) != 0)
            continue;
        memset(data, 0, 592);
        uint32_t attributes = S_ISDIR(info.st_mode) ? FILE_ATTRIBUTE_DIRECTORY : FILE_ATTRIBUTE_NORMAL;
        uint64_t bytes = S_ISDIR(info.st_mode) ? 0 : (uint64_t)info.st_size;
        uint32_t high = (uint32_t)(bytes >> 32), low = (uint32_t)bytes;
        memcpy(data, &attributes, 4);
        put_filetime(data + 4, info.st_ctime);
        put_filetime(data + 12, info.st_atime);
        put_filetime(data + 20, info.st_mtime);
        memcpy(data + 28, &high, 4);
        memcpy(data + 32, &low, 4);
        to_utf16(entry->d_name, (wchar16 *)(data + 44), 260);
        return 1;
    }
    return 0;
}

static void end_search(struct search *search)
{
    if (search->dir) closedir(search->dir);
    search->dir = NULL;
}

#define INVALID_HANDLE_VALUE ((void *)(intptr_t)-1)

void *FindFirstFileW(const wchar16 *name, unsigned char *data)
{
    pthread_mutex_lock(&search_lock);
    int slot = 0;
    while (slot < MAX_SEARCHES && searches[slot].dir != NULL) slot++;
    struct search *search = slot < MAX_SEARCHES ? &searches[slot] : NULL;
    if (search != NULL && to_utf8(name, search->pattern)) {
        char *path = search->pattern;
        for (char *c = path; *c; c++)
            if (*c == '\\') *c = '/';
        char *slash = strrchr(path, '/');
        if (slash == NULL) {
            strcpy(search->folder, ".");
        } else {
            *slash = 0;
            strcpy(search->folder, slash == path ? "/" : path);
            memmove(path, slash + 1, strlen(slash + 1) + 1);
        }
        search->dir = opendir(search->folder);
        if (search->dir != NULL && !next_match(search, data))
            end_search(search);
    }
    pthread_mutex_unlock(&search_lock);
    if (search == NULL || search->dir == NULL) {
        errno = ENOENT;
        return INVALID_HANDLE_VALUE;
    }
    return (void *)(intptr_t)(slot + 1);
}

static struct search *find_search(uint32_t handle)
{
    if (handle < 1 || handle > MAX_SEARCHES || searches[handle - 1].dir == NULL) {
        errno = EBADF;
        return NULL;
    }
    return &searches[handle - 1];
}

int FindNextFileW(uint32_t handle, unsigned char *data)
{
    struct search *search = find_search(handle);
    if (search == NULL) return 0;
    if (!next_match(search, data)) {
        errno = ENOENT;
        return 0;
    }
    return 1;
}

int FindClose(uint32_t handle)
{
    pthread_mutex_lock(&search_lock);
    struct search *search = find_search(handle);
    if (search != NULL) end_search(search);
    pthread_mutex_unlock(&search_lock);
    return search != NULL;
}

/* ---- std::_Fiopen on a UTF-16 name (imported as cuz) ---- */

/* The FILE* lives in a block of the low heap, so that its address fits a 4-byte field. */
struct low_file {
    FILE *file;
};

void *cuz(const wchar16 *name, int mode, int prot)
{
    (void)prot;
    enum { in = 0x01, out = 0x02, ate = 0x04, app = 0x08, trunc = 0x10, binary = 0x20 };
    const char *how;
    switch (mode & ~(ate | binary)) {
    case in: how = "r"; break;
    case out: case out | trunc: how = "w"; break;
    case out | app: case app: how = "a"; break;
    case in | out: how = "r+"; break;
    case in | out | trunc: how = "w+"; break;
    case in | out | app: case in | app: how = "a+"; break;
    default: return NULL;
    }
    char fopen_mode[4];
    snprintf(fopen_mode, sizeof fopen_mode, "%s%s", how, mode & binary ? "b" : "");
    char path[PATH_BYTES];
    FILE *file = to_utf8(name, path) ? fopen(path, fopen_mode) : NULL;
    if (file == NULL)
        return NULL;
    if ((mode & ate) && fseek(file, 0, SEEK_END) != 0) {
        fclose(file);
        return NULL;
    }
    struct low_file *result = malloc_low(sizeof *result);
    if (result == NULL) {
        fclose(file);
        return NULL;
    }
    result->file = file;
    return result;
}
