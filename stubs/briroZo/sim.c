/* Stand-in for the native CAM kernel (briroZo), cut simulator: takes the stock box, the cutter and the toolpath curves of set 0 sent for simulation and sums them up; it draws nothing. */
#include "kernel.h"
#include <math.h>
#include <string.h>

static int simpaths, simmoves;
static double simfeed, simrapid, simdiameter, simresolution;

/* a new simulation; resolution: the size of a cell of the stock grid */
K_API void SimReset(double resolution)
{
    simpaths = simmoves = 0;
    simresolution = resolution;
    simfeed = simrapid = simdiameter = 0;
}

/* adds the curves of set 0 as one toolpath cut with the current cutter; false when set 0 is empty */
K_API int SimAddToolpath(void)
{
    kcurveset *s = k_curveset(0);
    double r, l, d;
    int i, j;
    if (!s || s->count == 0) return 0;
    for (i = 0; i < s->count; i++) {
        kcurve *c = &s->items[i];
        for (j = 1; j < c->n; j++) {
            double dx = c->p[j].x - c->p[j - 1].x, dy = c->p[j].y - c->p[j - 1].y, dz = c->p[j].z - c->p[j - 1].z;
            if (c->type == 1) simrapid += sqrt(dx * dx + dy * dy + dz * dz);
            else simfeed += sqrt(dx * dx + dy * dy + dz * dz);
            simmoves++;
        }
    }
    if (k_cutter(&d, &r, &l) && d > simdiameter) simdiameter = d;
    simpaths++;
    return 1;
}

/* what the simulator holds: toolpaths, moves, feed and rapid lengths, the largest cutter
   diameter, the stock box and the cells of its grid (false when there is no stock box) */
K_API int SimGetInfo(int *paths, int *moves, double *feedlength, double *rapidlength, double *diameter, double *box, int *cells)
{
    *paths = simpaths;
    *moves = simmoves;
    *feedlength = simfeed;
    *rapidlength = simrapid;
    *diameter = simdiameter;
    memset(box, 0, 6 * sizeof(double));
    *cells = 0;
    if (!k_box(box)) return 0;
    if (simresolution > 0)
        *cells = (int)ceil((box[3] - box[0]) / simresolution) * (int)ceil((box[4] - box[1]) / simresolution);
    return 1;
}
