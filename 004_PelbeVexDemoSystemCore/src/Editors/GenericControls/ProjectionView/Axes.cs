/*
 * Names the three axis pairs XY, XZ and YZ as enum values.
 */
namespace PelbeVex.DemoSystem.Core.Editors.GenericControls.ProjectionView
{
    public enum Axes{
        XY,
        XZ,
        YZ
    }
}
