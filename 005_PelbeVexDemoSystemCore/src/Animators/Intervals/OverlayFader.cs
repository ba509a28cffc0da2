/*
 * Fades an overlay element's alpha in a straight line from a start value to an end value across an
 * interval, with an optional blend mode. AnimateFirstFrame resets the accumulated time, caches
 * both values and the mode, and applies the start alpha; AnimateFrame adds each frame's time and
 * interpolates; animateLastFrame applies the exact end value. The fields totalTime, fadeDuration,
 * sValue, eValue and alphaMode carry state from the first frame to later frames, so
 * AnimateFirstFrame has to run before AnimateFrame each time the interval plays. The factory's
 * CreateInstance allocates all four parameters, so the XML path and the new-interval path both
 * fill the same parameter objects.
 */
using System;
using System.Xml;

using OgreDotNet;

using PelbeVex.DemoSystem.Core.Elements.Scene;
using PelbeVex.DemoSystem.Core.Parameters.Types;
using PelbeVex.DemoSystem.Core.Repositories;

namespace PelbeVex.DemoSystem.Core.Animators.Intervals
{
    internal class OverlayFader : Interval
    {
        private ElementParameter overlayElement;
        private FloatParameter startValue;
        private FloatParameter endValue;
        private StringParameter mode;
        /// <summary>
        /// Seconds accumulated from frameTime since the first frame; AnimateFirstFrame sets it back
        /// to zero.
        /// </summary>
        private float totalTime;
        private float fadeDuration;

        private float sValue;
        private float eValue;

        /// <summary>
        /// Stays unchanged when mode is absent or names none of the three modes, so a fresh
        /// instance keeps the enum's zero value.
        /// </summary>
        private Elements.Scene.OverlayElement.AlphaModes alphaMode;

        public ElementParameter OverlayElement
        {
            get { return overlayElement; }
            set { overlayElement = value; }
        }

        public FloatParameter StartValue
        {
            get { return startValue; }
            set { startValue = value; }
        }


        public FloatParameter EndValue
        {
            get { return endValue; }
            set { endValue = value; }
        }

        public StringParameter Mode
        {
            get { return mode; }
            set { mode = value; }
        }

        public override void AnimateFirstFrame(float Time, Root ogreRoot, SceneManager ogreSceneMgr)
        {
            OverlayElement e = (OverlayElement)this.overlayElement.Element;
            // For an interval from 2 to 4, fadeDuration is 2 seconds.
            fadeDuration = EndTime - BeginTime;
            totalTime = 0;
            sValue = (float)startValue.Get();
            eValue = (float)endValue.Get();
            // The name is lower-cased before comparison, so "Add" and "ADD" both select Add.
            if(mode.IsPresent)
            {
                if(((string)mode.Get()).ToLower() == "add")
                {
                    alphaMode = Elements.Scene.OverlayElement.AlphaModes.Add;                    
                }
                if(((string)mode.Get()).ToLower() == "dot")
                {
                    alphaMode = Elements.Scene.OverlayElement.AlphaModes.Dot;
                }
                if(((string)mode.Get()).ToLower() == "subtract")
                {
                    alphaMode = Elements.Scene.OverlayElement.AlphaModes.Subtract;
                }
            }

            // Applying the start value here means the first frame already shows it, before any
            // time has accumulated.
            e.SetAlpha(sValue, alphaMode);
        }

        public override void animateLastFrame(float Time, Root ogreRoot, SceneManager ogreSceneMgr)
        {
            OverlayElement e = (OverlayElement)this.overlayElement.Element;
            // Writes the exact end value because the summed frame times rarely land exactly on
            // fadeDuration.
            e.SetAlpha(eValue, alphaMode);
        }


        protected override void AnimateFrame(float sequenceTime, float frameTime, Root ogreRoot, SceneManager ogreSceneMgr)
        {
            OverlayElement e = (OverlayElement)this.overlayElement.Element;
            totalTime += frameTime;
            // Example: start 0.2, end 1.0, fadeDuration 2, totalTime 0.5 gives a ratio of 0.25 and
            // an alpha of 0.2 + 0.25 * 0.8 = 0.4. With a zero-length interval the ratio is not
            // finite.
            float newAlpha = totalTime / fadeDuration;

            newAlpha = sValue + newAlpha * (eValue - sValue);
            e.SetAlpha(newAlpha, alphaMode);
        }

        protected override void linkElementParameters(ElementsRepository elementsRepository,
                                                      SequencesRepository sequenceRepository)
        {
            // The overlay is the only parameter that refers to an element.
            overlayElement.LinkToElement(elementsRepository);
        }

        public class OverlayFaderFactory : Interval.IntervalFactory
        {
            /// <summary>
            /// CreateInstance has already allocated the parameters, so they can be parsed directly.
            /// </summary>
            protected override Interval createIntervalAnimator(XmlNode xmlData)
            {
                OverlayFader animator = (OverlayFader)CreateInstance();

                animator.startValue.Parse(xmlData);
                animator.endValue.Parse(xmlData);
                animator.overlayElement.Parse(xmlData);
                animator.mode.Parse(xmlData);

                return animator;
            }

            protected override String SerializeInterval(Interval interval)
            {
                OverlayFader faderInterval = (OverlayFader)interval;
                return faderInterval.startValue.Serialize() +
                    faderInterval.endValue.Serialize() +
                    faderInterval.overlayElement.Serialize() + faderInterval.mode.Serialize();
            }

            public override Interval CreateNewInterval(ElementsRepository elementsRepository)
            {
                OverlayFader animator = (OverlayFader)CreateInstance();

                // A new interval fades the dummy overlay from 0 to 1 and has no mode set.
                animator.overlayElement.Element = elementsRepository.GetDummyElement(typeof(OverlayElement));
                animator.startValue.Set(0f);
                animator.endValue.Set(1f);

                return animator;
            }

            public override String GetAnimatorTagName()
            {
                return "overlayfader";
            }

            public override Animator CreateInstance()
            {
                OverlayFader animator = new OverlayFader();

                animator.overlayElement = new ElementParameter("overlay", true);
                animator.endValue = new FloatParameter("end", true);
                animator.startValue = new FloatParameter("start", true);
                // Mode is the only optional parameter; the overlay, start and end are required.
                animator.mode = new StringParameter("mode", false);

                return animator;
            }
        }
    }
}
