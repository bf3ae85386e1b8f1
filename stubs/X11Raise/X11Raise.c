/* Stand-in for the desktop's rules that a top-level window which is shown comes to the front (as
 * ShowWindow does on Windows), and that a window of opacity 0 shows nothing (as a layered window of
 * alpha 0 on Windows). Under Xvfb there is no window manager and no compositor: Mono's WinForms maps
 * a shown form where it was in the stacking order, so a window shown again stays under the others,
 * and it draws a form of Opacity 0 like any other (the property _NET_WM_WINDOW_OPACITY is all it
 * sets). On Windows a form whose owner is cleared stays a top-level window on the desktop; Mono's
 * WinForms takes it out of its owner's list as a child control and so reparents it under its foster
 * window (the one window it makes with XCreateSimpleWindow, never mapped), where a dialog whose owner
 * SaBaseDialog.OnLoad clears under remote control shows nothing.
 * The path preload (stubs/winpath) gives this library to a mono process that loads libX11.so.6: it
 * maps and raises a top-level window, leaves one of opacity 0 unmapped and keeps a top-level window
 * out of the foster window; every other X call goes to libX11 itself, on which it is linked. */
#define _GNU_SOURCE
#include <dlfcn.h>

typedef struct _XDisplay Display;
typedef unsigned long Window, Atom;
int XQueryTree(Display *, Window, Window *, Window *, Window **, unsigned int *);
int XRaiseWindow(Display *, Window);
int XFree(void *);
Window XCreateSimpleWindow(Display *, Window, int, int, unsigned int, unsigned int, unsigned int, unsigned long,
	unsigned long);
Atom XInternAtom(Display *, const char *, int);
int XGetWindowProperty(Display *, Window, Atom, long, long, int, Atom, Atom *, int *, unsigned long *,
	unsigned long *, unsigned char **);

/* the window's _NET_WM_WINDOW_OPACITY (a CARDINAL, 32-bit items come as longs) is 0 */
static int transparent(Display *d, Window w)
{
	Atom type;
	int format;
	unsigned long n, left;
	unsigned char *p = 0;
	int r = XGetWindowProperty(d, w, XInternAtom(d, "_NET_WM_WINDOW_OPACITY", 0), 0, 1, 0, 6 /* XA_CARDINAL */,
		&type, &format, &n, &left, &p) == 0 && p && n == 1 && *(unsigned long *)p == 0;
	if (p) XFree(p);
	return r;
}

int XMapWindow(Display *d, Window w)
{
	static int (*real)(Display *, Window);
	if (!real) real = (int (*)(Display *, Window))dlsym(RTLD_NEXT, "XMapWindow");
	Window root, parent, *kids = 0;
	unsigned int n;
	int top = XQueryTree(d, w, &root, &parent, &kids, &n) && parent == root;
	if (kids) XFree(kids);
	if (top && transparent(d, w)) return 1;
	int r = real(d, w);
	if (top) XRaiseWindow(d, w);
	return r;
}

static Window foster;

Window XCreateSimpleWindow(Display *d, Window p, int x, int y, unsigned int w, unsigned int h, unsigned int b,
	unsigned long border, unsigned long back)
{
	static Window (*real)(Display *, Window, int, int, unsigned int, unsigned int, unsigned int, unsigned long,
		unsigned long);
	if (!real) real = (Window (*)(Display *, Window, int, int, unsigned int, unsigned int, unsigned int,
		unsigned long, unsigned long))dlsym(RTLD_NEXT, "XCreateSimpleWindow");
	Window r = real(d, p, x, y, w, h, b, border, back);
	if (!foster) foster = r;
	return r;
}

int XReparentWindow(Display *d, Window w, Window p, int x, int y)
{
	static int (*real)(Display *, Window, Window, int, int);
	if (!real) real = (int (*)(Display *, Window, Window, int, int))dlsym(RTLD_NEXT, "XReparentWindow");
	Window root, parent, *kids = 0;
	unsigned int n;
	int top = p == foster && XQueryTree(d, w, &root, &parent, &kids, &n) && parent == root;
	if (kids) XFree(kids);
	return top ? 1 : real(d, w, p, x, y);
}
