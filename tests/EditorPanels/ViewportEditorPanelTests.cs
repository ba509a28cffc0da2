/*
 * Gives a viewport element render-to-texture settings and a linked camera, then opens and at once
 * closes its panel. Every setting must read back unchanged, so loading the panel writes nothing
 * over what the element held.
 */
using PelbeVex.DemoSystem.Core.Controllers;
using PelbeVex.DemoSystem.Core.Elements.Demo;
using Xunit;

namespace PelbeVex.Tests.EditorPanels
{
    public class ViewportEditorPanelTests
    {
        [Fact]
        public void RenderToTextureViewportKeepsItsStoredSettingsWhenItsPanelOpens()
        {
            ElementController viewport = QuickEditorWindow.New("viewport");
            ViewportElement elm = (ViewportElement)viewport.Element;
            elm.CameraElement.Element = QuickEditorWindow.New("camera").Element;
            elm.ViewportType.Set("rtt");
            elm.ViewportWidth.Set(320);
            elm.ViewportHeight.Set(240);
            elm.PixelFormat.Set("PF_A8");
            elm.TextureType.Set("cubemap");

            // Disposing the form straight after opening leaves only the panel's loading able to
            // touch the settings.
            QuickEditorWindow.Open(viewport).FindForm().Dispose();

            Assert.Equal("rtt", elm.ViewportType.Get());
            Assert.Equal(320, elm.ViewportWidth.Get());
            Assert.Equal(240, elm.ViewportHeight.Get());
            Assert.Equal("PF_A8", elm.PixelFormat.Get());
            Assert.Equal("cubemap", elm.TextureType.Get());
        }
    }
}
