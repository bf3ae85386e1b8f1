/* Stand-in for osaib.dll, the register access of the optical unit's I/O board (Maintenance:
 * NIOS2 reset, LCD backlight, SLD presence, CPLD version). Board 0 is the only board. Its
 * registers are memory in this process: a register reads what was last written to it, and 0
 * before that (CPLD version 0), except the SLD presence register, which reads 1 (an SLD unit is
 * fitted, as Maintenance assumes when it writes the SLD FRAM). */
#include <pthread.h>

typedef int BOOL;
enum { NREG = 1024 };
static struct { unsigned int index, offset, value; } regs[NREG] = { { 0, 0x0001003C, 1 } };
static int nregs = 1;
static pthread_mutex_t mu = PTHREAD_MUTEX_INITIALIZER;

/* The slot of a register, added when create is set; -1 if absent. */
static int slot(unsigned int index, unsigned int offset, int create)
{
    for (int i = 0; i < nregs; i++) if (regs[i].index == index && regs[i].offset == offset) return i;
    if (!create || nregs == NREG) return -1;
    regs[nregs].index = index; regs[nregs].offset = offset; regs[nregs].value = 0;
    return nregs++;
}

BOOL IB_Initialize(void) { return 1; }
BOOL IB_Terminate(void) { return 1; }
/* The handle of board 0 is 1; 0 means there is no such board. */
unsigned int IB_Open(unsigned int board) { return board == 0 ? 1 : 0; }
BOOL IB_Close(unsigned int h) { return h == 1; }
BOOL IB_ReadSingleRegister(unsigned int h, unsigned int index, unsigned int offset, unsigned int *value, unsigned int bits)
{
    if (h != 1) return 0;
    pthread_mutex_lock(&mu);
    int i = slot(index, offset, 0);
    *value = i < 0 ? 0 : regs[i].value;
    pthread_mutex_unlock(&mu);
    return 1;
}
BOOL IB_WriteSingleRegister(unsigned int h, unsigned int index, unsigned int offset, unsigned int value, unsigned int bits)
{
    if (h != 1) return 0;
    pthread_mutex_lock(&mu);
    int i = slot(index, offset, 1);
    if (i >= 0) regs[i].value = bits < 32 ? value & ((1u << bits) - 1) : value;
    pthread_mutex_unlock(&mu);
    return i >= 0;
}
