/*
 * Wraps a native XML handler. elementStart and elementEnd forward the element name, plus the
 * attribute set for starts, to native code, then rethrow any exception the native call left
 * pending. The parameterless constructor creates a new native handler and owns it. The pointer
 * constructor wraps an existing one with the caller's ownership flag.
 */
namespace CeguiDotNet {
using System;
using System.Runtime.InteropServices;

/**
 *  Handler class for XML parsing events.  Used (usually, indirectly) by the
 *  XMLParser class hierarchy to receive element start and end notifications.
 */
public class XMLHandler : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  public XMLHandler(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(XMLHandler obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  public static void RemoveOwnership(XMLHandler obj) {
    if (obj != null) {
      obj.swigCMemOwn = false;
    }
  }

  ~XMLHandler() {
    Dispose();
  }

  public virtual void Dispose() {
    // Only an owned, non-zero handle is deleted. The flag is cleared before the delete so repeated
    // Dispose calls free it once.
    if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
      swigCMemOwn = false;
      CeguiBindingsPINVOKE.delete_XMLHandler(swigCPtr);
    }
    swigCPtr = new HandleRef(null, IntPtr.Zero);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Passing true makes this wrapper responsible for deleting the handler it creates.
  /// </summary>
  public XMLHandler() : this(CeguiBindingsPINVOKE.new_XMLHandler(), true) {
  }

  public virtual void elementStart(string element, XMLAttributes attributes) {
    CeguiBindingsPINVOKE.XMLHandler_elementStart(swigCPtr, new String(element).HandleRef, XMLAttributes.getCPtr(attributes));
    if (CeguiBindingsPINVOKE.SWIGPendingException.Pending) throw CeguiBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void elementEnd(string element) {
    CeguiBindingsPINVOKE.XMLHandler_elementEnd(swigCPtr, new String(element).HandleRef);
    if (CeguiBindingsPINVOKE.SWIGPendingException.Pending) throw CeguiBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
