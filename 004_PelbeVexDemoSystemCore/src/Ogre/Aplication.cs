using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using OgreDotNet;
using Math3D;

namespace PelbeVex.DemoSystem.Core.Ogre
{
    /// <summary>
    /// Base of an Ogre application: root, scene manager, default camera, viewport, resources and
    /// the debug overlay. Subclasses do the setup order in Setup and fill the scene in CreateScene.
    /// </summary>
    public abstract class Aplication
    {
        protected Root mRoot;
        protected SceneManager mSceneManager;
        protected RenderWindow mRenderWindow;
        protected Camera mCamera;
        protected Viewport mViewport;

        protected Overlay mDebugOverlay;
        protected OgreOverlayElement mAverageFPS, mCurrentFPS, mBestFPS, mWorstFPS, mTriangleCount;
        protected TextureFilterOptions mFilter = TextureFilterOptions.TFO_BILINEAR;
        protected uint mAnisotropy = 1;

        protected abstract bool Setup(bool showConfigDialog);
        protected abstract void CreateScene();
        protected abstract bool AnimateScene(float elapsedTime);

        /// <summary>
        /// Adds every location of the given config file (sections are resource groups, each
        /// setting is type=location). A relative file not found in the working directory is
        /// looked up beside the program. PlayDemo reads its resources with it too.
        /// </summary>
        public static void SetupResources(string fileName)
        {
            if (!File.Exists(fileName))
                fileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName);
            ConfigFile cf = new ConfigFile();
            cf.Load(fileName);
            string baseDir = Path.GetDirectoryName(Path.GetFullPath(fileName));
            foreach (string section in cf.GetSections())
            {
                foreach (KeyValuePair<string, string> setting in cf.GetSettings(section))
                {
                    ResourceGroupManager.getSingleton().AddResourceLocation(Path.Combine(baseDir, setting.Value), setting.Key, section);
                }
            }
        }

        protected void CreateSceneManager()
        {
            mSceneManager = mRoot.CreateSceneManager(SceneManagerType.ST_GENERIC, "DemoStudio_SceneManager");
        }

        protected void CreateCamera()
        {
            mCamera = mSceneManager.CreateCamera("DemoStudio_DefaultCamera");
            mCamera.Position = new Vector3(0, 0, 500);
            mCamera.LookAt = new Vector3(0, 0, -300);
            mCamera.SetNearClipDistance(5);
        }

        protected void CreateViewPort()
        {
            mViewport = mRenderWindow.AddViewport(mCamera);
            mViewport.SetBackgroundColour(Color.Black);
        }

        protected void LoadResources()
        {
            ResourceGroupManager.getSingleton().InitialiseAllResourceGroups();
        }

        /// <summary>
        /// The F key on the render window's control shows or hides the debug overlay.
        /// </summary>
        protected void CreateEventHandler()
        {
            mRenderWindow.GetControl().KeyDown += new KeyEventHandler(renderControl_KeyDown);
        }

        private void renderControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F)
                DebugOverlayVisible = !DebugOverlayVisible;
        }

        protected void UpdateDebugOverlay()
        {
            if (!DebugOverlayVisible)
                return;
            mAverageFPS.setCaption("Average FPS: " + mRenderWindow.GetAverageFPS().ToString("0.0"));
            mCurrentFPS.setCaption("Current FPS: " + mRenderWindow.GetLastFPS().ToString("0.0"));
            mBestFPS.setCaption("Best FPS: " + mRenderWindow.GetBestFPS().ToString("0.0"));
            mWorstFPS.setCaption("Worst FPS: " + mRenderWindow.GetWorstFPS().ToString("0.0"));
            mTriangleCount.setCaption("Triangle Count: " + mRenderWindow.GetTriangleCount());
        }

        protected bool DebugOverlayVisible
        {
            get { return mDebugOverlay != null && mDebugOverlay.isVisible(); }
            set
            {
                if (mDebugOverlay == null)
                    return;
                if (value)
                    mDebugOverlay.show();
                else
                    mDebugOverlay.hide();
            }
        }
    }
}
