/*
 * Wraps a native object built from an OgreDotNet Entity, with or without a transform matrix, and
 * reads numeric measurements of it back from native code. Both public constructors pass raw IntPtr
 * addresses taken from the OgreDotNet wrappers and own the native object they create, which
 * Dispose then deletes. Totals and per-part counts come back as unsigned integers.
 */
namespace GangstaDotNet {

using System;
using System.Runtime.InteropServices;

public class Ogre_EntityInformer : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  public Ogre_EntityInformer(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(Ogre_EntityInformer obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Ogre_EntityInformer() {
    Dispose();
  }

  public virtual void Dispose() {
    if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
      swigCMemOwn = false;
      GangstaBindingsPINVOKE.delete_Ogre_EntityInformer(swigCPtr);
    }
    swigCPtr = new HandleRef(null, IntPtr.Zero);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// The transform overload and the entity-only overload call separate native constructors. Both
  /// take the .Handle addresses rather than HandleRef values.
  /// </summary>
  public Ogre_EntityInformer(OgreDotNet.Entity entity, OgreDotNet.OgreMatrix4 transform) : this(GangstaBindingsPINVOKE.new_Ogre_EntityInformer__SWIG_0(OgreDotNet.Entity.getCPtr(entity).Handle, OgreDotNet.OgreMatrix4.getCPtr(transform).Handle), true) {
  }

  public Ogre_EntityInformer(OgreDotNet.Entity entity) : this(GangstaBindingsPINVOKE.new_Ogre_EntityInformer__SWIG_1(OgreDotNet.Entity.getCPtr(entity).Handle), true) {
  }

  public float getRadius() {
    float ret = (float)GangstaBindingsPINVOKE.Ogre_EntityInformer_getRadius(swigCPtr);
    return ret;
  }

  public Math3D.Vector3 getSize() {
    // The native vector arrives as a non-owning OgreVector3 and is converted to Math3D.Vector3,
    // not to the Gangsta GaVec3 type.
    Math3D.Vector3 ret = OgreDotNet.OgreVector3.ToVector3(new OgreDotNet.OgreVector3(GangstaBindingsPINVOKE.Ogre_EntityInformer_getSize(swigCPtr), false));
    return ret;
  }

  public uint getVertexCount() {
    uint ret = GangstaBindingsPINVOKE.Ogre_EntityInformer_getVertexCount(swigCPtr);
    return ret;
  }

  public uint getIndexCount() {
    uint ret = GangstaBindingsPINVOKE.Ogre_EntityInformer_getIndexCount(swigCPtr);
    return ret;
  }

  public uint getSubEntityCount() {
    uint ret = GangstaBindingsPINVOKE.Ogre_EntityInformer_getSubEntityCount(swigCPtr);
    return ret;
  }

  /// <summary>
  /// s is forwarded unchanged, with no range check on the managed side. getSubIndexCount does the
  /// same.
  /// </summary>
  public uint getSubVertexCount(int s) {
    uint ret = GangstaBindingsPINVOKE.Ogre_EntityInformer_getSubVertexCount(swigCPtr, s);
    return ret;
  }

  public uint getSubIndexCount(int s) {
    uint ret = GangstaBindingsPINVOKE.Ogre_EntityInformer_getSubIndexCount(swigCPtr, s);
    return ret;
  }

}
}
