namespace CeguiDotNet {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Attributes of an XML element, handed to an XMLHandler by the native parser.
/// The wrapper never owns it: cMemoryOwn is ignored and there is no Dispose.
/// </summary>
public class XMLAttributes {
  private HandleRef swigCPtr;

  public XMLAttributes(IntPtr cPtr, bool cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(XMLAttributes obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
