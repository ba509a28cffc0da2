/*
 * Lets the user place, select, drag, reorder and delete the control points of a Bézier curve in
 * one 2D plane, and pan and zoom the view. Points are kept in figures in curve order, and
 * actFigure and indexPoint hold the selection, which is set and cleared as a pair. Screen and
 * plane positions convert through the origin p0 and zoom, and each repaint samples a Bezier built
 * from all points. After AddBezierEditor, another editor's adds, drags and deletes are repeated
 * here, copying only the coordinates that both planes share.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using PelbeVex.DemoSystem.Core.Math;

namespace PelbeVex.DemoSystem.Core.Editors.PathAnim
{
    public class BezierEditor : UserControl
    {
        #region Events

        /// <summary>
        /// Handler for point events: number is the point's index in the raising editor's list and
        /// figure is the point involved.
        /// </summary>
        public delegate void BezierEditorHandler(object sender, int number, IBezierPoint figure);

        /// <summary>
        /// Handler for reordering: number is the point's old index and newNumber the index it moved
        /// to.
        /// </summary>
        public delegate void BezierEditorChangedCameraOrderHandler(object sender, int number, int newNumber);

        /// <summary>
        /// Protected, so it is reached only through AddBezierEditor; raised on each drag step just
        /// before PointMoved.
        /// </summary>
        protected event BezierEditorHandler PointMoving;

        /// <summary>
        /// Raised just before PointAdded; editors linked through AddBezierEditor add a matching
        /// point when they hear it.
        /// </summary>
        protected event BezierEditorHandler PointAdding;

        public event BezierEditorHandler PointAdded;

        public event BezierEditorHandler PointRemoved;

        public event BezierEditorHandler PointSelected;

        public event BezierEditorHandler PointMoved;

        public event BezierEditorChangedCameraOrderHandler ChangedCameraOrder;

        #endregion Events

        #region Fields
        /// <summary>
        /// Control points in curve order; the list index is the number passed in every event.
        /// </summary>
        protected List<IBezierPoint> figures;
        protected IBezierPoint actFigure;
        /// <summary>
        /// Index of actFigure in figures, or -1 when nothing is selected.
        /// </summary>
        protected int indexPoint;
        /// <summary>
        /// Screen position of the plane's origin; panning moves it and a resize puts it back at the
        /// control's centre.
        /// </summary>
        private Point p0;
        private Color centerIndicatorColor;
        private Color selectedPointColor;
        private Color pointColor;
        private Color curveColor;
        private Axes axes;
        /// <summary>
        /// Screen pixels per plane unit; W and S change it and it always stays above zero.
        /// </summary>
        private float zoom = 1f;
        /// <summary>
        /// Last mouse position seen, so that panning moves the origin only by the step since the
        /// previous event.
        /// </summary>
        private Point initialMouseDown = Point.Empty;
        private IContainer components;
        #endregion Fields

        #region Properties
        public int Count
        {
            get { return figures.Count; }
        }

        public Color CenterIndicatorColor
        {
            get { return centerIndicatorColor; }
            set { centerIndicatorColor = value; }
        }

        [DefaultValue(typeof(Color), "Color.Red")]
        public Color SelectedPointColor
        {
            get { return selectedPointColor; }
            set { selectedPointColor = value; }
        }

        [DefaultValue(typeof(Color), "Color.Blue")]
        public Color PointColor
        {
            get { return pointColor; }
            set { pointColor = value; }
        }

        [DefaultValue(typeof(Color), "Color.Green")]
        public Color CurveColor
        {
            get { return curveColor; }
            set { curveColor = value; }
        }

        public Axes Axes
        {
            get { return axes; }
            set { axes = value; }
        }
        #endregion Properties

        public BezierEditor()
        {
            InitializeComponent();
            figures = new List<IBezierPoint>();
            actFigure = null;
            indexPoint = -1;
            axes = Axes.XY;
            // p0 stays at (0, 0) until the first SizeChanged centres it.
            p0.X = 0;
            p0.Y = 0;
            selectedPointColor = Color.Red;
            pointColor = Color.Blue;
            curveColor = Color.Green;
            centerIndicatorColor = Color.DarkGray;
            // User painting with double buffering keeps the many Refresh calls made during drags
            // from flickering.
            SetStyle(ControlStyles.UserPaint
            | ControlStyles.AllPaintingInWmPaint
            | ControlStyles.DoubleBuffer
            , true);
        }

        private void BezierEditor_Load(object sender, EventArgs e)
        {
            
        }

        private void BezierEditor_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            // Small italic font for the index labels; it is disposed at the end of painting.
            Font drawFont = new Font(Font.FontFamily, 6, FontStyle.Italic);
            // вывод точек на экран
            Point[] points = new Point[figures.Count];
            int idx = 0;
            foreach (IBezierPoint point in figures)
            {
                    Point p = GetScreenCoordinates(point.X, point.Y);
                    Color c = pointColor;
                    // The match is by coordinates, not by reference, so any point that lies on the
                    // selected one is also drawn in the selected colour.
                    if (actFigure != null && point.X == actFigure.X && point.Y == actFigure.Y)
                    {
                        c = SelectedPointColor;
                    }
                    point.Color = c;
                    point.Draw(e.Graphics, p);

                    // The label shows the list index, 10 pixels up and to the left of the point.
                    e.Graphics.DrawString(idx.ToString(), drawFont, Brushes.Black, p.X - 10, p.Y - 10);
                // idx is incremented only here, after labelling, so points[k] gets the screen
                // position of figures[k].
                points[idx] = GetScreenCoordinates(figures[idx].Position.X, figures[idx++].Position.Y);
            }
            // рисование кривой
            Bezier bez = new Bezier(points);
            Point pb1 = bez.GetPointOnCubicBezier(0);

            Pen myPen = new Pen(curveColor);
            // The curve is drawn as short lines between samples 0.01 apart. Sums of float steps
            // need not land exactly on 1, so the final segment to t = 1 is drawn after the loop.
            for (float t = 0; t <= 1; t += 0.01f)
            {
                Point pb2 = bez.GetPointOnCubicBezier(t);
                e.Graphics.DrawLine(myPen, pb1, pb2);
                
                pb1 = pb2;
            }

            Point pb = bez.GetPointOnCubicBezier(1);
            e.Graphics.DrawLine(myPen, pb1, pb);
            myPen.Dispose();
            drawFont.Dispose();

            // Axes and the origin marker are drawn after the points and the curve, so they lie on
            // top.
            DrawAxes(e.Graphics);
            DrawInitialPointIndicator(e.Graphics);
        }

        private void DrawInitialPointIndicator(Graphics g)
        {
            // Only when the origin is off-screen: a dot is placed at the edge, on the line from
            // the control's centre toward the origin.
            if (p0.Y < 0 || p0.Y > Height || p0.X < 0 || p0.X > Width)
            // если точка отсчёта координат не в пределах видимости
            {
                Point center = new Point(Width / 2, Height / 2);
                // gradient and carret are the slope and intercept of that line, y = gradient * x +
                // carret. Example: on a 200 by 100 control with p0 at (400, 50), the centre is
                // (100, 50), gradient is 0 and carret is 50. p1 starts at p0, its X is past Width,
                // so X becomes 194 and Y is 50.
                float gradient = (float)(center.Y - p0.Y) / (float)(center.X - p0.X);
                float carret = (float)(center.Y - gradient * center.X);
                Point p1 = p0;
                // When the origin is above or below, the line is cut at y = 3 or y = Height - 6,
                // leaving room for the 6-pixel dot.
                if (p0.Y < 0)
                {
                    p1.Y = 3;
                    p1.X = (int)System.Math.Round(-carret / gradient, 0, MidpointRounding.ToEven);
                }
                else if (p0.Y > Height)
                {
                    p1.Y = Height - 6;
                    p1.X = (int)System.Math.Round((float)((p1.Y - carret) / gradient), 0, MidpointRounding.ToEven);
                }
                // If p0.X equals the centre's X, the line is vertical and the slope is infinite,
                // so the dot goes at the horizontal middle.
                if (float.IsInfinity(carret))
                {
                    p1.X = Width / 2;
                }

                // When the origin lies to the left or right, or the cut landed outside, X is
                // clamped 6 pixels inside the edge and Y is recomputed from the line.
                if (p1.X < 0)
                {
                    p1.X = 6;
                    p1.Y = (int)System.Math.Round((float)(gradient * p1.X + carret), 0, MidpointRounding.ToEven);
                }
                else if (p1.X > Width)
                {
                    p1.X = Width - 6;
                    p1.Y = (int)System.Math.Round((float)(gradient * p1.X + carret), 0, MidpointRounding.ToEven);
                }

                Pen centerPen = new Pen(centerIndicatorColor);
                // p1 is the top-left corner of the 6 by 6 dot.
                g.FillEllipse(centerPen.Brush, p1.X, p1.Y, 6, 6);
                centerPen.Dispose();
            
            }
        }

        private void DrawAxes(Graphics g)
        {
            // The second letter of the axes name goes at top-left and the first letter at
            // bottom-right.
            string axesType = axes.ToString();
            g.DrawString(axesType.Substring(1, 1), Font, Brushes.Black, 2, 2);
            g.DrawString(axesType.Substring(0, 1), Font, Brushes.Black, Width - 15, Height - 15);
            Pen pen = new Pen(Color.Gray, 1);
            Point p = new Point(p0.X, p0.Y);
            // ApplyZoom scales about p0 itself, so p stays at p0 and the two grey lines cross at
            // the origin.
            p = ApplyZoom(p);
            g.DrawLine(pen, 0, p.Y, Width, p.Y);
            g.DrawLine(pen, p.X, 0, p.X, Height);
            pen.Dispose();
            g.DrawString(((NameAxes)axes).ToString(), Font, Brushes.Black, Width - 30, 2);
        }

        private void BezierEditor_MouseDown(object sender, MouseEventArgs e)
        {
            // Each press clears the selection first; then the first point under the cursor, in
            // list order, gets selected.
            actFigure = null;
            indexPoint = -1;
            Point cursor = new Point(e.X, e.Y);
            int i = 0;
            foreach (IBezierPoint figure in figures)
            {
                if (FigureStay(figure, cursor))
                {
                    SelectPoint(i);
                    break;
                }
                i++;
            }
            // A right click on empty space appends a new point at the cursor.
            if (indexPoint == -1 && e.Button == MouseButtons.Right)
            {
                IBezierPoint fig = AddFigure(e.X, e.Y); 
                // The events receive a separate figure from GetFigure that holds only the new
                // point's position, not the stored object.
                IBezierPoint resultFig = GetFigure();
                resultFig.Position = fig.Position;
                
                if (PointAdding != null)
                {
                    // Count - 1 is the appended point's index; linked editors add their own point
                    // when this fires.
                    PointAdding(this, (figures.Count - 1), resultFig);
                }
                if (PointAdded != null)
                {
                    PointAdded(this, (figures.Count - 1), resultFig);
                }
            }
            // для перемещения начала координат
            initialMouseDown = new Point(e.X, e.Y);
            Refresh();
        }

        /// <summary>
        /// Selects the point at i, redraws and raises PointSelected; an out-of-range index does
        /// nothing and leaves the selection unchanged.
        /// </summary>
        private void SelectPoint(int i)
        {
            if (i >= 0 && i < figures.Count)
            {
                actFigure = figures[i];
                indexPoint = i;
                Refresh();
                if (PointSelected != null)
                {
                    PointSelected(this, i, figures[i]);
                }
            }
        }

        /// <summary>
        /// Hit test: true when the cursor is within 4 pixels of the point's screen position on both
        /// axes, a 9 by 9 box.
        /// </summary>
        private bool FigureStay(IBezierPoint figure, Point p)
        {
            int r = 4;
            Point screenCoords = GetScreenCoordinates(figure.Position.X, figure.Position.Y);
            if (p.X >= screenCoords.X - r && p.X <= screenCoords.X + r && p.Y >= screenCoords.Y - r && p.Y <= screenCoords.Y + r)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Creates a point through GetFigure at the plane position of screen (x, y) and appends it,
        /// raising no events itself.
        /// </summary>
        private IBezierPoint AddFigure(int x, int y)
        {
            IBezierPoint figure = GetFigure();
            figure.Position = GetCartesianCoordinates(x, y);
            
            figures.Add(figure);

            return figure;
        }

        /// <summary>
        /// Factory for every point this editor creates, including points added from linked editors;
        /// subclasses return their own point type.
        /// </summary>
        protected virtual IBezierPoint GetFigure()
        {
            return new BezierPoint();
        }

        private void BezierEditor_MouseMove(object sender, MouseEventArgs e)
        {
            Point pMove = new Point(e.X, e.Y);
            pMove = GetCartesianCoordinates(pMove.X, pMove.Y);

            // A selected point keeps the hand cursor even after the mouse has left it.
            bool stay = !(indexPoint == -1);

            if (!stay)
            {
                foreach (IBezierPoint figure in figures)
                {
                    if (FigureStay(figure, new Point(e.X, e.Y)))
                    {
                        stay = true;
                        break;
                    }
                  
                }
            }

            if (stay)
            {
                Cursor = Cursors.Hand;
            }
            else
            {
                Cursor = Cursors.Arrow;
            }

            // Dragging with the left button moves the selected point to the cursor's plane
            // position, then raises PointMoving for linked editors and then PointMoved.
            if (actFigure != null && e.Button == MouseButtons.Left && indexPoint >= 0)
            {
                actFigure.Position = pMove;
                Refresh();

                if (PointMoving != null)
                {
                    PointMoving(this, indexPoint, actFigure);
                }
                if (PointMoved != null)
                {
                    PointMoved(this, indexPoint, actFigure);
                }
            }
            // A left drag with no point selected pans the view instead.
            if (actFigure == null && e.Button == MouseButtons.Left)
            {
                // перемещение начала координат
                Point delta = new Point(e.X - initialMouseDown.X, e.Y - initialMouseDown.Y);
                p0.X += delta.X;
                p0.Y += delta.Y;
                // Resetting the reference point makes each event add only its own step, so the
                // origin follows the mouse.
                initialMouseDown = new Point(e.X, e.Y);
                Console.WriteLine(string.Format("{0},{1}",p0.X, p0.Y));
                Refresh();
            }
        }

           private void BezierEditor_MouseUp(object sender, MouseEventArgs e)
        {
            Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Makes this editor repeat what editor does: points it adds, drags or deletes are added,
        /// moved or removed here by list index, so both lists must keep the same order. The
        /// protected events are reachable because both objects are BezierEditor.
        /// </summary>
        public void AddBezierEditor(BezierEditor editor)
        {
            editor.PointAdding += new BezierEditorHandler(editor_PointAdded);
            editor.PointMoving += new BezierEditorHandler(editor_PointMove);
            editor.PointRemoved += new BezierEditorHandler(editor_PointRemoved);
        }

        #region editor handlers

        private void editor_PointRemoved(object sender, int number, IBezierPoint figure)
        {
            // Removes the same index that the sender removed; number is not range-checked here.
            figures.RemoveAt(number);
            Refresh();
        }

        private void editor_PointMove(object sender, int number, IBezierPoint figure)
        {
            // Indices outside this list are ignored.
            if (number >= 0 && number < figures.Count)
            {
                BezierEditor editor = (BezierEditor)sender;
                IBezierPoint fig = figures[number];
                Point p = fig.Position;
                // Only the shared coordinates change; the coordinate this plane does not share
                // with the sender keeps its value.
                RelatedPoint(editor.Axes, figure.Position, ref p);
                fig.Position = p;
                Refresh();
            }
        }

        /// <summary>
        /// Copies into p each coordinate of relatedPoint, seen in the relatedAxes plane, that also
        /// exists in this plane; coordinates that are not shared keep the value passed in. For
        /// example, XY receiving from YZ takes relatedPoint.X as its Y, and XZ receiving from XY
        /// takes only X.
        /// </summary>
        private void RelatedPoint(Axes relatedAxes, Point relatedPoint, ref Point p)
        {
            if (axes == Axes.XY || axes == Axes.XZ)
            {
                if (relatedAxes == Axes.XY || relatedAxes == Axes.XZ)
                {
                    p.X = relatedPoint.X;
                }
            }

            if (axes == Axes.XY && relatedAxes == Axes.XY)
            {
                p.Y = relatedPoint.Y;
            }

            if (axes == Axes.XY && relatedAxes == Axes.YZ)
            {
                p.Y = relatedPoint.X;
            }

            if (axes == Axes.YZ && relatedAxes == Axes.XY)
            {
                p.X = relatedPoint.Y;
            }

            if (axes == Axes.XZ && relatedAxes == Axes.XZ)
            {
                p.Y = relatedPoint.Y;
            }

            if (axes == Axes.XZ && relatedAxes == Axes.YZ)
            {
                p.Y = relatedPoint.Y;
            }

            if (axes == Axes.YZ && relatedAxes == Axes.YZ)
            {
                p.X = relatedPoint.X;
                p.Y = relatedPoint.Y;
            }

            if (axes == Axes.YZ && relatedAxes == Axes.XZ)
            {
                p.Y = relatedPoint.Y;
            }
        }

        private void editor_PointAdded(object sender, int number, IBezierPoint figure)
        {
            BezierEditor editor = (BezierEditor)sender;
            Point initial = new Point();
            // Starts from (0, 0), so the coordinate this plane has and the sender lacks is set to
            // zero.
            RelatedPoint(editor.Axes, figure.Position, ref initial);
            IBezierPoint newFigure = GetFigure();
            newFigure.Position = initial;
            figures.Add(newFigure);
            Refresh();
        }

        #endregion editor handlers

        private void BezierEditor_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void BezierEditor_KeyDown(object sender, KeyEventArgs e)
        {
            if (actFigure != null)
            {
                // Delete or D removes the selected point. The list is changed before PointRemoved
                // fires, and linked editors then remove the same index.
                if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.D)
                {
                    figures.RemoveAt(indexPoint);
                    Refresh();
                    if (PointRemoved != null)
                    {
                        PointRemoved(this, indexPoint, actFigure);
                    }
                    indexPoint = -1;
                    actFigure = null;
                }

                // Page Down moves the selected point one place earlier and Page Up one place
                // later; both wrap around at the ends of the list.
                if (e.KeyCode == Keys.Next)
                {
                    ChangeOrderCamera(-1);
                }

                if (e.KeyCode == Keys.Prior)
                {
                    ChangeOrderCamera(1);
                }
            }
            if (e.KeyCode == Keys.T)
            {
                // T selects the next point, going back to 0 after the last point or when nothing
                // is selected.
                SelectPoint(indexPoint < 0 || indexPoint >= figures.Count - 1 ? 0 : indexPoint + 1);
            }

            float oldZoom = zoom;
            if (e.KeyCode == Keys.W)
            {                
                // Above 1, zoom steps by 1; otherwise it doubles or halves. S takes 3 to 2, 1,
                // 0.5, 0.25 and W takes 0.25 back to 0.5, 1, 2, so zoom never reaches zero.
                zoom = zoom >= 1 ? zoom + 1 : zoom * 2;
            }

            if (e.KeyCode == Keys.S)
            {
                zoom = zoom > 1 ? zoom - 1 : zoom / 2;
            }

            if (zoom != oldZoom)
            {
                Refresh();
            }
        }

        /// <summary>
        /// Removes the selected point and reinserts it one place toward the front for p &lt; 0 or
        /// toward the back for p &gt; 0. Example: four points, index 1, p = 1; after removal three
        /// remain, index becomes 2 and the point is inserted there. From index 0 with p &lt; 0 it
        /// moves to the end, and as the last point with p &gt; 0 it moves to the front.
        /// </summary>
        private void ChangeOrderCamera(int p)
        {
            if (indexPoint != -1)
            {
                figures.RemoveAt(indexPoint);
                int oldIndexPoint = indexPoint;
                if (p < 0)
                {
                    if (indexPoint == 0)
                    {
                        figures.Add(actFigure);
                        indexPoint = figures.Count - 1;
                    }
                    else
                    {
                        indexPoint--;
                        figures.Insert(indexPoint, actFigure);
                    }
                }

                if (p > 0)
                {
                    if (indexPoint >= figures.Count)
                    {
                        figures.Insert(0, actFigure);
                        indexPoint = 0;
                    }
                    else
                    {
                        indexPoint++;
                        figures.Insert(indexPoint, actFigure);
                    }
                }

                if (ChangedCameraOrder != null)
                {
                    // Passes the old and the new index so that listeners can reorder their own
                    // lists the same way.
                    ChangedCameraOrder(this, oldIndexPoint, indexPoint);
                }

                Refresh();
            }
        }

        /// <summary>
        /// Moves the point at oldOrder to newOrder and selects it, raising no event; nothing
        /// happens unless both indices are in range.
        /// </summary>
        public void ChangeOrderCamera(int oldOrder, int newOrder)
        {
            if (oldOrder >= 0 && oldOrder < figures.Count && newOrder >= 0 && newOrder < figures.Count)
            {
                IBezierPoint camera = figures[oldOrder];
                figures.RemoveAt(oldOrder);
                figures.Insert(newOrder, camera);
                actFigure = camera;
                indexPoint = newOrder;
                Refresh();
            }
        }

        #region Coordinate system

        public Point3D[] GetPoints()
        {
            Point3D[] points = new Point3D[figures.Count];
            return points;
        }

        /// <summary>
        /// Plane to screen: screen = p0 - zoom * (x, y), so plane axes grow to the left and upward.
        /// Example: p0 (100, 80), zoom 2 and point (10, 5) give (80, 70).
        /// </summary>
        private Point GetScreenCoordinates(int x, int y)
        {
            Point result = new Point();
            result.X = p0.X - x;
            result.Y = p0.Y - y;
            result = ApplyZoom(result);

            return result;
        }

        private Point ApplyZoom(Point p)
        {
            return ApplyZoom(p, zoom);
        }

        /// <summary>
        /// Scales p about p0 by zoom; Scalar truncates the results toward zero.
        /// </summary>
        private Point ApplyZoom(Point p, float zoom)
        {
            p.X -= p0.X;
            p.Y -= p0.Y;
            p = Scalar(p, zoom);
            p.X += p0.X;
            p.Y += p0.Y;
            return p;
        }

        private Point Scalar(Point p)
        {
            return Scalar(p, zoom);
        }

        private Point Scalar(Point p, float scale)
        {
            p.X = (int)(p.X * scale);
            p.Y = (int)(p.Y * scale);
            return p;
        }

        /// <summary>
        /// Inverse of GetScreenCoordinates: (p0 - screen) / zoom, truncated. Screen (80, 70) with
        /// p0 (100, 80) and zoom 2 gives back (10, 5).
        /// </summary>
        private Point GetCartesianCoordinates(int x, int y)
        {
            Point result = new Point();
            result.X = p0.X - x;
            result.Y = p0.Y - y;
            result = Scalar(result, 1 / zoom);

            return result;
        }

        #endregion

        /// <summary>
        /// Every resize puts the origin back at the centre, dropping any pan.
        /// </summary>
        private void BezierEditor_SizeChanged(object sender, EventArgs e)
        {
            p0.X = Width / 2;
            p0.Y = Height / 2;
        }

        /// <summary>
        /// Returns null for an index out of range.
        /// </summary>
        public IBezierPoint GetFigure(int i)
        {
            if (i >= 0 && i < figures.Count)
            {
                return figures[i];
            }

            return null;
        }

        /// <summary>
        /// Appends and redraws but raises no events.
        /// </summary>
        public void AddFigure(IBezierPoint figure)
        {
            figures.Add(figure);
            Refresh();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            DoubleBuffered = true;
            Name = "BezierEditor";
            Size = new Size(231, 199);
            Load += new EventHandler(BezierEditor_Load);
            MouseDown += new MouseEventHandler(BezierEditor_MouseDown);
            MouseMove += new MouseEventHandler(BezierEditor_MouseMove);
            KeyPress += new KeyPressEventHandler(BezierEditor_KeyPress);
            Paint += new PaintEventHandler(BezierEditor_Paint);
            MouseUp += new MouseEventHandler(BezierEditor_MouseUp);
            SizeChanged += new EventHandler(BezierEditor_SizeChanged);
            KeyDown += new KeyEventHandler(BezierEditor_KeyDown);
            ResumeLayout(false);
        }
    }

}
