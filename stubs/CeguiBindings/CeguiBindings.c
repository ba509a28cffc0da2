/*
 * Stand-in for the native CeguiBindings library: the CEGUI GUI library together with its SWIG
 * wrapper layer, as 003_CeguiDotNet calls it through CeguiBindingsPINVOKE. Built by gcc into
 * libCeguiBindings.so (see 003_CeguiDotNet/CeguiDotNet.csproj).
 *
 * Objects are plain records and upcasts return their argument. Values are stored and returned.
 * Setters that the GUI announces fire the window's event to the subscribed callbacks. Errors go
 * through the exception callbacks registered by the managed side; a null reference argument
 * raises ArgumentNullException as a SWIG wrapper does. Nothing is drawn: a renderer keeps its
 * queue of quads and rendering empties it. Returned char* are malloc'd; the marshaller frees them.
 * The CeguiHost_* calls at the end are for a host program, since the window manager is not bound.
 */
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct { char *s; } String;
typedef struct { float x, y; } Vector2;
typedef struct { float w, h; } Size;
typedef struct { float l, t, r, b; } Rect;
typedef struct { unsigned int argb; } Colour;
typedef struct { Colour tl, tr, bl, br; } ColourRect;
typedef struct { char *buf; size_t len, cap; } Stream;

static char *dup(const char *s) { return s ? strdup(s) : NULL; }
static void *copy(const void *p, size_t n) { void *c = malloc(n); memcpy(c, p, n); return c; }
static Size *new_size(float w, float h) { Size s = { w, h }; return copy(&s, sizeof s); }
static Rect *new_rect(float l, float t, float r, float b) { Rect x = { l, t, r, b }; return copy(&x, sizeof x); }

/* ---- SWIG exception support ---- */

typedef void (*ExceptionCallback)(const char *message);
typedef void (*ArgumentCallback)(const char *message, const char *paramName);
static ExceptionCallback application_exception;
static ArgumentCallback argument_null_exception;

void SWIGRegisterExceptionCallbacks_CeguiBindings(ExceptionCallback application, ArgumentCallback argumentNull) {
  application_exception = application;
  argument_null_exception = argumentNull;
}

static void raise(const char *fmt, ...) {
  char msg[512];
  va_list ap;
  va_start(ap, fmt);
  vsnprintf(msg, sizeof msg, fmt, ap);
  va_end(ap);
  if (application_exception) application_exception(msg);
}

static void null_argument(const char *name) {
  if (argument_null_exception) argument_null_exception("reference argument is null", name);
}

#define NEED(p, ret) if (!(p)) { null_argument(#p); return ret; }

/* ---- strings, values ---- */

String *new_String(const char *s) { String *r = malloc(sizeof *r); r->s = dup(s); return r; }
void delete_String(String *s) { if (s) { free(s->s); free(s); } }
char *String_c_str(String *s) { return s ? dup(s->s) : NULL; }

Size *new_Size(float w, float h) { return new_size(w, h); }
void delete_Size(Size *s) { free(s); }
float Size_d_width_get(Size *s) { return s->w; }
float Size_d_height_get(Size *s) { return s->h; }
Rect *new_Rect(float l, float t, float r, float b) { return new_rect(l, t, r, b); }
void delete_Rect(Rect *r) { free(r); }
float Rect_d_left_get(Rect *r) { return r->l; }
float Rect_d_top_get(Rect *r) { return r->t; }
float Rect_d_right_get(Rect *r) { return r->r; }
float Rect_d_bottom_get(Rect *r) { return r->b; }
Vector2 *new_CEGUIVector2(float x, float y) { Vector2 v = { x, y }; return copy(&v, sizeof v); }
void delete_CEGUIVector2(Vector2 *v) { free(v); }
float CEGUIVector2_d_x_get(Vector2 *v) { return v->x; }
float CEGUIVector2_d_y_get(Vector2 *v) { return v->y; }
Colour *new_colour(unsigned int argb) { Colour c = { argb }; return copy(&c, sizeof c); }
void delete_colour(Colour *c) { free(c); }
unsigned int colour_getARGB(Colour *c) { return c->argb; }
ColourRect *new_ColourRect(Colour *col) {
  NEED(col, NULL);
  ColourRect r = { *col, *col, *col, *col };
  return copy(&r, sizeof r);
}
void delete_ColourRect(ColourRect *r) { free(r); }

static void stream_printf(Stream *st, const char *fmt, ...) {
  va_list ap;
  va_start(ap, fmt);
  int n = vsnprintf(NULL, 0, fmt, ap);
  va_end(ap);
  if (st->len + n + 1 > st->cap) {
    st->cap = (st->len + n + 1) * 2;
    st->buf = realloc(st->buf, st->cap);
  }
  va_start(ap, fmt);
  vsnprintf(st->buf + st->len, n + 1, fmt, ap);
  va_end(ap);
  st->len += n;
}

/* ---- windows and their events ---- */

typedef struct Window Window;
typedef struct Image Image;
typedef struct Font { char *name; struct Font *next; } Font;
typedef struct { Window *window; Window *dragDropItem; int handled; } EventArgs;
typedef struct Subscription {
  Window *window;
  char *event;
  int (*callback)(void);
  EventArgs *args;
  struct Subscription *next;
} Subscription;

/* One record for every kind of widget; each kind uses its own fields. */
struct Window {
  char *type, *name;
  Rect area;
  int initialised;
  Subscription *subs;
  float value, step, minimum, maximum; int inputMode;                      /* Spinner */
  int selected;                                                              /* Checkbox */
  int sizing, frame, titleBar, closeButton, rollup, rolledUp, dragMoving;    /* FrameWindow */
  float border; Font *font; Colour caption; Image *cursor[4];
  Window *target; float hoverTime, displayTime, fadeTime, elapsed;          /* Tooltip */
  int sortDirection, clickable; Vector2 dragOffset;                         /* ListHeaderSegment */
  int autoSized; Rect content;                                              /* ScrolledContainer */
  int formatting; float xOffset; Colour textColour;                          /* TextItem */
};

static Font *fonts;
static Colour defaultTextColour = { 0xFFFFFFFFu };

