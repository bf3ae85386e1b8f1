/* Stand-in for OsaMeas.dll (see OsaMeas.c): the peak/dip search, analyses and applications,
 * computed from the stored traces in the simplest honest way. The search and analyses work on
 * the active trace; a peak is a local maximum that stands at least 3 dB above the deeper valley
 * beside it. The searches keep to the zone marker when it is on.
 * Result units follow the converters of OsaClassLibrary's Result*.cs: wavelengths in pm (PM),
 * widths of Threshold/ndB/Envelope/SMSR/LED in 0.1 pm (P1PM), levels in 0.001 dB (MDB) except
 * DFB-LD/FP-LD/LED/LD levels, SNR, gain and NF in 0.01 dB (CDB). */
#include <math.h>
#include <stdlib.h>
#include <string.h>
#include "OsaMeas.h"

enum { DONE = 0, ERR = -1, PEAK_ERR = -2, NOTCUT_ERR = -3, SECOND_PEAK_ERR = -4, MASKED_ERR = -20 };
#define INVALID_WAVE (-1)
#define INVALID_LEVEL (-99999)
#define INVALID_DIP (-999999)
#define PROMINENCE 3.0
#define C_LIGHT 2.99792458e8
#define H_PLANCK 6.62607015e-34

static int PM(double nm) { return (int)lround(nm * 1000); }
static int P1PM(double nm) { return (int)lround(nm * 10000); }
static int MDB(double db) { return (int)lround(db * 1000); }
static int CDB(double db) { return (int)lround(db * 100); }
static double mw(double dbm) { return pow(10, dbm / 10); }
static double dbm(double mw) { return mw > 0 ? 10 * log10(mw) : -200; }

static int argmax(const Tr *t)
{
    int m = 0;
    for (int i = 1; i < t->n; i++) if (t->L[i] > t->L[m]) m = i;
    return m;
}

/* Peaks (dip != 0: dips) in wavelength order. */
static int find_peaks(const Tr *t, int dip, int *idx, int max)
{
    int n = 0;
    double sg = dip ? -1 : 1;
    for (int i = 0; i < t->n && n < max; i++) {
        double v = sg * t->L[i], ml = v, mr = v;
        if ((i > 0 && sg * t->L[i - 1] > v) || (i < t->n - 1 && sg * t->L[i + 1] >= v)) continue;
        for (int j = i - 1; j >= 0 && sg * t->L[j] <= v; j--) if (sg * t->L[j] < ml) ml = sg * t->L[j];
        for (int j = i + 1; j < t->n && sg * t->L[j] <= v; j++) if (sg * t->L[j] < mr) mr = sg * t->L[j];
        if (v - (ml > mr ? ml : mr) >= PROMINENCE) idx[n++] = i;
    }
    return n;
}

/* Peaks at or above level, in wavelength order. */
static int peaks_above(const Tr *t, double level, int *idx, int max)
{
    int k = 0, n = find_peaks(t, 0, idx, max);
    for (int i = 0; i < n; i++) if (t->L[idx[i]] >= level) idx[k++] = idx[i];
    return k;
}

/* Where the trace, walking from point i in direction dir, first falls below level (NAN: never). */
static double cross(const Tr *t, int i, int dir, double level)
{
    for (int j = i + dir; j >= 0 && j < t->n; j += dir)
        if (t->L[j] < level) {
            int k = j - dir;
            return tr_wl(t, k + dir * (t->L[k] - level) / (t->L[k] - t->L[j]));
        }
    return NAN;
}

/* The outermost crossings of level (threshold method); 0 when the trace is above it at an edge. */
static int outer(const Tr *t, double level, double *l, double *r)
{
    int a = 0, b = t->n - 1;
    while (a < t->n && t->L[a] < level) a++;
    while (b >= 0 && t->L[b] < level) b--;
    if (a == 0 || b == t->n - 1 || a > b) return 0;
    *l = cross(t, a, -1, level); *r = cross(t, b, 1, level);
    return 1;
}

/* Level at a wavelength, interpolated between points (clamped at the edges). */
static double level_at(const Tr *t, double wl)
{
    double x = t->w1 != t->w0 ? (wl - t->w0) * (t->n - 1) / (t->w1 - t->w0) : 0;
    if (x <= 0) return t->L[0];
    if (x >= t->n - 1) return t->L[t->n - 1];
    int i = (int)x;
    return t->L[i] + (t->L[i + 1] - t->L[i]) * (x - i);
}

/* Power-weighted centre and standard deviation of the given points (all points at or above
 * level when idx is NULL). */
