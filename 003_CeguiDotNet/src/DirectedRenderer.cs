/*
 * Wraps a native renderer as a Renderer subclass. doRender, clearRenderList and setQueueingEnabled
 * go to DirectedRenderer native entry points, and each has a matching Set...Director method that
 * passes a function pointer to native code. The constructor gives the base class the upcast
 * pointer and keeps the original pointer for this class's calls. Dispose frees the native object
 * only when owned, then chains to the base.
 */
namespace CeguiDotNet {
using System;
using System.Runtime.InteropServices;

/**
 *  Director class for allowing renderers from SWIG bindings.
 */
public class DirectedRenderer : Renderer {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base gets the pointer converted by DirectedRendererUpcast, while this class keeps the raw
  /// cPtr. Base and derived calls each use the pointer form their own native functions take.
  /// </summary>
  public DirectedRenderer(IntPtr cPtr, bool cMemoryOwn) : base(CeguiBindingsPINVOKE.DirectedRendererUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(DirectedRenderer obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  public static void RemoveOwnership(DirectedRenderer obj) {
    if (obj != null) {
      obj.swigCMemOwn = false;
    }
  }

  ~DirectedRenderer() {
    Dispose();
  }

  public override void Dispose() {
    // The delete runs only for a non-zero handle this object owns. Clearing the flag first makes a
    // second call, such as from the finalizer, skip it.
    if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
      swigCMemOwn = false;
      CeguiBindingsPINVOKE.delete_DirectedRenderer(swigCPtr);
    }
    swigCPtr = new HandleRef(null, IntPtr.Zero);
    GC.SuppressFinalize(this);
    // swigCMemOwn is the field shared with Renderer and is already false here, so the base Dispose
    // clears its handle without deleting.
    base.Dispose();
  }

  public void SetdoRenderDirector(IntPtr fn) {
    CeguiBindingsPINVOKE.DirectedRenderer_SetdoRenderDirector(swigCPtr, fn);
  }

  public override void doRender() {
    CeguiBindingsPINVOKE.DirectedRenderer_doRender(swigCPtr);
  }

  public void SetclearRenderListDirector(IntPtr fn) {
    CeguiBindingsPINVOKE.DirectedRenderer_SetclearRenderListDirector(swigCPtr, fn);
  }

  public override void clearRenderList() {
    CeguiBindingsPINVOKE.DirectedRenderer_clearRenderList(swigCPtr);
  }

  public void SetsetQueueingEnabledDirector(IntPtr fn) {
    CeguiBindingsPINVOKE.DirectedRenderer_SetsetQueueingEnabledDirector(swigCPtr, fn);
  }

  public override void setQueueingEnabled(bool setting) {
    CeguiBindingsPINVOKE.DirectedRenderer_setQueueingEnabled(swigCPtr, setting);
  }

}

}
