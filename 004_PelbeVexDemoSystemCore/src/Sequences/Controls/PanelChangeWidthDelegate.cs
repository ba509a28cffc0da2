/*
 * Declares a callback that receives a panel's new width as an int.
 */
namespace PelbeVex.DemoSystem.Core.Sequences.Controls
{
    public delegate void PanelChangeWidthDelegate(int newSize);
}
