/*
 * Wraps a native checkbox in a managed object whose methods forward to CeguiBindingsPINVOKE using
 * its stored handle. Dispose frees the native object only when this wrapper owns it, then calls
 * the base Dispose. Once SubscribeEvents has run, native check-state notifications reach the
 * managed CheckStateChanged event through CheckStateChangedFunction.
 */
namespace CeguiDotNet {
using System;
using System.Runtime.InteropServices;

public class Checkbox : ButtonBase {
  private HandleRef swigCPtr;
  protected EventHandler CheckStateChangedHandler;
  
  /// <summary>
  /// The base gets the upcast pointer while this class keeps the original one, so each level calls
  /// native code with a pointer of its own type.
  /// </summary>
  public Checkbox(IntPtr cPtr, bool cMemoryOwn) : base(CeguiBindingsPINVOKE.CheckboxUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(Checkbox obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
  
  public static void RemoveOwnership(Checkbox obj) {
    if (obj != null) {
      obj.swigCMemOwn = false;
    }
  }

  ~Checkbox() {
    Dispose();
  }

  public override void Dispose() {
    // The flag is cleared before the delete, so the base Dispose called below sees it already
    // false.
    if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
      swigCMemOwn = false;
      CeguiBindingsPINVOKE.delete_Checkbox(swigCPtr);
    }
    swigCPtr = new HandleRef(null, IntPtr.Zero);
    GC.SuppressFinalize(this);
    base.Dispose();
  }

	protected bool CheckStateChangedFunction() {
			// With no subscriber the callback returns true without fetching event arguments.
			if (CheckStateChanged == null) {
				return true;
			}

			return CheckStateChanged(CheckStateChangedHandler.GetWindowEventArgs());
	}
	public event WindowEventDelegate CheckStateChanged;
	public override void SubscribeEvents() {
		// Base events are hooked first; the handler stored here supplies the arguments that
		// CheckStateChangedFunction passes on, so that function only runs after this call.
		base.SubscribeEvents();

		CheckStateChangedHandler = new EventHandler(this, GetEventCheckStateChangedName());
		CheckStateChangedHandler.SetCallback(new CeguiEventDelegate(CheckStateChangedFunction));
	}

  public static String EventNamespace {
    get {
      IntPtr cPtr = CeguiBindingsPINVOKE.Checkbox_EventNamespace_get();
      String ret = (cPtr == IntPtr.Zero) ? null : new String(cPtr, false);
      return ret;
    } 
  }

  public static String EventCheckStateChanged {
    get {
      IntPtr cPtr = CeguiBindingsPINVOKE.Checkbox_EventCheckStateChanged_get();
      String ret = (cPtr == IntPtr.Zero) ? null : new String(cPtr, false);
      return ret;
    } 
  }

  public bool isSelected() {
    bool ret = CeguiBindingsPINVOKE.Checkbox_isSelected(swigCPtr);
    return ret;
  }

  public void setSelected(bool select) {
    CeguiBindingsPINVOKE.Checkbox_setSelected(swigCPtr, select);
  }

  public string GetEventCheckStateChangedName() {
    string ret = CeguiBindingsPINVOKE.Checkbox_GetEventCheckStateChangedName(swigCPtr);
    return ret;
  }

}

}
