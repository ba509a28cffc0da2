// Stand-in for the Ogre renderer binding (OgreDotNet): root, render system, render targets and
// viewports. Nothing is drawn. Root.RenderOneFrame updates every active, auto-updated target
// (render textures first, then windows), raising each target's listeners before and after its
// update. When the environment variable OGRE_STANDIN_TRACE names a file, each update appends one
// line per viewport:
//   frame <n> | <target> | camera <name> (x, y, z) | <type> <name> (x, y, z) | ...
// listing every visible object of the camera's scene with its world position.
// RenderTarget.WriteContentsToFile writes a blank PNG of the target's size, filled with the
// first viewport's background colour. RenderTarget.Update(true) swaps the buffers as a display with
// vertical sync does, at most 60 times a second.
//
// Starting: new Root(); then either Initialise(control) to bind a window to an existing Control,
// Initialise(true, title) for a window of its own named by the title, or
// CreateRenderWindow(name, width, height, fullScreen). A window of its own is a shown Form;
// IsClosed() tells when the user has closed it (pump messages with Application.DoEvents).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Math3D;

namespace OgreDotNet
{
    public class Root : IDisposable
    {
        private static Root instance;
        private Dictionary<string, SceneManager> sceneManagers = new Dictionary<string, SceneManager>();
        internal List<RenderTarget> targets = new List<RenderTarget>();
        private RenderSystem renderSystem;
        private RenderWindow autoWindow;
        private long frameNumber;

        public Root()
        {
            instance = this;
            renderSystem = new RenderSystem(this);
        }

        public static Root GetSingleton() { return instance; }

        public MeshManager GetMeshManager() { return MeshManager.GetSingleton(); }

        public RenderSystem GetRenderSystem() { return renderSystem; }

        // There is no render system to choose: both accept the only one.
        public bool ShowConfigDialog() { return true; }
        public bool RestoreConfig() { return true; }

        public RenderWindow Initialise(Control control)
        {
            return Initialise(control, "OgreWindow");
        }

        public RenderWindow Initialise(Control control, string windowName)
        {
            autoWindow = new RenderWindow(windowName, control);
            renderSystem.AttachRenderTarget(autoWindow);
            return autoWindow;
        }

        public RenderWindow Initialise(bool autoCreateWindow, string windowTitle)
        {
            if (!autoCreateWindow)
                return null;
            // The window is always 800 by 600 and never full screen. Ogre's auto-created window
            // takes its size and full-screen setting from the render system's configuration.
            return autoWindow = CreateRenderWindow(windowTitle, 800, 600, false);
        }

        public RenderWindow CreateRenderWindow(string name, uint width, uint height, bool fullScreen)
        {
            Form form = new Form();
            form.Text = name;
            form.ClientSize = new Size((int)width, (int)height);
            // Full screen is only a maximised window here. Ogre's full-screen mode switches the
            // display to the given width and height.
            if (fullScreen)
                form.WindowState = FormWindowState.Maximized;
            RenderWindow w = new RenderWindow(name, form);
            renderSystem.AttachRenderTarget(w);
            form.Show();
            return w;
        }

        // The target of that name, or null.
        public RenderTarget GetRenderTarget(string name) { return renderSystem.GetRenderTarget(name); }

        public SceneManager CreateSceneManager(SceneManagerType type, string name)
        {
            if (sceneManagers.ContainsKey(name))
                throw new OgreException("SceneManager instance called '" + name + "' already exists");
            SceneManager sm = new SceneManager(type, name);
            sceneManagers.Add(name, sm);
            return sm;
        }

        public SceneManager CreateSceneManager(SceneManagerType type)
        {
            return CreateSceneManager(type, "SceneManagerInstance" + (sceneManagers.Count + 1));
        }

        public void DestroySceneManager(SceneManager sm)
        {
            sceneManagers.Remove(sm.GetName());
        }

