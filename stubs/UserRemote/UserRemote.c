/*
 * Stand-in for UserRemote.dll, the instrument's remote bus driver (GPIB / USB-TMC / Ethernet).
 * Only the Ethernet bus exists here: once AppMgr enables the bus (BusEnableIF(1)), a TCP listener
 * on the loopback interface takes one client at a time. The port is a setting: the environment
 * variable USERREMOTE_PORT, else the line PORT=<n> of UserRemote.conf in the working directory.
 * A new client gets a device clear; each line it sends (LF or CRLF) is a program message: the
 * first one while local opens remote (a refused open drops the line), then the line goes to the
 * message callback followed by end of message. What AppMgr hands to ResponseFormatIF/ResponseFormatStbIF goes back to the client
 * with the set terminator. A closed connection closes remote. The status registers are kept here
 * as AppMgr sets them.
 */
#include <arpa/inet.h>
#include <netinet/in.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <unistd.h>

typedef int (*cb_void)(void);
typedef int (*cb_msg)(const char *msg);
typedef int (*cb_char)(char c);

static cb_msg on_msg;
static cb_void on_eom, on_trg, on_unterm, on_open, on_close, on_dcl, on_rst, on_stb;
static cb_char on_esr, on_esr_nomsg;

void GetInstanceMessageReceived(cb_msg f) { on_msg = f; }
void GetInstanceEndOfMessageReceived(cb_void f) { on_eom = f; }
void GetInstanceTriggerReceived(cb_void f) { on_trg = f; }
void GetInstanceMessageUnterminatedReceived(cb_void f) { on_unterm = f; }
void GetInstanceRemoteOpen(cb_void f) { on_open = f; }
void GetInstanceRemoteClose(cb_void f) { on_close = f; }
void GetInstanceDeviceClear(cb_void f) { on_dcl = f; }
void GetInstanceResetReceived(cb_void f) { on_rst = f; }
void GetInstanceStatusByteRequested(cb_void f) { on_stb = f; }
void GetInstanceEsrRegisterErr(cb_char f) { on_esr = f; }
void GetInstanceEsrRegisterErrNoMsg(cb_char f) { on_esr_nomsg = f; }

static volatile int remote, query, enabled;
static int terminator = 1; /* 1 LF, 2 CRLF, 3 EOI (sent as LF) */
static int bus_type = 3, bus_addr;
static unsigned int hard_option;
static unsigned char reg_esr, reg_ese, reg_stb, reg_sre;
static int lsock = -1, csock = -1;
static pthread_mutex_t addr_mtx = PTHREAD_MUTEX_INITIALIZER;
static pthread_mutex_t send_mtx = PTHREAD_MUTEX_INITIALIZER;

static int setting_port(void)
{
	const char *env = getenv("USERREMOTE_PORT");
	char line[128];
	int port = 0;
	FILE *f;
	if (env && *env)
		return atoi(env);
	if ((f = fopen("UserRemote.conf", "r")) == NULL)
		return 0;
	while (fgets(line, sizeof line, f))
		if (strncmp(line, "PORT=", 5) == 0)
			port = atoi(line + 5);
	fclose(f);
	return port;
}

static void send_response(const char *data, int size)
{
	const char *term = terminator == 2 ? "\r\n" : "\n";
	pthread_mutex_lock(&send_mtx);
	if (csock >= 0) {
		send(csock, data, size, MSG_NOSIGNAL);
		send(csock, term, strlen(term), MSG_NOSIGNAL);
	}
	query = 0;
	pthread_mutex_unlock(&send_mtx);
}

static void handle_line(char *line)
{
	size_t n = strlen(line);
	while (n > 0 && (line[n - 1] == '\r' || line[n - 1] == '\n'))
		line[--n] = 0;
	if (n == 0)
		return;
	if (!remote && on_open && on_open() != 0)
		return; /* remote refused: the message is dropped, the next one tries again */
	remote = 1;
	if (on_msg)
		on_msg(line);
	if (on_eom)
		on_eom();
}

