/*
 * Sets up a render viewport. It is either the first viewport of the main render window or an
 * offscreen render texture wrapped in a material built for it, which other elements can display.
 * The nested factory creates the parameters and reads or writes them as XML. Linking resolves the
 * camera element, and InitializeElement builds the Ogre objects. A render-target listener shows
 * the registered movable elements just before the target updates and hides them right after, so
 * they appear only in this viewport's output. AddVisibleElement and RemoveVisibleElement edit a
 * pending list that is copied into the shown list on the next pre-update.
 */
using System;
using System.Collections.Generic;
using OgreDotNet;
using System.Xml;
using Math3D;
using PelbeVex.DemoSystem.Core.Parameters.Types;
using PelbeVex.DemoSystem.Core.Repositories;
using PelbeVex.DemoSystem.Core.Elements.Scene;
using PelbeVex.DemoSystem.Serialization;
using System.Drawing;

namespace PelbeVex.DemoSystem.Core.Elements.Demo
{
    /// <summary>
    /// The parameter fields are assigned only by ViewportElementFactory.createElement. An instance
    /// built any other way has null parameters.
    /// </summary>
    public class ViewportElement : Element
    {
        /// <summary>
        /// Compared against "screen" in InitializeElement. Any other value selects the
        /// render-to-texture path.
        /// </summary>
        private StringParameter viewportType;
        private ElementParameter cameraElement;
        /// <summary>
        /// Optional colour whose x, y and z are used as red, green and blue in the 0–255 range when
        /// the viewport is cleared.
        /// </summary>
        private Vector3Parameter fillColor;

        /// <summary>
        /// Width, height, pixel format and texture type are used only on the render-to-texture
        /// path.
        /// </summary>
        private IntegerParameter viewportWidth;
        private IntegerParameter viewportHeight;
        private StringParameter pixelFormat;
        private StringParameter textureType;

        /// <summary>
        /// Set by InitializeElement in both branches, and null before it runs.
        /// </summary>
        Viewport viewport;

        public StringParameter ViewportType
        {
            get { return viewportType; }
        }
        public ElementParameter CameraElement
        {
            get { return cameraElement; }
        }
        public Vector3Parameter FillColor
        {
            get { return fillColor; }
        }
        public IntegerParameter ViewportWidth
        {
            get { return viewportWidth; }
        }
        public IntegerParameter ViewportHeight
        {
            get { return viewportHeight; }
        }
        public StringParameter PixelFormat
        {
            get { return pixelFormat; }
        }
        public StringParameter TextureType
        {
            get { return textureType; }
        }


        /// <summary>
        /// Null until InitializeElement has run.
        /// </summary>
        public Viewport OgreViewport
        {
            get
            {
                return viewport;
            }
        }
        /// <summary>
        /// Returns null for "screen" viewports, because the material is created only on the
        /// render-to-texture path.
        /// </summary>
        public Material OgreMaterial
        {
            get
            {
                if (ogreMaterial == null)
                    return null;
                return ogreMaterial.Get();
            }
        }

        /// <summary>
        /// The camera must be linked before InitializeElement, which casts the linked element to
        /// CameraElement.
        /// </summary>
        protected override void linkElementParameters(ElementsRepository elementsRepository)
        {
            cameraElement.LinkToElement(elementsRepository);
        }

        

