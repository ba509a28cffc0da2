/*
 * Scene resource that attaches a named Ogre compositor to a viewport element and switches it on
 * and off. The factory reads a required compositor name and a required viewport reference, and
 * linking resolves that viewport. InitializeElement first initializes the viewport, then adds the
 * compositor to its chain in a disabled state. It places "HDR" at the front of the chain and wires
 * up an HDRListener that is told the viewport size and the instance. setEnabled(true) removes any
 * current instance and repeats that setup before enabling; setEnabled(false) and DestroyElement
 * disable the compositor, detach the listener and remove it from the viewport. compositorInstance
 * ties these calls together.
 */
using System.Xml;

using OgreDotNet;

using PelbeVex.DemoSystem.Core.Parameters.Types;
using PelbeVex.DemoSystem.Serialization;
using PelbeVex.DemoSystem.Core.Elements.Scene;
using PelbeVex.DemoSystem.Core.Repositories;
using PelbeVex.DemoSystem.Core.Elements.Demo;
using PelbeVex.DemoSystem.Core.Elements.Resources.CompositorListeners;

namespace PelbeVex.DemoSystem.Core.Elements.Resources {
    public class CompositorElement : Element {
        /// <summary>
        /// Registers the "compositor" XML tag; both of its parameters are required.
        /// </summary>
        public class MeshElementFactory : Element.ElementFactory {
            public override string GetElementTagName() {
                return "compositor";
            }

            protected override Element createElement() {
                CompositorElement M = new CompositorElement();
                M.compositorName = new StringParameter("name", true);
                M.viewportElement = new ElementParameter("viewport", true);
                return M;

            }

            /// <summary>
            /// The output order, name then viewport, matches the parse order in LoadElementValues.
            /// </summary>
            protected override string SerializeParameters(Element elm) {
                CompositorElement MyElm = (CompositorElement)elm;
                return MyElm.compositorName.Serialize() +
                       MyElm.viewportElement.Serialize();
            }

            protected override void LoadElementValues(Element elm, XmlNode XmlData) {
                CompositorElement MyElm = (CompositorElement)elm;
                MyElm.compositorName.Parse(XmlData);
                MyElm.viewportElement.Parse(XmlData);
            }
        }

        private StringParameter compositorName;
        private ElementParameter viewportElement;

        /// <summary>
        /// Set whenever the compositor is added and cleared to null by setEnabled(false).
        /// DestroyElement and setEnabled(false) act only when it is non-null.
        /// </summary>
        private CompositorInstance compositorInstance;
        /// <summary>
        /// Assigned only for "HDR"; other compositor names get no listener.
        /// </summary>
        private CompositorInstanceListenerDirector compositorListener;

        public StringParameter CompositorName {
            get { return compositorName; }
        }

        public ElementParameter ViewportElement {
            get { return viewportElement; }
        }

        protected override void linkElementParameters(ElementsRepository elementsRepository) {
            viewportElement.LinkToElement(elementsRepository);
        }

        protected override void DestroyElement(Root OgreRoot, SceneManager OgreSceneMgr) {
            // Destroy compositor if necessary.
            if ( compositorInstance != null ) {
                // The viewport must be linked, because its OgreViewport is needed to remove the
                // compositor by name.
                ViewportElement viewport =  (ViewportElement) viewportElement.Element;

                compositorInstance.setEnabled(false);
                compositorInstance.RemoveListener(compositorListener);
                CompositorManager.Instance.removeCompositor(viewport.OgreViewport,(string)compositorName.Get());
            }
        }

        protected override void InitializeElement(Root OgreRoot, SceneManager OgreSceneMgr) {
            ViewportElement viewport = (ViewportElement)viewportElement.Element;
            // The viewport is initialized here because its OgreViewport must exist before a
            // compositor can be added to it.
            viewport.Initialize(OgreRoot, OgreSceneMgr);

            // Add compositor to viewport.
            string ogreCompoName = (string)compositorName.Get();
            // In Ogre, position -1 appends to the end of the viewport's compositor chain and 0
            // puts it first.
            int position = -1;
            if ( ogreCompoName == "HDR" ) {
                // HDR must be first in chain.
                position = 0;
            }
            compositorInstance = CompositorManager.Instance.addCompositor(viewport.OgreViewport, ogreCompoName, position);
            // Both the manager's entry for this name and the instance are disabled, so the effect
            // stays off until setEnabled(true).
            CompositorManager.Instance.setCompositorEnabled(viewport.OgreViewport,(string)compositorName.Get(),false);
            compositorInstance.setEnabled(false);

            // Set up callback.
            switch ( ogreCompoName ) {
                // The HDR listener needs the viewport's actual pixel size and the instance itself;
                // any other name falls through with no callback.
                case "HDR":
                    compositorListener = new HDRListener();
                    compositorInstance.AddListener(compositorListener);
                    ((HDRListener)compositorListener).notifyViewportSize(viewport.OgreViewport.GetActualWidth(),viewport.OgreViewport.GetActualHeight());
                    ((HDRListener)compositorListener).notifyCompositor(compositorInstance);
                    break;
            }
        }


        /// <summary>
        /// Each enable rebuilds the instance from scratch, so calling setEnabled(true) twice in a
        /// row still leaves a single, freshly added compositor.
        /// </summary>
        public void setEnabled( bool enabled ) {
            ViewportElement viewport = (ViewportElement)viewportElement.Element;
            string ogreCompoName = (string)compositorName.Get();

            if ( enabled ) {
                // The instance added at initialization or by an earlier enable is removed first.
                setEnabled(false);

                // Add compositor to viewport.
                int position = -1;
                if ( ogreCompoName == "HDR" ) {
                    // HDR must be first in chain.
                    position = 0;
                }
                compositorInstance = CompositorManager.Instance.addCompositor(viewport.OgreViewport, ogreCompoName, position);
                CompositorManager.Instance.setCompositorEnabled(viewport.OgreViewport,(string)compositorName.Get(),false);
                compositorInstance.setEnabled(false);

                // Set up callback.
                switch ( ogreCompoName ) {
                    case "HDR":
                        compositorListener = new HDRListener();
                        compositorInstance.AddListener(compositorListener);
                        ((HDRListener)compositorListener).notifyViewportSize(viewport.OgreViewport.GetActualWidth(),viewport.OgreViewport.GetActualHeight());
                        ((HDRListener)compositorListener).notifyCompositor(compositorInstance);
                        break;
                }
                // The instance is enabled last, after any listener has been attached.
                compositorInstance.setEnabled(true);
            } else {
                if ( compositorInstance != null ) {
                    compositorInstance.setEnabled(false);
                    compositorInstance.RemoveListener(compositorListener);
                    CompositorManager.Instance.removeCompositor(viewport.OgreViewport,ogreCompoName);
                    // Cleared so that a second disable, or DestroyElement, does not try to remove
                    // the compositor again.
                    compositorInstance = null;
                }
            }
        }
    }
}
