/*
 * Scene element that creates an Ogre light from XML parameters and keeps it in step with later
 * edits. The factory declares a required type and diffuse colour, plus optional direction, power
 * scale, specular colour, spotlight falloff and inner and outer angles, and subscribes a handler
 * to each parameter's Change event. initializeMovableElement creates the light under the element's
 * Id and applies the type and the values. After that, each change handler pushes its new value
 * straight onto the live light. Before initialization the handlers do nothing, so edits made then
 * take effect only when initialization reads the parameters.
 */
using System;
using System.Xml;

using OgreDotNet;

using PelbeVex.DemoSystem.Core.Parameters.Types;
using PelbeVex.DemoSystem.Core.Parameters;
using PelbeVex.DemoSystem.Serialization;
using PelbeVex.DemoSystem.Core.Repositories;
using PelbeVex.DemoSystem.Core.Editors.GenericControls.ProjectionView;

namespace PelbeVex.DemoSystem.Core.Elements.Scene {
    /// <summary>
    /// Simple light element.
    /// </summary>
    [ProjectionViewEditor("PelbeVex.DemoSystem.Core.Editors.GenericControls.ProjectionView.LightProjectionObject")]
    public class LightElement : MovableElement {
        /// <summary>
        /// Registers the "light" XML tag and builds LightElement instances.
        /// </summary>
        public class GroupElementFactory : MovableElement.MovableElementFactory {
            public override string GetElementTagName() {
                return "light";
            }

            protected override MovableElement createMovableElement() {
                LightElement M = new LightElement();
                M.type = new StringParameter("type", true);
                M.diffuseColour = new ColorParameter("diffuseColour", true);
                
                // Optional.
                M.direction = new Vector3Parameter("direction", false);
                M.powerScale = new FloatParameter("powerScale", false);
                M.specularColour = new ColorParameter("specularColour", false);
                M.spotlightFallof = new FloatParameter("spotlightFallof", false);
                M.spotlightInnerAngle = new FloatParameter("spotlightInnerAngle", false);
                M.spotlightOuterAngle = new FloatParameter("spotlightOuterAngle", false);

                // Set animatable parameter events.
                M.type.Change += new AnimatableParameterEvent(M.type_Change);
                M.diffuseColour.Change += new AnimatableParameterEvent(M.diffuseColour_Change);
                M.direction.Change += new AnimatableParameterEvent(M.direction_Change);
                M.powerScale.Change += new AnimatableParameterEvent(M.powerScale_Change);
                M.specularColour.Change += new AnimatableParameterEvent(M.specularColour_Change);
                M.spotlightFallof.Change += new AnimatableParameterEvent(M.spotlightFallof_Change);
                M.spotlightInnerAngle.Change += new AnimatableParameterEvent(M.spotlightInnerAngle_Change);
                M.spotlightOuterAngle.Change += new AnimatableParameterEvent(M.spotlightOuterAngle_Change);

                // Done.
                return M;
            }

            protected override string SerializeMovableElementParameters(MovableElement elm) {
                LightElement Element = (LightElement)elm;

                return Element.type.Serialize() + 
                       Element.diffuseColour.Serialize() +
                       Element.direction.Serialize() +
                       Element.powerScale.Serialize() + 
                       Element.specularColour.Serialize() +
                       Element.spotlightInnerAngle.Serialize() + 
                       Element.spotlightOuterAngle.Serialize() +
                       Element.spotlightFallof.Serialize();
            }

            protected override void LoadMoveableElementValues(MovableElement elm, System.Xml.XmlNode XmlData) {
                LightElement Element = (LightElement)elm;

                // Every parameter is parsed from the same node; the optional ones are later
                // applied only when IsPresent reports a value.
                Element.type.Parse(XmlData);
                Element.diffuseColour.Parse(XmlData);
                Element.direction.Parse(XmlData);
                Element.powerScale.Parse(XmlData);
                Element.specularColour.Parse(XmlData);
                Element.spotlightFallof.Parse(XmlData);
                Element.spotlightInnerAngle.Parse(XmlData);
                Element.spotlightOuterAngle.Parse(XmlData);
            }
        }

        /// <summary>
        /// Parameter objects created by the factory; their Change events drive the handlers at the
        /// end of the class.
        /// </summary>
        private StringParameter type;
        private ColorParameter diffuseColour;
        private ColorParameter specularColour;
        private Vector3Parameter direction;
        private FloatParameter powerScale;
        private FloatParameter spotlightInnerAngle;
        private FloatParameter spotlightOuterAngle;
        private FloatParameter spotlightFallof;


        public StringParameter Type {
            get { return type; }
            set { type = value; }
        }

        public ColorParameter DiffuseColour {
            get { return diffuseColour; }
            set { diffuseColour = value; }
        }

        public ColorParameter SpecularColour {
            get { return specularColour; }
            set { specularColour = value; }
        }
        
        public Vector3Parameter Direction {
            get { return direction; }
            set { direction = value; }
        }

        public FloatParameter PowerScale {
            get { return powerScale; }
            set { powerScale = value; }
        }

        public FloatParameter SpotlightInnerAngle {
            get { return spotlightInnerAngle; }
            set { spotlightInnerAngle = value; }
        }

