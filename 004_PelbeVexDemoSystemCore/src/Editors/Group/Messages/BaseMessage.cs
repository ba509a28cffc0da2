using System;
using PelbeVex.DemoSystem.Core.Elements.Scene;
using Math3D;

namespace PelbeVex.DemoSystem.Core.Editors.Group.Messages
{
    /// <summary>
    /// Group editor preview message: the group to show, the camera position and whether the
    /// preview must rebuild its scene.
    /// </summary>
    public class BaseMessage : PreviewMessage
    {
        private GroupElement group;
        private bool refresh;
        private Vector3 cameraPosition;

        public BaseMessage(uint ContextId, String EditorName)
            : base(ContextId, EditorName)
        {
        }

        public override string MessageName
        {
            get { return "GroupEditor_Refresh"; }
        }

        public GroupElement Group
        {
            get { return group; }
            set { group = value; }
        }

        public bool Refresh
        {
            get { return refresh; }
            set { refresh = value; }
        }

        public Vector3 CameraPosition
        {
            get { return cameraPosition; }
            set { cameraPosition = value; }
        }
    }
}
