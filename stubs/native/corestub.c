/*
 * STAND-IN for the native core libraries (the CydaVik v22 and TorbeLor v26 cores, their drivers and
 * engines), which cannot be had here. It is not the real library: it keeps properties in a typed store,
 * checks method ids and parameter counts, keeps error codes and texts, and lets a host raise an event
 * through the object's sink (CydaVik_FireEvent / TorbeLor_FireEvent). It makes no licence decision.
 * Built with cc into libcydavik.so.22.0 and libtorbelor.so.26.0 (see stubs/native/build.sh).
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef int (*sink_t)(void *ctx, int eventId, int cparam, void **param, int *cbparam);

enum { K_END = 0, K_INT, K_LONG, K_STR, K_BUF };
typedef struct { int id; int kind; } prop_t;
enum { A_NONE = 0, A_OPEN_STREAM };
typedef struct { int id; int cparam; int action; } meth_t;

typedef struct entry { int id, idx; int64_t num; char *data; int len; struct entry *next; } entry_t;

typedef struct {
  sink_t sink; void *ctx;
  const prop_t *props; const meth_t *meths;
  entry_t *store;
  int lastCode; char lastText[512];
  int evtCode; char evtText[512];
} obj_t;

/* Properties every component has: code page, licence string, runtime key. */
#define COMMON_PROPS {8000, K_INT}, {8001, K_STR}, {8007, K_STR}

/* ---- CydaVik_CBFilter tables (from the core's accessors and wrappers) ---- */
static const prop_t filter_props[] = { COMMON_PROPS, {0, K_END} };
static const meth_t filter_meths[] = { {0, 0, 0} };


/* ---- CydaVik_CBMonitor tables (from the core's accessors and wrappers) ---- */
static const prop_t monitor_props[] = { COMMON_PROPS, {0, K_END} };
static const meth_t monitor_meths[] = { {0, 0, 0} };


/* ---- TorbeLor_FUSE tables (from the core's accessors and wrappers) ---- */
static const prop_t fuse_props[] = { COMMON_PROPS, {0, K_END} };
static const meth_t fuse_meths[] = { {0, 0, 0} };


/* ---- TorbeLor_NFS tables (from the core's accessors and wrappers) ---- */
/* 1 connection count; per connection (indexed) 2 name, 3 size, 4 enabled, 6 address, 7 port, 8 user,
   9 timeout, 10 retry count (no 5); 11 listening, 12 local host, 13 local port. */
static const prop_t nfs_props[] = { COMMON_PROPS, {1, K_INT}, {2, K_STR}, {3, K_LONG}, {4, K_INT}, {6, K_STR},
  {7, K_INT}, {8, K_STR}, {9, K_INT}, {10, K_INT}, {11, K_INT}, {12, K_STR}, {13, K_INT}, {0, K_END} };
/* Actions of the NFS methods (numbered apart from the common ones). */
enum { A_CONFIG = 10, A_FILLDIR };
/* 2 Config, 3 Disconnect, 4 DoEvents, 5 FillDir, 6 Shutdown, 7 StartListening, 8 StopListening. */
static const meth_t nfs_meths[] = { {2, 1, A_CONFIG}, {3, 1, 0}, {4, 0, 0}, {5, 13, A_FILLDIR}, {6, 0, 0}, {7, 0, 0},
  {8, 0, 0}, {0, 0, 0} };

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
static const prop_t cache_props[] = { COMMON_PROPS, {0, K_END} };
static const meth_t cache_meths[] = { {0, 0, 0} };


/* ---- common machinery ---- */
static void set_text(char *dst, const char *text) { snprintf(dst, 512, "%s", text ? text : ""); }

static int fail(obj_t *o, int code, const char *fmt, int id) {
  o->lastCode = code;
  snprintf(o->lastText, sizeof o->lastText, fmt, id);
  return code;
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
  for (entry_t *e = o->store, *n; e; e = n) { n = e->next; free(e->data); free(e); }
  free(o);
  return 0;
}

static intptr_t get(obj_t *o, int id, int idx, intptr_t cb, int64_t *pll) {
  o->lastCode = 0; o->lastText[0] = 0;
  int kind = prop_kind(o, id);
  if (kind == K_END) { fail(o, 87, "Unknown property id %d", id); return 0; }
  entry_t *e = find(o, id, idx, 0);
  switch (kind) {
    case K_INT: return e ? (intptr_t)e->num : 0;
    case K_LONG: if (pll) *pll = e ? e->num : 0; return 0;
    case K_STR: return (intptr_t)(e && e->data ? e->data : "");
    default: if (cb) *(int *)cb = e ? e->len : 0; return (intptr_t)(e ? e->data : NULL);
  }
}

