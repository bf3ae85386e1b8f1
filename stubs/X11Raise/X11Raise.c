/* Stand-in for the desktop's rule that a top-level window which is shown comes to the front (as
 * ShowWindow does on Windows). Under Xvfb there is no window manager, and Mono's WinForms maps a
 * shown form where it was in the stacking order, so a window shown again stays under the others.
 * The path preload (stubs/winpath) gives this library to a mono process that loads libX11.so.6: it
 * maps and raises a top-level window; every other X call goes to libX11 itself, on which it is
 * linked. */
#define _GNU_SOURCE
#include <dlfcn.h>

typedef struct _XDisplay Display;
typedef unsigned long Window;
int XQueryTree(Display *, Window, Window *, Window *, Window **, unsigned int *);
int XRaiseWindow(Display *, Window);
int XFree(void *);

int XMapWindow(Display *d, Window w)
{
	static int (*real)(Display *, Window);
	if (!real) real = (int (*)(Display *, Window))dlsym(RTLD_NEXT, "XMapWindow");
	Window root, parent, *kids = 0;
	unsigned int n;
	int r = real(d, w);
	if (XQueryTree(d, w, &root, &parent, &kids, &n) && parent == root) XRaiseWindow(d, w);
	if (kids) XFree(kids);
	return r;
}
