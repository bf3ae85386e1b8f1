/* LogServerDll: the product's own inter-process log queue. Every LogWrapper client writes
 * records with LOGSV_ErrorLog/EventLog/TraceLog; the LogServer drains them with LOGSV_LogOut
 * and sets the filter level with LOGSV_SetLogLevel. The queue is a ring of fixed records in a
 * shared file mapping, $TMPDIR/LogServerDll.queue (/tmp when TMPDIR is unset), locked with flock
 * between processes. When the ring is full the oldest record gives way. */
#include <fcntl.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/file.h>
#include <sys/mman.h>
#include <sys/stat.h>
#include <sys/time.h>
#include <time.h>
#include <unistd.h>

#define SLOTS 1024
#define MAGIC 0x4C475131u

typedef struct {
    char date[32], key[32], src[32], file[32], msg[376];
    int lineno, level;
} Rec;

typedef struct {
    unsigned magic, head, tail;
    int level;                      /* records above this level (1 Error, 2 Event, 3 Trace) are dropped */
    Rec rec[SLOTS];
} Queue;

typedef struct { int fd; Queue *q; char name[32]; } Handle;

static pthread_mutex_t mtx = PTHREAD_MUTEX_INITIALIZER;

static void lock(Handle *h) { pthread_mutex_lock(&mtx); flock(h->fd, LOCK_EX); }
static void unlock(Handle *h) { flock(h->fd, LOCK_UN); pthread_mutex_unlock(&mtx); }

/* Copies at most n-1 bytes, cut at a UTF-8 character boundary, and terminates. */
static void copy(char *dst, const char *src, size_t n)
{
    size_t len = src ? strlen(src) : 0;
    if (len >= n)
        for (len = n - 1; len > 0 && ((unsigned char)src[len] & 0xC0) == 0x80; len--) ;
    memcpy(dst, src, len);
    dst[len] = 0;
}

void *LOGSV_Open(const char *name)
{
    char path[4096];
    const char *dir = getenv("TMPDIR");
    snprintf(path, sizeof path, "%s/LogServerDll.queue", dir && *dir ? dir : "/tmp");
    mode_t old = umask(0);
    int fd = open(path, O_RDWR | O_CREAT | O_CLOEXEC, 0666);
    umask(old);
    if (fd < 0) return NULL;
    Handle *h = calloc(1, sizeof *h);
    h->fd = fd;
    copy(h->name, name, sizeof h->name);
    lock(h);
    struct stat st;
    int sized = fstat(fd, &st) == 0 && (st.st_size >= (off_t)sizeof(Queue) || ftruncate(fd, sizeof(Queue)) == 0);
    h->q = sized ? mmap(NULL, sizeof(Queue), PROT_READ | PROT_WRITE, MAP_SHARED, fd, 0) : MAP_FAILED;
    if (h->q != MAP_FAILED && h->q->magic != MAGIC) {
        h->q->head = h->q->tail = 0;
        h->q->level = 3;
        h->q->magic = MAGIC;
    }
    unlock(h);
    if (h->q == MAP_FAILED) { close(fd); free(h); return NULL; }
    return h;
}

/* A closed handle keeps its (small) block, marked closed, so that a second close of the same
 * handle, as a finalizer may make after Dispose, does nothing. */
void LOGSV_Close(Handle *h)
{
    if (!h || !h->q) return;
    pthread_mutex_lock(&mtx);
    if (h->q) {
        munmap(h->q, sizeof(Queue));
        close(h->fd);
        h->q = NULL;
    }
    pthread_mutex_unlock(&mtx);
}

static void put(Handle *h, int level, const char *key, const char *src, int lineno, const char *msg)
{
    if (!h || !h->q) return;
    lock(h);
    Queue *q = h->q;
    if (level <= q->level) {
        Rec *r = &q->rec[q->head % SLOTS];
        struct timeval tv;
        struct tm tm;
        gettimeofday(&tv, NULL);
        localtime_r(&tv.tv_sec, &tm);
        snprintf(r->date + strftime(r->date, sizeof r->date, "%Y/%m/%d %H:%M:%S", &tm), 5, ".%03d", (int)(tv.tv_usec / 1000));
        copy(r->key, key, sizeof r->key);
        copy(r->src, src, sizeof r->src);
        copy(r->file, h->name, sizeof r->file);
        copy(r->msg, msg, sizeof r->msg);
        r->lineno = lineno;
        r->level = level;
        if (++q->head - q->tail > SLOTS) q->tail = q->head - SLOTS;
    }
    unlock(h);
}

void LOGSV_ErrorLog(Handle *h, const char *key, const char *src, int lineno, const char *msg) { put(h, 1, key, src, lineno, msg); }
void LOGSV_EventLog(Handle *h, const char *key, const char *src, int lineno, const char *msg) { put(h, 2, key, src, lineno, msg); }
void LOGSV_TraceLog(Handle *h, const char *key, const char *src, int lineno, const char *msg) { put(h, 3, key, src, lineno, msg); }

/* Takes the oldest record into the caller's buffers (LogServer's capacities: 32, 32, 32, 8, 8,
 * 32, 376); returns 0 when the queue is empty. */
int LOGSV_LogOut(Handle *h, char *date, char *key, char *src, char *lineno, char *level, char *file, char *msg)
{
    int ok = 0;
    if (!h || !h->q) return 0;
    lock(h);
    Queue *q = h->q;
    if (q->tail != q->head) {
        Rec *r = &q->rec[q->tail++ % SLOTS];
        copy(date, r->date, 32);
        copy(key, r->key, 32);
        copy(src, r->src, 32);
        snprintf(lineno, 8, "%d", r->lineno);
        snprintf(level, 8, "%d", r->level);
        copy(file, r->file, 32);
        copy(msg, r->msg, 376);
        ok = 1;
    }
    unlock(h);
    return ok;
}

void LOGSV_SetLogLevel(Handle *h, int level)
{
    if (!h || !h->q) return;
    lock(h);
    h->q->level = level;
    unlock(h);
}
