/*
 * Wraps a native exception object, built either empty or from a message, and owned by this wrapper
 * in both cases. The pointer constructor adopts an existing one with caller-chosen ownership.
 * Description reads its text from native code, and Dispose deletes the native object only when it
 * is owned.
 */
namespace GangstaDotNet {

using System;
using System.Runtime.InteropServices;

public class GaException : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  public GaException(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(GaException obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~GaException() {
    Dispose();
  }

  public virtual void Dispose() {
    if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
      swigCMemOwn = false;
      GangstaBindingsPINVOKE.delete_GaException(swigCPtr);
    }
    swigCPtr = new HandleRef(null, IntPtr.Zero);
    GC.SuppressFinalize(this);
  }

  public GaException() : this(GangstaBindingsPINVOKE.new_GaException__SWIG_0(), true) {
  }

  public GaException(string msg) : this(GangstaBindingsPINVOKE.new_GaException__SWIG_1(msg), true) {
  }

  public string Description() {
    string ret = GangstaBindingsPINVOKE.GaException_Description(swigCPtr);
    return ret;
  }

}
}
