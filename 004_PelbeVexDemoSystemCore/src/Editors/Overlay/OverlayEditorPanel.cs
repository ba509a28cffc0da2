/*
 * Edits an overlay element's screen rectangle by mapping between the normalized corner coordinates
 * stored on the element and the pixel bounds of a picture box inside the screen-coordinate panel.
 * The base factory calls LoadElementController once the controller is set; it caches the element
 * in elm, fills in the file name and places the picture. The alignment buttons snap edges to the
 * panel border, and SaveProp converts the pixel bounds back into normalized corners on the
 * element. Resizing reapplies the forward mapping. SaveProp and the resize handler both read elm,
 * so they depend on LoadElementController having run first.
 */
using System;
using System.Windows.Forms;

using PelbeVex.DemoSystem.Core.Editors.Overlay.Messages;
using PelbeVex.DemoSystem.Core.Ogre;
using PelbeVex.DemoSystem.Core.Elements.Scene;
using PelbeVex.DemoSystem.Core.Parameters;

using Math3D;
using PelbeVex.DemoSystem.Core.Editors.Overlay;

namespace PelbeVex.DemoSystem.Core.Editors.Overlay
{
    public partial class OverlayEditorPanel : EditorPanel
    {
        /// <summary>
        /// Editor name sent with preview messages, together with the panel's ContextId.
        /// </summary>
        private const string editorName = "OverlayEditor";
       
        /// <summary>
        /// Element being edited; it stays null until LoadElementController runs, which is what the
        /// resize handler checks for.
        /// </summary>
        public OverlayElement elm;

        //==========================================================================
        // Gets
        //==========================================================================
        private OverlayElementController OverlayElementController
        {
            // The as-cast yields null when the controller is of another type, so later member
            // access would throw.
            get { return (elementController as OverlayElementController); }
        }

        public OverlayEditorPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs from EditorPanelFactory.CreatePanel after elementController, the repositories and
        /// contextId are assigned.
        /// </summary>
        protected override void LoadElementController()
        {
            // Initialize the Display based on the element controller passed in            
            this.elm = (OverlayElement)elementController.Element;
            
            // file name
            if (!OverlayElementController.OverlayFileName.Get().Equals(""))
            {                
                // Only a non-empty stored name is copied, so an empty one leaves the read-only box
                // blank.
                tbOverlayFile.Text = (string)OverlayElementController.OverlayFileName.Get();
            }
            // The image path is built from the text box, so it has to be filled in before this
            // call.
            LoadOverlayInfo(tbOverlayFile.Text, elm);
        }

        private void LoadOverlayInfo(string fileName, PelbeVex.DemoSystem.Core.Elements.Scene.OverlayElement elm)
        {
            // The image path is relative to the working directory. The picture is placed from the
            // stored corners first; any failure (missing file, bad coordinates) is swallowed.
            try
            {
                Vector2 pt1 = (Vector2)elm.TopLeftCoord.Get();
                Vector2 pt2 = (Vector2)elm.BottomRightCoord.Get();

                this.screenCoordPanel1.picOverlay.Left = TransformCoord(pt1.x, "width");
                this.screenCoordPanel1.picOverlay.Top = TransformCoord(pt1.y, "height");
                this.screenCoordPanel1.picOverlay.Width = TransformCoord(pt2.x, "width") - TransformCoord(pt1.x, "width");
                this.screenCoordPanel1.picOverlay.Height = TransformCoord(pt2.y, "height") - TransformCoord(pt1.y, "height");
                this.screenCoordPanel1.picOverlay.Image = System.Drawing.Image.FromFile(System.IO.Path.Combine("..", "Media", "overlays", tbOverlayFile.Text));
            }
            catch (System.Exception)
            {
            }
 
        }

        /// <summary>
        /// Maps a normalized value in -1..1 to pixels. The horizontal axis runs left to right and
        /// the vertical axis is flipped, so +1 is the top. For example, with a panel width of 453
        /// and x = 0, the value is 453 / 2 = 226.5, which Convert.ToInt16 rounds to even, giving
        /// 226. Any axis string other than "width" is treated as vertical, and results outside the
        /// Int16 range throw OverflowException.
        /// </summary>
        public int TransformCoord(float coord, string axis)
        {
            int newCoord = 0;
            int panelWidth = this.screenCoordPanel1.Width;
            int panelHeight = this.screenCoordPanel1.Height;

            if (axis == "width")
            {
                newCoord = System.Convert.ToInt16((coord + 1) * (panelWidth) / 2);
            }
            else
            {
                newCoord = System.Convert.ToInt16((-(coord - 1) * (panelHeight)) / 2);
            }
            return newCoord;
        }
        /// <summary>
        /// Builds a camera-control message for this panel's context from the given key flags and
        /// the current overlay element, then hands it to the preview service.
        /// </summary>
        private void previewControl_UserClick(bool[] keyFlags)
        {
            PreviewCameraControlMessage msg = new PreviewCameraControlMessage(ContextId, OverlayEditorPanel.editorName);
            msg.OverlayElement = (OverlayElement)elementController.Element;


            msg.KeyFlags = keyFlags;

            msg.OverlayElement = (OverlayElement)elementController.Element;
            
            PelbeVex.DemoSystem.Core.Ogre.Manager.Instance().SendMessageToPreviewService(msg);
        }

        /// <summary>
        /// Corner buttons combine two edge snaps. Each snap saves to the element on its own, and
        /// SetPoint runs afterwards.
        /// </summary>
        private void btnTL_Click(object sender, EventArgs e)
        {
            // Get current data from screen in correct format            
            SetTop();
            SetLeft();
            this.screenCoordPanel1.SetPoint();
        }

