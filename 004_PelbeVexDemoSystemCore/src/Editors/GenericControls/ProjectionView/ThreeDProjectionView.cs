/*
 * Shows one set of objects in three projection views, for the XY, XZ and YZ axes, and keeps the
 * three in step. The constructor first builds the layout panel, then creates the views by
 * reflection from a given view type and places them by the current layout type, which the resize
 * handler can switch when AutoLayout is on. An add request from any view is passed to the
 * ControlAdding subscriber, and what it leaves in the arguments is added to all three; a removal
 * in one view is repeated in the other two. Move and Changed events from any held object pass its
 * common properties to the objects with the same id in every view.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using TestProjectionView.ProjectionView;
using PelbeVex.DemoSystem.Core.Elements;

namespace PelbeVex.DemoSystem.Core.Editors.GenericControls.ProjectionView
{
    public class ThreeDProjectionView : UserControl
    {
        /// <summary>
        /// The setter writes the color to all three views; the getter reads the XY view alone.
        /// </summary>
        public System.Drawing.Color CenterIndicationColor
        {
            set
            {
                pvXY.CenterIndicatorColor = value;
                pvXZ.CenterIndicatorColor = value;
                pvYZ.CenterIndicatorColor = value;
            }
            get { return pvXY.CenterIndicatorColor; }
        }

        /// <summary>
        /// Aspect threshold for the resize handler: a side shorter than half of the other switches
        /// to a one-row or one-column layout.
        /// </summary>
        private const float autoLayoutFactor = 0.5f;
        /// <summary>
        /// Public delegate fields, not events; ControlAdding is called with this control as sender
        /// and the view's own arguments, and its handler chooses what is added by setting
        /// ProjectionViewObject.
        /// </summary>
        public EventHandler<ProyectionView.ProjectionViewArgs> ControlAdding;
        public EventHandler<ProyectionView.ProjectionViewArgs> ControlAdded;
        public EventHandler<ProyectionView.ProjectionViewArgs> ControlRemoved;

        #region Visual Class members

        private bool autoLayout;
        /// <summary>
        /// Defaults to Horizontal, which stacks the three views in one column.
        /// </summary>
        private TestProjectionView.ProjectionView.LayoutType layoutType = TestProjectionView.ProjectionView.LayoutType.Horizontal;

        /// <summary>
        /// Setting it rebuilds the layout at once; turning it on changes the layout type only from
        /// the next resize.
        /// </summary>
        public bool AutoLayout
        {
            get { return autoLayout; }
            set
            {
                autoLayout = value;
                UpdateLayout();
            }
        }

        /// <summary>
        /// Every set runs UpdateLayout, even with an unchanged value, so each auto-layout resize
        /// rebuilds the panel.
        /// </summary>
        public TestProjectionView.ProjectionView.LayoutType LayoutType
        {
            get { return layoutType; }
            set
            {
                layoutType = value;
                UpdateLayout();
            }
        }

        /// <summary>
        /// Same pattern as CenterIndicationColor: written to all three, read from XY.
        /// </summary>
        public bool RandomForeColors
        {
            set
            {
                pvXY.RandomForeColors = value;
                pvXZ.RandomForeColors = value;
                pvYZ.RandomForeColors = value;
            }
            get
            {
                return pvXY.RandomForeColors;
            }
        }

        public bool AllowAdd
        {
            get
            {
                return allowAdd;
            }
            set
            {
                allowAdd = value;
            }
        }
        #endregion

        /// <summary>
        /// Starts false, so add requests from the views are dropped until a caller sets AllowAdd.
        /// </summary>
        private bool allowAdd;

        private System.ComponentModel.IContainer components = null;
        private ProyectionView pvXY;
        private ProyectionView pvXZ;
        private ProyectionView pvYZ;
        private TestProjectionView.ProjectionView.TreeDProjectionViewLayout layoutPanel;

        public ThreeDProjectionView()
            : this(typeof(ProyectionView))
        {
        }

        /// <summary>
        /// InitializeComponent must run first, as Initialize3DPreview ends in UpdateLayout, which
        /// uses layoutPanel. The given type needs a public parameterless constructor and must be
        /// ProyectionView or derive from it, since each instance is cast to that type.
        /// </summary>
        public ThreeDProjectionView(Type proyectionViewType)
        {
            InitializeComponent();
            Initialize3DPreview(proyectionViewType);
        }

        public void CenterViewInObject(string id)
        {
            pvXY.CenterViewInObject(id);
            pvXZ.CenterViewInObject(id);
            pvYZ.CenterViewInObject(id);
        }

        public void CenterViewInObject(ProjectionViewObject obj)
        {
            pvXY.CenterViewInObject(obj);
            pvXZ.CenterViewInObject(obj);
            pvYZ.CenterViewInObject(obj);
        }

        public void SelectObject(string id)
        {
            pvXY.SelectObject(id);
            pvXZ.SelectObject(id);
            pvYZ.SelectObject(id);
        }

        /// <summary>
        /// The views are created and placed only if the type has a public parameterless
        /// constructor; otherwise the view fields stay null. Each view gets its axis pair, a red
        /// selection color, fill docking and the same remove and add handlers, so a request from
        /// any view takes one path.
        /// </summary>
        private void Initialize3DPreview(Type proyectionViewType)
        {
            ConstructorInfo con1 = proyectionViewType.GetConstructor(new Type[] { });

            if (con1 != null)
            {
                pvXZ = (ProyectionView)con1.Invoke(new object[] { });
                pvXY = (ProyectionView)con1.Invoke(new object[] { });
                pvYZ = (ProyectionView)con1.Invoke(new object[] { });

                // 
                // projectionViewXZ
                // 
                this.pvXZ.Axes = Axes.XZ;
                this.pvXZ.CenterIndicatorColor = System.Drawing.Color.Empty;
                this.pvXZ.Location = new System.Drawing.Point(4, 164);
                this.pvXZ.Name = "pvXZ";
                this.pvXZ.SelectedForeColor = System.Drawing.Color.Red;
                this.pvXZ.Size = new System.Drawing.Size(182, 144);
                this.pvXZ.ControlRemoved += projectionView_ControlRemoved;
                this.pvXZ.ControlAdding += pvXY_ControlAdding;
                this.pvXZ.TabIndex = 1;
                this.pvXZ.Dock = DockStyle.Fill;
                this.pvXZ.BorderStyle = BorderStyle.FixedSingle;
                // 
                // projectionViewXY
                // 
                this.pvXY.Axes = Axes.XY;
                this.pvXY.CenterIndicatorColor = System.Drawing.Color.Empty;
                this.pvXY.Location = new System.Drawing.Point(3, 3);
                this.pvXY.Name = "pvXY";
                this.pvXY.SelectedForeColor = System.Drawing.Color.Red;
                this.pvXY.Size = new System.Drawing.Size(182, 144);
                this.pvXY.TabIndex = 0;
                this.pvXY.ControlRemoved += projectionView_ControlRemoved;
                this.pvXY.ControlAdding += pvXY_ControlAdding;
                this.pvXY.Dock = DockStyle.Fill;
                this.pvXY.BorderStyle = BorderStyle.FixedSingle;
                // 
                // projectionViewYZ
                // 
                this.pvYZ.Axes = Axes.YZ;
                this.pvYZ.CenterIndicatorColor = System.Drawing.Color.Empty;
                this.pvYZ.Location = new System.Drawing.Point(3, 325);
                this.pvYZ.Name = "pvYZ";
                this.pvYZ.SelectedForeColor = System.Drawing.Color.Red;
                this.pvYZ.Size = new System.Drawing.Size(182, 144);
                this.pvYZ.TabIndex = 0;
                this.pvYZ.ControlRemoved += projectionView_ControlRemoved;
                this.pvYZ.ControlAdding += pvXY_ControlAdding;
                this.pvYZ.Dock = DockStyle.Fill;
                this.pvYZ.BorderStyle = BorderStyle.FixedSingle;

                // Places the new views by the current layoutType, Horizontal unless already
                // changed.
                UpdateLayout();
            }
        }

        /// <summary>
        /// A value outside the three cases leaves the panel as it is.
        /// </summary>
        private void UpdateLayout()
        {
            switch (layoutType)
            {
                case TestProjectionView.ProjectionView.LayoutType.Table:
                    UpdateTableLayout();
                    break;
                case TestProjectionView.ProjectionView.LayoutType.Horizontal:
                    UpdateHorizontalLayout();
                    break;
                case TestProjectionView.ProjectionView.LayoutType.Vertical:
                    UpdateVerticalLayout();
                    break;
            }
        }

        /// <summary>
        /// Two by two grid of equal cells: XZ top right, YZ bottom left, XY bottom right, so the
        /// top left cell stays empty. A third, 20-pixel column style is added while ColumnCount is
        /// 2. Only this layout clears the panel's controls before placing the views.
        /// </summary>
        private void UpdateTableLayout()
        {
            layoutPanel.ColumnStyles.Clear();
            layoutPanel.RowStyles.Clear();
            layoutPanel.ColumnCount = 2;
            layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            layoutPanel.RowCount = 2;
            layoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            layoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            layoutPanel.Controls.Clear();
            layoutPanel.Controls.Add(pvXZ, 1, 0);
            layoutPanel.Controls.Add(pvYZ, 0, 1);
            layoutPanel.Controls.Add(pvXY, 1, 1);
        }

        /// <summary>
        /// One row of three columns, XZ, YZ, XY from left to right, each about a third of the
        /// width; the panel's controls are not cleared first.
        /// </summary>
        private void UpdateVerticalLayout()
        {
            layoutPanel.ColumnStyles.Clear();
            layoutPanel.RowStyles.Clear();
            layoutPanel.ColumnCount = 3;
            layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.3F));
            layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.3F));
            layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.2F));
            layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            layoutPanel.RowCount = 1;
            layoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            layoutPanel.Controls.Add(pvXZ, 0, 0);
            layoutPanel.Controls.Add(pvYZ, 1, 0);
            layoutPanel.Controls.Add(pvXY, 2, 0);
        }

        /// <summary>
        /// One column of three rows, XZ, YZ, XY from top to bottom, each about a third of the
        /// height.
        /// </summary>
        private void UpdateHorizontalLayout()
        {
            layoutPanel.ColumnStyles.Clear();
            layoutPanel.RowStyles.Clear();
            layoutPanel.ColumnCount = 1;
            layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.2F));
            layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            layoutPanel.RowCount = 3;
            layoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 33.3F));
            layoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 33.3F));
            layoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 33.3F));
            layoutPanel.Controls.Add(pvXZ, 0, 0);
            layoutPanel.Controls.Add(pvYZ, 0, 1);
            layoutPanel.Controls.Add(pvXY, 0, 2);
        }

        /// <summary>
        /// Shared by all three views: removes the object's id from the two views that did not raise
        /// the event and repaints them; the sender is compared by reference, so the raising view is
        /// skipped.
        /// </summary>
        private void projectionView_ControlRemoved(object sender, ProyectionView.ProjectionViewArgs e)
        {
            if (pvXY != sender) { pvXY.Controls.Remove(e.ProjectionViewObject.Id); pvXY.Invalidate(); }
            if (pvXZ != sender) { pvXZ.Controls.Remove(e.ProjectionViewObject.Id); pvXZ.Invalidate(); }
            if (pvYZ != sender) { pvYZ.Controls.Remove(e.ProjectionViewObject.Id); pvYZ.Invalidate(); }
        }

        /// <summary>
        /// Shared by all three views despite its name. Nothing is added when AllowAdd is false or
        /// no ControlAdding handler is set; otherwise the handler runs and, if it leaves an object
        /// in the arguments, AddControl puts it in every view.
        /// </summary>
        private void pvXY_ControlAdding(object sender, ProyectionView.ProjectionViewArgs e)
        {
            if (!allowAdd)
                return;
            if (ControlAdding != null)
            {
                ControlAdding(this, e);
                if (e.ProjectionViewObject != null)
                    AddControl(e.ProjectionViewObject);
            }
        }

        /// <summary>
        /// Move and Changed both lead to UpdateCommonProperties; senders that are not a
        /// ProjectionViewObject are ignored.
        /// </summary>
        private void ProjectionViewObject_Move(object sender, EventArgs e)
        {
            if (sender is ProjectionViewObject)
            {
                UpdateCommonProperties(sender as ProjectionViewObject);
            }
        }

        private void ProjectionViewObject_Changed(object sender, EventArgs e)
        {
            if (sender is ProjectionViewObject)
            {
                UpdateCommonProperties(sender as ProjectionViewObject);
            }
        }

        /// <summary>
        /// Each view builds and returns its own object for the element; Move and Changed are hooked
        /// on each, so a change in any view spreads to the others.
        /// </summary>
        public void AddControl(MovableElement elm)
        {
            var obj = pvXY.Controls.Add(elm);
            obj.Move += new System.EventHandler(ProjectionViewObject_Move);
            obj.Changed += new System.EventHandler(ProjectionViewObject_Changed);

            obj = pvXZ.Controls.Add(elm);
            obj.Move += new System.EventHandler(ProjectionViewObject_Move);
            obj.Changed += new System.EventHandler(ProjectionViewObject_Changed);

            obj = pvYZ.Controls.Add(elm);
            obj.Move += new System.EventHandler(ProjectionViewObject_Move);
            obj.Changed += new System.EventHandler(ProjectionViewObject_Changed);
            this.Invalidate();
        }

        /// <summary>
        /// The object must be a ProjectionViewRotationObject, as its Rotation is read. The
        /// quaternion gives three angles in degrees: XY takes the third output, XZ the second, YZ
        /// the first. For a 90 degree turn about x (w = x = 0.7071) the first output is 90 and the
        /// others 0, so only YZ shows a turn. XY holds the given object; XZ and YZ get clones.
        /// </summary>
        public void AddControl(ProjectionViewObject obj)
        {
            double zxxAngle, other, yzAngle;
            QuaternionToEuler((obj as ProjectionViewRotationObject).Rotation, out yzAngle, out zxxAngle, out other);
            pvXY.Controls.Add(obj);
            obj.Move += new System.EventHandler(ProjectionViewObject_Move);
            obj.Changed += new System.EventHandler(ProjectionViewObject_Changed);
            // The fields are set, as the Rotation setter does: each angle is read from the rotation,
            // and setting ProjectionRotation would turn the rotation again by the difference.
            obj.projectionRotation = (float)other;
            // Cloned after the XY angle is set, so the XZ copy carries that angle until its own is
            // written.
            obj = obj.Clone();

            pvXZ.Controls.Add(obj);
            obj.Move += new System.EventHandler(ProjectionViewObject_Move);
            obj.Changed += new System.EventHandler(ProjectionViewObject_Changed);
            obj.projectionRotation = (float)zxxAngle;
            obj = obj.Clone();

            pvYZ.Controls.Add(obj);
            obj.Move += new System.EventHandler(ProjectionViewObject_Move);
            obj.Changed += new System.EventHandler(ProjectionViewObject_Changed);
            obj.projectionRotation = (float)yzAngle;
        }

        /// <summary>
        /// Looks up the id in all three views, including the one that raised the event, and passes
        /// each match to obj.SetCommonProperties; views without that id are skipped, and the sender
        /// itself may be passed to itself.
        /// </summary>
        public void UpdateCommonProperties(ProjectionViewObject obj)
        {
            ProjectionViewObject o = pvXY.Controls.GetById(obj.Id);
            if (o != null)
            {
                obj.SetCommonProperties(o);
            }

            o = pvXZ.Controls.GetById(obj.Id);
            if (o != null)
            {
                obj.SetCommonProperties(o);
            }

            o = pvYZ.Controls.GetById(obj.Id);
            if (o != null)
            {
                obj.SetCommonProperties(o);
            }
        }

        /// <summary>
        /// unit is the squared norm, so the quaternion need not be normalized, and test over unit
        /// is half the sine of zangle. Past 0.499 (zangle beyond about 86.4 degrees either way)
        /// zangle is fixed at plus or minus 90, xangle at 0, and yangle comes from x and w alone.
        /// Example: a 90 degree turn about z (w = z = 0.7071) gives test 0.5 over unit 1, so the
        /// north branch returns 90 for zangle and 0 for the others.
        /// </summary>
        void QuaternionToEuler(Math3D.Quaternion q1, out double xangle, out double yangle, out double zangle)
        {
            double sqw = q1.w * q1.w;
            double sqx = q1.x * q1.x;
            double sqy = q1.y * q1.y;
            double sqz = q1.z * q1.z;
            double unit = sqx + sqy + sqz + sqw;
            double test = q1.x * q1.y + q1.z * q1.w;
            if (test > 0.499 * unit)
            { // singularity at north pole
                yangle = 2 * System.Math.Atan2(q1.x, q1.w) * 180 / System.Math.PI;
                zangle = 90;
                xangle = 0;
                return;
            }
            if (test < -0.499 * unit)
            { // singularity at south pole
                yangle = -2 * System.Math.Atan2(q1.x, q1.w) * 180 / System.Math.PI;
                zangle = -90;
                xangle = 0;
                return;
            }
            // For the identity (w = 1, the rest 0) test is 0 and all three results are 0.
            yangle = System.Math.Atan2(2 * q1.y * q1.w - 2 * q1.x * q1.z, sqx - sqy - sqz + sqw);
            zangle = System.Math.Asin(2 * test / unit);
            xangle = System.Math.Atan2(2 * q1.x * q1.w - 2 * q1.y * q1.z, -sqx + sqy - sqz + sqw);

            // The singular branches above give degrees themselves; the general path is scaled here.
            double RAD_TO_DEG = 180 / System.Math.PI;
            xangle *= RAD_TO_DEG;
            zangle *= RAD_TO_DEG;
            yangle *= RAD_TO_DEG;
        }

        /// <summary>
        /// Removes the id from all three views directly; unlike the remove event path, no repaint
        /// is requested here.
        /// </summary>
        public void RemoveControl(string id)
        {
            pvXY.Controls.Remove(id);
            pvXZ.Controls.Remove(id);
            pvYZ.Controls.Remove(id);
        }

        /// <summary>
        /// Repeats the clearing while XY still reports objects; only the XY count is checked.
        /// </summary>
        public void Clear()
        {
            while (pvXY.Controls.Count > 0)
            {
                pvXY.Controls.Clear();
                pvYZ.Controls.Clear();
                pvXZ.Controls.Clear();
            }
        }

        /// <summary>
        /// Picks a layout from the aspect ratio. 600 by 250: 250 &lt; 300, so Vertical, one row of
        /// three. 200 by 500: 200 &lt; 250, so Horizontal, one column. 400 by 300: neither side is
        /// below half the other, so Table.
        /// </summary>
        private void ThreeDProjectionView_Resize(object sender, EventArgs e)
        {
            if (autoLayout)
            {
                if (Height < Width * autoLayoutFactor)
                    LayoutType = TestProjectionView.ProjectionView.LayoutType.Vertical;
                else if (Width < Height * autoLayoutFactor)
                    LayoutType = TestProjectionView.ProjectionView.LayoutType.Horizontal;
                else
                    LayoutType = TestProjectionView.ProjectionView.LayoutType.Table;
            }
        }

        private void layoutPanel_Resize(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Only the designer container is disposed here; child controls are left to base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the panel the views are later placed in, docks it to fill this control and hooks
        /// this control's resize handler; layout is suspended while properties are set and resumed
        /// without forcing a pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutPanel = new TestProjectionView.ProjectionView.TreeDProjectionViewLayout();
            this.SuspendLayout();
            // 
            // layoutPanel
            // 
            this.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 635F));
            this.layoutPanel.Dock = DockStyle.Fill;
            this.layoutPanel.Location = new System.Drawing.Point(0, 0);
            this.layoutPanel.Name = "layoutPanel";
            this.layoutPanel.Size = new System.Drawing.Size(635, 473);
            this.layoutPanel.TabIndex = 0;
            this.layoutPanel.Resize += new System.EventHandler(this.layoutPanel_Resize);
            // 
            // ThreeDProjectionView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.layoutPanel);
            this.Name = "ThreeDProjectionView";
            this.Size = new System.Drawing.Size(635, 473);
            this.Resize += new System.EventHandler(this.ThreeDProjectionView_Resize);
            this.ResumeLayout(false);
        }
    }
}
