/*
 * Drives an ObjectArray over a timed interval by forwarding each frame's elapsed time to the
 * element's Animate method. The first and last frame hooks are empty. The nested factory creates
 * the "objectarray" element parameter in CreateInstance, then either parses it from the interval's
 * XML or points it at the repository's placeholder ObjectArray. That parameter is all that gets
 * serialized.
 */
namespace PelbeVex.BgPartyInvitation.ObjectArray
{
  using System.Xml;

  using OgreDotNet;

  using DemoSystem.Core.Animators;
  using DemoSystem.Core.Repositories;
  using DemoSystem.Core.Parameters;
  using DemoSystem.Core.Parameters.Types;
  using DemoSystem.Core.Elements.Resources;
  using DemoSystem.Core.Elements;

  public class OAAnimator : Interval
  {
    private ElementParameter oaElement;
    public ElementParameter OAElement
    {
      get { return oaElement; }
      set { oaElement = value; }
    }

    public override void AnimateFirstFrame(float Time, Root ogreRoot, SceneManager ogreSceneMgr)
    {
    }

    public override void animateLastFrame(float Time, Root ogreRoot, SceneManager ogreSceneMgr)
    {
    }

    protected override void AnimateFrame(float sequenceTime, float frameTime, Root ogreRoot, SceneManager ogreSceneMgr)
    {
      // Throws if the linked element is not an ObjectArray. The parameter has to be linked or set
      // before frames run.
      ObjectArray oael = (ObjectArray)oaElement.Element;
      // Sequence time is unused. Rotation accumulates from frame times alone.
      oael.Animate(frameTime);
    }

    protected override void linkElementParameters(ElementsRepository elementsRepository, SequencesRepository sequenceRepository)
    {
      // Swaps the parsed reference for the live element from the repository.
      oaElement.LinkToElement(elementsRepository);
    }


    public class OAAnimatorFactory : IntervalFactory
    {
        protected override Interval createIntervalAnimator(XmlNode xmlData)
        {
            // CreateInstance guarantees the parameter object exists before Parse fills it.
            OAAnimator anim = (OAAnimator)CreateInstance();
            anim.oaElement.Parse(xmlData);
            return anim;

        }

        protected override string SerializeInterval(Interval interval)
        {
            OAAnimator anim = (OAAnimator)interval;
            return anim.oaElement.Serialize();
        }

        public override Interval CreateNewInterval(ElementsRepository elementsRepository)
        {
            OAAnimator anim = (OAAnimator)CreateInstance();

            // A new interval starts out bound to a placeholder element of the right type.
            anim.oaElement.Element = elementsRepository.GetDummyElement(typeof(ObjectArray));
            return anim;

        }

        public override string GetAnimatorTagName()
        {
            // Tag name that identifies this animator in sequence XML.
            return "bg_animate_oa";
        }

        public override Animator CreateInstance()
        {
            OAAnimator anim = new OAAnimator();
            anim.oaElement = new DemoSystem.Core.Parameters.Types.ElementParameter("objectarray", true);
            return anim;

        }
    }
  }

}
