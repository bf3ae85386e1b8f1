/* Stand-in for OsaMeas.dll, the optical spectrum analyzer's measurement engine (optics, sweep
 * hardware and analysis library) behind OsaClassLibrary's MeasDocInterfaceWrapperOSA.cs. It simulates the
 * instrument: the light at the input is the list of signals in OsaMeasSignals.txt (wavelength nm,
 * level dBm, width nm; "floor" sets the noise floor in dBm), found through $OSAMEAS_SIGNALS, in
 * "./Optical Spectrum Analyzer Common/" of the working folder, or in the runtime folder beside
 * this library (bin/native/../Optical Spectrum Analyzer Common/ or ../../runtime/...).
 * A sweep samples that light through the set resolution over the set wavelength range.
 * Units of the values the document passes in:
 *   OSA_SET_PARAMS: nMeasureType = MeasPhaseList value (2 single, 3 repeat, 4 interval, 5 auto
 *   measure, 7 power monitor; others sweep once), Wave in pm, nRes = ResList index, nPoints =
 *   SamplingPointTable index (or a point count above 9), nSmoothing = SmoothList index,
 *   Calib.nWlOffset in 10 pm, Calib.nLevelOffset in 0.01 dB.
 *   Cut/slice levels in 0.1 dB, k factors and losses/offsets in 0.01, spans and distances of
 *   OSA_TEST_PARAMS in 10 pm (the document parameters' own units).
 *   SetSearchParams: PeakDipList value (1 peak, 2 dip), plus 0x10 for peak-to-peak.
 * Results follow the converters of OsaClassLibrary's Result*.cs (see OsaMeasAnalysis.c). */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <math.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>
#include "OsaMeas.h"

enum { NOTICE_TRACE = 0, NOTICE_CALC = 1, NOTICE_PWR_MONI = 2 };
enum { TR_START = 1, TR_UPDATE = 2, TR_END = 4 };
enum { CALC_SEARCH = 1, CALC_ANAL = 2, CALC_TEST = 4, CALC_PEAK = 8, CALC_SEARCH_PP = 0x10,
       CALC_AUTO_MEAS = 0x100, CALC_SWEEP_EXPIRE = 0x1000, CALC_END_STATUS = 0x10000 };
/* OPT_STATUS_EVENT */
enum { EV_INI_END = 2, EV_ALG_END = 3, EV_CAL_END = 4, EV_OFF_END = 5, EV_RES_CAL = 8,
       EV_ZERO_CAL = 11, EV_REFRESH_CAL = 12 };
enum { PH_REPEAT = 3, PH_INTERVAL = 4, PH_AUTO = 5, PH_PWR_MONI = 7 };

static const int points_table[] = { 51, 101, 251, 501, 1001, 2001, 5001, 10001, 20001, 50001 };
static const double res_table[] = { 1.0, 0.5, 0.2, 0.1, 0.07, 0.05, 0.03 };

double resolution_nm(int index)
{
    return res_table[index < 0 || index > 6 ? 3 : index];
}

static int points_of(int v)
{
    if (v >= 0 && v < 10) return points_table[v];
    return v < 2 ? 2 : v > MAXPT ? MAXPT : v;
}

double tr_wl(const Tr *t, double i)
{
    return t->n > 1 ? t->w0 + (t->w1 - t->w0) * i / (t->n - 1) : t->w0;
}

int trace_of(Sess *s, int no, Tr *t)
{
    if (no >= NTR) no -= NTR;                 /* +10 addresses the air/vacuum corrected trace */
    if (no < 0 || no >= NTR || s->npt[no] < 2) return 0;
    t->L = s->lev[no]; t->n = s->npt[no]; t->w0 = s->w0[no]; t->w1 = s->w1[no];
    return 1;
}

/* ---- the light at the input ---- */

typedef struct { double wl, dbm, width; } Signal;

