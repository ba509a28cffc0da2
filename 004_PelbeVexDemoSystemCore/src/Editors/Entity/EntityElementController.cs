using System.Windows.Forms.Design;
using System.Drawing.Design;

using PelbeVex.DemoSystem.Core.Controllers;
using PelbeVex.DemoSystem.Core.Repositories;
using PelbeVex.DemoSystem.Core.Commands;
using PelbeVex.DemoSystem.Core.Elements;

using System.Xml;

using OgreDotNet;
using Math3D;





namespace PelbeVex.DemoSystem.Core.Editors.Entity
{
    /// <summary>
    /// Controller for entity elements. It has no data of its own.
    /// </summary>
    public class EntityElementController : ElementController
    {
        /// <summary>
        /// An empty string means nothing extra is stored for entities, which matches the empty
        /// ParseAndLinkControllerData.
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
            }

            /// <summary>
            /// XML element name handled by this factory.
            /// </summary>
            public override string GetElementTagName()
            {
                return "entity";
            }

            protected override void ParseAndLinkControllerData(ElementController elmCtrl, XmlNode xmlData, ElementsRepository elmRepository)
            {
            }
        }
        #endregion
    }

}
