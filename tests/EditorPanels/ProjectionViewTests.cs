/*
 * Tests the projection views that show and move 3D objects in 2D views. InputProjectionView calls
 * the protected mouse, key and paint handlers directly, so input reaches a view without real
 * window events. Each test sizes a view, adds projection objects and sends input. It then reads
 * back screen positions, rotations and angles.
 */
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
        public void Move(MouseButtons button, int x, int y) { OnMouseMove(new MouseEventArgs(button, 0, x, y, 0)); }
        /// <summary>
        /// Paints into a throwaway bitmap of the view's size, so painting runs without a screen.
        /// </summary>
        public void Draw()
        {
            using (Bitmap bitmap = new Bitmap(Width, Height))
            using (Graphics g = Graphics.FromImage(bitmap))
                OnPaint(new PaintEventArgs(g, ClientRectangle));
        }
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
            // One Keys.Add zooms in before the marker is placed.
            yz.Key(Keys.Add);

            // World (y 10, z 20) lies 2 x (10, 20) pixels left of and above the origin at (100, 50).
            marker.Location = new Vector3(0, 10, 20);
            // With the origin at the centre (100, 50), the marker lands at 100 - 20 = 80 across
            // and 50 - 40 = 10 down.
            Assert.Equal(new Point(80, 10), new Point(marker.Left, marker.Top));

            // One wheel notch of 120 over the marker turns it by 6 degrees about X, the axis the
            // YZ view looks along, leaving z at 0.
            yz.Wheel(80, 10, 120);
            Assert.Equal(Quaternion.FromAngleDegreeAxis(6, Vector3.UnitX).x, marker.Rotation.x, 4);
            Assert.Equal(0, marker.Rotation.z, 4);
        }

        [Fact]
        public void RightClickInAViewAddsTheHandlersObjectShowingItsAnglesInDegrees()
        {
            ThreeDProjectionView views = new ThreeDProjectionView(typeof(InputProjectionView));
            // Without AllowAdd a right-click does not add anything.
            views.AllowAdd = true;
            ProjectionViewRotationObject added = null;
            // The handler makes the object; the view gives only the clicked location.
            views.ControlAdding += delegate(object sender, ProyectionView.ProjectionViewArgs e)
            {
                added = new ProjectionViewRotationObject();
                added.Id = "marker";
                added.Rotation = Quaternion.FromAngleDegreeAxis(90, Vector3.UnitZ);
                added.Location = e.Location;
                e.ProjectionViewObject = added;
            };
            // The XY view is an InputProjectionView because that type was passed to the
            // constructor.
            InputProjectionView xy = QuickEditorWindow.Find<InputProjectionView>(views, "pvXY");

            xy.Press(MouseButtons.Right, 10, 10);

            Assert.Same(added, Assert.Single(xy.Controls));
            // A 90-degree turn about Z shows as 90 in the XY view but 0 in XZ, which sees that
            // axis edge-on.
            Assert.Equal(90, added.ProjectionRotation, 3);
            Assert.Equal(Quaternion.FromAngleDegreeAxis(90, Vector3.UnitZ), added.Rotation);
            ProyectionView xz = QuickEditorWindow.Find<ProyectionView>(views, "pvXZ");
            Assert.Equal(0, xz.Controls.GetById("marker").ProjectionRotation, 3);
        }

        [Fact]
        public void RotateDragOfABoxFollowsTheMouseStraightBelowAndLeftOfItsCentreAndThroughIt()
        {
            InputProjectionView xy = new InputProjectionView();
            xy.Size = new Size(200, 100);
            BoundingBoxProjectionObject box = new BoundingBoxProjectionObject();
            box.Size = new Vector3(40, 20, 0);
            xy.Controls.Add(box);
            // Painting lays out the 40 by 20 box about the view's centre (100, 50), putting its
            // bottom-left corner at (80, 60).
            xy.Draw();
            // Hovering shows a tooltip, which needs a window.
            Form form = new Form();
            form.Controls.Add(xy);

            // The bottom-left corner (80,60) lies at 206.6 degrees about the centre (100,50),
            // straight below it at 270 and straight left of it at 180.
            xy.Move(MouseButtons.None, 80, 60);
            xy.Press(MouseButtons.Left, 80, 60);
            xy.Move(MouseButtons.Left, 100, 60);
            // Dragging from 206.6 to 270 degrees turns by 63.4, held whole and with this sign as
            // -63.
            Assert.Equal(-63, box.ProjectionRotation);
            xy.Move(MouseButtons.Left, 70, 50);
            xy.Move(MouseButtons.Left, 100, 50);
            xy.Move(MouseButtons.Left, 70, 50);
            // Left of centre is 180 degrees, 26.6 back from the start, giving 27; crossing the
            // centre itself on the way must not disturb it.
            Assert.Equal(27, box.ProjectionRotation);
            form.Dispose();
        }

        [Fact]
        public void ConeHandleDraggedOntoOrBehindTheSpotlightTipKeepsItsAngle()
        {
            InputProjectionView xy = new InputProjectionView();
            xy.Size = new Size(200, 100);
            LightProjectionObject light = new LightProjectionObject();
            light.LightType = LightType.Spot;
            xy.Controls.Add(light);
            light.Selected = true;
            xy.Draw();

            // The tip is at x 125; the upper inner handle 20 px beyond it, 11 px off the axis.
            xy.Press(MouseButtons.Left, 145, 39);
            // A one-pixel move sets the angle from where the handle now is.
            xy.Move(MouseButtons.Left, 144, 39);
            float angle = light.InnerAngle;
            // (125, 30) is on the tip's x and (115, 40) behind it; neither may change the angle.
            xy.Move(MouseButtons.Left, 125, 30);
            xy.Move(MouseButtons.Left, 115, 40);
            Assert.Equal(angle, light.InnerAngle);
            xy.Draw();
            xy.Move(MouseButtons.Left, 145, 30);
            // At (145, 30) the handle is 20 px beyond the tip and 20 px off the axis at y 50, and
            // atan(20/20) gives 45 degrees.
            Assert.Equal(45, light.InnerAngle, 3);
        }
    }
}
