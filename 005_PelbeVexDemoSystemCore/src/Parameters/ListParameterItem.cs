/*
 * Base for list entries that write themselves as XML text and read themselves back from an XML
 * node.
 */
using System.Xml;

namespace PelbeVex.DemoSystem.Core.Parameters
{
    public abstract class ListParameterItem : ISerializableParameter, IParseableParameter
    {

        public abstract string Serialize();
        public abstract void Parse(XmlNode xmlData);
        
    }
}