static FILE *open_signals(void)
{
    const char *name = "OsaMeasSignals.txt", *env = getenv("OSAMEAS_SIGNALS");
    char path[4096];
    Dl_info info;
    FILE *f;
    if (env && *env) return fopen(env, "r");
    snprintf(path, sizeof path, "./Optical Spectrum Analyzer Common/%s", name);
    if ((f = fopen(path, "r"))) return f;
    if (dladdr((void *)open_signals, &info) && info.dli_fname) {
        char dir[4000];
        snprintf(dir, sizeof dir, "%s", info.dli_fname);
        char *slash = strrchr(dir, '/');
        if (slash) *slash = 0; else strcpy(dir, ".");
        snprintf(path, sizeof path, "%s/../Optical Spectrum Analyzer Common/%s", dir, name);
        if ((f = fopen(path, "r"))) return f;
        snprintf(path, sizeof path, "%s/../../runtime/Optical Spectrum Analyzer Common/%s", dir, name);
        if ((f = fopen(path, "r"))) return f;
    }
    return NULL;
}

static int read_signals(Sess *s, Signal *sig, int max, double *floor_dbm)
{
    char line[256];
    int n = 0;
    FILE *f = open_signals();
    *floor_dbm = -90.0;
    if (!f) {
        if (s->chr) s->chr(s->ctx, 0, "OsaMeas: OsaMeasSignals.txt not found, no light at the input");
        return 0;
    }
    while (fgets(line, sizeof line, f) && n < max) {
        double a, b, c = 0.01;
        if (sscanf(line, " floor %lf", &a) == 1) *floor_dbm = a;
        else if (sscanf(line, " %lf %lf %lf", &a, &b, &c) >= 2) {
            sig[n].wl = a; sig[n].dbm = b; sig[n].width = c > 0 ? c : 0.001; n++;
        }
    }
    fclose(f);
    return n;
}

/* One sweep: each point holds the highest level the resolution filter passes while it is within
 * the point's sampling interval (a signal of total power P and width w shows P*r/sqrt(w^2+r^2) at
 * its centre), over the noise floor. */
static int measure(Sess *s, const OSA_SET_PARAMS *p, double *out, double *w0, double *w1)
{
    Signal sig[64];
    double floor_dbm, res = resolution_nm(p->VideoBand.nRes);
    int ns = read_signals(s, sig, 64, &floor_dbm);
    int n = points_of(p->VideoBand.nPoints), k = p->VideoBand.nSmoothing;
    double a = p->Wave.lStartWavelength / 1000.0, b = p->Wave.lStopWavelength / 1000.0;
    double woff = p->Calib.nWlOffset / 100.0, loff = p->Calib.nLevelOffset / 100.0;
    if (b < a || (a == 0 && b == 0)) {
        double c = p->Wave.lCenterWave / 1000.0, sp = p->Wave.lSpanWavelength / 1000.0;
        a = c - sp / 2; b = c + sp / 2;
    }
    double step = n > 1 ? (b - a) / (n - 1) : 0;
    for (int i = 0; i < n; i++) {
        double x = a + step * i, mw = pow(10, floor_dbm / 10) * (0.8 + 0.4 * rand_r(&s->seed) / RAND_MAX);
        for (int j = 0; j < ns; j++) {
            double we = sqrt(sig[j].width * sig[j].width + res * res);
            double d = fabs(x - sig[j].wl - woff) - step / 2;
            if (d < 0) d = 0;
            mw += pow(10, sig[j].dbm / 10) * res / we * exp(-4 * M_LN2 * d * d / (we * we));
        }
        out[i] = 10 * log10(mw) + loff;
    }
    if (k > 0 && k <= 5) {                    /* SmoothList: moving average over 2k+1 points */
        double *tmp = malloc(sizeof(double) * n);
        for (int i = 0; i < n; i++) {
            double sum = 0; int c = 0;
            for (int j = i - k; j <= i + k; j++) if (j >= 0 && j < n) { sum += out[j]; c++; }
            tmp[i] = sum / c;
        }
        memcpy(out, tmp, sizeof(double) * n);
        free(tmp);
    }
    *w0 = a; *w1 = b;
    return n;
}

/* The new sweep goes into each Write trace through its storage mode (in the Opt Amp tests only
 * into the trace area that Write to names: Pin, Pout or Pase); Calculate traces are recomputed as
 * trace1 - trace2 (dB). Returns 1 when a sweep average count has just expired. */
