/* Stand-in for gdi32.dll (Windows GDI): the drawing calls of the graph code, done with the
 * libgdiplus that Mono's System.Drawing uses (linked, so it also still serves the gdi32 names
 * Mono's own config maps to it). A memory DC draws into a bitmap whose pixels this library
 * holds (BitBlt's raster operations and the colour/monochrome conversions work on them); the
 * HDC that Graphics.GetHdc gives under Mono is libgdiplus's Graphics itself, so drawing and
 * blitting to it go through GDI+. Pens, brushes and fonts map to GDI+ ones. It also names the
 * installed font that stands for a Windows font the forms use and fontconfig has no alias for. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <fontconfig/fontconfig.h>
#include <math.h>
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef void GpGraphics, GpBitmap, GpPen, GpBrush, GpFont, GpFontFamily, GpPath, GpStringFormat;
typedef struct { float x, y, w, h; } RectF;
typedef struct { int x, y; } POINT;
typedef struct { int left, top, right, bottom; } RECT;
typedef struct { uint32_t style, color; int32_t hatch; } LOGBRUSH;
int GdipCreateBitmapFromScan0(int, int, int, int, void *, GpBitmap **);
int GdipGetImageGraphicsContext(GpBitmap *, GpGraphics **);
int GdipDeleteGraphics(GpGraphics *);
int GdipDisposeImage(GpBitmap *);
int GdipSetSmoothingMode(GpGraphics *, int);
int GdipSetCompositingMode(GpGraphics *, int);
int GdipSetInterpolationMode(GpGraphics *, int);
int GdipFlush(GpGraphics *, int);
int GdipGetDC(GpGraphics *, void **);
int GdipReleaseDC(GpGraphics *, void *);
int GdipCreatePen1(uint32_t, float, int, GpPen **);
int GdipSetPenDashStyle(GpPen *, int);
int GdipDeletePen(GpPen *);
int GdipCreateSolidFill(uint32_t, GpBrush **);
int GdipDeleteBrush(GpBrush *);
int GdipDrawLinesI(GpGraphics *, GpPen *, const POINT *, int);
int GdipFillPolygonI(GpGraphics *, GpBrush *, const POINT *, int, int);
int GdipDrawPolygonI(GpGraphics *, GpPen *, const POINT *, int);
int GdipFillRectangleI(GpGraphics *, GpBrush *, int, int, int, int);
int GdipDrawRectangleI(GpGraphics *, GpPen *, int, int, int, int);
int GdipDrawImageRectRectI(GpGraphics *, GpBitmap *, int, int, int, int, int, int, int, int, int, void *, void *, void *);
int GdipCreateFontFamilyFromName(const uint16_t *, void *, GpFontFamily **);
int GdipGetGenericFontFamilySansSerif(GpFontFamily **);
int GdipCreateFont(const GpFontFamily *, float, int, int, GpFont **);
int GdipDeleteFont(GpFont *);
int GdipGetCellAscent(const GpFontFamily *, int, uint16_t *);
int GdipGetEmHeight(const GpFontFamily *, int, uint16_t *);
int GdipStringFormatGetGenericTypographic(GpStringFormat **);
int GdipDrawString(GpGraphics *, const uint16_t *, int, const GpFont *, const RectF *, const GpStringFormat *, const GpBrush *);
int GdipMeasureString(GpGraphics *, const uint16_t *, int, const GpFont *, const RectF *, const GpStringFormat *, RectF *, int *, int *);
int GdipGetStringFormatAlign(const GpStringFormat *, int *);
int GdipGetStringFormatFlags(const GpStringFormat *, int *);
int GdipGetFontSize(const GpFont *, float *);
int GdipGetFontUnit(const GpFont *, int *);
int GdipGetDpiX(GpGraphics *, float *);
int GdipCreatePath(int, GpPath **);
int GdipAddPathArc(GpPath *, float, float, float, float, float, float);
int GdipClosePathFigure(GpPath *);
int GdipFillPath(GpGraphics *, GpBrush *, GpPath *);
int GdipDrawPath(GpGraphics *, GpPen *, GpPath *);
int GdipDeletePath(GpPath *);

enum { T_DC = 1, T_BMP, T_PEN, T_BRUSH, T_FONT };
struct gobj { int type, stock, sel, deleted; struct gobj *next; };
struct pen { struct gobj o; GpPen *gp; };               /* gp NULL: PS_NULL */
struct brush { struct gobj o; GpBrush *gp; uint32_t color; };   /* gp NULL: NULL_BRUSH */
struct font { struct gobj o; GpFont *gp; float ascent; };
struct bmp { struct gobj o; int w, h, mono; uint32_t *bits; GpBitmap *gp; };
struct dc {
	struct gobj o;
	GpGraphics *g;
	int screen;
	struct bmp *bmp;
	struct pen *pen;
	struct brush *brush;
	struct font *font;
	uint32_t text, bk;
	int bkmode, align, fill, rop2;
};

