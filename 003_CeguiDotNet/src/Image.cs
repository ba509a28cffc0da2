namespace CeguiDotNet {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// An image defined in an imageset; the imageset owns it.
/// The wrapper never owns it: cMemoryOwn is ignored and there is no Dispose.
/// </summary>
public class Image {
  private HandleRef swigCPtr;

  public Image(IntPtr cPtr, bool cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(Image obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
