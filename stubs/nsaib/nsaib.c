/* Stand-in for nsaib.dll, the I/O board driver declared by Melvedex.Service.Common.nsaib (called by
 * no program in this code base). The shared body is board.h; this file adds the doorbell and
 * interrupt waits in their nsaib form, which need the board and answer FALSE. */
#define P(name) IB_##name
#include "board.h"

NO_BOARD(NotifyDoorBell, unsigned int value)
NO_BOARD(WaitDoorBell, unsigned int pattern, unsigned int *value, unsigned int timeout)
NO_BOARD(WaitInterruptEvent, unsigned int pattern, unsigned int *outPattern, unsigned int *param1, unsigned int *param2, unsigned int timeout)
