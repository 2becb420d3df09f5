/* Stand-in for DiamondInt.dll (the native Diamond tabulation engine): own code written from this program's callers; not the vendor's engine.
 * A plain stand-in, not a rebuild: it runs the job files that the program's own SPSS connector writes (src/SPSSConnector/SPSSConnector.cs:
 * saveJOB, saveVAR with processVAR, saveDAT) and counts tables from the data file; no presentation.
 * Build (Linux/Mono only), into the host's output folder:  gcc -shared -fPIC -o libDiamondInt.so DiamondInt.c -lpthread
 * Host .exe.config:  <dllmap dll="DiamondInt.dll" target="libDiamondInt.so"/>
 *
 * Job (one command per line, case-insensitive; blank lines and lines starting with * are comments; the connector writes **):
 *   DE name | DEFINE name       data file name (.dat added when it has no extension) and its variable file name.var
 *   DV name | DEFVAR name       variable file name (.var added when it has no extension)
 *   CR HEAD*VAR | CR VAR        one table: the codes of VAR (rows) by the codes of HEAD (columns, after a Total column that counts
 *                               every record with a code of VAR); without HEAD the Total column only; percentages of the column's sum
 *   DP.N | DP N                 N decimals for the percentages (default 1)
 *   MACRO name ... MACEND       a macro; the line !name a b ... runs its lines with ?0, ?1, ... replaced by a, b, ...
 *   HP, RM[.N], SIGZ, #name     table header, statistics and significance (presentation): accepted without effect; #name ends a block
 *   TABLEEXPORT KEY=value; ...  the next tables carry <tableexport key="value" .../>, which the program's automatic export reads:
 *                               FORMAT=Csv|Html|Excel|PowerPoint|Pdf, TYPE=Save|Open, FILE=path, SHEET=.., SIG=.., INDEX=True|False;
 *                               TABLEEXPORT alone: no export for the next tables
 * Any other command, a missing file or an unknown variable is reported through the Error callback; the job then waits for
 * AcknowledgeError or CancelJob and ends with status 1 (0 = done, 2 = cancelled).
 * Every file is first asked for through the ExecuteVars callback (the editor's text, or the connector's processed .var); an empty
 * answer means: read it from disk. A UTF-8 byte-order mark at the start of a file or of the job is skipped.
 *
 * Variable file (.var), ** comments:
 *   *NAME START L WIDTH[.DEC]: label     a variable in the columns START .. START+WIDTH+DEC-1 (*NAME *TEK ...: a text variable)
 *   *NAME *MULTI FROM-TO: label          multiple mentions: the value "K: label" is counted where column K of the field is not blank or 0
 *   *NAME *MULTI START L LEN S W: label  multiple codes: each W columns of the LEN columns from START hold a code
 *   code: label                          a value label of the variable above; =NAME takes NAME's value labels
 *   The job names a variable with _ for its . (Q1.1 is Q1_1).
 * Data file (.dat): one record per line in fixed (character) columns, no header line; a blank field is missing.
 * Codes compare as numbers when both are plain numbers (99.00 is 99), otherwise as text; codes found in the data but not in the
 * value labels are appended in order of appearance.
 *
 * XmlOutput gets one table per CR (DIXMLIOLib/DICALCLib stand-ins read it):
 *   <di-output><table dp="1"><tableexport format=".." .. />   (after TABLEEXPORT only)
 *     <var side="row" name=".." label=".."><v code="1">label</v>..</var><var side="col" ..>..</var>
 *     <r total="T"><n>count</n>..</r>..</table></di-output>     (one r per row code, one n per column code)
 */
#include <ctype.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef uint16_t wch; /* UnmanagedType.LPWStr and BSTR are UTF-16 units, under Mono on Linux too */

typedef struct {
    void (*Error)(const wch *);
    void (*LogCom)(int, const wch *);
    void (*LogLine)(int, const wch *, int, const wch *);
    void (*NewPage)(void);
    void (*NewLine)(int);
    void (*PrintData)(int, const wch *);
    void (*StartProgress)(void);
    void (*NotifyProgress)(uint32_t, uint32_t, uint32_t);
    void (*EndProgress)(void);
    wch *(*GetArgument)(int);
    void (*EndExecution)(int);
    void (*XmlParse)(const wch *);
    void (*XmlVars)(const wch *);
    void (*XmlOutput)(const wch *);
    wch *(*ExecuteVars)(const wch *);
} Callbacks;

