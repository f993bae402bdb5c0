/*
 * ptyserial.so: an LD_PRELOAD library that lets Mono's SerialPort open a pseudo-terminal
 * (the environment sensor board stand-in, envboard.py) as if it were a serial port.
 *
 * Mono's native serial code (libMonoPosixHelper, set_signal / get_signals) drives the modem
 * lines with TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC, which a pty refuses with ENOTTY, so
 * SerialPort.Open throws. On a pty slave those requests are answered here with success (TIOCMGET
 * reports DTR, RTS, CTS, DSR and CD up); every other ioctl, and every ioctl on anything that is
 * not a pty slave, goes to the real ioctl. The rest of what Mono uses on a port (open, tcgetattr,
 * tcsetattr, tcflush, FIONREAD, poll, read, write, close) already works on a pty.
 *
 * Build: gcc -shared -fPIC -O2 -o ptyserial.so ptyserial.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/sysmacros.h>

/* Unix98 pty slaves (/dev/pts/N) have majors 136 to 143. */
static int is_pty_slave(int fd)
{
    struct stat st;

    if (fstat(fd, &st) != 0 || !S_ISCHR(st.st_mode)) return 0;
    return major(st.st_rdev) >= 136 && major(st.st_rdev) <= 143;
}

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    void *arg;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);

    if ((request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)
        && is_pty_slave(fd)) {
        if (request == TIOCMGET && arg != 0)
            *(int *)arg = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
        return 0;
    }

    if (real_ioctl == 0) real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    return real_ioctl(fd, request, arg);
}
