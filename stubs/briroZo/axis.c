/* Stand-in for the native CAM kernel (briroZo), clipping planes: keeps the top and bottom clip levels the C# sends (RegionTools.ClippingPlanes). */
#include "kernel.h"

static double cliptop, clipbottom;
static int clipset;

K_API void SetClipLevels(double top, double bottom)
{
    cliptop = top;
    clipbottom = bottom;
    clipset = 1;
}

/* 0 until levels were sent */
K_API int TryGetClipLevels(double *top, double *bottom)
{
    *top = cliptop;
    *bottom = clipbottom;
    return clipset;
}
