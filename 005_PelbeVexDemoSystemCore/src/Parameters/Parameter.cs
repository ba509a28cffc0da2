using System;
using System.Xml;
using System.ComponentModel;

namespace PelbeVex.DemoSystem.Core.Parameters
{
    /// <summary>
    /// Parameter class.  All parameters that Elements and Animators can take
    /// are subclasses of this generic Parameter.
    /// 
    /// Parameter is not interface based, because C# does not have multiple class
    /// derivation.  So using interfaces for this situation means code needs to
    /// be redefined and rewritten for each subclass.
    /// </summary>
    public abstract class Parameter : IParameter, IParseableParameter, ISerializableParameter
    {
        private string paramName = "";
        private bool isRequired = false;
        protected bool isPresent=false;
        [Browsable(false)]
        public string ParamName
        {
            get { return paramName; }
        }

        [Browsable(false)]
        public bool IsPresent
        {
            get { return isPresent; }
        }

        public Parameter(string paramName, bool isRequired)
        {
            this.paramName = paramName;
            this.isRequired = isRequired;
        }

        abstract protected bool ParseParameter(XmlNode xmlData);
        public void Parse(XmlNode xmlData)
        {
            // isPresent is overwritten on every parse, so re-parsing XML without this parameter
            // clears a value loaded earlier.
            isPresent = ParseParameter(xmlData);
            // Optional parameters that are absent parse silently; only required ones throw.
            if (!isPresent && isRequired)
            {
                throw new RequiredParameterNotFoundException(paramName);
            }
        }

        abstract protected string SerializeParameter();
        /// <summary>
        /// Absent parameters serialize to an empty string, so they are simply left out of the
        /// enclosing element's XML.
        /// </summary>
        public string Serialize()
        {
            if (IsPresent)
            {
                return SerializeParameter();
            }
            else
            {
                return "";
            }
        }

        public class RequiredParameterNotFoundException : Exception
        {
            public RequiredParameterNotFoundException(string ParameterName)
                : base(String.Format("Required parameter '{0}' not found.", ParameterName))
            {
            }
        }
    }
}
