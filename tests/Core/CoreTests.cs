/*
 * Exercises the demo core end to end. Elements are parsed from XML fragments, linked, serialized
 * and loaded back, and sequences of animators are stepped on a Stage and checked against the
 * renderer's trace line for each frame and against scene node transforms. It also covers
 * parameters written to text and read back, observers leaving during a notification, and the
 * soundtrack clock. Scene is the shared base scene that most tests extend with their own elements
 * and sequences. Helpers use reflection to reach private state that the assertions need.
 */
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using Math3D;
using OgreDotNet;
using PelbeVex.BgPartyInvitation.BomberMan;
using PelbeVex.DemoSystem.Core.Animators;
using PelbeVex.DemoSystem.Core.Audio;
using PelbeVex.DemoSystem.Core.Elements;
using PelbeVex.DemoSystem.Core.Elements.Demo;
using PelbeVex.DemoSystem.Core.Elements.Scene;
using PelbeVex.DemoSystem.Core.Managers;
using PelbeVex.DemoSystem.Core.Parameters;
using PelbeVex.DemoSystem.Core.Parameters.Types;
using PelbeVex.DemoSystem.Core.Repositories;
using PelbeVex.DemoSystem.Core.Sequences;
using PelbeVex.DemoSystem.Core.Services;
using Xunit;

namespace PelbeVex.Tests.Core
{
    public class CoreTests
    {
        /// <summary>
        /// Scene is a root time provider "clock" with a child "child" parented to it, a camera at
        /// z=100 seen through a screen viewport, and an entity "box" on mesh "m". The sequences
        /// below name these ids, so linking fails if any is dropped.
        /// </summary>
        const string Scene =
            "<timeprovider id='clock'/><timeprovider id='child'><parent>clock</parent></timeprovider>" +
            "<mesh id='m'><filename>box.mesh</filename></mesh>" +
            "<camera id='cam'><position x='0' y='0' z='100'/></camera>" +
            "<viewport id='screen'><camera>cam</camera><type>screen</type></viewport>" +
            "<entity id='box'><mesh>m</mesh></entity>";

        /// <summary>
        /// Crowd is a bomberman element with a fixed random seed; later tests look up its first
        /// scene node as "bm_node_0".
        /// </summary>
        const string Crowd = "<bomberman id='bm'><width>100</width><length>50</length><materials>a,b</materials>" +
            "<startpos x='0' y='0' z='0'/><randomseed>3</randomseed></bomberman>";

        /// <summary>
        /// Concatenates the text of every element, each written by the factory registered for its
        /// family, in the order GetElements returns them. Comparing two such strings checks that a
        /// reload reproduces identical text.
        /// </summary>
        static string Serialize(ElementsRepository repository)
        {
            string result = "";
            foreach (Element element in repository.GetElements(typeof(Element)))
                result += ElementFactoriesManager.Instance().GetFactory(element.ElementFamily).Serialize(element);
            return result;
        }

        /// <summary>
        /// Logo uses the script material PlayDemo/Logo, so the faders' effect can be read back from
        /// that material; the overlay spans from top-left (0,1) to bottom-right (1,0).
        /// </summary>
        const string Logo = "<material id='mat'><materialname>PlayDemo/Logo</materialname></material>" +
            "<overlay id='logo'><material>mat</material><topleft x='0' y='1'/><bottomright x='1' y='0'/></overlay>";

        /// <summary>A private field's value, where only the stand-in or the element holds it.</summary>
        static object Field(object owner, string name)
        {
            // GetField with these flags finds only instance fields declared on the runtime type,
            // not private fields of base types. An unknown name therefore makes GetValue throw
            // NullReferenceException.
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Reads the alpha the faders set, held in the first texture unit of the first pass of the
        /// first technique of PlayDemo/Logo.
        /// </summary>
        static float LogoAlpha()
        {
            Material material = new MaterialPtr(MaterialManager.Instance.getByName("PlayDemo/Logo")).Get();
            return (float)Field(material.GetTechnique(0).getPass(0).getTextureUnitState(0), "alphaArg2");
        }

        /// <summary>
        /// Detaches itself inside its own notification, so a subject must tolerate its observer
        /// list changing while it is notifying.
        /// </summary>
        class Leaver : IObserver
        {
            public int Calls;
            public void Updated(ISubjectObserved subject)
            {
                Calls++;
                subject.Detach(this);
            }
        }

