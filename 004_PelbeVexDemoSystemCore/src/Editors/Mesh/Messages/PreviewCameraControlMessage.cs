using System;

namespace PelbeVex.DemoSystem.Core.Editors.Mesh.Messages
{
    public class PreviewCameraControlMessage : BaseMessage
    {
        /// <summary>
        /// Starts empty so a message sent before any animation is chosen carries an empty name.
        /// </summary>
        String animationName = "";
        /// <summary>
        /// A copy of the preview control's flags as they were when set; null until a sender
        /// assigns it.
        /// </summary>
        bool[] keyFlags;

        public PreviewCameraControlMessage(uint ContextId, String EditorName) 
            : base(ContextId, EditorName) {}

        public String AnimationName
        {
            get { return animationName; }
            set { animationName = value; }
        }

        public bool[] KeyFlags
        {
            get { return keyFlags; }
            set { keyFlags = (bool[])value.Clone(); }
        }

        /// <summary>
        /// Name the preview service sees for this message type.
        /// </summary>
        public override string MessageName
        {
            get { return "MeshEditor_PreviewCameraControl"; }
        }
    }
}
