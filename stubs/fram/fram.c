/* Stand-in for fram.dll, the FRAM of the main unit (ID 1, 8 KB), the optical unit (ID 2, 32 KB)
 * and the SLD unit (ID 3, 8 KB) (Maintenance IBLibraryFRAM). Each is kept in fram<ID>.bin beside
 * this library. A missing one starts blank, with the 16-bit ones'-complement checksum of its data
 * in the last word, so that it checks as valid (checksum 0). FR_GetSemaphore/FR_ReleaseSemaphore
 * lock the unit's file between processes. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <fcntl.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/file.h>
#include <sys/stat.h>
#include <unistd.h>

typedef int BOOL;
enum { FR_ERROR_SUCCESS = 0, FR_ERROR_INVALID_PARAMETER = 2, FR_ERROR_INVALID_CALL = 3, FR_ERROR_OTHER = 7 };
static const unsigned int sizes[4] = { 0, 8192, 32768, 8192 };
static int lastError, semaphore[4] = { -1, -1, -1, -1 };

static BOOL ok(void) { lastError = FR_ERROR_SUCCESS; return 1; }
static BOOL fail(int e) { lastError = e; return 0; }

/* Opens the unit's file, creating the blank image when there is none. */
static int openFram(int id)
{
    char path[4096];
    Dl_info di;
    const char *lib = dladdr((void *)openFram, &di) && di.dli_fname ? di.dli_fname : "";
    const char *slash = strrchr(lib, '/');
    snprintf(path, sizeof path, "%.*sfram%d.bin", slash ? (int)(slash - lib + 1) : 0, lib, id);
    int fd = open(path, O_RDWR | O_CREAT, 0644);
    struct stat st;
    if (fd >= 0 && fstat(fd, &st) == 0 && st.st_size == 0) {
        /* all zero data sums to 0, so its checksum ~0 = 0xFFFF goes in the last word */
        unsigned char *blank = calloc(1, sizes[id]);
        blank[sizes[id] - 2] = blank[sizes[id] - 1] = 0xFF;
        if (write(fd, blank, sizes[id]) != (ssize_t)sizes[id]) { close(fd); fd = -1; }
        free(blank);
    }
    return fd;
}
static int inRange(int id, unsigned int offset, unsigned int size)
{
    return id >= 1 && id <= 3 && (unsigned long long)offset + size <= sizes[id];
}

BOOL FR_Initialize(void) { return ok(); }
BOOL FR_Terminate(void) { return ok(); }
BOOL FR_GetSemaphore(int id)
{
    if (id < 1 || id > 3) return fail(FR_ERROR_INVALID_PARAMETER);
    if (semaphore[id] >= 0) return fail(FR_ERROR_INVALID_CALL);
    int fd = openFram(id);
    if (fd < 0 || flock(fd, LOCK_EX) != 0) { if (fd >= 0) close(fd); return fail(FR_ERROR_OTHER); }
    semaphore[id] = fd;
    return ok();
}
BOOL FR_ReleaseSemaphore(int id)
{
    if (id < 1 || id > 3 || semaphore[id] < 0) return fail(FR_ERROR_INVALID_CALL);
    close(semaphore[id]);
    semaphore[id] = -1;
    return ok();
}
BOOL FR_Read(int id, unsigned int offset, unsigned char *buffer, unsigned int size)
{
    if (!inRange(id, offset, size)) return fail(FR_ERROR_INVALID_PARAMETER);
    int fd = openFram(id);
    BOOL r = fd >= 0 && pread(fd, buffer, size, offset) == (ssize_t)size;
    if (fd >= 0) close(fd);
    return r ? ok() : fail(FR_ERROR_OTHER);
}
BOOL FR_Write(int id, unsigned int offset, const unsigned char *buffer, unsigned int size)
{
    if (!inRange(id, offset, size)) return fail(FR_ERROR_INVALID_PARAMETER);
    int fd = openFram(id);
    BOOL r = fd >= 0 && pwrite(fd, buffer, size, offset) == (ssize_t)size;
    if (fd >= 0) close(fd);
    return r ? ok() : fail(FR_ERROR_OTHER);
}
/* Clears the range to zero. */
BOOL FR_Erase(int id, unsigned int offset, unsigned int size)
{
    if (!inRange(id, offset, size)) return fail(FR_ERROR_INVALID_PARAMETER);
    unsigned char *zero = calloc(1, size ? size : 1);
    BOOL r = FR_Write(id, offset, zero, size);
    free(zero);
    return r;
}
int FR_GetLastError(void) { return lastError; }
