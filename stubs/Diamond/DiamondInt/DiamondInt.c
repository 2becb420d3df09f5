/* Stand-in for DiamondInt.dll (the native Diamond tabulation engine): own code written from this program's callers; not the vendor's engine.
 * A plain stand-in, not a rebuild: it runs a small job language and counts crosstabs from a plain data file.
 * Build (Linux/Mono only), into the host's output folder:  gcc -shared -fPIC -o libDiamondInt.so DiamondInt.c -lpthread
 * Host .exe.config:  <dllmap dll="DiamondInt.dll" target="libDiamondInt.so"/>
 *
 * Job language (one command per line; command case-insensitive; blank lines and lines starting with # are skipped):
 *   de <name> | define <name>   data file <name>, ".dat" added when it has no extension; <name>.var is loaded too when present
 *   dv <name> | defvar <name>   variable file <name>, ".var" added when it has no extension
 *   tv ... end                  text block: lines "t: title", "n: header text", "e: footer" (up to three e lines); kept for the next tables
 *   cr ROW*COL | cr ROW         one table: counts of ROW values (rows) by COL values (columns; one "Total" column without COL)
 *   dp .N | dp N                N decimals for the percentages (default 1)
 *   rc rl kv kh                 accepted and ignored (layout options of the real engine)
 *   stop                        end of the job (the end of the text does the same)
 * Any other command, a missing file or an unknown variable is reported through the Error callback; the job then waits for
 * AcknowledgeError or CancelJob and ends with status 1 (0 = done, 2 = cancelled).
 * Every file is first asked for through the ExecuteVars callback (the editor's text); an empty answer means: read it from disk.
 *
 * Data file (.dat): first line names the variables, each following line is one record; fields separated by ',' or ';' or tabs or
 *   spaces (whichever the header line uses). An empty field is missing and not counted.
 * Variable file (.var): "var <name> <label>" starts a variable, the following "<code> <label>" lines are its value labels;
 *   # comments. Codes found in the data but not in the .var are appended in order of appearance.
 *
 * XmlOutput gets one table per cr line (DIXMLIOLib/DICALCLib stand-ins read it):
 *   <di-output><table dp="1"><text id="t">..</text>
 *     <var side="row" name=".." label=".."><v code="1">label</v>..</var><var side="col" ..>..</var>
 *     <r><n>count</n>..</r>..</table></di-output>     (one r per row value, one n per column value)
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

typedef struct { char *name, *label; int n; char **codes, **labels; } Var;
typedef struct {
    unsigned id; Callbacks cb; char *text; wch *name;
    Var vars[256]; int nvars;
    char *data, **fields; int ncols, nrecs; /* fields[0..ncols) = header, then records */
    char *texts[5]; int dp, tables;    /* t, n, e, e2, e3 */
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
    if (!strncmp(s, "\xEF\xBB\xBF", 3)) memmove(s, s + 3, strlen(s) - 2);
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

static Var *findvar(Job *j, const char *name) {
    for (int i = 0; i < j->nvars; i++) if (!strcasecmp(j->vars[i].name, name)) return &j->vars[i];
    return NULL;
}

static void addval(Var *v, const char *code, const char *label) {
    v->codes = realloc(v->codes, (v->n + 1) * sizeof(char *)); v->labels = realloc(v->labels, (v->n + 1) * sizeof(char *));
    v->codes[v->n] = strdup(code); v->labels[v->n++] = strdup(label);
}

static void freevar(Var *v) {
    for (int i = 0; i < v->n; i++) { free(v->codes[i]); free(v->labels[i]); }
    free(v->codes); free(v->labels);
}

static void readvars(Job *j, char *text) {
    Var *v = NULL;
    char *line;
    while ((line = nextline(&text))) {
        char *l = trim(line), *rest;
        if (!*l || *l == '#') continue;
        rest = l + strcspn(l, " \t");
        if (*rest) *rest++ = 0;
        rest = trim(rest);
        if (!strcasecmp(l, "var")) {
            char *name = rest, *label = rest + strcspn(rest, " \t");
            if (*label) *label++ = 0;
            label = trim(label);
            if ((v = findvar(j, name))) { freevar(v); free(v->label); } /* a later definition replaces the earlier one */
            else if (j->nvars < 256) { v = &j->vars[j->nvars++]; v->name = strdup(name); }
            if (v) { v->n = 0; v->codes = v->labels = NULL; v->label = strdup(*label ? label : name); }
        } else if (v) addval(v, l, *rest ? rest : l);
    }
}

