// Example for 003 CeguiDotNet: plays the host that the bindings leave out. The native stand-in's
// host calls make the widgets, a renderer and an output stream; 003's classes do the rest.
using System;
using System.Runtime.InteropServices;
using CeguiDotNet;

namespace PelbeVex.Examples.Cegui
{
    /// <summary>
    /// Creates widgets, a renderer and an output stream through P/Invoke host functions, wraps the
    /// returned pointers in the binding classes and prints the results of calls made through them.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The host functions return raw native pointers that the program wraps in binding objects;
        /// the counting and area functions read the renderer's state back for checks.
        /// </summary>
        [DllImport("CeguiBindings")] static extern IntPtr CeguiHost_createWindow(string type, string name, float l, float t, float r, float b);
        [DllImport("CeguiBindings")] static extern IntPtr CeguiHost_createRenderer(float width, float height);
        [DllImport("CeguiBindings")] static extern int CeguiHost_getQueuedQuadCount(IntPtr renderer);
        [DllImport("CeguiBindings")] static extern int CeguiHost_getRenderedQuadCount(IntPtr renderer);
        [DllImport("CeguiBindings")] static extern IntPtr CeguiHost_getQueuedQuadArea(IntPtr renderer, int index);
        [DllImport("CeguiBindings")] static extern IntPtr CeguiHost_createStream();
        [DllImport("CeguiBindings")] static extern string CeguiHost_getStreamText(IntPtr stream);

        /// <summary>
        /// Every handler prints the event and returns true.
        /// </summary>
        static bool Report(string what, WindowEventArgs e)
        {
            Console.WriteLine("  event: " + what);
            return true;
        }

        static void Main()
        {
            IntPtr rendererPtr = CeguiHost_createRenderer(800, 600);
            // In the SWIG wrapper convention the true flag makes the C# object the owner of the
            // native renderer.
            Renderer renderer = new Renderer(rendererPtr, true);
            Console.WriteLine("renderer: {0}, {1}x{2}", renderer.getIdentifierString(), renderer.getWidth(), renderer.getHeight());

            Spinner spinner = new Spinner(CeguiHost_createWindow("Demo/Spinner", "Volume", 10, 10, 110, 30), true);
            // Native events are subscribed before the C# handlers are attached, so the setter
            // calls below reach them.
            spinner.SubscribeEvents();
            spinner.ValueChanged += delegate(WindowEventArgs e) { return Report("ValueChanged to " + spinner.getCurrentValue(), e); };
            spinner.MaximumValueChanged += delegate(WindowEventArgs e) { return Report("MaximumValueChanged to " + spinner.getMaximumValue(), e); };
            spinner.setMinimumValue(0);
            spinner.setMaximumValue(10);
            spinner.setCurrentValue(4);
            // 25 lies outside the range [0, 10] set above; the next line prints the value the
            // spinner kept.
            spinner.setCurrentValue(25);
            Console.WriteLine("spinner {0}: value {1} in [{2}, {3}]", Spinner.EventNamespace.c_str(), spinner.getCurrentValue(), spinner.getMinimumValue(), spinner.getMaximumValue());

            Checkbox checkbox = new Checkbox(CeguiHost_createWindow("Demo/Checkbox", "Mute", 10, 40, 110, 60), true);
            checkbox.SubscribeEvents();
            checkbox.CheckStateChanged += delegate(WindowEventArgs e) { return Report("CheckStateChanged to " + checkbox.isSelected(), e); };
            checkbox.setSelected(true);
            // Selecting an already selected checkbox a second time shows in the output whether a
            // repeated value raises the event again.
            checkbox.setSelected(true);

            FrameWindow frame = new FrameWindow(CeguiHost_createWindow("Demo/FrameWindow", "Settings", 0, 0, 200, 150), true);
            frame.SubscribeEvents();
            frame.RollupToggled += delegate(WindowEventArgs e) { return Report("RollupToggled, rolled up " + frame.isRolledup(), e); };
            frame.toggleRollup();
            frame.setCaptionColour(new colour(0xFF2040C0));
            // The ARGB value is printed as eight hexadecimal digits.
            Console.WriteLine("frame caption colour: {0:X8}", frame.getCaptionColour().getARGB());
            frame.offsetPixelPosition(new CEGUIVector2(300, 0));
            // Moving the frame right by 300 pixels would put its original 0 to 200 span at 300 to
            // 500, so the two probes fall on opposite sides of that move.
            Console.WriteLine("frame hit at (50, 50): {0}, at (350, 50): {1}", frame.isHit(new CEGUIVector2(50, 50)), frame.isHit(new CEGUIVector2(350, 50)));

            ImagesetManager manager = new ImagesetManager();
            Imageset imageset = manager.createImageset("Icons", renderer.createTexture(256));
            // Two overloads define images: one by position, size and offset, the other by
            // rectangle and offset; "Stop" is 32 by 16 with offset (2, 2).
            imageset.defineImage("Play", new CEGUIVector2(0, 0), new Size(32, 32), new CEGUIVector2(0, 0));
            imageset.defineImage("Stop", new Rect(32, 0, 64, 16), new CEGUIVector2(2, 2));
            imageset.setNativeResolution(new Size(800, 600));
            imageset.setAutoScalingEnabled(true);
            // With auto scaling the factor is 1600 / 800 = 2 on both axes, so the next lines show
            // "Stop" as scaled for that resolution.
            manager.notifyScreenResolution(new Size(1600, 1200));
            Size stop = imageset.getImageSize("Stop");
            CEGUIVector2 offset = imageset.getImageOffset("Stop");
            Console.WriteLine("imageset {0}: {1} images, at 1600x1200 Stop is {2}x{3} with offset ({4}, {5})", imageset.getName(), imageset.getImageCount(), stop.d_width, stop.d_height, offset.d_x, offset.d_y);
            // An unknown image name is caught here as an ApplicationException and its message is
            // printed.
            try
            {
                imageset.getImage("Pause");
            }
            catch (ApplicationException e)
            {
                Console.WriteLine("unknown image: " + e.Message);
            }
            frame.setNSSizingCursorImage("Icons", "Play");
            Console.WriteLine("frame cursor set: {0}", frame.getNSSizingCursorImage() != null);

            // The destination rectangle runs past the 800 by 600 renderer, whose rectangle is
            // passed as the clip area; the queued quad is then read back to show the area actually
            // queued.
            imageset.draw(new Rect(0, 0, 32, 32), new Rect(700, 500, 900, 700), 0.5f, renderer.getRect());
            // The false flag leaves the native rectangle owned by the renderer.
            Rect quad = new Rect(CeguiHost_getQueuedQuadArea(rendererPtr, 0), false);
            Console.WriteLine("queued {0} quad at ({1}, {2})-({3}, {4})", CeguiHost_getQueuedQuadCount(rendererPtr), quad.d_left, quad.d_top, quad.d_right, quad.d_bottom);
            // The queued and rendered quad counts are printed after rendering, so they can be
            // compared with the count before.
            renderer.doRender();
            Console.WriteLine("after doRender: {0} queued, {1} rendered", CeguiHost_getQueuedQuadCount(rendererPtr), CeguiHost_getRenderedQuadCount(rendererPtr));

            IntPtr stream = CeguiHost_createStream();
            // The stream wrapper does not own the native stream, which the host keeps and reads
            // back as text on the next line.
            manager.writeImagesetToStream("Icons", new SWIGTYPE_p_std__ostream(stream, false));
            Console.Write(CeguiHost_getStreamText(stream));
        }
    }
}
