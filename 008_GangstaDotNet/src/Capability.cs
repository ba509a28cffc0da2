/*
 * Wraps a native capability set behind a HandleRef. The ownership flag given at construction
 * decides whether Dispose, called directly or from the finalizer, deletes the native object. has,
 * set and list pass the pointer straight to native calls, with each Code value cast to int.
 */
namespace GangstaDotNet {
    using System;
    using System.Runtime.InteropServices;
    using GangstaDotNet;

    public class Capability : IDisposable {
        /// <summary>
        /// HandleRef keeps this wrapper reachable for the length of each native call, so the
        /// finalizer cannot run in the middle of one.
        /// </summary>
        private HandleRef swigCPtr;
        protected bool swigCMemOwn;

        public Capability(IntPtr cPtr, bool cMemoryOwn) {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
        }

        public static HandleRef getCPtr(Capability obj) {
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }

        ~Capability() {
            Dispose();
        }

        public virtual void Dispose() {
            // The native object is deleted only when the pointer is live and this wrapper owns it.
            // The flag is cleared first and the pointer zeroed after, so a second Dispose deletes
            // nothing.
            if (swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
            swigCMemOwn = false;
            GangstaBindingsPINVOKE.delete_Capability(swigCPtr);
            }
            swigCPtr = new HandleRef(null, IntPtr.Zero);
            GC.SuppressFinalize(this);
        }

        public enum Code {
            GCC_MULTIPLE_WORLDS,
            GCC_CONTROL_JOINED_COLLIDE,
            GCC_DISCRETE_MATERIALS,
            GCC_COMBINED_MATERIALS,
            GCC_CONTROL_MATERIAL_COLLIDE,
            GCC_MOTORISED_JOINTS,
            GCC_PER_SHAPE_COLLISION_NOTIFY,
            /// <summary>
            /// Members are sent as their ordinal ints, so GCC_MULTIPLE_WORLDS is 0 and GCC_LAST is
            /// 7. Inserting or reordering members changes the ints that has and set send.
            /// </summary>
            GCC_LAST
        }

        public Capability() : this(GangstaBindingsPINVOKE.new_Capability(), true) {
        }

        public GaStringList list() {
          // The list is wrapped with ownership false, so disposing it never deletes the native
          // list.
          GaStringList ret = new GaStringList(GangstaBindingsPINVOKE.Capability_list(swigCPtr), false);
          return ret;
        }

        public bool has(Capability.Code cap) {
          bool ret = GangstaBindingsPINVOKE.Capability_has(swigCPtr, (int)cap);
          return ret;
        }

        public void set(Capability.Code cap, bool available) {
          GangstaBindingsPINVOKE.Capability_set(swigCPtr, (int)cap, available);
        }
    }
}
