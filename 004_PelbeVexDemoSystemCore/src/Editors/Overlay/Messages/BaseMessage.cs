/*
 * Abstract base for overlay preview messages: it passes the context id and editor name to
 * PreviewMessage and carries a settable OverlayElement for the message to refer to.
 */
using PelbeVex.DemoSystem.Core.Editors.Overlay;
using PelbeVex.DemoSystem.Core.Ogre;
using PelbeVex.DemoSystem.Core.Elements.Scene;

namespace PelbeVex.DemoSystem.Core.Editors.Overlay.Messages
{
	public abstract class BaseMessage: PreviewMessage
	{
		protected OverlayElement overlayElement;
		
		public BaseMessage(uint ContextId, string EditorName)
			: base(ContextId, EditorName) {
		}

		public OverlayElement OverlayElement {
			get{ return overlayElement; }
			set{ overlayElement = value;}
		}
	}
}
