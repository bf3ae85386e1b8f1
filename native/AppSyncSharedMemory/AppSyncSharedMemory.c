/* AppSyncSharedMemory.dll: the store the applications share for AppSync (the
 * AppSyncWrapper of AppMainPlatform and AppMgrRemote): command and application-information lists, menu information by position,
 * the exec argument, the sender and target application names and the replay information.
 * It lives in one /dev/shm mapping guarded by a process-shared mutex; it starts empty when no
 * other process has it open. Each handle reads the two lists from the start again after it has
 * read past their end. */
#define _GNU_SOURCE
#include <errno.h>
#include <fcntl.h>
#include <pthread.h>
#include <signal.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>
#include <sys/file.h>
#include <sys/mman.h>

typedef int BOOL;
#define LIST_MAX 100
#define LIST_LEN 128
#define MENU_MAX 512
#define PROCS 32

struct list { int count; char item[LIST_MAX][LIST_LEN]; };
struct menu { int used, visible, enabled; char menu[32], argument[128], error[80]; };
struct store {
	pthread_mutex_t lock;
	int ready;
	int pid[PROCS];
	struct { /* from here on: emptied when the first process opens it */
		struct list command, appinfo;
		int menus;
		struct menu menu[MENU_MAX];
		char argument[128], sender[32], target[32], replay[2048];
	} d;
};
struct handle { struct store *s; int command, appinfo; };

static void copy(char *dst, size_t n, const char *src) { snprintf(dst, n, "%s", src ? src : ""); }

static struct store *lock(struct handle *h)
{
	if (!h) return NULL;
	if (pthread_mutex_lock(&h->s->lock) == EOWNERDEAD) pthread_mutex_consistent(&h->s->lock);
	return h->s;
}
static BOOL unlock(struct store *s, BOOL r) { pthread_mutex_unlock(&s->lock); return r; }

struct handle *Open(void)
{
	char name[64];
	snprintf(name, sizeof name, "/AppSyncSharedMemory-%u", getuid());
	int fd = shm_open(name, O_RDWR | O_CREAT, 0666);
	if (fd < 0) return NULL;
	flock(fd, LOCK_EX);
	struct store *s = MAP_FAILED;
	if (ftruncate(fd, sizeof *s) == 0) s = mmap(NULL, sizeof *s, PROT_READ | PROT_WRITE, MAP_SHARED, fd, 0);
	if (s != MAP_FAILED && !s->ready) {
		pthread_mutexattr_t a;
		pthread_mutexattr_init(&a);
		pthread_mutexattr_setpshared(&a, PTHREAD_PROCESS_SHARED);
		pthread_mutexattr_setrobust(&a, PTHREAD_MUTEX_ROBUST);
		pthread_mutex_init(&s->lock, &a);
		s->ready = 1;
	}
	flock(fd, LOCK_UN);
	close(fd);
	if (s == MAP_FAILED) return NULL;
	struct handle *h = calloc(1, sizeof *h);
	h->s = s;
	lock(h);
	int others = 0, free_slot = -1;
	for (int i = 0; i < PROCS; i++) {
		if (s->pid[i] && kill(s->pid[i], 0) < 0 && errno == ESRCH) s->pid[i] = 0;
		if (s->pid[i] && s->pid[i] != getpid()) others++;
		if (!s->pid[i] && free_slot < 0) free_slot = i;
	}
	if (!others) memset(&s->d, 0, sizeof s->d);
	if (free_slot >= 0) s->pid[free_slot] = getpid();
	unlock(s, 1);
	return h;
}

BOOL Close(struct handle *h)
{
	struct store *s = lock(h);
	if (!s) return 0;
	for (int i = 0; i < PROCS; i++) if (s->pid[i] == getpid()) { s->pid[i] = 0; break; }
	unlock(s, 1);
	munmap(s, sizeof *s);
	free(h);
	return 1;
}