static void readdata(Job *j, char *text) { /* the fields point into text, which the job keeps */
    char sep = 0, seps[2] = {0, 0}, *line;
    int cap = 0, n = 0;
    free(j->fields); j->fields = NULL; j->ncols = j->nrecs = 0;
    while ((line = nextline(&text))) {
        char *l = trim(line), *f;
        int c = 0, end = 0;
        if (!*l) continue;
        if (!sep) seps[0] = sep = strchr(l, ',') ? ',' : strchr(l, ';') ? ';' : strchr(l, '\t') ? '\t' : ' ';
        while (!end && (!j->ncols || c < j->ncols)) {
            if (n + 1 >= cap) { cap = cap * 2 + 64; j->fields = realloc(j->fields, cap * sizeof(char *)); }
            f = l;
            l += strcspn(l, sep == ' ' ? " \t" : seps);
            end = !*l;
            *l = 0;
            if (!end) { l++; if (sep == ' ') while (*l == ' ' || *l == '\t') l++; }
            j->fields[n++] = trim(f); c++;
        }
        if (!j->ncols) { j->ncols = c; continue; }
        for (; c < j->ncols; c++) { if (n + 1 >= cap) { cap *= 2; j->fields = realloc(j->fields, cap * sizeof(char *)); } j->fields[n++] = ""; }
        j->nrecs++;
    }
}

static int column(Job *j, const char *name) {
    for (int c = 0; c < j->ncols; c++) if (!strcasecmp(j->fields[c], name)) return c;
    return -1;
}

/* Category list of a data column: the .var's value labels first, then unseen codes in order of appearance. */
static void categories(Job *j, const char *name, int col, Var *out) {
    Var *v = col < 0 ? NULL : findvar(j, name);
    memset(out, 0, sizeof *out);
    out->name = (char *)name; out->label = v ? v->label : col < 0 ? "Total" : (char *)name;
    if (v) for (int i = 0; i < v->n; i++) addval(out, v->codes[i], v->labels[i]);
    if (col < 0) { addval(out, "", "Total"); return; }
    for (int r = 1; r <= j->nrecs; r++) {
        char *f = j->fields[r * j->ncols + col];
        int i = 0;
        if (!*f) continue;
        while (i < out->n && strcmp(out->codes[i], f)) i++;
        if (i == out->n) addval(out, f, f);
    }
}

static int index_of(Var *v, const char *code) {
    for (int i = 0; i < v->n; i++) if (!strcmp(v->codes[i], code)) return i;
    return -1;
}

static void putvar(Buf *b, const char *side, Var *v) {
    put(b, "<var side=\""); put(b, side); put(b, "\" name=\""); putx(b, v->name); put(b, "\" label=\""); putx(b, v->label); put(b, "\">");
    for (int i = 0; i < v->n; i++) { put(b, "<v code=\""); putx(b, v->codes[i]); put(b, "\">"); putx(b, v->labels[i]); put(b, "</v>"); }
    put(b, "</var>");
}

/* Returns an error message (in msg), or NULL. */
static const char *crosstab(Job *j, char *spec, char *msg, size_t msgsize) {
    char *star = strchr(spec, '*'), *rn, *cn = NULL;
    if (star) { *star = 0; cn = trim(star + 1); }
    rn = trim(spec);
    if (!j->fields) return "cr: no data file defined (de <name>)";
    int rc = column(j, rn), cc = cn ? column(j, cn) : -1;
    if (rc < 0 || (cn && cc < 0)) { snprintf(msg, msgsize, "cr: unknown variable '%s'", rc < 0 ? rn : cn); return msg; }
    Var rv, cv;
    categories(j, rn, rc, &rv);
    categories(j, cn ? cn : "total", cc, &cv);
    int *counts = calloc((size_t)rv.n * cv.n + 1, sizeof(int));
    for (int r = 1; r <= j->nrecs; r++) {
        int ri = index_of(&rv, j->fields[r * j->ncols + rc]), ci = cc < 0 ? 0 : index_of(&cv, j->fields[r * j->ncols + cc]);
        if (ri >= 0 && ci >= 0) counts[ri * cv.n + ci]++;
    }
    Buf b = {0};
    char num[32];
    static const char *ids[5] = {"t", "n", "e", "e2", "e3"};
    snprintf(num, sizeof num, "%d", j->dp);
    put(&b, "<di-output><table dp=\""); put(&b, num); put(&b, "\">");
    for (int i = 0; i < 5; i++) if (j->texts[i]) { put(&b, "<text id=\""); put(&b, ids[i]); put(&b, "\">"); putx(&b, j->texts[i]); put(&b, "</text>"); }
    putvar(&b, "row", &rv);
    putvar(&b, "col", &cv);
    for (int r = 0; r < rv.n; r++) {
        put(&b, "<r>");
        for (int c = 0; c < cv.n; c++) { snprintf(num, sizeof num, "<n>%d</n>", counts[r * cv.n + c]); put(&b, num); }
        put(&b, "</r>");
    }
    put(&b, "</table></di-output>");
    free(counts); freevar(&rv); freevar(&cv);
    pthread_mutex_lock(&mtx);
    users[j->id - 1].cont = 0;
    pthread_mutex_unlock(&mtx);
    wch *w = utf16(b.s);
    j->cb.XmlOutput(w); /* the host calls ContinueJob once it has taken the table */
    free(w); free(b.s);
    j->tables++;
    return NULL;
}

