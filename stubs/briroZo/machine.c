/* Stand-in for the native CAM kernel (briroZo), the machine's custom part: keeps the custom DLL the machine file names and the settings sent to it (axis angle limits, head offset, machine model box); without a custom DLL they are refused. */
#include "kernel.h"
#include <string.h>

static char customdll[260];
static int anglelimits[4];
static double headoffset[3];
static float modelbox[6];

K_API int SetCustomDLL(const char *name)
{
    customdll[0] = 0;
    if (name) strncat(customdll, name, sizeof(customdll) - 1);
    return customdll[0] != 0;
}

K_API int SetAxisAngleLimits(int a_min, int a_max, int b_min, int b_max)
{
    if (!customdll[0]) return 0;
    anglelimits[0] = a_min; anglelimits[1] = a_max;
    anglelimits[2] = b_min; anglelimits[3] = b_max;
    return 1;
}

K_API int SetHeadOffset(double x, double y, double z)
{
    if (!customdll[0]) return 0;
    headoffset[0] = x; headoffset[1] = y; headoffset[2] = z;
    return 1;
}

K_API void SetMachineModelBox(const float *min, const float *max)
{
    if (!customdll[0] || !min || !max) return;
    memcpy(modelbox, min, 3 * sizeof(float));
    memcpy(modelbox + 3, max, 3 * sizeof(float));
}
