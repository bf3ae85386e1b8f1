/* Stand-in for DCntlLibrary.dll, the instrument's data and option store behind DCNTLLibrary
 * (product information, hard and soft options, licences, running time and switch counters,
 * calibration status, copy setup, common parameters, OSA information, board information).
 * It answers from its own records in DCntlLibrary.txt beside this library (initial records are
 * shipped in runtime/native/); every call reads them, and a call that changes them writes them
 * back under a file lock, so they persist between processes and runs. What it does not hold (a
 * licence or option that is not stored, the calibration tables, raw flash blocks) it answers with
 * FALSE. It never raises an exception. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <fcntl.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/file.h>
#include <time.h>
#include <unistd.h>

typedef int BOOL;
typedef struct { unsigned int uiDCntlLib; } INST;
typedef struct { char article[32], model[24], classif[24], serial[24], vendor[16], product[16], usbserial[16]; } PRODUCT;
typedef struct { unsigned int num, sw; char model[24], name[56]; } OPTION;
typedef struct { char serial[24], model[32], name[56]; } SOFTLIC;
typedef struct { char serial[24], model[32], name[56], ver[16]; } SGLIC;
typedef struct { unsigned int count, exchange; char name[32]; } SWITCH;
typedef struct { unsigned int temp; char timeofday[24]; } CALFINAL;
typedef struct { int enabled; char name[256]; int slot; char version[16]; char reserve[256]; } BOARD;

enum { MAXN = 100, MAXSW = 50, MAXPARAM = 50, MAXBOARD = 16 };
enum { SW_OFF, SW_ON, SW_NODISP_OFF, SW_NODISP_ON };
/* CopySetup fields, in DCNT_COPY_SETUP_INFO order */
enum { PIC, NAMING, PLACE, INFO, MAXFILES, SOUND, COLOR, MAINTE, NCOPY };

static struct {
    int hasproduct, hascal, hascopy;
    PRODUCT product; char datver[16];
    OPTION hard[MAXN], soft[MAXN]; int nhard, nsoft;
    SOFTLIC softlic[MAXN]; int nsoftlic;
    SGLIC sglic[MAXN]; int nsglic;
    unsigned int hours; SWITCH sw[MAXSW]; int nsw;
    CALFINAL cal;
    int copy[NCOPY];
    long long param[MAXPARAM], measphase, drive;
    BOARD board[MAXBOARD]; int hasboard[MAXBOARD];
} R;

static pthread_mutex_t mu = PTHREAD_MUTEX_INITIALIZER;
static int fd = -1;
static unsigned int lastInstance;
static struct timespec timers[64];

#define CPY(dst, src) snprintf((dst), sizeof(dst), "%s", (src) ? (src) : "")
#define VALID(inst) if ((inst).uiDCntlLib == 0) return 0

/* ---- the record file ---- */

static void field(char **p, char *dst, size_t n)
{
    char *s = *p ? *p : "", *e = strchr(s, '|');
    size_t len = e ? (size_t)(e - s) : strlen(s);
    if (n) snprintf(dst, n, "%.*s", (int)len, s);
    *p = e ? e + 1 : NULL;
}
static long long num(char **p) { char b[32]; field(p, b, sizeof b); return strtoll(b, NULL, 0); }