#define MAXUSERS 16
static struct { int used, paused, cancel, cont, ack; Callbacks cb; } users[MAXUSERS];
static pthread_mutex_t mtx = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t cnd = PTHREAD_COND_INITIALIZER;

static char *utf8(const wch *s) {
    size_t n = 0, i;
    while (s && s[n]) n++;
    char *o = malloc(n * 3 + 1), *p = o;
    for (i = 0; i < n; i++) {
        uint32_t c = s[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n && s[i + 1] >= 0xDC00 && s[i + 1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
        if (c < 0x80) *p++ = (char)c;
        else if (c < 0x800) { *p++ = 0xC0 | c >> 6; *p++ = 0x80 | (c & 63); }
        else if (c < 0x10000) { *p++ = 0xE0 | c >> 12; *p++ = 0x80 | (c >> 6 & 63); *p++ = 0x80 | (c & 63); }
        else { *p++ = 0xF0 | c >> 18; *p++ = 0x80 | (c >> 12 & 63); *p++ = 0x80 | (c >> 6 & 63); *p++ = 0x80 | (c & 63); }
    }
    *p = 0;
    return o;
}

static wch *utf16(const char *s) {
    const unsigned char *u = (const unsigned char *)s;
    wch *o = malloc((strlen(s) + 1) * sizeof(wch)), *p = o;
    while (*u) {
        uint32_t c = *u++;
        int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        if (more) c &= 0x3F >> more;
        while (more-- && (*u & 0xC0) == 0x80) c = c << 6 | (*u++ & 63);
        if (c >= 0x10000) { c -= 0x10000; *p++ = 0xD800 | c >> 10; *p++ = 0xDC00 | (c & 0x3FF); }
        else *p++ = (wch)c;
    }
    *p = 0;
    return o;
}

typedef struct { char *s; size_t n, cap; } Buf;
static void put(Buf *b, const char *s) {
    size_t l = strlen(s);
    if (b->n + l + 1 > b->cap) { b->cap = (b->n + l + 1) * 2; b->s = realloc(b->s, b->cap); }
    memcpy(b->s + b->n, s, l + 1);
    b->n += l;
}
static void putx(Buf *b, const char *s) { /* XML-escaped */
    char c[2] = {0, 0};
    for (; *s; s++) {
        if (*s == '<') put(b, "&lt;"); else if (*s == '>') put(b, "&gt;"); else if (*s == '&') put(b, "&amp;");
        else if (*s == '"') put(b, "&quot;"); else { c[0] = *s; put(b, c); }
    }
}

enum { SINGLE, POSITIONS, SLOTS };
typedef struct { char *name, *label; int n; char **codes, **labels; int kind, start, width, slot; } Var;
typedef struct { char *name; char **lines; int n; } Macro;
typedef struct {
    unsigned id; Callbacks cb; char *text; wch *name;
    Var vars[256]; int nvars;
    char *data, **recs; int nrecs;   /* the data file's records point into data */
    Macro macros[64]; int nmacros; Macro *defining;
    char *export; int dp, tables;    /* export: the attributes of <tableexport>, or NULL */
} Job;

static void say(Job *j, int level, const char *msg) { wch *w = utf16(msg); j->cb.LogCom(level, w); free(w); }

/* Waits while paused; returns 1 when the job is cancelled. */
static int cancelled(Job *j, int waitContinue) {
    pthread_mutex_lock(&mtx);
    int k = j->id - 1;
    while (!users[k].cancel && (users[k].paused || (waitContinue && !users[k].cont))) pthread_cond_wait(&cnd, &mtx);
    int c = users[k].cancel;
    pthread_mutex_unlock(&mtx);
    return c;
}

static void nobom(char *s) { if (!strncmp(s, "\xEF\xBB\xBF", 3)) memmove(s, s + 3, strlen(s) - 2); }

static char *load(Job *j, const char *path) {
    wch *w = utf16(path), *r = j->cb.ExecuteVars(w); /* the returned BSTR is not freed: one host process runs one job */
    free(w);
    char *s = r && r[0] ? utf8(r) : NULL;
    if (!s) {
        char *p = strdup(path), *q;
        for (q = p; *q; q++) if (*q == '\\') *q = '/';
        FILE *f = fopen(p, "rb");
        free(p);
        if (!f) return NULL;
        fseek(f, 0, SEEK_END); long n = ftell(f); fseek(f, 0, SEEK_SET);
        s = malloc(n + 1);
        s[fread(s, 1, n, f)] = 0;
        fclose(f);
    }
    nobom(s);
    return s;
}

static char *trim(char *s) {
    while (isspace((unsigned char)*s)) s++;
    char *e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1])) *--e = 0;
    return s;
}

