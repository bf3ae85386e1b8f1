/* Stand-in for the Windows file-name rules and process names under Mono: an LD_PRELOAD library
 * (stubs/env.sh) that only acts inside mono processes. It rewrites the paths given to the libc
 * file-system calls: a drive path X:\rest or X:rest (also /cwd/X:\rest, as Path.GetFullPath leaves it)
 * becomes $WINROOT/X/rest, backslashes become slashes, and a missing component of a rewritten
 * path or of a path under bin/ is looked up without regard to case; a rooted path whose first
 * component is missing from / but present on drive C (\\x, or C:\\x after Mono's Process.Start
 * dropped the drive) is taken from drive C, and the links of a drive path are resolved. It also
 * answers a mono process's reads of /proc/<pid>/exe and /proc/<pid>/maps of another mono process
 * with the .exe that process runs in place of the runtime binary, so Process.ProcessName and
 * GetProcessesByName give the program's name, adds the drives to /proc/self/mountinfo, and gives
 * stubs/X11Raise for libX11. */
#define _GNU_SOURCE
#pragma GCC diagnostic ignored "-Wformat-truncation"
#include <ctype.h>
#include <dirent.h>
#include <dlfcn.h>
#include <errno.h>
#include <fcntl.h>
#include <limits.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <unistd.h>
#include <utime.h>
#include <sys/inotify.h>
#include <sys/mman.h>
#include <sys/prctl.h>
#include <sys/stat.h>
#include <sys/statfs.h>
#include <sys/statvfs.h>
#include <sys/syscall.h>
#include <sys/time.h>

static int active;
static char winroot[PATH_MAX], winbin[PATH_MAX];
static size_t winbin_len;

#define REAL(f) static __typeof__(f) *real_##f; if (!real_##f) real_##f = (__typeof__(f) *)dlsym(RTLD_NEXT, #f)

static ssize_t sys_readlink(const char *p, char *b, size_t n) { return syscall(SYS_readlink, p, b, n); }

/* "X:" as the first component or after a slash (X:name is drive-relative: X:\name, the current
 * folder of a drive being its root here) */
static const char *drive(const char *p)
{
	for (const char *q = p; q; q = strchr(q + 1, '/')) {
		const char *d = q == p && *q != '/' ? q : q + 1;
		if (isalpha((unsigned char)d[0]) && d[1] == ':')
			return d;
	}
	return NULL;
}

/* looks up each missing component of path (in place) without regard to case */
static void nocase(char *path)
{
	REAL(opendir);
	struct stat st;
	char parent[PATH_MAX];
	if (!syscall(SYS_lstat, path, &st)) return;
	for (char *c = path; *c; ) {
		while (*c == '/') c++;
		char *e = strchr(c, '/');
		size_t n = e ? (size_t)(e - c) : strlen(c);
		char save = c[n];
		c[n] = 0;
		int missing = syscall(SYS_lstat, path, &st) != 0;
		c[n] = save;
		if (missing) {
			if (c == path) strcpy(parent, ".");
			else { memcpy(parent, path, c - path); parent[c - path] = 0; }
			DIR *d = real_opendir(parent);
			struct dirent *de;
			int found = 0;
			while (d && !found && (de = readdir(d)))
				if (strlen(de->d_name) == n && !strncasecmp(de->d_name, c, n)) { memcpy(c, de->d_name, n); found = 1; }
			if (d) closedir(d);
			if (!found) return;
		}
		c += n;
	}
}

/* a rooted path whose first component is not in / but on drive C: (Mono's Process.Start drops
 * the drive letter of C:\\x, and on Windows \\x is on the current drive) */
