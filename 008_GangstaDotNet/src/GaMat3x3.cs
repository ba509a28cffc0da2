/*
 * Converts between a native 3x3 matrix and Math3D.Matrix3. ToMatrix3 reads the three rows through
 * GetRow and copies each row's x, y and z into the matching mRC fields. FromMatrix3 builds a new
 * owning native matrix from the nine elements in row-major order. The other constructors create a
 * default native matrix, one from nine floats, or one from a quaternion passed through GaQuat.
 */
namespace GangstaDotNet {
    using System;
    using System.Runtime.InteropServices;
    using GangstaDotNet;

    public class GaMat3x3 : IDisposable {
        private HandleRef swigCPtr;
        protected bool swigCMemOwn;

        public GaMat3x3(IntPtr cPtr, bool cMemoryOwn) {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
        }

        public static HandleRef getCPtr(GaMat3x3 obj) {
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }

        ~GaMat3x3() {
            Dispose();
        }

        public virtual void Dispose() {
            if (swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
            swigCMemOwn = false;
            GangstaBindingsPINVOKE.delete_GaMat3x3(swigCPtr);
            }
            swigCPtr = new HandleRef(null, IntPtr.Zero);
            GC.SuppressFinalize(this);
        }

        public static Math3D.Matrix3 ToMatrix3(GangstaDotNet.GaMat3x3 m) {
          // Identity only provides a starting value; all nine elements are overwritten below. For
          // example, if row 1 is (4,5,6), then m10=4, m11=5 and m12=6.
          Math3D.Matrix3 mat3 = Math3D.Matrix3.Identity;
          // GetRow returns null for a zero native pointer, and reading x from it would then throw.
          GangstaDotNet.GaVec3 vec0 = m.GetRow(0);
          mat3.m00 = vec0.x; mat3.m01 = vec0.y; mat3.m02 = vec0.z;
          GangstaDotNet.GaVec3 vec1 = m.GetRow(1);
          mat3.m10 = vec1.x; mat3.m11 = vec1.y; mat3.m12 = vec1.z;
          GangstaDotNet.GaVec3 vec2 = m.GetRow(2);
          mat3.m20 = vec2.x; mat3.m21 = vec2.y; mat3.m22 = vec2.z;
          return mat3;
        }

        public static GangstaDotNet.GaMat3x3 FromMatrix3(Math3D.Matrix3 mat) {
          return new GangstaDotNet.GaMat3x3(mat.m00, mat.m01, mat.m02, mat.m10, mat.m11, mat.m12, mat.m20, mat.m21, mat.m22);
        }

        public GaMat3x3() : this(GangstaBindingsPINVOKE.new_GaMat3x3__SWIG_0(), true) {
        }

        public GaMat3x3(float m00, float m01, float m02, float m10, float m11, float m12, float m20, float m21, float m22) : this(GangstaBindingsPINVOKE.new_GaMat3x3__SWIG_1(m00, m01, m02, m10, m11, m12, m20, m21, m22), true) {
        }

        /// <summary>
        /// q is first converted into a GaQuat, and that object's pointer goes to the native
        /// constructor. Any pending native exception is rethrown once construction finishes.
        /// </summary>
        public GaMat3x3(Math3D.Quaternion q) : this(GangstaBindingsPINVOKE.new_GaMat3x3__SWIG_2(GaQuat.getCPtr(GaQuat.FromQuaternion(q))), true) {
          if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
        }

        public GaVec3 GetRow(int row) {
          global::System.IntPtr cPtr = GangstaBindingsPINVOKE.GaMat3x3_GetRow(swigCPtr, row);
          // Row wrappers are non-owning, so disposing a row never deletes native memory.
          GaVec3 ret = (cPtr == global::System.IntPtr.Zero) ? null : new GaVec3(cPtr, false);
          return ret;
        }
    }
}
