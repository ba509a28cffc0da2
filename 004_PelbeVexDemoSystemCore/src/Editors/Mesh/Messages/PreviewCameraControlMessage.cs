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
        /// Passed through as given by the preview control; null until a sender assigns it.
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
            set { keyFlags = value; }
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
