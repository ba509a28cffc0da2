/*
 * Provides the controller for entity elements, and a nested factory that creates it, gives a new
 * entity its default mesh and names its XML tag. The controller writes no data of its own, so the
 * factory has nothing to read back when an entity is parsed.
 */
using System.Windows.Forms.Design;
using System.Drawing.Design;

using PelbeVex.DemoSystem.Core.Controllers;
using PelbeVex.DemoSystem.Core.Repositories;
using PelbeVex.DemoSystem.Core.Elements;
using PelbeVex.DemoSystem.Core.Elements.Resources;
using PelbeVex.DemoSystem.Core.Elements.Scene;

using System.Xml;

using OgreDotNet;
using Math3D;





namespace PelbeVex.DemoSystem.Core.Editors.Entity
{
    public class EntityElementController : ElementController
    {
        /// <summary>
        /// Returns an empty string because this controller has no fields to store beyond its
        /// element.
        /// </summary>
        protected override string SerializeControllerData()
        {
            return "";
        }

        #region EntityElementControllerFactory

        public class EntityElementControllerFactory : ElementController.ElementControllerFactory
        {
            protected override ElementController CreateInstance()
            {
                return new EntityElementController();
            }

            protected override void SetDefaultValues(ElementController elmCtrl, ElementsRepository elmRepository)        
            {
                // A new entity starts on the repository's dummy mesh.
                ((EntityElement)elmCtrl.Element).MeshElement.Element = elmRepository.GetDummyElement(typeof(MeshElement));
            }

            /// <summary>
            /// Name of the XML tag tied to this factory's elements.
            /// </summary>
            public override string GetElementTagName()
            {
                return "entity";
            }

            /// <summary>
            /// Reads nothing, matching the empty string that SerializeControllerData writes.
            /// </summary>
            protected override void ParseAndLinkControllerData(ElementController elmCtrl, XmlNode xmlData, ElementsRepository elmRepository)
            {
            }
        }
        #endregion
    }

}
