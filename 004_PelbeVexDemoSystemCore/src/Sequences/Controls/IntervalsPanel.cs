/*
 * A Windows Forms control that stacks 25 fixed-height rows of interval controls and lets the user
 * select, drag, move between rows and resize those intervals with the mouse. Intervals enter
 * through AddNewIntervalControl or LoadIntervalControl, which attach the panel's own mouse
 * handlers to each one. Mouse down selects the interval and chooses an operation from where the
 * press fell. Mouse move applies that operation using positions saved at mouse down, and mouse up
 * ends it. Whenever an interval's right edge passes the row width, ChangeSizeRequest is raised
 * with a larger minimum width.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PelbeVex.DemoSystem.Core.Controllers;

namespace PelbeVex.DemoSystem.Core.Sequences.Controls
{
    /// <summary>
    /// Panel that displays intervals arranged in rows.
    /// </summary>
    public class IntervalsPanel : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Raised by expandPanelOnInterval, with a minimum width, when an interval's right edge
        /// passes the width of the first row; nothing is raised if no handler is attached.
        /// </summary>
        public event PanelChangeWidthDelegate ChangeSizeRequest;
        /// <summary>
        /// Which drag is under way; None means no button is held, so mouse moves are ignored.
        /// </summary>
        public enum IntervalMouseOpTypes 
        {
            None = 0,
            Move,
            ExtendBegginingBorder,
            ExtendEndingBorder
        }
        private const int ROW_HEIGHT = 25;
        /// <summary>
        /// 25 rows of 25 pixels give the 625-pixel scroll height used in PanelWidth.
        /// </summary>
        private const int MAX_ROWS = 25;
        /// <summary>
        /// The constructor gives rows 0, 2, 4 and so on ROW_ODD_COLOR, and rows 1, 3, 5 and so on
        /// ROW_EVEN_COLOR.
        /// </summary>
        private Color ROW_ODD_COLOR = Color.Honeydew;
        private Color ROW_EVEN_COLOR = Color.Ivory;
        /// <summary>
        /// Only the selected interval has SELECTED_INTERVAL as its background; HandleMouseDown,
        /// LoadIntervalControl and DeselectInterval switch intervals between the two colors.
        /// </summary>
        private Color SELECTED_INTERVAL = Color.Violet;
        private Color NORMAL_INTERVAL = Color.Wheat;

        // Currently selected interval control
        private IntervalControl selectedIntervalControl = null;
        // Array that holds all intervals rows
        private IntervalsRow[] intervalsRows;
        

        /// <summary>
        /// Starts equal to ROW_HEIGHT (25). It is handed to each new interval and to every row, and
        /// it is also added as a margin when expandPanelOnInterval asks for more width.
        /// </summary>
        private float panelScale = ROW_HEIGHT;

        // Panel display width
        private int panelWidth;
        // Currently selected Type of mouse operation
        protected IntervalMouseOpTypes currentMouseOp = IntervalMouseOpTypes.None;
        // Const that detects a click over edges of animator controller
        private const int SIZE_MOUSE_BORDER = 10;
        // Position of mouse when move operation was selected
        private int mouseXPosOnDown = 0;
        /// <summary>
        /// Used only by Move, where new Left = controlXPosOnDown + (x - mouseXPosOnDown); for
        /// example, Left 100 pressed at 130 and dragged to 150 gives Left 120.
        /// </summary>
        private int controlXPosOnDown = 0;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Raised with the interval only when a press selects a different interval than before;
        /// pressing the selected one again raises nothing.
        /// </summary>
        public event AnimatorSelectedDelegate IntervalSelected;

        #region properties
        /// <summary>
        /// Provides access to the last selected Interval
        /// </summary>
        /// <returns>An Interval or null if no interval is selected</returns>
        public IntervalControl SelectedIntervalControl
        {
            get { return selectedIntervalControl; }
        }

        /// <summary>
        /// Scale used for drawing the intervals
        /// </summary>
        public float PanelScale
        {
            // Pushes the new scale to every row through UpdateControlsUponScale.
            set
            {
                panelScale = value;
                UpdateControlsUponScale();
            }

            get
            {
                return panelScale;
            }
        }

        /// <summary>
        /// Width of panel
        /// </summary>
        public int PanelWidth
        {
            // Resizes only the row children, so all rows keep one shared width;
            // expandPanelOnInterval measures against row 0 on that basis.
            set
            {
                this.panelWidth = value;

                foreach (System.Windows.Forms.Control myControl in Controls)
                {
                    if (typeof(IntervalsRow).IsInstanceOfType(myControl))
                    {
                        myControl.Width = value;
                    }
                }

                AutoScrollMinSize = new System.Drawing.Size(value, 625);
            }
            get
            {
                return panelWidth;
            }
        }
        #endregion properties

        /// <summary>
        /// Rows are stacked with row i at top i × 25, so row 24 sits at 600. Each row takes the
        /// client width at construction, and later changes come through PanelWidth.
        /// </summary>
        public IntervalsPanel()
        {
            //
            // Required for Windows.Forms Class Composition Designer support
            //
            InitializeComponent();
            // The array index of a row is also its row number, as stored in IntervalControl.Row
            // and AnimatorController.Row. Rows are added to Controls in the same order, so
            // GetFreeRow's Controls index names the same row.
            intervalsRows = new IntervalsRow[MAX_ROWS];

            for (int i = 0; i < Core.Sequences.Controls.IntervalsPanel.MAX_ROWS; i++)
            {
                IntervalsRow myRow = new IntervalsRow();
                myRow.Top = i * ROW_HEIGHT;
                myRow.Height = ROW_HEIGHT;
                myRow.Width = this.ClientSize.Width;

                Controls.Add(myRow);
                intervalsRows[i] = myRow;

                if (i % 2 == 0)
                {
                    myRow.BackColor = ROW_ODD_COLOR;
                }
                else
                {
                    myRow.BackColor = ROW_EVEN_COLOR;
                }
            }
        }

        /// <summary>
        /// Ending the operation here stops the following mouse moves from changing the interval.
        /// </summary>
        private void ic_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            {
                IntervalControl myICtrl = (IntervalControl)sender;
                currentMouseOp = IntervalMouseOpTypes.None;
            }
        }
     
        /// <summary>
        /// Mouse coordinates arrive relative to the interval. Adding its Left gives an x in row
        /// space, which is what HandleMouseMove compares with Left; for example, e.X 5 on an
        /// interval at Left 200 gives 205.
        /// </summary>
        private void ic_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (currentMouseOp != IntervalMouseOpTypes.None)
            {
                IntervalControl myICtrl = (IntervalControl)sender;
                IntervalsRow myIRow = (IntervalsRow)myICtrl.Parent;

                int screenX = e.X + (int)myICtrl.Left;
                int screenY = e.Y + (int)myIRow.Top;

                // Only a plain move can carry the interval to another row; edge resizing keeps it
                // in its row.
                if (currentMouseOp == IntervalMouseOpTypes.Move)
                {
                    myIRow = HandleRowExchangement(e, myICtrl, myIRow);
                }

                HandleMouseMove(screenX, screenY);
            }
        }

        /// <summary>
        /// Converts the press to row-space x, the same way as ic_MouseMove, before choosing the
        /// operation.
        /// </summary>
        private void ic_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            IntervalControl myICtrl = (IntervalControl)sender;

            IntervalsRow myIRow = (IntervalsRow)myICtrl.Parent;

            int screenX = e.X + (int)myICtrl.Left;
            int screenY = e.Y + (int)myIRow.Top;

            HandleMouseDown(myICtrl, screenX, screenY);
        }

        /// <summary>
        /// Moves the interval at most one row per mouse event: down when the pointer is below the
        /// interval's bottom, and up when it is above its top. The method returns the row that
        /// holds the interval afterwards.
        /// </summary>
        private IntervalsRow HandleRowExchangement(System.Windows.Forms.MouseEventArgs e, IntervalControl ic, IntervalsRow ir)
        {
            // Row exchanging below
            if (e.Y > ic.Top + ic.Height)
            {
                // Scans for the index of the current row; the last row is skipped, so an interval
                // there cannot move further down.
                for (int i = 0; i < MAX_ROWS; i++)
                {
                    if (i < MAX_ROWS - 1)
                    {
                        if (ir == intervalsRows[i])
                        {
                            ir.Controls.Remove(ic);
                            intervalsRows[i + 1].Controls.Add(ic);
                            ic.Row = i + 1;
                            ir = intervalsRows[i + 1];
                            // Ends the scan. Without it, the next pass would find the row just
                            // entered and push the interval down again, all the way to the last
                            // row.
                            i = MAX_ROWS;
                        }
                    }
                }
            }
            // Row exchanging above
            if (e.Y < ic.Top)
            {
                // Row 0 is skipped, so the top row cannot move up; stopping the loop after a move
                // only saves the rest of the scan.
                for (int i = 0; i < MAX_ROWS; i++)
                {
                    if (i > 0)
                    {
                        if (ir == intervalsRows[i])
                        {
                            ir.Controls.Remove(ic);
                            intervalsRows[i - 1].Controls.Add(ic);
                            ic.Row = i - 1;
                            ir = intervalsRows[i - 1];
                            i = MAX_ROWS;
                        }
                    }
                }
            }
            return ir;
        }

        /// <summary>
        /// Handles selection before the operation: the old interval is recolored, the new one is
        /// highlighted, and IntervalSelected fires. Then x picks the operation. With Left 100 and
        /// Width 60, x from 101 to 109 extends the beginning, x from 151 to 159 extends the end,
        /// and anything else, including exactly 100 or 110, moves. When an interval is narrower
        /// than 20 pixels, the left test is checked first and wins.
        /// </summary>
        protected void HandleMouseDown(IntervalControl ic, int MouseXPosition, int MouseYPosition)
        {
            if (selectedIntervalControl != ic)
            {
                if (selectedIntervalControl != null)
                {
                    selectedIntervalControl.BackColor = NORMAL_INTERVAL;
                }
                selectedIntervalControl = ic;
                selectedIntervalControl.BackColor = SELECTED_INTERVAL;
                if (IntervalSelected != null)
                {
                    IntervalSelected(ic);
                }
            }
            if (ic.Left < MouseXPosition && ic.Left + SIZE_MOUSE_BORDER > MouseXPosition)
            {
                currentMouseOp = IntervalMouseOpTypes.ExtendBegginingBorder;
            }
            else if (ic.Left + ic.Width - SIZE_MOUSE_BORDER < MouseXPosition && ic.Left + ic.Width > MouseXPosition)
            {
                currentMouseOp = IntervalMouseOpTypes.ExtendEndingBorder;
            }
            else
            {
                currentMouseOp = IntervalMouseOpTypes.Move;
                // Start positions are saved only for Move; the edge operations work from the
                // interval's current geometry.
                mouseXPosOnDown = MouseXPosition;                // inside
                controlXPosOnDown = (int)selectedIntervalControl.Left;
            }
        }
        
        /// <summary>
        /// Moving the beginning edge sets Left to x and changes Width by the opposite amount, so
        /// the right edge stays put. For example, Left 100, Width 60 and x 90 give Left 90 and
        /// Width 70. Moving the ending edge sets Width so the right edge lands on x: a right edge
        /// at 160 with x 180 gives Width 80.
        /// </summary>
        private void HandleMouseMove(int screenX, int screenY)
        {
            int displacementCtrls = 0;

            switch(currentMouseOp)
            {
                case IntervalMouseOpTypes.ExtendBegginingBorder:
                    displacementCtrls = screenX - selectedIntervalControl.Left; 
                    selectedIntervalControl.Left += displacementCtrls;
                    selectedIntervalControl.Width -= displacementCtrls;
                    selectedIntervalControl.UpdateAnimatorControllerSize();
                    break;
                case IntervalMouseOpTypes.ExtendEndingBorder:
                    displacementCtrls = selectedIntervalControl.Left + 
                        selectedIntervalControl.Width - screenX;
                    selectedIntervalControl.Width -= displacementCtrls;
                    selectedIntervalControl.UpdateAnimatorControllerSize();
                    // Only the ending-edge and move cases can push the right edge outward, so only
                    // they check whether the panel must grow.
                    expandPanelOnInterval(selectedIntervalControl);
                    break;
                case IntervalMouseOpTypes.Move:
                    displacementCtrls = screenX - mouseXPosOnDown;
                    selectedIntervalControl.Left = controlXPosOnDown + displacementCtrls;
                    selectedIntervalControl.UpdateAnimatorControllerSize();
                    expandPanelOnInterval(selectedIntervalControl);
                    break;
            }
        }

        /// <summary>
        /// When an interval has a position outside the panel bounds, the panel is expanded
        /// </summary>
        /// <param name="intervalControl"></param>
        private void expandPanelOnInterval(IntervalControl intervalControl)
        {
            // Rows share one width, so row 0 stands for all of them. With a right edge at 900, a
            // row width of 854 and a scale of 25, the event asks for 925.
            bool needResize = false;
            int minWidth = 0;

            if (intervalControl.Left + intervalControl.Width > intervalsRows[0].Width)
            {
                minWidth = intervalControl.Left + intervalControl.Width + (int)panelScale;
                needResize = true;
            }

            if (needResize && ChangeSizeRequest != null)
            {
                ChangeSizeRequest(minWidth);
            }
        }

        /// <summary>
        /// Inserts a new animator controller for an interval with beginTime and endTime in the panel
        /// </summary>
        /// <param name="animCtrl">The animator controller of the interval</param>
        /// <param name="beginTime">Begin time of the interval</param>
        /// <param name="endTime">End time of the interval</param>
        public IntervalControl AddNewIntervalControl(AnimatorController animCtrl,
            float beginTime, float endTime)
        {
            // The row must be set before LoadIntervalControl, because that method indexes the rows
            // by animCtrl.Row. New intervals go to the least-filled row.
            animCtrl.Row = GetFreeRow();
            (animCtrl.Animator as PelbeVex.DemoSystem.Core.Animators.Interval).BeginTime = beginTime;
            (animCtrl.Animator as PelbeVex.DemoSystem.Core.Animators.Interval).EndTime = endTime;
            IntervalControl myIControl = LoadIntervalControl(animCtrl);
            return myIControl;
        }

        /// <summary>
        /// Uses the row already stored in animCtrl.Row, which must be from 0 to 24.
        /// </summary>
        public IntervalControl LoadIntervalControl(AnimatorController animCtrl)
        {
            IntervalsRow myIRow = intervalsRows[animCtrl.Row];

            IntervalControl myIControl =
                new IntervalControl(animCtrl);
            myIRow.Controls.Add(myIControl);

            // The interval is placed at the top of its row; HandleRowExchangement compares the
            // pointer against this Top and the interval's Height.
            myIControl.Top = 0;
            myIControl.PanelScale = panelScale;
            myIControl.MouseDown += new MouseEventHandler(ic_MouseDown);
            myIControl.MouseMove += new MouseEventHandler(ic_MouseMove);
            myIControl.MouseUp += new MouseEventHandler(ic_MouseUp);
            myIControl.BackColor = NORMAL_INTERVAL;

            // A loaded interval may already lie past the current width, so the panel may need to
            // grow at once.
            expandPanelOnInterval(myIControl);

            return myIControl;
        }

        /// <summary>
        /// Get the first row in the panel holding the fewest intervals
        /// </summary>
        /// <returns>Row index</returns>
        private int GetFreeRow()
        {
            // Two passes find the smallest child count among rows and then the first row with that
            // count; counts 2, 1, 3, 1 give index 1. The result stays -1 only when no row is
            // found.
            int minElems = Int32.MaxValue;
            int minIndex = -1;

            foreach (Control myControl in Controls)
            {
                if (typeof(IntervalsRow).IsInstanceOfType(myControl))
                {
                    IntervalsRow myRow = (IntervalsRow)myControl;

                    if (minElems > myRow.Controls.Count)
                    {
                        minElems = myRow.Controls.Count;
                    }
                }
            }

            for (int i = 0; i < Controls.Count; i++)
            {
                Control myControl = Controls[i];

                if (typeof(IntervalsRow).IsInstanceOfType(myControl))
                {
                    IntervalsRow myRow = (IntervalsRow)myControl;
                    
                    if (minElems == myRow.Controls.Count)
                    {
                        if (minIndex == -1)
                        {
                            minIndex = i;
                        }
                    }
                }
            }

            return minIndex;
        }

        /// <summary>
        /// Every animator controls has an absolute position. On change
        /// the absolute position of the animator must also be changed
        /// </summary>
        private void UpdateControlsUponScale()
        {
            // Only rows receive the scale; any other child is skipped.
            foreach (Control myControl in Controls)
            {
                if (typeof(IntervalsRow).IsInstanceOfType(myControl))
                {
                    (myControl as IntervalsRow).PanelScale = panelScale;
                }
            }
        }

        /// <summary>
        /// Removes a previously added interval
        /// </summary>
        /// <param name="interval">An IntervalControl previously returned by AddNewIntervalControl or LoadIntervalControl</param>
        public void RemoveIntervalControl(IntervalControl interval)
        {
            // The selection is cleared before disposal, so that DeselectInterval and later presses
            // do not recolor a disposed control.
            IntervalsRow myIRow = (IntervalsRow)interval.Parent;
            myIRow.Controls.Remove(interval);
            if (selectedIntervalControl == interval)
                selectedIntervalControl = null;
            interval.Dispose();
        }

        /// <summary>
        /// Unlike a new selection, deselecting raises no IntervalSelected event.
        /// </summary>
        public void DeselectInterval()
        {
            if (selectedIntervalControl != null)
            {
                selectedIntervalControl.BackColor = NORMAL_INTERVAL;
                selectedIntervalControl = null;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The designer container is disposed only on explicit disposal; the base call handles
            // the rest of the control.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // IntervalPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "IntervalsPanel";
            this.Size = new System.Drawing.Size(854, 204);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
