/* Stand-in for a serial line's modem-control lines (DTR, RTS), which a pseudo-terminal lacks.
 * Loaded with LD_PRELOAD, it lets TIOCMGET, TIOCMSET, TIOCMBIS and TIOCMBIC succeed on a
 * pseudo-terminal, so Mono's SerialPort can open one end of a socat pty pair.
 * Build: gcc -shared -fPIC -o serial-lines.so serial-lines.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list args;
    va_start(args, request);
    void *argument = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int result = real_ioctl(fd, request, argument);
    if (result < 0 && errno == ENOTTY
        && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET)
            *(int *)argument = 0;
        return 0;
    }
    return result;
}