#define OPAQUE 2
#define PIXEL 2                 /* UnitPixel */
#define RGB32 0x00022009        /* PixelFormat32bppRGB */
static pthread_mutex_t lk = PTHREAD_MUTEX_INITIALIZER;
static struct gobj *objs;
static struct pen stock_pen[3];
static struct brush stock_brush[6];
static struct font stock_font;
static struct bmp stock_bmp = { { T_BMP, 1 }, 1, 1, 1 };

static uint32_t argb(uint32_t c) { return 0xFF000000u | (c & 0xFF) << 16 | (c & 0xFF00) | (c >> 16 & 0xFF); }

/* handles of deleted DCs (the last 256): a call on one fails, as on Windows, rather than
 * taking it for a GDI+ Graphics of Graphics.GetHdc */
static void *dead[256];
static unsigned ndead;

static void *add(void *p, int type)
{
	struct gobj *o = p;
	for (int i = 0; i < 256; i++) if (dead[i] == p) dead[i] = NULL;
	o->type = type;
	o->next = objs;
	objs = o;
	return p;
}

static struct gobj *get(void *h, int type)
{
	if (!h) return NULL;
	for (int i = 0; i < 3; i++) if (h == &stock_pen[i]) return type == T_PEN || !type ? h : NULL;
	for (int i = 0; i < 6; i++) if (h == &stock_brush[i]) return type == T_BRUSH || !type ? h : NULL;
	if (h == &stock_font) return type == T_FONT || !type ? h : NULL;
	for (struct gobj *o = objs; o; o = o->next)
		if ((void *)o == h) return !type || o->type == type ? o : NULL;
	return NULL;
}

static struct pen *new_pen(int style, int width, uint32_t color)
{
	struct pen *p = calloc(1, sizeof *p);
	if ((style & 15) != 5) {                     /* PS_NULL */
		GdipCreatePen1(argb(color), width > 0 ? width : 1, PIXEL, &p->gp);
		int dash = style & 15;                   /* PS_DASH .. PS_DASHDOTDOT = DashStyle 1..4 */
		if (dash >= 1 && dash <= 4) GdipSetPenDashStyle(p->gp, dash);
	}
	return p;
}

static struct brush *new_brush(uint32_t color, int null)
{
	struct brush *b = calloc(1, sizeof *b);
	b->color = color;
	if (!null) GdipCreateSolidFill(argb(color), &b->gp);
	return b;
}

static void stock_init(void)
{
	static int done;
	if (done) return;
	done = 1;
	uint32_t colors[] = { 0xFFFFFF, 0xC0C0C0, 0x808080, 0x404040, 0 };
	for (int i = 0; i < 6; i++) {
		struct brush *b = new_brush(i < 5 ? colors[i] : 0, i == 5);
		stock_brush[i] = *b;
		free(b);
		stock_brush[i].o = (struct gobj){ T_BRUSH, 1 };
	}
	for (int i = 0; i < 3; i++) {
		struct pen *p = new_pen(i == 2 ? 5 : 0, 1, i == 0 ? 0xFFFFFF : 0);
		stock_pen[i] = *p;
		free(p);
		stock_pen[i].o = (struct gobj){ T_PEN, 1 };
	}
	stock_font.o = (struct gobj){ T_FONT, 1 };
}