        public bool RenderOneFrame()
        {
            frameNumber++;
            List<RenderTarget> order = new List<RenderTarget>();
            foreach (RenderTarget t in targets)
                if (!(t is RenderWindow))
                    order.Add(t);
            foreach (RenderTarget t in targets)
                if (t is RenderWindow)
                    order.Add(t);
            foreach (RenderTarget t in order)
                if (t.IsActive() && t.IsAutoUpdated())
                    t.Render(frameNumber);
            // This always returns true. Ogre's renderOneFrame returns false when a frame listener
            // asks to stop, and this stub has no frame listeners.
            return true;
        }

        public long GetNextFrameNumber() { return frameNumber + 1; }

        // Closes the windows this stand-in opened and forgets every target.
        public void Shutdown()
        {
            foreach (RenderTarget t in targets.ToArray())
                t.Dispose();
            targets.Clear();
        }

        public void Dispose()
        {
            Shutdown();
            if (instance == this)
                instance = null;
        }
    }

    public class RenderSystem
    {
        private Root root;

        internal RenderSystem(Root root)
        {
            this.root = root;
        }

        public void AttachRenderTarget(RenderTarget target)
        {
            if (GetRenderTarget(target.GetName()) != null)
                throw new OgreException("A render target with the name " + target.GetName() + " already exists.");
            root.targets.Add(target);
            target.root = root;
        }

        public RenderTarget GetRenderTarget(string name)
        {
            foreach (RenderTarget t in root.targets)
                if (t.GetName() == name)
                    return t;
            return null;
        }

        public RenderTexture CreateRenderTexture(string name, uint width, uint height, TextureType texType, PixelFormat format)
        {
            RenderTexture t = new RenderTexture(name, width, height, texType, format);
            AttachRenderTarget(t);
            return t;
        }
    }

    public class RenderTargetEvent
    {
        private RenderTarget source;

        internal RenderTargetEvent(RenderTarget source)
        {
            this.source = source;
        }
    }

    // Raises its events only after SubscribeEvents.
    public class RenderTargetListenerDirector : IDisposable
    {
        public delegate void RTLD_Delegate_RenderTargetUpdate(RenderTargetEvent evt);

        public event RTLD_Delegate_RenderTargetUpdate evtPreRenderTargetUpdate;
        public event RTLD_Delegate_RenderTargetUpdate evtPostRenderTargetUpdate;

        private bool subscribed;

        public void SubscribeEvents() { subscribed = true; }

        internal void RaisePre(RenderTargetEvent e)
        {
            if (subscribed && evtPreRenderTargetUpdate != null)
                evtPreRenderTargetUpdate(e);
        }

        internal void RaisePost(RenderTargetEvent e)
        {
            if (subscribed && evtPostRenderTargetUpdate != null)
                evtPostRenderTargetUpdate(e);
        }

        public virtual void Dispose()
        {
        }
    }

    public class RenderTarget : IDisposable
    {
        protected string name;
        protected uint width, height;
        internal Root root;
        private List<Viewport> viewports = new List<Viewport>();
        private List<RenderTargetListenerDirector> listeners = new List<RenderTargetListenerDirector>();
        private bool active = true, autoUpdated = true;
        private Stopwatch clock = Stopwatch.StartNew();
        private long lastTicks = -1, lastSwap = -1;
        private float lastFPS, averageFPS, bestFPS, worstFPS = 999f;
        private long frames, triangles;

        internal RenderTarget(string name, uint width, uint height)
        {
            this.name = name;
            this.width = width;
            this.height = height;
        }

        public string GetName() { return name; }
        public uint GetWidth() { return width; }
        public uint GetHeight() { return height; }
        public void SetActive(bool b) { active = b; }
        public bool IsActive() { return active; }
        public void SetAutoUpdated(bool b) { autoUpdated = b; }
        public bool IsAutoUpdated() { return autoUpdated; }
        public float GetLastFPS() { return lastFPS; }
        public float GetAverageFPS() { return averageFPS; }
        public float GetBestFPS() { return bestFPS; }
        public float GetWorstFPS() { return worstFPS; }
        public long GetTriangleCount() { return triangles; }

