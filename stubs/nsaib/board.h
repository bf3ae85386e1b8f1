/* Shared body of the nsaib (IB_) and nsamb (MB_) stand-ins, included with P(name) giving the
 * prefixed name. Board 0 is the only board and its handle is (void *)1. Ports and registers are
 * memory in this process: each reads what was last written to it, 0 before that. Callbacks and
 * masks are kept. DMA, doorbells, interrupts, the PCI bridge and driver information need the
 * board itself, so they answer FALSE with ERROR_OTHER. */
#include <pthread.h>
#include <stdint.h>

typedef int BOOL;
enum { ERROR_SUCCESS_ = 0, ERROR_INVALID_HANDLE_ = 1, ERROR_INVALID_PARAMETER_ = 2, ERROR_OTHER_ = 7, NREG = 4096 };
typedef struct { unsigned int dwAddress, dwValue, dwWaitTime; } MULTICONTROL;

static struct { unsigned int space, index, offset, value; } regs[NREG];
static int nregs;
static unsigned int lastError, callBackMask, doorBellMask;
static void *callBack, *callBackParam;
static pthread_mutex_t mu = PTHREAD_MUTEX_INITIALIZER;

static BOOL ok(void) { lastError = ERROR_SUCCESS_; return 1; }
static BOOL fail(unsigned int e) { lastError = e; return 0; }
#define HANDLE(h) if ((h) != (void *)1) return fail(ERROR_INVALID_HANDLE_)

/* space 0 = ports, 1 = registers */
static unsigned int *cell(unsigned int space, unsigned int index, unsigned int offset, int create)
{
    for (int i = 0; i < nregs; i++)
        if (regs[i].space == space && regs[i].index == index && regs[i].offset == offset) return &regs[i].value;
    if (!create || nregs == NREG) return NULL;
    regs[nregs].space = space; regs[nregs].index = index; regs[nregs].offset = offset; regs[nregs].value = 0;
    return &regs[nregs++].value;
}
static BOOL rd(void *h, unsigned int space, unsigned int index, unsigned int offset, unsigned int *value)
{
    HANDLE(h);
    pthread_mutex_lock(&mu);
    unsigned int *c = cell(space, index, offset, 0);
    *value = c ? *c : 0;
    pthread_mutex_unlock(&mu);
    return ok();
}
static BOOL wr(void *h, unsigned int space, unsigned int index, unsigned int offset, unsigned int value, unsigned int bits)
{
    HANDLE(h);
    pthread_mutex_lock(&mu);
    unsigned int *c = cell(space, index, offset, 1);
    if (c) *c = bits < 32 ? value & ((1u << bits) - 1) : value;
    pthread_mutex_unlock(&mu);
    return c ? ok() : fail(ERROR_OTHER_);
}
/* Buffer transfers move count values from offset on, 4 bytes apart. */
static BOOL rdbuf(void *h, unsigned int space, unsigned int index, unsigned int offset, unsigned int *buf, unsigned int count)
{
    for (unsigned int i = 0; i < count; i++) if (!rd(h, space, index, offset + 4 * i, &buf[i])) return 0;
    return ok();
}
static BOOL wrbuf(void *h, unsigned int space, unsigned int index, unsigned int offset, const unsigned int *buf, unsigned int count, unsigned int bits)
{
    for (unsigned int i = 0; i < count; i++) if (!wr(h, space, index, offset + 4 * i, buf[i], bits)) return 0;
    return ok();
}
static BOOL rdmulti(void *h, unsigned int space, unsigned int index, MULTICONTROL *m, unsigned int count)
{
    for (unsigned int i = 0; i < count; i++) if (!rd(h, space, index, m[i].dwAddress, &m[i].dwValue)) return 0;
    return ok();
}
static BOOL wrmulti(void *h, unsigned int space, unsigned int index, const MULTICONTROL *m, unsigned int count, unsigned int bits)
{
    for (unsigned int i = 0; i < count; i++) if (!wr(h, space, index, m[i].dwAddress, m[i].dwValue, bits)) return 0;
    return ok();
}