/* a DC: ours, or the GDI+ Graphics that Graphics.GetHdc returned (state: the defaults) */
static struct dc *dc_of(void *h, struct dc *screen)
{
	stock_init();
	struct gobj *o = get(h, 0);
	if (o || !h) return o && o->type == T_DC ? (struct dc *)o : NULL;
	for (int i = 0; i < 256; i++) if (dead[i] == h) return NULL;
	memset(screen, 0, sizeof *screen);
	screen->g = h;
	screen->screen = 1;
	screen->pen = &stock_pen[1];
	screen->brush = &stock_brush[0];
	screen->font = &stock_font;
	screen->bk = 0xFFFFFF;
	screen->bkmode = OPAQUE;
	screen->fill = 1;
	return screen;
}

/* GDI+ refuses to draw on a Graphics whose HDC is out: hand it back for the call */
static GpGraphics *begin(struct dc *d) { if (d->screen) GdipReleaseDC(d->g, d->g); return d->g; }
static void end(struct dc *d)
{
	void *h;
	if (!d->g) return;
	GdipFlush(d->g, 0);
	if (d->screen) GdipGetDC(d->g, &h);
}

static void release(struct gobj *o);
static void unselect(struct gobj *o) { if (o && --o->sel == 0 && o->deleted) release(o); }
static void *select_into(struct gobj **slot, struct gobj *o) { struct gobj *old = *slot; o->sel++; *slot = o; unselect(old); return old; }

void *CreateCompatibleDC(void *hdc)
{
	pthread_mutex_lock(&lk);
	stock_init();
	struct dc *d = add(calloc(1, sizeof *d), T_DC);
	d->bmp = &stock_bmp;
	d->pen = &stock_pen[1];
	d->brush = &stock_brush[0];
	d->font = &stock_font;
	d->bk = 0xFFFFFF;
	d->bkmode = OPAQUE;
	d->fill = 1;
	pthread_mutex_unlock(&lk);
	return d;
}

static struct bmp *new_bmp(int w, int h, int mono)
{
	if (w <= 0 || h <= 0) return NULL;
	struct bmp *b = add(calloc(1, sizeof *b), T_BMP);
	b->w = w; b->h = h; b->mono = mono;
	b->bits = malloc((size_t)w * h * 4);
	for (size_t i = 0; i < (size_t)w * h; i++) b->bits[i] = 0xFF000000u;
	GdipCreateBitmapFromScan0(w, h, w * 4, RGB32, b->bits, &b->gp);
	return b;
}

void *CreateCompatibleBitmap(void *hdc, int w, int h) { pthread_mutex_lock(&lk); void *b = new_bmp(w, h, 0); pthread_mutex_unlock(&lk); return b; }

void *CreateBitmap(int w, int h, unsigned planes, unsigned bpp, const uint8_t *bits)
{
	pthread_mutex_lock(&lk);
	struct bmp *b = new_bmp(w, h, planes * bpp == 1);
	if (b && bits && b->mono)                    /* rows of 1-bit pixels, word aligned */
		for (int y = 0, stride = (w + 15) / 16 * 2; y < h; y++)
			for (int x = 0; x < w; x++)
				if (bits[y * stride + x / 8] & 0x80 >> (x % 8)) b->bits[y * w + x] = 0xFFFFFFFFu;
	pthread_mutex_unlock(&lk);
	return b;
}

void *CreatePen(int style, int width, uint32_t color) { pthread_mutex_lock(&lk); void *p = add(new_pen(style, width, color), T_PEN); pthread_mutex_unlock(&lk); return p; }
void *ExtCreatePen(unsigned style, unsigned width, const LOGBRUSH *lb, unsigned n, const unsigned *styles) { return CreatePen(style & 15, width, lb ? lb->color : 0); }
void *CreateSolidBrush(uint32_t color) { pthread_mutex_lock(&lk); void *b = add(new_brush(color, 0), T_BRUSH); pthread_mutex_unlock(&lk); return b; }

