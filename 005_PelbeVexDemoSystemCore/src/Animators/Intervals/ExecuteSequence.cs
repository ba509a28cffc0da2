/*
 * Interval animator that plays another sequence, found by name, inside its own time span. The
 * factory parses a required "sequence" parameter from XML or, for a new interval, sets the name
 * "dummy_sequence"; serialization writes that parameter back. linkElementParameters looks the name
 * up in the sequences repository and keeps the resolved Sequence. Each frame then forwards the
 * frame time to it, and when the interval ends it calls the sequence's last-frame handler. If
 * linking was skipped, every hook does nothing.
 */
using OgreDotNet;

using System.Xml;

using PelbeVex.DemoSystem.Core.Sequences;
using PelbeVex.DemoSystem.Core.Repositories;
using PelbeVex.DemoSystem.Core.Parameters.Types;

namespace PelbeVex.DemoSystem.Core.Animators.Intervals {
    public class ExecuteSequence : Interval {
        public class ExecuteSequenceFactory : Interval.IntervalFactory {
            protected override Interval createIntervalAnimator(System.Xml.XmlNode xmlData) {
                ExecuteSequence mesh = (ExecuteSequence) CreateInstance();
                mesh.sequence = new SequenceParameter("sequence",true);
                mesh.sequence.Parse(xmlData);
                return mesh;
            }

            public override string GetAnimatorTagName() {
                return "executesequence";
            }

            protected override string SerializeInterval(Interval inter) {
                ExecuteSequence mesh = (ExecuteSequence)inter;
                return mesh.Sequence.Serialize();
            }

            public override Interval CreateNewInterval(ElementsRepository elementRespository) {
                ExecuteSequence mesh = (ExecuteSequence) CreateInstance();

                mesh.sequence = new SequenceParameter("sequence", true);
                mesh.sequence.Set("dummy_sequence");

                return mesh;
            }

            public override Animator CreateInstance() {
                return new ExecuteSequence();
            }
        }

        /// <summary>
        /// Resolved at link time and null until then; every hook checks it before use.
        /// </summary>
        private Sequence sequenceObject;
        private SequenceParameter sequence;

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.TypeConverterAttribute("PelbeVex.DemoSystem.Core.Parameters.AnimatableParameterConverter")]
        public SequenceParameter Sequence {
            get { return sequence; }
            set { sequence = value; }
        }

        /// <summary>
        /// Only frameTime reaches the nested sequence; SequenceTime is not used here.
        /// </summary>
        protected override void AnimateFrame(float SequenceTime, float frameTime, Root ogreRoot, SceneManager ogreSceneMgr) {
            if ( sequenceObject != null )
                sequenceObject.Execute(frameTime,ogreRoot,ogreSceneMgr);
        }

        protected override void linkElementParameters(ElementsRepository elementsRepository, SequencesRepository sequenceRepository) {
            // A null repository leaves sequenceObject unchanged, so any earlier link result is
            // kept.
            if ( sequenceRepository != null ) 
                sequenceObject = sequenceRepository.GetSequence((string)sequence.Get());
        }

        /// <summary>
        /// There is no start action: the nested sequence is driven only from AnimateFrame and
        /// animateLastFrame.
        /// </summary>
        public override void AnimateFirstFrame(float Time, OgreDotNet.Root ogreRoot, OgreDotNet.SceneManager ogreSceneMgr) {
        }

        public override void animateLastFrame(float Time, OgreDotNet.Root ogreRoot, OgreDotNet.SceneManager ogreSceneMgr) {
            // Lets the nested sequence apply its own final frame when this interval ends.
            if ( sequenceObject != null )
                sequenceObject.ExecuteLastFrame(Time,ogreRoot,ogreSceneMgr);
        }

    }
}