static Window *new_window(const char *type, const char *name) {
  Window *w = calloc(1, sizeof *w);
  w->type = dup(type);
  w->name = dup(name);
  w->step = 1; w->minimum = -32768; w->maximum = 32767; w->inputMode = 1;
  w->sizing = w->frame = w->titleBar = w->closeButton = w->rollup = w->dragMoving = 1;
  w->border = 8; w->caption = defaultTextColour;
  w->hoverTime = 0.4f; w->displayTime = 7.5f; w->fadeTime = 0.33f;
  w->clickable = 1; w->autoSized = 1;
  w->textColour = defaultTextColour;
  return w;
}

static void delete_window(Window *w) {
  if (!w) return;
  for (Subscription *s = w->subs; s; s = s->next) s->window = NULL;
  free(w->type);
  free(w->name);
  free(w);
}

/* Calls every callback subscribed to the named event, each with the same arguments. */
static void fire(Window *w, const char *event) {
  EventArgs args = { w, NULL, 0 };
  for (Subscription *s = w->subs; s; s = s->next) {
    if (!s->callback || strcmp(s->event, event) != 0) continue;
    s->args = &args;
    if (s->callback()) args.handled++;
    s->args = NULL;
  }
}

#define SET_AND_FIRE(w, field, v, event) do { if ((w)->field != (v)) { (w)->field = (v); fire((w), (event)); } } while (0)

Subscription *new_EventHandler(Window *w, const char *event) {
  Subscription *s = calloc(1, sizeof *s);
  s->window = w;
  s->event = dup(event);
  if (w) { s->next = w->subs; w->subs = s; }
  return s;
}

void delete_EventHandler(Subscription *s) {
  if (!s) return;
  if (s->window) {
    Subscription **p = &s->window->subs;
    while (*p != s) p = &(*p)->next;
    *p = s->next;
  }
  free(s->event);
  free(s);
}

void EventHandler_SetCallback(Subscription *s, int (*callback)(void)) { s->callback = callback; }
EventArgs *EventHandler_GetWindowEventArgs(Subscription *s) { return s->args; }
void delete_WindowEventArgs(EventArgs *a) { free(a); }

/* Static event names: the String constant and the per-instance lookup. */
#define NAMESPACE(cls) \
  static String cls##_ns = { #cls }; \
  String *cls##_EventNamespace_get(void) { return &cls##_ns; }
#define EVENT_CONSTANT(cls, ev) \
  static String cls##_##ev = { #ev }; \
  String *cls##_Event##ev##_get(void) { return &cls##_##ev; }
#define EVENT(cls, ev) EVENT_CONSTANT(cls, ev) \
  char *cls##_GetEvent##ev##Name(Window *w) { return dup(#ev); }
#define UPCAST(cls) void *cls##Upcast(void *p) { return p; }
#define DELETE_WINDOW(cls) void delete_##cls(Window *w) { delete_window(w); }

DELETE_WINDOW(Window)
void Window_initialise(Window *w) { w->initialised = 1; }
int Window_isHit(Window *w, Vector2 *position) {
  NEED(position, 0);
  return position->x >= w->area.l && position->x < w->area.r && position->y >= w->area.t && position->y < w->area.b;
}
UPCAST(ButtonBase) DELETE_WINDOW(ButtonBase)
UPCAST(DragContainer) DELETE_WINDOW(DragContainer)

/* Checkbox */
UPCAST(Checkbox) DELETE_WINDOW(Checkbox)
NAMESPACE(Checkbox) EVENT(Checkbox, CheckStateChanged)
int Checkbox_isSelected(Window *w) { return w->selected; }
void Checkbox_setSelected(Window *w, int select) { SET_AND_FIRE(w, selected, select != 0, "CheckStateChanged"); }

/* Spinner: the current value stays within the range */
UPCAST(Spinner) DELETE_WINDOW(Spinner)
NAMESPACE(Spinner) EVENT(Spinner, ValueChanged) EVENT(Spinner, StepChanged) EVENT(Spinner, MaximumValueChanged)
EVENT(Spinner, MinimumValueChanged) EVENT(Spinner, TextInputModeChanged)
void Spinner_initialise(Window *w) { w->initialised = 1; }
float Spinner_getCurrentValue(Window *w) { return w->value; }
float Spinner_getStepSize(Window *w) { return w->step; }
float Spinner_getMaximumValue(Window *w) { return w->maximum; }
float Spinner_getMinimumValue(Window *w) { return w->minimum; }
int Spinner_getTextInputMode(Window *w) { return w->inputMode; }
void Spinner_setCurrentValue(Window *w, float value) {
  if (value > w->maximum) value = w->maximum;
  if (value < w->minimum) value = w->minimum;
  SET_AND_FIRE(w, value, value, "ValueChanged");
}
void Spinner_setStepSize(Window *w, float step) { SET_AND_FIRE(w, step, step, "StepChanged"); }
void Spinner_setMaximumValue(Window *w, float maxValue) {
  SET_AND_FIRE(w, maximum, maxValue, "MaximumValueChanged");
  Spinner_setCurrentValue(w, w->value);
}
void Spinner_setMinimumValue(Window *w, float minValue) {
  SET_AND_FIRE(w, minimum, minValue, "MinimumValueChanged");
  Spinner_setCurrentValue(w, w->value);
}
void Spinner_setTextInputMode(Window *w, int mode) { SET_AND_FIRE(w, inputMode, mode, "TextInputModeChanged"); }

/* ---- textures, renderer ---- */

typedef struct Renderer Renderer;
typedef struct Texture { Renderer *owner; char *file; float w, h; struct Texture *next; } Texture;
typedef struct { int dummy; } ResourceProvider;
typedef struct { Rect dest; float z; Texture *texture; Rect textureRect; ColourRect colours; int split; } Quad;

struct Renderer {
  Size size;
  int queueing;
  Quad *quads; int count, cap;
  int rendered;
  float z;
  Texture *textures;
  ResourceProvider *provider;
  String id;
  void (*doRenderDirector)(void);
  void (*clearRenderListDirector)(void);
  void (*setQueueingEnabledDirector)(int);
};

static Renderer *systemRenderer;
static const float zInitial = 1.0f, zElementStep = 0.001f, zLayerStep = 0.0001f;

NAMESPACE(Renderer) EVENT_CONSTANT(Renderer, DisplaySizeChanged)

static void delete_renderer(Renderer *r) {
  if (!r) return;
  while (r->textures) { Texture *t = r->textures; r->textures = t->next; free(t->file); free(t); }
  if (systemRenderer == r) systemRenderer = NULL;
  free(r->provider);
  free(r->quads);
  free(r->id.s);
  free(r);
}

