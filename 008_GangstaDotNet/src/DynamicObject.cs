/*
 * Wraps a pointer to a native object and deletes it on Dispose or finalization only when it was
 * constructed with ownership.
 */
namespace GangstaDotNet {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// The object a DynamicModule loaded; handed out without ownership.
/// </summary>
public class DynamicObject : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  public DynamicObject(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(DynamicObject obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DynamicObject() {
    Dispose();
  }

  public virtual void Dispose() {
    if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
      // Cleared before the delete, so a second Dispose or the finalizer never deletes the object
      // twice.
      swigCMemOwn = false;
      GangstaBindingsPINVOKE.delete_DynamicObject(swigCPtr);
    }
    swigCPtr = new HandleRef(null, IntPtr.Zero);
    GC.SuppressFinalize(this);
  }

}
}
