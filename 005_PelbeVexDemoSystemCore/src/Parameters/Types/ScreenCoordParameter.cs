/*
 * Animatable parameter holding a 2D screen coordinate as a Vector2. It is read from an XML child
 * named after the parameter, with x and y attributes, and written back in the same form. It is
 * also converted to and from "x,y" text through Parse(string) and ToString, with the value passed
 * as object through set and get.
 */
using System.Xml;
using Math3D;
using PelbeVex.DemoSystem.Serialization;

namespace PelbeVex.DemoSystem.Core.Parameters.Types
{
    public class ScreenCoordParameter : AnimatableParameter
    {
        private Vector2 value = new Vector2();

        public ScreenCoordParameter(string paramName, bool isRequired)
            : base(paramName, isRequired)
        {
        }

        /// <summary>
        /// When the XML has no child for this parameter, the current value is kept and false is
        /// returned; the base Parse then throws only if the parameter is required.
        /// </summary>
        protected override bool ParseParameter(XmlNode xmlData)
        {
            bool param_presence = false;

            if (XmlUtils.ParameterExists(this.ParamName, xmlData))
            {
                param_presence = true;

                float x, y;
                x = XmlUtils.floatParse(XmlUtils.GetParameter(ParamName, "x", xmlData));
                y = XmlUtils.floatParse(XmlUtils.GetParameter(ParamName, "y", xmlData));
                value = new Vector2(x, y);
            }

            return param_presence;
        }

        protected override void set(object newValue)
        {
            value = (Vector2)newValue;
        }

        protected override object get()
        {
            return value = (Vector2)value;
        }

        protected override string SerializeParameter()
        {
            string serializedData = "<{0} x=\"{1}\" y=\"{2}\"/>";
            return string.Format(serializedData, ParamName, XmlUtils.floatSerialize(value.x), XmlUtils.floatSerialize(value.y));
        }

        public override void Parse(string data)
        {
            // For example, "1.5,2" splits into two parts and sets x 1.5 and y 2. Input with any
            // other number of parts, such as "5" or "1,2,3", is ignored, and the value stays
            // unchanged.
            string[] coords = data.Split(',');

            if (coords.Length == 2)
            {
                try
                {
                    Vector2 parsedPos = new Vector2();
                    // Invariant culture, as for XML, since the parts are comma separated.
                    parsedPos.x = XmlUtils.floatParse(coords[0]);
                    parsedPos.y = XmlUtils.floatParse(coords[1]);
                    this.Value = parsedPos;
                }
                catch
                {
                    // Any failure while parsing either part becomes ApplicationException, and no
                    // partial value is stored.
                    throw new System.ApplicationException("No valid value.");
                }
            }

        }

        public override string ToString()
        {
            // Produces the same comma form that Parse(string) accepts.
            if (Value != null)
            {
                Vector2 conv = (Vector2)Value;
                return string.Format("{0},{1}", XmlUtils.floatSerialize(conv.x), XmlUtils.floatSerialize(conv.y));
            }
            else
            {
                return "";
            }
        }
    }
}
