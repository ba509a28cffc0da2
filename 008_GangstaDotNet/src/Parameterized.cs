/*
 * Wraps one native object pointer and forwards each call through GangstaBindingsPINVOKE,
 * rethrowing any exception the native side left pending. The ownership flag decides whether
 * Dispose deletes the native object, and the finalizer calls Dispose as a fallback.
 */
namespace GangstaDotNet {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Base of Body and Material: holds the upcast native pointer and the ownership flag that the
/// derived classes share.
/// </summary>
public class Parameterized : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// True only when this wrapper must delete the native object. It is protected so derived classes
  /// can read or clear it.
  /// </summary>
  protected bool swigCMemOwn;

  public Parameterized(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(Parameterized obj) {
    // A null wrapper maps to a zero handle, so native calls receive a null pointer instead of
    // throwing here.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Parameterized() {
    Dispose();
  }

  public virtual void Dispose() {
    if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
      // Cleared before the delete, so a second Dispose never deletes the same object twice.
      swigCMemOwn = false;
      GangstaBindingsPINVOKE.delete_Parameterized(swigCPtr);
    }
    // The handle is reset even when the object is not owned, so later calls pass a zero pointer.
    swigCPtr = new HandleRef(null, IntPtr.Zero);
    GC.SuppressFinalize(this);
  }

  public virtual void getSupportedTypes(GaStringList types) {
    GangstaBindingsPINVOKE.Parameterized_getSupportedTypes(swigCPtr, GaStringList.getCPtr(types));
    // Every native call is followed by this check, which turns a native error into a managed
    // exception.
    if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void getSupportedParameters(ParameterList prmlist, string type) {
    GangstaBindingsPINVOKE.Parameterized_getSupportedParameters__SWIG_0(swigCPtr, ParameterList.getCPtr(prmlist), type);
    if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void getSupportedParameters(ParameterList prmlist) {
    GangstaBindingsPINVOKE.Parameterized_getSupportedParameters__SWIG_1(swigCPtr, ParameterList.getCPtr(prmlist));
    if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void initialise(ParameterList prmlist) {
    GangstaBindingsPINVOKE.Parameterized_initialise(swigCPtr, ParameterList.getCPtr(prmlist));
    if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

}
}
