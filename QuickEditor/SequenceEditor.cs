/*
 * Edits one sequence of the project and keeps three views in step: an interval panel, an event
 * panel and a timeline share one scale, one width and one horizontal scroll position. Edit clears
 * the panels and loads each animator controller of the chosen sequence into the panel for its
 * family, then SetScale sizes everything from the sequence length. Toolbar buttons call
 * NewSequence, Rename, SetMain and AddAnimator, which change the project's sequences or config and
 * then refresh the panels. Selections and deletions from either panel go through Animator_Selected
 * or Deleted, which raise AnimatorSelected for the host form and write details to the status
 * label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PelbeVex.DemoSystem.Core.Animators;
using PelbeVex.DemoSystem.Core.Controllers;
using PelbeVex.DemoSystem.Core.Managers;
using PelbeVex.DemoSystem.Core.Sequences.Controls;

namespace PelbeVex.QuickEditor
{
    /// <summary>
    /// Editor of one sequence of the project: its intervals and events on the rows of an
    /// IntervalsPanel and an EventsPanel under a TimeLineControl that follows their scale and
    /// scrolling. New animators start at the time the timeline shows.
    /// </summary>
    public class SequenceEditor : UserControl
    {
        /// <summary>
        /// Length in seconds given to a newly added interval, counted from the timeline position.
        /// </summary>
        private const float NEW_INTERVAL_LENGTH = 5;
        /// <summary>
        /// Seconds of empty space kept after the sequence's measured length, so there is room to
        /// place animators beyond its current end.
        /// </summary>
        private const float EXTRA_SECONDS = 60;

        private Project project;
        private SequenceController sequence;
        /// <summary>
        /// Set while Follow runs, so a scroll that Follow causes does not start another Follow in
        /// the opposite direction.
        /// </summary>
        private bool following;

        public readonly TimeLineControl TimeLine = new TimeLineControl();
        public readonly IntervalsPanel Intervals = new IntervalsPanel();
        public readonly EventsPanel Events = new EventsPanel();
        public readonly TextBox SequenceName = new TextBox();
        public readonly ComboBox AnimatorTag = new ComboBox();
        public readonly NumericUpDown PixelsPerSecond = new NumericUpDown();
        public readonly Label Status = new Label();
        private ContextMenuStrip eventMenu = new ContextMenuStrip();

        public delegate void AnimatorSelectedHandler(AnimatorController animator);
        public event AnimatorSelectedHandler AnimatorSelected;

        public SequenceEditor(Project project)
        {
            this.project = project;

            AnimatorTag.DropDownStyle = ComboBoxStyle.DropDownList;
            // Column 0 of each row of the factory list holds the animator tag; the tags are copied
            // out, sorted and the first one is preselected.
            object[,] list = AnimatorFactoriesManager.Instance().GetList();
            string[] tags = new string[list.GetLength(0)];
            for (int i = 0; i < tags.Length; i++)
                tags[i] = (string)list[i, 0];
            Array.Sort(tags);
            AnimatorTag.Items.AddRange(tags);
            if (tags.Length > 0)
                AnimatorTag.SelectedIndex = 0;

            PixelsPerSecond.Minimum = 1;
            PixelsPerSecond.Maximum = 29;
            // The spin box starts at the panel's current scale; its handler then keeps all three
            // views at the chosen pixels per second.
            PixelsPerSecond.Value = (decimal)Intervals.PanelScale;
            PixelsPerSecond.Width = 50;
            PixelsPerSecond.ValueChanged += delegate { SetScale((float)PixelsPerSecond.Value); };
            Label scaleLabel = new Label();
            scaleLabel.Text = "Pixels/s";
            scaleLabel.AutoSize = true;

            FlowLayoutPanel tools = new FlowLayoutPanel();
            tools.Dock = DockStyle.Top;
            tools.Height = 30;
            tools.Controls.Add(SequenceName);
            tools.Controls.Add(NewButton("New", delegate { NewSequence(SequenceName.Text); }));
            tools.Controls.Add(NewButton("Rename", delegate { Rename(SequenceName.Text); }));
            tools.Controls.Add(NewButton("Set main", delegate { SetMain(); }));
            tools.Controls.Add(AnimatorTag);
            tools.Controls.Add(NewButton("Add", delegate { AddAnimator((string)AnimatorTag.SelectedItem); }));
            tools.Controls.Add(scaleLabel);
            tools.Controls.Add(PixelsPerSecond);
            Status.Dock = DockStyle.Bottom;

            TimeLine.Dock = DockStyle.Top;
            TimeLine.Height = 30;
            Intervals.Dock = DockStyle.Fill;
            Intervals.AutoScroll = true;
            Events.Dock = DockStyle.Bottom;
            Events.Height = 80;
            Intervals.IntervalSelected += new AnimatorSelectedDelegate(Animator_Selected);
            Events.EventSelected += new AnimatorSelectedDelegate(Animator_Selected);
            Intervals.ChangeSizeRequest += new PanelChangeWidthDelegate(SetWidth);
            // Scrolling either panel drags the other panel and the timeline with it.
            Intervals.Scroll += delegate { Follow(Intervals, Events); };
            Events.Scroll += delegate { Follow(Events, Intervals); };
            eventMenu.Items.Add("Delete Event", null, delegate { DeleteEvent(Events.SelectedEventControl); });

            // WinForms docks controls from the last added to the first, so the status bar and
            // toolbar take their edges first, then the timeline and the event panel, and the
            // interval panel, added first, fills what is left.
            Controls.Add(Intervals);
            Controls.Add(Events);
            Controls.Add(TimeLine);
            Controls.Add(tools);
            Controls.Add(Status);
            Name = "SequenceEditor";
        }

        private static Button NewButton(string text, EventHandler click)
        {
            Button button = new Button();
            button.Text = text;
            button.AutoSize = true;
            button.Click += click;
            return button;
        }

        public SequenceController Sequence
        {
            get { return sequence; }
        }

        /// <summary>
        /// Shows the given sequence's animators, each on the row it was saved on.
        /// </summary>
        public void Edit(SequenceController sequence)
        {
            // Clearing runs even for a null sequence, which leaves an empty editor with no
            // sequence; the other methods check for null before using it.
            Clear();
            this.sequence = sequence;
            if (sequence == null)
                return;
            SequenceName.Text = sequence.Id;
            foreach (AnimatorController ac in sequence.AnimatorControllers)
            {
                if (ac.AnimatorFamily == Animator.AnimatorFamily.Interval)
                    Hook(Intervals.LoadIntervalControl(ac));
                else
                    Hook(Events.LoadEventControl(ac));
            }
            // Recomputes the panel width from the loaded sequence's length at the current scale.
            SetScale(Intervals.PanelScale);
        }

        private void Clear()
        {
            Intervals.DeselectInterval();
            Events.DeselectEvent();
            // Each panel holds row controls and each row holds the animator controls; the children
            // are copied first so that removing them does not change the collection being
            // enumerated.
            foreach (Control row in Intervals.Controls)
                foreach (Control c in ChildrenOf(row))
                    Intervals.RemoveIntervalControl((IntervalControl)c);
            foreach (Control row in Events.Controls)
                foreach (Control c in ChildrenOf(row))
                    Events.RemoveEventControl((EventControl)c);
            Status.Text = "";
        }

        private static Control[] ChildrenOf(Control parent)
        {
            Control[] children = new Control[parent.Controls.Count];
            parent.Controls.CopyTo(children, 0);
            return children;
        }

        private void Hook(IntervalControl ic)
        {
            ic.DeleteInterval += new IntervalControl.IntervalDelegate(DeleteInterval);
            ic.MeasureLenght += new IntervalControl.IntervalDelegate(MeasureLength);
            // Releasing the mouse on a control shows its times, which may have changed by dragging
            // it.
            ic.MouseUp += delegate { ShowTimes(ic.AnimatorController); };
        }

        private void Hook(EventControl ec)
        {
            ec.ContextMenuStrip = eventMenu;
            ec.MouseUp += delegate { ShowTimes(ec.AnimatorController); };
        }

        public void NewSequence(string name)
        {
            // A new sequence needs a timeprovider element in the project; without one the status
            // bar reports the problem and nothing is created.
            if (project.Elements.GetDummyElement("timeprovider") == null)
            {
                Error("A sequence needs a timeprovider element: create one first.");
                return;
            }
            try
            {
                SequenceController created = new SequenceController(name, project.Elements);
                project.Sequences.AddSequenceController(created, true);
                Edit(created);
            }
            catch (Exception e)
            {
                // A failure, such as a name the controller rejects, ends up as a status message
                // rather than an exception.
                Error(e.Message);
            }
        }

        /// <summary>
        /// Renames the sequence; the config's main sequence follows it.
        /// </summary>
        public void Rename(string name)
        {
            if (sequence == null)
                return;
            // A name already used by another sequence is refused, so sequence ids stay unique.
            if (Array.IndexOf(project.Sequences.GetSequenceList(), name) >= 0)
            {
                Error(string.Format("There is already a sequence named {0}.", name));
                return;
            }
            string oldName = sequence.Id;
            sequence.RenameSequence(name);
            // The config names the main sequence by id, so it is updated whenever the renamed
            // sequence was the main one.
            if (project.Config.DemoConfig.MainSequence.SequenceId == oldName)
                project.Config.DemoConfig.MainSequence.Set(name);
        }

        public void SetMain()
        {
            if (sequence != null)
                project.Config.DemoConfig.MainSequence.Set(sequence.Id);
        }

        /// <summary>
        /// Adds an animator of the given tag at the time the timeline shows, on the first free row.
        /// </summary>
        public AnimatorController AddAnimator(string tag)
        {
            if (sequence == null || tag == null)
                return null;
            AnimatorController ac = sequence.CreateNewAnimatorController(tag);
            // New animators start where the timeline stands; for example, at 12 s an interval
            // covers 12 to 17 s.
            float time = TimeLine.TimePosition;
            if (ac.AnimatorFamily == Animator.AnimatorFamily.Interval)
                Hook(Intervals.AddNewIntervalControl(ac, time, time + NEW_INTERVAL_LENGTH));
            else
                Hook(Events.AddNewEventControl(ac, time));
            ShowTimes(ac);
            return ac;
        }

        private void DeleteInterval(IntervalControl ic)
        {
            // Clearing the selection before removal keeps the panel from holding on to a control
            // it no longer shows.
            if (Intervals.SelectedIntervalControl == ic)
                Intervals.DeselectInterval();
            Intervals.RemoveIntervalControl(ic);
            sequence.RemoveAnimator(ic.AnimatorController);
            // Listeners get a null selection so they stop showing the removed animator.
            Deleted();
        }

        private void DeleteEvent(EventControl ec)
        {
            if (ec == null)
                return;
            Events.DeselectEvent();
            Events.RemoveEventControl(ec);
            sequence.RemoveAnimator(ec.AnimatorController);
            Deleted();
        }

        private void Deleted()
        {
            Status.Text = "";
            if (AnimatorSelected != null)
                AnimatorSelected(null);
        }

        private void MeasureLength(IntervalControl ic)
        {
            // Reports the whole sequence's measured length, whichever interval asked for it.
            Status.Text = string.Format("{0} length: {1} s", sequence.Id, sequence.MeasureLength());
        }

        private void Animator_Selected(Control selected)
        {
            AnimatorController ac;
            // Selecting in one panel clears the selection in the other, so at most one animator is
            // selected across the two panels.
            if (selected is IntervalControl)
            {
                Events.DeselectEvent();
                ac = ((IntervalControl)selected).AnimatorController;
            }
            else
            {
                Intervals.DeselectInterval();
                ac = ((EventControl)selected).AnimatorController;
            }
            ShowTimes(ac);
            if (AnimatorSelected != null)
                AnimatorSelected(ac);
        }

        /// <summary>
        /// Intervals show begin, end and row, events show time and row, for example "fade1: 2 - 7
        /// s, row 0".
        /// </summary>
        private void ShowTimes(AnimatorController ac)
        {
            if (ac.Animator is Interval)
                Status.Text = string.Format("{0}: {1} - {2} s, row {3}", ac.AnimatorName,
                    ((Interval)ac.Animator).BeginTime, ((Interval)ac.Animator).EndTime, ac.Row);
            else
                Status.Text = string.Format("{0}: {1} s, row {2}", ac.AnimatorName, ((Event)ac.Animator).Time, ac.Row);
        }

        private void SetScale(float scale)
        {
            Intervals.PanelScale = scale;
            Events.PanelScale = scale;
            TimeLine.PanelScale = scale;
            // Width covers the sequence length plus the extra seconds; for example, 40 s at 10
            // pixels per second gives (40 + 60) * 10 = 1000 pixels, truncated to an int.
            SetWidth((int)(((sequence == null ? 0 : sequence.MeasureLength()) + EXTRA_SECONDS) * scale));
            Follow(Intervals, Events);
        }

        private void SetWidth(int width)
        {
            Intervals.PanelWidth = width;
            Events.PanelWidth = width;
            TimeLine.PanelWidth = width;
        }

        /// <summary>
        /// Scrolls the other panel and the timeline to the scrolled panel's position.
        /// </summary>
        private void Follow(ScrollableControl scrolled, ScrollableControl other)
        {
            if (following)
                return;
            following = true;
            // AutoScrollPosition reads back as negative offsets but is set with positive ones, so
            // both coordinates are negated.
            int x = -scrolled.AutoScrollPosition.X;
            other.AutoScrollPosition = new Point(x, -other.AutoScrollPosition.Y);
            // The timeline time is the pixel offset divided by the scale; for example, 300 pixels
            // at 10 pixels per second is 30 s.
            TimeLine.TimePosition = x / Intervals.PanelScale;
            following = false;
        }

        private void Error(string message)
        {
            Status.Text = message;
        }
    }
}
