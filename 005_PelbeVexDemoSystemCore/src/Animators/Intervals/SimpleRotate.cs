/*
 * Spins a movable element's scene node about one axis at a constant rate for the length of an
 * interval. The nested factory creates an instance with its three script parameters, fills them
 * from XML or with defaults, and writes them back. linkElementParameters resolves the element
 * reference. AnimateFirstFrame turns the script strings into a float rate, a unit axis and a
 * cached node, and each AnimateFrame applies a small rotation from those cached values, so the
 * first frame must run before any other.
 */
namespace PelbeVex.DemoSystem.Core.Animators.Intervals
{
	using System;
	using System.Xml;
	using System.ComponentModel;
	using PelbeVex.DemoSystem.Serialization;
	using PelbeVex.DemoSystem.Core.Repositories;
	using PelbeVex.DemoSystem.Core.Parameters;
	using PelbeVex.DemoSystem.Core.Parameters.Types;
	using PelbeVex.DemoSystem.Core.Elements;

	class SimpleRotate : Interval
	{
		#region Script parse variables

		[TypeConverter("PelbeVex.DemoSystem.Core.Parameters.ElementParameterConverter"), Browsable(true)]
		ElementParameter movableElement;
		[Browsable(true), TypeConverter("PelbeVex.DemoSystem.Core.Parameters.StringParameterConverter")]
		StringParameter axis;
		[TypeConverter("PelbeVex.DemoSystem.Core.Parameters.StringParameterConverter"), Browsable(true)]
		StringParameter degreesPerSecond;

		#endregion
		#region "Setters/Getters"

		public ElementParameter MovableElement
		{
			get { return movableElement; }
			set { movableElement = value ; }
		}

		public StringParameter Axis
		{
			get { return axis; }
			set { axis = value ; }
		}

		public StringParameter DegreesPerSecond
		{
			get { return degreesPerSecond; }
			set { degreesPerSecond = value; }
		}

		#endregion
		#region Internal Variables

		private float fDegreesPerSecond;
		private Math3D.Vector3 oAxis;
		private OgreDotNet.SceneNode oNode;

		#endregion
		#region Ogre3D Related Code

		public override void  AnimateFirstFrame(float Time, OgreDotNet.Root ogreRoot, OgreDotNet.SceneManager ogreSceneMgr)
		{
			//Grab this sequence's ogre node
			this.fDegreesPerSecond = Serialization.XmlUtils.floatParse((string) degreesPerSecond.Get());
			// Matching ignores case; any value other than x or y, an empty one included, selects
			// the Z axis.
			string _axis = ((string) this.axis.Get()).ToLower();
			if (_axis == "x")
				this.oAxis = Math3D.Vector3.UnitX;
			else if (_axis == "y")
				this.oAxis = Math3D.Vector3.UnitY;
			else 
				this.oAxis = Math3D.Vector3.UnitZ;
			// The cast throws if the linked element is not a MovableElement; the node is cached so
			// AnimateFrame need not look it up again.
			PelbeVex.DemoSystem.Core.Elements.MovableElement movableElementInstance = (PelbeVex.DemoSystem.Core.Elements.MovableElement) this.movableElement.Element;
			this.oNode = movableElementInstance.OgreNode;			
		}

		public override void animateLastFrame(float Time, OgreDotNet.Root ogreRoot, OgreDotNet.SceneManager ogreSceneMgr)
		{

		}

		protected override void AnimateFrame(float sequenceTime, float frameTime, OgreDotNet.Root ogreRoot, OgreDotNet.SceneManager ogreSceneMgr)
		{
			//Rotar "velocidadAngular" grados en el eje "axis"
			float angulo = this.fDegreesPerSecond * frameTime;
			// The rotation is relative to the node's current orientation, so the turns add up
			// frame by frame: at 10 degrees per second and a 0.05 second frame, each call turns
			// 0.5 degrees.
			Math3D.Quaternion quat = Math3D.Quaternion.FromAngleDegreeAxis(angulo, this.oAxis);
			this.oNode.Rotate(quat);
		}
		#endregion

		protected override void linkElementParameters(ElementsRepository elementsRepository, SequencesRepository sequenceRepository)
		{
			this.movableElement.LinkToElement(elementsRepository);
		}

		#region Sequence Xml Serialization Code

		class SimpleRotateFactory : IntervalFactory
		{
			override protected Interval createIntervalAnimator(XmlNode xmlData)
			{
				// CreateInstance has already made the parameter objects, so each can read its own
				// tag from the same XML node.
				SimpleRotate item = (SimpleRotate) this.CreateInstance();
				item.movableElement.Parse(xmlData);
				item.axis.Parse(xmlData);
				item.degreesPerSecond.Parse(xmlData);
				return item;
			}

			override protected string SerializeInterval(Interval interval)
			{
				SimpleRotate item = (SimpleRotate) interval;
				return item.movableElement.Serialize() + item.axis.Serialize() + item.degreesPerSecond.Serialize();
			}

			public override Interval CreateNewInterval(ElementsRepository elementsRepository)
			{
				SimpleRotate item = (SimpleRotate) this.CreateInstance();
				// New intervals target a dummy movable element and turn 10 degrees per second
				// about X until edited.
				item.movableElement.Element = elementsRepository.GetDummyElement(typeof(PelbeVex.DemoSystem.Core.Elements.MovableElement));
				item.axis.Set("x");
				item.degreesPerSecond.Set("10");	
				return item;
			}

			public override string GetAnimatorTagName()
			{
				return "simplerotate";
			}

			public override Animator CreateInstance()
			{
				SimpleRotate newInstance = new SimpleRotate();
				// "degrees", "axis" and "element" are the XML tags these parameters read and
				// write; the other factory methods expect these objects to exist.
				newInstance.degreesPerSecond = new StringParameter("degrees", true);
				newInstance.axis = new StringParameter("axis", true);
				newInstance.movableElement = new ElementParameter("element", true);
				return newInstance;
			}
		}

		#endregion
	}
}
