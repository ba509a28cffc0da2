// Stand-in for the Math3D library that ships with the renderer binding: plain value types,
// only the members this program calls.
namespace Math3D
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector4
    {
        public float x, y, z, w;

        public Vector4(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }
    }

    public struct Matrix3
    {
        public float m00, m01, m02, m10, m11, m12, m20, m21, m22;

        public static Matrix3 Identity
        {
            get
            {
                Matrix3 m = new Matrix3();
                m.m00 = m.m11 = m.m22 = 1;
                return m;
            }
        }
    }
}