        /// <summary>
        /// Requires linkElementParameters to have run, because the camera element is used here.
        /// </summary>
        protected override void InitializeElement(Root OgreRoot, SceneManager OgreSceneMgr)
        {
            // The camera is initialized first so that its OgreCamera exists when it is attached to
            // the viewport below.
            cameraElement.Element.Initialize(OgreRoot, OgreSceneMgr);
            
            // Both visibility lists exist only from here on. Until then, AddVisibleElement fails
            // on a null list.
            ShowElementsList = new List<MovableElement>();
            ShownElementsList = new List<MovableElement>();
            ogreRTD = new RenderTargetListenerDirector();
            // Before the render and after it, the director raises the events handled by
            // ShowElements and HideObjects respectively.
            ogreRTD.SubscribeEvents();
            ogreRTD.evtPreRenderTargetUpdate += new RenderTargetListenerDirector.RTLD_Delegate_RenderTargetUpdate(ogreRTD_evtPreRenderTargetUpdate);
            ogreRTD.evtPostRenderTargetUpdate += new RenderTargetListenerDirector.RTLD_Delegate_RenderTargetUpdate(ogreRTD_evtPostRenderTargetUpdate);


            // Exact, case-sensitive match. For example, "Screen" takes the render-texture branch.
            if ((string)viewportType.Get() == "screen")
            {
                // Looks up the main window by this fixed name, so the window must have been
                // created with exactly this name.
                RenderTarget renderTarget = OgreRoot.GetRenderTarget("PelbeVex Demo Engine");
                // Reuses the window's existing first viewport rather than adding a new one.
                viewport = renderTarget.GetViewport(0);
                CameraElement camera = (CameraElement)cameraElement.Element;
                viewport.SetCamera(camera.OgreCamera);
                
                // The listener is registered on the whole window target, so the show/hide toggling
                // follows each update of the window.
                viewport.GetTarget().AddListener(ogreRTD);
                viewport.SetOverlaysEnabled(true);
            }
            else
            {
                // The width comes from the field and the height through the ViewportHeight
                // property. Both give the same parameter object.
                int w = (int)viewportWidth.Get();
                int h = (int)ViewportHeight.Get();
                // The texture is named after the element Id, and that same name is used as the
                // texture unit's texture on the material below.
                ogreRenderTexture = OgreRoot.GetRenderSystem().CreateRenderTexture(Id, (uint)w, 
                    (uint)h, ConvertTextureType((string)textureType.Get()), ConvertPixelFormat((string)pixelFormat.Get()));
                // The texture starts inactive, so it is not rendered until ActivateRtt(true) is
                // called.
                ogreRenderTexture.SetActive(false);
                ogreRenderTexture.SetAutoUpdated(true);
                CameraElement camera = (CameraElement)cameraElement.Element;
                // The camera renders into the texture through this new viewport. Overlays are
                // turned off so they are not baked into the texture.
                viewport = ogreRenderTexture.AddViewport(camera.OgreCamera);
                viewport.SetOverlaysEnabled(false);
                // The material is named Id plus "Mat". For example, Id "rtt1" gives "rtt1Mat".
                // DestroyElement removes it under the same name.
                ResourcePtr matPtr = MaterialManager.GetSingleton().Create(this.Id + "Mat", ResourceGroupManager.DEFAULT_RESOURCE_GROUP_NAME);
                // Wraps the created resource's native handle as a MaterialPtr so that
                // material-specific calls can be made on it.
                ogreMaterial = new MaterialPtr(ResourcePtr.getCPtr(matPtr).Handle, false);
                // The first pass samples the render texture by its name, which is the element Id.
                ogreMaterial.Get().GetTechnique(0).getPass(0).createTextureUnitState(this.Id);
                // Depth test and depth write are turned off so that a quad drawn with this
                // material is neither hidden by nor hides other geometry.
                ogreMaterial.Get().GetTechnique(0).getPass(0).setDepthCheckEnabled(false);
                ogreMaterial.Get().GetTechnique(0).getPass(0).setDepthWriteEnabled(false);
                ogreRenderTexture.AddListener(ogreRTD);
            }
            
            // With a fill colour, each component is truncated to int and passed as red, green and
            // blue with full alpha. For example, (255, 128, 0.9) becomes (255, 128, 0).
            // Color.FromArgb throws ArgumentException for any component outside 0–255.
            if (fillColor.IsPresent)
            {
                Vector3 col = (Vector3)fillColor.Get();
                 
                viewport.SetBackgroundColour(Color.FromArgb((int)col.x, (int)col.y, (int)col.z));
                viewport.SetClearEveryFrame(true);
            }
            else
                viewport.SetClearEveryFrame(false);
        }

        /// <summary>
        /// Runs after the target has rendered and hides what ShowElements made visible.
        /// </summary>
        void ogreRTD_evtPostRenderTargetUpdate(RenderTargetEvent evt)
        {
            HideObjects();
        }

        /// <summary>
        /// Runs before the target renders.
        /// </summary>
        void ogreRTD_evtPreRenderTargetUpdate(RenderTargetEvent evt)
        {
            ShowElements();            
        }

       
        