void delete_Renderer(Renderer *r) { delete_renderer(r); }

void Renderer_addQuad(Renderer *r, Rect *dest, float z, Texture *tex, Rect *texRect, ColourRect *colours, int split) {
  NEED(dest, ); NEED(texRect, ); NEED(colours, );
  if (!r->queueing) { r->rendered++; return; }
  if (r->count == r->cap) {
    r->cap = r->cap ? r->cap * 2 : 16;
    r->quads = realloc(r->quads, r->cap * sizeof *r->quads);
  }
  Quad q = { *dest, z, tex, *texRect, *colours, split };
  r->quads[r->count++] = q;
}

void Renderer_doRender(Renderer *r) { r->rendered += r->count; r->count = 0; }
void Renderer_clearRenderList(Renderer *r) { r->count = 0; }
void Renderer_setQueueingEnabled(Renderer *r, int setting) { r->queueing = setting != 0; }
int Renderer_isQueueingEnabled(Renderer *r) { return r->queueing; }

static Texture *new_texture(Renderer *r, const char *file, float w, float h) {
  Texture *t = calloc(1, sizeof *t);
  t->owner = r; t->file = dup(file); t->w = w; t->h = h;
  t->next = r->textures; r->textures = t;
  return t;
}

/* Loads nothing: the file must exist, and a PNG gives its size from its header. */
static Texture *load_texture(Renderer *r, const char *filename) {
  unsigned char h[24] = { 0 };
  FILE *f = fopen(filename, "rb");
  if (!f) { raise("Renderer::createTexture - could not open texture file '%s'.", filename); return NULL; }
  size_t n = fread(h, 1, sizeof h, f);
  fclose(f);
  int png = n == sizeof h && memcmp(h + 1, "PNG", 3) == 0 && memcmp(h + 12, "IHDR", 4) == 0;
  float w = png ? (float)((h[16] << 24) | (h[17] << 16) | (h[18] << 8) | h[19]) : 0;
  float ht = png ? (float)((h[20] << 24) | (h[21] << 16) | (h[22] << 8) | h[23]) : 0;
  return new_texture(r, filename, w, ht);
}

Texture *Renderer_createTexture__SWIG_0(Renderer *r) { return new_texture(r, NULL, 0, 0); }
Texture *Renderer_createTexture__SWIG_1(Renderer *r, String *filename, String *resourceGroup) {
  NEED(filename, NULL); NEED(resourceGroup, NULL);
  return load_texture(r, filename->s);
}
Texture *Renderer_createTexture__SWIG_2(Renderer *r, float size) { return new_texture(r, NULL, size, size); }

void Renderer_destroyTexture(Renderer *r, Texture *t) {
  for (Texture **p = &r->textures; *p; p = &(*p)->next)
    if (*p == t) { *p = t->next; free(t->file); free(t); return; }
}

void Renderer_destroyAllTextures(Renderer *r) {
  while (r->textures) Renderer_destroyTexture(r, r->textures);
}

float Renderer_getWidth(Renderer *r) { return r->size.w; }
float Renderer_getHeight(Renderer *r) { return r->size.h; }
Size *Renderer_getSize(Renderer *r) { return copy(&r->size, sizeof r->size); }
Rect *Renderer_getRect(Renderer *r) { return new_rect(0, 0, r->size.w, r->size.h); }
unsigned int Renderer_getMaxTextureSize(Renderer *r) { return 4096; }
unsigned int Renderer_getHorzScreenDPI(Renderer *r) { return 96; }
unsigned int Renderer_getVertScreenDPI(Renderer *r) { return 96; }
void Renderer_resetZValue(Renderer *r) { r->z = zInitial; }
void Renderer_advanceZValue(Renderer *r) { r->z -= zElementStep; }
float Renderer_getCurrentZ(Renderer *r) { return r->z; }
float Renderer_getZLayer(Renderer *r, unsigned int layer) { return r->z - layer * zLayerStep; }
String *Renderer_getIdentifierString(Renderer *r) { return &r->id; }
ResourceProvider *Renderer_createResourceProvider(Renderer *r) {
  if (!r->provider) r->provider = calloc(1, sizeof *r->provider);
  return r->provider;
}

/* DirectedRenderer: calls the function given for a method, else does the renderer's own work */
UPCAST(DirectedRenderer)
void delete_DirectedRenderer(Renderer *r) { delete_renderer(r); }
void DirectedRenderer_SetdoRenderDirector(Renderer *r, void (*fn)(void)) { r->doRenderDirector = fn; }
void DirectedRenderer_SetclearRenderListDirector(Renderer *r, void (*fn)(void)) { r->clearRenderListDirector = fn; }
void DirectedRenderer_SetsetQueueingEnabledDirector(Renderer *r, void (*fn)(int)) { r->setQueueingEnabledDirector = fn; }
void DirectedRenderer_doRender(Renderer *r) {
  if (r->doRenderDirector) r->doRenderDirector(); else Renderer_doRender(r);
}
void DirectedRenderer_clearRenderList(Renderer *r) {
  if (r->clearRenderListDirector) r->clearRenderListDirector(); else Renderer_clearRenderList(r);
}
void DirectedRenderer_setQueueingEnabled(Renderer *r, int setting) {
  if (r->setQueueingEnabledDirector) r->setQueueingEnabledDirector(setting); else Renderer_setQueueingEnabled(r, setting);
}

/* ---- imagesets ---- */

struct Image { char *name; Rect area; Vector2 offset; };
typedef struct Imageset {
  String name;
  Texture *texture;
  Image **images; int count, cap;
  int autoScaled;
  Size native, display;
  struct Imageset *next;
} Imageset;

static float horz_scale(Imageset *s) {
  return (s->autoScaled && s->native.w > 0 && s->display.w > 0) ? s->display.w / s->native.w : 1;
}
static float vert_scale(Imageset *s) {
  return (s->autoScaled && s->native.h > 0 && s->display.h > 0) ? s->display.h / s->native.h : 1;
}

static Image *find_image(Imageset *s, const char *name) {
  for (int i = 0; i < s->count; i++)
    if (strcmp(s->images[i]->name, name) == 0) return s->images[i];
  return NULL;
}