static void *serve(void *arg)
{
	char buf[4096];
	size_t len;
	(void)arg;
	while (enabled) {
		int c = accept(lsock, NULL, NULL);
		if (c < 0)
			break;
		pthread_mutex_lock(&send_mtx);
		csock = c;
		pthread_mutex_unlock(&send_mtx);
		if (on_dcl)
			on_dcl();
		len = 0;
		for (;;) {
			char *nl;
			ssize_t r = recv(c, buf + len, sizeof buf - 1 - len, 0);
			if (r <= 0)
				break;
			len += r;
			buf[len] = 0;
			while ((nl = strchr(buf, '\n')) != NULL) {
				*nl = 0;
				handle_line(buf);
				len -= nl + 1 - buf;
				memmove(buf, nl + 1, len + 1);
			}
			if (len == sizeof buf - 1) { /* over-long line: take it as it is */
				handle_line(buf);
				len = 0;
			}
		}
		pthread_mutex_lock(&send_mtx);
		csock = -1;
		pthread_mutex_unlock(&send_mtx);
		close(c);
		if (remote) { /* the bus goes local (GTL) */
			remote = 0;
			if (on_close)
				on_close();
		}
	}
	return NULL;
}

void BusEnableIF(int enable)
{
	struct sockaddr_in sa;
	pthread_t thr;
	int one = 1, port;
	if (!enable) {
		enabled = 0;
		if (lsock >= 0) {
			shutdown(lsock, SHUT_RDWR);
			close(lsock);
			lsock = -1;
		}
		if (csock >= 0)
			shutdown(csock, SHUT_RDWR);
		return;
	}
	if (enabled)
		return;
	if ((port = setting_port()) <= 0) {
		fprintf(stderr, "UserRemote: no port set (USERREMOTE_PORT or UserRemote.conf)\n");
		return;
	}
	lsock = socket(AF_INET, SOCK_STREAM, 0);
	setsockopt(lsock, SOL_SOCKET, SO_REUSEADDR, &one, sizeof one);
	memset(&sa, 0, sizeof sa);
	sa.sin_family = AF_INET;
	sa.sin_addr.s_addr = htonl(INADDR_LOOPBACK);
	sa.sin_port = htons(port);
	if (bind(lsock, (struct sockaddr *)&sa, sizeof sa) < 0 || listen(lsock, 1) < 0) {
		perror("UserRemote: listen");
		close(lsock);
		lsock = -1;
		return;
	}
	enabled = 1;
	pthread_create(&thr, NULL, serve, NULL);
	pthread_detach(thr);
}

int IsLocalIF(void) { return !remote; }
unsigned char IsRemoteIF(void) { return remote ? 1 : 0; }
unsigned char IsQueryIF(void) { return query ? 1 : 0; }
int LocalizeIF(void) { remote = 0; return 0; }

int GetAddrChangeMutexIF(void)
{
	int i;
	for (i = 0; i < 100; i++) {
		if (pthread_mutex_trylock(&addr_mtx) == 0)
			return 1;
		usleep(10000);
	}
	return 0;
}
void ReleaseAddrChangeMutexIF(void) { pthread_mutex_unlock(&addr_mtx); }

void SetTerminatorIF(int term) { terminator = term; }
void SetRemoteAddrIF(int addr, const char *usbtype) { bus_addr = addr; (void)usbtype; }
void SetBusTypeIF(int type) { bus_type = type; }
void SetHardOptionGpibIF(unsigned int opt) { hard_option = opt; }

void SetESRIF(unsigned char v) { reg_esr = v; }
void SetESEIF(unsigned char v) { reg_ese = v; }
void SetSTBIF(unsigned char v) { reg_stb = v; }
void SetSREIF(unsigned char v) { reg_sre = v; }
unsigned char GetSTBIF(void) { return reg_stb; }
unsigned char GetSREIF(void) { return reg_sre; }
unsigned char GetESEIF(void) { return reg_ese; }

void ResponseFormatIF(int size, const unsigned char *data) { send_response((const char *)data, size); }
void ResponseFormatStbIF(int size, const char *data) { send_response(data, size); }
void StbResultIF(void) {}
void ResponseResetIF(void) { query = 0; }
void QueryDetectedIF(void) { query = 1; }
void EndOfMessageDetectedIF(void) {}
void MessageUnterminatedDetectedIF(void) {}
int SuspendUSBIF(void) { return 0; }
int RedulmeUSBIF(void) { return 0; }