static void rms(const Tr *t, const int *idx, int k, double level, double *centre, double *sigma)
{
    double sp = 0, sw = 0, sww = 0;
    for (int j = 0; j < (idx ? k : t->n); j++) {
        int i = idx ? idx[j] : j;
        if (!idx && t->L[i] < level) continue;
        double p = mw(t->L[i]), w = tr_wl(t, i);
        sp += p; sw += p * w; sww += p * w * w;
    }
    *centre = sp > 0 ? sw / sp : t->w0;
    double v = sp > 0 ? sww / sp - *centre * *centre : 0;
    *sigma = v > 0 ? sqrt(v) : 0;
}

/* Total power in mW: the spectral density integrated over the trace (each point holds the power in
 * one resolution bandwidth). */
static double total_power(const Tr *t, double res)
{
    double step = t->n > 1 ? (t->w1 - t->w0) / (t->n - 1) : res, sum = 0;
    for (int i = 0; i < t->n; i++) sum += mw(t->L[i]);
    return sum * step / res;
}

/* Side mode of main peak m among the peaks: the highest other one (side 0), or the highest on the
 * left (1) or right (2); -1 when there is none. */
static int side_mode(const Tr *t, const int *pk, int n, int m, int side)
{
    int best = -1;
    for (int j = 0; j < n; j++) {
        int i = pk[j];
        if (i == m || (side == 1 && i > m) || (side == 2 && i < m)) continue;
        if (best < 0 || t->L[i] > t->L[best]) best = i;
    }
    return best;
}

/* Noise level beside a signal at wl, d nm away: position 0 the higher side, 1 left, 2 right,
 * 3 the mean of both (NoisePointList). */
static double noise_beside(const Tr *t, double wl, double d, int position)
{
    double l = level_at(t, wl - d), r = level_at(t, wl + d);
    switch (position) {
    case 1: return l;
    case 2: return r;
    case 3: return dbm((mw(l) + mw(r)) / 2);
    default: return l > r ? l : r;
    }
}

/* Mode stop band and its centre offset from the main peak m (pm), from the highest modes left and
 * right of it. */
static void stop_band(const Tr *t, const int *pk, int n, int m, int *band, int *offset)
{
    int l = side_mode(t, pk, n, m, 1), r = side_mode(t, pk, n, m, 2);
    *band = *offset = INVALID_WAVE;
    if (l >= 0 && r >= 0) {
        *band = PM(tr_wl(t, r) - tr_wl(t, l));
        *offset = PM((tr_wl(t, r) + tr_wl(t, l)) / 2 - tr_wl(t, m));
    }
}

#define BEGIN(trace) \
    Tr t; int st = PEAK_ERR; \
    if (!s) return -1; \
    pthread_mutex_lock(&s->mu); \
    if (trace_of(s, (trace), &t)) {
#define END \
    } \
    pthread_mutex_unlock(&s->mu); \
    *status = st; \
    return 0;

/* ---- search ---- */

/* With the zone marker on, the searches see only the points within the zone (10 pm units):
 * narrows t to them and returns the index of its first point in the whole trace. */
static int zone(const Sess *s, Tr *t)
{
    double c = s->gp.Zonemarker.lZoneCenterWave / 100.0, h = s->gp.Zonemarker.lZoneSpanWavelength / 200.0;
    int a = 0, b = t->n - 1;
    if (!s->gp.Zonemarker.bZoneDisplayFlag) return 0;
    while (a < t->n && tr_wl(t, a) < c - h) a++;
    while (b >= a && tr_wl(t, b) > c + h) b--;
    if (b < a) b = a = a < t->n ? a : t->n - 1;
    t->w0 = tr_wl(t, a); t->w1 = tr_wl(t, b); t->L += a; t->n = b - a + 1;
    return a;
}

/* nLevelIndex: the peaks (dips) from the highest (deepest) down; nWaveIndex: the same in
 * wavelength order; nWaveStartIndex: where the first of nLevelIndex stands in nWaveIndex. */
int ReadResultPeakSearch(Sess *s, OSA_SEARCH_RESULT *r, int *status)
{
    memset(r, 0, sizeof *r);
    BEGIN(s->tp.nActiveTrace)
        int off = zone(s, &t), dip = (s->search & 0xf) == 2, n = find_peaks(&t, dip, r->nWaveIndex, NSEARCH);
        double sg = dip ? -1 : 1;
        memcpy(r->nLevelIndex, r->nWaveIndex, sizeof(int) * n);
        for (int i = 1; i < n; i++)
            for (int j = i; j > 0 && sg * t.L[r->nLevelIndex[j]] > sg * t.L[r->nLevelIndex[j - 1]]; j--) {
                int x = r->nLevelIndex[j]; r->nLevelIndex[j] = r->nLevelIndex[j - 1]; r->nLevelIndex[j - 1] = x;
            }
        for (int i = 0; i < n; i++) if (r->nWaveIndex[i] == r->nLevelIndex[0]) r->nWaveStartIndex = i;
        for (int i = 0; i < n; i++) { r->nWaveIndex[i] += off; r->nLevelIndex[i] += off; }
        r->nPeakCount = n;
        st = n ? DONE : ERR;
    END
}

