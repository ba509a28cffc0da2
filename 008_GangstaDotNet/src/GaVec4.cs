/*
 * Wraps a native four-component vector whose x, y, z and w properties read and write the native
 * fields directly, one call per access. It converts to and from Math3D.Vector4. Unlike GaVec3, it
 * has no constructor taking Math3D.Vector4; FromVector4 builds an owned native copy from the four
 * floats instead.
 */
using System;
using System.Runtime.InteropServices;

namespace GangstaDotNet {

public class GaVec4 : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  public GaVec4(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(GaVec4 obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~GaVec4() {
    Dispose();
  }

  public virtual void Dispose() {
    if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
      swigCMemOwn = false;
      GangstaBindingsPINVOKE.delete_GaVec4(swigCPtr);
    }
    swigCPtr = new HandleRef(null, IntPtr.Zero);
    GC.SuppressFinalize(this);
  }

	///wraps forward conversion operator, as this can be implicit, but SWIG treats it as explicit only
	public static Math3D.Vector4 ToVector4(GaVec4 v)
	{
		// The component order is x, y, z, w in both directions, so a round trip through
		// FromVector4 and ToVector4 keeps each value in place.
		return new  Math3D.Vector4(v.x,v.y,v.z,v.w);
	}
	///wraps constructor, as this can be implicit, but SWIG treats it as explicit only
	public static GaVec4 FromVector4(Math3D.Vector4 v)
	{
		// The returned wrapper owns its native copy, which is deleted by Dispose or the finalizer.
		return new  GaVec4(v.x,v.y,v.z,v.w);
	}
  public float x {
    set {
      GangstaBindingsPINVOKE.GaVec4_x_set(swigCPtr, value);
    } 
    get {
      float ret = GangstaBindingsPINVOKE.GaVec4_x_get(swigCPtr);
      return ret;
    } 
  }

  public float y {
    set {
      GangstaBindingsPINVOKE.GaVec4_y_set(swigCPtr, value);
    } 
    get {
      float ret = GangstaBindingsPINVOKE.GaVec4_y_get(swigCPtr);
      return ret;
    } 
  }

  public float z {
    set {
      GangstaBindingsPINVOKE.GaVec4_z_set(swigCPtr, value);
    } 
    get {
      float ret = GangstaBindingsPINVOKE.GaVec4_z_get(swigCPtr);
      return ret;
    } 
  }

  public float w {
    set {
      GangstaBindingsPINVOKE.GaVec4_w_set(swigCPtr, value);
    } 
    get {
      float ret = GangstaBindingsPINVOKE.GaVec4_w_get(swigCPtr);
      return ret;
    } 
  }

  public GaVec4() : this(GangstaBindingsPINVOKE.new_GaVec4__SWIG_0(), true) {
  }

  /// <summary>
  /// It takes plain floats, and no SWIGPendingException check follows, unlike constructors that
  /// take wrapper pointers.
  /// </summary>
  public GaVec4(float _x, float _y, float _z, float _w) : this(GangstaBindingsPINVOKE.new_GaVec4__SWIG_1(_x, _y, _z, _w), true) {
  }

}

}
