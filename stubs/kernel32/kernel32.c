/* Stand-in for kernel32.dll (Windows): the calls the code imports.
 * Events and semaphores are Mono's own wait handles, made through the runtime that loaded this
 * library, so WaitHandle.WaitOne/WaitAny/Close work on a handle put into WaitHandle.Handle, and
 * WaitForSingleObject/WaitForMultipleObjects wait through Mono too. A named event is also shared
 * between processes: every process that has it open owns a slot in a /dev/shm file; SetEvent
 * marks the slots of the other processes (its own when no other has the event open) and wakes
 * them with a futex, and a thread in each process hands such a signal on to its local handle.
 * Named file mappings are /dev/shm files (a header page lists the processes that have them
 * open; the data is new when none is left). Mono reads errno as the last Win32 error. */
#define _GNU_SOURCE
#pragma GCC diagnostic ignored "-Wformat-truncation"
#include <errno.h>
#include <fcntl.h>
#include <linux/futex.h>
#include <pthread.h>
#include <signal.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>
#include <sys/file.h>
#include <sys/mman.h>
#include <sys/stat.h>
#include <sys/syscall.h>
#include "mono.h"

typedef int BOOL;
#define ERROR_FILE_NOT_FOUND 2
#define ERROR_INVALID_HANDLE 6
#define ERROR_ALREADY_EXISTS 183
#define SLOTS 32
#define HDR 4096

struct slot { int pid, pending; };
struct nev {                    /* a named event this process has open */
	struct nev *next;
	char *name;
	struct slot *sh, *me;
	void *h;                    /* the Mono handle of the thread that hands signals on */
	int refs, stop;
};
struct obj {                    /* a handle made here */
	struct obj *next;
	void *h;
	struct nev *ev;
	int refs;
	int fd; size_t size; int *pids; char *name;   /* file mapping */
};
struct view { struct view *next; void *base; size_t len; };

static pthread_mutex_t lk = PTHREAD_MUTEX_INITIALIZER;
static struct nev *nevs;
static struct obj *objs;
static struct view *views;

static int alive(int pid) { return pid > 0 && (kill(pid, 0) == 0 || errno != ESRCH); }

static char *shm_name(char *sn, const char *kind, const char *name)
{
	size_t l = snprintf(sn, 256, "/w32-%u-%s-", getuid(), kind);
	for (const char *p = name; *p && l < 256 - 4; p++)
		if (*p == '/' || *p == '%') l += snprintf(sn + l, 256 - l, "%%%02X", (unsigned char)*p);
		else sn[l++] = *p;
	sn[l] = 0;
	return sn;
}

/* the /dev/shm file of a named object, locked against its removal by the last process leaving */
static int shm_file(const char *kind, const char *name, int flags)
{
	char sn[256];
	struct stat st;
	for (;;) {
		int fd = shm_open(shm_name(sn, kind, name), O_RDWR | flags, 0666);
		if (fd < 0) return fd;
		flock(fd, LOCK_EX);
		if (!fstat(fd, &st) && st.st_nlink) return fd;
		close(fd);
	}
}

/* frees the slots of ended processes; returns how many other live processes hold one */
static int others(struct slot *s)
{
	int n = 0;
	for (int i = 0; i < SLOTS; i++) {
		int pid = __atomic_load_n(&s[i].pid, __ATOMIC_ACQUIRE);
		if (pid && !alive(pid)) __atomic_compare_exchange_n(&s[i].pid, &pid, 0, 0, __ATOMIC_ACQ_REL, __ATOMIC_ACQUIRE);
		else if (pid && pid != getpid()) n++;
	}
	return n;
}

/* gives up this process's slot; the object goes with the last one, as on Windows */
static void unslot(struct slot *s, const char *kind, const char *name)
{
	char sn[256];
	int fd = name ? shm_file(kind, name, 0) : -1;
	for (int i = 0; i < SLOTS; i++) if (s[i].pid == getpid()) __atomic_store_n(&s[i].pid, 0, __ATOMIC_RELEASE);
	if (fd >= 0 && !others(s)) shm_unlink(shm_name(sn, kind, name));
	if (fd >= 0) { flock(fd, LOCK_UN); close(fd); }
}

