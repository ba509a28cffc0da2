using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using PelbeVex.DemoSystem.Core.Editors.GenericControls;
using PelbeVex.DemoSystem.Core.Editors.PathAnim.Messages;
using PelbeVex.DemoSystem.Core.Elements;
using PelbeVex.DemoSystem.Core.Elements.Demo;
using PelbeVex.DemoSystem.Core.Ogre;
using Math3D;

namespace PelbeVex.DemoSystem.Core.Editors.PathAnim
{
    /// <summary>
    /// Editor of a path animation: its key frames in the three views of the trajectory editor,
    /// its duration, and a player bar that plays the path in the preview.
    /// </summary>
    public partial class PathAnimEditorPanel : EditorPanel
    {
        private const string editorName = "PathAnimEditor";

        /// <summary>
        /// Holds the previewControl's empty key flags until the user presses a control.
        /// </summary>
        private bool[] lastKeyFlags;

        /// <summary>
        /// The preview applies the last message it got on every frame, so a change of key flags
        /// is written into this one.
        /// </summary>
        private BaseMessage lastMessage;

        /// <summary>
        /// Moves the slider with the path while the preview plays it by its own clock.
        /// </summary>
        private System.Windows.Forms.Timer playTimer = new System.Windows.Forms.Timer();
        private DateTime lastTick;

        public PathAnimEditorPanel() : base()
        {
            InitializeComponent();

            lastKeyFlags = previewControl.EmptyKeyFlags;
            playTimer.Interval = 20;
            playTimer.Tick += new EventHandler(playTimer_Tick);
        }

        public PathAnimElement PathAnim
        {
            get { return (PathAnimElement)elementController.Element; }
        }

        protected override void LoadElementController()
        {
            // Every view shows the key frames in list order, so index i names key frame i.
            foreach (KeyFrameItem frame in PathAnim.Keyframes)
            {
                trayectoryEditor.AddFigure((Vector3)frame.Traslation.Get(), (float)frame.Time.Get(),
                                           (Quaternion)frame.Rotation.Get());
            }

            trayectoryEditor.Duration = (float)PathAnim.Duration.Get();
            playerControl.Duration = trayectoryEditor.Duration;
        }

        #region Trajectory editor events

        private void trayectoryEditor_AddedCamera(object source, int number, Vector3 position, Vector3 rotation, float time)
        {
            KeyFrameItem frame = new KeyFrameItem();
            frame.Traslation.Set(position);
            frame.Rotation.Set(GetRotation(number));
            frame.Time.Set(time);

            List<KeyFrameItem> frames = new List<KeyFrameItem>(PathAnim.Keyframes);
            frames.Insert(number, frame);
            SetKeyFrames(frames);
        }

        private void trayectoryEditor_MovedCamera(object source, int number, Vector3 position, Vector3 rotation, float time)
        {
            PathAnim.Keyframes[number].Traslation.Set(position);
        }

        private void trayectoryEditor_RotatedCamera(object source, int number, Vector3 position, Vector3 rotation, float time)
        {
            PathAnim.Keyframes[number].Rotation.Set(GetRotation(number));
        }

        private void trayectoryEditor_ChangedTimeCamera(object source, int number, Vector3 position, Vector3 rotation, float time)
        {
            PathAnim.Keyframes[number].Time.Set(time);
        }

        private void trayectoryEditor_RemovedCamera(object source, int number, Vector3 position, Vector3 rotation, float time)
        {
            List<KeyFrameItem> frames = new List<KeyFrameItem>(PathAnim.Keyframes);
            frames.RemoveAt(number);
            SetKeyFrames(frames);
        }

        private void trayectoryEditor_ChangedCameraOrder(object source, int number, int newNumber)
        {
            List<KeyFrameItem> frames = new List<KeyFrameItem>(PathAnim.Keyframes);
            KeyFrameItem frame = frames[number];
            frames.RemoveAt(number);
            frames.Insert(newNumber, frame);
            SetKeyFrames(frames);
        }

        private void trayectoryEditor_DurantionChanged(object source, float duration)
        {
            PathAnim.Duration.Set(duration);
            playerControl.Duration = duration;
        }

        private void trayectoryEditor_SelectedCamera(object source, int number, PelbeVex.DemoSystem.Core.Math.Point3D position)
        {
            // The preview stops on the key frame and plays the path again from its start.
            playerControl.Pause();
            playerControl.Rewind();
            ShowCameraMessage msg = new ShowCameraMessage(ContextId, editorName);
            msg.CameraIndex = number;
            msg.KeyFlags = lastKeyFlags;
            SendMessage(msg);
        }

        #endregion

        #region Player events

