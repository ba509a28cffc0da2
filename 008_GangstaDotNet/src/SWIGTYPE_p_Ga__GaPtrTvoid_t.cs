/*
 * Holds a raw native pointer with no ownership and no Dispose, so the wrapper never frees what it
 * points at; the bool argument is ignored.
 */
using System;
using System.Runtime.InteropServices;

namespace GangstaDotNet {

public class SWIGTYPE_p_Ga__GaPtrTvoid_t {
  private HandleRef swigCPtr;

  public SWIGTYPE_p_Ga__GaPtrTvoid_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_Ga__GaPtrTvoid_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  public static HandleRef getCPtr(SWIGTYPE_p_Ga__GaPtrTvoid_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