        /// <summary>
        /// Detaches the listener from whichever target the viewport belongs to. The material is
        /// removed only if the render-texture branch created it.
        /// </summary>
        protected override void DestroyElement(Root OgreRoot, SceneManager OgreSceneMgr)
        {
            viewport.GetTarget().RemoveListener(ogreRTD);
            if (ogreMaterial != null)
                MaterialManager.GetSingleton().remove(this.Id + "Mat");
        }


        /// <summary>
        /// Maps the exact enum member name to the Ogre pixel format. Any string that matches no
        /// case, including null, leaves the default PF_A1R5G5B5.
        /// </summary>
        OgreDotNet.PixelFormat ConvertPixelFormat(string pixelFormat)
        {
            OgreDotNet.PixelFormat realPixelFormat = OgreDotNet.PixelFormat.PF_A1R5G5B5;
            switch (pixelFormat)
            {
                case "PF_A1R5G5B5":
                    realPixelFormat = OgreDotNet.PixelFormat.PF_A1R5G5B5;
                    break;
                case "PF_A2B10G10R10":
                    realPixelFormat = OgreDotNet.PixelFormat.PF_A2B10G10R10;
                    break;
                case "PF_A2R10G10B10":
                    realPixelFormat = OgreDotNet.PixelFormat.PF_A2R10G10B10;
                    break;
                case "PF_A4L4":
                    realPixelFormat = OgreDotNet.PixelFormat.PF_A4L4;
                    break;
                case "PF_A4R4G4B4":
                    realPixelFormat = OgreDotNet.PixelFormat.PF_A4R4G4B4;
                    break;
                case "PF_A8":
                    realPixelFormat = OgreDotNet.PixelFormat.PF_A8;
                    break;
                case "PF_A8B8G8R8":
                    realPixelFormat = OgreDotNet.PixelFormat.PF_A8B8G8R8;
                    break;
                case "PF_A8R8G8B8":
                    realPixelFormat = OgreDotNet.PixelFormat.PF_A8R8G8B8;
                    break;
                case "PF_B5G6R5":
                    realPixelFormat = OgreDotNet.PixelFormat.PF_B5G6R5;
                    break;
                case "PF_B8G8R8":
                    realPixelFormat = OgreDotNet.PixelFormat.PF_B8G8R8;
                    break;
                case "PF_B8G8R8A8":
                    realPixelFormat = OgreDotNet.PixelFormat.PF_B8G8R8A8;
                    break;
                case "PF_BYTE_A":
                    realPixelFormat = OgreDotNet.PixelFormat.PF_BYTE_A;
                    break;
                case "PF_BYTE_BGR":
                    realPixelFormat = OgreDotNet.PixelFormat.PF_BYTE_BGR;
                    break;
                case "PF_BYTE_BGRA":
                    realPixelFormat = OgreDotNet.PixelFormat.PF_BYTE_BGRA;
                    break;
                case "PF_BYTE_L":
                    realPixelFormat = OgreDotNet.PixelFormat.PF_BYTE_L;
                    break;
                case "PF_BYTE_LA":
                    realPixelFormat = OgreDotNet.PixelFormat.PF_BYTE_LA;
                    break;
                case "PF_BYTE_RGB":
                    realPixelFormat = OgreDotNet.PixelFormat.PF_BYTE_RGB;
                    break;
                case "PF_BYTE_RGBA":
                    realPixelFormat = OgreDotNet.PixelFormat.PF_BYTE_RGBA;
                    break;
                case "PF_COUNT":
                    realPixelFormat = OgreDotNet.PixelFormat.PF_COUNT;
                    break;
                case "PF_DEPTH":
                    realPixelFormat = OgreDotNet.PixelFormat.PF_DEPTH;
                    break;
                case "PF_DXT1":
                    realPixelFormat = OgreDotNet.PixelFormat.PF_DXT1;
                    break;
                case "PF_DXT2":
                    realPixelFormat = OgreDotNet.PixelFormat.PF_DXT2;
                    break;
                case "PF_DXT3":
                    realPixelFormat = OgreDotNet.PixelFormat.PF_DXT3;
                    break;
                case "PF_DXT4":
                    realPixelFormat = OgreDotNet.PixelFormat.PF_DXT4;
                    break;
                case "PF_DXT5":
                    realPixelFormat = OgreDotNet.PixelFormat.PF_DXT5;
                    break;
                case "PF_FLOAT16_R":
                    realPixelFormat = OgreDotNet.PixelFormat.PF_FLOAT16_R;
                    break;
                case "PF_FLOAT16_RGB":
                    realPixelFormat = OgreDotNet.PixelFormat.PF_FLOAT16_RGB;
                    break;
                case "PF_FLOAT16_RGBA":
                    realPixelFormat = OgreDotNet.PixelFormat.PF_FLOAT16_RGBA;
                    break;
                case "PF_FLOAT32_R":
                    realPixelFormat = OgreDotNet.PixelFormat.PF_FLOAT32_R;
                    break;
                case "PF_FLOAT32_RGB":
                    realPixelFormat = OgreDotNet.PixelFormat.PF_FLOAT32_RGB;
                    break;
                case "PF_FLOAT32_RGBA":
                    realPixelFormat = OgreDotNet.PixelFormat.PF_FLOAT32_RGBA;
                    break;
                case "PF_L16":
                    realPixelFormat = OgreDotNet.PixelFormat.PF_L16;
                    break;
                case "PF_L8":
                    realPixelFormat = OgreDotNet.PixelFormat.PF_L8;
                    break;
                case "PF_R3G3B2":
                    realPixelFormat = OgreDotNet.PixelFormat.PF_R3G3B2;
                    break;
                case "PF_R5G6B5":
                    realPixelFormat = OgreDotNet.PixelFormat.PF_R5G6B5;
                    break;
                case "PF_R8G8B8":
                    realPixelFormat = OgreDotNet.PixelFormat.PF_R8G8B8;
                    break;
                case "PF_R8G8B8A8":
                    realPixelFormat = OgreDotNet.PixelFormat.PF_R8G8B8A8;
                    break;
                case "PF_SHORT_L":
                    realPixelFormat = OgreDotNet.PixelFormat.PF_SHORT_L;
                    break;
                case "PF_SHORT_RGBA":
                    realPixelFormat = OgreDotNet.PixelFormat.PF_SHORT_RGBA;
                    break;
                case "PF_UNKNOWN":
                    realPixelFormat = OgreDotNet.PixelFormat.PF_UNKNOWN;
                    break;
                case "PF_X8B8G8R8":
                    realPixelFormat = OgreDotNet.PixelFormat.PF_X8B8G8R8;
                    break;
                case "PF_X8R8G8B8":
                    realPixelFormat = OgreDotNet.PixelFormat.PF_X8R8G8B8;
                    break;

            }
            return realPixelFormat;
        }

