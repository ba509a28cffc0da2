/*
 * Extends the marker with an orientation quaternion and draws a triangle pointer beside the dot,
 * all turned by ProjectionRotation around the marker. The mouse wheel changes ProjectionRotation.
 * The base setter hands the angle change to SetRotation, which multiplies the quaternion by a
 * rotation about the axis that vAxes gives for the current Axes. Setting Rotation works the other
 * way: the quaternion is converted to Euler angles, and the one matching Axes is written straight
 * into the projectionRotation field, so no SetRotation call feeds back. Rotation is also copied to
 * and from a MovableElement along with position and scale.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using Math3D;
using System.ComponentModel.Design;
using PelbeVex.DemoSystem.Core.Elements;
using PelbeVex.DemoSystem.Core.Parameters;

namespace PelbeVex.DemoSystem.Core.Editors.GenericControls.ProjectionView {
    public class ProjectionViewRotationObject : ProjectionViewObject {
        public ProjectionViewRotationObject() : base() {
            this.rotation = new Quaternion(1, 0, 0, 0);
        }


        private Quaternion rotation;
        public Quaternion Rotation {
            get { return this.rotation; }
            set {
                if (this.rotation != value) {
                    this.rotation = value;
                    value.Normalize();
                    double xFinalAngle;
                    double yFinalAngle;
                    double zFinalAngle;
                    QuaternionToEuler(value, out xFinalAngle, out yFinalAngle, out zFinalAngle);

                    // XY takes the z angle and XZ the y angle; any other Axes value takes the x
                    // angle.
                    if (this.Axes == Axes.XY) {
                        // Writing the field directly skips SetRotation and OnChanged, so the
                        // quaternion just set is not changed again.
                        projectionRotation = (float)zFinalAngle;
                    }
                    else if (this.Axes == Axes.XZ) {
                        projectionRotation = (float)yFinalAngle;
                    }
                    else {
                        projectionRotation = (float)xFinalAngle;
                    }
                }
            }
        }

        /// <summary>
        /// Rotation axis for each Axes value, indexed by its integer value: Z for XY, Y for XZ and
        /// X for YZ.
        /// </summary>
        private Vector3[] vAxes = {new Vector3(0,0,1),new Vector3(0,1,0),new Vector3(1,0,0)};

        private void ProjectionViewRotationObject_Load(object sender, EventArgs e) {

        }

        internal override void OnPaint(object sender, Graphics g) {

            Point center = new Point(this.Left, this.Top);
            // Clears any earlier transform, then turns the drawing around (Left, Top) by
            // ProjectionRotation, so the base dot and the triangle below, both given in unrotated
            // coordinates, appear rotated; the transform is still in place when this returns.
            g.ResetTransform();
            g.TranslateTransform(-this.Left, -this.Top);
            g.RotateTransform(this.ProjectionRotation, MatrixOrder.Append);
            g.TranslateTransform(this.Left, this.Top, MatrixOrder.Append);
            base.OnPaint(sender, g);
            Color c = this.Selected ? this.SelectedForeColor : this.ForeColor;
            Pen p = new Pen(c);
            int radio = (int)System.Math.Round(this.Radio, 0);

            Point[] pts = new Point[4];
            // A triangle pointing along +x: with radio 3 at (10,10) the points are (19,7), (19,13)
            // and (28,10), closed by repeating the first.
            pts[0] = new Point(center.X + radio * 3, center.Y - radio);
            pts[1] = new Point(pts[0].X, center.Y + radio);
            pts[2] = new Point(pts[0].X + radio * 3, center.Y);
            pts[3] = pts[0];
            Brush b = p.Brush;
            g.FillPolygon(b, pts);
            b.Dispose();
            p.Dispose();
        }

        internal override void OnMouseWheel(object sender, MouseProjectionEventArgs e) {
            // One standard wheel notch of 120 adds 6 degrees; the ProjectionRotation setter turns
            // that change into a quaternion rotation.
            this.ProjectionRotation += e.Delta / 20;
        }

        /// <summary>
        /// Goes through setters, so the Rotation setter recomputes the clone's projectionRotation;
        /// scale and size are not copied.
        /// </summary>
        public override ProjectionViewObject Clone() {
            ProjectionViewRotationObject o = new ProjectionViewRotationObject();
            o.Id = this.Id;
            o.Location = this.Location;
            o.Radio = this.Radio;
            o.Rotation = this.Rotation;
            return o;
        }

        public override string ToString() {
            return String.Format("{0}\nRotation: {1}", base.ToString(), this.rotation.ToString());
        }


        /// <summary>
        /// A zero offset leaves the quaternion alone; otherwise it is multiplied on the right by a
        /// rotation of offsetAngle degrees about vAxes[(int)Axes], for example the Z axis in the XY
        /// view.
        /// </summary>
        internal override void SetRotation(float offsetAngle) {
            if (offsetAngle != 0) {
                this.rotation = Quaternion.Multiply(this.rotation, Quaternion.FromAngleDegreeAxis(offsetAngle, vAxes[(int)this.Axes]));
            }
        }

        /// <summary>
        /// Rotation is copied only when the target is also a rotation marker, through its setter so
        /// its projectionRotation is recomputed.
        /// </summary>
        internal override void SetCommonProperties(ProjectionViewObject obj) {
            base.SetCommonProperties(obj);
            if (obj is ProjectionViewRotationObject) {
                (obj as ProjectionViewRotationObject).Rotation = this.rotation;
            }
        }

        internal override void SetPropertiesFrom(MovableElement elm) {
            base.SetPropertiesFrom(elm);
            // Through the setter, so projectionRotation follows the element's orientation; Axes
            // must already be set for the right angle to be chosen.
            this.Rotation = (Quaternion)elm.Rotation.Get();
        }

        internal override void SetPropertiesTo(MovableElement elm) {
            base.SetPropertiesTo(elm);
            elm.Rotation.Set(this.Rotation);
        }






        /// <summary>
        /// Same conversion as the base class: general formulas for all three angles, with a special
        /// case when num2 passes 0.499 of the squared norm, where z is pinned at plus or minus 90
        /// degrees.
        /// </summary>
        private void QuaternionToEuler(Quaternion quat1, out double xangle, out double yangle, out double zangle) {
            double sqw = quat1.w * quat1.w;
            double sqx = quat1.x * quat1.x;
            double sqy = quat1.y * quat1.y;
            double sqz = quat1.z * quat1.z;
            double test = sqx + sqy + sqz + sqw;
            double num2 = (quat1.x * quat1.y) + (quat1.z * quat1.w);

            if (num2 > (0.499 * test)) {
                yangle = 2f * System.Math.Atan2(quat1.x, quat1.w);
                zangle = 3.1415926535897931 / 2f;
                xangle = 0.0;
            }
            else if (num2 < -0.499 * test) {
                yangle = -2 * System.Math.Atan2(quat1.x, quat1.w);
                zangle = -3.1415926535897931 / 2;
                xangle = 0.0;
            }
            else {

                yangle = System.Math.Atan2((2 * quat1.y * quat1.w) - (2 * quat1.x * quat1.z), sqx - sqy - sqz + sqw);
                zangle = System.Math.Asin(2 * num2 / test);
                xangle = System.Math.Atan2(2 * quat1.x * quat1.w - 2 * quat1.y * quat1.z, -sqx + sqy - sqz + sqw);
            }
            // Converts all three angles from radians to degrees before they reach the Rotation
            // setter.
            double rad_grad = 360.0 / (2 * System.Math.PI);
            xangle *= rad_grad;
            zangle *= rad_grad;
            yangle *= rad_grad;

        }


    }
}
