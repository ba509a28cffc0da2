namespace CeguiDotNet {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Base of the widget wrappers. Each derived wrapper passes its pointer upcast to the window type,
/// and all levels share swigCMemOwn.
/// </summary>
public class Window : IDisposable {
  internal HandleRef swigCPtr;
  protected bool swigCMemOwn;

  public Window(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(Window obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Window() {
    Dispose();
  }

  public virtual void Dispose() {
    if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
      swigCMemOwn = false;
      CeguiBindingsPINVOKE.delete_Window(swigCPtr);
    }
    swigCPtr = new HandleRef(null, IntPtr.Zero);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// The window itself subscribes nothing; derived widgets attach their handlers after calling
  /// this.
  /// </summary>
  public virtual void SubscribeEvents() {
  }

  public virtual void initialise() {
    CeguiBindingsPINVOKE.Window_initialise(swigCPtr);
  }

  public virtual bool isHit(CEGUIVector2 position) {
    bool ret = CeguiBindingsPINVOKE.Window_isHit(swigCPtr, CEGUIVector2.getCPtr(position));
    if (CeguiBindingsPINVOKE.SWIGPendingException.Pending) throw CeguiBindingsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
