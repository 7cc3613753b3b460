/* Stand-in for the native CAM kernel (briroZo): heights at the curves sent to it (the profiling dialogs' material top). */
#include <math.h>
#include "kernel.h"

/* The highest point of the curves of a set and of the model mesh under them, looked at on a
   circle of the given radius round each point as well; 0 when the set holds no point. */
K_API double GetMaxHeightAtCurves(int set, double radius)
{
    kcurveset *s = k_curveset(set);
    int found = 0;
    double top = 0;
    if (s == NULL) return 0;
    for (int c = 0; c < s->count; c++) {
        kcurve *k = &s->items[c];
        for (int i = 0; i < k->n; i++) {
            kpoint p = k->p[i];
            if (!found || p.z > top) top = p.z;
            found = 1;
            for (int a = 0; a < (radius > 0 ? 9 : 1); a++) {
                double x = p.x, y = p.y, z;
                if (a > 0) {
                    x += radius * cos(a * M_PI / 4);
                    y += radius * sin(a * M_PI / 4);
                }
                if (k_model_height(x, y, &z) && z > top) top = z;
            }
        }
    }
    return top;
}