static int store_sweep(Sess *s, const double *fresh, int n, double a, double b)
{
    int expired = 0, app = s->tst.nApplicationType, w = app == 5 ? s->tst.OptAmp.nWrite : s->tst.OptAmpMulti.nWrite;
    int target = app == 5 ? (w == 0 ? s->tst.OptAmp.nPin : w == 1 ? s->tst.OptAmp.nPout : s->tst.OptAmp.nPase)
               : app == 8 ? (w == 0 ? s->tst.OptAmpMulti.nPin : s->tst.OptAmpMulti.nPout) : -1;
    for (int t = 0; t < NTR; t++) {
        if (target >= 0 ? t != target : s->tp.nTraceType[t] != 0) continue;
        int mode = s->tp.nStrageMode[t], count = s->tp.nSweepAverage[t] > 0 ? s->tp.nSweepAverage[t] : 1;
        if (s->npt[t] != n || s->w0[t] != a || s->w1[t] != b) s->avg[t] = 0;
        for (int i = 0; i < n; i++) {
            double o = s->lev[t][i], v = fresh[i];
            if (s->avg[t] > 0 && mode == 1 && o > v) v = o;
            if (s->avg[t] > 0 && mode == 2 && o < v) v = o;
            if (s->avg[t] > 0 && mode == 3) {
                int k = s->avg[t] < count ? s->avg[t] + 1 : count;
                v = 10 * log10((pow(10, o / 10) * (k - 1) + pow(10, v / 10)) / k);
            }
            s->lev[t][i] = v;
        }
        s->npt[t] = n; s->w0[t] = a; s->w1[t] = b;
        s->avg[t]++;
        if (mode == 3 && s->avg[t] == count) expired = 1;
        s->expire[t] = mode != 3 || s->avg[t] >= count;
    }
    for (int t = 0; t < NTR; t++) {
        int p = s->tp.nCalculateTrace1[t], q = s->tp.nCalculateTrace2[t];
        if (s->tp.nTraceType[t] != 2 || p < 0 || p >= NTR || q < 0 || q >= NTR || s->npt[p] != s->npt[q]) continue;
        for (int i = 0; i < s->npt[p]; i++) s->lev[t][i] = s->lev[p][i] - s->lev[q][i];
        s->npt[t] = s->npt[p]; s->w0[t] = s->w0[p]; s->w1[t] = s->w1[p]; s->avg[t] = 1; s->expire[t] = 1;
    }
    return expired;
}

static void nap(int ms)
{
    struct timespec ts = { ms / 1000, (ms % 1000) * 1000000L };
    nanosleep(&ts, NULL);
}

/* Waits ms while not suspended; returns 0 when this sweep (generation gen) was stopped. */
static int wait_running(Sess *s, int gen, int ms)
{
    for (int left = ms; ; left -= 10) {
        pthread_mutex_lock(&s->mu);
        while (s->suspend && !s->stop && s->gen == gen) pthread_cond_wait(&s->cv, &s->mu);
        int stop = s->stop || s->gen != gen;
        pthread_mutex_unlock(&s->mu);
        if (stop) return 0;
        if (left <= 0) return 1;
        nap(10);
    }
}

static void post_calc(Sess *s, int expired)
{
    int calc[] = { CALC_SEARCH, CALC_SEARCH_PP, CALC_ANAL, CALC_TEST, CALC_PEAK, CALC_AUTO_MEAS, CALC_SWEEP_EXPIRE };
    int on[] = { (s->search & 0xf) != 0, (s->search & 0x10) != 0, s->ap.nAnalysisType != 0,
                 s->tst.nApplicationType != 0, s->tp.nNormalize != 0, s->sp.nMeasureType == PH_AUTO, expired };
    for (int i = 0; i < 7; i++) if (on[i]) s->meas(s->ctx, NOTICE_CALC, calc[i]);
    s->meas(s->ctx, NOTICE_CALC, CALC_END_STATUS);
}

