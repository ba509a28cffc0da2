namespace CeguiDotNet {
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/**
 *  Container widget that provides scrollable regions.  Scrolling is primarily
 *  provided by using mouse scroll events, but there are vertical and horizontal
 *  scroll bars that may be visible depending on current size properties of the
 *  ScrolledContainer and settings that can request or prevent display of the
 *  scroll bars no matter what the size is.
 *
 *  To accomplish this, the ScrolledContainer maintains a window that is the
 *  size and position requested by the 'extent' area properties.  This window
 *  is retained, but is normally made invisible (although it can still be shown.
 *  It is this window that any children that are added are attached to.  Short
 *  of setting up event handlers for the content pane's events, this is 99% how
 *  the children will appear from the GUI users perspective.
 *
 *  The 'extent' area properties can be set directly using the provided
 *  functions, or by using the content pane directly &ndash; if the content
 *  pane is altered in some fashion, it is treated as the content area having
 *  been changed, and the ScrolledContainer will update accordingly.
 *
 *  When the content pane is not 'auto-sized', the ScrolledContainer requires
 *  that the position of the first child window added is absolute, i.e., such
 *  that the Window class is creating a UAbsolute position unit.  Normally when
 *  using the relative positioning functions of Window, that will hold true.
 *  Obviously if directly setting the actual properties of the window,
 *  you should be sure you use the correct settings.
 */
public class ScrolledContainer : Window {
  /// <summary>
  /// Pointer to the derived native object. The base Window holds the upcast pointer.
  /// </summary>
  private HandleRef swigCPtr;

  protected EventHandler ContentChangedHandler;
  private WindowEventDelegate contentChangedDelegate;
  protected EventHandler AutoSizeSettingChangedHandler;
  private WindowEventDelegate autoSizeSettingChangedDelegate;

  public ScrolledContainer(IntPtr cPtr, bool cMemoryOwn) : base(CeguiBindingsPINVOKE.ScrolledContainerUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(ScrolledContainer obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  public static void RemoveOwnership(ScrolledContainer obj) {
    if (obj != null) {
      obj.swigCMemOwn = false;
    }
  }

  ~ScrolledContainer() {
    Dispose();
  }

  /// <summary>
  /// swigCMemOwn is cleared before the delete, so base.Dispose does not delete the same object
  /// again through the Window pointer.
  /// </summary>
  public override void Dispose() {
    if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
      swigCMemOwn = false;
      CeguiBindingsPINVOKE.delete_ScrolledContainer(swigCPtr);
    }
    swigCPtr = new HandleRef(null, IntPtr.Zero);
    GC.SuppressFinalize(this);
    base.Dispose();
  }

  /// <summary>
  /// The base subscriptions are made first. Each handler is bound to the event name the native
  /// object reports, and its callback forwards to the matching ...Function method.
  /// </summary>
  public override void SubscribeEvents() {
    base.SubscribeEvents();
    this.ContentChangedHandler = new EventHandler(this, this.GetEventContentChangedName());
    ContentChangedHandler.SetCallback(new CeguiEventDelegate(this.ContentChangedFunction));
    this.AutoSizeSettingChangedHandler = new EventHandler(this, this.GetEventAutoSizeSettingChangedName());
    AutoSizeSettingChangedHandler.SetCallback(new CeguiEventDelegate(this.AutoSizeSettingChangedFunction));
  }

  public event WindowEventDelegate ContentChanged {
    // Synchronized locks this instance, so concurrent add and remove calls cannot lose a delegate
    // while combining.
    [MethodImpl(MethodImplOptions.Synchronized)]
    add {
      contentChangedDelegate += value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove {
      contentChangedDelegate -= value;
    }
  }

  /// <summary>
  /// Returns true when nobody has subscribed. Otherwise it returns the result of the delegate list,
  /// which for a multicast delegate is the last subscriber's value.
  /// </summary>
  protected bool ContentChangedFunction() {
      return (contentChangedDelegate != null) ? contentChangedDelegate(this.ContentChangedHandler.GetWindowEventArgs()) : true;
  }

  public event WindowEventDelegate AutoSizeSettingChanged {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add {
      autoSizeSettingChangedDelegate += value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove {
      autoSizeSettingChangedDelegate -= value;
    }
  }

  /// <summary>
  /// Same rule as ContentChangedFunction: true when there are no subscribers, else the last
  /// subscriber's result.
  /// </summary>
  protected bool AutoSizeSettingChangedFunction() {
      return (autoSizeSettingChangedDelegate != null) ? autoSizeSettingChangedDelegate(this.AutoSizeSettingChangedHandler.GetWindowEventArgs()) : true;
  }

  /**
      Constant String holding the type name of this widget.
  */
  public static String WidgetTypeName {
    get {
      IntPtr cPtr = CeguiBindingsPINVOKE.ScrolledContainer_WidgetTypeName_get();
      return (cPtr == IntPtr.Zero) ? null : new String(cPtr, false);
    } 
  }

  /**
      Static String holding the name of the event set that the ScrolledContainer
      base class fires.
  */
  public static String EventNamespace {
    get {
      IntPtr cPtr = CeguiBindingsPINVOKE.ScrolledContainer_EventNamespace_get();
      return (cPtr == IntPtr.Zero) ? null : new String(cPtr, false);
    } 
  }

  /**
      ScrolledContainer::EventContentChanged
      Event generated when the area this container is displaying for its
      children has changed.
  */
  public static String EventContentChanged {
    get {
      IntPtr cPtr = CeguiBindingsPINVOKE.ScrolledContainer_EventContentChanged_get();
      return (cPtr == IntPtr.Zero) ? null : new String(cPtr, false);
    } 
  }

  /**
  ScrolledContainer::EventAutoSizeSettingChanged
      Event generated when the autoSizeContentPane setting for this container
      is changed.
  */
  public static String EventAutoSizeSettingChanged {
    get {
      IntPtr cPtr = CeguiBindingsPINVOKE.ScrolledContainer_EventAutoSizeSettingChanged_get();
      return (cPtr == IntPtr.Zero) ? null : new String(cPtr, false);
    } 
  }

  /// <summary>
  /// The native widget is created and owned before the error check. If creation failed, the
  /// exception is thrown from this constructor.
  /// </summary>
  public ScrolledContainer(string type, string name) : this(CeguiBindingsPINVOKE.new_ScrolledContainer(new String(type).HandleRef, new String(name).HandleRef), true) {
    if (CeguiBindingsPINVOKE.SWIGPendingException.Pending) throw CeguiBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  public bool isContentPaneAutoSized() {
    bool ret = CeguiBindingsPINVOKE.ScrolledContainer_isContentPaneAutoSized(swigCPtr);
    return ret;
  }

  public void setContentPaneAutoSized(bool setting) {
    CeguiBindingsPINVOKE.ScrolledContainer_setContentPaneAutoSized(swigCPtr, setting);
  }

  public Rect getContentArea() {
    // Not owned: the Rect wraps the container's own area rather than a copy, so do not dispose or
    // keep it past the container.
    Rect ret = new Rect(CeguiBindingsPINVOKE.ScrolledContainer_getContentArea(swigCPtr), false);
    return ret;
  }

  public void setContentArea(Rect area) {
    CeguiBindingsPINVOKE.ScrolledContainer_setContentArea(swigCPtr, Rect.getCPtr(area));
    if (CeguiBindingsPINVOKE.SWIGPendingException.Pending) throw CeguiBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  public Rect getChildExtentsArea() {
    // Returned by value as a new owned Rect, unlike getContentArea.
    Rect ret = new Rect(CeguiBindingsPINVOKE.ScrolledContainer_getChildExtentsArea(swigCPtr), true);
    return ret;
  }

  public string GetEventContentChangedName() {
    // Comes back as a managed string directly, unlike the static event-name properties that return
    // String wrappers.
    string ret = CeguiBindingsPINVOKE.ScrolledContainer_GetEventContentChangedName(swigCPtr);
    return ret;
  }

  public string GetEventAutoSizeSettingChangedName() {
    string ret = CeguiBindingsPINVOKE.ScrolledContainer_GetEventAutoSizeSettingChangedName(swigCPtr);
    return ret;
  }

}

}