int ReadResultPeakPeak(Sess *s, int *peak, int *dip, int *status)
{
    BEGIN(s->tp.nActiveTrace)
        int off = zone(s, &t);
        *peak = *dip = 0;
        for (int i = 1; i < t.n; i++) {
            if (t.L[i] > t.L[*peak]) *peak = i;
            if (t.L[i] < t.L[*dip]) *dip = i;
        }
        *peak += off; *dip += off;
        st = DONE;
    END
}

/* The highest point of each trace (-1 for an empty trace), for the normalized display. */
int ReadResultNormalizePeak(Sess *s, int *index)
{
    Tr t;
    if (!s) return -1;
    pthread_mutex_lock(&s->mu);
    for (int k = 0; k < NTR; k++) index[k] = trace_of(s, k, &t) ? argmax(&t) : -1;
    pthread_mutex_unlock(&s->mu);
    return 0;
}

/* ---- analyses ---- */

static int threshold(const Tr *t, double cut, OSA_THRESHOLD_RESULT *r)
{
    double l, rr;
    int m = argmax(t);
    r->nMaxPeakLevel = MDB(t->L[m]);
    if (!outer(t, t->L[m] - cut, &l, &rr)) return NOTCUT_ERR;
    r->nLambdaCenter = P1PM((l + rr) / 2);
    r->nDeltaLambda = P1PM(rr - l);
    return DONE;
}

int ReadResultThreshold(Sess *s, OSA_THRESHOLD_RESULT *r, int *status)
{
    memset(r, 0, sizeof *r);
    BEGIN(s->tp.nActiveTrace)
        st = threshold(&t, s->ap.Threshold.nCutLevel / 10.0, r);
    END
}

/* Auto measure: where the light is, taken 20 dB down from the highest peak. */
int ReadResultAutoMeasure(Sess *s, OSA_THRESHOLD_RESULT *r, int *status)
{
    memset(r, 0, sizeof *r);
    BEGIN(s->tp.nActiveTrace)
        st = threshold(&t, 20.0, r);
    END
}

/* ndB loss: the width of the highest peak itself n dB down, and how many peaks reach that level. */
int ReadResultndBLoss(Sess *s, OSA_NDB_LOSS_RESULT *r, int *status)
{
    int pk[NSEARCH];
    memset(r, 0, sizeof *r);
    BEGIN(s->tp.nActiveTrace)
        int m = argmax(&t);
        double level = t.L[m] - s->ap.NdbLoss.nNdbLossLevel / 10.0;
        double l = cross(&t, m, -1, level), rr = cross(&t, m, 1, level);
        r->nMaxPeakLevel = MDB(t.L[m]);
        r->nSpectrumNumber = peaks_above(&t, level, pk, NSEARCH);
        st = NOTCUT_ERR;
        if (!isnan(l) && !isnan(rr)) {
            r->nLambdaCenter = P1PM((l + rr) / 2);
            r->nDeltaLambda = P1PM(rr - l);
            st = DONE;
        }
    END
}

int ReadResultSMSR(Sess *s, OSA_SMSR_RESULT *r, int *status)
{
    int pk[NSEARCH];
    memset(r, 0, sizeof *r);
    BEGIN(s->tp.nActiveTrace)
        int n = find_peaks(&t, 0, pk, NSEARCH), m = argmax(&t), sd = side_mode(&t, pk, n, m, s->ap.SMSR.nSideMode);
        r->nMaxPeakWave = PM(tr_wl(&t, m));
        r->nMaxPeakLevel = MDB(t.L[m]);
        st = SECOND_PEAK_ERR;
        if (sd >= 0) {
            r->nSideModePeakWave = PM(tr_wl(&t, sd));
            r->nSideModePeakLevel = MDB(t.L[sd]);
            r->nDeltaLambda = P1PM(tr_wl(&t, sd) - tr_wl(&t, m));
            r->nDeltaLevel = (int)lround((t.L[m] - t.L[sd]) * 10000);   /* ResultSMSR: / 1E+4 */
            st = DONE;
        }
    END
}