static void *sweep_thread(void *arg)
{
    Sess *s = arg;
    double *fresh = malloc(sizeof(double) * MAXPT);
    pthread_mutex_lock(&s->mu);
    int phase = s->sp.nMeasureType, gen = s->gen;
    pthread_mutex_unlock(&s->mu);
    do {
        if (phase == PH_PWR_MONI) {
            if (!wait_running(s, gen, 200)) break;
            s->meas(s->ctx, NOTICE_PWR_MONI, 0);
            continue;
        }
        double a, b;
        s->meas(s->ctx, NOTICE_TRACE, TR_START);
        pthread_mutex_lock(&s->mu);
        OSA_SET_PARAMS p = s->sp;
        pthread_mutex_unlock(&s->mu);
        int n = measure(s, &p, fresh, &a, &b);
        if (!wait_running(s, gen, 120 + n / 100)) break;    /* long enough for a trace update before the end */
        pthread_mutex_lock(&s->mu);
        int current = s->gen == gen, expired = current && store_sweep(s, fresh, n, a, b);
        pthread_mutex_unlock(&s->mu);
        if (!current) break;
        s->meas(s->ctx, NOTICE_TRACE, TR_UPDATE);
        s->meas(s->ctx, NOTICE_TRACE, TR_END);
        post_calc(s, expired);
    } while ((phase == PH_REPEAT || phase == PH_INTERVAL || phase == PH_PWR_MONI) && wait_running(s, gen, 0));
    free(fresh);
    __sync_fetch_and_sub(&s->pending, 1);
    return NULL;
}

/* ---- notices that come a moment after the call (calibrations, re-calculation) ---- */

typedef struct { Sess *s; int kind, detail, slot, calc; } Later;

static void *later_thread(void *arg)
{
    Later *l = arg;
    nap(l->calc ? 5 : 100);
    if (l->calc) post_calc(l->s, 0);
    else if (l->slot < 0 || !l->s->cancel[l->slot]) l->s->opt(l->s->ctx, l->kind, l->detail);
    else if (l->kind == EV_ZERO_CAL) l->s->opt(l->s->ctx, l->kind, 2);   /* QZCAL_CANCEL */
    __sync_fetch_and_sub(&l->s->pending, 1);
    free(l);
    return NULL;
}

static int later(Sess *s, int kind, int slot, int calc)
{
    pthread_t th;
    Later *l;
    if (!s || s->closed) return -1;
    l = malloc(sizeof *l);
    *l = (Later){ s, kind, 0, slot, calc };
    if (slot >= 0) s->cancel[slot] = 0;
    __sync_fetch_and_add(&s->pending, 1);
    if (pthread_create(&th, NULL, later_thread, l)) { __sync_fetch_and_sub(&s->pending, 1); free(l); return -1; }
    pthread_detach(th);
    return 0;
}

/* ---- session ---- */

void *Measure_Open(void *ctx, MeasCB meas, MeasCB opt, CharCB chr)
{
    Sess *s = calloc(1, sizeof *s);
    s->ctx = ctx; s->meas = meas; s->opt = opt; s->chr = chr;
    pthread_mutex_init(&s->mu, NULL);
    pthread_cond_init(&s->cv, NULL);
    for (int t = 0; t < NTR; t++) s->lev[t] = calloc(MAXPT, sizeof(double));
    s->seed = (unsigned)time(NULL) ^ (unsigned)(size_t)s;
    return s;
}

void Measure_Initialize(Sess *s)
{
    if (!s) return;
    s->sp.Wave.lStartWavelength = 1500000; s->sp.Wave.lStopWavelength = 1600000;
    s->sp.VideoBand.nRes = 3; s->sp.VideoBand.nPoints = 4;
    for (int t = 1; t < NTR; t++) s->tp.nTraceType[t] = 3;     /* A writes, the others are blank */
}

/* Ends the running sweep. The sweep thread notices it within 10 ms (or when the notice handler
 * it is in returns) and ends by itself, so this never waits for a handler. */
int StopMeasureSweep(Sess *s)
{
    if (!s) return -1;
    pthread_mutex_lock(&s->mu);
    s->stop = 1; s->gen++;
    pthread_cond_broadcast(&s->cv);
    pthread_mutex_unlock(&s->mu);
    return 0;
}

/* Ends the session. Its memory stays: the platform terminates the document on the caller's
 * thread (OnNotifyAppMgr), so the document's own thread may still call this session for a
 * moment; it then starts no sweep or notice. */
