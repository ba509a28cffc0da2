/*
 * Wraps a native renderable image, holding its pointer and ownership flag with the same
 * delete-on-Dispose rule as the other wrappers. Each setter and getter goes straight to
 * CeguiBindingsPINVOKE. Image is passed and returned by pointer, with zero mapping to null, and
 * the formatting and split-mode enums cross as ints.
 */
namespace CeguiDotNet {

using System;
using System.Runtime.InteropServices;

public class RenderableImage : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  public RenderableImage(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(RenderableImage obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  public static void RemoveOwnership(RenderableImage obj)
  {
    if( obj != null )
      obj.swigCMemOwn = false;
  }

  ~RenderableImage() {
    Dispose();
  }

  virtual public void Dispose() {
    if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
      swigCMemOwn = false;
      CeguiBindingsPINVOKE.delete_RenderableImage(swigCPtr);
    }
    swigCPtr = new HandleRef(null, IntPtr.Zero);
    GC.SuppressFinalize(this);
  }
  

  // ************************************************ SWIG AUTOMATIC WRAPPED METHODS BELOW *****************************************

  public RenderableImage() : this(CeguiBindingsPINVOKE.new_RenderableImage(), true) {
  }

  public void setImage(Image image) {
    // A null image becomes a zero handle, which the native side receives as a null pointer.
    CeguiBindingsPINVOKE.RenderableImage_setImage(swigCPtr, Image.getCPtr(image));
  }

  public void setHorzFormatting(HorzFormatting formatting) {
    // The enum crosses as its int value, so member order fixes the number sent: LeftAligned sends
    // 0 and HorzTiled sends 4.
    CeguiBindingsPINVOKE.RenderableImage_setHorzFormatting(swigCPtr, (int)formatting);
  }

  public void setVertFormatting(VertFormatting formatting) {
    CeguiBindingsPINVOKE.RenderableImage_setVertFormatting(swigCPtr, (int)formatting);
  }

  public void setQuadSplitMode(QuadSplitMode split_mode) {
    CeguiBindingsPINVOKE.RenderableImage_setQuadSplitMode(swigCPtr, (int)split_mode);
  }

  public Image getImage() {
    IntPtr cPtr = CeguiBindingsPINVOKE.RenderableImage_getImage(swigCPtr);
    // The returned Image is non-owning, so disposing it leaves the native image in place.
    Image ret = (cPtr == IntPtr.Zero) ? null : new Image(cPtr, false);
    return ret;
  }

  public HorzFormatting getHorzFormatting() {
    // The cast does no range check: a native value outside 0 to 4 comes back as an unnamed
    // HorzFormatting value.
    HorzFormatting ret = (HorzFormatting)CeguiBindingsPINVOKE.RenderableImage_getHorzFormatting(swigCPtr);
    return ret;
  }

  public VertFormatting getVertFormatting() {
    VertFormatting ret = (VertFormatting)CeguiBindingsPINVOKE.RenderableImage_getVertFormatting(swigCPtr);
    return ret;
  }

  public QuadSplitMode getQuadSplitMode() {
    QuadSplitMode ret = (QuadSplitMode)CeguiBindingsPINVOKE.RenderableImage_getQuadSplitMode(swigCPtr);
    return ret;
  }

  public enum HorzFormatting {
    LeftAligned,
    RightAligned,
    HorzCentred,
    HorzStretched,
    HorzTiled
  }

  public enum VertFormatting {
    TopAligned,
    BottomAligned,
    VertCentred,
    VertStretched,
    VertTiled
  }

}

}