static char *withext(const char *name, const char *ext, int replace) {
    const char *base = name, *p, *dot;
    for (p = name; *p; p++) if (*p == '/' || *p == '\\') base = p + 1;
    dot = strrchr(base, '.');
    size_t l = dot && replace ? (size_t)(dot - name) : strlen(name);
    char *s = malloc(l + strlen(ext) + 1);
    memcpy(s, name, l); s[l] = 0;
    if (!dot || replace) strcat(s, ext);
    return s;
}

static char *nextline(char **p) { /* splits at \n, keeping empty lines */
    char *l = *p, *e;
    if (!l || !*l) return NULL;
    e = strchr(l, '\n');
    *p = e ? e + 1 : NULL;
    if (e) *e = 0;
    return l;
}

static void key(char *s) { for (; *s; s++) if (*s == '.') *s = '_'; } /* the job names the variable Q1.1 as Q1_1 */

static Var *findvar(Job *j, const char *name) {
    char k[256];
    snprintf(k, sizeof k, "%s", name);
    key(k);
    for (int i = 0; i < j->nvars; i++) if (!strcasecmp(j->vars[i].name, k)) return &j->vars[i];
    return NULL;
}

static void addval(Var *v, const char *code, const char *label) {
    v->codes = realloc(v->codes, (v->n + 1) * sizeof(char *)); v->labels = realloc(v->labels, (v->n + 1) * sizeof(char *));
    v->codes[v->n] = strdup(code); v->labels[v->n++] = strdup(*label ? label : code);
}

static void freevar(Var *v) {
    for (int i = 0; i < v->n; i++) { free(v->codes[i]); free(v->labels[i]); }
    free(v->codes); free(v->labels);
}

static void readvars(Job *j, char *text) {
    Var *v = NULL;
    char *line, *save;
    while ((line = nextline(&text))) {
        char *l = trim(line), *colon = l, *tok, *e;
        int depth = 0, labelled, multi = 0;
        if (!*l || !strncmp(l, "**", 2)) continue;
        for (; *colon && (*colon != ':' || depth); colon++) depth += *colon == '[' ? 1 : *colon == ']' ? -1 : 0;
        if ((labelled = *colon)) *colon++ = 0; /* the first : outside [SPSS:..] */
        colon = trim(colon);
        if (*l == '*') {
            char *name = l + 1, *spec = name + strcspn(name, " \t");
            if (*spec) *spec++ = 0;
            key(name);
            if ((v = findvar(j, name))) { freevar(v); free(v->label); } /* a later definition replaces the earlier one */
            else if (j->nvars < 256) { v = &j->vars[j->nvars++]; v->name = strdup(name); }
            if (!v) continue;
            v->n = v->start = v->width = v->slot = 0; v->codes = v->labels = NULL;
            v->label = strdup(*colon ? colon : name);
            for (tok = strtok_r(spec, " \t", &save); tok; tok = strtok_r(NULL, " \t", &save)) {
                if (!strcasecmp(tok, "*MULTI") || !strcasecmp(tok, "*MV")) multi = 1;
                if (!isdigit((unsigned char)*tok)) continue;
                v->start = strtol(tok, &e, 10);
                if (*e == '-') v->width = strtol(e + 1, &e, 10) - v->start + 1;
                else if (toupper((unsigned char)*e) == 'L') {
                    v->width = strtol(e + 1, &e, 10);
                    if (*e == '.') v->width += strtol(e + 1, &e, 10);
                    else if (toupper((unsigned char)*e) == 'S') v->slot = strtol(e + 1, &e, 10);
                }
            }
            v->kind = !multi ? SINGLE : v->slot > 0 ? SLOTS : POSITIONS;
        } else if (*l == '=' && v) {
            Var *o = findvar(j, trim(l + 1));
            for (int i = 0; o && o != v && i < o->n; i++) addval(v, o->codes[i], o->labels[i]);
        } else if (v && labelled) addval(v, trim(l), colon);
    }
}

