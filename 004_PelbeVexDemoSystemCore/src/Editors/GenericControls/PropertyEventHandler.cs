/*
 * Declares the handler signature for events that carry PropertyEventArgs.
 */
namespace PelbeVex.DemoSystem.Core.Editors.GenericControls
{
    public delegate void PropertyEventHandler(object sender, PropertyEventArgs e);
}
