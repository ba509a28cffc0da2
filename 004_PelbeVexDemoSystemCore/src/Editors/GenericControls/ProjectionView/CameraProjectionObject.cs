/*
 * Draws a camera symbol in the projection view and tests whether a point hits it. CreateCameraPath
 * builds the outline from a 25×15 body, two circles above it and a lens trapezoid to its right. It
 * then turns the whole outline by ProjectionRotation about a pivot near the body's centre. Stay
 * turns the query point back about the same pivot and tests it against the body rectangle only.
 * OnPaint strokes that outline. Clone and SetCommonProperties copy Id, Location and Rotation.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace PelbeVex.DemoSystem.Core.Editors.GenericControls.ProjectionView
{
    //Clase que visualiza un objeto de tipo cámara en la ventana de proyección
    public class CameraProjectionObject : ProjectionViewRotationObject
    {
        #region Private Constants
        private const int baseCameraWidth = 25;
        private const int baseCameraHeight = 15;
        private const float percentCameraCassetteRadio = 0.8f;
        private const float percentBaseObjective = 0.5f;
        private const float percentObjective = 1.8f;
        private const float percentLongObjective = 1.0f;
        #endregion

        #region Private Methods

        //Crea una ruta que represente la tapa delantera de la cámara en función de la localización y orientación
        private GraphicsPath CreateCameraPath()
        {

            // Translating the pivot (Left+12, Top+7) to the origin, rotating, then translating
            // back turns the path about that pivot. The pivot is 25/2 and 15/2 rounded down, so it
            // sits at the body's centre. Each step must be appended in this order, or the rotation
            // would happen about the origin.
            Matrix m = new Matrix();
            m.Translate(-this.Left - 12, -this.Top - 7);
            m.Rotate(base.ProjectionRotation, MatrixOrder.Append);
            m.Translate(Left + 12, Top + 7, MatrixOrder.Append);
            
            int nRadius;
            GraphicsPath gPath = new GraphicsPath();
            gPath.AddRectangle(new Rectangle(this.Left, this.Top, 25, 15));

            // round(25 × 0.8) = 20, used as both width and height of each circle. The left circle
            // spans Left-8 to Left+12 and the right one Left+12 to Left+32, both from Top-20 down
            // to Top, so they meet at the body's horizontal middle.
            nRadius =(int)System.Math.Round((baseCameraWidth * percentCameraCassetteRadio), 0);
            //Cassette left
            gPath.AddEllipse(this.Left + baseCameraWidth / 2 - nRadius, this.Top - nRadius, nRadius, nRadius);
            //Cassette right
            gPath.AddEllipse(this.Left + baseCameraWidth / 2, this.Top - nRadius, nRadius, nRadius);

            //Objective
            Point[] pbCameraObjective = new Point[4];

            // 15 × 0.5 = 7.5 rounds to even, giving 8. The lens's short side is 8 tall at the
            // body's right edge, from Top+3 to Top+12.
            int nObjHeight = (int)System.Math.Round((double)(baseCameraHeight * 0.5f), 0);
            // round(15 × 1.8) = 27 and round(25 × 1.0) = 25, so the far side of the lens is 27
            // tall. Because (15 - 27) / 2 = -6, it runs from Top-6 to Top+21 at x = Left+50. That
            // makes it wider than the body at both ends.
            int nLongObjective = (int)System.Math.Round((double)(baseCameraHeight * percentObjective), 0);
            int nWidthObjective = (int)System.Math.Round((double)(baseCameraWidth * percentLongObjective), 0);
            pbCameraObjective[0] = new Point(this.Left + baseCameraWidth, this.Top + (baseCameraHeight - nObjHeight) / 2);
            pbCameraObjective[1] = new Point(this.Left + baseCameraWidth + nWidthObjective, this.Top + (baseCameraHeight - nLongObjective) / 2);
            pbCameraObjective[2] = new Point(this.Left + baseCameraWidth + nWidthObjective, this.Top + baseCameraHeight - (baseCameraHeight - nLongObjective) / 2);
            pbCameraObjective[3] = new Point(this.Left + baseCameraWidth, this.Top + baseCameraHeight - (baseCameraHeight - nObjHeight) / 2);
            gPath.AddPolygon(pbCameraObjective);

            // Every shape is added unrotated in local coordinates first, so a single transform
            // turns them together.
            gPath.Transform(m);
            m.Dispose();

            return gPath;
        }
        #endregion

        //Indica si el punto 'p' cae dentro del cuerpo de la cámara
        public override bool Stay(Point p)
        {
            // This must be the same pivot that CreateCameraPath uses, or the hit area and the
            // drawn outline will drift apart under rotation.
            Point rotationPoint = new Point(Left + 12, Top + 7);
            Matrix m = new Matrix();
            m.Translate(-rotationPoint.X, -rotationPoint.Y);
            // Rotating by 360 minus the angle equals rotating by its negative. This undoes the
            // drawing rotation, so the point can be compared against the unrotated body.
            m.Rotate(360 - base.ProjectionRotation, MatrixOrder.Append);
            m.Translate(rotationPoint.X, rotationPoint.Y, MatrixOrder.Append);
            
            GraphicsPath pathCamObjective = new GraphicsPath();
            // The path is used only to carry p through the matrix. p is its second vertex, so
            // PathPoints[1] reads the transformed p back.
            pathCamObjective.AddPolygon(new PointF[] { new Point(0, 0), p, new PointF(0, 0) });
            pathCamObjective.Transform(m);
            m.Dispose();
            PointF r = pathCamObjective.PathPoints[1];
            pathCamObjective.Dispose();

            // Bounds are inclusive and cover only the 25×15 body, so clicks on the circles or the
            // lens return false.
            return (r.X >= Left && r.X <= Left + baseCameraWidth &&
                   r.Y >= Top && r.Y <= Top +  baseCameraHeight);
        }

        #region Abstract Methods
        //Dibuja la cámara
        internal override void OnPaint(object sender, Graphics g)
        {
            SolidBrush brush = new SolidBrush(Color.FromArgb(128, ForeColor.R, ForeColor.G, ForeColor.B));

            Pen pCamera = new Pen(ForeColor, 2);
            // The outline is rebuilt on every paint from the current Left, Top and rotation, and
            // disposed right after drawing.
            GraphicsPath path = CreateCameraPath();
            g.DrawPath(pCamera, path);
            path.Dispose();
            pCamera.Dispose();
            brush.Dispose();
        }
        //Clona esta cámara
        public override ProjectionViewObject Clone()
        {
            CameraProjectionObject newCameraObject = new CameraProjectionObject();
            newCameraObject.Id = Id;
            newCameraObject.Location = Location;
            newCameraObject.Rotation = this.Rotation;
            return newCameraObject;
        }
        /// <summary>
        /// Copies the same three values as Clone, but onto an existing object, which is cast to a
        /// camera to take the rotation.
        /// </summary>
        internal override void SetCommonProperties(ProjectionViewObject obj)
        {
            obj.Id = Id;
            obj.Location = Location;
            (obj as CameraProjectionObject).Rotation = Rotation;
        }
        internal override void SetPropertiesTo(PelbeVex.DemoSystem.Core.Elements.MovableElement elm)
        {
            base.SetPropertiesTo(elm);
        }
        #endregion


    }
}
