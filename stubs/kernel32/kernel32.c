/*
 * Stand-in for the Windows kernel32 comm calls that Models/SerialPortWin32.cs P/Invokes, written on
 * POSIX termios so the program can drive a serial line under Mono on Linux. Only what that file
 * calls is here. Mono loads it through
 *   <dllmap dll="kernel32.dll" target="libkernel32.so" os="!windows"/>
 * Build: gcc -shared -fPIC -O2 -o libkernel32.so kernel32.c
 *
 * Handles are file descriptors (INVALID_HANDLE_VALUE is -1). BOOL is a C int. Strings arrive as
 * UTF-8 (CharSet.Auto is Ansi on Mono/Unix). Error codes are errno values: Mono reads errno after
 * each call for Marshal.GetLastWin32Error, and FormatMessage turns them into strerror text.
 * Reads never wait: they return what is buffered, as ReadIntervalTimeout = MAXDWORD with zero read
 * totals does on Windows, which is the only setting SerialPortWin32 uses.
 */
#define _GNU_SOURCE
#include <errno.h>
#include <fcntl.h>
#include <poll.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <sys/file.h>
#include <sys/ioctl.h>
#include <termios.h>
#include <time.h>
#include <unistd.h>

#define EXPORT __attribute__((visibility("default")))

typedef struct { /* Windows DCB as SerialPortWin32.Dcb lays it out: 28 bytes */
    int32_t DCBlength, BaudRate;
    uint32_t flags;
    uint16_t wReserved, XonLim, XoffLim;
    uint8_t ByteSize, Parity, StopBits, XonChar, XoffChar, ErrorChar, EofChar, EvtChar;
    uint16_t wReserved1;
} DCB;

typedef struct {
    int32_t ReadIntervalTimeout, ReadTotalTimeoutMultiplier, ReadTotalTimeoutConstant;
    int32_t WriteTotalTimeoutMultiplier, WriteTotalTimeoutConstant;
} COMMTIMEOUTS;

typedef struct { uint32_t Flags, cbInQue, cbOutQue; } COMSTAT;

#define GENERIC_READ 0x80000000u
#define GENERIC_WRITE 0x40000000u
#define PURGE_TXABORT 1u
#define PURGE_RXABORT 2u
#define PURGE_TXCLEAR 4u
#define PURGE_RXCLEAR 8u

/* Timeouts kept per descriptor; only the write total is used (reads never wait). */
#define MAX_FD 1024
static COMMTIMEOUTS timeouts[MAX_FD];

static int valid(int fd)
{
    return fd >= 0 && fcntl(fd, F_GETFD) != -1; /* sets EBADF otherwise */
}

static const struct { int baud; speed_t code; } speeds[] = {
    {50, B50}, {75, B75}, {110, B110}, {134, B134}, {150, B150}, {200, B200}, {300, B300},
    {600, B600}, {1200, B1200}, {1800, B1800}, {2400, B2400}, {4800, B4800}, {9600, B9600},
    {19200, B19200}, {38400, B38400}, {57600, B57600}, {115200, B115200}, {230400, B230400},
    {460800, B460800}, {921600, B921600},
};
#define NSPEEDS (int)(sizeof speeds / sizeof speeds[0])

/* "\\.\COM3" style names lose the prefix; a bare name is looked up under /dev/. */
EXPORT int CreateFile(const char *name, uint32_t access, uint32_t share, void *security,
                      uint32_t disposition, uint32_t flags, void *templ)
{
    char path[4096];
    int mode, fd;
    (void)security; (void)disposition; (void)flags; (void)templ;
    if (!name) { errno = EINVAL; return -1; }
    if (strncmp(name, "\\\\.\\", 4) == 0) name += 4;
    snprintf(path, sizeof path, "%s%s", name[0] == '/' ? "" : "/dev/", name);
    mode = (access & GENERIC_READ) && (access & GENERIC_WRITE) ? O_RDWR
         : (access & GENERIC_WRITE) ? O_WRONLY : O_RDONLY;
    fd = open(path, mode | O_NOCTTY | O_NONBLOCK | O_CLOEXEC);
    if (fd < 0) return -1;
    /* Share mode 0 means exclusive on Windows: a second opener fails while we hold it. */
    if (share == 0 && flock(fd, LOCK_EX | LOCK_NB) != 0) {
        close(fd);
        errno = EBUSY;
        return -1;
    }
    if (fd < MAX_FD) memset(&timeouts[fd], 0, sizeof timeouts[fd]);
    return fd;
}

