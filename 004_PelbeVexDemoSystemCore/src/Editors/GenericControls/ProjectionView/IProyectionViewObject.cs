/*
 * Declares an internal contract for an object with a 3D location, integer Left and Top, and a Stay
 * check against a point.
 */
using System.Drawing;

namespace PelbeVex.DemoSystem.Core.Editors.GenericControls.ProjectionView
{
    interface IProyectionViewObject
    {
        Math3D.Vector3 Location { get; set; }
        int Left { get; set; }
        int Top { get; set; }
        bool Stay(Point p);
    }
}
