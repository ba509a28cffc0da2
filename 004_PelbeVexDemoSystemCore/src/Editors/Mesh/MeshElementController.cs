/*
 * Defines the controller for mesh resources and its nested factory: the factory creates the
 * controller, keeps no controller data in XML, and gives the mesh the file name default.mesh as
 * its default.
 */
using System.Xml;

using PelbeVex.DemoSystem.Core.Controllers;
using PelbeVex.DemoSystem.Core.Repositories;
using PelbeVex.DemoSystem.Core.Elements.Resources;

namespace PelbeVex.DemoSystem.Core.Editors.Mesh
{
    /// <summary>
    /// Controller for mesh resources. It keeps no controller data of its own.
    /// </summary>
    public class MeshElementController : ElementController
    {
        protected override string SerializeControllerData()
        {
            return "";
        }

        public class MeshElementControllerFactory : ElementControllerFactory
        {
            protected override ElementController CreateInstance()
            {
                return new MeshElementController();
            }

            /// <summary>
            /// The XML node and the repository go unused, since no controller data is serialized.
            /// </summary>
            protected override void ParseAndLinkControllerData(ElementController elmCtrl, XmlNode xmlData, ElementsRepository elmRepository)
            {
            }

            /// <summary>
            /// The cast requires the controller's element to be a MeshElement.
            /// </summary>
            protected override void SetDefaultValues(ElementController elmCtrl, ElementsRepository elmRepository)
            {
                ((MeshElement)elmCtrl.Element).FileName.Set("default.mesh");
            }

            public override string GetElementTagName()
            {
                return "mesh";
            }
        }
    }
}