EXPORT int CloseHandle(int fd)
{
    return close(fd) == 0;
}

EXPORT int ClearCommError(int fd, int *errors, COMSTAT *stat)
{
    int in = 0, out = 0;
    if (!valid(fd)) return 0;
    if (errors) *errors = 0;
    if (stat) {
        if (ioctl(fd, FIONREAD, &in) != 0) in = 0;
        if (ioctl(fd, TIOCOUTQ, &out) != 0) out = 0;
        stat->Flags = 0;
        stat->cbInQue = (uint32_t)in;
        stat->cbOutQue = (uint32_t)out;
    }
    return 1;
}

/* Buffer sizes are the kernel's business here. */
EXPORT int SetupComm(int fd, int in_queue, int out_queue)
{
    (void)in_queue; (void)out_queue;
    return valid(fd);
}

EXPORT int GetCommTimeouts(int fd, COMMTIMEOUTS *t)
{
    if (!valid(fd)) return 0;
    if (fd < MAX_FD) *t = timeouts[fd];
    else memset(t, 0, sizeof *t);
    return 1;
}

EXPORT int SetCommTimeouts(int fd, COMMTIMEOUTS *t)
{
    if (!valid(fd)) return 0;
    if (fd < MAX_FD) timeouts[fd] = *t;
    return 1;
}

EXPORT int GetCommState(int fd, DCB *dcb)
{
    struct termios tio;
    speed_t sp;
    int i;
    if (tcgetattr(fd, &tio) != 0) return 0;
    memset(dcb, 0, sizeof *dcb);
    dcb->DCBlength = sizeof *dcb;
    sp = cfgetospeed(&tio);
    for (i = 0; i < NSPEEDS; i++)
        if (speeds[i].code == sp) dcb->BaudRate = speeds[i].baud;
    switch (tio.c_cflag & CSIZE) {
    case CS5: dcb->ByteSize = 5; break;
    case CS6: dcb->ByteSize = 6; break;
    case CS7: dcb->ByteSize = 7; break;
    default: dcb->ByteSize = 8; break;
    }
    dcb->Parity = !(tio.c_cflag & PARENB) ? 0 : (tio.c_cflag & PARODD) ? 1 : 2;
    dcb->StopBits = (tio.c_cflag & CSTOPB) ? 2 : 0;
    dcb->flags = 1u | ((tio.c_cflag & PARENB) ? 2u : 0u); /* fBinary, fParity */
    return 1;
}

/* Raw 8-bit line with the DCB's baud, byte size, parity and stop bits; its flags are not read, so
 * there is no flow control. StopBits 1 (1.5) maps to CSTOPB, as UARTs do for 5 bits. */
EXPORT int SetCommState(int fd, DCB *dcb)
{
    struct termios tio;
    static const tcflag_t sizes[] = {CS5, CS6, CS7, CS8};
    int i;
    speed_t sp = 0;
    for (i = 0; i < NSPEEDS; i++)
        if (speeds[i].baud == dcb->BaudRate) sp = speeds[i].code;
    if (!sp || dcb->ByteSize < 5 || dcb->ByteSize > 8 || dcb->Parity > 2 || dcb->StopBits > 2) {
        errno = EINVAL;
        return 0;
    }
    if (tcgetattr(fd, &tio) != 0) return 0;
    cfmakeraw(&tio);
    tio.c_cflag &= ~(CSIZE | PARENB | PARODD | CSTOPB | CRTSCTS);
    tio.c_cflag |= sizes[dcb->ByteSize - 5] | CLOCAL | CREAD;
    if (dcb->Parity) tio.c_cflag |= PARENB | (dcb->Parity == 1 ? PARODD : 0);
    if (dcb->StopBits) tio.c_cflag |= CSTOPB;
    tio.c_iflag &= ~(IXON | IXOFF | IXANY);
    tio.c_cc[VMIN] = 0;
    tio.c_cc[VTIME] = 0;
    cfsetispeed(&tio, sp);
    cfsetospeed(&tio, sp);
    return tcsetattr(fd, TCSANOW, &tio) == 0;
}

