/* Stand-in for the native CAM kernel (briroZo): the toolpath of a command "METHOD:name=value:..." made over the stock box, the model mesh, the regions and the curves it was sent. */
#define _DEFAULT_SOURCE
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <math.h>
#include "kernel.h"
#include "kstate.h"

#define MAXPRM 256

/*---------------------------------------------------------------- the command's parameters */
static char method[64];
static char prm_name[MAXPRM][192];
static char prm_value[MAXPRM][192];
static int nprm;

/* "METHOD:a=1:Group(b=2:c=0:):d=x:" -> method and the name=value pairs (groups only nest them) */
static void parse_command(const char *cmd)
{
    const char *p = cmd, *e;
    size_t n;
    nprm = 0;
    e = strchr(p, ':');
    n = (size_t)(e - p);
    if (n >= sizeof(method)) n = sizeof(method) - 1;
    memcpy(method, p, n);
    method[n] = 0;
    p = e + 1;
    while (*p && nprm < MAXPRM) {
        char tok[192];
        char *t = tok, *eq, *par;
        e = strchr(p, ':');
        n = e ? (size_t)(e - p) : strlen(p);
        if (n >= sizeof(tok)) n = sizeof(tok) - 1;
        memcpy(tok, p, n);
        tok[n] = 0;
        p = e ? e + 1 : p + strlen(p);
        while (*t == ')') t++;
        for (;;) {                                   /* "Group(" openers before the name */
            eq = strchr(t, '=');
            par = strchr(t, '(');
            if (par == NULL || (eq != NULL && par > eq)) break;
            t = par + 1;
        }
        eq = strchr(t, '=');
        if (eq == NULL || eq == t) continue;
        *eq = 0;
        snprintf(prm_name[nprm], sizeof(prm_name[0]), "%s", t);
        snprintf(prm_value[nprm], sizeof(prm_value[0]), "%s", eq + 1);
        nprm++;
    }
}

static const char *pstr(const char *name)
{
    int i;
    for (i = 0; i < nprm; i++)
        if (strcmp(prm_name[i], name) == 0) return prm_value[i];
    return NULL;
}

/* a number typed in a dialog ('.' or ',' as the decimal separator); def when missing or not a number */
static double pget(const char *name, double def)
{
    const char *s = pstr(name);
    char buf[64], *end;
    double v;
    int i;
    if (s == NULL) return def;
    for (i = 0; s[i] && i < 63; i++) buf[i] = s[i] == ',' ? '.' : s[i];
    buf[i] = 0;
    v = strtod(buf, &end);
    if (end == buf || !isfinite(v)) return def;
    return v;
}

static int pflag(const char *name)
{
    const char *s = pstr(name);
    return s != NULL && strcmp(s, "1") == 0;
}

static int is_method(const char *name)
{
    return strcasecmp(method, name) == 0;
}

/*---------------------------------------------------------------- path building */
typedef struct { kpoint *p; int n, cap; } kpoly;

static void poly_add(kpoly *f, double x, double y, double z)
{
    if (f->n == f->cap) {
        int cap = f->cap ? 2 * f->cap : 64;
        kpoint *p = realloc(f->p, cap * sizeof(kpoint));
        if (p == NULL) return;
        f->p = p;
        f->cap = cap;
    }
    f->p[f->n].x = x;
    f->p[f->n].y = y;
    f->p[f->n].z = z;
    f->n++;
}

static double dist3(const kpoint *a, const kpoint *b)
{
    return sqrt((a->x - b->x) * (a->x - b->x) + (a->y - b->y) * (a->y - b->y) + (a->z - b->z) * (a->z - b->z));
}

/* drops points that lie on the line of their neighbours within tol */
static void simplify(kpoly *f, double tol)
{
    int i, k = 1;
    if (f->n < 3) return;
    for (i = 1; i < f->n - 1; i++) {
        kpoint *a = &f->p[k - 1], *b = &f->p[i], *c = &f->p[i + 1];
        double ab[3] = { b->x - a->x, b->y - a->y, b->z - a->z }, ac[3] = { c->x - a->x, c->y - a->y, c->z - a->z };
        double l2 = ac[0] * ac[0] + ac[1] * ac[1] + ac[2] * ac[2], t, d2;
        if (l2 > 0) {
            t = (ab[0] * ac[0] + ab[1] * ac[1] + ab[2] * ac[2]) / l2;
            d2 = (ab[0] - t * ac[0]) * (ab[0] - t * ac[0]) + (ab[1] - t * ac[1]) * (ab[1] - t * ac[1]) + (ab[2] - t * ac[2]) * (ab[2] - t * ac[2]);
            if (t >= 0 && t <= 1 && d2 <= 0.25 * tol * tol) continue;
        }
        f->p[k++] = *b;
    }
    f->p[k++] = f->p[f->n - 1];
    f->n = k;
}

