/* Stand-in for the native physics wrapper library that 008_GangstaDotNet binds (GangstaBindings with its
   SWIG wrapper layer). It exports every entry point GangstaBindingsPINVOKE imports: vectors, quaternions
   and matrices computed for real, typed parameters and named parameter lists, bodies that keep pose,
   velocities, damping and applied forces, materials that keep their parameters, a ray cast against the
   bodies (spheres), and an informer that reads the entity record of the OgreDotNet stand-in. Errors go
   back through the exception callbacks the managed side registers at load. The gangsta_host_* calls at
   the end play the host that 008 does not bind: they make a world, its bodies, materials and rays, and
   step it. Built by gcc into libGangstaBindings.so (see 008_GangstaDotNet/GangstaDotNet.csproj). */
#include <dlfcn.h>
#include <math.h>
#include <stddef.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define EXPORT __attribute__((visibility("default")))
typedef unsigned int ubool;

/* ---- SWIG support: exception and string callbacks ---- */
typedef void (*ExceptionCallback)(const char *message);
typedef void (*ExceptionArgumentCallback)(const char *message, const char *paramName);
typedef char *(*StringCallback)(const char *s);

enum { EXC_APPLICATION, EXC_COUNT = 11 };
enum { EXC_ARGUMENT, EXC_ARGUMENT_NULL, EXC_ARGUMENT_OUT_OF_RANGE };
static ExceptionCallback exceptionCallbacks[EXC_COUNT];
static ExceptionArgumentCallback argumentCallbacks[3];
static StringCallback stringCallback;

EXPORT void SWIGRegisterExceptionCallbacks_GangstaBindings(ExceptionCallback application, ExceptionCallback arithmetic,
    ExceptionCallback divideByZero, ExceptionCallback indexOutOfRange, ExceptionCallback invalidCast,
    ExceptionCallback invalidOperation, ExceptionCallback io, ExceptionCallback nullReference,
    ExceptionCallback outOfMemory, ExceptionCallback overflow, ExceptionCallback system) {
  ExceptionCallback all[EXC_COUNT] = { application, arithmetic, divideByZero, indexOutOfRange, invalidCast,
                                       invalidOperation, io, nullReference, outOfMemory, overflow, system };
  memcpy(exceptionCallbacks, all, sizeof all);
}

EXPORT void SWIGRegisterExceptionArgumentCallbacks_GangstaBindings(ExceptionArgumentCallback argument,
    ExceptionArgumentCallback argumentNull, ExceptionArgumentCallback argumentOutOfRange) {
  argumentCallbacks[EXC_ARGUMENT] = argument;
  argumentCallbacks[EXC_ARGUMENT_NULL] = argumentNull;
  argumentCallbacks[EXC_ARGUMENT_OUT_OF_RANGE] = argumentOutOfRange;
}

EXPORT void SWIGRegisterStringCallback_GangstaBindings(StringCallback callback) {
  stringCallback = callback;
}

/* A library error (GaException on the native side) reaches managed code as ApplicationException. */
static void raiseError(const char *format, const char *arg) {
  char message[256];
  snprintf(message, sizeof message, format, arg ? arg : "");
  if (exceptionCallbacks[EXC_APPLICATION]) exceptionCallbacks[EXC_APPLICATION](message);
}

static void raiseArgument(int kind, const char *message, const char *paramName) {
  if (argumentCallbacks[kind]) argumentCallbacks[kind](message, paramName);
}

#define NEED(p, what, ret) if (!(p)) { raiseArgument(EXC_ARGUMENT_NULL, what " is null", 0); return ret; }

static char *returnString(const char *s) {
  return stringCallback ? stringCallback(s ? s : "") : 0;
}

static char *copyString(const char *s) {
  char *c = malloc(strlen(s) + 1);
  strcpy(c, s);
  return c;
}

/* A growing array of pointers. */
typedef struct { void **items; int count, capacity; } PtrArray;

static void arrayAdd(PtrArray *a, void *p) {
  if (a->count == a->capacity) {
    a->capacity = a->capacity ? a->capacity * 2 : 8;
    a->items = realloc(a->items, a->capacity * sizeof(void *));
  }
  a->items[a->count++] = p;
}

static void arrayRemove(PtrArray *a, void *p) {
  int i;
  for (i = 0; i < a->count; i++)
    if (a->items[i] == p) {
      memmove(a->items + i, a->items + i + 1, (a->count - i - 1) * sizeof(void *));
      a->count--;
      return;
    }
}

/* ---- maths ---- */
typedef struct { float x, y, z; } GaVec3;
typedef struct { float x, y, z, w; } GaVec4;
typedef struct { float w; GaVec3 v; } GaQuat;
typedef struct { GaVec3 row[3]; } GaMat3x3;
typedef struct { float r; } GaRadian;
typedef struct { float d; } GaDegree;
typedef struct { void *p; } GaPtr;

static const GaVec3 zero3;
static const GaQuat identityQuat = { 1, { 0, 0, 0 } };