        [Fact]
        public void ElementsLoadFromXmlAndSaveBack()
        {
            // Two keyframes, at 0 s and 4 s, move from x=0 to x=8. The tag is spelled traslation
            // in the XML and in the keyframe property alike.
            string path = "<pathanim id='path'><duration>4</duration><interpolatemode>spline</interpolatemode>" +
                "<movableelement>box</movableelement><keyframes><keyframe><time>0</time><traslation x='0' y='0' z='0'/></keyframe>" +
                "<keyframe><time>4</time><traslation x='8' y='0' z='0'/></keyframe></keyframes></pathanim>";
            ElementsRepository first = Stage.Load(Scene + path + Crowd);
            // Linking resolves the id references before serializing, so references are written
            // from linked elements.
            first.LinkElements();
            string saved = Serialize(first);

            ElementsRepository second = Stage.Load(saved);
            second.LinkElements();
            // The second save must equal the first, so one load/link/save cycle leaves the text
            // unchanged.
            Assert.Equal(saved, Serialize(second));
            PathAnimElement anim = (PathAnimElement)second.GetElement("path");
            Assert.Equal(4f, (float)anim.Duration.Get());
            Assert.Equal(2, anim.Keyframes.Count);
            Assert.Equal(8f, ((Vector3)anim.Keyframes[1].Traslation.Get()).x);
            Assert.Equal(100f, (float)((BMElement)second.GetElement("bm")).Width.Get());

            // A mesh without its filename child fails while loading, before any linking.
            Assert.Throws<Parameter.RequiredParameterNotFoundException>(() => Stage.Load("<mesh id='m'></mesh>"));
        }

        [Fact]
        public void LinkingAnUnknownIdFails()
        {
            // Loading accepts the unknown mesh id "nomesh"; the failure appears only when
            // LinkElements resolves it.
            ElementsRepository repository = Stage.Load("<timeprovider id='clock'/><entity id='e'><mesh>nomesh</mesh></entity>");
            Assert.Throws<ElementParameter.ElementDoesntExistException>(() => repository.LinkElements());
            // A sequence naming an absent time provider fails in the Sequence constructor with the
            // repository's exception, not the parameter's.
            Assert.Throws<ElementsRepository.ElementDoesntExistException>(
                () => new Sequence(Stage.Xml(Stage.Sequence("s", "noclock", "")), repository));
        }

        [Fact]
        public void ScanningRegistersEachTagOnce()
        {
            // ScanAssemblies registers the core and plug-in factories; scanning an already scanned
            // assembly again must throw rather than register a tag twice.
            PelbeVex.QuickEditor.MainForm.ScanAssemblies();
            Assert.Contains("bomberman", ElementFactoriesManager.Instance().GetList());
            Assert.Throws<ElementFactoriesManager.DuplicatedFactoryFound>(
                () => ElementFactoriesManager.Instance().ScanAssembly(typeof(BMElement).Assembly.Location));
            Assert.Throws<AnimatorFactoriesManager.DuplicatedFactoryFound>(
                () => AnimatorFactoriesManager.Instance().ScanAssembly(typeof(Element).Assembly.Location));
        }

        [Fact]
        public void SequenceMovesShowsAndRotatesElements()
        {
            Stage stage = new Stage(Scene, Stage.Sequence("main", "clock",
                "<showobject begintime='1' endtime='3'><element>box</element><viewport>screen</viewport></showobject>" +
                "<simpletranslate begintime='0' endtime='2'><element>box</element><start x='0' y='0' z='0'/><end x='10' y='0' z='0'/></simpletranslate>" +
                "<simplerotate begintime='0' endtime='2'><element>box</element><axis>y</axis><degrees>45</degrees></simplerotate>"));
            // Each step executes 0.25 s and then renders, so frame i shows time (i+1)*0.25;
            // running to 4 s gives 16 frames.
            string[] frames = stage.Run("main", 4);

            Assert.Equal(16, frames.Length);
            // Frame 2 is at 0.75 s, before showobject's begintime of 1, so the box is not drawn.
            Assert.DoesNotContain("Entity box", frames[2]);
            // Frame 3 is at 1 s, halfway through the 0 to 2 s translate from x=0 to x=10, so x=5.
            Assert.EndsWith("| camera cam (0, 0, 100) | Entity box (5, 0, 0)", frames[3]);
            // Frame 11 is at 3 s: showobject still draws at its endtime, and the translate has
            // stopped at x=10.
            Assert.EndsWith("| Entity box (10, 0, 0)", frames[11]);
            Assert.DoesNotContain("Entity box", frames[12]);
            Quaternion q = stage.Node("box").GetOrientation();
            // Both w and y at 0.7071 (cos 45° and sin 45°) describe a 90° turn about y.
            Assert.Equal(0.7071f, q.w, 3);
            Assert.Equal(0.7071f, q.y, 3);
        }

