using System;
using System.Drawing;
using System.Windows.Forms;

namespace PelbeVex.DemoSystem.Core.Editors.GenericControls
{
	/// <summary>
	/// A user control that scales its own children to the font and lies in an editor panel that
	/// scales too: the panel scales the control's bounds, the control its children, once each.
	/// Mono's panel scales only the control's location, so its scaled children would overflow it;
	/// there the size is scaled too.
	/// </summary>
	public class NestedUserControl : UserControl
	{
		protected override void ScaleControl( SizeF factor, BoundsSpecified specified )
		{
			if( specified == BoundsSpecified.Location && Type.GetType("Mono.Runtime") != null )
			{
				specified = BoundsSpecified.All;
			}
			base.ScaleControl(factor, specified);
		}
	}
}
