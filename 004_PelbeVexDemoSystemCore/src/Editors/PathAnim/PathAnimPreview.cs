using PelbeVex.DemoSystem.Core.Ogre;
using OgreDotNet;
using Math3D;
using PelbeVex.DemoSystem.Core.Elements.Scene;
using PelbeVex.DemoSystem.Core.Editors.GenericControls;
using PelbeVex.DemoSystem.Core.Elements.Demo;
using PelbeVex.DemoSystem.Core.Parameters;
using PelbeVex.DemoSystem.Core.Elements;
using PelbeVex.DemoSystem.Core.Editors.PathAnim.Messages;

namespace PelbeVex.DemoSystem.Core.Editors.PathAnim
{
    /// <summary>
    /// Preview context for the path animation editor. Every scene object it creates is named with
    /// the controller Id as a suffix, so one context's objects never collide with another's in the
    /// same scene manager.
    /// </summary>
    public class PathAnimPreview : PreviewContext
    {
        #region Private members
        private const int moveSpeed = 1;
        private Vector3 cameraPosition = new Vector3(0, 0, -200);
        // debug camera
        private OgreDotNet.Camera mDebugCamera;
        // animated camera
        private OgreDotNet.Camera mAnimCamera;
        /// <summary>
        /// Avatar entity built from "camera.mesh" and attached under the animation node, so it
        /// follows the animated transform.
        /// </summary>
        private OgreDotNet.Entity mCameraAvatarEntity;
        private SceneNode mCameraAvatarNode;

        // animated element
        private SceneNode mAnimationNode;
        /// <summary>
        /// Reference to the animated element's own node, which is parented under mAnimationNode. It
        /// is detached before the element is destroyed.
        /// </summary>
        private SceneNode mAnimationElementNode;

        /// <summary>
        /// Adopted from the first message. Its Id suffixes every scene object, animation and state
        /// name, so it must be set before CreateContext or CreateAnimation run.
        /// </summary>
        private PathAnimController pathAnimController;
        /// <summary>
        /// Element whose trajectory is previewed. A change of its Id triggers a full teardown and
        /// rebuild of the context.
        /// </summary>
        private MovableElement previewElement;
        /// <summary>
        /// Element driven by the node track through mAnimationNode.
        /// </summary>
        private MovableElement animatedElement;

        // animation
        private Animation ogreAnimation;
        /// <summary>
        /// Created and destroyed together with ogreAnimation and ogreAnimationTrack.
        /// DestroyAnimation uses this field as its guard.
        /// </summary>
        private AnimationState ogreAnimationState;
        private NodeAnimationTrack ogreAnimationTrack;
        #endregion


        #region Operations
        /// <summary>
        /// Teardown runs in order. The animation goes first because its track drives
        /// mAnimationNode. The viewport returns to the debug camera before mAnimCamera is
        /// destroyed. Each child is detached before it or its parent is destroyed.
        /// </summary>
        protected override void destroyContext()
        {
            // destroy animation if exists
            DestroyAnimation();

            // return to debug camera
            mSceneMgr.getCurrentViewport().SetCamera(mDebugCamera);

            if (previewElement != null)
            {
                previewElement.Destroy(mRoot, mSceneMgr);
            }

            if (animatedElement != null)
            {
                // The element owns its node, so the node is unlinked from the animation node
                // before the element destroys it.
                mAnimationNode.RemoveChild(mAnimationElementNode);
                animatedElement.Destroy(mRoot, mSceneMgr);
            }

            if (mCameraAvatarEntity != null)
            {
                // The entity is detached from the avatar node before it is destroyed.
                mCameraAvatarNode.DetachAllObjects();
                mSceneMgr.DestroyEntity(mCameraAvatarEntity);
            }

            if (mCameraAvatarNode != null)
            {
                mAnimationNode.RemoveChild(mCameraAvatarNode.GetName());
                mSceneMgr.DestroySceneNode(mCameraAvatarNode.GetName());
            }


            if (mAnimCamera != null)
            {
                mSceneMgr.DestroyCamera(mAnimCamera);
            }


            if(mAnimationNode != null)
                mSceneMgr.DestroySceneNode(mAnimationNode.GetName());

            // Fields are cleared so the next createContext starts from nothing.
            animatedElement = null;
            previewElement = null;
            mCameraAvatarEntity = null;
            mCameraAvatarNode = null;
            mAnimationNode = null;
        }
        
