/*
 * Carries a keyframe index and a set of key flags to the path animation preview, under a message
 * name of its own.
 */
using System;

namespace PelbeVex.DemoSystem.Core.Editors.PathAnim.Messages
{
    /// <summary>
    /// Asks the path animation preview to show the keyframe at CameraIndex.
    /// </summary>
    class ShowCameraMessage : BaseMessage
    {
        private int cameraIndex;
        private bool[] keyFlags;

        public ShowCameraMessage(uint ContextId, string EditorName) : base(ContextId, EditorName) { }

        public override string MessageName
        {
            get { return "PathAnimEditor_ShowCameraControl"; }
        }

        public int CameraIndex
        {
            set { this.cameraIndex = value; }
            get { return cameraIndex; }
        }

        public bool[] KeyFlags
        {
            // The setter stores a copy, so later changes to the caller's array don't reach the
            // message, and the getter hands out that copy itself.
            set { this.keyFlags = (bool[])value.Clone(); }
            get { return keyFlags; }
        }
    }
}