static Image *get_image(Imageset *s, String *name) {
  NEED(name, NULL);
  Image *img = find_image(s, name->s);
  if (!img) raise("Imageset::getImage - Imageset '%s' has no image '%s'.", s->name.s, name->s);
  return img;
}

static void define_image(Imageset *s, const char *name, Rect area, Vector2 offset) {
  if (find_image(s, name)) {
    raise("Imageset::defineImage - Imageset '%s' already has an image '%s'.", s->name.s, name);
    return;
  }
  if (s->count == s->cap) {
    s->cap = s->cap ? s->cap * 2 : 8;
    s->images = realloc(s->images, s->cap * sizeof *s->images);
  }
  Image *img = calloc(1, sizeof *img);
  img->name = dup(name); img->area = area; img->offset = offset;
  s->images[s->count++] = img;
}

static Imageset *new_imageset(const char *name, Texture *texture) {
  Imageset *s = calloc(1, sizeof *s);
  s->name.s = dup(name);
  s->texture = texture;
  if (systemRenderer) s->native = s->display = systemRenderer->size;
  return s;
}

void Imageset_undefineAllImages(Imageset *s) {
  for (int i = 0; i < s->count; i++) { free(s->images[i]->name); free(s->images[i]); }
  s->count = 0;
}

void delete_Imageset(Imageset *s) {
  Imageset_undefineAllImages(s);
  free(s->images);
  free(s->name.s);
  free(s);
}

Texture *Imageset_getTexture(Imageset *s) { return s->texture; }
String *Imageset_getName(Imageset *s) { return &s->name; }
unsigned int Imageset_getImageCount(Imageset *s) { return s->count; }
int Imageset_isImageDefined(Imageset *s, String *name) { NEED(name, 0); return find_image(s, name->s) != NULL; }
Image *Imageset_getImage(Imageset *s, String *name) { return get_image(s, name); }

void Imageset_undefineImage(Imageset *s, String *name) {
  NEED(name, );
  for (int i = 0; i < s->count; i++)
    if (strcmp(s->images[i]->name, name->s) == 0) {
      free(s->images[i]->name); free(s->images[i]);
      s->images[i] = s->images[--s->count];
      return;
    }
}

float Imageset_getImageWidth(Imageset *s, String *name) {
  Image *i = get_image(s, name);
  return i ? (i->area.r - i->area.l) * horz_scale(s) : 0;
}
float Imageset_getImageHeight(Imageset *s, String *name) {
  Image *i = get_image(s, name);
  return i ? (i->area.b - i->area.t) * vert_scale(s) : 0;
}
Size *Imageset_getImageSize(Imageset *s, String *name) {
  Image *i = get_image(s, name);
  return i ? new_size((i->area.r - i->area.l) * horz_scale(s), (i->area.b - i->area.t) * vert_scale(s)) : new_size(0, 0);
}
float Imageset_getImageOffsetX(Imageset *s, String *name) { Image *i = get_image(s, name); return i ? i->offset.x * horz_scale(s) : 0; }
float Imageset_getImageOffsetY(Imageset *s, String *name) { Image *i = get_image(s, name); return i ? i->offset.y * vert_scale(s) : 0; }
Vector2 *Imageset_getImageOffset(Imageset *s, String *name) {
  Image *i = get_image(s, name);
  Vector2 v = { i ? i->offset.x * horz_scale(s) : 0, i ? i->offset.y * vert_scale(s) : 0 };
  return copy(&v, sizeof v);
}

void Imageset_defineImage__SWIG_0(Imageset *s, String *name, Vector2 *position, Size *size, Vector2 *offset) {
  NEED(name, ); NEED(position, ); NEED(size, ); NEED(offset, );
  Rect area = { position->x, position->y, position->x + size->w, position->y + size->h };
  define_image(s, name->s, area, *offset);
}
void Imageset_defineImage__SWIG_1(Imageset *s, String *name, Rect *rect, Vector2 *offset) {
  NEED(name, ); NEED(rect, ); NEED(offset, );
  define_image(s, name->s, *rect, *offset);
}

/* Queues the dest area, clipped, in the renderer of the imageset's texture. */
static void draw(Imageset *s, Rect *src, Rect *dest, float z, Rect *clip, Colour *tl, Colour *tr, Colour *bl, Colour *br, int split) {
  NEED(src, ); NEED(dest, ); NEED(clip, );
  if (!s->texture) { raise("Imageset::draw - Imageset '%s' has no texture.", s->name.s); return; }
  Rect d = *dest;
  if (d.l < clip->l) d.l = clip->l;
  if (d.t < clip->t) d.t = clip->t;
  if (d.r > clip->r) d.r = clip->r;
  if (d.b > clip->b) d.b = clip->b;
  if (d.r <= d.l || d.b <= d.t) return;
  float tw = s->texture->w > 0 ? s->texture->w : 1, th = s->texture->h > 0 ? s->texture->h : 1;
  Rect tex = { src->l / tw, src->t / th, src->r / tw, src->b / th };
  ColourRect cols = { tl ? *tl : defaultTextColour, tr ? *tr : defaultTextColour, bl ? *bl : defaultTextColour, br ? *br : defaultTextColour };
  Renderer_addQuad(s->texture->owner, &d, z, s->texture, &tex, &cols, split);
}

void Imageset_draw__SWIG_0(Imageset *s, Rect *src, Rect *dest, float z, Rect *clip, ColourRect *c, int split) {
  NEED(c, );
  draw(s, src, dest, z, clip, &c->tl, &c->tr, &c->bl, &c->br, split);
}
void Imageset_draw__SWIG_1(Imageset *s, Rect *src, Rect *dest, float z, Rect *clip, Colour *tl, Colour *tr, Colour *bl, Colour *br, int split) {
  NEED(tl, ); NEED(tr, ); NEED(bl, ); NEED(br, );
  draw(s, src, dest, z, clip, tl, tr, bl, br, split);
}
void Imageset_draw__SWIG_2(Imageset *s, Rect *src, Rect *dest, float z, Rect *clip, Colour *tl, Colour *tr, Colour *bl, Colour *br) {
  NEED(tl, ); NEED(tr, ); NEED(bl, ); NEED(br, );
  draw(s, src, dest, z, clip, tl, tr, bl, br, 0);
}
void Imageset_draw__SWIG_3(Imageset *s, Rect *src, Rect *dest, float z, Rect *clip, Colour *tl, Colour *tr, Colour *bl) {
  NEED(tl, ); NEED(tr, ); NEED(bl, );
  draw(s, src, dest, z, clip, tl, tr, bl, NULL, 0);
}
void Imageset_draw__SWIG_4(Imageset *s, Rect *src, Rect *dest, float z, Rect *clip, Colour *tl, Colour *tr) {
  NEED(tl, ); NEED(tr, );
  draw(s, src, dest, z, clip, tl, tr, NULL, NULL, 0);
}
void Imageset_draw__SWIG_5(Imageset *s, Rect *src, Rect *dest, float z, Rect *clip, Colour *tl) {
  NEED(tl, );
  draw(s, src, dest, z, clip, tl, NULL, NULL, NULL, 0);
}
void Imageset_draw__SWIG_6(Imageset *s, Rect *src, Rect *dest, float z, Rect *clip) {
  draw(s, src, dest, z, clip, NULL, NULL, NULL, NULL, 0);
}

