/*
 * Element controller for plane elements, with a nested factory that creates it and fills in
 * defaults. Its serialized data is an empty string, and the factory reads nothing back, so planes
 * carry no controller-specific settings.
 */
using System;
using PelbeVex.DemoSystem.Core.Controllers;
using PelbeVex.DemoSystem.Core.Elements.Resources;
using PelbeVex.DemoSystem.Core.Elements.Scene;
using PelbeVex.DemoSystem.Core.Repositories;
using System.Xml;

namespace PelbeVex.DemoSystem.Core.Editors.Plane
{
    public class PlaneElementController
        : ElementController
    {
        protected override String SerializeControllerData()
        {
            return "";
        }

        public class PlaneElementControllerFactory : ElementControllerFactory
        {
            protected override ElementController CreateInstance()
            {
                var ret = new PlaneElementController();

                return ret;
            }

            /// <summary>
            /// Left empty to match SerializeControllerData, which writes nothing, so there is no
            /// controller data to parse here.
            /// </summary>
            protected override void ParseAndLinkControllerData(ElementController elmCtrl, XmlNode xmlData, ElementsRepository elmRepository)
            {
            }

            protected override void SetDefaultValues(ElementController elmCtrl, ElementsRepository elmRepository)
            {
                // The cast assumes the controller's element is a PlaneElement; any other element
                // type throws InvalidCastException here.
                var plane = (PlaneElement)elmCtrl.Element;
                // A new plane gets the repository's dummy material instead of an empty reference,
                // plus a 100 by 100 size.
                plane.MaterialElement.Element = elmRepository.GetDummyElement(typeof(MaterialElement));
                plane.Width.Set(100f);
                plane.Height.Set(100f);
            }

            public override String GetElementTagName()
            {
                return "plane";
            }
        }
    }
}
