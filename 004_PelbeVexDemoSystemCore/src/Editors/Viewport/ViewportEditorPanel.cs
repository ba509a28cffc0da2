/*
 * Binds a viewport element to a WinForms editor panel. LoadElementController fills the controls
 * from the element, using defaults for absent values, and each control's event handler writes its
 * value straight back to the element's parameters. Choosing Screen or Render To Texture decides
 * whether the width, height, pixel format and texture type are stored or cleared. Fill color is
 * kept as a Vector3 of 0 to 255 RGB values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Math3D;
using PelbeVex.DemoSystem.Core.Elements;
using PelbeVex.DemoSystem.Core.Elements.Demo;
using PelbeVex.DemoSystem.Core.Parameters;

namespace PelbeVex.DemoSystem.Core.Editors.Viewport
{
    public partial class ViewportEditorPanel : EditorPanel
    {
        /// <summary>
        /// Creates this panel for elements whose type is "viewport".
        /// </summary>
        public class ViewportEditorPanelFactory : EditorPanelFactory
        {
            public override String ElementType
            {
                get { return "viewport"; }
            }

            override protected EditorPanel createEditorPanel()
            {
                return new ViewportEditorPanel();
            }
        }

        /// <summary>
        /// Both fields are assigned in LoadElementController, and every handler below uses
        /// viewportElement.
        /// </summary>
        ViewportElementController viewportController;
        ViewportElement viewportElement;

        public ViewportEditorPanel()
        {
            InitializeComponent();

        }

        override protected void LoadElementController()
        {
            viewportController = (ViewportElementController)elementController;
            viewportElement = (ViewportElement)viewportController.Element;

            // Stored values are read before any control is set: setting the lists and the radio
            // buttons below raises handlers that write the controls' values to the element.
            lstPixelFormat.Text = viewportElement.PixelFormat.IsPresent ? (String)viewportElement.PixelFormat.Get() : "PF_R8G8B8A8";
            lstTextureType.Text = viewportElement.TextureType.IsPresent ? (String)viewportElement.TextureType.Get() : "2d";

            tbWidth.Text = viewportElement.ViewportWidth.IsPresent ? ((int)viewportElement.ViewportWidth.Get()).ToString() : "800";
            tbHeight.Text = viewportElement.ViewportHeight.IsPresent ? ((int)viewportElement.ViewportHeight.Get()).ToString() : "600";

            String[] cameraElements = elementControllerRepository.GetElementList(typeof(PelbeVex.DemoSystem.Core.Elements.Scene.CameraElement));
            foreach (String cameraElement in cameraElements)
            {
                lstCamera.Items.Add(cameraElement);
            }

            // Setting Text to a listed id selects that item, which raises
            // lstCamera_SelectedIndexChanged and looks the element up again by the same id.
            lstCamera.Text = viewportElement.CameraElement.Element.Id;

            if (viewportElement.FillColor.IsPresent)
            {
                Vector3 vector = (Vector3)viewportElement.FillColor.Get();
                // Each component is cast to int and must lie in 0..255 for Color.FromArgb, e.g.
                // (255, 128, 0) gives orange.
                pFillColor.BackColor = Color.FromArgb((int)vector.x, (int)vector.y, (int)vector.z);
                // A change of Checked raises chkFillColor_CheckedChanged, which stores the panel's
                // color back into FillColor.
                chkFillColor.Checked = true;
            }
            else
            {
                pFillColor.BackColor = Color.Black;
                chkFillColor.Checked = false;
            }

            String viewportType = (String)viewportElement.ViewportType.Get();
            // Any value other than "screen" is shown as render-to-texture, and checking a radio
            // button runs LoadRenderToTexture through its handler.
            if (viewportType == "screen")
            {
                rbScreen.Checked = true;
                rbRTT.Checked = false;
            }
            else
            {
                rbScreen.Checked = false;
                rbRTT.Checked = true;
            }

            // Reapplied after the radio-button handlers have run, so these read whatever those
            // handlers stored.
            if (viewportElement.TextureType.IsPresent)
            {
                lstTextureType.Text = (String)viewportElement.TextureType.Get();
            }

            if (viewportElement.PixelFormat.IsPresent)
            {
                lstPixelFormat.Text = (String)viewportElement.PixelFormat.Get();
            }

            if (viewportElement.ViewportHeight.IsPresent)
            {
                tbHeight.Text = ((int)viewportElement.ViewportHeight.Get()).ToString();
            }

            if (viewportElement.ViewportWidth.IsPresent)
            {
                tbWidth.Text = ((int)viewportElement.ViewportWidth.Get()).ToString();
            }            
        }

        private void lstCamera_SelectedIndexChanged(object sender, EventArgs e)
        {
            viewportElement.CameraElement.Element = elementRepository.GetElement(lstCamera.Text);
        }

        /// <summary>
        /// Unchecking clears the fill color with null. Checking stores the panel's current R, G and
        /// B and drops alpha.
        /// </summary>
        private void chkFillColor_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkFillColor.Checked)
            {
                viewportElement.FillColor.Set(null);
            }
            else
            {
                Vector3 constColor = new Vector3();

                constColor.x = pFillColor.BackColor.R;
                constColor.y = pFillColor.BackColor.G;
                constColor.z = pFillColor.BackColor.B;

                viewportElement.FillColor.Set(constColor);
            }
        }

        /// <summary>
        /// The chosen color only reaches the element while the checkbox is checked; otherwise it
        /// stays in the panel until the box is checked.
        /// </summary>
        private void pFillColor_DoubleClick(object sender, EventArgs e)
        {
            ColorDialog dialog = new ColorDialog();
            dialog.Color = pFillColor.BackColor;
            
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                pFillColor.BackColor = dialog.Color;

                if (chkFillColor.Checked)
                {
                    Vector3 constColor = new Vector3();

                    constColor.x = pFillColor.BackColor.R;
                    constColor.y = pFillColor.BackColor.G;
                    constColor.z = pFillColor.BackColor.B;

                    viewportElement.FillColor.Set(constColor);
                }
            }
        }

        /// <summary>
        /// Switching between the buttons raises both handlers, one for the button being unchecked
        /// and one for the button being checked. Each passes the same flag, so LoadRenderToTexture
        /// runs twice with one value.
        /// </summary>
        private void rbScreen_CheckedChanged(object sender, EventArgs e)
        {
            gbRTT.Enabled = !rbScreen.Checked;
            LoadRenderToTexture(!rbScreen.Checked);            
        }

        private void rbRTT_CheckedChanged(object sender, EventArgs e)
        {
            gbRTT.Enabled = rbRTT.Checked;
            LoadRenderToTexture(rbRTT.Checked);
        }

        /// <summary>
        /// True stores all four texture settings from the controls; false sets the type to "screen"
        /// and clears them with null.
        /// </summary>
        private void LoadRenderToTexture(bool isRenderToTexture)
        {
            if (isRenderToTexture)
            {
                viewportElement.ViewportType.Set("rtt");

                // Int32.Parse throws on text that is not an integer. The Leave handlers rewrite
                // each box with a parsed or default value.
                viewportElement.ViewportWidth.Set(Int32.Parse(tbWidth.Text));
                viewportElement.ViewportHeight.Set(Int32.Parse(tbHeight.Text));

                viewportElement.PixelFormat.Set(lstPixelFormat.Text);
                viewportElement.TextureType.Set(lstTextureType.Text);
            }
            else
            {
                viewportElement.ViewportType.Set("screen");

                viewportElement.ViewportHeight.Set(null);
                viewportElement.ViewportWidth.Set(null);

                viewportElement.TextureType.Set(null);
                viewportElement.PixelFormat.Set(null);
            }
        }

        private void lstPixelFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            viewportElement.PixelFormat.Set(lstPixelFormat.Text);
        }

        private void lstTextureType_SelectedIndexChanged(object sender, EventArgs e)
        {
            viewportElement.TextureType.Set(lstTextureType.Text);
        }

        /// <summary>
        /// Unparsable or out-of-range text falls back to 800, e.g. "abc" becomes 800 and "1024"
        /// stays 1024. The box is rewritten so it shows the value actually stored.
        /// </summary>
        private void tbWidth_Leave(object sender, EventArgs e)
        {
            int width = 800;

            try
            {
                width = Int32.Parse(tbWidth.Text);
            }
            catch (Exception)
            {   
            }

            tbWidth.Text = width.ToString();
            viewportElement.ViewportWidth.Set(width);
        }

        /// <summary>
        /// Same as tbWidth_Leave with a default of 600.
        /// </summary>
        private void tbHeight_Leave(object sender, EventArgs e)
        {
            int height = 600;

            try
            {
                height = Int32.Parse(tbHeight.Text);
            }
            catch (Exception)
            {
            }

            tbHeight.Text = height.ToString();
            viewportElement.ViewportHeight.Set(height);
        }
    }
}
