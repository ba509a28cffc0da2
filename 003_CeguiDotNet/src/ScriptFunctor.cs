/*
 * Wraps a native script functor, created either from a function name or as a copy of another
 * functor; the wrapper owns the native object it creates and deletes it on Dispose.
 */
namespace CeguiDotNet {

using System;
using System.Runtime.InteropServices;

public class ScriptFunctor : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  public ScriptFunctor(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(ScriptFunctor obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  public static void RemoveOwnership(ScriptFunctor obj)
  {
    if( obj != null )
      obj.swigCMemOwn = false;
  }

  ~ScriptFunctor() {
    Dispose();
  }

  virtual public void Dispose() {
    if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
      swigCMemOwn = false;
      CeguiBindingsPINVOKE.delete_ScriptFunctor(swigCPtr);
    }
    swigCPtr = new HandleRef(null, IntPtr.Zero);
    GC.SuppressFinalize(this);
  }
  

  // ************************************************ SWIG AUTOMATIC WRAPPED METHODS BELOW *****************************************

  public ScriptFunctor(string functionName) : this(CeguiBindingsPINVOKE.new_ScriptFunctor__SWIG_0(new String(functionName).HandleRef), true) {
    // This runs after the native constructor has returned and this wrapper already holds the new
    // pointer; any exception recorded on the native side is rethrown here.
    if (CeguiBindingsPINVOKE.SWIGPendingException.Pending) throw CeguiBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// A null source is passed as a zero handle via getCPtr.
  /// </summary>
  public ScriptFunctor(ScriptFunctor obj) : this(CeguiBindingsPINVOKE.new_ScriptFunctor__SWIG_1(ScriptFunctor.getCPtr(obj)), true) {
    if (CeguiBindingsPINVOKE.SWIGPendingException.Pending) throw CeguiBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