static void parse(char *line)
{
    char key[32], *p = line;
    field(&p, key, sizeof key);
    if (!strcmp(key, "Product")) {
        PRODUCT *x = &R.product; R.hasproduct = 1;
        field(&p, x->article, 32); field(&p, x->model, 24); field(&p, x->classif, 24); field(&p, x->serial, 24);
        field(&p, x->vendor, 16); field(&p, x->product, 16); field(&p, x->usbserial, 16);
    } else if (!strcmp(key, "DataVer")) field(&p, R.datver, 16);
    else if ((!strcmp(key, "HardOption") && R.nhard < MAXN) || (!strcmp(key, "SoftOption") && R.nsoft < MAXN)) {
        OPTION *x = key[0] == 'H' ? &R.hard[R.nhard++] : &R.soft[R.nsoft++];
        x->num = num(&p); x->sw = num(&p); field(&p, x->model, 24); field(&p, x->name, 56);
    } else if (!strcmp(key, "SoftLicense") && R.nsoftlic < MAXN) {
        SOFTLIC *x = &R.softlic[R.nsoftlic++];
        field(&p, x->serial, 24); field(&p, x->model, 32); field(&p, x->name, 56);
    } else if (!strcmp(key, "SGWaveLicense") && R.nsglic < MAXN) {
        SGLIC *x = &R.sglic[R.nsglic++];
        field(&p, x->serial, 24); field(&p, x->model, 32); field(&p, x->name, 56); field(&p, x->ver, 16);
    } else if (!strcmp(key, "HouresWorked")) R.hours = num(&p);
    else if (!strcmp(key, "Switch") && R.nsw < MAXSW) {
        SWITCH *x = &R.sw[R.nsw++];
        field(&p, x->name, 32); x->count = num(&p); x->exchange = num(&p);
    } else if (!strcmp(key, "CalFinal")) {
        R.hascal = 1; R.cal.temp = num(&p); field(&p, R.cal.timeofday, 24);
    } else if (!strcmp(key, "CopySetup")) {
        R.hascopy = 1;
        for (int i = 0; i < NCOPY; i++) R.copy[i] = num(&p);
    } else if (!strcmp(key, "CommonParam")) {
        long long row = num(&p);
        if (row >= 0 && row < MAXPARAM) R.param[row] = num(&p);
    } else if (!strcmp(key, "OSAInfo")) {
        R.measphase = num(&p); R.drive = num(&p);
    } else if (!strcmp(key, "Board")) {
        long long i = num(&p);
        if (i >= 0 && i < MAXBOARD) {
            BOARD *x = &R.board[i]; R.hasboard[i] = 1;
            x->enabled = num(&p); x->slot = num(&p); field(&p, x->name, 256); field(&p, x->version, 16); field(&p, x->reserve, 256);
        }
    }
}

/* Locks the record file and reads it into R. */
static void begin(void)
{
    static char path[4096];
    pthread_mutex_lock(&mu);
    if (!path[0]) {
        Dl_info di;
        char *slash;
        if (dladdr((void *)begin, &di) && di.dli_fname) snprintf(path, sizeof path - 32, "%s", di.dli_fname);
        slash = strrchr(path, '/');
        strcpy(slash ? slash + 1 : path, "DCntlLibrary.txt");
    }
    memset(&R, 0, sizeof R);
    fd = open(path, O_RDWR | O_CREAT, 0644);
    if (fd < 0) fd = open(path, O_RDONLY);
    if (fd < 0) return;
    flock(fd, LOCK_EX);
    FILE *f = fdopen(dup(fd), "r");
    char line[1024];
    while (f && fgets(line, sizeof line, f)) {
        line[strcspn(line, "\r\n")] = 0;
        if (line[0] && line[0] != '#') parse(line);
    }
    if (f) fclose(f);
}

/* Text fields go into the file with their separators blanked. */
static const char *clean(const char *s)
{
    static char b[4][260]; static int k;
    char *d = b[k = (k + 1) % 4];
    snprintf(d, sizeof b[0], "%s", s);
    for (char *c = d; *c; c++) if (*c == '|' || *c == '\n' || *c == '\r') *c = ' ';
    return d;
}

