/*
 * Drives element editor panels in the shared editor window the way a user would. Each test creates
 * elements, opens their panels, and sets text or clicks buttons found by control name. It then
 * checks the element model and the project. A modal box is answered through OnModal, which is
 * armed before the action that shows the box, because that action does not return until the box
 * closes. All tests add to the one shared project, so each test picks element names that no other
 * test here uses.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PelbeVex.DemoSystem.Core.Editors;
using PelbeVex.DemoSystem.Core.Elements.Demo;
using PelbeVex.DemoSystem.Core.Elements.Resources;
using PelbeVex.DemoSystem.Core.Elements.Scene;
using PelbeVex.QuickEditor;
using Xunit;

namespace PelbeVex.Tests.EditorPanels
{
    public class ElementPanelTests
    {
        /// <summary>
        /// Every test works in this one window, and so in one project that grows as the tests run.
        /// </summary>
        private static MainForm Window
        {
            get { return QuickEditorWindow.Form; }
        }

        /// <summary>
        /// The element is created first because the panel is opened from the controller that
        /// NewElement returns.
        /// </summary>
        private static EditorPanel OpenNew(string tag, string name)
        {
            return QuickEditorWindow.Open(Window.NewElement(tag, name));
        }

        /// <summary>
        /// Writes raw element XML into the panel's text box and applies it with the Update button;
        /// any message box this raises needs an OnModal armed beforehand.
        /// </summary>
        private static void Update(EditorPanel panel, string xml)
        {
            QuickEditorWindow.Find<RichTextBox>(panel, "rtbElement").Text = xml;
            QuickEditorWindow.Find<Button>(panel, "btnUpdate").PerformClick();
        }

        [Fact]
        public void RenameToANameInUseIsRefusedAndTheElementKeepsItsName()
        {
            // An element of another type holds the wanted name, so the clash is across types.
            Window.NewElement("camera", "taken");
            EditorPanel panel = OpenNew("light", "keeper");
            TextBox name = QuickEditorWindow.Find<TextBox>(panel, "tbElementName");
            name.Text = "taken";
            string refused = null;
            // Armed before the focus leaves, because the refusal box is modal and blocks until
            // closed; its title is kept for the assertion below.
            QuickEditorWindow.OnModal(delegate(Form box) { refused = box.Text; box.Close(); });
            // Leaving the name box is what commits a rename, not typing into it.
            PelbeVex.Tests.Editor.EditorTests.Leave(name);

            Assert.Equal("Rename element", refused);
            Assert.Equal("keeper", name.Text);
            // The element is still found under its old name, and it is the very object the panel
            // edits.
            Assert.Same(panel.ElementController.Element, Window.Project.Elements.GetElement("keeper"));
            Assert.IsType<CameraElement>(Window.Project.Elements.GetElement("taken"));
        }

        [Fact]
        public void GenericPanelLinksATypedReferenceAndShowsTextValuesWhole()
        {
            // The XML names the parent only by its id; updating has to resolve that id to the
            // element itself.
            Update(OpenNew("timeprovider", "clock"), "<timeprovider id=\"clock\"><parent>timeprovider1</parent></timeprovider>");
            // Opening the element again builds its text from the stored element, so the check
            // below does not just read back what was typed.
            EditorPanel reopened = Window.OpenElement("clock");

            Assert.Contains("<parent>timeprovider1</parent>", QuickEditorWindow.Find<RichTextBox>(reopened, "rtbElement").Text);
            Assert.Same(Window.Project.Elements.GetElement("timeprovider1"), ((TimeProviderElement)reopened.ElementController.Element).ParentElement.Element);
        }

        [Fact]
        public void GenericPanelLeavesTheElementAsItWasAfterAReportedMistake()
        {
            EditorPanel panel = OpenNew("material", "varnish");
            // The serialized text from before the update is the yardstick for unchanged.
            string before = panel.ElementController.SerializeElement();
            // Whatever box reports the mistake is closed unread; only the element's state is
            // checked.
            QuickEditorWindow.OnModal(delegate(Form box) { box.Close(); });
            Update(panel, "<material id=\"varnish\"></material>");

            Assert.Equal(before, panel.ElementController.SerializeElement());
        }

        [Fact]
        public void LightPanelKeepsAStoredTypeOutsideItsListWhenASwatchIsClicked()
        {
            LightElement light = (LightElement)Window.NewElement("light", "shouter").Element;
            // SPOT is stored on the element before the panel opens, so the panel loads it from the
            // element.
            light.Type.Set("SPOT");
            EditorPanel panel = Window.OpenElement("shouter");
            // The swatch click opens a dialog, which is closed without a choice.
            QuickEditorWindow.OnModal(delegate(Form dialog) { dialog.Close(); });
            // OnClick is protected, so it is reached by reflection to raise Click on the swatch
            // panel.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(QuickEditorWindow.Find<Panel>(panel, "pDiffuseColor"), new object[] { EventArgs.Empty });

            Assert.Equal("SPOT", light.Type.Get());
        }

        [Fact]
        public void PropertyGridMakesAnAbsentValuePresent()
        {
            LightElement light = (LightElement)Window.NewElement("light", "dimmer").Element;
            // PowerScale is looked up among the siblings of the item selected in the window's
            // property grid, which shows the element just created.
            GridItem item = Window.Controls.OfType<PropertyGrid>().First().SelectedGridItem.Parent.GridItems["PowerScale"];
            object changed = null;
            light.PowerScale.Change += delegate(object value) { changed = value; };
            // The grid item is passed as the converter's context, and the test expects this
            // conversion to write the value into the element rather than only parse it.
            item.PropertyDescriptor.Converter.ConvertFromString((ITypeDescriptorContext)item, "2");

            Assert.True(light.PowerScale.IsPresent);
            Assert.Equal(2f, changed);
        }

        [Fact]
        public void MeshPanelSelectWritesTheChosenFileNameToTheMesh()
        {
            // The file only has to exist for the dialog to accept it; its content is never read.
            string file = Path.Combine(Path.GetTempPath(), "robot.mesh");
            File.WriteAllText(file, "");
            EditorPanel panel = OpenNew("mesh", "walker");
            QuickEditorWindow.OnModal(delegate(Form dialog)
            {
                // Mono's dialog refuses any name while it stands in a missing folder (~/Desktop on a new
                // machine), so it goes to the file's folder first.
                ComboBox name = dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                // Accepting a folder name moves the dialog into that folder, and the second accept
                // then takes the file.
                name.Text = Path.GetTempPath();
                dialog.AcceptButton.PerformClick();
                name.Text = file;
                dialog.AcceptButton.PerformClick();
            });
            // Select shows the file dialog that the OnModal action above fills in.
            QuickEditorWindow.Find<Button>(panel, "btSelect").PerformClick();
            File.Delete(file);

            // Only the bare file name is stored, without the temp folder.
            Assert.Equal("robot.mesh", ((MeshElement)panel.ElementController.Element).FileName.Get());
            Assert.Equal("robot.mesh", QuickEditorWindow.Find<TextBox>(panel, "tbMeshFile").Text);
        }

        // Under Mono the panels scale by a font wider than the designer's.
        [Fact]
        public void CameraPadButtonsAndPositionBoxesLieWithinTheirControlsInTheMeshAndPathPanels()
        {
            Window.NewElement("camera", "padcam");
            EditorPanel path = OpenNew("pathanim", "padpath");
            // Bounds of each child and ClientRectangle of its parent share the parent's client
            // coordinates, so Contains compares like with like.
            foreach (Control box in new Control[] { QuickEditorWindow.Find<Control>(OpenNew("mesh", "padmesh"), "previewControl"),
                                                    QuickEditorWindow.Find<Control>(path, "previewControl"),
                                                    QuickEditorWindow.Find<Control>(path, "pParameter") })
                foreach (Control c in box.Controls)
                    if (c is Button || c is TextBox)
                        Assert.True(box.ClientRectangle.Contains(c.Bounds), c.Name + " " + c.Bounds + " in " + box.ClientRectangle);
        }
    }
}
