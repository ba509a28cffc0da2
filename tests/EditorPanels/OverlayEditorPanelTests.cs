/*
 * Tests the overlay editor panel and its ScreenCoordPanel. The checks cover loading the overlay
 * image by path, dragging a corner marker over the picture, and how opening the panel reads and
 * writes the element's corners. The first test changes the process-wide current directory and
 * restores it in finally, so the other tests are unaffected.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Math3D;
using PelbeVex.DemoSystem.Core.Editors;
using PelbeVex.DemoSystem.Core.Editors.Overlay;
using PelbeVex.DemoSystem.Core.Elements.Scene;
using Xunit;

namespace PelbeVex.Tests.EditorPanels
{
    public class OverlayEditorPanelTests
    {
        [Fact]
        public void OverlayPanelShowsItsImageFromTheMediaFolderBesideTheWorkingDirectory()
        {
            // A fresh folder name for each run, so no earlier run's files interfere.
            string dir = Path.Combine(Path.GetTempPath(), "overlaypanel_" + Guid.NewGuid().ToString("N"));
            // Media sits beside bin, and the working directory is set to bin, so the image is
            // found only one level above the working directory.
            Directory.CreateDirectory(Path.Combine(dir, "Media", "overlays"));
            Directory.CreateDirectory(Path.Combine(dir, "bin"));
            // An 8 by 4 image, so the size shown proves it is this file.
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

        [Fact]
        public void DraggingTheTopLeftMarkerOverThePictureMovesOnlyItsTopLeftCorner()
        {
            ScreenCoordPanel screen = new ScreenCoordPanel();
            PictureBox picture = screen.picOverlay;
            Rectangle before = picture.Bounds;
            // Both handlers are protected and reached by reflection: a click on the top-left
            // label, then a move with no button held.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(QuickEditorWindow.Find<Label>(screen, "lblTopLeft"), new object[] { EventArgs.Empty });
            typeof(Control).GetMethod("OnMouseMove", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(picture, new object[] { new MouseEventArgs(MouseButtons.None, 0, 10, 5, 0) });

            // A move to (10, 5) shifts only the left and top edges by those amounts; right and
            // bottom stay put.
            Assert.Equal(Rectangle.FromLTRB(before.Left + 10, before.Top + 5, before.Right, before.Bottom), picture.Bounds);
        }

        [Fact]
        public void ReopenedOverlayPanelPlacesThePictureFromTheStoredCornersAndStoresTheCentre()
        {
            OverlayElementController overlay = (OverlayElementController)QuickEditorWindow.New("overlay");
            OverlayElement element = (OverlayElement)overlay.Element;
            // Only the bottom-right corner is changed before the panel opens.
            element.BottomRightCoord.Set(new Vector2(0f, 0f));
            EditorPanel panel = QuickEditorWindow.Open(overlay);
            QuickEditorWindow.Find<Button>(panel, "btnMM").PerformClick();
            panel.FindForm().Dispose();

            Vector2 topLeft = (Vector2)element.TopLeftCoord.Get(), bottomRight = (Vector2)element.BottomRightCoord.Get();
            // Precision 1 compares after rounding to one decimal, so values from -0.45 to -0.55
            // pass.
            Assert.Equal(-0.5f, topLeft.x, 1);
            Assert.Equal(0.5f, topLeft.y, 1);
            Assert.Equal(0.5f, bottomRight.x, 1);
        }
    }
}