/* Writes R back when save is set, unlocks, and passes ret through (FALSE if the write failed). */
static BOOL end(BOOL ret, int save)
{
    if (save && ret) {
        FILE *f = fd >= 0 && ftruncate(fd, 0) == 0 && lseek(fd, 0, SEEK_SET) == 0 ? fdopen(dup(fd), "w") : NULL;
        if (!f) ret = 0;
        else {
            fprintf(f, "# Records of the DCntlLibrary stand-in (stubs/DCntlLibrary): Key|fields...\n");
            if (R.hasproduct) {
                PRODUCT *x = &R.product;
                fprintf(f, "Product|%s|%s|%s|", clean(x->article), clean(x->model), clean(x->classif));
                fprintf(f, "%s|%s|%s|%s\n", clean(x->serial), clean(x->vendor), clean(x->product), clean(x->usbserial));
            }
            fprintf(f, "DataVer|%s\n", clean(R.datver));
            for (int i = 0; i < R.nhard; i++) fprintf(f, "HardOption|%u|%u|%s|%s\n", R.hard[i].num, R.hard[i].sw, clean(R.hard[i].model), clean(R.hard[i].name));
            for (int i = 0; i < R.nsoft; i++) fprintf(f, "SoftOption|%u|%u|%s|%s\n", R.soft[i].num, R.soft[i].sw, clean(R.soft[i].model), clean(R.soft[i].name));
            for (int i = 0; i < R.nsoftlic; i++) fprintf(f, "SoftLicense|%s|%s|%s\n", clean(R.softlic[i].serial), clean(R.softlic[i].model), clean(R.softlic[i].name));
            for (int i = 0; i < R.nsglic; i++) {
                SGLIC *x = &R.sglic[i];
                fprintf(f, "SGWaveLicense|%s|%s|%s|%s\n", clean(x->serial), clean(x->model), clean(x->name), clean(x->ver));
            }
            fprintf(f, "HouresWorked|%u\n", R.hours);
            for (int i = 0; i < R.nsw; i++) fprintf(f, "Switch|%s|%u|%u\n", clean(R.sw[i].name), R.sw[i].count, R.sw[i].exchange);
            if (R.hascal) fprintf(f, "CalFinal|%u|%s\n", R.cal.temp, clean(R.cal.timeofday));
            if (R.hascopy) {
                fprintf(f, "CopySetup");
                for (int i = 0; i < NCOPY; i++) fprintf(f, "|%d", R.copy[i]);
                fprintf(f, "\n");
            }
            for (int i = 0; i < MAXPARAM; i++) if (R.param[i]) fprintf(f, "CommonParam|%d|%lld\n", i, R.param[i]);
            fprintf(f, "OSAInfo|%lld|%lld\n", R.measphase, R.drive);
            for (int i = 0; i < MAXBOARD; i++) if (R.hasboard[i]) {
                BOARD *x = &R.board[i];
                fprintf(f, "Board|%d|%d|%d|%s|%s|%s\n", i, x->enabled, x->slot, clean(x->name), clean(x->version), clean(x->reserve));
            }
            if (fclose(f) != 0) ret = 0;
        }
    }
    if (fd >= 0) close(fd);
    fd = -1;
    pthread_mutex_unlock(&mu);
    return ret;
}

/* ---- control object ---- */

BOOL DCNTL_Create(INST *inst)
{
    pthread_mutex_lock(&mu);
    inst->uiDCntlLib = ++lastInstance;
    pthread_mutex_unlock(&mu);
    return 1;
}
BOOL DCNTL_Open_FromCshop(INST inst) { return inst.uiDCntlLib != 0; }
BOOL DCNTL_Close(INST inst) { return inst.uiDCntlLib != 0; }
BOOL DCNTL_Terminate(INST *inst)
{
    BOOL ok = inst->uiDCntlLib != 0;
    inst->uiDCntlLib = 0;
    return ok;
}
void DCNTL_TimeStart(INST inst) { clock_gettime(CLOCK_MONOTONIC, &timers[inst.uiDCntlLib % 64]); }
/* Milliseconds since TimeStart on this instance. */
unsigned int DCNTL_TimeStop(INST inst)
{
    struct timespec now, *t = &timers[inst.uiDCntlLib % 64];
    clock_gettime(CLOCK_MONOTONIC, &now);
    return (unsigned int)((now.tv_sec - t->tv_sec) * 1000 + (now.tv_nsec - t->tv_nsec) / 1000000);
}
/* Creates the record file when there is none; existing records stay. */
BOOL DCNTL_DCntlLibInitDataCreate(INST inst) { VALID(inst); begin(); return end(1, 1); }

/* ---- product information ---- */

BOOL DCNTL_SetProductInfo(INST inst, PRODUCT p) { VALID(inst); begin(); R.product = p; R.hasproduct = 1; return end(1, 1); }
BOOL DCNTL_GetProductInfo(INST inst, PRODUCT *p) { VALID(inst); begin(); if (R.hasproduct) *p = R.product; return end(R.hasproduct, 0); }

