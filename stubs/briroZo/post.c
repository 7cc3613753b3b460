/* Stand-in for the native CAM kernel (briroZo), post-processing: formats the toolpath curves of set 0 into NC lines with the loaded post-processor file and counts the machining time from their lengths. */
#include "kernel.h"
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <math.h>

/* The post-processor file: a line *NAME* starts a section; the lines below it, up to the next
   section, are its text. Text before the first section is a description and is not read.
   In the code sections (PROGRAM_START, TOOLPATH_START, RAPID_MOVE, FEED_MOVE, TOOLPATH_END,
   PROGRAM_END) a word in brackets, [NAME], is replaced by its value: X Y Z (the move's end point),
   PROGRAM, DOCUMENT, METHOD, SUBPROGRAM, HOMEX HOMEY HOMEZ, XMIN YMIN ZMIN XMAX YMAX ZMAX (output
   box), DIAMETER, CORNERRADIUS, LENGTH (cutter), then the post and registered variables the C#
   sent; [TIME] is replaced when the file is saved. RAPID_RATE (length per minute) and
   TOOL_CHANGE_TIME (minutes) give the machining time; the variable FEED the cutting feed. */

#define P_MAXSEC 64
#define P_MAXVAR 64

typedef struct { char name[64]; char *text; } psection;
typedef struct { char *name, *value; } pvar;
typedef struct { char *s; size_t n, cap; double pos[3]; int haspos; } pbuf;

static psection sections[P_MAXSEC];
static int nsections, loaded;
static pvar postvars[P_MAXVAR], regvars[P_MAXVAR];
static int npostvars, nregvars;
static char *docname, *subname, *method, *progname;
static double home[3], outbox[6];
static double tchange, trapid, tcut;
static char report[256];
static double lastcutter[3];
static int lastcutter_set;
static pbuf prog[2];                 /* 0 sub program, 1 main program */

static char *p_strdup(const char *s)
{
    char *r;
    if (!s) s = "";
    r = malloc(strlen(s) + 1);
    strcpy(r, s);
    return r;
}

static void p_setstr(char **dst, const char *s)
{
    free(*dst);
    *dst = p_strdup(s);
}

/* paths come from the C# as Windows paths; here '\' is a '/' */
static void p_path(const char *in, char *out, size_t n)
{
    size_t i;
    for (i = 0; in && in[i] && i + 1 < n; i++) out[i] = in[i] == '\\' ? '/' : in[i];
    out[i] = 0;
}

static void p_append(pbuf *b, const char *s, size_t n)
{
    if (b->n + n + 1 > b->cap) {
        b->cap = (b->n + n + 1) * 2;
        b->s = realloc(b->s, b->cap);
    }
    memcpy(b->s + b->n, s, n);
    b->n += n;
    b->s[b->n] = 0;
}

static void p_reset(pbuf *b)
{
    b->n = 0;
    b->haspos = 0;
    if (b->s) b->s[0] = 0;
}

static const char *p_section(const char *name)
{
    int i;
    for (i = 0; i < nsections; i++)
        if (strcmp(sections[i].name, name) == 0) return sections[i].text;
    return NULL;
}

static double p_number(const char *name)
{
    const char *t = p_section(name);
    return t ? atof(t) : 0;
}

static const char *p_varvalue(pvar *v, int n, const char *name)
{
    int i;
    for (i = 0; i < n; i++)
        if (v[i].name && strcmp(v[i].name, name) == 0) return v[i].value ? v[i].value : "";
    return NULL;
}

/* the value of [name]; NULL leaves the word as it is */
static const char *p_lookup(const char *name, const double *xyz, char *tmp)
{
    static const char *coords[] = { "X", "Y", "Z", "HOMEX", "HOMEY", "HOMEZ",
                                    "XMIN", "YMIN", "ZMIN", "XMAX", "YMAX", "ZMAX" };
    double d, r, l;
    const char *v;
    int i;
    for (i = 0; i < 12; i++) {
        if (strcmp(name, coords[i]) != 0) continue;
        if (i < 3 && !xyz) return NULL;
        sprintf(tmp, "%.3f", i < 3 ? xyz[i] : i < 6 ? home[i - 3] : outbox[i - 6]);
        return tmp;
    }
    if (strcmp(name, "PROGRAM") == 0) return progname ? progname : "";
    if (strcmp(name, "DOCUMENT") == 0) return docname ? docname : "";
    if (strcmp(name, "METHOD") == 0) return method ? method : "";
    if (strcmp(name, "SUBPROGRAM") == 0) return subname ? subname : "";
    if (k_cutter(&d, &r, &l)) {
        if (strcmp(name, "DIAMETER") == 0) { sprintf(tmp, "%.3f", d); return tmp; }
        if (strcmp(name, "CORNERRADIUS") == 0) { sprintf(tmp, "%.3f", r); return tmp; }
        if (strcmp(name, "LENGTH") == 0) { sprintf(tmp, "%.3f", l); return tmp; }
    }
    if ((v = p_varvalue(postvars, npostvars, name)) != NULL) return v;
    return p_varvalue(regvars, nregvars, name);
}

