using System;
using System.Windows.Forms;
using PelbeVex.DemoSystem.Core.Controllers;
using PelbeVex.DemoSystem.Core.Editors;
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

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        // Hands the next modal window (a message box or a file dialog) to the action once it shows.
        public static void OnModal(Action<Form> action)
        {
            Timer timer = new Timer();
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
