namespace CeguiDotNet {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Arguments of a window event. Those handed to event subscribers belong to the event being fired
/// and are valid only during the call.
/// </summary>
public class WindowEventArgs : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  public WindowEventArgs(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(WindowEventArgs obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~WindowEventArgs() {
    Dispose();
  }

  public virtual void Dispose() {
    if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
      swigCMemOwn = false;
      CeguiBindingsPINVOKE.delete_WindowEventArgs(swigCPtr);
    }
    swigCPtr = new HandleRef(null, IntPtr.Zero);
    GC.SuppressFinalize(this);
  }

}

}