static void wake(int *addr) { syscall(SYS_futex, addr, FUTEX_WAKE, 1, NULL, NULL, 0); }

static void mono_event(const char *what, void *h)
{
	MONO_METHOD(set, NULL, "System.Threading", "NativeEventCalls", "SetEvent_internal", 1);
	MONO_METHOD(reset, NULL, "System.Threading", "NativeEventCalls", "ResetEvent_internal", 1);
	MONO_METHOD(close, NULL, "System.Threading", "NativeEventCalls", "CloseEvent_internal", 1);
	void *args[] = { &h };
	mono_call(what[0] == 's' ? set : what[0] == 'r' ? reset : close, args);
}

static void *mono_create_event(BOOL manual, BOOL initial, const char *name, int *err)
{
	MONO_METHOD(create, NULL, "System.Threading", "NativeEventCalls", "CreateEvent_internal", 4);
	unsigned char m = manual != 0, i = initial != 0;
	void *args[] = { &m, &i, name ? mono.string_new(mono.domain(), name) : NULL, err };
	return MONO_RET(void *, mono_call(create, args));
}

static int unmanaged(void *thread) { return 0; }   /* the runtime's exit does not wait for it first */

/* hands the signals other processes set for this one on to the local handle; a thread of the
 * runtime (one that left it but lived on would stall its GC) that ends when the runtime shuts
 * down (which waits for it) */
static void *relay(void *arg)
{
	struct nev *e = arg;
	void *self = mono_load() ? mono.attach(mono.root_domain()) : NULL;
	void (*manage)(void *, int (*)(void *)) = dlsym(RTLD_DEFAULT, "mono_thread_set_manage_callback");
	if (self && manage) manage(self, unmanaged);
	while (self) {
		void *stack, *cookie = mono.enter_safe(&stack);
		while (!__atomic_exchange_n(&e->me->pending, 0, __ATOMIC_ACQ_REL) && !e->stop) {
			struct timespec ts = { 0, 250000000 };
			syscall(SYS_futex, &e->me->pending, FUTEX_WAIT, 0, &ts, NULL, 0);
			if (mono.shutting_down()) e->stop = 1;
		}
		mono.leave_safe(cookie, &stack);
		if (e->stop) break;
		mono_event("set", e->h);
	}
	int ending = self && mono.shutting_down();
	if (self && !ending) mono_event("close", e->h);
	if (self) mono.detach(self);
	if (ending) return NULL;   /* the process ends: leave() gives up the slot */
	unslot(e->sh, "ev", e->name);
	munmap(e->sh, SLOTS * sizeof(struct slot));
	free(e->name);
	free(e);
	return NULL;
}


/* at exit this process gives up its slots */
static void leave(void)
{
	for (struct nev *e = nevs; e; e = e->next) unslot(e->sh, "ev", e->name);
	for (struct obj *o = objs; o; o = o->next) if (o->pids) unslot((struct slot *)(o->pids + 2), "fm", o->name);
}
__attribute__((constructor)) static void init(void) { atexit(leave); }