int Imageset_isAutoScaled(Imageset *s) { return s->autoScaled; }
Size *Imageset_getNativeResolution(Imageset *s) { return copy(&s->native, sizeof s->native); }
void Imageset_setAutoScalingEnabled(Imageset *s, int setting) { s->autoScaled = setting != 0; }
void Imageset_setNativeResolution(Imageset *s, Size *size) { NEED(size, ); s->native = *size; }
void Imageset_notifyScreenResolution(Imageset *s, Size *size) { NEED(size, ); s->display = *size; }

static void write_imageset(Imageset *s, Stream *st) {
  stream_printf(st, "<?xml version=\"1.0\" ?>\n<Imageset Name=\"%s\" Imagefile=\"%s\" NativeHorzRes=\"%g\" NativeVertRes=\"%g\" AutoScaled=\"%s\">\n",
                s->name.s, s->texture && s->texture->file ? s->texture->file : "", s->native.w, s->native.h, s->autoScaled ? "true" : "false");
  for (int i = 0; i < s->count; i++) {
    Image *m = s->images[i];
    stream_printf(st, "  <Image Name=\"%s\" XPos=\"%g\" YPos=\"%g\" Width=\"%g\" Height=\"%g\" XOffset=\"%g\" YOffset=\"%g\" />\n",
                  m->name, m->area.l, m->area.t, m->area.r - m->area.l, m->area.b - m->area.t, m->offset.x, m->offset.y);
  }
  stream_printf(st, "</Imageset>\n");
}

void Imageset_writeXMLToStream(Imageset *s, Stream *st) { NEED(st, ); write_imageset(s, st); }

/* ---- imageset manager: imagesets kept by name ---- */

typedef struct { Imageset *sets; } ImagesetManager;
static ImagesetManager *singleton;

ImagesetManager *new_ImagesetManager(void) {
  ImagesetManager *m = calloc(1, sizeof *m);
  if (!singleton) singleton = m;
  return m;
}

void ImagesetManager_destroyAllImagesets(ImagesetManager *m) {
  while (m->sets) { Imageset *s = m->sets; m->sets = s->next; delete_Imageset(s); }
}

void delete_ImagesetManager(ImagesetManager *m) {
  ImagesetManager_destroyAllImagesets(m);
  if (singleton == m) singleton = NULL;
  free(m);
}

ImagesetManager *ImagesetManager_getSingleton(void) { return singleton; }
ImagesetManager *ImagesetManager_getSingletonPtr(void) { return singleton; }

static Imageset *find_imageset(ImagesetManager *m, const char *name) {
  for (Imageset *s = m->sets; s; s = s->next)
    if (strcmp(s->name.s, name) == 0) return s;
  return NULL;
}

static Imageset *add_imageset(ImagesetManager *m, const char *name, Texture *texture) {
  if (find_imageset(m, name)) {
    raise("ImagesetManager::createImageset - there is already an imageset '%s'.", name);
    return NULL;
  }
  Imageset *s = new_imageset(name, texture);
  s->next = m->sets; m->sets = s;
  return s;
}

Imageset *ImagesetManager_createImageset__SWIG_0(ImagesetManager *m, String *name, Texture *texture) {
  NEED(name, NULL);
  return add_imageset(m, name->s, texture);
}

/* Reads the value of key="..." within [tag, end) into out. */
static int attribute(const char *tag, const char *end, const char *key, char *out, size_t n) {
  char pat[64];
  snprintf(pat, sizeof pat, " %s=\"", key);
  const char *p = strstr(tag, pat);
  if (!p || p >= end) return 0;
  p += strlen(pat);
  const char *q = strchr(p, '"');
  size_t len = (size_t)(q - p) < n - 1 ? (size_t)(q - p) : n - 1;
  memcpy(out, p, len); out[len] = 0;
  return 1;
}

static float number(const char *tag, const char *end, const char *key) {
  char v[64];
  return attribute(tag, end, key, v, sizeof v) ? (float)atof(v) : 0;
}

/* Reads an imageset file as written by writeXMLToStream; a relative image file is taken from its folder. */
static Imageset *load_imageset(ImagesetManager *m, const char *filename) {
  FILE *f = fopen(filename, "rb");
  if (!f) { raise("ImagesetManager::createImageset - could not open imageset file '%s'.", filename); return NULL; }
  fseek(f, 0, SEEK_END);
  long size = ftell(f);
  fseek(f, 0, SEEK_SET);
  char *xml = calloc(1, size + 1);
  fread(xml, 1, size, f);
  fclose(f);
  Imageset *s = NULL;
  char name[256], file[512], path[1024];
  char *tag = strstr(xml, "<Imageset "), *end = tag ? strchr(tag, '>') : NULL;
  if (!end || !attribute(tag, end, "Name", name, sizeof name)) {
    raise("ImagesetManager::createImageset - '%s' holds no named Imageset element.", filename);
  } else if ((s = add_imageset(m, name, NULL))) {
    if (attribute(tag, end, "Imagefile", file, sizeof file) && file[0] && systemRenderer) {
      const char *slash = strrchr(filename, '/');
      snprintf(path, sizeof path, "%.*s%s", slash && file[0] != '/' ? (int)(slash - filename + 1) : 0, filename, file);
      s->texture = load_texture(systemRenderer, path);
    }
    s->native.w = number(tag, end, "NativeHorzRes");
    s->native.h = number(tag, end, "NativeVertRes");
    s->autoScaled = attribute(tag, end, "AutoScaled", file, sizeof file) && strcmp(file, "true") == 0;
    for (tag = strstr(end, "<Image "); tag; tag = strstr(end, "<Image ")) {
      end = strchr(tag, '>');
      float x = number(tag, end, "XPos"), y = number(tag, end, "YPos");
      Rect area = { x, y, x + number(tag, end, "Width"), y + number(tag, end, "Height") };
      Vector2 offset = { number(tag, end, "XOffset"), number(tag, end, "YOffset") };
      if (attribute(tag, end, "Name", name, sizeof name)) define_image(s, name, area, offset);
    }
  }
  free(xml);
  return s;
}

