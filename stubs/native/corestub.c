/*
 * STAND-IN for the native core libraries (the CydaVik v22 and TorbeLor v26 cores, their drivers and
 * engines), which cannot be had here. It is not the real library: it keeps properties in a typed store,
 * checks method ids and parameter counts, keeps error codes and texts, does what the core itself keeps or
 * computes for a caller (settings, rules, mask matches and whether a name is filtered, time conversions, the
 * cache's files, their data, tags and status, fetched through ReadData and handed on through WriteData, and its
 * statistics), and lets a host raise an event
 * through the object's sink (CydaVik_FireEvent / TorbeLor_FireEvent) or make its next call fail
 * (CydaVik_FailNext / TorbeLor_FailNext). It makes no licence decision.
 * Built with cc into libcydavik.so.22.0 and libtorbelor.so.26.0 (see stubs/native/build.sh).
 */
#include <ctype.h>
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef int (*sink_t)(void *ctx, int eventId, int cparam, void **param, int *cbparam);

enum { K_END = 0, K_INT, K_LONG, K_STR };
typedef struct { int id; int kind; } prop_t;
/* What a method does beside its id and count check; the ones not named here only answer success. */
enum { A_NONE = 0, A_OPEN_STREAM, A_CONFIG, A_FILLDIR, A_ADD_RULE, A_DELETE_RULE, A_DELETE_ALL, A_FIND_RULE,
  A_MATCH_MASK, A_SET_FLAG, A_CLEAR_FLAG, A_FILETIME_NS, A_FILETIME_UNIX, A_UNIX_FILETIME, A_CACHE, A_FILTERED };
/* `list` is the property a method works on: a flag, or the count of a rule list whose fields are the
   properties list+1 .. last at the rule's index. `to[i]` is the field that parameter i goes into (for a
   delete or find, the field it must match), 0 for none. A result goes into the slot after the parameters. */
typedef struct { int id; int cparam; int action; int list; int last; const int *to; } meth_t;
#define RULE(id, cparam, action, list, last, ...) {id, cparam, action, list, last, (const int[]){__VA_ARGS__}}

typedef struct entry { int id, idx; int64_t num; char *data; int len; struct entry *next; } entry_t;

struct file;

typedef struct {
  sink_t sink; void *ctx;
  const prop_t *props; const meth_t *meths;
  entry_t *store;
  struct file *files; int caseSensitive, enums;
  int lastCode; char lastText[512];
  int evtCode; char evtText[512];
  int failCode; char failText[512];
} obj_t;

static int cache(obj_t *o, int id, void **param, int *cbparam, int64_t *pll);
static void drop_files(obj_t *o);

/* Properties every component has: code page, licence string, runtime key. */
#define COMMON_PROPS {8000, K_INT}, {8001, K_STR}, {8007, K_STR}

/* ---- CydaVik_CBFilter tables (from the core's accessors and wrappers) ---- */
static const prop_t filter_props[] = { COMMON_PROPS,
  {1, K_INT}, {2, K_STR}, {3, K_INT}, {4, K_INT}, {5, K_STR}, {6, K_INT}, {7, K_INT}, {8, K_INT}, {9, K_LONG},
  {10, K_STR}, {11, K_LONG}, {12, K_LONG}, {13, K_STR}, {14, K_LONG}, {15, K_LONG}, {16, K_LONG}, {17, K_INT},
  {18, K_INT}, {19, K_INT}, {20, K_INT}, {21, K_LONG}, {22, K_STR}, {23, K_LONG}, {24, K_LONG}, {25, K_STR},
  {26, K_LONG}, {27, K_LONG}, {28, K_LONG}, {29, K_INT}, {30, K_INT}, {31, K_INT}, {32, K_STR}, {33, K_STR},
  {34, K_INT}, {35, K_LONG}, {36, K_INT}, {37, K_INT}, {38, K_LONG}, {39, K_LONG}, {40, K_LONG}, {41, K_LONG},
  {42, K_STR}, {43, K_STR}, {44, K_LONG}, {0, K_END} };
/* Rule lists: default rules 3 (count), 4-5; filter rules 7, 8-16; passthrough rules 19, 20-28; reparse rules
   31, 32-33. A rule's fields are numbered in the alphabetical order of the parameter names that fill them,
   as every id of the core is, which fits their types: access flags, control flags, EA name, excluded
   attributes, included attributes, mask, max size, min size, notify flags; a default rule's access flags and
   mask; a reparse rule's mask and reparse mask. Add*Rule 2-7, Config 11, DeleteAll* 16-18, Delete*Rule 19-22,
   FileMatchesMask 23, GetReparseRuleByMask 37, IsFileFiltered 41, StartFilter 51 and StopFilter 52 (Active is
   property 1). */
