/*
 * Drives QuickEditor at two levels: projects, controllers and factories called directly, and the
 * element panels operated through their named controls on one shared MainForm. Projects are saved,
 * reloaded and saved again, and exports are read back with the same steps PlayDemo uses. Panel
 * tests add elements to the shared form under distinct names, set control values, and trigger
 * Leave by reflection where a text box commits on leaving. The preview service is checked through
 * a recording context registered from this assembly, whose log shows which context is created, fed
 * and destroyed for each message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Math3D;
using PelbeVex.DemoSystem.Core.Config;
using PelbeVex.DemoSystem.Core.Controllers;
using PelbeVex.DemoSystem.Core.Editors;
using PelbeVex.DemoSystem.Core.Elements.Resources;
using PelbeVex.DemoSystem.Core.Elements.Scene;
using PelbeVex.DemoSystem.Core.Managers;
using PelbeVex.DemoSystem.Core.Ogre;
using PelbeVex.DemoSystem.Core.Repositories;
using PelbeVex.DemoSystem.Core.Sequences;
using PelbeVex.DemoSystem.Core.Services;
using PelbeVex.DemoSystem.Serialization;
using PelbeVex.QuickEditor;
using Xunit;
using static PelbeVex.Tests.EditorPanels.QuickEditorWindow;

namespace PelbeVex.Tests.Editor
{
    public class EditorTests
    {
        // One window for the whole run: the panels find the elements through the first
        // repository registered with ServiceProvider, which is this window's.
        private static MainForm form;
        /// <summary>
        /// Created and shown on first use and then shared by every panel test, so elements added by
        /// one test remain for later ones; each test therefore picks names of its own.
        /// </summary>
        internal static MainForm Form
        {
            get
            {
                if (form == null)
                {
                    form = new MainForm(null);
                    form.Show();
                    // Opening a panel starts QuickEditor's preview; the tests run without its loop.
                    form.OpenElement("timeprovider1").FindForm().Close();
                    PelbeVex.Tests.EditorPanels.QuickEditorWindow.EndPreview();
                }
                return form;
            }
        }

        private static string TempFile()
        {
            // A new GUID in each name keeps tests from overwriting one another's files.
            return Path.Combine(Path.GetTempPath(), "quickeditor_" + Guid.NewGuid().ToString("N") + ".xml");
        }

        internal static void Leave(Control control)
        {
            // OnLeave is protected, so reflection raises Leave without a real focus change; panels
            // that commit typed text on Leave then write it to their element.
            typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        [Fact]
        public void OpenEditSaveAndReopenGivesTheSameProject()
        {
            Project project = Project.CreateNew();
            project.NewElement("light", "lamp");
            string first = TempFile(), second = TempFile(), third = TempFile();
            project.Save(first);

            Project opened = Project.Load(first);
            ((LightElement)opened.Controllers.GetElementController("lamp").Element).Position.Set(new Vector3(4, 5, 6));
            opened.Sequences.GetSequenceController("main").PlayOffSetMinutes = 1.5f;
            opened.Save(second);
            // Loading and saving a third time must give exactly the text of the second save, so
            // the cycle is stable.
            Project.Load(second).Save(third);

            Assert.Equal(File.ReadAllText(second), File.ReadAllText(third));
            // Writers differ on the space before "/>", so it is removed before searching for the
            // edited position.
            Assert.Contains("<position x=\"4\" y=\"5\" z=\"6\"", File.ReadAllText(third).Replace(" />", "/>"));
        }

        [Fact]
        public void ExportLoadsAsPlayDemoDoes()
        {
            MainForm.ScanAssemblies();
            Project project = Project.CreateNew();
            project.NewElement("camera", "eye");
            project.Sequences.GetSequenceController("main").PlayOffSetMinutes = 1.5f;
            string file = TempFile();
            // Export writes a single demo document with elements, config and sequences sections,
            // read below the way PlayDemo reads them.
            project.Export(file);

            XmlDocument document = new XmlDocument();
            document.Load(file);
            XmlNode demo = XmlUtils.GetUniqueNode("demo", document);
            ElementsRepository elements = new ElementsRepository(null);
            foreach (XmlNode node in XmlUtils.GetUniqueNode("elements", demo).ChildNodes)
                ElementFactoriesManager.Instance().GetFactory(node.Name).CreateElement(node, elements, true);
            elements.LinkElements();
            Config config = new Config();
            config.Parse(XmlUtils.GetUniqueNode("config", demo));
            // Config links after the elements are linked, since it refers to them by id.
            config.Link(elements);
            Sequence main = new Sequence(XmlUtils.GetUniqueNode("sequences", demo).FirstChild, elements);

            Assert.Equal("main", config.MainSequence.SequenceId);
            Assert.Equal("timeprovider1", config.DefaultTimeProvider.Element.Id);
            Assert.IsType<CameraElement>(elements.GetElement("eye"));
            // The exported 1.5 minute offset is read back as 90 seconds.
            Assert.Equal(90f, main.OffSetTime);
        }

        [Fact]
        public void EveryElementTypeIsCreatedAndLoadsBack()
        {
            MainForm.ScanAssemblies();
            // Every tag that has a controller factory, including the plug-in's, since
            // ScanAssemblies ran first.
            List<string> tags = new List<string>(ElementControllerFactoriesManager.Instance().GetList());
            // Resources and the camera first: new elements of other types link to them.
            string[] first = { "mesh", "material", "camera", "viewport" };
            // Removing the tags before inserting them at the front keeps each tag once and in that
            // order.
            tags.RemoveAll(delegate(string t) { return Array.IndexOf(first, t) >= 0; });
            tags.InsertRange(0, first);
            Project project = Project.CreateNew();
            foreach (string tag in tags)
                project.NewElement(tag, "new_" + tag);
            string file = TempFile();
            project.Save(file);

            Project opened = Project.Load(file);
            Assert.Contains("bomberman", tags);
            foreach (string tag in tags)
                Assert.Equal(tag, opened.Controllers.GetElementController("new_" + tag).ElementType);
        }

        [Fact]
        public void NamesAreProposedOnceEach()
        {
            NameCreationService names = new NameCreationService();
            // "{0}" is filled with a counter starting at 1; a second request gives the next
            // number, not the same name.
            Assert.Equal("light1", names.GetName("light{0}"));
            Assert.Equal("light2", names.GetName("light{0}"));
        }

        [Fact]
        public void ControllerRenamedToANameInUseStaysUnderItsName()
        {
            MainForm.ScanAssemblies();
            ElementControllerRepository controllers = new ElementControllerRepository();
            IElementControllerFactory factory = ElementControllerFactoriesManager.Instance().GetFactory("camera");
            ElementController kept = factory.CreateNewElementController("kept", new ElementsRepository(null), controllers);
            factory.CreateNewElementController("taken", new ElementsRepository(null), controllers);

            // Renaming to a name already held by another controller throws; afterwards the
            // controller must still be found under "kept", and the element's id must be unchanged.
            Assert.Throws<ElementControllerRepository.ElementControllerAlreadyExistException>(delegate { ElementFactoriesManager.Instance().GetFactory("camera").ChangeName(kept.Element, "taken"); });
            Assert.Same(kept, controllers.GetElementController("kept"));
            Assert.Equal("kept", kept.Element.Id);
        }

        [Fact]
        public void NewElementWithTheProposedNameIsRenamedThroughItsPanel()
        {
            // Choosing a type fills tbNewName with a proposed name, which btnNew then uses.
            Find<ComboBox>(Form, "cmbElementType").SelectedItem = "light";
            string proposed = Find<TextBox>(Form, "tbNewName").Text;
            Find<Button>(Form, "btnNew").PerformClick();
            Assert.StartsWith("light", proposed);
            Assert.Contains(proposed, Find<ListBox>(Form, "lstElements").Items.Cast<string>());

            EditorPanel panel = Form.OpenElement(proposed);
            TextBox name = Find<TextBox>(panel, "tbElementName");
            name.Text = "renamed_" + proposed;
            // The rename is committed on Leave, and afterwards the controllers, the elements
            // repository and the form's list must all see the new name.
            Leave(name);

            Assert.Equal("renamed_" + proposed, Form.Project.Controllers.GetElementController("renamed_" + proposed).Element.Id);
            // The repository must return the same element instance the panel edits, not a copy.
            Assert.Same(panel.ElementController.Element, Form.Project.Elements.GetElement("renamed_" + proposed));
            Assert.Contains("renamed_" + proposed, Find<ListBox>(Form, "lstElements").Items.Cast<string>());
            panel.FindForm().Close();
        }

        /// <summary>
        /// Adds the element to the shared form and returns its opened panel.
        /// </summary>
        private static EditorPanel OpenNew(string tag, string name)
        {
            Form.NewElement(tag, name);
            return Form.OpenElement(name);
        }

        [Fact]
        public void GenericPanelWritesItsXmlToTheElement()
        {
            EditorPanel panel = OpenNew("material", "paint");
            // A material has no panel of its own and gets the generic panel that edits the
            // element's XML as text.
            Assert.IsType<PelbeVex.DemoSystem.Core.Editors.Element.ElementEditorPanel>(panel);
            Find<RichTextBox>(panel, "rtbElement").Text = "<material id=\"paint\"><materialname>Other</materialname></material>";
            // btnUpdate parses the text box back into the element.
            Find<Button>(panel, "btnUpdate").PerformClick();
            Assert.Equal("Other", ((MaterialElement)panel.ElementController.Element).MaterialName.Get());
        }

        [Fact]
        public void LightPanelWritesTheType()
        {
            EditorPanel panel = OpenNew("light", "spot");
            // Choosing an item in the combo box writes the type at once, with no Leave needed.
            Find<ComboBox>(panel, "cmbType").SelectedItem = "Spot";
            Assert.Equal("Spot", ((LightElement)panel.ElementController.Element).Type.Get());
        }

        [Fact]
        public void ViewportPanelWritesTheWidth()
        {
            // A camera exists first, since new viewports link to one.
            OpenNew("camera", "viewcam");
            EditorPanel panel = OpenNew("viewport", "view");
            TextBox width = Find<TextBox>(panel, "tbWidth");
            width.Text = "640";
            Leave(width);
            Assert.Equal(640, ((PelbeVex.DemoSystem.Core.Elements.Demo.ViewportElement)panel.ElementController.Element).ViewportWidth.Get());
        }

        [Fact]
        public void OverlayPanelWritesTheCorners()
        {
            EditorPanel panel = OpenNew("overlay", "logo");
            Find<Button>(panel, "btnTM").PerformClick();
            Vector2 topLeft = (Vector2)((OverlayElement)panel.ElementController.Element).TopLeftCoord.Get();
            // After clicking btnTM, the top-left corner's y must read 1.
            Assert.Equal(1f, topLeft.y);
        }

        [Fact]
        public void GroupPanelAddsAnElementToTheGroup()
        {
            Form.NewElement("camera", "member");
            EditorPanel panel = OpenNew("group", "crowd");
            ListBox candidates = Find<ListBox>(panel, "lstMovableElements");
            // Selects "member" among the candidate movable elements before adding it.
            candidates.SelectedIndex = candidates.FindStringExact("member");
            Find<Button>(panel, "btnAdd").PerformClick();
            // Adding sets the member's parent group parameter to this group element.
            Assert.Same(panel.ElementController.Element,
                ((CameraElement)Form.Project.Elements.GetElement("member")).ParentGroupElement.Element);
        }

        [Fact]
        public void MeshPanelListsTheSubMeshes()
        {
            EditorPanel panel = OpenNew("mesh", "head");
            // A new mesh defaults to default.mesh, and its panel lists that mesh's submeshes.
            Assert.Equal("default.mesh", Find<TextBox>(panel, "tbMeshFile").Text);
            Assert.NotEmpty(Find<ListBox>(panel, "lstSubMeshes").Items);
        }

        /// <summary>
        /// Written by the preview service's thread and read by the test, so every access takes its
        /// lock.
        /// </summary>
        private static List<string> log = new List<string>();

        /// <summary>
        /// Records creation, destruction and each processed message, each with the context id.
        /// </summary>
        private class RecordingPreview : PreviewContext
        {
            protected override void createContext() { lock (log) log.Add("create " + ContextId); }
            protected override void destroyContext() { lock (log) log.Add("destroy " + ContextId); }
            public override void ProcessMessage(PreviewMessage message, float elapsedTime)
            {
                lock (log) log.Add("process " + ContextId + " " + ((TestMessage)message).Text);
            }

            public class Factory : PreviewContextFactory
            {
                protected override PreviewContext CreateInstance() { return new RecordingPreview(); }
                /// <summary>
                /// Messages whose editor name is "TestEditor" are routed to contexts made by this
                /// factory.
                /// </summary>
                public override string EditorName { get { return "TestEditor"; } }
            }
        }

        private class TestMessage : PreviewMessage
        {
            public readonly string Text;
            public TestMessage(uint contextId, string text) : base(contextId, "TestEditor") { Text = text; }
            public override string MessageName { get { return "TestEditor_Test"; } }
        }

        /// <summary>
        /// Polls up to 500 times every 10 ms, about 5 s, for the message to be processed. On
        /// timeout it returns without failing, and the final comparison reports the gap.
        /// </summary>
        private static void SendAndWait(uint contextId, string text)
        {
            Manager.Instance().SendMessageToPreviewService(new TestMessage(contextId, text));
            string processed = "process " + contextId + " " + text;
            for (int i = 0; i < 500 && !log.Contains(processed); i++)
                Thread.Sleep(10);
        }

        [Fact]
        public void PreviewServiceKeepsTheContextOfTheLatestMessageLive()
        {
            MainForm.ScanAssemblies();
            // Registers RecordingPreview's factory so that messages to "TestEditor" are handled by
            // it.
            PreviewContextFactoriesManager.Instance().ScanAssembly(typeof(EditorTests).Assembly.Location);
            Assert.True(Manager.Instance().InitializePreviewService());
            uint a = Manager.Instance().GetNewContextId(), b = Manager.Instance().GetNewContextId();
            SendAndWait(a, "one");
            SendAndWait(b, "two");
            SendAndWait(a, "three");
            Manager.Instance().DestroyPreviewService();

            // Each frame gives the live context its latest message again: repeats are dropped.
            List<string> events = new List<string>();
            lock (log)
                foreach (string e in log)
                    if (events.Count == 0 || events[events.Count - 1] != e)
                        events.Add(e);
            // Switching to another context destroys the live one before creating the next, and
            // returning to a creates it again rather than reusing it.
            Assert.Equal(new string[] { "create " + a, "process " + a + " one", "destroy " + a, "create " + b, "process " + b + " two",
                                        "destroy " + b, "create " + a, "process " + a + " three" }, events.ToArray());
        }
    }
}
