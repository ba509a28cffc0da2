/*
 * Holds a native degree value. The float constructor creates it natively and takes ownership, so
 * Dispose or the finalizer frees it through delete_GaDegree.
 */
namespace GangstaDotNet {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Wraps a native angle in degrees, turned into radians by GaRadian(GaDegree).
/// </summary>
public class GaDegree : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  public GaDegree(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so native code receives a null pointer.
  /// </summary>
  public static HandleRef getCPtr(GaDegree obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~GaDegree() {
    Dispose();
  }

  public virtual void Dispose() {
    if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
      swigCMemOwn = false;
      GangstaBindingsPINVOKE.delete_GaDegree(swigCPtr);
    }
    swigCPtr = new HandleRef(null, IntPtr.Zero);
    GC.SuppressFinalize(this);
  }

  public GaDegree(float d) : this(GangstaBindingsPINVOKE.new_GaDegree(d), true) {
  }

}
}