static void *run(void *arg) {
    Job *j = arg;
    char msg[512], out[600], *rest = j->text, **lines = malloc((strlen(j->text) + 2) * sizeof(char *));
    int n = 0, status = 0, intext = 0, ne = 0;
    while ((lines[n] = nextline(&rest))) n++;
    j->cb.StartProgress();
    for (int i = 0; i < n && !status; i++) {
        if (cancelled(j, 0)) { status = 2; break; }
        char *l = trim(lines[i]), *arg = l + strcspn(l, " \t"), *file;
        const char *err = NULL;
        wch *w = utf16(l);
        j->cb.LogLine(0, w, 0, j->name);
        free(w);
        j->cb.NotifyProgress(i + 1, i, n);
        if (*arg) *arg++ = 0;
        arg = trim(arg);
        if (!*l || *l == '#') continue;
        if (intext) {
            char *colon = strchr(l, ':');
            int k = tolower((unsigned char)l[0]);
            if (!strcasecmp(l, "end")) intext = 0;
            else if (colon == l + 1 && (k == 't' || k == 'n' || k == 'e')) {
                k = k == 't' ? 0 : k == 'n' ? 1 : ne < 3 ? 2 + ne++ : -1;
                snprintf(msg, sizeof msg, "%s %s", colon + 1, arg);
                if (k >= 0) { free(j->texts[k]); j->texts[k] = strdup(trim(msg)); }
            } else err = "text line expected (t:, n:, e: or end)";
        } else if (!strcasecmp(l, "de") || !strcasecmp(l, "define")) {
            char *dat = withext(arg, ".dat", 0), *var = withext(arg, ".var", 1);
            if (!*arg || !(file = load(j, dat))) { snprintf(msg, sizeof msg, "cannot read data file '%s'", dat); err = msg; }
            else {
                free(j->data); readdata(j, j->data = file);
                if ((file = load(j, var))) { readvars(j, file); free(file); }
                snprintf(msg, sizeof msg, "Data file %s: %d variables, %d records", dat, j->ncols, j->nrecs);
                say(j, 0, msg);
            }
            free(dat); free(var);
        } else if (!strcasecmp(l, "dv") || !strcasecmp(l, "defvar")) {
            char *var = withext(arg, ".var", 0);
            if (!*arg || !(file = load(j, var))) { snprintf(msg, sizeof msg, "cannot read variable file '%s'", var); err = msg; }
            else { readvars(j, file); free(file); }
            free(var);
        } else if (!strcasecmp(l, "tv")) { intext = 1; ne = 0; for (int k = 0; k < 5; k++) { free(j->texts[k]); j->texts[k] = NULL; } }
        else if (!strcasecmp(l, "dp")) j->dp = atoi(arg + (*arg == '.'));
        else if (!strcasecmp(l, "cr")) { if (!(err = crosstab(j, arg, msg, sizeof msg)) && cancelled(j, 1)) status = 2; }
        else if (!strcasecmp(l, "rc") || !strcasecmp(l, "rl") || !strcasecmp(l, "kv") || !strcasecmp(l, "kh")) ;
        else if (!strcasecmp(l, "stop")) break;
        else { snprintf(msg, sizeof msg, "unknown command '%s'", l); err = msg; }
        if (err) {
            snprintf(out, sizeof out, "Line %d: %s", i + 1, err);
            w = utf16(out);
            pthread_mutex_lock(&mtx);
            users[j->id - 1].ack = 0;
            pthread_mutex_unlock(&mtx);
            j->cb.Error(w);
            free(w);
            pthread_mutex_lock(&mtx); /* the job waits until the error is acknowledged (or the job cancelled) */
            while (!users[j->id - 1].ack && !users[j->id - 1].cancel) pthread_cond_wait(&cnd, &mtx);
            pthread_mutex_unlock(&mtx);
            status = 1;
        }
    }
    j->cb.EndProgress();
    snprintf(msg, sizeof msg, "Job %s: %d table(s)", status == 2 ? "cancelled" : status ? "stopped on an error" : "done", j->tables);
    say(j, 0, msg);
    j->cb.EndExecution(status); /* the host unregisters the user from inside this callback */
    for (int k = 0; k < 5; k++) free(j->texts[k]);
    for (int k = 0; k < j->nvars; k++) { freevar(&j->vars[k]); free(j->vars[k].name); free(j->vars[k].label); }
    free(lines); free(j->fields); free(j->data); free(j->text); free(j->name); free(j);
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
    size_t n = 0;
    while (jobName && jobName[n]) n++;
    j->name = calloc(n + 1, sizeof(wch));
    if (n) memcpy(j->name, jobName, n * sizeof(wch));
    j->dp = 1;
    pthread_create(&t, NULL, run, j);
    pthread_detach(t);
}
