/*
 * Wraps a native imageset manager behind a handle and an ownership flag, and passes each call
 * through CeguiBindingsPINVOKE. The constructor stores the pointer. getCPtr turns a wrapper, or
 * null, into the HandleRef that the native calls take. Dispose, called directly or from the
 * finalizer, deletes the native object only when this wrapper owns it. The create and lookup
 * methods wrap each string argument in a String wrapper, get back a raw pointer, map zero to null
 * and otherwise return a non-owning Imageset. Most calls then check for an exception raised on the
 * native side and rethrow it in managed code.
 */
namespace CeguiDotNet {

using System;
using System.Runtime.InteropServices;

public class ImagesetManager : IDisposable {
  /// <summary>
  /// Native object address; Dispose resets it to zero, so later calls on this wrapper pass a null
  /// pointer.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when Dispose must delete the native object; wrappers built around pointers handed out by
  /// the native side are given false.
  /// </summary>
  protected bool swigCMemOwn;

  public ImagesetManager(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so native calls receive a null pointer rather than
  /// failing here.
  /// </summary>
  public static HandleRef getCPtr(ImagesetManager obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Clearing the flag stops Dispose and the finalizer from deleting the native object, while the
  /// handle stays usable.
  /// </summary>
  public static void RemoveOwnership(ImagesetManager obj)
  {
    if( obj != null )
      obj.swigCMemOwn = false;
  }

  ~ImagesetManager() {
    Dispose();
  }

  virtual public void Dispose() {
    // Deletes only when the handle is non-zero and owned. The flag is cleared before the delete,
    // so a second Dispose, such as from the finalizer, skips it.
    if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
      swigCMemOwn = false;
      CeguiBindingsPINVOKE.delete_ImagesetManager(swigCPtr);
    }
    // Zeroing the handle and suppressing finalization mean later Dispose calls do nothing further.
    swigCPtr = new HandleRef(null, IntPtr.Zero);
    GC.SuppressFinalize(this);
  }
  

  // ************************************************ SWIG AUTOMATIC WRAPPED METHODS BELOW *****************************************

  public ImagesetManager() : this(CeguiBindingsPINVOKE.new_ImagesetManager(), true) {
  }

  public static ImagesetManager getSingleton() {
    // Wraps the pointer even when it is zero and marks it non-owning, so disposing the result
    // never deletes the singleton.
    ImagesetManager ret = new ImagesetManager(CeguiBindingsPINVOKE.ImagesetManager_getSingleton(), false);
    return ret;
  }

  public static ImagesetManager getSingletonPtr() {
    IntPtr cPtr = CeguiBindingsPINVOKE.ImagesetManager_getSingletonPtr();
    // Unlike getSingleton, a zero pointer gives null, so callers can test whether the singleton
    // exists.
    ImagesetManager ret = (cPtr == IntPtr.Zero) ? null : new ImagesetManager(cPtr, false);
    return ret;
  }

  public Imageset createImageset(string name, Texture texture) {
    IntPtr cPtr = CeguiBindingsPINVOKE.ImagesetManager_createImageset__SWIG_0(swigCPtr, new String(name).HandleRef, Texture.getCPtr(texture));
    Imageset ret = (cPtr == IntPtr.Zero) ? null : new Imageset(cPtr, false);
    // The native call records an exception instead of unwinding through managed code; it is
    // rethrown here after the result has been wrapped.
    if (CeguiBindingsPINVOKE.SWIGPendingException.Pending) throw CeguiBindingsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Imageset createImageset(string filename, string resourceGroup) {
    IntPtr cPtr = CeguiBindingsPINVOKE.ImagesetManager_createImageset__SWIG_1(swigCPtr, new String(filename).HandleRef, new String(resourceGroup).HandleRef);
    Imageset ret = (cPtr == IntPtr.Zero) ? null : new Imageset(cPtr, false);
    if (CeguiBindingsPINVOKE.SWIGPendingException.Pending) throw CeguiBindingsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Imageset createImageset(string filename) {
    IntPtr cPtr = CeguiBindingsPINVOKE.ImagesetManager_createImageset__SWIG_2(swigCPtr, new String(filename).HandleRef);
    Imageset ret = (cPtr == IntPtr.Zero) ? null : new Imageset(cPtr, false);
    if (CeguiBindingsPINVOKE.SWIGPendingException.Pending) throw CeguiBindingsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Imageset createImagesetFromImageFile(string name, string filename, string resourceGroup) {
    IntPtr cPtr = CeguiBindingsPINVOKE.ImagesetManager_createImagesetFromImageFile__SWIG_0(swigCPtr, new String(name).HandleRef, new String(filename).HandleRef, new String(resourceGroup).HandleRef);
    Imageset ret = (cPtr == IntPtr.Zero) ? null : new Imageset(cPtr, false);
    if (CeguiBindingsPINVOKE.SWIGPendingException.Pending) throw CeguiBindingsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Imageset createImagesetFromImageFile(string name, string filename) {
    IntPtr cPtr = CeguiBindingsPINVOKE.ImagesetManager_createImagesetFromImageFile__SWIG_1(swigCPtr, new String(name).HandleRef, new String(filename).HandleRef);
    Imageset ret = (cPtr == IntPtr.Zero) ? null : new Imageset(cPtr, false);
    if (CeguiBindingsPINVOKE.SWIGPendingException.Pending) throw CeguiBindingsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void destroyImageset(string name) {
    CeguiBindingsPINVOKE.ImagesetManager_destroyImageset__SWIG_0(swigCPtr, new String(name).HandleRef);
    if (CeguiBindingsPINVOKE.SWIGPendingException.Pending) throw CeguiBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  public void destroyImageset(Imageset imageset) {
    // A null imageset is sent as a zero handle via Imageset.getCPtr.
    CeguiBindingsPINVOKE.ImagesetManager_destroyImageset__SWIG_1(swigCPtr, Imageset.getCPtr(imageset));
  }

  public void destroyAllImagesets() {
    CeguiBindingsPINVOKE.ImagesetManager_destroyAllImagesets(swigCPtr);
  }

  public Imageset getImageset(string name) {
    IntPtr cPtr = CeguiBindingsPINVOKE.ImagesetManager_getImageset(swigCPtr, new String(name).HandleRef);
    Imageset ret = (cPtr == IntPtr.Zero) ? null : new Imageset(cPtr, false);
    if (CeguiBindingsPINVOKE.SWIGPendingException.Pending) throw CeguiBindingsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool isImagesetPresent(string name) {
    bool ret = CeguiBindingsPINVOKE.ImagesetManager_isImagesetPresent(swigCPtr, new String(name).HandleRef);
    if (CeguiBindingsPINVOKE.SWIGPendingException.Pending) throw CeguiBindingsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void notifyScreenResolution(Size size) {
    CeguiBindingsPINVOKE.ImagesetManager_notifyScreenResolution(swigCPtr, Size.getCPtr(size));
    if (CeguiBindingsPINVOKE.SWIGPendingException.Pending) throw CeguiBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  public void writeImagesetToStream(string imageset, SWIGTYPE_p_std__ostream out_stream) {
    // The stream argument is an opaque native ostream wrapper, and only its pointer is passed.
    CeguiBindingsPINVOKE.ImagesetManager_writeImagesetToStream(swigCPtr, new String(imageset).HandleRef, SWIGTYPE_p_std__ostream.getCPtr(out_stream));
    if (CeguiBindingsPINVOKE.SWIGPendingException.Pending) throw CeguiBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