static kcurveset curves;                 /* the machining curves (set 2) in the model plane */
static kpoint cur;
static int have_cur;
static double zsafe, clearance, stock, tol, R, sstep;
static int clip, above;                  /* clip levels sent; the last height was held at the clip top */
static double cliptop, clipbottom;

static void emit(int type, kpoly *f)
{
    kcurve *c;
    int i;
    if (f->n < 2) return;
    c = k_curveset_add(k_toolpath(), type, f->n, NULL);
    if (c == NULL) return;
    for (i = 0; i < f->n; i++) { c->p[i] = f->p[i]; k_to_world(&c->p[i]); }
    cur = f->p[f->n - 1];
    have_cur = 1;
}

/* rapids from the current position over the safe level down to just above start;
   the cutting move (f) begins there */
static void move_to(kpoly *f, const kpoint *start)
{
    kpoly r = { 0 };
    double zs = fmax(zsafe, start->z), za = fmin(start->z + clearance, zs);
    if (have_cur) {
        poly_add(&r, cur.x, cur.y, cur.z);
        if (cur.z < zs) poly_add(&r, cur.x, cur.y, zs);
    }
    poly_add(&r, start->x, start->y, zs);
    if (za < zs) poly_add(&r, start->x, start->y, za);
    emit(1, &r);
    free(r.p);
    f->n = 0;
    poly_add(f, start->x, start->y, za);
    if (za > start->z) poly_add(f, start->x, start->y, start->z);
}

static void finish(void)
{
    kpoly r = { 0 };
    if (have_cur && cur.z < zsafe) {
        poly_add(&r, cur.x, cur.y, cur.z);
        poly_add(&r, cur.x, cur.y, zsafe);
        emit(1, &r);
    }
    free(r.p);
}

/* the cutter's tip height at x,y: not below level, lifted onto the model plus the stock to leave,
   held between the clip levels (the top plus the stock) when they were sent */
static double height_at(double x, double y, double level)
{
    double z;
    if (clip && level < clipbottom) level = clipbottom;
    if (k_model_drop(x, y, &z) && z + stock > level) level = z + stock;
    above = clip && level - stock > cliptop + 1e-9;
    return above ? cliptop + stock : level;
}

static void emit_feed_path(kpoly *pts)
{
    kpoly f = { 0 };
    int i;
    if (pts->n < 1) return;
    simplify(pts, tol);
    move_to(&f, &pts->p[0]);
    for (i = 1; i < pts->n; i++) poly_add(&f, pts->p[i].x, pts->p[i].y, pts->p[i].z);
    emit(0, &f);
    free(f.p);
}

/*---------------------------------------------------------------- zig-zag over the box */
static int inside_pockets(double x, double y)
{
    kcurveset *s = &curves;
    int i, any = 0, in = 0;
    for (i = 0; i < s->count; i++) {
        if (!k_curve_closed(&s->items[i])) continue;
        any = 1;
        if (k_point_in_curve(&s->items[i], x, y)) in = !in;
    }
    return !any || in;
}

/* a level whose points all lie on the model at or above the level before it repeats that level */
static int level_repeats(const double b[6], int alongy, int np, int ns, double stepover, double level, double above)
{
    double umin = alongy ? b[1] : b[0], umax = alongy ? b[4] : b[3];
    double vmin = alongy ? b[0] : b[1], vmax = alongy ? b[3] : b[4];
    int k, s;
    for (k = 0; k <= np; k++) {
        double v = (k == np) ? vmax : vmin + k * stepover;
        for (s = 0; s <= ns; s++) {
            double u = umin + (umax - umin) * s / ns;
            double x = alongy ? v : u, y = alongy ? u : v;
            if (height_at(x, y, level) < above - 1e-9) return 0;
        }
    }
    return 1;
}

