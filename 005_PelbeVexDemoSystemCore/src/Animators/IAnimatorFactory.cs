using System.Xml;
using PelbeVex.DemoSystem.Core.Repositories;

namespace PelbeVex.DemoSystem.Core.Animators
{
    public interface IAnimatorFactory
    {
        /// <summary>
        /// Create an animator. This animator is initialized using the xmlData
        /// </summary>
        /// <param name="xmlData">Initial Values</param>
        Animator CreateAnimator(XmlNode xmlData);

        /// <summary>
        /// Returns the name of the tag that describes this animator. For example: animatorevent
        /// </summary>
        string GetAnimatorTagName();


        /// <summary>
        /// Returns the type of the animator. For example: EventAnimator
        /// </summary>
        Animator.AnimatorFamily GetAnimatorType();


        /// <summary>
        /// Serializes the animator to xml
        /// </summary>
        string Serialize(Animator anim);


        /// <summary>
        /// Creates a new animator ready to be configured by the user
        /// </summary>
        Animator CreateNewAnimator(ElementsRepository elementsRepository);

        /// <summary>
        /// Builds a bare animator with its parameters in place but no values; CreateAnimator and
        /// CreateNewAnimator fill it in.
        /// </summary>
        Animators.Animator CreateInstance();

    }
}
