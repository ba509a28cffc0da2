/*
 * Animatable parameter holding a Vector3, starting at Vector3.UnitScale. It is read from an XML
 * child named after the parameter, with x, y and z attributes, and written back in the same form.
 * It is also converted to and from "x,y,z" text through Parse(string) and ToString.
 */
using System.Xml;
using Math3D;
using System.Drawing.Design;
using PelbeVex.DemoSystem.Serialization;
using PelbeVex.DemoSystem.Core.Parameters;

namespace PelbeVex.DemoSystem.Core.Parameters.Types
{
    public class Vector3Parameter : AnimatableParameter
    {
        /// <summary>
        /// This default stays in place when the XML lacks the parameter, because ParseParameter
        /// overwrites it only when the child exists.
        /// </summary>
        private Vector3 value = Vector3.UnitScale;
        public Vector3Parameter(string paramName, bool isRequired)
            : base(paramName, isRequired)
        {
            
        }

        protected override bool ParseParameter(XmlNode xmlData)
        {
            bool param_presence = false;

            // Returns false without touching the value when absent, so an optional parameter keeps
            // UnitScale.
            if (XmlUtils.ParameterExists(ParamName, xmlData))
            {
                param_presence = true;

                float x, y, z;
                x = XmlUtils.floatParse(XmlUtils.GetParameter(ParamName, "x", xmlData));
                y = XmlUtils.floatParse(XmlUtils.GetParameter(ParamName, "y", xmlData));
                z = XmlUtils.floatParse(XmlUtils.GetParameter(ParamName, "z", xmlData));
                value = new Vector3(x,y,z);
            }

            return param_presence;
        }

        protected override void set(object newValue)
        {
            value = (Vector3)newValue;
        }

        protected override object get()
        {
            return value = (Vector3)value;
        }

        protected override string SerializeParameter()
        {
            // For a parameter named position this gives <position x=".." y=".." z=".."/>, with
            // each number formatted by XmlUtils.floatSerialize.
            string serializedData="<{0} x=\"{1}\" y=\"{2}\" z=\"{3}\"/>";
            return string.Format(serializedData, 
                ParamName,
                XmlUtils.floatSerialize(value.x),
                XmlUtils.floatSerialize(value.y),
                XmlUtils.floatSerialize(value.z));
        }

        public override void Parse(string data)
        {
            // For example, "1,2,3" sets x 1, y 2 and z 3. Input with any other number of parts,
            // such as "1,2", is ignored, and the value stays unchanged.
            string[] coords = data.Split(',');

            if (coords.Length == 3)
            {
                try
                {
                    Vector3 parsedPos = new Vector3();
                    // Invariant culture, as for XML, since the parts are comma separated.
                    parsedPos.x = XmlUtils.floatParse(coords[0]);
                    parsedPos.y = XmlUtils.floatParse(coords[1]);
                    parsedPos.z = XmlUtils.floatParse(coords[2]);

                    // Assigns through the Value property rather than the field, so the base class
                    // setter handles the store.
                    Value = parsedPos;
                }
                catch
                {
                    // Any failure while parsing a part becomes ApplicationException, and no
                    // partial value is stored.
                    throw new System.ApplicationException("No valid value.");
                }
            }
        }

        public override string ToString()
        {
            if (Value != null)
            {
                Vector3 conv = (Vector3)Value;
                return string.Format("{0},{1},{2}", XmlUtils.floatSerialize(conv.x), XmlUtils.floatSerialize(conv.y), XmlUtils.floatSerialize(conv.z));
            }
            else
            {
                return "";
            }
        }
    }
}