static const meth_t filter_meths[] = {
  RULE(2, 3, A_ADD_RULE, 3, 5, 5, 4, 0), RULE(3, 4, A_ADD_RULE, 7, 16, 13, 8, 9, 16),
  RULE(4, 9, A_ADD_RULE, 7, 16, 13, 10, 8, 9, 16, 15, 14, 12, 11), RULE(5, 4, A_ADD_RULE, 19, 28, 25, 20, 21, 28),
  RULE(6, 9, A_ADD_RULE, 19, 28, 25, 22, 20, 21, 28, 27, 26, 24, 23), RULE(7, 4, A_ADD_RULE, 31, 33, 32, 33, 0, 0),
  {8, 7, 0}, {9, 0, 0}, {10, 0, 0}, {11, 1, A_CONFIG},
  {12, 1, 0}, {13, 7, 0}, {14, 7, A_OPEN_STREAM}, {15, 1, 0}, {16, 0, A_DELETE_ALL, 7, 16}, {17, 0, A_DELETE_ALL, 19, 28},
  {18, 1, A_DELETE_ALL, 31, 33}, RULE(19, 3, A_DELETE_RULE, 3, 5, 5, 4, 0), RULE(20, 4, A_DELETE_RULE, 7, 16, 13, 8, 9, 16),
  RULE(21, 4, A_DELETE_RULE, 19, 28, 25, 20, 21, 28), RULE(22, 2, A_DELETE_RULE, 31, 33, 32, 0), {23, 3, A_MATCH_MASK},
  {24, 1, 0}, {25, 1, 0}, {26, 0, 0}, {27, 0, 0}, {28, 0, 0},
  {29, 0, 0}, {30, 0, 0}, {31, 0, 0}, {32, 0, 0}, {33, 0, 0}, {34, 0, 0}, {35, 0, 0}, {36, 3, 0},
  RULE(37, 2, A_FIND_RULE, 31, 33, 32, 0),
  {38, 0, 0}, {39, 1, 0}, {40, 5, 0}, {41, 1, A_FILTERED}, {42, 1, 0}, {43, 4, 0}, {44, 4, 0}, {45, 1, 0}, {46, 1, 0},
  {47, 3, 0}, {48, 3, 0}, {49, 2, 0}, {50, 4, 0}, {51, 1, A_SET_FLAG, 1}, {52, 1, A_CLEAR_FLAG, 1}, {53, 1, 0}, {54, 0, 0},
  {55, 1, 0}, {56, 4, 0}, {57, 7, 0}, {58, 1, 0}, {59, 5, 0}, {0, 0, 0} };


/* ---- CydaVik_CBMonitor tables (from the core's accessors and wrappers) ---- */
static const prop_t monitor_props[] = { COMMON_PROPS,
  {1, K_INT}, {2, K_STR},
  /* filter rules: 3 count, 4-12 the fields of rule [idx] */
  {3, K_INT}, {4, K_INT}, {5, K_LONG}, {6, K_STR}, {7, K_LONG}, {8, K_LONG}, {9, K_STR}, {10, K_LONG}, {11, K_LONG}, {12, K_LONG},
  {13, K_INT},
  /* passthrough rules: 14 count, 15-23 the fields of rule [idx] */
  {14, K_INT}, {15, K_INT}, {16, K_LONG}, {17, K_STR}, {18, K_LONG}, {19, K_LONG}, {20, K_STR}, {21, K_LONG}, {22, K_LONG}, {23, K_LONG},
  {24, K_INT}, {25, K_INT}, {26, K_INT}, {27, K_LONG}, {0, K_END} };
/* Rule fields as Cbfilter's: mask 9 / 20, EA name 6 / 17, notify flags 12 / 23, min size 11 / 22, max size 10 / 21,
   included attributes 8 / 19, excluded attributes 7 / 18. Add*Rule 2-5, Config 6, DeleteAll* 7-8,
   Delete*Rule 9-10, FileMatchesMask 11, StartFilter 27 and StopFilter 28 (Active is property 1). */
static const meth_t monitor_meths[] = {
  RULE(2, 2, A_ADD_RULE, 3, 12, 9, 12), RULE(3, 7, A_ADD_RULE, 3, 12, 9, 6, 12, 11, 10, 8, 7),
  RULE(4, 2, A_ADD_RULE, 14, 23, 20, 23), RULE(5, 7, A_ADD_RULE, 14, 23, 20, 17, 23, 22, 21, 19, 18), {6, 1, A_CONFIG},
  {7, 0, A_DELETE_ALL, 3, 12}, {8, 0, A_DELETE_ALL, 14, 23}, RULE(9, 2, A_DELETE_RULE, 3, 12, 9, 12),
  RULE(10, 2, A_DELETE_RULE, 14, 23, 20, 23), {11, 3, A_MATCH_MASK}, {12, 1, 0}, {13, 1, 0}, {14, 1, 0}, {15, 0, 0},
  {16, 1, 0}, {17, 0, 0}, {18, 0, 0}, {19, 0, 0}, {20, 0, 0}, {21, 3, 0},
  {22, 0, 0}, {23, 1, 0}, {24, 5, 0}, {25, 1, 0}, {26, 4, 0}, {27, 0, A_SET_FLAG, 1}, {28, 1, A_CLEAR_FLAG, 1}, {29, 4, 0},
  {0, 0, 0} };


/* ---- TorbeLor_FUSE tables (from the core's accessors and wrappers) ---- */
/* 1-5: access-denied rules (count; access, children, process id, process name), 6-10: access-granted
   rules (the same), 11 ProcessRestrictionsEnabled, 12 SerializeEvents, 13 Tag. */
static const prop_t fuse_props[] = { COMMON_PROPS,
  {1, K_INT}, {2, K_INT}, {3, K_INT}, {4, K_INT}, {5, K_STR},
  {6, K_INT}, {7, K_INT}, {8, K_INT}, {9, K_INT}, {10, K_STR},
  {11, K_INT}, {12, K_INT}, {13, K_LONG}, {0, K_END} };
/* AddDeniedProcess 2, AddGrantedProcess 3, Config 4, FileTimeToNanoseconds 5, FileTimeToUnixTime 6,
   FillDir 7, GetDriverStatus 8, GetDriverVersion 9, GetGid 10, GetOriginatorProcessId 11,
   GetOriginatorProcessName 12, GetOriginatorThreadId 13, GetOriginatorToken 14, GetUid 15,
   Initialize 16, Install 17, Mount 18, RemoveDeniedProcess 19, RemoveGrantedProcess 20, Uninstall 21,
   UnixTimeToFileTime 22, Unmount 23, CloseHandle 24. The Add*Process calls give (name, id, children, access)
   into the rule fields 5, 4, 3, 2 or 10, 9, 8, 7, and the Remove*Process calls match name and id. */
