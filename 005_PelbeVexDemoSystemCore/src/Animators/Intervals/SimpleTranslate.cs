/*
 * Moves a movable element in a straight line from a start position to an end position over the
 * interval's duration. The nested factory creates the instance with its element and two vector
 * parameters, fills them from XML or with zero defaults, and serializes them.
 * linkElementParameters resolves the element before animation. Each AnimateFrame adds the frame
 * time to a running total and sets the element's position from that total, not by adding a step to
 * the current position.
 */
namespace PelbeVex.DemoSystem.Core.Animators.Intervals
{
	using System.Xml;
	using System.ComponentModel;
	using PelbeVex.DemoSystem.Serialization;
	using PelbeVex.DemoSystem.Core.Repositories;
	using PelbeVex.DemoSystem.Core.Parameters;
	using PelbeVex.DemoSystem.Core.Parameters.Types;
	using PelbeVex.DemoSystem.Core.Elements;

	class SimpleTranslate : Interval
	{
		#region Script parse variables

		[TypeConverter("PelbeVex.DemoSystem.Core.Parameters.ElementParameterConverter"), Browsable(true)]
		ElementParameter movableElement;
		[TypeConverter("PelbeVex.DemoSystem.Core.Parameters.Vector3ParameterConverter"), Browsable(true)]
		Vector3Parameter startPosition;
		[Browsable(true), TypeConverter("PelbeVex.DemoSystem.Core.Parameters.Vector3ParameterConverter")]
		Vector3Parameter endPosition;

		#endregion
		#region "Setters/Getters"

		public ElementParameter MovableElement
		{
			get { return movableElement; }
			set { movableElement = value; }
		}

		public Vector3Parameter StartPosition
		{
			get { return startPosition; }
			set { startPosition = value ; }
		}

		public Vector3Parameter EndPosition
		{
			get { return endPosition; }
			set { endPosition = value; }
		}

		#endregion
		#region Internal Variables

		private OgreDotNet.SceneNode oNode;
		/// <summary>
		/// Seconds summed from frame times since the first frame; the position is derived from
		/// this, not from sequenceTime.
		/// </summary>
		private float elapsedTime = 0f;

		#endregion
		#region Ogre3D Related Code

		public override void  AnimateFirstFrame(float Time, OgreDotNet.Root ogreRoot, OgreDotNet.SceneManager ogreSceneMgr)
		{
			this.elapsedTime = 0f;
		}

		public override void animateLastFrame(float Time, OgreDotNet.Root ogreRoot, OgreDotNet.SceneManager ogreSceneMgr)
		{

		}

		protected override void AnimateFrame(float sequenceTime, float frameTime, OgreDotNet.Root ogreRoot, OgreDotNet.SceneManager ogreSceneMgr)
		{
			Math3D.Vector3 startPosition = (Math3D.Vector3) this.startPosition.Get();
			Math3D.Vector3 endPosition = (Math3D.Vector3) this.endPosition.Get();
			// elapsedTime is reset at each first frame, so a second run starts from the start.
			this.elapsedTime += frameTime;

			float newX;
			// Each axis is interpolated linearly over EndTime minus BeginTime. With start x 0, end
			// x 10 and a two-second interval the rate is (0 - 10) / 2 = -5, so after one second x
			// = 0 - (-5 × 1) = 5, halfway. Nothing clamps the result, so once elapsedTime passes
			// the duration the element goes beyond the end point.
			newX = startPosition.x - (((startPosition.x - endPosition.x) / (EndTime - BeginTime)) * elapsedTime);
			float newY;
			newY = startPosition.y - (((startPosition.y - endPosition.y) / (EndTime - BeginTime)) * elapsedTime);
			float newZ;
			newZ = startPosition.z - (((startPosition.z - endPosition.z) / (EndTime - BeginTime)) * elapsedTime);

			Math3D.Vector3 newPosition = new Math3D.Vector3(newX, newY, newZ);
			PelbeVex.DemoSystem.Core.Elements.MovableElement movableElementInstance = (PelbeVex.DemoSystem.Core.Elements.MovableElement) this.movableElement.Element;
			// The new position goes through the element's Position parameter, which takes the
			// Vector3 as an object.
			movableElementInstance.Position.Set(newPosition);
		}
		#endregion

		protected override void linkElementParameters(ElementsRepository elementsRepository, SequencesRepository sequenceRepository)
		{
			this.movableElement.LinkToElement(elementsRepository);
		}

		#region Xml Serialization Code

		class SimpleTranslateFactory : IntervalFactory
		{
			override protected Interval createIntervalAnimator(XmlNode xmlData)
			{
				SimpleTranslate item = (SimpleTranslate) this.CreateInstance();
				item.movableElement.Parse(xmlData);
				item.startPosition.Parse(xmlData);
				item.endPosition.Parse(xmlData);
				return item;
			}

			override protected string SerializeInterval(Interval interval)
			{
				SimpleTranslate item = (SimpleTranslate) interval;
				return item.endPosition.Serialize() + item.movableElement.Serialize() + item.startPosition.Serialize();
			}

			public override Interval CreateNewInterval(ElementsRepository elementsRepository)
			{
				SimpleTranslate item = (SimpleTranslate) this.CreateInstance();
				item.movableElement.Element = elementsRepository.GetDummyElement(typeof(PelbeVex.DemoSystem.Core.Elements.MovableElement));
				// New intervals target a dummy movable element with both ends at the origin, so
				// they hold it at the origin until edited.
				item.startPosition.Set(new Math3D.Vector3(0, 0, 0));
				item.endPosition.Set(new Math3D.Vector3(0, 0, 0));
				return item;
			}

			public override string GetAnimatorTagName()
			{
				return "simpletranslate";
			}

			public override Animator CreateInstance()
			{
				SimpleTranslate newInstance = new SimpleTranslate();
				newInstance.movableElement = new ElementParameter("element", true);
				// "element", "start" and "end" are the XML tags these parameters read and write.
				newInstance.startPosition = new Vector3Parameter("start", true);
				newInstance.endPosition = new Vector3Parameter("end", true);
				return newInstance;
			}
		}

		#endregion
	}
}
