/*
 * Wraps a native material that derives from Parameterized. The constructor passes the pointer
 * through MaterialUpcast to the base class and keeps the original pointer for Material calls, so
 * both layers hold a handle. Each parameter override forwards to the native material and then
 * rethrows any exception the native side left pending.
 */
namespace GangstaDotNet {
    using System;
    using System.Runtime.InteropServices;
    using GangstaDotNet;

    public class Material : Parameterized {
        /// <summary>
        /// This handle is separate from the base class's: this one points at the Material itself,
        /// while the base one holds the upcast pointer.
        /// </summary>
        private HandleRef swigCPtr;

        /// <summary>
        /// The base receives the same ownership flag, and swigCMemOwn used below is the inherited
        /// field.
        /// </summary>
        public Material(IntPtr cPtr, bool cMemoryOwn) : base(GangstaBindingsPINVOKE.MaterialUpcast(cPtr), cMemoryOwn) {
            swigCPtr = new HandleRef(this, cPtr);
        }

        public static HandleRef getCPtr(Material obj) {
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }

        ~Material() {
            Dispose();
        }

        public override void Dispose() {
            // swigCMemOwn is inherited, so clearing it here is visible to base.Dispose, which runs
            // last.
            if (swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
            swigCMemOwn = false;
            GangstaBindingsPINVOKE.delete_Material(swigCPtr);
            }
            swigCPtr = new HandleRef(null, IntPtr.Zero);
            GC.SuppressFinalize(this);
            base.Dispose();
        }

        public override void getSupportedTypes(GaStringList types) {
          GangstaBindingsPINVOKE.Material_getSupportedTypes(swigCPtr, GaStringList.getCPtr(types));
          // The native layer signals failure by leaving a pending exception, so this check must
          // follow each call directly.
          if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
        }

        public override void getSupportedParameters(ParameterList prmlist, string type) {
          GangstaBindingsPINVOKE.Material_getSupportedParameters__SWIG_0(swigCPtr, ParameterList.getCPtr(prmlist), type);
          if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
        }

        public override void getSupportedParameters(ParameterList prmlist) {
          GangstaBindingsPINVOKE.Material_getSupportedParameters__SWIG_1(swigCPtr, ParameterList.getCPtr(prmlist));
          if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
        }

        public override void initialise(ParameterList prmlist) {
          GangstaBindingsPINVOKE.Material_initialise(swigCPtr, ParameterList.getCPtr(prmlist));
          if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
        }

        public virtual void setParameter(string name, Parameter value) {
          // A null value is passed to the native side as a zero pointer, because getCPtr maps null
          // that way.
          GangstaBindingsPINVOKE.Material_setParameter(swigCPtr, name, Parameter.getCPtr(value));
          if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
        }

        public void Release() {
          // Like Collision.Release, this leaves the handle and ownership flag untouched.
          GangstaBindingsPINVOKE.Material_Release(swigCPtr);
        }
    }
}
