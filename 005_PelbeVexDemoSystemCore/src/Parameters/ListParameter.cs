/*
 * Parses a list of same-typed items from the children of one XML element and writes them back.
 * ParseParameter builds a fresh T for each element child and lets that item parse itself.
 * SerializeParameter concatenates each item's own output inside one wrapping tag. Count, the
 * indexer and enumeration expose the parsed list but offer no way to add or remove items.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using PelbeVex.DemoSystem.Serialization;

namespace PelbeVex.DemoSystem.Core.Parameters
{
    /// <summary>
    /// A list of items kept inside one tag named after ParamName, one child tag per item.
    /// </summary>
    public class ListParameter<T> : Parameter, IEnumerable<T> where T : ListParameterItem, new()
    {
        private List<T> items = new List<T>();

        public ListParameter(string paramName, bool isRequired)
            : base(paramName, isRequired)
        {
        }

        public int Count
        {
            get { return items.Count; }
        }

        public T this[int index]
        {
            get { return items[index]; }
        }

        protected override bool ParseParameter(XmlNode xmlData)
        {
            bool result = false;
            if (XmlUtils.ParameterExists(ParamName, xmlData))
            {
                result = true;
                // Cleared only once the tag is found. A failed parse therefore keeps the earlier
                // items, and a repeated parse replaces the items instead of appending to them.
                items.Clear();
                foreach (XmlNode child in xmlData.SelectSingleNode("child::" + ParamName).ChildNodes)
                {
                    // Text, comment and whitespace nodes are skipped, so an empty tag still
                    // returns true with zero items.
                    if (child.NodeType == XmlNodeType.Element)
                    {
                        T item = new T();
                        item.Parse(child);
                        items.Add(item);
                    }
                }
            }
            return result;
        }

        protected override string SerializeParameter()
        {
            StringBuilder result = new StringBuilder();
            foreach (T item in items)
            {
                result.Append(item.Serialize());
            }
            return string.Format("<{0}>{1}</{0}>", ParamName, result);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }
}
