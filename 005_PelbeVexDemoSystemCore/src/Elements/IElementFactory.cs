using System;
using System.Xml;
using PelbeVex.DemoSystem.Core.Repositories;

namespace PelbeVex.DemoSystem.Core.Elements
{
    /// <summary>
    /// Receives the name the element had before it was renamed.
    /// </summary>
    public delegate void ElementNameEventHandler(string oldName);

    /// <summary>
    /// Interface that defines a abstract factory for creating elements
    /// </summary>
    public interface IElementFactory
    {
        /// <summary>
        /// Creates an element using the xml data given
        /// </summary>
        /// <param name="xmlData">The xml define the state of the element</param>
        Element CreateElement(XmlNode xmlData, ElementsRepository elmRepository, bool forRuntimeUse);


        /// <summary>
        /// Gets the name of the tag used to represent this element in the xml config file
        /// </summary>
        string GetElementTagName();


        /// <summary>
        /// Serializes the element passed to string
        /// </summary>
        /// <param name="elm">Element to serialize</param>
        /// <returns>String with the serialized element state</returns>
        string Serialize(Element elm);

        /// <summary>
        /// Loads the values of the xml to the element passed.
        /// </summary>
        void LoadValues(Element elm, XmlNode XmlData);

        /// <summary>
        /// Change the name of the element.
        /// </summary>
        void ChangeName(Element elm, string newName);

		/// <summary>
		/// Builds a fresh element with the given name, not read from xml.
		/// </summary>
		Element CreateNewElement(string ElementName, ElementsRepository elmRepository);
    }
}
