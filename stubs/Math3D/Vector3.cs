// Stand-in for the Math3D library that ships with the renderer binding: real arithmetic,
// only the members this program calls.
using System;

namespace Math3D
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 Zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 UnitScale { get { return new Vector3(1, 1, 1); } }
        public static Vector3 UnitX { get { return new Vector3(1, 0, 0); } }
        public static Vector3 UnitY { get { return new Vector3(0, 1, 0); } }
        public static Vector3 UnitZ { get { return new Vector3(0, 0, 1); } }

        public float Length()
        {
            return (float)Math.Sqrt(x * x + y * y + z * z);
        }

        public float Dot(Vector3 v)
        {
            return x * v.x + y * v.y + z * v.z;
        }

        public Vector3 Cross(Vector3 v)
        {
            return new Vector3(y * v.z - z * v.y, z * v.x - x * v.z, x * v.y - y * v.x);
        }

        // Normalises in place and returns the length it had.
        public float Normalize()
        {
            float len = Length();
            if (len > 1e-08f)
            {
                x /= len;
                y /= len;
                z /= len;
            }
            return len;
        }

        // The shortest arc quaternion that turns this direction into dest.
        public Quaternion GetRotationTo(Vector3 dest)
        {
            Vector3 v0 = this, v1 = dest;
            v0.Normalize();
            v1.Normalize();
            float d = v0.Dot(v1);
            if (d >= 1.0f)
                return Quaternion.Identity;
            if (d < 1e-6f - 1.0f)
            {
                Vector3 axis = UnitX.Cross(v0);
                if (axis.Length() < 1e-6f)
                    axis = UnitY.Cross(v0);
                axis.Normalize();
                return Quaternion.FromAngleDegreeAxis(180.0f, axis);
            }
            float s = (float)Math.Sqrt((1 + d) * 2);
            Vector3 c = v0.Cross(v1);
            Quaternion q = new Quaternion(s * 0.5f, c.x / s, c.y / s, c.z / s);
            q.Normalize();
            return q;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
        public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
        public static Vector3 operator *(float f, Vector3 a) { return a * f; }
        public static bool operator ==(Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
        public static bool operator <(Vector3 a, Vector3 b) { return a.x < b.x && a.y < b.y && a.z < b.z; }
        public static bool operator >(Vector3 a, Vector3 b) { return a.x > b.x && a.y > b.y && a.z > b.z; }

        public override bool Equals(object obj)
        {
            return obj is Vector3 && (Vector3)obj == this;
        }

        public override int GetHashCode()
        {
            return x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2);
        }

        public override string ToString()
        {
            return string.Format("({0}, {1}, {2})", x, y, z);
        }
    }
}