/* Envelope: the line through the peaks (the trace itself outside them), cut n dB down. */
int ReadResultEnvelope(Sess *s, OSA_ENVELOPE_RESULT *r, int *status)
{
    memset(r, 0, sizeof *r);
    BEGIN(s->tp.nActiveTrace)
        int n = find_peaks(&t, 0, r->nEnvelopeIndex, NSEARCH), m = argmax(&t);
        double *e = malloc(sizeof(double) * t.n), l, rr;
        memcpy(e, t.L, sizeof(double) * t.n);
        for (int j = 0; j + 1 < n; j++) {
            int a = r->nEnvelopeIndex[j], b = r->nEnvelopeIndex[j + 1];
            for (int i = a + 1; i < b; i++) {
                double v = t.L[a] + (t.L[b] - t.L[a]) * (i - a) / (b - a);
                if (v > e[i]) e[i] = v;
            }
        }
        Tr et = { e, t.n, t.w0, t.w1 };
        r->nEnvelopePoint = n;
        r->nMaxPeakLevel = MDB(t.L[m]);
        st = NOTCUT_ERR;
        if (outer(&et, t.L[m] - s->ap.Envelope.nCutLevel / 10.0, &l, &rr)) {
            r->nLambdaCenter = P1PM((l + rr) / 2);
            r->nDeltaLambda = P1PM(rr - l);
            st = DONE;
        }
        free(e);
    END
}

/* RMS (analysis type 5) over the peaks within the slice level, RMS all points (6) over every
 * point within it. */
int ReadResultRMS(Sess *s, OSA_RMS_RESULT *r, int *status)
{
    int pk[NSEARCH];
    memset(r, 0, sizeof *r);
    BEGIN(s->tp.nActiveTrace)
        int m = argmax(&t), all = s->ap.nAnalysisType == 6;
        double level = t.L[m] - s->ap.RMS.nSliceLevel / 10.0, c, sg;
        int n = all ? 0 : peaks_above(&t, level, pk, NSEARCH);
        rms(&t, all ? NULL : pk, n, level, &c, &sg);
        r->nLambdaCenter = P1PM(c);
        r->nSigma = PM(sg);
        r->nKSigma = P1PM(sg * s->ap.RMS.nKSigma / 100.0);
        r->nMaxPeakLevel = MDB(t.L[m]);
        st = DONE;
    END
}

int ReadResultSpectrumPower(Sess *s, OSA_SPECT_POWER_RESULT *r, int *status)
{
    memset(r, 0, sizeof *r);
    BEGIN(s->tp.nActiveTrace)
        double c, sg;
        rms(&t, NULL, 0, -1e9, &c, &sg);
        r->nLambdaCenter = P1PM(c);
        r->MeasurePower = MDB(dbm(total_power(&t, resolution_nm(s->sp.VideoBand.nRes))));
        st = DONE;
    END
}

/* ---- applications ---- */

int ReadResultDFB_LD(Sess *s, OSA_DFB_LD_RESULT *r, int *status)
{
    int pk[NSEARCH];
    memset(r, 0, sizeof *r);
    BEGIN(s->tp.nActiveTrace)
        int n = find_peaks(&t, 0, pk, NSEARCH), m = argmax(&t), sd = side_mode(&t, pk, n, m, s->tst.DFB_LD.nSideMode);
        double wm = tr_wl(&t, m), down = s->tst.DFB_LD.nNdBWidth / 10.0, c, sg;
        double l = cross(&t, m, -1, t.L[m] - down), rr = cross(&t, m, 1, t.L[m] - down);
        r->nMainPeakWave = PM(wm);
        r->nMainPeakLevel = CDB(t.L[m]);
        r->nModeOffset = sd >= 0 ? PM(tr_wl(&t, sd) - wm) : INVALID_WAVE;
        r->nSideModePeakWave = sd >= 0 ? PM(tr_wl(&t, sd)) : INVALID_WAVE;
        r->nSideModePeakLevel = sd >= 0 ? CDB(t.L[sd]) : INVALID_LEVEL;
        r->nSMSR = sd >= 0 ? CDB(t.L[m] - t.L[sd]) : INVALID_LEVEL;
        stop_band(&t, pk, n, m, &r->nStopBand, &r->nCenterOffset);
        r->nNdbLevelDown = MDB(t.L[m] - down);
        r->nNdBWidth = isnan(l) || isnan(rr) ? INVALID_WAVE : PM(rr - l);
        rms(&t, NULL, 0, t.L[m] - s->tst.DFB_LD.nSliceLevel / 10.0, &c, &sg);
        r->nSigma = PM(sg);
        r->nKSigma = P1PM(sg * s->tst.DFB_LD.nKSigma / 100.0);
        st = sd >= 0 ? DONE : SECOND_PEAK_ERR;
    END
}