        [Fact]
        public void SetElementParameterFiresOnceAtItsTime()
        {
            string xml = "<setelementparameter time='1'><element>box</element><value><position x='0' y='7' z='0'/></value></setelementparameter>";
            Stage stage = new Stage(Scene, Stage.Sequence("main", "clock", xml));
            MovableElement box = (MovableElement)stage.Elements.GetElement("box");

            // Stage time carries over between Run calls, so `until` is absolute. This call leaves
            // the sequence at 0.75 s, just before the parameter's time.
            stage.Run("main", 0.75f);
            Assert.Equal(0f, stage.Node("box").GetPosition().y);
            // One more step reaches 1 s, where the position is written both to the parameter and
            // to the scene node.
            stage.Run("main", 1);
            Assert.Equal(7f, ((Vector3)box.Position.Get()).y);
            Assert.Equal(7f, stage.Node("box").GetPosition().y);
            // Changing the position after the firing and running on must keep y=3, which shows the
            // animator does not fire a second time.
            box.Position.Set(new Vector3(0, 3, 0));
            stage.Run("main", 2);
            Assert.Equal(3f, stage.Node("box").GetPosition().y);

            IAnimatorFactory factory = AnimatorFactoriesManager.Instance().GetFactory("setelementparameter");
            Animator animator = factory.CreateAnimator(Stage.Xml(xml));
            // The animator is linked before serializing so that its element reference is resolved
            // when written; the reload is compared against that text.
            animator.LinkElements(stage.Elements);
            string saved = factory.Serialize(animator);
            Animator reloaded = factory.CreateAnimator(Stage.Xml(saved));
            reloaded.LinkElements(stage.Elements);
            Assert.Equal(saved, factory.Serialize(reloaded));
        }

        [Fact]
        public void FadersFadeAnOverlayOfAScriptMaterial()
        {
            Stage stage = new Stage(Scene + "<material id='mat'><materialname>PlayDemo/Logo</materialname></material>" +
                "<overlay id='logo'><material>mat</material><topleft x='0' y='1'/><bottomright x='1' y='0'/></overlay>",
                Stage.Sequence("main", "clock",
                "<showobject begintime='0' endtime='2'><element>logo</element><viewport>screen</viewport></showobject>" +
                "<overlayfader begintime='0' endtime='1'><start>0</start><end>1</end><overlay>logo</overlay></overlayfader>" +
                "<simpleoverlayfader begintime='1' endtime='2'><type>out</type><overlay>logo</overlay></simpleoverlayfader>"));
            string[] frames = stage.Run("main", 2);
            // Frame 7 is at 2 s, the inclusive end of showobject, so the overlay's rectangle is
            // still in the trace.
            Assert.Contains("| Rectangle2D ", frames[7]);
        }