static void readdata(Job *j, char *text) {
    char *line;
    int cap = 0;
    free(j->recs); j->recs = NULL; j->nrecs = 0;
    while ((line = nextline(&text))) {
        size_t n = strlen(line);
        if (n && line[n - 1] == '\r') line[--n] = 0;
        if (!n) continue;
        if (j->nrecs == cap) { cap = cap * 2 + 64; j->recs = realloc(j->recs, cap * sizeof(char *)); }
        j->recs[j->nrecs++] = line;
    }
}

/* Columns from .. from+width-1 (1-based, characters) of a record, blanks trimmed. */
static char *field(const char *rec, int from, int width, char *out, size_t size) {
    const unsigned char *p = (const unsigned char *)rec, *q;
    size_t n = 0;
    for (int c = 1; *p && c < from + width; c++, p = q) {
        for (q = p + 1; (*q & 0xC0) == 0x80; q++) ;
        if (c >= from) for (const unsigned char *r = p; r < q && n + 1 < size; r++) out[n++] = *r;
    }
    out[n] = 0;
    return trim(out);
}

static int number(const char *s, double *v) { /* a plain decimal number, as the .dat and the value labels write it */
    double d = 0, f = 1;
    int neg = *s == '-', digits = 0;
    s += neg || *s == '+';
    for (; isdigit((unsigned char)*s); s++, digits++) d = d * 10 + (*s - '0');
    if (*s == '.') for (s++; isdigit((unsigned char)*s); s++, digits++) d += (*s - '0') * (f /= 10);
    *v = neg ? -d : d;
    return digits && !*s;
}

static int same(const char *a, const char *b) {
    double x, y;
    return number(a, &x) && number(b, &y) ? x == y : !strcmp(a, b);
}

/* The indexes (in cats) of the codes that a record holds for v; codes not in cats are added when add is set, else skipped. */
static int mentions(Var *v, const char *rec, Var *cats, int *idx, int max, int add) {
    char buf[1024], num[16], *c;
    int n = 0, step = v->kind == SLOTS ? v->slot : v->kind == POSITIONS ? 1 : v->width;
    for (int k = 0; k + step <= v->width && n < max; k += step) {
        c = field(rec, v->start + k, step, buf, sizeof buf);
        if (!*c || (v->kind == POSITIONS && !strcmp(c, "0"))) continue;
        if (v->kind == POSITIONS) { snprintf(num, sizeof num, "%d", k + 1); c = num; }
        int i = 0;
        while (i < cats->n && !same(cats->codes[i], c)) i++;
        if (i == cats->n) { if (!add) continue; addval(cats, c, c); }
        idx[n++] = i;
    }
    return n;
}

static void putvar(Buf *b, const char *side, Var *v) {
    put(b, "<var side=\""); put(b, side); put(b, "\" name=\""); putx(b, v->name); put(b, "\" label=\""); putx(b, v->label); put(b, "\">");
    for (int i = 0; i < v->n; i++) { put(b, "<v code=\""); putx(b, v->codes[i]); put(b, "\">"); putx(b, v->labels[i]); put(b, "</v>"); }
    put(b, "</var>");
}

