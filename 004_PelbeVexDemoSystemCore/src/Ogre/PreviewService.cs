/*
 * Hooks the preview application's per-frame callback and routes queued preview messages from it.
 * On each frame it reads the queue, makes a PreviewContext for each new ContextId and switches the
 * live context when a message targets another one. It then hands the most recent message to the
 * live context along with the frame's elapsed time.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using OgreDotNet;
using PelbeVex.DemoSystem.Core.Editors;
using PelbeVex.DemoSystem.Core.Managers;
using PelbeVex.DemoSystem.Core.Threading;

namespace PelbeVex.DemoSystem.Core.Ogre
{
    /// <summary>
    /// Runs the preview application and routes the queued preview messages to their contexts.
    /// Only one context is live at a time; every frame it gets the latest message sent to it.
    /// </summary>
    public class PreviewService
    {
        private ThreadMessageQueue messageQueue;
        private PreviewApplication previewApplication;
        /// <summary>
        /// Contexts stay cached after they stop being live, so returning to a ContextId reuses the
        /// same object and calls CreateContext on it again.
        /// </summary>
        private Dictionary<uint, PreviewContext> contexts = new Dictionary<uint, PreviewContext>();
        private PreviewContext liveContext;
        /// <summary>
        /// The live context reprocesses this message on every frame until a newer one replaces it.
        /// </summary>
        private PreviewMessage liveMessage;

        public PreviewService(ThreadMessageQueue messageQueue)
        {
            this.messageQueue = messageQueue;
            this.previewApplication = new PreviewApplication();
            this.previewApplication.AnimateSceneEvent += new PreviewApplication.PreviewAppFrameEventHandler(previewApplication_AnimateScene);
        }

        public bool Setup()
        {
            return previewApplication.Setup();
        }

        public void StartUp()
        {
            previewApplication.StartUp();
        }

        public void Shutdown()
        {
            previewApplication.Shutdown();
        }

        public Control GetPreviewControl()
        {
            return previewApplication.GetPreviewControl();
        }

        public void Pause()
        {
            previewApplication.Pause();
        }

        public void Restore()
        {
            previewApplication.Restore();
        }

        public void CaptureFrame()
        {
            previewApplication.CaptureFrame();
        }

        private void previewApplication_AnimateScene(float elapsedTime, SceneManager sceneManager, Root root)
        {
            // The contexts use the scene's current viewport, which exists once a frame has been
            // rendered; until then the messages wait in the queue.
            if (sceneManager.getCurrentViewport() == null)
                return;
            PreviewMessage message;
            // The loop also ends at a queued item that isn't a PreviewMessage, because the as-cast
            // yields null.
            while ((message = messageQueue.Peek() as PreviewMessage) != null)
            {
                PreviewContext context;
                if (!contexts.TryGetValue(message.ContextId, out context))
                {
                    // The factory is chosen by EditorName only on the first message for a
                    // ContextId; later messages reuse the cached context.
                    IPreviewContextFactory factory = PreviewContextFactoriesManager.Instance().GetFactory(message.EditorName);
                    context = factory.CreatePreviewContext(message.ContextId, root, sceneManager);
                    contexts.Add(message.ContextId, context);
                }
                // The old context is destroyed before the new one is created, so only one context
                // is created at a time.
                if (context != liveContext)
                {
                    if (liveContext != null)
                        liveContext.DestroyContext();
                    context.CreateContext();
                    liveContext = context;
                }
                // When several messages arrive in one frame, only the last one is kept.
                liveMessage = message;
            }

            // This runs even on frames with no new message, repeating the last one with the new
            // elapsed time.
            if (liveContext != null)
                liveContext.ProcessMessage(liveMessage, elapsedTime);
        }
    }
}
