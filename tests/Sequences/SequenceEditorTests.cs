/*
 * Tests the sequence editor on a new project holding a mesh, a material, a camera, a viewport and
 * an entity, with the main sequence open. Interval and event controls are driven by invoking
 * Control's protected mouse methods, or by sending raw mouse messages through WndProc. Results are
 * read from the animators' times and rows, from the controls' pixel positions and sizes, and from
 * the status text. At the editor's starting scale one second is 25 pixels, the figure most
 * expected positions rest on. Other tests save, load and export the project, check the naming
 * rules, and check what a project without a time provider refuses.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using PelbeVex.DemoSystem.Core.Animators;
using PelbeVex.DemoSystem.Core.Controllers;
using PelbeVex.DemoSystem.Core.Elements;
using PelbeVex.DemoSystem.Core.Repositories;
using PelbeVex.DemoSystem.Core.Sequences.Controls;
using PelbeVex.DemoSystem.Serialization;
using PelbeVex.QuickEditor;
using PelbeVex.Tests.Core;
using Xunit;

namespace PelbeVex.Tests.Sequences
{
    public class SequenceEditorTests
    {
        // A project with a box to move, seen by a camera through a viewport; its main sequence
        // open in the editor.
        private static SequenceEditor Editor(out Project project)
        {
            // Runs before elements are created by tag.
            MainForm.ScanAssemblies();
            project = Project.CreateNew();
            foreach (string tag in new string[] { "mesh", "material", "camera", "viewport", "entity" })
                project.NewElement(tag, tag + "1");
            SequenceEditor editor = new SequenceEditor(project);
            editor.Edit(project.Sequences.GetSequenceController("main"));
            return editor;
        }

        private static void Mouse(Control control, string what, int x, int y)
        {
            // Every call uses the left button and one click; what completes the method name, so
            // "Down" calls OnMouseDown.
            typeof(Control).GetMethod("OnMouse" + what, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        // Sends a left-button message at (x, 5), through the control's own message handling.
        private static void Message(Control control, int msg, int x)
        {
            // The point is packed into lParam with y in the high word and x in the low word, so y
            // is always 5; wParam 1 is the left-button flag. Reading Handle creates the window
            // handle if there is none yet.
            object[] args = { System.Windows.Forms.Message.Create(control.Handle, msg, (IntPtr)1, (IntPtr)((5 << 16) | x)) };
            typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, args);
        }

        // The editor in a window of QuickEditor's width, as QuickEditor docks it.
        private static Form Shown(SequenceEditor editor)
        {
            Form window = new Form();
            window.Width = 900;
            editor.Dock = DockStyle.Bottom;
            editor.Height = 300;
            window.Controls.Add(editor);
            window.Show();
            return window;
        }

        private static T On<T>(Control panel, int row) where T : Control
        {
            // Each row is a child control of the panel holding its interval or event controls;
            // this returns the first control in the given row.
            return (T)panel.Controls[row].Controls[0];
        }

        private static string TempFile()
        {
            return Path.Combine(Path.GetTempPath(), "sequence_" + Guid.NewGuid().ToString("N") + ".xml");
        }

        [Fact]
        public void IntervalAddedMovedAndResizedShowsItsTimesAndRow()
        {
            Project project;
            SequenceEditor editor = Editor(out project);
            AnimatorController selected = null;
            editor.AnimatorSelected += delegate(AnimatorController ac) { selected = ac; };
            AnimatorController added = editor.AddAnimator("simpletranslate");
            IntervalControl ic = On<IntervalControl>(editor.Intervals, 0);
            // A new simpletranslate starts at 0 s and lasts 5 s, in row 0.
            Assert.Equal("simpletranslate: 0 - 5 s, row 0", editor.Status.Text);

            // Dragged by its middle 50 px right and one row down, then its end 25 px further.
            Mouse(ic, "Down", 50, 5);
            // The 50 px drag is 2 s at 25 px/s, giving 2 - 7 s, and the 25 px downward drag moves
            // the interval one row; the end drag then brings its end to 8 s.
            Mouse(ic, "Move", 100, 30);
            Mouse(ic, "Up", 100, 30);
            Mouse(ic, "Down", 120, 5);
            Mouse(ic, "Move", 150, 5);
            Mouse(ic, "Up", 150, 5);

            Assert.Same(added, selected);
            Assert.Same(ic, On<IntervalControl>(editor.Intervals, 1));
            Assert.Equal("simpletranslate: 2 - 8 s, row 1", editor.Status.Text);
            // At 20 px/s the 2 - 8 s interval is 40 px from the left and 120 px wide.
            editor.PixelsPerSecond.Value = 20;
            Assert.Equal(40, ic.Left);
            Assert.Equal(120, ic.Width);
            // 625 is 25 rows of 25 px, the row height the downward drag moved by.
            Assert.Equal(new Size(editor.Intervals.PanelWidth, 625), editor.Intervals.AutoScrollMinSize);
            Form window = new Form();
            editor.Dock = DockStyle.Fill;
            window.Controls.Add(editor);
            window.Show();
            // Scrolling to 500 px at 20 px/s puts the ruler at 25 s, and the events panel scrolls
            // with it to the same offset.
            editor.Intervals.AutoScrollPosition = new Point(500, 0);
            typeof(ScrollableControl).GetMethod("OnScroll", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(editor.Intervals, new object[] { new ScrollEventArgs(ScrollEventType.EndScroll, 500) });
            Assert.Equal(25f, editor.TimeLine.TimePosition);
            Assert.Equal(-500, editor.Events.AutoScrollPosition.X);
            window.Close();
        }

        [Fact]
        public void TimeLineDrawsTicksBeforeItsScaleIsSet()
        {
            TimeLineControl timeLine = new TimeLineControl();
            Bitmap bitmap = new Bitmap(timeLine.Width, timeLine.Height);
            timeLine.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));

            // The pixel two above the bottom at x = 25 must be yellow even though no scale was
            // ever set.
            Assert.Equal(Color.Yellow.ToArgb(), bitmap.GetPixel(25, timeLine.Height - 2).ToArgb());
        }

        [Fact]
        public void EventMovedEndsWithItsTime()
        {
            Project project;
            SequenceEditor editor = Editor(out project);
            AnimatorController added = editor.AddAnimator("setcamera");
            EventControl ec = On<EventControl>(editor.Events, 0);

            // 70 px at 25 px/s is 2.8 s, yet the event lands on 3 s, a whole second.
            Mouse(ec, "Down", 5, 5);
            Mouse(ec, "Move", 75, 5);
            Mouse(ec, "Up", 75, 5);

            Assert.Equal(3f, ((Event)added.Animator).Time);
            Assert.Equal("setcamera: 3 s, row 0", editor.Status.Text);
        }

        [Fact]
        public void EventPressedInTheWindowStaysUnderTheRulerAndIsDraggedToItsTime()
        {
            Project project;
            SequenceEditor editor = Editor(out project);
            Form window = Shown(editor);
            AnimatorController added = editor.AddAnimator("setcamera");
            EventControl ec = On<EventControl>(editor.Events, 0);
            Mouse(ec, "Down", 5, 5);
            Mouse(ec, "Move", 75, 5);
            Mouse(ec, "Up", 75, 5);
            // Focus goes to the name box, away from the event, before the raw messages are sent.
            editor.SequenceName.Focus();

            // Pressed and dragged as the window system sends it: to where the ruler shows 7 s.
            Message(ec, 0x201, 2);
            // The ruler shows time t at (t - TimePosition) * 25 px from its left edge, so the
            // point for 7 s is found in screen coordinates and then turned into the event's own
            // client x.
            Point ruler = editor.TimeLine.PointToScreen(new Point((int)((7 - editor.TimeLine.TimePosition) * 25), 0));
            Message(ec, 0x200, ec.PointToClient(ruler).X);
            Message(ec, 0x202, ec.PointToClient(ruler).X);
            window.Close();

            Assert.Equal(7f, ((Event)added.Animator).Time);
        }

        [Fact]
        public void RefusedNameShowsItsMessageInTheWindow()
        {
            Project project;
            SequenceEditor editor = Editor(out project);
            Form window = Shown(editor);
            editor.Rename("main");
            // The visible part of the status label is its bounds clipped to its parent's client
            // area, and it must be at least the label's preferred size.
            Rectangle shown = Rectangle.Intersect(editor.Status.Bounds, editor.Status.Parent.ClientRectangle);
            window.Close();

            Assert.Equal("There is already a sequence named main.", editor.Status.Text);
            Assert.True(shown.Width >= editor.Status.PreferredWidth && shown.Height >= editor.Status.PreferredHeight);
        }

        [Fact]
        public void RulerDrawsTicksAtEveryScaleTheBoxAccepts()
        {
            Project project;
            SequenceEditor editor = Editor(out project);
            for (decimal scale = editor.PixelsPerSecond.Minimum; scale <= editor.PixelsPerSecond.Maximum; scale++)
            {
                // Setting the minimum first means each scale is reached by a change from the same
                // value, not from the previous scale.
                editor.PixelsPerSecond.Value = editor.PixelsPerSecond.Minimum;
                editor.PixelsPerSecond.Value = scale;
                Bitmap bitmap = new Bitmap(editor.TimeLine.Width, editor.TimeLine.Height);
                editor.TimeLine.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));
                bool tick = false;
                for (int x = 0; x < bitmap.Width; x++)
                    tick |= bitmap.GetPixel(x, bitmap.Height - 2).ToArgb() != Color.Black.ToArgb();
                Assert.True(tick, scale + " px/s");
            }
        }

        [Fact]
        public void DeletedIntervalIsGoneAndTheSavedSequenceReloadsTheRest()
        {
            Project project;
            SequenceEditor editor = Editor(out project);
            editor.AddAnimator("simpletranslate");
            editor.AddAnimator("simplerotate");
            editor.AddAnimator("setcamera");
            // The event is pressed and dragged with no release; after reload it sits at 200 px,
            // which is 8 s at 25 px/s.
            Mouse(On<EventControl>(editor.Events, 0), "Down", 5, 5);
            Mouse(On<EventControl>(editor.Events, 0), "Move", 200, 5);
            IntervalControl translate = On<IntervalControl>(editor.Intervals, 0);

            // After the second menu item the status gives the sequence length, 8 s, the event's
            // time; the first item deletes the interval.
            translate.ContextMenuStrip.Items[1].PerformClick();
            Assert.Equal("main length: 8 s", editor.Status.Text);
            translate.ContextMenuStrip.Items[0].PerformClick();
            string file = TempFile();
            project.Save(file);

            Assert.Equal(0, editor.Intervals.Controls[0].Controls.Count);
            Assert.DoesNotContain("simpletranslate", File.ReadAllText(file));
            Project opened = Project.Load(file);
            editor = new SequenceEditor(opened);
            editor.Edit(opened.Sequences.GetSequenceController("main"));
            Assert.Equal(2, editor.Sequence.AnimatorControllers.Count);
            Assert.Equal("simplerotate", On<IntervalControl>(editor.Intervals, 1).AnimatorController.AnimatorName);
            // The reloaded rotation keeps row 1 and its 5 s length, 125 px at 25 px/s.
            Assert.Equal(125, On<IntervalControl>(editor.Intervals, 1).Width);
            Assert.Equal(200, On<EventControl>(editor.Events, 0).Left);
        }

        [Fact]
        public void RenamedMainSequenceStaysMainAndNamesAreNotShared()
        {
            Project project;
            SequenceEditor editor = Editor(out project);
            editor.NewSequence("intro");
            // intro becomes main and is renamed to opening, and the configured main sequence
            // follows the new id. Renaming it to main is refused because the original main still
            // exists, so there are two sequences.
            editor.SetMain();
            editor.Rename("opening");
            editor.Rename("main");

            Assert.Equal("opening", editor.Sequence.Id);
            Assert.Equal("opening", project.Config.DemoConfig.MainSequence.SequenceId);
            Assert.Equal(2, project.Sequences.GetSequenceList().Length);
            Assert.Equal("There is already a sequence named main.", editor.Status.Text);
        }

        [Fact]
        public void SequenceRenamedToANameInUseKeepsItsName()
        {
            Project project;
            SequenceEditor editor = Editor(out project);
            editor.NewSequence("intro");

            // The repository throws on a name in use and leaves the id and the lookup under intro
            // unchanged.
            Assert.Throws<SequenceControllerRepository.SequenceControllerAlreadyExistException>(delegate { editor.Sequence.RenameSequence("main"); });
            Assert.Equal("intro", editor.Sequence.Id);
            Assert.Same(editor.Sequence, project.Sequences.GetSequenceController("intro"));
            Assert.Equal("main", project.Sequences.GetSequenceController("main").Id);
        }

        [Fact]
        public void EventAddedWhenEveryRowHoldsOneSharesTheFirstRow()
        {
            Project project;
            SequenceEditor editor = Editor(out project);
            // 25 events fill 25 rows with one each, so the 26th goes to row 0 as its second
            // control.
            for (int i = 0; i < 25; i++)
                editor.AddAnimator("setcamera");
            AnimatorController added = editor.AddAnimator("setcamera");

            Assert.Equal(0, added.Row);
            Assert.Same(added, ((EventControl)editor.Events.Controls[0].Controls[1]).AnimatorController);
        }

        [Fact]
        public void RemovedSelectedIntervalOrEventIsNoLongerSelected()
        {
            Project project;
            SequenceEditor editor = Editor(out project);
            editor.AddAnimator("simpletranslate");
            editor.AddAnimator("setcamera");
            IntervalControl ic = On<IntervalControl>(editor.Intervals, 0);
            EventControl ec = On<EventControl>(editor.Events, 0);

            // Each control is selected by a press before it is removed, so the asserts show that
            // removal clears the selection.
            Mouse(ic, "Down", 50, 5);
            editor.Intervals.RemoveIntervalControl(ic);
            Assert.Null(editor.Intervals.SelectedIntervalControl);
            Mouse(ec, "Down", 5, 5);
            editor.Events.RemoveEventControl(ec);
            Assert.Null(editor.Events.SelectedEventControl);
        }

        [Fact]
        public void SequenceNeedsATimeProvider()
        {
            MainForm.ScanAssemblies();
            // Unlike Project.CreateNew, a bare Project has no time-provider element, so
            // NewSequence creates nothing, leaves no sequence open and says why.
            Project project = new Project();
            SequenceEditor editor = new SequenceEditor(project);
            editor.NewSequence("intro");

            Assert.Empty(project.Sequences.GetSequenceList());
            Assert.Null(editor.Sequence);
            Assert.Equal("A sequence needs a timeprovider element: create one first.", editor.Status.Text);
        }

        [Fact]
        public void ExportedSequencePlaysAsBuilt()
        {
            Project project;
            SequenceEditor editor = Editor(out project);
            AnimatorController translate = editor.AddAnimator("simpletranslate");
            // Edited as the PropertyGrid edits it, through the parameter's converter.
            Context context = new Context(translate.Animator, TypeDescriptor.GetProperties(translate.Animator)["EndPosition"]);
            // The converted value is discarded; the final assertion needs this call to have
            // written an EndPosition of (10, 0, 0) into the animator.
            context.PropertyDescriptor.Converter.ConvertFrom(context, null, "10,0,0");
            string file = TempFile();
            project.Export(file);

            XmlDocument document = new XmlDocument();
            document.Load(file);
            XmlNode demo = XmlUtils.GetUniqueNode("demo", document);
            // The exported demo node's elements and sequences XML is handed to a Stage, which runs
            // main to 2.5 s.
            Stage stage = new Stage(XmlUtils.GetUniqueNode("elements", demo).InnerXml, XmlUtils.GetUniqueNode("sequences", demo).InnerXml);
            stage.Run("main", 2.5f);

            // At 2.5 s, half of the 0 - 5 s interval, camera1 is halfway to x = 10.
            Assert.Equal(5f, ((Math3D.Vector3)((MovableElement)stage.Elements.GetElement("camera1")).Position.Get()).x);
        }

        /// <summary>
        /// The smallest context the converter is given: it carries the animator and its EndPosition
        /// descriptor, returns no container or service, and lets every change go ahead.
        /// </summary>
        private class Context : ITypeDescriptorContext
        {
            public Context(object instance, PropertyDescriptor property) { Instance = instance; PropertyDescriptor = property; }
            public object Instance { get; private set; }
            public PropertyDescriptor PropertyDescriptor { get; private set; }
            public IContainer Container { get { return null; } }
            public object GetService(Type serviceType) { return null; }
            public bool OnComponentChanging() { return true; }
            public void OnComponentChanged() { }
        }
    }
}