static const meth_t fuse_meths[] = {
  RULE(2, 4, A_ADD_RULE, 1, 5, 5, 4, 3, 2), RULE(3, 4, A_ADD_RULE, 6, 10, 10, 9, 8, 7), {4, 1, A_CONFIG},
  {5, 1, A_FILETIME_NS}, {6, 1, A_FILETIME_UNIX}, {7, 12, 0}, {8, 1, 0}, {9, 1, 0},
  {10, 0, 0}, {11, 0, 0}, {12, 0, 0}, {13, 0, 0}, {14, 0, 0}, {15, 0, 0}, {16, 1, 0}, {17, 4, 0},
  {18, 1, 0}, RULE(19, 2, A_DELETE_RULE, 1, 5, 5, 4), RULE(20, 2, A_DELETE_RULE, 6, 10, 10, 9), {21, 4, 0},
  {22, 2, A_UNIX_FILETIME}, {23, 0, 0}, {24, 1, 0}, {0, 0, 0} };


/* ---- TorbeLor_NFS tables (from the core's accessors and wrappers) ---- */
/* 1 connection count; per connection (indexed) 2 name, 3 size, 4 enabled, 6 address, 7 port, 8 user,
   9 timeout, 10 retry count (no 5); 11 listening, 12 local host, 13 local port. */
static const prop_t nfs_props[] = { COMMON_PROPS, {1, K_INT}, {2, K_STR}, {3, K_LONG}, {4, K_INT}, {6, K_STR},
  {7, K_INT}, {8, K_STR}, {9, K_INT}, {10, K_INT}, {11, K_INT}, {12, K_STR}, {13, K_INT}, {0, K_END} };
/* 2 Config, 3 Disconnect, 4 DoEvents, 5 FillDir, 6 Shutdown, 7 StartListening, 8 StopListening (Listening 11). */
static const meth_t nfs_meths[] = { {2, 1, A_CONFIG}, {3, 1, 0}, {4, 0, 0}, {5, 13, A_FILLDIR}, {6, 0, 0},
  {7, 0, A_SET_FLAG, 11}, {8, 0, A_CLEAR_FLAG, 11}, {0, 0, 0} };

/* Config: "name=value" keeps the value, "name" answers the kept value ("" if none) in param[1]. */
static int config(obj_t *o, void **param) {
  const char *q = (const char *)param[0], *eq = strchr(q, '=');
  size_t n = eq ? (size_t)(eq - q) : strlen(q);
  entry_t *e = o->store;
  for (; e; e = e->next) if (e->id == -1 && strncmp(e->data, q, n) == 0 && e->data[n] == '=') break;
  if (eq) {
    if (!e) { e = calloc(1, sizeof *e); e->id = -1; e->next = o->store; o->store = e; }
    free(e->data); e->data = strdup(q);
  }
  param[1] = e ? e->data + n + 1 : "";
  return 0;
}

/* FillDir: appends the entry's name and a newline to the listing of its fill key (param[12]) and
   answers the listing's length in bytes as the packet size. */
static int fill_dir(obj_t *o, void **param) {
  entry_t *e = o->store;
  int key = (int)(intptr_t)param[12];
  for (; e; e = e->next) if (e->id == -2 && e->idx == key) break;
  if (!e) { e = calloc(1, sizeof *e); e->id = -2; e->idx = key; e->next = o->store; o->store = e; }
  const char *name = (const char *)param[1];
  e->data = realloc(e->data, e->len + strlen(name) + 2);
  e->len += sprintf(e->data + e->len, "%s\n", name);
  param[13] = (void *)(intptr_t)e->len;
  return 0;
}


/* ---- TorbeLor_CBCache tables (from the core's accessors and wrappers) ---- */
/* properties 1-30: bools and ints inline, 12/22/25-28 64-bit, 3/4/23 strings */
static const prop_t cache_props[] = { COMMON_PROPS,
  {1, K_INT}, {2, K_INT}, {3, K_STR}, {4, K_STR}, {5, K_INT}, {6, K_INT}, {7, K_INT}, {8, K_INT}, {9, K_INT},
  {10, K_INT}, {11, K_INT}, {12, K_LONG}, {13, K_INT}, {14, K_INT}, {15, K_INT}, {16, K_INT}, {17, K_INT},
  {18, K_INT}, {19, K_INT}, {20, K_INT}, {21, K_INT}, {22, K_LONG}, {23, K_STR}, {24, K_INT}, {25, K_LONG},
  {26, K_LONG}, {27, K_LONG}, {28, K_LONG}, {29, K_INT}, {30, K_INT}, {0, K_END} };
/* methods 2-37 (CancelCleanup ... StartCleanup, 7 = Config) with the parameter count each wrapper passes; the
   cache's own work (A_CACHE) is done by cache() below, what needs a disk, a clock or a cleanup engine only
   answers success: CancelCleanup 2, CheckAndRepair 3, FileTouch 31, ResetErrorState 36, StartCleanup 37. */