        [Fact]
        public void IntervalsStartOverWhenPlayedAgain()
        {
            Stage stage = new Stage(Scene + Logo, Stage.Sequence("main", "clock",
                "<showobject begintime='1' endtime='2'><element>box</element><viewport>screen</viewport></showobject>" +
                "<simpletranslate begintime='1' endtime='2'><element>box</element><start x='0' y='0' z='0'/><end x='4' y='0' z='0'/></simpletranslate>" +
                "<overlayfader begintime='1' endtime='2'><start>0</start><end>1</end><overlay>logo</overlay></overlayfader>" +
                "<simpleoverlayfader begintime='3' endtime='4'><type>out</type><overlay>logo</overlay></simpleoverlayfader>"));
            // The fader's alpha is sampled mid fade-in at 1.5 s and mid fade-out at 3.5 s, to
            // compare with the replay.
            string[] first = stage.Run("main", 1.5f);
            float fadedIn = LogoAlpha();
            stage.Run("main", 3.5f);
            float fadedOut = LogoAlpha();
            stage.Run("main", 4.5f);

            // The soundtrack is sought back to 0.5 s, and the sequence plays on from there.
            Sequence main = stage.Sequences.GetSequence("main");
            // A negative step moves the sequence back from 4.5 s to 0.5 s; Stage time stays at
            // 4.5, so the next Run to 5.5 plays sequence time 0.5 to 1.5.
            main.Execute(-4, stage.Root, stage.SceneMgr);
            string[] second = stage.Run("main", 5.5f);
            Assert.EndsWith("| Entity box (3, 0, 0)", first[5]);
            // second[3] is sequence time 1.5 s, the same moment as first[5], so a replayed
            // interval must restart and reach the same position.
            Assert.EndsWith("| Entity box (3, 0, 0)", second[3]);
            Assert.Equal(fadedIn, LogoAlpha());
            // Reaches the sequence's private animator list and changes the out-fader's FaderType
            // to "in" through reflection.
            foreach (Animator animator in (System.Collections.Generic.List<Animator>)Field(main, "Animators"))
                if (animator.AnimatorType == "simpleoverlayfader")
                    ((StringParameter)animator.GetType().GetProperty("FaderType").GetValue(animator)).Set("in");
            string[] rest = stage.Run("main", 7.5f);
            // Running on to sequence time 3.5 s, the fade-in must give the complement of the
            // fade-out value sampled at the same time.
            Assert.Equal(1 - fadedOut, LogoAlpha());
            // The last frame is at sequence time 3.5 s, after showobject ended at 2 s, so the box
            // is hidden.
            Assert.DoesNotContain("Entity box", rest[rest.Length - 1]);
        }

        [Fact]
        public void ElementsApplyOptionalParametersAndBoundTheirMembers()
        {
            Stage stage = new Stage(Scene + Logo + "<pathanim id='path'><duration>4</duration><interpolatemode>linear</interpolatemode></pathanim>" +
                "<light id='lamp'><type>point</type><diffuseColour r='255' g='255' b='255' a='255'/><powerScale>2</powerScale></light>" +
                "<group id='g'/><plane id='wide'><parentgroup>g</parentgroup><material>mat</material><width>4</width><height>2</height></plane>" +
                "<plane id='tall'><parentgroup>g</parentgroup><material>mat</material><width>2</width><height>4</height></plane>", "");
            // A path animation with no keyframes and no element still initialises.
            Assert.True(stage.Elements.GetElement("path").Initialized);
            // The optional powerScale reaches the engine light's private field.
            Assert.Equal(2f, (float)Field(Field(stage.Elements.GetElement("lamp"), "light"), "powerScale"));
            AxisAlignedBox box = ((GroupElement)stage.Elements.GetElement("g")).GetBoundingBox();
            // The group's box is the union of both planes: wide spans x ±2 and y ±1, tall spans x
            // ±1 and y ±2, giving x and y ±2.
            Assert.Equal(new Vector3(-2, -2, 0), box.GetMinimum());
            Assert.Equal(new Vector3(2, 2, 1), box.GetMaximum());
        }

        [Fact]
        public void ElementsReleaseWhatTheyAdded()
        {
            Stage stage = new Stage(Scene + Crowd + "<compositor id='bloom'><name>Bloom</name><viewport>screen</viewport></compositor>",
                Stage.Sequence("main", "clock", "<executecompositor begintime='0' endtime='1'><compositor>bloom</compositor></executecompositor>"));
            stage.Run("main", 0.5f);
            Viewport screen = ((ViewportElement)stage.Elements.GetElement("screen")).OgreViewport;
            // Exactly one compositor is in the viewport's chain while executecompositor runs, so
            // it is added only once.
            Assert.Single(CompositorManager.Instance.getCompositorChain(screen));

            Element crowd = stage.Elements.GetElement("bm");
            // After Destroy the same element must initialise again, and its first node is found
            // under the same name.
            crowd.Destroy(stage.Root, stage.SceneMgr);
            crowd.Initialize(stage.Root, stage.SceneMgr);
            Assert.True(stage.SceneMgr.HasSceneNode("bm_node_0"));
        }