EXPORT int PurgeComm(int fd, uint32_t flags)
{
    int rx = (flags & (PURGE_RXABORT | PURGE_RXCLEAR)) != 0;
    int tx = (flags & (PURGE_TXABORT | PURGE_TXCLEAR)) != 0;
    if (!valid(fd)) return 0;
    if (!rx && !tx) return 1;
    return tcflush(fd, rx && tx ? TCIOFLUSH : rx ? TCIFLUSH : TCOFLUSH) == 0;
}

/* Returns at once with what is buffered (TRUE, maybe 0 bytes). A raw tty with VMIN = VTIME = 0
 * reads 0 bytes when idle, so a 0-byte read is only a failure (EIO) if the line is hung up (the
 * device or the pty's other side went away); errors such as EIO fail as they are. */
EXPORT int ReadFile(int fd, unsigned char *buf, int n, int *nread, void *overlapped)
{
    ssize_t r;
    struct pollfd p = {fd, POLLIN, 0};
    (void)overlapped;
    if (nread) *nread = 0;
    if (n <= 0) return valid(fd);
    r = read(fd, buf, (size_t)n);
    if (r > 0) { if (nread) *nread = (int)r; return 1; }
    if (r < 0) return errno == EAGAIN || errno == EWOULDBLOCK || errno == EINTR;
    if (poll(&p, 1, 0) == 1 && (p.revents & POLLHUP)) { errno = EIO; return 0; }
    return 1; /* idle line, or the end of an ordinary file */
}

static long long now_ms(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return ts.tv_sec * 1000LL + ts.tv_nsec / 1000000;
}

/* Writes everything, waiting on a full buffer up to the write total timeout (none set: no limit).
 * A timeout returns TRUE with the bytes written so far, as Windows does. */
EXPORT int WriteFile(int fd, const unsigned char *buf, int n, int *nwritten, void *overlapped)
{
    long long limit = 0, deadline;
    int done = 0;
    (void)overlapped;
    if (nwritten) *nwritten = 0;
    if (!valid(fd)) return 0;
    if (fd < MAX_FD)
        limit = (long long)timeouts[fd].WriteTotalTimeoutMultiplier * n +
                timeouts[fd].WriteTotalTimeoutConstant;
    deadline = now_ms() + limit;
    while (done < n) {
        ssize_t w = write(fd, buf + done, (size_t)(n - done));
        if (w > 0) { done += (int)w; continue; }
        if (w < 0 && errno == EINTR) continue;
        if (w < 0 && errno != EAGAIN && errno != EWOULDBLOCK) {
            if (nwritten) *nwritten = done;
            return 0;
        }
        {
            struct pollfd p = {fd, POLLOUT, 0};
            long long left = deadline - now_ms();
            if (limit > 0 && left <= 0) break;
            poll(&p, 1, limit > 0 ? (int)left : 100);
        }
    }
    if (nwritten) *nwritten = done;
    return 1;
}

/* The message for an error code (an errno value here); returns its length, 0 if none fits. */
EXPORT int FormatMessage(uint32_t flags, void *source, int id, uint32_t lang, char *buf, int size,
                         void *args)
{
    int len;
    (void)flags; (void)source; (void)lang; (void)args;
    if (!buf || size <= 0) return 0;
    len = snprintf(buf, (size_t)size, "%s", strerror(id));
    if (len < 0) return 0;
    return len < size ? len : size - 1;
}
