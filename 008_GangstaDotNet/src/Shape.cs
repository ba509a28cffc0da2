/*
 * Wraps a native shape pointer and frees it through the bindings only when this wrapper was
 * created as its owner; the finalizer and Dispose share one release path.
 */
namespace GangstaDotNet {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// A native collision shape, handed out by ray casts and collisions without ownership.
/// </summary>
public class Shape : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  public Shape(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(Shape obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Shape() {
    Dispose();
  }

  public virtual void Dispose() {
    if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
      swigCMemOwn = false;
      GangstaBindingsPINVOKE.delete_Shape(swigCPtr);
    }
    // Zeroing the handle makes any later Dispose skip the native delete.
    swigCPtr = new HandleRef(null, IntPtr.Zero);
    GC.SuppressFinalize(this);
  }

}
}