/* FP-LD: the modes within the cut level; method 0 takes their peaks, 1 every point within it. */
int ReadResultFP_LD(Sess *s, OSA_FP_LD_RESULT *r, int *status)
{
    int pk[NSEARCH];
    memset(r, 0, sizeof *r);
    BEGIN(s->tp.nActiveTrace)
        int m = argmax(&t), points = s->tst.FP_LD.nMethod == 1;
        double level = t.L[m] - s->tst.FP_LD.nModeCutLevel / 10.0, c, sg, sum = 0;
        int n = peaks_above(&t, level, pk, NSEARCH);
        rms(&t, points ? NULL : pk, n, level, &c, &sg);
        if (points) {
            Tr cut = t;
            double *v = malloc(sizeof(double) * t.n);
            for (int i = 0; i < t.n; i++) v[i] = t.L[i] >= level ? t.L[i] : -200;
            cut.L = v;
            sum = total_power(&cut, resolution_nm(s->sp.VideoBand.nRes));
            free(v);
        } else
            for (int j = 0; j < n; j++) sum += mw(t.L[pk[j]]);
        r->nMainPeakWave = PM(tr_wl(&t, m));
        r->nMainPeakLevel = CDB(t.L[m]);
        r->nNdbLossModeCount = n;
        r->nMeanWave = PM(c);
        r->nModeSpacing = n > 1 ? PM((tr_wl(&t, pk[n - 1]) - tr_wl(&t, pk[0])) / (n - 1)) : 0;
        r->nSigma = PM(sg);
        r->nFWHM2p35Sigma = PM(2.35 * sg);
        r->nTotalPower = CDB(dbm(sum));
        st = n > 1 ? DONE : SECOND_PEAK_ERR;
    END
}

int ReadResultLED(Sess *s, OSA_LED_RESULT *r, int *status)
{
    memset(r, 0, sizeof *r);
    BEGIN(s->tp.nActiveTrace)
        int m = argmax(&t);
        double res = resolution_nm(s->sp.VideoBand.nRes), c, sg, l, rr, l3, r3;
        rms(&t, NULL, 0, -1e9, &c, &sg);
        r->nMainPeakWave = PM(tr_wl(&t, m));
        r->nMainPeakLevel = CDB(t.L[m]);
        r->nMeanWave = PM(c);
        r->nSigma = P1PM(sg);
        r->nFWHM2p35Sigma = P1PM(2.35 * sg);
        r->nKSigma = P1PM(sg * s->tst.LED.nKSigma / 100.0);
        r->nPeakDens1nm = CDB(dbm(mw(t.L[m]) / res));
        r->nTotalPower = CDB(dbm(total_power(&t, res)) + s->tst.LED.nPowerCal / 100.0);
        st = NOTCUT_ERR;
        if (outer(&t, t.L[m] - s->tst.LED.nNdbWidth / 10.0, &l, &rr) && outer(&t, t.L[m] - 3, &l3, &r3)) {
            r->nCutLevelWidth = P1PM(rr - l);
            r->nNdbWidth = PM(rr - l);
            r->nFWHM = P1PM(r3 - l3);
            st = DONE;
        }
    END
}

/* PMD: differential group delay from the fringes of the spectrum, k (N-1) l1 l2 / (c (l2 - l1)),
 * over the whole trace (mode 0) or between lambda A and B (mode 1, 10 pm). */
int ReadResultPMD(Sess *s, OSA_PMD_RESULT *r, int *status)
{
    int pk[NSEARCH], k = 0;
    memset(r, 0, sizeof *r);
    BEGIN(s->tp.nActiveTrace)
        int n = find_peaks(&t, 0, pk, NSEARCH);
        double a = s->tst.PMD.nLambdaA / 100.0, b = s->tst.PMD.nLambdaB / 100.0;
        for (int j = 0; j < n; j++)
            if (s->tst.PMD.nMode != 1 || (tr_wl(&t, pk[j]) >= a && tr_wl(&t, pk[j]) <= b)) pk[k++] = pk[j];
        r->nPeakCount = k;
        st = PEAK_ERR;
        if (k > 1) {
            double l1 = tr_wl(&t, pk[0]) * 1e-9, l2 = tr_wl(&t, pk[k - 1]) * 1e-9;
            r->n1stPeakWave = PM(l1 * 1e9);
            r->nLastPeakWave = PM(l2 * 1e9);
            r->nDiffGroupDelay = CDB(s->tst.PMD.nModeCplFactor / 100.0 * (k - 1) * l1 * l2 / (C_LIGHT * (l2 - l1)) * 1e15);   /* 0.01 fs (029 PMDDispCtrl: "fs") */
            st = DONE;
        }
    END
}

/* Amplifier figures at one signal: the ASE under it is interpolated (linearly in mW) from the
 * output trace d nm either side; gain = (Pout - ASE) / Pin, NF = ASE / (G h nu B) + 1 / G. */
typedef struct { double wl, pin, pout, ase_l, ase_r, ase, gain, nf; } Amp;

