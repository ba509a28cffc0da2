/*
 * Draws a light in a 2D projection view and keeps it in step with a LightElement. The light type
 * decides both the hit test and the shape. Point and directional lights are a crossed circle, with
 * a short line along the rotation axis for directional. Spots are a flashlight body with a cone.
 * When a spot is selected, drawing also fills MovableVertexes with four handles, two for the inner
 * angle and two for the outer; dragging one calls MovingVertex, which turns the handle's position
 * back into an angle. SetPropertiesFrom reads type, position, direction and angles from the
 * element, and SetPropertiesTo writes angles and direction back, with direction expressed as a
 * rotation of the unit X axis.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Math3D;
using PelbeVex.DemoSystem.Core.Managers;
using PelbeVex.DemoSystem.Core.Elements;
using PelbeVex.DemoSystem.Core.Elements.Scene;
using System.Drawing.Drawing2D;
using System.Reflection;


namespace PelbeVex.DemoSystem.Core.Editors.GenericControls.ProjectionView
{
    public class LightProjectionObject : ProjectionViewRotationObject
    {
              
        /// <summary>
        /// FlashlightWidth and flashlightHeight size both the drawn body and the hit box in Stay.
        /// FlashlightRadio is the half-height of the lens ellipse and of the lines that open toward
        /// it.
        /// </summary>
        private const int flashlightWidth = 25; //Width ofthe flashlight
        private const int flashlightHeight = 10; //Height ofthe flashlight
        private const int flashlightRadio = 15; //Radio of the flashlight head
        
        #region Propiedades
        
        private LightType lightType;
        /// <summary>
        /// Each setter calls OnChanged only when the value really changes, so assigning the same
        /// value raises nothing.
        /// </summary>
        public LightType LightType
        {
            get { return lightType; }
            set
            {
                if (lightType != value)
                {
                    lightType = value;
                    OnChanged();
                }
            }
        }
        
        private float innerAngle;
        /// <summary>
        /// Inner and outer cone half-angles in degrees. The drawing multiplies them by PI/180
        /// before taking the tangent, and MovingVertex writes degrees back.
        /// </summary>
        public float InnerAngle
        {
            get { return innerAngle; }
            set
            {
                if (innerAngle != value)
                {
                    innerAngle = value;
                    OnChanged();
                }
            }
        }

        private float outerAngle;
        public float OuterAngle
        {
            get { return outerAngle; }
            set
            {
                if (outerAngle != value)
                {
                    outerAngle = value;
                    OnChanged();
                }
            }
        }

        /// <summary>
        /// The only color allowde for points of light is Color.Yellow
        /// </summary>
        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                
                base.ForeColor = Color.Yellow;
            }
        }

        #endregion

        #region Constructores

        /// <summary>
        /// Starts as a yellow point light of radius 10 with a 30 degree inner and 50 degree outer
        /// cone. The angle and type fields are set directly, so their setters' OnChanged does not
        /// run here.
        /// </summary>
        public LightProjectionObject()
            : base()
        {
            Radio = 10;
            
            innerAngle = 30;
            outerAngle = 50;
            
            lightType = LightType.Point;
            base.ForeColor = Color.Yellow;
        }
        #endregion

        #region Métodos

        /// <summary>
        /// For a spot, the point is turned back by 360 minus ProjectionRotation, so it can be
        /// tested against the unrotated flashlight box. With width 25 the integer half is 12, so X
        /// may lie from 12 left to 12 right of the location; with height 10, Y may lie 5 either
        /// way. When the light is selected, a hit on any handle also counts. Other types test a
        /// square of side 2 * Radio around the location, not a circle.
        /// </summary>
        public override bool Stay(Point p)
        {            
            if (lightType == LightType.Spot)
            {
                Point pRotado = RotatePoint(p, (int)System.Math.Round(360f - ProjectionRotation, 0));
                if ((pRotado.X >= ProjectionLocation.X - flashlightWidth / 2 && pRotado.X <= ProjectionLocation.X + flashlightWidth / 2 &&
                   pRotado.Y >= ProjectionLocation.Y - flashlightHeight / 2 && pRotado.Y <= ProjectionLocation.Y + flashlightHeight / 2) ||
                   (Selected && IsVertex(p) != -1))
                {
                    return true;
                }
            }
            else  //Para point light y directional light
            {
                if (p.X >= ProjectionLocation.X - Radio && p.X <= ProjectionLocation.X + Radio &&
                    p.Y >= ProjectionLocation.Y - Radio && p.Y <= ProjectionLocation.Y + Radio)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Copies type, Id, Location and Rotation into a fresh object; every other field keeps the
        /// value the constructor gave it.
        /// </summary>
        public override ProjectionViewObject Clone()
        {
            LightProjectionObject lpo = new LightProjectionObject();

            lpo.lightType = this.lightType;
            lpo.Id = this.Id;
            lpo.Location = this.Location;
            lpo.Rotation = this.Rotation;

            return lpo;
        }

        #region ToString()

        /// <summary>
        /// Lists Id and type, then location for point and spot lights, direction for directional
        /// and spot lights, and angles for spots only. Direction is unit X turned by Rotation, then
        /// normalized.
        /// </summary>
        public override string ToString()
        {
            String description = Id;
            description += String.Format("\nType: {0}", lightType.ToString());
            if (lightType == LightType.Point || lightType == LightType.Spot)
                description += String.Format("\nLocation: {0}", Location.ToString());

            if (lightType == LightType.Directional || lightType == LightType.Spot)
            {
                Vector3 direction = Rotation * Vector3.UnitX;
                direction.Normalize();
                description += String.Format("\nDirection: {0}", direction.ToString());
            }


            if (lightType == LightType.Spot)
                description += String.Format("\n Inner angle: {1:0.00}, Outer angle: {2:0.00}", description, innerAngle, outerAngle);
            return description;
        }
        #endregion ToString()
        
        #region SetCommonProperties()

        /// <summary>
        /// Casts obj to LightProjectionObject, so any other type throws InvalidCastException. The
        /// angles go through the public setters, so the target raises OnChanged when they differ,
        /// while the type field is written directly.
        /// </summary>
        internal override void SetCommonProperties(ProjectionViewObject obj)
        {
            LightProjectionObject lps =(LightProjectionObject) obj;
                     
            lps.lightType = this.lightType;
            
            lps.Id = this.Id;
            lps.Location = this.Location;
            lps.Rotation = this.Rotation;

            //Flashlight properties
            lps.InnerAngle = this.innerAngle;
            lps.OuterAngle = this.outerAngle;
        }

        #endregion SetCommonProperties()

        #region SetPropertiesFrom(elm)

        internal override void SetPropertiesFrom(MovableElement elm)
        {
            if (elm is LightElement)
            {
                LightElement lightElm = (LightElement)elm;
                
                base.SetPropertiesFrom(elm);
                // The type crosses over by name, matched without case: lights store "point",
                // "directional" or "spot".
                LightType = this.GetLightType(lightElm.Type.Get().ToString());
                // Rotation becomes the turn that takes unit X to the stored direction. This is the
                // reverse of SetPropertiesTo, which multiplies Rotation by unit X.
                this.Location = (Vector3)lightElm.Position.Get();
                Vector3 direction = (Vector3)lightElm.Direction.Get();
                this.Rotation = Vector3.UnitX.GetRotationTo((Vector3)lightElm.Direction.Get());
                InnerAngle = (float)lightElm.SpotlightInnerAngle.Get();
                OuterAngle = (float)lightElm.SpotlightOuterAngle.Get();
            }
            else
                throw new ArgumentException("The element not is a LightElement");
        }

        #endregion SetPropertiesFrom(elm)

        #region SetPropertiesTo(elm)

        internal override void SetPropertiesTo(MovableElement elm)
        {
            // Writes the angles and the direction; the direction is rebuilt as unit X turned by
            // Rotation, matching how SetPropertiesFrom derived Rotation.
            base.SetPropertiesTo(elm);

            LightElement light = elm as LightElement;
            light.SpotlightInnerAngle.Set(innerAngle);
            light.SpotlightOuterAngle.Set(outerAngle);
            Vector3 direction = Rotation * Vector3.UnitX;
            light.Direction.Set(direction);
        }

        #endregion SetPropertiesTo(elm)

        /// <summary>
        /// Looks up the public static enum field with that name, ignoring case. An unknown name
        /// gives a null FieldInfo, and the next line then throws NullReferenceException.
        /// </summary>
        private LightType GetLightType(String lightType)
        {
            Type t = typeof(LightType);

            FieldInfo prop = t.GetField(lightType, BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase);
            return (LightType)prop.GetValue(null);
        }
        
        #region OnPaint(sender, g)

        /// <summary>
        /// Draws only the outline, with a 2 px pen in ForeColor. Spots use the flashlight path, and
        /// every other type uses the circle path. The path, pen and brush are disposed after
        /// drawing.
        /// </summary>
        internal override void OnPaint(object sender, Graphics g)
        {
            SolidBrush b = new SolidBrush(Color.FromArgb(128, ForeColor.R, ForeColor.G, ForeColor.B));
            Pen pen = new Pen(ForeColor,2);

            GraphicsPath p = null;
            if (lightType == LightType.Directional || lightType == LightType.Point)
            {
               p = CreatePointLightPath();
            }
            else //spotLight
            {
                p = CreateSpotLigthPath();
            }

            g.DrawPath(pen, p);
            p.Dispose();
            pen.Dispose();
            b.Dispose();
        }

        #endregion

        #region OnMouseMove(sender, e)

        internal override void OnMouseMove(object sender, MouseProjectionEventArgs e)
        {
            base.OnMouseMove(sender, e);
        }
        #endregion OnMouseMove(sender, e)

        #region OnMouseUp(sender, e)

        internal override void OnMouseUp(object sender, MouseProjectionEventArgs e)
        {
            base.OnMouseUp(sender, e);
        } 
        #endregion OnMouseUp(sender, e)

        /// <summary>
        /// The matrix moves (Left, Top) to the origin, rotates by ProjectionRotation, then moves it
        /// back, so the shape turns in place. With radius 10 this draws a 20 px circle, a 24 by 6
        /// ellipse and a 6 by 24 ellipse forming a cross. MovableVertexes is cleared because this
        /// shape has no handles.
        /// </summary>
        private GraphicsPath CreatePointLightPath()
        {
            MovableVertexes.Clear();
            Matrix m = new Matrix();
            m.Translate(-Left, -Top);
            m.Rotate(ProjectionRotation, MatrixOrder.Append);
            m.Translate(Left, Top, MatrixOrder.Append);

            GraphicsPath p = new GraphicsPath();
            p.AddEllipse(Left - Radio, Top - Radio, Radio * 2, Radio * 2);
            p.AddEllipse(Left - Radio - 2, Top - 3, Radio * 2 + 4, 6);
            p.AddEllipse(Left - 3, Top - Radio - 2, 6, Radio * 2 + 4);

            if (lightType == LightType.Directional)
            {
                p.AddLine(Left + Radio, Top, Left + 20, Top);
                p.AddEllipse(Left + 20, Top - 1, 2, 2);
            }
            p.Transform(m);
            m.Dispose();
            return p;
        }

        /// <summary>
        /// Builds the flashlight unrotated, pointing along +X, and rotates the whole path around
        /// (Left, Top) at the end. The body rectangle is centred on that point, and two lines open
        /// from its right corners to the lens ellipse.
        /// </summary>
        private GraphicsPath CreateSpotLigthPath()
        {
            MovableVertexes.Clear();

            Point p2;

            Matrix m = new Matrix();
            m.Translate(-Left, -Top);
            m.Rotate(ProjectionRotation, MatrixOrder.Append);
            m.Translate(Left, Top, MatrixOrder.Append);

            GraphicsPath p = new GraphicsPath();
            p.AddRectangle(new Rectangle(Left - flashlightWidth / 2, Top - flashlightHeight / 2, flashlightWidth, flashlightHeight));
            p.AddLine(Left + flashlightWidth + 5, Top - flashlightRadio, Left + flashlightWidth / 2, Top - flashlightHeight / 2);
            p.AddLine(Left + flashlightWidth / 2, Top + flashlightHeight / 2, Left + flashlightWidth + 5, Top + flashlightRadio);
            p.AddEllipse(Left + flashlightWidth + 3, Top - flashlightRadio, 5, flashlightRadio * 2);

            // Handles are built only when the light is selected, and their order matters. Indices
            // 0 and 1 are the inner handles (upper, lower) and 2 and 3 the outer ones;
            // MovingVertex tells them apart by index < 2.
            if (Selected)
            {
                Double factor = System.Math.PI / 180;

                Double tangenteAngulo = System.Math.Tan(innerAngle * factor);
                Double tangenteAngulo2 = System.Math.Tan(outerAngle * factor);
                
                // Example with the defaults: tan 30 degrees is about 0.577, so at 20 px along the
                // axis the inner handles sit (int)11.5 = 11 px above and below it. Tan 50 degrees
                // is about 1.19, so at 60 px the outer handles sit 71 px off the axis.
                int x = 20;
                p2 = new Point(x, (int)(tangenteAngulo * x));

                // Handle points are stored in the unrotated frame, before Transform; MovingVertex
                // rotates the mouse point back into this frame before measuring.
                MovableVertexes.Add(new Point(Left + flashlightWidth + p2.X, Top - p2.Y));
                MovableVertexes.Add(new Point(Left + flashlightWidth + p2.X, Top + p2.Y));
                
                p.AddLine(Left + flashlightWidth / 2, Top, MovableVertexes[0].X, MovableVertexes[0].Y);
                p.AddLine(Left + flashlightWidth / 2, Top, MovableVertexes[1].X, MovableVertexes[1].Y);
                p.AddEllipse(Left + flashlightWidth + p2.X - 2, Top - p2.Y, 5, p2.Y * 2);
                
                x = 60;
                p2 = new Point(x, (int)(tangenteAngulo2 * x));
                
                MovableVertexes.Add(new Point(Left + flashlightWidth + p2.X, Top - p2.Y));
                MovableVertexes.Add(new Point(Left + flashlightWidth + p2.X, Top + p2.Y));
                
                p.AddLine(Left + flashlightWidth / 2, Top, MovableVertexes[2].X, MovableVertexes[2].Y);
                p.AddLine(Left + flashlightWidth / 2, Top, MovableVertexes[3].X, MovableVertexes[3].Y);
                p.AddEllipse(Left + flashlightWidth + p2.X - 2, Top - p2.Y, 5, p2.Y * 2);

                p.AddEllipse(MovableVertexes[0].X - VertexRadio, MovableVertexes[0].Y - VertexRadio,VertexRadio * 2, VertexRadio * 2);
                p.AddEllipse(MovableVertexes[1].X - VertexRadio, MovableVertexes[1].Y - VertexRadio, VertexRadio * 2, VertexRadio * 2);
                p.AddEllipse(MovableVertexes[2].X - VertexRadio, MovableVertexes[2].Y - VertexRadio, VertexRadio * 2, VertexRadio * 2);
                p.AddEllipse(MovableVertexes[3].X - VertexRadio, MovableVertexes[3].Y - VertexRadio, VertexRadio * 2, VertexRadio * 2);
            }
                        
            p.Transform(m);
            m.Dispose();
            return p;
        }
              
        #region MovingVertex()

        protected override void MovingVertex(int iVertex, Point p)
        {
            // Undoes the view rotation so the drag is measured in the flashlight's own frame,
            // along +X from the cone base at Left + flashlightWidth.
            p = RotatePoint(p, (int)System.Math.Round(360f - ProjectionRotation, 0));

            //Obtengo la longitud del triangulo que muestra el angulo
            p.X = p.X - (Left + flashlightWidth);
            // Abs makes the upper and lower handles of a pair give the same angle.
            p.Y = System.Math.Abs(p.Y - Top);

           
            // Example: 20 px along the axis and 11 px off it gives atan(0.55), about 28.8 degrees,
            // not exactly 30, because the handle was placed with integer rounding. On or behind
            // the tip there is no angle below 90 degrees, so the cone is left as it is.
            if (p.X <= 0)
                return;
            Double tangenteAngulo = (Double)p.Y / (Double)p.X;
            Double angulo = (System.Math.Atan(tangenteAngulo) * 180) / System.Math.PI;
            
            if(iVertex < 2)
                InnerAngle = (float)angulo;
            else
                OuterAngle = (float)angulo;
        }

        #endregion
        #endregion Métodos
    }
}
