/*
 * Wraps a native tooltip window so managed code can set the target window it describes, read and
 * change its hover, display and fade times in seconds, reset its timer and position it. Calls
 * forward to CeguiBindingsPINVOKE through the typed pointer held here. Five tooltip events are
 * bridged the same way as in ListHeaderSegment. SubscribeEvents creates an EventHandler per native
 * event name, and each ...Function callback hands that handler's event args to the managed
 * subscribers. Disposal deletes the native tooltip only when this wrapper owns it.
 */
namespace CeguiDotNet {
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

public class Tooltip : Window {
  /// <summary>
  /// Typed pointer to the native tooltip, which hides the base Window field that holds the upcast
  /// pointer.
  /// </summary>
  internal new HandleRef swigCPtr;

  /// <summary>
  /// The base gets the pointer converted by TooltipUpcast, while this class keeps the unconverted
  /// one.
  /// </summary>
  public Tooltip(IntPtr cPtr, bool cMemoryOwn) : base(CeguiBindingsPINVOKE.TooltipUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(Tooltip obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  public static void RemoveOwnership(Tooltip obj) {
    if (obj != null) {
      obj.swigCMemOwn = false;
    }
  }

  ~Tooltip() {
    Dispose();
  }

  /// <summary>
  /// The owned flag is cleared before delete_Tooltip, so the base.Dispose that follows, or a repeat
  /// call, does not delete it again.
  /// </summary>
  public override void Dispose() {
    if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
      swigCMemOwn = false;
      CeguiBindingsPINVOKE.delete_Tooltip(swigCPtr);
    }
    swigCPtr = new HandleRef(null, IntPtr.Zero);
    GC.SuppressFinalize(this);
    base.Dispose();
  }

  /// <summary>
  /// The base events are wired first. Each handler field here is set before its callback, because
  /// the ...Function methods read their event args from those fields.
  /// </summary>
  public override void SubscribeEvents()
   {
      base.SubscribeEvents();
      HoverTimeChangedHandler = new EventHandler(this, ((Tooltip)this).GetEventHoverTimeChangedName());
      HoverTimeChangedHandler.SetCallback(new CeguiEventDelegate(HoverTimeChangedFunction));
      DisplayTimeChangedHandler = new EventHandler(this, ((Tooltip)this).GetEventDisplayTimeChangedName());
      DisplayTimeChangedHandler.SetCallback(new CeguiEventDelegate(DisplayTimeChangedFunction));
      FadeTimeChangedHandler = new EventHandler(this, ((Tooltip)this).GetEventFadeTimeChangedName());
      FadeTimeChangedHandler.SetCallback(new CeguiEventDelegate(FadeTimeChangedFunction));
      TooltipActiveHandler = new EventHandler(this, ((Tooltip)this).GetEventTooltipActiveName());
      TooltipActiveHandler.SetCallback(new CeguiEventDelegate(TooltipActiveFunction));
      TooltipInactiveHandler = new EventHandler(this, ((Tooltip)this).GetEventTooltipInactiveName());
      TooltipInactiveHandler.SetCallback(new CeguiEventDelegate(TooltipInactiveFunction));
   }

  protected EventHandler HoverTimeChangedHandler;
  /// <summary>
  /// Synchronized accessors lock on this instance while changing the subscriber list.
  /// </summary>
  public event WindowEventDelegate HoverTimeChanged {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add {
      HoverTimeChangedEvent += value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove {
      HoverTimeChangedEvent -= value;
    }
  }

  /// <summary>
  /// Backing delegate for HoverTimeChanged, null until someone subscribes.
  /// </summary>
  private WindowEventDelegate HoverTimeChangedEvent;

  protected EventHandler DisplayTimeChangedHandler;
  public event WindowEventDelegate DisplayTimeChanged {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add {
      DisplayTimeChangedEvent += value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove {
      DisplayTimeChangedEvent -= value;
    }
  }

  private WindowEventDelegate DisplayTimeChangedEvent;

  protected EventHandler FadeTimeChangedHandler;
  public event WindowEventDelegate FadeTimeChanged {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add {
      FadeTimeChangedEvent += value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove {
      FadeTimeChangedEvent -= value;
    }
  }

  private WindowEventDelegate FadeTimeChangedEvent;

  protected EventHandler TooltipActiveHandler;
  public event WindowEventDelegate TooltipActive {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add {
      TooltipActiveEvent += value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove {
      TooltipActiveEvent -= value;
    }
  }

  private WindowEventDelegate TooltipActiveEvent;

  protected EventHandler TooltipInactiveHandler;
  public event WindowEventDelegate TooltipInactive {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add {
      TooltipInactiveEvent += value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove {
      TooltipInactiveEvent -= value;
    }
  }

  private WindowEventDelegate TooltipInactiveEvent;

  /// <summary>
  /// True with no subscribers. With several subscribers, every one is invoked and only the last
  /// one's return value is kept.
  /// </summary>
  protected bool HoverTimeChangedFunction()
   {
      return (HoverTimeChangedEvent == null) || HoverTimeChangedEvent(HoverTimeChangedHandler.GetWindowEventArgs());
 }

  protected bool DisplayTimeChangedFunction()
   {
      return (DisplayTimeChangedEvent == null) || DisplayTimeChangedEvent(DisplayTimeChangedHandler.GetWindowEventArgs());
 }

  protected bool FadeTimeChangedFunction()
   {
      return (FadeTimeChangedEvent == null) || FadeTimeChangedEvent(FadeTimeChangedHandler.GetWindowEventArgs());
 }

  protected bool TooltipActiveFunction()
   {
      return (TooltipActiveEvent == null) || TooltipActiveEvent(TooltipActiveHandler.GetWindowEventArgs());
 }

  protected bool TooltipInactiveFunction()
   {
      return (TooltipInactiveEvent == null) || TooltipInactiveEvent(TooltipInactiveHandler.GetWindowEventArgs());
 }

  /// <summary>
  /// Each read builds a new non-owning String wrapper around the native value, or returns null when
  /// the pointer is zero.
  /// </summary>
  public static String EventNamespace {
    get {
      IntPtr cPtr = CeguiBindingsPINVOKE.Tooltip_EventNamespace_get();
      String ret = (cPtr == IntPtr.Zero) ? null : new String(cPtr, false);
      return ret;
    } 
  }

  public static String EventHoverTimeChanged {
    get {
      IntPtr cPtr = CeguiBindingsPINVOKE.Tooltip_EventHoverTimeChanged_get();
      String ret = (cPtr == IntPtr.Zero) ? null : new String(cPtr, false);
      return ret;
    } 
  }

  public static String EventDisplayTimeChanged {
    get {
      IntPtr cPtr = CeguiBindingsPINVOKE.Tooltip_EventDisplayTimeChanged_get();
      String ret = (cPtr == IntPtr.Zero) ? null : new String(cPtr, false);
      return ret;
    } 
  }

  public static String EventFadeTimeChanged {
    get {
      IntPtr cPtr = CeguiBindingsPINVOKE.Tooltip_EventFadeTimeChanged_get();
      String ret = (cPtr == IntPtr.Zero) ? null : new String(cPtr, false);
      return ret;
    } 
  }

  public static String EventTooltipActive {
    get {
      IntPtr cPtr = CeguiBindingsPINVOKE.Tooltip_EventTooltipActive_get();
      String ret = (cPtr == IntPtr.Zero) ? null : new String(cPtr, false);
      return ret;
    } 
  }

  public static String EventTooltipInactive {
    get {
      IntPtr cPtr = CeguiBindingsPINVOKE.Tooltip_EventTooltipInactive_get();
      String ret = (cPtr == IntPtr.Zero) ? null : new String(cPtr, false);
      return ret;
    } 
  }

  /// <summary>
  /// Creates and owns a native tooltip built from the type and name strings. A pending native error
  /// is rethrown after the wrapper is constructed.
  /// </summary>
  public Tooltip(string type, string name) : this(CeguiBindingsPINVOKE.new_Tooltip(new String(type).HandleRef, new String(name).HandleRef), true) {
    if (CeguiBindingsPINVOKE.SWIGPendingException.Pending) throw CeguiBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// A null window is passed as a zero handle.
  /// </summary>
  public void setTargetWindow(Window wnd) {
    CeguiBindingsPINVOKE.Tooltip_setTargetWindow(swigCPtr, Window.getCPtr(wnd));
  }

  /// <summary>
  /// Every call wraps the native pointer in a new non-owning Window, so two calls return different
  /// objects for the same target. A zero pointer gives null.
  /// </summary>
  public Window getTargetWindow() {
    IntPtr cPtr = CeguiBindingsPINVOKE.Tooltip_getTargetWindow(swigCPtr);
    Window ret = (cPtr == IntPtr.Zero) ? null : new Window(cPtr, false);
    return ret;
  }

  public void resetTimer() {
    CeguiBindingsPINVOKE.Tooltip_resetTimer(swigCPtr);
  }

  /// <summary>
  /// The time getters and setters pass a float straight through. The setters name their unit as
  /// seconds, and no range is checked here.
  /// </summary>
  public float getHoverTime() {
    float ret = CeguiBindingsPINVOKE.Tooltip_getHoverTime(swigCPtr);
    return ret;
  }

  public void setDisplayTime(float seconds) {
    CeguiBindingsPINVOKE.Tooltip_setDisplayTime(swigCPtr, seconds);
  }

  public float getFadeTime() {
    float ret = CeguiBindingsPINVOKE.Tooltip_getFadeTime(swigCPtr);
    return ret;
  }

  public void setHoverTime(float seconds) {
    CeguiBindingsPINVOKE.Tooltip_setHoverTime(swigCPtr, seconds);
  }

  public float getDisplayTime() {
    float ret = CeguiBindingsPINVOKE.Tooltip_getDisplayTime(swigCPtr);
    return ret;
  }

  public void setFadeTime(float seconds) {
    CeguiBindingsPINVOKE.Tooltip_setFadeTime(swigCPtr, seconds);
  }

  /// <summary>
  /// Only forwards to the native tooltip; any positioning is done on the native side.
  /// </summary>
  public void positionSelf() {
    CeguiBindingsPINVOKE.Tooltip_positionSelf(swigCPtr);
  }

  /// <summary>
  /// Supplies the native event name that SubscribeEvents passes to the matching EventHandler.
  /// </summary>
  public string GetEventHoverTimeChangedName() {
    string ret = CeguiBindingsPINVOKE.Tooltip_GetEventHoverTimeChangedName(swigCPtr);
    return ret;
  }

  public string GetEventDisplayTimeChangedName() {
    string ret = CeguiBindingsPINVOKE.Tooltip_GetEventDisplayTimeChangedName(swigCPtr);
    return ret;
  }

  public string GetEventFadeTimeChangedName() {
    string ret = CeguiBindingsPINVOKE.Tooltip_GetEventFadeTimeChangedName(swigCPtr);
    return ret;
  }

  public string GetEventTooltipActiveName() {
    string ret = CeguiBindingsPINVOKE.Tooltip_GetEventTooltipActiveName(swigCPtr);
    return ret;
  }

  public string GetEventTooltipInactiveName() {
    string ret = CeguiBindingsPINVOKE.Tooltip_GetEventTooltipInactiveName(swigCPtr);
    return ret;
  }

}

}