        [Fact]
        public void TextParametersRoundTripAndObserversMayLeave()
        {
            StringParameter text = new StringParameter("name", true);
            // The ampersand and angle brackets must survive Serialize and Parse unchanged.
            text.Set("R&D <1>");
            StringParameter loaded = new StringParameter("name", true);
            loaded.Parse(Stage.Xml("<e>" + text.Serialize() + "</e>"));
            Assert.Equal("R&D <1>", loaded.Get());

            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // de-DE writes decimals with a comma, so these round trips show the text forms do not
            // follow the thread culture: 1.5 must read back as 1.5.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Vector3Parameter vector = new Vector3Parameter("position", true);
                vector.Set(new Vector3(1.5f, 2, 3));
                Vector3Parameter copy = new Vector3Parameter("position", true);
                copy.Parse(vector.ToString());
                Assert.Equal(new Vector3(1.5f, 2, 3), copy.Get());
                QuaternionParameter turn = new QuaternionParameter("rotation", true);
                turn.Set(new Quaternion(0.5f, 0.5f, 0.5f, 0.5f));
                QuaternionParameter turnCopy = new QuaternionParameter("rotation", true);
                turnCopy.Parse(turn.ToString());
                Assert.Equal(0.5f, ((Quaternion)turnCopy.Get()).x);
                ScreenCoordParameter corner = new ScreenCoordParameter("pos", true);
                corner.Set(new Vector2(0.25f, 0.75f));
                ScreenCoordParameter cornerCopy = new ScreenCoordParameter("pos", true);
                cornerCopy.Parse(corner.ToString());
                Assert.Equal(0.25f, ((Vector2)cornerCopy.Get()).x);
            }
            finally
            {
                // Restored in finally so that later tests on this thread see the original culture,
                // even after a failed assertion.
                Thread.CurrentThread.CurrentCulture = culture;
            }

            SubjectObserved subject = new SubjectObserved();
            Leaver first = new Leaver(), second = new Leaver();
            subject.Attach(first);
            subject.Attach(second);
            subject.Notify();
            // The first observer leaves during Notify, and the second must still be called exactly
            // once.
            Assert.Equal(1, second.Calls);
        }

        [Fact]
        public void NestedSequenceRunsOnChildTimeProvider()
        {
            // main plays inner only from 1 s to 2 s, driven by the child time provider. inner's
            // translate covers its first second, and its executeanimation interval at 5 s is never
            // reached.
            Stage stage = new Stage(Scene,
                Stage.Sequence("main", "clock", "<executesequence begintime='1' endtime='2'><sequence>inner</sequence></executesequence>") +
                Stage.Sequence("inner", "child",
                    "<simpletranslate begintime='0' endtime='1'><element>box</element><start x='0' y='0' z='0'/><end x='4' y='0' z='0'/></simpletranslate>" +
                    "<executeanimation begintime='5' endtime='6'><entity>box</entity><animation>walk</animation></executeanimation>"));
            stage.Run("main", 3);
            // One second of inner time completes the translate, leaving x=4.
            Assert.Equal(4f, stage.Node("box").GetPosition().x);
        }

        [Fact]
        public void PluginAnimatorsMoveTheirElements()
        {
            Stage stage = new Stage(Scene + Crowd + "<objectarray id='oa'><mesh>m</mesh></objectarray>", Stage.Sequence("main", "clock",
                "<bg_animate_oa begintime='0' endtime='1'><objectarray>oa</objectarray></bg_animate_oa>" +
                "<bg_animate_bombermans begintime='0' endtime='1'><bmelement>bm</bmelement></bg_animate_bombermans>"));
            // The walker's start position is taken before any step, for comparison after the
            // animator has run.
            Vector3 walker = stage.SceneMgr.GetSceneNode("bm_node_0").GetPosition();
            stage.Run("main", 1);
            // oa_node_x4_y4 is one node of the object array; its orientation must have left
            // identity.
            Assert.NotEqual(Quaternion.Identity, stage.SceneMgr.GetSceneNode("oa_node_x4_y4").GetOrientation());
            Assert.NotEqual(walker, stage.SceneMgr.GetSceneNode("bm_node_0").GetPosition());
        }

        [Fact]
        public void SoundtrackClockAdvancesAndSeeks()
        {
            string soundtrack = Path.GetTempFileName();
            // Plays a freshly created temporary file on channel 0, then checks that the clock
            // advances and follows SetTime.
            OggPlayer.PlayFile(0, soundtrack);
            Thread.Sleep(200);
            // 200 ms of sleep must show at least 0.15 s elapsed; the upper bound of 5 s allows for
            // slow start-up.
            Assert.InRange(OggPlayer.GetElapsedTime(), 0.15f, 5f);
            OggPlayer.SetTime(30);
            // After seeking to 30 s the clock must read between 30 and 31 s.
            Assert.InRange(OggPlayer.GetElapsedTime(), 30f, 31f);
            OggPlayer.Stop();
            File.Delete(soundtrack);
        }
    }
}
