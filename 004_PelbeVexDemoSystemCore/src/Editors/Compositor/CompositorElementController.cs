/*
 * Manages one compositor element in the editor, and its only controller data is a file-name string
 * parameter. The nested factory creates the controller with that parameter, fills it from an XML
 * node or from defaults, and names the XML tag it handles. The parse and default steps both use
 * the parameter that CreateInstance made.
 */
using PelbeVex.DemoSystem.Core.Controllers;
using System.Xml;
using PelbeVex.DemoSystem.Core.Repositories;
using PelbeVex.DemoSystem.Core.Elements.Resources;
using PelbeVex.DemoSystem.Core.Parameters.Types;
using PelbeVex.DemoSystem.Core.Parameters;


namespace PelbeVex.DemoSystem.Core.Editors.Compositor
{
    public class CompositorElementController : ElementController
    {
        private StringParameter fileName;
        public StringParameter FileName
        {
            get { return fileName; }
        }

        #region IElementController Members

        /// <summary>
        /// The controller data written out is just the serialized file-name parameter.
        /// </summary>
        protected override string SerializeControllerData()
        {
            return fileName.Serialize();
        }

        #endregion



        public class CompositorElementControllerFactory : ElementController.ElementControllerFactory
        {
            protected override ElementController CreateInstance()
            {
                CompositorElementController res = new CompositorElementController();
                // The parameter only exists from this point on, and the parse and default methods
                // below use it without a null check.
                res.fileName = new StringParameter("filename", true);
                return res;
            }

            protected override void ParseAndLinkControllerData(ElementController elmCtrl, XmlNode xmlData, ElementsRepository elmRepository)
            {
                CompositorElementController cte = (CompositorElementController)elmCtrl;
                // Only the file name is read from the node, and nothing is linked to other
                // repository elements.
                cte.fileName.Parse(xmlData);
            }

            protected override void SetDefaultValues(ElementController elmCtrl, ElementsRepository elmRepository)
            {
                CompositorElementController cte = (CompositorElementController)elmCtrl;
                cte.fileName.Set("../../media/scrips/compositor/default.compositor");
                // The element cast assumes this controller was made for a CompositorElement.
                CompositorElement element = (CompositorElement)elmCtrl.Element;
                element.CompositorName.Set("compostior_name");
                // The viewport reference is pointed at the repository's dummy "viewport" element
                // instead of a real one.
                element.ViewportElement.Element = elmRepository.GetDummyElement("viewport");
            }

            public override string GetElementTagName()
            {
                return "compositor";
            }
        }
    }
}