void Measure_Close(Sess *s)
{
    if (!s) return;
    s->closed = 1;
    StopMeasureSweep(s);
    for (int i = 0; i < 500 && s->pending > 0; i++) nap(10);
}

int StartMeasureSweep(Sess *s)
{
    pthread_t th;
    if (!s) return -1;
    pthread_mutex_lock(&s->mu);
    if (s->closed) { pthread_mutex_unlock(&s->mu); return -1; }
    s->stop = 0; s->suspend = 0; s->gen++;
    __sync_fetch_and_add(&s->pending, 1);
    int err = pthread_create(&th, NULL, sweep_thread, s);
    if (err) __sync_fetch_and_sub(&s->pending, 1);
    else pthread_detach(th);
    pthread_mutex_unlock(&s->mu);
    return err ? -1 : 0;
}

int SuspendMeasure(Sess *s)
{
    if (!s) return -1;
    pthread_mutex_lock(&s->mu);
    s->suspend = 1;
    pthread_mutex_unlock(&s->mu);
    return 0;
}

int ResumeMeasure(Sess *s, const OSA_SET_PARAMS *p)
{
    if (!s) return -1;
    pthread_mutex_lock(&s->mu);
    if (p) s->sp = *p;
    s->suspend = 0;
    pthread_cond_broadcast(&s->cv);
    pthread_mutex_unlock(&s->mu);
    return 0;
}

int GetFIFOEmptySize(Sess *s)
{
    int used = 0;
    if (!s) return -1;
    for (int t = 0; t < NTR; t++) used += s->npt[t];
    return NTR * MAXPT - used;
}

int CalculateMeasure(Sess *s) { return later(s, 0, -1, 1); }

/* ---- calibrations: each posts its completion through the OptCallBack ---- */

int ExecuteInitializeOptUnit(Sess *s) { return later(s, EV_INI_END, -1, 0); }
int ExecuteInitializeCalib(Sess *s) { return later(s, EV_CAL_END, -1, 0); }
int ExecuteInitializeAdjustAxis(Sess *s) { return later(s, EV_ALG_END, -1, 0); }
int ExecuteResCal(Sess *s) { return later(s, EV_RES_CAL, 0, 0); }
int ExecuteInitializeResCal(Sess *s) { return later(s, EV_RES_CAL, 0, 0); }
int CancelResCal(Sess *s) { if (!s) return -1; s->cancel[0] = 1; return 0; }
int ExecuteZeroCal(Sess *s) { return later(s, EV_ZERO_CAL, 1, 0); }
int CancelZeroCal(Sess *s) { if (!s) return -1; s->cancel[1] = 1; return 0; }
int ExecuteRefreshSweepCal(Sess *s) { return later(s, EV_REFRESH_CAL, -1, 0); }
int ExecuteVideoAmpOffset(Sess *s) { return later(s, EV_OFF_END, -1, 0); }

/* Temperature (0.01 degC), pressure (0.001 hPa) and resolution K2 (0.001) of the last
 * calibration; the simulated room is the standard atmosphere. */
int ReadResultCalibration(Sess *s, int *temp, int *press, int *k2)
{
    if (!s) return -1;
    *temp = 2500; *press = 1013250; *k2 = 1000;
    return 0;
}

/* ---- settings ---- */

int SetParams(Sess *s, int mask, const OSA_SET_PARAMS *p)
{
    if (!s) return -1;
    pthread_mutex_lock(&s->mu);
    s->sp = *p;
    pthread_mutex_unlock(&s->mu);
    return 0;
}

#define SETTER(name, type, field) \
    int name(Sess *s, const type *p) { \
        if (!s) return -1; \
        pthread_mutex_lock(&s->mu); s->field = *p; pthread_mutex_unlock(&s->mu); \
        return 0; }
SETTER(SetTraceParams, OSA_TRACE_PARAMS, tp)
SETTER(SetGraphParams, OSA_GRAPH_PARAMS, gp)
SETTER(SetAnalysisParams, OSA_ANAL_PARAMS, ap)
SETTER(SetTestParams, OSA_TEST_PARAMS, tst)

int SetSearchParams(Sess *s, int type)
{
    if (!s) return -1;
    s->search = type;
    return 0;
}

/* ---- traces ---- */

