/*
 * Checks the group editor in two ways: its panel's XY projection view, and the preview context
 * that builds a group's members into an Ogre scene. The first test moves a marker in the view and
 * reads what reaches the light element. The second test feeds preview messages by hand, with a
 * root and scene manager of its own. It shows that a membership change reaches the scene only when
 * a message asks for a refresh.
 */
using Math3D;
using OgreDotNet;
using PelbeVex.DemoSystem.Core.Controllers;
using PelbeVex.DemoSystem.Core.Editors;
using PelbeVex.DemoSystem.Core.Editors.GenericControls.ProjectionView;
using PelbeVex.DemoSystem.Core.Editors.Group.Messages;
using PelbeVex.DemoSystem.Core.Elements;
using PelbeVex.DemoSystem.Core.Elements.Scene;
using PelbeVex.DemoSystem.Core.Managers;
using PelbeVex.DemoSystem.Core.Ogre;
using Xunit;

namespace PelbeVex.Tests.EditorPanels
{
    public class GroupEditorPanelTests
    {
        [Fact]
        public void GroupWithANewLightAndAnOverlayShowsTheLightWhichKeepsItsScaleWhenMoved()
        {
            ElementController group = QuickEditorWindow.New("group");
            LightElement light = (LightElement)QuickEditorWindow.New("light").Element;
            OverlayElement overlay = (OverlayElement)QuickEditorWindow.New("overlay").Element;
            // The scale is set before the light joins the group, so a move made through the view
            // must leave it as it was.
            light.Scale.Set(new Vector3(2, 2, 2));
            light.ParentGroupElement.Element = group.Element;
            overlay.ParentGroupElement.Element = group.Element;

            EditorPanel panel = QuickEditorWindow.Open(group);
            ProyectionView xy = QuickEditorWindow.Find<ProyectionView>(panel, "pvXY");
            // The overlay belongs to the group but gets no marker in the view.
            Assert.Null(xy.Controls.GetById(overlay.Id));
            LightProjectionObject marker = (LightProjectionObject)xy.Controls.GetById(light.Id);
            Assert.Equal(LightType.Point, marker.LightType);
            marker.Location = new Vector3(5, 0, 0);
            // Disposing the form closes the panel; the values checked below are what the element
            // holds afterwards.
            panel.FindForm().Dispose();

            Assert.Equal(new Vector3(5, 0, 0), light.Position.Get());
            Assert.Equal(new Vector3(2, 2, 2), light.Scale.Get());
        }

        [Fact]
        public void ElementTakenOutOfTheGroupLeavesThePreviewAtTheNextRefreshNotTheNextFrame()
        {
            Root root = new Root();
            SceneManager scene = root.CreateSceneManager(SceneManagerType.ST_GENERIC, "GroupPreviewTest");
            scene.CreateCamera("DemoStudio_DefaultCamera");
            ElementController group = QuickEditorWindow.New("group");
            QuickEditorWindow.New("material");
            MovableElement kept = (MovableElement)QuickEditorWindow.New("plane").Element;
            MovableElement taken = (MovableElement)QuickEditorWindow.New("light").Element;
            kept.ParentGroupElement.Element = group.Element;
            taken.ParentGroupElement.Element = group.Element;
            // As a project read from its file is linked.
            QuickEditorWindow.Form.Project.Elements.LinkElements();
            // The context is made with id 1 and the factory name GroupEditor, the same pair the
            // message below carries.
            PreviewContext preview = PreviewContextFactoriesManager.Instance().GetFactory("GroupEditor").CreatePreviewContext(1, root, scene);
            BaseMessage refresh = new BaseMessage(1, "GroupEditor");
            refresh.Group = (GroupElement)group.Element;
            refresh.Refresh = true;

            preview.CreateContext();
            // The first refreshing message builds a scene node for each group member, named by
            // element id.
            preview.ProcessMessage(refresh, 0);
            Assert.True(scene.HasSceneNode(taken.Id));
            taken.ParentGroupElement.Element = null;
            // The service hands the live message over again on the next frame.
            preview.ProcessMessage(refresh, 0);
            // The node stays although the light has left the group: without the refresh flag,
            // processing changes nothing.
            Assert.True(scene.HasSceneNode(taken.Id));
            // The flag has to be set again, since the earlier processing evidently cleared it, as
            // the unchanged scene shows.
            refresh.Refresh = true;
            preview.ProcessMessage(refresh, 0);

            Assert.False(scene.HasSceneNode(taken.Id));
            Assert.True(scene.HasSceneNode(kept.Id));
        }
    }
}
