namespace CeguiDotNet {
using System;
using System.Runtime.InteropServices;

/**
 *  Class that represents collections of image objects.  An Imageset is an object
 *  that represents a collection of named images that are stored within a single
 *  texture.
 */
public class Imageset : IDisposable {
  /// <summary>
  /// Native pointer to the wrapped object. HandleRef keeps this wrapper reachable until each
  /// P/Invoke call that receives it has returned.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// When true, Dispose deletes the native object; when false, the native side keeps ownership and
  /// Dispose only drops the pointer.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// cMemoryOwn decides who deletes the native object. Passing true for an object the native side
  /// also frees would delete it twice.
  /// </summary>
  public Imageset(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so native calls receive a null pointer rather than a
  /// managed exception being raised here.
  /// </summary>
  public static HandleRef getCPtr(Imageset obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Call this once the native side has taken over the object, so a later Dispose or finalizer does
  /// not delete it a second time.
  /// </summary>
  public static void RemoveOwnership(Imageset obj) {
    if (obj != null) {
      obj.swigCMemOwn = false;
    }
  }

  /// <summary>
  /// Runs on the finalizer thread if Dispose was never called. It releases the native object only
  /// when this wrapper still owns it.
  /// </summary>
  ~Imageset() {
    Dispose();
  }

  /// <summary>
  /// Safe to call repeatedly. The ownership flag is cleared before the delete, and the handle is
  /// always zeroed, so a second call deletes nothing. Any later method call passes a null pointer
  /// to native code.
  /// </summary>
  public virtual void Dispose() {
    if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
      swigCMemOwn = false;
      CeguiBindingsPINVOKE.delete_Imageset(swigCPtr);
    }
    swigCPtr = new HandleRef(null, IntPtr.Zero);
    GC.SuppressFinalize(this);
  }

  /**
      Get a pointer to the texture used for the Imageset.
  @return
      A pointer to the base class Texture for the texture being used by the
      Imageset.
  */
  public Texture getTexture() {
    IntPtr cPtr = CeguiBindingsPINVOKE.Imageset_getTexture(swigCPtr);
    // The texture belongs to the native side. The wrapper is created without ownership, so
    // disposing it leaves the texture alive. A zero pointer yields null.
    return (cPtr == IntPtr.Zero) ? null : new Texture(cPtr, false);
  }

  /**
      Return a String object holding the name of the Imageset.
  @return
      String object holding the name of the Imageset.
  */
  public string getName() {
    // The returned native string is wrapped without ownership and copied into a managed string by
    // c_str.
    return new String(CeguiBindingsPINVOKE.Imageset_getName(swigCPtr), false).c_str();
  }

  /**
      Return the number of Images currently defined for this Imageset.
  @return
      Number of images currently defined for the Imageset.
  */
  public uint getImageCount() {
    return CeguiBindingsPINVOKE.Imageset_getImageCount(swigCPtr);
  }

  /**
      Test whether an Image with a name matching the string \a name is defined
      for this Imageset.
  @param name
      String object holding the name of an Image to test for.
  @return
      - true if an Image named \a name is defined for this Imageset.
      - false if no Image named \a name is defined for this Imageset.
  */
  public bool isImageDefined(string name) {
    // The managed name is converted to a native string for the call. Native errors are recorded
    // during the call and rethrown here as managed exceptions once it returns.
    bool ret = CeguiBindingsPINVOKE.Imageset_isImageDefined(swigCPtr, new String(name).HandleRef);
    if (CeguiBindingsPINVOKE.SWIGPendingException.Pending) throw CeguiBindingsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /**
      Return a pointer to an Image object registered with this Imageset.
  @param name
      String object holding the name of the Image to be returned.
  @return
      Pointer to an Image object.
  */
  public Image getImage(string name) {
    // The wrapper is non-owning because the Image stays registered in this Imageset. It is built
    // before the error check, so on a pending exception it is discarded and the exception is
    // thrown instead.
    Image ret = new Image(CeguiBindingsPINVOKE.Imageset_getImage(swigCPtr, new String(name).HandleRef), false);
    if (CeguiBindingsPINVOKE.SWIGPendingException.Pending) throw CeguiBindingsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /**
      Destroy an Image that was added to the Imageset.
  @param name
      String object holding the name of the Image to be destroyed.
  @return
      Nothing.
  */
  public void undefineImage(string name) {
    CeguiBindingsPINVOKE.Imageset_undefineImage(swigCPtr, new String(name).HandleRef);
    if (CeguiBindingsPINVOKE.SWIGPendingException.Pending) throw CeguiBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  /**
      Destroy all Images that have been added to the Imageset.
  @param
      None.
  @return
      Nothing
  */
  public void undefineAllImages() {
    CeguiBindingsPINVOKE.Imageset_undefineAllImages(swigCPtr);
  }

  /**
      Return the size of the Image with the name given by \a name.
  @param name
      String object holding the name of the Image for which the size is to be
      returned.
  @return
      Size object that describes the size of the Image with a name matching
      \a name.
  */
  public Size getImageSize(string name) {
    // The native call returns a new Size by value. The wrapper owns that copy and frees it on
    // Dispose, and changing it does not alter the image.
    Size ret = new Size(CeguiBindingsPINVOKE.Imageset_getImageSize(swigCPtr, new String(name).HandleRef), true);
    if (CeguiBindingsPINVOKE.SWIGPendingException.Pending) throw CeguiBindingsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /**
      Return the width of the Image with the name given by \a name.
  @param name
      String object holding the name of the Image for which the width is to be
      returned.
  @return
      float value that describes the width of the Image with a name matching
      \a name.
  */
  public float getImageWidth(string name) {
    float ret = CeguiBindingsPINVOKE.Imageset_getImageWidth(swigCPtr, new String(name).HandleRef);
    if (CeguiBindingsPINVOKE.SWIGPendingException.Pending) throw CeguiBindingsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /**
      Return the height of the Image with the name given by \a name.
  @param name
      String object holding the name of the Image for which the height is to be
      returned.
  @return
      float value that describes the height of the Image with a name matching
      \a name.
  */
  public float getImageHeight(string name) {
    float ret = CeguiBindingsPINVOKE.Imageset_getImageHeight(swigCPtr, new String(name).HandleRef);
    if (CeguiBindingsPINVOKE.SWIGPendingException.Pending) throw CeguiBindingsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /**
      Return the render offset of the Image with the name given by \a name.
  @param name
      String object holding the name of the Image for which the render offset
      is to be returned.
  @return
      Vector2 object that describes the render offset of the Image with a name
      matching \a name.
  */
  public CEGUIVector2 getImageOffset(string name) {
    // The offset is returned as a new owned copy, as with getImageSize.
    CEGUIVector2 ret = new CEGUIVector2(CeguiBindingsPINVOKE.Imageset_getImageOffset(swigCPtr, new String(name).HandleRef), true);
    if (CeguiBindingsPINVOKE.SWIGPendingException.Pending) throw CeguiBindingsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /**
      Return the x component of the render offset of the Image with the name
      given by \a name.
  @param name
      String object holding the name of the Image for which the render offset's
      x component is to be returned.
  @return
      float value that describes the x component of the render offset of the
      Image with a name matching \a name.
  */
  public float getImageOffsetX(string name) {
    float ret = CeguiBindingsPINVOKE.Imageset_getImageOffsetX(swigCPtr, new String(name).HandleRef);
    if (CeguiBindingsPINVOKE.SWIGPendingException.Pending) throw CeguiBindingsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /**
      Return the y component of the render offset of the Image with the name
      given by \a name.
  @param name
      String object holding the name of the Image for which the render offset's
      y component is to be returned.
  @return
      float value that describes the y component of the render offset of the
      Image with a name matching \a name.
  */
  public float getImageOffsetY(string name) {
    float ret = CeguiBindingsPINVOKE.Imageset_getImageOffsetY(swigCPtr, new String(name).HandleRef);
    if (CeguiBindingsPINVOKE.SWIGPendingException.Pending) throw CeguiBindingsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /**
      Defines an Image for use in this Imageset.
  @param name
      String object holding the name that is to be associated with this Image
      when it is used in drawing functions and for other Image access methods.
  @param position
      Vector2 object holding the position on the texture of the top-left of the
      image that is to be defined for this imageset.
  @param size
      Size object holding the size of the image that is to be defined for this
      imageset.
  @param render_offset
      Point object holding the graphical offset of the image when it is drawn.
      This can be used to cause the image to be drawn offset from the given
      location when it is drawn (e.g. a graphic with a distinct right
      click-point, if used with a "normal" imageset, could be defined with an
      offset such that the right click-point will be over the mouse cursor when
      it is drawn).
  @return
      Nothing.
  */
  public void defineImage(string name, CEGUIVector2 position, Size size, CEGUIVector2 render_offset) {
    // Null position, size or offset arguments reach native code as null pointers through getCPtr.
    CeguiBindingsPINVOKE.Imageset_defineImage__SWIG_0(swigCPtr, new String(name).HandleRef, CEGUIVector2.getCPtr(position), Size.getCPtr(size), CEGUIVector2.getCPtr(render_offset));
    if (CeguiBindingsPINVOKE.SWIGPendingException.Pending) throw CeguiBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  /**
      Defines an Image for use in this Imageset from a floating point Rectangle.
  @param name
      String object holding the name that is to be associated with this Image
      when it is used in drawing functions and for other Image access methods.
  @param image_rect
      The floating point rectangle describing the image to be defined.
  @param render_offset
      The offsets to apply when drawing the image. This can be used for instance to ensure
      a graphic with a distinct right click-point is rendered so that point is what is at
      the actual location of the image self.
  @return
      Nothing.
  */
  public void defineImage(string name, Rect image_rect, CEGUIVector2 render_offset) {
    // Null image_rect or render_offset is passed as a null pointer, as in the other defineImage
    // overload.
    CeguiBindingsPINVOKE.Imageset_defineImage__SWIG_1(swigCPtr, new String(name).HandleRef, Rect.getCPtr(image_rect), CEGUIVector2.getCPtr(render_offset));
    if (CeguiBindingsPINVOKE.SWIGPendingException.Pending) throw CeguiBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  /**
      Add the requested portion of this Image to the Renderer's rendering
      queue.
  @param source_rect
      Rect object describing (in un-scaled texture co-ordinates) the image
      portion to be drawn.
  @param dest_rect
      Rect object describing the area on the screen, in screen resolution
      co-ordinates, to be drawn into.
  @param z
      float value specifying the Z co-ordinate for this image.
  @param clip_rect
      Rect object describing a clipping region on the display.  Portions of
      the image that do not lay within the clipping region will be clipped.
  @param colours
      ColourRect object containing the four colours to be applied to the new
      geometry.
  @param quad_split_mode
      QuadSplitMode value indicating how the two triangles that comprise the
      quad should be split for rendering.
  @return
      Nothing.
  */
  public void draw(Rect source_rect, Rect dest_rect, float z, Rect clip_rect, ColourRect colours, QuadSplitMode quad_split_mode) {
    // The enum is passed as its underlying int, so QuadSplitMode values must stay in step with the
    // native enumeration.
    CeguiBindingsPINVOKE.Imageset_draw__SWIG_0(swigCPtr, Rect.getCPtr(source_rect), Rect.getCPtr(dest_rect), z, Rect.getCPtr(clip_rect), ColourRect.getCPtr(colours), (int)quad_split_mode);
    if (CeguiBindingsPINVOKE.SWIGPendingException.Pending) throw CeguiBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  /**
      Add the requested portion of this Image to the Renderer's rendering
      queue.
  @param source_rect
      Rect object describing (in un-scaled texture co-ordinates) the image
      portion to be drawn.
  @param dest_rect
      Rect object describing the area on the screen, in screen resolution
      co-ordinates, to be drawn into.
  @param z
      float value specifying the Z co-ordinate for this image.
  @param clip_rect
      Rect object describing a clipping region on the display.  Portions of
      the image that do not lay within the clipping region will be clipped.
  @param top_left_colour
      colour object describing the colour to be applied to the Top Left of the
      image area being drawn.
  @param bottom_right_colour
      colour object describing the colour to be applied to the Bottom Right of
      the image area being drawn.
  @param quad_split_mode
      QuadSplitMode value indicating how the two triangles that comprise the
      quad should be split for rendering.
  @return
      Nothing.
  */
  public void draw(Rect source_rect, Rect dest_rect, float z, Rect clip_rect, colour top_left_colour, colour top_right_colour, colour bottom_left_colour, colour bottom_right_colour, QuadSplitMode quad_split_mode) {
    CeguiBindingsPINVOKE.Imageset_draw__SWIG_1(swigCPtr, Rect.getCPtr(source_rect), Rect.getCPtr(dest_rect), z, Rect.getCPtr(clip_rect), colour.getCPtr(top_left_colour), colour.getCPtr(top_right_colour), colour.getCPtr(bottom_left_colour), colour.getCPtr(bottom_right_colour), (int)quad_split_mode);
    if (CeguiBindingsPINVOKE.SWIGPendingException.Pending) throw CeguiBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Each shorter overload calls its own native entry point rather than forwarding to a longer one.
  /// A change to one overload therefore does not reach the others.
  /// </summary>
  public void draw(Rect source_rect, Rect dest_rect, float z, Rect clip_rect, colour top_left_colour, colour top_right_colour, colour bottom_left_colour, colour bottom_right_colour) {
    CeguiBindingsPINVOKE.Imageset_draw__SWIG_2(swigCPtr, Rect.getCPtr(source_rect), Rect.getCPtr(dest_rect), z, Rect.getCPtr(clip_rect), colour.getCPtr(top_left_colour), colour.getCPtr(top_right_colour), colour.getCPtr(bottom_left_colour), colour.getCPtr(bottom_right_colour));
    if (CeguiBindingsPINVOKE.SWIGPendingException.Pending) throw CeguiBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  public void draw(Rect source_rect, Rect dest_rect, float z, Rect clip_rect, colour top_left_colour, colour top_right_colour, colour bottom_left_colour) {
    CeguiBindingsPINVOKE.Imageset_draw__SWIG_3(swigCPtr, Rect.getCPtr(source_rect), Rect.getCPtr(dest_rect), z, Rect.getCPtr(clip_rect), colour.getCPtr(top_left_colour), colour.getCPtr(top_right_colour), colour.getCPtr(bottom_left_colour));
    if (CeguiBindingsPINVOKE.SWIGPendingException.Pending) throw CeguiBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  public void draw(Rect source_rect, Rect dest_rect, float z, Rect clip_rect, colour top_left_colour, colour top_right_colour) {
    CeguiBindingsPINVOKE.Imageset_draw__SWIG_4(swigCPtr, Rect.getCPtr(source_rect), Rect.getCPtr(dest_rect), z, Rect.getCPtr(clip_rect), colour.getCPtr(top_left_colour), colour.getCPtr(top_right_colour));
    if (CeguiBindingsPINVOKE.SWIGPendingException.Pending) throw CeguiBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  public void draw(Rect source_rect, Rect dest_rect, float z, Rect clip_rect, colour top_left_colour) {
    CeguiBindingsPINVOKE.Imageset_draw__SWIG_5(swigCPtr, Rect.getCPtr(source_rect), Rect.getCPtr(dest_rect), z, Rect.getCPtr(clip_rect), colour.getCPtr(top_left_colour));
    if (CeguiBindingsPINVOKE.SWIGPendingException.Pending) throw CeguiBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  public void draw(Rect source_rect, Rect dest_rect, float z, Rect clip_rect) {
    CeguiBindingsPINVOKE.Imageset_draw__SWIG_6(swigCPtr, Rect.getCPtr(source_rect), Rect.getCPtr(dest_rect), z, Rect.getCPtr(clip_rect));
    if (CeguiBindingsPINVOKE.SWIGPendingException.Pending) throw CeguiBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  /**
      Return the current auto-scaling setting.
  @return
      - true if automatic scaling is enabled.
      - false if resolution dependant auto-scaling is disabled.
  */
  public bool isAutoScaled() {
    // Unlike the name-based queries, no pending-exception check follows this call.
    bool ret = CeguiBindingsPINVOKE.Imageset_isAutoScaled(swigCPtr);
    return ret;
  }

  /**
      Return the native resolution of the Imageset.
  @return
      Size object describing the native resolution of the Imageset.
  */
  public Size getNativeResolution() {
    // The native resolution is returned as a new owned copy. Changing it has no effect until it is
    // passed to setNativeResolution.
    Size ret = new Size(CeguiBindingsPINVOKE.Imageset_getNativeResolution(swigCPtr), true);
    return ret;
  }

  /**
      Enable or disable resolution dependant auto-scaling mode.
  @param setting
      - true if resolution dependant scaling is to be enabled.
      - false if resolution dependant scaling is to be disabled.
  @return
      Nothing.
  */
  public void setAutoScalingEnabled(bool setting) {
    CeguiBindingsPINVOKE.Imageset_setAutoScalingEnabled(swigCPtr, setting);
  }

  /**
      Set the native resolution to which this Imageset's Image objects are
      defined.
  @param size
      Size object describing the native resolution to be used.
  @return
      Nothing.
  */
  public void setNativeResolution(Size size) {
    // A null size is passed as a null pointer. Any native error is rethrown after the call.
    CeguiBindingsPINVOKE.Imageset_setNativeResolution(swigCPtr, Size.getCPtr(size));
    if (CeguiBindingsPINVOKE.SWIGPendingException.Pending) throw CeguiBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  /**
      Informs the Imageset about the resolution of the current display mode
      (or resolution that could be used).  The Imageset will determine
      appropriate scalings based on "native resolution" data.
  @param size
      Size object describing the resolution for which automatic scale values
      are to be <i>calculated</i>.
  @return
      Nothing.
  */
  public void notifyScreenResolution(Size size) {
    // Only the given size is passed. The scaling derived from it also depends on the native
    // resolution already set.
    CeguiBindingsPINVOKE.Imageset_notifyScreenResolution(swigCPtr, Size.getCPtr(size));
    if (CeguiBindingsPINVOKE.SWIGPendingException.Pending) throw CeguiBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  /**
      Write an xml representation of this Imageset to the given output stream.
  @param out_stream
      Reference to a std::ostream object that will receive the XML output.
  @return
      Nothing.
  */
  public void writeXMLToStream(SWIGTYPE_p_std__ostream out_stream) {
    // out_stream wraps a native std::ostream pointer. No managed stream can be passed here.
    CeguiBindingsPINVOKE.Imageset_writeXMLToStream(swigCPtr, SWIGTYPE_p_std__ostream.getCPtr(out_stream));
    if (CeguiBindingsPINVOKE.SWIGPendingException.Pending) throw CeguiBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
