/*
 * Edits a camera path through three linked 2D views (XY, XZ and YZ) and a panel of text boxes for
 * the selected camera's position, time and the animation duration. On load, each view is
 * registered with the other two. Every point event from any view then goes to one shared handler
 * per kind, which builds a 3D position from the views, refills the panel and raises this control's
 * own event. The code reads the same index from each view, so a camera is expected to sit at that
 * index in all three, and the XY view is the one read for count, x, y and time. Callers add
 * cameras through AddFigure and read the path back through GetPositions, GetRotations, GetTimes
 * and GetCurvePoints. A resize keeps the control square and tiles the three views and the panel in
 * a two-by-two grid.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PelbeVex.DemoSystem.Core.Math;
using PelbeVex.DemoSystem.Core.Editors.PathAnim;
using Math3D;


namespace PelbeVex.DemoSystem.Core.Editors.PathAnim
{
    /// <summary>
    /// Editor of a camera trajectory in three orthogonal views.
    /// </summary>
    public class TreeDTrayectoryEditor : GenericControls.NestedUserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private int marginEditor;
        /// <summary>
        /// InitializeComponent gives these views their axes: bezierEditor1 shows XY, bezierEditor2
        /// shows XZ and bezierEditor3 shows YZ, so each coordinate appears in two views.
        /// </summary>
        private PathAnimEditor bezierEditor3;
        private PathAnimEditor bezierEditor1;
        private PathAnimEditor bezierEditor2;
        private System.Windows.Forms.Label lblCamera;
        private System.Windows.Forms.Label lblPosition;
        private System.Windows.Forms.Panel pParameter;
        private System.Windows.Forms.TextBox txtPy;
        private System.Windows.Forms.TextBox txtPz;
        private System.Windows.Forms.TextBox txtPx;
        private System.Windows.Forms.TextBox txtTime;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtDuration;
        private System.Windows.Forms.Label label2;

        /// <summary>
        /// The duration box is read on each access, and text that float.Parse rejects reads as 0.
        /// That includes the empty text the leave handler writes after a bad entry. The setter
        /// writes the value's default ToString.
        /// </summary>
        public float Duration
        {
            get
            {
                try
                {
                    return float.Parse(this.txtDuration.Text);
                }
                catch
                {
                    return 0;
                }
            }

            set
            {
                this.txtDuration.Text = value.ToString();
            }
        }

        /// <summary>
        /// Each is raised with this control as source. Added, moved, rotated and time events carry
        /// the position from GetPositionCamera, while removal carries zero vectors and time 0.
        /// </summary>
        public event ThreeDPathAnimEditorChangeHandler AddedCamera;
        public event ThreeDPathAnimEditorChangeHandler MovedCamera;
        public event ThreeDPointHandler SelectedCamera;
        public event ThreeDPathAnimEditorChangeHandler RotatedCamera;
        public event ThreeDPathAnimEditorChangeHandler ChangedTimeCamera;
        public event DurationChangedHandler DurantionChanged;
        public event ThreeDPathAnimEditorChangeHandler RemovedCamera;
        public event BezierEditor.BezierEditorChangedCameraOrderHandler ChangedCameraOrder;

        /// <summary>
        /// The camera count is taken from the XY view alone, and the other views are indexed with
        /// the same numbers.
        /// </summary>
        public int Count
        {
            get
            {
                return bezierEditor1.Count;
            }
        }

        /// <summary>
        /// This is the gap in pixels between grid cells. The constructor sets it to 10, and a new
        /// value is used only at the next resize.
        /// </summary>
        public int MarginEditor
        {
            get { return marginEditor;}
            set { marginEditor = value;}
        }

        public TreeDTrayectoryEditor()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            marginEditor = 10;


        }



        /// <summary>
        /// Lays out a 2x2 grid of square views with side Width / 2 - margin / 2: YZ top-left, XZ
        /// top-right, XY bottom-right and the parameter panel bottom-left. For example, a 400-wide
        /// square with margin 10 gives side 195, so the right column and the bottom row start at
        /// 205. Integer division drops halves.
        /// </summary>
        private void _DBezierEditor_SizeChanged(object sender, System.EventArgs e)
        {
            this.SuspendLayout();
            // The smaller side sets the square, so that a size scaled more in width than in height
            // (Mono's font) stays within its room. Setting a side raises SizeChanged again. The
            // nested pass finds the sides equal, so it lays out once more and the recursion stops.
            if (this.Height < this.Width)
                this.Width = this.Height;
            else
                this.Height = this.Width;
            // The YZ view's Left is not set here, so it keeps the position given by the designer.
            bezierEditor3.Top = 0;
            bezierEditor3.Width = this.Width / 2 - this.marginEditor / 2;
            bezierEditor3.Height = bezierEditor3.Width;

            bezierEditor2.Top = 0;
            bezierEditor2.Width = bezierEditor3.Width;
            bezierEditor2.Height = bezierEditor3.Width; ;
            bezierEditor2.Left = (bezierEditor3.Width) + this.marginEditor;

            bezierEditor1.Left = bezierEditor2.Left;
            bezierEditor1.Width = bezierEditor3.Width;
            bezierEditor1.Height = bezierEditor3.Width;
            bezierEditor1.Top = +bezierEditor3.Width + this.marginEditor;
            
            // Only the panel's top and width follow the grid, and its height stays as designed.
            pParameter.Top = bezierEditor3.Width + this.marginEditor;
            pParameter.Width = bezierEditor3.Width;
            this.ResumeLayout();
            // Refresh repaints at once so the views draw at their new sizes.
            this.Refresh();
        }

        /// <summary>
        /// Each view is registered with the other two, and then each event kind from all three
        /// views is routed to one shared handler. The wiring runs on Load, after
        /// InitializeComponent has created the views.
        /// </summary>
        private void TreeDBezierEditor_Load(object sender, System.EventArgs e)
        {
            this.bezierEditor1.AddBezierEditor(this.bezierEditor2);
            this.bezierEditor1.AddBezierEditor(this.bezierEditor3);
            this.bezierEditor2.AddBezierEditor(this.bezierEditor1);
            this.bezierEditor2.AddBezierEditor(this.bezierEditor3);
            this.bezierEditor3.AddBezierEditor(this.bezierEditor1);
            this.bezierEditor3.AddBezierEditor(this.bezierEditor2);


            this.bezierEditor1.PointSelected += new BezierEditor.BezierEditorHandler(bezierEditor1_PointSelected);
            this.bezierEditor2.PointSelected += new BezierEditor.BezierEditorHandler(bezierEditor2_PointSelected);
            this.bezierEditor3.PointSelected += new BezierEditor.BezierEditorHandler(bezierEditor3_PointSelected);

            this.bezierEditor1.PointAdded += new BezierEditor.BezierEditorHandler(bezierEditor1_PointAdded);
            this.bezierEditor2.PointAdded += new BezierEditor.BezierEditorHandler(bezierEditor2_PointAdded);
            this.bezierEditor3.PointAdded += new BezierEditor.BezierEditorHandler(bezierEditor3_PointAdded);

            this.bezierEditor1.PointMoved += new BezierEditor.BezierEditorHandler(bezierEditor1_PointMove);
            this.bezierEditor2.PointMoved += new BezierEditor.BezierEditorHandler(bezierEditor2_PointMove);
            this.bezierEditor3.PointMoved += new BezierEditor.BezierEditorHandler(bezierEditor3_PointMove);

            this.bezierEditor1.RotationChanged +=new PathAnimEditor.PathAnimEditorHandler(bezierEditor1_RotationChanged);
            this.bezierEditor2.RotationChanged += new PathAnimEditor.PathAnimEditorHandler(bezierEditor2_RotationChanged);
            this.bezierEditor3.RotationChanged += new PathAnimEditor.PathAnimEditorHandler(bezierEditor3_RotationChanged);

            this.bezierEditor1.ChangedCameraOrder += new BezierEditor.BezierEditorChangedCameraOrderHandler(bezierEditor1_ChangedCameraOrder);
            this.bezierEditor2.ChangedCameraOrder += new BezierEditor.BezierEditorChangedCameraOrderHandler(bezierEditor2_ChangedCameraOrder);
            this.bezierEditor3.ChangedCameraOrder += new BezierEditor.BezierEditorChangedCameraOrderHandler(bezierEditor3_ChangedCameraOrder);

            this.bezierEditor1.PointRemoved += new BezierEditor.BezierEditorHandler(bezierEditor1_PointRemoved);
            this.bezierEditor2.PointRemoved += new BezierEditor.BezierEditorHandler(bezierEditor2_PointRemoved);
            this.bezierEditor3.PointRemoved += new BezierEditor.BezierEditorHandler(bezierEditor3_PointRemoved);
        }

        /// <summary>
        /// The removal handlers ignore which view raised the event and the figure, and forward only
        /// the index.
        /// </summary>
        private void bezierEditor3_PointRemoved(object sender, int number, IBezierPoint figure)
        {
            OnRemoveCamera(this, number);
        }

        private void bezierEditor2_PointRemoved(object sender, int number, IBezierPoint figure)
        {
            OnRemoveCamera(this, number);
        }

        private void bezierEditor1_PointRemoved(object sender, int number, IBezierPoint figure)
        {
            OnRemoveCamera(this, number);
        }

        /// <summary>
        /// Only the index is meaningful in the RemovedCamera event: position and rotation are zero
        /// vectors and time is 0.
        /// </summary>
        private void OnRemoveCamera(object source, int number)
        {
            if (RemovedCamera != null)
                RemovedCamera(this, number, new Vector3(0, 0, 0), new Vector3(0, 0, 0), 0);
        }


        /// <summary>
        /// A reorder in one view is replayed on the other two but not on the source, so each list
        /// is reordered once. For example, moving camera 2 to 0 in the YZ view calls
        /// ChangeOrderCamera(2, 0) on XY and XZ.
        /// </summary>
        private void bezierEditor3_ChangedCameraOrder(object sender, int number, int newNumber)
        {
            this.bezierEditor1.ChangeOrderCamera(number, newNumber);
            this.bezierEditor2.ChangeOrderCamera(number, newNumber);
            OnChangedCameraOrder(number, newNumber);
        }

        private void bezierEditor2_ChangedCameraOrder(object sender, int number, int newNumber)
        {
            this.bezierEditor1.ChangeOrderCamera(number, newNumber);
            this.bezierEditor3.ChangeOrderCamera(number, newNumber);
            OnChangedCameraOrder(number, newNumber);
        }

        private void bezierEditor1_ChangedCameraOrder(object sender, int number, int newNumber)
        {
            this.bezierEditor3.ChangeOrderCamera(number, newNumber);
            this.bezierEditor2.ChangeOrderCamera(number, newNumber);
            OnChangedCameraOrder(number, newNumber);
        }

        /// <summary>
        /// The selection follows the moved camera. actCamera becomes newNumber and the panel shows
        /// it before subscribers are told.
        /// </summary>
        private void OnChangedCameraOrder(int number, int newNumber)
        {
            actCamera = newNumber;
            ShowDataCamera(newNumber);
            if (ChangedCameraOrder != null)
                ChangedCameraOrder(this, number, newNumber);
        }


        private void bezierEditor3_RotationChanged(object sender, int number, IBezierPoint camera)
        {
            OnRotateCamera(sender, number);
        }

        /// <summary>
        /// The angles and position are gathered only when RotatedCamera has a subscriber. The panel
        /// is refreshed in either case.
        /// </summary>
        private void OnRotateCamera(object sender, int number)
        {
           
            if (RotatedCamera != null)
            {
                int xAngle, yAngle, zAngle;
                GetRotationAngles(sender, number, out xAngle, out yAngle, out zAngle);
                Point3D position = this.GetPositionCamera(number);
                RotatedCamera(this, number, new Vector3(position.X, position.Y, position.Z),
                new Vector3(xAngle, yAngle, zAngle), this.GetTime(number));
            }
            ShowDataCamera(number);
        }


        /// <summary>
        /// Only the angle of the view that raised the event is filled, and the other two stay 0.
        /// For example, a rotation of 30.6 in the XZ view gives (0, 30, 0), because the int cast
        /// truncates. With no cameras, or a sender that is none of the three views, all three are
        /// 0.
        /// </summary>
        public void GetRotationAngles(object sender, int number, out int xangle, out int yangle, out int zangle)
        {
            xangle = 0;
            yangle = 0;
            zangle = 0;

            if (bezierEditor1.Count > 0)
            {
                if (bezierEditor3 == (sender as PathAnimEditor))
                    xangle = (int)(bezierEditor3.GetFigure(number) as Camera).Rotation;
                if (bezierEditor2 == (sender as PathAnimEditor))
                    yangle = (int)(bezierEditor2.GetFigure(number) as Camera).Rotation;
                if (bezierEditor1 == (sender as PathAnimEditor))
                    zangle = (int)(bezierEditor1.GetFigure(number) as Camera).Rotation;
            }
        }

        private void bezierEditor2_RotationChanged(object sender, int number, IBezierPoint camera)
        {
            OnRotateCamera(sender, number);
        }

        private void bezierEditor1_RotationChanged(object sender, int number, IBezierPoint camera)
        {
            OnRotateCamera(sender, number);
        }

        private void bezierEditor3_PointMove(object sender, int number, IBezierPoint figure)
        {
            this.OnMovedCamera(sender, number);

        }

        /// <summary>
        /// As with rotation, the reported angles hold only the sender view's angle, alongside the
        /// full 3D position and the camera's time.
        /// </summary>
        private void OnMovedCamera(object sender, int number)
        {
            if (MovedCamera != null)
            {
                Point3D position= this.GetPositionCamera(number);
                int xAngle, yAngle, zAngle;
                this.GetRotationAngles(sender, number, out xAngle, out yAngle, out zAngle);
                MovedCamera(this, number, new Vector3(position.X, position.Y, position.Z ),
                    new Vector3(xAngle, yAngle, zAngle), GetTime(number) );
            }
            this.ShowDataCamera(number);

        }

        private void bezierEditor2_PointMove(object sender, int number, IBezierPoint figure)
        {
            this.OnMovedCamera(sender, number);
        }


        private void bezierEditor1_PointMove(object sender, int number, IBezierPoint figure)
        {
            this.OnMovedCamera(sender, number);
        }

        private void bezierEditor3_PointAdded(object sender, int number, IBezierPoint figure)
        {
            this.OnAddedCamera(number);
        }

        /// <summary>
        /// A new camera is reported with a zero rotation vector, whatever the views hold.
        /// </summary>
        private void OnAddedCamera(int number)
        {
           if (AddedCamera != null)
           {
               Point3D position = this.GetPositionCamera(number);
               AddedCamera(this, number, new Vector3(position.X, position.Y, position.Z ), new Vector3(0, 0, 0), this.GetTime(number) );
                                           
			}
            this.ShowDataCamera(number);
        }



        private void bezierEditor2_PointAdded(object sender, int number, IBezierPoint figure)
        {
            this.OnAddedCamera(number);
        }


        private void bezierEditor1_PointAdded(object sender, int number, IBezierPoint figure)
        {
            this.OnAddedCamera(number);
        }

        /// <summary>
        /// x and y come from the XY view, and z from the second coordinate of the YZ view. With no
        /// cameras, the new Point3D() is returned without any coordinate set.
        /// </summary>
        public Point3D GetPositionCamera(int number)
        {
            Point3D position = new Point3D();

            if (bezierEditor1.Count > 0)
            {
                position.X = bezierEditor1.GetFigure(number).X;
                position.Y = bezierEditor1.GetFigure(number).Y;
                position.Z = bezierEditor3.GetFigure(number).Y;
            }
            return position;
        }

        /// <summary>
        /// An empty editor or an index outside 0..Count-1 yields 0 instead of reading a figure, so
        /// GetTime(-1) is 0.
        /// </summary>
        public float GetTime(int number)
        {
            if (bezierEditor1.Count > 0 && number >= 0 && number < this.Count)
                return (bezierEditor1.GetFigure(number) as Camera).Time;
            else
            {
                return (float)0.0;
            }
        }

        /// <summary>
        /// The same time is written into the camera of all three views so they agree. The event
        /// then reports a zero rotation vector.
        /// </summary>
        private void SetTime(int number, float time)
        {
            (bezierEditor1.GetFigure(number) as Camera).Time = time;
            (bezierEditor2.GetFigure(number) as Camera).Time = time;
            (bezierEditor3.GetFigure(number) as Camera).Time = time;
            if (ChangedTimeCamera != null)
            {
                Point3D position = this.GetPositionCamera(number);

                ChangedTimeCamera(this, number, new Vector3(position.X, position.Y, position.Z), new Vector3(0, 0, 0), time);

            }
        }

        private void bezierEditor3_PointSelected(object sender, int number, IBezierPoint figure)
        {
            this.OnSelectedCamera(number);
        }

        private void bezierEditor2_PointSelected(object sender, int number, IBezierPoint figure)
        {
            this.OnSelectedCamera(number);
        }

        private void bezierEditor1_PointSelected(object sender, int number, IBezierPoint figure)
        {
            this.OnSelectedCamera(number);
        }

        /// <summary>
        /// Index of the last point the user selected. It stays -1 until a selection, so edits in
        /// the text boxes are ignored until then. Adding or moving a point does not change it; a
        /// reorder makes it the moved point's new index, which every view then selects.
        /// </summary>
        private int actCamera = -1;
        /// <summary>
        /// The panel is filled first, the event is raised next, and actCamera is recorded last.
        /// </summary>
        private void OnSelectedCamera(int number)
        {
            this.ShowDataCamera(number);
            if (SelectedCamera != null)
            {
                SelectedCamera(this, number, this.GetPositionCamera(number));
            }
            actCamera = number;
        }

        /// <summary>
        /// Refreshes the panel for one camera. The label reads, for example, "Camera 3".
        /// </summary>
        private void ShowDataCamera(int number)
        {
            lblCamera.Text = string.Format("Camera {0}", number);
            this.ShowRotation(number);
            this.ShowPosition(number);
            txtTime.Text = GetTime(number).ToString();
        }

        private void ShowRotation(int number)
        {
        
        }

        /// <summary>
        /// The boxes show GetPositionCamera's values, so the z shown comes from the YZ view.
        /// </summary>
        private void ShowPosition(int number)
        {
            Point3D position = this.GetPositionCamera(number);
            txtPx.Text = position.X.ToString();
            txtPy.Text = position.Y.ToString();
            txtPz.Text = position.Z.ToString();
        }

        /// <summary>
        /// Builds one curve from the XY view and one from the XZ view. Each sample takes x and y
        /// from the XY curve and z from the second coordinate of the XZ curve. The parameter is i /
        /// (numPoints - 1), so numPoints 4 samples t = 0, 1/3, 2/3 and 1.
        /// </summary>
        public Point3D[] GetCurvePoints(int numPoints)
        {
            Point3D[] points = new Point3D[numPoints];
            Point[] pFront = new Point[this.Count];
            Point[] pRight = new Point[this.Count];
            for (int i = 0; i < this.Count; i++)
            {
                pFront[i] = bezierEditor1.GetFigure(i).Position;
                pRight[i] = bezierEditor2.GetFigure(i).Position;
            }

            Bezier curveFrontView = new PelbeVex.DemoSystem.Core.Math.Bezier(pFront);
            Bezier curveRightView = new PelbeVex.DemoSystem.Core.Math.Bezier(pRight);

            float step;
            step = 1f / (numPoints - 1);
            Point p1 = new Point();
            Point p2 = new Point();

            float Time = 0;
            for (int i = 0; i < numPoints; i++)
            {
                Time = i * step;
                p1 = curveFrontView.GetPointOnCubicBezier(Time);
                p2 = curveRightView.GetPointOnCubicBezier(Time);
                points[i] = new Point3D(p1.X, p1.Y, p2.Y);
            }
            return points;
        }

        /// <summary>
        /// Here z is read from the XZ view's second coordinate, unlike GetPositionCamera. With no
        /// cameras, the result is an empty array.
        /// </summary>
        public Point3D[] GetPositions()
        {
            Point3D[] points = new Point3D[this.Count];
            for (int i = 0; i < this.Count; i++)
                points[i] = new Point3D((float)bezierEditor1.GetFigure(i).X, (float)bezierEditor1.GetFigure(i).Y,
                                       (float)bezierEditor2.GetFigure(i).Y);

            return points;
        }

        /// <summary>
        /// Row i holds the x, y and z angles in degrees. Column 0 comes from the YZ view, 1 from XZ
        /// and 2 from XY, the same split GetRotationAngles uses.
        /// </summary>
        public float[,] GetRotations()
        {
            float[,] points = new float[this.Count, 3];
            
            for (int i = 0; i < this.Count; i++)
            {
                Camera cameraFront = bezierEditor1.GetFigure(i) as Camera;
                Camera cameraSuperior = bezierEditor2.GetFigure(i) as Camera;
                Camera cameraRight = bezierEditor3.GetFigure(i) as Camera;
                points[i, 0] = cameraRight.Rotation;
                points[i, 1] = cameraSuperior.Rotation;
                points[i, 2] = cameraFront.Rotation;
            }

            return points;
        }

        /// <summary>
        /// Times are read from the XY view only. SetTime and AddFigure write the same time into
        /// every view.
        /// </summary>
        public float[] GetTimes()
        {
            float[] points = new float[this.Count];
            for (int i = 0; i < this.Count; i++)
            {
                Camera cameraFront = bezierEditor1.GetFigure(i) as Camera;
                points[i] = cameraFront.Time;
            }

            return points;
        }

        /// <summary>
        /// Leaving the time box commits it to the selected camera. Text that does not parse is
        /// swallowed, and the box is rewritten with the stored time, so "abc" reverts to the
        /// previous value.
        /// </summary>
        private void txtTime_Leave(object sender, System.EventArgs e)
        {
            if (actCamera >= 0)
            {
                try
                {
                    this.SetTime(actCamera, float.Parse(txtTime.Text));
                }
                catch
                {
                    
                }
                this.txtTime.Text = this.GetTime(actCamera).ToString();
            }
        }

        /// <summary>
        /// The designer wires all three position boxes to this handler, so leaving any one of them
        /// commits all three.
        /// </summary>
        private void txtPx_Leave(object sender, System.EventArgs e)
        {
            RetorePosition();
        }

        /// <summary>
        /// All three numbers are parsed before any view is changed, so one box that does not parse
        /// leaves every view as it was. Each view gets the pair for its axes: XY (x, y), XZ (x, z),
        /// YZ (y, z), and MovedCamera reports it. The boxes are then rewritten from the stored positions.
        /// </summary>
        private void RetorePosition()
        {
            if (actCamera >= 0)
            {
                try
                {
                    // int.Parse rejects fractional text such as "1.5", which drops the whole edit.
                    int px = int.Parse(this.txtPx.Text);
                    int py = int.Parse(this.txtPy.Text);
                    int pz = int.Parse(this.txtPz.Text);

                    bezierEditor1.GetFigure(actCamera).Position = new Point(px, py);
                    bezierEditor2.GetFigure(actCamera).Position = new Point(px, pz);
                    bezierEditor3.GetFigure(actCamera).Position = new Point(py, pz);
                    // The repaint comes before the event, so the views already show the new
                    // positions when subscribers hear of the move.
                    this.Refresh();
                    // Passing the XY view as sender makes the reported rotation carry only the z
                    // angle taken from that view.
                    this.OnMovedCamera(bezierEditor1, actCamera);
                   
                }
                catch
                {
                }
                // The boxes are rewritten in every case, so rejected text is replaced by the
                // stored position.
                ShowPosition(actCamera);
            }
        }

        /// <summary>
        /// Each view gets its own Camera with the same time. The rotation is split into the angles
        /// that GetRotations reads back and the panel composes as z * y * x: x for the YZ view, y
        /// for the XZ view and z for the XY view. The int cast truncates coordinates toward zero,
        /// e.g. 12.7 becomes 12 and -3.9 becomes -3.
        /// </summary>
        public void AddFigure(Vector3 position, float time, Math3D.Quaternion rotations)
        {
            Camera camera1;
            Math3D.Quaternion q = rotations;
            // This is about 57.2958 degrees per radian and turns each Atan2 or Asin result into
            // degrees.
            double degrees = 180 / System.Math.PI;

            camera1 = new Camera();
            
            camera1.Position = new System.Drawing.Point((int)position.x, (int)position.y);
            camera1.Time = time;
            // This is the angle about z. An identity quaternion (w 1, x y z 0) gives 0 here and in
            // the other two views.
            camera1.Rotation = (float)(System.Math.Atan2(2 * (q.w * q.z + q.x * q.y), 1 - 2 * (q.y * q.y + q.z * q.z)) * degrees);
            this.bezierEditor1.AddFigure(camera1);

            camera1 = new Camera();
            camera1.Position = new System.Drawing.Point((int)position.x, (int)position.z);
            camera1.Time = time;
            // The Asin argument is clamped to [-1, 1] because rounding can push it slightly
            // outside that range, where Asin returns NaN.
            camera1.Rotation = (float)(System.Math.Asin(System.Math.Max(-1, System.Math.Min(1, 2 * (q.w * q.y - q.z * q.x)))) * degrees);
            this.bezierEditor2.AddFigure(camera1);

            camera1 = new Camera();
            camera1.Position = new System.Drawing.Point((int)position.y, (int)position.z);
            camera1.Time = time;
            // This is the angle about x, stored in the YZ view that GetRotations reads as column
            // 0.
            camera1.Rotation = (float)(System.Math.Atan2(2 * (q.w * q.x + q.y * q.z), 1 - 2 * (q.x * q.x + q.y * q.y)) * degrees);
            this.bezierEditor3.AddFigure(camera1);

        }

        private void txtRx_TextChanged(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// The DurantionChanged event is raised only when the text parses. Otherwise the box is
        /// cleared and a warning box is shown, and the Duration property then reads 0.
        /// </summary>
        private void txtDuration_Leave(object sender, System.EventArgs e)
        {
            try
            {
                float value = float.Parse(this.txtDuration.Text);
                if (DurantionChanged != null)
                    DurantionChanged(this, value);

            }
            catch
            {
                txtDuration.Text = "";
                MessageBox.Show("Duration not valid", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        
        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Managed components are released only when disposing is true, and the base class is
            // always called.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            lblCamera = new System.Windows.Forms.Label();
            this.lblPosition = new System.Windows.Forms.Label();
            this.pParameter = new System.Windows.Forms.Panel();
            this.txtDuration = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtTime = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtPy = new System.Windows.Forms.TextBox();
            this.txtPz = new System.Windows.Forms.TextBox();
            this.txtPx = new System.Windows.Forms.TextBox();
            this.bezierEditor3 = new PathAnimEditor();
            this.bezierEditor2 = new PathAnimEditor();
            this.bezierEditor1 = new PathAnimEditor();
            this.pParameter.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblCamera
            // 
            this.lblCamera.AutoSize = true;
            this.lblCamera.Location = new System.Drawing.Point(15, 11);
            this.lblCamera.Name = "lblCamera";
            this.lblCamera.Size = new System.Drawing.Size(35, 13);
            this.lblCamera.TabIndex = 3;
            this.lblCamera.Text = "label1";
            // 
            // lblPosition
            // 
            this.lblPosition.AutoSize = true;
            this.lblPosition.Location = new System.Drawing.Point(15, 59);
            this.lblPosition.Name = "lblPosition";
            this.lblPosition.Size = new System.Drawing.Size(47, 13);
            this.lblPosition.TabIndex = 4;
            this.lblPosition.Text = "Position:";
            // 
            // pParameter
            // 
            this.pParameter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))));
            this.pParameter.Controls.Add(this.txtDuration);
            this.pParameter.Controls.Add(this.label2);
            this.pParameter.Controls.Add(this.txtTime);
            this.pParameter.Controls.Add(this.label1);
            this.pParameter.Controls.Add(this.txtPy);
            this.pParameter.Controls.Add(this.txtPz);
            this.pParameter.Controls.Add(this.txtPx);
            this.pParameter.Controls.Add(this.lblCamera);
            this.pParameter.Controls.Add(this.lblPosition);
            this.pParameter.Location = new System.Drawing.Point(4, 203);
            this.pParameter.Name = "pParameter";
            this.pParameter.Size = new System.Drawing.Size(228, 194);
            this.pParameter.TabIndex = 6;
            // 
            // txtDuration
            // 
            this.txtDuration.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDuration.Location = new System.Drawing.Point(116, 171);
            this.txtDuration.Name = "txtDuration";
            this.txtDuration.Size = new System.Drawing.Size(42, 20);
            this.txtDuration.TabIndex = 15;
            this.txtDuration.Text = "0";
            this.txtDuration.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDuration.Leave += new System.EventHandler(this.txtDuration_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(13, 173);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(97, 13);
            this.label2.TabIndex = 14;
            this.label2.Text = "Animation duration:";
            // 
            // txtTime
            // 
            this.txtTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTime.Location = new System.Drawing.Point(68, 83);
            this.txtTime.Name = "txtTime";
            this.txtTime.Size = new System.Drawing.Size(42, 20);
            this.txtTime.TabIndex = 13;
            this.txtTime.Text = "0";
            this.txtTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTime.Leave += new System.EventHandler(this.txtTime_Leave);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 84);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 13);
            this.label1.TabIndex = 12;
            this.label1.Text = "Time:";
            // 
            // txtPy
            // 
            this.txtPy.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPy.Location = new System.Drawing.Point(116, 57);
            this.txtPy.Name = "txtPy";
            this.txtPy.Size = new System.Drawing.Size(42, 20);
            this.txtPy.TabIndex = 8;
            this.txtPy.Leave += new System.EventHandler(this.txtPx_Leave);
            // 
            // txtPz
            // 
            this.txtPz.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPz.Location = new System.Drawing.Point(164, 57);
            this.txtPz.Name = "txtPz";
            this.txtPz.Size = new System.Drawing.Size(42, 20);
            this.txtPz.TabIndex = 7;
            this.txtPz.Leave += new System.EventHandler(this.txtPx_Leave);
            // 
            // txtPx
            // 
            this.txtPx.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPx.Location = new System.Drawing.Point(68, 57);
            this.txtPx.Name = "txtPx";
            this.txtPx.Size = new System.Drawing.Size(42, 20);
            this.txtPx.TabIndex = 6;
            this.txtPx.Leave += new System.EventHandler(this.txtPx_Leave);
            // 
            // bezierEditor3
            // 
            this.bezierEditor3.Axes = Axes.YZ;
            this.bezierEditor3.BackColor = System.Drawing.Color.Silver;
            this.bezierEditor3.CenterIndicatorColor = System.Drawing.Color.DarkGray;
            this.bezierEditor3.CurveColor = System.Drawing.Color.Green;
            this.bezierEditor3.Location = new System.Drawing.Point(4, 3);
            this.bezierEditor3.Name = "bezierEditor3";
            this.bezierEditor3.PointColor = System.Drawing.Color.Blue;
            this.bezierEditor3.SelectedPointColor = System.Drawing.Color.Red;
            this.bezierEditor3.Size = new System.Drawing.Size(229, 194);
            this.bezierEditor3.TabIndex = 2;
            // 
            // bezierEditor2
            // 
            this.bezierEditor2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
            this.bezierEditor2.Axes = Axes.XZ;
            this.bezierEditor2.BackColor = System.Drawing.Color.Silver;
            this.bezierEditor2.CenterIndicatorColor = System.Drawing.Color.DarkGray;
            this.bezierEditor2.CurveColor = System.Drawing.Color.Green;
            this.bezierEditor2.Location = new System.Drawing.Point(239, 3);
            this.bezierEditor2.Name = "bezierEditor2";
            this.bezierEditor2.PointColor = System.Drawing.Color.Blue;
            this.bezierEditor2.SelectedPointColor = System.Drawing.Color.Red;
            this.bezierEditor2.Size = new System.Drawing.Size(229, 194);
            this.bezierEditor2.TabIndex = 1;
            // 
            // bezierEditor1
            // 
            this.bezierEditor1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
            this.bezierEditor1.Axes = Axes.XY;
            this.bezierEditor1.BackColor = System.Drawing.Color.Silver;
            this.bezierEditor1.CenterIndicatorColor = System.Drawing.Color.DarkGray;
            this.bezierEditor1.CurveColor = System.Drawing.Color.Green;
            this.bezierEditor1.Location = new System.Drawing.Point(238, 203);
            this.bezierEditor1.Name = "bezierEditor1";
            this.bezierEditor1.PointColor = System.Drawing.Color.Blue;
            this.bezierEditor1.SelectedPointColor = System.Drawing.Color.Red;
            this.bezierEditor1.Size = new System.Drawing.Size(230, 194);
            this.bezierEditor1.TabIndex = 0;
            // 
            // TreeDTrayectoryEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pParameter);
            this.Controls.Add(this.bezierEditor3);
            this.Controls.Add(this.bezierEditor2);
            this.Controls.Add(this.bezierEditor1);
            this.Name = "TreeDTrayectoryEditor";
            this.Size = new System.Drawing.Size(475, 404);
            this.Load += new System.EventHandler(this.TreeDBezierEditor_Load);
            this.SizeChanged += new System.EventHandler(this._DBezierEditor_SizeChanged);
            this.pParameter.ResumeLayout(false);
            this.pParameter.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Raised by the duration box's leave handler with the parsed value.
        /// </summary>
        public delegate void DurationChangedHandler(object source, float duration);
        public delegate void RotationCameraHandler(object source, int number, int xangle, int yangle, int zangle);
        /// <summary>
        /// number is the camera index, and position is the 3D point built from the views. rotation
        /// holds whole-degree angles, and time is the camera's time (0 for removal).
        /// </summary>
        public delegate void ThreeDPathAnimEditorChangeHandler(object source, int number, Vector3 position, Vector3 rotation, float time);
        /// <summary>
        /// Selection reports only the index and the position from GetPositionCamera.
        /// </summary>
        public delegate void ThreeDPointHandler(object source, int number, Point3D position);
	}
}
