namespace CeguiDotNet {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// A font known to the native side, which owns it.
/// The wrapper never owns it: cMemoryOwn is ignored and there is no Dispose.
/// </summary>
public class Font {
  private HandleRef swigCPtr;

  public Font(IntPtr cPtr, bool cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(Font obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
