/*
 * Wraps one Element, keeps copies of its type tag and id, and re-raises the element's name-change
 * event after refreshing the stored id. Controllers are built only by the nested factory. The
 * factory either parses an XML node shaped like Serialize's output or makes a new element from a
 * name, then adds the controller to an ElementControllerRepository. Creation and serialization
 * both look up the element factory for the stored type through ElementFactoriesManager, so the
 * type must be set before the element is built. Subclasses add their own data through
 * SerializeControllerData and the factory's abstract hooks.
 */
using System;
using System.Xml;
using PelbeVex.DemoSystem.Core.Elements;
using PelbeVex.DemoSystem.Core.Managers;
using PelbeVex.DemoSystem.Core.Repositories;


namespace PelbeVex.DemoSystem.Core.Controllers
{
    public abstract class ElementController
    {
        #region Variables & Properties
        /// <summary>
        /// Both start empty and are set only by the nested factory; elementId is a copy of
        /// element.Id that element_ElementNameChange keeps in step.
        /// </summary>
        private string elementType = "", elementId = "";
        private Element element = null;
        public Element Element { get { return element; } }

        public string ElementType { get { return elementType; } }
        public string Id { get { return elementId;} }
        #endregion

        public event ElementNameEventHandler ElementNameChange;
        /// <summary>
        /// Both factory methods attach this to the wrapped element's ElementNameChange. It
        /// refreshes the stored id before forwarding, so listeners that read Id already see the new
        /// value.
        /// </summary>
        protected void element_ElementNameChange(string oldName)
        {
            this.elementId = element.Id;

            if (ElementNameChange != null)
            {
                ElementNameChange(oldName);
            }
        }

        public string Serialize()
        {
            IElementFactory factory = ElementFactoriesManager.Instance().GetFactory(this.elementType);

            // The element XML and controller XML are inserted unescaped, which gives the layout
            // CreateElementController reads back: a type attribute plus elementdata and
            // controllerdata children.
            string format = "<elementcontroller type=\"{0}\"><elementdata>{1}</elementdata><controllerdata>{2}</controllerdata></elementcontroller>";
            return String.Format(
                                    format
                                    , this.elementType
                                    , factory.Serialize(this.element)
                                    , SerializeControllerData()
                                );
        }

        public string SerializeElement()
        {
            IElementFactory factory = ElementFactoriesManager.Instance().GetFactory(this.elementType);
            return factory.Serialize(this.element);
        }

        /// <summary>
        /// The returned text goes raw inside controllerdata, so it must be well-formed XML content
        /// or empty.
        /// </summary>
        protected abstract string SerializeControllerData();

        
        /// <summary>
        /// Template for building controllers: subclasses supply the concrete instance, default
        /// values and controller-data parsing, while the base sets the type, creates the element,
        /// hooks its event and registers the controller.
        /// </summary>
        public abstract class ElementControllerFactory : IElementControllerFactory
        {
            
            #region IElementControllerFactory Members

            protected abstract ElementController CreateInstance();
            protected abstract void ParseAndLinkControllerData(ElementController elmCtrl, XmlNode xmlData, ElementsRepository elmRepository);
            protected abstract void SetDefaultValues(ElementController elmCtrl, ElementsRepository elmRepository);

            //Factory method
            public ElementController CreateElementController(XmlNode xmlData, ElementsRepository elmRepository, ElementControllerRepository elmCtrlRepository)
            {
                ElementController elmCtrl = this.CreateInstance();
                elmCtrl.elementType = xmlData.Attributes["type"].Value;


                // Only the first child node of elementdata is handed to the element factory, so
                // the element's XML must come first inside it.
                XmlNode elementData = xmlData.SelectSingleNode("child::elementdata");
                if (elementData == null)
                    throw new NoElementDataSpecifiedException(xmlData.OuterXml);

                // controllerdata is optional; when it is absent the subclass hook receives null.
                XmlNode controllerData = xmlData.SelectSingleNode("child::controllerdata");

                IElementFactory eeFactory = ElementFactoriesManager.Instance().GetFactory(elmCtrl.elementType);
                elmCtrl.element = eeFactory.CreateElement(elementData.FirstChild, elmRepository, false);
                elmCtrl.elementId = elmCtrl.element.Id;
                elmCtrl.element.ElementNameChange += new ElementNameEventHandler(elmCtrl.element_ElementNameChange);
                
                // This runs after the element exists, so the subclass can link its data to it and
                // to the repository.
                ParseAndLinkControllerData(elmCtrl, controllerData, elmRepository);

                elmCtrlRepository.AddElementController(elmCtrl, true);

                return elmCtrl;
            }

            public ElementController CreateNewElementController(String elmName, ElementsRepository elmRepository, ElementControllerRepository elmCtrlRepository)
            {
                ElementController elmCtrl = this.CreateInstance();

                // A new controller takes its type from this factory's tag name, while a parsed one
                // takes it from the XML.
                elmCtrl.elementType = this.GetElementTagName();

                IElementFactory eeFactory = ElementFactoriesManager.Instance().GetFactory(elmCtrl.elementType);
                elmCtrl.element = eeFactory.CreateNewElement(elmName, elmRepository);
                elmCtrl.elementId = elmCtrl.element.Id;
                elmCtrl.element.ElementNameChange += new ElementNameEventHandler(elmCtrl.element_ElementNameChange);

                this.SetDefaultValues(elmCtrl, elmRepository);

                // Differs from the call in CreateElementController only by the extra true
                // argument.
                elmCtrlRepository.AddElementController(elmCtrl, true, true);

                return elmCtrl;
            }

            public abstract string GetElementTagName();

            #endregion
        }


        public class NoElementDataSpecifiedException : Exception
        {
            public NoElementDataSpecifiedException(string ElementControllerText)
                :base(String.Format("There was no \"elementdata\" in element controller: {0}.", ElementControllerText))
                {}
        }
    }
}
