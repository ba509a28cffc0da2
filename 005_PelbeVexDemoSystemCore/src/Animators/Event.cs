/*
 * Schedules a one-shot animator that fires at a fixed time, and reads and writes that time in XML.
 * Animate runs AnimateFrame the first time the clock reaches the event's time, and returns true
 * only on that call. The nested factory wraps each derived event's own content in a tag carrying a
 * time attribute, and leaves that inner content to the derived factory's abstract methods.
 */
using OgreDotNet;
using PelbeVex.DemoSystem.Core.Repositories;
using System.Xml;
using System.ComponentModel;
using PelbeVex.DemoSystem.Core.Parameters.Types;
using System.Drawing.Design;
using PelbeVex.DemoSystem.Serialization;

namespace PelbeVex.DemoSystem.Core.Animators
{
    public abstract class Event : Animator
    {
        protected float time;
        private bool hasBeenAnimated;

        [Browsable(false)]
        public float Time
        {
            get { return this.time; }
            set { this.time = value; }
        }

        /// <summary>
        /// hasBeenAnimated is private and set only here, so each instance fires at most once.
        /// AnimateFrame receives the event's own time rather than the clock. Example: with time
        /// 2.0, calls at 1.9, 2.05 and 2.1 return false, true, false.
        /// </summary>
        public override bool Animate(float Time, float frameTime, Root ogreRoot, SceneManager ogreSceneMgr)
        {
            bool animateThis = false;
            if (!hasBeenAnimated && Time >= this.time)
            {
                AnimateFrame(time, frameTime, ogreRoot, ogreSceneMgr);
                hasBeenAnimated = true;
                animateThis = true;
            }
            return animateThis;
        }

        public abstract class EventFactory : AnimatorFactory
        {
            protected abstract Event createEventAnimator(XmlNode xmlData);
            protected abstract string SerializeEvent(Event evn);
            public abstract Event CreateNewEvent(ElementsRepository elementsRepository);

            protected override Animator Create(XmlNode xmlData)
            {
                Event evnt = this.createEventAnimator(xmlData);
                // If the time attribute is missing, the indexer yields null and reading Value
                // throws NullReferenceException.
                evnt.time = XmlUtils.floatParse(xmlData.Attributes["time"].Value);
                return evnt;
            }

            public override string Serialize(Animator anim)
            {
                Event evnt = (Event)anim;
                // Example: time 1.5 is written as time="1.5" with the invariant culture, so a
                // comma-decimal locale still writes a dot that floatParse in Create reads back.
                string serializationModel = "<{0} time=\"{1}\">{2}</{0}>";
                return string.Format(serializationModel, evnt.AnimatorType, XmlUtils.floatSerialize(evnt.time), SerializeEvent(evnt));
            }

            public override AnimatorFamily GetAnimatorType()
            {
                return AnimatorFamily.Event;
            }

            public override Animator CreateNew(ElementsRepository elementsRepository)
            {
                Animator newAnim = this.CreateNewEvent(elementsRepository);
                return newAnim;
            }
        }
    }
}
