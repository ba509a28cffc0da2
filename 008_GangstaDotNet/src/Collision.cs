/*
 * Exposes a native collision record to managed code. Position and normal come back as Math3D
 * vectors, each converted from a temporary non-owning GaVec3. The shape and material getters wrap
 * the returned pointers without taking ownership and give null for a zero pointer. Dispose deletes
 * the native object only when this wrapper was built as its owner. Release is a separate native
 * call.
 */
namespace GangstaDotNet {
    using System;
    using System.Runtime.InteropServices;
    using GangstaDotNet;

    public class Collision : IDisposable {
        private HandleRef swigCPtr;
        protected bool swigCMemOwn;

        public Collision(IntPtr cPtr, bool cMemoryOwn) {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
        }

        public static HandleRef getCPtr(Collision obj) {
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }

        ~Collision() {
            Dispose();
        }

        public virtual void Dispose() {
            if (swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
            swigCMemOwn = false;
            GangstaBindingsPINVOKE.delete_Collision(swigCPtr);
            }
            swigCPtr = new HandleRef(null, IntPtr.Zero);
            GC.SuppressFinalize(this);
        }

        public virtual Math3D.Vector3 getPosition() {
          // The temporary GaVec3 is non-owning, so disposing or finalizing it never deletes the
          // native vector.
          return GaVec3.ToVector3(new GaVec3(GangstaBindingsPINVOKE.Collision_getPosition(swigCPtr), false));
        }

        public virtual Math3D.Vector3 getNormal() {
          return GaVec3.ToVector3(new GaVec3(GangstaBindingsPINVOKE.Collision_getNormal(swigCPtr), false));
        }

        public virtual float getPenetration() {
          float ret = GangstaBindingsPINVOKE.Collision_getPenetration(swigCPtr);
          return ret;
        }

        public virtual Shape getShape() {
          IntPtr cPtr = GangstaBindingsPINVOKE.Collision_getShape(swigCPtr);
          // Each call builds a new wrapper, so two calls give distinct managed objects for the
          // same native pointer.
          Shape ret = (cPtr == IntPtr.Zero) ? null : new Shape(cPtr, false);
          return ret;
        }

        public virtual Shape getOtherShape() {
          IntPtr cPtr = GangstaBindingsPINVOKE.Collision_getOtherShape(swigCPtr);
          Shape ret = (cPtr == IntPtr.Zero) ? null : new Shape(cPtr, false);
          return ret;
        }

        public virtual Material getMaterial() {
          IntPtr cPtr = GangstaBindingsPINVOKE.Collision_getMaterial(swigCPtr);
          Material ret = (cPtr == IntPtr.Zero) ? null : new Material(cPtr, false);
          return ret;
        }

        public virtual void setMaterial(Material material) {
          // A null material reaches the native side as IntPtr.Zero, because getCPtr maps null to a
          // zero handle.
          GangstaBindingsPINVOKE.Collision_setMaterial(swigCPtr, Material.getCPtr(material).Handle);
        }

        public void Release() {
          // Unlike Dispose, this leaves swigCPtr and swigCMemOwn as they are.
          GangstaBindingsPINVOKE.Collision_Release(swigCPtr);
        }
    }
}
