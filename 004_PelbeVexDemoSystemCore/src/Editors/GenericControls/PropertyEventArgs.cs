using System;

namespace PelbeVex.DemoSystem.Core.Editors.GenericControls
{
    /// <summary>
    /// Arguments of a PropertyEventHandler event.
    /// </summary>
    public class PropertyEventArgs : EventArgs
    {
    }
}
