/*
 * Wraps a native two-float vector, either adopting an existing pointer with a caller-chosen
 * ownership flag or allocating a new one it owns. Coordinates are read live through native
 * getters, and the native object is deleted only when owned, by Dispose or the finalizer.
 */
namespace CeguiDotNet {
using System;
using System.Runtime.InteropServices;

public class CEGUIVector2 : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  public CEGUIVector2(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(CEGUIVector2 obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CEGUIVector2() {
    Dispose();
  }

  public virtual void Dispose() {
    if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
      swigCMemOwn = false;
      CeguiBindingsPINVOKE.delete_CEGUIVector2(swigCPtr);
    }
    swigCPtr = new HandleRef(null, IntPtr.Zero);
    GC.SuppressFinalize(this);
  }

  public CEGUIVector2(float x, float y) : this(CeguiBindingsPINVOKE.new_CEGUIVector2(x, y), true) {
  }

  public float d_x {
    get {
      return CeguiBindingsPINVOKE.CEGUIVector2_d_x_get(swigCPtr);
    } 
  }

  public float d_y {
    get {
      return CeguiBindingsPINVOKE.CEGUIVector2_d_y_get(swigCPtr);
    } 
  }

}

}
