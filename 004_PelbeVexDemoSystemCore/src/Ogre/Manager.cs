/*
 * Holds one process-wide preview service and the message queue it reads from.
 * InitializePreviewService must run first: it creates the queue and the service, runs Setup, then
 * starts the service's StartUp on a new thread. Until then, SendMessageToPreviewService drops
 * messages, and the other service calls dereference a null field. Context ids come from a static
 * counter shared by all callers.
 */
using System;
using System.Windows.Forms;
using PelbeVex.DemoSystem.Core.Editors;
using PelbeVex.DemoSystem.Core.Threading;

namespace PelbeVex.DemoSystem.Core.Ogre
{
    public class Manager
    {
        protected static Manager instance;

        /// <summary>
        /// Runs once before the first use of the class, so Instance() never returns null.
        /// </summary>
        static Manager()
        {
            instance = new Manager();
        }
        
        protected Manager()
        {
        }

        public static Manager Instance()
        {
            return instance;
        }

        private PreviewService ogrePreviewService;

        private ThreadMessageQueue previewMessageStore;

        public bool InitializePreviewService()
        {

            bool result = false;

            this.previewMessageStore = new ThreadMessageQueue();

            this.ogrePreviewService = new PreviewService(this.previewMessageStore);
            result = ogrePreviewService.Setup();
            // StartUp is launched even when Setup returned false; the caller learns only Setup's
            // result.
            System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(this.ogrePreviewService.StartUp));
            thread.Start();
            return result;
        }

        public void DestroyPreviewService()
        {
            this.ogrePreviewService.Shutdown();
        }

        public void SendMessageToPreviewService(PreviewMessage prwMessage)
        {
            if (ogrePreviewService != null)
            {
                previewMessageStore.Add(prwMessage);
            }
        }


        private static UInt32 contextId = 0;


        public UInt32 GetNewContextId()
        {
            // The counter starts at 0, so the first id handed out is 1 and the next is 2.
            contextId++;
            return contextId;
        }

        public Control GetPreviewControl()
        {
            return this.ogrePreviewService.GetPreviewControl();
        }

        public void PauseSevice()
        {
            this.ogrePreviewService.Pause();
        }

        public void RestoreService()
        {
            this.ogrePreviewService.Restore();
        }

        public void CaptureFrame()
        {
            this.ogrePreviewService.CaptureFrame();
        }
    }
}
