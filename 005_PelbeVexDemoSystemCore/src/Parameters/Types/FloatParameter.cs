/*
 * Stores one float that is read from and written back to XML through XmlUtils, exchanged as a
 * boxed object through get and set, and parsed from plain text by Parse.
 */
using System;
using System.Xml;
using PelbeVex.DemoSystem.Serialization;

namespace PelbeVex.DemoSystem.Core.Parameters.Types {
    /// <summary>
    /// Holds a float value that can be animated; the value is read from and written back to an XML
    /// element named after ParamName.
    /// </summary>
    public class FloatParameter : AnimatableParameter {
        private float value;

        public FloatParameter(string paramName, bool isRequired)
            : base(paramName, isRequired) {
        }

        protected override bool ParseParameter(XmlNode xmlData) {
            bool result = false;
            if (XmlUtils.ParameterExists(ParamName, xmlData)) {
                result = true;
                value = XmlUtils.floatParse(XmlUtils.GetParameter(ParamName, xmlData));
            }
            return result;
        }

        protected override void set(object newValue) {
            // Unboxing needs a boxed float exactly; a boxed double or int throws
            // InvalidCastException.
            value = (float)newValue;
        }

        protected override object get() {
            return value;
        }

        protected override string SerializeParameter() {
            string result = "<{0}>{1}</{0}>";
            return String.Format(result, ParamName, XmlUtils.floatSerialize(value));
        }

        public override void Parse(string data) {
            try {
                // float.Parse follows the current culture. Any failure, including null input,
                // becomes an ApplicationException, and the original exception is dropped.
                Value = float.Parse(data);
            } catch {
                throw new ApplicationException("No valid value.");
            }
        }

        public override string ToString() {
            if (Value != null)
                return Value.ToString();
            else
                return "";
        }
    }
}
