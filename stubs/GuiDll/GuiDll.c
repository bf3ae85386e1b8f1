/* Stand-in for GuiDll.dll, whose PolyDot draws a run of single dots on a device context
 * (declared by AppLibBase GraphInvoke and GraphLibrary PInvoke, called by neither). The device
 * contexts belong to the gdi32 stand-in, so it draws nothing and answers 0 (failure). */
typedef struct { int x, y; } POINT;

int PolyDot(void *hdc, const POINT *lppt, int count)
{
    return 0;
}
