/* Stand-in for WatchDog.dll, the hardware watchdog (declared by Melvedex.Service.Common.WatchDog,
 * called by no program in this code base). Its settings and timer state are kept and read back;
 * it never resets the machine, so no watchdog reset is ever reported. */
typedef int BOOL;
static BOOL enableReset, started;
static unsigned int resetType, interval;

BOOL WD_Initialize(void) { return 1; }
BOOL WD_Terminate(void) { started = 0; return 1; }
BOOL WD_EnableReset(BOOL enable) { enableReset = enable; return 1; }
BOOL WD_IsEnableReset(BOOL *enable) { *enable = enableReset; return 1; }
BOOL WD_SetResetType(unsigned int type) { resetType = type; return 1; }
BOOL WD_GetResetType(unsigned int *type) { *type = resetType; return 1; }
BOOL WD_SetTimerInterval(unsigned int ms) { interval = ms; return 1; }
BOOL WD_GetTimerInterval(unsigned int *ms) { *ms = interval; return 1; }
BOOL WD_StartTimer(void) { started = 1; return 1; }
BOOL WD_StopTimer(void) { started = 0; return 1; }
BOOL WD_IsStartTimer(BOOL *on) { *on = started; return 1; }
BOOL WD_ClearTimer(void) { return 1; }
BOOL WD_IsWatchDogReset(BOOL *reset) { *reset = 0; return 1; }
unsigned int WD_GetLastError(void) { return 0; }
