/*
 * Handles the controller for overlay elements. It keeps one string parameter that holds a file
 * name, and it writes that parameter out when the controller is serialized. The nested factory
 * builds new instances, reads the parameter back from XML and gives new overlays their default
 * corners.
 */
using System;
using System.Xml;

using PelbeVex.DemoSystem.Core.Controllers;
using PelbeVex.DemoSystem.Core.Parameters;
using PelbeVex.DemoSystem.Core.Parameters.Types;
using PelbeVex.DemoSystem.Core.Repositories;

namespace PelbeVex.DemoSystem.Core.Editors.Overlay
{
    public class OverlayElementController : ElementController
    {
        /// <summary>
        /// The factory's CreateInstance sets this field. A controller built with plain new has it
        /// null, and both serialization and parsing read it.
        /// </summary>
        StringParameter overlayFileName;

        public StringParameter OverlayFileName
        {
            get { return overlayFileName; }
            set { overlayFileName = value; }
        }

        protected override String SerializeControllerData()
        {
            return overlayFileName.Serialize();
        }

        public class OverlayElementControllerFactory : ElementController.ElementControllerFactory
        {
            protected override ElementController CreateInstance()
            {
                OverlayElementController oec = new OverlayElementController();
                // The factory attaches the parameter here, so every instance it creates has one
                // ready before parsing fills it.
                oec.overlayFileName = new StringParameter("filename", false);
                return oec;
            }

            protected override void ParseAndLinkControllerData(ElementController elmCtrl, XmlNode xmlData, ElementsRepository elmRepository)
            {
                (elmCtrl as OverlayElementController).overlayFileName.Parse(xmlData);
            }

            protected override void SetDefaultValues(ElementController elmCtrl, ElementsRepository elmRepository)
            {
                // A new overlay covers the whole screen.
                Elements.Scene.OverlayElement elm = (Elements.Scene.OverlayElement)elmCtrl.Element;
                // Corners use a -1..1 range with y growing upward, so top-left is (-1, 1).
                elm.TopLeftCoord.Set(new Math3D.Vector2(-1f, 1f));
                // The bottom-right corner mirrors the top-left, giving a width and height of 2
                // each.
                elm.BottomRightCoord.Set(new Math3D.Vector2(1f, -1f));
            }

            public override string GetElementTagName()
            {
                // The manager registers this factory under "overlay". The name must be unique
                // among scanned factories, or ScanAssembly throws DuplicatedFactoryFound.
                return "overlay";
            }
        }
    }
}
