using System.Windows.Forms;
using PelbeVex.DemoSystem.Core.Editors.GenericControls;

namespace PelbeVex.DemoSystem.Core.Editors.PathAnim
{
    partial class PathAnimEditorPanel
    {
        private TreeDTrayectoryEditor trayectoryEditor;
        private PlayerControl playerControl;
        private PreviewCameraControl previewControl;
        private CheckBox chkLookThrough;

        private void InitializeComponent()
        {
            this.trayectoryEditor = new PelbeVex.DemoSystem.Core.Editors.PathAnim.TreeDTrayectoryEditor();
            this.playerControl = new PelbeVex.DemoSystem.Core.Editors.GenericControls.PlayerControl();
            this.previewControl = new PelbeVex.DemoSystem.Core.Editors.GenericControls.PreviewCameraControl();
            this.chkLookThrough = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // lblEditorType
            // 
            this.lblEditorType.Size = new System.Drawing.Size(475, 21);
            this.lblEditorType.Text = "Path Animation Editor";
            // 
            // bgElementName
            // 
            this.bgElementName.Size = new System.Drawing.Size(475, 43);
            // 
            // trayectoryEditor
            // 
            this.trayectoryEditor.Location = new System.Drawing.Point(8, 88);
            this.trayectoryEditor.Name = "trayectoryEditor";
            this.trayectoryEditor.Size = new System.Drawing.Size(475, 475);
            this.trayectoryEditor.TabIndex = 2;
            this.trayectoryEditor.AddedCamera += new PelbeVex.DemoSystem.Core.Editors.PathAnim.TreeDTrayectoryEditor.ThreeDPathAnimEditorChangeHandler(this.trayectoryEditor_AddedCamera);
            this.trayectoryEditor.MovedCamera += new PelbeVex.DemoSystem.Core.Editors.PathAnim.TreeDTrayectoryEditor.ThreeDPathAnimEditorChangeHandler(this.trayectoryEditor_MovedCamera);
            this.trayectoryEditor.RotatedCamera += new PelbeVex.DemoSystem.Core.Editors.PathAnim.TreeDTrayectoryEditor.ThreeDPathAnimEditorChangeHandler(this.trayectoryEditor_RotatedCamera);
            this.trayectoryEditor.ChangedTimeCamera += new PelbeVex.DemoSystem.Core.Editors.PathAnim.TreeDTrayectoryEditor.ThreeDPathAnimEditorChangeHandler(this.trayectoryEditor_ChangedTimeCamera);
            this.trayectoryEditor.RemovedCamera += new PelbeVex.DemoSystem.Core.Editors.PathAnim.TreeDTrayectoryEditor.ThreeDPathAnimEditorChangeHandler(this.trayectoryEditor_RemovedCamera);
            this.trayectoryEditor.ChangedCameraOrder += new PelbeVex.DemoSystem.Core.Editors.PathAnim.BezierEditor.BezierEditorChangedCameraOrderHandler(this.trayectoryEditor_ChangedCameraOrder);
            this.trayectoryEditor.DurantionChanged += new PelbeVex.DemoSystem.Core.Editors.PathAnim.TreeDTrayectoryEditor.DurationChangedHandler(this.trayectoryEditor_DurantionChanged);
            this.trayectoryEditor.SelectedCamera += new PelbeVex.DemoSystem.Core.Editors.PathAnim.TreeDTrayectoryEditor.ThreeDPointHandler(this.trayectoryEditor_SelectedCamera);
            // 
            // playerControl
            // 
            this.playerControl.Location = new System.Drawing.Point(8, 569);
            this.playerControl.Name = "playerControl";
            this.playerControl.Size = new System.Drawing.Size(475, 40);
            this.playerControl.TabIndex = 3;
            this.playerControl.PlayClick += new System.EventHandler(this.playerControl_PlayClick);
            this.playerControl.PauseClick += new System.EventHandler(this.playerControl_PauseClick);
            this.playerControl.StopClick += new System.EventHandler(this.playerControl_StopClick);
            this.playerControl.RewindClick += new System.EventHandler(this.playerControl_RewindOrForwardClick);
            this.playerControl.ForwardClick += new System.EventHandler(this.playerControl_RewindOrForwardClick);
            this.playerControl.ChangeTimePosition += new System.EventHandler(this.playerControl_ChangeTimePosition);
            // 
            // previewControl
            // 
            this.previewControl.Location = new System.Drawing.Point(8, 615);
            this.previewControl.Name = "previewControl";
            this.previewControl.Size = new System.Drawing.Size(245, 111);
            this.previewControl.TabIndex = 4;
            this.previewControl.UserClick += new PelbeVex.DemoSystem.Core.Editors.GenericControls.PreviewCameraControl.UserKeyPress(this.previewControl_UserClick);
            // 
            // chkLookThrough
            // 
            this.chkLookThrough.AutoSize = true;
            this.chkLookThrough.Checked = true;
            this.chkLookThrough.Location = new System.Drawing.Point(259, 615);
            this.chkLookThrough.Name = "chkLookThrough";
            this.chkLookThrough.TabIndex = 5;
            this.chkLookThrough.Text = "Look through the camera";
            // 
            // PathAnimEditorPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.trayectoryEditor);
            this.Controls.Add(this.playerControl);
            this.Controls.Add(this.previewControl);
            this.Controls.Add(this.chkLookThrough);
            this.Name = "PathAnimEditorPanel";
            this.Size = new System.Drawing.Size(491, 733);
            this.ResumeLayout(false);

        }

        public class PathAnimEditorPanelFactory : EditorPanel.EditorPanelFactory
        {
            public override string ElementType
            {
                get { return "pathanim"; }
            }

            protected override EditorPanel createEditorPanel()
            {
                return new PathAnimEditorPanel();
            }
        }
    }
}
