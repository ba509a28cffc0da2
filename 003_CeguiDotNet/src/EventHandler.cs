namespace CeguiDotNet {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// A native subscription to one named event of a window. The native side calls the callback each
/// time the window fires that event; the delegate is held here so it stays alive while subscribed.
/// </summary>
public class EventHandler : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;
  private CeguiEventDelegate callback;

  public EventHandler(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(EventHandler obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~EventHandler() {
    Dispose();
  }

  /// <summary>
  /// Deleting the native handler ends the subscription, so the callback can be released after it.
  /// </summary>
  public virtual void Dispose() {
    if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
      swigCMemOwn = false;
      CeguiBindingsPINVOKE.delete_EventHandler(swigCPtr);
    }
    swigCPtr = new HandleRef(null, IntPtr.Zero);
    callback = null;
    GC.SuppressFinalize(this);
  }

  public EventHandler(Window window, string eventName) : this(CeguiBindingsPINVOKE.new_EventHandler(Window.getCPtr(window), eventName), true) {
  }

  public void SetCallback(CeguiEventDelegate callback) {
    this.callback = callback;
    CeguiBindingsPINVOKE.EventHandler_SetCallback(swigCPtr, callback);
  }

  /// <summary>
  /// The arguments of the event being fired; null outside the callback.
  /// </summary>
  public WindowEventArgs GetWindowEventArgs() {
    IntPtr cPtr = CeguiBindingsPINVOKE.EventHandler_GetWindowEventArgs(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new WindowEventArgs(cPtr, false);
  }

}

}