static const meth_t cache_meths[] = {
  {2, 0, 0}, {3, 2, 0}, {4, 2, A_CACHE}, {5, 2, A_CACHE}, {6, 1, A_CACHE}, {7, 1, A_CONFIG}, {8, 0, A_CACHE},
  {9, 1, A_CACHE}, {10, 2, A_CACHE}, {11, 1, A_CACHE}, {12, 3, A_CACHE}, {13, 1, A_CACHE}, {14, 1, A_CACHE},
  {15, 4, A_CACHE}, {16, 1, A_CACHE}, {17, 1, A_CACHE}, {18, 2, A_CACHE}, {19, 4, A_CACHE}, {20, 7, A_CACHE},
  {21, 1, A_CACHE}, {22, 5, A_CACHE}, {23, 2, A_CACHE}, {24, 3, A_CACHE}, {25, 5, A_CACHE}, {26, 2, A_CACHE},
  {27, 2, A_CACHE}, {28, 2, A_CACHE}, {29, 2, A_CACHE}, {30, 3, A_CACHE}, {31, 4, 0}, {32, 5, A_CACHE},
  {33, 1, A_CACHE}, {34, 2, A_CACHE}, {35, 0, A_CACHE}, {36, 1, 0}, {37, 1, 0}, {0, 0, 0} };


/* ---- common machinery ---- */
static void set_text(char *dst, const char *text) { snprintf(dst, 512, "%s", text ? text : ""); }

static int fail(obj_t *o, int code, const char *fmt, ...) {
  va_list args;
  va_start(args, fmt);
  o->lastCode = code;
  vsnprintf(o->lastText, sizeof o->lastText, fmt, args);
  va_end(args);
  return code;
}

/* A failure the host planted (*_FailNext) makes the next Get/Set/Do fail with its code and text. */
static int planted(obj_t *o) {
  if (!o->failCode) return 0;
  o->lastCode = o->failCode; set_text(o->lastText, o->failText); o->failCode = 0;
  return o->lastCode;
}

static int prop_kind(obj_t *o, int id) {
  for (const prop_t *p = o->props; p->kind != K_END; p++) if (p->id == id) return p->kind;
  return K_END;
}

static entry_t *find(obj_t *o, int id, int idx, int create) {
  for (entry_t *e = o->store; e; e = e->next) if (e->id == id && e->idx == idx) return e;
  if (!create) return NULL;
  entry_t *e = calloc(1, sizeof *e);
  e->id = id; e->idx = idx; e->next = o->store; o->store = e;
  return e;
}

static void *create(const prop_t *props, const meth_t *meths, sink_t sink, void *ctx) {
  obj_t *o = calloc(1, sizeof *o);
  o->sink = sink; o->ctx = ctx; o->props = props; o->meths = meths;
  return o;
}

static int destroy(obj_t *o) {
  if (!o) return 0;
  drop_files(o);
  for (entry_t *e = o->store, *n; e; e = n) { n = e->next; free(e->data); free(e); }
  free(o);
  return 0;
}

static intptr_t get(obj_t *o, int id, int idx, int64_t *pll) {
  o->lastCode = 0; o->lastText[0] = 0;
  if (planted(o)) return 0;
  int kind = prop_kind(o, id);
  if (kind == K_END) { fail(o, 87, "Unknown property id %d", id); return 0; }
  entry_t *e = find(o, id, idx, 0);
  switch (kind) {
    case K_INT: return e ? (intptr_t)e->num : 0;
    case K_LONG: if (pll) *pll = e ? e->num : 0; return 0;
    default: return (intptr_t)(e && e->data ? e->data : "");
  }
}

static int set(obj_t *o, int id, int idx, intptr_t val) {
  o->lastCode = 0; o->lastText[0] = 0;
  if (planted(o)) return o->lastCode;
  int kind = prop_kind(o, id);
  if (kind == K_END) return fail(o, 87, "Unknown property id %d", id);
  entry_t *e = find(o, id, idx, 1);
  free(e->data); e->data = NULL; e->len = 0;
  switch (kind) {
    case K_INT: e->num = (int)val; break;
    case K_LONG: e->num = val ? *(int64_t *)val : 0; break;
    default: if (val) { e->len = (int)strlen((char *)val); e->data = strdup((char *)val); }
  }
  return 0;
}

/* Whether field `id` of rule `idx` holds the value a method parameter gives (passed as the property's setter takes it). */
static int field_is(obj_t *o, int id, int idx, void *val) {
  entry_t *e = find(o, id, idx, 0);
  switch (prop_kind(o, id)) {
    case K_INT: return (e ? e->num : 0) == (int)(intptr_t)val;
    case K_LONG: return (e ? e->num : 0) == *(int64_t *)val;
    default: return strcmp(e && e->data ? e->data : "", val ? (const char *)val : "") == 0;
  }
}

/* Removes the fields of rule `idx` (of every rule when idx < 0) from a list, moving the later ones down. */
static void drop_rule(obj_t *o, const meth_t *m, int idx) {
  entry_t **p = &o->store, *e;
  while ((e = *p)) {
    if (e->id > m->list && e->id <= m->last && (idx < 0 || e->idx >= idx)) {
      if (idx < 0 || e->idx == idx) { *p = e->next; free(e->data); free(e); continue; }
      e->idx--;
    }
    p = &e->next;
  }
}

/* Add appends a rule from the parameters; delete and find look for the first rule whose fields match them. */
static int rule(obj_t *o, const meth_t *m, void **param) {
  entry_t *count = find(o, m->list, 0, 1);
  int n = (int)count->num, found = -1, i, k;
  if (m->action == A_ADD_RULE) {
    for (i = 0; i < m->cparam; i++) if (m->to[i]) set(o, m->to[i], n, (intptr_t)param[i]);
    count->num = n + 1;
    found = n;
  } else if (m->action == A_DELETE_ALL) {
    drop_rule(o, m, -1);
    count->num = found = 0;
  } else {
    for (k = 0; k < n && found < 0; k++) {
      for (i = 0; i < m->cparam && (!m->to[i] || field_is(o, m->to[i], k, param[i])); i++) {}
      if (i == m->cparam) found = k;
    }
    if (m->action == A_FIND_RULE) { param[m->cparam] = found < 0 ? "" : (void *)get(o, m->last, found, NULL); return 0; }
    if (found >= 0) { drop_rule(o, m, found); count->num--; }
  }
  param[m->cparam] = (void *)(intptr_t)(found >= 0);
  return 0;
}

