using OgreDotNet;

namespace PelbeVex.DemoSystem.Core.Elements.Resources.CompositorListeners
{
    /// <summary>
    /// Listener of the HDR compositor: keeps the size of the viewport it works on and the
    /// compositor instance it listens to.
    /// </summary>
    public class HDRListener : CompositorInstanceListenerDirector
    {
        private int viewportWidth;
        private int viewportHeight;
        private CompositorInstance compositor;

        public void notifyViewportSize(int width, int height)
        {
            viewportWidth = width;
            viewportHeight = height;
        }

        public void notifyCompositor(CompositorInstance instance)
        {
            compositor = instance;
        }
    }
}
