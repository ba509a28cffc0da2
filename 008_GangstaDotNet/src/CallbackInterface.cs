/*
 * Holds a handle to a native callback interface object. The parameterless constructor creates a
 * new native object and owns it, while the pointer constructor adopts an existing one with
 * caller-chosen ownership. Dispose deletes the native object only when it is owned, and
 * resetToDefaults and Release forward straight to native calls.
 */
namespace GangstaDotNet {

using System;
using System.Runtime.InteropServices;

public class CallbackInterface : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  public CallbackInterface(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(CallbackInterface obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CallbackInterface() {
    Dispose();
  }

  public virtual void Dispose() {
    if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
      swigCMemOwn = false;
      GangstaBindingsPINVOKE.delete_CallbackInterface(swigCPtr);
    }
    swigCPtr = new HandleRef(null, IntPtr.Zero);
    GC.SuppressFinalize(this);
  }

  public CallbackInterface() : this(GangstaBindingsPINVOKE.new_CallbackInterface(), true) {
  }

  public void resetToDefaults() {
    GangstaBindingsPINVOKE.CallbackInterface_resetToDefaults(swigCPtr);
  }

  public void Release() {
    GangstaBindingsPINVOKE.CallbackInterface_Release(swigCPtr);
  }

}
}