/* A file mask: '*' matches any run of characters, '?' one character; letters ignore case unless told not to. */
static int mask_match(const char *m, const char *s, int caseSensitive) {
  for (; *m; m++, s++) {
    if (*m == '*') {
      while (m[1] == '*') m++;
      for (;; s++) { if (mask_match(m + 1, s, caseSensitive)) return 1; if (!*s) return 0; }
    }
    if (!*s || (*m != '?' && (caseSensitive ? *m != *s : tolower((unsigned char)*m) != tolower((unsigned char)*s)))) return 0;
  }
  return !*s;
}

/* Whether a name matches the mask field of a rule in a list; IsFileFiltered asks the filter rules (list 7, mask
   field 13) and then the passthrough rules (list 19, mask field 25). */
static int any_mask(obj_t *o, int list, int mask, const char *name) {
  for (int k = 0, n = (int)get(o, list, 0, NULL); k < n; k++) if (mask_match((const char *)get(o, mask, k, NULL), name, 0)) return 1;
  return 0;
}

/* A file time counts 100-nanosecond ticks from 1601-01-01 UTC, Unix time seconds from 1970-01-01 UTC. */
#define TICKS 10000000LL
#define UNIX_EPOCH_SECONDS 11644473600LL

static void *open_stream(const char *path);

static int do_method(obj_t *o, int id, int cparam, void **param, int *cbparam, int64_t *pll) {
  o->lastCode = 0; o->lastText[0] = 0;
  if (planted(o)) return o->lastCode;
  for (const meth_t *m = o->meths; m->id != 0; m++) {
    if (m->id != id) continue;
    if (m->cparam != cparam) return fail(o, 87, "Wrong parameter count for method id %d", id);
    switch (m->action) {
      case A_CONFIG: return config(o, param);
      case A_FILLDIR: return fill_dir(o, param);
      case A_OPEN_STREAM: {
        void *s = open_stream((const char *)param[0]);
        if (!s) return fail(o, 2, "Cannot open the file for method id %d", id);
        param[cparam] = s;
        return 0;
      }
      case A_ADD_RULE: case A_DELETE_RULE: case A_DELETE_ALL: case A_FIND_RULE: return rule(o, m, param);
      case A_FILTERED: param[cparam] = (void *)(intptr_t)(any_mask(o, 7, 13, param[0]) && !any_mask(o, 19, 25, param[0])); return 0;
      case A_MATCH_MASK: param[cparam] = (void *)(intptr_t)mask_match(param[0], param[1], param[2] != NULL); return 0;
      case A_SET_FLAG: case A_CLEAR_FLAG: find(o, m->list, 0, 1)->num = m->action == A_SET_FLAG; return 0;
      case A_FILETIME_NS: param[1] = (void *)(intptr_t)(*(int64_t *)param[0] % TICKS * 100); return 0;
      case A_FILETIME_UNIX: *pll = *(int64_t *)param[0] / TICKS - UNIX_EPOCH_SECONDS; return 0;
      case A_UNIX_FILETIME: *pll = (*(int64_t *)param[0] + UNIX_EPOCH_SECONDS) * TICKS + (int)(intptr_t)param[1] / 100; return 0;
      case A_CACHE: return cache(o, id, param, cbparam, pll);
      default: return 0;
    }
  }
  return fail(o, 87, "Unknown method id %d", id);
}

static int fire(obj_t *o, int eventId, int cparam, void **param, int *cbparam) {
  o->evtCode = 0; o->evtText[0] = 0;
  return o->sink ? o->sink(o->ctx, eventId, cparam, param, cbparam) : 0;
}

/* ---- the cache engine of TorbeLor_CBCache ---- */
/* A cached file: its id, size and context, the bytes kept so far (`have`) and those written and not yet handed
   on (`dirty`) below `cap`, its pinned, open and local flags and its tags (entries keyed by tag id). */
typedef struct file { char *id; int64_t size, cap; void *ctx; unsigned char *data, *have, *dirty; int pinned, open, local;
  entry_t *tags; struct file *next; } file_t;

enum { FLUSH_NONE = 1, FLUSH_MODE_TEST = 2, FLUSH_RESULT_NOTHING = 0, FLUSH_RESULT_DIRTY = 1, FLUSH_RESULT_SUCCESS = 3,
  ENUM_MODE_CHANGED = 1, ENUM_MODE_UNCHANGED = 2, ENUM_MODE_PINNED = 16, EVENT_READ_DATA = 7, EVENT_WRITE_DATA = 10,
  FILE_STATUS_CHANGED = 1, FILE_STATUS_UNCHANGED = 2, FILE_STATUS_LOCAL = 3, FILE_STATUS_OPEN = 5,
  PURGE_IMMEDIATE = 2, CACHE_OP_IDLE = 0 };

static file_t **file_at(obj_t *o, const char *id) {
  file_t **p = &o->files;
  while (*p && (o->caseSensitive ? strcmp : strcasecmp)((*p)->id, id)) p = &(*p)->next;
  return p;
}

static void purge(file_t *f) { free(f->data); free(f->have); free(f->dirty); f->data = f->have = f->dirty = NULL; f->cap = 0; }

static void free_file(file_t *f) {
  for (entry_t *t = f->tags, *n; t; t = n) { n = t->next; free(t->data); free(t); }
  purge(f); free(f->id); free(f);
}

