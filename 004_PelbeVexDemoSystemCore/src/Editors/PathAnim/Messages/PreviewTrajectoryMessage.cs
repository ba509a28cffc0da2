namespace PelbeVex.DemoSystem.Core.Editors.PathAnim.Messages
{
    /// <summary>
    /// PreviewTrajectory Message for preview in trajectory editor
    /// </summary>
    class PreviewTrajectoryMessage : BaseMessage
    {
        /// <summary>
        /// Preview type 
        /// </summary>
        public enum PreviewTypes 
        { 
            LoopPlay, //!< loop play
            Play, //!< play
            SetPercentage, //!< set percentage
            Stop, //!< stop
            SetTime //!< set time
        };

        /// <summary>
        /// Trajectory type
        /// </summary>
        public enum TrajectoryTypes 
        { 
            Camera, //!< camera trajectory
            MoveableElement //!< trajectory from moveable element
        };

        /// <summary>
        /// Read together with SetTime or SetPercentage; the other preview types leave it unused
        /// here.
        /// </summary>
        private float time;//!< time
        /// <summary>
        /// SetPercentage is the default, so a message whose PreviewType is never set asks the
        /// preview to move to a position rather than to play or stop.
        /// </summary>
        private PreviewTypes previewType = PreviewTypes.SetPercentage; //!< preview type
        private TrajectoryTypes trajectoryType; //!< trajectory type 
        /// <summary>
        /// Null until a caller sets it; the array is kept by reference, so later changes by the
        /// sender show through this message.
        /// </summary>
        private bool[] keyFlags; //!< nav keys flags

        /// <summary>
        /// Constructor of the class
        /// </summary>
        /// <param name="ContextId">context identifier</param>
        /// <param name="EditorName">editor name</param>
        public  PreviewTrajectoryMessage (uint ContextId, string EditorName) : base (ContextId, EditorName){}

        /// <summary>
        /// Gets the message name
        /// </summary>
        public override string MessageName
        {
            // The preview side matches on this exact text, so renaming it breaks the routing of
            // the message.
            get { return "PathAnimEditor_PreviewTrajectoryMessage"; }
        }

        /// <summary>
        /// Gets or sets type pf preview
        /// </summary>
        public PreviewTypes PreviewType
        {
            set{this.previewType = value;}
            get{return previewType;}
        }

        /// <summary>
        /// Gets or sets time
        /// </summary>
        public float Time
        {
            set{this.time = value;}
            get{return time;}
        }

        /// <summary>
        /// Gets or sets trajectory type
        /// </summary>
        public TrajectoryTypes TrajectoryType
        {
            set{trajectoryType = value;}
            get{return trajectoryType;}
        }

        /// <summary>
        /// Gets or sets the array of keyflags
        /// </summary>
        public bool[] KeyFlags
        {
            set{this.keyFlags = (bool[])value.Clone();}
            get{return keyFlags;}
        }


    }
}
