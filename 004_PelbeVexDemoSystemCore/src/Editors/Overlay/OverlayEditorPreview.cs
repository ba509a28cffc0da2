/*
 * Preview context for the overlay editor, produced by a nested factory whose EditorName is
 * "OverlayEditor". Its teardown releases the entity and scene node it holds in the preview scene
 * manager.
 */
using System;

using PelbeVex.DemoSystem.Core.Ogre;
using PelbeVex.DemoSystem.Core.Editors.Overlay.Messages;

using OgreDotNet;
using Math = System.Math;
using PelbeVex.DemoSystem.Core.Elements.Scene;

namespace PelbeVex.DemoSystem.Core.Editors.Overlay
{
	internal class OverlayEditorPreview : PreviewContext
	{
        private OgreDotNet.Entity overlayEntity;
        private SceneNode prevNode;


        /// <summary>
        /// Detaches everything from the node before destroying the entity and then the node, which
        /// is looked up by name. Each step is guarded, so teardown also works when either object
        /// was never created.
        /// </summary>
        override protected void destroyContext() {
            if (prevNode != null)
                prevNode.DetachAllObjects();
            if (overlayEntity != null)
                mSceneMgr.DestroyEntity(overlayEntity);
            if (prevNode != null)
                mSceneMgr.DestroySceneNode(prevNode.GetName());
        }

        override protected void createContext() {
            throw new Exception("The method or operation is not implemented.");
        }

        override public void ProcessMessage(PreviewMessage previewMessage, float elapsedTime) {
            throw new Exception("The method or operation is not implemented.");
        }

        public class MeshEditorPreviewFactory: PreviewContextFactory
        {
            override protected PreviewContext CreateInstance() {
                return new OverlayEditorPreview();
            }

            public override string EditorName {
                get { return "OverlayEditor"; }
            }			
        }
    }
}
