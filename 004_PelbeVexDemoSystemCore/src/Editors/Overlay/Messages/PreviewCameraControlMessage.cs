/*
 * Carries an overlay editor's preview camera control request: an animation name and an array of
 * key flags. The base class holds the context id and editor name, and MessageName returns a fixed
 * string.
 */
namespace PelbeVex.DemoSystem.Core.Editors.Overlay.Messages
{
    public class PreviewCameraControlMessage: BaseMessage
    {
        #region Private Members
        bool[] keyFlags;
        string animationName = "";
        #endregion

        #region Constructor
        public PreviewCameraControlMessage(uint ContextId, string EditorName) :
            base(ContextId, EditorName)
        { }
        #endregion

        #region Properties
        public string AnimationName
        {
            get { return animationName; }
            set { animationName = value; }
        }

        public bool[] KeyFlags
        {
            get { return keyFlags; }
            // Stores a shallow copy, so later edits to the caller's array do not change the
            // message; a null value throws.
            set { keyFlags = (bool[])value.Clone(); }
        }
        #endregion

        #region Overriden Methods
        public override string MessageName
        {
            get { return "OverlayEditor_PreviewCameraControl"; }
        }
        #endregion
    }
}