        public Viewport AddViewport(Camera camera, int zOrder, float left, float top, float width, float height)
        {
            foreach (Viewport v in viewports)
                if (v.GetZOrder() == zOrder)
                    throw new OgreException("Can't create another viewport for " + name + " with Z-Order " + zOrder + " because a viewport exists with this Z-Order already.");
            Viewport vp = new Viewport(camera, this, zOrder, left, top, width, height);
            int i = 0;
            while (i < viewports.Count && viewports[i].GetZOrder() < zOrder)
                i++;
            viewports.Insert(i, vp);
            return vp;
        }

        public Viewport AddViewport(Camera camera)
        {
            return AddViewport(camera, 0, 0, 0, 1, 1);
        }

        public Viewport GetViewport(ushort index)
        {
            if (index >= viewports.Count)
                throw new OgreException("Index out of bounds: viewport " + index + ".");
            return viewports[index];
        }

        public void AddListener(RenderTargetListenerDirector listener) { listeners.Add(listener); }
        public void RemoveListener(RenderTargetListenerDirector listener) { listeners.Remove(listener); }

        internal void Render(long frameNumber)
        {
            RenderTargetEvent e = new RenderTargetEvent(this);
            foreach (RenderTargetListenerDirector l in listeners.ToArray())
                l.RaisePre(e);
            triangles = 0;
            string trace = Environment.GetEnvironmentVariable("OGRE_STANDIN_TRACE");
            StringBuilder lines = new StringBuilder();
            foreach (Viewport vp in viewports)
            {
                string line = vp.Render(frameNumber, ref triangles);
                if (!string.IsNullOrEmpty(trace))
                    lines.AppendLine(line);
            }
            if (lines.Length > 0)
                File.AppendAllText(trace, lines.ToString());
            foreach (RenderTargetListenerDirector l in listeners.ToArray())
                l.RaisePost(e);
            UpdateStats();
        }

        private void UpdateStats()
        {
            long now = clock.ElapsedTicks;
            if (lastTicks >= 0 && now > lastTicks)
            {
                // The FPS here comes only from the time since the previous update, so it changes
                // every frame. Ogre recomputes its last FPS about once a second from the frames
                // counted in that second.
                lastFPS = (float)Stopwatch.Frequency / (now - lastTicks);
                frames++;
                averageFPS += (lastFPS - averageFPS) / frames;
                bestFPS = Math.Max(bestFPS, lastFPS);
                worstFPS = Math.Min(worstFPS, lastFPS);
            }
            lastTicks = now;
        }

        // Renders now, whether or not the target is auto-updated. Swapping the buffers shows the
        // frame as a display with vertical sync does: no sooner than a sixtieth of a second after
        // the last one.
        public void Update(bool swapBuffers)
        {
            Render(root == null ? 0 : root.GetNextFrameNumber());
            if (!swapBuffers)
                return;
            long wait = lastSwap + Stopwatch.Frequency / 60 - clock.ElapsedTicks;
            if (lastSwap >= 0 && wait > 0)
                Thread.Sleep((int)((wait * 1000 + Stopwatch.Frequency - 1) / Stopwatch.Frequency));
            lastSwap = clock.ElapsedTicks;
        }

        public void WriteContentsToFile(string filename)
        {
            using (Bitmap bmp = new Bitmap((int)Math.Max(width, 1), (int)Math.Max(height, 1)))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                    g.Clear(viewports.Count > 0 ? viewports[0].GetBackgroundColour() : Color.Black);
                // The file is always a PNG, whatever its extension. Ogre picks the image codec
                // from the extension and writes the rendered pixels, not a plain fill.
                bmp.Save(filename, ImageFormat.Png);
            }
        }

