using System;
using System.Drawing;
using OgreDotNet;
using Math3D;

using PelbeVex.DemoSystem.Core.Editors.Mesh.Messages;
using PelbeVex.DemoSystem.Core.Ogre;
using PelbeVex.DemoSystem.Core.Editors.GenericControls;
using PelbeVex.DemoSystem.Core.Parameters;

namespace PelbeVex.DemoSystem.Core.Editors.Mesh
{
    /// <summary>
    /// MeshEditorPreview for mesh preview in mesh editor
    /// </summary>
    class MeshEditorPreview : PreviewContext
    {
        /// <summary>
        /// SceneNode for preview
        /// </summary>
        private SceneNode prevNode;
        /// <summary>
        /// Entity mesh loaded
        /// </summary>
        private OgreDotNet.Entity meshEntity;
        /// <summary>
        /// Camera
        /// </summary>
        private Camera mCamera;
        /// <summary>
        /// No mesh file loaded -> no preview
        /// </summary>
        private string meshFile = "";
        /// <summary>
        /// Constant move speed
        /// </summary>
        private const int moveSpeed = 1;
        /// <summary>
        /// Position of camera
        /// </summary>
        private Vector3 cameraPosition = new Vector3(0f, 0f, -200f);

        /// <summary>
        /// Last animation loaded
        /// </summary>
        private string lastAnimationName = "";

        /// <summary>
        /// Current animation state
        /// </summary>
        private AnimationState ogreAnimationState;
        /// <summary>
        /// Grows by every elapsed time passed while an animation is active and is never reset, even
        /// when the animation changes.
        /// </summary>
        private float tAcum = 0;
        
        /// <summary>
        /// Destroy the current context
        /// </summary>
        protected override void destroyContext()
        {
            // The node is emptied before the entity is destroyed so the scene manager never
            // destroys an entity that is still attached.
            if (prevNode != null)
            {
                prevNode.DetachAllObjects();
            }
            if (meshEntity != null)
            {
                mSceneMgr.DestroyEntity(meshEntity);
            }
            // The animation state goes with the entity, so the next mesh starts its animation anew.
            meshEntity = null;
            ogreAnimationState = null;
            lastAnimationName = "";

            // The node goes last because its name is needed to find it, and it is only destroyed
            // once nothing hangs from it.
            if (prevNode != null)
            {
                mSceneMgr.DestroySceneNode(prevNode.GetName());
            }
        }

        /// <summary>
        /// Create the current context
        /// </summary>
        protected override void createContext()
        {
            // Ambient light is full white so the mesh is visible without adding any light to the
            // preview scene.
            mSceneMgr.SetAmbientLight(Color.White);
            //create a node
            prevNode = mSceneMgr.RootSceneNode.CreateChildSceneNode("MeshEditor_PrvNode");

            // An empty file name means no mesh is chosen, so only the node and camera are set up
            // and meshEntity stays null.
            if (meshFile != string.Empty)
            {
                //create an entity
                meshEntity = mSceneMgr.CreateEntity("MeshEditor_MeshEntity", meshFile);
                //attach the entity to node
                prevNode.AttachObject(meshEntity);
            }
            //camera settings
            mCamera = mSceneMgr.GetCamera("DemoStudio_DefaultCamera");
            // The camera is shared with other previews, so its position and target are set again
            // every time this context is built.
            mCamera.SetPosition(cameraPosition);
            mCamera.LookAt = new Vector3(0, 0, 0);
        }

        /// <summary>
        /// Process a message
        /// </summary>
        /// <param name="previewMessage">message to process</param>
        /// <param name="elapsedTime">elapsed time</param>
        public override void ProcessMessage(PreviewMessage previewMessage, float elapsedTime)
        {
            // The message is cast without a check, so any other message type throws here.
            BaseMessage tempMessage = (BaseMessage) previewMessage;
            bool meshFileChanged = false;
            //Data update
            String newMeshFile = (String)tempMessage.MeshElement.FileName.Get(); 
            // Rebuilding only on a real change keeps the entity and its animation state across
            // messages for the same file.
            if (meshFile != newMeshFile)
            {
                meshFile = newMeshFile;
                meshFileChanged = true;
            }
           
            if (meshFileChanged == true)
            {
                //Destroy previous preview
                DestroyContext();
                //Create a new one
                CreateContext();
            }
            //refresh movement of camera

            switch (previewMessage.MessageName)
            {
                // Camera keys and animation time are both advanced by this one message type; other
                // names only refresh the mesh.
                case "MeshEditor_PreviewCameraControl":
                    PreviewCameraControlMessage pccMessage = (PreviewCameraControlMessage)tempMessage;
                    PreviewCameraControl.HandlePreviewCamera(mSceneMgr, pccMessage.KeyFlags);
                    ProcessAnimation(pccMessage, elapsedTime);
                    break;
            }
        }

        /// <summary>
        /// Process the animation
        /// </summary>
        /// <param name="msg">message from panel</param>
        /// <param name="elapsedTime">elapsed time</param>
        private void ProcessAnimation(PreviewCameraControlMessage msg, float elapsedTime)
        {
            //reset animation
            if (lastAnimationName != msg.AnimationName)
            {
                // The old state is disabled before the name changes so two animations never blend
                // at once.
                DestroyAnimation();
                lastAnimationName = msg.AnimationName;
                CreateAnimation();
            }
            //Animation is active -> increment X animations 
            if (ogreAnimationState != null)
            {
                //u acum to know if animation has finished
                tAcum += elapsedTime;
                ogreAnimationState.AddTime(elapsedTime);
            }
        }

        /// <summary>
        /// Create the animation
        /// </summary>
        private void CreateAnimation()
        {
            // Needs a name the mesh defines; with no mesh loaded there is nothing to play. It is
            // also reached when the name becomes empty.
            if (meshEntity == null)
                return;
            this.ogreAnimationState = meshEntity.GetAnimationState(this.lastAnimationName);
            this.ogreAnimationState.SetEnabled(true);
            this.ogreAnimationState.SetWeight(1);
            // Looping from time zero with full weight makes the preview play the chosen animation
            // over and over from its start.
            this.ogreAnimationState.SetLoop(true);
            this.ogreAnimationState.SetTimePosition(0);
        }

        /// <summary>
        /// Destroy the animation
        /// </summary>
        private void DestroyAnimation()
        {
            if (ogreAnimationState != null)
            {
                ogreAnimationState.SetEnabled(false);
            }
        }


        /// <summary>
        /// Class to create a MeshEditorPreview
        /// </summary>
        public class MeshEditorPreviewFactory : PreviewContextFactory{

            /// <summary>
            /// Create a MeshEditorPreview instance
            /// </summary>
            /// <returns>PreviewContext</returns>
            protected override PreviewContext CreateInstance()
            {
           		// Each call returns a fresh preview, so no scene state is shared between previews.
           		return new MeshEditorPreview();
            }
            /// <summary>
            /// Gets the name of editor
            /// </summary>
            public override string EditorName
            {
            	// Must match the editor name used in messages, since the factories manager keys
            	// factories by it.
            	get { return "MeshEditor"; }
            }
           
        }
        
    }
}
