/*
 * Fades an overlay element's alpha between 0 and 1 across an interval, using the plain alpha mode,
 * with the direction taken from the required "type" parameter. AnimateFirstFrame resets the timer
 * and picks the direction, AnimateFrame sets the alpha from the fraction of the interval that has
 * passed, and animateLastFrame sets exactly 1 or 0. AnimateFirstFrame does not set any alpha
 * itself, so the first value appears on the first AnimateFrame.
 */
using System;
using System.Xml;
using OgreDotNet;
using PelbeVex.DemoSystem.Core.Elements.Scene;
using PelbeVex.DemoSystem.Core.Parameters.Types;
using PelbeVex.DemoSystem.Core.Repositories;

namespace PelbeVex.DemoSystem.Core.Animators.Intervals
{
	internal class SimpleOverlayFader : Interval
	{
		/// <summary>
		/// Direction of the fade; AnimateFirstFrame sets it again on every run.
		/// </summary>
		private bool isFadeIn = true;
		private StringParameter faderType;
		private ElementParameter overlayElement;
	    private float totalTime;
	    private float fadeDuration;

	    public StringParameter FaderType
	    {
	        get { return faderType; }
            set
            {
                faderType = value;
            }
	    }

	    public ElementParameter OverlayElement
	    {
	        get { return overlayElement; }
            set { overlayElement = value; }
	    }

	    public override void AnimateFirstFrame(float Time, Root ogreRoot, SceneManager ogreSceneMgr)
		{
		    // Duration in seconds that AnimateFrame divides by.
		    fadeDuration = EndTime - BeginTime;
		    totalTime = 0;
            // Only "out", in any letter case, switches to fade-out. Every other value fades in.
            isFadeIn = true;
            if(((string)FaderType.Get()).ToLower() == "out")
            {
                isFadeIn = false;
            }

		}

        public override void animateLastFrame(float Time, Root ogreRoot, SceneManager ogreSceneMgr)
		{
		    OverlayElement e = (OverlayElement) this.overlayElement.Element;
            // Sets the exact final value, since the summed frame times may stop short of or
            // overshoot the duration.
            if (isFadeIn)
            {
                e.SetAlpha(1f, Elements.Scene.OverlayElement.AlphaModes.Alpha);
            }
            else
            {
                e.SetAlpha(0f, Elements.Scene.OverlayElement.AlphaModes.Alpha);
            }
	    }


	    protected override void AnimateFrame(float sequenceTime, float frameTime , Root ogreRoot, SceneManager ogreSceneMgr)
		{
            OverlayElement e = (OverlayElement)this.overlayElement.Element;
            totalTime += frameTime;
            // Example: duration 2 and totalTime 0.5 give 0.25 when fading in, and 1 - 0.25 = 0.75
            // when fading out.
            float alpha = totalTime / fadeDuration;
            if (!isFadeIn)
            {
                alpha = 1 - alpha ;    
            }
		    e.SetAlpha(alpha, Elements.Scene.OverlayElement.AlphaModes.Alpha);
		}

		protected override void linkElementParameters(ElementsRepository elementsRepository,
                                                       SequencesRepository sequenceRepository)
		{
            overlayElement.LinkToElement(elementsRepository);
		}

		public class SimpleOverlayFaderFactory : Interval.IntervalFactory
		{
			
			protected override Interval createIntervalAnimator(XmlNode xmlData)
			{
				SimpleOverlayFader animator = (SimpleOverlayFader)CreateInstance();
				// CreateInstance has already allocated both parameters, so they are parsed in
				// place.
				animator.faderType.Parse(xmlData);
				animator.overlayElement.Parse(xmlData);

				return animator;
			}

			protected override String SerializeInterval(Interval interval)
			{
				SimpleOverlayFader faderInterval = (SimpleOverlayFader)interval;
				return  faderInterval.faderType.Serialize() +
					faderInterval.overlayElement.Serialize();	
			}

			public override Interval CreateNewInterval(ElementsRepository elementsRepository)
			{
				SimpleOverlayFader animator = (SimpleOverlayFader)CreateInstance();
				animator.overlayElement.Element = elementsRepository.GetDummyElement(typeof (OverlayElement));		
                // New intervals default to fading in.
                animator.faderType.Set("in");
				return animator;
			}

			public override String GetAnimatorTagName()
			{
				return "simpleoverlayfader";
			}

			public override Animator CreateInstance()
			{
			    SimpleOverlayFader animator = new SimpleOverlayFader();
                animator.overlayElement = new ElementParameter("overlay", true);
			    // Type is required; AnimateFirstFrame casts its value to string and lower-cases
			    // it.
			    animator.faderType = new StringParameter("type", true);
			    return animator;
			}
		}
	}	
}