        private void btnTM_Click(object sender, EventArgs e)
        {
            SetTop();
            this.screenCoordPanel1.SetPoint();

        }

        private void btnTR_Click(object sender, EventArgs e)
        {
            SetTop();
            SetRight();
            this.screenCoordPanel1.SetPoint();
        }

        private void btnML_Click(object sender, EventArgs e)
        {
            SetLeft();
            this.screenCoordPanel1.SetPoint();
        }

        private void btnMM_Click(object sender, EventArgs e)
        {
            // Centers the picture without changing its size. Integer division can leave it one
            // pixel off center.
            this.screenCoordPanel1.picOverlay.Top = (this.screenCoordPanel1.Height / 2) - (this.screenCoordPanel1.picOverlay.Height / 2);
            this.screenCoordPanel1.picOverlay.Left = (this.screenCoordPanel1.Width / 2) - (this.screenCoordPanel1.picOverlay.Width / 2);
            SaveProp();
            this.screenCoordPanel1.SetPoint();
        }

        private void btnMR_Click(object sender, EventArgs e)
        {
            SetRight();            
            this.screenCoordPanel1.SetPoint();
        }

        private void btnBL_Click(object sender, EventArgs e)
        {
            SetBottom();
            SetLeft();
            this.screenCoordPanel1.SetPoint();
        }

        private void btnBM_Click(object sender, EventArgs e)
        {
            SetBottom();
            this.screenCoordPanel1.SetPoint();

        }

        private void btnBR_Click(object sender, EventArgs e)
        {
            SetBottom();
            SetRight();
            this.screenCoordPanel1.SetPoint();
        }
        public void SetTop()
        {
            // Moves the top edge to 0 while keeping the bottom edge fixed. For example, top 40 and
            // height 100 become top 0 and height 140.
            this.screenCoordPanel1.picOverlay.Height = this.screenCoordPanel1.picOverlay.Top + this.screenCoordPanel1.picOverlay.Height;
            this.screenCoordPanel1.picOverlay.Top = 0;
            SaveProp();
        }
        public void SetBottom()
        {
            // Stretches the bottom edge to the panel's bottom and leaves the top unchanged.
            this.screenCoordPanel1.picOverlay.Height = this.screenCoordPanel1.Height - this.screenCoordPanel1.picOverlay.Top;
            SaveProp();
            
        }

        public void SetLeft()
        {
            // Moves the left edge to 0 and grows the width by the old left, so the right edge
            // stays in place.
            this.screenCoordPanel1.picOverlay.Width = this.screenCoordPanel1.picOverlay.Left + this.screenCoordPanel1.picOverlay.Width;
            this.screenCoordPanel1.picOverlay.Left = 0;
            SaveProp();
        }
        public void SetRight()
        {
            // Stretches the right edge to the panel's right border.
            this.screenCoordPanel1.picOverlay.Width = this.screenCoordPanel1.Width - this.screenCoordPanel1.picOverlay.Left;
            SaveProp();
        }
        public void SaveProp()
        {
            // Inverse of TransformCoord. The float cast avoids integer division. A left of 0 gives
            // x = -1 and a top of 0 gives y = +1. Both corners are written to the element.
            Vector2 pt1 = new Vector2((float)this.screenCoordPanel1.picOverlay.Left / this.screenCoordPanel1.Width * 2.0f - 1, -((float)this.screenCoordPanel1.picOverlay.Top / this.screenCoordPanel1.Height * 2.0f - 1));
            Vector2 pt2 = new Vector2((float)(this.screenCoordPanel1.picOverlay.Left + this.screenCoordPanel1.picOverlay.Width) / this.screenCoordPanel1.Width * 2.0f - 1, -((float)(this.screenCoordPanel1.picOverlay.Top + this.screenCoordPanel1.picOverlay.Height) / this.screenCoordPanel1.Height * 2.0f - 1));

            this.elm.TopLeftCoord.Set(pt1);
            this.elm.BottomRightCoord.Set(pt2);             
        }
        private void screenCoordPanel1_Click(object sender, EventArgs e)
        {
            // A click stores the picture's current pixel position on the element.
            SaveProp();
        }

        private void screenCoordPanel1_Resize(object sender, EventArgs e)
        {
            // Skips the step before an element is loaded, while the panel is collapsed or the
            // overlay has no real height yet.
            // Otherwise, after a resize it recomputes pixels from the stored normalized
            // coordinates so the overlay keeps its relative place.
            if (elm != null && this.screenCoordPanel1.Height > 0 && this.screenCoordPanel1.picOverlay.Height > 1)
            {
                // Uses the stored normalized corners, not the old pixel bounds, so the mapping
                // follows the new panel size.
                Vector2 pt1 = (Vector2)elm.TopLeftCoord.Get();
                Vector2 pt2 = (Vector2)elm.BottomRightCoord.Get();
                this.screenCoordPanel1.picOverlay.Left = TransformCoord(pt1.x, "width");
                this.screenCoordPanel1.picOverlay.Top = TransformCoord(pt1.y, "height");
                this.screenCoordPanel1.picOverlay.Width = TransformCoord(pt2.x, "width") - TransformCoord(pt1.x, "width");
                this.screenCoordPanel1.picOverlay.Height = TransformCoord(pt2.y, "height") - TransformCoord(pt1.y, "height");
                this.screenCoordPanel1.SetPoint();
            }
        }

        /// <summary>
        /// Creates overlay editors under the "overlay" type key; CreatePanel in the base class
        /// performs the setup.
        /// </summary>
        public class OverlayEditorPanelFactory : EditorPanel.EditorPanelFactory
        {
            public override string ElementType
            {
                get { return "overlay"; }
            }

            protected override EditorPanel createEditorPanel()
            {
                return new OverlayEditorPanel();
            }
        }
    }
}