/* a point of a pass: its place, its height, and whether it is cut (inside the regions, the
   pocket curves and, re-machining, under the remaining stock) */
static int zz_point(int alongy, double v, double u, double level, int pockets, int remachine, double *x, double *y, double *z)
{
    int in;
    *x = alongy ? v : u;
    *y = alongy ? u : v;
    *z = height_at(*x, *y, level);
    in = !above && k_inside_regions(*x, *y) && (!pockets || inside_pockets(*x, *y));
    if (in && remachine) {
        double h;
        in = k_stock_height(*x, *y, &h) ? h > *z + tol : 1;
    }
    return in;
}

/* the last point inside between uo (outside) and ui (inside), by bisection */
static void boundary(int alongy, double v, double uo, double ui, double level, int pockets, int remachine, double *x, double *y, double *z)
{
    int i;
    for (i = 0; i < 30 && fabs(ui - uo) > 0.1 * tol; i++) {
        double um = 0.5 * (uo + ui);
        if (zz_point(alongy, v, um, level, pockets, remachine, x, y, z)) ui = um;
        else uo = um;
    }
    zz_point(alongy, v, ui, level, pockets, remachine, x, y, z);
}

static int zigzag(const double b[6], double stepover, double stepdown, double ztop, double zlimit, int pockets, int remachine)
{
    int alongy = pflag("Y");
    double umin = alongy ? b[1] : b[0], umax = alongy ? b[4] : b[3];
    double vmin = alongy ? b[0] : b[1], vmax = alongy ? b[3] : b[4];
    double levels[1001];
    int nlev = 0, l, np, ns, k, s;
    kpoly f = { 0 }, run = { 0 };

    if (stepdown > 0 && zlimit < ztop) {
        double z = ztop - stepdown;
        while (z > zlimit + 1e-9 && nlev < 1000) { levels[nlev++] = z; z -= stepdown; }
        levels[nlev++] = zlimit;
    } else {
        levels[nlev++] = zlimit;
    }
    np = (int)ceil((vmax - vmin) / stepover - 1e-9);
    if (np < 0) np = 0;
    if (np > 20000) np = 20000;
    ns = (int)ceil((umax - umin) / sstep);
    if (ns < 1) ns = 1;
    if (ns > 4000) ns = 4000;
    /* a bound on the work: coarser samples along the passes of a very fine path */
    if ((double)nlev * (np + 1) * (ns + 1) > 4e6) ns = (int)fmax(2.0, 4e6 / ((double)nlev * (np + 1)));

    for (l = 0; l < nlev; l++) {
        int open = 0, prevpass = -2, prevend = 0;
        if (l > 0 && level_repeats(b, alongy, np, ns, stepover, levels[l], levels[l - 1])) continue;
        for (k = 0; k <= np; k++) {
            double v = (k == np) ? vmax : vmin + k * stepover;
            int fwd = (k % 2) == 0;
            int s0 = -1;
            run.n = 0;
            for (s = 0; s <= ns + 1; s++) {
                int in = 0;
                double x = 0, y = 0, z = 0;
                if (s <= ns) in = zz_point(alongy, v, fwd ? umin + (umax - umin) * s / ns : umax - (umax - umin) * s / ns,
                                           levels[l], pockets, remachine, &x, &y, &z);
                if (in) {
                    if (run.n == 0) {
                        s0 = s;
                        if (s > 0) {
                            /* the boundary between the sample outside and this one */
                            double uo = fwd ? umin + (umax - umin) * (s - 1) / ns : umax - (umax - umin) * (s - 1) / ns;
                            double ui = fwd ? umin + (umax - umin) * s / ns : umax - (umax - umin) * s / ns;
                            double bx, by, bz;
                            boundary(alongy, v, uo, ui, levels[l], pockets, remachine, &bx, &by, &bz);
                            poly_add(&run, bx, by, bz);
                        }
                    }
                    poly_add(&run, x, y, z);
                    continue;
                }
                if (run.n > 0 && s <= ns) {
                    double ui = fwd ? umin + (umax - umin) * (s - 1) / ns : umax - (umax - umin) * (s - 1) / ns;
                    double uo = fwd ? umin + (umax - umin) * s / ns : umax - (umax - umin) * s / ns;
                    double bx, by, bz;
                    boundary(alongy, v, uo, ui, levels[l], pockets, remachine, &bx, &by, &bz);
                    poly_add(&run, bx, by, bz);
                }
                if (run.n == 0) continue;
                /* a run of points inside ends here */
                simplify(&run, tol);
                if (open && prevend && s0 == 0 && prevpass == k - 1) {
                    int i;
                    for (i = 0; i < run.n; i++) poly_add(&f, run.p[i].x, run.p[i].y, run.p[i].z);
                } else {
                    int i;
                    if (open) emit(0, &f);
                    move_to(&f, &run.p[0]);
                    for (i = 1; i < run.n; i++) poly_add(&f, run.p[i].x, run.p[i].y, run.p[i].z);
                    open = 1;
                }
                prevpass = k;
                prevend = (s == ns + 1);
                run.n = 0;
            }
        }
        if (open) emit(0, &f);
    }
    finish();
    free(f.p);
    free(run.p);
    return k_toolpath()->count > 0;
}