        /// <summary>
        /// Requires pathAnimController to be set, because every created name ends with its Id.
        /// ProcessMessage assigns it before calling CreateContext. The preview service makes the
        /// context before its first message, when only the debug camera is set up.
        /// </summary>
        protected override void createContext()
        {
            // setup debug camera
            mDebugCamera = mSceneMgr.GetCamera("DemoStudio_DefaultCamera");
            // The debug camera is reset to the origin with identity orientation and no tracking
            // each time the context is rebuilt.
            mDebugCamera.SetAutoTracking(false);
            mDebugCamera.SetPosition(0, 0, 0);
            mDebugCamera.SetOrientation(Quaternion.Identity);
            if (pathAnimController == null)
                return;

            // create animated camera
            mAnimationNode = mSceneMgr.GetRootSceneNode().CreateChildSceneNode("PathAnim_AnimCamera_Node" + pathAnimController.Id);
            mAnimCamera = mSceneMgr.CreateCamera("PathAnim_AnimCamera" + pathAnimController.Id);
            // Near clip is cut to a tenth, for example 5 becomes 0.5, so geometry close to the
            // animated camera is not clipped away.
            mAnimCamera.SetNearClipDistance(mAnimCamera.GetNearClipDistance() / 10);
            mAnimationNode.AttachObject(mAnimCamera);

            if (previewElement != null)
            {
                previewElement.Initialize(mRoot, mSceneMgr);
            }

            if (animatedElement != null)
            {
                animatedElement.Initialize(mRoot, mSceneMgr);
                mAnimationElementNode = animatedElement.OgreNode;
            }

            // create camera avatar, it's a small box used for cameras preview
            mCameraAvatarEntity = mSceneMgr.CreateEntity("PathAnim_Camera_AVATAR" + pathAnimController.Id, "camera.mesh");
            // The avatar node is a child of the animation node, so the avatar shows where the
            // animated camera is.
            mCameraAvatarNode = mAnimationNode.CreateChildSceneNode("PathAnim_AnimCamera_Node_Cam" + pathAnimController.Id);
            mCameraAvatarNode.AttachObject(mCameraAvatarEntity);

            if (animatedElement != null)
            {
                // The element's node is parented under the animation node only after Initialize
                // has created it. From then on the track moves the element.
                mAnimationNode.AddChild(animatedElement.OgreNode);
            }
        }

        /// <summary>
        /// The message must be a BaseMessage, otherwise the cast throws. Actions are dispatched by
        /// MessageName string.
        /// </summary>
        public override void ProcessMessage(PreviewMessage previewMessage, float elapsedTime)
        {
            BaseMessage BaseMessage = (BaseMessage)previewMessage;

            bool recreate = false;

            if (BaseMessage.PreviewElement != null)
            {
                // The first preview element always forces a rebuild.
                if ((previewElement == null))
                {
                    recreate = true;
                }
                else
                {
                    if (previewElement.Id != BaseMessage.PreviewElement.Id)
                        recreate = true;
                }
            }

            // Only the first message sets the controller here. A different controller on a later
            // message does not by itself trigger a rebuild.
            if (pathAnimController == null)
            {
                pathAnimController = BaseMessage.PathAnimController;
                recreate = true;
            }

            // A new animated element forces a rebuild too, so it is initialized and the old one destroyed.
            if (animatedElement != ((PathAnimElement)(BaseMessage.PathAnimController.Element)).MovableElement.Element)
                recreate = true;

            if (recreate == true)
            {
                // Teardown happens before the fields are replaced, so it releases the previous
                // elements rather than the new ones.
                DestroyContext();
            }

            // set actual animated element and preview element (element that we want to preview his trajectory)
            animatedElement = (MovableElement) ((PathAnimElement)(BaseMessage.PathAnimController.Element)).MovableElement.Element;
            // Replaced on every message, including ones that cause no rebuild.
            pathAnimController = BaseMessage.PathAnimController;
            previewElement = BaseMessage.PreviewElement;

            if (recreate == true)
            {
                // Rebuild runs after the fields are assigned, so it initializes the new elements.
                CreateContext();
            }

            ///
            /// control de message operations
            ///

            // show camrea control test
            if (previewMessage.MessageName == "PathAnimEditor_ShowCameraControl")
            {
                // If the object is not a ShowCameraMessage, "as" yields null.
                HandleShowCameraPreview(previewMessage as ShowCameraMessage);
            }

            if (previewMessage.MessageName == "PathAnimEditor_PreviewTrajectoryMessage")
            {
                HandleTrajectoryPreview(previewMessage as PreviewTrajectoryMessage, elapsedTime);
            }
        }

