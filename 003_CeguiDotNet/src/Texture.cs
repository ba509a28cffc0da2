namespace CeguiDotNet {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// A texture made by a renderer; the renderer owns it and destroyTexture frees it.
/// The wrapper never owns it: cMemoryOwn is ignored and there is no Dispose.
/// </summary>
public class Texture {
  private HandleRef swigCPtr;

  public Texture(IntPtr cPtr, bool cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(Texture obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