static int onc(const char *p, char *buf)
{
	struct stat st;
	const char *e = p[0] == '/' && p[1] && p[1] != '/' ? strchr(p + 1, '/') : NULL;
	size_t n = e ? (size_t)(e - p) : strlen(p);
	if (p[0] != '/' || n < 2 || n >= PATH_MAX || !winroot[0]) return 0;
	static char seen[32][64];            /* first components known to be in / */
	static int nseen;
	int k = __atomic_load_n(&nseen, __ATOMIC_ACQUIRE);
	for (int i = 0; i < k; i++) if (!strncmp(seen[i], p, n) && !seen[i][n]) return 0;
	memcpy(buf, p, n);
	buf[n] = 0;
	if (!syscall(SYS_lstat, buf, &st) || errno != ENOENT) {
		if (n < 64 && k < 32 && __atomic_compare_exchange_n(&nseen, &k, k + 1, 0, __ATOMIC_ACQ_REL, __ATOMIC_ACQUIRE)) strcpy(seen[k], buf);
		return 0;
	}
	if (snprintf(buf, PATH_MAX, "%s/C%.*s", winroot, (int)n, p) >= PATH_MAX) return 0;
	nocase(buf);
	if (syscall(SYS_lstat, buf, &st)) return 0;
	snprintf(buf, PATH_MAX, "%s/C%s", winroot, p);
	nocase(buf);
	return 1;
}

/* a drive path with its links resolved (of the path, or of its folder when the path doesn't
 * exist yet), so that a mapped folder reached through a link is seen as the folder it is */
static void resolve(char *buf)
{
	REAL(realpath);
	char t[PATH_MAX];
	if (real_realpath(buf, t)) { strcpy(buf, t); return; }
	char *s = strrchr(buf, '/');
	if (!s || s == buf) return;
	*s = 0;
	int ok = real_realpath(buf, t) && strlen(t) + strlen(s + 1) + 2 < PATH_MAX;
	*s = '/';
	if (ok) { strcat(t, s); strcpy(buf, t); }
}

/* the path a call should use: p itself, or its rewritten form in buf */
static const char *map_(const char *p, char *buf);
static const char *map(const char *p, char *buf)
{
	int e = errno;
	const char *r = map_(p, buf);
	errno = e;
	return r;
}
static const char *map_(const char *p, char *buf)
{
	if (!active || !p) return p;
	const char *d = winroot[0] ? drive(p) : NULL;
	if (!d && !strchr(p, '\\') && onc(p, buf)) return buf;
	if (!d && !strchr(p, '\\')) {
		if (winbin_len && !strncmp(p, winbin, winbin_len) && (p[winbin_len] == '/' || !p[winbin_len])
		    && strlen(p) < PATH_MAX) {
			strcpy(buf, p);
			nocase(buf);
			return buf;
		}
		return p;
	}
	if (d) snprintf(buf, PATH_MAX, "%s/%c%s%s", winroot, toupper((unsigned char)d[0]), d[2] ? "/" : "", d + 2);
	else snprintf(buf, PATH_MAX, "%s", p);
	char *w = buf;
	for (char *r = buf; *r; r++) {
		char ch = *r == '\\' ? '/' : *r;
		if (ch == '/' && w > buf && w[-1] == '/') continue;
		*w++ = ch;
	}
	*w = 0;
	nocase(buf);
	if (d) resolve(buf);
	return buf;
}

static int mapped(const char *p) { return active && p && (strchr(p, '\\') || (winroot[0] && drive(p))); }

/* the .exe a mono process runs, as a full mapped path */
static int exe_of(int pid, char *out)
{
	char f[64], cl[8192], cwd[PATH_MAX], tmp[PATH_MAX];
	snprintf(f, sizeof f, "/proc/%d/cmdline", pid);
	int fd = syscall(SYS_open, f, O_RDONLY);
	if (fd < 0) return 0;
	ssize_t m = read(fd, cl, sizeof cl - 1);
	close(fd);
	if (m <= 0) return 0;
	cl[m] = 0;
	for (char *a = cl + strlen(cl) + 1; a < cl + m; a += strlen(a) + 1) {
		size_t l = strlen(a);
		if (a[0] == '-') continue;
		if (l <= 4 || strcasecmp(a + l - 4, ".exe")) return 0;
		snprintf(f, sizeof f, "/proc/%d/cwd", pid);
		ssize_t k = sys_readlink(f, cwd, sizeof cwd - 1);
		if (k < 0) return 0;
		cwd[k] = 0;
		if (a[0] == '/') snprintf(tmp, sizeof tmp, "%s", a);
		else snprintf(tmp, sizeof tmp, "%s/%s", cwd, a);
		const char *r = map(tmp, out);
		if (r != out) snprintf(out, PATH_MAX, "%s", r);
		return 1;
	}
	return 0;
}

