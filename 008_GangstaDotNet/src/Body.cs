/*
 * Wraps a native body object so managed code can move it, read its motion state, apply forces and
 * torques, and reach its world, entity and scene node. Each method passes the stored native
 * pointer and its converted arguments to a GangstaBindingsPINVOKE entry point. Math3D vectors and
 * quaternions become GaVec3 or GaQuat wrappers before the call, and returned native vectors are
 * turned back into Math3D values after it. Many calls then check the pending-exception slot and
 * rethrow any error the native side recorded. Whether the native body is deleted is decided by the
 * ownership flag given at construction.
 */
namespace GangstaDotNet {

using System;
using System.Runtime.InteropServices;

public class Body : Parameterized {
  /// <summary>
  /// Hides the base class's pointer field with the body's own address. The base receives the upcast
  /// address instead, so calls made here use the body pointer while inherited code uses the
  /// converted one.
  /// </summary>
  new private HandleRef swigCPtr;

  /// <summary>
  /// The same native address is kept in two forms: BodyUpcast converts it for the base constructor,
  /// while this class stores the original. The ownership flag goes only to the base.
  /// </summary>
  public Body(IntPtr cPtr, bool cMemoryOwn) : base(GangstaBindingsPINVOKE.BodyUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null Body yields a handle with a zero pointer, so callers can pass null straight to a native
  /// call without a dereference here.
  /// </summary>
  public new static HandleRef getCPtr(Body obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The finalizer only routes into Dispose. Because Dispose suppresses finalization, a body that
  /// was disposed explicitly does not run this again.
  /// </summary>
  ~Body() {
    Dispose();
  }

  /// <summary>
  /// Deletes the native body only when the handle is non-zero and this wrapper owns it. Clearing
  /// swigCMemOwn before the delete and zeroing the handle afterwards make repeated calls skip the
  /// delete here. The base class's Dispose runs last, after this class has let go of its pointer.
  /// </summary>
  public override void Dispose() {
    if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
      swigCMemOwn = false;
      GangstaBindingsPINVOKE.delete_Body(swigCPtr);
    }
    swigCPtr = new HandleRef(null, IntPtr.Zero);
    GC.SuppressFinalize(this);
    base.Dispose();
  }

  /// <summary>
  /// Hands the caller's GaStringList to the native body. Any exception recorded during the native
  /// call is raised here as a managed exception once the call returns.
  /// </summary>
  public override void getSupportedTypes(GaStringList types) {
    GangstaBindingsPINVOKE.Body_getSupportedTypes(swigCPtr, GaStringList.getCPtr(types));
    if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The two overloads map to separate native entry points. This one passes a type string, and the
  /// next one omits it, leaving that choice to the native side.
  /// </summary>
  public override void getSupportedParameters(ParameterList prmlist, string type) {
    GangstaBindingsPINVOKE.Body_getSupportedParameters__SWIG_0(swigCPtr, ParameterList.getCPtr(prmlist), type);
    if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void getSupportedParameters(ParameterList prmlist) {
    GangstaBindingsPINVOKE.Body_getSupportedParameters__SWIG_1(swigCPtr, ParameterList.getCPtr(prmlist));
    if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Forwards the list to the native body and rethrows any native error through the
  /// pending-exception check.
  /// </summary>
  public override void initialise(ParameterList prmlist) {
    GangstaBindingsPINVOKE.Body_initialise(swigCPtr, ParameterList.getCPtr(prmlist));
    if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Each of these setters turns its Math3D argument into a GaVec3 or GaQuat wrapper, whose pointer
  /// is passed for the duration of the call, and then checks for a pending native exception.
  /// </summary>
  public virtual void setPosition(Math3D.Vector3 position) {
    GangstaBindingsPINVOKE.Body_setPosition(swigCPtr, GaVec3.getCPtr(GaVec3.FromVector3(position)));
    if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void setOrientation(Math3D.Quaternion orientation) {
    GangstaBindingsPINVOKE.Body_setOrientation(swigCPtr, GaQuat.getCPtr(GaQuat.FromQuaternion(orientation)));
    if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void setLinearVelocity(Math3D.Vector3 velocity) {
    GangstaBindingsPINVOKE.Body_setLinearVelocity(swigCPtr, GaVec3.getCPtr(GaVec3.FromVector3(velocity)));
    if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void setAngularVelocity(Math3D.Vector3 velocity) {
    GangstaBindingsPINVOKE.Body_setAngularVelocity(swigCPtr, GaVec3.getCPtr(GaVec3.FromVector3(velocity)));
    if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Each getter wraps the returned native vector with ownership false, converts it to a Math3D
  /// value, and does no pending-exception check.
  /// </summary>
  public virtual Math3D.Vector3 getPosition() {
    Math3D.Vector3 ret = GaVec3.ToVector3(new GaVec3(GangstaBindingsPINVOKE.Body_getPosition(swigCPtr), false));
    return ret;
  }

  public virtual Math3D.Quaternion getOrientation() {
    Math3D.Quaternion ret = GaQuat.ToQuaternion(new GaQuat(GangstaBindingsPINVOKE.Body_getOrientation(swigCPtr), false));
    return ret;
  }

  public virtual Math3D.Vector3 getLinearVelocity() {
    Math3D.Vector3 ret = GaVec3.ToVector3(new GaVec3(GangstaBindingsPINVOKE.Body_getLinearVelocity(swigCPtr), false));
    return ret;
  }

  public virtual Math3D.Vector3 getAngularVelocity() {
    Math3D.Vector3 ret = GaVec3.ToVector3(new GaVec3(GangstaBindingsPINVOKE.Body_getAngularVelocity(swigCPtr), false));
    return ret;
  }

  public virtual Math3D.Vector3 getRelativeLinearVelocity() {
    Math3D.Vector3 ret = GaVec3.ToVector3(new GaVec3(GangstaBindingsPINVOKE.Body_getRelativeLinearVelocity(swigCPtr), false));
    return ret;
  }

  public virtual Math3D.Vector3 getRelativeAngularVelocity() {
    Math3D.Vector3 ret = GaVec3.ToVector3(new GaVec3(GangstaBindingsPINVOKE.Body_getRelativeAngularVelocity(swigCPtr), false));
    return ret;
  }

  /// <summary>
  /// The damping and maximum-velocity accessors pass and return plain floats. They do no conversion
  /// and no pending-exception check.
  /// </summary>
  public virtual void setLinearDamping(float damp) {
    GangstaBindingsPINVOKE.Body_setLinearDamping(swigCPtr, damp);
  }

  public virtual void setAngularDamping(float damp) {
    GangstaBindingsPINVOKE.Body_setAngularDamping(swigCPtr, damp);
  }

  public virtual float getLinearDamping() {
    float ret = GangstaBindingsPINVOKE.Body_getLinearDamping(swigCPtr);
    return ret;
  }

  public virtual float getAngularDamping() {
    float ret = GangstaBindingsPINVOKE.Body_getAngularDamping(swigCPtr);
    return ret;
  }

  public virtual void setMaximumAngularVelocity(float velocity) {
    GangstaBindingsPINVOKE.Body_setMaximumAngularVelocity(swigCPtr, velocity);
  }

  public virtual float getMaximumAngularVelocity() {
    float ret = GangstaBindingsPINVOKE.Body_getMaximumAngularVelocity(swigCPtr);
    return ret;
  }

  /// <summary>
  /// The input goes out as a GaVec3 and the result comes back as a non-owning GaVec3 that is
  /// converted to Math3D.Vector3. The same path holds for localToWorld.
  /// </summary>
  public virtual Math3D.Vector3 worldToLocal(Math3D.Vector3 world) {
    Math3D.Vector3 ret = GaVec3.ToVector3(new GaVec3(GangstaBindingsPINVOKE.Body_worldToLocal(swigCPtr, GaVec3.getCPtr(GaVec3.FromVector3(world))), false));
    return ret;
  }

  public virtual Math3D.Vector3 localToWorld(Math3D.Vector3 local) {
    Math3D.Vector3 ret = GaVec3.ToVector3(new GaVec3(GangstaBindingsPINVOKE.Body_localToWorld(swigCPtr, GaVec3.getCPtr(GaVec3.FromVector3(local))), false));
    return ret;
  }

  /// <summary>
  /// The overloads with and without a position map to distinct native entry points. The
  /// relative-force pair below follows the same split.
  /// </summary>
  public virtual void applyForce(Math3D.Vector3 force, Math3D.Vector3 position) {
    GangstaBindingsPINVOKE.Body_applyForce__SWIG_0(swigCPtr, GaVec3.getCPtr(GaVec3.FromVector3(force)), GaVec3.getCPtr(GaVec3.FromVector3(position)));
    if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void applyForce(Math3D.Vector3 force) {
    GangstaBindingsPINVOKE.Body_applyForce__SWIG_1(swigCPtr, GaVec3.getCPtr(GaVec3.FromVector3(force)));
    if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void applyRelativeForce(Math3D.Vector3 force, Math3D.Vector3 position) {
    GangstaBindingsPINVOKE.Body_applyRelativeForce__SWIG_0(swigCPtr, GaVec3.getCPtr(GaVec3.FromVector3(force)), GaVec3.getCPtr(GaVec3.FromVector3(position)));
    if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void applyRelativeForce(Math3D.Vector3 force) {
    GangstaBindingsPINVOKE.Body_applyRelativeForce__SWIG_1(swigCPtr, GaVec3.getCPtr(GaVec3.FromVector3(force)));
    if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void applyTorque(Math3D.Vector3 torque) {
    GangstaBindingsPINVOKE.Body_applyTorque(swigCPtr, GaVec3.getCPtr(GaVec3.FromVector3(torque)));
    if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void applyRelativeTorque(Math3D.Vector3 torque) {
    GangstaBindingsPINVOKE.Body_applyRelativeTorque(swigCPtr, GaVec3.getCPtr(GaVec3.FromVector3(torque)));
    if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Only the pointer wrapper's handle crosses to native code; a null wrapper is passed however its
  /// own getCPtr maps it.
  /// </summary>
  public void setUserData(SWIGTYPE_p_Ga__GaPtrTvoid_t data) {
    GangstaBindingsPINVOKE.Body_setUserData(swigCPtr, SWIGTYPE_p_Ga__GaPtrTvoid_t.getCPtr(data));
    if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setUserObject(SWIGTYPE_p_Ga__GaPtrTvoid_t user_object) {
    GangstaBindingsPINVOKE.Body_setUserObject(swigCPtr, SWIGTYPE_p_Ga__GaPtrTvoid_t.getCPtr(user_object));
    if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Unlike the vector getters, the returned pointer is wrapped with the ownership flag set.
  /// getUserData does the same.
  /// </summary>
  public SWIGTYPE_p_Ga__GaPtrTvoid_t getUserObject() {
    SWIGTYPE_p_Ga__GaPtrTvoid_t ret = new SWIGTYPE_p_Ga__GaPtrTvoid_t(GangstaBindingsPINVOKE.Body_getUserObject(swigCPtr), true);
    return ret;
  }

  /// <summary>
  /// A zero pointer becomes null. Otherwise a new non-owning World wrapper is built on every call,
  /// so two calls give two distinct managed objects over one native world.
  /// </summary>
  public World getWorld() {
    IntPtr cPtr = GangstaBindingsPINVOKE.Body_getWorld(swigCPtr);
    World ret = (cPtr == IntPtr.Zero) ? null : new World(cPtr, false);
    return ret;
  }

  public SWIGTYPE_p_Ga__GaPtrTvoid_t getUserData() {
    SWIGTYPE_p_Ga__GaPtrTvoid_t ret = new SWIGTYPE_p_Ga__GaPtrTvoid_t(GangstaBindingsPINVOKE.Body_getUserData(swigCPtr), true);
    return ret;
  }

  /// <summary>
  /// Follows the same rule as getWorld: null for a zero pointer, otherwise a fresh non-owning
  /// Entity wrapper.
  /// </summary>
  public OgreDotNet.Entity getEntity() {
    IntPtr cPtr = GangstaBindingsPINVOKE.Body_getEntity(swigCPtr);
    OgreDotNet.Entity ret = (cPtr == IntPtr.Zero) ? null : new OgreDotNet.Entity(cPtr, false);
    return ret;
  }

  /// <summary>
  /// A zero pointer gives null. Otherwise a fresh SceneNode wrapper is built that does not own the
  /// native node.
  /// </summary>
  public OgreDotNet.SceneNode getSceneNode() {
    IntPtr cPtr = GangstaBindingsPINVOKE.Body_getSceneNode(swigCPtr);
    OgreDotNet.SceneNode ret = (cPtr == IntPtr.Zero) ? null : new OgreDotNet.SceneNode(cPtr, false);
    return ret;
  }

  /// <summary>
  /// Static lookup: returns null when the native call yields a zero pointer, otherwise a non-owning
  /// Body.
  /// </summary>
  public static Body getNullBodyPtr() {
    IntPtr cPtr = GangstaBindingsPINVOKE.Body_getNullBodyPtr();
    Body ret = (cPtr == IntPtr.Zero) ? null : new Body(cPtr, false);
    return ret;
  }

  /// <summary>
  /// Calls the native Release but leaves the ownership flag and handle unchanged, so a later
  /// Dispose still makes its own delete check.
  /// </summary>
  public void Release() {
    GangstaBindingsPINVOKE.Body_Release(swigCPtr);
  }

}
}