void *CreateFont(int height, int width, int esc, int orient, int weight, unsigned italic, unsigned underline,
		 unsigned strike, unsigned charset, unsigned outp, unsigned clip, unsigned quality, unsigned pitch, const char *face)
{
	uint16_t w[64];
	int i = 0;
	for (; face && face[i] && i < 63; i++) w[i] = (unsigned char)face[i];
	w[i] = 0;
	GpFontFamily *fam = NULL;
	if (!i || GdipCreateFontFamilyFromName(w, NULL, &fam)) GdipGetGenericFontFamilySansSerif(&fam);
	int style = (weight >= 600 ? 1 : 0) | (italic ? 2 : 0) | (underline ? 4 : 0) | (strike ? 8 : 0);
	uint16_t asc = 0, em = 1;
	GdipGetCellAscent(fam, style, &asc);
	GdipGetEmHeight(fam, style, &em);
	float size = height < 0 ? -height : height ? height * (float)em / (asc ? asc * 1.2f : em) : 12;
	pthread_mutex_lock(&lk);
	struct font *f = add(calloc(1, sizeof *f), T_FONT);
	GdipCreateFont(fam, size, style, PIXEL, &f->gp);
	f->ascent = size * asc / (em ? em : 1);
	pthread_mutex_unlock(&lk);
	return f;
}

void *GetStockObject(int i)
{
	pthread_mutex_lock(&lk);
	stock_init();
	void *r = i >= 0 && i <= 5 ? (void *)&stock_brush[i] : i >= 6 && i <= 8 ? (void *)&stock_pen[i - 6]
		: i >= 10 && i <= 17 ? (void *)&stock_font : NULL;
	pthread_mutex_unlock(&lk);
	return r;
}

void *SelectObject(void *hdc, void *h)
{
	struct dc screen, *d;
	void *old = NULL;
	pthread_mutex_lock(&lk);
	struct gobj *o = get(h, 0);
	if ((d = dc_of(hdc, &screen)) && !d->screen && o) switch (o->type) {
	case T_PEN: old = select_into((struct gobj **)&d->pen, o); break;
	case T_BRUSH: old = select_into((struct gobj **)&d->brush, o); break;
	case T_FONT: old = select_into((struct gobj **)&d->font, o); break;
	case T_BMP:
		if (d->g) GdipDeleteGraphics(d->g);
		d->g = NULL;
		old = select_into((struct gobj **)&d->bmp, o);
		if (d->bmp->gp && !GdipGetImageGraphicsContext(d->bmp->gp, &d->g)) GdipSetSmoothingMode(d->g, 3);
		break;
	}
	pthread_mutex_unlock(&lk);
	return old;
}

static void release(struct gobj *o)
{
	struct gobj **p = &objs;
	while (*p && *p != o) p = &(*p)->next;
	if (*p) *p = o->next;
	if (o->type == T_PEN && ((struct pen *)o)->gp) GdipDeletePen(((struct pen *)o)->gp);
	if (o->type == T_BRUSH && ((struct brush *)o)->gp) GdipDeleteBrush(((struct brush *)o)->gp);
	if (o->type == T_FONT && ((struct font *)o)->gp) GdipDeleteFont(((struct font *)o)->gp);
	if (o->type == T_BMP) { GdipDisposeImage(((struct bmp *)o)->gp); free(((struct bmp *)o)->bits); }
	free(o);
}

/* an object still selected into a DC goes when it is deselected */
int DeleteObject(void *h)
{
	pthread_mutex_lock(&lk);
	struct gobj *o = get(h, 0);
	int ok = o && !o->stock && o->type != T_DC;
	if (ok && o->type == T_BMP && o->sel)
		for (struct gobj *d = objs; d; d = d->next)
			if (d->type == T_DC && ((struct dc *)d)->bmp == (struct bmp *)o) {
				if (((struct dc *)d)->g) GdipDeleteGraphics(((struct dc *)d)->g);
				((struct dc *)d)->g = NULL;
				select_into((struct gobj **)&((struct dc *)d)->bmp, &stock_bmp.o);
			}
	if (ok) { o->deleted = 1; if (!o->sel) release(o); }
	pthread_mutex_unlock(&lk);
	return ok;
}

int DeleteDC(void *hdc)
{
	pthread_mutex_lock(&lk);
	struct dc *d = (struct dc *)get(hdc, T_DC);
	if (d) {
		if (d->g) GdipDeleteGraphics(d->g);
		unselect(&d->pen->o); unselect(&d->brush->o); unselect(&d->font->o); unselect(&d->bmp->o);
		release(&d->o);
		dead[ndead++ % 256] = d;
	}
	pthread_mutex_unlock(&lk);
	return d != NULL;
}

