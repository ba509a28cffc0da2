/*
 * Interval that plays a named animation on an entity element. On entering the window it looks up
 * the Ogre AnimationState by name on the linked entity and enables it. Every in-window frame
 * advances it by the frame delta, and leaving the window disables it. The factory reads the
 * required "entity" and "animation" parameters from XML or, for a new interval, uses the
 * repository's dummy entity and a default animation name.
 */
using PelbeVex.DemoSystem.Core.Elements.Scene;
using PelbeVex.DemoSystem.Core.Parameters;
using PelbeVex.DemoSystem.Core.Parameters.Types;
using PelbeVex.DemoSystem.Core.Repositories;
using System.Xml;

namespace PelbeVex.DemoSystem.Core.Animators.Intervals
{
    /// <summary>
    /// Intervalo de reproduccion de una animación de un entity element
    /// </summary>
    public class ExecuteAnimation : Interval
    {
        private ElementParameter entityElement;
        private StringParameter animationName;
        /// <summary>
        /// Null until the first in-window frame, and kept between frames so AnimateFrame can
        /// advance the same state.
        /// </summary>
        private OgreDotNet.AnimationState ogreAnimationState=null;

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.TypeConverter("PelbeVex.DemoSystem.Core.Parameters."+
            "ElementParameterConverter")]
        public ElementParameter EntityElement
        {
            get { return entityElement; }
            set { entityElement = value; }
        }

        [System.ComponentModel.TypeConverter("PelbeVex.DemoSystem.Core.Parameters."+
            "StringParameterConverter")]
        [System.ComponentModel.Browsable(true)]
        public StringParameter AnimationName
        {
            get { return animationName; }
            set { animationName = value; }
        }

        protected override void AnimateFrame(float SequenceTime, float frameTime, OgreDotNet.Root ogreRoot, OgreDotNet.SceneManager ogreSceneMgr)
        {
            // Advances by the frame delta, not by absolute sequence time, so the playback position
            // depends on the ticks spent inside the window. Nothing here resets the time position
            // when the window is re-entered.
            if(ogreAnimationState!=null)
                ogreAnimationState.AddTime(frameTime);
        }

#region Subclase fábrica

        protected override void linkElementParameters(ElementsRepository elementsRepository, SequencesRepository sequenceRepository)
        {
            // Only the entity needs resolving against the repository; the animation name is a
            // plain string.
            EntityElement.LinkToElement(elementsRepository);            
        }
        public override void AnimateFirstFrame(float Time, OgreDotNet.Root ogreRoot, OgreDotNet.SceneManager ogreSceneMgr)
        {
            // The linked element must be an EntityElement; any other element type throws
            // InvalidCastException here.
            EntityElement entElement=(EntityElement)this.EntityElement.Element;
            ogreAnimationState=entElement.OgreEntity.GetAnimationState((string)this.AnimationName.Get());
            ogreAnimationState.SetEnabled(true);
        }

        public override void animateLastFrame(float Time, OgreDotNet.Root ogreRoot, OgreDotNet.SceneManager ogreSceneMgr)
        {
            // Interval calls this only after AnimateFirstFrame has run, so the state has already
            // been fetched.
            ogreAnimationState.SetEnabled(false);
        }

        public class ExecuteAnimationFactory : IntervalFactory
        {
            protected override Interval createIntervalAnimator(XmlNode xmlData)
            {
                ExecuteAnimation anim=(ExecuteAnimation)this.CreateInstance();

                // Both parameters are required, so Parse throws RequiredParameterNotFoundException
                // when the XML lacks either one.
                anim.entityElement = new ElementParameter("entity", true);
                anim.animationName =new StringParameter("animation", true);
                anim.entityElement.Parse(xmlData);
                anim.animationName.Parse(xmlData);

                return anim;

            }
            public override string GetAnimatorTagName()
            {
                return "executeanimation";
            }

            protected override string SerializeInterval(Interval inter)
            {
                ExecuteAnimation aniamtion = (ExecuteAnimation)inter;

                // Animation name is written first, then entity. A parameter not marked present
                // contributes an empty string.
                string intervalAttr = aniamtion.animationName.Serialize() +
                                    aniamtion.entityElement.Serialize();

                return intervalAttr;
            }


            public override Interval CreateNewInterval(ElementsRepository elementRespository){
                ExecuteAnimation execAnin = (ExecuteAnimation)this.CreateInstance();

                execAnin.entityElement = new ElementParameter("entity", true);
                // Points at the repository's placeholder entity until the user picks a real one.
                execAnin.entityElement.Element = elementRespository.GetDummyElement("entity");
                execAnin.animationName = new StringParameter("animation", true);
                execAnin.animationName.Set("animation_name");  //nombre default de la animacion
                return execAnin;
            }
            public override Animator CreateInstance()
            {
                return new ExecuteAnimation();
            }

        }

#endregion



    }
}
