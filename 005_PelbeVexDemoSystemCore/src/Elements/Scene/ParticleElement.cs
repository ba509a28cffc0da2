/*
 * A scene element that shows a particle system built from a named script. Its factory creates the
 * element with a required script parameter and serializes and loads only that parameter.
 * Initialization creates the particle system under the element's id with that script and attaches
 * it to the element's node. Destruction destroys the system through the scene manager. The
 * bounding box is a fixed box and is not measured from the particles.
 */
using System;
using Math3D;
using OgreDotNet;
using System.Xml;
using PelbeVex.DemoSystem.Core.Repositories;
using PelbeVex.DemoSystem.Core.Editors.GenericControls.ProjectionView;
using PelbeVex.DemoSystem.Serialization;
using PelbeVex.DemoSystem.Core.Parameters.Types;

namespace PelbeVex.DemoSystem.Core.Elements.Scene
{
    [ProjectionViewEditor("PelbeVex.DemoSystem.Core.Editors.GenericControls.ProjectionView.BoundingBoxProjectionObject")]
    public class ParticleElement : MovableElement
    {

        /// <summary>
        /// Set only by the factory's createMovableElement; initialization reads the script name
        /// from it.
        /// </summary>
        private DemoSystem.Core.Parameters.Types.StringParameter particleScript = null;
        public DemoSystem.Core.Parameters.Types.StringParameter ParticleScript { get { return particleScript; } }

        /// <summary>
        /// Created in initializeMovableElement and destroyed in destroyMovableElement.
        /// </summary>
        private ParticleSystem ogreParticleSystem;

        protected override void destroyMovableElement(Root OgreRoot, SceneManager OgreSceneMgr)
        {
            OgreSceneMgr.DestroyParticleSystem(ogreParticleSystem);
        }

        protected override void initializeMovableElement(Root OgreRoot, SceneManager OgreSceneMgr)
        {
            // The element id is also the particle system's name in the scene manager, so ids must
            // be unique there.
            ogreParticleSystem = OgreSceneMgr.CreateParticleSystem(this.Id, (string)particleScript.Get());
            OgreNode.AttachObject(ogreParticleSystem);
        }

        #region MovableElement Members

        protected override void linkMovableElementParameters(ElementsRepository elementsRepository)
        {
            //no parameters to link, yet!
        }

        public override OgreDotNet.AxisAlignedBox GetBoundingBox()
        {
            // A fixed box from (0,0,0) to (100,100,100), whatever the particles' real extent.
            OgreDotNet.AxisAlignedBox BB = new OgreDotNet.AxisAlignedBox(0, 0, 0, 100, 100, 100);//UGLY
            return BB;
        }

        #endregion
        /// <summary>
        /// Builds ParticleElement instances for the "particle" tag.
        /// </summary>
        public class LightElementFactory : MovableElementFactory
        {
            protected override MovableElement createMovableElement()
            {
                ParticleElement newElm = new ParticleElement();
                newElm.particleScript = new DemoSystem.Core.Parameters.Types.StringParameter("script", true);
                return newElm;
            }
            public override String GetElementTagName()
            {
                return "particle";
            }

            protected override String SerializeMovableElementParameters(MovableElement elm)
            {
                ParticleElement pel = (ParticleElement)elm;
                // The script parameter's XML is the only part this element contributes.
                return pel.particleScript.Serialize();
            }

            protected override void LoadMoveableElementValues(MovableElement elm, XmlNode xmlData)
            {
                ParticleElement pel = (ParticleElement)elm;
                pel.particleScript.Parse(xmlData);
            }
        
        }

    }
}