#define PRODUCT_FIELD(Name, f) \
    BOOL DCNTL_SetProduct##Name(INST inst, const char *s) { VALID(inst); begin(); CPY(R.product.f, s); R.hasproduct = 1; return end(1, 1); } \
    BOOL DCNTL_GetProduct##Name(INST inst, char *buf) { VALID(inst); begin(); if (R.hasproduct) strcpy(buf, R.product.f); return end(R.hasproduct, 0); }
PRODUCT_FIELD(NameOfArticle, article)
PRODUCT_FIELD(ModelName, model)
PRODUCT_FIELD(Classif, classif)
PRODUCT_FIELD(SerialNum, serial)
PRODUCT_FIELD(UsbVendorID, vendor)
PRODUCT_FIELD(UsbProductID, product)
PRODUCT_FIELD(UsbSerialNumber, usbserial)

/* All record tables share one data version; the callers' buffers hold 16 characters. */
static BOOL dataver(INST inst, char *buf) { VALID(inst); begin(); strcpy(buf, R.datver); return end(1, 0); }
BOOL DCNTL_GetProductInfoDataVer(INST inst, char *buf) { return dataver(inst, buf); }
BOOL DCNTL_GetHardOptinDataVer(INST inst, char *buf) { return dataver(inst, buf); }
BOOL DCNTL_GetSoftOptinDataVer(INST inst, char *buf) { return dataver(inst, buf); }
BOOL DCNTL_GetSoftLicenseDataVer(INST inst, char *buf) { return dataver(inst, buf); }
BOOL DCNTL_GetSGWaveLicenseDataVer(INST inst, char *buf) { return dataver(inst, buf); }

BOOL DCNTL_SetBoardInformation(INST inst, int i, BOARD b)
{
    VALID(inst);
    if (i < 0 || i >= MAXBOARD) return 0;
    begin(); R.board[i] = b; R.hasboard[i] = 1; return end(1, 1);
}
BOOL DCNTL_GetBoardInformation(INST inst, int i, BOARD *b)
{
    VALID(inst);
    if (i < 0 || i >= MAXBOARD) return 0;
    begin(); if (R.hasboard[i]) *b = R.board[i]; return end(R.hasboard[i], 0);
}

/* ---- options: hard options are keyed by number, soft options by number and model name ---- */

static int findopt(OPTION *t, int n, unsigned int num, const char *model)
{
    for (int i = 0; i < n; i++) if (t[i].num == num && (!model || !strcasecmp(t[i].model, model))) return i;
    return -1;
}
static BOOL addopt(OPTION *t, int *n, OPTION o, int soft)
{
    if (*n >= MAXN || findopt(t, *n, o.num, soft ? o.model : NULL) >= 0) return 0;
    t[(*n)++] = o;
    return 1;
}
static BOOL delopt(OPTION *t, int *n, int i)
{
    if (i < 0) return 0;
    memmove(&t[i], &t[i + 1], (size_t)(--*n - i) * sizeof *t);
    return 1;
}
/* An option is in force when it is stored and switched on (shown or not). */
static int optOn(OPTION *t, int n, unsigned int num, const char *model)
{
    int i = findopt(t, n, num, model);
    return i >= 0 && (t[i].sw == SW_ON || t[i].sw == SW_NODISP_ON);
}

