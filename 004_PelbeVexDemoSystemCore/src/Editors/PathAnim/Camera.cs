/*
 * Holds a camera's position, rotation, time and colour, with a square hit test for picking it and
 * a routine that draws it as a dot with an arrow. Stay and Draw both scale from radio, which
 * starts at 3. Draw takes its target point as a parameter rather than using Position.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace PelbeVex.DemoSystem.Core.Editors.PathAnim
{
    public class Camera : IBezierPoint
    {
        private Point position;
        private float rotation;
        private int radio;
        private Color color;
        private float time;
        public Point Position { get { return position; } set { position = value; } }
        public int X { get { return position.X; } set { position.X = value; } }
        public int Y { get { return position.Y; } set { position.Y = value; } }
        public float Rotation { get { return rotation; } set { rotation = value; } }
        
        public int Radio { get { return radio; } set { radio = value; } }
        public Color Color { get { return color; } set { color = value; } }
        public float Time { get { return time; } set { time = value; } }
        
        /// <summary>
        /// This is an inclusive square test, not a circle: with position (10,10) and radio 3, any
        /// point with X and Y in 7..13 passes, corners included.
        /// </summary>
        public bool Stay(Point p)
        {
            if (p.X >= this.position.X - this.radio
                    && p.X <= this.position.X + this.radio
                    && p.Y >= this.position.Y - this.radio
                    && p.Y <= this.position.Y + this.radio
                )
            {
                return true;
            }
            return false;
        }
        
        public Camera()
        {
            this.radio = 3;
        }

        public void Draw(Graphics g, Point p)
        {
            
            // The point is rotated forward here and then drawn under the opposite rotation. This
            // keeps the dot at p on screen while the arrow built around it comes out turned by
            // -rotation degrees.
            g.RotateTransform(this.rotation, MatrixOrder.Append);
            Point[] points = new Point[]{p};
            using (Matrix transform = g.Transform)
                transform.TransformPoints(points);
            g.ResetTransform();
            g.RotateTransform(-this.rotation, MatrixOrder.Append);
            
            Pen pen = new Pen(color);
            g.FillEllipse(pen.Brush, new Rectangle(points[0].X - radio, points[0].Y - radio, radio * 2, radio * 2));
            g.DrawLine(pen, points[0].X, points[0].Y, points[0].X + radio * 3, points[0].Y);

            // This is the arrowhead triangle. With radio 3 its base is 9 units right of the dot
            // and 6 units tall, and its tip is 18 units right. The fourth point repeats the first.
            Point[] points2 = new Point[4];
            points2[0] = new Point(points[0].X + radio * 3, points[0].Y - radio);
            points2[1] = new Point(points2[0].X, points[0].Y + radio);
            points2[2] = new Point(points2[0].X + radio * 3, points[0].Y);
            points2[3] = points2[0];

            g.FillPolygon(pen.Brush, points2);
            pen.Dispose();

            // Leaves g with an identity transform, so any transform the caller had set is lost.
            g.ResetTransform();
        }
    }
}
