/*
 * Supplies the controller for camera elements and a nested factory that builds it. The controller
 * stores no data of its own, so it serializes to an empty string and the factory reads nothing
 * from XML. The only default clears the camera's parent group reference.
 */
using System.Xml;

using PelbeVex.DemoSystem.Core.Controllers;
using PelbeVex.DemoSystem.Core.Repositories;
using PelbeVex.DemoSystem.Core.Elements.Scene;

namespace PelbeVex.DemoSystem.Core.Editors.Material
{
	public class CameraElementController: ElementController
	{
		protected override string SerializeControllerData() {
			return "";
		}

		public class CameraElementControllerFactory: ElementControllerFactory
		{
			protected override ElementController CreateInstance() {
				return new CameraElementController();
			}

			protected override void ParseAndLinkControllerData(ElementController elmCtrl, XmlNode xmlData, ElementsRepository elmRepository) {
			}

			protected override void SetDefaultValues(ElementController elmCtrl, ElementsRepository elmRepository) {
				CameraElement elm = (CameraElement)elmCtrl.Element;
				elm.ParentGroupElement.Element = null;
			}


			public override string GetElementTagName() {
				return "camera";
			}
		}
	}

}
