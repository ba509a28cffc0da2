/*
 * Wraps a native frame window, forwarding sizing, frame, title bar, close button, rollup,
 * drag-moving, caption and cursor settings to CeguiBindingsPINVOKE with its stored handle.
 * SubscribeEvents registers the native rollup-toggled and close-clicked events, which then raise
 * the managed RollupToggled and CloseClicked events through the two callback methods. Dispose
 * deletes the native object only when owned, then calls Window's Dispose with the ownership flag
 * already cleared. Calls that take strings, vectors or colours check for a pending native
 * exception and rethrow it afterwards.
 */
namespace CeguiDotNet {
using System;
using System.Runtime.InteropServices;

public class FrameWindow : Window {
  private HandleRef swigCPtr;
  protected EventHandler RollupToggledHandler;
  protected EventHandler CloseClickedHandler;
  
  /// <summary>
  /// Window gets the upcast pointer while this class keeps the original handle for its own native
  /// calls.
  /// </summary>
  public FrameWindow(IntPtr cPtr, bool cMemoryOwn) : base(CeguiBindingsPINVOKE.FrameWindowUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(FrameWindow obj) {
    // A null frame window becomes a zero handle, which native calls receive as a null pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
  
  public static void RemoveOwnership(FrameWindow obj) {
    // With the flag cleared, Dispose drops the handle without deleting the native window.
    if (obj != null) {
      obj.swigCMemOwn = false;
    }
  }

  ~FrameWindow() {
    Dispose();
  }

  public override void Dispose() {
    // The flag is cleared before the delete so that Window's Dispose, called next, sees it already
    // false.
    if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
      swigCMemOwn = false;
      CeguiBindingsPINVOKE.delete_FrameWindow(swigCPtr);
    }
    // The handle is zeroed whether or not a delete happened, so later calls through this wrapper
    // pass a null pointer.
    swigCPtr = new HandleRef(null, IntPtr.Zero);
    GC.SuppressFinalize(this);
    base.Dispose();
  }

public override void SubscribeEvents() {
        // Window's events are subscribed first; each handler made here is bound to its native
        // event name and given its callback.
        base.SubscribeEvents();

		RollupToggledHandler = new EventHandler(this, GetEventRollupToggledName());
		RollupToggledHandler.SetCallback(new CeguiEventDelegate(RollupToggledFunction));
		CloseClickedHandler = new EventHandler(this, GetEventCloseClickedName());
		CloseClickedHandler.SetCallback(new CeguiEventDelegate(CloseClickedFunction));
	}

	protected bool RollupToggledFunction() {
			// Without a subscriber the callback returns true and no event arguments are fetched.
			if (RollupToggled == null) {
				return true;
			}

			// The arguments come from RollupToggledHandler, which exists only after
			// SubscribeEvents, the sole place this callback is registered.
			return RollupToggled(RollupToggledHandler.GetWindowEventArgs());
	}
	public event WindowEventDelegate RollupToggled;
	protected bool CloseClickedFunction() {
			if (CloseClicked == null) {
				return true;
			}

			// Same pattern as RollupToggledFunction, with arguments read from CloseClickedHandler.
			return CloseClicked(CloseClickedHandler.GetWindowEventArgs());
	}
	public event WindowEventDelegate CloseClicked;
  /// <summary>
  /// Values start at SizingNone = 0 and rise by one, so SizingTopLeft is 1 and SizingRight is 8.
  /// </summary>
  public enum SizingLocation {
    SizingNone = 0,
    SizingTopLeft,
    SizingTopRight,
    SizingBottomLeft,
    SizingBottomRight,
    SizingTop,
    SizingLeft,
    SizingBottom,
    SizingRight
  }

  public static String EventNamespace {
    get {
      IntPtr cPtr = CeguiBindingsPINVOKE.FrameWindow_EventNamespace_get();
      // A zero pointer gives null; otherwise a non-owning String wrapper reads the native name.
      String ret = (cPtr == IntPtr.Zero) ? null : new String(cPtr, false);
      return ret;
    } 
  }

  public static String EventRollupToggled {
    get {
      IntPtr cPtr = CeguiBindingsPINVOKE.FrameWindow_EventRollupToggled_get();
      String ret = (cPtr == IntPtr.Zero) ? null : new String(cPtr, false);
      return ret;
    } 
  }

  public static String EventCloseClicked {
    get {
      IntPtr cPtr = CeguiBindingsPINVOKE.FrameWindow_EventCloseClicked_get();
      String ret = (cPtr == IntPtr.Zero) ? null : new String(cPtr, false);
      return ret;
    } 
  }

  public static float DefaultSizingBorderSize {
    get {
      float ret = CeguiBindingsPINVOKE.FrameWindow_DefaultSizingBorderSize_get();
      return ret;
    } 
  }

  /// <summary>
  /// Overrides Window's initialise so the call reaches the native frame window through this class's
  /// handle.
  /// </summary>
  public override void initialise() {
    CeguiBindingsPINVOKE.FrameWindow_initialise(swigCPtr);
  }

  public bool isSizingEnabled() {
    bool ret = CeguiBindingsPINVOKE.FrameWindow_isSizingEnabled(swigCPtr);
    return ret;
  }

  public bool isFrameEnabled() {
    bool ret = CeguiBindingsPINVOKE.FrameWindow_isFrameEnabled(swigCPtr);
    return ret;
  }

  public bool isTitleBarEnabled() {
    bool ret = CeguiBindingsPINVOKE.FrameWindow_isTitleBarEnabled(swigCPtr);
    return ret;
  }

  public bool isCloseButtonEnabled() {
    bool ret = CeguiBindingsPINVOKE.FrameWindow_isCloseButtonEnabled(swigCPtr);
    return ret;
  }

  public bool isRollupEnabled() {
    bool ret = CeguiBindingsPINVOKE.FrameWindow_isRollupEnabled(swigCPtr);
    return ret;
  }

  public bool isRolledup() {
    bool ret = CeguiBindingsPINVOKE.FrameWindow_isRolledup(swigCPtr);
    return ret;
  }

  public float getSizingBorderThickness() {
    float ret = CeguiBindingsPINVOKE.FrameWindow_getSizingBorderThickness(swigCPtr);
    return ret;
  }

  public void setSizingEnabled(bool setting) {
    CeguiBindingsPINVOKE.FrameWindow_setSizingEnabled(swigCPtr, setting);
  }

  public void setFrameEnabled(bool setting) {
    CeguiBindingsPINVOKE.FrameWindow_setFrameEnabled(swigCPtr, setting);
  }

  public void setTitleBarEnabled(bool setting) {
    CeguiBindingsPINVOKE.FrameWindow_setTitleBarEnabled(swigCPtr, setting);
  }

  public void setCloseButtonEnabled(bool setting) {
    CeguiBindingsPINVOKE.FrameWindow_setCloseButtonEnabled(swigCPtr, setting);
  }

  public void setRollupEnabled(bool setting) {
    CeguiBindingsPINVOKE.FrameWindow_setRollupEnabled(swigCPtr, setting);
  }

  public void toggleRollup() {
    CeguiBindingsPINVOKE.FrameWindow_toggleRollup(swigCPtr);
  }

  public void setSizingBorderThickness(float pixels) {
    CeguiBindingsPINVOKE.FrameWindow_setSizingBorderThickness(swigCPtr, pixels);
  }

  public void setTitlebarFont(string name) {
    // The name is wrapped in a String, and a native exception left pending by the call is rethrown
    // as a managed one.
    CeguiBindingsPINVOKE.FrameWindow_setTitlebarFont__SWIG_0(swigCPtr, new String(name).HandleRef);
    if (CeguiBindingsPINVOKE.SWIGPendingException.Pending) throw CeguiBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setTitlebarFont(Font font) {
    // This overload makes no pending-exception check, unlike the overload that takes a name.
    CeguiBindingsPINVOKE.FrameWindow_setTitlebarFont__SWIG_1(swigCPtr, Font.getCPtr(font));
  }

  public void offsetPixelPosition(CEGUIVector2 offset) {
    // The offset is passed by handle; a null vector becomes a zero handle through getCPtr.
    CeguiBindingsPINVOKE.FrameWindow_offsetPixelPosition(swigCPtr, CEGUIVector2.getCPtr(offset));
    if (CeguiBindingsPINVOKE.SWIGPendingException.Pending) throw CeguiBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  public bool isDragMovingEnabled() {
    bool ret = CeguiBindingsPINVOKE.FrameWindow_isDragMovingEnabled(swigCPtr);
    return ret;
  }

  public void setDragMovingEnabled(bool setting) {
    CeguiBindingsPINVOKE.FrameWindow_setDragMovingEnabled(swigCPtr, setting);
  }

  public Font getTitlebarFont() {
    IntPtr cPtr = CeguiBindingsPINVOKE.FrameWindow_getTitlebarFont(swigCPtr);
    // The Font wrapper does not own the native font, so disposing it leaves the font alive; a zero
    // pointer gives null.
    Font ret = (cPtr == IntPtr.Zero) ? null : new Font(cPtr, false);
    return ret;
  }

  public colour getCaptionColour() {
    // Unlike the Font and Image getters, this wrapper is created as owner, so disposing it deletes
    // the returned native colour.
    colour ret = new colour(CeguiBindingsPINVOKE.FrameWindow_getCaptionColour(swigCPtr), true);
    return ret;
  }

  public void setCaptionColour(colour col) {
    CeguiBindingsPINVOKE.FrameWindow_setCaptionColour(swigCPtr, colour.getCPtr(col));
    if (CeguiBindingsPINVOKE.SWIGPendingException.Pending) throw CeguiBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  public Image getNSSizingCursorImage() {
    IntPtr cPtr = CeguiBindingsPINVOKE.FrameWindow_getNSSizingCursorImage(swigCPtr);
    // Image wrappers returned by these getters are non-owning, and a zero pointer gives null.
    Image ret = (cPtr == IntPtr.Zero) ? null : new Image(cPtr, false);
    return ret;
  }

  public Image getEWSizingCursorImage() {
    IntPtr cPtr = CeguiBindingsPINVOKE.FrameWindow_getEWSizingCursorImage(swigCPtr);
    Image ret = (cPtr == IntPtr.Zero) ? null : new Image(cPtr, false);
    return ret;
  }

  public Image getNWSESizingCursorImage() {
    IntPtr cPtr = CeguiBindingsPINVOKE.FrameWindow_getNWSESizingCursorImage(swigCPtr);
    Image ret = (cPtr == IntPtr.Zero) ? null : new Image(cPtr, false);
    return ret;
  }

  public Image getNESWSizingCursorImage() {
    IntPtr cPtr = CeguiBindingsPINVOKE.FrameWindow_getNESWSizingCursorImage(swigCPtr);
    Image ret = (cPtr == IntPtr.Zero) ? null : new Image(cPtr, false);
    return ret;
  }

  public void setNSSizingCursorImage(Image image) {
    // Passing null sends a zero handle through Image.getCPtr.
    CeguiBindingsPINVOKE.FrameWindow_setNSSizingCursorImage__SWIG_0(swigCPtr, Image.getCPtr(image));
  }

  public void setEWSizingCursorImage(Image image) {
    CeguiBindingsPINVOKE.FrameWindow_setEWSizingCursorImage__SWIG_0(swigCPtr, Image.getCPtr(image));
  }

  public void setNWSESizingCursorImage(Image image) {
    CeguiBindingsPINVOKE.FrameWindow_setNWSESizingCursorImage__SWIG_0(swigCPtr, Image.getCPtr(image));
  }

  public void setNESWSizingCursorImage(Image image) {
    CeguiBindingsPINVOKE.FrameWindow_setNESWSizingCursorImage__SWIG_0(swigCPtr, Image.getCPtr(image));
  }

  public void setNSSizingCursorImage(string imageset, string image) {
    // Both names are wrapped as String handles; a pending native exception is rethrown after the
    // call.
    CeguiBindingsPINVOKE.FrameWindow_setNSSizingCursorImage__SWIG_1(swigCPtr, new String(imageset).HandleRef, new String(image).HandleRef);
    if (CeguiBindingsPINVOKE.SWIGPendingException.Pending) throw CeguiBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setEWSizingCursorImage(string imageset, string image) {
    CeguiBindingsPINVOKE.FrameWindow_setEWSizingCursorImage__SWIG_1(swigCPtr, new String(imageset).HandleRef, new String(image).HandleRef);
    if (CeguiBindingsPINVOKE.SWIGPendingException.Pending) throw CeguiBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setNWSESizingCursorImage(string imageset, string image) {
    CeguiBindingsPINVOKE.FrameWindow_setNWSESizingCursorImage__SWIG_1(swigCPtr, new String(imageset).HandleRef, new String(image).HandleRef);
    if (CeguiBindingsPINVOKE.SWIGPendingException.Pending) throw CeguiBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setNESWSizingCursorImage(string imageset, string image) {
    CeguiBindingsPINVOKE.FrameWindow_setNESWSizingCursorImage__SWIG_1(swigCPtr, new String(imageset).HandleRef, new String(image).HandleRef);
    if (CeguiBindingsPINVOKE.SWIGPendingException.Pending) throw CeguiBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  public override bool isHit(CEGUIVector2 position) {
    // Overrides Window's hit test; the position is passed by handle, and a pending native
    // exception is rethrown before the result is returned.
    bool ret = CeguiBindingsPINVOKE.FrameWindow_isHit(swigCPtr, CEGUIVector2.getCPtr(position));
    if (CeguiBindingsPINVOKE.SWIGPendingException.Pending) throw CeguiBindingsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string GetEventRollupToggledName() {
    // Returns the native event name that SubscribeEvents uses to bind RollupToggledHandler.
    string ret = CeguiBindingsPINVOKE.FrameWindow_GetEventRollupToggledName(swigCPtr);
    return ret;
  }

  public string GetEventCloseClickedName() {
    // Returns the native event name that SubscribeEvents uses to bind CloseClickedHandler.
    string ret = CeguiBindingsPINVOKE.FrameWindow_GetEventCloseClickedName(swigCPtr);
    return ret;
  }

}

}
