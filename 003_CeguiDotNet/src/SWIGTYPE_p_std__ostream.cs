using System;
using System.Runtime.InteropServices;

namespace CeguiDotNet {

/// <summary>
/// Opaque pointer to a native std::ostream, with no ownership and no Dispose; futureUse is ignored.
/// </summary>
public class SWIGTYPE_p_std__ostream {
  private HandleRef swigCPtr;

  public SWIGTYPE_p_std__ostream(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_std__ostream() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  public static HandleRef getCPtr(SWIGTYPE_p_std__ostream obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
