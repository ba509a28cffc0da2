/*
 * Contracts for parameters that write themselves to a string or read themselves from XML.
 */
namespace PelbeVex.DemoSystem.Core.Parameters
{
    public interface ISerializableParameter
    {
        string Serialize();
    }

    public interface IParseableParameter
    {
         void Parse(System.Xml.XmlNode xmlData);
    }
}