/* this process's record of a named event (lk held); *elsewhere: another process has it open */
static struct nev *nev_get(const char *name, BOOL manual, BOOL initial, int create, int *elsewhere, int *existed)
{
	struct nev *e;
	for (e = nevs; e; e = e->next)
		if (!strcmp(e->name, name)) { *existed = 1; *elsewhere = others(e->sh) > 0; e->refs++; return e; }
	int fd = shm_file("ev", name, create ? O_CREAT : 0);
	if (fd < 0) return NULL;
	struct slot *s = MAP_FAILED;
	if (!ftruncate(fd, SLOTS * sizeof *s)) s = mmap(NULL, SLOTS * sizeof *s, PROT_READ | PROT_WRITE, MAP_SHARED, fd, 0);
	if (s == MAP_FAILED) { flock(fd, LOCK_UN); close(fd); return NULL; }
	*existed = *elsewhere = others(s) > 0;
	int i, zero;
	for (i = 0; i < SLOTS && (create || *elsewhere); i++) {
		zero = 0;
		if (__atomic_compare_exchange_n(&s[i].pid, &zero, getpid(), 0, __ATOMIC_ACQ_REL, __ATOMIC_ACQUIRE)) break;
	}
	flock(fd, LOCK_UN);   /* explicitly: the mapping keeps the open file (and a lock on it) */
	close(fd);
	if (!create && !*elsewhere) errno = ERROR_FILE_NOT_FOUND;
	if (i == SLOTS || (!create && !*elsewhere)) { munmap(s, SLOTS * sizeof *s); return NULL; }
	s[i].pending = 0;
	int err = 0;
	void *h = mono_create_event(manual, initial && !*elsewhere, name, &err);
	if (!h) { s[i].pid = 0; munmap(s, SLOTS * sizeof *s); return NULL; }
	e = calloc(1, sizeof *e);
	e->name = strdup(name);
	e->sh = s;
	e->me = &s[i];
	e->h = h;
	e->refs = 1;
	pthread_t th;
	pthread_attr_t a;
	pthread_attr_init(&a);
	pthread_attr_setdetachstate(&a, PTHREAD_CREATE_DETACHED);
	pthread_create(&th, &a, relay, e);
	e->next = nevs;
	nevs = e;
	return e;
}

static struct obj *find(void *h)
{
	for (struct obj *o = objs; o; o = o->next) if (o->h == h) return o;
	return NULL;
}

static struct obj *remember(void *h, struct nev *e)
{
	struct obj *o = find(h);
	if (!o) { o = calloc(1, sizeof *o); o->h = h; o->fd = -1; o->next = objs; objs = o; }
	o->ev = e;
	o->refs++;
	return o;
}

static void *open_event(BOOL manual, BOOL initial, const char *name, int create)
{
	if (!mono_ready()) { errno = ERROR_INVALID_HANDLE; return NULL; }
	int err = 0, elsewhere = 0, existed = 0;
	if (!name || !*name) {
		void *h = mono_create_event(manual, initial, NULL, &err);
		errno = 0;
		return h;
	}
	pthread_mutex_lock(&lk);
	struct nev *e = nev_get(name, manual, initial, create, &elsewhere, &existed);
	void *h = e ? mono_create_event(manual, initial, name, &err) : NULL;
	if (h) remember(h, e);
	pthread_mutex_unlock(&lk);
	if (!h) { if (!errno) errno = ERROR_FILE_NOT_FOUND; return NULL; }
	errno = existed ? ERROR_ALREADY_EXISTS : 0;
	return h;
}

void *CreateEvent(void *sa, BOOL manual, BOOL initial, const char *name) { return open_event(manual, initial, name, 1); }
void *OpenEvent(unsigned access, BOOL inherit, const char *name) { return open_event(0, 0, name, 0); }

BOOL SetEvent(void *h)
{
	if (!h || !mono_ready()) { errno = ERROR_INVALID_HANDLE; return 0; }
	pthread_mutex_lock(&lk);
	struct obj *o = find(h);
	struct nev *e = o ? o->ev : NULL;
	int local = 1;
	if (e && others(e->sh))
		for (int i = 0; i < SLOTS; i++)
			if (e->sh[i].pid && e->sh[i].pid != getpid()) {
				__atomic_store_n(&e->sh[i].pending, 1, __ATOMIC_RELEASE);
				wake(&e->sh[i].pending);
				local = 0;
			}
	pthread_mutex_unlock(&lk);
	if (local) mono_event("set", h);
	return 1;
}

BOOL ResetEvent(void *h)
{
	if (!h || !mono_ready()) { errno = ERROR_INVALID_HANDLE; return 0; }
	pthread_mutex_lock(&lk);
	struct obj *o = find(h);
	if (o && o->ev) __atomic_store_n(&o->ev->me->pending, 0, __ATOMIC_RELEASE);
	pthread_mutex_unlock(&lk);
	mono_event("reset", h);
	return 1;
}

