/*
 * Abstract preview message for the path-animation editor that adds a PathAnimController and a
 * MovableElement to the context id and editor name kept by PreviewMessage. The constructor sets
 * neither of them, so both stay null until a caller assigns them.
 */
using System;
using PelbeVex.DemoSystem.Core.Controllers;
using PelbeVex.DemoSystem.Core.Elements;
using PelbeVex.DemoSystem.Core.Elements.Scene;
using Math3D;

namespace PelbeVex.DemoSystem.Core.Editors.PathAnim.Messages
{
    /// <summary>
    /// Still abstract, so each concrete message must supply MessageName.
    /// </summary>
    public abstract class BaseMessage
        : PreviewMessage
    {
        private PathAnimController pathAnimController;
        private MovableElement previewElement;

        public BaseMessage(uint ContextId, String EditorName)
            : base(ContextId, EditorName)
        {
        }

        public PathAnimController PathAnimController
        {
            get { return this.pathAnimController; }
            set { this.pathAnimController = value; }
        }

        public MovableElement PreviewElement
        {
            get { return this.previewElement; }
            set { this.previewElement = value; }
        }
    }
}