/* Returns an error message (in msg), or NULL. */
static const char *crosstab(Job *j, char *spec, char *msg, size_t msgsize) {
    char *star = strchr(spec, '*'), *hn = NULL, *rn = spec;
    if (star) { *star = 0; hn = trim(spec); rn = star + 1; }
    rn = trim(rn);
    if (!j->recs) return "CR: no data file defined (DE name)";
    Var *rv = findvar(j, rn), *hv = hn ? findvar(j, hn) : NULL, rows = {0}, cols = {0};
    if (!rv || (hn && !hv)) { snprintf(msg, msgsize, "CR: unknown variable '%s'", rv ? hn : rn); return msg; }
    if (!rv->width || (hv && !hv->width)) { snprintf(msg, msgsize, "CR: variable '%s' has no columns", rv->width ? hn : rn); return msg; }
    rows.name = rv->name; rows.label = rv->label;
    for (int i = 0; i < rv->n; i++) addval(&rows, rv->codes[i], rv->labels[i]);
    cols.name = hv ? hv->name : "total"; cols.label = hv ? hv->label : "Total";
    if (!hv) addval(&cols, "", "Total");
    for (int i = 0; hv && i < hv->n; i++) addval(&cols, hv->codes[i], hv->labels[i]);
    int ri[1024], ci[1024] = {0}, nr, nc = 1;
    for (int r = 0; r < j->nrecs; r++) {
        mentions(rv, j->recs[r], &rows, ri, 1024, 1);
        if (hv) mentions(hv, j->recs[r], &cols, ci, 1024, 1);
    }
    int *counts = calloc((size_t)rows.n * cols.n + 1, sizeof(int)), *totals = calloc(rows.n + 1, sizeof(int));
    for (int r = 0; r < j->nrecs; r++) {
        nr = mentions(rv, j->recs[r], &rows, ri, 1024, 0);
        if (hv) nc = mentions(hv, j->recs[r], &cols, ci, 1024, 0);
        for (int a = 0; a < nr; a++) {
            totals[ri[a]]++;
            for (int b = 0; b < nc; b++) counts[ri[a] * cols.n + ci[b]]++;
        }
    }
    Buf b = {0};
    char num[48];
    snprintf(num, sizeof num, "%d", j->dp);
    put(&b, "<di-output><table dp=\""); put(&b, num); put(&b, "\">");
    if (j->export) { put(&b, "<tableexport"); put(&b, j->export); put(&b, " />"); }
    putvar(&b, "row", &rows);
    putvar(&b, "col", &cols);
    for (int r = 0; r < rows.n; r++) {
        snprintf(num, sizeof num, "<r total=\"%d\">", totals[r]); put(&b, num);
        for (int c = 0; c < cols.n; c++) { snprintf(num, sizeof num, "<n>%d</n>", counts[r * cols.n + c]); put(&b, num); }
        put(&b, "</r>");
    }
    put(&b, "</table></di-output>");
    free(counts); free(totals); freevar(&rows); freevar(&cols);
    pthread_mutex_lock(&mtx);
    users[j->id - 1].cont = 0;
    pthread_mutex_unlock(&mtx);
    wch *w = utf16(b.s);
    j->cb.XmlOutput(w); /* the host calls ContinueJob once it has taken the table */
    free(w); free(b.s);
    j->tables++;
    return NULL;
}

/* TABLEEXPORT KEY=value; ...: the attributes of the <tableexport> that the next tables carry (none without pairs). */
static const char *tableexport(Job *j, char *arg, char *msg, size_t msgsize) {
    Buf b = {0};
    char *save, *pair, k[32];
    for (pair = strtok_r(arg, ";", &save); pair; pair = strtok_r(NULL, ";", &save)) {
        char *eq = strchr(pair, '='), *name = pair;
        if (eq) *eq = 0;
        for (char *p = name = trim(name); *p; p++) *p = tolower((unsigned char)*p);
        snprintf(k, sizeof k, " %s ", name);
        if (!*name && !eq) continue;
        if (!eq || !strstr(" format type file sheet sig index ", k)) {
            snprintf(msg, msgsize, "TABLEEXPORT: KEY=value expected (FORMAT, TYPE, FILE, SHEET, SIG, INDEX), not '%s'", name);
            free(b.s);
            return msg;
        }
        put(&b, " "); put(&b, name); put(&b, "=\""); putx(&b, trim(eq + 1)); put(&b, "\"");
    }
    free(j->export);
    j->export = b.s;
    return NULL;
}

static int command(Job *j, char *l, int no, int depth);