/* appends the section's lines to b with their words replaced; empty lines are left out */
static void p_emit(pbuf *b, const char *secname, const double *xyz)
{
    const char *t = p_section(secname), *e, *c, *close;
    char name[64], tmp[64];
    if (!t) return;
    while (*t) {
        size_t start = b->n;
        e = strchr(t, '\n');
        if (!e) e = t + strlen(t);
        for (c = t; c < e; c++) {
            const char *v = NULL;
            close = *c == '[' ? memchr(c, ']', e - c) : NULL;
            if (close && (size_t)(close - c - 1) < sizeof(name)) {
                memcpy(name, c + 1, close - c - 1);
                name[close - c - 1] = 0;
                v = p_lookup(name, xyz, tmp);
            }
            if (v) {
                p_append(b, v, strlen(v));
                c = close;
            } else
                p_append(b, c, 1);
        }
        if (b->n > start) p_append(b, "\n", 1);
        t = *e ? e + 1 : e;
    }
}

static void p_clearsections(void)
{
    int i;
    for (i = 0; i < nsections; i++) free(sections[i].text);
    nsections = 0;
    loaded = 0;
}

K_API int LoadPostProcessor(const char *path)
{
    char p[4096], line[4096];
    FILE *f;
    psection *cur = NULL;
    p_path(path, p, sizeof p);
    p_clearsections();
    f = fopen(p, "r");
    if (!f) return 0;
    while (fgets(line, sizeof line, f)) {
        size_t n = strlen(line);
        while (n > 0 && (line[n - 1] == '\n' || line[n - 1] == '\r')) line[--n] = 0;
        if (n > 2 && line[0] == '*' && line[n - 1] == '*') {
            cur = NULL;
            if (nsections == P_MAXSEC) continue;
            cur = &sections[nsections++];
            line[n - 1] = 0;
            snprintf(cur->name, sizeof cur->name, "%s", line + 1);
            cur->text = p_strdup("");
        } else if (cur) {
            size_t m = strlen(cur->text);
            cur->text = realloc(cur->text, m + n + 2);
            if (m > 0) cur->text[m++] = '\n';
            strcpy(cur->text + m, line);
        }
    }
    fclose(f);
    /* a file without move sections is no post processor */
    loaded = p_section("RAPID_MOVE") != NULL && p_section("FEED_MOVE") != NULL;
    return loaded;
}

K_API void GetDefaultOutputBox(float margin, float *x1, float *y1, float *z1, float *x2, float *y2, float *z2)
{
    double b[6] = { 0, 0, 0, 0, 0, 0 };
    if (k_box(b)) {
        b[0] -= margin; b[1] -= margin; b[2] -= margin;
        b[3] += margin; b[4] += margin; b[5] += margin;
    }
    *x1 = (float)b[0]; *y1 = (float)b[1]; *z1 = (float)b[2];
    *x2 = (float)b[3]; *y2 = (float)b[4]; *z2 = (float)b[5];
}

K_API void SetOutputBox(float x1, float y1, float z1, float x2, float y2, float z2)
{
    outbox[0] = x1; outbox[1] = y1; outbox[2] = z1;
    outbox[3] = x2; outbox[4] = y2; outbox[5] = z2;
}

K_API void SetHomePos(float x, float y, float z)
{
    home[0] = x; home[1] = y; home[2] = z;
}

static void p_setvar(pvar *v, int *n, int i, const char *name, const char *value)
{
    if (i < 0 || i >= P_MAXVAR) return;
    p_setstr(&v[i].name, name);
    p_setstr(&v[i].value, value);
    if (i >= *n) *n = i + 1;
}

K_API void SetPostVariable(int i, const char *name, const char *value)
{
    p_setvar(postvars, &npostvars, i, name, value);
}

K_API void SetRegisteredVariable(int i, const char *name, const char *value)
{
    p_setvar(regvars, &nregvars, i, name, value);
}