/*---------------------------------------------------------------- methods that follow the curves of set 2 */
/* the curve resampled at about sstep, each point placed by height_at when project is set */
static void resample(const kcurve *c, kpoly *out, int project, double level, double raise)
{
    int i, s;
    out->n = 0;
    for (i = 0; i < c->n; i++) {
        const kpoint *a = &c->p[i], *b = (i + 1 < c->n) ? &c->p[i + 1] : NULL;
        int n = b ? (int)ceil(dist3(a, b) / sstep) : 1;
        if (n < 1) n = 1;
        if (n > 2000) n = 2000;
        for (s = 0; s < n; s++) {
            double t = (double)s / n;
            double x = a->x, y = a->y, z = a->z;
            if (b) { x += t * (b->x - a->x); y += t * (b->y - a->y); z += t * (b->z - a->z); }
            if (project) z = height_at(x, y, level);
            poly_add(out, x, y, z + raise);
        }
    }
}

static int curve_levels(double top, double bottom, double stepdown, double *levels, int max)
{
    int n = 0;
    if (stepdown > 0 && top > bottom) {
        double z = top - stepdown;
        while (z > bottom + 1e-9 && n < max - 1) { levels[n++] = z; z -= stepdown; }
    }
    levels[n++] = bottom;
    return n;
}

static int along_curves(const double b[6], int project)
{
    kcurveset *s = &curves;
    double raise = pget("RaiseZ", pget("RaizeZ", 0)), sd = pget("StepDown", 0);
    int multi = pflag("MultipleZ"), i, l, k;
    kpoly pts = { 0 };
    if (s->count == 0) return 0;
    for (i = 0; i < s->count; i++) {
        double zmin;
        int nlev = 1;
        resample(&s->items[i], &pts, project, b[2], raise);
        if (pts.n < 1) continue;
        zmin = pts.p[0].z;
        for (k = 1; k < pts.n; k++) if (pts.p[k].z < zmin) zmin = pts.p[k].z;
        if (multi && sd > 0 && b[5] > zmin) nlev = (int)ceil((b[5] - zmin) / sd - 1e-9) + 1;
        if (nlev > 1000) nlev = 1000;
        for (l = nlev - 1; l >= 0; l--) {
            kpoly lp = { 0 };
            for (k = 0; k < pts.n; k++) poly_add(&lp, pts.p[k].x, pts.p[k].y, fmin(pts.p[k].z + l * sd, fmax(b[5], pts.p[k].z)));
            emit_feed_path(&lp);
            free(lp.p);
        }
    }
    free(pts.p);
    finish();
    return k_toolpath()->count > 0;
}

