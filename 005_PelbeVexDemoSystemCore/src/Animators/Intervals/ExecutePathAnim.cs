/*
 * Interval that drives a path-animation element: on every in-window frame it passes the frame
 * delta to the linked PathAnimElement's Animate. Its first-frame and last-frame hooks do nothing.
 * The factory reads a required "pathanim" element parameter from XML, writes it back when
 * serializing, or for a new interval points it at the repository's dummy element.
 */
using System.Xml;
using PelbeVex.DemoSystem.Core.Elements.Demo;
using PelbeVex.DemoSystem.Core.Parameters;
using PelbeVex.DemoSystem.Core.Parameters.Types;
using PelbeVex.DemoSystem.Core.Repositories;

namespace PelbeVex.DemoSystem.Core.Animators.Intervals
{
    public class ExecutePathAnim : Interval
    {
        private ElementParameter pathAnimElement;

        [System.ComponentModel.TypeConverter("PelbeVex.DemoSystem.Core.Parameters."+
            "ElementParameterConverter")]
        [System.ComponentModel.Browsable(true)]
        public ElementParameter PathAnimElement
        {
            get { return pathAnimElement; }
            set { pathAnimElement = value; }
        }

        protected override void AnimateFrame(float SequenceTime, float frameTime, OgreDotNet.Root ogreRoot, OgreDotNet.SceneManager ogreSceneMgr)
        {
            // The element is cast on every frame; a linked element that is not a PathAnimElement
            // throws InvalidCastException here.
            PathAnimElement animElement = (PathAnimElement)this.PathAnimElement.Element;
            animElement.Animate(frameTime);
        }

        protected override void linkElementParameters(ElementsRepository elementsRepository, SequencesRepository sequenceRepository)
        {
            pathAnimElement.LinkToElement(elementsRepository);
        }

        #region Subclase fabrica de Interval

        public class ExecutePathAnimFactory : IntervalFactory
        {
            protected override Interval createIntervalAnimator(XmlNode xmlData)
            {
                ExecutePathAnim anim=(ExecutePathAnim)this.CreateInstance();

                // Required, so parsing throws RequiredParameterNotFoundException when the XML has
                // no pathanim parameter.
                anim.pathAnimElement = new ElementParameter("pathanim", true); 
                anim.pathAnimElement.Parse(xmlData);
                return anim;
            }
            
            public override string GetAnimatorTagName()
            {
                return "executepathanim";
            }

            protected override string SerializeInterval(Interval inter)
            {
                ExecutePathAnim anim = (ExecutePathAnim)inter;

                return anim.pathAnimElement.Serialize();
            }

            public override Interval CreateNewInterval(ElementsRepository elementRespository)
            {
                ExecutePathAnim execPathAnim = (ExecutePathAnim)this.CreateInstance();

                execPathAnim.pathAnimElement = new ElementParameter("pathanim", true);
                // Uses the repository's placeholder until a real path animation is chosen.
                execPathAnim.pathAnimElement.Element = elementRespository.GetDummyElement("pathanim");

                return execPathAnim;
                
            }

            public override Animator CreateInstance()
            {
                return new ExecutePathAnim();
            
            }
        }


        #endregion

        /// <summary>
        /// Nothing is set up on entry or torn down on exit here, so re-entering the window only
        /// resumes the per-frame delta calls.
        /// </summary>
        public override void AnimateFirstFrame(float Time, OgreDotNet.Root ogreRoot, OgreDotNet.SceneManager ogreSceneMgr)
        {
            
        }

        public override void animateLastFrame(float Time, OgreDotNet.Root ogreRoot, OgreDotNet.SceneManager ogreSceneMgr)
        {
            
        }
    }
}
