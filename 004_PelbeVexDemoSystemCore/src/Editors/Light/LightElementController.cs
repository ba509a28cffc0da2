/*
 * Ties light scene elements to an element controller that stores no data of its own. A nested
 * factory creates that controller for the "light" tag and fills each new light with defaults: a
 * white point light at the origin.
 */
namespace PelbeVex.DemoSystem.Core.Editors.Light
{
    using System;
    using System.Drawing;
    using System.Xml;

    using PelbeVex.DemoSystem.Core.Controllers;
    using PelbeVex.DemoSystem.Core.Elements;
    using PelbeVex.DemoSystem.Core.Elements.Scene;
    using PelbeVex.DemoSystem.Core.Repositories;

    using Math3D;

    public class LightElementController : ElementController
    {
        protected override string SerializeControllerData()
        {
            // The controller has no fields, so there is nothing to write beyond the element's own
            // properties.
            return "";
        }

        public class MaterialElementControllerFactory : ElementControllerFactory
        {
            protected override ElementController CreateInstance()
            {
                return new LightElementController();
            }

            /// <summary>
            /// Left empty because no controller data is serialized, so there is nothing to read
            /// back or link.
            /// </summary>
            protected override void ParseAndLinkControllerData(ElementController elmCtrl, XmlNode xmlData,
                ElementsRepository elmRepository)
            {
            }

            protected override void SetDefaultValues(ElementController elmCtrl, ElementsRepository elmRepository)
            {
                // The cast assumes the controller's element is a LightElement; any other element
                // type throws InvalidCastException here.
                LightElement light = (LightElement)elmCtrl.Element;

                light.Type.Set("point");
                light.DiffuseColour.Set(Color.White);
                light.SpecularColour.Set(Color.White);
                light.Position.Set(new Vector3(0.0f, 0.0f, 0.0f));
            }

            public override string GetElementTagName()
            {
                return "light";
            }
        }
    }
}