/* the curve offset by d to the left of its direction in XY, its corners mitred */
static void offset_left(const kcurve *c, double d, kcurve *out)
{
    int closed = k_curve_closed(c), i;
    for (i = 0; i < c->n; i++) {
        const kpoint *p = &c->p[i];
        int a = i > 0 ? i - 1 : (closed ? c->n - 2 : -1), e = i + 1 < c->n ? i + 1 : (closed ? 1 : -1);
        double n1x = 0, n1y = 0, n2x = 0, n2y = 0, l, k;
        if (a >= 0 && (l = hypot(p->x - c->p[a].x, p->y - c->p[a].y)) > 0) { n1x = -(p->y - c->p[a].y) / l; n1y = (p->x - c->p[a].x) / l; }
        if (e >= 0 && (l = hypot(c->p[e].x - p->x, c->p[e].y - p->y)) > 0) { n2x = -(c->p[e].y - p->y) / l; n2y = (c->p[e].x - p->x) / l; }
        if (n1x == 0 && n1y == 0) { n1x = n2x; n1y = n2y; }
        if (n2x == 0 && n2y == 0) { n2x = n1x; n2y = n1y; }
        k = 1 + n1x * n2x + n1y * n2y;
        if (k < 1e-6) k = 1e-6;
        out->p[i].x = p->x + d * (n1x + n2x) / k;
        out->p[i].y = p->y + d * (n1y + n2y) / k;
        out->p[i].z = p->z;
    }
}

/* the cutter beside each curve by its radius and the stock to leave: outside (left of an open
   curve) unless RightInside, on it with OnCurve */
static int profiling(const double b[6])
{
    kcurveset *s = &curves;
    double top = pget("MaterialTop", b[5]), bottom = pget("MaterialBottom", b[2]), sd = pget("StepDown", 0);
    double levels[1001];
    int nlev, i, l, k;
    kpoly pts = { 0 };
    kcurve side = { 0 };
    if (s->count == 0) return 0;
    if (top < bottom) { double t = top; top = bottom; bottom = t; }
    nlev = curve_levels(top, bottom, sd, levels, 1001);
    for (l = 0; l < nlev; l++) {
        for (i = 0; i < s->count; i++) {
            const kcurve *c = &s->items[i];
            double d = pflag("OnCurve") ? 0 : R + stock, area = 0;
            for (k = 0; k + 1 < c->n; k++) area += c->p[k].x * c->p[k + 1].y - c->p[k + 1].x * c->p[k].y;
            /* the outside of a closed curve running counterclockwise is on its right */
            if (pflag("RightInside") != (k_curve_closed(c) && area > 0)) d = -d;
            side.n = c->n;
            side.p = realloc(side.p, c->n * sizeof(kpoint));
            offset_left(c, d, &side);
            resample(&side, &pts, 0, 0, 0);
            for (k = 0; k < pts.n; k++) pts.p[k].z = height_at(pts.p[k].x, pts.p[k].y, levels[l]);
            emit_feed_path(&pts);
        }
    }
    free(pts.p);
    free(side.p);
    finish();
    return k_toolpath()->count > 0;
}

/* a point at parameter t (0..1 by length) along the curve */
static kpoint curve_at(const kcurve *c, double t)
{
    double len = 0, want, acc = 0;
    int i;
    for (i = 0; i + 1 < c->n; i++) len += dist3(&c->p[i], &c->p[i + 1]);
    want = t * len;
    for (i = 0; i + 1 < c->n; i++) {
        double d = dist3(&c->p[i], &c->p[i + 1]);
        if (acc + d >= want && d > 0) {
            double u = (want - acc) / d;
            kpoint p = { c->p[i].x + u * (c->p[i + 1].x - c->p[i].x), c->p[i].y + u * (c->p[i + 1].y - c->p[i].y),
                         c->p[i].z + u * (c->p[i + 1].z - c->p[i].z) };
            return p;
        }
        acc += d;
    }
    return c->p[c->n - 1];
}

static double curve_length(const kcurve *c)
{
    double len = 0;
    int i;
    for (i = 0; i + 1 < c->n; i++) len += dist3(&c->p[i], &c->p[i + 1]);
    return len;
}

