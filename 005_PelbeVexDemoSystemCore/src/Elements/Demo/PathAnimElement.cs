/*
 * Moves a movable element through keyframed positions, rotations and scales with an Ogre node
 * animation. The nested factory creates the four parameters and loads them from XML, and linking
 * resolves the optional target element. InitializeElement initializes the target if there is one.
 * It then builds an animation and a looping animation state, both named by the element Id, with
 * one keyframe per list item. Animate advances that state by elapsed time. DestroyElement removes
 * the tracks, the state and the animation from the scene manager by that same name.
 */
namespace PelbeVex.DemoSystem.Core.Elements.Demo
{
	using System;
	using System.Xml;

	using Serialization;
	using PelbeVex.DemoSystem.Core.Repositories;
	using PelbeVex.DemoSystem.Core.Parameters;
	using PelbeVex.DemoSystem.Core.Parameters.Types;

	public class PathAnimElement : Element
	{
		
		#region Xml Parameters

		/// <summary>
		/// Length of the animation in seconds, handed to CreateAnimation.
		/// </summary>
		private FloatParameter duration;
		public FloatParameter Duration { get { return duration; } }

		private StringParameter interpolationMode;
		public StringParameter InterpolationMode { get { return interpolationMode; } }

		private ElementParameter movableElement;
		public ElementParameter MovableElement { get { return movableElement; } }

		private ListParameter<KeyFrameItem> keyframes;
		public ListParameter<KeyFrameItem> Keyframes { get { return keyframes; } }

		#endregion

		#region Element Implementation

		protected override void linkElementParameters(ElementsRepository elementsRepository)
		{
			// The target parameter is created with false as its second argument and may be missing
			// from the XML; linking is skipped in that case.
			if (this.movableElement.IsPresent)
			{
				this.movableElement.LinkToElement(elementsRepository);
			}
		}

		#region Internal Variables

		private OgreDotNet.Animation ogreAnimation;
		private OgreDotNet.AnimationState ogreAnimationState;
		private OgreDotNet.NodeAnimationTrack ogreAnimationTrack;
		
		private string ogreAnimationStateName = "";

		#endregion

		protected override void DestroyElement(OgreDotNet.Root OgreRoot, OgreDotNet.SceneManager OgreSceneMgr)
		{
			// The tracks go first, then the state and the animation, both found by the name the
			// animation was created with, which is this.Id.
			this.ogreAnimation.DestroyAllNodeTracks();
			
			OgreSceneMgr.DestroyAnimationState(this.ogreAnimation.GetName());
			OgreSceneMgr.DestroyAnimation(this.ogreAnimation.GetName());
		}

		protected override void InitializeElement(OgreDotNet.Root OgreRoot, OgreDotNet.SceneManager OgreSceneMgr)
		{
			// The target is optional; when present it is initialized here, before its node is used
			// for the track.
			if (this.movableElement.IsPresent)
				this.movableElement.Element.Initialize(OgreRoot, OgreSceneMgr);

			// The animation and its state share the element Id as their name, which is how
			// DestroyElement finds them again.
			this.ogreAnimation = OgreSceneMgr.CreateAnimation(this.Id, (float) this.duration.Get());
			// Only the exact, lower-case string "spline" selects spline positions with spherical
			// rotation; any other value uses linear interpolation for both.
			if ((string) this.interpolationMode.Get() == "spline")
			{
				this.ogreAnimation.SetInterpolationMode(OgreDotNet.Animation.InterpolationMode.IM_SPLINE);
				this.ogreAnimation.SetRotationInterpolationMode(OgreDotNet.Animation.RotationInterpolationMode.RIM_SPHERICAL);
			}
			else
			{
				this.ogreAnimation.SetInterpolationMode(OgreDotNet.Animation.InterpolationMode.IM_LINEAR);
				this.ogreAnimation.SetRotationInterpolationMode(OgreDotNet.Animation.RotationInterpolationMode.RIM_LINEAR);
			}

			MovableElement movableElementInstance = (MovableElement) this.movableElement.Element;
			// Without a target the animation has no track and nothing moves.
			if (movableElementInstance != null)
			{
				this.ogreAnimationTrack = this.ogreAnimation.CreateNodeTrack(movableElementInstance.GetFreeAnimationHandler(), movableElementInstance.OgreNode);
				// Rotations between keyframes go the shorter way round.
				this.ogreAnimationTrack.SetUseShortestRotationPath(true);
				foreach (KeyFrameItem item in this.keyframes)
				{
					// Each item supplies a time and a translation; rotation and scale are set only
					// when present, and otherwise the keyframe keeps its default.
					OgreDotNet.TransformKeyFrame keyFrame = this.ogreAnimationTrack.createNodeKeyFrame((float) item.Time.Get());
					keyFrame.SetTranslate((Math3D.Vector3) item.Traslation.Get());
					if (item.Rotation.IsPresent)
						keyFrame.SetRotation((Math3D.Quaternion) item.Rotation.Get());
					if (item.Scale.IsPresent)
						keyFrame.SetScale((Math3D.Vector3) item.Scale.Get());
				}
			}

			this.ogreAnimationState = OgreSceneMgr.CreateAnimationState(this.Id);
			this.ogreAnimationState.SetEnabled(true);
			// With looping on, the time position wraps back into the animation's duration, so
			// Animate can keep adding time.
			this.ogreAnimationState.SetLoop(true);
			this.ogreAnimationState.SetTimePosition(0);
		}

		#endregion

		/// <summary>
		/// Adds ElapsedTime to the animation track
		/// </summary>
		/// <param name="ElapsedTime">Time in seconds to add to the path animation</param>
		public void Animate(float ElapsedTime)
		{
			// Before initialization the animation state does not exist, so the call does nothing.
			if (this.Initialized)
			{
				this.ogreAnimationState.AddTime(ElapsedTime);
			}
		}

		#region Element Xml Serialization Factory

		public class PathAnimElementFactory : ElementFactory
		{
			public override string GetElementTagName()
			{
				return "pathanim";
			}

	
			protected override Element createElement()
			{
				PathAnimElement instance = new PathAnimElement();
				instance.duration = new FloatParameter("duration", true);
				instance.interpolationMode = new StringParameter("interpolatemode", true);
				// movableelement and keyframes get false as their second argument, duration and
				// interpolatemode get true; the strings are the XML tags each parameter uses.
				instance.movableElement = new ElementParameter("movableelement", false);
				instance.keyframes = new ListParameter<KeyFrameItem>("keyframes", false);
				return instance;
			}

			protected override string SerializeParameters(Element elm)
			{
				PathAnimElement instance = (PathAnimElement) elm;
				return String.Format("{0}{1}{2}{3}", instance.Duration.Serialize(), instance.InterpolationMode.Serialize(), instance.Keyframes.Serialize(), instance.MovableElement.Serialize());
			}

			protected override void LoadElementValues(Element elm, XmlNode xmlData)
			{
				PathAnimElement instance = (PathAnimElement) elm;
				instance.Duration.Parse(xmlData);
				instance.InterpolationMode.Parse(xmlData);
				instance.MovableElement.Parse(xmlData);
				instance.Keyframes.Parse(xmlData);
			}
		}

		#endregion
	}
}
