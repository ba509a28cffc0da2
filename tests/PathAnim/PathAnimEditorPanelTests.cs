/*
 * Exercises the path-animation editor panel end to end: a project gets a camera and then a path
 * animation, and the panel made by the "pathanim" factory is shown in a form. Tests drive the
 * panel's views and text boxes by invoking Control's protected event methods through reflection.
 * They then read the results from the path's key frames, from a save-and-reload round trip, or
 * from a preview context fed the messages the player bar queues. The fields project, path and
 * panel are shared by the helpers and are reassigned when a test reloads the project or reopens
 * the panel, which is what Element and Find read. The preview tests swap private fields of the
 * Manager singleton and reset the preview service in a finally block.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Math3D;
using OgreDotNet;
using PelbeVex.DemoSystem.Core.Controllers;
using PelbeVex.DemoSystem.Core.Editors;
using PelbeVex.DemoSystem.Core.Editors.GenericControls;
using PelbeVex.DemoSystem.Core.Editors.PathAnim;
using PelbeVex.DemoSystem.Core.Elements;
using PelbeVex.DemoSystem.Core.Elements.Demo;
using PelbeVex.DemoSystem.Core.Managers;
using PelbeVex.DemoSystem.Core.Ogre;
using PelbeVex.DemoSystem.Core.Threading;
using PelbeVex.QuickEditor;
using Xunit;

namespace PelbeVex.Tests.PathAnim
{
    // A path animation of a camera opened in its editor panel, as QuickEditor opens it; the views are
    // driven with the mouse and key events their users give.
    public class PathAnimEditorPanelTests : IDisposable
    {
        private Project project;
        private ElementController path;
        private Form form = new Form();
        private EditorPanel panel;

        public PathAnimEditorPanelTests()
        {
            // Runs before any element is created by tag name and before any panel factory is
            // looked up.
            MainForm.ScanAssemblies();
            project = Project.CreateNew();
            project.NewElement("camera", "cam");
            // The camera is made first; the reload test expects the path's movable element to be
            // that camera.
            path = project.NewElement("pathanim", "path");
            panel = Open(path);
        }

        public void Dispose()
        {
            // Disposing the form also disposes the panel it holds.
            form.Dispose();
        }

        private EditorPanel Open(ElementController controller)
        {
            EditorPanel p = EditorPanelFactoriesManager.Instance().GetFactory("pathanim").CreatePanel(controller, project.Controllers, project.Elements);
            // Clearing first leaves only the newest panel in the form, and the form's client area
            // is sized to fit that panel before it is shown.
            form.Controls.Clear();
            form.ClientSize = p.Size;
            form.Controls.Add(p);
            form.Show();
            return p;
        }

        private T Find<T>(string name) where T : Control
        {
            // Searches every nested control and takes the first one with that name; a name that is
            // not there throws when the empty result is indexed.
            return (T)panel.Controls.Find(name, true)[0];
        }

        private static void Raise(Control c, string method, EventArgs e)
        {
            // The protected method is found by its name and by the runtime type of the event
            // arguments, so OnMouseDown gets a MouseEventArgs and OnKeyDown a KeyEventArgs.
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { e.GetType() }, null).Invoke(c, new object[] { e });
        }

        // A view draws the point (x, y) at its centre less (x, y).
        private void Mouse(string view, string method, MouseButtons button, int x, int y)
        {
            PathAnimEditor v = Find<PathAnimEditor>(view);
            // Turns the view's point into client pixels: in a view 200 pixels wide, x = 10 is sent
            // at client x = 90.
            Raise(v, method, new MouseEventArgs(button, 1, v.Width / 2 - x, v.Height / 2 - y, 0));
        }

        private void Type(string box, string text)
        {
            TextBox t = Find<TextBox>(box);
            t.Text = text;
            // Leave is raised after Text is set, as when the user tabs out of the box.
            Raise(t, "OnLeave", EventArgs.Empty);
        }

        private PathAnimElement Element
        {
            get { return (PathAnimElement)path.Element; }
        }

        private Vector3 Translation(int i)
        {
            // Get returns an object, so the stored translation is cast back to a Vector3.
            return (Vector3)Element.Keyframes[i].Traslation.Get();
        }

        // Two wheel steps of 120 in the XY view turn the key frame 12 degrees about Z.
        private void Turned12(int i)
        {
            Turned(i, Quaternion.FromAngleDegreeAxis(12, Vector3.UnitZ));
        }

        private void Turned(int i, Quaternion e)
        {
            Quaternion q = (Quaternion)Element.Keyframes[i].Rotation.Get();
            // Components are compared with a tolerance of 1e-5 because the rotations are computed
            // in floating point.
            Assert.Equal(new float[] { e.w, e.x, e.y, e.z }, new float[] { q.w, q.x, q.y, q.z }, (a, b) => System.Math.Abs(a - b) < 1e-5);
        }

        [Fact]
        public void EditingTheViewsWritesKeyFramesThatSaveAndReload()
        {
            // A right press adds a key frame. bezierEditor1 sets X and Y and leaves Z at 0, and
            // bezierEditor2 sets X and Z and leaves Y at 0, as the first two translations show.
            Mouse("bezierEditor1", "OnMouseDown", MouseButtons.Right, 10, 20);
            Mouse("bezierEditor2", "OnMouseDown", MouseButtons.Right, 30, 40);
            Mouse("bezierEditor1", "OnMouseDown", MouseButtons.Right, 50, 60);
            Assert.Equal(3, Element.Keyframes.Count);
            Assert.Equal(new Vector3(10, 20, 0), Translation(0));
            Assert.Equal(new Vector3(30, 0, 40), Translation(1));

            // In the XY view, key frame 1 at (30, 0, 40) lies under (30, 0), so the left press
            // selects it; the drag then changes only X and Y and keeps Z at 40.
            Mouse("bezierEditor1", "OnMouseDown", MouseButtons.Left, 30, 0);
            Mouse("bezierEditor1", "OnMouseMove", MouseButtons.Left, 35, 5);
            Assert.Equal(new Vector3(35, 5, 40), Translation(1));
            // txtTime and the two wheel steps act on the selected key frame 1.
            Type("txtTime", "2.5");
            Assert.Equal(2.5f, (float)Element.Keyframes[1].Time.Get());
            PathAnimEditor xy = Find<PathAnimEditor>("bezierEditor1");
            Raise(xy, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, 120));
            Raise(xy, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, 120));
            Turned12(1);

            // Selecting key frame 0 and pressing Delete removes it, so the dragged frame moves up
            // to index 0 and the frame at (50, 60, 0) to index 1.
            Mouse("bezierEditor1", "OnMouseDown", MouseButtons.Left, 10, 20);
            Raise(xy, "OnKeyDown", new KeyEventArgs(Keys.Delete));
            Type("txtDuration", "4");
            Assert.Equal(2, Element.Keyframes.Count);
            Assert.Equal(new Vector3(35, 5, 40), Translation(0));
            Assert.Equal(4f, (float)Element.Duration.Get());

            // Saved, loaded back and opened again.
            string file = Path.Combine(Path.GetTempPath(), "pathanim_" + Guid.NewGuid().ToString("N") + ".xml");
            project.Save(file);
            // Load returns a new project, so path is fetched again from it by id; Element reads
            // path, so without this the asserts would still look at the old project.
            project = Project.Load(file);
            File.Delete(file);
            path = project.Controllers.GetElementController("path");
            Assert.Equal(2, Element.Keyframes.Count);
            Assert.Equal(new Vector3(50, 60, 0), Translation(1));
            Assert.Equal(2.5f, (float)Element.Keyframes[0].Time.Get());
            Turned12(0);
            Assert.Same(project.Elements.GetElement("cam"), Element.MovableElement.Element);

            // The panel reopened on the loaded path fills its duration box and its trajectory
            // editor from the saved element.
            panel = Open(path);
            Assert.Equal("4", Find<TextBox>("txtDuration").Text);
            PelbeVex.DemoSystem.Core.Math.Point3D p = Find<TreeDTrayectoryEditor>("trayectoryEditor").GetPositions()[0];
            Assert.Equal(new float[] { 35, 5, 40 }, new float[] { p.X, p.Y, p.Z });
        }

        [Fact]
        public void AReopenedKeyFrameKeepsItsRotationWhenTurnedInAnotherView()
        {
            Mouse("bezierEditor1", "OnMouseDown", MouseButtons.Right, 10, 20);
            Mouse("bezierEditor1", "OnMouseDown", MouseButtons.Left, 10, 20);
            // A single wheel event of 240 turns the frame as the two 120 steps do in the first
            // test, 12 degrees about Z.
            Raise(Find<PathAnimEditor>("bezierEditor1"), "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, 240));
            panel = Open(path);
            // bezierEditor3 shows Y and Z, so the frame at (10, 20, 0) sits under (20, 0) there.
            Mouse("bezierEditor3", "OnMouseDown", MouseButtons.Left, 20, 0);
            Raise(Find<PathAnimEditor>("bezierEditor3"), "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, 120));
            // A 120 step in this view turns 6 degrees about X. The expected rotation is the stored
            // 12 degrees about Z times this turn, so the reopened panel started from the saved
            // rotation.
            Turned(0, Quaternion.FromAngleDegreeAxis(12, Vector3.UnitZ) * Quaternion.FromAngleDegreeAxis(6, Vector3.UnitX));
        }

        [Fact]
        public void TypedYAndZPositionsMoveTheKeyFrame()
        {
            Mouse("bezierEditor1", "OnMouseDown", MouseButtons.Right, 10, 20);
            Mouse("bezierEditor1", "OnMouseDown", MouseButtons.Left, 10, 20);
            // txtPy and txtPz act on the selected key frame, and the trajectory editor's first
            // position must follow the same values.
            Type("txtPy", "-7");
            Type("txtPz", "70");
            Assert.Equal(new Vector3(10, -7, 70), Translation(0));
            PelbeVex.DemoSystem.Core.Math.Point3D p = Find<TreeDTrayectoryEditor>("trayectoryEditor").GetPositions()[0];
            Assert.Equal(new float[] { 10, -7, 70 }, new float[] { p.X, p.Y, p.Z });
        }

        [Fact]
        public void ReorderingAKeyFrameInAViewReordersThePath()
        {
            Mouse("bezierEditor1", "OnMouseDown", MouseButtons.Right, 10, 20);
            Mouse("bezierEditor1", "OnMouseDown", MouseButtons.Right, 30, 40);
            Mouse("bezierEditor1", "OnMouseDown", MouseButtons.Left, 10, 20);
            // Keys.Next moves the selected frame one place later in the path; the selection stays
            // with it, so the typed X lands on index 1.
            Raise(Find<PathAnimEditor>("bezierEditor1"), "OnKeyDown", new KeyEventArgs(Keys.Next));
            Assert.Equal(new Vector3(30, 40, 0), Translation(0));
            Assert.Equal(new Vector3(10, 20, 0), Translation(1));
            Type("txtPx", "5");
            Assert.Equal(new Vector3(5, 20, 0), Translation(1));
        }

        [Fact]
        public void TheCurveEndsAtTheLastKeyFrame()
        {
            // Four points go straight into the trajectory editor; asking for 5 curve points must
            // give the first point at index 0 and the last at index 4.
            foreach (Vector3 v in new Vector3[] { new Vector3(0, 0, 0), new Vector3(40, 10, 5), new Vector3(80, -20, 30), new Vector3(100, 50, 20) })
                Find<TreeDTrayectoryEditor>("trayectoryEditor").AddFigure(v, 0, Quaternion.Identity);
            PelbeVex.DemoSystem.Core.Math.Point3D[] curve = Find<TreeDTrayectoryEditor>("trayectoryEditor").GetCurvePoints(5);
            Assert.Equal(new float[] { 0, 0, 0 }, new float[] { curve[0].X, curve[0].Y, curve[0].Z });
            Assert.Equal(new float[] { 100, 50, 20 }, new float[] { curve[4].X, curve[4].Y, curve[4].Z });
        }

        // The preview service's queue, put in place as InitializePreviewService does, without its render loop.
        private ThreadMessageQueue InstallQueue()
        {
            ThreadMessageQueue queue = new ThreadMessageQueue();
            // The queue becomes the store the preview service posts to; each test that installs it
            // sets ogrePreviewService back to null in its finally block.
            typeof(Manager).GetField("previewMessageStore", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Manager.Instance(), queue);
            typeof(Manager).GetField("ogrePreviewService", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Manager.Instance(), new PreviewService(queue));
            return queue;
        }

        private static string Describe(ThreadMessage m)
        {
            PropertyInfo type = m.GetType().GetProperty("PreviewType");
            // Messages with a PreviewType property are described by that type and their Time, as
            // in "SetTime 1.5"; others by MessageName and CameraIndex, as in
            // "PathAnimEditor_ShowCameraControl 0".
            return type == null ? ((PreviewMessage)m).MessageName + " " + m.GetType().GetProperty("CameraIndex").GetValue(m, null)
                                : type.GetValue(m, null) + " " + m.GetType().GetProperty("Time").GetValue(m, null);
        }

        // Key frames at (0, 0, 0) and, 2 s later, (100, 40, 0); the path lasts 4 s.
        private void PathTo100And40()
        {
            Mouse("bezierEditor1", "OnMouseDown", MouseButtons.Right, 0, 0);
            Mouse("bezierEditor1", "OnMouseDown", MouseButtons.Right, 100, 40);
            // The left press selects the second key frame, so the 2 s typed next is its time.
            Mouse("bezierEditor1", "OnMouseDown", MouseButtons.Left, 100, 40);
            Type("txtTime", "2");
            Type("txtDuration", "4");
        }

        [Fact]
        public void ThePlayerBarPlaysThePathInThePreview()
        {
            PathTo100And40();
            ThreadMessageQueue queue = InstallQueue();
            try
            {
                Mouse("bezierEditor1", "OnMouseDown", MouseButtons.Left, 0, 0);
                // Repeat is toggled by a click, while the player buttons answer the mouse-up that
                // Press sends.
                Raise(Find<PictureBox>("btnRepeat"), "OnClick", EventArgs.Empty);
                Press("btnPlay");
                // Peek takes the next message off the queue, as the successive calls show by
                // returning different messages and finally null; Play has posted a show-camera
                // message and then a LoopPlay at time 0.
                ThreadMessage show = queue.Peek(), loop = queue.Peek();
                // A second Play pauses and queues SetTime -1, Stop queues Stop 0, and setting the
                // player's time queues SetTime 1.5.
                Press("btnPlay");
                Press("btnStop");
                Find<PlayerControl>("playerControl").Time = 1.5f;
                Assert.Equal("PathAnimEditor_ShowCameraControl 0", Describe(show));
                Assert.Equal("LoopPlay 0", Describe(loop));
                Assert.Equal("SetTime -1", Describe(queue.Peek()));
                Assert.Equal("Stop 0", Describe(queue.Peek()));
                ThreadMessage scrub = queue.Peek();
                Assert.Equal("SetTime 1.5", Describe(scrub));
                Assert.Null(queue.Peek());

                SceneManager scene;
                PreviewContext preview = Preview(out scene);
                // The time argument adds to the playing time: 0.5 s is a quarter of the 2 s leg
                // from (0, 0, 0) to (100, 40, 0), giving (25, 10, 0). Another 1.5 s reaches 2 s
                // and the second key frame.
                preview.ProcessMessage((PreviewMessage)loop, 0.5f);
                SceneNode node = scene.GetSceneNode("PathAnim_AnimCamera_Node" + path.Id);
                Assert.Equal(new Vector3(25, 10, 0), node.GetPosition());
                preview.ProcessMessage((PreviewMessage)loop, 1.5f);
                Assert.Equal(new Vector3(100, 40, 0), node.GetPosition());
                // SetTime places the node by absolute time instead: 1.5 s of the 2 s leg is (75,
                // 30, 0).
                preview.ProcessMessage((PreviewMessage)scrub, 0);
                Assert.Equal(new Vector3(75, 30, 0), node.GetPosition());
            }
            finally
            {
                typeof(Manager).GetField("ogrePreviewService", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Manager.Instance(), null);
            }
        }

        private void Press(string button)
        {
            // A left-button mouse-up at (0, 0) is what the player bar's picture buttons respond
            // to.
            Raise(Find<PictureBox>(button), "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
        }

        // The last message queued, the one the preview service hands the live preview on each frame.
        private static PreviewMessage Last(ThreadMessageQueue queue)
        {
            ThreadMessage m, last = null;
            // Drains the queue and keeps the last message; an empty queue gives null.
            while ((m = queue.Peek()) != null)
                last = m;
            return (PreviewMessage)last;
        }

        [Fact]
        public void DuringPlayTheSliderFollowsThePathPauseHoldsItAndRewindAndForwardStopAtItsEnds()
        {
            PathTo100And40();
            ThreadMessageQueue queue = InstallQueue();
            try
            {
                PlayerControl player = Find<PlayerControl>("playerControl");
                SceneManager scene;
                PreviewContext preview = Preview(out scene);
                Press("btnPlay");
                preview.ProcessMessage(Last(queue), 0.5f);
                SceneNode node = scene.GetSceneNode("PathAnim_AnimCamera_Node" + path.Id);
                // Pumps the form's messages for 300 ms so the player's own timer can move the
                // slider; its time must have advanced at least 0.2 s and stayed within the 4 s
                // duration.
                for (DateTime end = DateTime.Now.AddMilliseconds(300); DateTime.Now < end; System.Threading.Thread.Sleep(10))
                    Application.DoEvents();
                Assert.InRange(player.Time, 0.2f, 4f);
                // The slider moving during play queues nothing.
                Assert.Null(queue.Peek());
                Press("btnPlay");
                // The pause message, fed another 0.5 s, leaves the node where the first 0.5 s of
                // play put it.
                preview.ProcessMessage(Last(queue), 0.5f);
                Assert.Equal(new Vector3(25, 10, 0), node.GetPosition());

                Press("btnPlay");
                // Rewind and Forward each stop playback, and their messages put the node at the
                // first key frame, (0, 0, 0), and at the last, (100, 40, 0).
                Press("btnRewind");
                Assert.False(player.Playing);
                preview.ProcessMessage(Last(queue), 0.5f);
                Assert.Equal(new Vector3(0, 0, 0), node.GetPosition());
                Press("btnPlay");
                Press("btnForward");
                Assert.False(player.Playing);
                preview.ProcessMessage(Last(queue), 0.5f);
                Assert.Equal(new Vector3(100, 40, 0), node.GetPosition());
            }
            finally
            {
                typeof(Manager).GetField("ogrePreviewService", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Manager.Instance(), null);
            }
        }

        // The preview in the stand-in scene, made live and fed as the preview service does each frame.
        private PreviewContext Preview(out SceneManager scene)
        {
            Root root = new Root();
            // The default camera is added to a viewport, and one frame is rendered, before the
            // context is made for the panel's ContextId; the look-through test reads that camera
            // back by name.
            RenderWindow window = root.Initialise(new Panel());
            scene = root.CreateSceneManager(SceneManagerType.ST_GENERIC, "PathAnimTests");
            window.AddViewport(scene.CreateCamera("DemoStudio_DefaultCamera"));
            root.RenderOneFrame();
            PreviewContext preview = new PathAnimPreview.PathAnimPreviewFactory().CreatePreviewContext(panel.ContextId, root, scene);
            preview.CreateContext();
            return preview;
        }

        [Fact]
        public void NotLookingThroughThePadMovesThePreviewCameraWhileTheAvatarFollowsThePath()
        {
            PathTo100And40();
            // With look-through off, the viewport keeps the default camera, and the move-left
            // button drives that camera.
            Find<CheckBox>("chkLookThrough").Checked = false;
            ThreadMessageQueue queue = InstallQueue();
            try
            {
                Press("btnPlay");
                Raise(Find<Button>("btMoveLeft"), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                SceneManager scene;
                PreviewContext preview = Preview(out scene);
                // The first queued message, fed 1 s, moves the preview camera 2.5 units left,
                // while the avatar entity is halfway along the 2 s leg at (50, 20, 0).
                preview.ProcessMessage((PreviewMessage)queue.Peek(), 1);
                OgreDotNet.Camera camera = scene.GetCamera("DemoStudio_DefaultCamera");
                Assert.Same(camera, scene.getCurrentViewport().Camera);
                Assert.Equal(new Vector3(-2.5f, 0, 0), camera.Position);
                Entity avatar = scene.GetEntity("PathAnim_Camera_AVATAR" + path.Id);
                Assert.True(avatar.IsVisible());
                Assert.Equal(new Vector3(50, 20, 0), avatar.GetWorldPosition());
            }
            finally
            {
                typeof(Manager).GetField("ogrePreviewService", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Manager.Instance(), null);
            }
        }

        [Fact]
        public void ThePreviewMovesAnElementChosenWhileItRuns()
        {
            PathTo100And40();
            ThreadMessageQueue queue = InstallQueue();
            try
            {
                SceneManager scene;
                PreviewContext preview = Preview(out scene);
                Press("btnPlay");
                // The same play message is processed both before and after the path's movable
                // element is switched to a camera made while the preview runs.
                PreviewMessage play = Last(queue);
                preview.ProcessMessage(play, 0.5f);
                MovableElement cam2 = (MovableElement)project.NewElement("camera", "cam2").Element;
                Element.MovableElement.Element = cam2;
                // After the switch the new camera takes the path position (25, 10, 0), and the
                // first camera is at the origin.
                preview.ProcessMessage(play, 0.5f);
                Assert.Equal(new Vector3(25, 10, 0), cam2.OgreNode.GetWorldPosition());
                Assert.Equal(Vector3.Zero, ((MovableElement)project.Elements.GetElement("cam")).OgreNode.GetWorldPosition());
            }
            finally
            {
                typeof(Manager).GetField("ogrePreviewService", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Manager.Instance(), null);
            }
        }

        [Fact]
        public void AViewOfTheSameAxesFollowsBothCoordinates()
        {
            BezierEditor a = new BezierEditor(), b = new BezierEditor();
            // Both views show Y and Z, so a point added in b appears in a with the same
            // coordinates.
            a.Axes = b.Axes = Axes.YZ;
            b.Size = new System.Drawing.Size(100, 100);
            a.AddBezierEditor(b);
            // b is 100 x 100, so client (40, 30) is the point (50 - 40, 50 - 30) = (10, 20).
            Raise(b, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 40, 30, 0));
            Assert.Equal(new System.Drawing.Point(10, 20), a.GetFigure(0).Position);
        }

        [Fact]
        public void AViewNoOtherFollowsReportsThePointsItAddsAndMoves()
        {
            BezierEditor view = new BezierEditor();
            int added = -1, moved = -1;
            view.PointAdded += delegate (object s, int n, IBezierPoint f) { added = n; };
            view.PointMoved += delegate (object s, int n, IBezierPoint f) { moved = n; };
            // The right press adds point 0, and the left press and drag move it; both are reported
            // with index 0.
            Raise(view, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
            Raise(view, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            Raise(view, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            Assert.Equal(new int[] { 0, 0 }, new int[] { added, moved });
        }

        [Fact]
        public void ThePlayerBarsButtonsShow()
        {
            // Each button image must be fully opaque at (8, 8).
            foreach (string button in new string[] { "btnRewind", "btnPlay", "btnStop", "btnForward", "btnRepeat" })
                Assert.Equal(255, ((System.Drawing.Bitmap)Find<PictureBox>(button).Image).GetPixel(8, 8).A);
        }
    }
}
