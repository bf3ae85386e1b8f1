/* Stand-in for flash.dll, the optical unit's flash memory (Maintenance IBLibraryFlash, and the
 * unused Melvedex.Service.Common.Flash): ID 1 NIOS2 firmware, 2 FPGA, 3 FPGA backup, each kept in
 * flash<ID>.bin beside this library (16 MiB each at most). Unwritten and erased bytes read 0xFF,
 * as on the chip. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <fcntl.h>
#include <stdio.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>

typedef int BOOL;
enum { FL_ERROR_SUCCESS = 0, FL_ERROR_INVALID_PARAMETER = 2, FL_ERROR_OTHER = 7, FL_SIZE = 16 << 20 };
static int lastError;

static BOOL ok(void) { lastError = FL_ERROR_SUCCESS; return 1; }
static BOOL fail(int e) { lastError = e; return 0; }

static int openFlash(int id, int flags)
{
    char path[4096];
    Dl_info di;
    const char *lib = dladdr((void *)openFlash, &di) && di.dli_fname ? di.dli_fname : "";
    const char *slash = strrchr(lib, '/');
    snprintf(path, sizeof path, "%.*sflash%d.bin", slash ? (int)(slash - lib + 1) : 0, lib, id);
    return open(path, flags, 0644);
}
static int inRange(int id, unsigned int offset, unsigned int size)
{
    return id >= 1 && id <= 3 && (unsigned long long)offset + size <= FL_SIZE;
}
/* Writes size bytes of 0xFF at offset. */
static int erase(int fd, unsigned int offset, unsigned int size)
{
    unsigned char ff[4096];
    memset(ff, 0xFF, sizeof ff);
    while (size) {
        unsigned int n = size < sizeof ff ? size : sizeof ff;
        if (pwrite(fd, ff, n, offset) != (ssize_t)n) return 0;
        offset += n; size -= n;
    }
    return 1;
}

BOOL FL_Initialize(void) { return ok(); }
BOOL FL_Terminate(void) { return ok(); }
BOOL FL_Read(int id, unsigned int offset, unsigned char *buffer, unsigned int size)
{
    if (!inRange(id, offset, size)) return fail(FL_ERROR_INVALID_PARAMETER);
    memset(buffer, 0xFF, size);
    int fd = openFlash(id, O_RDONLY);
    if (fd >= 0) {
        if (pread(fd, buffer, size, offset) < 0) size = 0;
        close(fd);
    }
    return ok();
}
BOOL FL_Write(int id, unsigned int offset, const unsigned char *buffer, unsigned int size)
{
    struct stat st;
    if (!inRange(id, offset, size)) return fail(FL_ERROR_INVALID_PARAMETER);
    int fd = openFlash(id, O_RDWR | O_CREAT);
    if (fd < 0) return fail(FL_ERROR_OTHER);
    BOOL r = fstat(fd, &st) == 0 && (st.st_size >= offset || erase(fd, st.st_size, offset - st.st_size))
             && pwrite(fd, buffer, size, offset) == (ssize_t)size;
    close(fd);
    return r ? ok() : fail(FL_ERROR_OTHER);
}
BOOL FL_Erase(int id, unsigned int offset, unsigned int size)
{
    struct stat st;
    if (!inRange(id, offset, size)) return fail(FL_ERROR_INVALID_PARAMETER);
    int fd = openFlash(id, O_RDWR);
    if (fd < 0) return ok();   /* never written: already erased */
    BOOL r = fstat(fd, &st) == 0;
    if (r && offset < st.st_size) r = erase(fd, offset, st.st_size - offset < size ? st.st_size - offset : size);
    close(fd);
    return r ? ok() : fail(FL_ERROR_OTHER);
}
int FL_GetLastError(void) { return lastError; }
