/*
 * Edits one project per window. The constructor registers the factories of the core and plug-in
 * assemblies, loads or creates the project, registers its element repository with ServiceProvider,
 * and builds the menus, lists, property grid and sequence editor. It then fills both lists from
 * the project's repositories and refreshes them whenever either raises RepositoryChanged.
 * Selecting an element, sequence or animator shows it in the property grid, and opening an element
 * shows its editor panel in a separate owned window. The Ogre preview service starts on first need
 * and is destroyed when the window closes.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using PelbeVex.DemoSystem.Core.Controllers;
using PelbeVex.DemoSystem.Core.Editors;
using PelbeVex.DemoSystem.Core.Managers;
using PelbeVex.DemoSystem.Core.Services;
using OgreManager = PelbeVex.DemoSystem.Core.Ogre.Manager;

namespace PelbeVex.QuickEditor
{
    /// <summary>
    /// QuickEditor's main window: one project per window (QuickEditor.exe [project.xml]). File New
    /// and Open start another window, since the editor panels find the project's elements through
    /// the one repository registered with ServiceProvider.
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// Static, so all MainForm instances in the process share it and the assemblies are scanned
        /// at most once.
        /// </summary>
        private static bool scanned;

        private Project project;
        private string fileName;
        private NameCreationService names = new NameCreationService();
        /// <summary>
        /// Set once InitializePreviewService has run. Until then the Pause, Resume and Capture menu
        /// items do nothing, and OnFormClosed skips DestroyPreviewService.
        /// </summary>
        private bool previewStarted;

        private ListBox lstElements = new ListBox();
        private ListBox lstSequences = new ListBox();
        private ComboBox cmbElementType = new ComboBox();
        private TextBox tbNewName = new TextBox();
        private PropertyGrid propertyGrid = new PropertyGrid();
        /// <summary>
        /// Created in BuildWindow because it needs the project, so it stays null until the
        /// constructor has loaded one.
        /// </summary>
        private SequenceEditor sequenceEditor;

        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            MainForm form;
            try
            {
                // The constructor loads the project, so a bad file throws here, before any message
                // loop runs.
                form = new MainForm(args.Length > 0 ? args[0] : null);
            }
            catch (Exception exc)
            {
                // A project that doesn't load is reported, as PlayDemo reports a demo's mistakes.
                MessageBox.Show(exc.Message, "QuickEditor");
                return;
            }
            Application.Run(form);
        }

        /// <summary>
        /// Registers the factories of the core and of the plug-in, once.
        /// </summary>
        public static void ScanAssemblies()
        {
            if (scanned)
                return;
            // Set before the loop, so a later call returns at once even if a scan in this call
            // threw.
            scanned = true;
            // Each assembly is located through a type it contains: the core through
            // ElementController, the plug-in through ObjectArray. Each file is then offered to all
            // five factory managers.
            foreach (Type type in new Type[] { typeof(ElementController), typeof(PelbeVex.BgPartyInvitation.ObjectArray.ObjectArray) })
            {
                string file = type.Assembly.Location;
                ElementFactoriesManager.Instance().ScanAssembly(file);
                AnimatorFactoriesManager.Instance().ScanAssembly(file);
                ElementControllerFactoriesManager.Instance().ScanAssembly(file);
                EditorPanelFactoriesManager.Instance().ScanAssembly(file);
                PreviewContextFactoriesManager.Instance().ScanAssembly(file);
            }
        }

        public MainForm(string file)
        {
            // This must run before BuildWindow, which fills the type combo from
            // ElementControllerFactoriesManager.GetList.
            ScanAssemblies();
            project = file == null ? Project.CreateNew() : Project.Load(file);
            fileName = file;
            // Registered before BuildWindow and before any editor panel exists, since the panels
            // find the project's elements through this service.
            ServiceProvider.Services.AddService(project.Elements);
            BuildWindow();
            // The subscriptions come after BuildWindow because Project_Changed fills lstElements
            // and lstSequences. The direct call below fills them the first time, with null
            // EventArgs.
            project.Controllers.RepositoryChanged += new EventHandler(Project_Changed);
            project.Sequences.RepositoryChanged += new EventHandler(Project_Changed);
            Project_Changed(this, null);
        }

        public Project Project
        {
            get { return project; }
        }

        private void BuildWindow()
        {
            // fileName is null for a new project, hence the fallback title.
            Text = "QuickEditor - " + (fileName ?? "new project");
            ClientSize = new Size(900, 800);

            MenuStrip menu = new MenuStrip();
            ToolStripMenuItem mnuFile = new ToolStripMenuItem("&File");
            mnuFile.DropDownItems.Add("&New", null, delegate { StartEditor(null); });
            mnuFile.DropDownItems.Add("&Open...", null, delegate { string f = AskFile(new OpenFileDialog()); if (f != null) StartEditor(f); });
            // While fileName is still null, Save falls back to asking for a file, as Save As does.
            mnuFile.DropDownItems.Add("&Save", null, delegate { Save(fileName); });
            mnuFile.DropDownItems.Add("Save &As...", null, delegate { Save(null); });
            // Export runs only if the dialog was confirmed, and the chosen file is not kept as
            // fileName.
            mnuFile.DropDownItems.Add("&Export demo...", null, delegate { string f = AskFile(new SaveFileDialog()); if (f != null) project.Export(f); });
            mnuFile.DropDownItems.Add("E&xit", null, delegate { Close(); });
            ToolStripMenuItem mnuEdit = new ToolStripMenuItem("&Edit");
            mnuEdit.DropDownItems.Add("&Config", null, delegate { propertyGrid.SelectedObject = project.Config.DemoConfig; });
            ToolStripMenuItem mnuPreview = new ToolStripMenuItem("&Preview");
            mnuPreview.DropDownItems.Add("&Show", null, delegate { ShowPreview(); });
            mnuPreview.DropDownItems.Add("&Pause", null, delegate { if (previewStarted) OgreManager.Instance().PauseSevice(); });
            mnuPreview.DropDownItems.Add("&Resume", null, delegate { if (previewStarted) OgreManager.Instance().RestoreService(); });
            mnuPreview.DropDownItems.Add("&Capture frame", null, delegate { if (previewStarted) OgreManager.Instance().CaptureFrame(); });
            menu.Items.AddRange(new ToolStripItem[] { mnuFile, mnuEdit, mnuPreview });

            cmbElementType.Name = "cmbElementType";
            tbNewName.Name = "tbNewName";
            lstElements.Name = "lstElements";
            cmbElementType.DropDownStyle = ComboBoxStyle.DropDownList;
            // The tags are sorted so the combo lists element types alphabetically.
            string[] tags = ElementControllerFactoriesManager.Instance().GetList();
            Array.Sort(tags);
            cmbElementType.Items.AddRange(tags);
            cmbElementType.SelectedIndexChanged += delegate { ProposeName(); };
            Button btnNew = new Button();
            btnNew.Name = "btnNew";
            btnNew.Text = "New";
            // SelectedItem is null when no type is selected, and it is passed on as is. Any
            // failure is reported inside NewElement.
            btnNew.Click += delegate { NewElement((string)cmbElementType.SelectedItem, tbNewName.Text); };
            Button btnOpen = new Button();
            btnOpen.Text = "Open";
            btnOpen.Click += delegate { if (lstElements.SelectedItem != null) OpenElement((string)lstElements.SelectedItem); };
            FlowLayoutPanel newRow = new FlowLayoutPanel();
            newRow.Dock = DockStyle.Top;
            newRow.Height = 30;
            newRow.Controls.AddRange(new Control[] { cmbElementType, tbNewName, btnNew, btnOpen });

            // Docking lays out the last-added control first, so newRow (added after the list)
            // takes the top strip and the list fills the rest.
            lstElements.Dock = DockStyle.Fill;
            lstElements.IntegralHeight = false;
            lstElements.SelectedIndexChanged += delegate
            {
                if (lstElements.SelectedItem != null)
                    propertyGrid.SelectedObject = project.Controllers.GetElementController((string)lstElements.SelectedItem).Element;
            };
            lstElements.DoubleClick += delegate { if (lstElements.SelectedItem != null) OpenElement((string)lstElements.SelectedItem); };
            GroupBox grpElements = new GroupBox();
            grpElements.Text = "Elements";
            grpElements.Dock = DockStyle.Fill;
            grpElements.Controls.Add(lstElements);
            grpElements.Controls.Add(newRow);

            lstSequences.Dock = DockStyle.Fill;
            lstSequences.IntegralHeight = false;
            lstSequences.SelectedIndexChanged += delegate
            {
                if (lstSequences.SelectedItem != null)
                {
                    propertyGrid.SelectedObject = project.Sequences.GetSequenceController((string)lstSequences.SelectedItem);
                    // The cast reuses the controller just put into the grid, so the grid and the
                    // sequence editor work on the same SequenceController.
                    sequenceEditor.Edit((SequenceController)propertyGrid.SelectedObject);
                }
            };
            GroupBox grpSequences = new GroupBox();
            grpSequences.Text = "Sequences";
            grpSequences.Dock = DockStyle.Bottom;
            grpSequences.Height = 180;
            grpSequences.Controls.Add(lstSequences);

            Panel left = new Panel();
            left.Dock = DockStyle.Fill;
            left.Controls.Add(grpElements);
            left.Controls.Add(grpSequences);
            propertyGrid.Dock = DockStyle.Right;
            propertyGrid.Width = 380;

            sequenceEditor = new SequenceEditor(project);
            sequenceEditor.Dock = DockStyle.Bottom;
            sequenceEditor.Height = 300;
            // Selecting an animator shows the animator object; a null selection clears the grid.
            sequenceEditor.AnimatorSelected += delegate(AnimatorController ac) { propertyGrid.SelectedObject = ac == null ? null : ac.Animator; };

            // Controls are docked from last added to first: the menu takes the top, the sequence
            // editor the full-width bottom, the property grid the right, and the left panel fills
            // what remains.
            Controls.Add(left);
            Controls.Add(propertyGrid);
            Controls.Add(sequenceEditor);
            Controls.Add(menu);
            MainMenuStrip = menu;
            // Setting the index raises SelectedIndexChanged, which proposes a first name. It is
            // skipped when no element types were registered.
            if (cmbElementType.Items.Count > 0)
                cmbElementType.SelectedIndex = 0;
        }

        private void Project_Changed(object sender, EventArgs e)
        {
            lstElements.Items.Clear();
            string[,] list = project.Controllers.GetElementList();
            // GetElementList returns a two-dimensional array, and only column 0, the element id,
            // is listed.
            for (int i = 0; i < list.GetLength(0); i++)
                lstElements.Items.Add(list[i, 0]);
            lstSequences.Items.Clear();
            lstSequences.Items.AddRange(project.Sequences.GetSequenceList());
        }

        private void ProposeName()
        {
            string name;
            do
            {
                // The pattern is the selected tag followed by "{0}". The loop repeats until
                // GetName yields a name the project does not already have.
                name = names.GetName(cmbElementType.SelectedItem + "{0}");
            } while (project.HasElement(name));
            tbNewName.Text = name;
        }

        public ElementController NewElement(string tag, string name)
        {
            ElementController controller = null;
            try
            {
                // On success the grid shows the new element and a fresh name is proposed for the
                // next one. On failure the message is shown and null is returned.
                controller = project.NewElement(tag, name);
                propertyGrid.SelectedObject = controller.Element;
                ProposeName();
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, exc.Message, "New element");
            }
            return controller;
        }

        /// <summary>
        /// Shows the element's editor panel in a window of its own; an element type without an
        /// editor of its own gets the generic "element" panel.
        /// </summary>
        public EditorPanel OpenElement(string id)
        {
            ElementController controller = project.Controllers.GetElementController(id);
            IEditorPanelFactory factory;
            try
            {
                // A type without its own panel factory falls back to the "element" factory. If
                // that lookup also fails, the exception propagates to the caller.
                factory = EditorPanelFactoriesManager.Instance().GetFactory(controller.ElementType);
            }
            catch (EditorPanelFactoriesManager.ApropiateFactoryNotFound)
            {
                factory = EditorPanelFactoriesManager.Instance().GetFactory("element");
            }
            // The panels need the preview's Ogre root (bounding boxes, sub-meshes).
            StartPreview();
            EditorPanel panel = factory.CreatePanel(controller, project.Controllers, project.Elements);
            Form window = new Form();
            window.Text = controller.ElementType + ": " + id;
            // The window copies the panel's border style and size before the panel is docked to
            // fill it.
            window.FormBorderStyle = panel.FormBorderStyle;
            window.ClientSize = panel.Size;
            panel.Dock = DockStyle.Fill;
            window.Controls.Add(panel);
            // Show(this) makes the main form the owner, so the panel window stays above it and
            // closes with it.
            window.Show(this);
            return panel;
        }

        private void StartPreview()
        {
            if (!previewStarted)
            {
                previewStarted = true;
                OgreManager.Instance().InitializePreviewService();
            }
        }

        private void ShowPreview()
        {
            StartPreview();
            Control previewControl = OgreManager.Instance().GetPreviewControl();
            // A parentless preview control has never been placed in a window. The first call
            // builds that window, and later calls only reshow it.
            if (previewControl.Parent == null)
            {
                Form window = new Form();
                window.Text = "Preview";
                window.ClientSize = previewControl.Size;
                previewControl.Dock = DockStyle.Fill;
                window.Controls.Add(previewControl);
                // Closing is cancelled and the window hidden instead, so the control keeps its
                // parent and the else branch can show it again.
                window.FormClosing += delegate(object s, FormClosingEventArgs e) { e.Cancel = true; window.Hide(); };
                window.Show(this);
            }
            else
                previewControl.FindForm().Show();
        }

        private void Save(string file)
        {
            // Save As, or Save before any file is known, asks for a file. A cancelled dialog
            // returns null and nothing is saved.
            if (file == null)
                file = AskFile(new SaveFileDialog());
            if (file == null)
                return;
            project.Save(file);
            // Kept only after a successful save, so a later Save writes to the same file and the
            // title shows it.
            fileName = file;
            Text = "QuickEditor - " + fileName;
        }

        private string AskFile(FileDialog dialog)
        {
            dialog.Filter = "XML files (*.xml)|*.xml|All files (*.*)|*.*";
            // Returns null when the dialog is cancelled, which every caller checks.
            return dialog.ShowDialog(this) == DialogResult.OK ? dialog.FileName : null;
        }

        /// <summary>
        /// Starts another QuickEditor on the given project file, or on a new project.
        /// </summary>
        private static void StartEditor(string file)
        {
            string exe = Assembly.GetEntryAssembly().Location;
            // The path is quoted so a file name containing spaces arrives as a single argument.
            string args = file == null ? "" : "\"" + file + "\"";
            // Type.GetType("Mono.Runtime") is non-null only under Mono, where the assembly is
            // started through the mono command instead of directly.
            if (Type.GetType("Mono.Runtime") != null)
                Process.Start("mono", "\"" + exe + "\" " + args);
            else
                Process.Start(exe, args);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Matches the lazy start: the preview service is destroyed only if this window started
            // it.
            if (previewStarted)
                OgreManager.Instance().DestroyPreviewService();
            base.OnFormClosed(e);
        }
    }
}