int ReleaseDC(void *hwnd, void *hdc) { return 1; }

#define SETTER(name, field, type) \
	type name(void *hdc, type v) { \
		pthread_mutex_lock(&lk); struct dc *d = (struct dc *)get(hdc, T_DC); type old = d ? d->field : (type)-1; \
		if (d) { d->field = v; } pthread_mutex_unlock(&lk); return old; }
SETTER(SetBkColor, bk, uint32_t)
SETTER(SetTextColor, text, uint32_t)
SETTER(SetBkMode, bkmode, int)
SETTER(SetPolyFillMode, fill, int)
SETTER(SetROP2, rop2, int)
SETTER(SetTextAlign, align, unsigned)

int GetDeviceCaps(void *hdc, int i)
{
	struct dc screen, *d = dc_of(hdc, &screen);
	int w = d && !d->screen ? d->bmp->w : 1280, h = d && !d->screen ? d->bmp->h : 1024;
	return i == 88 || i == 90 ? 96 : i == 8 ? w : i == 10 ? h : i == 12 ? 32 : i == 14 ? 1 : i == 24 ? -1 : 0;
}

/* runs a drawing call on a DC that can draw, under the lock */
#define DRAW(hdc, ...) \
	struct dc screen, *d; int ok = 0; pthread_mutex_lock(&lk); \
	if ((d = dc_of(hdc, &screen)) && d->g) { GpGraphics *g = begin(d); (void)g; __VA_ARGS__; end(d); ok = 1; } \
	pthread_mutex_unlock(&lk); return ok

int Polyline(void *hdc, const POINT *p, int n) { DRAW(hdc, if (d->pen->gp && n > 1) GdipDrawLinesI(g, d->pen->gp, p, n)); }
int PolyPolyline(void *hdc, const POINT *p, const unsigned *counts, int n)
{
	DRAW(hdc, for (int i = 0; i < n; p += counts[i++]) if (d->pen->gp && counts[i] > 1) GdipDrawLinesI(g, d->pen->gp, p, counts[i]));
}
int Polygon(void *hdc, const POINT *p, int n)
{
	DRAW(hdc, if (d->brush->gp) GdipFillPolygonI(g, d->brush->gp, p, n, d->fill == 2);
		  if (d->pen->gp) GdipDrawPolygonI(g, d->pen->gp, p, n));
}
int Rectangle(void *hdc, int l, int t, int r, int b)
{
	DRAW(hdc, if (d->brush->gp) GdipFillRectangleI(g, d->brush->gp, l, t, r - l, b - t);
		  if (d->pen->gp) GdipDrawRectangleI(g, d->pen->gp, l, t, r - l - 1, b - t - 1));
}
int GdiFillRect(void *hdc, const RECT *r, void *hbr)   /* user32 FillRect */
{
	struct brush *br;
	DRAW(hdc, if ((br = (struct brush *)get(hbr, T_BRUSH)) && br->gp) GdipFillRectangleI(g, br->gp, r->left, r->top, r->right - r->left, r->bottom - r->top));
}
int Chord(void *hdc, int l, int t, int r, int b, int x1, int y1, int x2, int y2)
{
	float cx = (l + r) / 2.0f, cy = (t + b) / 2.0f;
	float a1 = atan2f(y1 - cy, x1 - cx) * 180 / (float)M_PI, a2 = atan2f(y2 - cy, x2 - cx) * 180 / (float)M_PI;
	float sweep = a2 - a1;                        /* GDI goes counterclockwise: negative in GDI+ */
	while (sweep >= 0) sweep -= 360;
	GpPath *path;
	GdipCreatePath(0, &path);
	GdipAddPathArc(path, l, t, r - l - 1, b - t - 1, a1, sweep);
	GdipClosePathFigure(path);
	struct dc screen, *d;
	int res = 0;
	pthread_mutex_lock(&lk);
	if ((d = dc_of(hdc, &screen)) && d->g) {
		GpGraphics *g = begin(d);
		if (d->brush->gp) GdipFillPath(g, d->brush->gp, path);
		if (d->pen->gp) GdipDrawPath(g, d->pen->gp, path);
		end(d);
		res = 1;
	}
	pthread_mutex_unlock(&lk);
	GdipDeletePath(path);
	return res;
}

