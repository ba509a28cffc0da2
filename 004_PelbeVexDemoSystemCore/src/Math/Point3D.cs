/*
 * Holds a mutable 3D point as three floats. The parameterless constructor yields the origin, which
 * XmlSerializer needs to rebuild an instance.
 */
using System;
using System.Xml.Serialization;

namespace PelbeVex.DemoSystem.Core.Math
{
    [Serializable()]
    public class Point3D
    {
        #region Fields

        private float x;
        private float y;
        private float z;

        #endregion

        #region Constructor

        public Point3D() : this(0,0,0) {}

        public Point3D(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        #endregion

        #region Properties


        /// <summary>
        /// XmlAttribute makes each coordinate serialize as an attribute of the point element, not
        /// as a child element.
        /// </summary>
        [XmlAttribute()] public float X
        {
            get { return x; }
            set { x = value; }
        }

        [XmlAttribute()] public float Y
        {
            get { return y; }
            set { y = value; }
        }

        [XmlAttribute()] public float Z
        {
            get { return z; }
            set { z = value; }
        }

        #endregion
    }
}
