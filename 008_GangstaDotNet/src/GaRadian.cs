/*
 * Wraps a native object holding one float, r, behind a HandleRef, built empty, from a float or
 * from a GaDegree wrapper.
 */
using System;
using System.Runtime.InteropServices;

namespace GangstaDotNet {

public class GaRadian : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  public GaRadian(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(GaRadian obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~GaRadian() {
    Dispose();
  }

  public virtual void Dispose() {
    // The native object is deleted only when this wrapper owns it.
    if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
      swigCMemOwn = false;
      GangstaBindingsPINVOKE.delete_GaRadian(swigCPtr);
    }
    swigCPtr = new HandleRef(null, IntPtr.Zero);
    GC.SuppressFinalize(this);
  }

  public GaRadian() : this(GangstaBindingsPINVOKE.new_GaRadian__SWIG_0(), true) {
  }

  public GaRadian(float a) : this(GangstaBindingsPINVOKE.new_GaRadian__SWIG_1(a), true) {
  }

  /// <summary>
  /// A null GaDegree reaches native code as a zero handle, and any error the native side records is
  /// rethrown here.
  /// </summary>
  public GaRadian(GaDegree a) : this(GangstaBindingsPINVOKE.new_GaRadian__SWIG_2(GaDegree.getCPtr(a)), true) {
    if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  public float r {
    set {
      GangstaBindingsPINVOKE.GaRadian_r_set(swigCPtr, value);
    } 
    get {
      float ret = GangstaBindingsPINVOKE.GaRadian_r_get(swigCPtr);
      return ret;
    } 
  }

}

}
