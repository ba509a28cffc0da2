// Stand-in for the Math3D library that ships with the renderer binding: real arithmetic,
// only the members this program calls. The constructor takes w first.
using System;

namespace Math3D
{
    public struct Quaternion
    {
        public float w, x, y, z;

        public Quaternion(float w, float x, float y, float z)
        {
            this.w = w;
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Quaternion Identity { get { return new Quaternion(1, 0, 0, 0); } }

        public static Quaternion FromAngleDegreeAxis(float degrees, Vector3 axis)
        {
            double half = degrees * Math.PI / 360.0;
            float s = (float)Math.Sin(half);
            return new Quaternion((float)Math.Cos(half), axis.x * s, axis.y * s, axis.z * s);
        }

        public static Quaternion Multiply(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z,
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
                a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x);
        }

        public void Normalize()
        {
            float len = (float)Math.Sqrt(w * w + x * x + y * y + z * z);
            if (len > 1e-08f)
            {
                w /= len;
                x /= len;
                y /= len;
                z /= len;
            }
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) { return Multiply(a, b); }

        // Rotates v by this quaternion.
        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Vector3 qv = new Vector3(q.x, q.y, q.z);
            Vector3 uv = qv.Cross(v);
            Vector3 uuv = qv.Cross(uv);
            return v + uv * (2.0f * q.w) + uuv * 2.0f;
        }

        public static bool operator ==(Quaternion a, Quaternion b) { return a.w == b.w && a.x == b.x && a.y == b.y && a.z == b.z; }
        public static bool operator !=(Quaternion a, Quaternion b) { return !(a == b); }

        public override bool Equals(object obj)
        {
            return obj is Quaternion && (Quaternion)obj == this;
        }

        public override int GetHashCode()
        {
            return w.GetHashCode() ^ x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2);
        }

        public override string ToString()
        {
            return string.Format("({0}, {1}, {2}, {3})", w, x, y, z);
        }
    }
}
