/* Stand-in for SAHCS.dll, the spectrum-analyzer hardware control service whose types ConfigLib
 * declares (SAHCS.Instance is created by no caller). It reports a plain stand-in: every board ID,
 * revision and FPGA/PLD/DSP version 0. The reference switch and user correction it is given go
 * to no hardware. */
#include <string.h>

typedef int BOOL;
typedef struct { unsigned int v[17]; } SAHCS_HARD_INFO;   /* interface 4, measure 7, IF local 3, RF micro 3 */

static int service;   /* the handle is its address */

void *SAHCS_SysServiceOpen(void) { return &service; }
BOOL SAHCS_SysServiceSuspend(void *h) { return h == &service; }
BOOL SAHCS_SysServiceResume(void *h) { return h == &service; }
BOOL SAHCS_SysServiceClose(void *h) { return h == &service; }
BOOL SAHCS_ComReadHardwareInformation(void *h, SAHCS_HARD_INFO *info)
{
    if (h != &service) return 0;
    memset(info, 0, sizeof *info);
    return 1;
}
BOOL SAHCS_ComSetExternalReferenceSwitch(void *h, int sw) { return h == &service; }
BOOL SAHCS_AppComSetUserCorrectionSwitch(void *h, BOOL on) { return h == &service; }
BOOL SAHCS_AppComSetUserCorrection(void *h, int n, const void *data) { return h == &service && n >= 0; }
