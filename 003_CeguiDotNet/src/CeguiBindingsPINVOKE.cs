/*
 * Declares every native entry of the CeguiBindings library that the wrapper classes call, grouped
 * by native class: constructors returning bare pointers, delete_ entries, upcasts, instance calls
 * taking the wrapped object's HandleRef first, and static _get entries that take no handle. The
 * error bridge is set up once, the first time any member of the class is touched: the static
 * helper field forces the callbacks to be registered before the first native call. Each thread's
 * error slot holds at most one exception, so a pending exception must be retrieved before that
 * thread's next native error, or Set throws instead of storing it.
 */
namespace CeguiDotNet {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Intermediary class: one native entry point of CeguiBindings per wrapper call, plus the pending
/// exception support that carries native errors back to the calling wrapper.
/// </summary>
class CeguiBindingsPINVOKE {

  /// <summary>
  /// Holds the two managed callbacks given to native code and registers them from its static
  /// constructor; an instance carries no fields of its own.
  /// </summary>
  protected class SWIGExceptionHelper {

    /// <summary>
    /// These are the shapes native code calls back with: a message alone, or a message plus the
    /// name of the parameter that was null.
    /// </summary>
    public delegate void ExceptionDelegate(string message);
    public delegate void ExceptionArgumentDelegate(string message, string paramName);

    /// <summary>
    /// These are static fields so the delegates stay reachable for as long as native code may call
    /// them; a delegate reclaimed by the garbage collector would leave native code holding a dead
    /// function pointer.
    /// </summary>
    static ExceptionDelegate applicationDelegate = new ExceptionDelegate(SetPendingApplicationException);
    static ExceptionArgumentDelegate argumentNullDelegate = new ExceptionArgumentDelegate(SetPendingArgumentNullException);

    /// <summary>
    /// Gives both callbacks to the native library so it can report errors by calling them.
    /// </summary>
    [DllImport("CeguiBindings")]
    public static extern void SWIGRegisterExceptionCallbacks_CeguiBindings(ExceptionDelegate applicationDelegate, ExceptionArgumentDelegate argumentNullDelegate);

    /// <summary>
    /// Attaches any exception already pending on this thread as the inner exception. Retrieve also
    /// clears the slot first, so the Set that follows does not hit its already-pending check; with
    /// nothing pending the inner exception is null.
    /// </summary>
    static void SetPendingApplicationException(string message) {
      SWIGPendingException.Set(new System.ApplicationException(message, SWIGPendingException.Retrieve()));
    }

    /// <summary>
    /// The earlier exception survives only as text appended to the message. For example, message
    /// "value is null" with an earlier exception whose message is "bad size" becomes "value is null
    /// Inner Exception: bad size". Retrieve empties the slot before Set, as in the application
    /// case.
    /// </summary>
    static void SetPendingArgumentNullException(string message, string paramName) {
      Exception e = SWIGPendingException.Retrieve();
      if (e != null) message = message + " Inner Exception: " + e.Message;
      SWIGPendingException.Set(new System.ArgumentNullException(paramName, message));
    }

    /// <summary>
    /// Runs once, before the helper type is first used, and is the only place the callbacks are
    /// passed to native code.
    /// </summary>
    static SWIGExceptionHelper() {
      SWIGRegisterExceptionCallbacks_CeguiBindings(applicationDelegate, argumentNullDelegate);
    }
  }

  /// <summary>
  /// Creating this instance forces the helper's static constructor, and with it callback
  /// registration, to run while the outer class's static fields are initialised.
  /// </summary>
  protected static SWIGExceptionHelper swigExceptionHelper = new SWIGExceptionHelper();

  /// <summary>
  /// One pending exception per thread, set by the native callbacks during a call and thrown by the
  /// wrapper once the call has returned.
  /// </summary>
  public class SWIGPendingException {
    /// <summary>
    /// Each thread has its own slot, so an error raised during a native call on one thread is
    /// visible only on that thread. The initialiser runs for one thread only, but every other
    /// thread's slot also starts as null by default.
    /// </summary>
    [ThreadStatic]
    private static Exception pendingException = null;
    /// <summary>
    /// This count is not per-thread: it totals pending exceptions across all threads and is changed
    /// only under a lock on the CeguiBindingsPINVOKE type object. Pending and Retrieve check it
    /// before reading the thread-local slot.
    /// </summary>
    private static int numExceptionsPending = 0;

    /// <summary>
    /// Returns true only when the shared count is above zero and this thread's own slot is set. For
    /// example, with one exception pending on another thread the count is 1 but this thread's slot
    /// is null, so the result is false. Reading it clears nothing.
    /// </summary>
    public static bool Pending {
      get {
        bool pending = false;
        if (numExceptionsPending > 0)
          if (pendingException != null)
            pending = true;
        return pending;
      } 
    }

    /// <summary>
    /// Refuses to overwrite. If this thread already holds an exception, it throws a FATAL
    /// ApplicationException that names the old one and carries the new one as inner, leaving both
    /// the slot and the count unchanged. Otherwise it stores e and adds one to the shared count.
    /// </summary>
    public static void Set(Exception e) {
      if (pendingException != null)
        throw new ApplicationException("FATAL: An earlier pending exception from unmanaged code was missed and thus not thrown (" + pendingException.ToString() + ")", e);
      pendingException = e;
      // The count is shared between threads, so the increment is locked; the slot write above
      // needs no lock because only this thread sees it.
      lock(typeof(CeguiBindingsPINVOKE)) {
        numExceptionsPending++;
      }
    }