        /// <summary>
        /// Accepts only the lower-case names "1d", "2d", "3d" and "cubemap". Anything else,
        /// including null, gives a 2D texture.
        /// </summary>
        private OgreDotNet.TextureType ConvertTextureType(string textureType)
        {
            OgreDotNet.TextureType tt = OgreDotNet.TextureType.TEX_TYPE_2D;
            switch (textureType)
            {
                case "1d":
                    tt = OgreDotNet.TextureType.TEX_TYPE_1D;
                    break;
                case "2d":
                    tt = OgreDotNet.TextureType.TEX_TYPE_2D;
                    break;
                case "3d":
                    tt = OgreDotNet.TextureType.TEX_TYPE_3D;
                    break;
                case "cubemap":
                    tt = OgreDotNet.TextureType.TEX_TYPE_CUBE_MAP;
                    break;
            }
            return tt;
        }

        /// <summary>
        /// Creates viewport elements for the "viewport" tag and reads or writes their parameters.
        /// </summary>
        public class ViewportElementFactory : ElementFactory
        {

            protected override Element createElement()
            {
                ViewportElement el = new ViewportElement();
                // The camera and type are required. All the other parameters are optional and
                // matter only as described where they are used.
                el.cameraElement = new ElementParameter("camera", true);
                el.viewportType = new StringParameter("type", true);
                el.fillColor = new Vector3Parameter("fillcolor", false);
                el.viewportWidth = new IntegerParameter("width", false);
                el.viewportHeight = new IntegerParameter("height", false);
                el.pixelFormat = new StringParameter("pixelformat", false);
                el.textureType = new StringParameter("texturetype", false);
                

                return el;
            }

            public override string GetElementTagName()
            {
                return "viewport";
            }

