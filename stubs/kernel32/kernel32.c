/* Stand-in for the Windows kernel32 calls the program makes (Mono maps "kernel32",
 * "kernel32.dll " and "Kernel32.dll" here through App.config): RtlMoveMemory, the
 * high-resolution counter and the tick count, on POSIX clocks. */
#include <string.h>
#include <stdint.h>
#include <time.h>

void RtlMoveMemory(void *Dest, const void *Src, int Length)
{
    memmove(Dest, Src, Length);
}

/* The counter ticks in nanoseconds, so the frequency is 10^9 a second. */
int QueryPerformanceCounter(int64_t *Count)
{
    struct timespec Now;
    clock_gettime(CLOCK_MONOTONIC, &Now);
    *Count = (int64_t)Now.tv_sec * 1000000000 + Now.tv_nsec;
    return 1;
}

int QueryPerformanceFrequency(int64_t *Frequency)
{
    *Frequency = 1000000000;
    return 1;
}

uint32_t GetTickCount(void)
{
    struct timespec Now;
    clock_gettime(CLOCK_MONOTONIC, &Now);
    return (uint32_t)(Now.tv_sec * 1000 + Now.tv_nsec / 1000000);
}