        /// <summary>
        /// Create animation from a path of cameras
        /// </summary>
        /// <param name="frames">keyframes of the animation</param>
        private void CreateAnimation(ListParameter<KeyFrameItem> frames, float duration)
        {
            // ogre API: create animation for cameras
            ogreAnimation = mSceneMgr.CreateAnimation("PathAnimTrack" + pathAnimController.Id, duration);

            // ogre API: interpolation mode
            ogreAnimation.SetInterpolationMode(Animation.InterpolationMode.IM_SPLINE);
            // Spline interpolation for position and spherical interpolation for rotation, so the
            // path passes smoothly through every key.
            ogreAnimation.SetRotationInterpolationMode(Animation.RotationInterpolationMode.RIM_SPHERICAL);

            // ogre API: node track
            ogreAnimationTrack = ogreAnimation.CreateNodeTrack(0, mAnimationNode);
            // Rotation between keys takes the shorter arc instead of spinning the long way round.
            ogreAnimationTrack.SetUseShortestRotationPath(true);

            // ogre API: for each keyframe, create a transform key frame
            foreach (KeyFrameItem frame in frames)
            {
                // One key per frame at that frame's time. Translation is always set, while
                // rotation and scale are set only when present.
                TransformKeyFrame keyFrame = ogreAnimationTrack.createNodeKeyFrame((float) frame.Time.Get());

                keyFrame.SetTranslate((Math3D.Vector3) frame.Traslation.Get());

                if (frame.Rotation.IsPresent)
                    keyFrame.SetRotation((Math3D.Quaternion) frame.Rotation.Get());

                if (frame.Scale.IsPresent)
                    keyFrame.SetScale((Math3D.Vector3) frame.Scale.Get());
            }

            // creaet animation state (we will set the current time position to select the camera)
            ogreAnimationState = mSceneMgr.CreateAnimationState("PathAnimTrack" + pathAnimController.Id);
            // Looping is off here because HandleTrajectoryPreview wraps the time back to zero
            // itself.
            ogreAnimationState.SetEnabled(true);
            ogreAnimationState.SetLoop(false);
            ogreAnimationState.SetTimePosition(0);
        }

        /// <summary>
        /// Delete Animation created to play a sequence of cameras 
        /// </summary>
        private void DestroyAnimation()
        {
            // Safe to call when no animation exists, since Stop and teardown call it
            // unconditionally.
            if (ogreAnimationState != null)
            {
                // disable animation
                ogreAnimationState.SetEnabled(false);

                // destroy animation track
                ogreAnimationTrack.RemoveAllKeyFrames();

                // destroy animation
                ogreAnimation.DestroyAllTracks();
                // These names must match the ones used in CreateAnimation, including the
                // controller Id.
                mSceneMgr.DestroyAnimationState("PathAnimTrack" + pathAnimController.Id);
                mSceneMgr.DestroyAnimation("PathAnimTrack" + pathAnimController.Id);

                // The wrappers are disposed only after the scene manager has released the objects
                // they refer to.
                ogreAnimationState.Dispose();
                ogreAnimationTrack.Dispose();
                ogreAnimation.Dispose();

                ogreAnimation = null;
                ogreAnimationState = null;
                ogreAnimationTrack = null;
            }
        }

