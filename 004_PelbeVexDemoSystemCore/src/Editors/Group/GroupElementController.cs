/*
 * Controller for "group" elements that holds no data of its own. Its factory creates plain
 * instances, sets no defaults and ignores controller data, and serialization writes an empty
 * controllerdata block.
 */
using System.Xml;
using PelbeVex.DemoSystem.Core.Elements;
using PelbeVex.DemoSystem.Core.Controllers;
using PelbeVex.DemoSystem.Core.Repositories;

namespace PelbeVex.DemoSystem.Core.Editors.Group
{
    public class GroupElementController : ElementController
    {
        public class GroupElementControllerFactory : ElementController.ElementControllerFactory
        {
            protected override ElementController CreateInstance()
            {
                return new GroupElementController();
            }

            protected override void SetDefaultValues(ElementController elmCtrl, ElementsRepository elmRepository)
            {
            }

            public override string GetElementTagName()
            {
                // CreateNewElementController uses this tag to look up the element factory and
                // stores it as the controller's type.
                return "group";
            }

            protected override void ParseAndLinkControllerData(ElementController elmCtrl, XmlNode xmlData, ElementsRepository elmRepository)
            {
            }
        }

        protected override string SerializeControllerData()
        {
            return "";
        }
    }
}
