/*
 * Lists three layout arrangements: horizontal, vertical and table.
 */
namespace TestProjectionView.ProjectionView
{
    public enum LayoutType
    {
        Horizontal,
        Vertical,
        Table
    }
}
