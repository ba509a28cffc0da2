/*
 * Wraps a native width and height pair; the constructor from two floats creates and owns the
 * native object, and d_width and d_height read its fields on every access.
 */
namespace CeguiDotNet {
using System;
using System.Runtime.InteropServices;

public class Size : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  public Size(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(Size obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Size() {
    Dispose();
  }

  public virtual void Dispose() {
    if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
      swigCMemOwn = false;
      CeguiBindingsPINVOKE.delete_Size(swigCPtr);
    }
    swigCPtr = new HandleRef(null, IntPtr.Zero);
    // Suppressing finalization after Dispose keeps the finalizer from calling Dispose again on the
    // already reset handle.
    GC.SuppressFinalize(this);
  }

  public Size(float width, float height) : this(CeguiBindingsPINVOKE.new_Size(width, height), true) {
  }

  public float d_width {
    get {
      return CeguiBindingsPINVOKE.Size_d_width_get(swigCPtr);
    } 
  }

  public float d_height {
    get {
      return CeguiBindingsPINVOKE.Size_d_height_get(swigCPtr);
    } 
  }

}

}
