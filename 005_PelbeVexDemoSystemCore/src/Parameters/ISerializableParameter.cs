namespace PelbeVex.DemoSystem.Core.Parameters
{
    /// <summary>
    /// Receives the value the parameter has just taken.
    /// </summary>
    public delegate void AnimatableParameterEvent(object newValue);

    public interface ISerializableParameter
    {
        string Serialize();
    }

    public interface IParseableParameter
    {
         /// <summary>
         /// Reads the parameter's value from the given xml node.
         /// </summary>
         void Parse(System.Xml.XmlNode xmlData);
    }
}
