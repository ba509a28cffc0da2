/*
 * Draws a screen-space rectangle between two screen corners and attaches it to the element's scene
 * node. It is textured either by a material element or by a render-to-texture viewport's generated
 * material. The nested factory creates and reads or writes the parameters, and linking resolves
 * the material and viewport references. Initialization then initializes those referenced elements,
 * builds the Ogre Rectangle2D, chooses its render queue and assigns the material. SetAlpha later
 * changes how the current material's texture alpha is combined with a given level.
 */
using System;
using OgreDotNet;
using System.Xml;
using Math3D;
using PelbeVex.DemoSystem.Core.Parameters.Types;
using PelbeVex.DemoSystem.Core.Repositories;
using PelbeVex.DemoSystem.Core.Elements.Demo;
using PelbeVex.DemoSystem.Core.Elements.Resources;
using PelbeVex.DemoSystem.Serialization;
namespace PelbeVex.DemoSystem.Core.Elements.Scene
{
    public class OverlayElement : MovableElement
    {
        /// <summary>
        /// Each mode selects a different texture alpha operation in SetAlpha. The scene blending is
        /// the same in all four.
        /// </summary>
        public enum AlphaModes { Alpha, Add, Subtract, Dot }
        public class OverlayElementFactory : MovableElementFactory
        {
            public override string GetElementTagName()
            {
                return "overlay";
            }

            protected override MovableElement createMovableElement()
            {
                OverlayElement elm = new OverlayElement();
                // Only the two corners are required. The material, the viewport and the queue type
                // are optional.
                elm.topLeftCoord = new ScreenCoordParameter("topleft", true);
                elm.bottomRightCoord = new ScreenCoordParameter("bottomright", true);
                elm.materialElement = new ElementParameter("material", false);
                elm.overlayType = new StringParameter("type", false);
                elm.viewportElement = new ElementParameter("viewport", false);
                return elm;
            }

            protected override string SerializeMovableElementParameters(MovableElement elm)
            {
                OverlayElement oe = (OverlayElement)elm;
                return oe.materialElement.Serialize() + oe.topLeftCoord.Serialize() +
                oe.bottomRightCoord.Serialize() + oe.viewportElement.Serialize() +
                oe.overlayType.Serialize();
            }

            /// <summary>
            /// Each parameter reads its own tag from the same node, so the call order only matches
            /// the serialization order loosely.
            /// </summary>
            protected override void LoadMoveableElementValues(MovableElement elm, XmlNode xmlData)
            {
                OverlayElement oe = (OverlayElement)elm;
                oe.topLeftCoord.Parse(xmlData);
                oe.bottomRightCoord.Parse(xmlData);
                oe.materialElement.Parse(xmlData);
                oe.overlayType.Parse(xmlData);
                oe.viewportElement.Parse(xmlData);
            }
        }


        /// <summary>
        /// The corner values are read as Vector2 during initialization and in GetBoundingBox.
        /// </summary>
        ScreenCoordParameter topLeftCoord,  bottomRightCoord;
        ElementParameter materialElement;
        StringParameter overlayType;
        ElementParameter viewportElement;

        public ScreenCoordParameter TopLeftCoord
        {
            get { return topLeftCoord; }

        }
        public ScreenCoordParameter BottomRightCoord
        {

            get { return bottomRightCoord; }
        }
        public ElementParameter MaterialElement
        {
            get { return materialElement; }
        }
        public StringParameter OverlayType
        {
            get { return overlayType; }
        }
        public ElementParameter ViewportElement
        {
            get { return viewportElement; }
        }

        /// <summary>
        /// Created in initializeMovableElement, and null before it runs.
        /// </summary>
        Rectangle2D ogreRect;

        /// <summary>
        /// Detaches the rectangle from the node before disposing it, so that the node does not keep
        /// a disposed object.
        /// </summary>
        protected override void destroyMovableElement(Root OgreRoot, SceneManager OgreSceneMgr)
        {
            OgreNode.DetachObject(ogreRect);
            ogreRect.Dispose();
        }

        protected override void linkMovableElementParameters(ElementsRepository elementsRepository)
        {
            viewportElement.LinkToElement(elementsRepository);
            materialElement.LinkToElement(elementsRepository);
        }

