/* Stand-in for IFCommon.dll, the front-panel interface board (IFCommonWrapper, and the unused
 * Melvedex.Service.Common.IFCommon): buzzer, LEDs, temperature sensors, hardware-configuration
 * FPGA. There is no panel here: a buzzer call sounds nowhere, the LED state is kept per index
 * and read back, and what only the board can tell (temperatures, configuration) answers FALSE
 * with IFC_ERROR_OTHER. */
#include <pthread.h>

typedef int BOOL;
enum { IFC_ERROR_SUCCESS = 0, IFC_ERROR_INVALID_PARAMETER = 2, IFC_ERROR_OTHER = 7, NIDX = 16 };
static unsigned int leds[NIDX], lastError;

static BOOL ok(void) { lastError = IFC_ERROR_SUCCESS; return 1; }
static BOOL fail(unsigned int e) { lastError = e; return 0; }

BOOL IFC_Initialize(void) { return ok(); }
BOOL IFC_Terminate(void) { return ok(); }
BOOL IFC_Buzzer(unsigned int index, unsigned int buzzer) { return index < NIDX ? ok() : fail(IFC_ERROR_INVALID_PARAMETER); }
BOOL IFC_SetLEDStatus(unsigned int index, unsigned int led)
{
    if (index >= NIDX) return fail(IFC_ERROR_INVALID_PARAMETER);
    leds[index] = led;
    return ok();
}
BOOL IFC_GetLEDStatus(unsigned int index, unsigned int *led)
{
    if (index >= NIDX) return fail(IFC_ERROR_INVALID_PARAMETER);
    *led = leds[index];
    return ok();
}
BOOL IFC_GetTemperature(unsigned int index, unsigned int sensor, unsigned int *temperature) { return fail(IFC_ERROR_OTHER); }
BOOL IFC_ConfigurationHWC(unsigned int index, const unsigned char *configuration) { return fail(IFC_ERROR_OTHER); }
BOOL IFC_GetHWCConfigurationStatus(unsigned int index, unsigned int *status) { return fail(IFC_ERROR_OTHER); }
unsigned int IFC_GetLastError(void) { return lastError; }
