/*
 * Lists three light kinds: point, directional and spot.
 */
namespace PelbeVex.DemoSystem.Core.Editors.GenericControls.ProjectionView
{
    public enum LightType
    {
        Point,
        Directional,
        Spot
    }
}
