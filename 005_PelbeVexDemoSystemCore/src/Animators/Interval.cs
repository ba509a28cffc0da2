/*
 * Animator that is active over a closed time window from BeginTime to EndTime. For each clock
 * value, Animate calls AnimateFirstFrame once on entering the window, then AnimateFrame on every
 * tick inside it, and animateLastFrame once after leaving. The onceExecuted and lastFrameAnimated
 * flags carry this state between calls. IntervalFactory lets the subclass build and parse its own
 * parameters first, then reads the begintime and endtime attributes. When saving, it wraps the
 * subclass's serialized parameters in an element named after AnimatorType.
 */
using System;
using System.Xml;
using PelbeVex.DemoSystem.Core.Elements;
using PelbeVex.DemoSystem.Core.Repositories;
using PelbeVex.DemoSystem.Core.Parameters;
using PelbeVex.DemoSystem.Core.Parameters.Types;
using PelbeVex.DemoSystem.Core;
using PelbeVex.DemoSystem.Serialization;

namespace PelbeVex.DemoSystem.Core.Animators
{
    public abstract class Interval : Animator
    {
        private float beginTime;
        private float endTime;
        /// <summary>
        /// True from the first tick inside the window until the first tick outside it; this is what
        /// makes the first-frame and last-frame hooks fire only on the edges.
        /// </summary>
        private bool onceExecuted = false;
        private bool lastFrameAnimated=false;

        protected Interval(){}

        [System.ComponentModel.Browsable(false)]
        public float BeginTime
        {
            get { return beginTime; }
            set { beginTime = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public float EndTime
        {
            get { return endTime; }
            set { endTime = value; }
        }

        public override bool Animate(float Time, float frameTime, OgreDotNet.Root ogreRoot, OgreDotNet.SceneManager ogreSceneMgr)
        {
            bool animated = false;
            // Both ends are inclusive. With begin 2 and end 5, the times 1, 3, 6 and 4 give:
            // nothing, then first frame plus frame, then last frame, then first frame plus frame
            // again on re-entry. If begin is greater than end, nothing ever animates.
            if (Time >= beginTime && Time <= endTime)
            {
                if (!onceExecuted)
                {
                    onceExecuted = true;
                    lastFrameAnimated = false;
                    // The first-frame hook runs before AnimateFrame in the same call, so state a
                    // subclass sets up there is ready for the first regular frame.
                    AnimateFirstFrame(Time, ogreRoot, ogreSceneMgr);
                }
                AnimateFrame(Time, frameTime, ogreRoot, ogreSceneMgr);
                animated = true;
            }
            else
            {
                if (onceExecuted)
                {
                    // Must run before onceExecuted is cleared, since AnimateLastFrame checks
                    // onceExecuted and would otherwise skip the hook. Leaving the window
                    // backwards, to a time before BeginTime, also ends the interval.
                    AnimateLastFrame(Time, ogreRoot, ogreSceneMgr);
                    onceExecuted = false;
                }
            }

            return animated;
        }
        public abstract void AnimateFirstFrame(float Time, OgreDotNet.Root ogreRoot, OgreDotNet.SceneManager ogreSceneMgr);
        public void AnimateLastFrame(float Time, OgreDotNet.Root ogreRoot, OgreDotNet.SceneManager ogreSceneMgr){
            // lastFrameAnimated is reset on each entry, so the last-frame hook runs once per stay
            // in the window; an interval that never started is skipped.
            if(!lastFrameAnimated && onceExecuted){
                this.animateLastFrame(Time, ogreRoot, ogreSceneMgr);
                lastFrameAnimated=true;
            }
        }
        public abstract void animateLastFrame(float Time, OgreDotNet.Root ogreRoot, OgreDotNet.SceneManager ogreSceneMgr);

        public abstract class IntervalFactory : Animator.AnimatorFactory
        {
            protected override Animator Create(XmlNode xmlData)
            {
                // Subclass parameters are parsed first, so a missing subclass parameter throws its
                // own exception before the time attributes are checked.
                Interval interval=createIntervalAnimator(xmlData);

                // Parse base animation properties
                try
                {
                    // A missing attribute makes the indexer return null, and .Value then throws.
                    // That failure, like any parse failure, is reported as
                    // BeginTimeAttributeNotFoundException carrying the node's XML.
                    interval.beginTime = XmlUtils.floatParse(xmlData.Attributes["begintime"].Value);
                }
                catch (Exception)
                {
                    throw new BeginTimeAttributeNotFoundException(xmlData.OuterXml);
                }

                try
                {
                    interval.endTime = XmlUtils.floatParse(xmlData.Attributes["endtime"].Value);
                }
                catch (Exception)
                {
                    throw new EndTimeAttributeNotFoundException(xmlData.OuterXml);
                }

                return interval;
            }
            protected abstract Interval createIntervalAnimator(XmlNode xmlData);

            public override string Serialize(Animator anim)
            {
                Interval animble = (Interval)anim;
                // For example, an animator with type executeanimation becomes <executeanimation
                // begintime=".." endtime="..">parameters</executeanimation>. The subclass output
                // is inserted as raw child content, without escaping.
                string strFormat = "<{0} begintime=\"{1}\" endtime=\"{2}\">{3}</{0}>";

                return string.Format(strFormat, 
                    animble.AnimatorType,
                    XmlUtils.floatSerialize(animble.beginTime),
                    XmlUtils.floatSerialize(animble.endTime),
                    SerializeInterval(animble)
                    );
            }

            protected abstract string SerializeInterval(Interval interval);
            public abstract Interval CreateNewInterval(Repositories.ElementsRepository elementsRepository);

            /// <summary>
            /// Does not set the animator type; AnimatorFactory.CreateNewAnimator does that after
            /// this returns.
            /// </summary>
            public override Animator CreateNew(ElementsRepository elementsRepository)
            {
                Animator anim = this.CreateNewInterval(elementsRepository);
                return anim;
            }

            public override AnimatorFamily GetAnimatorType()
            {
                return AnimatorFamily.Interval;
            
            }

            public class BeginTimeAttributeNotFoundException : Exception
            {
                public BeginTimeAttributeNotFoundException(string animatorData)
                    : base(string.Format("Required attribute 'begintime' was not found. Animator: {0}", animatorData))
                {
                }
            }

            public class EndTimeAttributeNotFoundException : Exception
            {
                public EndTimeAttributeNotFoundException(string animatorData)
                    : base(string.Format("Required attribute 'entime' was not found. Animator: {0}", animatorData))
                {

                }


            }

        }

    }
}