        // when user selects a camera, we move the animatino position to allow the user to set a new keyframe using that camera position
        private void HandleShowCameraPreview(ShowCameraMessage scmsg)
        {
            // destroy animation if created previously
            if (ogreAnimation != null)
            {
                // The next trajectory preview rebuilds the animation, so it picks up any keyframes
                // edited since.
                DestroyAnimation();
            }

            // ensure that camera's avatar is invisible
            if (mCameraAvatarEntity != null)
            {
                mCameraAvatarEntity.SetVisible(false);
            }

            // ensure that we are using debug camera
            mSceneMgr.getCurrentViewport().SetCamera(mDebugCamera);

            // For a camera, the debug camera itself takes the selected keyframe's pose, so the
            // user looks through that keyframe.
            if (animatedElement is CameraElement)
            {
                // ogre API: disable debug camera tracking
                mDebugCamera.SetAutoTracking(false);

                // set the debug camera position to the transformation of the selected camera in animation

                // get pathanim element
                PathAnimElement pathAnimElement = (PathAnimElement)pathAnimController.Element;

                // ogre API: get keyframe transform from item camera selected and set info to debug camera
                if (scmsg.CameraIndex >= 0 && scmsg.CameraIndex < pathAnimElement.Keyframes.Count &&
                    pathAnimElement.Keyframes[scmsg.CameraIndex].Rotation != null)
                {
                    // An out-of-range index leaves the debug camera where it was.
                    mDebugCamera.SetPosition((Math3D.Vector3) pathAnimElement.Keyframes[scmsg.CameraIndex].Traslation.Get());
                    mDebugCamera.SetOrientation((Math3D.Quaternion) pathAnimElement.Keyframes[scmsg.CameraIndex].Rotation.Get());
                }

                // desctivate avatar's camera, we are waiting for keyframe insertion sending PreviewCameraKeyFrame
                // message
                if (mCameraAvatarEntity != null)
                {
                    mCameraAvatarEntity.SetVisible(false);
                }

                // hide element preview
                if (animatedElement != null)
                {
                    animatedElement.SetVisible(false);
                }
            }
            else
            {
                // ogre API: toggle debug camera to attach to animation node 
                mDebugCamera.SetAutoTracking(true, mAnimationNode);

                // handle key events
                PreviewCameraControl.HandlePreviewCamera(mSceneMgr, scmsg.KeyFlags);

                // get pathanim element
                PathAnimElement pathAnimElement = (PathAnimElement)pathAnimController.Element;

                // ogre API: get keyframe transform from item camera selected and set info to animation node
                if (scmsg.CameraIndex >= 0 && scmsg.CameraIndex < pathAnimElement.Keyframes.Count &&
                    pathAnimElement.Keyframes[scmsg.CameraIndex].Rotation != null)
                {
                    // For other elements, the animation node takes the keyframe pose while the
                    // debug camera tracks the node and free-look keys apply.
                    mAnimationNode.SetPosition((Math3D.Vector3) pathAnimElement.Keyframes[scmsg.CameraIndex].Traslation.Get());
                    mAnimationNode.SetOrientation((Math3D.Quaternion) pathAnimElement.Keyframes[scmsg.CameraIndex].Rotation.Get());
                }

                // hide the cameras box 
                if (mCameraAvatarEntity != null)
                {
                    mCameraAvatarEntity.SetVisible(false);
                }

                // show element preview
                if (animatedElement != null)
                {
                    animatedElement.SetVisible(true);
                }
            }
        }

