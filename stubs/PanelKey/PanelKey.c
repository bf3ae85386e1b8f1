/* Stand-in for PanelKey.dll, the front-panel key and rotary-encoder driver (Melvedex.Service.Common
 * PanelKey, used by PanelKeyService and AppMgr). It keeps what its callers configure: the service
 * and application callbacks, the virtual-key tables by name and the active one, encoder buffering
 * time and acceleration, panel-key enable and shift-LED control, and reads them back. There is no
 * panel here, so no key is ever pressed and the callbacks are never called. The revision read
 * answers revision 1. */
#include <pthread.h>
#include <stdio.h>
#include <string.h>

typedef int BOOL;
enum { PK_ERROR_SUCCESS = 0, PK_ERROR_INVALID_PARAMETER = 2, PK_ERROR_INVALID_CALL = 3, MAXTABLE = 64, NAMELEN = 257 };

static pthread_mutex_t mu = PTHREAD_MUTEX_INITIALIZER;
static void *serviceCallback, *appCallback;
static char tables[MAXTABLE][NAMELEN], active[NAMELEN];
static int ntables;
/* the defaults its callers assume: 100 ms buffering, acceleration power 1 up to 100 */
static unsigned int bufferingTime = 100, powX = 1, maxCount = 100, lastError;
static BOOL enablePanelKey = 1, enableShiftKey = 1;

static BOOL ok(void) { lastError = PK_ERROR_SUCCESS; return 1; }
static BOOL fail(unsigned int e) { lastError = e; return 0; }

BOOL PK_InitializeForService(void *callback) { serviceCallback = callback; return ok(); }
BOOL PK_InitializeForApplication(void) { return ok(); }
BOOL PK_Terminate(void) { serviceCallback = appCallback = NULL; return ok(); }
BOOL PK_SetEncoderBufferingTime(unsigned int index, unsigned int time) { bufferingTime = time; return ok(); }
BOOL PK_GetEncoderBufferingTime(unsigned int index, unsigned int *time) { *time = bufferingTime; return ok(); }
BOOL PK_SetEncoderAcceleration(unsigned int index, unsigned int p, unsigned int m) { powX = p; maxCount = m; return ok(); }
BOOL PK_GetEncoderAcceleration(unsigned int index, unsigned int *p, unsigned int *m) { *p = powX; *m = maxCount; return ok(); }
BOOL PK_SetEnablePanelKey(unsigned int index, BOOL enable) { enablePanelKey = enable; return ok(); }
BOOL PK_GetEnablePanelKey(unsigned int index, BOOL *enable) { *enable = enablePanelKey; return ok(); }
BOOL PK_ReadRevision(unsigned int index, unsigned int *revision) { *revision = 1; return ok(); }
BOOL PK_SetEnableShiftKeyControl(unsigned int index, BOOL enable) { enableShiftKey = enable; return ok(); }
BOOL PK_GetEnableShiftKeyControl(unsigned int index, BOOL *enable) { *enable = enableShiftKey; return ok(); }

/* Registers a table under its name; the key arrays themselves are not needed without keys. */
BOOL PK_SetVirtualKeyCodeTable(unsigned int index, const char *name, const void *keys, unsigned int nKeys,
                               const void *shiftKeys, unsigned int nShiftKeys, const void *encoderKeys, unsigned int nEncoderKeys)
{
    int i;
    if (!name) return fail(PK_ERROR_INVALID_PARAMETER);
    pthread_mutex_lock(&mu);
    for (i = 0; i < ntables && strcmp(tables[i], name); i++) {}
    if (i == ntables && ntables < MAXTABLE) snprintf(tables[ntables++], NAMELEN, "%s", name);
    pthread_mutex_unlock(&mu);
    return i < MAXTABLE ? ok() : fail(PK_ERROR_INVALID_PARAMETER);
}
BOOL PK_ClearVirtualKeyCodeTable(unsigned int index)
{
    pthread_mutex_lock(&mu);
    ntables = 0;
    active[0] = 0;
    pthread_mutex_unlock(&mu);
    return ok();
}
/* Only a registered table can be made active. */
BOOL PK_SetActiveVirtualKeyCodeTable(unsigned int index, const char *name)
{
    int i;
    pthread_mutex_lock(&mu);
    for (i = 0; name && i < ntables && strcmp(tables[i], name); i++) {}
    BOOL found = name && i < ntables;
    if (found) snprintf(active, NAMELEN, "%s", name);
    pthread_mutex_unlock(&mu);
    return found ? ok() : fail(PK_ERROR_INVALID_PARAMETER);
}
BOOL PK_GetActiveVirtualKeyCodeTable(unsigned int index, char *name)
{
    pthread_mutex_lock(&mu);
    strcpy(name, active);
    pthread_mutex_unlock(&mu);
    return ok();
}
BOOL PK_SetCallBack(unsigned int index, void *callback, const unsigned int *keys, unsigned int nKeys,
                    const unsigned int *encoderKeys, unsigned int nEncoderKeys)
{
    appCallback = callback;
    return ok();
}
unsigned int PK_GetLastError(void) { return lastError; }
