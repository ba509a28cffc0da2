using System;
using System.Collections.Generic;
using System.Xml;
using PelbeVex.DemoSystem.Core.Animators;
using PelbeVex.DemoSystem.Core.Repositories;
using OgreDotNet;
using PelbeVex.DemoSystem.Core.Elements;
using PelbeVex.DemoSystem.Core.Managers;
using PelbeVex.DemoSystem.Serialization;

namespace PelbeVex.DemoSystem.Core.Sequences
{
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using PelbeVex.DemoSystem.Core.Elements.Demo;

    /// <summary>
    /// A sequence is an Action over time.
    /// It encapsulates a list of animator that describe this action
    /// </summary>
    /// 
    public sealed class Sequence
    {
        List<Animator> Animators; //list of animator involved in the sequence
        TimeProviderElement timeProviderElement;
        float offSetTime;

        public float OffSetTime
        {
            get { return offSetTime; }
        }

        string timeProviderId = "";
        string id = "";

        public string Id
        {
            get
            {
                return id;
            }
        }

        /// <summary>
        /// Constructor : responsible for creating the Animators in the list
        /// </summary>
        /// <param name="xmlData">The xml data for this sequence</param>
        /// <param name="elmRepository">The elements repository for this project</param>
        public Sequence(XmlNode xmlData, ElementsRepository elmRepository)
        {
            // The id attribute, the time provider and both offset parameters must exist. A missing
            // one throws here.
            Animators = new List<Animator>();
            //obtain sequence id from the xml data
            id = xmlData.Attributes["id"].Value;
            //Get the timeprovider id
            timeProviderId = XmlUtils.GetParameter("timeprovider", xmlData);
            //Fetch the time provider from the Elements repository
            timeProviderElement = (TimeProviderElement)elmRepository.GetElement(timeProviderId);

            string offsetminsStr = XmlUtils.GetParameter("offsetmins", xmlData);
            string offsetsecsStr = XmlUtils.GetParameter("offsetsecs", xmlData);
            // Offset in seconds, e.g. offsetmins 2 and offsetsecs 3.5 give 123.5. Both are floats,
            // as the editor's SequenceController writes them.
            offSetTime = XmlUtils.floatParse(offsetminsStr) * 60 + XmlUtils.floatParse(offsetsecsStr);

            //Get the animator children node
            XmlNode animatorNodeChildren = xmlData.SelectSingleNode("child::animators");

            //For each child node in the list create the animator and insert it in the list
            foreach (XmlNode childNode in animatorNodeChildren.ChildNodes)
            {
                // XML comments are skipped. Every other child's tag name selects the animator
                // factory.
                if (childNode.Name != "#comment")
                {
                    IAnimatorFactory aFactory = AnimatorFactoriesManager.Instance().GetFactory(childNode.Name);
                    Animator anim = aFactory.CreateAnimator(childNode);
                    Animators.Add(anim);
                }
            }
        }

        /// <summary>
        /// Executes the sequence for this frame. Involves a basic management of time.
        /// The elapsed running time is passed to the time provider to obtain the elapsed demo time.
        /// The animators are the executed for the obtained demo time
        /// </summary>
        /// <param name="timeElapsedSinceLastFrame">The running time in seconds since last time</param>
        /// <param name="ogreRoot">The ogre root</param>
        /// <param name="ogreSceneManager">The ogre scene manager</param>
        public void Execute(float timeElapsedSinceLastFrame, Root ogreRoot, SceneManager ogreSceneManager)
        {
            //compute the demo time for this fram
            float deltaT = timeProviderElement.ComputeTime(timeElapsedSinceLastFrame);
            // Demo time comes from the sequence's time provider, not wall time. It accumulates
            // from 0 and is passed to every animator together with this frame's delta.
            seqElapsedTime += deltaT;
            //execute each animator at this instant
            foreach (Animator anim in Animators)
            {
                anim.Animate(seqElapsedTime, deltaT, ogreRoot, ogreSceneManager);
            }
        }

        /// <summary>
        /// Links the animators after elements were deserialized
        /// </summary>
        /// <param name="elementsRepository"></param>
        /// <param name="sequencesRepository"></param>
        public void Link(ElementsRepository elementsRepository, SequencesRepository sequencesRepository)
        {
            foreach (Animator anim in Animators)
            {
                anim.LinkElements(elementsRepository, sequencesRepository);
            }

        }

        /// <summary>
        /// Termination method executed after the last snapshot has been evaluated
        /// </summary>
        /// <param name="Time"></param>
        /// <param name="ogreRoot"></param>
        /// <param name="ogreSceneMgr"></param>
        public void ExecuteLastFrame(float Time, Root ogreRoot, SceneManager ogreSceneMgr)
        {
            // Only Interval animators take part in the final frame; the others are left as they
            // are.
            foreach (Animator anim in Animators)
            {
                if(typeof(Interval).IsInstanceOfType(anim))
                {
                    Interval inter = (Interval) anim;
                    inter.AnimateLastFrame(Time, ogreRoot, ogreSceneMgr);
                }
            }
        }
        float seqElapsedTime;
    }
}
