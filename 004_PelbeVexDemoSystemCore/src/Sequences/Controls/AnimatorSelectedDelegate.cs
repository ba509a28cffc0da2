/*
 * Declares a callback that receives the Windows Forms control that was selected.
 */
using System.Windows.Forms;

namespace PelbeVex.DemoSystem.Core.Sequences.Controls
{
    public delegate void AnimatorSelectedDelegate(Control selectedControl);
}
