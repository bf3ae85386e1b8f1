/* Stand-in for OSAHCS.dll, the optical unit's hardware control service (ConfigLib OSAHCS, read by
 * AppConfig ConfigVersionInfo for the version information). It reports a plain stand-in unit:
 * unit names without type or serial, CPLD version 0, and the firmware and FPGA version and date
 * from the 64-byte headers of the flash stand-in's images (flash1.bin NIOS2 firmware, flash2.bin
 * FPGA, beside this library): version at byte 8, time stamp at byte 24; empty while unwritten. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <fcntl.h>
#include <stdio.h>
#include <string.h>
#include <unistd.h>

typedef int BOOL;
typedef struct {
    char szMainUnitName[32], szMainUnitType[24], szMainInitSerial[24];
    char szSldUnitName[32], szSldUnitType[24], szSldUnitSerial[24];
    char szOptUnitName[32], szOptUnitType[24], szOptUnitSerial[24];
    char szOptUnitFarmVersion[16], szOptUnitFarmDate[20], szOptUnitFpgaVersion[16], szOptUnitFpgaData[20];
    unsigned int nOptUnitCpldVersion;
} OSAHCS_OPT_UNIT_INFO;

static int service;   /* the handle is its address */
static unsigned int lastError;

/* Copies the version and the time stamp of flash image id; an erased header (0xFF) gives "". */
static void header(int id, char *version, size_t nv, char *date, size_t nd)
{
    unsigned char h[64];
    char path[4096];
    Dl_info di;
    const char *lib = dladdr((void *)header, &di) && di.dli_fname ? di.dli_fname : "";
    const char *slash = strrchr(lib, '/');
    snprintf(path, sizeof path, "%.*sflash%d.bin", slash ? (int)(slash - lib + 1) : 0, lib, id);
    memset(h, 0xFF, sizeof h);
    int fd = open(path, O_RDONLY);
    if (fd >= 0) { if (read(fd, h, sizeof h) < 0) h[8] = 0xFF; close(fd); }
    version[0] = date[0] = 0;
    if (h[8] == 0xFF) return;
    snprintf(version, nv, "%.*s", (int)(nv - 1 < 16 ? nv - 1 : 16), (char *)h + 8);
    snprintf(date, nd, "%.*s", (int)(nd - 1 < 20 ? nd - 1 : 20), (char *)h + 24);
}

void *OSAHCS_SysServiceOpen(void) { return &service; }
BOOL OSAHCS_SysServiceSuspend(void *h) { return h == &service; }
BOOL OSAHCS_SysServiceResume(void *h) { return h == &service; }
BOOL OSAHCS_SysServiceClose(void *h) { return h == &service; }
BOOL OSAHCS_ComReadHardwareInformation(void *h, OSAHCS_OPT_UNIT_INFO *info)
{
    if (h != &service) return 0;
    memset(info, 0, sizeof *info);
    strcpy(info->szMainUnitName, "Main Unit");
    strcpy(info->szSldUnitName, "SLD Unit");
    strcpy(info->szOptUnitName, "Optical Unit");
    header(1, info->szOptUnitFarmVersion, sizeof info->szOptUnitFarmVersion, info->szOptUnitFarmDate, sizeof info->szOptUnitFarmDate);
    header(2, info->szOptUnitFpgaVersion, sizeof info->szOptUnitFpgaVersion, info->szOptUnitFpgaData, sizeof info->szOptUnitFpgaData);
    return 1;
}
BOOL OSAHCS_ComGetLastError(void *h, unsigned int *error) { if (h != &service) return 0; *error = lastError; return 1; }
/* The FRAM belongs to the fram stand-in, which creates it blank and valid on first use. */
BOOL OSAHCS_InitializeFRAM(void *h) { return h == &service; }
