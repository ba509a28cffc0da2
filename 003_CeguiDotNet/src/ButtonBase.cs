/*
 * Wraps a native button in a managed class: the Window base receives a pointer converted by
 * ButtonBaseUpcast, while this level keeps the original pointer and deletes it natively before
 * disposing the base.
 */
namespace CeguiDotNet {
using System;
using System.Runtime.InteropServices;

public class ButtonBase : Window {
  private HandleRef swigCPtr;

  public ButtonBase(IntPtr cPtr, bool cMemoryOwn) : base(CeguiBindingsPINVOKE.ButtonBaseUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(ButtonBase obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ButtonBase() {
    Dispose();
  }

  public override void Dispose() {
    if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
      swigCMemOwn = false;
      CeguiBindingsPINVOKE.delete_ButtonBase(swigCPtr);
    }
    swigCPtr = new HandleRef(null, IntPtr.Zero);
    GC.SuppressFinalize(this);
    base.Dispose();
  }

}

}
