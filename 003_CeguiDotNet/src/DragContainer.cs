/*
 * Wraps a native drag container: its own pointer is kept here for deletion, while the base Window
 * receives the pointer upcast to the window type.
 */
namespace CeguiDotNet {
using System;
using System.Runtime.InteropServices;

public class DragContainer : Window {
  private HandleRef swigCPtr;

  public DragContainer(IntPtr cPtr, bool cMemoryOwn) : base(CeguiBindingsPINVOKE.DragContainerUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(DragContainer obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DragContainer() {
    Dispose();
  }

  public override void Dispose() {
    if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
      swigCMemOwn = false;
      CeguiBindingsPINVOKE.delete_DragContainer(swigCPtr);
    }
    swigCPtr = new HandleRef(null, IntPtr.Zero);
    GC.SuppressFinalize(this);
    // Ownership was cleared above, so base.Dispose only resets Window's pointer and never deletes
    // the object a second time.
    base.Dispose();
  }

}

}
