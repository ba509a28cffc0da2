/*
 * Internal enum naming three views: Front, Top and Left, in that order.
 */
namespace PelbeVex.DemoSystem.Core.Editors.GenericControls.ProjectionView
{
    enum NameAxes
    {
        Front,
        Top,
        Left
    }
}