static int between_curves(const double b[6], double stepover)
{
    kcurveset *s = &curves;
    const kcurve *A, *B;
    int across = !pflag("Parallel"), oneway = pflag("OneWay"), m, k, j, nt;
    double maxd = 0;
    kpoly pts = { 0 };
    if (s->count < 2) return 0;
    A = &s->items[0];
    B = &s->items[1];
    nt = (int)ceil(fmax(curve_length(A), curve_length(B)) / sstep);
    if (nt < 1) nt = 1;
    if (nt > 4000) nt = 4000;
    for (j = 0; j <= nt; j++) {
        kpoint a = curve_at(A, (double)j / nt), c = curve_at(B, (double)j / nt);
        if (dist3(&a, &c) > maxd) maxd = dist3(&a, &c);
    }
    if (across) m = (int)ceil(fmax(curve_length(A), curve_length(B)) / stepover - 1e-9);
    else m = (int)ceil(maxd / stepover - 1e-9);
    if (m < 1) m = 1;
    if (m > 20000) m = 20000;
    for (k = 0; k <= m; k++) {
        int rev = !oneway && (k % 2 == 1), n;
        pts.n = 0;
        if (across) {
            kpoint a = curve_at(A, (double)k / m), c = curve_at(B, (double)k / m);
            n = (int)ceil(dist3(&a, &c) / sstep);
            if (n < 1) n = 1;
            for (j = 0; j <= n; j++) {
                double t = rev ? 1.0 - (double)j / n : (double)j / n;
                double x = a.x + t * (c.x - a.x), y = a.y + t * (c.y - a.y), z = a.z + t * (c.z - a.z);
                poly_add(&pts, x, y, height_at(x, y, z));
            }
        } else {
            double w = (double)k / m;
            for (j = 0; j <= nt; j++) {
                double t = rev ? 1.0 - (double)j / nt : (double)j / nt;
                kpoint a = curve_at(A, t), c = curve_at(B, t);
                double x = a.x + w * (c.x - a.x), y = a.y + w * (c.y - a.y), z = a.z + w * (c.z - a.z);
                poly_add(&pts, x, y, height_at(x, y, z));
            }
        }
        emit_feed_path(&pts);
    }
    (void)b;
    free(pts.p);
    finish();
    return k_toolpath()->count > 0;
}

static int from_boundary(const double b[6], double stepover)
{
    /* passes inside each boundary, each one stepover nearer its centre */
    kcurveset *s = &curves;
    int i, k, j, nr;
    kpoly pts = { 0 }, ring = { 0 };
    if (s->count == 0) return 0;
    for (i = 0; i < s->count; i++) {
        const kcurve *c = &s->items[i];
        double cx = 0, cy = 0, ravg = 0;
        int n = c->n - (k_curve_closed(c) ? 1 : 0);
        if (n < 1) continue;
        for (j = 0; j < n; j++) { cx += c->p[j].x; cy += c->p[j].y; }
        cx /= n; cy /= n;
        for (j = 0; j < n; j++) ravg += hypot(c->p[j].x - cx, c->p[j].y - cy);
        ravg /= n;
        resample(c, &ring, 0, 0, 0);
        nr = ravg > 0 ? (int)floor(ravg / stepover) : 0;
        if (nr > 10000) nr = 10000;
        for (k = 0; k <= nr; k++) {
            double sc = ravg > 0 ? 1.0 - k * stepover / ravg : 1.0;
            pts.n = 0;
            for (j = 0; j < ring.n; j++) {
                double x = cx + sc * (ring.p[j].x - cx), y = cy + sc * (ring.p[j].y - cy);
                poly_add(&pts, x, y, height_at(x, y, b[2]));
            }
            emit_feed_path(&pts);
        }
    }
    free(pts.p);
    free(ring.p);
    finish();
    return k_toolpath()->count > 0;
}

static int drilling(const double b[6], const kcutterparams *c)
{
    /* one drilling move per drill point: down from its point to the depth (pecked by the step
       when it is not 0), out to the safe level */
    double depth = pget("Depth", 0), peck = pget("StepDown", 0);
    int i;
    kpoly f = { 0 }, r = { 0 };
    if (k_drill_count() == 0) return 0;
    for (i = 0; i < k_drill_count(); i++) {
        double p[3], zb;
        kpoint top;
        k_drill_point(i, p);
        top.x = p[0]; top.y = p[1]; top.z = p[2];
        k_to_local(&top);
        p[0] = top.x; p[1] = top.y; p[2] = top.z;
        if (depth > 0) zb = p[2] - depth;
        else zb = (b[2] < p[2]) ? b[2] : p[2] - c->d;
        top.x = p[0]; top.y = p[1]; top.z = p[2];
        move_to(&f, &top);
        if (peck > 0 && peck < p[2] - zb) {
            double z = p[2] - peck, za = f.p[0].z;
            while (z > zb + 1e-9) {
                /* a peck, out to the approach level and back down to where it ended */
                poly_add(&f, p[0], p[1], z);
                emit(0, &f);
                r.n = 0;
                poly_add(&r, p[0], p[1], z);
                poly_add(&r, p[0], p[1], za);
                poly_add(&r, p[0], p[1], z);
                emit(1, &r);
                f.n = 0;
                poly_add(&f, p[0], p[1], z);
                z -= peck;
            }
        }
        poly_add(&f, p[0], p[1], zb);
        emit(0, &f);
    }
    finish();
    free(f.p);
    free(r.p);
    return k_toolpath()->count > 0;
}

