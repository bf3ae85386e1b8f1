/* Stand-in for nsamb.dll, the measurement board driver declared by Melvedex.Service.Common.nsamb
 * (called by no program in this code base). The shared body is ../nsaib/board.h; this file adds
 * the doorbell and interrupt waits in their nsamb form, which need the board and answer FALSE. */
#define P(name) MB_##name
#include "../nsaib/board.h"

NO_BOARD(NotifyDoorBell, unsigned int mailBoxIndex, unsigned int mailBoxValue)
NO_BOARD(WaitDoorBell, unsigned int pattern, unsigned int *value, void *mailBox, unsigned int timeout)
NO_BOARD(WaitInterruptEvent, unsigned int pattern, unsigned int *outPattern, void *paramInfo, unsigned int timeout)
