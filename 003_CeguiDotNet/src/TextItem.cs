/*
 * Wraps a native text item, a kind of item entry. It adds text formatting, colour and horizontal
 * offset, along with its own pixel-size query. The typed pointer, ownership and disposal work as
 * they do in ItemEntry, and TextItem.Dispose runs before the ItemEntry and Window disposal.
 */
namespace CeguiDotNet {
using System;
using System.Runtime.InteropServices;

public class TextItem : ItemEntry {
  internal new HandleRef swigCPtr;

  public TextItem(IntPtr cPtr, bool cMemoryOwn) : base(CeguiBindingsPINVOKE.TextItemUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(TextItem obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  public static void RemoveOwnership(TextItem obj) {
    if (obj != null) {
      obj.swigCMemOwn = false;
    }
  }

  ~TextItem() {
    Dispose();
  }

  public override void Dispose() {
    if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
      swigCMemOwn = false;
      CeguiBindingsPINVOKE.delete_TextItem(swigCPtr);
    }
    swigCPtr = new HandleRef(null, IntPtr.Zero);
    GC.SuppressFinalize(this);
    base.Dispose();
  }

  /// <summary>
  /// Each read wraps the native default colour without owning it, so disposing the result leaves
  /// the native value alone. A zero pointer gives null.
  /// </summary>
  public static colour DefaultTextColour {
    get {
      IntPtr cPtr = CeguiBindingsPINVOKE.TextItem_DefaultTextColour_get();
      colour ret = (cPtr == IntPtr.Zero) ? null : new colour(cPtr, false);
      return ret;
    } 
  }

  /// <summary>
  /// The native int is cast straight to TextFormatting.
  /// </summary>
  public TextFormatting getTextFormatting() {
    TextFormatting ret = (TextFormatting)CeguiBindingsPINVOKE.TextItem_getTextFormatting(swigCPtr);
    return ret;
  }

  public float getTextXOffset() {
    float ret = CeguiBindingsPINVOKE.TextItem_getTextXOffset(swigCPtr);
    return ret;
  }

  /// <summary>
  /// The colour wrapper is created with owned set to true, so it deletes its native colour when
  /// disposed.
  /// </summary>
  public colour getTextColour() {
    colour ret = new colour(CeguiBindingsPINVOKE.TextItem_getTextColour(swigCPtr), true);
    return ret;
  }

  public void setTextFormatting(TextFormatting format) {
    CeguiBindingsPINVOKE.TextItem_setTextFormatting(swigCPtr, (int)format);
  }

  /// <summary>
  /// A null colour is passed as a zero handle. Any error the native side reports is rethrown here
  /// as a managed exception.
  /// </summary>
  public void setTextColour(colour col) {
    CeguiBindingsPINVOKE.TextItem_setTextColour(swigCPtr, colour.getCPtr(col));
    if (CeguiBindingsPINVOKE.SWIGPendingException.Pending) throw CeguiBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setTextXOffset(float offset) {
    CeguiBindingsPINVOKE.TextItem_setTextXOffset(swigCPtr, offset);
  }

  /// <summary>
  /// Overrides ItemEntry's size query with the text item's own native entry point, and the caller
  /// owns the returned Size.
  /// </summary>
  public override Size getItemPixelSize() {
    Size ret = new Size(CeguiBindingsPINVOKE.TextItem_getItemPixelSize(swigCPtr), true);
    return ret;
  }

  public TextItem(string type, string name) : this(CeguiBindingsPINVOKE.new_TextItem(new String(type).HandleRef, new String(name).HandleRef), true) {
    if (CeguiBindingsPINVOKE.SWIGPendingException.Pending) throw CeguiBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
