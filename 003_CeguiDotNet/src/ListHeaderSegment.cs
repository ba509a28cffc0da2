/*
 * Wraps a native list-header segment so managed code can read and change its sizing, sorting,
 * dragging and clicking settings, and can subscribe to its ten segment events. Each query or
 * setter forwards straight to a CeguiBindingsPINVOKE entry point using the typed pointer held
 * here. Events flow in two stages. SubscribeEvents first builds one EventHandler per event, named
 * by the matching GetEvent...Name call, and points it at the matching ...Function method. When
 * that callback runs, the method forwards the handler's event args to whatever managed delegates
 * were added through the public event. Ownership of the native object follows the owned flag, as
 * in the other wrappers.
 */
namespace CeguiDotNet {
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

public class ListHeaderSegment : Window {
  /// <summary>
  /// Typed pointer to the native segment. It hides the base field, which holds the upcast pointer,
  /// so calls in this class reach the segment-specific entry points.
  /// </summary>
  internal new HandleRef swigCPtr;

  /// <summary>
  /// The base receives the pointer converted by ListHeaderSegmentUpcast, while this class stores
  /// the unconverted one. Both refer to the same native object.
  /// </summary>
  public ListHeaderSegment(IntPtr cPtr, bool cMemoryOwn) : base(CeguiBindingsPINVOKE.ListHeaderSegmentUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper yields a zero handle, so native calls receive a null pointer rather than a
  /// NullReferenceException being thrown here.
  /// </summary>
  public static HandleRef getCPtr(ListHeaderSegment obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Clearing the owned flag makes Dispose and the finalizer leave the native segment alive after
  /// this wrapper goes away. A null argument is ignored.
  /// </summary>
  public static void RemoveOwnership(ListHeaderSegment obj) {
    if (obj != null) {
      obj.swigCMemOwn = false;
    }
  }

  /// <summary>
  /// The finalizer runs the same Dispose path. Dispose calls GC.SuppressFinalize, so an explicit
  /// Dispose keeps this from running later.
  /// </summary>
  ~ListHeaderSegment() {
    Dispose();
  }

  /// <summary>
  /// The owned flag is cleared before the native delete, so a second Dispose, or the base.Dispose
  /// that follows, does not delete the object again. The handle is zeroed even when nothing was
  /// owned.
  /// </summary>
  public override void Dispose() {
    if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
      swigCMemOwn = false;
      CeguiBindingsPINVOKE.delete_ListHeaderSegment(swigCPtr);
    }
    swigCPtr = new HandleRef(null, IntPtr.Zero);
    GC.SuppressFinalize(this);
    base.Dispose();
  }

  /// <summary>
  /// The base events are wired first, then the ten segment events. Each handler field is assigned
  /// before its callback is set, and the matching ...Function method later reads its event args
  /// from that same field.
  /// </summary>
  public override void SubscribeEvents()
   {
      base.SubscribeEvents();
      SegmentClickedHandler = new EventHandler(this, ((ListHeaderSegment)this).GetEventSegmentClickedName());
      SegmentClickedHandler.SetCallback(new CeguiEventDelegate(SegmentClickedFunction));
      SplitterDoubleClickedHandler = new EventHandler(this, ((ListHeaderSegment)this).GetEventSplitterDoubleClickedName());
      SplitterDoubleClickedHandler.SetCallback(new CeguiEventDelegate(SplitterDoubleClickedFunction));
      SizingSettingChangedHandler = new EventHandler(this, ((ListHeaderSegment)this).GetEventSizingSettingChangedName());
      SizingSettingChangedHandler.SetCallback(new CeguiEventDelegate(SizingSettingChangedFunction));
      SortDirectionChangedHandler = new EventHandler(this, ((ListHeaderSegment)this).GetEventSortDirectionChangedName());
      SortDirectionChangedHandler.SetCallback(new CeguiEventDelegate(SortDirectionChangedFunction));
      MovableSettingChangedHandler = new EventHandler(this, ((ListHeaderSegment)this).GetEventMovableSettingChangedName());
      MovableSettingChangedHandler.SetCallback(new CeguiEventDelegate(MovableSettingChangedFunction));
      SegmentDragStartHandler = new EventHandler(this, ((ListHeaderSegment)this).GetEventSegmentDragStartName());
      SegmentDragStartHandler.SetCallback(new CeguiEventDelegate(SegmentDragStartFunction));
      SegmentDragStopHandler = new EventHandler(this, ((ListHeaderSegment)this).GetEventSegmentDragStopName());
      SegmentDragStopHandler.SetCallback(new CeguiEventDelegate(SegmentDragStopFunction));
      SegmentDragPositionChangedHandler = new EventHandler(this, ((ListHeaderSegment)this).GetEventSegmentDragPositionChangedName());
      SegmentDragPositionChangedHandler.SetCallback(new CeguiEventDelegate(SegmentDragPositionChangedFunction));
      SegmentSizedHandler = new EventHandler(this, ((ListHeaderSegment)this).GetEventSegmentSizedName());
      SegmentSizedHandler.SetCallback(new CeguiEventDelegate(SegmentSizedFunction));
      ClickableSettingChangedHandler = new EventHandler(this, ((ListHeaderSegment)this).GetEventClickableSettingChangedName());
      ClickableSettingChangedHandler.SetCallback(new CeguiEventDelegate(ClickableSettingChangedFunction));
   }

  protected EventHandler SegmentClickedHandler;
  /// <summary>
  /// Synchronized accessors lock on the instance, so adds and removes on this and the other events
  /// of this object run one at a time.
  /// </summary>
  public event WindowEventDelegate SegmentClicked {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add {
      SegmentClickedEvent += value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove {
      SegmentClickedEvent -= value;
    }
  }

  /// <summary>
  /// Backing multicast delegate for SegmentClicked. It is null while nobody has subscribed, and the
  /// ...Function method tests for that.
  /// </summary>
  private WindowEventDelegate SegmentClickedEvent;

  protected EventHandler SplitterDoubleClickedHandler;
  public event WindowEventDelegate SplitterDoubleClicked {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add {
      SplitterDoubleClickedEvent += value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove {
      SplitterDoubleClickedEvent -= value;
    }
  }

  private WindowEventDelegate SplitterDoubleClickedEvent;

  protected EventHandler SizingSettingChangedHandler;
  public event WindowEventDelegate SizingSettingChanged {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add {
      SizingSettingChangedEvent += value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove {
      SizingSettingChangedEvent -= value;
    }
  }

  private WindowEventDelegate SizingSettingChangedEvent;

  protected EventHandler SortDirectionChangedHandler;
  public event WindowEventDelegate SortDirectionChanged {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add {
      SortDirectionChangedEvent += value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove {
      SortDirectionChangedEvent -= value;
    }
  }

  private WindowEventDelegate SortDirectionChangedEvent;

  protected EventHandler MovableSettingChangedHandler;
  public event WindowEventDelegate MovableSettingChanged {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add {
      MovableSettingChangedEvent += value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove {
      MovableSettingChangedEvent -= value;
    }
  }

  private WindowEventDelegate MovableSettingChangedEvent;

  protected EventHandler SegmentDragStartHandler;
  public event WindowEventDelegate SegmentDragStart {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add {
      SegmentDragStartEvent += value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove {
      SegmentDragStartEvent -= value;
    }
  }

  private WindowEventDelegate SegmentDragStartEvent;

  protected EventHandler SegmentDragStopHandler;
  public event WindowEventDelegate SegmentDragStop {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add {
      SegmentDragStopEvent += value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove {
      SegmentDragStopEvent -= value;
    }
  }

  private WindowEventDelegate SegmentDragStopEvent;

  protected EventHandler SegmentDragPositionChangedHandler;
  public event WindowEventDelegate SegmentDragPositionChanged {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add {
      SegmentDragPositionChangedEvent += value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove {
      SegmentDragPositionChangedEvent -= value;
    }
  }

  private WindowEventDelegate SegmentDragPositionChangedEvent;

  protected EventHandler SegmentSizedHandler;
  public event WindowEventDelegate SegmentSized {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add {
      SegmentSizedEvent += value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove {
      SegmentSizedEvent -= value;
    }
  }

  private WindowEventDelegate SegmentSizedEvent;

  protected EventHandler ClickableSettingChangedHandler;
  public event WindowEventDelegate ClickableSettingChanged {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add {
      ClickableSettingChangedEvent += value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove {
      ClickableSettingChangedEvent -= value;
    }
  }

  private WindowEventDelegate ClickableSettingChangedEvent;

  /// <summary>
  /// Returns true when nobody has subscribed. Otherwise it invokes every subscriber, and a
  /// multicast delegate returns the last one's result: if two subscribers return true then false,
  /// the result is false.
  /// </summary>
  protected bool SegmentClickedFunction()
   {
      // The handler field was set in SubscribeEvents, so this must run only after that call.
      return (SegmentClickedEvent == null) || SegmentClickedEvent(SegmentClickedHandler.GetWindowEventArgs());
 }

  protected bool SplitterDoubleClickedFunction()
   {
      return (SplitterDoubleClickedEvent == null) || SplitterDoubleClickedEvent(SplitterDoubleClickedHandler.GetWindowEventArgs());
 }

  protected bool SizingSettingChangedFunction()
   {
      return (SizingSettingChangedEvent == null) || SizingSettingChangedEvent(SizingSettingChangedHandler.GetWindowEventArgs());
 }

  protected bool SortDirectionChangedFunction()
   {
      return (SortDirectionChangedEvent == null) || SortDirectionChangedEvent(SortDirectionChangedHandler.GetWindowEventArgs());
 }

  protected bool MovableSettingChangedFunction()
   {
      return (MovableSettingChangedEvent == null) || MovableSettingChangedEvent(MovableSettingChangedHandler.GetWindowEventArgs());
 }

  protected bool SegmentDragStartFunction()
   {
      return (SegmentDragStartEvent == null) || SegmentDragStartEvent(SegmentDragStartHandler.GetWindowEventArgs());
 }

  protected bool SegmentDragStopFunction()
   {
      return (SegmentDragStopEvent == null) || SegmentDragStopEvent(SegmentDragStopHandler.GetWindowEventArgs());
 }

  protected bool SegmentDragPositionChangedFunction()
   {
      return (SegmentDragPositionChangedEvent == null) || SegmentDragPositionChangedEvent(SegmentDragPositionChangedHandler.GetWindowEventArgs());
 }

  protected bool SegmentSizedFunction()
   {
      return (SegmentSizedEvent == null) || SegmentSizedEvent(SegmentSizedHandler.GetWindowEventArgs());
 }

  protected bool ClickableSettingChangedFunction()
   {
      return (ClickableSettingChangedEvent == null) || ClickableSettingChangedEvent(ClickableSettingChangedHandler.GetWindowEventArgs());
 }

  /// <summary>
  /// Every read calls the native getter and wraps the result in a new non-owning String wrapper. A
  /// zero pointer gives null.
  /// </summary>
  public static String EventNamespace {
    get {
      IntPtr cPtr = CeguiBindingsPINVOKE.ListHeaderSegment_EventNamespace_get();
      String ret = (cPtr == IntPtr.Zero) ? null : new String(cPtr, false);
      return ret;
    } 
  }

  public static String EventSegmentClicked {
    get {
      IntPtr cPtr = CeguiBindingsPINVOKE.ListHeaderSegment_EventSegmentClicked_get();
      String ret = (cPtr == IntPtr.Zero) ? null : new String(cPtr, false);
      return ret;
    } 
  }

  public static String EventSplitterDoubleClicked {
    get {
      IntPtr cPtr = CeguiBindingsPINVOKE.ListHeaderSegment_EventSplitterDoubleClicked_get();
      String ret = (cPtr == IntPtr.Zero) ? null : new String(cPtr, false);
      return ret;
    } 
  }

  public static String EventSizingSettingChanged {
    get {
      IntPtr cPtr = CeguiBindingsPINVOKE.ListHeaderSegment_EventSizingSettingChanged_get();
      String ret = (cPtr == IntPtr.Zero) ? null : new String(cPtr, false);
      return ret;
    } 
  }

  public static String EventSortDirectionChanged {
    get {
      IntPtr cPtr = CeguiBindingsPINVOKE.ListHeaderSegment_EventSortDirectionChanged_get();
      String ret = (cPtr == IntPtr.Zero) ? null : new String(cPtr, false);
      return ret;
    } 
  }

  public static String EventMovableSettingChanged {
    get {
      IntPtr cPtr = CeguiBindingsPINVOKE.ListHeaderSegment_EventMovableSettingChanged_get();
      String ret = (cPtr == IntPtr.Zero) ? null : new String(cPtr, false);
      return ret;
    } 
  }

  public static String EventSegmentDragStart {
    get {
      IntPtr cPtr = CeguiBindingsPINVOKE.ListHeaderSegment_EventSegmentDragStart_get();
      String ret = (cPtr == IntPtr.Zero) ? null : new String(cPtr, false);
      return ret;
    } 
  }

  public static String EventSegmentDragStop {
    get {
      IntPtr cPtr = CeguiBindingsPINVOKE.ListHeaderSegment_EventSegmentDragStop_get();
      String ret = (cPtr == IntPtr.Zero) ? null : new String(cPtr, false);
      return ret;
    } 
  }

  public static String EventSegmentDragPositionChanged {
    get {
      IntPtr cPtr = CeguiBindingsPINVOKE.ListHeaderSegment_EventSegmentDragPositionChanged_get();
      String ret = (cPtr == IntPtr.Zero) ? null : new String(cPtr, false);
      return ret;
    } 
  }

  public static String EventSegmentSized {
    get {
      IntPtr cPtr = CeguiBindingsPINVOKE.ListHeaderSegment_EventSegmentSized_get();
      String ret = (cPtr == IntPtr.Zero) ? null : new String(cPtr, false);
      return ret;
    } 
  }

  public static String EventClickableSettingChanged {
    get {
      IntPtr cPtr = CeguiBindingsPINVOKE.ListHeaderSegment_EventClickableSettingChanged_get();
      String ret = (cPtr == IntPtr.Zero) ? null : new String(cPtr, false);
      return ret;
    } 
  }

  /// <summary>
  /// Read from the native side on every access; the value is not cached here.
  /// </summary>
  public static float DefaultSizingArea {
    get {
      float ret = CeguiBindingsPINVOKE.ListHeaderSegment_DefaultSizingArea_get();
      return ret;
    } 
  }

  public static float SegmentMoveThreshold {
    get {
      float ret = CeguiBindingsPINVOKE.ListHeaderSegment_SegmentMoveThreshold_get();
      return ret;
    } 
  }

  public bool isSizingEnabled() {
    bool ret = CeguiBindingsPINVOKE.ListHeaderSegment_isSizingEnabled(swigCPtr);
    return ret;
  }

  /// <summary>
  /// The native int is cast straight to SortDirection, so the result is only meaningful while the
  /// enum's numbers match the native ones.
  /// </summary>
  public ListHeaderSegment.SortDirection getSortDirection() {
    ListHeaderSegment.SortDirection ret = (ListHeaderSegment.SortDirection)CeguiBindingsPINVOKE.ListHeaderSegment_getSortDirection(swigCPtr);
    return ret;
  }

  public bool isDragMovingEnabled() {
    bool ret = CeguiBindingsPINVOKE.ListHeaderSegment_isDragMovingEnabled(swigCPtr);
    return ret;
  }

  /// <summary>
  /// The vector wrapper is created with owned set to false, so disposing it does not delete the
  /// native vector.
  /// </summary>
  public CEGUIVector2 getDragMoveOffset() {
    CEGUIVector2 ret = new CEGUIVector2(CeguiBindingsPINVOKE.ListHeaderSegment_getDragMoveOffset(swigCPtr), false);
    return ret;
  }

  public bool isClickable() {
    bool ret = CeguiBindingsPINVOKE.ListHeaderSegment_isClickable(swigCPtr);
    return ret;
  }

  /// <summary>
  /// The setters forward directly to the native segment. This wrapper does not check the values or
  /// raise the related events itself.
  /// </summary>
  public void setSizingEnabled(bool setting) {
    CeguiBindingsPINVOKE.ListHeaderSegment_setSizingEnabled(swigCPtr, setting);
  }

  public void setSortDirection(ListHeaderSegment.SortDirection sort_dir) {
    // The enum is passed as its int value, which is 0, 1 or 2 for None, Ascending and Descending.
    CeguiBindingsPINVOKE.ListHeaderSegment_setSortDirection(swigCPtr, (int)sort_dir);
  }

  public void setDragMovingEnabled(bool setting) {
    CeguiBindingsPINVOKE.ListHeaderSegment_setDragMovingEnabled(swigCPtr, setting);
  }

  public void setClickable(bool setting) {
    CeguiBindingsPINVOKE.ListHeaderSegment_setClickable(swigCPtr, setting);
  }

  /// <summary>
  /// Creates a native segment from the type and name strings, and the wrapper owns it. Because of
  /// the this(...) chain, the wrapper exists before the pending native error is checked and
  /// rethrown.
  /// </summary>
  public ListHeaderSegment(string type, string name) : this(CeguiBindingsPINVOKE.new_ListHeaderSegment(new String(type).HandleRef, new String(name).HandleRef), true) {
    if (CeguiBindingsPINVOKE.SWIGPendingException.Pending) throw CeguiBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The name comes from the native segment and is what SubscribeEvents passes to each
  /// EventHandler.
  /// </summary>
  public string GetEventSegmentClickedName() {
    string ret = CeguiBindingsPINVOKE.ListHeaderSegment_GetEventSegmentClickedName(swigCPtr);
    return ret;
  }

  public string GetEventSplitterDoubleClickedName() {
    string ret = CeguiBindingsPINVOKE.ListHeaderSegment_GetEventSplitterDoubleClickedName(swigCPtr);
    return ret;
  }

  public string GetEventSizingSettingChangedName() {
    string ret = CeguiBindingsPINVOKE.ListHeaderSegment_GetEventSizingSettingChangedName(swigCPtr);
    return ret;
  }

  public string GetEventSortDirectionChangedName() {
    string ret = CeguiBindingsPINVOKE.ListHeaderSegment_GetEventSortDirectionChangedName(swigCPtr);
    return ret;
  }

  public string GetEventMovableSettingChangedName() {
    string ret = CeguiBindingsPINVOKE.ListHeaderSegment_GetEventMovableSettingChangedName(swigCPtr);
    return ret;
  }

  public string GetEventSegmentDragStartName() {
    string ret = CeguiBindingsPINVOKE.ListHeaderSegment_GetEventSegmentDragStartName(swigCPtr);
    return ret;
  }

  public string GetEventSegmentDragStopName() {
    string ret = CeguiBindingsPINVOKE.ListHeaderSegment_GetEventSegmentDragStopName(swigCPtr);
    return ret;
  }

  public string GetEventSegmentDragPositionChangedName() {
    string ret = CeguiBindingsPINVOKE.ListHeaderSegment_GetEventSegmentDragPositionChangedName(swigCPtr);
    return ret;
  }

  public string GetEventSegmentSizedName() {
    string ret = CeguiBindingsPINVOKE.ListHeaderSegment_GetEventSegmentSizedName(swigCPtr);
    return ret;
  }

  public string GetEventClickableSettingChangedName() {
    string ret = CeguiBindingsPINVOKE.ListHeaderSegment_GetEventClickableSettingChangedName(swigCPtr);
    return ret;
  }

  /// <summary>
  /// These members are declared in the order None, Ascending, Descending, which gives them the
  /// values 0, 1 and 2 that cross the native boundary as ints.
  /// </summary>
  public enum SortDirection {
    None,
    Ascending,
    Descending
  }

}

}