Imageset *ImagesetManager_createImageset__SWIG_1(ImagesetManager *m, String *filename, String *resourceGroup) {
  NEED(filename, NULL); NEED(resourceGroup, NULL);
  return load_imageset(m, filename->s);
}
Imageset *ImagesetManager_createImageset__SWIG_2(ImagesetManager *m, String *filename) {
  NEED(filename, NULL);
  return load_imageset(m, filename->s);
}

/* One image, "full_image", covering the whole texture made from the file. */
Imageset *ImagesetManager_createImagesetFromImageFile__SWIG_0(ImagesetManager *m, String *name, String *filename, String *resourceGroup) {
  NEED(name, NULL); NEED(filename, NULL); NEED(resourceGroup, NULL);
  if (!systemRenderer) { raise("ImagesetManager::createImagesetFromImageFile - there is no renderer."); return NULL; }
  if (find_imageset(m, name->s)) { raise("ImagesetManager::createImagesetFromImageFile - there is already an imageset '%s'.", name->s); return NULL; }
  Texture *t = load_texture(systemRenderer, filename->s);
  if (!t) return NULL;
  Imageset *s = add_imageset(m, name->s, t);
  Rect area = { 0, 0, t->w, t->h };
  Vector2 none = { 0, 0 };
  define_image(s, "full_image", area, none);
  return s;
}
Imageset *ImagesetManager_createImagesetFromImageFile__SWIG_1(ImagesetManager *m, String *name, String *filename) {
  String group = { "" };
  return ImagesetManager_createImagesetFromImageFile__SWIG_0(m, name, filename, &group);
}

void ImagesetManager_destroyImageset__SWIG_1(ImagesetManager *m, Imageset *s) {
  for (Imageset **p = &m->sets; *p; p = &(*p)->next)
    if (*p == s) { *p = s->next; delete_Imageset(s); return; }
}
void ImagesetManager_destroyImageset__SWIG_0(ImagesetManager *m, String *name) {
  NEED(name, );
  Imageset *s = find_imageset(m, name->s);
  if (s) ImagesetManager_destroyImageset__SWIG_1(m, s);
}

static Imageset *get_imageset(ImagesetManager *m, String *name) {
  NEED(name, NULL);
  Imageset *s = find_imageset(m, name->s);
  if (!s) raise("ImagesetManager::getImageset - there is no imageset '%s'.", name->s);
  return s;
}

Imageset *ImagesetManager_getImageset(ImagesetManager *m, String *name) { return get_imageset(m, name); }
int ImagesetManager_isImagesetPresent(ImagesetManager *m, String *name) { NEED(name, 0); return find_imageset(m, name->s) != NULL; }
void ImagesetManager_notifyScreenResolution(ImagesetManager *m, Size *size) {
  NEED(size, );
  for (Imageset *s = m->sets; s; s = s->next) s->display = *size;
}
void ImagesetManager_writeImagesetToStream(ImagesetManager *m, String *name, Stream *st) {
  NEED(st, );
  Imageset *s = get_imageset(m, name);
  if (s) write_imageset(s, st);
}

/* ---- FrameWindow ---- */

UPCAST(FrameWindow) DELETE_WINDOW(FrameWindow)
NAMESPACE(FrameWindow) EVENT(FrameWindow, RollupToggled) EVENT(FrameWindow, CloseClicked)
float FrameWindow_DefaultSizingBorderSize_get(void) { return 8; }
void FrameWindow_initialise(Window *w) { w->initialised = 1; }
int FrameWindow_isSizingEnabled(Window *w) { return w->sizing; }
int FrameWindow_isFrameEnabled(Window *w) { return w->frame; }
int FrameWindow_isTitleBarEnabled(Window *w) { return w->titleBar; }
int FrameWindow_isCloseButtonEnabled(Window *w) { return w->closeButton; }
int FrameWindow_isRollupEnabled(Window *w) { return w->rollup; }
int FrameWindow_isRolledup(Window *w) { return w->rolledUp; }
float FrameWindow_getSizingBorderThickness(Window *w) { return w->border; }
void FrameWindow_setSizingEnabled(Window *w, int setting) { w->sizing = setting != 0; }
void FrameWindow_setFrameEnabled(Window *w, int setting) { w->frame = setting != 0; }
void FrameWindow_setTitleBarEnabled(Window *w, int setting) { w->titleBar = setting != 0; }
void FrameWindow_setCloseButtonEnabled(Window *w, int setting) { w->closeButton = setting != 0; }
void FrameWindow_toggleRollup(Window *w) {
  if (!w->rollup) return;
  w->rolledUp = !w->rolledUp;
  fire(w, "RollupToggled");
}
void FrameWindow_setRollupEnabled(Window *w, int setting) {
  if (!setting && w->rolledUp) FrameWindow_toggleRollup(w);
  w->rollup = setting != 0;
}
void FrameWindow_setSizingBorderThickness(Window *w, float pixels) { w->border = pixels; }

/* Fonts are records by name, made when first named. */
void FrameWindow_setTitlebarFont__SWIG_0(Window *w, String *name) {
  NEED(name, );
  Font *f = fonts;
  while (f && strcmp(f->name, name->s) != 0) f = f->next;
  if (!f) { f = calloc(1, sizeof *f); f->name = dup(name->s); f->next = fonts; fonts = f; }
  w->font = f;
}
void FrameWindow_setTitlebarFont__SWIG_1(Window *w, Font *font) { w->font = font; }
Font *FrameWindow_getTitlebarFont(Window *w) { return w->font; }