BOOL DCNTL_AddHardOptionInfo(INST inst, OPTION o) { VALID(inst); begin(); BOOL r = addopt(R.hard, &R.nhard, o, 0); return end(r, 1); }
BOOL DCNTL_AddSoftOptionInfo(INST inst, OPTION o) { VALID(inst); begin(); BOOL r = addopt(R.soft, &R.nsoft, o, 1); return end(r, 1); }
BOOL DCNTL_UpdateHardOptionInfo(INST inst, unsigned int num, unsigned int sw)
{
    VALID(inst); begin();
    int i = findopt(R.hard, R.nhard, num, NULL);
    if (i >= 0) R.hard[i].sw = sw;
    return end(i >= 0, 1);
}
BOOL DCNTL_UpdateSoftOptionInfo(INST inst, unsigned int num, const char *model, unsigned int sw)
{
    VALID(inst); begin();
    int i = findopt(R.soft, R.nsoft, num, model ? model : "");
    if (i >= 0) R.soft[i].sw = sw;
    return end(i >= 0, 1);
}
BOOL DCNTL_GetHardOptionInfo(INST inst, unsigned int num, OPTION *o)
{
    VALID(inst); begin();
    int i = findopt(R.hard, R.nhard, num, NULL);
    if (i >= 0) *o = R.hard[i];
    return end(i >= 0, 0);
}
BOOL DCNTL_GetSoftOptionInfo(INST inst, unsigned int num, const char *model, OPTION *o)
{
    VALID(inst); begin();
    int i = findopt(R.soft, R.nsoft, num, model ? model : "");
    if (i >= 0) *o = R.soft[i];
    return end(i >= 0, 0);
}
/* By position, 1 to the count. */
BOOL CS_GetHardOption(INST inst, unsigned int pos, OPTION *o)
{
    VALID(inst); begin();
    BOOL r = pos >= 1 && pos <= (unsigned int)R.nhard;
    if (r) *o = R.hard[pos - 1];
    return end(r, 0);
}
BOOL CS_GetSoftOption(INST inst, unsigned int pos, OPTION *o)
{
    VALID(inst); begin();
    BOOL r = pos >= 1 && pos <= (unsigned int)R.nsoft;
    if (r) *o = R.soft[pos - 1];
    return end(r, 0);
}
BOOL DCNTL_DeleteHardOptionInfo(INST inst, unsigned int num) { VALID(inst); begin(); BOOL r = delopt(R.hard, &R.nhard, findopt(R.hard, R.nhard, num, NULL)); return end(r, 1); }
BOOL DCNTL_DeleteSoftOptionInfo(INST inst, unsigned int num, const char *model)
{
    VALID(inst); begin();
    BOOL r = delopt(R.soft, &R.nsoft, findopt(R.soft, R.nsoft, num, model ? model : ""));
    return end(r, 1);
}
BOOL DCNTL_GetHardOptinCount(INST inst, unsigned short *n) { VALID(inst); begin(); *n = (unsigned short)R.nhard; return end(1, 0); }
BOOL DCNTL_GetSoftOptinCount(INST inst, unsigned short *n) { VALID(inst); begin(); *n = (unsigned short)R.nsoft; return end(1, 0); }
BOOL DCNTL_IsHardOptionNum(INST inst, unsigned int num) { VALID(inst); begin(); return end(optOn(R.hard, R.nhard, num, NULL), 0); }
BOOL DCNTL_IsSoftOptionNum(INST inst, unsigned int num, const char *model)
{
    VALID(inst); begin();
    return end(optOn(R.soft, R.nsoft, num, model ? model : ""), 0);
}
/* A recalled setting that had the option off needs nothing; one that had it on needs it on now. */
BOOL DCNTL_IsRecallHardOptionNum(INST inst, unsigned int num, int sw)
{
    VALID(inst);
    if (sw == SW_OFF || sw == SW_NODISP_OFF) return 1;
    if (sw != SW_ON && sw != SW_NODISP_ON) return 0;
    begin();
    return end(optOn(R.hard, R.nhard, num, NULL), 0);
}

/* ---- licences, keyed by their model name; only stored ones are held ---- */

