/*
 * Wraps a native string list. The parameterless constructor creates and owns one, Count and the
 * indexer query it through native calls, and Dispose frees it only when it is owned.
 */
namespace GangstaDotNet {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// A native list of strings, filled by getSupportedTypes and Capability.list. An index outside the
/// list comes back as ArgumentOutOfRangeException.
/// </summary>
public class GaStringList : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  public GaStringList(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(GaStringList obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~GaStringList() {
    Dispose();
  }

  public virtual void Dispose() {
    if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
      swigCMemOwn = false;
      GangstaBindingsPINVOKE.delete_GaStringList(swigCPtr);
    }
    swigCPtr = new HandleRef(null, IntPtr.Zero);
    GC.SuppressFinalize(this);
  }

  public GaStringList() : this(GangstaBindingsPINVOKE.new_GaStringList(), true) {
  }

  public int Count {
    get {
      // The native size is unsigned and is cast to int here.
      return (int)GangstaBindingsPINVOKE.GaStringList_size(swigCPtr);
    }
  }

  public string this[int index] {
    get {
      string ret = GangstaBindingsPINVOKE.GaStringList_getitem(swigCPtr, index);
      // A native range error only records a pending exception during the call. It is thrown here,
      // after the call has returned, and ret is discarded.
      if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

}
}
