/*
 * Feeds a mesh preview context camera-control messages by hand, with its own Ogre root and scene,
 * and changes the mesh file between frames. The named animation has to start afresh on each new
 * entity. An empty file name must pass without failing. The time given to ProcessMessage advances
 * the animation.
 */
using OgreDotNet;
using PelbeVex.DemoSystem.Core.Editors.Mesh.Messages;
using PelbeVex.DemoSystem.Core.Elements.Resources;
using PelbeVex.DemoSystem.Core.Managers;
using PelbeVex.DemoSystem.Core.Ogre;
using Xunit;

namespace PelbeVex.Tests.EditorPanels
{
    public class MeshEditorPreviewTests
    {
        [Fact]
        public void MeshPreviewPlaysTheChosenAnimationOnEachNewMeshAndNothingWithoutOne()
        {
            Root root = new Root();
            SceneManager scene = root.CreateSceneManager(SceneManagerType.ST_GENERIC, "MeshPreviewTest");
            scene.CreateCamera("DemoStudio_DefaultCamera");
            MeshElement mesh = (MeshElement)QuickEditorWindow.New("mesh").Element;
            PreviewContext preview = PreviewContextFactoriesManager.Instance().GetFactory("MeshEditor").CreatePreviewContext(2, root, scene);
            PreviewCameraControlMessage msg = new PreviewCameraControlMessage(2, "MeshEditor");
            msg.MeshElement = mesh;
            // One flag for each camera key, all false, so the camera holds still.
            msg.KeyFlags = new bool[14];
            msg.AnimationName = "Walk";
            preview.CreateContext();

            // No file at all first: the preview must cope with an empty name.
            mesh.FileName.Set("");
            preview.ProcessMessage(msg, 0.25f);
            mesh.FileName.Set("robot.mesh");
            preview.ProcessMessage(msg, 0.25f);
            mesh.FileName.Set("ninja.mesh");
            preview.ProcessMessage(msg, 0.5f);

            AnimationState walk = scene.GetEntity("MeshEditor_MeshEntity").GetAnimationState("Walk");
            Assert.True(walk.GetEnabled());
            // Expecting 0.5 rather than 0.75 shows the ninja entity's animation started fresh:
            // only its own frame counts, not the 0.25 spent on robot.
            Assert.Equal(0.5f, walk.GetTimePosition());
        }
    }
}
