/* Stand-in for Peripheral.dll, the detection of attached peripherals (declared by
 * Melvedex.Service.Common.Peripheral, called by no program in this code base). The detect
 * callback and mask are kept; nothing is ever attached, so no event is reported. */
typedef int BOOL;
static void *detectProc, *context;
static unsigned int mask;

BOOL PS_Initialize(void *proc, void *ctx) { detectProc = proc; context = ctx; return 1; }
BOOL PS_Terminate(void) { detectProc = context = 0; return 1; }
BOOL PS_SetDetectMask(unsigned int m) { mask = m; return 1; }
BOOL PS_GetDetectMask(unsigned int *m) { *m = mask; return 1; }
BOOL PS_GetStatus(unsigned int *event) { *event = 0; return 1; }
unsigned int PS_GetLastError(void) { return 0; }