int TextOut(void *hdc, int x, int y, const uint16_t *s, int n)
{
	uint16_t w[1024];
	int k = 0;
	for (; s && k < n && s[k] && k < 1023; k++) w[k] = s[k];   /* the callers declare CharSet.Unicode: UTF-16 */
	w[k] = 0;
	DRAW(hdc,
		GpFont *f = d->font->gp;
		GpFont *own = NULL;
		if (!f) { GpFontFamily *fam; GdipGetGenericFontFamilySansSerif(&fam); GdipCreateFont(fam, 12, 0, PIXEL, &own); f = own; }
		GpStringFormat *fmt;
		GdipStringFormatGetGenericTypographic(&fmt);
		RectF lay = { 0, 0, 10000, 10000 }, box = { 0 };
		GdipMeasureString(g, w, k, f, &lay, fmt, &box, NULL, NULL);
		float ascent = d->font->gp ? d->font->ascent : 10;
		float px = (d->align & 6) == 6 ? x - box.w / 2 : (d->align & 6) == 2 ? x - box.w : x;
		float py = (d->align & 24) == 24 ? y - ascent : (d->align & 24) == 8 ? y - box.h : y;
		GpBrush *br;
		if (d->bkmode == OPAQUE) { GdipCreateSolidFill(argb(d->bk), &br); GdipFillRectangleI(g, br, px, py, box.w + 0.5f, box.h + 0.5f); GdipDeleteBrush(br); }
		GdipCreateSolidFill(argb(d->text), &br);
		RectF at = { px, py, box.w + 2, box.h + 2 };
		GdipDrawString(g, w, k, f, &at, fmt, br);
		GdipDeleteBrush(br);
		if (own) GdipDeleteFont(own));
}

/* copies between DCs: to a screen DC by GDI+ (SRCCOPY), between memory DCs pixel by pixel with
 * the raster operation; colour to monochrome: the source's background colour becomes white */
static int blit(void *hdst, int x, int y, int w, int h, void *hsrc, int sx, int sy, int sw, int sh, uint32_t rop)
{
	struct dc sd, dd, *d, *s;
	int ok = 0;
	pthread_mutex_lock(&lk);
	d = dc_of(hdst, &dd);
	s = (struct dc *)get(hsrc, T_DC);
	if (d && s && s->bmp && s->bmp->gp && d->screen) {
		GpGraphics *g = begin(d);
		if (s->g) GdipFlush(s->g, 1);
		GdipSetCompositingMode(g, 1);
		GdipSetInterpolationMode(g, 5);
		ok = !GdipDrawImageRectRectI(g, s->bmp->gp, x, y, w, h, sx, sy, sw, sh, PIXEL, NULL, NULL, NULL);
		end(d);
	} else if (d && s && d->bmp && s->bmp && d->bmp->bits && s->bmp->bits && w > 0 && h > 0) {
		if (s->g) GdipFlush(s->g, 1);
		if (d->g) GdipFlush(d->g, 1);
		uint32_t fg = argb(d->text), bg = argb(d->bk), key = argb(s->bk) & 0xFFFFFF;
		for (int j = 0; j < h; j++) {
			int ty = y + j, fy = sy + (int)((long)j * sh / h);
			if (ty < 0 || ty >= d->bmp->h || fy < 0 || fy >= s->bmp->h) continue;
			for (int i = 0; i < w; i++) {
				int tx = x + i, fx = sx + (int)((long)i * sw / w);
				if (tx < 0 || tx >= d->bmp->w || fx < 0 || fx >= s->bmp->w) continue;
				uint32_t v = s->bmp->bits[fy * s->bmp->w + fx], *t = &d->bmp->bits[ty * d->bmp->w + tx];
				if (s->bmp->mono && !d->bmp->mono) v = v & 0xFFFFFF ? bg : fg;
				else if (!s->bmp->mono && d->bmp->mono) v = (v & 0xFFFFFF) == key ? 0xFFFFFFFFu : 0;
				switch (rop) {
				case 0x00330008: v = ~v; break;          /* NOTSRCCOPY */
				case 0x00EE0086: v |= *t; break;         /* SRCPAINT */
				case 0x008800C6: v &= *t; break;         /* SRCAND */
				case 0x00660046: v ^= *t; break;         /* SRCINVERT */
				case 0x00440328: v &= ~*t; break;        /* SRCERASE */
				}
				*t = v | 0xFF000000u;
			}
		}
		ok = 1;
	}
	pthread_mutex_unlock(&lk);
	return ok;
}