/* a new output run: programs, names of the document, sub program and method */
K_API void ResetVariables(void)
{
    p_reset(&prog[0]);
    p_reset(&prog[1]);
    p_setstr(&docname, "");
    p_setstr(&subname, "");
    p_setstr(&method, "");
    p_setstr(&progname, "");
}

K_API void SetRhinoDocumentName(const char *name) { p_setstr(&docname, name); }
K_API void SetSubProgramName(const char *name) { p_setstr(&subname, name); }
K_API void SetMethodString(const char *name) { p_setstr(&method, name); }

K_API void ClearMachiningTime(void)
{
    tchange = trapid = tcut = 0;
}

K_API void GetMachiningTime(float *toolchange, float *rapid, float *cut)
{
    *toolchange = (float)tchange;
    *rapid = (float)trapid;
    *cut = (float)tcut;
}

/* "Reset" forgets the reported cutter; "Cutter" reports the kernel's cutter when it differs
   from the one reported last */
K_API int MakeReportString(const char *what)
{
    double c[3];
    if (what && strcmp(what, "Reset") == 0) {
        report[0] = 0;
        lastcutter_set = 0;
        return 1;
    }
    if (what && strcmp(what, "Cutter") == 0) {
        if (!k_cutter(&c[0], &c[1], &c[2])) return 0;
        if (lastcutter_set && memcmp(c, lastcutter, sizeof c) == 0) return 0;
        memcpy(lastcutter, c, sizeof c);
        lastcutter_set = 1;
        snprintf(report, sizeof report, "D=%.3f R=%.3f L=%.3f", c[0], c[1], c[2]);
        return 1;
    }
    return 0;
}

K_API int GetReportText(char *buf, int len)
{
    if (len < 1) return 0;
    snprintf(buf, len, "%s", report);
    return (int)strlen(buf);
}

/* writes the curves of set 0 as one toolpath: into the main program (a new one unless append is
   set and one is begun; closed when last is set) or into a new sub program */
K_API int PostProcess(int mainprog, const char *name, int append, int last, int *tpindex)
{
    kcurveset *s = k_curveset(0);
    pbuf *b = &prog[mainprog ? 1 : 0];
    double feed = 0;
    const char *fv = p_varvalue(postvars, npostvars, "FEED");
    int i, j;
    *tpindex = -1;
    if (!loaded || !s || s->count == 0) return 0;
    if (fv) feed = atof(fv);
    if (!mainprog || !append || b->n == 0) {
        p_reset(b);
        if (mainprog) p_setstr(&progname, name);
        p_emit(b, "PROGRAM_START", NULL);
    }
    p_emit(b, "TOOLPATH_START", NULL);
    tchange += p_number("TOOL_CHANGE_TIME");
    for (i = 0; i < s->count; i++) {
        kcurve *c = &s->items[i];
        for (j = 0; j < c->n; j++) {
            double p[3] = { c->p[j].x, c->p[j].y, c->p[j].z };
            if (b->haspos) {
                double l = sqrt((p[0] - b->pos[0]) * (p[0] - b->pos[0]) + (p[1] - b->pos[1]) * (p[1] - b->pos[1]) +
                            (p[2] - b->pos[2]) * (p[2] - b->pos[2]));
                if (l < 1e-9) continue;
                if (c->type == 1) {
                    if (p_number("RAPID_RATE") > 0) trapid += l / p_number("RAPID_RATE");
                } else if (feed > 0)
                    tcut += l / feed;
            }
            memcpy(b->pos, p, sizeof p);
            b->haspos = 1;
            p_emit(b, c->type == 1 ? "RAPID_MOVE" : "FEED_MOVE", p);
        }
        *tpindex = i;
    }
    p_emit(b, "TOOLPATH_END", NULL);
    if (last || !mainprog) p_emit(b, "PROGRAM_END", NULL);
    return 1;
}

/* writes a program to a file, [TIME] replaced by the time string; false when there is none */
K_API int SavePostFile(int mainprog, const char *filename, const char *timestr)
{
    pbuf *b = &prog[mainprog ? 1 : 0];
    char p[4096];
    const char *t, *hit;
    FILE *f;
    if (b->n == 0) return 0;
    p_path(filename, p, sizeof p);
    f = fopen(p, "w");
    if (!f) return 0;
    if (!timestr) timestr = "";
    for (t = b->s; (hit = strstr(t, "[TIME]")) != NULL; t = hit + 6) {
        fwrite(t, 1, hit - t, f);
        fputs(timestr, f);
    }
    fputs(t, f);
    return fclose(f) == 0;
}
