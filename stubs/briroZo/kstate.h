/* Stand-in for the native CAM kernel (briroZo): state shared by kernel.c and toolpath.c only. */
#ifndef BRIROZO_KSTATE_H
#define BRIROZO_KSTATE_H

#include "kernel.h"

typedef struct { double hd, d, r, l, fl, tang, td, offs, tol, linkdist; } kcutterparams;

void k_to_local(kpoint *p);                                /* world to the model plane (the box's frame) */
void k_to_world(kpoint *p);
int k_box_local(double b[6]);                              /* the box min/max in the model plane */
int k_model_loaded(void);
int k_model_zmax(double *z);                               /* top of the model mesh */
int k_model_drop(double x, double y, double *ztip);        /* cutter tip on the model at x,y; 0 when nothing under it */
int k_cutter_params(kcutterparams *c);                     /* the cutter, else the drill tool; 0 if none */
int k_region_count(void);
int k_inside_regions(double x, double y);                  /* 1 when no regions or x,y inside them */
int k_stock_height(double x, double y, double *z);         /* the stock model grid; 0 when none */
int k_drill_count(void);
void k_drill_point(int i, double p[3]);
int k_point_in_curve(const kcurve *c, double x, double y); /* even-odd test in XY of a closed curve */
int k_curve_closed(const kcurve *c);
int k_toolpath_command(const char *cmd);
int TryGetClipLevels(double *top, double *bottom);         /* axis.c: 0 until levels were sent */                   /* toolpath.c: "METHOD:name=value:..." */

#endif