#define LICENSE_TABLE(Kind, T, tab, n) \
    static int find##Kind(const char *model) \
    { \
        for (int i = 0; model && i < R.n; i++) if (!strcmp(R.tab[i].model, model)) return i; \
        return -1; \
    } \
    /* A licence with a stored model name replaces the stored one. */ \
    BOOL DCNTL_Add##Kind##LicenseInfo(INST inst, T l) \
    { \
        VALID(inst); begin(); \
        int i = find##Kind(l.model); \
        if (i < 0 && R.n < MAXN) i = R.n++; \
        if (i >= 0) R.tab[i] = l; \
        return end(i >= 0, 1); \
    } \
    BOOL DCNTL_Get##Kind##LicenseInfo(INST inst, const char *model, T *l) \
    { \
        VALID(inst); begin(); \
        int i = find##Kind(model); \
        if (i >= 0) *l = R.tab[i]; \
        return end(i >= 0, 0); \
    } \
    BOOL CS_Get##Kind##LicenseInfo(INST inst, unsigned short pos, T *l) \
    { \
        VALID(inst); begin(); \
        BOOL r = pos >= 1 && pos <= R.n; \
        if (r) *l = R.tab[pos - 1]; \
        return end(r, 0); \
    } \
    BOOL DCNTL_Delete##Kind##LicenseInfo(INST inst, const char *model) \
    { \
        VALID(inst); begin(); \
        int i = find##Kind(model); \
        if (i >= 0) memmove(&R.tab[i], &R.tab[i + 1], (size_t)(--R.n - i) * sizeof(T)); \
        return end(i >= 0, 1); \
    } \
    BOOL DCNTL_Get##Kind##LicenseCount(INST inst, unsigned short *c) { VALID(inst); begin(); *c = (unsigned short)R.n; return end(1, 0); } \
    BOOL DCNTL_Is##Kind##LicenseName(INST inst, const char *model) { VALID(inst); begin(); return end(find##Kind(model) >= 0, 0); }
LICENSE_TABLE(Soft, SOFTLIC, softlic, nsoftlic)
LICENSE_TABLE(SGWave, SGLIC, sglic, nsglic)

/* ---- running time and switch counters ---- */

BOOL DCNTL_GetHouresWorked(INST inst, unsigned int *h) { VALID(inst); begin(); *h = R.hours; return end(1, 0); }
BOOL DCNTL_SetHouresWorked(INST inst, unsigned int h) { VALID(inst); begin(); R.hours = h; return end(1, 1); }
BOOL DCNTL_GetAccumuInfoSwitchCount(INST inst, unsigned short *n) { VALID(inst); begin(); *n = (unsigned short)R.nsw; return end(1, 0); }
BOOL CS_GetAccumuInfoSwitch(INST inst, unsigned short pos, SWITCH *s)
{
    VALID(inst); begin();
    BOOL r = pos >= 1 && pos <= R.nsw;
    if (r) *s = R.sw[pos - 1];
    return end(r, 0);
}
BOOL DCNTL_UpdateSwitchNumOfTimeChange(INST inst, const char *name, unsigned int count)
{
    VALID(inst); begin();
    int i = R.nsw - 1;
    while (i >= 0 && (!name || strcmp(R.sw[i].name, name))) i--;
    if (i >= 0) R.sw[i].count = count;
    return end(i >= 0, 1);
}

/* ---- calibration status ---- */

BOOL DCNTL_GetCalFinalInfo(INST inst, CALFINAL *c) { VALID(inst); begin(); if (R.hascal) *c = R.cal; return end(R.hascal, 0); }

/* ---- copy setup ---- */

#define COPY_FIELD(Name, i, T) \
    BOOL DCNTL_Set##Name(INST inst, T v) { VALID(inst); begin(); R.copy[i] = v; R.hascopy = 1; return end(1, 1); } \
    BOOL DCNTL_Get##Name(INST inst, T *v) { VALID(inst); begin(); if (R.hascopy) *v = (T)R.copy[i]; return end(R.hascopy, 0); }
COPY_FIELD(PicClassif, PIC, int)
COPY_FIELD(FileNamingRule, NAMING, int)
COPY_FIELD(StoringPlace, PLACE, int)
COPY_FIELD(InfoClassIf, INFO, int)
COPY_FIELD(MaxNumOfStorFiles, MAXFILES, unsigned short)
COPY_FIELD(SoundInfo, SOUND, int)
COPY_FIELD(ColorInfo, COLOR, int)
COPY_FIELD(MaintenanceMode, MAINTE, int)

/* ---- common parameters (row 0 reference signal, row 1 external reference frequency) ---- */

