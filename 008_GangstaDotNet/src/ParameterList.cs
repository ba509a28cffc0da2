/*
 * Wraps a native collection of Parameter objects keyed by name, together with a type string. add,
 * remove, exists and Item address entries by name. clear has one variant that takes a type string
 * and one that does not. DEFAULT_TYPE reads and writes a static native string. Most string-taking
 * calls rethrow native errors through the pending-exception check.
 */
namespace GangstaDotNet {

using System;
using System.Runtime.InteropServices;

public class ParameterList : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  public ParameterList(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(ParameterList obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ParameterList() {
    Dispose();
  }

  public virtual void Dispose() {
    if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
      swigCMemOwn = false;
      GangstaBindingsPINVOKE.delete_ParameterList(swigCPtr);
    }
    swigCPtr = new HandleRef(null, IntPtr.Zero);
    GC.SuppressFinalize(this);
  }

  public ParameterList() : this(GangstaBindingsPINVOKE.new_ParameterList(), true) {
  }

  public void clear(string type) {
    GangstaBindingsPINVOKE.ParameterList_clear__SWIG_0(swigCPtr, type);
    if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  public void clear() {
    GangstaBindingsPINVOKE.ParameterList_clear__SWIG_1(swigCPtr);
  }

  /// <summary>
  /// Only param's handle is passed; a null Parameter is sent as a zero pointer.
  /// </summary>
  public void add(string name, Parameter param) {
    GangstaBindingsPINVOKE.ParameterList_add(swigCPtr, name, Parameter.getCPtr(param));
    if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  public void remove(string name) {
    GangstaBindingsPINVOKE.ParameterList_remove(swigCPtr, name);
    if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  public bool exists(string name) {
    bool ret = GangstaBindingsPINVOKE.ParameterList_exists(swigCPtr, name);
    if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool isType(string type) {
    bool ret = GangstaBindingsPINVOKE.ParameterList_isType(swigCPtr, type);
    if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string getType() {
    string ret = GangstaBindingsPINVOKE.ParameterList_getType(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Static property, so every managed ParameterList reads and writes the same native value. Both
  /// accessors rethrow native errors.
  /// </summary>
  public static string DEFAULT_TYPE {
    set {
      GangstaBindingsPINVOKE.ParameterList_DEFAULT_TYPE_set(value);
      if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = GangstaBindingsPINVOKE.ParameterList_DEFAULT_TYPE_get();
      if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Returns a non-owning Parameter over the native entry, so disposing the result never deletes
  /// it, while its setters act on the list's own entry. The wrapper is built before the
  /// pending-exception check, so on a native error it is simply discarded and the exception thrown.
  /// </summary>
  public Parameter Item(string name) {
    Parameter ret = new Parameter(GangstaBindingsPINVOKE.ParameterList_Item(swigCPtr, name), false);
    if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}
}
