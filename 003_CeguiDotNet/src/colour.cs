/*
 * Wraps a native colour built from one packed ARGB value and read back through getARGB; owned
 * instances delete the native colour once, on Dispose or finalization.
 */
namespace CeguiDotNet {
using System;
using System.Runtime.InteropServices;

public class colour : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  public colour(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(colour obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~colour() {
    Dispose();
  }

  public virtual void Dispose() {
    if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
      swigCMemOwn = false;
      CeguiBindingsPINVOKE.delete_colour(swigCPtr);
    }
    swigCPtr = new HandleRef(null, IntPtr.Zero);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// argb packs alpha, red, green and blue, eight bits each, alpha highest.
  /// </summary>
  public colour(uint argb) : this(CeguiBindingsPINVOKE.new_colour(argb), true) {
  }

  /// <summary>
  /// Reads the packed value from the native colour; in the constructor's layout, 0x80FF0000 would
  /// mean alpha 0x80, full red, and no green or blue.
  /// </summary>
  public uint getARGB() {
    return CeguiBindingsPINVOKE.colour_getARGB(swigCPtr);
  }

}

}
