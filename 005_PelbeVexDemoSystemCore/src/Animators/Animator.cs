/*
 * Base for animators driven by the demo clock: a subclass supplies Animate, the per-frame
 * AnimateFrame and its own reference-linking step. LinkElements runs that linking step and only
 * then records the animator as linked. The nested AnimatorFactory builds an animator either from
 * an XML node (Create) or as a new default (CreateNew). In both paths it stamps the factory's tag
 * name into the private animtype, which AnimatorType exposes. An instance made any other way, such
 * as by calling CreateInstance directly, keeps an empty AnimatorType.
 */
using System.Xml;

namespace PelbeVex.DemoSystem.Core.Animators
{
    public abstract class Animator
    {
        public enum AnimatorFamily
        {
            Interval,
            Event
        }

        private string animtype = "";
        /// <summary>
        /// Becomes true only after linkElementParameters returns, so an exception while linking
        /// leaves Linked false.
        /// </summary>
        private bool linked = false;

        protected Animator() { }

        public abstract bool Animate(float Time, float frameTime, OgreDotNet.Root ogreRoot, OgreDotNet.SceneManager ogreSceneMgr);
        protected abstract void AnimateFrame(float sequenceTime, float frameTime, OgreDotNet.Root ogreRoot, OgreDotNet.SceneManager ogreSceneMgr);

        [System.ComponentModel.Browsable(false)]
        public bool Linked
        {
            get
            {
                return linked;
            }
        }

        protected abstract void linkElementParameters(Repositories.ElementsRepository elementsRepository, Repositories.SequencesRepository sequenceRepository);
        public void LinkElements(Repositories.ElementsRepository elementsRepository, Repositories.SequencesRepository sequenceRepository)
        {
            linkElementParameters(elementsRepository, sequenceRepository);
            linked = true;
        }

        /// <summary>
        /// Subclasses linked through this overload receive null as the sequences repository.
        /// </summary>
        public void LinkElements(Repositories.ElementsRepository elementsRepository) { LinkElements(elementsRepository, null); }

        [System.ComponentModel.Browsable(false)]
        public string AnimatorType { get { return animtype; } }

        public abstract class AnimatorFactory : IAnimatorFactory
        {
            protected abstract Animator Create(XmlNode xmlData);

            
            
            public Animator CreateAnimator(XmlNode xmlData)
            {
                Animator anim = Create(xmlData);
                // animtype is private to Animator, so only this nested factory can set it; the tag
                // name set here is what Interval serialization later writes as the element name.
                anim.animtype = this.GetAnimatorTagName();
                return anim;
            }

            public Animator CreateNewAnimator(Repositories.ElementsRepository elementsRepository)
            {
                Animator anim = this.CreateNew(elementsRepository);
                anim.animtype = this.GetAnimatorTagName();
                return anim;
            }

            public abstract string GetAnimatorTagName();
            public abstract string Serialize(Animator elm);
            public abstract AnimatorFamily GetAnimatorType();
            public abstract Animator CreateNew(Repositories.ElementsRepository elementsRepository);
            public abstract Animator CreateInstance();
        }


    }
}
