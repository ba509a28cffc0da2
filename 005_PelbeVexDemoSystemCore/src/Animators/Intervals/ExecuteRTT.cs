/*
 * Interval animator that turns render-to-texture on for a viewport element when its interval
 * starts, and off when it ends. Per-frame animation does nothing; only the first-frame and
 * last-frame hooks touch the viewport. The nested factory builds instances from XML by parsing a
 * "viewport" element parameter and writes that parameter back out. For new intervals in the
 * editor, it preselects the first ViewportElement in the repository.
 */
using System.ComponentModel;

using PelbeVex.DemoSystem.Core.Parameters.Types;
using System.Drawing.Design;
using OgreDotNet;
using System.Xml;
using PelbeVex.DemoSystem.Core.Repositories;
using PelbeVex.DemoSystem.Core.Elements.Demo;

namespace PelbeVex.DemoSystem.Core.Animators.Intervals
{
    public class ExecuteRTT : Interval
    {

        ElementParameter viewportElement;

        [Browsable(true),
        TypeConverter("PelbeVex.DemoSystem.Core.Parameters.ElementParameterConverter")]
        public ElementParameter ViewportElement
        {
            get { return this.viewportElement; }
            set { this.viewportElement = value; }
        }

        protected override void AnimateFrame(float SequenceTime, float frameTime, Root ogreRoot, SceneManager ogreSceneMgr)
        {
        }
        protected override void linkElementParameters(PelbeVex.DemoSystem.Core.Repositories.ElementsRepository elementsRepository, PelbeVex.DemoSystem.Core.Repositories.SequencesRepository sequenceRepository)
        {
            // Hands the repository to the parameter. The frame hooks read viewportElement.Element
            // and cast it, so linking has to happen before the interval plays.
            viewportElement.LinkToElement(elementsRepository);
        }

        public override void AnimateFirstFrame(float Time, Root ogreRoot, SceneManager ogreSceneMgr)
        {
            // The cast throws InvalidCastException if the linked element is not a ViewportElement;
            // the last-frame hook has the same rule.
            ViewportElement viewport = (ViewportElement)viewportElement.Element;
            viewport.ActivateRtt(true);
        }

        public override void animateLastFrame(float Time, Root ogreRoot, SceneManager ogreSceneMgr)
        {
            ViewportElement viewport = (ViewportElement)viewportElement.Element;
            viewport.ActivateRtt(false);
        }

        public class ExecuteRTTFactory : IntervalFactory
        {

            protected override Interval createIntervalAnimator(XmlNode xmlData)
            {
                ExecuteRTT RTT = (ExecuteRTT)this.CreateInstance();
                RTT.viewportElement = new ElementParameter("viewport", true);
                RTT.viewportElement.Parse(xmlData);
                return RTT;
            }

            public override string GetAnimatorTagName()
            {
                return "executertt";
            }

            protected override string SerializeInterval(Interval inter)
            {
                ExecuteRTT RTT = (ExecuteRTT)inter;
                return RTT.viewportElement.Serialize();
            }

            public override Interval CreateNewInterval(ElementsRepository elementRespository)
            {
                ExecuteRTT RTT = (ExecuteRTT)this.CreateInstance();
                RTT.viewportElement = new ElementParameter("viewport", true);
                // GetDummyElement returns the first ViewportElement in the repository's
                // enumeration order, or null when there is none.
                RTT.viewportElement.Element = elementRespository.GetDummyElement(typeof(ViewportElement));
                return RTT;
            }

            public override Animator CreateInstance()
            {
                return new ExecuteRTT();
            }
        }
    }
}