        private void playerControl_PlayClick(object sender, EventArgs e)
        {
            lastTick = DateTime.Now;
            playTimer.Start();
            SendTrajectoryMessage(playerControl.Repeat ? PreviewTrajectoryMessage.PreviewTypes.LoopPlay
                                                       : PreviewTrajectoryMessage.PreviewTypes.Play, playerControl.Time);
        }

        /// <summary>
        /// Pausing holds the path where the preview has played it to (a negative time keeps its
        /// pose), and the slider where it last followed it.
        /// </summary>
        private void playerControl_PauseClick(object sender, EventArgs e)
        {
            SendTrajectoryMessage(PreviewTrajectoryMessage.PreviewTypes.SetTime, -1);
        }

        /// <summary>
        /// The preview builds the path again when it next plays it, from its start.
        /// </summary>
        private void playerControl_StopClick(object sender, EventArgs e)
        {
            SendTrajectoryMessage(PreviewTrajectoryMessage.PreviewTypes.Stop, playerControl.Time);
            playerControl.Rewind();
        }

        /// <summary>
        /// Rewind and Forward hold the path at its start or its end, so a playing path pauses there.
        /// </summary>
        private void playerControl_RewindOrForwardClick(object sender, EventArgs e)
        {
            playerControl.Pause();
            SendTrajectoryMessage(PreviewTrajectoryMessage.PreviewTypes.SetTime, playerControl.Time);
        }

        /// <summary>
        /// While the path plays, the slider only follows it.
        /// </summary>
        private void playerControl_ChangeTimePosition(object sender, EventArgs e)
        {
            if (!playerControl.Playing)
                SendTrajectoryMessage(PreviewTrajectoryMessage.PreviewTypes.SetTime, playerControl.Time);
        }

        /// <summary>
        /// Moves the slider on by the time since the last tick; past the path's end it starts
        /// again at the start, as the preview does.
        /// </summary>
        private void playTimer_Tick(object sender, EventArgs e)
        {
            if (!playerControl.Playing || IsDisposed)
            {
                playTimer.Stop();
                return;
            }
            float time = playerControl.Time + (float)(DateTime.Now - lastTick).TotalSeconds;
            lastTick = DateTime.Now;
            if (time > playerControl.Duration)
                playerControl.Rewind();
            else
                playerControl.Time = time;
        }

        private void previewControl_UserClick(bool[] keyFlags)
        {
            lastKeyFlags = keyFlags;
            if (lastMessage is ShowCameraMessage)
                ((ShowCameraMessage)lastMessage).KeyFlags = keyFlags;
            if (lastMessage is PreviewTrajectoryMessage)
                ((PreviewTrajectoryMessage)lastMessage).KeyFlags = keyFlags;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The rotation of a key frame from the angles of its three views, in degrees: x from the
        /// YZ view, y from the XZ view and z from the XY view.
        /// </summary>
        private Quaternion GetRotation(int number)
        {
            float[,] angles = trayectoryEditor.GetRotations();
            return Quaternion.FromAngleDegreeAxis(angles[number, 2], Vector3.UnitZ)
                 * Quaternion.FromAngleDegreeAxis(angles[number, 1], Vector3.UnitY)
                 * Quaternion.FromAngleDegreeAxis(angles[number, 0], Vector3.UnitX);
        }

        /// <summary>
        /// The list parameter is filled only by parsing, so the new list is written as its XML
        /// and parsed back.
        /// </summary>
        private void SetKeyFrames(List<KeyFrameItem> frames)
        {
            StringBuilder xml = new StringBuilder();
            foreach (KeyFrameItem frame in frames)
            {
                xml.Append(frame.Serialize());
            }

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(String.Format("<pathanim><{0}>{1}</{0}></pathanim>", PathAnim.Keyframes.ParamName, xml));
            PathAnim.Keyframes.Parse(doc.DocumentElement);
        }

        private void SendTrajectoryMessage(PreviewTrajectoryMessage.PreviewTypes previewType, float time)
        {
            PreviewTrajectoryMessage msg = new PreviewTrajectoryMessage(ContextId, editorName);
            msg.PreviewType = previewType;
            msg.Time = time;
            msg.TrajectoryType = chkLookThrough.Checked ? PreviewTrajectoryMessage.TrajectoryTypes.Camera
                                                        : PreviewTrajectoryMessage.TrajectoryTypes.MoveableElement;
            msg.KeyFlags = lastKeyFlags;
            SendMessage(msg);
        }

        private void SendMessage(BaseMessage msg)
        {
            PathAnimController controller = (PathAnimController)elementController;
            msg.PathAnimController = controller;
            msg.PreviewElement = controller.PreviewElement.Element as MovableElement;
            lastMessage = msg;

            Manager.Instance().SendMessageToPreviewService(msg);
        }

        #endregion
    }
}
