/*
 * Keeps a movable element visible in one viewport for the length of an interval. The first frame
 * adds the element to the viewport's visible set and the last frame removes it, so visibility
 * changes only at the interval's edges. The factory creates both element parameters in
 * createIntervalAnimator and CreateNewInterval, not in CreateInstance. linkElementParameters
 * resolves both through the elements repository.
 */
using System;
using System.Xml;
using System.ComponentModel;
using OgreDotNet;

using PelbeVex.DemoSystem.Core.Elements;
using PelbeVex.DemoSystem.Core.Elements.Demo;
using PelbeVex.DemoSystem.Core.Parameters.Types;
using PelbeVex.DemoSystem.Core.Repositories;

namespace PelbeVex.DemoSystem.Core.Animators.Intervals
{
	// a ShowObject applies shows and object to a specific viewport
	public class ShowObject : Interval
	{
	    /// <summary>
	    /// Element to show; the casts below require a MovableElement.
	    /// </summary>
	    private ElementParameter movableElement;
	    /// <summary>
	    /// Viewport the element is shown in; the casts require a ViewportElement.
	    /// </summary>
	    private ElementParameter viewportElement;

        [TypeConverter("PelbeVex.DemoSystem.Core.Parameters.ElementParameterConverter")]        
        [Browsable(true)]
	    public ElementParameter MovableElement
	    {
	        get { return movableElement; }
            set { movableElement = value; }
	    }

        [Browsable(true)]
        [TypeConverter("PelbeVex.DemoSystem.Core.Parameters.ElementParameterConverter")]
	    public ElementParameter ViewportElement
	    {
	        get { return viewportElement; }
            set { viewportElement = value; }
	    }

		/// <summary>
		/// Visibility is set only at the first and last frames, so the frames in between need no
		/// work.
		/// </summary>
		protected override void AnimateFrame(float SequenceTime, float frameTime, Root ogreRoot, SceneManager ogreSceneMgr)
		{
            // not used

		}
		
		protected override void linkElementParameters(ElementsRepository elementsRepository,
                                                      SequencesRepository sequenceRepository)
		{
			movableElement.LinkToElement(elementsRepository);
		    viewportElement.LinkToElement(elementsRepository);
		}
	
		// at the first frame we have to make sure that we don't lose the previous objects
		public override void AnimateFirstFrame(float Time, Root ogreRoot, SceneManager ogreSceneMgr)
		{
            ViewportElement viewport = (ViewportElement)viewportElement.Element;
		    MovableElement element = (MovableElement)movableElement.Element;

            // Adds to the viewport's visible elements instead of replacing them.
            viewport.AddVisibleElement(element);
		}


        public override void animateLastFrame(float Time, Root ogreRoot, SceneManager ogreSceneMgr)
        {
            ViewportElement viewport = (ViewportElement)viewportElement.Element;
            MovableElement element = (MovableElement)movableElement.Element;

            // Undoes the add from the first frame when the interval ends.
            viewport.RemoveVisibleElement(element);
        }





        public class ShowObjectFactory : Interval.IntervalFactory
        {
            protected override Interval createIntervalAnimator(XmlNode xmlData)
			{
                ShowObject animator = (ShowObject)CreateInstance();
				// The XML names are "element" and "viewport"; both are required.
				animator.movableElement = new ElementParameter("element", true);
				animator.viewportElement = new ElementParameter("viewport", true);
				animator.movableElement.Parse(xmlData);
				animator.viewportElement.Parse(xmlData);
				return animator;
			}

			public override String GetAnimatorTagName()
			{
				return "showobject";
			}

			protected override String SerializeInterval(Interval inter)
			{
                ShowObject interval = (ShowObject)inter;
                return interval.movableElement.Serialize() + interval.viewportElement.Serialize();
			}

			public override Interval CreateNewInterval(ElementsRepository elementRespository)
			{
                ShowObject animator = (ShowObject)CreateInstance();
                animator.movableElement = new ElementParameter("element", true);
                animator.viewportElement = new ElementParameter("viewport", true);
				// Dummy elements are looked up by type here, so the new interval starts with
				// placeholders of the right kinds.
				animator.movableElement.Element = elementRespository.GetDummyElement(typeof(MovableElement));
				animator.viewportElement.Element = elementRespository.GetDummyElement(typeof(ViewportElement));
                return animator;
			}

			public override Animator CreateInstance()
			{
                // Returns an instance whose parameters are null; both callers above assign them.
                return new ShowObject();
			}
        }
	}
}