/* the real /proc/<pid>/exe of another mono process, or 0 (Mono finds its own binary by this) */
static int mono_target(const char *p, int *pid, char *exe, const char *what)
{
	char tail[16], l[64];
	if (!active || sscanf(p, "/proc/%d/%15s", pid, tail) != 2 || strcmp(tail, what) || *pid == getpid()) return 0;
	snprintf(l, sizeof l, "/proc/%d/exe", *pid);
	ssize_t k = sys_readlink(l, exe, PATH_MAX - 1);
	if (k <= 0) return 0;
	exe[k] = 0;
	const char *b = strrchr(exe, '/');
	return b && !strncmp(b + 1, "mono", 4);
}

__attribute__((constructor)) static void winpath_init(int argc, char **argv, char **envp)
{
	char exe[PATH_MAX], name[PATH_MAX];
	ssize_t k = sys_readlink("/proc/self/exe", exe, sizeof exe - 1);
	if (k <= 0) return;
	exe[k] = 0;
	const char *b = strrchr(exe, '/');
	if (!b || strncmp(b + 1, "mono", 4)) return;
	const char *r = getenv("WINROOT");
	if (r && *r && strlen(r) < PATH_MAX) {
		strcpy(winroot, r);
		strcpy(winbin, r);
		char *s = strrchr(winbin, '/');
		if (s && s != winbin) { *s = 0; winbin_len = strlen(winbin); }
	}
	active = 1;
	/* Mono names its own process after the assembly path it was given: a Windows one
	 * (C:\\...\\X.exe, as Process.Start passes it on) is given to it mapped */
	for (int i = 1; i < argc; i++) {
		if (argv[i][0] == '-') continue;
		if (mapped(argv[i])) argv[i] = strdup(map(argv[i], name));
		break;
	}
	if (exe_of(getpid(), name)) {
		char *base = strrchr(name, '/') ? strrchr(name, '/') + 1 : name;
		base[strlen(base) - 4] = 0;
		prctl(PR_SET_NAME, base, 0, 0, 0);
	}
}

#define M(p) char b_##p[PATH_MAX]; const char *m_##p = map(p, b_##p)

/* /proc/self/mountinfo with a line for each drive of $WINROOT (X:\ mounted like /), so that
 * Environment.GetLogicalDrives lists the drives; -2 when p is not that file */
static int mountinfo(const char *p)
{
	if (!active || !winroot[0] || strcmp(p, "/proc/self/mountinfo")) return -2;
	char buf[4096];
	int in = syscall(SYS_open, p, O_RDONLY), fd = memfd_create("mountinfo", 0);
	ssize_t n;
	while (in >= 0 && (n = read(in, buf, sizeof buf)) > 0) if (write(fd, buf, n) < 0) break;
	if (in >= 0) close(in);
	struct stat st;
	for (char x = 'A'; x <= 'Z'; x++) {
		snprintf(buf, sizeof buf, "%s/%c", winroot, x);
		if (!syscall(SYS_stat, buf, &st) && S_ISDIR(st.st_mode))
			dprintf(fd, "%d 1 0:0 / %c:\\134 rw - ext4 /dev/%c rw\n", 9000 + x, x, x);
	}
	lseek(fd, 0, SEEK_SET);
	return fd;
}

static int vmode(int flags, va_list ap) { return (flags & (O_CREAT | O_TMPFILE)) ? va_arg(ap, int) : 0; }

