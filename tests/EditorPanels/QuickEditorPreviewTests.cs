using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Math3D;
using OgreDotNet;
using PelbeVex.DemoSystem.Core.Editors;
using PelbeVex.DemoSystem.Core.Editors.GenericControls;
using PelbeVex.QuickEditor;
using Xunit;

namespace PelbeVex.Tests.EditorPanels
{
    public class QuickEditorPreviewTests
    {
        // A QuickEditor window of its own with a new mesh, before any preview, with no Ogre root
        // yet, as a user who has just started QuickEditor has it. The shared window is made
        // first, so that the panels keep finding its repository.
        private static MainForm NewEditor()
        {
            QuickEditorWindow.Form.Show();
            new Root().Dispose();
            MainForm editor = new MainForm(null);
            editor.Show();
            editor.NewElement("mesh", "mesh1");
            return editor;
        }

        [Fact]
        public void AMeshPanelOpenedBeforeAnyPreviewListsTheSubMeshes()
        {
            using (MainForm editor = NewEditor())
            {
                EditorPanel panel = editor.OpenElement("mesh1");
                QuickEditorWindow.EndPreview();
                Assert.NotEmpty(QuickEditorWindow.Find<ListBox>(panel, "lstSubMeshes").Items);
            }
        }

        [Fact]
        public void TheMeshPanelsCameraPadResetMovesThePreviewCamera()
        {
            using (MainForm editor = NewEditor())
            {
                EditorPanel panel = editor.OpenElement("mesh1");
                Camera camera = Root.GetSingleton().GetRenderTarget("OgreWindow").GetViewport(0).Camera;
                // The preview puts the camera there when it shows the mesh, and Reset puts it back.
                WaitUntilAtTheResetPlace(camera);
                camera.Position = new Vector3(0, 0, 50);
                QuickEditorWindow.Find<Button>(panel, "btReset").PerformClick();
                WaitUntilAtTheResetPlace(camera);
                QuickEditorWindow.EndPreview();
                Assert.Equal(new Vector3(0, 0, -200), camera.Position);
            }
        }

        [Fact]
        public void TheCameraPadReleasesAKeyStillHeldWhenItsKeyCatcherLosesFocus()
        {
            PreviewCameraControl pad = new PreviewCameraControl();
            bool[] sent = null;
            pad.UserClick += delegate(bool[] flags) { sent = (bool[])flags.Clone(); };
            RadioButton catcher = QuickEditorWindow.Find<RadioButton>(pad, "rbKeyCatcher");
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(catcher, new object[] { new KeyEventArgs(Keys.D) });
            PelbeVex.Tests.Editor.EditorTests.Leave(catcher);

            Assert.False(sent[PreviewCameraControl.UserKeyIds.MoveRight]);
        }

        private static void WaitUntilAtTheResetPlace(Camera camera)
        {
            for (int i = 0; i < 500 && camera.Position.z != -200; i++)
                Thread.Sleep(10);
        }
    }
}