        /// <summary>
        /// Referenced elements are initialized first so that their material names exist when they
        /// are assigned below.
        /// </summary>
        protected override void initializeMovableElement(Root OgreRoot, SceneManager OgreSceneMgr)
        {
            if (materialElement.IsPresent)
                materialElement.Element.Initialize(OgreRoot, OgreSceneMgr);
            if (viewportElement.IsPresent)
                viewportElement.Element.Initialize(OgreRoot, OgreSceneMgr);
            
            
            // The constructor argument asks Ogre to include texture coordinates, so the assigned
            // material's texture maps onto the quad.
            ogreRect = new Rectangle2D(true);
            
            Vector2 tl = (Vector2)topLeftCoord.Get();
            Vector2 br = (Vector2) bottomRightCoord.Get();
            
            // The corners are passed as left, top, right and bottom.
            ogreRect.setCorners(tl.x, tl.y, br.x, br.y);
            
            // The box reaches ±100000 on every axis, times UnitScale, so that frustum culling does
            // not drop the rectangle wherever the camera is.
            float minX = -100000f*Vector3.UnitScale.x;
            float minY = -100000f * Vector3.UnitScale.y;
            float minZ = -100000f * Vector3.UnitScale.z;
            float maxX = 100000f * Vector3.UnitScale.x;
            float maxY = 100000f * Vector3.UnitScale.y;
            float maxZ = 100000f * Vector3.UnitScale.z;
            
            ogreRect.setBoundingBox(new AxisAlignedBox(new Vector3(minX, minY, minZ), new Vector3(maxX, maxY, maxZ)));
            
            // The default queue is 100. A numeric type overrides it, and "background" overrides
            // both.
            ogreRect.SetRenderQueueGroup(100);
            if (overlayType.IsPresent)
            {
                try
                {
                    // A type that parses as a byte becomes the queue. For example, "95" gives
                    // queue 95. Text such as "front", or a number outside 0–255 such as "300",
                    // throws, the exception is ignored, and the queue stays at 100.
                    byte queue = byte.Parse((string)overlayType.Get());
                    ogreRect.SetRenderQueueGroup(queue);
                }
                catch
                {
                };
                // Case-insensitive, so "Background" and "BACKGROUND" both put the rectangle in
                // queue 10, which renders before the default.
                if (((string)overlayType.Get()).ToLower() == "background")
                    ogreRect.SetRenderQueueGroup(10);
            }
            

            // If both a material and a viewport are given, the viewport's material wins, because
            // it is assigned second.
            if ( materialElement.IsPresent )
            {
                MaterialElement me = (MaterialElement)MaterialElement.Element;
                ogreRect.setMaterial((string)me.MaterialName.Get());
            }
            if ( viewportElement.IsPresent )
            {
                ViewportElement ve = (ViewportElement)viewportElement.Element;
                // The viewport must use the render-to-texture path. For a "screen" viewport
                // OgreMaterial is null, and this call throws.
                ogreRect.setMaterial(ve.OgreMaterial.GetName());
            }
            OgreNode.AttachObject(ogreRect);
            ogreRect.SetVisible(true);
        }


        /// <summary>
        /// Returns a flat box at z = 0 spanning the two corners and prints the corners to the
        /// console each time it is called.
        /// </summary>
        public override AxisAlignedBox GetBoundingBox()
        {
            Vector2 tl = (Vector2)topLeftCoord.Get();
            Vector2 br = (Vector2)bottomRightCoord.Get();
            Console.WriteLine("{0},{1}", tl, br);
      
            return new AxisAlignedBox(tl.x,tl.y,0f,br.x,br.y,0f);        
        }

        /// <summary>
        /// Changes the material the rectangle currently uses. alphaLevel is the manual source
        /// combined with the texture alpha. In Alpha mode they are multiplied, so texture alpha 0.8
        /// with level 0.5 gives 0.4. The texture unit at index 0 of the first pass of the first
        /// technique must exist.
        /// </summary>
        public void SetAlpha(float alphaLevel, AlphaModes mode)
        {
            MaterialElement me = (MaterialElement)materialElement.Element;
            MaterialPtr ptr = ogreRect.getMaterial();
            
            Material mat = ptr.Get();
            if (mode == AlphaModes.Alpha)
            {
                // Standard source-alpha blending in every mode, so the computed alpha decides how
                // much the rectangle covers what is behind it.
                mat.GetTechnique(0).getPass(0).setSceneBlending(SceneBlendFactor.SBF_SOURCE_ALPHA, SceneBlendFactor.SBF_ONE_MINUS_SOURCE_ALPHA);
                mat.GetTechnique(0).getPass(0).getTextureUnitState(0).setAlphaOperation(LayerBlendOperationEx.LBX_MODULATE, LayerBlendSource.LBS_TEXTURE, LayerBlendSource.LBS_MANUAL, 1f, alphaLevel, 1f);
            }
            if (mode == AlphaModes.Add)
            {
                mat.GetTechnique(0).getPass(0).setSceneBlending(SceneBlendFactor.SBF_SOURCE_ALPHA, SceneBlendFactor.SBF_ONE_MINUS_SOURCE_ALPHA);
                // Add, Subtract and Dot differ from Alpha only in how the texture alpha and the
                // level are combined.
                mat.GetTechnique(0).getPass(0).getTextureUnitState(0).setAlphaOperation(LayerBlendOperationEx.LBX_ADD_SMOOTH, LayerBlendSource.LBS_TEXTURE, LayerBlendSource.LBS_MANUAL, 1f, alphaLevel, 1f);
            }
            if (mode == AlphaModes.Subtract)
            {
                mat.GetTechnique(0).getPass(0).setSceneBlending(SceneBlendFactor.SBF_SOURCE_ALPHA, SceneBlendFactor.SBF_ONE_MINUS_SOURCE_ALPHA);
                mat.GetTechnique(0).getPass(0).getTextureUnitState(0).setAlphaOperation(LayerBlendOperationEx.LBX_SUBTRACT, LayerBlendSource.LBS_TEXTURE, LayerBlendSource.LBS_MANUAL, 1f, alphaLevel, 1f);
            }
            if (mode == AlphaModes.Dot)
            {
                mat.GetTechnique(0).getPass(0).setSceneBlending(SceneBlendFactor.SBF_SOURCE_ALPHA, SceneBlendFactor.SBF_ONE_MINUS_SOURCE_ALPHA);
                mat.GetTechnique(0).getPass(0).getTextureUnitState(0).setAlphaOperation(LayerBlendOperationEx.LBX_DOTPRODUCT, LayerBlendSource.LBS_TEXTURE, LayerBlendSource.LBS_MANUAL, 1f, alphaLevel, 1f);
            }
        }
    }
}