void FrameWindow_offsetPixelPosition(Window *w, Vector2 *offset) {
  NEED(offset, );
  w->area.l += offset->x; w->area.r += offset->x;
  w->area.t += offset->y; w->area.b += offset->y;
}
int FrameWindow_isDragMovingEnabled(Window *w) { return w->dragMoving; }
void FrameWindow_setDragMovingEnabled(Window *w, int setting) { w->dragMoving = setting != 0; }
Colour *FrameWindow_getCaptionColour(Window *w) { return copy(&w->caption, sizeof w->caption); }
void FrameWindow_setCaptionColour(Window *w, Colour *col) { NEED(col, ); w->caption = *col; }
int FrameWindow_isHit(Window *w, Vector2 *position) { return Window_isHit(w, position); }

/* The sizing cursors: NS, EW, NWSE, NESW; by name they are looked up in the imageset manager. */
static void set_cursor(Window *w, int which, String *imageset, String *image) {
  NEED(imageset, ); NEED(image, );
  if (!singleton) { raise("FrameWindow - there is no ImagesetManager."); return; }
  Imageset *s = get_imageset(singleton, imageset);
  Image *i = s ? get_image(s, image) : NULL;
  if (i) w->cursor[which] = i;
}
#define CURSOR(dir, which) \
  Image *FrameWindow_get##dir##SizingCursorImage(Window *w) { return w->cursor[which]; } \
  void FrameWindow_set##dir##SizingCursorImage__SWIG_0(Window *w, Image *image) { w->cursor[which] = image; } \
  void FrameWindow_set##dir##SizingCursorImage__SWIG_1(Window *w, String *imageset, String *image) { set_cursor(w, which, imageset, image); }
CURSOR(NS, 0) CURSOR(EW, 1) CURSOR(NWSE, 2) CURSOR(NESW, 3)

/* ---- Tooltip ---- */

UPCAST(Tooltip) DELETE_WINDOW(Tooltip)
NAMESPACE(Tooltip) EVENT(Tooltip, HoverTimeChanged) EVENT(Tooltip, DisplayTimeChanged) EVENT(Tooltip, FadeTimeChanged)
EVENT(Tooltip, TooltipActive) EVENT(Tooltip, TooltipInactive)
Window *new_Tooltip(String *type, String *name) { NEED(type, NULL); NEED(name, NULL); return new_window(type->s, name->s); }
void Tooltip_setTargetWindow(Window *w, Window *target) { w->target = target; }
Window *Tooltip_getTargetWindow(Window *w) { return w->target; }
void Tooltip_resetTimer(Window *w) { w->elapsed = 0; }
float Tooltip_getHoverTime(Window *w) { return w->hoverTime; }
float Tooltip_getDisplayTime(Window *w) { return w->displayTime; }
float Tooltip_getFadeTime(Window *w) { return w->fadeTime; }
void Tooltip_setHoverTime(Window *w, float seconds) { SET_AND_FIRE(w, hoverTime, seconds, "HoverTimeChanged"); }
void Tooltip_setDisplayTime(Window *w, float seconds) { SET_AND_FIRE(w, displayTime, seconds, "DisplayTimeChanged"); }
void Tooltip_setFadeTime(Window *w, float seconds) { SET_AND_FIRE(w, fadeTime, seconds, "FadeTimeChanged"); }
/* Places the tooltip just below its target's bottom-left corner. */
void Tooltip_positionSelf(Window *w) {
  if (!w->target) return;
  float width = w->area.r - w->area.l, height = w->area.b - w->area.t;
  w->area.l = w->target->area.l; w->area.t = w->target->area.b;
  w->area.r = w->area.l + width; w->area.b = w->area.t + height;
}

/* ---- ListHeaderSegment ---- */

UPCAST(ListHeaderSegment) DELETE_WINDOW(ListHeaderSegment)
NAMESPACE(ListHeaderSegment) EVENT(ListHeaderSegment, SegmentClicked) EVENT(ListHeaderSegment, SplitterDoubleClicked)
EVENT(ListHeaderSegment, SizingSettingChanged) EVENT(ListHeaderSegment, SortDirectionChanged)
EVENT(ListHeaderSegment, MovableSettingChanged) EVENT(ListHeaderSegment, SegmentDragStart)
EVENT(ListHeaderSegment, SegmentDragStop) EVENT(ListHeaderSegment, SegmentDragPositionChanged)
EVENT(ListHeaderSegment, SegmentSized) EVENT(ListHeaderSegment, ClickableSettingChanged)
float ListHeaderSegment_DefaultSizingArea_get(void) { return 2; }
float ListHeaderSegment_SegmentMoveThreshold_get(void) { return 12; }
Window *new_ListHeaderSegment(String *type, String *name) { NEED(type, NULL); NEED(name, NULL); return new_window(type->s, name->s); }
int ListHeaderSegment_isSizingEnabled(Window *w) { return w->sizing; }
int ListHeaderSegment_getSortDirection(Window *w) { return w->sortDirection; }
int ListHeaderSegment_isDragMovingEnabled(Window *w) { return w->dragMoving; }
Vector2 *ListHeaderSegment_getDragMoveOffset(Window *w) { return &w->dragOffset; }
int ListHeaderSegment_isClickable(Window *w) { return w->clickable; }
void ListHeaderSegment_setSizingEnabled(Window *w, int setting) { SET_AND_FIRE(w, sizing, setting != 0, "SizingSettingChanged"); }
void ListHeaderSegment_setSortDirection(Window *w, int dir) { SET_AND_FIRE(w, sortDirection, dir, "SortDirectionChanged"); }
void ListHeaderSegment_setDragMovingEnabled(Window *w, int setting) { SET_AND_FIRE(w, dragMoving, setting != 0, "MovableSettingChanged"); }
void ListHeaderSegment_setClickable(Window *w, int setting) { SET_AND_FIRE(w, clickable, setting != 0, "ClickableSettingChanged"); }

/* ---- ScrolledContainer: it has no children, so their extent is empty ---- */

