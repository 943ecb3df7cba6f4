/*
 * Stand-in for Kernel32.dll under Mono, not the Windows system: only the two calls that
 * Rung.Common.PerformanceCounter makes. The counter is the monotonic clock in nanoseconds, so
 * the frequency is 1,000,000,000 counts a second. Both return non-zero for success.
 */
#include <time.h>

int QueryPerformanceCounter(long long *lpPerformanceCount)
{
    struct timespec now;
    if (clock_gettime(CLOCK_MONOTONIC, &now) != 0) return 0;
    *lpPerformanceCount = (long long)now.tv_sec * 1000000000LL + now.tv_nsec;
    return 1;
}

int QueryPerformanceFrequency(long long *lpFrequency)
{
    *lpFrequency = 1000000000LL;
    return 1;
}
