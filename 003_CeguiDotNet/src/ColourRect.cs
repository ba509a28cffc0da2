/*
 * Wraps a native colour rectangle behind a handle and frees it on Dispose or finalization, but
 * only when the wrapper owns it: always for one built from a colour, and otherwise as cMemoryOwn
 * says.
 */
namespace CeguiDotNet {
using System;
using System.Runtime.InteropServices;

public class ColourRect : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  public ColourRect(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(ColourRect obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ColourRect() {
    Dispose();
  }

  public virtual void Dispose() {
    if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
      swigCMemOwn = false;
      CeguiBindingsPINVOKE.delete_ColourRect(swigCPtr);
    }
    swigCPtr = new HandleRef(null, IntPtr.Zero);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// All four corners take the given colour.
  /// </summary>
  public ColourRect(colour col) : this(CeguiBindingsPINVOKE.new_ColourRect(colour.getCPtr(col)), true) {
    // A pending exception left by the native constructor is thrown here, after the chained
    // constructor has already taken ownership of the new pointer.
    if (CeguiBindingsPINVOKE.SWIGPendingException.Pending) throw CeguiBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
