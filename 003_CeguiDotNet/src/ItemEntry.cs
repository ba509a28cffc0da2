/*
 * Wraps a native item-entry widget as a Window subclass. It keeps its own typed native pointer
 * next to the upcast one held by the base. It exposes the item's pixel size, which TextItem
 * overrides.
 */
namespace CeguiDotNet {
using System;
using System.Runtime.InteropServices;

public class ItemEntry : Window {
  internal new HandleRef swigCPtr;

  public ItemEntry(IntPtr cPtr, bool cMemoryOwn) : base(CeguiBindingsPINVOKE.ItemEntryUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(ItemEntry obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  public static void RemoveOwnership(ItemEntry obj) {
    if (obj != null) {
      obj.swigCMemOwn = false;
    }
  }

  ~ItemEntry() {
    Dispose();
  }

  /// <summary>
  /// Deletes the native item only when the handle is non-zero and owned, and clears the flag first
  /// so a repeat call skips the delete.
  /// </summary>
  public override void Dispose() {
    if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
      swigCMemOwn = false;
      CeguiBindingsPINVOKE.delete_ItemEntry(swigCPtr);
    }
    swigCPtr = new HandleRef(null, IntPtr.Zero);
    GC.SuppressFinalize(this);
    base.Dispose();
  }

  public virtual Size getItemPixelSize() {
    Size ret = new Size(CeguiBindingsPINVOKE.ItemEntry_getItemPixelSize(swigCPtr), true);
    return ret;
  }

}

}