int open(const char *p, int f, ...) { REAL(open); va_list ap; va_start(ap, f); int mo = vmode(f, ap); va_end(ap); int mi = mountinfo(p); if (mi != -2) return mi; M(p); return real_open(m_p, f, mo); }
int open64(const char *p, int f, ...) { REAL(open64); va_list ap; va_start(ap, f); int mo = vmode(f, ap); va_end(ap); M(p); return real_open64(m_p, f, mo); }
int openat(int dfd, const char *p, int f, ...) { REAL(openat); va_list ap; va_start(ap, f); int mo = vmode(f, ap); va_end(ap); int mi = mountinfo(p); if (mi != -2) return mi; M(p); return real_openat(dfd, m_p, f, mo); }
int openat64(int dfd, const char *p, int f, ...) { REAL(openat64); va_list ap; va_start(ap, f); int mo = vmode(f, ap); va_end(ap); M(p); return real_openat64(dfd, m_p, f, mo); }
int creat(const char *p, mode_t mo) { REAL(creat); M(p); return real_creat(m_p, mo); }
int creat64(const char *p, mode_t mo) { REAL(creat64); M(p); return real_creat64(m_p, mo); }

/* /proc/<pid>/maps of another mono process: the runtime binary's lines name the .exe instead
 * (Mono takes the name of a process it started from there) */
static FILE *maps(FILE *(*f)(const char *, const char *), const char *p, const char *mode)
{
	char mono[PATH_MAX], exe[PATH_MAX];
	int pid;
	if (!mono_target(p, &pid, mono, "maps") || !exe_of(pid, exe)) return f(p, mode);
	FILE *in = f(p, mode);
	if (!in) return in;
	int fd = memfd_create("maps", 0);
	char *line = NULL, *q;
	size_t cap = 0;
	ssize_t len;
	while ((len = getline(&line, &cap, in)) > 0) {
		if ((q = strstr(line, mono))) dprintf(fd, "%.*s%s%s", (int)(q - line), line, exe, q + strlen(mono));
		else if (write(fd, line, len) < 0) break;
	}
	free(line);
	fclose(in);
	lseek(fd, 0, SEEK_SET);
	return fdopen(fd, "r");
}
FILE *fopen(const char *p, const char *mo) { REAL(fopen); M(p); return maps(real_fopen, m_p, mo); }
FILE *fopen64(const char *p, const char *mo) { REAL(fopen64); M(p); return maps(real_fopen64, m_p, mo); }
FILE *freopen(const char *p, const char *mo, FILE *s) { REAL(freopen); M(p); return real_freopen(m_p, mo, s); }
FILE *freopen64(const char *p, const char *mo, FILE *s) { REAL(freopen64); M(p); return real_freopen64(m_p, mo, s); }

