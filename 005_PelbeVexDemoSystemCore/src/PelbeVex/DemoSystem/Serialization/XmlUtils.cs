using System;
using System.Xml;
using System.Globalization;

namespace PelbeVex.DemoSystem.Serialization
{
    public class XmlUtils
    {
        /// <summary>
        /// Retrieves a parameter from a child element
        /// </summary>
        /// <param name="ParameterName">The child element name (relative to the XmlData element)</param>
        /// <param name="xmlNode">The object described by the xml element</param>
        /// <returns>The value of the element</returns>
        public static string GetParameter(string ParameterName, XmlNode xmlNode)
        {
            string returnValue = "";

            try
            {
                // Both a missing child (null node) and a bad XPath end up wrapped in
                // ParameterNotFoundException, so callers see one exception type.
                returnValue = xmlNode.SelectSingleNode("child::" + ParameterName).InnerText;
            }
            catch (Exception e)
            {
                throw new ParameterNotFoundException(ParameterName, e);
            }

            return returnValue;
        }

        /// <summary>
        /// Retrieves an attribute parameter from a child element
        /// </summary>
        /// <param name="ParameterName">The child element name (relative to the XmlData element)</param>
        /// <param name="AttributeName">The parameter's attribute name</param>
        /// <param name="XmlData">The object described by the xml element</param>
        /// <returns>The value of the element's attribute</returns>
        public static string GetParameter(string ParameterName, string AttributeName, XmlNode XmlData)
        {
            string returnValue = "";

            try
            {
                XmlNode node = XmlData.SelectSingleNode("child::" + ParameterName);
                // A missing child or a missing attribute both cause a NullReferenceException here,
                // which is reported as AttributeNotFoundException.
                returnValue = node.Attributes[AttributeName].Value;
            }
            catch (Exception e)
            {
                throw new AttributeNotFoundException(ParameterName, AttributeName, e);
            }

            return returnValue;
        }

        /// <summary>
        /// Checks if a parameter exists
        /// </summary>
        /// <param name="ParameterName">The child element name (relative to the XmlData element)</param>
        /// <param name="XmlData">The object described by the xml element</param>
        /// <returns>True if the element exists, false in other case</returns>
        public static bool ParameterExists(string ParameterName, XmlNode XmlData)
        {
            bool returnValue = false;

            try
            {
                XmlNode node = XmlData.SelectSingleNode("child::" + ParameterName);
                // A missing node returns false, and so does an XPath error caught below, so this
                // method never throws.
                returnValue = node != null;
            }
            catch (Exception)
            {
                returnValue = false;
            }

            return returnValue;
        }

        public static bool ParameterExists(string ParameterName, string AttributeName, XmlNode XmlData)
        {
            // Starts as true and turns false only on a null child or a null attribute; other
            // exceptions, such as a bad XPath, are not caught and still propagate.
            bool returnValue = true;

            try
            {
                XmlNode node = XmlData.SelectSingleNode("child::" + ParameterName);
                string s = node.Attributes[AttributeName].Value;
            }
            catch (NullReferenceException)
            {
                returnValue = false;
            }

            return returnValue;
        }

        public static float floatParse(string value)
        {
            // Invariant culture keeps "1.5" meaning one and a half whatever the machine locale; a
            // locale that writes "1,5" would otherwise misread saved files.
            return float.Parse(value, CultureInfo.InvariantCulture);
        }

        public static string floatSerialize(float value)
        {
            // Must stay symmetric with floatParse so that saved values load back unchanged.
            return value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Gets a node with the specified node name. Only a single node should be found with such name. Used to avoid duplication of nodes
        /// </summary>
        /// <param name="nodeName">The node name</param>
        /// <param name="XmlData">Xml tree</param>
        /// <returns>A node</returns>
        public static XmlNode GetUniqueNode(string nodeName, XmlNode XmlData)
        {
            // Only direct children are matched, never deeper descendants.
            XmlNodeList nodes = XmlData.SelectNodes("child::" + nodeName);

            if (nodes.Count == 0)
            {
                throw new NodeNotFoundException(nodeName);
            }

            // More than one match is an error rather than first-wins, so duplicated nodes in a
            // file are caught.
            if (nodes.Count > 1)
            {
                throw new DuplicatedNodeFoundException(nodeName);
            }

            return nodes[0];

        }


        public class ParameterNotFoundException : Exception
        {
            public ParameterNotFoundException(string ParameterName, Exception innerException)
                : base(string.Format("The required parameter '{0}' was not found.", ParameterName), innerException) { }
        }

        public class AttributeNotFoundException : Exception
        {
            public AttributeNotFoundException(string ParameterName, string AttributeName, Exception innerException)
                : base(string.Format("The required parameter '{0}' or attribute '{1}' was not found.", ParameterName, AttributeName), innerException) { }
        }

        public class NodeNotFoundException : Exception
        {
            public NodeNotFoundException(string NodeName)
                : base(string.Format("The required node '{0}' was not found.", NodeName)) { }
        }

        public class DuplicatedNodeFoundException : Exception
        {
            public DuplicatedNodeFoundException(string NodeName)
                : base(string.Format("Duplicated instances of node: '{0}' were found. Only one '{0}' is allowed.", NodeName)) { }
        }
    }
}
