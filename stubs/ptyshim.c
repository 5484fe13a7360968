/*
 * Stand-in for the modem lines of a real serial port (LD_PRELOAD shim).
 * A pseudo-terminal refuses TIOCMGET, TIOCMSET, TIOCMBIS and TIOCMBIC with ENOTTY, and Mono's
 * SerialPort.Open then fails. This answers those four calls as a serial port would, keeping the
 * line states in memory, and passes every other ioctl through.
 * Build: gcc -shared -fPIC -o stubs/ptyshim.so stubs/ptyshim.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

static int modem_lines = TIOCM_DSR | TIOCM_CTS | TIOCM_CD;

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list args;
    va_start(args, request);
    void *arg = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");

    int result = real_ioctl(fd, request, arg);
    if (result == -1 && errno == ENOTTY && arg != 0)
    {
        int *lines = (int *)arg;
        switch (request)
        {
        case TIOCMGET: *lines = modem_lines; return 0;
        case TIOCMSET: modem_lines = *lines; return 0;
        case TIOCMBIS: modem_lines |= *lines; return 0;
        case TIOCMBIC: modem_lines &= ~*lines; return 0;
        }
    }
    return result;
}
