using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using PelbeVex.DemoSystem.Core.Editors;
using PelbeVex.DemoSystem.Core.Editors.Overlay;
using Xunit;

namespace PelbeVex.Tests.EditorPanels
{
    public class OverlayEditorPanelTests
    {
        [Fact]
        public void OverlayPanelShowsItsImageFromTheMediaFolderBesideTheWorkingDirectory()
        {
            string dir = Path.Combine(Path.GetTempPath(), "overlaypanel_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "Media", "overlays"));
            Directory.CreateDirectory(Path.Combine(dir, "bin"));
            using (Bitmap image = new Bitmap(8, 4))
                image.Save(Path.Combine(dir, "Media", "overlays", "logo.png"), ImageFormat.Png);
            OverlayElementController overlay = (OverlayElementController)QuickEditorWindow.New("overlay");
            overlay.OverlayFileName.Set("logo.png");

            string cwd = Environment.CurrentDirectory;
            Environment.CurrentDirectory = Path.Combine(dir, "bin");
            try
            {
                EditorPanel panel = QuickEditorWindow.Open(overlay);
                Image shown = QuickEditorWindow.Find<PictureBox>(panel, "picOverlay").Image;
                panel.FindForm().Dispose();
                Assert.NotNull(shown);
                Assert.Equal(new Size(8, 4), shown.Size);
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
                Directory.Delete(dir, true);
            }
        }
    }
}