unsigned WaitForMultipleObjects(unsigned n, void **hs, BOOL all, unsigned ms)
{
	MONO_METHOD(wait, NULL, "System.Threading", "WaitHandle", "Wait_internal", 4);
	for (unsigned i = 0; i < n; i++) if (!hs[i]) { errno = ERROR_INVALID_HANDLE; return 0xFFFFFFFF; }
	if (!mono_ready()) return 0xFFFFFFFF;
	int count = n, timeout = ms;
	unsigned char a = all != 0;
	void *args[] = { hs, &count, &a, &timeout };
	void *r = mono_call(wait, args);
	return r ? MONO_RET(unsigned, r) : 0xFFFFFFFF;
}

unsigned WaitForSingleObject(void *h, unsigned ms) { return WaitForMultipleObjects(1, &h, 0, ms); }

void *CreateSemaphoreA(void *sa, int initial, int max, const char *name)
{
	MONO_METHOD(create, "System", "System.Threading", "Semaphore", "CreateSemaphore_internal", 4);
	if (!mono_ready()) return NULL;
	int err = 0;
	void *args[] = { &initial, &max, name ? mono.string_new(mono.domain(), name) : NULL, &err };
	void *h = MONO_RET(void *, mono_call(create, args));
	errno = err;
	return h;
}

BOOL ReleaseSemaphore(void *h, int n, int *previous)
{
	MONO_METHOD(release, "System", "System.Threading", "Semaphore", "ReleaseSemaphore_internal", 3);
	if (!h || !mono_ready()) { errno = ERROR_INVALID_HANDLE; return 0; }
	int prev = 0;
	void *args[] = { &h, &n, &prev };
	BOOL r = MONO_RET(unsigned char, mono_call(release, args));
	if (previous) *previous = prev;
	return r;
}

/* named file mappings: a /dev/shm file, header page (size, processes that have it open) + data */
void *CreateFileMapping(void *file, void *sa, int protect, int hi, int lo, const uint16_t *wname)
{
	char name[512] = "";
	size_t l = 0, size = ((size_t)(unsigned)hi << 32) | (unsigned)lo;
	for (; wname && *wname && l < sizeof name - 4; wname++)   /* UTF-16 -> UTF-8 */
		if (*wname < 0x80) name[l++] = *wname;
		else if (*wname < 0x800) { name[l++] = 0xC0 | *wname >> 6; name[l++] = 0x80 | (*wname & 63); }
		else { name[l++] = 0xE0 | *wname >> 12; name[l++] = 0x80 | (*wname >> 6 & 63); name[l++] = 0x80 | (*wname & 63); }
	name[l] = 0;
	int fd = l ? shm_file("fm", name, O_CREAT) : memfd_create("mapping", 0), existed = 0;
	if (fd < 0) return NULL;
	flock(fd, LOCK_EX);
	struct stat st;
	fstat(fd, &st);
	int *hdr = NULL;
	if (st.st_size >= HDR) {
		hdr = mmap(NULL, HDR, PROT_READ | PROT_WRITE, MAP_SHARED, fd, 0);
		existed = others((struct slot *)(hdr + 2)) > 0;
		if (existed) size = *(size_t *)hdr;
		munmap(hdr, HDR);
	}
	if (!existed && (ftruncate(fd, 0) < 0 || ftruncate(fd, HDR + size) < 0)) { close(fd); return NULL; }
	hdr = mmap(NULL, HDR, PROT_READ | PROT_WRITE, MAP_SHARED, fd, 0);
	*(size_t *)hdr = size;
	struct slot *s = (struct slot *)(hdr + 2);
	for (int i = 0; i < SLOTS; i++) if (!s[i].pid || s[i].pid == getpid()) { s[i].pid = getpid(); break; }
	flock(fd, LOCK_UN);
	pthread_mutex_lock(&lk);
	struct obj *o = calloc(1, sizeof *o);
	o->h = o; o->fd = fd; o->size = size; o->pids = hdr; o->refs = 1; o->name = l ? strdup(name) : NULL;
	o->next = objs; objs = o;
	pthread_mutex_unlock(&lk);
	errno = existed ? ERROR_ALREADY_EXISTS : 0;
	return o;
}

