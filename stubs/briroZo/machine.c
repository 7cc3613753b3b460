/* Stand-in for the native CAM kernel (briroZo), the machine's custom part: keeps the custom DLL the machine file names; the settings sent to it (axis angle limits, head offset, machine model box) are refused without one and otherwise taken, unused. */
#include "kernel.h"
#include <string.h>

static char customdll[260];

K_API int SetCustomDLL(const char *name)
{
    customdll[0] = 0;
    if (name) strncat(customdll, name, sizeof(customdll) - 1);
    return customdll[0] != 0;
}

K_API int SetAxisAngleLimits(int a_min, int a_max, int b_min, int b_max)
{
    (void)a_min; (void)a_max; (void)b_min; (void)b_max;
    return customdll[0] != 0;
}

K_API int SetHeadOffset(double x, double y, double z)
{
    (void)x; (void)y; (void)z;
    return customdll[0] != 0;
}

K_API void SetMachineModelBox(const float *min, const float *max)
{
    (void)min; (void)max;
}
