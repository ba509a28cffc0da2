/*
 * Animatable parameter holding a rotation quaternion, starting as the identity. From XML it reads
 * the x, y, z and w attributes of the element named by ParamName, and it writes them back as w, x,
 * y, z attributes. From the property grid it parses and prints the text form "x,y,z,w", so
 * ToString and Parse round-trip.
 */
using System;

using Math3D;
using System.Xml;

using PelbeVex.DemoSystem.Serialization;

namespace PelbeVex.DemoSystem.Core.Parameters.Types {
    public class QuaternionParameter : AnimatableParameter {
        Quaternion value = Quaternion.Identity;

        public QuaternionParameter(string paramName, bool isRequired)
            : base(paramName, isRequired) {
        }

        /// <summary>
        /// Returns false and keeps the current value when the node has no element for this
        /// parameter.
        /// </summary>
        protected override bool ParseParameter(XmlNode xmlData) {
            bool result = false;
            if ( PelbeVex.DemoSystem.Serialization.XmlUtils.ParameterExists(ParamName, xmlData) ) {
                result = true;

                // Parse quaternion components.
                float x, y, z, w;

                x = XmlUtils.floatParse( XmlUtils.GetParameter(ParamName, "x", xmlData) );
                y = XmlUtils.floatParse( XmlUtils.GetParameter(ParamName, "y", xmlData) );
                z = XmlUtils.floatParse( XmlUtils.GetParameter(ParamName, "z", xmlData) );
                w = XmlUtils.floatParse( XmlUtils.GetParameter(ParamName, "w", xmlData) );

                // Set quaternion.
                value = new Quaternion(w,x,y,z);
            }
            return result;
        }

        protected override void set(object newValue) {
            value = (Quaternion) newValue;
        }

        protected override object get() {
            return value;
        }

        protected override string SerializeParameter() {
            string Template = "<{0} w=\"{1}\" x=\"{2}\" y=\"{3}\" z=\"{4}\"/>";
            return string.Format(Template,ParamName, 
                XmlUtils.floatSerialize(value.w),
                XmlUtils.floatSerialize(value.x),
                XmlUtils.floatSerialize(value.y),
                XmlUtils.floatSerialize(value.z) );
        }

        public override void Parse(string data) {
            // For example, "0,0,0.7071,0.7071" gives x=0, y=0, z=0.7071, w=0.7071. Any count other
            // than four leaves the value unchanged without raising an error.
            string[] Components = data.Split(new char[] { ',' });

            if ( Components.Length == 4 ) {
                try {
                    Quaternion nValue = new Quaternion();
                    // Invariant culture, as for XML, since the components are comma separated.
                    nValue.x = XmlUtils.floatParse(Components[0]);
                    nValue.y = XmlUtils.floatParse(Components[1]);
                    nValue.z = XmlUtils.floatParse(Components[2]);
                    nValue.w = XmlUtils.floatParse(Components[3]);
                    Value = nValue;
                } catch {
                    throw new ApplicationException("No valid value.");
                }
            }
        }

        /// <summary>
        /// Uses the same float formatting as the XML output, matching what Parse reads back.
        /// </summary>
        public override string ToString() {
            if ( Value != null ) {
                Quaternion val = (Quaternion)Value;
                return string.Format("{0},{1},{2},{3}", XmlUtils.floatSerialize(val.x), XmlUtils.floatSerialize(val.y), XmlUtils.floatSerialize(val.z), XmlUtils.floatSerialize(val.w));
            } else {
                return "";
            }
        }
             
    }
}