/* Reports the error; the job waits until it is acknowledged (or the job cancelled). */
static int fail(Job *j, int no, const char *err) {
    char out[600];
    snprintf(out, sizeof out, "Line %d: %s", no, err);
    wch *w = utf16(out);
    pthread_mutex_lock(&mtx);
    users[j->id - 1].ack = 0;
    pthread_mutex_unlock(&mtx);
    j->cb.Error(w);
    free(w);
    pthread_mutex_lock(&mtx);
    while (!users[j->id - 1].ack && !users[j->id - 1].cancel) pthread_cond_wait(&cnd, &mtx);
    pthread_mutex_unlock(&mtx);
    return 1;
}

/* !NAME a b ...: the macro's lines with ?0, ?1, ... replaced by a, b, ... */
static int call(Job *j, char *l, int no, int depth) {
    char *save, *name = strtok_r(l + 1, " \t", &save), *args[10] = {0}, buf[1024], msg[300];
    int n = 0, status = 0;
    Macro *m = NULL;
    while (n < 10 && (args[n] = strtok_r(NULL, " \t", &save))) n++;
    for (int i = 0; name && i < j->nmacros; i++) if (!strcasecmp(j->macros[i].name, name)) m = &j->macros[i];
    if (!m) { snprintf(msg, sizeof msg, "unknown macro '%s'", name ? name : ""); return fail(j, no, msg); }
    if (depth > 16) return fail(j, no, "macros nested too deep");
    for (int i = 0; i < m->n && !status; i++) {
        size_t o = 0;
        for (const char *p = m->lines[i]; *p && o + 1 < sizeof buf; p++)
            if (*p == '?' && isdigit((unsigned char)p[1])) {
                for (const char *a = args[*++p - '0'] ? args[*p - '0'] : ""; *a && o + 1 < sizeof buf; ) buf[o++] = *a++;
            } else buf[o++] = *p;
        buf[o] = 0;
        status = command(j, buf, no, depth + 1);
    }
    return status;
}

/* Runs one job line; returns 0, 1 (error) or 2 (cancelled). */
static int command(Job *j, char *l, int no, int depth) {
    char msg[512], cmd[16], *arg, *file;
    const char *err = NULL;
    l = trim(l);
    if (j->defining) {
        Macro *m = j->defining;
        if (!strcasecmp(l, "MACEND")) j->defining = NULL;
        else { m->lines = realloc(m->lines, (m->n + 1) * sizeof(char *)); m->lines[m->n++] = strdup(l); }
        return 0;
    }
    if (!*l || *l == '*' || *l == '#') return 0;
    if (*l == '!') return call(j, l, no, depth);
    size_t k = strspn(l, "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz");
    snprintf(cmd, sizeof cmd, "%.*s", (int)k, l);
    arg = trim(l + k);
    if (!strcasecmp(cmd, "DE") || !strcasecmp(cmd, "DEFINE")) {
        char *dat = withext(arg, ".dat", 0), *var = withext(arg, ".var", 1);
        if (!*arg || !(file = load(j, dat))) { snprintf(msg, sizeof msg, "cannot read data file '%s'", dat); err = msg; }
        else {
            free(j->data); readdata(j, j->data = file);
            if ((file = load(j, var))) { readvars(j, file); free(file); }
            snprintf(msg, sizeof msg, "Data file %s: %d variables, %d records", dat, j->nvars, j->nrecs);
            say(j, 0, msg);
        }
        free(dat); free(var);
    } else if (!strcasecmp(cmd, "DV") || !strcasecmp(cmd, "DEFVAR")) {
        char *var = withext(arg, ".var", 0);
        if (!*arg || !(file = load(j, var))) { snprintf(msg, sizeof msg, "cannot read variable file '%s'", var); err = msg; }
        else { readvars(j, file); free(file); }
        free(var);
    } else if (!strcasecmp(cmd, "MACRO") && *arg) {
        Macro *m = NULL;
        for (int i = 0; i < j->nmacros; i++) if (!strcasecmp(j->macros[i].name, arg)) m = &j->macros[i];
        if (!m && j->nmacros < 64) { m = &j->macros[j->nmacros++]; m->name = strdup(arg); }
        else if (m) { while (m->n) free(m->lines[--m->n]); } /* a later definition replaces the earlier one */
        if (!m) err = "too many macros";
        j->defining = m;
    } else if (!strcasecmp(cmd, "CR")) { if (!(err = crosstab(j, arg, msg, sizeof msg)) && cancelled(j, 1)) return 2; }
    else if (!strcasecmp(cmd, "DP")) j->dp = atoi(arg + (*arg == '.'));
    else if (!strcasecmp(cmd, "TABLEEXPORT")) err = tableexport(j, arg, msg, sizeof msg);
    else if (!strcasecmp(cmd, "HP") || !strcasecmp(cmd, "RM") || !strcasecmp(cmd, "SIGZ")) ;
    else { snprintf(msg, sizeof msg, "unknown command '%.*s'", (int)strcspn(l, " \t"), l); err = msg; }
    return err ? fail(j, no, err) : 0;
}

