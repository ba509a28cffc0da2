/*
 * Supplies the controller for the bomberman element and a nested factory that creates it, gives a
 * new element its starting property values and names its XML tag.
 */
using PelbeVex.DemoSystem.Core.Controllers;
using PelbeVex.DemoSystem.Core.Elements;
using System.Xml;
using PelbeVex.DemoSystem.Core.Repositories;

namespace PelbeVex.BgPartyInvitation.BomberMan
{
    class BMElementController : ElementController
    {

        protected override string SerializeControllerData()
        {
            // An empty string means this controller writes no data of its own.
            return "";
        }

        public class BMElementControllerFactory : ElementControllerFactory
        {
            protected override ElementController CreateInstance()
            {
                return new BMElementController();
            }

            /// <summary>
            /// Left empty because serialization writes nothing to read back.
            /// </summary>
            protected override void ParseAndLinkControllerData(ElementController elmCtrl, XmlNode xmlData,
                ElementsRepository elmRepository)
            {
            }

            protected override void SetDefaultValues(ElementController elmCtrl, ElementsRepository elmRepository)
            {
                // The cast assumes the element is a BMElement; any other type throws
                // InvalidCastException.
                BMElement element = (BMElement)elmCtrl.Element;
                // Defaults give a 100 by 100 footprint at the origin with random seed 0.
                element.Width.Set(100f);
                element.Length.Set(100f);
                element.MaterialList.Set("Examples/OgreHead");
                element.StartPosition.Set(new Math3D.Vector3(0f, 0f, 0f));
                element.RandomSeed.Set(0);
            }

            public override string GetElementTagName()
            {
                return "bomberman";
            }
        }
    }
}
