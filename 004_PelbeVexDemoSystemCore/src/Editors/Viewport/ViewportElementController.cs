/*
 * Provides the controller for viewport elements and a nested factory that builds it. The
 * controller serializes no data of its own, and parsing reads nothing from XML. SetDefaultValues
 * gives a new viewport a placeholder camera and fixed render target settings.
 */
using System.Xml;

using PelbeVex.DemoSystem.Core.Controllers;
using PelbeVex.DemoSystem.Core.Repositories;
using PelbeVex.DemoSystem.Core.Elements.Demo;

namespace PelbeVex.DemoSystem.Core.Editors.Viewport
{
	public class ViewportElementController: ElementController
	{
		protected override string SerializeControllerData() {
			return "";
		}



		public class ViewportElementControllerFactory: ElementControllerFactory
		{
			protected override ElementController CreateInstance() {
				return new ViewportElementController();
			}

			protected override void ParseAndLinkControllerData(ElementController elmCtrl, XmlNode xmlData, ElementsRepository elmRepository) {
			}

			protected override void SetDefaultValues(ElementController elmCtrl, ElementsRepository elmRepository) {
				ViewportElement elm = (ViewportElement)elmCtrl.Element;
				// The camera starts as the repository's dummy element for the "camera" tag, which
				// is the same tag string the camera controller factory returns.
				elm.CameraElement.Element = elmRepository.GetDummyElement("camera");
				elm.ViewportType.Set("rendertotexture");
				// Default target is 800 by 480 pixels, rendered to a 2D texture in PF_R8G8B8A8
				// format.
				elm.ViewportHeight.Set(480);
				elm.ViewportWidth.Set(800);
				elm.TextureType.Set("2d");
				elm.PixelFormat.Set("PF_R8G8B8A8");
			}


			public override string GetElementTagName() {
				return "viewport";
			}
		}
	}

}
