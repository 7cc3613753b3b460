/* Stand-in for the native CAM kernel (briroZo): shared state of the stand-in (curve sets, toolpath, box, cutter). */
#ifndef BRIROZO_KERNEL_H
#define BRIROZO_KERNEL_H

#include <stddef.h>

#ifndef M_PI
#define M_PI 3.14159265358979323846
#endif

#define K_API __attribute__((visibility("default")))
#define K_NSETS 8

typedef struct { double x, y, z; } kpoint;
typedef struct { int type; int n; kpoint *p; } kcurve;          /* type: 0 feed (cutting) move, 1 rapid */
typedef struct { int count, cap; kcurve *items; } kcurveset;

/* curve sets 0..7: 0 toolpath curves sent back (post, simulation, stock model), 1 region curves,
   2 machining curves, 3 drive surface grid; NULL for a set out of range */
kcurveset *k_curveset(int set);
kcurveset *k_toolpath(void);       /* the last computed toolpath */
void k_curveset_clear(kcurveset *s);
kcurve *k_curveset_add(kcurveset *s, int type, int n, const double *xyz);  /* xyz may be NULL (points zeroed) */
int k_box(double b[6]);            /* current stock box xmin,ymin,zmin,xmax,ymax,zmax in world; 0 if none
                                      (with a rotary axis: the bounds of the cylinder; TryGetBox itself answers x1,y1,ztop,x2,y2,zbottom, as StockBox.DrawBox reads it) */
int k_cutter(double *diameter, double *cornerradius, double *length);  /* 0 if no cutter set */

/* more read-only helpers of the kernel's state */
double k_tolerance(void);          /* machining tolerance (options), > 0 */
int k_model_height(double x, double y, double *z);  /* top of the model mesh at x,y (in the model plane, world XY
                                                       unless SetModelPlane set another); 0 when none there */

/* Exports of the stand-in beyond KERNEL.md (C# signatures; optional, for the axis-mode and indexed code):
     bool SetRotaryAxis(double x0, double y0, double z0, double x1, double y1, double z1);   // false if p0 == p1
     bool SetSpindleAxis(double x0, double y0, double z0, double x1, double y1, double z1);  // false if p0 == p1
     void ResetRotaryAxis();
     bool SetModelPlane(double ox, double oy, double oz, double xx, double xy, double xz, double yx, double yy, double yz);
        // the plane the box is measured in (TryTransformePoint maps box coordinates to world); false if degenerate
   With a rotary axis set, the box is the cylinder box of CylinderBoxDLG: x1 = L1, x2 = L2 along the axis,
   z1 = R-Top, z2 = R-Bottom (y unused).
   AddDrillPoint(float[] pr): pr = x, y, z of the hole's top point. */

#endif