static int set(obj_t *o, int id, int idx, intptr_t val, int cbVal) {
  o->lastCode = 0; o->lastText[0] = 0;
  int kind = prop_kind(o, id);
  if (kind == K_END) return fail(o, 87, "Unknown property id %d", id);
  entry_t *e = find(o, id, idx, 1);
  free(e->data); e->data = NULL; e->len = 0;
  switch (kind) {
    case K_INT: e->num = (int)val; break;
    case K_LONG: e->num = val ? *(int64_t *)val : 0; break;
    case K_STR: if (val) { e->len = (int)strlen((char *)val); e->data = strdup((char *)val); } break;
    default:
      if (val && cbVal > 0) { e->data = malloc(cbVal); memcpy(e->data, (void *)val, cbVal); e->len = cbVal; }
  }
  return 0;
}

static void *open_stream(const char *path);

static int do_method(obj_t *o, int id, int cparam, void **param, int *cbparam, int64_t *pll) {
  o->lastCode = 0; o->lastText[0] = 0;
  for (const meth_t *m = o->meths; m->id != 0; m++) {
    if (m->id != id) continue;
    if (m->cparam != cparam) return fail(o, 87, "Wrong parameter count for method id %d", id);
    if (m->action == A_CONFIG) return config(o, param);
    if (m->action == A_FILLDIR) return fill_dir(o, param);
    if (m->action == A_OPEN_STREAM) {
      void *s = open_stream((const char *)param[0]);
      if (!s) return fail(o, 2, "Cannot open the file for method id %d", id);
      param[cparam] = s;
    }
    return 0;
  }
  return fail(o, 87, "Unknown method id %d", id);
}

static int fire(obj_t *o, int eventId, int cparam, void **param, int *cbparam) {
  o->evtCode = 0; o->evtText[0] = 0;
  return o->sink ? o->sink(o->ctx, eventId, cparam, param, cbparam) : 0;
}

/* ---- the stream that CreateFileDirectAsStream hands out (CydaVik_Stream) ---- */
static void *open_stream(const char *path) { (void)path; return NULL; }

/* ---- exports ---- */
#define EXPORTS(P, props, meths) \
  void *P##_Create(sink_t s, void *ctx, const char *oem, int opts) { (void)oem; (void)opts; return create(props, meths, s, ctx); } \
  int P##_Destroy(void *o) { return destroy(o); } \
  int P##_CheckIndex(void *o, int id, int idx) { (void)o; (void)id; (void)idx; return 0; } \
  intptr_t P##_Get(void *o, int id, int idx, intptr_t cb, int64_t *pll) { return get(o, id, idx, cb, pll); } \
  int P##_Set(void *o, int id, int idx, intptr_t val, int cbVal) { return set(o, id, idx, val, cbVal); } \
  int P##_Do(void *o, int id, int cparam, void **param, int *cbparam, int64_t *pll) { return do_method(o, id, cparam, param, cbparam, pll); } \
  int P##_GetLastErrorCode(void *o) { return ((obj_t *)o)->lastCode; } \
  const char *P##_GetLastError(void *o) { return ((obj_t *)o)->lastText; } \
  int P##_SetLastErrorAndCode(void *o, int code, const char *t) { ((obj_t *)o)->lastCode = code; set_text(((obj_t *)o)->lastText, t); return 0; } \
  int P##_GetEventErrorCode(void *o) { return ((obj_t *)o)->evtCode; } \
  const char *P##_GetEventError(void *o) { return ((obj_t *)o)->evtText; } \
  int P##_SetEventErrorAndCode(void *o, int code, const char *t) { ((obj_t *)o)->evtCode = code; set_text(((obj_t *)o)->evtText, t); return 0; }

EXPORTS(CydaVik_CBFilter, filter_props, filter_meths)
EXPORTS(CydaVik_CBMonitor, monitor_props, monitor_meths)
EXPORTS(TorbeLor_FUSE, fuse_props, fuse_meths)
EXPORTS(TorbeLor_NFS, nfs_props, nfs_meths)
EXPORTS(TorbeLor_CBCache, cache_props, cache_meths)

/* The host's part: raises an event on an object as the driver would on a file operation. */
int CydaVik_FireEvent(void *o, int eventId, int cparam, void **param, int *cbparam) { return fire(o, eventId, cparam, param, cbparam); }
int TorbeLor_FireEvent(void *o, int eventId, int cparam, void **param, int *cbparam) { return fire(o, eventId, cparam, param, cbparam); }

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