int DCNTL_Get_Common_Param(INST inst, int row)
{
    if (inst.uiDCntlLib == 0 || row < 0 || row >= MAXPARAM) return -1;
    begin();
    int v = (int)R.param[row];
    end(1, 0);
    return v;
}
BOOL DCNTL_Set_Common_Param(INST inst, int row, long long v)
{
    VALID(inst);
    if (row < 0 || row >= MAXPARAM) return 0;
    begin(); R.param[row] = v; return end(1, 1);
}
BOOL DCNTL_Preset_Common_Param(INST inst) { VALID(inst); begin(); memset(R.param, 0, sizeof R.param); return end(1, 1); }
int DCNTL_Get_ReferenceSignal(INST inst) { return DCNTL_Get_Common_Param(inst, 0); }
BOOL DCNTL_Set_ReferenceSignal(INST inst, long long v) { return DCNTL_Set_Common_Param(inst, 0, v); }
int DCNTL_Get_ExternalReferenceFrequency(INST inst) { return DCNTL_Get_Common_Param(inst, 1); }
BOOL DCNTL_Set_ExternalReferenceFrequency(INST inst, long long v) { return DCNTL_Set_Common_Param(inst, 1, v); }

/* ---- OSA information ---- */

BOOL DCNTL_SetOSAInfoMeasPhase(INST inst, long long v) { VALID(inst); begin(); R.measphase = v; return end(1, 1); }
BOOL DCNTL_GetOSAInfoMeasPhase(INST inst, long long *v) { VALID(inst); begin(); *v = R.measphase; return end(1, 0); }
BOOL DCNTL_SetOSAInfoDrive(INST inst, long long v) { VALID(inst); begin(); R.drive = v; return end(1, 1); }
BOOL DCNTL_GetOSAInfoDrive(INST inst, long long *v) { VALID(inst); begin(); *v = R.drive; return end(1, 0); }

/* ---- flash ROM: the records above are the data package; no raw blocks or calibration files ---- */

BOOL DCNTL_FlashROMIntialize(INST inst) { return inst.uiDCntlLib != 0; }
BOOL DCNTL_FlashROMDataPackageRead(INST inst) { return inst.uiDCntlLib != 0; }
BOOL DCNTL_FlashROMDataPackageWrite(INST inst) { return inst.uiDCntlLib != 0; }
BOOL DCNTL_FlashROMBlockRead(INST inst, int block) { return 0; }
BOOL DCNTL_FlashROMBlockWrite(INST inst, int block) { return 0; }
BOOL DCNTL_FlashROMSaBaseRead(INST inst) { return 0; }
BOOL DCNTL_FlashROMSaBaseWrite(INST inst) { return 0; }
BOOL DCNTL_SaCalFileRead(INST inst) { return 0; }
BOOL DCNTL_SaCalFileWrite(INST inst) { return 0; }
BOOL DCNTL_FlashROMSgRead(INST inst) { return 0; }
BOOL DCNTL_FlashROMSgWrite(INST inst) { return 0; }
BOOL DCNTL_FlashROMSgRead_ForStruct(INST inst, int index) { return 0; }
BOOL DCNTL_FlashROMSgWrite_ForStruct(INST inst, int index) { return 0; }

/* ---- calibration tables: none are held, so every read and write answers FALSE ---- */

BOOL DCNTL_GetCalRbw(INST inst, void *rbw) { return 0; }
BOOL DCNTL_CalSaCal_All_Refresh(INST inst) { return 0; }

#define CAL(Name) \
    BOOL DCNTL_Set_##Name(INST inst, void *table, int version) { return 0; } \
    BOOL DCNTL_Get_##Name(INST inst, void *table, int *version) { return 0; }
#define CAL2(Name) \
    BOOL DCNTL_Set_##Name(INST inst, void *table1, void *table2, int version) { return 0; } \
    BOOL DCNTL_Get_##Name(INST inst, void *table1, void *table2, int *version) { return 0; }
