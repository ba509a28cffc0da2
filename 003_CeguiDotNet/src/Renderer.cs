namespace CeguiDotNet {
using System;
using System.Runtime.InteropServices;

/**
 *  Abstract base class defining an interface for system renderers.  The purpose of a Renderer is to
 *  provide the GUI system with hardware accelerated drawing and texture management.
 *
 *  Typically there will be a Renderer implementation for each 3D API that is supported.
 */
public class Renderer : IDisposable {
  /// <summary>
  /// Pointer to the native Renderer. Derived wrappers keep their own pointer alongside this one.
  /// </summary>
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// cMemoryOwn decides whether Dispose deletes the native renderer.
  /// </summary>
  public Renderer(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(Renderer obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  public static void RemoveOwnership(Renderer obj) {
    if (obj != null) {
      obj.swigCMemOwn = false;
    }
  }

  ~Renderer() {
    Dispose();
  }

  public virtual void Dispose() {
    if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
      swigCMemOwn = false;
      CeguiBindingsPINVOKE.delete_Renderer(swigCPtr);
    }
    swigCPtr = new HandleRef(null, IntPtr.Zero);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Leaves a zero handle and no ownership. Initialise must supply the pointer before any native
  /// method is called.
  /// </summary>
  public Renderer() {
  }

  /// <summary>
  /// Replaces the handle and ownership flag outright. A native object this wrapper owned before is
  /// not released.
  /// </summary>
  public void Initialise(HandleRef cptr, bool memown) {
    swigCPtr = cptr;
    swigCMemOwn = memown;
  }

  /**
      Static constant holding the name of the event set that the Renderer
      initialises.
  */
  public static String EventNamespace {
    get {
      IntPtr cPtr = CeguiBindingsPINVOKE.Renderer_EventNamespace_get();
      // Each read builds a new non-owning String wrapper over the native constant. A zero pointer
      // yields null.
      return (cPtr == IntPtr.Zero) ? null : new String(cPtr, false);
    } 
  }

  /**
      Renderer::EventDisplaySizeChanged
      Event raised when the current resolution of the display has changed.
  */
  public static String EventDisplaySizeChanged {
    get {
      IntPtr cPtr = CeguiBindingsPINVOKE.Renderer_EventDisplaySizeChanged_get();
      return (cPtr == IntPtr.Zero) ? null : new String(cPtr, false);
    } 
  }

/**
      Add the requested quad to the render queue using the specified texture.

  @param dest_rect
      Pointer to a Rect object describing the area on the screen, in absolute
      co-ordinates, to be drawn into.  This area is in pixel coordinates where
      (0.0f, 0.0f) is the top-left corner of the display.
  @param z
      float value specifying the Z co-ordinate for this quad.
  @param tex
      Texture object to be used when rendering this quad.
  @param texture_rect
      Rect object describing (in texture co-ordinates) the portion of texture
      to be used as the image for this quad.  This is built such that width is
      the right coordinate, and height is bottom.
  @param colours
      ColourRect object containing the four colours to be applied to the new
      geometry.
  @param quad_split_mode
      QuadSplitMode value indicating how the two triangles that comprise the
      quad should be split for rendering.

  @return
      Nothing.
*/
  public virtual void addQuad(Rect dest_rect, float z, Texture tex, Rect texture_rect, ColourRect colours, QuadSplitMode quad_split_mode) {
    // A null tex or rect is passed as a null pointer. texture_rect uses width as the right edge
    // and height as the bottom edge, not as extents.
    CeguiBindingsPINVOKE.Renderer_addQuad(swigCPtr, Rect.getCPtr(dest_rect), z, Texture.getCPtr(tex), Rect.getCPtr(texture_rect), ColourRect.getCPtr(colours), (int)quad_split_mode);
    if (CeguiBindingsPINVOKE.SWIGPendingException.Pending) throw CeguiBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  /**
      Perform the actual rendering for this Renderer.
  @param
      None.
  @return
      Nothing.
  */
  public virtual void doRender() {
    CeguiBindingsPINVOKE.Renderer_doRender(swigCPtr);
  }

  /**
      Clear the render queue without drawing it.
  @param
      None
  @return
      Nothing.
  */
  public virtual void clearRenderList() {
    CeguiBindingsPINVOKE.Renderer_clearRenderList(swigCPtr);
  }

  /**
      Enable or disable the queueing of quads from this point on.
  @param setting
      - true to enable queueing.
      - false to disable queueing.
  @return
      Nothing.
  */
  public virtual void setQueueingEnabled(bool setting) {
    CeguiBindingsPINVOKE.Renderer_setQueueingEnabled(swigCPtr, setting);
  }

/**
      Create an empty texture.
      Note that the pixel format is renderer specific.

  @return
      Pointer to the Texture object that was created.
*/
  public virtual Texture createTexture() {
    IntPtr cPtr = CeguiBindingsPINVOKE.Renderer_createTexture__SWIG_0(swigCPtr);
    // The texture stays owned by the renderer. Disposing this wrapper does not free it;
    // destroyTexture does.
    return (cPtr == IntPtr.Zero) ? null : new Texture(cPtr, false);
  }

  /**
      Create a texture and load an image into it.
      Will throw if texture cannot be created.

  @param filename
      The string holding the filename of the image file to use to create the
      texture.
  @param resourceGroup
      The resource group identifier to use when finding and loading the file.

  @return
      Pointer to the Texture object that was created.
*/
  public virtual Texture createTexture(string filename, string resourceGroup) {
    IntPtr cPtr = CeguiBindingsPINVOKE.Renderer_createTexture__SWIG_1(swigCPtr, new String(filename).HandleRef, new String(resourceGroup).HandleRef);
    // The wrapper is built before the error check. If the load failed natively, the pending
    // exception is thrown and the wrapper is dropped.
    Texture ret = (cPtr == IntPtr.Zero) ? null : new Texture(cPtr, false);
    if (CeguiBindingsPINVOKE.SWIGPendingException.Pending) throw CeguiBindingsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

/**
      Create an empty texture that has the specified size.
      Note that the pixel format is renderer specific.

  @param size
      The x & y size of the texture to be created.

  @return
      Pointer to the Texture object that was created.
*/
  public virtual Texture createTexture(float size) {
    // size gives both the width and the height, so only square textures come from this overload.
    IntPtr cPtr = CeguiBindingsPINVOKE.Renderer_createTexture__SWIG_2(swigCPtr, size);
    return (cPtr == IntPtr.Zero) ? null : new Texture(cPtr, false);
  }

/**
      Destroy the given texture.

  @param texture
      Pointer to the Texture object to be destroyed.

  @return
      Nothing
*/
  public virtual void destroyTexture(Texture texture) {
    // Wrappers that still refer to the destroyed texture keep the old pointer and must not be used
    // afterwards.
    CeguiBindingsPINVOKE.Renderer_destroyTexture(swigCPtr, Texture.getCPtr(texture));
  }

/**
      Destroy all textures that exist for this renderer.

  @return
      Nothing
*/
  public virtual void destroyAllTextures() {
    // Destroys every texture of this renderer, including those still referenced by Texture
    // wrappers or imagesets.
    CeguiBindingsPINVOKE.Renderer_destroyAllTextures(swigCPtr);
  }

  /**
      Return whether queueing of quads is enabled for the renderer.
  @param
      None.
  @return
      - true for queueing enabled.
      - false for queueing disabled.
  */
  public virtual bool isQueueingEnabled() {
    bool ret = CeguiBindingsPINVOKE.Renderer_isQueueingEnabled(swigCPtr);
    return ret;
  }

  /**
      Return the display width.
  @return
      float value representing the display width, in pixels.
  */
  public virtual float getWidth() {
    float ret = CeguiBindingsPINVOKE.Renderer_getWidth(swigCPtr);
    return ret;
  }

  /**
      Return the display height.
  @return
      float value representing the display height, in pixels.
  */
  public virtual float getHeight() {
    float ret = CeguiBindingsPINVOKE.Renderer_getHeight(swigCPtr);
    return ret;
  }

  /**
      Return the display size.
  @return
      Size object containing values representing the display size, in pixels.
  */
  public virtual Size getSize() {
    // Returned by value as a new Size that this wrapper owns.
    Size ret = new Size(CeguiBindingsPINVOKE.Renderer_getSize(swigCPtr), true);
    return ret;
  }

  /**
      Return the display area.
  @return
      Rect object containing values representing the display area, in pixels.
  */
  public virtual Rect getRect() {
    // Returned by value as a new Rect that this wrapper owns.
    Rect ret = new Rect(CeguiBindingsPINVOKE.Renderer_getRect(swigCPtr), true);
    return ret;
  }

  /**
      Return the maximum supported size for textures by this Renderer.
  @return
      uint value describing the maximum width and height for textures.
  */
  public virtual uint getMaxTextureSize() {
    // One limit covers both width and height.
    return CeguiBindingsPINVOKE.Renderer_getMaxTextureSize(swigCPtr);
  }

  /**
      Return the (logical) horizontal DPI of the display.

  @return
      uint value describing the horizontal DPI of the display.
  */
  public virtual uint getHorzScreenDPI() {
    return CeguiBindingsPINVOKE.Renderer_getHorzScreenDPI(swigCPtr);
  }

  /**
      Return the (logical) vertical DPI of the display.

  @return
      uint value describing the vertical DPI of the display.
  */
  public virtual uint getVertScreenDPI() {
    return CeguiBindingsPINVOKE.Renderer_getVertScreenDPI(swigCPtr);
  }

  /**
      Reset the Z co-ordinate used for rendering.
  @param
      None.
  @return
      Nothing.
*/
  public void resetZValue() {
    CeguiBindingsPINVOKE.Renderer_resetZValue(swigCPtr);
  }

  /**
      Advance the Z co-ordinate to the value for the next quad to be rendered.
  @param
      None.
  @return
      Nothing.
*/
  public void advanceZValue() {
    CeguiBindingsPINVOKE.Renderer_advanceZValue(swigCPtr);
  }

  /**
      Return the current Z position.
  @param
      None.
  @return
      float value representing the Z position.
  */
  public float getCurrentZ() {
    float ret = CeguiBindingsPINVOKE.Renderer_getCurrentZ(swigCPtr);
    return ret;
  }

  /**
      Return the depth of the requested rendering layer.
  @param
      layer uint value representing the layer to be queried
  @return
     float value reprenting the layer depth for the supplied layer.
  */
  public float getZLayer(uint layer) {
    // layer is unsigned, so negative layer numbers cannot be requested.
    float ret = CeguiBindingsPINVOKE.Renderer_getZLayer(swigCPtr, layer);
    return ret;
  }

  /**
      Returns a string that identifies the Renderer.
  @param
      None
  @return
      string holding the Renderer's identification string.
  */
  public string getIdentifierString() {
    // The identifier is copied into a managed string. The native string stays unowned.
    return new String(CeguiBindingsPINVOKE.Renderer_getIdentifierString(swigCPtr), false).c_str();
  }

  /**
      Create a ResourceProvider object suitable for use with this Renderer.
  @param
      None.
  @return
      Pointer to a ResourceProvider object.
  */
  public virtual ResourceProvider createResourceProvider() {
    IntPtr cPtr = CeguiBindingsPINVOKE.Renderer_createResourceProvider(swigCPtr);
    // The provider is wrapped without ownership, so Dispose on the result does not free it.
    return (cPtr == IntPtr.Zero) ? null : new ResourceProvider(cPtr, false);
  }

}

}