static void drop_files(obj_t *o) {
  for (file_t *f = o->files, *n; f; f = n) { n = f->next; free_file(f); }
  o->files = NULL;
}

/* Makes room for the bytes below `end`, none of them kept yet. */
static void reserve(file_t *f, int64_t end) {
  if (end <= f->cap) return;
  f->data = realloc(f->data, end); f->have = realloc(f->have, end); f->dirty = realloc(f->dirty, end);
  memset(f->have + f->cap, 0, end - f->cap); memset(f->dirty + f->cap, 0, end - f->cap);
  f->cap = end;
}

/* How many bytes of a file are written and not yet handed on (`dirty`), or kept. */
static int64_t marked(file_t *f, int dirty) { int64_t n = 0; for (int64_t i = 0; i < f->cap; i++) n += (dirty ? f->dirty : f->have)[i]; return n; }
static int is_dirty(file_t *f) { return marked(f, 1) > 0; }

/* Raises ReadData or WriteData for a range of a file through the object's sink; answers the byte count the
   handler gave, or -1 with the handler's error as the last error. */
static int data_event(obj_t *o, int eventId, file_t *f, int64_t pos, int count, void *buf) {
  int64_t size = f->size;
  void *param[9] = { f->id, &size, &pos, 0, buf, (void *)(intptr_t)count, 0, f->ctx, 0 };
  int cb[9] = { 0 }, rc = fire(o, eventId, 9, param, cb), n = (int)(intptr_t)param[6];
  if (!rc) rc = (int)(intptr_t)param[8];
  if (rc) { o->lastCode = rc; set_text(o->lastText, o->evtText); return -1; }
  return n < 0 ? 0 : n > count ? count : n;
}

/* Hands each written range to WriteData and clears its mark as far as the handler took it; answers -1 on a
   handler error, else whether written data is left. */
static int flush_file(obj_t *o, file_t *f) {
  for (int64_t i = 0, j; i < f->cap; i = j) {
    for (j = i + 1; f->dirty[i] && j < f->cap && f->dirty[j]; j++) {}
    if (!f->dirty[i]) continue;
    int n = data_event(o, EVENT_WRITE_DATA, f, i, (int)(j - i), f->data + i);
    if (n < 0) return -1;
    memset(f->dirty + i, 0, n);
  }
  return is_dirty(f);
}

static void set_size(file_t *f, int64_t size) {
  if (size < f->cap) { memset(f->have + size, 0, f->cap - size); memset(f->dirty + size, 0, f->cap - size); }
  f->size = size;
}

static entry_t **tag_at(file_t *f, int id) {
  entry_t **p = &f->tags;
  while (*p && (*p)->id != id) p = &(*p)->next;
  return p;
}

