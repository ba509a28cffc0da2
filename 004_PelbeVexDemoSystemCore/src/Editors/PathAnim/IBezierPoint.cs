/*
 * Declares a drawable path point with integer X and Y, a Position, a rotation and a color; Draw
 * takes a position and Stay takes a point.
 */
using System.Drawing;

namespace PelbeVex.DemoSystem.Core.Editors.PathAnim
{
    public interface IBezierPoint
    {
        int X { get; set; }
        int Y { get; set; }
        float Rotation { get; set; }
        Point Position { get; set; }
        Color Color { get; set; }
        void Draw(Graphics g, Point position);
        bool Stay(Point p);
    }
}