static GaVec3 vec(float x, float y, float z) { GaVec3 v = { x, y, z }; return v; }
static GaVec3 vadd(GaVec3 a, GaVec3 b) { return vec(a.x + b.x, a.y + b.y, a.z + b.z); }
static GaVec3 vsub(GaVec3 a, GaVec3 b) { return vec(a.x - b.x, a.y - b.y, a.z - b.z); }
static GaVec3 vscale(GaVec3 a, float f) { return vec(a.x * f, a.y * f, a.z * f); }
static float vdot(GaVec3 a, GaVec3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
static GaVec3 vcross(GaVec3 a, GaVec3 b) { return vec(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
static float vlen(GaVec3 a) { return sqrtf(vdot(a, a)); }
static GaVec3 vnorm(GaVec3 a) { float l = vlen(a); return l > 1e-8f ? vscale(a, 1 / l) : a; }
static GaVec3 vget(const GaVec3 *p) { return p ? *p : zero3; }

static GaQuat quat(float w, GaVec3 v) { GaQuat q; q.w = w; q.v = v; return q; }
static GaQuat qmul(GaQuat a, GaQuat b) {
  return quat(a.w * b.w - vdot(a.v, b.v), vadd(vadd(vscale(b.v, a.w), vscale(a.v, b.w)), vcross(a.v, b.v)));
}
static GaQuat qnorm(GaQuat q) {
  float l = sqrtf(q.w * q.w + vdot(q.v, q.v));
  return l > 1e-8f ? quat(q.w / l, vscale(q.v, 1 / l)) : identityQuat;
}
static GaQuat qinverse(GaQuat q) {
  float n = q.w * q.w + vdot(q.v, q.v);
  return n > 0 ? quat(q.w / n, vscale(q.v, -1 / n)) : quat(0, zero3);
}
static GaVec3 qrotate(GaQuat q, GaVec3 v) {
  GaVec3 uv = vcross(q.v, v), uuv = vcross(q.v, uv);
  return vadd(v, vadd(vscale(uv, 2 * q.w), vscale(uuv, 2)));
}
static GaQuat qaxis(float radians, GaVec3 axis) {
  return quat(cosf(radians / 2), vscale(vnorm(axis), sinf(radians / 2)));
}
static GaQuat qfrommat(const GaMat3x3 *m) {
  float t = m->row[0].x + m->row[1].y + m->row[2].z, s;
  if (t > 0) {
    s = sqrtf(t + 1) * 2;
    return quat(s / 4, vec((m->row[2].y - m->row[1].z) / s, (m->row[0].z - m->row[2].x) / s, (m->row[1].x - m->row[0].y) / s));
  }
  if (m->row[0].x > m->row[1].y && m->row[0].x > m->row[2].z) {
    s = sqrtf(1 + m->row[0].x - m->row[1].y - m->row[2].z) * 2;
    return quat((m->row[2].y - m->row[1].z) / s, vec(s / 4, (m->row[0].y + m->row[1].x) / s, (m->row[0].z + m->row[2].x) / s));
  }
  if (m->row[1].y > m->row[2].z) {
    s = sqrtf(1 + m->row[1].y - m->row[0].x - m->row[2].z) * 2;
    return quat((m->row[0].z - m->row[2].x) / s, vec((m->row[0].y + m->row[1].x) / s, s / 4, (m->row[1].z + m->row[2].y) / s));
  }
  s = sqrtf(1 + m->row[2].z - m->row[0].x - m->row[1].y) * 2;
  return quat((m->row[1].x - m->row[0].y) / s, vec((m->row[0].z + m->row[2].x) / s, (m->row[1].z + m->row[2].y) / s, s / 4));
}
/* The shortest arc that turns a into b. */
static GaQuat qrotationto(GaVec3 a, GaVec3 b) {
  float d, s;
  a = vnorm(a);
  b = vnorm(b);
  d = vdot(a, b);
  if (d >= 1) return identityQuat;
  if (d < 1e-6f - 1) {
    GaVec3 axis = vcross(vec(1, 0, 0), a);
    if (vlen(axis) < 1e-6f) axis = vcross(vec(0, 1, 0), a);
    return qaxis((float)M_PI, axis);
  }
  s = sqrtf((1 + d) * 2);
  return qnorm(quat(s / 2, vscale(vcross(a, b), 1 / s)));
}

/* Results handed out by value are wrapped without ownership and copied at once: a small ring of
   per-thread slots holds them until then. */
static __thread union { GaVec3 v; GaQuat q; } results[32];
static __thread unsigned nextResult;
static GaVec3 *resultVec(GaVec3 v) { GaVec3 *p = &results[nextResult++ % 32].v; *p = v; return p; }
static GaQuat *resultQuat(GaQuat q) { GaQuat *p = &results[nextResult++ % 32].q; *p = q; return p; }

#define NEW(T) ((T *)calloc(1, sizeof(T)))

EXPORT GaVec3 *CSharp_new_GaVec3__SWIG_0(void) { return NEW(GaVec3); }
EXPORT GaVec3 *CSharp_new_GaVec3__SWIG_1(float v) { GaVec3 *p = NEW(GaVec3); *p = vec(v, v, v); return p; }
EXPORT GaVec3 *CSharp_new_GaVec3__SWIG_2(float x, float y, float z) { GaVec3 *p = NEW(GaVec3); *p = vec(x, y, z); return p; }
EXPORT GaVec3 *CSharp_new_GaVec3__SWIG_3(GaVec3 *oth) {
  GaVec3 *p;
  NEED(oth, "GaVec3 const &", 0);
  p = NEW(GaVec3);
  *p = *oth;
  return p;
}
EXPORT GaVec3 *CSharp_GaVec3_crossProduct(GaVec3 *self, GaVec3 *oth) { return resultVec(vcross(*self, vget(oth))); }
EXPORT float CSharp_GaVec3_dotProduct(GaVec3 *self, GaVec3 *oth) {
  NEED(oth, "GaVec3 const &", 0);
  return vdot(*self, *oth);
}
EXPORT float CSharp_GaVec3_lengthSquared(GaVec3 *self) { return vdot(*self, *self); }
EXPORT float CSharp_GaVec3_length(GaVec3 *self) { return vlen(*self); }
EXPORT void CSharp_GaVec3_normalise(GaVec3 *self) { *self = vnorm(*self); }
EXPORT GaQuat *CSharp_GaVec3_rotationTo(GaVec3 *self, GaVec3 *oth) { return resultQuat(qrotationto(*self, vget(oth))); }
EXPORT float CSharp_GaVec3_getX(GaVec3 *self) { return self->x; }
EXPORT void CSharp_GaVec3_setX(GaVec3 *self, float v) { self->x = v; }
EXPORT float CSharp_GaVec3_getY(GaVec3 *self) { return self->y; }
EXPORT void CSharp_GaVec3_setY(GaVec3 *self, float v) { self->y = v; }
EXPORT float CSharp_GaVec3_getZ(GaVec3 *self) { return self->z; }
EXPORT void CSharp_GaVec3_setZ(GaVec3 *self, float v) { self->z = v; }
/* Component by component. */
EXPORT GaVec3 *CSharp_GaVec3_Multiply(GaVec3 *a, GaVec3 *b) {
  GaVec3 x = vget(a), y = vget(b);
  return resultVec(vec(x.x * y.x, x.y * y.y, x.z * y.z));
}
EXPORT GaVec3 *CSharp_GaVec3_Add(GaVec3 *a, GaVec3 *b) { return resultVec(vadd(vget(a), vget(b))); }
EXPORT GaVec3 *CSharp_GaVec3_Subtract(GaVec3 *a, GaVec3 *b) { return resultVec(vsub(vget(a), vget(b))); }
EXPORT ubool CSharp_GaVec3_Equals(GaVec3 *a, GaVec3 *b) {
  GaVec3 x = vget(a), y = vget(b);
  return x.x == y.x && x.y == y.y && x.z == y.z;
}
EXPORT void CSharp_delete_GaVec3(GaVec3 *self) { free(self); }

EXPORT void CSharp_GaVec4_x_set(GaVec4 *self, float v) { self->x = v; }
EXPORT float CSharp_GaVec4_x_get(GaVec4 *self) { return self->x; }
EXPORT void CSharp_GaVec4_y_set(GaVec4 *self, float v) { self->y = v; }
EXPORT float CSharp_GaVec4_y_get(GaVec4 *self) { return self->y; }
EXPORT void CSharp_GaVec4_z_set(GaVec4 *self, float v) { self->z = v; }
EXPORT float CSharp_GaVec4_z_get(GaVec4 *self) { return self->z; }
EXPORT void CSharp_GaVec4_w_set(GaVec4 *self, float v) { self->w = v; }
EXPORT float CSharp_GaVec4_w_get(GaVec4 *self) { return self->w; }
EXPORT GaVec4 *CSharp_new_GaVec4__SWIG_0(void) { return NEW(GaVec4); }
EXPORT GaVec4 *CSharp_new_GaVec4__SWIG_1(float x, float y, float z, float w) {
  GaVec4 *p = NEW(GaVec4);
  p->x = x; p->y = y; p->z = z; p->w = w;
  return p;
}
EXPORT void CSharp_delete_GaVec4(GaVec4 *self) { free(self); }

static GaQuat *newQuat(GaQuat q) { GaQuat *p = NEW(GaQuat); *p = q; return p; }
EXPORT GaQuat *CSharp_new_GaQuat__SWIG_0(void) { return newQuat(identityQuat); }
EXPORT GaQuat *CSharp_new_GaQuat__SWIG_1(float w, GaVec3 *v) {
  NEED(v, "GaVec3 const &", 0);
  return newQuat(quat(w, *v));
}
EXPORT GaQuat *CSharp_new_GaQuat__SWIG_2(float w, float x, float y, float z) { return newQuat(quat(w, vec(x, y, z))); }
EXPORT GaQuat *CSharp_new_GaQuat__SWIG_3(GaRadian *a, GaVec3 *axis) {
  NEED(a, "GaRadian const &", 0);
  NEED(axis, "GaVec3 const &", 0);
  return newQuat(qaxis(a->r, *axis));
}
EXPORT GaQuat *CSharp_new_GaQuat__SWIG_4(GaMat3x3 *rot) {
  NEED(rot, "GaMat3x3 const &", 0);
  return newQuat(qfrommat(rot));
}
EXPORT GaQuat *CSharp_GaQuat_inverse(GaQuat *self) { return resultQuat(qinverse(*self)); }
EXPORT void CSharp_GaQuat_w_set(GaQuat *self, float w) { self->w = w; }
EXPORT float CSharp_GaQuat_w_get(GaQuat *self) { return self->w; }
EXPORT void CSharp_GaQuat_v_set(GaQuat *self, GaVec3 *v) { if (v) self->v = *v; }
EXPORT GaVec3 *CSharp_GaQuat_v_get(GaQuat *self) { return &self->v; }
EXPORT void CSharp_delete_GaQuat(GaQuat *self) { free(self); }

EXPORT GaMat3x3 *CSharp_new_GaMat3x3__SWIG_0(void) {
  GaMat3x3 *m = NEW(GaMat3x3);
  m->row[0].x = m->row[1].y = m->row[2].z = 1;
  return m;
}
EXPORT GaMat3x3 *CSharp_new_GaMat3x3__SWIG_1(float m00, float m01, float m02, float m10, float m11, float m12,
                                             float m20, float m21, float m22) {
  GaMat3x3 *m = NEW(GaMat3x3);
  m->row[0] = vec(m00, m01, m02);
  m->row[1] = vec(m10, m11, m12);
  m->row[2] = vec(m20, m21, m22);
  return m;
}
/* The rotation matrix of q: its columns are the rotated unit axes. */
EXPORT GaMat3x3 *CSharp_new_GaMat3x3__SWIG_2(GaQuat *q) {
  GaVec3 c0, c1, c2;
  GaQuat n;
  NEED(q, "GaQuat const &", 0);
  n = qnorm(*q);
  c0 = qrotate(n, vec(1, 0, 0));
  c1 = qrotate(n, vec(0, 1, 0));
  c2 = qrotate(n, vec(0, 0, 1));
  return CSharp_new_GaMat3x3__SWIG_1(c0.x, c1.x, c2.x, c0.y, c1.y, c2.y, c0.z, c1.z, c2.z);
}
EXPORT GaVec3 *CSharp_GaMat3x3_GetRow(GaMat3x3 *self, int row) { return row >= 0 && row < 3 ? &self->row[row] : 0; }
EXPORT void CSharp_delete_GaMat3x3(GaMat3x3 *self) { free(self); }

EXPORT GaRadian *CSharp_new_GaRadian__SWIG_0(void) { return NEW(GaRadian); }
EXPORT GaRadian *CSharp_new_GaRadian__SWIG_1(float r) { GaRadian *p = NEW(GaRadian); p->r = r; return p; }
EXPORT GaRadian *CSharp_new_GaRadian__SWIG_2(GaDegree *d) {
  NEED(d, "GaDegree const &", 0);
  return CSharp_new_GaRadian__SWIG_1((float)(d->d * M_PI / 180));
}
EXPORT void CSharp_GaRadian_r_set(GaRadian *self, float r) { self->r = r; }
EXPORT float CSharp_GaRadian_r_get(GaRadian *self) { return self->r; }
EXPORT void CSharp_delete_GaRadian(GaRadian *self) { free(self); }
EXPORT GaDegree *CSharp_new_GaDegree(float d) { GaDegree *p = NEW(GaDegree); p->d = d; return p; }
EXPORT void CSharp_delete_GaDegree(GaDegree *self) { free(self); }

/* ---- exceptions and string lists ---- */
typedef struct { char *message; } GaException;
EXPORT GaException *CSharp_new_GaException__SWIG_0(void) { GaException *e = NEW(GaException); e->message = copyString(""); return e; }
EXPORT GaException *CSharp_new_GaException__SWIG_1(const char *msg) {
  GaException *e = NEW(GaException);
  e->message = copyString(msg ? msg : "");
  return e;
}
EXPORT char *CSharp_GaException_Description(GaException *self) { return returnString(self->message); }
EXPORT void CSharp_delete_GaException(GaException *self) { free(self->message); free(self); }

typedef struct { PtrArray strings; } GaStringList;
static void stringListClear(GaStringList *l) {
  int i;
  for (i = 0; i < l->strings.count; i++) free(l->strings.items[i]);
  l->strings.count = 0;
}
static void stringListAdd(GaStringList *l, const char *s) { arrayAdd(&l->strings, copyString(s)); }
EXPORT GaStringList *CSharp_new_GaStringList(void) { return NEW(GaStringList); }
EXPORT unsigned CSharp_GaStringList_size(GaStringList *self) { return self->strings.count; }
EXPORT char *CSharp_GaStringList_getitem(GaStringList *self, int index) {
  if (index < 0 || index >= self->strings.count) {
    raiseArgument(EXC_ARGUMENT_OUT_OF_RANGE, "index out of range", "index");
    return 0;
  }
  return returnString(self->strings.items[index]);
}
EXPORT void CSharp_delete_GaStringList(GaStringList *self) { stringListClear(self); free(self->strings.items); free(self); }

/* ---- parameters ---- */
enum { GPT_BOOL, GPT_INT, GPT_STRING, GPT_UINT, GPT_PTR, GPT_FLOAT, GPT_VEC3, GPT_QUAT };
typedef struct {
  int type;
  ubool required;
  int i; /* bool and int */
  unsigned u;
  float f;
  char *s;
  GaPtr p;
  GaVec3 v;
  GaQuat q;
} Parameter;

static Parameter *newParameter(int type, ubool required) {
  Parameter *p = NEW(Parameter);
  p->type = type;
  p->required = required;
  p->q = identityQuat;
  return p;
}
static Parameter *copyParameter(const Parameter *from) {
  Parameter *p = NEW(Parameter);
  *p = *from;
  if (p->s) p->s = copyString(p->s);
  return p;
}
static void freeParameter(Parameter *p) { free(p->s); free(p); }
static void setStringValue(Parameter *p, const char *s) {
  free(p->s);
  p->s = copyString(s);
  p->type = GPT_STRING;
}
/* The numeric value of a bool, int, uint, float or string parameter. */
static double number(const Parameter *p) {
  switch (p->type) {
  case GPT_BOOL: case GPT_INT: return p->i;
  case GPT_UINT: return p->u;
  case GPT_FLOAT: return p->f;
  case GPT_STRING: return strcmp(p->s, "true") == 0 ? 1 : atof(p->s);
  }
  return 0;
}

EXPORT void CSharp_delete_Parameter(Parameter *self) { freeParameter(self); }
EXPORT Parameter *CSharp_new_Parameter__SWIG_0(Parameter *param) {
  NEED(param, "Parameter const &", 0);
  return copyParameter(param);
}
EXPORT Parameter *CSharp_new_Parameter__SWIG_1(ubool value, ubool required) { Parameter *p = newParameter(GPT_BOOL, required); p->i = value != 0; return p; }
EXPORT Parameter *CSharp_new_Parameter__SWIG_2(ubool value) { return CSharp_new_Parameter__SWIG_1(value, 0); }
EXPORT Parameter *CSharp_new_Parameter__SWIG_3(int value, ubool required) { Parameter *p = newParameter(GPT_INT, required); p->i = value; return p; }
EXPORT Parameter *CSharp_new_Parameter__SWIG_4(int value) { return CSharp_new_Parameter__SWIG_3(value, 0); }
EXPORT Parameter *CSharp_new_Parameter__SWIG_5(const char *value, ubool required) {
  Parameter *p;
  NEED(value, "string", 0);
  p = newParameter(GPT_STRING, required);
  setStringValue(p, value);
  return p;
}
EXPORT Parameter *CSharp_new_Parameter__SWIG_6(const char *value) { return CSharp_new_Parameter__SWIG_5(value, 0); }
EXPORT Parameter *CSharp_new_Parameter__SWIG_7(unsigned value, ubool required) { Parameter *p = newParameter(GPT_UINT, required); p->u = value; return p; }
EXPORT Parameter *CSharp_new_Parameter__SWIG_8(unsigned value) { return CSharp_new_Parameter__SWIG_7(value, 0); }
EXPORT Parameter *CSharp_new_Parameter__SWIG_9(GaPtr *value, ubool required) {
  Parameter *p;
  NEED(value, "Attempt to dereference null GaPtr< void >:", 0);
  p = newParameter(GPT_PTR, required);
  p->p = *value;
  return p;
}
EXPORT Parameter *CSharp_new_Parameter__SWIG_10(GaPtr *value) { return CSharp_new_Parameter__SWIG_9(value, 0); }
EXPORT Parameter *CSharp_new_Parameter__SWIG_11(float value, ubool required) { Parameter *p = newParameter(GPT_FLOAT, required); p->f = value; return p; }
EXPORT Parameter *CSharp_new_Parameter__SWIG_12(float value) { return CSharp_new_Parameter__SWIG_11(value, 0); }
EXPORT Parameter *CSharp_new_Parameter__SWIG_13(GaVec3 *value, ubool required) {
  Parameter *p;
  NEED(value, "GaVec3 const &", 0);
  p = newParameter(GPT_VEC3, required);
  p->v = *value;
  return p;
}
EXPORT Parameter *CSharp_new_Parameter__SWIG_14(GaVec3 *value) { return CSharp_new_Parameter__SWIG_13(value, 0); }
EXPORT Parameter *CSharp_new_Parameter__SWIG_15(GaQuat *value, ubool required) {
  Parameter *p;
  NEED(value, "GaQuat const &", 0);
  p = newParameter(GPT_QUAT, required);
  p->q = *value;
  return p;
}
EXPORT Parameter *CSharp_new_Parameter__SWIG_16(GaQuat *value) { return CSharp_new_Parameter__SWIG_15(value, 0); }

EXPORT ubool CSharp_Parameter_asBool(Parameter *self) { return number(self) != 0; }
EXPORT int CSharp_Parameter_asInt(Parameter *self) { return (int)number(self); }
EXPORT unsigned CSharp_Parameter_asUint(Parameter *self) { return (unsigned)number(self); }
EXPORT float CSharp_Parameter_asFloat(Parameter *self) { return (float)number(self); }
EXPORT char *CSharp_Parameter_asString(Parameter *self) {
  char text[96] = "";
  switch (self->type) {
  case GPT_STRING: return returnString(self->s);
  case GPT_BOOL: strcpy(text, self->i ? "true" : "false"); break;
  case GPT_INT: snprintf(text, sizeof text, "%d", self->i); break;
  case GPT_UINT: snprintf(text, sizeof text, "%u", self->u); break;
  case GPT_FLOAT: snprintf(text, sizeof text, "%g", self->f); break;
  case GPT_VEC3: snprintf(text, sizeof text, "%g %g %g", self->v.x, self->v.y, self->v.z); break;
  case GPT_QUAT: snprintf(text, sizeof text, "%g %g %g %g", self->q.w, self->q.v.x, self->q.v.y, self->q.v.z); break;
  }
  return returnString(text);
}
EXPORT GaVec3 *CSharp_Parameter_asVec3(Parameter *self) { return &self->v; }
EXPORT GaQuat *CSharp_Parameter_asQuat(Parameter *self) { return &self->q; }
EXPORT int CSharp_Parameter_typeOf(Parameter *self) { return self->type; }
EXPORT void CSharp_Parameter_setBool(Parameter *self, ubool value) { self->type = GPT_BOOL; self->i = value != 0; }
EXPORT void CSharp_Parameter_setInt(Parameter *self, int value) { self->type = GPT_INT; self->i = value; }
EXPORT void CSharp_Parameter_setString(Parameter *self, const char *value) {
  NEED(value, "string", );
  setStringValue(self, value);
}
EXPORT void CSharp_Parameter_setUint(Parameter *self, unsigned value) { self->type = GPT_UINT; self->u = value; }
EXPORT void CSharp_Parameter_setGaPtr(Parameter *self, GaPtr *value) {
  NEED(value, "Attempt to dereference null GaPtr< void >:", );
  self->type = GPT_PTR;
  self->p = *value;
}
EXPORT void CSharp_Parameter_setFloat(Parameter *self, float value) { self->type = GPT_FLOAT; self->f = value; }
EXPORT void CSharp_Parameter_setVec3__SWIG_0(Parameter *self, GaVec3 *value) {
  NEED(value, "GaVec3 const &", );
  self->type = GPT_VEC3;
  self->v = *value;
}
EXPORT void CSharp_Parameter_setVec3__SWIG_1(Parameter *self, float x, float y, float z) { self->type = GPT_VEC3; self->v = vec(x, y, z); }
EXPORT void CSharp_Parameter_setQuat__SWIG_0(Parameter *self, GaQuat *value) {
  NEED(value, "GaQuat const &", );
  self->type = GPT_QUAT;
  self->q = *value;
}
EXPORT void CSharp_Parameter_setQuat__SWIG_1(Parameter *self, float w, float x, float y, float z) { self->type = GPT_QUAT; self->q = quat(w, vec(x, y, z)); }

EXPORT GaVec3 *CSharp_new_GaVec3__SWIG_4(Parameter *oth) {
  NEED(oth, "Parameter const &", 0);
  return CSharp_new_GaVec3__SWIG_3(&oth->v);
}
EXPORT GaQuat *CSharp_new_GaQuat__SWIG_5(Parameter *oth) {
  NEED(oth, "Parameter const &", 0);
  return newQuat(oth->q);
}

/* A parameter list: named parameters (copies) and the type they describe. */
typedef struct { char *type; PtrArray names, values; } ParameterList;
static char *defaultType;

static const char *currentDefaultType(void) { return defaultType ? defaultType : "default"; }
static int listFind(ParameterList *l, const char *name) {
  int i;
  for (i = 0; i < l->names.count; i++)
    if (strcmp(l->names.items[i], name) == 0) return i;
  return -1;
}
static void listClear(ParameterList *l, const char *type) {
  int i;
  for (i = 0; i < l->names.count; i++) {
    free(l->names.items[i]);
    freeParameter(l->values.items[i]);
  }
  l->names.count = l->values.count = 0;
  free(l->type);
  l->type = copyString(type);
}
static void listAdd(ParameterList *l, const char *name, const Parameter *p) {
  int i = listFind(l, name);
  if (i >= 0) {
    freeParameter(l->values.items[i]);
    l->values.items[i] = copyParameter(p);
    return;
  }
  arrayAdd(&l->names, copyString(name));
  arrayAdd(&l->values, copyParameter(p));
}

EXPORT void CSharp_delete_ParameterList(ParameterList *self) {
  listClear(self, "");
  free(self->type);
  free(self->names.items);
  free(self->values.items);
  free(self);
}
EXPORT ParameterList *CSharp_new_ParameterList(void) {
  ParameterList *l = NEW(ParameterList);
  l->type = copyString(currentDefaultType());
  return l;
}
EXPORT void CSharp_ParameterList_clear__SWIG_0(ParameterList *self, const char *type) {
  NEED(type, "string", );
  listClear(self, type);
}
EXPORT void CSharp_ParameterList_clear__SWIG_1(ParameterList *self) { listClear(self, currentDefaultType()); }
EXPORT void CSharp_ParameterList_add(ParameterList *self, const char *name, Parameter *param) {
  NEED(name, "string", );
  NEED(param, "Parameter const &", );
  listAdd(self, name, param);
}
EXPORT void CSharp_ParameterList_remove(ParameterList *self, const char *name) {
  int i;
  NEED(name, "string", );
  i = listFind(self, name);
  if (i < 0) {
    raiseError("Parameter '%s' is not in the list", name);
    return;
  }
  free(self->names.items[i]);
  freeParameter(self->values.items[i]);
  arrayRemove(&self->names, self->names.items[i]);
  arrayRemove(&self->values, self->values.items[i]);
}
EXPORT ubool CSharp_ParameterList_exists(ParameterList *self, const char *name) {
  NEED(name, "string", 0);
  return listFind(self, name) >= 0;
}
EXPORT ubool CSharp_ParameterList_isType(ParameterList *self, const char *type) {
  NEED(type, "string", 0);
  return strcmp(self->type, type) == 0;
}
EXPORT char *CSharp_ParameterList_getType(ParameterList *self) { return returnString(self->type); }
EXPORT void CSharp_ParameterList_DEFAULT_TYPE_set(const char *type) {
  NEED(type, "string", );
  free(defaultType);
  defaultType = copyString(type);
}
EXPORT char *CSharp_ParameterList_DEFAULT_TYPE_get(void) { return returnString(currentDefaultType()); }
EXPORT Parameter *CSharp_ParameterList_Item(ParameterList *self, const char *name) {
  int i;
  NEED(name, "string", 0);
  i = listFind(self, name);
  if (i < 0) {
    raiseError("Parameter '%s' is not in the list", name);
    return 0;
  }
  return self->values.items[i];
}

/* ---- parameterized objects: bodies and materials ---- */
/* One parameter an object supports: its name, type and where its value lives in the object. */
typedef struct { const char *name; int type; size_t offset; } Field;
typedef struct Parameterized { const Field *fields; const char *typeName; void (*destroy)(struct Parameterized *); } Parameterized;

static void supportedTypes(Parameterized *self, GaStringList *types) {
  NEED(types, "GaStringList &", );
  stringListClear(types);
  stringListAdd(types, self->typeName);
}
/* Lists the supported parameters with the object's current values. */
static void supportedParameters(Parameterized *self, ParameterList *list, const char *type) {
  const Field *f;
  NEED(list, "ParameterList &", );
  NEED(type, "string", );
  if (strcmp(type, self->typeName) != 0) {
    raiseError("Unsupported type '%s'", type);
    return;
  }
  listClear(list, type);
  for (f = self->fields; f->name; f++) {
    char *at = (char *)self + f->offset;
    Parameter *p = newParameter(f->type, 0);
    if (f->type == GPT_FLOAT) p->f = *(float *)at;
    else if (f->type == GPT_VEC3) p->v = *(GaVec3 *)at;
    else p->q = *(GaQuat *)at;
    listAdd(list, f->name, p);
    freeParameter(p);
  }
}
static const Field *findField(Parameterized *self, const char *name) {
  const Field *f;
  for (f = self->fields; f->name; f++)
    if (strcmp(f->name, name) == 0) return f;
  raiseError("Unknown parameter '%s'", name);
  return 0;
}
static int setField(Parameterized *self, const char *name, const Parameter *p) {
  const Field *f = findField(self, name);
  char *at;
  if (!f) return 0;
  at = (char *)self + f->offset;
  if (f->type == GPT_FLOAT) *(float *)at = (float)number(p);
  else if (f->type == GPT_VEC3) *(GaVec3 *)at = p->v;
  else *(GaQuat *)at = qnorm(p->q);
  return 1;
}
static void initialise(Parameterized *self, ParameterList *list) {
  int i;
  NEED(list, "ParameterList const &", );
  if (strcmp(list->type, self->typeName) != 0) {
    raiseError("Unsupported type '%s'", list->type);
    return;
  }
  for (i = 0; i < list->names.count; i++)
    if (!setField(self, list->names.items[i], list->values.items[i])) return;
}

EXPORT void CSharp_delete_Parameterized(Parameterized *self) { self->destroy(self); }
EXPORT void CSharp_Parameterized_getSupportedTypes(Parameterized *self, GaStringList *types) { supportedTypes(self, types); }
EXPORT void CSharp_Parameterized_getSupportedParameters__SWIG_0(Parameterized *self, ParameterList *list, const char *type) {
  supportedParameters(self, list, type);
}
EXPORT void CSharp_Parameterized_getSupportedParameters__SWIG_1(Parameterized *self, ParameterList *list) {
  supportedParameters(self, list, currentDefaultType());
}
EXPORT void CSharp_Parameterized_initialise(Parameterized *self, ParameterList *list) { initialise(self, list); }

/* ---- capabilities, callbacks, modules ---- */
enum { GCC_LAST = 7 };
static const char *capabilityNames[GCC_LAST] = { "GCC_MULTIPLE_WORLDS", "GCC_CONTROL_JOINED_COLLIDE", "GCC_DISCRETE_MATERIALS",
  "GCC_COMBINED_MATERIALS", "GCC_CONTROL_MATERIAL_COLLIDE", "GCC_MOTORISED_JOINTS", "GCC_PER_SHAPE_COLLISION_NOTIFY" };
typedef struct { ubool has[GCC_LAST]; GaStringList list; } Capability;

/* What this stand-in offers: several worlds and materials of their own. */
EXPORT Capability *CSharp_new_Capability(void) {
  Capability *c = NEW(Capability);
  c->has[0] = c->has[2] = 1;
  return c;
}
EXPORT void CSharp_delete_Capability(Capability *self) { stringListClear(&self->list); free(self->list.strings.items); free(self); }
/* The names of the capabilities on hand; the list belongs to the capability object. */
EXPORT GaStringList *CSharp_Capability_list(Capability *self) {
  int i;
  stringListClear(&self->list);
  for (i = 0; i < GCC_LAST; i++)
    if (self->has[i]) stringListAdd(&self->list, capabilityNames[i]);
  return &self->list;
}
EXPORT ubool CSharp_Capability_has(Capability *self, int cap) { return cap >= 0 && cap < GCC_LAST && self->has[cap]; }
EXPORT void CSharp_Capability_set(Capability *self, int cap, ubool available) { if (cap >= 0 && cap < GCC_LAST) self->has[cap] = available != 0; }

typedef struct { void *onCollision; void *onContact; } CallbackInterface;
EXPORT CallbackInterface *CSharp_new_CallbackInterface(void) { return NEW(CallbackInterface); }
EXPORT void CSharp_CallbackInterface_resetToDefaults(CallbackInterface *self) { self->onCollision = self->onContact = 0; }
EXPORT void CSharp_CallbackInterface_Release(CallbackInterface *self) { free(self); }
EXPORT void CSharp_delete_CallbackInterface(CallbackInterface *self) { free(self); }

/* A module opened with dlopen; its loaded object is what its "gangsta_dynamic_object" symbol names. */
typedef struct { char *name; void *handle; } DynamicModule;
EXPORT DynamicModule *CSharp_new_DynamicModule(const char *name) {
  DynamicModule *m;
  NEED(name, "string", 0);
  m = NEW(DynamicModule);
  m->name = copyString(name);
  m->handle = dlopen(name, RTLD_NOW);
  if (!m->handle) raiseError("Cannot load module %s", name);
  return m;
}
EXPORT char *CSharp_DynamicModule_getModuleName(DynamicModule *self) { return returnString(self->name); }
EXPORT void *CSharp_DynamicModule_getLoadedObject(DynamicModule *self) {
  return self->handle ? dlsym(self->handle, "gangsta_dynamic_object") : 0;
}
EXPORT void CSharp_DynamicModule_Release(DynamicModule *self) {
  if (self->handle) dlclose(self->handle);
  self->handle = 0;
}
EXPORT void CSharp_delete_DynamicModule(DynamicModule *self) {
  CSharp_DynamicModule_Release(self);
  free(self->name);
  free(self);
}
/* Loaded objects belong to their module, shapes to their body. */
EXPORT void CSharp_delete_DynamicObject(void *self) { }
EXPORT void CSharp_delete_Shape(void *self) { }

/* ---- world, bodies, materials, rays ---- */
typedef struct World { PtrArray bodies, materials, rays; } World;
typedef struct Body Body;
typedef struct { Body *body; float radius; } Shape;
/* The world pointer comes first, so the upcast pointer differs from the body pointer. */
struct Body {
  World *world;
  Parameterized base;
  Shape shape;
  float mass, linearDamping, angularDamping, maxAngularVelocity; /* 0: no limit */
  GaVec3 position, linearVelocity, angularVelocity, force, torque;
  GaQuat orientation;
  GaPtr userData, userObject;
  void *entity, *sceneNode;
};
typedef struct { World *world; Parameterized base; float friction, restitution, softness; } Material;
typedef struct { World *world; GaVec3 origin, direction; float length; Body *hitBody; GaVec3 hitPoint; } Ray;
typedef struct { GaVec3 position, normal; float penetration; Shape *shape, *otherShape; Material *material; } Collision;

#define BODY(p) ((Body *)((char *)(p) - offsetof(Body, base)))
#define MATERIAL(p) ((Material *)((char *)(p) - offsetof(Material, base)))
#define AT(T, member) (offsetof(T, member) - offsetof(T, base))

static const Field bodyFields[] = {
  { "mass", GPT_FLOAT, AT(Body, mass) },
  { "radius", GPT_FLOAT, AT(Body, shape.radius) },
  { "position", GPT_VEC3, AT(Body, position) },
  { "orientation", GPT_QUAT, AT(Body, orientation) },
  { "linear_damping", GPT_FLOAT, AT(Body, linearDamping) },
  { "angular_damping", GPT_FLOAT, AT(Body, angularDamping) },
  { 0 } };
static const Field materialFields[] = {
  { "friction", GPT_FLOAT, AT(Material, friction) },
  { "restitution", GPT_FLOAT, AT(Material, restitution) },
  { "softness", GPT_FLOAT, AT(Material, softness) },
  { 0 } };

static void destroyBody(Parameterized *p) {
  Body *b = BODY(p);
  if (b->world) arrayRemove(&b->world->bodies, b);
  free(b);
}
static void destroyMaterial(Parameterized *p) {
  Material *m = MATERIAL(p);
  if (m->world) arrayRemove(&m->world->materials, m);
  free(m);
}
static void destroyRay(Ray *r) {
  if (r->world) arrayRemove(&r->world->rays, r);
  free(r);
}

EXPORT Parameterized *CSharp_BodyUpcast(Body *b) { return b ? &b->base : 0; }
EXPORT Parameterized *CSharp_MaterialUpcast(Material *m) { return m ? &m->base : 0; }

EXPORT void CSharp_delete_Body(Body *self) { destroyBody(&self->base); }
EXPORT void CSharp_Body_Release(Body *self) { destroyBody(&self->base); }
EXPORT void CSharp_Body_getSupportedTypes(Body *self, GaStringList *types) { supportedTypes(&self->base, types); }
EXPORT void CSharp_Body_getSupportedParameters__SWIG_0(Body *self, ParameterList *list, const char *type) {
  supportedParameters(&self->base, list, type);
}
EXPORT void CSharp_Body_getSupportedParameters__SWIG_1(Body *self, ParameterList *list) {
  supportedParameters(&self->base, list, currentDefaultType());
}
EXPORT void CSharp_Body_initialise(Body *self, ParameterList *list) { initialise(&self->base, list); }

EXPORT void CSharp_Body_setPosition(Body *self, GaVec3 *v) { NEED(v, "GaVec3 const &", ); self->position = *v; }
EXPORT void CSharp_Body_setOrientation(Body *self, GaQuat *q) { NEED(q, "GaQuat const &", ); self->orientation = qnorm(*q); }
EXPORT void CSharp_Body_setLinearVelocity(Body *self, GaVec3 *v) { NEED(v, "GaVec3 const &", ); self->linearVelocity = *v; }
EXPORT void CSharp_Body_setAngularVelocity(Body *self, GaVec3 *v) { NEED(v, "GaVec3 const &", ); self->angularVelocity = *v; }
EXPORT GaVec3 *CSharp_Body_getPosition(Body *self) { return &self->position; }
EXPORT GaQuat *CSharp_Body_getOrientation(Body *self) { return &self->orientation; }
EXPORT GaVec3 *CSharp_Body_getLinearVelocity(Body *self) { return &self->linearVelocity; }
EXPORT GaVec3 *CSharp_Body_getAngularVelocity(Body *self) { return &self->angularVelocity; }
EXPORT GaVec3 *CSharp_Body_getRelativeLinearVelocity(Body *self) {
  return resultVec(qrotate(qinverse(self->orientation), self->linearVelocity));
}
EXPORT GaVec3 *CSharp_Body_getRelativeAngularVelocity(Body *self) {
  return resultVec(qrotate(qinverse(self->orientation), self->angularVelocity));
}
EXPORT void CSharp_Body_setLinearDamping(Body *self, float d) { self->linearDamping = d; }
EXPORT void CSharp_Body_setAngularDamping(Body *self, float d) { self->angularDamping = d; }
EXPORT float CSharp_Body_getLinearDamping(Body *self) { return self->linearDamping; }
EXPORT float CSharp_Body_getAngularDamping(Body *self) { return self->angularDamping; }
EXPORT void CSharp_Body_setMaximumAngularVelocity(Body *self, float v) { self->maxAngularVelocity = v; }
EXPORT float CSharp_Body_getMaximumAngularVelocity(Body *self) { return self->maxAngularVelocity; }
EXPORT GaVec3 *CSharp_Body_worldToLocal(Body *self, GaVec3 *p) {
  return resultVec(qrotate(qinverse(self->orientation), vsub(vget(p), self->position)));
}
EXPORT GaVec3 *CSharp_Body_localToWorld(Body *self, GaVec3 *p) {
  return resultVec(vadd(qrotate(self->orientation, vget(p)), self->position));
}
/* A force at a world point adds the torque it has about the centre of mass. */
static void addForce(Body *b, GaVec3 force, GaVec3 arm) {
  b->force = vadd(b->force, force);
  b->torque = vadd(b->torque, vcross(arm, force));
}
EXPORT void CSharp_Body_applyForce__SWIG_0(Body *self, GaVec3 *force, GaVec3 *position) {
  NEED(force, "GaVec3 const &", );
  NEED(position, "GaVec3 const &", );
  addForce(self, *force, vsub(*position, self->position));
}
EXPORT void CSharp_Body_applyForce__SWIG_1(Body *self, GaVec3 *force) {
  NEED(force, "GaVec3 const &", );
  addForce(self, *force, zero3);
}
EXPORT void CSharp_Body_applyRelativeForce__SWIG_0(Body *self, GaVec3 *force, GaVec3 *position) {
  NEED(force, "GaVec3 const &", );
  NEED(position, "GaVec3 const &", );
  addForce(self, qrotate(self->orientation, *force), qrotate(self->orientation, *position));
}
EXPORT void CSharp_Body_applyRelativeForce__SWIG_1(Body *self, GaVec3 *force) {
  NEED(force, "GaVec3 const &", );
  addForce(self, qrotate(self->orientation, *force), zero3);
}
EXPORT void CSharp_Body_applyTorque(Body *self, GaVec3 *torque) {
  NEED(torque, "GaVec3 const &", );
  self->torque = vadd(self->torque, *torque);
}
EXPORT void CSharp_Body_applyRelativeTorque(Body *self, GaVec3 *torque) {
  NEED(torque, "GaVec3 const &", );
  self->torque = vadd(self->torque, qrotate(self->orientation, *torque));
}
EXPORT void CSharp_Body_setUserData(Body *self, GaPtr *data) {
  NEED(data, "Attempt to dereference null GaPtr< void >:", );
  self->userData = *data;
}
EXPORT void CSharp_Body_setUserObject(Body *self, GaPtr *object) {
  NEED(object, "Attempt to dereference null GaPtr< void >:", );
  self->userObject = *object;
}
EXPORT GaPtr *CSharp_Body_getUserObject(Body *self) { return &self->userObject; }
EXPORT GaPtr *CSharp_Body_getUserData(Body *self) { return &self->userData; }
EXPORT World *CSharp_Body_getWorld(Body *self) { return self->world; }
/* No renderer is attached here: a body has no entity or scene node. */
EXPORT void *CSharp_Body_getEntity(Body *self) { return self->entity; }
EXPORT void *CSharp_Body_getSceneNode(Body *self) { return self->sceneNode; }
EXPORT Body *CSharp_Body_getNullBodyPtr(void) { return 0; }

EXPORT void CSharp_delete_Material(Material *self) { destroyMaterial(&self->base); }
EXPORT void CSharp_Material_Release(Material *self) { destroyMaterial(&self->base); }
EXPORT void CSharp_Material_getSupportedTypes(Material *self, GaStringList *types) { supportedTypes(&self->base, types); }
EXPORT void CSharp_Material_getSupportedParameters__SWIG_0(Material *self, ParameterList *list, const char *type) {
  supportedParameters(&self->base, list, type);
}
EXPORT void CSharp_Material_getSupportedParameters__SWIG_1(Material *self, ParameterList *list) {
  supportedParameters(&self->base, list, currentDefaultType());
}
EXPORT void CSharp_Material_initialise(Material *self, ParameterList *list) { initialise(&self->base, list); }
EXPORT void CSharp_Material_setParameter(Material *self, const char *name, Parameter *value) {
  NEED(name, "string", );
  NEED(value, "Parameter const &", );
  setField(&self->base, name, value);
}

EXPORT void CSharp_delete_Collision(Collision *self) { free(self); }
EXPORT void CSharp_Collision_Release(Collision *self) { free(self); }
EXPORT GaVec3 *CSharp_Collision_getPosition(Collision *self) { return &self->position; }
EXPORT GaVec3 *CSharp_Collision_getNormal(Collision *self) { return &self->normal; }
EXPORT float CSharp_Collision_getPenetration(Collision *self) { return self->penetration; }
EXPORT Shape *CSharp_Collision_getShape(Collision *self) { return self->shape; }
EXPORT Shape *CSharp_Collision_getOtherShape(Collision *self) { return self->otherShape; }
EXPORT Material *CSharp_Collision_getMaterial(Collision *self) { return self->material; }
EXPORT void CSharp_Collision_setMaterial(Collision *self, Material *material) { self->material = material; }

EXPORT void CSharp_delete_Ray(Ray *self) { destroyRay(self); }
EXPORT void CSharp_Ray_Release(Ray *self) { destroyRay(self); }
EXPORT void CSharp_Ray_set(Ray *self, GaVec3 *origin, GaVec3 *direction, float length) {
  NEED(origin, "GaVec3 const &", );
  NEED(direction, "GaVec3 const &", );
  self->origin = *origin;
  self->direction = vnorm(*direction);
  self->length = length;
}
/* Finds the nearest body (a sphere of its radius) that the ray meets within its length. */
EXPORT ubool CSharp_Ray_cast(Ray *self) {
  float best = self->length;
  int i;
  self->hitBody = 0;
  if (!self->world) return 0;
  for (i = 0; i < self->world->bodies.count; i++) {
    Body *b = self->world->bodies.items[i];
    GaVec3 oc = vsub(self->origin, b->position);
    float half = vdot(oc, self->direction), c = vdot(oc, oc) - b->shape.radius * b->shape.radius;
    float disc = half * half - c, t;
    if (disc < 0) continue;
    t = -half - sqrtf(disc);
    if (t < 0) t = -half + sqrtf(disc);
    if (t < 0 || t > best) continue;
    best = t;
    self->hitBody = b;
    self->hitPoint = vadd(self->origin, vscale(self->direction, t));
  }
  return self->hitBody != 0;
}
EXPORT Body *CSharp_Ray_getHitBody(Ray *self) { return self->hitBody; }
EXPORT Shape *CSharp_Ray_getHitShape(Ray *self) { return self->hitBody ? &self->hitBody->shape : 0; }
EXPORT GaVec3 *CSharp_Ray_getHitPoint(Ray *self) { return &self->hitPoint; }

/* ---- entity informer: reads the OgreDotNet stand-in's entity record (bounding box minimum and
   maximum as 6 floats, then vertex, index and sub-entity counts as ints) ---- */
typedef struct { GaVec3 min, max; unsigned vertices, indices, subEntities; } EntityInformer;
typedef struct { float box[6]; int vertices, indices, subEntities; } EntityRecord;

static EntityInformer *newInformer(const EntityRecord *e) {
  EntityInformer *n = NEW(EntityInformer);
  if (!e) return n;
  n->min = vec(e->box[0], e->box[1], e->box[2]);
  n->max = vec(e->box[3], e->box[4], e->box[5]);
  n->vertices = e->vertices;
  n->indices = e->indices;
  n->subEntities = e->subEntities;
  return n;
}
EXPORT EntityInformer *CSharp_new_Ogre_EntityInformer__SWIG_1(const EntityRecord *entity) { return newInformer(entity); }
/* The box is carried through the transform (a 4x4 matrix, 16 floats row by row): the corners are
   transformed and the box around them kept. */
EXPORT EntityInformer *CSharp_new_Ogre_EntityInformer__SWIG_0(const EntityRecord *entity, const float *m) {
  EntityInformer *n = newInformer(entity);
  GaVec3 lo = n->min, hi = n->max;
  int c;
  if (!entity || !m) return n;
  for (c = 0; c < 8; c++) {
    GaVec3 p = vec(c & 1 ? hi.x : lo.x, c & 2 ? hi.y : lo.y, c & 4 ? hi.z : lo.z);
    GaVec3 t = vec(m[0] * p.x + m[1] * p.y + m[2] * p.z + m[3], m[4] * p.x + m[5] * p.y + m[6] * p.z + m[7],
                   m[8] * p.x + m[9] * p.y + m[10] * p.z + m[11]);
    if (c == 0) n->min = n->max = t;
    n->min = vec(fminf(n->min.x, t.x), fminf(n->min.y, t.y), fminf(n->min.z, t.z));
    n->max = vec(fmaxf(n->max.x, t.x), fmaxf(n->max.y, t.y), fmaxf(n->max.z, t.z));
  }
  return n;
}
EXPORT void CSharp_delete_Ogre_EntityInformer(EntityInformer *self) { free(self); }
/* The radius of the sphere around the box. */
EXPORT double CSharp_Ogre_EntityInformer_getRadius(EntityInformer *self) { return vlen(vsub(self->max, self->min)) / 2; }
EXPORT GaVec3 *CSharp_Ogre_EntityInformer_getSize(EntityInformer *self) { return resultVec(vsub(self->max, self->min)); }
EXPORT unsigned CSharp_Ogre_EntityInformer_getVertexCount(EntityInformer *self) { return self->vertices; }
EXPORT unsigned CSharp_Ogre_EntityInformer_getIndexCount(EntityInformer *self) { return self->indices; }
EXPORT unsigned CSharp_Ogre_EntityInformer_getSubEntityCount(EntityInformer *self) { return self->subEntities; }
/* The stand-in's entities keep all their geometry in the first sub-entity. */
EXPORT unsigned CSharp_Ogre_EntityInformer_getSubVertexCount(EntityInformer *self, int s) { return s == 0 ? self->vertices : 0; }
EXPORT unsigned CSharp_Ogre_EntityInformer_getSubIndexCount(EntityInformer *self, int s) { return s == 0 ? self->indices : 0; }

/* ---- host side (not bound by 008): make a world and what lives in it, and step it ---- */
EXPORT World *gangsta_host_create_world(void) { return NEW(World); }

EXPORT Body *gangsta_host_create_body(World *w) {
  Body *b = NEW(Body);
  b->world = w;
  b->base.fields = bodyFields;
  b->base.typeName = "default";
  b->base.destroy = destroyBody;
  b->shape.body = b;
  b->shape.radius = 0.5f;
  b->mass = 1;
  b->orientation = identityQuat;
  arrayAdd(&w->bodies, b);
  return b;
}

EXPORT Material *gangsta_host_create_material(World *w) {
  Material *m = NEW(Material);
  m->world = w;
  m->base.fields = materialFields;
  m->base.typeName = "default";
  m->base.destroy = destroyMaterial;
  m->friction = 1;
  arrayAdd(&w->materials, m);
  return m;
}

EXPORT Ray *gangsta_host_create_ray(World *w) {
  Ray *r = NEW(Ray);
  r->world = w;
  r->direction = vec(0, 0, -1);
  arrayAdd(&w->rays, r);
  return r;
}

/* Integrates the applied forces and torques (a solid sphere's inertia) into the velocities, damps
   them, moves and turns the bodies, and clears the forces. */
EXPORT void gangsta_host_step(World *w, float dt) {
  int i;
  for (i = 0; i < w->bodies.count; i++) {
    Body *b = w->bodies.items[i];
    float inertia = 0.4f * b->mass * b->shape.radius * b->shape.radius, speed;
    GaVec3 spin;
    GaQuat turn;
    if (b->mass > 0) b->linearVelocity = vadd(b->linearVelocity, vscale(b->force, dt / b->mass));
    if (inertia > 0) b->angularVelocity = vadd(b->angularVelocity, vscale(b->torque, dt / inertia));
    b->linearVelocity = vscale(b->linearVelocity, fmaxf(0, 1 - b->linearDamping * dt));
    b->angularVelocity = vscale(b->angularVelocity, fmaxf(0, 1 - b->angularDamping * dt));
    speed = vlen(b->angularVelocity);
    if (b->maxAngularVelocity > 0 && speed > b->maxAngularVelocity)
      b->angularVelocity = vscale(b->angularVelocity, b->maxAngularVelocity / speed);
    b->position = vadd(b->position, vscale(b->linearVelocity, dt));
    spin = vscale(b->angularVelocity, dt / 2);
    turn = qmul(quat(0, spin), b->orientation);
    b->orientation = qnorm(quat(b->orientation.w + turn.w, vadd(b->orientation.v, turn.v)));
    b->force = b->torque = zero3;
  }
}

EXPORT void CSharp_delete_World(World *self) {
  while (self->bodies.count) destroyBody(&((Body *)self->bodies.items[0])->base);
  while (self->materials.count) destroyMaterial(&((Material *)self->materials.items[0])->base);
  while (self->rays.count) destroyRay(self->rays.items[0]);
  free(self->bodies.items);
  free(self->materials.items);
  free(self->rays.items);
  free(self);
}

EXPORT void gangsta_host_destroy_world(World *w) { CSharp_delete_World(w); }
