/*
 * Holds a quaternion's four float components as mutable state, exposed through properties that
 * XmlSerializer writes as attributes.
 */
namespace PelbeVex.DemoSystem.Core.Math
{
    using System;
    using System.Xml.Serialization;

    public class Quaternion
    {
        private float x, y, z, w;

        /// <summary>
        /// XmlSerializer needs this parameterless constructor; it sets all four components to zero
        /// rather than the identity rotation (w = 1).
        /// </summary>
        public Quaternion()
            : this(0f, 0f, 0f, 0f) {}

        /// <summary>
        /// Takes w first, unlike the X, Y, Z, W property order, so new Quaternion(1, 0, 0, 0) sets
        /// W to 1.
        /// </summary>
        public Quaternion(float w, float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        [XmlAttribute]
        public float X
        {
            get => x;
            set => x = value;
        }

        [XmlAttribute]
        public float Y
        {
            get => y;
            set => y = value;
        }

        [XmlAttribute]
        public float Z
        {
            get => z;
            set => z = value;
        }

        [XmlAttribute]
        public float W
        {
            get => w;
            set => w = value;
        }
    }
}
