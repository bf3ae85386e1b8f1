/* Stand-in for CPUCommon.dll, the CPU board's LEDs, LCD power, input signals and revisions
 * (declared by Melvedex.Service.Common.CPUCommon, called by no program in this code base). The
 * LED and LCD states are kept and read back, no input signal is set, and both revisions read 1. */
typedef int BOOL;
static unsigned int led;
static BOOL lcdOn = 1;

BOOL CPUC_Initialize(void) { return 1; }
BOOL CPUC_Terminate(void) { return 1; }
BOOL CPUC_SetLEDStatus(unsigned int value) { led = value; return 1; }
BOOL CPUC_GetLEDStatus(unsigned int *value) { *value = led; return 1; }
BOOL CPUC_SetLCDStatus(BOOL on) { lcdOn = on; return 1; }
BOOL CPUC_GetLCDStatus(BOOL *on) { *on = lcdOn; return 1; }
BOOL CPUC_GetInputSignalStatus(unsigned int *signals) { *signals = 0; return 1; }
BOOL CPUC_ReadCPUBoardRevision(unsigned int *revision) { *revision = 1; return 1; }
BOOL CPUC_ReadUSERFPGARevision(unsigned int *revision) { *revision = 1; return 1; }
unsigned int CPUC_GetLastError(void) { return 0; }
