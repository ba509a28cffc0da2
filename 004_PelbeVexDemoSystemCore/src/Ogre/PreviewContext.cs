/*
 * Base for preview contexts that work on an Ogre scene. A factory gives each new instance its id,
 * root and scene manager right after construction. CreateContext and DestroyContext guard the
 * subclass hooks with a flag, so each hook runs at most once per create/destroy cycle.
 */
using PelbeVex.DemoSystem.Core.Editors;
using OgreDotNet;

namespace PelbeVex.DemoSystem.Core.Ogre
{
    public abstract class PreviewContext
    {
        private uint contextId;
        public uint ContextId
        {
            get { return contextId; }
        }

        protected SceneManager mSceneMgr;
        protected Root mRoot;
        /// <summary>
        /// Stops repeated createContext calls; DestroyContext resets it, so a context can be
        /// created again after being destroyed.
        /// </summary>
        private bool isContextCreated = false;

        protected abstract void destroyContext();
        public void DestroyContext()
        {
            if (isContextCreated)
            {
                destroyContext();
                isContextCreated = false;
            }
        }

        protected abstract void createContext();
        public void CreateContext()
        {
            if (!isContextCreated)
            {
                createContext();
                isContextCreated = true;
            }
        }

        public abstract void ProcessMessage(PreviewMessage previewMessage, float elapsedTime);

        public abstract class PreviewContextFactory : IPreviewContextFactory
        {
            protected abstract PreviewContext CreateInstance();

            /// <summary>
            /// createContext is not called here, so callers must call CreateContext on the returned
            /// instance before using it.
            /// </summary>
            public PreviewContext CreatePreviewContext(uint ContextId, OgreDotNet.Root ogreRoot, OgreDotNet.SceneManager ogreSceneManager)
            {
                PreviewContext instance = CreateInstance();
                instance.contextId = ContextId;
                instance.mRoot = ogreRoot;
                instance.mSceneMgr = ogreSceneManager;

                return instance;
            }

            public abstract string EditorName { get;}
        }
    }
}
