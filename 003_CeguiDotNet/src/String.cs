namespace CeguiDotNet {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// A native string. Wrappers pass names as new String(name).HandleRef; a returned native string is
/// read back with new String(ptr, false).c_str().
/// </summary>
public class String : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  public String(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(String obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~String() {
    Dispose();
  }

  public virtual void Dispose() {
    if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
      swigCMemOwn = false;
      CeguiBindingsPINVOKE.delete_String(swigCPtr);
    }
    swigCPtr = new HandleRef(null, IntPtr.Zero);
    GC.SuppressFinalize(this);
  }

  public String(string str) : this(CeguiBindingsPINVOKE.new_String(str), true) {
  }

  /// <summary>
  /// The HandleRef keeps this wrapper, and so the native string, alive until the call that
  /// receives it returns.
  /// </summary>
  public HandleRef HandleRef {
    get {
      return swigCPtr;
    }
  }

  public string c_str() {
    return CeguiBindingsPINVOKE.String_c_str(swigCPtr);
  }

}

}