void *OpenFileMapping(int access, BOOL inherit, const char *name)
{
	int fd = shm_file("fm", name, 0);
	if (fd < 0) { errno = ERROR_FILE_NOT_FOUND; return NULL; }
	close(fd);
	uint16_t w[512];
	size_t i = 0;
	for (; name[i] && i < 511; i++) w[i] = (unsigned char)name[i];
	w[i] = 0;
	return CreateFileMapping((void *)-1, NULL, 4, 0, 0, w);
}

void *MapViewOfFile(void *h, unsigned access, unsigned hi, unsigned lo, unsigned n)
{
	pthread_mutex_lock(&lk);
	struct obj *o = find(h);
	pthread_mutex_unlock(&lk);
	if (!o || o->fd < 0) { errno = ERROR_INVALID_HANDLE; return NULL; }
	size_t off = ((size_t)hi << 32) | lo, len = HDR + o->size;
	char *base = mmap(NULL, len, PROT_READ | PROT_WRITE, MAP_SHARED, o->fd, 0);
	if (base == MAP_FAILED) return NULL;
	struct view *v = malloc(sizeof *v);
	v->base = base; v->len = len;
	pthread_mutex_lock(&lk);
	v->next = views; views = v;
	pthread_mutex_unlock(&lk);
	return base + HDR + off;
}

short UnmapViewOfFile(void *addr)   /* VARIANT_BOOL */
{
	pthread_mutex_lock(&lk);
	for (struct view **p = &views; *p; p = &(*p)->next)
		if ((char *)addr >= (char *)(*p)->base && (char *)addr < (char *)(*p)->base + (*p)->len) {
			struct view *v = *p;
			*p = v->next;
			pthread_mutex_unlock(&lk);
			munmap(v->base, v->len);
			free(v);
			return -1;
		}
	pthread_mutex_unlock(&lk);
	return 0;
}

BOOL CloseHandle(void *h)
{
	pthread_mutex_lock(&lk);
	struct obj **p = &objs, *o;
	while ((o = *p) && o->h != h) p = &o->next;
	if (!o) { pthread_mutex_unlock(&lk); return 1; }   /* not made here (e.g. a Mono WaitHandle's): its owner closes it */
	if (--o->refs == 0) *p = o->next;
	if (o->fd >= 0) {
		if (!o->refs) {
			unslot((struct slot *)(o->pids + 2), "fm", o->name);
			free(o->name);
			munmap(o->pids, HDR);
			close(o->fd);
		}
	} else {
		if (o->ev && --o->ev->refs == 0) {
			struct nev **q = &nevs;
			while (*q != o->ev) q = &(*q)->next;
			*q = o->ev->next;
			o->ev->stop = 1;
			wake(&o->ev->me->pending);
		}
		mono_event("close", h);
	}
	if (!o->refs) free(o);
	pthread_mutex_unlock(&lk);
	return 1;
}

void *GetCurrentProcess(void) { return (void *)-1; }
void SetLastError(int code) { errno = code; }
int SetProcessShutdownParameters(int level, int flags) { return 1; }

static unsigned error_mode;
unsigned SetErrorMode(unsigned mode) { unsigned old = error_mode; error_mode = mode; return old; }

unsigned Sleep(unsigned ms)
{
	struct timespec t = { ms / 1000, (ms % 1000) * 1000000L };
	while (nanosleep(&t, &t) < 0 && errno == EINTR) ;
	return 0;
}

short QueryPerformanceFrequency(long long *f) { *f = 1000000000LL; return 1; }
short QueryPerformanceCounter(long long *c)
{
	struct timespec t;
	clock_gettime(CLOCK_MONOTONIC, &t);
	*c = t.tv_sec * 1000000000LL + t.tv_nsec;
	return 1;
}
