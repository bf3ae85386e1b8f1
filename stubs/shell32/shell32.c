/* Stand-in for shell32.dll (Windows): SHGetFileInfo for a file's icon. There is no shell to
 * take icons from here: an existing file gets a blank icon of the asked size (a GDI+ bitmap, as
 * Mono's Icon.FromHandle takes it; the user32 stand-in's DestroyIcon frees it), a missing file
 * gets nothing. */
#include <stdint.h>
#include <string.h>
#include <sys/stat.h>

int GdipCreateBitmapFromScan0(int, int, int, int, void *, void **);

struct shfileinfo { void *icon; intptr_t index; uint32_t attributes; };

void *SHGetFileInfo(const char *path, unsigned attributes, struct shfileinfo *info, unsigned size, unsigned flags)
{
	struct stat st;
	if (!path || stat(path, &st) < 0) return 0;
	memset(info, 0, size);
	if (flags & 0x100) {                         /* SHGFI_ICON; SHGFI_SMALLICON = 1 */
		int px = flags & 1 ? 16 : 32;
		if (GdipCreateBitmapFromScan0(px, px, 0, 0x0026200A, NULL, &info->icon)) return 0;   /* 32bpp ARGB, clear */
	}
	return (void *)1;
}