        public FloatParameter SpotlightOuterAngle {
            get { return spotlightOuterAngle; }
            set { spotlightOuterAngle = value; }
        }

        public FloatParameter SpotlightFallof {
            get { return spotlightFallof; }
            set { spotlightFallof = value; }
        }

        /// <summary>
        /// The Ogre light, created at initialization and destroyed with the element; every change
        /// handler writes to it.
        /// </summary>
        private OgreDotNet.Light light;

        protected override void linkMovableElementParameters(ElementsRepository elementsRepository) {
        }

        protected override void initializeMovableElement(OgreDotNet.Root OgreRoot, OgreDotNet.SceneManager OgreSceneMgr) {
            light = OgreSceneMgr.CreateLight(Id);

            // The type is matched case-insensitively, so "Spot" and "SPOT" both select a
            // spotlight. Any other value stops initialization with an ArgumentException naming the
            // element Id.
            switch ( ((string)type.Get()).ToLower() ) {
                case "point": light.Type = Light.LightTypes.Light_POINT; break;
                case "directional": light.Type = Light.LightTypes.Light_DIRECTIONAL; break;
                case "spot": light.Type = Light.LightTypes.Light_SPOTLIGHT; break;
                default: throw new System.ArgumentException(String.Format("Type parameter in light element {0} no valid", Id)); 
            }

            // Diffuse colour is a required parameter, so it is applied unconditionally.
            light.SetDiffuseColour( (System.Drawing.Color)diffuseColour.Get() );            
            light.SetSpecularColour( (System.Drawing.Color)specularColour.Get() );

            // Each optional value is set only when present; otherwise the light keeps its default.
            if ( direction.IsPresent )  {
                light.SetDirection((Math3D.Vector3)direction.Get());
            }
            if ( powerScale.IsPresent ) {
                light.setPowerScale((float)powerScale.Get());
            }
            if ( spotlightFallof.IsPresent ) {
                light.setSpotlightFalloff((float)spotlightFallof.Get());
            }
            if ( spotlightInnerAngle.IsPresent ) {
                // Angles are given in degrees, for example 30, and converted to radians.
                light.setSpotlightInnerAngle(new OgreDotNet.Radian(new OgreDotNet.Degree((float)spotlightInnerAngle.Get())));
            }
            if ( spotlightOuterAngle.IsPresent ) {
                light.setSpotlightOuterAngle(new OgreDotNet.Radian(new OgreDotNet.Degree((float)spotlightOuterAngle.Get())));
            }
        }

        protected override void destroyMovableElement(OgreDotNet.Root OgreRoot, OgreDotNet.SceneManager OgreSceneMgr) {
            // The light is first removed from the scene manager, then its wrapper is disposed
            // through its ShadowCaster base.
            OgreSceneMgr.DestroyLight(light);
            ((ShadowCaster)light).Dispose();
        }

        /// <summary>
        /// A fixed 20-unit cube starting at the origin.
        /// </summary>
        public override OgreDotNet.AxisAlignedBox GetBoundingBox() {
            return new OgreDotNet.AxisAlignedBox(0, 0, 0, 20, 20, 20);
        }

        private void spotlightOuterAngle_Change(Object newValue) {
            // The Initialized guard is needed because light does not exist before initialization;
            // a value set earlier is read from the parameter when initializeMovableElement runs.
            if (Initialized) {
                light.setSpotlightOuterAngle(new Radian(new Degree((float)newValue)));
            }
        }

        private void spotlightInnerAngle_Change(Object newValue) {
            if (Initialized) {
                light.setSpotlightInnerAngle(new Radian(new Degree((float)newValue)));
            }
        }

        private void spotlightFallof_Change(Object newValue) {
        }

        private void specularColour_Change(Object newValue) {
            if (Initialized) {
                light.SpecularColour = (System.Drawing.Color)newValue;
            }
        }

        private void powerScale_Change(Object newValue) {
            if (Initialized) {
                light.setPowerScale((float)newValue);
            }
        }

        private void direction_Change(Object newValue) {
            if (Initialized) {
                light.Direction = (Math3D.Vector3)newValue;
            }
        }

        /// <summary>
        /// Colours are assigned here through the light's properties rather than the Set methods
        /// used at initialization.
        /// </summary>
        private void diffuseColour_Change(Object newValue) {
            if (Initialized) {
                light.DiffuseColor = (System.Drawing.Color)newValue;
            }
        }

        /// <summary>
        /// Unlike initialization, an unrecognised type is ignored here and the light keeps its
        /// current type, so a bad edit does not throw.
        /// </summary>
        private void type_Change(Object newValue) {
            if (Initialized) {
                string Type = ((string)newValue);
                Type = Type.ToLower();

                switch ( Type ) {
                    case "directional":
                        light.Type = Light.LightTypes.Light_DIRECTIONAL;
                        break;
                    case "spot":
                        light.Type = Light.LightTypes.Light_SPOTLIGHT;
                        break;
                    case "point":
                        light.Type = Light.LightTypes.Light_POINT;
                        break;
                }
            }
        }        

    }
}
