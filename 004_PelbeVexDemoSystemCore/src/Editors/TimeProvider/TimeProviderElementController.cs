/*
 * Defines the controller for time provider elements and its nested factory. The controller
 * serializes no settings of its own, and the factory creates it, reads nothing from the XML data,
 * sets no defaults and answers to the tag name "timeprovider".
 */
using System;
using System.Xml;
using PelbeVex.DemoSystem.Core.Controllers;
using PelbeVex.DemoSystem.Core.Elements.Demo;
using PelbeVex.DemoSystem.Core.Repositories;

namespace PelbeVex.DemoSystem.Core.Editors.TimeProvider
{
    public class TimeProviderElementController : ElementController
    {

        protected override string SerializeControllerData()
        {
            // The empty output matches ParseAndLinkControllerData, which reads nothing back, so
            // saving and loading stay consistent.
            string xml = "";

            return xml;
        }

        public class TimeProviderElementControllerFactory : ElementControllerFactory
        {
            protected override ElementController CreateInstance()
            {
                return new TimeProviderElementController();
            }

            protected override void ParseAndLinkControllerData(ElementController elmCtrl, XmlNode xmlData, ElementsRepository elmRepository)
            {
            }


            protected override void SetDefaultValues(ElementController elmCtrl, ElementsRepository elmRepository)
            {
                // The cast throws InvalidCastException if the controller's element is not a
                // TimeProviderElement.
                TimeProviderElement element = (TimeProviderElement)elmCtrl.Element;
            }

            public override string GetElementTagName()
            {
                return "timeprovider";
            }
        }
    }
}
