/*
 * Loads a module by name on the native side and wraps it. The string constructor makes the wrapper
 * the owner and rethrows any exception the native call left pending. getLoadedObject returns a
 * non-owning DynamicObject, or null when the native pointer is zero.
 */
namespace GangstaDotNet {
    using System;
    using System.Runtime.InteropServices;
    using GangstaDotNet;

    public class DynamicModule : IDisposable {
        private HandleRef swigCPtr;
        protected bool swigCMemOwn;

        public DynamicModule(IntPtr cPtr, bool cMemoryOwn) {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
        }

        public static HandleRef getCPtr(DynamicModule obj) {
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }

        ~DynamicModule() {
            Dispose();
        }

        public virtual void Dispose() {
            if (swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
            swigCMemOwn = false;
            GangstaBindingsPINVOKE.delete_DynamicModule(swigCPtr);
            }
            swigCPtr = new HandleRef(null, IntPtr.Zero);
            GC.SuppressFinalize(this);
        }

        public DynamicModule(string module_name) : this(GangstaBindingsPINVOKE.new_DynamicModule(module_name), true) {
          // Native errors are not returned directly; they are held as a pending exception. That is
          // why this check must run immediately after the chained constructor has made the native
          // call.
          if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
        }

        public string getModuleName() {
          string ret = GangstaBindingsPINVOKE.DynamicModule_getModuleName(swigCPtr);
          return ret;
        }

        public DynamicObject getLoadedObject() {
          IntPtr cPtr = GangstaBindingsPINVOKE.DynamicModule_getLoadedObject(swigCPtr);
          // The DynamicObject is non-owning, so disposing it never deletes the native object.
          DynamicObject ret = (cPtr == IntPtr.Zero) ? null : new DynamicObject(cPtr, false);
          return ret;
        }

        public void Release() {
          // Release leaves this wrapper's handle and ownership flag unchanged.
          GangstaBindingsPINVOKE.DynamicModule_Release(swigCPtr);
        }
    }
}
