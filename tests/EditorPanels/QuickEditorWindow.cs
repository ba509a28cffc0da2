using System;
using System.Threading;
using System.Windows.Forms;
using OgreDotNet;
using PelbeVex.DemoSystem.Core.Controllers;
using PelbeVex.DemoSystem.Core.Editors;
using PelbeVex.DemoSystem.Core.Ogre;
using PelbeVex.QuickEditor;

namespace PelbeVex.Tests.EditorPanels
{
    // Elements are made and their panels opened in QuickEditor's window. The panels find elements
    // through the first repository registered with ServiceProvider, and that is the one window the
    // editor's tests hold, so the same window serves here.
    static class QuickEditorWindow
    {
        private static int count;

        public static MainForm Form
        {
            get { return PelbeVex.Tests.Editor.EditorTests.Form; }
        }

        public static ElementController New(string tag)
        {
            count++;
            return Form.NewElement(tag, "panels_" + tag + count);
        }

        public static EditorPanel Open(ElementController controller)
        {
            return Form.OpenElement(controller.Id);
        }

        // Ends the preview that opening a panel started, once its render loop runs, so that none
        // of its frames runs into another test.
        public static void EndPreview()
        {
            for (int i = 0; i < 500 && Root.GetSingleton().GetNextFrameNumber() < 2; i++)
                Thread.Sleep(10);
            Manager.Instance().DestroyPreviewService();
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        // Hands the next modal window (a message box or a file dialog) to the action once it shows.
        public static void OnModal(Action<Form> action)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form window in Application.OpenForms)
                    if (window.Modal)
                    {
                        timer.Dispose();
                        action(window);
                        return;
                    }
            };
            timer.Start();
        }
    }
}