static BOOL add(struct handle *h, struct list *l, const char *v)
{
	struct store *s = lock(h);
	if (!s) return 0;
	if (l->count >= LIST_MAX) return unlock(s, 0);
	copy(l->item[l->count++], LIST_LEN, v);
	return unlock(s, 1);
}

/* the next entry for this handle; past the end: FALSE, and the next read starts again */
static BOOL next(struct handle *h, struct list *l, int *cursor, char *out)
{
	struct store *s = lock(h);
	if (!s) return 0;
	if (*cursor >= l->count) { *cursor = 0; return unlock(s, 0); }
	strcpy(out, l->item[(*cursor)++]);
	return unlock(s, 1);
}

static BOOL clear(struct handle *h, struct list *l, int *cursor)
{
	struct store *s = lock(h);
	if (!s) return 0;
	l->count = 0;
	*cursor = 0;
	return unlock(s, 1);
}

BOOL AddCommand(struct handle *h, const char *v) { return h && add(h, &h->s->d.command, v); }
BOOL GetCommand(struct handle *h, char *v) { return h && next(h, &h->s->d.command, &h->command, v); }
BOOL ClearCommand(struct handle *h) { return h && clear(h, &h->s->d.command, &h->command); }
BOOL AddAppInformation(struct handle *h, const char *v) { return h && add(h, &h->s->d.appinfo, v); }
BOOL GetAppInformation(struct handle *h, char *v) { return h && next(h, &h->s->d.appinfo, &h->appinfo, v); }
BOOL ClearAppInformation(struct handle *h) { return h && clear(h, &h->s->d.appinfo, &h->appinfo); }

BOOL SetMenuInformation(struct handle *h, int pos, BOOL visible, BOOL enabled, const char *menu, const char *argument, const char *error)
{
	struct store *s = lock(h);
	if (!s) return 0;
	if (pos < 0 || pos >= MENU_MAX) return unlock(s, 0);
	struct menu *m = &s->d.menu[pos];
	m->used = 1;
	m->visible = visible;
	m->enabled = enabled;
	copy(m->menu, sizeof m->menu, menu);
	copy(m->argument, sizeof m->argument, argument);
	copy(m->error, sizeof m->error, error);
	if (pos >= s->d.menus) s->d.menus = pos + 1;
	return unlock(s, 1);
}

BOOL GetMenuInformation(struct handle *h, int pos, BOOL *visible, BOOL *enabled, char *menu, char *argument, char *error)
{
	struct store *s = lock(h);
	if (!s) return 0;
	if (pos < 0 || pos >= s->d.menus || !s->d.menu[pos].used) return unlock(s, 0);
	struct menu *m = &s->d.menu[pos];
	*visible = m->visible;
	*enabled = m->enabled;
	strcpy(menu, m->menu);
	strcpy(argument, m->argument);
	strcpy(error, m->error);
	return unlock(s, 1);
}

BOOL ClearMenuInformation(struct handle *h)
{
	struct store *s = lock(h);
	if (!s) return 0;
	memset(s->d.menu, 0, sizeof s->d.menu);
	s->d.menus = 0;
	return unlock(s, 1);
}

static BOOL set(struct handle *h, char *field, size_t n, const char *v)
{
	struct store *s = lock(h);
	if (!s) return 0;
	copy(field, n, v);
	return unlock(s, 1);
}

static BOOL get(struct handle *h, const char *field, char *v)
{
	struct store *s = lock(h);
	if (!s) return 0;
	strcpy(v, field);
	return unlock(s, 1);
}

#define VALUE(Name, field) \
	BOOL Set##Name(struct handle *h, const char *v) { return h && set(h, h->s->d.field, sizeof h->s->d.field, v); } \
	BOOL Get##Name(struct handle *h, char *v) { return h && get(h, h->s->d.field, v); }
VALUE(ExecArgument, argument)
VALUE(SenderAppName, sender)
VALUE(TargetAppName, target)
VALUE(ReplayAppSyncInfo, replay)
