/*
 * Tests for the CEGUI bindings that run against the CeguiBindings native library, whose CeguiHost_
 * entry points create the renderer and windows that the binding classes wrap, and read back the
 * renderer's quad queue. Each test builds its own objects inside using blocks, so managers,
 * renderers and widgets are disposed when it ends. Widget events are observed by calling
 * SubscribeEvents and adding handlers that record what they see. The assertions then check which
 * events fired and in what order.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CeguiDotNet;
using Xunit;

namespace PelbeVex.Tests.Cegui
{
    // The host side the bindings leave out comes from the native stand-in's host calls.
    public class CeguiTests
    {
        /// <summary>
        /// The window and renderer pointers these host functions return are passed to the binding
        /// constructors as the native object to wrap.
        /// </summary>
        [DllImport("CeguiBindings")] static extern IntPtr CeguiHost_createWindow(string type, string name, float l, float t, float r, float b);
        [DllImport("CeguiBindings")] static extern IntPtr CeguiHost_createRenderer(float width, float height);
        /// <summary>
        /// Queued quads wait for doRender, while the rendered count covers quads already drawn, so
        /// together they tell queueing apart from immediate drawing.
        /// </summary>
        [DllImport("CeguiBindings")] static extern int CeguiHost_getQueuedQuadCount(IntPtr renderer);
        [DllImport("CeguiBindings")] static extern int CeguiHost_getRenderedQuadCount(IntPtr renderer);
        [DllImport("CeguiBindings")] static extern IntPtr CeguiHost_getQueuedQuadArea(IntPtr renderer, int index);
        [DllImport("CeguiBindings")] static extern float CeguiHost_getQueuedQuadZ(IntPtr renderer, int index);

        /// <summary>
        /// Every widget gets the same name "w" and the area from (0,0) to (100,20); the frame
        /// window test relies on that 100 wide area when it checks hits.
        /// </summary>
        static IntPtr Widget(string type)
        {
            return CeguiHost_createWindow(type, "w", 0, 0, 100, 20);
        }

        [Fact]
        public void ImagesAreDefinedQueriedScaledAndUndefined()
        {
            using (Renderer renderer = new Renderer(CeguiHost_createRenderer(800, 600), true))
            using (ImagesetManager manager = new ImagesetManager())
            {
                Imageset set = manager.createImageset("Icons", renderer.createTexture(256));
                set.defineImage("Play", new CEGUIVector2(10, 20), new Size(32, 16), new CEGUIVector2(1, 2));
                set.defineImage("Stop", new Rect(0, 0, 8, 8), new CEGUIVector2(0, 0));
                // A second "Stop" is rejected even with a different area, so image names are
                // unique within an imageset.
                Assert.Throws<ApplicationException>(() => set.defineImage("Stop", new Rect(0, 0, 4, 4), new CEGUIVector2(0, 0)));
                // The unscaled size and offset are read here, before auto scaling is turned on.
                Assert.Equal(32, set.getImageSize("Play").d_width);
                Assert.Equal(2, set.getImageOffset("Play").d_y);

                // Traced: a native resolution of 800x600 against a screen of 400x1200 gives a
                // horizontal factor of 0.5 and a vertical factor of 2, so the 32x16 image becomes
                // 16 wide and 32 high, and its y offset of 2 becomes 4.
                set.setNativeResolution(new Size(800, 600));
                set.setAutoScalingEnabled(true);
                set.notifyScreenResolution(new Size(400, 1200));
                Assert.Equal(16, set.getImageWidth("Play"));
                Assert.Equal(32, set.getImageHeight("Play"));
                Assert.Equal(4, set.getImageOffsetY("Play"));

                set.undefineImage("Play");
                Assert.False(set.isImageDefined("Play"));
                // Only "Stop" remains once "Play" is undefined.
                Assert.Equal(1u, set.getImageCount());
            }
        }

        [Fact]
        public void ImagesetManagerCreatesFindsAndDestroysImagesets()
        {
            using (ImagesetManager manager = new ImagesetManager())
            {
                // A null texture is enough to register an imageset and look it up by name; the
                // cast gives the null argument the Texture type.
                Imageset made = manager.createImageset("Icons", (Texture)null);
                Assert.Equal("Icons", manager.getImageset("Icons").getName());
                // getImageset may hand back a different wrapper object, so identity is checked on
                // the native pointers.
                Assert.Equal(Imageset.getCPtr(made).Handle, Imageset.getCPtr(manager.getImageset("Icons")).Handle);
                Assert.Throws<ApplicationException>(() => manager.createImageset("Icons", (Texture)null));
                // The manager built in this test is the one the singleton accessor returns.
                Assert.Equal(ImagesetManager.getCPtr(manager).Handle, ImagesetManager.getCPtr(ImagesetManager.getSingletonPtr()).Handle);
                manager.destroyImageset("Icons");
                Assert.False(manager.isImagesetPresent("Icons"));
            }
        }

        [Fact]
        public void RendererQueuesQuadsAndStepsItsZ()
        {
            // The raw pointer is kept so the host calls can still inspect the renderer's queue
            // after the wrapper has taken it.
            IntPtr ptr = CeguiHost_createRenderer(640, 480);
            using (Renderer renderer = new Renderer(ptr, true))
            using (ImagesetManager manager = new ImagesetManager())
            {
                Imageset set = manager.createImageset("Icons", renderer.createTexture(64));
                // After a reset and one advance the current z is below 1, and higher layer numbers
                // map to smaller z values, so layer 2 lies below layer 1 and both lie below the
                // current z.
                renderer.resetZValue();
                renderer.advanceZValue();
                float z = renderer.getCurrentZ();
                Assert.True(z < 1);
                Assert.True(renderer.getZLayer(2) < renderer.getZLayer(1) && renderer.getZLayer(1) < z);

                // The first destination spans x 600 to 700 and is clipped by the 640 wide renderer
                // rectangle to a right edge of 640. The second starts at x 700, wholly outside,
                // and is not queued, which leaves one queued quad.
                set.draw(new Rect(0, 0, 32, 32), new Rect(600, 400, 700, 500), z, renderer.getRect());
                set.draw(new Rect(0, 0, 32, 32), new Rect(700, 0, 800, 100), z, renderer.getRect());
                Assert.Equal(1, CeguiHost_getQueuedQuadCount(ptr));
                Assert.Equal(640, new Rect(CeguiHost_getQueuedQuadArea(ptr, 0), false).d_right);
                Assert.Equal(z, CeguiHost_getQueuedQuadZ(ptr, 0));
                // doRender draws the queued quad and empties the queue.
                renderer.doRender();
                Assert.Equal(0, CeguiHost_getQueuedQuadCount(ptr));

                // With queueing off, addQuad draws at once instead of queueing, so the rendered
                // count of 2 is the quad drawn by doRender plus this one.
                renderer.setQueueingEnabled(false);
                renderer.addQuad(new Rect(0, 0, 1, 1), z, null, new Rect(0, 0, 1, 1), new ColourRect(new colour(0xFFFFFFFF)), QuadSplitMode.TopLeftToBottomRight);
                Assert.Equal(0, CeguiHost_getQueuedQuadCount(ptr));
                Assert.Equal(2, CeguiHost_getRenderedQuadCount(ptr));
            }
        }

        /// <summary>
        /// Non-generic delegate types are declared here because
        /// Marshal.GetFunctionPointerForDelegate rejects generic delegates such as
        /// Action&lt;bool&gt;.
        /// </summary>
        delegate void Director();
        delegate void QueueingDirector(bool setting);

        [Fact]
        public void DirectedRendererCallsTheGivenFunctions()
        {
            List<string> calls = new List<string>();
            Director render = () => calls.Add("render");
            QueueingDirector queueing = s => calls.Add("queueing " + s);
            using (DirectedRenderer renderer = new DirectedRenderer(CeguiHost_createRenderer(640, 480), true))
            {
                // The directors route doRender and setQueueingEnabled to the managed delegates.
                // clearRenderList has no director, so it adds nothing to the list.
                renderer.SetdoRenderDirector(Marshal.GetFunctionPointerForDelegate(render));
                renderer.SetsetQueueingEnabledDirector(Marshal.GetFunctionPointerForDelegate(queueing));
                renderer.doRender();
                renderer.setQueueingEnabled(false);
                renderer.clearRenderList();
                Assert.Equal(new[] { "render", "queueing False" }, calls);
                // Queueing still reads as enabled because the director took the setQueueingEnabled
                // call in place of the renderer's own setter.
                Assert.True(renderer.isQueueingEnabled());
            }
            // The native side holds only function pointers, which do not keep the delegates alive,
            // so the delegates are kept reachable until after the renderer has been disposed.
            GC.KeepAlive(render);
            GC.KeepAlive(queueing);
        }

        [Fact]
        public void SpinnerKeepsItsValueInRangeAndRaisesItsEvents()
        {
            List<string> events = new List<string>();
            using (Spinner spinner = new Spinner(Widget("Spinner"), true))
            {
                spinner.SubscribeEvents();
                spinner.ValueChanged += e => { events.Add("value " + spinner.getCurrentValue()); return true; };
                spinner.MaximumValueChanged += e => { events.Add("max"); return true; };
                // Trace: 8 raises "value 8". A maximum of 5 raises "max" and pulls the value down
                // to 5, raising "value 5". Asking for 9 is held at 5, an unchanged value, so it
                // raises nothing. The input mode change has no handler attached.
                spinner.setCurrentValue(8);
                spinner.setMaximumValue(5);
                spinner.setCurrentValue(9);
                spinner.setTextInputMode(Spinner.TextInputMode.Hexadecimal);
                Assert.Equal(new[] { "value 8", "max", "value 5" }, events);
                Assert.Equal(Spinner.TextInputMode.Hexadecimal, spinner.getTextInputMode());
            }
        }

        [Fact]
        public void CheckboxRaisesCheckStateChangedOnChangesOnly()
        {
            int raised = 0;
            using (Checkbox checkbox = new Checkbox(Widget("Checkbox"), true))
            {
                checkbox.SubscribeEvents();
                checkbox.CheckStateChanged += e => { raised++; return true; };
                checkbox.setSelected(true);
                // Selecting a checkbox that is already selected changes nothing, so this second
                // call raises no event.
                checkbox.setSelected(true);
                Assert.True(checkbox.isSelected());
                Assert.Equal(1, raised);
            }
        }

        [Fact]
        public void FrameWindowRollsUpMovesAndTakesCursorsByName()
        {
            List<bool> rolled = new List<bool>();
            using (ImagesetManager manager = new ImagesetManager())
            using (FrameWindow frame = new FrameWindow(Widget("FrameWindow"), true))
            {
                frame.SubscribeEvents();
                frame.RollupToggled += e => { rolled.Add(frame.isRolledup()); return true; };
                // The first toggle rolls the frame up and records true. The next two calls add
                // only one more event, in which the frame is no longer rolled up.
                frame.toggleRollup();
                frame.setRollupEnabled(false);
                frame.toggleRollup();
                Assert.Equal(new[] { true, false }, rolled);

                // Moving 200 pixels right shifts the area from x 0–100 to x 200–300, so x 50 now
                // misses and x 250 hits.
                frame.offsetPixelPosition(new CEGUIVector2(200, 0));
                Assert.False(frame.isHit(new CEGUIVector2(50, 10)));
                Assert.True(frame.isHit(new CEGUIVector2(250, 10)));

                // The cursor image is named by imageset and image; an image name that the imageset
                // does not define throws.
                manager.createImageset("Cursors", (Texture)null).defineImage("Arrow", new Rect(0, 0, 8, 8), new CEGUIVector2(0, 0));
                frame.setEWSizingCursorImage("Cursors", "Arrow");
                Assert.NotNull(frame.getEWSizingCursorImage());
                Assert.Throws<ApplicationException>(() => frame.setEWSizingCursorImage("Cursors", "Hand"));
            }
        }

        [Fact]
        public void TooltipRaisesItsTimeEvents()
        {
            List<string> events = new List<string>();
            using (Tooltip tooltip = new Tooltip("Tooltip", "tip"))
            {
                tooltip.SubscribeEvents();
                tooltip.HoverTimeChanged += e => { events.Add("hover " + tooltip.getHoverTime()); return true; };
                tooltip.FadeTimeChanged += e => { events.Add("fade " + tooltip.getFadeTime()); return true; };
                // No handler is attached for the display time, so only the hover and fade changes
                // are recorded, in the order they are set.
                tooltip.setHoverTime(2);
                tooltip.setDisplayTime(3);
                tooltip.setFadeTime(1);
                Assert.Equal(new[] { "hover 2", "fade 1" }, events);
            }
        }

        [Fact]
        public void ListHeaderSegmentRaisesItsSettingEvents()
        {
            List<string> events = new List<string>();
            using (ListHeaderSegment segment = new ListHeaderSegment("Segment", "column"))
            {
                segment.SubscribeEvents();
                segment.SortDirectionChanged += e => { events.Add("sort " + segment.getSortDirection()); return true; };
                segment.ClickableSettingChanged += e => { events.Add("clickable " + segment.isClickable()); return true; };
                // Only sort direction and clickable changes have handlers, so setSizingEnabled
                // adds no entry.
                segment.setSortDirection(ListHeaderSegment.SortDirection.Descending);
                segment.setClickable(false);
                segment.setSizingEnabled(false);
                Assert.Equal(new[] { "sort Descending", "clickable False" }, events);
            }
        }

        [Fact]
        public void ScrolledContainerRaisesContentAndAutoSizeEvents()
        {
            List<string> events = new List<string>();
            using (ScrolledContainer container = new ScrolledContainer("ScrolledContainer", "pane"))
            {
                container.SubscribeEvents();
                container.ContentChanged += e => { events.Add("content " + container.getContentArea().d_right); return true; };
                container.AutoSizeSettingChanged += e => { events.Add("autosize " + container.isContentPaneAutoSized()); return true; };
                // Setting the same content area twice raises ContentChanged only once, and that
                // event records the right edge of 300.
                container.setContentArea(new Rect(0, 0, 300, 200));
                container.setContentArea(new Rect(0, 0, 300, 200));
                container.setContentPaneAutoSized(false);
                Assert.Equal(new[] { "content 300", "autosize False" }, events);
            }
        }

        [Fact]
        public void NativeErrorsSurfaceAsManagedExceptions()
        {
            using (ImagesetManager manager = new ImagesetManager())
            {
                // Looking up an unknown imageset surfaces as an ApplicationException whose message
                // names the missing imageset. A null argument gives ArgumentNullException instead.
                ApplicationException unknown = Assert.Throws<ApplicationException>(() => manager.getImageset("Missing"));
                Assert.Contains("Missing", unknown.Message);
                Assert.Throws<ArgumentNullException>(() => manager.notifyScreenResolution(null));
            }
        }
    }
}