int stat(const char *p, struct stat *s) { REAL(stat); M(p); return real_stat(m_p, s); }
int stat64(const char *p, struct stat64 *s) { REAL(stat64); M(p); return real_stat64(m_p, s); }
int lstat(const char *p, struct stat *s) { REAL(lstat); M(p); return real_lstat(m_p, s); }
int lstat64(const char *p, struct stat64 *s) { REAL(lstat64); M(p); return real_lstat64(m_p, s); }
int fstatat(int d, const char *p, struct stat *s, int f) { REAL(fstatat); M(p); return real_fstatat(d, m_p, s, f); }
int fstatat64(int d, const char *p, struct stat64 *s, int f) { REAL(fstatat64); M(p); return real_fstatat64(d, m_p, s, f); }
int statx(int d, const char *p, int f, unsigned int mask, struct statx *s) { REAL(statx); M(p); return real_statx(d, m_p, f, mask, s); }
int __xstat(int v, const char *p, struct stat *s) { static int (*r)(int, const char *, struct stat *); if (!r) r = dlsym(RTLD_NEXT, "__xstat"); M(p); return r(v, m_p, s); }
int __xstat64(int v, const char *p, struct stat64 *s) { static int (*r)(int, const char *, struct stat64 *); if (!r) r = dlsym(RTLD_NEXT, "__xstat64"); M(p); return r(v, m_p, s); }
int __lxstat(int v, const char *p, struct stat *s) { static int (*r)(int, const char *, struct stat *); if (!r) r = dlsym(RTLD_NEXT, "__lxstat"); M(p); return r(v, m_p, s); }
int __lxstat64(int v, const char *p, struct stat64 *s) { static int (*r)(int, const char *, struct stat64 *); if (!r) r = dlsym(RTLD_NEXT, "__lxstat64"); M(p); return r(v, m_p, s); }
int __fxstatat(int v, int d, const char *p, struct stat *s, int f) { static int (*r)(int, int, const char *, struct stat *, int); if (!r) r = dlsym(RTLD_NEXT, "__fxstatat"); M(p); return r(v, d, m_p, s, f); }
int __fxstatat64(int v, int d, const char *p, struct stat64 *s, int f) { static int (*r)(int, int, const char *, struct stat64 *, int); if (!r) r = dlsym(RTLD_NEXT, "__fxstatat64"); M(p); return r(v, d, m_p, s, f); }
int statfs(const char *p, struct statfs *s) { REAL(statfs); M(p); return real_statfs(m_p, s); }
int statfs64(const char *p, struct statfs64 *s) { REAL(statfs64); M(p); return real_statfs64(m_p, s); }
int statvfs(const char *p, struct statvfs *s) { REAL(statvfs); M(p); return real_statvfs(m_p, s); }
int statvfs64(const char *p, struct statvfs64 *s) { REAL(statvfs64); M(p); return real_statvfs64(m_p, s); }

int access(const char *p, int mo) { REAL(access); M(p); return real_access(m_p, mo); }
int faccessat(int d, const char *p, int mo, int f) { REAL(faccessat); M(p); return real_faccessat(d, m_p, mo, f); }
DIR *opendir(const char *p) { REAL(opendir); M(p); return real_opendir(m_p); }

/* mkdir of a rewritten path also makes its missing parents: Mono's Directory.CreateDirectory
 * sees /cwd/C:\a\b as one component and only asks for the last one */