UPCAST(ScrolledContainer) DELETE_WINDOW(ScrolledContainer)
static String ScrolledContainer_type = { "ScrolledContainer" };
String *ScrolledContainer_WidgetTypeName_get(void) { return &ScrolledContainer_type; }
NAMESPACE(ScrolledContainer) EVENT(ScrolledContainer, ContentChanged) EVENT(ScrolledContainer, AutoSizeSettingChanged)
Window *new_ScrolledContainer(String *type, String *name) { NEED(type, NULL); NEED(name, NULL); return new_window(type->s, name->s); }
int ScrolledContainer_isContentPaneAutoSized(Window *w) { return w->autoSized; }
void ScrolledContainer_setContentPaneAutoSized(Window *w, int setting) { SET_AND_FIRE(w, autoSized, setting != 0, "AutoSizeSettingChanged"); }
Rect *ScrolledContainer_getContentArea(Window *w) { return &w->content; }
void ScrolledContainer_setContentArea(Window *w, Rect *area) {
  NEED(area, );
  if (memcmp(&w->content, area, sizeof *area) == 0) return;
  w->content = *area;
  fire(w, "ContentChanged");
}
Rect *ScrolledContainer_getChildExtentsArea(Window *w) { return new_rect(0, 0, 0, 0); }

/* ---- ItemEntry, TextItem ---- */

UPCAST(ItemEntry) DELETE_WINDOW(ItemEntry)
Size *ItemEntry_getItemPixelSize(Window *w) { return new_size(w->area.r - w->area.l, w->area.b - w->area.t); }
UPCAST(TextItem) DELETE_WINDOW(TextItem)
Colour *TextItem_DefaultTextColour_get(void) { return &defaultTextColour; }
Window *new_TextItem(String *type, String *name) { NEED(type, NULL); NEED(name, NULL); return new_window(type->s, name->s); }
int TextItem_getTextFormatting(Window *w) { return w->formatting; }
float TextItem_getTextXOffset(Window *w) { return w->xOffset; }
Colour *TextItem_getTextColour(Window *w) { return copy(&w->textColour, sizeof w->textColour); }
void TextItem_setTextFormatting(Window *w, int format) { w->formatting = format; }
void TextItem_setTextColour(Window *w, Colour *col) { NEED(col, ); w->textColour = *col; }
void TextItem_setTextXOffset(Window *w, float offset) { w->xOffset = offset; }
/* The text is indented by its x offset. */
Size *TextItem_getItemPixelSize(Window *w) { return new_size(w->area.r - w->area.l + w->xOffset, w->area.b - w->area.t); }

/* ---- DragDropEventArgs ---- */

UPCAST(DragDropEventArgs)
EventArgs *new_DragDropEventArgs(Window *w) { EventArgs *a = calloc(1, sizeof *a); a->window = w; return a; }
void delete_DragDropEventArgs(EventArgs *a) { free(a); }
void DragDropEventArgs_dragDropItem_set(EventArgs *a, Window *item) { a->dragDropItem = item; }
Window *DragDropEventArgs_dragDropItem_get(EventArgs *a) { return a->dragDropItem; }

/* ---- Event, ScriptFunctor, RenderableImage, XMLHandler ---- */

typedef struct { String name; } Named;
static Named *new_named(const char *name) { Named *n = malloc(sizeof *n); n->name.s = dup(name); return n; }
static void delete_named(Named *n) { if (n) { free(n->name.s); free(n); } }

Named *new_Event(String *name) { NEED(name, NULL); return new_named(name->s); }
void delete_Event(Named *e) { delete_named(e); }
String *Event_getName(Named *e) { return &e->name; }

Named *new_ScriptFunctor__SWIG_0(String *functionName) { NEED(functionName, NULL); return new_named(functionName->s); }
Named *new_ScriptFunctor__SWIG_1(Named *other) { NEED(other, NULL); return new_named(other->name.s); }
void delete_ScriptFunctor(Named *f) { delete_named(f); }

typedef struct { Image *image; int horz, vert, split; } RenderableImage;
RenderableImage *new_RenderableImage(void) { return calloc(1, sizeof(RenderableImage)); }
void delete_RenderableImage(RenderableImage *r) { free(r); }
void RenderableImage_setImage(RenderableImage *r, Image *image) { r->image = image; }
void RenderableImage_setHorzFormatting(RenderableImage *r, int f) { r->horz = f; }
void RenderableImage_setVertFormatting(RenderableImage *r, int f) { r->vert = f; }
void RenderableImage_setQuadSplitMode(RenderableImage *r, int mode) { r->split = mode; }
Image *RenderableImage_getImage(RenderableImage *r) { return r->image; }
int RenderableImage_getHorzFormatting(RenderableImage *r) { return r->horz; }
int RenderableImage_getVertFormatting(RenderableImage *r) { return r->vert; }
int RenderableImage_getQuadSplitMode(RenderableImage *r) { return r->split; }

/* The base handler only keeps the nesting depth of the elements it is told about. */
typedef struct { int depth; } XMLHandler;
XMLHandler *new_XMLHandler(void) { return calloc(1, sizeof(XMLHandler)); }
void delete_XMLHandler(XMLHandler *h) { free(h); }
void XMLHandler_elementStart(XMLHandler *h, String *element, void *attributes) { NEED(element, ); NEED(attributes, ); h->depth++; }
void XMLHandler_elementEnd(XMLHandler *h, String *element) { NEED(element, ); h->depth--; }

/* ---- host side: what a program embedding the GUI does itself ---- */

Window *CeguiHost_createWindow(const char *type, const char *name, float l, float t, float r, float b) {
  Window *w = new_window(type, name);
  Rect area = { l, t, r, b };
  w->area = area;
  return w;
}

/* The first renderer made becomes the system's: textures for files and imagesets use it. */
Renderer *CeguiHost_createRenderer(float width, float height) {
  Renderer *r = calloc(1, sizeof *r);
  r->size.w = width; r->size.h = height;
  r->queueing = 1;
  r->z = zInitial;
  r->id.s = dup("CeguiBindings stand-in renderer (records quads, draws nothing)");
  if (!systemRenderer) systemRenderer = r;
  return r;
}

int CeguiHost_getQueuedQuadCount(Renderer *r) { return r->count; }
int CeguiHost_getRenderedQuadCount(Renderer *r) { return r->rendered; }
Rect *CeguiHost_getQueuedQuadArea(Renderer *r, int index) { return index >= 0 && index < r->count ? &r->quads[index].dest : NULL; }
float CeguiHost_getQueuedQuadZ(Renderer *r, int index) { return index >= 0 && index < r->count ? r->quads[index].z : 0; }
Stream *CeguiHost_createStream(void) { return calloc(1, sizeof(Stream)); }
char *CeguiHost_getStreamText(Stream *st) { return dup(st->buf ? st->buf : ""); }
