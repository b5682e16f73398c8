/* Stands in for the modem-control lines (DTR/RTS) of a real serial port: on a pseudo-terminal,
 * TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC fail with ENOTTY, which makes Mono's SerialPort.Open throw.
 * Preloaded (LD_PRELOAD) into the program, it reports success for them there (TIOCMGET gives 0). */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long req, ...)
{
    static int (*real)(int, unsigned long, void *);
    va_list ap;
    va_start(ap, req);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    if (!real) real = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    int r = real(fd, req, arg);
    if (r < 0 && errno == ENOTTY && (req == TIOCMGET || req == TIOCMSET || req == TIOCMBIS || req == TIOCMBIC)) {
        if (req == TIOCMGET) *(int *)arg = 0;
        return 0;
    }
    return r;
}
