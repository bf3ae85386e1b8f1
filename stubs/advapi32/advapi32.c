/* Stand-in for advapi32.dll (Windows): the privilege calls made before ExitWindowsEx. There is
 * no access token here; they answer success (the user32 stand-in's ExitWindowsEx restarts
 * nothing). */
#include <errno.h>
#include <stdint.h>

typedef int BOOL;

BOOL OpenProcessToken(void *process, int access, void **token) { *token = (void *)(intptr_t)-1; return 1; }
BOOL LookupPrivilegeValue(const char *system, const char *name, int64_t *luid) { *luid = 19; return 1; }   /* SE_SHUTDOWN_PRIVILEGE */
BOOL AdjustTokenPrivileges(void *token, BOOL disable, void *state, int len, void *previous, void *retlen)
{
	errno = 0;   /* the last error ERROR_SUCCESS: all privileges assigned */
	return 1;
}
