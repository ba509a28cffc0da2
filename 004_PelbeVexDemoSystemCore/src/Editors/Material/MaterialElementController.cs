/*
 * Defines the controller for material resources and its nested factory: the factory creates the
 * controller, reads no controller data from XML and writes none back, and its defaults name the
 * material BaseWhite.
 */
using System.Xml;

using PelbeVex.DemoSystem.Core.Controllers;
using PelbeVex.DemoSystem.Core.Repositories;
using PelbeVex.DemoSystem.Core.Elements.Resources;

namespace PelbeVex.DemoSystem.Core.Editors.Material
{
    /// <summary>
    /// Controller for material resources. It keeps no controller data of its own.
    /// </summary>
    public class MaterialElementController : ElementController
    {
        protected override string SerializeControllerData()
        {
            return "";
        }

        public class MaterialElementControllerFactory : ElementControllerFactory
        {
            protected override ElementController CreateInstance()
            {
                return new MaterialElementController();
            }

            /// <summary>
            /// Neither the XML node nor the repository is read, which matches the empty string that
            /// SerializeControllerData writes.
            /// </summary>
            protected override void ParseAndLinkControllerData(ElementController elmCtrl, XmlNode xmlData, ElementsRepository elmRepository)
            {
            }

            /// <summary>
            /// The cast requires the controller's element to be a MaterialElement.
            /// </summary>
            protected override void SetDefaultValues(ElementController elmCtrl, ElementsRepository elmRepository)
            {
                ((MaterialElement)elmCtrl.Element).MaterialName.Set("BaseWhite");
            }

            public override string GetElementTagName()
            {
                return "material";
            }
        }
    }
}
