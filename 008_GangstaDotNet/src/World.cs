namespace GangstaDotNet {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// The native world a body lives in; the bindings only hand it out, without ownership.
/// </summary>
public class World : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  public World(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(World obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~World() {
    Dispose();
  }

  public virtual void Dispose() {
    if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
      swigCMemOwn = false;
      GangstaBindingsPINVOKE.delete_World(swigCPtr);
    }
    swigCPtr = new HandleRef(null, IntPtr.Zero);
    GC.SuppressFinalize(this);
  }

}
}