/*---------------------------------------------------------------- the command */
int k_toolpath_command(const char *cmd)
{
    kcutterparams c;
    double b[6], d, stepover, stepdown, ztop, zlimit;
    int levels, i, j;

    parse_command(cmd);
    k_curveset_clear(k_toolpath());
    have_cur = 0;
    clip = TryGetClipLevels(&cliptop, &clipbottom);
    if (!k_model_loaded() || !k_box_local(b)) return 0;
    /* every method but drilling needs the cutter; the drill moves need only the points */
    if (!k_cutter_params(&c)) {
        if (!is_method("Drill")) return 0;
        memset(&c, 0, sizeof(c));
    }
    k_curveset_clear(&curves);
    for (i = 0; i < k_curveset(2)->count; i++) {
        kcurve *src = &k_curveset(2)->items[i], *dst = k_curveset_add(&curves, src->type, src->n, NULL);
        if (dst == NULL) break;
        for (j = 0; j < src->n; j++) { dst->p[j] = src->p[j]; k_to_local(&dst->p[j]); }
    }

    d = c.d;
    R = 0.5 * d;
    tol = k_tolerance();
    stock = pget("Stock_To_Leave", c.offs);
    clearance = pget("Safe_Clearance", 0.5 * d);
    if (clearance < 0) clearance = 0;
    zsafe = b[5] + clearance;
    stepover = pget("StepOver", 0.5 * d);
    if (stepover < fmax(tol, 0.01 * d)) stepover = fmax(tol, 0.01 * d);
    sstep = fmax(0.5 * R, 2 * tol);

    if (is_method("Drill")) return drilling(b, &c);
    if (is_method("Along_Curves") || is_method("FiveAxisProfiling")) return along_curves(b, 0);
    if (is_method("Project_Curves")) return along_curves(b, 1);
    if (is_method("Between_Curves")) return between_curves(b, stepover);
    if (is_method("From_Boundary")) return from_boundary(b, stepover);
    if (is_method("Profiling")) return profiling(b);

    /* the zig-zag: levels by the step-down where the method cuts in levels */
    levels = is_method("Roughing") || is_method("ReRoughing") || is_method("Zlevels") ||
             is_method("ZLEVEL_REMACHINING") || is_method("Pocketing") || is_method("Facing");
    stepdown = 0;
    if (levels) {
        /* the z-level dialogs give either the step-down or the scallop height */
        double h = pget("Scallop", 0);
        stepdown = (h > 0 && h < d && pstr("StepDown") == NULL) ? 2 * sqrt(d * h - h * h) : pget("StepDown", 0.25 * d);
    }
    ztop = b[5];
    zlimit = b[2];
    if (is_method("Pocketing") || is_method("Facing")) {
        /* the material's top and bottom where the dialog gives them */
        double mt = pget("MaterialTop", 0), mb = pget("MaterialBottom", 0), zm;
        if (mt > mb) { ztop = mt; zlimit = mb; }
        else if (is_method("Facing") && k_model_zmax(&zm) && zm + stock > zlimit && zm + stock < b[5]) zlimit = zm + stock;
    }
    /* the cuts stay between the clip levels: above the top nothing is cut */
    if (clip) { ztop = fmin(ztop, cliptop); zlimit = fmax(zlimit, clipbottom); }
    return zigzag(b, stepover, stepdown, ztop, zlimit, is_method("Pocketing"),
                  is_method("ReRoughing") || is_method("ZLEVEL_REMACHINING") ||
                  is_method("Planar_ReMachining") || is_method("Contour_ReMachining"));
}
