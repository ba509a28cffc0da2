using System.Xml;

using PelbeVex.DemoSystem.Core.Controllers;
using PelbeVex.DemoSystem.Core.Repositories;
using PelbeVex.DemoSystem.Core.Elements.Scene;

namespace PelbeVex.DemoSystem.Core.Editors.Particle
{
    /// <summary>
    /// Controller for particle systems. It keeps no controller data of its own.
    /// </summary>
    public class ParticleElementController : ElementController
    {
        protected override string SerializeControllerData()
        {
            return "";
        }

        public class ParticleElementControllerFactory : ElementControllerFactory
        {
            protected override ElementController CreateInstance()
            {
                return new ParticleElementController();
            }

            protected override void ParseAndLinkControllerData(ElementController elmCtrl, XmlNode xmlData, ElementsRepository elmRepository)
            {
            }

            /// <summary>
            /// A new particle system starts with no parent group and the default script.
            /// </summary>
            protected override void SetDefaultValues(ElementController elmCtrl, ElementsRepository elmRepository)
            {
                ParticleElement elm = (ParticleElement)elmCtrl.Element;
                elm.ParentGroupElement.Element = null;
                elm.ParticleScript.Set("default");
            }

            public override string GetElementTagName()
            {
                return "particle";
            }
        }
    }
}
