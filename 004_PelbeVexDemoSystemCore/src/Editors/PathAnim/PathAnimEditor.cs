/*
 * Specialises the Bézier editor so that every point it creates is a Camera. The mouse wheel
 * changes the selected point's Rotation, and RotationChanged is then raised with the selection
 * index after the redraw.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace PelbeVex.DemoSystem.Core.Editors.PathAnim
{
    /// <summary>
    /// Points are Camera instances. The mouse wheel turns the selected camera.
    /// </summary>
    public class PathAnimEditor : BezierEditor
    {
        public delegate void PathAnimEditorHandler(object sender, int number, IBezierPoint camera);

        public event PathAnimEditorHandler RotationChanged;

        private IContainer components;

        public PathAnimEditor()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Used both for points added with the mouse and for points added from linked editors.
        /// </summary>
        protected override IBezierPoint GetFigure()
        {
            return new Camera();
        }

        private void PathAnimEditor_Load(object sender, EventArgs e) 
        {
            // The wheel handler is attached when the control loads, not in the constructor.
            MouseWheel += new System.Windows.Forms.MouseEventHandler(PathAnimEditor_MouseWheel);    
        }

        private void PathAnimEditor_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (actFigure != null)
            {
                // A wheel delta of 120 turns it by 6 and -120 by -6, by integer division.
                actFigure.Rotation += e.Delta / 20;
                Refresh();
                if (RotationChanged != null)
                {
                    // The selected point is cast to Camera before it is passed on.
                    RotationChanged(this, indexPoint, (Camera)actFigure);
                }
            }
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
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Name = "PathAnimEditor";
            Load += new EventHandler(PathAnimEditor_Load);
            ResumeLayout(false);
        }
    }
}
