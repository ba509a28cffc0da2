using System.Drawing;
using System.Windows.Forms;
using Math3D;
using PelbeVex.DemoSystem.Core.Editors.GenericControls.ProjectionView;
using Xunit;

namespace PelbeVex.Tests.EditorPanels
{
    // A projection view that takes mouse and key input as the window system gives it.
    public class InputProjectionView : ProyectionView
    {
        public void Press(MouseButtons button, int x, int y) { OnMouseDown(new MouseEventArgs(button, 1, x, y, 0)); }
        public void Wheel(int x, int y, int delta) { OnMouseWheel(new MouseEventArgs(MouseButtons.None, 0, x, y, delta)); }
        public void Key(Keys key) { OnKeyDown(new KeyEventArgs(key)); }
    }

    public class ProjectionViewTests
    {
        [Fact]
        public void ZoomedYZViewPlacesAMovedMarkerOnScreenAndItsWheelTurnsItAboutX()
        {
            InputProjectionView yz = new InputProjectionView();
            yz.Axes = Axes.YZ;
            yz.Size = new Size(200, 100);
            ProjectionViewRotationObject marker = new ProjectionViewRotationObject();
            yz.Controls.Add(marker);
            yz.Key(Keys.Add);

            // World (y 10, z 20) lies 2 x (10, 20) pixels left of and above the origin at (100, 50).
            marker.Location = new Vector3(0, 10, 20);
            Assert.Equal(new Point(80, 10), new Point(marker.Left, marker.Top));

            yz.Wheel(80, 10, 120);
            Assert.Equal(Quaternion.FromAngleDegreeAxis(6, Vector3.UnitX).x, marker.Rotation.x, 4);
            Assert.Equal(0, marker.Rotation.z, 4);
        }

        [Fact]
        public void RightClickInAViewAddsTheHandlersObjectShowingItsAnglesInDegrees()
        {
            ThreeDProjectionView views = new ThreeDProjectionView(typeof(InputProjectionView));
            views.AllowAdd = true;
            ProjectionViewRotationObject added = null;
            views.ControlAdding += delegate(object sender, ProyectionView.ProjectionViewArgs e)
            {
                added = new ProjectionViewRotationObject();
                added.Id = "marker";
                added.Rotation = Quaternion.FromAngleDegreeAxis(90, Vector3.UnitZ);
                added.Location = e.Location;
                e.ProjectionViewObject = added;
            };
            InputProjectionView xy = QuickEditorWindow.Find<InputProjectionView>(views, "pvXY");

            xy.Press(MouseButtons.Right, 10, 10);

            Assert.Same(added, Assert.Single(xy.Controls));
            Assert.Equal(90, added.ProjectionRotation, 3);
            Assert.Equal(Quaternion.FromAngleDegreeAxis(90, Vector3.UnitZ), added.Rotation);
            ProyectionView xz = QuickEditorWindow.Find<ProyectionView>(views, "pvXZ");
            Assert.Equal(0, xz.Controls.GetById("marker").ProjectionRotation, 3);
        }
    }
}
