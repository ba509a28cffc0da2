/*
 * Wraps native drag-and-drop event arguments and exposes the dragged item as a read-write
 * property. Disposal follows the same rule as the other wrappers: the native object is deleted
 * only when owned.
 */
namespace CeguiDotNet {
using System;
using System.Runtime.InteropServices;

public class DragDropEventArgs : WindowEventArgs {
  private HandleRef swigCPtr;
  
  public DragDropEventArgs(IntPtr cPtr, bool cMemoryOwn) : base(CeguiBindingsPINVOKE.DragDropEventArgsUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(DragDropEventArgs obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
  
  public static void RemoveOwnership(DragDropEventArgs obj) {
    if (obj != null) {
      obj.swigCMemOwn = false;
    }
  }

  ~DragDropEventArgs() {
    Dispose();
  }

  public override void Dispose() {
    if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
      swigCMemOwn = false;
      CeguiBindingsPINVOKE.delete_DragDropEventArgs(swigCPtr);
    }
    swigCPtr = new HandleRef(null, IntPtr.Zero);
    GC.SuppressFinalize(this);
    base.Dispose();
  }

  /// <summary>
  /// Creates a new native object for the given window and marks it owned, so Dispose deletes it.
  /// </summary>
  public DragDropEventArgs(Window wnd) : this(CeguiBindingsPINVOKE.new_DragDropEventArgs(Window.getCPtr(wnd)), true) {
  }

  public DragContainer dragDropItem {
    set {
      // A null value reaches the native side as a zero handle through DragContainer.getCPtr.
      CeguiBindingsPINVOKE.DragDropEventArgs_dragDropItem_set(swigCPtr, DragContainer.getCPtr(value));
    } 
    
    get {
      IntPtr cPtr = CeguiBindingsPINVOKE.DragDropEventArgs_dragDropItem_get(swigCPtr);
      // The returned wrapper does not own the item, so disposing it leaves the native object in
      // place; a zero pointer gives null.
      DragContainer ret = (cPtr == IntPtr.Zero) ? null : new DragContainer(cPtr, false);
      return ret;
    } 
  }

}

}