CAL(CalSaBase_Band0LFreqResInfo) CAL(CalSaBase_Band0LPAmpFreqResInfo) CAL(CalSaBase_Band0LHpfFreqResInfo)
CAL(CalSaBase_CalBand0LRefFreqResInfo) CAL(CalSaBase_CalBand0RefFreqResInfo) CAL(CalSaBase_Band0FreqResInfo)
CAL(CalSaBase_Band0PampFreqResInfo) CAL(CalSaBase_Band0HPFFreqResInfo)
CAL(CalSaBase_Band1LFreqResInfo) CAL(CalSaBase_Band1LTHFreqResInfo) CAL(CalSaBase_Band1LPAmpFreqResInfo) CAL(CalSaBase_Band1LPAmpTHFreqResInfo)
CAL(CalSaBase_Band1MinusFreqResInfo) CAL(CalSaBase_Band1MinusTHFreqResInfo) CAL(CalSaBase_Band1MinusPAmpFreqResInfo) CAL(CalSaBase_Band1MinusPAmpTHFreqResInfo)
CAL(CalSaBase_Band1PlusFreqResInfo) CAL(CalSaBase_Band1PlusTHFreqResInfo) CAL(CalSaBase_Band1PlusPAmpFreqResInfo) CAL(CalSaBase_Band1PlusPAmpTHFreqResInfo)
CAL(CalSaBase_Band2MinusFreqResInfo) CAL(CalSaBase_Band2MinusTHFreqResInfo) CAL(CalSaBase_Band2MinusPAmpFreqResInfo) CAL(CalSaBase_Band2MinusPAmpTHFreqResInfo)
CAL(CalSaBase_Band2PlusFreqResInfo) CAL(CalSaBase_Band2PlusTHFreqResInfo) CAL(CalSaBase_Band2PlusPAmpFreqResInfo) CAL(CalSaBase_Band2PlusPAmpTHFreqResInfo)
CAL(CalSaBase_SAttFreqResInfo) CAL(CalSaBase_IfStepAmpErrInfo) CAL(CalSaBase_CalPreFilterSwDeviation) CAL(CalSaBase_CalPAmpFreqResInfo)
CAL(CalSaBase_IfFreqResInfo) CAL(CalSaBase_WideIfFreqResInfo) CAL(CalSaBase_ZeroBeatCancel) CAL(CalSaBase_FirstLocalGain)
CAL(CalSaBase_VAttValue) CAL(CalSaBase_RefClockAdjustValue) CAL(CalSaBase_NoiseCalInfo) CAL(CalSaBase_MixerBiasInfo)
CAL(CalSaBase_PreselectorValue) CAL(CalSaBase_VAttErrorInfo) CAL(CalSaBase_MixerBias2Info) CAL(CalSaBase_OptVAttErrorInfo)
CAL(CalSaBase_WideIfErrorValue) CAL(CalSaBase_CalBand0LRefPAmpFreqResInfo) CAL(CalSaBase_CalBand0RefPampFreqResInfo)
CAL(CalSaBase_WideBand0FreqResInfo) CAL(CalSaBase_WideBand0PAmpFreqResInfo) CAL(CalSaBase_CalWideBand0RefFreqResInfo)
CAL(CalSaBase_CalWideBand0RefPAmpFreqResInfo) CAL(CalSaBase_PAmpZeroBeatCancel)
CAL(CalSaCal_CalBand0LRefFreqResInfo) CAL(CalSaCal_CalBand0RefFreqResInfo) CAL(CalSaCal_CalPAmpFreqResInfo) CAL(CalSaCal_IfStepAmpErrInfo)
CAL(CalSaCal_PreFilterSwDeviation) CAL(CalSaCal_IfFreqResInfo) CAL(CalSaCal_WideIfFreqResInfo) CAL(CalSaCal_ZeroBeatCancel)
CAL(CalSaCal_YtfPreselectorValue) CAL(CalSaCal_RefClockAdjustValue) CAL(CalSaCal_VAttErrorInfo) CAL(CalSaCal_OptVAttErrorInfo)
CAL(CalSaCal_CalBand0LRefPAmpFreqResInfo) CAL(CalSaCal_CalBand0RefPampFreqResInfo) CAL(CalSaCal_WideIfErrorValue)
CAL(CalSaCal_CalWideBand0RefFreqResInfo) CAL(CalSaCal_CalWideBand0RefPAmpFreqResInfo) CAL(CalSaCal_PAmpZeroBeatCancel)
CAL(CalSgBase_CompAmpBalance) CAL(CalSgBase_CompOrthogonal) CAL(CalSgBase_CompCarrierLeak)
CAL2(CalSgBase_CompStepAtt) CAL2(CalSgBase_CompAlcAtt)