        public virtual void Dispose()
        {
            if (root != null)
                root.targets.Remove(this);
        }
    }

    public class RenderWindow : RenderTarget
    {
        private Control control;
        private bool ownsControl, closed;

        internal RenderWindow(string name, Control control) : base(name, (uint)control.ClientSize.Width, (uint)control.ClientSize.Height)
        {
            this.control = control;
            ownsControl = control is Form;
            if (ownsControl)
            {
                ((Form)control).FormClosed += delegate { closed = true; };
                control.Resize += delegate { Resize((uint)control.ClientSize.Width, (uint)control.ClientSize.Height); };
            }
            control.Disposed += delegate { closed = true; };
        }

        // The Control the window draws into: the one given to Root.Initialise, or its own Form.
        public Control GetControl() { return control; }

        public bool IsClosed() { return closed; }

        public bool IsVisible() { return !closed && control.Visible; }

        public void Resize(uint width, uint height)
        {
            this.width = width;
            this.height = height;
        }

        public override void Dispose()
        {
            base.Dispose();
            if (ownsControl && !closed)
            {
                closed = true;
                control.Dispose();
            }
        }
    }

    public class RenderTexture : RenderTarget
    {
        private TextureType texType;
        private PixelFormat format;

        internal RenderTexture(string name, uint width, uint height, TextureType texType, PixelFormat format) : base(name, width, height)
        {
            this.texType = texType;
            this.format = format;
        }
    }

    public class Viewport
    {
        private Camera camera;
        private RenderTarget target;
        private int zOrder;
        private float left, top, relWidth, relHeight;
        private Color background = Color.Black;
        private bool clearEveryFrame = true, overlaysEnabled = true;

        internal Viewport(Camera camera, RenderTarget target, int zOrder, float left, float top, float width, float height)
        {
            this.camera = camera;
            this.target = target;
            this.zOrder = zOrder;
            this.left = left;
            this.top = top;
            relWidth = width;
            relHeight = height;
        }

        public Camera Camera
        {
            get { return camera; }
            set { camera = value; }
        }

        public void SetCamera(Camera c) { camera = c; }
        public RenderTarget GetTarget() { return target; }
        public int GetZOrder() { return zOrder; }
        /// <summary>
        /// This flag and the clear-every-frame flag are stored only. Nothing reads them in this
        /// stub, since nothing is drawn.
        /// </summary>
        public void SetOverlaysEnabled(bool b) { overlaysEnabled = b; }
        public void SetBackgroundColour(Color c) { background = c; }
        public Color GetBackgroundColour() { return background; }
        public void SetClearEveryFrame(bool b) { clearEveryFrame = b; }
        public int GetActualWidth() { return (int)(relWidth * target.GetWidth()); }
        public int GetActualHeight() { return (int)(relHeight * target.GetHeight()); }

        // "Renders": turns a tracking camera, counts triangles and returns the trace line.
        internal string Render(long frameNumber, ref long triangles)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("frame ").Append(frameNumber).Append(" | ").Append(target.GetName());
            if (camera == null)
                return sb.Append(" | no camera").ToString();
            SceneManager sm = camera.m.creator;
            sm.currentViewport = this;
            camera.UpdateTracking();
            sb.Append(" | camera ").Append(camera.GetName()).Append(' ').Append(Format(camera.GetWorldPosition()));
            List<MovableObject> visible = new List<MovableObject>();
            sm.CollectVisible(sm.RootSceneNode, visible);
            foreach (MovableObject o in visible)
            {
                Entity e = o as Entity;
                if (e != null)
                    triangles += e.e.mesh.IndexCount / 3;
                sb.Append(" | ").Append(o.GetMovableType()).Append(' ').Append(o.GetName()).Append(' ').Append(Format(o.GetWorldPosition()));
            }
            return sb.ToString();
        }

        private static string Format(Vector3 v)
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.###}, {1:0.###}, {2:0.###})", v.x, v.y, v.z);
        }
    }
}
