/*
 * Wraps a native quaternion behind a HandleRef and converts between it and the managed
 * Math3D.Quaternion. Overloads that take Math3D values first build a temporary owned native copy
 * and pass its pointer. After the native call they check SWIGPendingException so that a native
 * error is rethrown as a managed exception.
 */
using System;
using System.Runtime.InteropServices;

namespace GangstaDotNet {

public class GaQuat : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// When true, Dispose deletes the native object; it is cleared before the delete so that a later
  /// Dispose or the finalizer cannot delete it twice.
  /// </summary>
  protected bool swigCMemOwn;

  public GaQuat(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(GaQuat obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~GaQuat() {
    Dispose();
  }

  public virtual void Dispose() {
    if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
      swigCMemOwn = false;
      GangstaBindingsPINVOKE.delete_GaQuat(swigCPtr);
    }
    swigCPtr = new HandleRef(null, IntPtr.Zero);
    GC.SuppressFinalize(this);
  }

	public static Math3D.Quaternion ToQuaternion(GaQuat v)
	{
		// The order is w first, then the vector part x, y, z; for w=1 and v=(0,0,0) the result is
		// Quaternion(1,0,0,0).
		return new  Math3D.Quaternion(v.w,v.v.x,v.v.y,v.v.z);
	}
	public static GaQuat FromQuaternion(Math3D.Quaternion v)
	{
		return new  GaQuat(v.w,v.x,v.y,v.z);
	}
  public GaQuat() : this(GangstaBindingsPINVOKE.new_GaQuat__SWIG_0(), true) {
  }

  public GaQuat(float W, Math3D.Vector3 V) : this(GangstaBindingsPINVOKE.new_GaQuat__SWIG_1(W, GaVec3.getCPtr(GaVec3.FromVector3(V))), true) {
    if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  public GaQuat(float W, float X, float Y, float Z) : this(GangstaBindingsPINVOKE.new_GaQuat__SWIG_2(W, X, Y, Z), true) {
  }

  public GaQuat(GaRadian a, Math3D.Vector3 axis) : this(GangstaBindingsPINVOKE.new_GaQuat__SWIG_3(GaRadian.getCPtr(a), GaVec3.getCPtr(GaVec3.FromVector3(axis))), true) {
    if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  public GaQuat(Math3D.Matrix3 rot) : this(GangstaBindingsPINVOKE.new_GaQuat__SWIG_4(GaMat3x3.getCPtr(GaMat3x3.FromMatrix3(rot))), true) {
    if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  public GaQuat(Parameter oth) : this(GangstaBindingsPINVOKE.new_GaQuat__SWIG_5(Parameter.getCPtr(oth)), true) {
    if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
  }
  /// <summary>
  /// The native result is wrapped without ownership and its components are copied into a managed
  /// Quaternion before returning.
  /// </summary>
  public Math3D.Quaternion inverse() { return ToQuaternion(new  GaQuat(GangstaBindingsPINVOKE.GaQuat_inverse(swigCPtr), false));}

  public float w {
    set {
      GangstaBindingsPINVOKE.GaQuat_w_set(swigCPtr, value);
    } 
    get {
      float ret = GangstaBindingsPINVOKE.GaQuat_w_get(swigCPtr);
      return ret;
    } 
  }

  public GaVec3 v {
    set {
      GangstaBindingsPINVOKE.GaQuat_v_set(swigCPtr, GaVec3.getCPtr(value));
    } 
    get {
      IntPtr cPtr = GangstaBindingsPINVOKE.GaQuat_v_get(swigCPtr);
      // A zero pointer yields null; otherwise the GaVec3 views the quaternion's vector without
      // owning it, so disposing it leaves the quaternion intact.
      GaVec3 ret = (cPtr == IntPtr.Zero) ? null : new GaVec3(cPtr, false);
      return ret;
    } 
  }

}

}
