/* Stand-in for PowerControl.dll, the instrument's power switch (declared by
 * Melvedex.Service.Common.PowerControl, called by no program in this code base). The power-on
 * flag is kept; it does not switch off or reset the machine it runs on, so those answer FALSE
 * with PC_ERROR_OTHER. */
typedef int BOOL;
enum { PC_ERROR_SUCCESS = 0, PC_ERROR_OTHER = 7 };
static BOOL powerOnFlag;
static unsigned int lastError;

BOOL PC_Initialize(void) { lastError = PC_ERROR_SUCCESS; return 1; }
BOOL PC_Terminate(void) { lastError = PC_ERROR_SUCCESS; return 1; }
BOOL PC_SetPowerOnFlag(BOOL flag) { powerOnFlag = flag; lastError = PC_ERROR_SUCCESS; return 1; }
BOOL PC_GetPowerOnFlag(BOOL *flag) { *flag = powerOnFlag; lastError = PC_ERROR_SUCCESS; return 1; }
BOOL PC_PowerOff(void) { lastError = PC_ERROR_OTHER; return 0; }
BOOL PC_Reset(unsigned int type) { lastError = PC_ERROR_OTHER; return 0; }
unsigned int PC_GetLastError(void) { return lastError; }
