/*
 * Wraps a native rectangle given by its left, top, right and bottom edges; the properties read
 * each edge from the native object on every access, and the wrapper deletes that object only if it
 * owns it.
 */
namespace CeguiDotNet {
using System;
using System.Runtime.InteropServices;

public class Rect : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  public Rect(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(Rect obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Rect() {
    Dispose();
  }

  public virtual void Dispose() {
    // Ownership is cleared before deleting, so a repeated Dispose deletes nothing.
    if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
      swigCMemOwn = false;
      CeguiBindingsPINVOKE.delete_Rect(swigCPtr);
    }
    swigCPtr = new HandleRef(null, IntPtr.Zero);
    GC.SuppressFinalize(this);
  }

  public Rect(float left, float top, float right, float bottom) : this(CeguiBindingsPINVOKE.new_Rect(left, top, right, bottom), true) {
  }

  /// <summary>
  /// Read-only: the edges come from the native object and cannot be set through this wrapper.
  /// </summary>
  public float d_left {
    get {
      return CeguiBindingsPINVOKE.Rect_d_left_get(swigCPtr);
    } 
  }

  public float d_top {
    get {
      return CeguiBindingsPINVOKE.Rect_d_top_get(swigCPtr);
    } 
  }

  public float d_right {
    get {
      return CeguiBindingsPINVOKE.Rect_d_right_get(swigCPtr);
    } 
  }

  public float d_bottom {
    get {
      return CeguiBindingsPINVOKE.Rect_d_bottom_get(swigCPtr);
    } 
  }

}

}