int ReadResultTrace(Sess *s, int no, OSA_TRACE_RESULT *r, OSA_TRACE_DATA *data, int *status, int *mmi)
{
    Tr t;
    if (!s) return -1;
    pthread_mutex_lock(&s->mu);
    int ok = trace_of(s, no, &t), k = no % NTR;
    memset(r, 0, sizeof *r);
    if (ok) {
        for (int i = 0; i < t.n; i++) { data[i].dTraceData = t.L[i]; data[i].bTraceDataValid = 1; }
        r->nTraceDataLength = t.n;
        r->nAverageCounter = s->avg[k];
        r->bSweepCountExpire = s->expire[k];
    }
    *status = ok ? 0 : -1;
    *mmi = ok ? t.n : 0;
    pthread_mutex_unlock(&s->mu);
    return 0;
}

/* Stores a trace (e.g. a recalled one) over the range and point count of its trace parameters. */
int SetTrace(Sess *s, int no, const OSA_TRACE_DATA *data)
{
    if (!s || no < 0 || no >= NTR) return -1;
    pthread_mutex_lock(&s->mu);
    int n = points_of(s->tp.nPoints[no]);
    for (int i = 0; i < n; i++) s->lev[no][i] = data[i].dTraceData;
    s->npt[no] = n; s->avg[no] = 1; s->expire[no] = 1;
    s->w0[no] = s->tp.lStartWavelength[no] / 1000.0; s->w1[no] = s->tp.lStopWavelength[no] / 1000.0;
    pthread_mutex_unlock(&s->mu);
    return 0;
}

int ClearTrace(Sess *s, const int *which)
{
    if (!s) return -1;
    pthread_mutex_lock(&s->mu);
    for (int t = 0; t < NTR; t++) if (which[t]) { s->npt[t] = 0; s->avg[t] = 0; s->expire[t] = 0; }
    pthread_mutex_unlock(&s->mu);
    return 0;
}

/* Total input power as a power meter reads it, linear in mW (ResultPowerMonitor: /1000 -> W). */
int ReadResultPowerMonitor(Sess *s, OSA_PWRMONI_DATA *d, int *status)
{
    Signal sig[64];
    double floor_dbm, mw = 0;
    if (!s) return -1;
    int n = read_signals(s, sig, 64, &floor_dbm);
    for (int i = 0; i < n; i++) mw += pow(10, sig[i].dbm / 10);
    d->dTraceData = n ? mw : pow(10, floor_dbm / 10);
    d->nRange = s->sp.Power.nWavelengthRange;
    d->bTraceDataValid = n > 0;
    *status = n > 0 ? 0 : -1;
    return 0;
}

/* ---- device memory ---- */

int SetFRAMData(Sess *s, int kind, unsigned addr, int size, const int *data)
{
    if (!s || kind < 0 || kind > 3 || size < 0 || addr + (unsigned)size > 65536) return -1;
    if (!s->fram[kind]) s->fram[kind] = calloc(65536, sizeof(int));
    memcpy(s->fram[kind] + addr, data, sizeof(int) * size);
    return 0;
}

int GetFRAMData(Sess *s, int kind, unsigned addr, int size, int *data)
{
    if (!s || kind < 0 || kind > 3 || size < 0 || addr + (unsigned)size > 65536) return -1;
    for (int i = 0; i < size; i++) data[i] = s->fram[kind] ? s->fram[kind][addr + i] : 0;
    return 0;
}

int SetProtocolData(Sess *s, unsigned code, int size, const int *data, int response)
{
    int k;
    if (!s || size < 0 || size > 64) return -1;
    for (k = 0; k < 15 && s->psize[k] && s->pcode[k] != code; k++) ;
    s->pcode[k] = code; s->psize[k] = size;
    memcpy(s->pdata[k], data, sizeof(int) * size);
    return 0;
}

int GetProtocolData(Sess *s, unsigned *code, int *size, int *data)
{
    if (!s) return -1;
    *size = 0;
    for (int k = 0; k < 16; k++)
        if (s->psize[k] && s->pcode[k] == *code) {
            *size = s->psize[k];
            memcpy(data, s->pdata[k], sizeof(int) * *size);
        }
    return 0;
}
