/*
 * Wraps a native named event and sits at the root of its ownership chain, holding the swigCMemOwn
 * flag that Dispose checks before deleting.
 */
namespace CeguiDotNet {
using System;
using System.Runtime.InteropServices;

public class Event : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;
  
  public Event(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(Event obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
  
  public static void RemoveOwnership(Event obj) {
    if (obj != null) {
      obj.swigCMemOwn = false;
    }
  }

  ~Event() {
    Dispose();
  }

  public virtual void Dispose() {
    if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
      swigCMemOwn = false;
      CeguiBindingsPINVOKE.delete_Event(swigCPtr);
    }
    swigCPtr = new HandleRef(null, IntPtr.Zero);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// An exception raised on the native side is left pending and is rethrown here after the native
  /// object is created.
  /// </summary>
  public Event(string name) : this(CeguiBindingsPINVOKE.new_Event(new String(name).HandleRef), true) {
    if (CeguiBindingsPINVOKE.SWIGPendingException.Pending) throw CeguiBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  public string getName() {
    // The name is read through a non-owning String wrapper and turned into a managed string with
    // c_str.
    return new String(CeguiBindingsPINVOKE.Event_getName(swigCPtr), false).c_str();
  }

}

}