static int mkparents(int (*mk)(const char *, mode_t), const char *m, mode_t mo)
{
	char t[PATH_MAX];
	snprintf(t, sizeof t, "%s", m);
	for (char *s = strchr(t + 1, '/'); s; s = strchr(s + 1, '/')) {
		*s = 0;
		mk(t, 0777);
		*s = '/';
	}
	return mk(m, mo);
}
int mkdir(const char *p, mode_t mo) { REAL(mkdir); M(p); return mapped(p) ? mkparents(real_mkdir, m_p, mo) : real_mkdir(m_p, mo); }
int mkdirat(int d, const char *p, mode_t mo) { REAL(mkdirat); M(p); return real_mkdirat(d, m_p, mo); }
int rmdir(const char *p) { REAL(rmdir); M(p); return real_rmdir(m_p); }
int unlink(const char *p) { REAL(unlink); M(p); return real_unlink(m_p); }
int unlinkat(int d, const char *p, int f) { REAL(unlinkat); M(p); return real_unlinkat(d, m_p, f); }
int rename(const char *a, const char *b) { REAL(rename); M(a); M(b); return real_rename(m_a, m_b); }
int renameat(int da, const char *a, int db, const char *b) { REAL(renameat); M(a); M(b); return real_renameat(da, m_a, db, m_b); }
int renameat2(int da, const char *a, int db, const char *b, unsigned int f) { REAL(renameat2); M(a); M(b); return real_renameat2(da, m_a, db, m_b, f); }
int link(const char *a, const char *b) { REAL(link); M(a); M(b); return real_link(m_a, m_b); }
int linkat(int da, const char *a, int db, const char *b, int f) { REAL(linkat); M(a); M(b); return real_linkat(da, m_a, db, m_b, f); }
int symlink(const char *a, const char *b) { REAL(symlink); M(a); M(b); return real_symlink(m_a, m_b); }
int symlinkat(const char *a, int d, const char *b) { REAL(symlinkat); M(a); M(b); return real_symlinkat(m_a, d, m_b); }
char *realpath(const char *p, char *r) { REAL(realpath); M(p); return real_realpath(m_p, r); }
int chdir(const char *p) { REAL(chdir); M(p); return real_chdir(m_p); }
int chmod(const char *p, mode_t mo) { REAL(chmod); M(p); return real_chmod(m_p, mo); }
int fchmodat(int d, const char *p, mode_t mo, int f) { REAL(fchmodat); M(p); return real_fchmodat(d, m_p, mo, f); }
int chown(const char *p, uid_t u, gid_t g) { REAL(chown); M(p); return real_chown(m_p, u, g); }
int lchown(const char *p, uid_t u, gid_t g) { REAL(lchown); M(p); return real_lchown(m_p, u, g); }
int utime(const char *p, const struct utimbuf *t) { REAL(utime); M(p); return real_utime(m_p, t); }
int utimes(const char *p, const struct timeval t[2]) { REAL(utimes); M(p); return real_utimes(m_p, t); }
int lutimes(const char *p, const struct timeval t[2]) { REAL(lutimes); M(p); return real_lutimes(m_p, t); }
int utimensat(int d, const char *p, const struct timespec t[2], int f) { REAL(utimensat); M(p); return real_utimensat(d, m_p, t, f); }
int truncate(const char *p, off_t l) { REAL(truncate); M(p); return real_truncate(m_p, l); }
int truncate64(const char *p, off64_t l) { REAL(truncate64); M(p); return real_truncate64(m_p, l); }
/* libX11 is given as stubs/X11Raise, beside this library, which raises a shown top-level window */
void *dlopen(const char *p, int f)
{
	REAL(dlopen);
	static char raise[PATH_MAX];
	Dl_info self;
	const char *b = p ? strrchr(p, '/') : NULL;
	if (active && p && !strcmp(b ? b + 1 : p, "libX11.so.6") && !raise[0] && dladdr((void *)dlopen, &self) && strrchr(self.dli_fname, '/'))
		snprintf(raise, sizeof raise, "%.*s/libX11Raise.so", (int)(strrchr(self.dli_fname, '/') - self.dli_fname), self.dli_fname);
	if (active && p && !strcmp(b ? b + 1 : p, "libX11.so.6") && raise[0] && !access(raise, R_OK)) return real_dlopen(raise, f);
	M(p);
	return real_dlopen(m_p, f);
}
int execve(const char *p, char *const a[], char *const e[]) { REAL(execve); M(p); return real_execve(m_p, a, e); }
int execv(const char *p, char *const a[]) { REAL(execv); M(p); return real_execv(m_p, a); }

ssize_t readlink(const char *p, char *buf, size_t n)
{
	REAL(readlink);
	char mono[PATH_MAX], exe[PATH_MAX];
	int pid;
	if (mono_target(p, &pid, mono, "exe") && exe_of(pid, exe)) {
		/* the file name alone (Mono gives it as the name of a process it started); Mono reads
		 * the link into a zeroed buffer and ignores the length */
		const char *b = strrchr(exe, '/') ? strrchr(exe, '/') + 1 : exe;
		size_t l = strlen(b) < n ? strlen(b) : n;
		memcpy(buf, b, l);
		if (l < n) buf[l] = 0;
		return l;
	}
	M(p);
	return real_readlink(m_p, buf, n);
}
int inotify_add_watch(int fd, const char *p, uint32_t mask) { REAL(inotify_add_watch); M(p); return real_inotify_add_watch(fd, m_p, mask); }
ssize_t readlinkat(int d, const char *p, char *buf, size_t n) { REAL(readlinkat); M(p); return real_readlinkat(d, m_p, buf, n); }
