/*
 * A draggable marker on a 2D projection of a 3D scene: it holds the 3D location, scale and size it
 * stands for, a screen position in ProjectionLocation, and paints itself as a filled dot. The host
 * view feeds it mouse events. OnMouseDown records an anchor. OnMouseMove then either drags one of
 * MovableVertexes through the overridable MovingVertex, or shifts the whole marker by the pointer
 * delta. OnMouseUp ends a vertex drag. Property setters raise the internal change events and then
 * Changed so the host can react, and SetPropertiesFrom/SetPropertiesTo copy id, position and scale
 * to and from a MovableElement.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using Math3D;
using System.ComponentModel.Design;
using PelbeVex.DemoSystem.Core.Elements;
using PelbeVex.DemoSystem.Core.Parameters;

namespace PelbeVex.DemoSystem.Core.Editors.GenericControls.ProjectionView {
    public class ProjectionViewObject : IProyectionViewObject {
        /// <summary>
        /// Raised by OnMove, both for mouse drags and for changes to Left or Top; the other events
        /// are internal.
        /// </summary>
        public EventHandler Move;
        internal EventHandler LocationChanged;
        internal EventHandler SelectedChanged;
        internal EventHandler ScaleChanged;
        internal EventHandler Resized;
        internal EventHandler Changed;

        /// <summary>
        /// Half-width in pixels of the square hit area around each movable vertex; it has no
        /// setter, so it stays 3.
        /// </summary>
        private int vertexRadio = 3;
        /// <summary>
        /// Index of the vertex being dragged, or -1 for none; it is kept from the first drag move
        /// until mouse up, so the same vertex keeps moving even after the pointer leaves its hit
        /// square.
        /// </summary>
        private int iVertexMoving = -1;
        private bool movingVertex;
        /// <summary>
        /// Last pointer position of a whole-marker drag; it is replaced on every move, so each
        /// offset is measured from the previous event, not from the press.
        /// </summary>
        private Point initialMouseDown;

        public ProjectionViewObject() {
            this.selected = false;
            this.radio = 3;
            this.ForeColor = Color.Blue;
        }

        protected int VertexRadio {
            get { return this.vertexRadio; }
        }

        /// <summary>
        /// Vertex positions in unrotated projection coordinates, because IsVertex turns the pointer
        /// back by ProjectionRotation before comparing.
        /// </summary>
        private List<Point> movableVertexes = new List<Point>();
        protected List<Point> MovableVertexes {
            get { return this.movableVertexes; }
            set { this.movableVertexes = value; }
        }

        /// <summary>
        /// Internal so ProjectionViewRotationObject can write the angle directly without going
        /// through the setter, SetRotation or OnChanged.
        /// </summary>
        internal float projectionRotation;
        public float ProjectionRotation {
            get { return this.projectionRotation; }
            set {
                if (this.projectionRotation != value) {
                    // The setter passes only the change: going from 30 to 45 calls
                    // SetRotation(15), not SetRotation(45).
                    float offset = value - this.projectionRotation;
                    this.projectionRotation = value;
                    this.SetRotation(offset);
                    this.OnChanged();
                }
            }
        }

        private Axes axes;
        internal Axes Axes {
            get { return this.axes; }
            set { this.axes = value; }
        }

        private string id;
        public string Id {
            get { return this.id; }
            set { this.id = value; }
        }

        /// <summary>
        /// Radius in pixels of the painted dot and half-width of the square Stay tests against.
        /// </summary>
        private float radio;
        public float Radio {
            get { return this.radio; }
            set { this.radio = value; }
        }


        private Color selectedForeColor;
        public Color SelectedForeColor {
            get { return this.selectedForeColor; }
            set { this.selectedForeColor = value; }
        }

        private Color foreColor;
        public virtual Color ForeColor {
            get { return this.foreColor; }
            set { this.foreColor = value; }
        }

        private bool selected;
        public bool Selected {
            get { return this.selected; }
            set {
                if (this.selected != value) {
                    this.selected = value;
                    if (this.SelectedChanged != null) {
                        this.SelectedChanged(this, null);
                    }
                }
            }
        }

        /// <summary>
        /// Bounds are inclusive: with radio 3 at (10,10), point (13,7) hits and (14,10) misses.
        /// </summary>
        public virtual bool Stay(Point p) {
            if (p.X >= this.ProjectionLocation.X - this.radio) {
                if (p.X <= this.ProjectionLocation.X + this.radio) {
                    if (p.Y >= this.ProjectionLocation.Y - this.radio) {
                        if (p.Y <= this.ProjectionLocation.Y + this.radio) {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        private Vector3 location;
        public Vector3 Location {
            get { return this.location; }
            set {
                // Only a real change raises LocationChanged and then Changed.
                if (this.location != value) {
                    this.location = value;
                    if (this.LocationChanged != null) {
                        this.LocationChanged(this, null);
                    }
                    this.OnChanged();
                }
            }
        }

        internal void OnChanged() {
            if (this.Changed != null) {
                this.Changed(this, null);
            }
        }

        private Vector3 size;
        public Vector3 Size {
            get { return this.size; }
            set {
                // Unlike the other setters, this raises Resized and Changed even when the value is
                // the same.
                this.size = value;
                if (this.Resized != null) {
                    this.Resized(this, null);
                }
                if (this.Changed != null) {
                    this.Changed(this, null);
                }
            }
        }


        private Vector3 scale;
        public Vector3 Scale {
            get { return this.scale; }
            set {
                if (this.scale != value) {
                    this.scale = value;
                    if (this.ScaleChanged != null) {
                        this.ScaleChanged(this, null);
                    }
                    if (this.Changed != null) {
                        this.Changed(this, null);
                    }
                }
            }
        }


        /// <summary>
        /// Pixel position in the view; this plain setter raises no event, while Left and Top raise
        /// OnMove.
        /// </summary>
        private Point projectionLocation;
        internal Point ProjectionLocation {
            get { return this.projectionLocation; }
            set { this.projectionLocation = value; }
        }

        private Size projectionSize;
        public Size ProjectionSize {
            get { return this.projectionSize; }
            set {
                if (this.projectionSize != value) {
                    this.projectionSize = value;
                    if (this.Resized != null) {
                        this.Resized(this, null);
                    }
                    if (this.Changed != null) {
                        this.Changed(this, null);
                    }
                }
            }
        }

        internal virtual void OnPaint(object sender, Graphics g) {
            Color c = this.Selected ? this.selectedForeColor : this.ForeColor;
            Pen p = new Pen(c);
            // The bounding box is centred on (Left, Top): radio 3 at (10,10) gives the rectangle x
            // 7, y 7, width 6, height 6.
            g.FillEllipse(p.Brush, new Rectangle((int)(this.Left - this.radio), (int)(this.Top - this.radio), (int)(this.radio * 2), (int)(this.radio * 2)));
            p.Dispose();
        }

        internal virtual void OnMouseWheel(object sender, MouseProjectionEventArgs e) {
        }

        internal virtual void OnMouseMove(object sender, MouseProjectionEventArgs e) {
            Point p = new Point(e.X, e.Y);
            int iVertex = -1;
            // While a vertex drag is running the hit test is skipped, so iVertexMoving stays fixed
            // until OnMouseUp.
            if (!this.movingVertex) {
                iVertex = this.IsVertex(p);
            }
            if (iVertex != -1 || this.movingVertex) {
                // The cursor becomes SizeAll whenever the pointer is over a vertex, even with no
                // button pressed.
                e.Cursor = System.Windows.Forms.Cursors.SizeAll;
                if (e.Button == System.Windows.Forms.MouseButtons.Left) {
                    if (!this.movingVertex) {
                        this.movingVertex = true;
                        this.iVertexMoving = iVertex;
                    }
                    this.MovingVertex(this.iVertexMoving, p);
                }
            }
            else {
                if (e.Button == System.Windows.Forms.MouseButtons.Left) {
                    // Example: anchor (100,50), pointer (104,48) moves the marker by (4,-2), and
                    // the anchor becomes (104,48) for the next event.
                    Point offset = new Point(e.X - this.initialMouseDown.X, e.Y - this.initialMouseDown.Y);
                    // Writing ProjectionLocation rather than Left and Top keeps OnMove to the
                    // single call below instead of one per axis.
                    this.ProjectionLocation = new Point(this.ProjectionLocation.X + offset.X, this.ProjectionLocation.Y + offset.Y);
                    this.initialMouseDown = new Point(e.X, e.Y);
                    this.OnMove(this, e);
                }
            }

        }

        internal virtual void OnMouseClick(object sender, MouseProjectionEventArgs e) {
        }

        /// <summary>
        /// Forwards the caller's sender and mouse args to both Move and Changed; e is null when
        /// called from Left or Top.
        /// </summary>
        private void OnMove(object sender, MouseProjectionEventArgs e) {
            if (this.Move != null) {
                this.Move(sender, e);
            }
            if (this.Changed != null) {
                this.Changed(sender, e);
            }
        }

        internal virtual void OnMouseUp(object sender, MouseProjectionEventArgs e) {
            e.Cursor = System.Windows.Forms.Cursors.Default;
            // Resetting the drag state makes the next move hit-test vertexes again.
            this.iVertexMoving = -1;
            this.movingVertex = false;
        }

        internal virtual void OnMouseDown(object sender, MouseProjectionEventArgs e) {
            if (e.Button == System.Windows.Forms.MouseButtons.Left) {
                // This anchor must be set before a left-button OnMouseMove, otherwise the first
                // drag delta is measured from the previous anchor.
                this.initialMouseDown = new Point(e.X, e.Y);
            }
        }

        internal virtual void SetRotation(float offset) {
        }

        /// <summary>
        /// Writes fields directly, so the copy raises no events; selection, colours, Axes and
        /// screen position are not copied.
        /// </summary>
        public virtual ProjectionViewObject Clone() {
            ProjectionViewObject o = new ProjectionViewObject();
            o.id = this.id;
            o.location = this.location;
            o.scale = this.scale;
            o.size = this.size;
            o.radio = this.radio;
            return o;
        }

        public override string ToString() {
            return String.Format("{0}\nLocation: {1}", this.Id, this.location.ToString());
        }

        /// <summary>
        /// Goes through the target's setters, so the target raises its own change events.
        /// </summary>
        internal virtual void SetCommonProperties(ProjectionViewObject obj) {
            obj.Location = this.location;
            obj.Scale = this.scale;
        }

        internal virtual void SetPropertiesFrom(MovableElement elm) {
            this.id = elm.Id;
            // The casts assume the element's parameters hold Vector3 values; fields are written
            // directly, so no events fire.
            this.location = (Vector3)elm.Position.Get();
            this.scale = (Vector3)elm.Scale.Get();
        }

        internal virtual void SetPropertiesTo(MovableElement elm) {
            elm.Position.Set(this.location);
            elm.Scale.Set(this.scale);
        }

        public int Left {
            get { return this.ProjectionLocation.X; }
            set {
                // Only a real change moves the marker and raises OnMove, with null mouse args.
                if (this.projectionLocation.X != value) {
                    this.projectionLocation.X = value;
                    this.OnMove(this, null);
                }
            }
        }

        public int Top {
            get { return this.projectionLocation.Y; }
            set {
                if (this.projectionLocation.Y != value) {
                    this.projectionLocation.Y = value;
                    this.OnMove(this, null);
                }
            }
        }

        /// <summary>
        /// True when p lies within vertexRadio of vertex on both axes, inclusive; p is a Point
        /// copy, so the caller's value is untouched.
        /// </summary>
        protected bool IsVertex(Point vertex, Point p) {
            p.X -= vertex.X;
            p.Y -= vertex.Y;
            return System.Math.Abs(p.X) <= this.vertexRadio && System.Math.Abs(p.Y) <= this.vertexRadio;
        }

        protected int IsVertex(Point p) {
            int iVertex = -1;
            // The pointer is turned by 360 minus the view angle around (Left, Top), rounded to
            // whole degrees, to match the unrotated vertexes; at a rotation of 30 it is turned
            // 330.
            p = this.RotatePoint(p, (int)System.Math.Round(360 - this.ProjectionRotation, 0));
            // The first matching vertex wins; -1 means none is under the pointer.
            for (int i = 0; i < this.movableVertexes.Count; i++) {
                if (this.IsVertex(this.movableVertexes[i], p)) {
                    iVertex = i;
                    break;
                }
            }
            return iVertex;
        }

        /// <summary>
        /// Rotates p about (Left, Top): translate the centre to the origin, rotate, translate back.
        /// The point goes through as the middle entry of a three-point polygon and is read back
        /// from index 1. Around (0,0), rotating (10,0) by 90 gives (0,10), which is clockwise on
        /// screen with y pointing down.
        /// </summary>
        protected Point RotatePoint(Point p, int grades) {
            Point center = new Point(this.Left, this.Top);
            Matrix m = new Matrix();
            m.Translate(-center.X, -center.Y);
            m.Rotate(grades, MatrixOrder.Append);
            m.Translate(center.X, center.Y, MatrixOrder.Append);
            GraphicsPath path = new GraphicsPath();
            path.AddPolygon(new PointF[] { new PointF(0f, 0f), p, new PointF(0f, 0f) });
            path.Transform(m);
            m.Dispose();
            PointF r = path.PathPoints[1];
            path.Dispose();
            // Math.Round rounds exact halves to the even integer, so 2.5 becomes 2.
            return new Point((int)System.Math.Round(r.X, 0), (int)System.Math.Round(r.Y, 0));
        }

        /// <summary>
        /// Hook for subclasses; p is the raw pointer position, not turned back by
        /// ProjectionRotation.
        /// </summary>
        protected virtual void MovingVertex(int iVertex, Point p) {
        }

        /// <summary>
        /// Converts a quaternion to Euler angles in degrees. test is the squared norm, so the
        /// general branch divides by it and an unnormalised quaternion gives the same angles.
        /// </summary>
        private void QuaternionToEuler(Quaternion quat1, out double xangle, out double yangle, out double zangle) {

            double sqw = quat1.w * quat1.w;
            double sqx = quat1.x * quat1.x;
            double sqy = quat1.y * quat1.y;
            double sqz = quat1.z * quat1.z;
            double test = sqx + sqy + sqz + sqw;
            double num2 = (quat1.x * quat1.y) + (quat1.z * quat1.w);

            // Near a z angle of plus or minus 90 the general formulas break down, so z is pinned
            // to that limit, x is set to 0 and y takes the whole twist; the identity quaternion
            // has num2 0 and takes the general branch, giving all zeros.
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
            // Radians-to-degrees factor, about 57.2958; pi/2 becomes 90.
            double rad_grad = 360.0 / (2 * System.Math.PI);
            xangle *= rad_grad;
            zangle *= rad_grad;
            yangle *= rad_grad;
        }


    }
}