        /// <summary>
        /// Stop tears the animation down. SetTime scrubs and returns before any camera setup. Any
        /// other type plays forward by elapsedTime.
        /// </summary>
        private void HandleTrajectoryPreview(PreviewTrajectoryMessage msg, float elapsedTime)
        {
            // we need to clear animations for an animation clear operation, for stop we don't need to clear anything
            if (msg.PreviewType == PreviewTrajectoryMessage.PreviewTypes.Stop)
            {
                // delete animation
                DestroyAnimation();
                return;
            }

            // creaet animation if doesn't exists
            PathAnimElement pathAnimElement = (PathAnimElement)msg.PathAnimController.Element;
            if (ogreAnimation == null)
            {
                // Built lazily from the current keyframes. It stays in place until Stop or a
                // camera selection destroys it.
                CreateAnimation(pathAnimElement.Keyframes, (float) pathAnimElement.Duration.Get());
            }

            // manual transition
            if (msg.PreviewType == PreviewTrajectoryMessage.PreviewTypes.SetTime)
            {
                // A negative time is ignored and leaves the last applied pose; 0 is the path's start.
                if (msg.Time >= 0)
                {
                    // set animation current time
                    ogreAnimationState.SetTimePosition(msg.Time);

                    // apply position
                    ogreAnimationTrack.Apply(ogreAnimationState.TimePosition);
                }

                return;
            }

            // animation preview

            // configure preview camera
            // set the viewpoint: animation's camera if we have a camera as animated object, or debug camera in 
            // case of other objects
            if (animatedElement is CameraElement)
            {
                // set visible box's camera to false, we don't need to see the camera preview: we ARE in the camera
                if (animatedElement != null)
                {
                    animatedElement.SetVisible(false);
                }

                // The Camera type views through the animated camera. The MoveableElement type
                // watches the camera avatar from the debug camera. Any other value changes no
                // viewport.
                switch (msg.TrajectoryType)
                {
                    // if animated object is a camera we preview camera's path
                    case PreviewTrajectoryMessage.TrajectoryTypes.Camera:
                        mSceneMgr.getCurrentViewport().SetCamera(mAnimCamera);
                        mDebugCamera.SetAutoTracking(false);

                        // set visible box's camera to false, we don't need to see the camera preview: we ARE in the
                        // camera
                        if (mCameraAvatarEntity != null)
                        {
                            mCameraAvatarEntity.SetVisible(false);
                        }
                        break;

                    // if animation of camera we are debugging with ANIMATION (not freelook key movement)
                    case PreviewTrajectoryMessage.TrajectoryTypes.MoveableElement:
                        mSceneMgr.getCurrentViewport().SetCamera(mDebugCamera);
                        mDebugCamera.SetAutoTracking(false);

                        // show camera's avatar to see the animation of the animated camera
                        if (mCameraAvatarEntity != null)
                        {
                            mCameraAvatarEntity.SetVisible(true);
                        }

                        PreviewCameraControl.HandlePreviewCamera(mSceneMgr, msg.KeyFlags);
                        break;
                }
            }
            // we there is an animation for moveable elements we need to use a new camera for preview
            else
            {
                mSceneMgr.getCurrentViewport().SetCamera(mDebugCamera);
                mDebugCamera.SetAutoTracking(false);
                PreviewCameraControl.HandlePreviewCamera(mSceneMgr, msg.KeyFlags);

                // we need to preview the animated element
                if (animatedElement != null)
                {
                    animatedElement.SetVisible(true);
                }

                // no camera visible
                if (mCameraAvatarEntity != null)
                {
                    mCameraAvatarEntity.SetVisible(false);
                }
            } // end if ogre camera


            // set time position for animation
            if (ogreAnimationState.TimePosition + elapsedTime > (float) pathAnimElement.Duration.Get())
            {
                ogreAnimationState.SetTimePosition(0); // restart
            }
            else
            {
                ogreAnimationState.AddTime(elapsedTime);
            }
        }


        #endregion

        #region Inner classes
        /// <summary>
        /// Factory paired by EditorName with messages for "PathAnimEditor". It builds a fresh
        /// preview for every context.
        /// </summary>
        public class PathAnimPreviewFactory : PreviewContextFactory
        {
            #region PreviewContextFactory Members

            protected override PreviewContext CreateInstance()
            {
                return new PathAnimPreview();
            }

            #endregion

            #region IPreviewContextFactory Members

            public override string EditorName
            {
                get
                {
                    return "PathAnimEditor";
                }
            }

            #endregion
        }
        #endregion
    }

}