static int amplifier(const Tr *in, const Tr *out, int i, double d, double pinloss, double poutloss,
                     double res, double nfcal, Amp *a)
{
    a->wl = tr_wl(in, i);
    a->pin = in->L[i] + pinloss;
    a->pout = level_at(out, a->wl) + poutloss;
    if (a->wl - d < out->w0 || a->wl + d > out->w1) return MASKED_ERR;
    a->ase_l = level_at(out, a->wl - d); a->ase_r = level_at(out, a->wl + d);
    double ase = (mw(a->ase_l) + mw(a->ase_r)) / 2, g = (mw(a->pout) - ase) / mw(a->pin);
    double lam = a->wl * 1e-9, band = C_LIGHT * res * 1e-9 / (lam * lam);
    a->ase = dbm(ase);
    a->gain = 10 * log10(g > 0 ? g : 1e-20);
    a->nf = 10 * log10((ase * 1e-3 / ((g > 0 ? g : 1e-20) * H_PLANCK * C_LIGHT / lam * band) + 1 / (g > 0 ? g : 1e-20)) * nfcal);
    return DONE;
}

/* The straight ASE line under a signal as a curve of n points over wl +- span/2. */
static int ase_curve(const Amp *a, double d, double span, int *wave, double *level, int n)
{
    for (int j = 0; j < n; j++) {
        double w = a->wl - span / 2 + span * j / (n - 1);
        wave[j] = PM(w);
        level[j] = (a->ase_l + (a->ase_r - a->ase_l) * (w - a->wl + d) / (2 * d)) * 1000;
    }
    return n;
}

int ReadResultOptAmp(Sess *s, OSA_OPT_AMP_RESULT *r, int *status)
{
    Tr out;
    Amp a = { 0 };
    memset(r, 0, sizeof *r);
    BEGIN(s->tst.OptAmp.nPin)
        if (trace_of(s, s->tst.OptAmp.nPout, &out)) {
            double res = resolution_nm(s->sp.VideoBand.nRes), d = s->tst.OptAmp.nMaskedSpan / 200.0;
            st = amplifier(&t, &out, argmax(&t), d > 0 ? d : 0.5, s->tst.OptAmp.nPinLoss / 100.0,
                           s->tst.OptAmp.nPoutLoss / 100.0, res, s->tst.OptAmp.nNFCal > 0 ? s->tst.OptAmp.nNFCal / 1000.0 : 1, &a);
            r->nSignalWave = PM(a.wl);
            r->nPinLevel = MDB(a.pin);
            r->nPoutLevel = MDB(a.pout);
            r->nRes = PM(res);
            if (st == DONE) {
                r->nGain = CDB(a.gain);
                r->nNF = CDB(a.nf);
                r->nASELevelRes = CDB(a.ase);
                r->nCurvePoint = ase_curve(&a, d > 0 ? d : 0.5, s->tst.OptAmp.nFittingSpan / 100.0,
                                           r->nWaveCurvePoint, r->dLevelCurvePoint, NCURVE);
            }
        }
    END
}

/* WDM: the channels within the slice level, each with its SNR against the noise nNoiseDistance
 * (10 pm) beside it and the dip between it and the next channel. */
int ReadResultWDM(Sess *s, OSA_WDM_RESULT *r, OSA_WDM_DETAIL_RESULT *det, int *status)
{
    int pk[NSEARCH];
    memset(r, 0, sizeof *r);
    BEGIN(s->tp.nActiveTrace)
        int m = argmax(&t);
        double level = t.L[m] - s->tst.WDM.nPeakSliceLevel / 10.0, d = s->tst.WDM.nNoiseDistance / 100.0, sum = 0, lo = 1e9, hi = -1e9;
        int n = peaks_above(&t, level, pk, NSEARCH);
        for (int j = 0; j < n; j++) {
            OSA_WDM_DETAIL_RESULT *c = &det[j];
            int i = pk[j], dip = i;
            double w = tr_wl(&t, i), nl = level_at(&t, w - d), nr = level_at(&t, w + d);
            memset(c, 0, sizeof *c);
            c->nWave = PM(w);
            c->nLevel = MDB(t.L[i]);
            c->nSearchType = s->tst.WDM.nPeakType;
            c->nSnrType = s->tst.WDM.nNoisePosition;
            c->nSNR = CDB(t.L[i] - noise_beside(&t, w, d, s->tst.WDM.nNoisePosition));
            c->nDipLevel = INVALID_DIP;
            if (j + 1 < n) {
                for (int k = i; k <= pk[j + 1]; k++) if (t.L[k] < t.L[dip]) dip = k;
                c->nDipWave = PM(tr_wl(&t, dip));
                c->nDipLevel = MDB(t.L[dip]);
            }
            c->nWaveCurvePoint[0] = PM(w - d); c->dLevelCurvePoint[0] = nl * 1000;
            c->nWaveCurvePoint[1] = PM(w + d); c->dLevelCurvePoint[1] = nr * 1000;
            c->nCurvePoint = 2;
            sum += mw(t.L[i]);
            if (t.L[i] < lo) lo = t.L[i];
            if (t.L[i] > hi) hi = t.L[i];
        }
        r->nSliceLevel = MDB(level);
        r->nPeakCount = n;
        r->nGainVal = n ? MDB(hi - lo) : 0;
        r->nTotalPower = MDB(dbm(sum));
        st = n ? DONE : PEAK_ERR;
    END
}

