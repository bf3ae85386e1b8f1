/* Stand-in for JTAG.dll, the programmer of the boards' logic devices (declared by
 * Melvedex.Service.Common.JTAG, called by no program in this code base). Board and PMC selection
 * are accepted; there is no JTAG chain to convert for or write to, so those answer FALSE with
 * JTAG_ERROR_OTHER. */
typedef int BOOL;
enum { JTAG_ERROR_SUCCESS = 0, JTAG_ERROR_OTHER = 7 };
static unsigned int lastError;

static BOOL ok(void) { lastError = JTAG_ERROR_SUCCESS; return 1; }
static BOOL fail(void) { lastError = JTAG_ERROR_OTHER; return 0; }

BOOL JTAG_Initialize(void) { return ok(); }
BOOL JTAG_Terminate(void) { return ok(); }
BOOL JTAG_SelectBoard(unsigned int board) { return ok(); }
BOOL JTAG_SelectPMC(BOOL on) { return ok(); }
BOOL JTAG_ConvertSVFtoVME(void *svf2vme) { return fail(); }
BOOL JTAG_ConvertSVFtoXSVF(const char *svf, const char *xsvf, void *svf2xsvf) { return fail(); }
BOOL JTAG_WriteLattice(const char *vme, unsigned int pass, unsigned int board, void *vmeToPld) { return fail(); }
BOOL JTAG_WriteUSERFPGA(const char *vme, void *vmeToPld) { return fail(); }
BOOL JTAG_WriteXILINX(const char *xsvf, unsigned int pass, unsigned int board, void *xsvfToPld) { return fail(); }
unsigned int JTAG_GetLastError(void) { return lastError; }