BOOL P(Initialize)(void) { return ok(); }
BOOL P(Terminate)(void) { return ok(); }
unsigned int P(GetBoardCount)(void) { return 1; }
void *P(Open)(unsigned int board) { lastError = board ? ERROR_INVALID_PARAMETER_ : ERROR_SUCCESS_; return board ? NULL : (void *)1; }
BOOL P(Close)(void *h) { HANDLE(h); return ok(); }
BOOL P(SetCallBack)(void *h, void *cb, void *param) { HANDLE(h); callBack = cb; callBackParam = param; return ok(); }
BOOL P(ReadSinglePort)(void *h, unsigned int i, unsigned int o, unsigned int *v, unsigned int bits) { return rd(h, 0, i, o, v); }
BOOL P(WriteSinglePort)(void *h, unsigned int i, unsigned int o, unsigned int v, unsigned int bits) { return wr(h, 0, i, o, v, bits); }
BOOL P(ReadSingleRegister)(void *h, unsigned int i, unsigned int o, unsigned int *v, unsigned int bits) { return rd(h, 1, i, o, v); }
BOOL P(WriteSingleRegister)(void *h, unsigned int i, unsigned int o, unsigned int v, unsigned int bits) { return wr(h, 1, i, o, v, bits); }
BOOL P(ReadBufferPort)(void *h, unsigned int i, unsigned int o, unsigned int *b, unsigned int n, unsigned int bits) { return rdbuf(h, 0, i, o, b, n); }
BOOL P(WriteBufferPort)(void *h, unsigned int i, unsigned int o, const unsigned int *b, unsigned int n, unsigned int bits) { return wrbuf(h, 0, i, o, b, n, bits); }
BOOL P(ReadBufferRegister)(void *h, unsigned int i, unsigned int o, unsigned int *b, unsigned int n, unsigned int bits) { return rdbuf(h, 1, i, o, b, n); }
BOOL P(WriteBufferRegister)(void *h, unsigned int i, unsigned int o, const unsigned int *b, unsigned int n, unsigned int bits) { return wrbuf(h, 1, i, o, b, n, bits); }
BOOL P(ReadMultiPort)(void *h, unsigned int i, MULTICONTROL *m, unsigned int n, unsigned int bits) { return rdmulti(h, 0, i, m, n); }
BOOL P(WriteMultiPort)(void *h, unsigned int i, MULTICONTROL *m, unsigned int n, unsigned int bits) { return wrmulti(h, 0, i, m, n, bits); }
BOOL P(ReadMultiRegister)(void *h, unsigned int i, MULTICONTROL *m, unsigned int n, unsigned int bits) { return rdmulti(h, 1, i, m, n); }
BOOL P(WriteMultiRegister)(void *h, unsigned int i, MULTICONTROL *m, unsigned int n, unsigned int bits) { return wrmulti(h, 1, i, m, n, bits); }
BOOL P(GetCallBackMask)(void *h, unsigned int *mask) { HANDLE(h); *mask = callBackMask; return ok(); }
BOOL P(SetCallBackMask)(void *h, unsigned int mask) { HANDLE(h); callBackMask = mask; return ok(); }
BOOL P(GetDoorBellMask)(void *h, unsigned int *mask) { HANDLE(h); *mask = doorBellMask; return ok(); }
BOOL P(SetDoorBellMask)(void *h, unsigned int mask) { HANDLE(h); doorBellMask = mask; return ok(); }
unsigned int P(GetLastError)(void) { return lastError; }

#define NO_BOARD(name, ...) BOOL P(name)(void *h, __VA_ARGS__) { return fail(ERROR_OTHER_); }
#define DMA(name) NO_BOARD(name, unsigned int offset, unsigned int *buffer, unsigned int size, unsigned int channel)
DMA(StartDMASerialMemoryRead) DMA(StartDMASerialMemoryWrite) DMA(StartDMASoftScatterGatherRead) DMA(StartDMASoftScatterGatherWrite)
DMA(StartDMAHardScatterGatherRead) DMA(StartDMAHardScatterGatherWrite) DMA(ReadDMASerialMemory) DMA(WriteDMASerialMemory)
DMA(ReadDMASoftScatterGather) DMA(WriteDMASoftScatterGather) DMA(ReadDMAHardScatterGather) DMA(WriteDMAHardScatterGather)
NO_BOARD(StopDMATransfer, unsigned int channel)
NO_BOARD(ReadPCIBridgeRegister, unsigned int offset, unsigned int *value, unsigned int bits)
NO_BOARD(WritePCIBridgeRegister, unsigned int offset, unsigned int value, unsigned int bits)
NO_BOARD(GetDriverInfo, void *info)
NO_BOARD(GetDebugInfo, void *info)
