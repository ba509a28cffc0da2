/*
 * Interval animator that switches a compositor resource on for the span of its interval and off
 * again at its end. The nested factory builds instances in two ways: from an XML node, by parsing
 * a required "compositor" element reference, or blank for editing, by pointing that reference at
 * the repository's dummy "compositor" element. It also serializes the reference back to XML.
 * Before playback, linkElementParameters resolves the reference against the elements repository,
 * so the first-frame and last-frame hooks can cast it to CompositorElement and call its
 * setEnabled. Per-frame animation does nothing, because the compositor simply stays enabled
 * between those two hooks.
 */
using System.Xml;

using PelbeVex.DemoSystem.Core.Parameters.Types;
using PelbeVex.DemoSystem.Core.Elements.Resources;
using PelbeVex.DemoSystem.Core.Repositories;

namespace PelbeVex.DemoSystem.Core.Animators.Intervals {
    public class ExecuteCompositor : Interval {

        public class ExecuteCompositorFactory : Interval.IntervalFactory {
            protected override Interval createIntervalAnimator(System.Xml.XmlNode xmlData) {
                // CreateInstance returns a new ExecuteCompositor, so this cast holds. The
                // parameter is created here because a fresh instance starts with none.
                ExecuteCompositor mesh = (ExecuteCompositor) CreateInstance();
                mesh.compositor = new ElementParameter("compositor", true);
                mesh.compositor.Parse(xmlData);
                return mesh;
            }

            public override string GetAnimatorTagName() {
                return "executecompositor";
            }

            protected override string SerializeInterval(Interval inter) {
                ExecuteCompositor mesh = (ExecuteCompositor)inter;
                return mesh.compositor.Serialize();
            }

            public override Interval CreateNewInterval(ElementsRepository elementRespository) {
                ExecuteCompositor mesh = (ExecuteCompositor) CreateInstance();

                mesh.compositor = new ElementParameter("compositor", true);
                mesh.compositor.Element = elementRespository.GetDummyElement("compositor");

                return mesh;
            }

            public override Animator CreateInstance() {
                return new ExecuteCompositor();
            }
        }

        private ElementParameter compositor;

        /// <summary>
        /// Browsable together with the element-parameter converter makes the reference editable as
        /// text in a property grid.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.TypeConverterAttribute("PelbeVex.DemoSystem.Core.Parameters.ElementParameterConverter")]
        public ElementParameter Compositor {
            get { return compositor; }
            set { compositor = value; }
        }

        protected override void AnimateFrame(float SequenceTime, float frameTime, OgreDotNet.Root ogreRoot, OgreDotNet.SceneManager ogreSceneMgr) {
            
        }

        /// <summary>
        /// This must run before the first frame; otherwise compositor.Element is not the resolved
        /// CompositorElement that the hooks cast to.
        /// </summary>
        protected override void linkElementParameters(ElementsRepository elementsRepository, SequencesRepository sequenceRepository) {
            compositor.LinkToElement(elementsRepository);
        }

        public override void AnimateFirstFrame(float Time, OgreDotNet.Root ogreRoot, OgreDotNet.SceneManager ogreSceneMgr) {
            // The cast throws InvalidCastException if the reference names an element of another
            // kind.
            CompositorElement compo = (CompositorElement)compositor.Element;
            compo.setEnabled(true);
        }

        public override void animateLastFrame(float Time, OgreDotNet.Root ogreRoot, OgreDotNet.SceneManager ogreSceneMgr) {
            CompositorElement compo = (CompositorElement)compositor.Element;
            compo.setEnabled(false);
        }

    }
}