            /// <summary>
            /// Writes the parameters in a different order from LoadElementValues. Each is read by
            /// its own tag, so the order on disk does not matter when loading.
            /// </summary>
            protected override string SerializeParameters(Element elm)
            {
                ViewportElement ve = (ViewportElement)elm;
                string serializeString = "";
                serializeString += ve.fillColor.Serialize();
                serializeString += ve.cameraElement.Serialize();
                serializeString += ve.viewportType.Serialize();
                serializeString += ve.viewportHeight.Serialize();
                serializeString += ve.viewportWidth.Serialize();
                serializeString += ve.pixelFormat.Serialize();
                serializeString += ve.textureType.Serialize();
                return serializeString;
            }

            protected override void LoadElementValues(Element elm, XmlNode XmlData)
            {
                ViewportElement ve = (ViewportElement)elm;
                
                ve.fillColor.Parse(XmlData);
                ve.cameraElement.Parse(XmlData);
                ve.viewportType.Parse(XmlData);
                ve.viewportWidth.Parse(XmlData);
                ve.viewportHeight.Parse(XmlData);
                ve.pixelFormat.Parse(XmlData);
                ve.textureType.Parse(XmlData);
            }

        }


       

        /// <summary>
        /// The elements currently toggled on and off around each render of this target.
        /// </summary>
        List<MovableElement> ShownElementsList;
        /// <summary>
        /// The pending set, edited by AddVisibleElement and RemoveVisibleElement and copied into
        /// ShownElementsList when recreateList is set.
        /// </summary>
        List<MovableElement> ShowElementsList;

        RenderTexture ogreRenderTexture;
        MaterialPtr ogreMaterial;

        /// <summary>
        /// Removes a visible element from the list
        /// </summary>
        /// <param name="me">The element to be removed</param>
        /// 
        public void RemoveVisibleElement(MovableElement me)
        {
            // List.Remove returns false, without throwing, for an element that is not in the list.
            // The catch mainly covers a call made before InitializeElement has created the list.
            try
            {
                ShowElementsList.Remove(me);
                // The flag is set even when nothing was removed, which only causes one extra
                // rebuild.
                this.recreateList = true;
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Adds a visible element to the list
        /// </summary>
        /// <param name="me">The element to be added</param>
        public void AddVisibleElement(MovableElement me)
        {
            // Duplicates are not checked, so adding an element twice keeps it after one removal.
            ShowElementsList.Add(me);
            this.recreateList = true;
        }

        /// <summary>
        /// Function to toggle element visibility in the renderTarget. This function is called
        /// in the PreRenderTargetUpdate event of the RenderTargetListenerDirector
        /// </summary>
        /// 
        private void ShowElements()
        {
            // On a rebuild, the old shown set is hidden first so that removed elements do not stay
            // visible. For example, shown [A,B] and pending [B,C] hide A and B, the shown list
            // becomes [B,C], and then B and C are made visible.
            if (recreateList)
            {
                foreach (MovableElement me in ShownElementsList)
                {
                    me.SetVisible(false);
                }
            
                ShownElementsList.Clear();
                foreach(MovableElement me in ShowElementsList)
                {   
                    // Copies the entries rather than sharing the list, so later edits to the
                    // pending list wait for the next rebuild.
                    ShownElementsList.Add(me);
                }
                recreateList = false;
            }
            // Runs on every pre-update, because HideObjects hides the same elements after each
            // update.
            foreach (MovableElement me in ShownElementsList)
            {
                me.SetVisible(true);
            }
        }


        /// <summary>
        /// Function to toggle element visibility in the renderTarget. This function is called
        /// in the PostRenderTargetUpdate event of the RenderTargetListenerDirector
        /// </summary>
        /// 
        private void HideObjects()
        {
            // Hides exactly the set ShowElements revealed, so the elements show only in this
            // target's output.
            foreach (MovableElement me in ShownElementsList)
            {
                me.SetVisible(false);
            }
        }

        /// <summary>
        /// Has no effect on "screen" viewports, which have no render texture.
        /// </summary>
        public void ActivateRtt(bool p)
        {
            if(ogreRenderTexture != null)
                ogreRenderTexture.SetActive(p);
        }

        /// <summary>
        /// Set by AddVisibleElement and RemoveVisibleElement, and cleared by ShowElements after the
        /// rebuild.
        /// </summary>
        protected bool recreateList;

        /// <summary>
        /// Created and subscribed in InitializeElement, and detached from the target in
        /// DestroyElement.
        /// </summary>
        private RenderTargetListenerDirector ogreRTD;
    }
}