int BitBlt(void *hdst, int x, int y, int w, int h, void *hsrc, int sx, int sy, uint32_t rop) { return blit(hdst, x, y, w, h, hsrc, sx, sy, w, h, rop); }
int StretchBlt(void *hdst, int x, int y, int w, int h, void *hsrc, int sx, int sy, int sw, int sh, uint32_t rop) { return blit(hdst, x, y, w, h, hsrc, sx, sy, sw, sh, rop); }

/* Mono's Graphics.Dispose (and its finalizer) deletes the GDI+ Graphics without giving back an
 * HDC that is still out, which GDI+ refuses (.NET gives it back first). With Mono's "gdiplus"
 * mapped to this library, the delete gives it back first, as .NET does. */
int GdipDeleteGraphics(GpGraphics *g)
{
	static int (*real)(GpGraphics *);
	if (!real) real = (int (*)(GpGraphics *))dlsym(dlopen("libgdiplus.so.0", RTLD_LAZY), "GdipDeleteGraphics");
	int r = real(g);
	if (r == 4 && !GdipReleaseDC(g, g)) r = real(g);   /* ObjectBusy */
	return r;
}

/* GDI+ keeps 1/6 em clear at each end of a line; libgdiplus sets the end of a right-aligned line
 * on the layout's edge, where the overhang of its last glyph (an f's hook, a t's antialiased
 * edge) is clipped off: Mono's labels showed "Off" as "Ofl". A clipped Far line keeps the GDI+ gap. */
int GdipDrawString(GpGraphics *g, const uint16_t *s, int n, const GpFont *f, const RectF *r, const GpStringFormat *fmt, const GpBrush *br)
{
	static int (*real)(GpGraphics *, const uint16_t *, int, const GpFont *, const RectF *, const GpStringFormat *, const GpBrush *);
	if (!real) real = (int (*)(GpGraphics *, const uint16_t *, int, const GpFont *, const RectF *, const GpStringFormat *, const GpBrush *))
		dlsym(dlopen("libgdiplus.so.0", RTLD_LAZY), "GdipDrawString");
	int align = 0, flags = 0, unit = 2;
	float size = 0, dpi = 96;
	RectF at;
	if (r && fmt && r->w > 0 && !GdipGetStringFormatAlign(fmt, &align) && align == 2 && !GdipGetStringFormatFlags(fmt, &flags)
	    && !(flags & 0x4003) && !GdipGetFontSize(f, &size) && !GdipGetFontUnit(f, &unit) && !GdipGetDpiX(g, &dpi)) {
		at = *r;                                 /* (not right-to-left, vertical or NoClip) */
		at.w -= size * (unit == 3 ? dpi / 72 : unit == 4 ? dpi : 1) / 6;   /* Point, Inch; Pixel/World */
		r = &at;
	}
	return real(g, s, n, f, r, fmt, br);
}

/* The forms' labels are as tall as a line of their Windows font, and Mono's Label draws only whole
 * lines: a stand-in font with taller lines leaves them blank. Arial has its metric-compatible
 * alias in fontconfig (Liberation Sans); MS UI Gothic takes IPA P Gothic, whose lines fit too. */
__attribute__((constructor)) static void windows_fonts(void)
{
	FcConfigParseAndLoadFromMemory(FcConfigGetCurrent(), (const FcChar8 *)"<fontconfig><alias binding=\"same\">"
		"<family>MS UI Gothic</family><accept><family>IPAPGothic</family></accept></alias></fontconfig>", FcFalse);
}
