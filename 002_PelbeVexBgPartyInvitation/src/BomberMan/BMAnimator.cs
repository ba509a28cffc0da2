/*
 * Drives a BMElement over a timed interval by handing each frame's elapsed time to that element's
 * Animate method. The first and last frame hooks do nothing. The nested factory builds every
 * instance through CreateInstance, so the "bmelement" parameter exists before it is parsed from
 * XML or pointed at a dummy element. The animator reads and writes only that parameter.
 */
namespace PelbeVex.BgPartyInvitation.BomberMan
{
  using System.Xml;

  using OgreDotNet;

  using DemoSystem.Core.Animators;
  using DemoSystem.Core.Repositories;
  using DemoSystem.Core.Parameters;
  using DemoSystem.Core.Parameters.Types;
  using DemoSystem.Core.Elements.Resources;
  using DemoSystem.Core.Elements;

  public class BMAnimator : Interval
  {
    private ElementParameter bmelement;
    public ElementParameter BMElement
    {
      get { return bmelement; }
      set { bmelement = value; }
    }

    public override void AnimateFirstFrame(float Time, Root ogreRoot, SceneManager ogreSceneMgr)
    {
    }

    public override void animateLastFrame(float Time, Root ogreRoot, SceneManager ogreSceneMgr)
    {
    }

    protected override void AnimateFrame(float sequenceTime, float frameTime, Root ogreRoot, SceneManager ogreSceneMgr)
    {
      // The cast throws if the parameter's Element is not a BMElement. The element has to be
      // linked or assigned before the first frame.
      BMElement bmel = (BMElement)bmelement.Element;
      // Only the frame time is passed on. Sequence time is ignored, so motion depends only on the
      // sum of frame times.
      bmel.Animate(frameTime);
    }

    protected override void linkElementParameters(ElementsRepository elementsRepository, SequencesRepository sequenceRepository)
    {
      // Resolves the parsed reference to the element held in the repository. AnimateFrame then
      // reads that element.
      bmelement.LinkToElement(elementsRepository);
    }


    public class BMAnimatorFactory : IntervalFactory
    {
        protected override Interval createIntervalAnimator(XmlNode xmlData)
        {
            // Going through CreateInstance gives a non-null parameter to parse into.
            BMAnimator anim = (BMAnimator)CreateInstance();
            anim.bmelement.Parse(xmlData);
            return anim;

        }

        protected override string SerializeInterval(Interval interval)
        {
            BMAnimator anim = (BMAnimator)interval;
            return anim.bmelement.Serialize();
        }

        public override Interval CreateNewInterval(ElementsRepository elementsRepository)
        {
            BMAnimator anim = (BMAnimator)CreateInstance();

            // A new interval from the editor points at the repository's placeholder BMElement
            // until a real one is chosen.
            anim.bmelement.Element = elementsRepository.GetDummyElement(typeof(BMElement));
            return anim;

        }

        public override string GetAnimatorTagName()
        {
            // This XML tag marks this animator in sequence files.
            return "bg_animate_bombermans";
        }

        public override Animator CreateInstance()
        {
            BMAnimator anim = new BMAnimator();
            anim.bmelement = new DemoSystem.Core.Parameters.Types.ElementParameter("bmelement", true);
            return anim;

        }
    }
  }

}
