/*
 * Controls path-animation elements stored under the XML tag "pathanim", whose only extra data is a
 * preview element reference. The nested factory creates the controller with that reference. When
 * loading, it fills the reference from XML and links it to the repository; for a new element it
 * applies defaults instead. SerializeControllerData writes the same reference back out.
 */
using System.Xml;
using PelbeVex.DemoSystem.Core.Controllers;
using PelbeVex.DemoSystem.Core.Elements.Demo;
using PelbeVex.DemoSystem.Core.Parameters.Types;
using PelbeVex.DemoSystem.Core.Parameters;
using PelbeVex.DemoSystem.Core.Elements;
using PelbeVex.DemoSystem.Core.Elements.Scene;
using PelbeVex.DemoSystem.Core.Repositories;
using System.Xml.Serialization;

namespace PelbeVex.DemoSystem.Core.Editors.PathAnim
{
	public class PathAnimController : ElementController
	{
        private ElementParameter previewelement;

        public ElementParameter PreviewElement { get { return previewelement; } }
     
        protected override string SerializeControllerData()
        {
            return this.previewelement.Serialize();
        }

        /// <summary>
		/// Fabryka kontrolera.
		/// </summary>
		public class PathAnimControllerFactory : ElementControllerFactory
		{
			protected override ElementController CreateInstance()
			{
				PathAnimController c = new PathAnimController();
                // Created here so that Parse, SetDefaultValues and SerializeControllerData all
                // find a non-null parameter.
                c.previewelement = new ElementParameter("previewelement", false);
                return c;
			}

			/// <summary>
			/// Parse must run before LinkToElement, because linking resolves the reference just
			/// read from xmlData.
			/// </summary>
			protected override void ParseAndLinkControllerData(ElementController elmCtrl, XmlNode xmlData, ElementsRepository elmRepository)
			{
                (elmCtrl as PathAnimController).PreviewElement.Parse(xmlData);
                (elmCtrl as PathAnimController).PreviewElement.LinkToElement(elmRepository);
			}

			public override string GetElementTagName()
			{
				return "pathanim";
			}

			protected override void SetDefaultValues(ElementController elmCtrl, ElementsRepository elmRepository)
			{
                PathAnimController cnrl = (PathAnimController)elmCtrl;

                cnrl.PreviewElement.Element = 
                    elmRepository.GetDummyElement(typeof(MovableElement));

                // Assumes the controller's element is a PathAnimElement; any other type throws
                // InvalidCastException.
                PathAnimElement pathanim = (PathAnimElement)cnrl.Element;

                pathanim.Duration.Set(0.0f);
                pathanim.InterpolationMode.Set("spline");

                pathanim.MovableElement.Element =
                    elmRepository.GetDummyElement(typeof(CameraElement));
			}
		}
	}
}
