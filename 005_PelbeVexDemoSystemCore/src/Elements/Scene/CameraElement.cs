/*
 * Scene element that creates an Ogre camera, attaches it to the node its MovableElement base
 * provides, and configures it from optional XML parameters. The factory declares far clip, near
 * clip, field of view and a target element reference, all optional, and reads and writes them in
 * the same order. Linking resolves the target. Initialization sets up the target first, then
 * creates the camera under the element's Id, applies whichever values are present and, if there is
 * a target, turns on auto tracking toward the target's node. Destruction detaches everything from
 * the node before destroying the camera.
 */
using System.Xml;

using OgreDotNet;

using PelbeVex.DemoSystem.Core.Parameters.Types;
using PelbeVex.DemoSystem.Core.Parameters;
using PelbeVex.DemoSystem.Serialization;
using PelbeVex.DemoSystem.Core.Repositories;
using PelbeVex.DemoSystem.Core.Editors.GenericControls.ProjectionView;

namespace PelbeVex.DemoSystem.Core.Elements.Scene {
    /// <summary>
    /// Names the projection-view editor class that draws this element.
    /// </summary>
    [ProjectionViewEditor("PelbeVex.DemoSystem.Core.Editors.GenericControls.ProjectionView.CameraProjectionObject")]
    public class CameraElement : MovableElement {
        public class CameraElementFactory : MovableElement.MovableElementFactory {
            protected override MovableElement createMovableElement() {
                CameraElement M = new CameraElement();
                M.farClipDistance = new FloatParameter("farclip", false);
                M.nearClipDistance = new FloatParameter("nearclip", false);
                M.fov = new FloatParameter("fov", false);
                M.targetElement = new ElementParameter("target", false);
                return M;
            }

            public override string GetElementTagName() {
                return "camera";
            }

            protected override string SerializeMovableElementParameters(MovableElement elm) {
                CameraElement element = (CameraElement)elm;

                return element.farClipDistance.Serialize() +
                    element.nearClipDistance.Serialize() +
                    element.fov.Serialize() +
                    element.targetElement.Serialize();
            }

            protected override void LoadMoveableElementValues(MovableElement elm, XmlNode xmlData) {
                CameraElement element = (CameraElement)elm;

                element.farClipDistance.Parse(xmlData);
                element.nearClipDistance.Parse(xmlData);
                element.fov.Parse(xmlData);
                element.targetElement.Parse(xmlData);
            }

        }

        // Parameters.
        private FloatParameter nearClipDistance;
        private FloatParameter farClipDistance;
        private FloatParameter fov;
        private ElementParameter targetElement;
        /// <summary>
        /// Created in initializeMovableElement and destroyed in destroyMovableElement; it is null
        /// before initialization.
        /// </summary>
        private Camera ogreCamera;

        public FloatParameter NearClipDistance {
            get { return nearClipDistance; }
        }

        public FloatParameter FarClipDistance {
            get { return farClipDistance; }
        }

        public FloatParameter Fov {
            get { return fov; }
        }

        public ElementParameter TargetElement {
            get { return targetElement; }
        }

        public Camera OgreCamera {
            get { return ogreCamera; }
        }

        protected override void destroyMovableElement(Root OgreRoot, SceneManager OgreSceneMgr) {
            // Everything attached to the node, the camera included, is detached before the camera
            // itself is destroyed.
            OgreNode.DetachAllObjects();
            OgreSceneMgr.DestroyCamera(ogreCamera);
        }
        
        /// <summary>
        /// Resolves the target reference so that initializeMovableElement can reach its element.
        /// </summary>
        protected override void linkElementParameters(ElementsRepository elementsRepository) {
                targetElement.LinkToElement(elementsRepository);
        }

        protected override void initializeMovableElement(Root OgreRoot, SceneManager OgreSceneMgr) {
            // Initalize target.
            if ( targetElement.IsPresent ) {
                // The target's OgreNode must exist before SetAutoTracking uses it further down.
                targetElement.Element.Initialize(OgreRoot,OgreSceneMgr);
            }

            
            ogreCamera =  OgreSceneMgr.CreateCamera(Id);
            // The camera follows the position and orientation of the node owned by the
            // MovableElement base.
            OgreNode.AttachObject(ogreCamera);

            // Set parameters.        
            if ( nearClipDistance.IsPresent )
                ogreCamera.SetNearClipDistance((float) nearClipDistance.Get());
            else
                ogreCamera.SetNearClipDistance( ogreCamera.GetNearClipDistance() / 10 );

            // Far clip and field of view keep the camera's defaults when absent. The near clip is
            // different: without a value it is cut to a tenth of its default, so a default of 100
            // becomes 10.
            if ( farClipDistance.IsPresent )
                ogreCamera.SetFarClipDistance((float)farClipDistance.Get());

            // fov is given in degrees, for example 45, and converted to radians for the vertical
            // field of view.
            if ( fov.IsPresent )
                ogreCamera.SetFOVy(new Radian( new Degree((float)fov.Get()) ));
                        
            if ( targetElement.IsPresent ) {
                MovableElement target = (MovableElement) targetElement.Element;
                // Auto tracking keeps the camera aimed at the target's node as that node moves.
                ogreCamera.SetAutoTracking(true,target.OgreNode);
            }
        }

        protected override void linkMovableElementParameters(ElementsRepository elementsRepository) {
        }

        /// <summary>
        /// A fixed 10 by 20 by 10 box starting at the origin, independent of any camera setting.
        /// </summary>
        public override AxisAlignedBox GetBoundingBox() {
            return new AxisAlignedBox(0,0,0,10,20,10);
        }        
    }
}
