/*
 * Holds every scene element of a demo in a dictionary keyed by element Id and drives their shared
 * lifecycle. Elements enter through AddElement, which also subscribes to their rename event so
 * that the dictionary re-keys them when their Id changes. LinkElements lets each element resolve
 * its references through this repository, and InitializeElements then creates their Ogre objects.
 * MovableElement initialization reads linked parent groups, so linking comes first. The remaining
 * methods look elements up by Id, by type or family, or by parent group.
 */
using System;
using System.Collections.Generic;
using PelbeVex.DemoSystem.Core.Elements;
using System.Collections;

namespace PelbeVex.DemoSystem.Core.Repositories
{
    public class ElementsRepository : Services.IRepositoryService, Services.IService
    {
        public class ElementDoesntExistException : Exception
        {
            public ElementDoesntExistException(string elementName)
                : base(string.Format("You have specified an element that doesn't exists. Element: {0}", elementName)) { }
        }

        public class ElementAlreadyExistException : Exception
        {
            public ElementAlreadyExistException(string elementName)
                : base(string.Format("You have already specified an element with the same id. Element: {0}", elementName)) { }
        }

        /// <summary>
        /// Exposed read-only; the repository itself does not read it.
        /// </summary>
        private object owner;
        public object Owner { get { return this.owner; } }

        private Dictionary<string, Element> elements;

        public ElementsRepository(object owner)
        {
            this.elements = new Dictionary<string, Element>();
            this.owner = owner;
        }

        /// <summary>
        /// Any lookup failure, such as a missing or null key, is rethrown as
        /// ElementDoesntExistException.
        /// </summary>
        public Element GetElement(string elementName)
        {
            try
            {
                return elements[elementName];
            }
            catch (Exception)
            {
                throw new ElementDoesntExistException(elementName);
            }
        }

        public Element[] GetElements(string typeName)
        {
            // Type.GetType returns null for a name it cannot resolve, and GetElements(Type) then
            // returns an empty array.
            Type type = Type.GetType(typeName);
            return GetElements(type);
        }


        public Element[] GetElements(Type type)
        {
            ArrayList result = new ArrayList();
            if (type != null)
            {
                foreach (Element elm in elements.Values)
                {
                    // IsInstanceOfType also matches subclasses, so asking for MovableElement
                    // returns entities too.
                    if (type.IsInstanceOfType(elm))
                    {
                        result.Add(elm);
                    }
                }

                if (result.Count > 0)
                    return (Element[])result.ToArray(typeof(Element));
            }
            return new Element[0];
        }


        public List<MovableElement> GetMovableElementsByGroup(string group)
        {
            List<MovableElement> result = new List<MovableElement>();
            MovableElement m;

            foreach (Element elm in elements.Values)
            {
                if (elm is MovableElement)
                {
                    m = (MovableElement)elm;
                    // Matches by the linked parent group's Id, so elements must be linked first.
                    // Elements that are unlinked or have no group are skipped.
                    if (m.ParentGroupElement != null && m.ParentGroupElement.Element != null && m.ParentGroupElement.Element.Id == group)
                        result.Add(m);
                }
            }

            return result;
        }

        public void AddElement(Element newElement, bool checkUnity)
        {
            try
            {
                // Dictionary.Add throws ArgumentException for an Id that is already taken. The
                // rename handler is subscribed only after a successful add.
                elements.Add(newElement.Id, newElement);
                newElement.ElementNameChange += new ElementNameEventHandler(newElement_ElementNameChange);
            }
            catch (ArgumentException)
            {
                // Without checkUnity, a duplicate is dropped silently and the earlier element
                // keeps that Id.
                if (checkUnity)
                    throw new ElementAlreadyExistException(newElement.Id);
            }
        }

        public void AddElement(Element newElement)
        {
            AddElement(newElement, false);
        }

        void newElement_ElementNameChange(string oldName)
        {
            // Moves the entry from the old key to the element's new Id; a new Id already taken is
            // refused before anything is moved.
            Element e = this.elements[oldName];
            if (e.Id != oldName && elements.ContainsKey(e.Id))
                throw new ElementAlreadyExistException(e.Id);
            // Example: renaming "cube" to "box" removes the "cube" entry and adds the same element
            // under "box".
            elements.Remove(oldName);
            elements.Add(e.Id, e);

        }


        /********************** Elements Linking **************************/

        public void LinkElements()
        {
            foreach (String elementName in elements.Keys)
            {
                Element e = elements[elementName];
                e.LinkElements(this);
            }

        }


        /********************** Elements Initialization and Destruction **************************/

        public void InitializeElements(OgreDotNet.Root OgreDotNetRoot, OgreDotNet.SceneManager OgreDotNetSceneManager)
        {
            foreach (String elementName in elements.Keys)
            {
                Element e = elements[elementName];
                e.Initialize(OgreDotNetRoot, OgreDotNetSceneManager);
            }

        }

        /// <summary>
        /// Returns the first element in the dictionary's enumeration order, which Dictionary does
        /// not specify, or null when the repository is empty. Later matches are ignored.
        /// </summary>
        public Element GetDummyElement()
        {
            Element elementToReturn = null;
            foreach (String elementName in elements.Keys)
            {
                if (elementToReturn == null)
                {
                    elementToReturn = elements[elementName];
                }
            }
            return elementToReturn;
        }

        public Element GetDummyElement(string elementTypeName)
        {
            Element elementToReturn = null;
            foreach (String elementName in elements.Keys)
            {
                // Compares ElementFamily as a string, with the same first-match rule.
                if (elementToReturn == null && elements[elementName].ElementFamily == elementTypeName) 
                {
                    elementToReturn = elements[elementName];
                }
            }
            return elementToReturn;
        }

        public Element GetDummyElement(Type elementType)
        {
            Element elementToReturn = null;
            foreach (String elementName in elements.Keys)
            {
                // Matches subclasses too. ExecuteRTT's factory uses this to preselect a
                // ViewportElement for new intervals.
                if (elementToReturn == null && elementType.IsInstanceOfType(elements[elementName]))
                {
                    elementToReturn = elements[elementName];
                }
            }
            return elementToReturn;
        }

    }
}
