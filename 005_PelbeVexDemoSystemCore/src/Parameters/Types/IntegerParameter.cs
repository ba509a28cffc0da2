/*
 * Stores one int parameter that can be read from an XML node, set from plain text and written back
 * as an XML element named after the parameter. All three paths share the same field.
 */
using System;
using System.Xml;

using PelbeVex.DemoSystem.Serialization;

namespace PelbeVex.DemoSystem.Core.Parameters.Types {
    public class IntegerParameter : AnimatableParameter {
        private int value;

        public IntegerParameter(string paramName, bool isRequired)
            : base(paramName, isRequired) {
        }

        /// <summary>
        /// Returns false and leaves the stored value unchanged when the parameter is absent. Text
        /// that is malformed or out of range throws from int.Parse here, uncaught.
        /// </summary>
        protected override bool ParseParameter(XmlNode xmlData) {
            bool result = false;
            if (XmlUtils.ParameterExists(ParamName, xmlData)) {
                result = true;
                value = int.Parse(XmlUtils.GetParameter(ParamName, xmlData));
            }
            return result;
        }

        protected override void set(object newValue) {
            // Only a boxed int unboxes here; a boxed long or a string throws InvalidCastException.
            value = (int)newValue;
        }

        protected override object get() {
            return value;
        }

        protected override string SerializeParameter() {
            // For the name "count" and the value 5, this yields <count>5</count>.
            string result = "<{0}>{1}</{0}>";
            return String.Format(result, ParamName, value.ToString());
        }

        public override void Parse(string data) {
            try {
                Value = int.Parse(data);
            } catch {
                // Any failure, whether a format error, an overflow or null input, becomes this one
                // exception.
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
