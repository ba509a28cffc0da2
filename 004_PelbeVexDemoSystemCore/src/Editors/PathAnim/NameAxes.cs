/*
 * Internal enum naming Top, Front and Left; the order differs from the ProjectionView NameAxes, so
 * their numeric values differ.
 */
namespace PelbeVex.DemoSystem.Core.Editors.PathAnim
{
    enum NameAxes
    {
        Top,
        Front,
        Left
    }
}