/* The cache's methods, by the core's ids. A file id that the cache does not hold fails with code 2. */
static int cache(obj_t *o, int id, void **param, int *cbparam, int64_t *pll) {
  file_t **at = NULL, *f = NULL;
  entry_t *e, **t;
  if (id >= 10 && id <= 32) {
    at = file_at(o, (const char *)param[0]); f = *at;
    if (!f && id != 14 && id != 19 && id != 20) return fail(o, 2, "File %s is not in the cache", (const char *)param[0]);
  }
  switch (id) {
    case 34: o->caseSensitive = param[1] != NULL; find(o, 1, 0, 1)->num = 1; return 0;             /* OpenCache */
    case 5:                                                                                          /* CloseCache */
      for (f = o->files; f && (intptr_t)param[0] != FLUSH_NONE; f = f->next) if (flush_file(o, f) < 0) return o->lastCode;
      for (f = o->files; f && (intptr_t)param[1] == PURGE_IMMEDIATE; f = f->next) purge(f);
      find(o, 1, 0, 1)->num = 0; return 0;
    case 4: case 8: drop_files(o); return 0;                                                         /* Clear, DeleteCache */
    case 9: {                                                                                        /* EnumerateCachedFiles */
      int mode = (int)(intptr_t)param[0];
      e = find(o, -3, ++o->enums, 1);
      for (f = o->files; f; f = f->next) {
        if ((mode & ENUM_MODE_CHANGED && !is_dirty(f)) || (mode & ENUM_MODE_UNCHANGED && is_dirty(f)) || (mode & ENUM_MODE_PINNED && !f->pinned)) continue;
        e->data = realloc(e->data, e->len + strlen(f->id) + 2);
        e->len += sprintf(e->data + e->len, "%s", f->id) + 1;
      }
      e->data = realloc(e->data, e->len + 1); e->data[e->len] = 0;
      *pll = o->enums; return 0;
    }
    case 33: case 6:                                                                                 /* GetNextEnumeratedFile, CloseEnumeration */
      if (!(e = find(o, -3, (int)*(int64_t *)param[0], 0))) return fail(o, 6, "Unknown enumeration handle (method id %d)", id);
      if (id == 33) { param[1] = e->data + e->num; if (e->num < e->len) e->num += strlen(e->data + e->num) + 1; return 0; }
      for (entry_t **p = &o->store; *p; p = &(*p)->next) if (*p == e) { *p = e->next; break; }
      free(e->data); free(e); return 0;
    case 19: case 20:                                                                                /* FileOpen, FileOpenEx */
      if (!f) { f = *at = calloc(1, sizeof *f); f->id = strdup(param[0]); f->size = *(int64_t *)param[1]; }
      f->ctx = param[id == 19 ? 3 : 6]; f->open = 1;
      if (id == 20) f->local = param[2] != NULL;
      return 0;
    case 14: param[1] = (void *)(intptr_t)(f != NULL); return 0;                                     /* FileExists */
    case 17: *pll = f->size; return 0;                                                               /* FileGetSize */
    case 24: case 25: set_size(f, *(int64_t *)param[1]); return 0;                                   /* FileSetSize(Ex) */
    case 16: param[1] = (void *)(intptr_t)f->pinned; return 0;                                       /* FileGetPinned */
    case 23: f->pinned = param[1] != NULL; return 0;                                                 /* FileSetPinned */
    case 21: purge(f); return 0;                                                                     /* FilePurge */
    case 13: *at = f->next; free_file(f); return 0;                                                  /* FileDelete */
    case 10: free(f->id); f->id = strdup(param[1]); return 0;                                        /* FileChangeId */
    case 11: case 12:                                                                                /* FileClose, FileCloseEx */
      if (!(id == 12 && (intptr_t)param[1] == FLUSH_NONE) && flush_file(o, f) < 0) return o->lastCode;
      if (id == 12 && (intptr_t)param[2] == PURGE_IMMEDIATE) purge(f);
      f->open = 0; return 0;
    case 18: {                                                                                       /* FileGetStatus */
      int kind = (int)(intptr_t)param[1];
      param[2] = (void *)(intptr_t)(kind == FILE_STATUS_CHANGED ? is_dirty(f) : kind == FILE_STATUS_UNCHANGED ? !is_dirty(f)
        : kind == FILE_STATUS_LOCAL ? f->local : kind == FILE_STATUS_OPEN && f->open);
      return 0;
    }
    case 35: {                                                      /* RefreshStatistics: the properties 22-27 that Stats reads */
      int64_t kept = 0, total = 0, unflushed = 0, files = 0;
      for (f = o->files; f; f = f->next) { int64_t dirty = marked(f, 1); kept += marked(f, 0); total += f->size; unflushed += dirty; files += dirty > 0; }
      find(o, 22, 0, 1)->num = kept; set(o, 23, 0, (intptr_t)""); find(o, 24, 0, 1)->num = CACHE_OP_IDLE;
      find(o, 25, 0, 1)->num = total; find(o, 26, 0, 1)->num = unflushed; find(o, 27, 0, 1)->num = files;
      return 0;
    }
    case 15: {                                                                                       /* FileFlush */
      int dirty = is_dirty(f);
      if (!dirty || (intptr_t)param[1] == FLUSH_MODE_TEST) { param[4] = (void *)(intptr_t)(dirty ? FLUSH_RESULT_DIRTY : FLUSH_RESULT_NOTHING); return 0; }
      if ((dirty = flush_file(o, f)) < 0) return o->lastCode;
      param[4] = (void *)(intptr_t)(dirty ? FLUSH_RESULT_DIRTY : FLUSH_RESULT_SUCCESS); return 0;
    }
    case 32: case 22: {                                                                              /* FileWrite, FileRead */
      int64_t pos = *(int64_t *)param[1], end = pos + (intptr_t)param[4], first = pos, last = end;
      int inside = end <= f->size;
      unsigned char *buf = (unsigned char *)param[2] + (intptr_t)param[3];
      reserve(f, end);
      if (id == 32) {
        memcpy(f->data + pos, buf, end - pos); memset(f->have + pos, 1, end - pos); memset(f->dirty + pos, 1, end - pos);
        if (end > f->size) f->size = end;
        param[5] = (void *)1; return 0;
      }
      while (first < last && f->have[first]) first++;
      while (last > first && f->have[last - 1]) last--;
      if (first < last && inside) {
        unsigned char *got = malloc(last - first);
        int n = data_event(o, EVENT_READ_DATA, f, first, (int)(last - first), got);
        for (int i = 0; i < n; i++) if (!f->have[first + i]) { f->data[first + i] = got[i]; f->have[first + i] = 1; }
        free(got);
        if (n < 0) return o->lastCode;
      }
      for (first = pos; first < end && f->have[first]; first++) {}
      if ((inside = inside && first == end)) memcpy(buf, f->data + pos, end - pos);
      param[5] = (void *)(intptr_t)inside; return 0;
    }
    case 30:                                                                                         /* FileTagSet */
      if (!*(t = tag_at(f, (int)(intptr_t)param[1]))) { *t = calloc(1, sizeof **t); (*t)->id = (int)(intptr_t)param[1]; }
      free((*t)->data); (*t)->len = cbparam[2]; (*t)->data = malloc(cbparam[2] + 1); memcpy((*t)->data, param[2], cbparam[2]);
      return 0;
    default:                                                                                         /* FileTagDelete, FileTagExists, FileTagGet, FileTagGetSize */
      e = *(t = tag_at(f, (int)(intptr_t)param[1]));
      if (id == 26 && e) { *t = e->next; free(e->data); free(e); }
      if (id == 27) param[2] = (void *)(intptr_t)(e != NULL);
      if (id == 28) { param[2] = e ? e->data : ""; cbparam[2] = e ? e->len : 0; }
      if (id == 29) param[2] = (void *)(intptr_t)(e ? e->len : 0);
      return 0;
  }
}

/* ---- the stream that CreateFileDirectAsStream hands out (CydaVik_Stream) ---- */
/* It opens the named file on this machine. Operations: 500 read (param[0] buffer, param[1] count, ret int*
 * bytes read), 501 write (param[0] buffer, param[1] count), 502 seek (param[0] int64* offset, param[1] origin,
 * ret int64* new position), 503 flush, 504 close, 506 size (ret int64*), 508 last error (ret char**). */
typedef struct { FILE *f; char err[512]; } stream_t;

static void *open_stream(const char *path) {
  FILE *f = path ? fopen(path, "r+b") : NULL;
  if (!f && path) f = fopen(path, "rb");
  if (!f) return NULL;
  stream_t *s = calloc(1, sizeof *s);
  s->f = f;
  return s;
}