/* LD module: DFB-LD figures plus the OSNR against the noise nNoiseDistance (10 pm) beside the
 * main peak (nOSNRRes normalized to 0.1 nm). */
int ReadResultLD(Sess *s, OSA_LD_RESULT *r, int *status)
{
    int pk[NSEARCH];
    memset(r, 0, sizeof *r);
    BEGIN(s->tp.nActiveTrace)
        int n = find_peaks(&t, 0, pk, NSEARCH), m = argmax(&t), sd = side_mode(&t, pk, n, m, s->tst.LD.nSideMode), dip = m;
        double wm = tr_wl(&t, m), d = s->tst.LD.nNoiseDistance / 100.0, c, sg, down = s->tst.LD.nNdbWidth / 10.0;
        double noise = noise_beside(&t, wm, d, s->tst.LD.nNoisePosition), res = resolution_nm(s->sp.VideoBand.nRes);
        double l = cross(&t, m, -1, t.L[m] - down), rr = cross(&t, m, 1, t.L[m] - down);
        r->nMainPeak = r->nSignalPeakWave = PM(wm);
        r->nMainPeakLevel = CDB(t.L[m]);
        r->nSignalPeakLevel = MDB(t.L[m]);
        r->nSideMode = s->tst.LD.nSideMode;
        r->nNoiseType = s->tst.LD.nNoiseType;
        r->nSMSRResultFlag = sd < 0;
        if (sd >= 0) {
            r->nSideModePeak = PM(tr_wl(&t, sd));
            r->nSideModePeakLevel = CDB(t.L[sd]);
            r->nModeOffset = PM(tr_wl(&t, sd) - wm);
            r->nDeltaLambda = P1PM(tr_wl(&t, sd) - wm);
            r->nDeltaLevel = CDB(t.L[m] - t.L[sd]);
            for (int k = sd < m ? sd : m; k <= (sd < m ? m : sd); k++) if (t.L[k] < t.L[dip]) dip = k;
        }
        r->nDipWave = PM(tr_wl(&t, dip));
        r->nDipLevel = sd >= 0 ? MDB(t.L[dip]) : INVALID_DIP;
        stop_band(&t, pk, n, m, &r->nStopBand, &r->nCenterOffset);
        if (r->nStopBand == INVALID_WAVE)          /* ResultLD knows no -1; GetStringValue shows <= -120 as invalid */
            r->nStopBand = r->nCenterOffset = INVALID_DIP;
        rms(&t, NULL, 0, t.L[m] - s->tst.LD.nSliceLevel / 10.0, &c, &sg);
        r->nRambdaCenter = PM(c);
        r->nSigma = PM(sg);
        r->nKSigma = PM(sg * s->tst.LD.nKSigma / 100.0);
        r->nKSigmaWavelength = PM(c);
        r->nNdbWidth = isnan(l) || isnan(rr) ? -1 : PM(rr - l);
        r->nOSNR = CDB(t.L[m] - noise);
        r->nOSNRRes = CDB(t.L[m] - noise + 10 * log10(res / 0.1));
        r->nWaveCurvePoint[0] = PM(wm - d); r->dLevelCurvePoint[0] = level_at(&t, wm - d) * 1000;
        r->nWaveCurvePoint[1] = PM(wm + d); r->dLevelCurvePoint[1] = level_at(&t, wm + d) * 1000;
        r->nCurvePoint = 2;
        st = DONE;
    END
}

/* Multi-channel amplifier: every channel of the input trace within the slice level, measured on
 * the input (In) and output (Out) traces with the noise nPoint (10 pm) beside it. */
