/*
 * Provides the controller for object array elements and a nested factory that builds it. The
 * factory keeps the controller's XML data empty in both directions, points a new array's mesh at
 * the repository's dummy mesh element and names the objectarray tag.
 */
using PelbeVex.DemoSystem.Core.Controllers;
using PelbeVex.DemoSystem.Core.Repositories;
using System.Xml;

namespace PelbeVex.BgPartyInvitation.ObjectArray
{
    public class ObjectArrayController : ElementController
    {

        protected override string SerializeControllerData()
        {
            // An empty string means this controller adds no data of its own when serialized.
            return "";
        }

        public class ObjetArrayControllerFactory : ElementControllerFactory
        {
            protected override ElementController CreateInstance()
            {
                ObjectArrayController objectArrayController = new ObjectArrayController();
                return objectArrayController;
            }

            /// <summary>
            /// Nothing is parsed here, matching the empty string that serialization writes, so no
            /// links are resolved from the XML node.
            /// </summary>
            protected override void ParseAndLinkControllerData(ElementController elmCtrl, XmlNode xmlData,
                ElementsRepository elmRepository)
            {
            }

            /// <summary>
            /// A new object array starts on the repository's dummy mesh.
            /// </summary>
            protected override void SetDefaultValues(ElementController elmCtrl, ElementsRepository elmRepository)
            {
                ((ObjectArray)elmCtrl.Element).MeshElement.Element =
                    elmRepository.GetDummyElement(typeof(PelbeVex.DemoSystem.Core.Elements.Resources.MeshElement));
            }

            /// <summary>
            /// Returns the lower-case tag name for object array elements, in the same form as the
            /// bomberman tag.
            /// </summary>
            public override string GetElementTagName()
            {
                return "objectarray";
            }
        }
    }
}