static int stream_fail(stream_t *s, const char *what) { snprintf(s->err, sizeof s->err, "%s", what); return 5; }

int CydaVik_Stream(void *p, int op, void **param, void *ret) {
  stream_t *s = p;
  if (!s) return 87;
  if (op != 508) s->err[0] = 0;
  switch (op) {
    case 500: {
      size_t n = fread(param[0], 1, (size_t)(intptr_t)param[1], s->f);
      if (ret) *(int *)ret = (int)n;
      return ferror(s->f) ? stream_fail(s, "Cannot read the stream") : 0;
    }
    case 501:
      return fwrite(param[0], 1, (size_t)(intptr_t)param[1], s->f) == (size_t)(intptr_t)param[1] ? 0 : stream_fail(s, "Cannot write the stream");
    case 502: {
      int origin = (int)(intptr_t)param[1];
      if (fseeko(s->f, (off_t)*(int64_t *)param[0], origin == 0 ? SEEK_SET : origin == 1 ? SEEK_CUR : SEEK_END)) return stream_fail(s, "Cannot seek the stream");
      if (ret) *(int64_t *)ret = (int64_t)ftello(s->f);
      return 0;
    }
    case 503: return fflush(s->f) ? stream_fail(s, "Cannot flush the stream") : 0;
    case 504: fclose(s->f); free(s); return 0;
    case 506: {
      off_t pos = ftello(s->f);
      fseeko(s->f, 0, SEEK_END);
      if (ret) *(int64_t *)ret = (int64_t)ftello(s->f);
      fseeko(s->f, pos, SEEK_SET);
      return 0;
    }
    case 508: if (ret) *(const char **)ret = s->err; return 0;
    default: snprintf(s->err, sizeof s->err, "Unknown stream operation %d", op); return 87;
  }
}

/* ---- exports ---- */
#define EXPORTS(P, props, meths) \
  void *P##_Create(sink_t s, void *ctx, const char *oem, int opts) { (void)oem; (void)opts; return create(props, meths, s, ctx); } \
  int P##_Destroy(void *o) { return destroy(o); } \
  int P##_CheckIndex(void *o, int id, int idx) { (void)o; (void)id; (void)idx; return 0; } \
  intptr_t P##_Get(void *o, int id, int idx, intptr_t cb, int64_t *pll) { (void)cb; return get(o, id, idx, pll); } \
  int P##_Set(void *o, int id, int idx, intptr_t val, int cbVal) { (void)cbVal; return set(o, id, idx, val); } \
  int P##_Do(void *o, int id, int cparam, void **param, int *cbparam, int64_t *pll) { return do_method(o, id, cparam, param, cbparam, pll); } \
  int P##_GetLastErrorCode(void *o) { return o ? ((obj_t *)o)->lastCode : 0; } \
  const char *P##_GetLastError(void *o) { return o ? ((obj_t *)o)->lastText : ""; } \
  int P##_SetLastErrorAndCode(void *o, int code, const char *t) { ((obj_t *)o)->lastCode = code; set_text(((obj_t *)o)->lastText, t); return 0; } \
  int P##_GetEventErrorCode(void *o) { return o ? ((obj_t *)o)->evtCode : 0; } \
  const char *P##_GetEventError(void *o) { return o ? ((obj_t *)o)->evtText : ""; } \
  int P##_SetEventErrorAndCode(void *o, int code, const char *t) { ((obj_t *)o)->evtCode = code; set_text(((obj_t *)o)->evtText, t); return 0; }

EXPORTS(CydaVik_CBFilter, filter_props, filter_meths)
EXPORTS(CydaVik_CBMonitor, monitor_props, monitor_meths)
EXPORTS(TorbeLor_FUSE, fuse_props, fuse_meths)
EXPORTS(TorbeLor_NFS, nfs_props, nfs_meths)
EXPORTS(TorbeLor_CBCache, cache_props, cache_meths)

/* The host's part: raises an event on an object as the driver would on a file operation. */
int CydaVik_FireEvent(void *o, int eventId, int cparam, void **param, int *cbparam) { return fire(o, eventId, cparam, param, cbparam); }
int TorbeLor_FireEvent(void *o, int eventId, int cparam, void **param, int *cbparam) { return fire(o, eventId, cparam, param, cbparam); }
/* The host's part: makes the object's next Get/Set/Do fail with a code and text, as a native library refuses a call. */
void CydaVik_FailNext(void *o, int code, const char *text) { ((obj_t *)o)->failCode = code; set_text(((obj_t *)o)->failText, text); }
void TorbeLor_FailNext(void *o, int code, const char *text) { ((obj_t *)o)->failCode = code; set_text(((obj_t *)o)->failText, text); }

/* Event strings: the slot is the event's string parameter itself (the pointer the event passed, which the
   handler side reads as the string); id 2 writes a copy of the value into it (narrow for option 1,
   UTF-16 for option 2). The host gives a buffer large enough for the answer. */
static void *evt_str(void *slot, int id, const void *val, int opt) {
  if (!slot) return NULL;
  if (id == 2) {
    size_t n = opt == 2 ? 2 : 1;
    if (val && opt == 2) { n = 0; while (((const uint16_t *)val)[n]) n++; n = (n + 1) * 2; }
    else if (val) n = strlen(val) + 1;
    if (val) memcpy(slot, val, n); else memset(slot, 0, n);
  }
  return slot;
}
void *CydaVik_EvtStr(void *slot, int id, const void *val, int opt) { return evt_str(slot, id, val, opt); }
void *TorbeLor_EvtStr(void *slot, int id, const void *val, int opt) { return evt_str(slot, id, val, opt); }