int ReadResultOptAmpMulti(Sess *s, OSA_OPT_AMP_MULTI_RESULT *r, OSA_OPT_AMP_MULTI_DETAIL_RESULT *din,
                          OSA_OPT_AMP_MULTI_DETAIL_RESULT *dout, int *status)
{
    int pk[NSEARCH];
    Tr out;
    memset(r, 0, sizeof *r);
    BEGIN(s->tst.OptAmpMulti.nPin)
        if (trace_of(s, s->tst.OptAmpMulti.nPout, &out)) {
            double level = t.L[argmax(&t)] - s->tst.OptAmpMulti.nSliceLevel / 10.0, d = s->tst.OptAmpMulti.nPoint / 100.0;
            double res = resolution_nm(s->sp.VideoBand.nRes), glo = 1e9, ghi = -1e9, g0 = 0, w0 = 0;
            double nfcal = s->tst.OptAmpMulti.nNFCal > 0 ? s->tst.OptAmpMulti.nNFCal / 1000.0 : 1;
            int n = peaks_above(&t, level, pk, NSEARCH);
            st = n ? DONE : PEAK_ERR;
            if (d <= 0) d = 0.4;
            for (int j = 0; j < n; j++) {
                Amp a = { 0 }, ain = { 0 };
                int e = amplifier(&t, &out, pk[j], d, s->tst.OptAmpMulti.nPinLoss / 100.0,
                                  s->tst.OptAmpMulti.nPoutLoss / 100.0, res, nfcal, &a);
                amplifier(&t, &t, pk[j], d, 0, 0, res, 1, &ain);
                if (e != DONE) st = e;
                for (int io = 0; io < 2; io++) {
                    OSA_OPT_AMP_MULTI_DETAIL_RESULT *x = io ? &dout[j] : &din[j];
                    Amp *p = io ? &a : &ain;
                    memset(x, 0, sizeof *x);
                    x->nWave = PM(a.wl);
                    x->nPinLevel = MDB(a.pin);
                    x->nPoutLevel = MDB(a.pout);
                    x->nASELevelRes = CDB(p->ase);
                    x->nRes = PM(res);
                    x->nGain = CDB(a.gain);
                    x->nNF = CDB(a.nf);
                    x->nCurvePoint = ase_curve(p, d, 2 * d, x->nWaveCurvePoint, x->dLevelCurvePoint, 2);
                }
                if (a.gain < glo) glo = a.gain;
                if (a.gain > ghi) ghi = a.gain;
                if (j == 0) { g0 = a.gain; w0 = a.wl; }
                else if (j == n - 1) r->nGainSlope = CDB((a.gain - g0) / (a.wl - w0));
            }
            r->nSliceLevel = MDB(level);
            r->nPeakCount = n;
            r->nGainVari = n ? CDB(ghi - glo) : 0;
        }
    END
}

/* WDM filter: each pass band within the slice level with its X dB (cut level A) and Y dB (B)
 * band widths, threshold wavelengths and the ripple over the pass band span (10 pm). */
int ReadResultWDMFLT(Sess *s, OSA_WDM_RESULT *r, OSA_WDM_FLT_DETAIL_RESULT *det, int *status)
{
    int pk[NSEARCH];
    memset(r, 0, sizeof *r);
    BEGIN(s->tp.nActiveTrace)
        double level = t.L[argmax(&t)] - s->tst.WDM_FLT.nSliceLevel / 10.0, sum = 0;
        int n = peaks_above(&t, level, pk, NSEARCH);
        st = n ? DONE : PEAK_ERR;
        for (int j = 0; j < n; j++) {
            OSA_WDM_FLT_DETAIL_RESULT *c = &det[j];
            int i = pk[j];
            double cuts[4] = { s->tst.WDM_FLT.nBWPassBandCutLevelA, s->tst.WDM_FLT.nBWPassBandCutLevelB,
                               s->tst.WDM_FLT.nThWavCutLevelA, s->tst.WDM_FLT.nThWavCutLevelB }, l[4], rr[4];
            for (int k = 0; k < 4; k++) {
                l[k] = cross(&t, i, -1, t.L[i] - cuts[k] / 10.0);
                rr[k] = cross(&t, i, 1, t.L[i] - cuts[k] / 10.0);
                if (isnan(l[k]) || isnan(rr[k])) { l[k] = rr[k] = tr_wl(&t, i); st = NOTCUT_ERR; }
            }
            double ch = (l[0] + rr[0]) / 2, half = s->tst.WDM_FLT.nPassBandgSpan / 200.0, lo = 1e9, hi = -1e9;
            for (int k = 0; k < t.n; k++)
                if (fabs(tr_wl(&t, k) - ch) <= half) {
                    if (t.L[k] < lo) lo = t.L[k];
                    if (t.L[k] > hi) hi = t.L[k];
                }
            memset(c, 0, sizeof *c);
            c->nPKWl = PM(tr_wl(&t, i));
            c->nPKLvl = MDB(t.L[i]);
            c->nCHWl = PM(ch);
            c->nCHLvl = MDB(level_at(&t, ch));
            c->nXdBBW = PM(rr[0] - l[0]); c->nXdBBWLambda1 = PM(l[0]); c->nXdBBWLambda2 = PM(rr[0]);
            c->nYdBBW = PM(rr[1] - l[1]); c->nYdBBWLambda1 = PM(l[1]); c->nYdBBWLambda2 = PM(rr[1]);
            c->nMdBWl = PM((l[2] + rr[2]) / 2);
            c->nNdBWl = PM((l[3] + rr[3]) / 2);
            c->nRipple = hi >= lo ? CDB(hi - lo) : 0;
            sum += mw(t.L[i]);
        }
        r->nSliceLevel = MDB(level);
        r->nPeakCount = n;
        r->nTotalPower = MDB(dbm(sum));
    END
}
