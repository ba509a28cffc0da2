/*
 * Keeps element controllers in a dictionary keyed by their Id. It adds them with an optional
 * duplicate check and change event, looks them up, and re-keys one when it reports a rename
 * through ElementNameChange. Serialization joins each controller's output in dictionary order. The
 * list methods return ids on their own or paired with element types, and can filter by type string
 * or by the element's runtime type.
 */
using System;
using System.Collections.Generic;
using PelbeVex.DemoSystem.Core.Controllers;
using PelbeVex.DemoSystem.Core.Elements;

namespace PelbeVex.DemoSystem.Core.Repositories
{
    public class ElementControllerRepository
    {
        private Dictionary<string, ElementController> ElementControllers;

        public ElementControllerRepository()
        {
            ElementControllers = new Dictionary<string, ElementController>();
        }

        public ElementController GetElementController(string elementName)
        {
            try
            {
                // Any failed lookup, including a missing or null key, comes out as
                // ElementControllerDoesntExistException.
                return ElementControllers[elementName];
            }
            catch (Exception)
            {
                throw new ElementControllerDoesntExistException(elementName);
            }
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException on a duplicate Id, and ArgumentNullException,
        /// which derives from it, on a null Id. When checkUnity is false that failure is silently
        /// ignored: the stored controller stays, and the new one gets no subscription and raises no
        /// event.
        /// </summary>
        public void AddElementController(ElementController newElementController, bool checkUnity, bool launchEvent)
        {
            try
            {
                ElementControllers.Add(newElementController.Id, newElementController);
                // The handler is attached only after a successful add, so a rename can only come
                // from a stored controller.
                newElementController.ElementNameChange += new ElementNameEventHandler(newElementController_ElementNameChange);
                if (launchEvent && RepositoryChanged != null)
                    RepositoryChanged(this, null);
            }
            catch (ArgumentException)
            {
                if (checkUnity)
                    throw new ElementControllerAlreadyExistException(newElementController.Id);
            }
        }

        public void AddElementController(ElementController newElementController)
        {
            // This overload ignores duplicates and raises no event.
            AddElementController(newElementController, false);
        }

        public void AddElementController(ElementController newElementController, bool checkUnity)
        {
            AddElementController(newElementController, checkUnity, false);
        }

        /// <summary>
        /// When this runs the controller is still stored under oldName while its Id already holds
        /// the new name, so it is moved to the new key; a new name already taken is refused before
        /// anything is moved.
        /// </summary>
        void newElementController_ElementNameChange(string oldName)
        {
            ElementController ctrl = ElementControllers[oldName];
            // Renaming to the same name skips the check. The exception is thrown back into the
            // code that raised the event, and the dictionary is left unchanged.
            if (ctrl.Id != oldName && ElementControllers.ContainsKey(ctrl.Id))
                throw new ElementControllerAlreadyExistException(ctrl.Id);
            ElementControllers.Remove(oldName);
            ElementControllers.Add(ctrl.Id, ctrl);
            // A rename always raises RepositoryChanged, whatever launchEvent was when the
            // controller was added.
            if (RepositoryChanged != null)
                RepositoryChanged(this, null);
        }

        public string SerializeRepository()
        {
            // An empty repository gives an empty string.
            string res = "";
            foreach (string id in ElementControllers.Keys)
            {
                res += ElementControllers[id].Serialize();
            }
            return res;
        }

        public string SerializeElements()
        {
            string res = "";
            foreach (string id in ElementControllers.Keys)
            {
                res += ElementControllers[id].SerializeElement();
            }
            return res;
        }

        public event EventHandler RepositoryChanged;
        
        /// <summary>
        /// Element name, Element type
        /// </summary>
        /// <returns>string[count, 2]</returns>
        public string[,] GetElementList()
        {
            // One row per controller, in dictionary enumeration order: column 0 is the id, column
            // 1 the element type.
            string[,] res = new string[ElementControllers.Count,2];
            int count = 0;
            foreach (string id in ElementControllers.Keys)
            {
                res[count, 0] = id;
                res[count, 1] = ElementControllers[id].ElementType;
                count++;
            }
            return res;
        }

        public string[] GetElementList(string ElementType)
        {
            // The first pass counts matches so the array gets exactly the right size, and the
            // second pass fills it. For example, three controllers with two matches give a
            // length-2 array.
            int count = 0;
            foreach (string id in ElementControllers.Keys)
            {
                if (ElementControllers[id].ElementType == ElementType)
                    count++;
            }
            string[] res = new string[count];
            {
                int countB = 0;
                foreach (string id in ElementControllers.Keys)
                {
                    if (ElementControllers[id].ElementType == ElementType)
                    {
                        res[countB] = id;
                        countB++;
                    }
                }
                return res;
            }
        }

        public string[] GetElementList(Type ElementType)
        {
            int count = 0;
            foreach (string id in ElementControllers.Keys)
            {
                // IsInstanceOfType also matches subclasses, and a null Element never matches.
                if (ElementType.IsInstanceOfType(ElementControllers[id].Element))
                    count++;
            }
            string[] res = new string[count];
            {
                int countB = 0;
                foreach (string id in ElementControllers.Keys)
                {
                    if (ElementType.IsInstanceOfType(ElementControllers[id].Element))
                    {
                        res[countB] = id;
                        countB++;
                    }
                }
                return res;
            }
        }

        /// <summary>
        /// Both nested exceptions only carry a formatted message naming the element.
        /// </summary>
        public class ElementControllerDoesntExistException : Exception
        {
            public ElementControllerDoesntExistException(string elementName)
                : base(string.Format("You have specified an element that doesn't exists. Element: {0}",elementName))
            {}
        }

        public class ElementControllerAlreadyExistException : Exception
        {
            public ElementControllerAlreadyExistException(string elementName)
                : base(string.Format("You have already specified an element controller with the same id. Element: {0}", elementName))
            { }
        }

    }
}