static void *run(void *arg) {
    Job *j = arg;
    char msg[512], *rest = j->text, **lines = malloc((strlen(j->text) + 2) * sizeof(char *));
    int n = 0, status = 0;
    while ((lines[n] = nextline(&rest))) n++;
    j->cb.StartProgress();
    for (int i = 0; i < n && !status; i++) {
        if (cancelled(j, 0)) { status = 2; break; }
        wch *w = utf16(trim(lines[i]));
        j->cb.LogLine(0, w, 0, j->name);
        free(w);
        j->cb.NotifyProgress(i + 1, i, n);
        status = command(j, lines[i], i + 1, 0);
    }
    j->cb.EndProgress();
    snprintf(msg, sizeof msg, "Job %s: %d table(s)", status == 2 ? "cancelled" : status ? "stopped on an error" : "done", j->tables);
    say(j, 0, msg);
    j->cb.EndExecution(status); /* the host unregisters the user from inside this callback */
    for (int k = 0; k < j->nvars; k++) { freevar(&j->vars[k]); free(j->vars[k].name); free(j->vars[k].label); }
    for (int k = 0; k < j->nmacros; k++) { while (j->macros[k].n) free(j->macros[k].lines[--j->macros[k].n]); free(j->macros[k].lines); free(j->macros[k].name); }
    free(lines); free(j->recs); free(j->data); free(j->export); free(j->text); free(j->name); free(j);
    return NULL;
}

uint32_t RegisterUser3(const Callbacks *cb) {
    pthread_mutex_lock(&mtx);
    for (int k = 0; k < MAXUSERS; k++)
        if (!users[k].used) {
            memset(&users[k], 0, sizeof users[k]);
            users[k].used = 1; users[k].cb = *cb;
            pthread_mutex_unlock(&mtx);
            return k + 1;
        }
    pthread_mutex_unlock(&mtx);
    return 0;
}

#define SETTER(fn, stmt) void fn(uint32_t id) { pthread_mutex_lock(&mtx); if (id && id <= MAXUSERS && users[id - 1].used) { int k = id - 1; stmt; } pthread_cond_broadcast(&cnd); pthread_mutex_unlock(&mtx); }
SETTER(ContinueJob, users[k].cont = 1)
SETTER(CancelJob, users[k].cancel = 1)
SETTER(PauseJob, users[k].paused = 1)
SETTER(EndPauseJob, users[k].paused = 0)
SETTER(AcknowledgeError, users[k].ack = 1)
SETTER(UnregisterUser, users[k].used = 0; users[k].cancel = 1)

void SelectJobVariables(uint32_t id, const wch *key, int ext) { (void)id; (void)key; (void)ext; } /* not part of this stand-in's job language */

void ExecuteJobWithName(uint32_t id, const wch *jobData, const wch *jobName) {
    Job *j = calloc(1, sizeof *j);
    pthread_t t;
    pthread_mutex_lock(&mtx);
    if (!id || id > MAXUSERS || !users[id - 1].used) { pthread_mutex_unlock(&mtx); free(j); return; }
    j->id = id; j->cb = users[id - 1].cb;
    users[id - 1].paused = users[id - 1].cancel = users[id - 1].cont = users[id - 1].ack = 0;
    pthread_mutex_unlock(&mtx);
    j->text = utf8(jobData);
    nobom(j->text);
    size_t n = 0;
    while (jobName && jobName[n]) n++;
    j->name = calloc(n + 1, sizeof(wch));
    if (n) memcpy(j->name, jobName, n * sizeof(wch));
    j->dp = 1;
    pthread_create(&t, NULL, run, j);
    pthread_detach(t);
}
