/*
 * Draws a rectangle for an object in a 2D projection view, rotated about its centre, and lets the
 * user drag its corner handles to rotate or resize it. CreatePath turns the position, projection
 * size and rotation into two GDI+ paths: a plain box, and a selected outline with square handles.
 * OnPaint rebuilds and draws these paths, and the mouse handlers use the box path's corners for
 * hit tests. A drag runs from OnMouseDown on a handle, through OnMouseMove, to OnMouseUp, and each
 * click switches what a drag does. SetPropertiesFrom and SetPropertiesTo carry scale and
 * bounding-box size between this object and a MovableElement.
 */
namespace PelbeVex.DemoSystem.Core.Editors.GenericControls.ProjectionView
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using Math3D;

    public class BoundingBoxProjectionObject : ProjectionViewRotationObject
    {
        /// <summary>
        /// Half the side of each square corner handle in pixels, and also the hit tolerance: with
        /// 3, handles are 6x6 and a point counts as on a corner within 3 pixels on each axis.
        /// </summary>
        private int vertexRadio = 3;
        /// <summary>
        /// True from a mouse-down on a handle until mouse-up; while set, moves rotate or resize
        /// instead of going to the base class.
        /// </summary>
        private bool movingVertex = false;
        private int iVertexMoving = -1;
        /// <summary>
        /// Written by IsVertex(PointF) as the index of the corner it hit, or -1; OnMouseDown copies
        /// it into iVertexMoving.
        /// </summary>
        private int iVertex = -1;
        /// <summary>
        /// Mouse position from the previous OnMouseMove; rotation and resizing both work from it.
        /// </summary>
        private PointF lastMousePoint = new PointF();
        /// <summary>
        /// Flipped by every click; decides what a handle drag does and whether the rotation marker
        /// is drawn.
        /// </summary>
        private State state = State.Rotating;

        private enum State
        {
            Rotating,
            Scaling
        };


        private GraphicsPath boundingBoxPath = null;
        private GraphicsPath selectedPath = null;

        public BoundingBoxProjectionObject()
        {
            // Unit scale, then an initial path so hit tests have corners before the first paint.
            this.Scale = new Vector3(1, 1, 1);
            CreatePath();
        }

        /// <summary>
        /// Hides the base property, so assignments made through this type rebuild the paths;
        /// assignments through a base-typed reference do not, but OnPaint rebuilds them anyway.
        /// </summary>
        public new Vector3 Location
        {
            get
            {
                return base.Location;
            }

            set
            {
                base.Location = value;
                CreatePath();
            }
        }

        private Point Center
        {
            get
            {
                // Left and Top are the middle of the box, rounded to whole pixels for the rotation
                // pivot.
                return new Point((int)Math.Round((double)this.Left, 0), (int)Math.Round((double)this.Top, 0));
            }
        }

        public void CreatePath()
        {
            Point center = this.Center;
            // Rotates by ProjectionRotation degrees about the centre: translate the centre to the
            // origin, rotate, then translate back.
            Matrix m = new Matrix();
            m.Translate(-center.X, -center.Y);
            m.Rotate(this.ProjectionRotation, MatrixOrder.Append);
            m.Translate(center.X, center.Y, MatrixOrder.Append);
            
            // Corners in unrotated order: top-left, top-right, bottom-right, bottom-left; the box
            // path keeps this order, so corner indices used by hit tests follow it. Width/2 is
            // integer division, so a width of 7 spans 6 pixels.
            PointF[] points = new PointF[]
            { 
                new PointF(this.Left - ProjectionSize.Width/2, this.Top - ProjectionSize.Height/2), 
                new PointF(this.Left + ProjectionSize.Width/2, this.Top - ProjectionSize.Height/2),
                new PointF(this.Left + ProjectionSize.Width/2, this.Top + ProjectionSize.Height/2), 
                new PointF(this.Left - ProjectionSize.Width/2, this.Top + ProjectionSize.Height/2)
            };

            // The old paths are disposed before being replaced, because this runs on every paint.
            if (this.selectedPath != null)
                this.selectedPath.Dispose();
            this.selectedPath = new GraphicsPath();
            Size s = new Size(this.vertexRadio * 2, this.vertexRadio * 2);
            foreach (PointF p in points)
            {
                this.selectedPath.AddRectangle(new RectangleF(new PointF(p.X - this.vertexRadio, p.Y - this.vertexRadio), s));
            }

            PointF[] aux = new PointF[12];
            // Three inward offsets per corner, in corner order. For the top-left corner (10,10)
            // with radius 3, they give (10,13), (13,13) and (13,10), so the outline runs along the
            // edges and cuts inside each handle square.
            int[,] dir = new int[,]
            {
                { 0,1 },
                { 1,1 },
                { 1,0 },
                
                { -1,0 },
                { -1,1 },
                { 0,1 },

                { 0,-1 },
                { -1,-1 },
                { -1,0 },
                
                { 1,0 },
                { 1,-1 },
                { 0,-1 },                
            };

            int i = 0;
            foreach (PointF p in points)
            {
                for (int j = 0; j < 3; j++)
                {
                    aux[i * 3 + j] = new PointF(p.X + dir[i * 3 + j, 0]*this.vertexRadio, p.Y + dir[i * 3 + j, 1] * this.vertexRadio);
                }
                i++;
            }

            this.selectedPath.AddPolygon(aux);

            // Handles and outline are built axis-aligned and rotated together with one matrix.
            this.selectedPath.Transform(m);

            if (this.boundingBoxPath != null)
                this.boundingBoxPath.Dispose();
            this.boundingBoxPath = new GraphicsPath();
            this.boundingBoxPath.AddPolygon(points);
            
            this.boundingBoxPath.Transform(m);
            m.Dispose();
            
        }

        internal override void OnMouseDown(object sender, MouseProjectionEventArgs e)
        {
            // A press on a handle starts a drag of that corner; anywhere else goes to the base
            // handler.
            if (this.IsVertex(new PointF(e.X, e.Y)))
            {
                this.movingVertex = true;
                this.iVertexMoving = this.iVertex;
            }
            else
            {
                base.OnMouseDown(sender, e);
            }
        }

        internal override void OnMouseClick(object sender, MouseProjectionEventArgs e)
        {
            switch (this.state)
            {
                case State.Rotating:
                    this.state = State.Scaling;
                    break;
                case State.Scaling:
                    this.state = State.Rotating;
                    break;
                default:
                    break;
            }
        }

        internal override void OnPaint(object sender, Graphics g)
        {
            // Rebuilt on every paint so the drawing follows changes made through base properties.
            this.CreatePath();

            // Alpha 128 fills with a half-transparent copy of ForeColor.
            SolidBrush sb = new SolidBrush(Color.FromArgb( 128,(int)this.ForeColor.R, (int)this.ForeColor.G, (int)this.ForeColor.B));
            Pen rp = new Pen(this.ForeColor, 2);
            GraphicsPath path = null;
            
            Point center = this.Center;
         
            if (this.Selected)
            {
                path = this.selectedPath;
            }
            else
            {
                path = this.boundingBoxPath;
            }

            g.DrawPath(rp, path);

            g.FillPath(sb, path);

            if (this.Selected && this.state == State.Rotating )
            {
                // When selected in rotate mode, the centre gets a circle 4*vertexRadio wide (12
                // pixels) and a 4-pixel dot.
                g.DrawEllipse(rp, center.X - this.vertexRadio * 2, center.Y - this.vertexRadio * 2, this.vertexRadio * 4, this.vertexRadio * 4);
                g.FillEllipse(rp.Brush, center.X - 2, center.Y - 2, 4, 4);
               
            }
            rp.Dispose();
            sb.Dispose();
        }

        internal override void OnMouseMove(object sender, MouseProjectionEventArgs e)
        {
            e.Cursor = Cursors.Default;
            if (this.movingVertex)
            {                
                if ( this.state == State.Rotating)
                {
                    // CalculateAngle grows counter-clockwise on screen, so the previous angle
                    // minus the current one grows clockwise, the direction in which positive GDI+
                    // rotation turns. For example, moving from straight above (90) to up-right
                    // (45) adds 45 degrees, rounded to whole degrees.
                    this.ProjectionRotation += (int)Math.Round((this.CalculateAngle((int)this.lastMousePoint.X, (int)this.lastMousePoint.Y)
                        - this.CalculateAngle(e.X, e.Y)), 0);
                }

                if (this.state == State.Scaling)
                {
                    // True only when Keys is exactly ShiftKey combined with the Shift modifier, so
                    // holding any other key as well turns off proportional scaling.
                    bool proportional = ( e.Keys == (Keys.ShiftKey | Keys.Shift));
                    this.CalculateResize(proportional);                    
                }
            }
            else
            {
                base.OnMouseMove(sender, e);
            }

            // Cursor Vertex
            if (this.IsVertex(new PointF(e.X, e.Y)) || this.movingVertex)
            {
               e.Cursor = Cursors.SizeAll;
            }

            
            // Saved last, so CalculateResize above still sees the previous position.
            this.lastMousePoint = new PointF(e.X, e.Y);
            
        }

        private void CalculateResize()
        {
            this.CalculateResize(false);
        }

        private void CalculateResize(bool proportional)
        {
            // Does nothing when no corner is being dragged or the index is outside the current box
            // path.
            if (this.iVertexMoving != -1 && this.iVertexMoving <boundingBoxPath.PathPoints.Length )
            {
                Point c = new Point(this.Center.X, this.Center.Y);

                Matrix m = new Matrix();
                m.Translate(-c.X, -c.Y);
                // Rotating by 360 minus the rotation undoes it about the centre, bringing the
                // mouse into the box's unrotated frame. The path is only a way to transform
                // points: only PathPoints[1], the saved mouse point, is read, and the other two
                // points fill out the polygon.
                m.Rotate(360- this.ProjectionRotation, MatrixOrder.Append);
                m.Translate(c.X, c.Y, MatrixOrder.Append);

                GraphicsPath path = new GraphicsPath();
                path.AddPolygon(new PointF[] {  this.boundingBoxPath.PathPoints[this.iVertexMoving], 
                                                this.lastMousePoint, 
                                                new PointF(0,0) });
                path.Transform(m);
                m.Dispose();

                if (proportional)
                {
                    float prop = 0;
                    // Scales by the longer side. Width 100, height 50, with the unrotated mouse 60
                    // pixels right of centre: d = 120, prop = 1.2, giving 120x60.
                    if (this.ProjectionSize.Width > this.ProjectionSize.Height)
                    {
                        float d = 2 * Math.Abs(Center.X - path.PathPoints[1].X);
                        prop = d / this.ProjectionSize.Width;
                    }
                    else
                    {
                        float d = 2 * Math.Abs(Center.Y - path.PathPoints[1].Y);
                        prop = d / this.ProjectionSize.Height;
                    }

                    this.ProjectionSize = new Size((int)Math.Round(this.ProjectionSize.Width * prop), (int)Math.Round(this.ProjectionSize.Height * prop));

                }
                else
                {
                    // Twice the offset from the centre on each axis; the absolute values keep the
                    // size positive when the drag crosses the centre. Offsets of 30.7 and 20.2
                    // truncate to a 60x40 size.
                    PointF delta = new PointF(Math.Abs(Center.X - path.PathPoints[1].X), Math.Abs(Center.Y - path.PathPoints[1].Y));
                    this.ProjectionSize = new Size((int)2 * (int)delta.X, (int)2 * (int)delta.Y);
                }

                Console.WriteLine(string.Format("Center: {0}", Center));
                path.Dispose();
                this.CreatePath();
            }
            
        }


        internal override void OnMouseUp(object sender, MouseProjectionEventArgs e)
        {
            // Ends any handle drag; the base class is not called.
            this.movingVertex = false;
            this.iVertexMoving = -1;
        }

        private double CalculateAngle(int x, int y)
        {
            Point center = this.Center;

            // Atan of the absolute ratio gives 0 to 90 degrees, and the checks below map it into a
            // quadrant with screen Y pointing down. For example, a point up and to the right at 45
            // degrees stays 45, and down-right becomes 315. A point directly above gives 90, below
            // 270, left 180, and the centre itself 0.
            double angle = (Math.Atan2((double)Math.Abs(center.Y - y), (double)Math.Abs(center.X - x)) * 180 / Math.PI);
            if (x >= center.X && y > center.Y)
                angle = 360 - angle;
            if (x < center.X && y > center.Y)
                angle = 180 + angle;
            if (x < center.X && y <= center.Y)
                angle = 180 - angle;
            return angle;
        }

        /// <summary>
        /// The first corner within tolerance wins, and its index is left in iVertex. Checks corners
        /// from the last CreatePath call.
        /// </summary>
        private bool IsVertex(PointF p)
        {
            bool b = false;
            this.iVertex = -1;
            for (int i = 0; i < this.boundingBoxPath.PathPoints.Length; i++)
            {
                if (this.IsVertex(this.boundingBoxPath.PathPoints[i], p))
                {
                    b = true;
                    this.iVertex = i;
                    break;
                }                
            }

            return b;
        }

        /// <summary>
        /// Verifica si las coordenadas del endpoint son válidas
        /// </summary>
        private bool IsVertex(PointF vertex, PointF p)
        {
            // p is a copy, so the caller's point is unchanged. The test is a square: vertex
            // (10,10) matches (13,8) but not (14,10).
            p.X -= vertex.X;
            p.Y -= vertex.Y;

            return Math.Abs(p.X) <= this.vertexRadio
                && Math.Abs(p.Y) <= this.vertexRadio;
        }

        private enum Coordinate
        {
            X,
            Y
        };

        private float GetMax(PointF[] points, Coordinate coord)
        {
            // Starts from the lowest int-range value, so an empty array returns -int.MaxValue;
            // GetMin likewise returns int.MaxValue.
            float max = -int.MaxValue;
            foreach (PointF p in points)
            {
                switch (coord)
                {
                    case Coordinate.X:
                        if (p.X > max)
                        {
                            max = p.X;
                        }
                        break;
                    case Coordinate.Y:
                        if (p.Y > max)
                        {
                            max = p.Y;
                        }
                        break;
                    default:
                        break;
                }
            }
            return max;
        }

        private float GetMin(PointF[] points, Coordinate coord)
        {
            float min = int.MaxValue;
            foreach (PointF p in points)
            {
                switch (coord)
                {
                    case Coordinate.X:
                        if (p.X < min)
                        {
                            min = p.X;
                        }
                        break;
                    case Coordinate.Y:
                        if (p.Y < min)
                        {
                            min = p.Y;
                        }
                        break;
                    default:
                        break;
                }
            }
            return min;
        }

        private Point RotatePoint(Point p)
        {
            Point r = new Point(p.X, p.Y);
            r.X = r.X - this.ProjectionSize.Width / 2;
            r.Y = r.Y - this.ProjectionSize.Height / 2;
            double angle = this.ProjectionRotation * (Math.PI / 180);
            
            r.Y = (int)Math.Round(r.Y * Math.Sin(angle),0);
            r.X = (int)Math.Round(r.X * Math.Cos(angle),0);

            r.X = r.X + this.ProjectionSize.Width / 2;
            r.Y = r.Y + this.ProjectionSize.Height / 2;

            return r;
        }

        /// <summary>
        /// Undoes the rotation about the centre and then tests the point against the axis-aligned
        /// box around ProjectionLocation. Absolute sizes keep a negative size from making the range
        /// empty. When selected, a hit on a corner handle also counts, since the handles reach past
        /// the box edge.
        /// </summary>
        public override bool Stay(Point p)
        {
            Point c = new Point(this.Center.X, this.Center.Y);

            Matrix m = new Matrix();
            m.Translate(-c.X, -c.Y);
            m.Rotate(360-this.ProjectionRotation, MatrixOrder.Append);
            m.Translate(c.X, c.Y, MatrixOrder.Append);
            GraphicsPath path = new GraphicsPath();
            path.AddPolygon(new PointF[] { new Point(0, 0), (PointF)p, new PointF(0, 0) });
            path.Transform(m);
            m.Dispose();
            PointF r = path.PathPoints[1];
            path.Dispose();
            if (r.X >= this.ProjectionLocation.X - Math.Abs(this.ProjectionSize.Width) / 2
                && r.X <= this.ProjectionLocation.X + Math.Abs(this.ProjectionSize.Width) / 2
                && r.Y >= this.ProjectionLocation.Y - Math.Abs(this.ProjectionSize.Height) / 2
                && r.Y <= this.ProjectionLocation.Y + Math.Abs(this.ProjectionSize.Height) / 2
                || (this.Selected && this.IsVertex(p)))
            {
                return true;
            }

            return false;
        }

        private void UpdateSize()
        {
            if (this.Axes == Axes.XY || this.Axes == Axes.XZ )
            {
                float sx = Math.Abs(this.Scale.x);
                this.ProjectionSize = new Size((int)(Size.x * sx), this.ProjectionSize.Height);
            }
            if (this.Axes == Axes.YZ || this.Axes == Axes.YZ)
            {
                float sy = 0;
                if (this.Axes == Axes.XY)
                    sy = Math.Abs(this.Scale.x);

                if (this.Axes == Axes.XY)
                    sy = Math.Abs(this.Scale.y);
                this.ProjectionSize = new Size(this.ProjectionSize.Width, (int)(Size.y *sy));
            }
            if (this.Axes == Axes.XZ || this.Axes == Axes.XZ)
            {
                float sz = Math.Abs(this.Scale.y);
                this.ProjectionSize = new Size(this.ProjectionSize.Width, (int)(Size.z * sz));
            }
        }

        public override string ToString()
        {
            // Appends the scale on a new line after the base description.
            return string.Format("{0}\nScale: {1}", base.ToString(), this.Scale.ToString());
        }

        public override ProjectionViewObject Clone()
        {
            // Copies Id, Location, Scale and Size onto a new instance; Location goes through the
            // hiding setter, so the copy's paths are rebuilt.
            BoundingBoxProjectionObject p = new BoundingBoxProjectionObject();
            p.Id = this.Id;
            p.Location = this.Location;
            
            p.Scale = this.Scale;
            p.Size = this.Size;
            
            return p;
        }

        internal override void SetPropertiesFrom(Elements.MovableElement elm)
        {

            base.SetPropertiesFrom(elm);
            // The element's scale parameter is expected to hold a Vector3.
            this.Scale = (Vector3)((Parameters.AnimatableParameter)elm.Scale).Get();

            OgreDotNet.AxisAlignedBox bb = elm.GetBoundingBox();
            // Without a bounding box, the current Size is kept; otherwise Size is the box's
            // extent, maximum minus minimum.
            if (bb != null)
            {
                Vector3 v2 = bb.GetMaximum();
                Vector3 v1 = bb.GetMinimum();
                this.Size = v2 - v1;
            }
        }

        internal override void SetPropertiesTo(Elements.MovableElement elm)
        {
            // Writes back only the scale beyond what the base class sets.
            base.SetPropertiesTo(elm);
            ((Parameters.AnimatableParameter)elm.Scale).Set(this.Scale);
        }
    }
}
