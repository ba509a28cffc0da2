/*
 * Holds a string parameter. It reads its value from the XML child named ParamName and writes it
 * back as an element of that name with escaped text. The get and set overrides back the base
 * class's Value, which Parse(string) and ToString use.
 */
using System.Xml;
using Math3D;

namespace PelbeVex.DemoSystem.Core.Parameters.Types
{
    using System.Xml;

    public class StringParameter : AnimatableParameter
    {
        /// <summary>
        /// Starts as an empty string, so an absent optional tag leaves the value empty rather than
        /// null.
        /// </summary>
        string value = "";
        public StringParameter(string paramName, bool isRequired)
            : base(paramName, isRequired)
        {
        }

        protected override bool ParseParameter(XmlNode xmlData)
        {

            bool parsed = false;
            // When the tag is missing, the stored value is left unchanged and false is returned.
            if (PelbeVex.DemoSystem.Serialization.XmlUtils.ParameterExists(ParamName, xmlData))
            {
                parsed = true;
                value = PelbeVex.DemoSystem.Serialization.XmlUtils.GetParameter(ParamName, xmlData);
            }
            return parsed;
        }
        protected override string SerializeParameter()
        {
            string format = "<{0}>{1}</{0}>";
            // Escape turns &, <, >, quote and apostrophe into XML entities. For example, value
            // "a<b" under name "type" gives "<type>a&lt;b</type>".
            return string.Format(format, ParamName, System.Security.SecurityElement.Escape(value));
        }

        protected override void set(object newValue)
        {
            // A non-string value throws InvalidCastException. A null value is stored as null.
            this.value = (string)newValue;
        }

        protected override object get()
        {
            return this.value;
        }

        /// <summary>
        /// Assigns the raw text through Value, without the XML lookup that ParseParameter does.
        /// </summary>
        public override void Parse(string data)
        {
            this.Value = data;
        }


        public override string ToString()
        {
            return this.Value.ToString();
        }
    }
}