    /// <summary>
    /// Returns this thread's pending exception, clears the slot and decrements the shared count, so
    /// a second call returns null. When this thread has nothing pending, it returns null without
    /// touching the count, even if other threads have exceptions pending.
    /// </summary>
    public static Exception Retrieve() {
      Exception e = null;
      if (numExceptionsPending > 0) {
        if (pendingException != null) {
          e = pendingException;
          pendingException = null;
          lock(typeof(CeguiBindingsPINVOKE)) {
            numExceptionsPending--;
          }
        }
      }
      return e;
    }
  }

  /// <summary>
  /// An explicit static constructor, even an empty one, makes the static field initialisers run on
  /// first access to the class rather than at a time the runtime picks. That puts callback
  /// registration just before the first call made through this class.
  /// </summary>
  static CeguiBindingsPINVOKE() {
  }

  /// <summary>
  /// new_String builds a native string from a managed one and returns a bare pointer; delete_String
  /// is its release entry, and String_c_str copies the text back into a managed string.
  /// </summary>
  [DllImport("CeguiBindings")]
  public static extern IntPtr new_String(string jarg1);
  [DllImport("CeguiBindings")]
  public static extern void delete_String(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern string String_c_str(HandleRef jarg1);

  /// <summary>
  /// Builds a native handler from an existing wrapped object and a managed string, returning a bare
  /// pointer that a wrapper must adopt.
  /// </summary>
  [DllImport("CeguiBindings")]
  public static extern IntPtr new_EventHandler(HandleRef jarg1, string jarg2);
  [DllImport("CeguiBindings")]
  public static extern void delete_EventHandler(HandleRef jarg1);
  /// <summary>
  /// The delegate is marshaled to a native function pointer, so the caller must keep it referenced
  /// for as long as the handler may fire, as the exception helper does with its static fields.
  /// </summary>
  [DllImport("CeguiBindings")]
  public static extern void EventHandler_SetCallback(HandleRef jarg1, CeguiEventDelegate jarg2);
  [DllImport("CeguiBindings")]
  public static extern IntPtr EventHandler_GetWindowEventArgs(HandleRef jarg1);

  [DllImport("CeguiBindings")]
  public static extern void delete_Window(HandleRef jarg1);
  /// <summary>
  /// Passing the wrapper's HandleRef keeps the managed wrapper reachable until the native call
  /// returns, so its finalizer cannot run Dispose and delete the native object in the middle of the
  /// call.
  /// </summary>
  [DllImport("CeguiBindings")]
  public static extern void Window_initialise(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern bool Window_isHit(HandleRef jarg1, HandleRef jarg2);
  /// <summary>
  /// Converts a pointer to the derived native object into the pointer its base wrapper expects. It
  /// takes and returns IntPtr rather than HandleRef because it runs inside the wrapper constructor,
  /// before any handle exists. ButtonBase passes the result to its Window base and keeps the
  /// original cPtr for its own calls.
  /// </summary>
  [DllImport("CeguiBindings")]
  public static extern IntPtr ButtonBaseUpcast(IntPtr objectRef);
  /// <summary>
  /// ButtonBase.Dispose calls this only when the wrapper owns the native object and its pointer is
  /// non-zero, then clears its ownership flag so a later finalizer pass does not delete again.
  /// </summary>
  [DllImport("CeguiBindings")]
  public static extern void delete_ButtonBase(HandleRef jarg1);
  /// <summary>
  /// Follows the same upcast-in-constructor, delete-on-dispose pairing as ButtonBase.
  /// </summary>
  [DllImport("CeguiBindings")]
  public static extern IntPtr DragContainerUpcast(IntPtr objectRef);
  [DllImport("CeguiBindings")]
  public static extern void delete_DragContainer(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern void delete_WindowEventArgs(HandleRef jarg1);

  /// <summary>
  /// Each new_ entry returns a bare pointer to a fresh native object. A wrapper constructor such as
  /// the CEGUIVector2 one passes true as its ownership flag, so that Dispose later calls the
  /// matching delete_ entry exactly once.
  /// </summary>
  [DllImport("CeguiBindings")]
  public static extern IntPtr new_Size(float jarg1, float jarg2);
  [DllImport("CeguiBindings")]
  public static extern void delete_Size(HandleRef jarg1);
  /// <summary>
  /// Field getters read one float from the native object on each call and nothing is cached on the
  /// managed side, so each read crosses into native code, as CEGUIVector2.d_x does.
  /// </summary>
  [DllImport("CeguiBindings")]
  public static extern float Size_d_width_get(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern float Size_d_height_get(HandleRef jarg1);
  /// <summary>
  /// new_Rect takes its four floats positionally; the four getters below read the stored values
  /// back one at a time.
  /// </summary>
  [DllImport("CeguiBindings")]
  public static extern IntPtr new_Rect(float jarg1, float jarg2, float jarg3, float jarg4);
  [DllImport("CeguiBindings")]
  public static extern void delete_Rect(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern float Rect_d_left_get(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern float Rect_d_top_get(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern float Rect_d_right_get(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern float Rect_d_bottom_get(HandleRef jarg1);
  /// <summary>
  /// These are the entries CEGUIVector2 uses: its float constructor calls new_CEGUIVector2 and owns
  /// the result, and its d_x and d_y properties call the two getters.
  /// </summary>
  [DllImport("CeguiBindings")]
  public static extern IntPtr new_CEGUIVector2(float jarg1, float jarg2);
  [DllImport("CeguiBindings")]
  public static extern void delete_CEGUIVector2(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern float CEGUIVector2_d_x_get(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern float CEGUIVector2_d_y_get(HandleRef jarg1);
  /// <summary>
  /// The colour crosses in both directions as a single uint; no packing or unpacking happens on the
  /// managed side.
  /// </summary>
  [DllImport("CeguiBindings")]
  public static extern IntPtr new_colour(uint jarg1);
  [DllImport("CeguiBindings")]
  public static extern void delete_colour(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern uint colour_getARGB(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern IntPtr new_ColourRect(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern void delete_ColourRect(HandleRef jarg1);

  [DllImport("CeguiBindings")]
  public static extern IntPtr CheckboxUpcast(IntPtr objectRef);
  [DllImport("CeguiBindings")]
  public static extern void delete_Checkbox(HandleRef jarg1);
  /// <summary>
  /// Static _get entries take no handle, so what they return does not depend on any instance; they
  /// hand back a bare pointer, not a managed value.
  /// </summary>
  [DllImport("CeguiBindings")]
  public static extern IntPtr Checkbox_EventNamespace_get();
  [DllImport("CeguiBindings")]
  public static extern IntPtr Checkbox_EventCheckStateChanged_get();
  [DllImport("CeguiBindings")]
  public static extern bool Checkbox_isSelected(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern void Checkbox_setSelected(HandleRef jarg1, bool jarg2);
  /// <summary>
  /// Returns the event name as a managed string, unlike the pointer-returning _get entries above,
  /// and is reached through an instance handle rather than statically.
  /// </summary>
  [DllImport("CeguiBindings")]
  public static extern string Checkbox_GetEventCheckStateChangedName(HandleRef jarg1);

  [DllImport("CeguiBindings")]
  public static extern IntPtr DirectedRendererUpcast(IntPtr objectRef);
  [DllImport("CeguiBindings")]
  public static extern void delete_DirectedRenderer(HandleRef jarg1);
  /// <summary>
  /// Each Set...Director entry takes its second argument as a raw IntPtr rather than a HandleRef,
  /// and sits beside the plain call of the same name: doRender, clearRenderList and
  /// setQueueingEnabled.
  /// </summary>
  [DllImport("CeguiBindings")]
  public static extern void DirectedRenderer_SetdoRenderDirector(HandleRef jarg1, IntPtr jarg2);
  [DllImport("CeguiBindings")]
  public static extern void DirectedRenderer_doRender(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern void DirectedRenderer_SetclearRenderListDirector(HandleRef jarg1, IntPtr jarg2);
  [DllImport("CeguiBindings")]
  public static extern void DirectedRenderer_clearRenderList(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern void DirectedRenderer_SetsetQueueingEnabledDirector(HandleRef jarg1, IntPtr jarg2);
  [DllImport("CeguiBindings")]
  public static extern void DirectedRenderer_setQueueingEnabled(HandleRef jarg1, bool jarg2);

  [DllImport("CeguiBindings")]
  public static extern IntPtr DragDropEventArgsUpcast(IntPtr objectRef);
  [DllImport("CeguiBindings")]
  public static extern void delete_DragDropEventArgs(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern IntPtr new_DragDropEventArgs(HandleRef jarg1);
  /// <summary>
  /// The setter and getter form a pair over the same field: the setter takes a HandleRef, while the
  /// getter returns a bare IntPtr that any wrapper built over it must adopt with its own ownership
  /// choice.
  /// </summary>
  [DllImport("CeguiBindings")]
  public static extern void DragDropEventArgs_dragDropItem_set(HandleRef jarg1, HandleRef jarg2);
  [DllImport("CeguiBindings")]
  public static extern IntPtr DragDropEventArgs_dragDropItem_get(HandleRef jarg1);

  [DllImport("CeguiBindings")]
  public static extern void delete_Event(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern IntPtr new_Event(HandleRef jarg1);
  /// <summary>
  /// Returns a bare pointer rather than the managed string the Get...Name entries give.
  /// </summary>
  [DllImport("CeguiBindings")]
  public static extern IntPtr Event_getName(HandleRef jarg1);

  [DllImport("CeguiBindings")]
  public static extern IntPtr FrameWindowUpcast(IntPtr objectRef);
  [DllImport("CeguiBindings")]
  public static extern void delete_FrameWindow(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern IntPtr FrameWindow_EventNamespace_get();
  [DllImport("CeguiBindings")]
  public static extern IntPtr FrameWindow_EventRollupToggled_get();
  [DllImport("CeguiBindings")]
  public static extern IntPtr FrameWindow_EventCloseClicked_get();
  /// <summary>
  /// This _get returns a float directly, so unlike the pointer-returning _get entries no wrapper is
  /// involved.
  /// </summary>
  [DllImport("CeguiBindings")]
  public static extern float FrameWindow_DefaultSizingBorderSize_get();
  [DllImport("CeguiBindings")]
  public static extern void FrameWindow_initialise(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern bool FrameWindow_isSizingEnabled(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern bool FrameWindow_isFrameEnabled(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern bool FrameWindow_isTitleBarEnabled(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern bool FrameWindow_isCloseButtonEnabled(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern bool FrameWindow_isRollupEnabled(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern bool FrameWindow_isRolledup(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern float FrameWindow_getSizingBorderThickness(HandleRef jarg1);
  /// <summary>
  /// Each setter pairs with an is... getter above over the same setting: sizing, frame, title bar,
  /// close button and rollup.
  /// </summary>
  [DllImport("CeguiBindings")]
  public static extern void FrameWindow_setSizingEnabled(HandleRef jarg1, bool jarg2);
  [DllImport("CeguiBindings")]
  public static extern void FrameWindow_setFrameEnabled(HandleRef jarg1, bool jarg2);
  [DllImport("CeguiBindings")]
  public static extern void FrameWindow_setTitleBarEnabled(HandleRef jarg1, bool jarg2);
  [DllImport("CeguiBindings")]
  public static extern void FrameWindow_setCloseButtonEnabled(HandleRef jarg1, bool jarg2);
  [DllImport("CeguiBindings")]
  public static extern void FrameWindow_setRollupEnabled(HandleRef jarg1, bool jarg2);
  [DllImport("CeguiBindings")]
  public static extern void FrameWindow_toggleRollup(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern void FrameWindow_setSizingBorderThickness(HandleRef jarg1, float jarg2);
  /// <summary>
  /// These two entries differ only by suffix, because each must name its own native export; both
  /// take two handles, so the calling wrapper, not the signature, picks which native overload runs.
  /// </summary>
  [DllImport("CeguiBindings")]
  public static extern void FrameWindow_setTitlebarFont__SWIG_0(HandleRef jarg1, HandleRef jarg2);
  [DllImport("CeguiBindings")]
  public static extern void FrameWindow_setTitlebarFont__SWIG_1(HandleRef jarg1, HandleRef jarg2);
  [DllImport("CeguiBindings")]
  public static extern void FrameWindow_offsetPixelPosition(HandleRef jarg1, HandleRef jarg2);
  [DllImport("CeguiBindings")]
  public static extern bool FrameWindow_isDragMovingEnabled(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern void FrameWindow_setDragMovingEnabled(HandleRef jarg1, bool jarg2);
  [DllImport("CeguiBindings")]
  public static extern IntPtr FrameWindow_getTitlebarFont(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern IntPtr FrameWindow_getCaptionColour(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern void FrameWindow_setCaptionColour(HandleRef jarg1, HandleRef jarg2);
  [DllImport("CeguiBindings")]
  public static extern IntPtr FrameWindow_getNSSizingCursorImage(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern IntPtr FrameWindow_getEWSizingCursorImage(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern IntPtr FrameWindow_getNWSESizingCursorImage(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern IntPtr FrameWindow_getNESWSizingCursorImage(HandleRef jarg1);
  /// <summary>
  /// The _SWIG_0 setters take one handle after the window and the _SWIG_1 setters two, one pair for
  /// each of the four cursor images the getters above return.
  /// </summary>
  [DllImport("CeguiBindings")]
  public static extern void FrameWindow_setNSSizingCursorImage__SWIG_0(HandleRef jarg1, HandleRef jarg2);
  [DllImport("CeguiBindings")]
  public static extern void FrameWindow_setEWSizingCursorImage__SWIG_0(HandleRef jarg1, HandleRef jarg2);
  [DllImport("CeguiBindings")]
  public static extern void FrameWindow_setNWSESizingCursorImage__SWIG_0(HandleRef jarg1, HandleRef jarg2);
  [DllImport("CeguiBindings")]
  public static extern void FrameWindow_setNESWSizingCursorImage__SWIG_0(HandleRef jarg1, HandleRef jarg2);
  [DllImport("CeguiBindings")]
  public static extern void FrameWindow_setNSSizingCursorImage__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);
  [DllImport("CeguiBindings")]
  public static extern void FrameWindow_setEWSizingCursorImage__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);
  [DllImport("CeguiBindings")]
  public static extern void FrameWindow_setNWSESizingCursorImage__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);
  [DllImport("CeguiBindings")]
  public static extern void FrameWindow_setNESWSizingCursorImage__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);
  /// <summary>
  /// This is an entry separate from Window_isHit with the same two-handle shape, so a FrameWindow
  /// call reaches its own native export.
  /// </summary>
  [DllImport("CeguiBindings")]
  public static extern bool FrameWindow_isHit(HandleRef jarg1, HandleRef jarg2);
  [DllImport("CeguiBindings")]
  public static extern string FrameWindow_GetEventRollupToggledName(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern string FrameWindow_GetEventCloseClickedName(HandleRef jarg1);

  [DllImport("CeguiBindings")]
  public static extern void delete_Imageset(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern IntPtr Imageset_getTexture(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern IntPtr Imageset_getName(HandleRef jarg1);
  /// <summary>
  /// The count comes back as a uint.
  /// </summary>
  [DllImport("CeguiBindings")]
  public static extern uint Imageset_getImageCount(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern bool Imageset_isImageDefined(HandleRef jarg1, HandleRef jarg2);
  [DllImport("CeguiBindings")]
  public static extern IntPtr Imageset_getImage(HandleRef jarg1, HandleRef jarg2);
  [DllImport("CeguiBindings")]
  public static extern void Imageset_undefineImage(HandleRef jarg1, HandleRef jarg2);
  [DllImport("CeguiBindings")]
  public static extern void Imageset_undefineAllImages(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern IntPtr Imageset_getImageSize(HandleRef jarg1, HandleRef jarg2);
  [DllImport("CeguiBindings")]
  public static extern float Imageset_getImageWidth(HandleRef jarg1, HandleRef jarg2);
  [DllImport("CeguiBindings")]
  public static extern float Imageset_getImageHeight(HandleRef jarg1, HandleRef jarg2);
  [DllImport("CeguiBindings")]
  public static extern IntPtr Imageset_getImageOffset(HandleRef jarg1, HandleRef jarg2);
  [DllImport("CeguiBindings")]
  public static extern float Imageset_getImageOffsetX(HandleRef jarg1, HandleRef jarg2);
  [DllImport("CeguiBindings")]
  public static extern float Imageset_getImageOffsetY(HandleRef jarg1, HandleRef jarg2);
  /// <summary>
  /// The two defineImage entries differ only in a trailing handle: five handles for _SWIG_0, four
  /// for _SWIG_1.
  /// </summary>
  [DllImport("CeguiBindings")]
  public static extern void Imageset_defineImage__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, HandleRef jarg5);
  [DllImport("CeguiBindings")]
  public static extern void Imageset_defineImage__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);
  /// <summary>
  /// The seven draw entries range from five to ten arguments, with the float fourth in every one.
  /// _SWIG_0 and _SWIG_1 end with an int, while _SWIG_2 to _SWIG_6 drop trailing handles one at a
  /// time, from nine arguments down to five.
  /// </summary>
  [DllImport("CeguiBindings")]
  public static extern void Imageset_draw__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, float jarg4, HandleRef jarg5, HandleRef jarg6, int jarg7);
  [DllImport("CeguiBindings")]
  public static extern void Imageset_draw__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, float jarg4, HandleRef jarg5, HandleRef jarg6, HandleRef jarg7, HandleRef jarg8, HandleRef jarg9, int jarg10);
  [DllImport("CeguiBindings")]
  public static extern void Imageset_draw__SWIG_2(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, float jarg4, HandleRef jarg5, HandleRef jarg6, HandleRef jarg7, HandleRef jarg8, HandleRef jarg9);
  [DllImport("CeguiBindings")]
  public static extern void Imageset_draw__SWIG_3(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, float jarg4, HandleRef jarg5, HandleRef jarg6, HandleRef jarg7, HandleRef jarg8);
  [DllImport("CeguiBindings")]
  public static extern void Imageset_draw__SWIG_4(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, float jarg4, HandleRef jarg5, HandleRef jarg6, HandleRef jarg7);
  [DllImport("CeguiBindings")]
  public static extern void Imageset_draw__SWIG_5(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, float jarg4, HandleRef jarg5, HandleRef jarg6);
  [DllImport("CeguiBindings")]
  public static extern void Imageset_draw__SWIG_6(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, float jarg4, HandleRef jarg5);
  [DllImport("CeguiBindings")]
  public static extern bool Imageset_isAutoScaled(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern IntPtr Imageset_getNativeResolution(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern void Imageset_setAutoScalingEnabled(HandleRef jarg1, bool jarg2);
  [DllImport("CeguiBindings")]
  public static extern void Imageset_setNativeResolution(HandleRef jarg1, HandleRef jarg2);
  [DllImport("CeguiBindings")]
  public static extern void Imageset_notifyScreenResolution(HandleRef jarg1, HandleRef jarg2);
  [DllImport("CeguiBindings")]
  public static extern void Imageset_writeXMLToStream(HandleRef jarg1, HandleRef jarg2);

  [DllImport("CeguiBindings")]
  public static extern void delete_ImagesetManager(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern IntPtr new_ImagesetManager();
  /// <summary>
  /// getSingleton and getSingletonPtr both arrive as a bare IntPtr, so the managed side sees no
  /// difference between them.
  /// </summary>
  [DllImport("CeguiBindings")]
  public static extern IntPtr ImagesetManager_getSingleton();
  [DllImport("CeguiBindings")]
  public static extern IntPtr ImagesetManager_getSingletonPtr();
  /// <summary>
  /// _SWIG_0 and _SWIG_1 share the same three-handle shape and _SWIG_2 drops one. Only the suffix
  /// tells the native overloads apart, just as with the two destroyImageset entries below.
  /// </summary>
  [DllImport("CeguiBindings")]
  public static extern IntPtr ImagesetManager_createImageset__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);
  [DllImport("CeguiBindings")]
  public static extern IntPtr ImagesetManager_createImageset__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);
  [DllImport("CeguiBindings")]
  public static extern IntPtr ImagesetManager_createImageset__SWIG_2(HandleRef jarg1, HandleRef jarg2);
  [DllImport("CeguiBindings")]
  public static extern IntPtr ImagesetManager_createImagesetFromImageFile__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);
  [DllImport("CeguiBindings")]
  public static extern IntPtr ImagesetManager_createImagesetFromImageFile__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);
  [DllImport("CeguiBindings")]
  public static extern void ImagesetManager_destroyImageset__SWIG_0(HandleRef jarg1, HandleRef jarg2);
  [DllImport("CeguiBindings")]
  public static extern void ImagesetManager_destroyImageset__SWIG_1(HandleRef jarg1, HandleRef jarg2);
  [DllImport("CeguiBindings")]
  public static extern void ImagesetManager_destroyAllImagesets(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern IntPtr ImagesetManager_getImageset(HandleRef jarg1, HandleRef jarg2);
  [DllImport("CeguiBindings")]
  public static extern bool ImagesetManager_isImagesetPresent(HandleRef jarg1, HandleRef jarg2);
  [DllImport("CeguiBindings")]
  public static extern void ImagesetManager_notifyScreenResolution(HandleRef jarg1, HandleRef jarg2);
  [DllImport("CeguiBindings")]
  public static extern void ImagesetManager_writeImagesetToStream(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("CeguiBindings")]
  public static extern IntPtr ItemEntryUpcast(IntPtr objectRef);
  [DllImport("CeguiBindings")]
  public static extern void delete_ItemEntry(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern IntPtr ItemEntry_getItemPixelSize(HandleRef jarg1);

  [DllImport("CeguiBindings")]
  public static extern IntPtr ListHeaderSegmentUpcast(IntPtr objectRef);
  [DllImport("CeguiBindings")]
  public static extern void delete_ListHeaderSegment(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern IntPtr ListHeaderSegment_EventNamespace_get();
  [DllImport("CeguiBindings")]
  public static extern IntPtr ListHeaderSegment_EventSegmentClicked_get();
  [DllImport("CeguiBindings")]
  public static extern IntPtr ListHeaderSegment_EventSplitterDoubleClicked_get();
  [DllImport("CeguiBindings")]
  public static extern IntPtr ListHeaderSegment_EventSizingSettingChanged_get();
  [DllImport("CeguiBindings")]
  public static extern IntPtr ListHeaderSegment_EventSortDirectionChanged_get();
  [DllImport("CeguiBindings")]
  public static extern IntPtr ListHeaderSegment_EventMovableSettingChanged_get();
  [DllImport("CeguiBindings")]
  public static extern IntPtr ListHeaderSegment_EventSegmentDragStart_get();
  [DllImport("CeguiBindings")]
  public static extern IntPtr ListHeaderSegment_EventSegmentDragStop_get();
  [DllImport("CeguiBindings")]
  public static extern IntPtr ListHeaderSegment_EventSegmentDragPositionChanged_get();
  [DllImport("CeguiBindings")]
  public static extern IntPtr ListHeaderSegment_EventSegmentSized_get();
  [DllImport("CeguiBindings")]
  public static extern IntPtr ListHeaderSegment_EventClickableSettingChanged_get();
  /// <summary>
  /// These _get entries return floats directly and take no handle.
  /// </summary>
  [DllImport("CeguiBindings")]
  public static extern float ListHeaderSegment_DefaultSizingArea_get();
  [DllImport("CeguiBindings")]
  public static extern float ListHeaderSegment_SegmentMoveThreshold_get();
  [DllImport("CeguiBindings")]
  public static extern bool ListHeaderSegment_isSizingEnabled(HandleRef jarg1);
  /// <summary>
  /// Sort direction crosses as a plain int in both directions; the managed side does no range
  /// check, so any int reaches the native setter.
  /// </summary>
  [DllImport("CeguiBindings")]
  public static extern int ListHeaderSegment_getSortDirection(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern bool ListHeaderSegment_isDragMovingEnabled(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern IntPtr ListHeaderSegment_getDragMoveOffset(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern bool ListHeaderSegment_isClickable(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern void ListHeaderSegment_setSizingEnabled(HandleRef jarg1, bool jarg2);
  [DllImport("CeguiBindings")]
  public static extern void ListHeaderSegment_setSortDirection(HandleRef jarg1, int jarg2);
  [DllImport("CeguiBindings")]
  public static extern void ListHeaderSegment_setDragMovingEnabled(HandleRef jarg1, bool jarg2);
  [DllImport("CeguiBindings")]
  public static extern void ListHeaderSegment_setClickable(HandleRef jarg1, bool jarg2);
  /// <summary>
  /// Builds a native segment from two wrapped arguments and returns a bare pointer for a wrapper to
  /// adopt.
  /// </summary>
  [DllImport("CeguiBindings")]
  public static extern IntPtr new_ListHeaderSegment(HandleRef jarg1, HandleRef jarg2);
  [DllImport("CeguiBindings")]
  public static extern string ListHeaderSegment_GetEventSegmentClickedName(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern string ListHeaderSegment_GetEventSplitterDoubleClickedName(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern string ListHeaderSegment_GetEventSizingSettingChangedName(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern string ListHeaderSegment_GetEventSortDirectionChangedName(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern string ListHeaderSegment_GetEventMovableSettingChangedName(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern string ListHeaderSegment_GetEventSegmentDragStartName(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern string ListHeaderSegment_GetEventSegmentDragStopName(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern string ListHeaderSegment_GetEventSegmentDragPositionChangedName(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern string ListHeaderSegment_GetEventSegmentSizedName(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern string ListHeaderSegment_GetEventClickableSettingChangedName(HandleRef jarg1);

  [DllImport("CeguiBindings")]
  public static extern void delete_RenderableImage(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern IntPtr new_RenderableImage();
  [DllImport("CeguiBindings")]
  public static extern void RenderableImage_setImage(HandleRef jarg1, HandleRef jarg2);
  /// <summary>
  /// Formatting and split-mode values cross as plain ints, read back through the matching get...
  /// entries below with no managed conversion.
  /// </summary>
  [DllImport("CeguiBindings")]
  public static extern void RenderableImage_setHorzFormatting(HandleRef jarg1, int jarg2);
  [DllImport("CeguiBindings")]
  public static extern void RenderableImage_setVertFormatting(HandleRef jarg1, int jarg2);
  [DllImport("CeguiBindings")]
  public static extern void RenderableImage_setQuadSplitMode(HandleRef jarg1, int jarg2);
  [DllImport("CeguiBindings")]
  public static extern IntPtr RenderableImage_getImage(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern int RenderableImage_getHorzFormatting(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern int RenderableImage_getVertFormatting(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern int RenderableImage_getQuadSplitMode(HandleRef jarg1);

  [DllImport("CeguiBindings")]
  public static extern void delete_Renderer(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern IntPtr Renderer_EventNamespace_get();
  [DllImport("CeguiBindings")]
  public static extern IntPtr Renderer_EventDisplaySizeChanged_get();
  /// <summary>
  /// Takes three handles, then a float, then three more handles and a trailing int.
  /// </summary>
  [DllImport("CeguiBindings")]
  public static extern void Renderer_addQuad(HandleRef jarg1, HandleRef jarg2, float jarg3, HandleRef jarg4, HandleRef jarg5, HandleRef jarg6, int jarg7);
  [DllImport("CeguiBindings")]
  public static extern void Renderer_doRender(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern void Renderer_clearRenderList(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern void Renderer_setQueueingEnabled(HandleRef jarg1, bool jarg2);
  /// <summary>
  /// The three createTexture entries differ in shape: the renderer alone, the renderer plus two
  /// handles, or the renderer plus a float.
  /// </summary>
  [DllImport("CeguiBindings")]
  public static extern IntPtr Renderer_createTexture__SWIG_0(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern IntPtr Renderer_createTexture__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);
  [DllImport("CeguiBindings")]
  public static extern IntPtr Renderer_createTexture__SWIG_2(HandleRef jarg1, float jarg2);
  [DllImport("CeguiBindings")]
  public static extern void Renderer_destroyTexture(HandleRef jarg1, HandleRef jarg2);
  [DllImport("CeguiBindings")]
  public static extern void Renderer_destroyAllTextures(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern bool Renderer_isQueueingEnabled(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern float Renderer_getWidth(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern float Renderer_getHeight(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern IntPtr Renderer_getSize(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern IntPtr Renderer_getRect(HandleRef jarg1);
  /// <summary>
  /// Texture size and screen DPI come back as uint values.
  /// </summary>
  [DllImport("CeguiBindings")]
  public static extern uint Renderer_getMaxTextureSize(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern uint Renderer_getHorzScreenDPI(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern uint Renderer_getVertScreenDPI(HandleRef jarg1);
  /// <summary>
  /// resetZValue, advanceZValue and getCurrentZ act on a value held natively; the managed side
  /// keeps no copy, so each read goes to native code.
  /// </summary>
  [DllImport("CeguiBindings")]
  public static extern void Renderer_resetZValue(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern void Renderer_advanceZValue(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern float Renderer_getCurrentZ(HandleRef jarg1);
  /// <summary>
  /// Takes the layer as a uint and returns a float.
  /// </summary>
  [DllImport("CeguiBindings")]
  public static extern float Renderer_getZLayer(HandleRef jarg1, uint jarg2);
  [DllImport("CeguiBindings")]
  public static extern IntPtr Renderer_getIdentifierString(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern IntPtr Renderer_createResourceProvider(HandleRef jarg1);

  [DllImport("CeguiBindings")]
  public static extern void delete_ScriptFunctor(HandleRef jarg1);
  /// <summary>
  /// The two constructor entries have the same one-handle shape and differ only by suffix.
  /// </summary>
  [DllImport("CeguiBindings")]
  public static extern IntPtr new_ScriptFunctor__SWIG_0(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern IntPtr new_ScriptFunctor__SWIG_1(HandleRef jarg1);

  [DllImport("CeguiBindings")]
  public static extern IntPtr ScrolledContainerUpcast(IntPtr objectRef);
  [DllImport("CeguiBindings")]
  public static extern void delete_ScrolledContainer(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern IntPtr ScrolledContainer_WidgetTypeName_get();
  [DllImport("CeguiBindings")]
  public static extern IntPtr ScrolledContainer_EventNamespace_get();
  [DllImport("CeguiBindings")]
  public static extern IntPtr ScrolledContainer_EventContentChanged_get();
  [DllImport("CeguiBindings")]
  public static extern IntPtr ScrolledContainer_EventAutoSizeSettingChanged_get();
  [DllImport("CeguiBindings")]
  public static extern IntPtr new_ScrolledContainer(HandleRef jarg1, HandleRef jarg2);
  [DllImport("CeguiBindings")]
  public static extern bool ScrolledContainer_isContentPaneAutoSized(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern void ScrolledContainer_setContentPaneAutoSized(HandleRef jarg1, bool jarg2);
  /// <summary>
  /// The content area is read back as a bare pointer but set through a HandleRef, so reading and
  /// writing use different argument forms.
  /// </summary>
  [DllImport("CeguiBindings")]
  public static extern IntPtr ScrolledContainer_getContentArea(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern void ScrolledContainer_setContentArea(HandleRef jarg1, HandleRef jarg2);
  [DllImport("CeguiBindings")]
  public static extern IntPtr ScrolledContainer_getChildExtentsArea(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern string ScrolledContainer_GetEventContentChangedName(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern string ScrolledContainer_GetEventAutoSizeSettingChangedName(HandleRef jarg1);

  [DllImport("CeguiBindings")]
  public static extern IntPtr SpinnerUpcast(IntPtr objectRef);
  [DllImport("CeguiBindings")]
  public static extern void delete_Spinner(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern IntPtr Spinner_EventNamespace_get();
  [DllImport("CeguiBindings")]
  public static extern IntPtr Spinner_EventValueChanged_get();
  [DllImport("CeguiBindings")]
  public static extern IntPtr Spinner_EventStepChanged_get();
  [DllImport("CeguiBindings")]
  public static extern IntPtr Spinner_EventMaximumValueChanged_get();
  [DllImport("CeguiBindings")]
  public static extern IntPtr Spinner_EventMinimumValueChanged_get();
  [DllImport("CeguiBindings")]
  public static extern IntPtr Spinner_EventTextInputModeChanged_get();
  [DllImport("CeguiBindings")]
  public static extern void Spinner_initialise(HandleRef jarg1);
  /// <summary>
  /// The value, step, maximum and minimum getters each return a float straight from the native
  /// object.
  /// </summary>
  [DllImport("CeguiBindings")]
  public static extern float Spinner_getCurrentValue(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern float Spinner_getStepSize(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern float Spinner_getMaximumValue(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern float Spinner_getMinimumValue(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern int Spinner_getTextInputMode(HandleRef jarg1);
  /// <summary>
  /// The setters forward floats with no check on the managed side, for example against the minimum
  /// and maximum values.
  /// </summary>
  [DllImport("CeguiBindings")]
  public static extern void Spinner_setCurrentValue(HandleRef jarg1, float jarg2);
  [DllImport("CeguiBindings")]
  public static extern void Spinner_setStepSize(HandleRef jarg1, float jarg2);
  [DllImport("CeguiBindings")]
  public static extern void Spinner_setMaximumValue(HandleRef jarg1, float jarg2);
  [DllImport("CeguiBindings")]
  public static extern void Spinner_setMinimumValue(HandleRef jarg1, float jarg2);
  /// <summary>
  /// Text input mode crosses as a plain int, like the other enumeration-like values in this class.
  /// </summary>
  [DllImport("CeguiBindings")]
  public static extern void Spinner_setTextInputMode(HandleRef jarg1, int jarg2);
  [DllImport("CeguiBindings")]
  public static extern string Spinner_GetEventValueChangedName(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern string Spinner_GetEventStepChangedName(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern string Spinner_GetEventMaximumValueChangedName(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern string Spinner_GetEventMinimumValueChangedName(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern string Spinner_GetEventTextInputModeChangedName(HandleRef jarg1);

  [DllImport("CeguiBindings")]
  public static extern IntPtr TextItemUpcast(IntPtr objectRef);
  [DllImport("CeguiBindings")]
  public static extern void delete_TextItem(HandleRef jarg1);
  /// <summary>
  /// This static getter takes no handle and returns a bare pointer.
  /// </summary>
  [DllImport("CeguiBindings")]
  public static extern IntPtr TextItem_DefaultTextColour_get();
  [DllImport("CeguiBindings")]
  public static extern int TextItem_getTextFormatting(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern float TextItem_getTextXOffset(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern IntPtr TextItem_getTextColour(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern void TextItem_setTextFormatting(HandleRef jarg1, int jarg2);
  [DllImport("CeguiBindings")]
  public static extern void TextItem_setTextColour(HandleRef jarg1, HandleRef jarg2);
  [DllImport("CeguiBindings")]
  public static extern void TextItem_setTextXOffset(HandleRef jarg1, float jarg2);
  [DllImport("CeguiBindings")]
  public static extern IntPtr TextItem_getItemPixelSize(HandleRef jarg1);
  /// <summary>
  /// Builds a native text item from two wrapped arguments and returns a bare pointer for a wrapper
  /// to adopt.
  /// </summary>
  [DllImport("CeguiBindings")]
  public static extern IntPtr new_TextItem(HandleRef jarg1, HandleRef jarg2);

  [DllImport("CeguiBindings")]
  public static extern IntPtr TooltipUpcast(IntPtr objectRef);
  [DllImport("CeguiBindings")]
  public static extern void delete_Tooltip(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern IntPtr Tooltip_EventNamespace_get();
  [DllImport("CeguiBindings")]
  public static extern IntPtr Tooltip_EventHoverTimeChanged_get();
  [DllImport("CeguiBindings")]
  public static extern IntPtr Tooltip_EventDisplayTimeChanged_get();
  [DllImport("CeguiBindings")]
  public static extern IntPtr Tooltip_EventFadeTimeChanged_get();
  [DllImport("CeguiBindings")]
  public static extern IntPtr Tooltip_EventTooltipActive_get();
  [DllImport("CeguiBindings")]
  public static extern IntPtr Tooltip_EventTooltipInactive_get();
  [DllImport("CeguiBindings")]
  public static extern IntPtr new_Tooltip(HandleRef jarg1, HandleRef jarg2);
  /// <summary>
  /// The target window is set through a HandleRef and returned by getTargetWindow as a bare
  /// pointer.
  /// </summary>
  [DllImport("CeguiBindings")]
  public static extern void Tooltip_setTargetWindow(HandleRef jarg1, HandleRef jarg2);
  [DllImport("CeguiBindings")]
  public static extern IntPtr Tooltip_getTargetWindow(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern void Tooltip_resetTimer(HandleRef jarg1);
  /// <summary>
  /// Hover, display and fade times are floats with one get and one set entry each, though the
  /// entries are declared in mixed order.
  /// </summary>
  [DllImport("CeguiBindings")]
  public static extern float Tooltip_getHoverTime(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern void Tooltip_setDisplayTime(HandleRef jarg1, float jarg2);
  [DllImport("CeguiBindings")]
  public static extern float Tooltip_getFadeTime(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern void Tooltip_setHoverTime(HandleRef jarg1, float jarg2);
  [DllImport("CeguiBindings")]
  public static extern float Tooltip_getDisplayTime(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern void Tooltip_setFadeTime(HandleRef jarg1, float jarg2);
  /// <summary>
  /// Takes only the tooltip handle; no position is passed from the managed side.
  /// </summary>
  [DllImport("CeguiBindings")]
  public static extern void Tooltip_positionSelf(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern string Tooltip_GetEventHoverTimeChangedName(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern string Tooltip_GetEventDisplayTimeChangedName(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern string Tooltip_GetEventFadeTimeChangedName(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern string Tooltip_GetEventTooltipActiveName(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern string Tooltip_GetEventTooltipInactiveName(HandleRef jarg1);

  [DllImport("CeguiBindings")]
  public static extern void delete_XMLHandler(HandleRef jarg1);
  [DllImport("CeguiBindings")]
  public static extern IntPtr new_XMLHandler();
  /// <summary>
  /// elementStart takes the handler and two more handles, while elementEnd takes the handler and
  /// one.
  /// </summary>
  [DllImport("CeguiBindings")]
  public static extern void XMLHandler_elementStart(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);
  [DllImport("CeguiBindings")]
  public static extern void XMLHandler_elementEnd(HandleRef jarg1, HandleRef jarg2);

}

}
