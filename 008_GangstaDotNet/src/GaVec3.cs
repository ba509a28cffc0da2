/*
 * Wraps a native three-component vector and bridges it to Math3D.Vector3. The x, y and z
 * properties forward to getX/setX and the like, each a separate native call. Methods that take
 * Math3D.Vector3 first copy it into a temporary owned GaVec3. Vector and quaternion results come
 * back as unowned wrappers whose components are read into new managed values. The static Add,
 * Subtract, Multiply and Equals take wrappers directly; a null argument reaches native code as a
 * zero handle.
 */
using System;
using System.Runtime.InteropServices;

namespace GangstaDotNet {

public class GaVec3 : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  public GaVec3(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(GaVec3 obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~GaVec3() {
    Dispose();
  }

  public virtual void Dispose() {
    if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
      swigCMemOwn = false;
      GangstaBindingsPINVOKE.delete_GaVec3(swigCPtr);
    }
    swigCPtr = new HandleRef(null, IntPtr.Zero);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Reading x, y and z, as ToVector3 does, costs three native calls.
  /// </summary>
  public float x {
    set {
      setX(value);
    } 
    get {
      return getX();
    } 
  }

  public float y {
    set {
      setY(value);
    } 
    get {
      return getY();
    } 
  }

  public float z {
    set {
      setZ(value);
    } 
    get {
      return getZ();
    } 
  }
///wraps forward conversion operator, as this can be implicit, but SWIG treats it as explicit only
	public static Math3D.Vector3 ToVector3(GaVec3 v)
	{
		return new  Math3D.Vector3(v.x,v.y,v.z);
	}
	///wraps constructor, as this can be implicit, but SWIG treats it as explicit only
	public static GaVec3 FromVector3(Math3D.Vector3 v)
	{
		return new  GaVec3(v.x,v.y,v.z);
	}
  public GaVec3() : this(GangstaBindingsPINVOKE.new_GaVec3__SWIG_0(), true) {
  }

  public GaVec3(float v) : this(GangstaBindingsPINVOKE.new_GaVec3__SWIG_1(v), true) {
  }

  public GaVec3(float X, float Y, float Z) : this(GangstaBindingsPINVOKE.new_GaVec3__SWIG_2(X, Y, Z), true) {
  }

  /// <summary>
  /// The argument is copied twice: once into a temporary owned GaVec3, then again by the native
  /// constructor from that temporary's pointer.
  /// </summary>
  public GaVec3(Math3D.Vector3 oth) : this(GangstaBindingsPINVOKE.new_GaVec3__SWIG_3(getCPtr(FromVector3(oth))), true) {
    if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
  }
  /// <summary>
  /// The wrapper around the native result does not own it; only the three components read by
  /// ToVector3 are kept.
  /// </summary>
  public Math3D.Vector3 crossProduct(Math3D.Vector3 oth) { return ToVector3(new  GaVec3(GangstaBindingsPINVOKE.GaVec3_crossProduct(swigCPtr, getCPtr(FromVector3(oth))), false));}

  public float dotProduct(Math3D.Vector3 oth) {
    float ret = GangstaBindingsPINVOKE.GaVec3_dotProduct(swigCPtr, getCPtr(FromVector3(oth)));
    // Unlike lengthSquared and length, this method checks for a native error raised while reading
    // the argument pointer.
    if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public float lengthSquared() {
    float ret = GangstaBindingsPINVOKE.GaVec3_lengthSquared(swigCPtr);
    return ret;
  }

  public float length() {
    float ret = GangstaBindingsPINVOKE.GaVec3_length(swigCPtr);
    return ret;
  }

  public void normalise() {
    GangstaBindingsPINVOKE.GaVec3_normalise(swigCPtr);
  }
  /// <summary>
  /// The native quaternion result is read through GaQuat.ToQuaternion, so w comes first in the
  /// managed Quaternion.
  /// </summary>
  public Math3D.Quaternion rotationTo(Math3D.Vector3 oth) { return GaQuat.ToQuaternion(new  GaQuat(GangstaBindingsPINVOKE.GaVec3_rotationTo(swigCPtr, getCPtr(FromVector3(oth))), false));}

  public GaVec3(Parameter oth) : this(GangstaBindingsPINVOKE.new_GaVec3__SWIG_4(Parameter.getCPtr(oth)), true) {
    if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  public float getX() {
    float ret = GangstaBindingsPINVOKE.GaVec3_getX(swigCPtr);
    return ret;
  }

  public void setX(float X) {
    GangstaBindingsPINVOKE.GaVec3_setX(swigCPtr, X);
  }

  public float getY() {
    float ret = GangstaBindingsPINVOKE.GaVec3_getY(swigCPtr);
    return ret;
  }

  public void setY(float Y) {
    GangstaBindingsPINVOKE.GaVec3_setY(swigCPtr, Y);
  }

  public float getZ() {
    float ret = GangstaBindingsPINVOKE.GaVec3_getZ(swigCPtr);
    return ret;
  }

  public void setZ(float Z) {
    GangstaBindingsPINVOKE.GaVec3_setZ(swigCPtr, Z);
  }

  /// <summary>
  /// Both operands are passed as wrapper handles, so a null operand becomes a zero pointer rather
  /// than a managed exception here.
  /// </summary>
  public static Math3D.Vector3 Multiply(GaVec3 v1, GaVec3 v2) { return ToVector3(new  GaVec3(GangstaBindingsPINVOKE.GaVec3_Multiply(getCPtr(v1), getCPtr(v2)), false));}

  public static Math3D.Vector3 Add(GaVec3 v1, GaVec3 v2) { return ToVector3(new  GaVec3(GangstaBindingsPINVOKE.GaVec3_Add(getCPtr(v1), getCPtr(v2)), false));}

  public static Math3D.Vector3 Subtract(GaVec3 v1, GaVec3 v2) { return ToVector3(new  GaVec3(GangstaBindingsPINVOKE.GaVec3_Subtract(getCPtr(v1), getCPtr(v2)), false));}

  /// <summary>
  /// Calls with two GaVec3 arguments bind to this overload rather than object.Equals, so the
  /// comparison is made in native code.
  /// </summary>
  public static bool Equals(GaVec3 v1, GaVec3 v2) {
    bool ret = GangstaBindingsPINVOKE.GaVec3_Equals(getCPtr(v1), getCPtr(v2));
    return ret;
  }

}

}
