namespace CeguiDotNet {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// A resource provider made by a renderer, which owns it.
/// The wrapper never owns it: cMemoryOwn is ignored and there is no Dispose.
/// </summary>
public class ResourceProvider {
  private HandleRef swigCPtr;

  public ResourceProvider(IntPtr cPtr, bool cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(ResourceProvider obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
