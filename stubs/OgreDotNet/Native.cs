// Stand-in for the Ogre renderer binding (OgreDotNet): the wrapper types that hand raw memory to
// native code. OgreVector3 wraps 3 floats (x, y, z); OgreMatrix4 wraps 16 floats, row by row.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace OgreDotNet
{
    // Keeps which managed object owns each unmanaged record, so a wrapper made from a raw
    // pointer reaches the same object.
    internal static class NativeRecords
    {
        private static Dictionary<IntPtr, object> owners = new Dictionary<IntPtr, object>();

        public static IntPtr Alloc(int bytes, object owner)
        {
            IntPtr p = Marshal.AllocHGlobal(bytes);
            for (int i = 0; i < bytes; i++)
                Marshal.WriteByte(p, i, 0);
            lock (owners)
                owners[p] = owner;
            return p;
        }

        public static object Owner(IntPtr p)
        {
            object o;
            lock (owners)
                owners.TryGetValue(p, out o);
            return o;
        }

        public static void Free(IntPtr p)
        {
            if (p == IntPtr.Zero)
                return;
            lock (owners)
                owners.Remove(p);
            Marshal.FreeHGlobal(p);
        }

        public static void WriteFloat(IntPtr p, int index, float v)
        {
            Marshal.WriteInt32(p, index * 4, BitConverter.ToInt32(BitConverter.GetBytes(v), 0));
        }

        public static float ReadFloat(IntPtr p, int index)
        {
            return BitConverter.ToSingle(BitConverter.GetBytes(Marshal.ReadInt32(p, index * 4)), 0);
        }
    }

    public class OgreVector3 : IDisposable
    {
        private HandleRef swigCPtr;
        protected bool swigCMemOwn;

        public OgreVector3(IntPtr cPtr, bool cMemoryOwn)
        {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
        }

        public OgreVector3(float x, float y, float z) : this(NativeRecords.Alloc(12, null), true)
        {
            NativeRecords.WriteFloat(swigCPtr.Handle, 0, x);
            NativeRecords.WriteFloat(swigCPtr.Handle, 1, y);
            NativeRecords.WriteFloat(swigCPtr.Handle, 2, z);
        }

        public static HandleRef getCPtr(OgreVector3 obj)
        {
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }

        ~OgreVector3()
        {
            Dispose();
        }

        public virtual void Dispose()
        {
            if (swigCPtr.Handle != IntPtr.Zero && swigCMemOwn)
            {
                swigCMemOwn = false;
                NativeRecords.Free(swigCPtr.Handle);
            }
            swigCPtr = new HandleRef(null, IntPtr.Zero);
            GC.SuppressFinalize(this);
        }

        public static OgreVector3 FromVector3(Math3D.Vector3 v)
        {
            return new OgreVector3(v.x, v.y, v.z);
        }

        public static Math3D.Vector3 ToVector3(OgreVector3 v)
        {
            IntPtr p = v.swigCPtr.Handle;
            return new Math3D.Vector3(NativeRecords.ReadFloat(p, 0), NativeRecords.ReadFloat(p, 1), NativeRecords.ReadFloat(p, 2));
        }
    }

    public class OgreMatrix4 : IDisposable
    {
        private HandleRef swigCPtr;
        protected bool swigCMemOwn;

        public OgreMatrix4(IntPtr cPtr, bool cMemoryOwn)
        {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
        }

        // The identity matrix.
        public OgreMatrix4() : this(NativeRecords.Alloc(64, null), true)
        {
            // Only the diagonal is written, because the other twelve floats are already zero from
            // NativeRecords.Alloc. Ogre's own Matrix4 default constructor leaves its values unset
            // rather than making an identity.
            for (int i = 0; i < 4; i++)
                this[i, i] = 1;
        }

        public static HandleRef getCPtr(OgreMatrix4 obj)
        {
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }

        ~OgreMatrix4()
        {
            Dispose();
        }

        public virtual void Dispose()
        {
            if (swigCPtr.Handle != IntPtr.Zero && swigCMemOwn)
            {
                swigCMemOwn = false;
                NativeRecords.Free(swigCPtr.Handle);
            }
            swigCPtr = new HandleRef(null, IntPtr.Zero);
            GC.SuppressFinalize(this);
        }

        public float this[int row, int col]
        {
            get { return NativeRecords.ReadFloat(swigCPtr.Handle, row * 4 + col); }
            set { NativeRecords.WriteFloat(swigCPtr.Handle, row * 4 + col, value); }
        }

        // The transform that scales, then rotates, then translates.
        public static OgreMatrix4 MakeTransform(Math3D.Vector3 position, Math3D.Vector3 scale, Math3D.Quaternion orientation)
        {
            OgreMatrix4 m = new OgreMatrix4();
            Math3D.Vector3[] cols = { orientation * Math3D.Vector3.UnitX, orientation * Math3D.Vector3.UnitY, orientation * Math3D.Vector3.UnitZ };
            float[] s = { scale.x, scale.y, scale.z };
            for (int c = 0; c < 3; c++)
            {
                m[0, c] = cols[c].x * s[c];
                m[1, c] = cols[c].y * s[c];
                m[2, c] = cols[c].z * s[c];
            }
            m[0, 3] = position.x;
            m[1, 3] = position.y;
            m[2, 3] = position.z;
            return m;
        }
    }
}
