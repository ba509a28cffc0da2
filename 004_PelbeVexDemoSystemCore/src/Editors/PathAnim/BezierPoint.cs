/*
 * Holds one path point for drawing on a canvas: its position, rotation, hit radius and fill color.
 * Stay hit-tests a canvas point against the point, and Draw paints a filled circle at a point that
 * the caller supplies.
 */
using System.Drawing;

namespace PelbeVex.DemoSystem.Core.Editors.PathAnim
{
    class BezierPoint : IBezierPoint
    {
        private float rotation;
        public float Rotation
        {
            get { return rotation;}
            set { rotation = value; }
        }
        
        private Point position;
        public Point Position
        {
            get { return position; }
            set { position = value; }
        }

        public int X
        {
            get { return position.X; }
            // Setting the field works because position is a field; going through the Position
            // property would change only a copy of the struct.
            set { position.X = value; }
        }

        public int Y
        {
            get { return position.Y; }
            set { position.Y = value; }
        }

        private int radio;
        public int Radio
        {
            get { return radio; }
            set { radio = value; }
        }

        private Color color;
        public Color Color
        {
            get { return color; }
            set { color = value; }
        }

        public BezierPoint()
        {
            // The default radius of 3 makes a 7×7 pixel hit area.
            radio = 3;
        }

        /// <summary>
        /// Punto en canvas
        /// </summary>
        public bool Stay(Point p)
        {
            // The test uses a square, not a circle, and its edges count. With radio 3 at (10,10),
            // both X and Y must lie in 7..13, so (13,7) is a hit.
            if (p.X >= position.X - radio && p.X <= position.X + radio && p.Y >= position.Y - radio && p.Y <= position.Y + radio)
                return true;
            return false;
        }

        /// <summary>
        /// Punto en mundo
        /// </summary>
        public void Draw(Graphics g, Point p)
        {
            Pen p2 = new Pen(color);
            // The circle is drawn at the given point, not at the stored position, and its diameter
            // is twice the radius.
            g.FillEllipse(p2.Brush, new Rectangle(p.X - radio, p.Y - radio, radio * 2, radio * 2));
            p2.Dispose();
        }

    }
}
