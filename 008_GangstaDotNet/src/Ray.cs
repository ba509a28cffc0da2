/*
 * Wraps a native ray: set stores origin, direction and length, and cast returns a bool from the
 * native object. The getHit accessors read hit data from that same object. The hit body and shape
 * come back as unowned wrappers, or as null for a zero pointer, and the hit point is copied into a
 * managed Vector3.
 */
using System;
using System.Runtime.InteropServices;

namespace GangstaDotNet {

public class Ray : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  public Ray(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(Ray obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Ray() {
    Dispose();
  }

  public virtual void Dispose() {
    if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
      swigCMemOwn = false;
      GangstaBindingsPINVOKE.delete_Ray(swigCPtr);
    }
    swigCPtr = new HandleRef(null, IntPtr.Zero);
    GC.SuppressFinalize(this);
  }

  public virtual void set(Math3D.Vector3 origin, Math3D.Vector3 direction, float length) {
    // Origin and direction become two temporary owned GaVec3 copies, and any error the native side
    // records is rethrown after the call.
    GangstaBindingsPINVOKE.Ray_set(swigCPtr, GaVec3.getCPtr(GaVec3.FromVector3(origin)), GaVec3.getCPtr(GaVec3.FromVector3(direction)), length);
    if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual bool cast() {
    bool ret = GangstaBindingsPINVOKE.Ray_cast(swigCPtr);
    return ret;
  }

  public Body getHitBody() {
    IntPtr cPtr = GangstaBindingsPINVOKE.Ray_getHitBody(swigCPtr);
    Body ret = (cPtr == IntPtr.Zero) ? null : new Body(cPtr, false);
    return ret;
  }

  public Shape getHitShape() {
    IntPtr cPtr = GangstaBindingsPINVOKE.Ray_getHitShape(swigCPtr);
    Shape ret = (cPtr == IntPtr.Zero) ? null : new Shape(cPtr, false);
    return ret;
  }

  public Math3D.Vector3 getHitPoint() { return GaVec3.ToVector3(new  GaVec3(GangstaBindingsPINVOKE.Ray_getHitPoint(swigCPtr), false));}

  /// <summary>
  /// This is a native call separate from Dispose, which deletes only when the wrapper owns the
  /// pointer.
  /// </summary>
  public void Release() {
    GangstaBindingsPINVOKE.Ray_Release(swigCPtr);
  }

}

}
