/* Stand-in for user32.dll (Windows): the calls the code imports. Window calls go to Mono's own
 * Windows Forms driver (XplatUI, through the runtime that loaded this library), so a posted
 * WM_CLOSE or WM_KEYDOWN reaches the control's WndProc as on Windows; key states and the beep
 * come from the X server. There is no shell here: the desktop key (keybd_event) and the hot keys
 * of the splash window do nothing, ExitWindowsEx answers success and restarts nothing, and
 * PeekMessage finds no input to drop. FillRect draws through the gdi32 stand-in. */
#define _GNU_SOURCE
#include <pthread.h>
#include <stdint.h>
#include <X11/Xlib.h>
#include <X11/keysym.h>
#include "../kernel32/mono.h"

typedef int BOOL;
static pthread_mutex_t lk = PTHREAD_MUTEX_INITIALIZER;
static Display *dpy;

static Display *display(void)
{
	if (!dpy) dpy = XOpenDisplay(NULL);
	return dpy;
}

static void *xplatui(const char *name, int argc)
{
	return mono_find("System.Windows.Forms", "System.Windows.Forms", "XplatUI", name, argc);
}

int PostMessage(void *hwnd, unsigned msg, int wparam, intptr_t lparam)
{
	static void *post;
	if (!post) post = xplatui("PostMessage", 4);
	intptr_t wp = wparam, lp = (int)lparam;   /* the callers pass 32-bit values */
	int m = msg;
	void *args[] = { &hwnd, &m, &wp, &lp };
	return MONO_RET(unsigned char, mono_call(post, args));
}

int ShowWindow(void *hwnd, int cmd)
{
	static void *show;
	if (!show) show = xplatui("SetVisible", 3);
	unsigned char visible = cmd != 0, activate = cmd == 1 || cmd == 5 || cmd == 9;
	void *args[] = { &hwnd, &visible, &activate };
	return MONO_RET(unsigned char, mono_call(show, args));
}

BOOL SetForegroundWindow(void *hwnd)
{
	static void *activate;
	if (!activate) activate = xplatui("Activate", 1);
	void *args[] = { &hwnd };
	mono_call(activate, args);
	return activate != NULL;
}

void *GetForegroundWindow(void)
{
	static void *active;
	if (!active) active = xplatui("GetActive", 0);
	return MONO_RET(void *, mono_call(active, NULL));
}

/* the high bit is set while the key is down */
short GetKeyState(int vk)
{
	KeySym sym[2] = { 0, 0 };
	switch (vk) {
	case 0x10: sym[0] = XK_Shift_L; sym[1] = XK_Shift_R; break;
	case 0x11: sym[0] = XK_Control_L; sym[1] = XK_Control_R; break;
	case 0x12: sym[0] = XK_Alt_L; sym[1] = XK_Alt_R; break;
	case 0x08: sym[0] = XK_BackSpace; break;
	case 0x09: sym[0] = XK_Tab; break;
	case 0x0D: sym[0] = XK_Return; break;
	case 0x1B: sym[0] = XK_Escape; break;
	case 0x20: sym[0] = XK_space; break;
	case 0x21: sym[0] = XK_Prior; break;
	case 0x22: sym[0] = XK_Next; break;
	case 0x23: sym[0] = XK_End; break;
	case 0x24: sym[0] = XK_Home; break;
	case 0x25: sym[0] = XK_Left; break;
	case 0x26: sym[0] = XK_Up; break;
	case 0x27: sym[0] = XK_Right; break;
	case 0x28: sym[0] = XK_Down; break;
	case 0x2D: sym[0] = XK_Insert; break;
	case 0x2E: sym[0] = XK_Delete; break;
	default:
		if (vk >= '0' && vk <= '9') sym[0] = XK_0 + vk - '0';
		else if (vk >= 'A' && vk <= 'Z') sym[0] = XK_a + vk - 'A';
		else if (vk >= 0x70 && vk <= 0x87) sym[0] = XK_F1 + vk - 0x70;
	}
	short r = 0;
	char keys[32];
	pthread_mutex_lock(&lk);
	if (sym[0] && display()) {
		XQueryKeymap(dpy, keys);
		for (int i = 0; i < 2 && sym[i]; i++) {
			KeyCode kc = XKeysymToKeycode(dpy, sym[i]);
			if (kc && keys[kc / 8] & 1 << kc % 8) r = (short)0xFF80;
		}
	}
	pthread_mutex_unlock(&lk);
	return r;
}

int MessageBeep(unsigned type)
{
	pthread_mutex_lock(&lk);
	if (display()) { XBell(dpy, 0); XFlush(dpy); }
	pthread_mutex_unlock(&lk);
	return 1;
}

unsigned GetCaretBlinkTime(void) { return 530; }
int RegisterHotKey(void *hwnd, int id, int mod, int key) { return 1; }
int UnregisterHotKey(void *hwnd, int id) { return 1; }
void keybd_event(unsigned char vk, unsigned char scan, unsigned flags, uintptr_t extra) { }
BOOL ExitWindowsEx(int flags, int reserved) { return 1; }
BOOL PeekMessage(void *msg, int hwnd, int min, int max, int remove) { return 0; }
BOOL TranslateMessage(void *msg) { return 0; }
int DispatchMessage(void *msg) { return 0; }
int ReleaseDC(void *hwnd, void *hdc) { return 1; }

BOOL DestroyIcon(void *icon)   /* the icons of the shell32 stand-in are GDI+ bitmaps */
{
	static int (*dispose)(void *);
	if (!dispose) dispose = (int (*)(void *))dlsym(dlopen("libgdiplus.so.0", RTLD_LAZY), "GdipDisposeImage");
	return icon && dispose && dispose(icon) == 0;
}

int FillRect(void *hdc, const void *rect, void *brush)
{
	static int (*fill)(void *, const void *, void *);
	if (!fill) fill = (int (*)(void *, const void *, void *))dlsym(dlopen("libgdi32.so", RTLD_LAZY), "GdiFillRect");
	return fill ? fill(hdc, rect, brush) : 0;
}
