/* Stand-in for CAL.dll, the calibration engine behind AppMgr CALWrapper (which no caller creates).
 * Instances open and close and keep their internal-correction switches; there is no calibration
 * hardware, so a calibration run answers FALSE, and the bias, attenuator and reference-clock
 * settings go nowhere. */
#include <stdlib.h>

typedef int BOOL;
typedef struct { void *sahcs; BOOL correction[64]; } CAL;

BOOL CAL_CreateInstance(CAL **h) { *h = calloc(1, sizeof(CAL)); return *h != NULL; }
BOOL CAL_DeleteInstance(CAL *h) { free(h); return h != NULL; }
BOOL CAL_Open(CAL *h) { return h != NULL; }
BOOL CAL_Close(CAL *h) { return h != NULL; }
BOOL CAL_CalibrationStartSync(CAL *h, int mode) { return 0; }
BOOL CAL_CalibrationStartAsync(CAL *h, int mode, void *callback) { return 0; }
BOOL CAL_CalibrationStop(CAL *h) { return h != NULL; }
BOOL CAL_SetSAHCSHandle(CAL *h, void *sahcs) { if (!h) return 0; h->sahcs = sahcs; return 1; }
BOOL CAL_GetInternalCorrection(CAL *h, int id, BOOL *enabled)
{
    if (!h || id < 0 || id >= 64) return 0;
    *enabled = h->correction[id];
    return 1;
}
BOOL CAL_SetInternalCorrection(CAL *h, int id, BOOL enabled)
{
    if (!h || id < 0 || id >= 64) return 0;
    h->correction[id] = enabled;
    return 1;
}
BOOL CAL_SetLoAmpBias(CAL *h, int l3g, int l6g) { return h != NULL; }
BOOL CAL_SetVAtt(CAL *h, int value) { return h != NULL; }
BOOL CAL_SetRefClockAdj(CAL *h, int value) { return h != NULL; }
