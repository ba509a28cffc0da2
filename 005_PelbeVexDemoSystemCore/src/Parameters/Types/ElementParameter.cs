/*
 * A parameter that refers to another element by id. Parsing only records the id; LinkToElement
 * must then be called against the elements repository to turn it into the element object.
 * Serializing writes the resolved element's id as an XML child. Setting Element directly keeps the
 * id and the presence flag in step with it.
 */
using System;
using System.Xml;
using PelbeVex.DemoSystem.Core.Repositories;
using PelbeVex.DemoSystem.Serialization;
using System.ComponentModel;

namespace PelbeVex.DemoSystem.Core.Parameters.Types
{
    [TypeConverter(typeof(ElementParameterConverter))]
    public sealed class ElementParameter : Parameter
    {

        public ElementParameter(string paramName, Boolean isRequired) : base(paramName, isRequired) { }

        public class ElementDoesntExistException : Exception
        {
            public ElementDoesntExistException(string ParameterName, string ElemenName) :
                base(string.Format("You have specified a element that is not defined in the demoscript. Parameter: {0} / Value: {1}", ParameterName, ElemenName)){}
        }

        private PelbeVex.DemoSystem.Core.Elements.Element element;
        public PelbeVex.DemoSystem.Core.Elements.Element Element
        {
            get { return element; }
            set
            {
                element = value;
                // Assigning null clears the id and marks the parameter absent, so LinkToElement
                // skips it.
                if (value != null)
                {
                    elementId = value.Id;
                    isPresent = true;
                }
                else
                {
                    elementId = "";
                    isPresent = false;
                }
            }
        }
        private string elementId = "";

        protected override Boolean ParseParameter(XmlNode xmlData)
        {
            Boolean succesful = false;
            // If the child is missing, elementId is left unchanged and the method returns false.
            if (XmlUtils.ParameterExists(ParamName, xmlData))
            {
                succesful = true;

                elementId = XmlUtils.GetParameter(ParamName, xmlData);
            }
            return succesful;
        }

        public void LinkToElement(ElementsRepository elementsRepository)
        {
            // Absent parameters are left unresolved.
            if (isPresent)
            {
                try
                {
                    element = elementsRepository.GetElement(elementId);
                }
                catch (Exception)
                {
                    // Any lookup failure is turned into ElementDoesntExistException, naming both
                    // the parameter and the id.
                    throw new ElementDoesntExistException(ParamName, elementId);
                }
            }
        }

        protected override string SerializeParameter()
        {
            string ser_str = "<{0}>{1}</{0}>";
            // Writes the resolved element's id, escaped for XML. For example, id a&b under the
            // name target gives <target>a&amp;b</target>.
            return String.Format(ser_str, ParamName, System.Security.SecurityElement.Escape(element.Id));
        }

    }
}
