/*
 * Hosts an Ogre render inside a WinForms Panel. Setup() runs the full initialisation through
 * Setup(true). That shows the config dialog, creates Root and the panel-bound render window, scene
 * manager, camera, viewport, resources and debug overlay, then raises CreateSceneEvent. StartUp
 * must come after a successful Setup. It blocks its caller in a loop that measures elapsed time,
 * raises AnimateSceneEvent and renders a frame unless paused. Shutdown clears the flag the loop
 * tests, after which StartUp shuts Root down. Pause and Restore only toggle whether frames are
 * rendered.
 */
using System;
using System.Windows.Forms;
using OgreDotNet;
using PelbeVex.DemoSystem.Core.Ogre;

namespace PelbeVex.DemoSystem.Core.Ogre
{
    class PreviewApplication : Aplication
    {
        #region Public Delegates

        public delegate void PreviewAppEventHandler(SceneManager sceneManager, Root root);
        public delegate void PreviewAppFrameEventHandler(float elapsedTime, SceneManager sceneManager, Root root);

        #endregion

        #region Private Variables

        private bool continueRendering;
        private bool isSetup;
        protected Panel formWindow;
        /// <summary>
        /// Starts paused, and StartUp clears it. Pause and Restore change it while the loop runs.
        /// </summary>
        private bool paused = true;
        private Timer hiresTimer = new Timer();

        #endregion

        #region Public Events

        //Evento creación de escena de vista preliminar
        public event PreviewAppEventHandler CreateSceneEvent;
        public event PreviewAppFrameEventHandler AnimateSceneEvent;

        #endregion

        #region Public Methods

        //Escena de vista preliminar
        protected override void CreateScene()
        {
            if (CreateSceneEvent != null)
                CreateSceneEvent(base.mSceneManager, mRoot);
        }

        protected override bool AnimateScene(float elapsedTime)
        {
            if (AnimateSceneEvent != null)
                AnimateSceneEvent(elapsedTime, this.mSceneManager, this.mRoot);

            // StartUp ignores this return value and reads continueRendering directly.
            return this.continueRendering;
        }

        public bool Setup()
        {
            bool setupRes = Setup(true);
            isSetup = setupRes;
            // Set here, before StartUp's thread runs, so that a Shutdown in between still ends it.
            continueRendering = true;
            return setupRes;//Here return is setup 
        }

        public void StartUp()
        {
            // load scene
            paused = false;

            // If Setup was not called or the dialog was cancelled, StartUp returns without
            // rendering or shutting down Root.
            if (isSetup)
            {
                hiresTimer.Start();

                // start infinite rendering
                while (continueRendering)
                {
                    UpdateDebugOverlay();
                    // The timer is stopped to read Duration and then restarted, so each
                    // AnimateScene call gets the time since the previous pass.
                    hiresTimer.Stop();
                    AnimateScene((float)hiresTimer.Duration);
                    hiresTimer.Start();
                    // While paused, the overlay and AnimateSceneEvent still run each pass; only
                    // drawing and the window update are skipped.
                    if (!paused)
                    {
                        mRoot.RenderOneFrame();
                        mRenderWindow.Update(true);
                    }
                }
                hiresTimer.Stop();
                // clean up
                mRoot.Shutdown();
            }
        }

        public void Shutdown()
        {
            continueRendering = false;
        }
        #endregion

        #region Protected Methods
        //Setup de vista preliminar
        protected override bool Setup(bool showConfigDialog)
        {
            mRoot = new Root();

            // load resource paths from config file
            SetupResources("resources.cfg");
            // Show the configuration dialog and initialise the system
            if (showConfigDialog)
            {
                // A cancelled dialog returns false before any window exists, and the public Setup
                // then records isSetup as false.
                if (!mRoot.ShowConfigDialog())
                    return false;
            }
            else
                mRoot.RestoreConfig();
            //Create the window for render
            formWindow = new Panel();
            formWindow.Width = 640;
            formWindow.Height = 480;
            // Keeps the render window's size matched to the panel whenever the host resizes it.
            formWindow.Resize += new EventHandler(formWindow_Resize);
            mRenderWindow = mRoot.Initialise(formWindow);
            mRenderWindow.SetActive(true);
            mRenderWindow.SetAutoUpdated(true);

            // Create SceneManager
            this.CreateSceneManager();

            // Create camera
            this.CreateCamera();

            // Create viewport
            this.CreateViewPort();

            // Set default mipmap level (NB some APIs ignore this)
            TextureManager.Instance.SetDefaultNumMipmaps(5);

            // Load resources
            this.LoadResources();

            // Create EventHandler
            this.CreateEventHandler();

            // Load debug overlay
            mDebugOverlay = OverlayManager.getSingleton().getByName("Core/DebugOverlay");

            // Get GUI (Info) pointers
            mAverageFPS = OverlayManager.getSingleton().getOverlayElement("Core/AverageFps");
            mCurrentFPS = OverlayManager.getSingleton().getOverlayElement("Core/CurrFps");
            mBestFPS = OverlayManager.getSingleton().getOverlayElement("Core/BestFps");
            mWorstFPS = OverlayManager.getSingleton().getOverlayElement("Core/WorstFps");
            mTriangleCount = OverlayManager.getSingleton().getOverlayElement("Core/NumTris");

            // Show debug overlay
            this.DebugOverlayVisible = true;
            MaterialManager.Instance.SetDefaultTextureFiltering(mFilter);
            MaterialManager.Instance.SetDefaultAnisotropy(mAnisotropy);

            // Raised last, so handlers see a scene manager, camera and loaded resources.
            this.CreateScene();
            
            return true;
        }
        #endregion

        #region Event Handlers
        //Modifica la imagen cuando se cambia el tamaño
        private void formWindow_Resize(object sender, EventArgs e)
        {
            this.mRenderWindow.Resize((uint)((Control)sender).Width, (uint)((Control)sender).Height);
        }
        #endregion



        #region Public Methods
        /// <summary>
        /// Returns null until Setup has created the panel.
        /// </summary>
        public Control GetPreviewControl()
        {
            return formWindow;
        }

        public void Pause()
        {
            paused = true;
        }

        public void Restore()
        {
            paused = false;
        }

        public void CaptureFrame()
        {
            // The name comes from the current tick count. It is a relative path, so the file lands
            // in the process's working directory.
            mRenderWindow.WriteContentsToFile("PelbeVex_" + DateTime.Now.Ticks + ".png");
        }
        #endregion

        #region Properties

        /// <summary>
        /// Both properties are null until Setup has run.
        /// </summary>
        public Root OgreRoot
        {
            get { return mRoot; }
        }

        public SceneManager OgreSceneManager
        {
            get { return mSceneManager; }
        }

        #endregion
    }
}
