/*
 * Shows one interval as a strip in the NLE timeline and converts between its pixel extent and the
 * Interval's time range. panelScale gives pixels per time unit. Setting PanelScale moves and sizes
 * the strip from BeginTime and EndTime, and UpdateAnimatorControllerSize writes Left and Width
 * back as times. The context menu raises DeleteInterval or MeasureLenght with the control itself,
 * leaving the action to the subscriber.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PelbeVex.DemoSystem.Core.Controllers;
using PelbeVex.DemoSystem.Core.Animators;

namespace PelbeVex.DemoSystem.Core.Sequences.Controls
{
    //Control que representa un intervalo en el NLE.
    public class IntervalControl : Control
    {
        #region Private Constants
        private const int NAME_LEFT_SEP = 10;
        private const int SIZE_HEIGHT = 25;
        private const int SIZE_DEF_WIDTH = 150;
        private const int SIZE_MOUSE_BORDER = 10;
        #endregion

        public delegate void IntervalDelegate(IntervalControl interv);

        /// <summary>
        /// Defaults to 25 pixels per time unit.
        /// </summary>
        private float panelScale = 25;

        #region Private Variables
        private bool isDetailsShown;
        #endregion

        #region Public Events
        public event IntervalDelegate DeleteInterval;
        public event IntervalDelegate MeasureLenght;
        #endregion

        #region Public Properties
        public bool IsDetailsShown
        {
            get { return isDetailsShown; }
            set { isDetailsShown = value; }
        }

        private void menuDelete_Click(object sender, EventArgs e)
        {
            if (DeleteInterval != null)
                DeleteInterval(this);
        }
        
        public float PanelScale
        {
            get { return panelScale; }
            set 
            { 
                this.panelScale = value;
                // This requires a controller whose Animator is an Interval. For scale 25,
                // BeginTime 2 and EndTime 6: Left = 50 and Width = 150 - 50 = 100, with fractions
                // truncated.
                Interval interval = (Interval)AnimatorController.Animator;
                this.Left = (int)(interval.BeginTime * panelScale);
                this.Width = (int)(interval.EndTime * panelScale - this.Left);
            }
        }

        public void UpdateAnimatorControllerSize()
        {
            Interval interval = (Interval)AnimatorController.Animator;
            // This is the inverse of the PanelScale setter. Left 50 and Width 100 at scale 25 give
            // BeginTime 2 and EndTime 6.
            interval.BeginTime = Left / (float)panelScale;
            interval.EndTime = (Width + Left) / (float)panelScale;
        }
        
        public PelbeVex.DemoSystem.Core.Controllers.AnimatorController AnimatorController
        {
            get { return animatorController; }
        }
        public int Row
        {
            get { return animatorController.Row; }
            set { animatorController.Row = value; }
        }
        #endregion

        #region Lifecycle
        /// <summary>
        /// Leaves no controller, so OnPaint draws the placeholder text.
        /// </summary>
        public IntervalControl()
        {
            InitializeComponent();
            Height = SIZE_HEIGHT;
        }
        public IntervalControl(AnimatorController animCtrl)
        {
            InitializeComponent();
            Height = SIZE_HEIGHT;
            animatorController = animCtrl;
            // Goes through the Row property, which writes the controller's own row back to it. It
            // needs animatorController assigned on the line above.
            this.Row = animCtrl.Row;//Muy importante :(
        }

        private AnimatorController animatorController;
        private ToolStripMenuItem menuMeasure;
        private ContextMenuStrip intervalMenuStrip;
        private System.ComponentModel.IContainer components;
        private ToolStripMenuItem menuDelete;

        #endregion

        #region Overrided Methods
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            
            //Draw the name
            float yPos = (this.Height - Font.Height) / 2;
            if (animatorController != null)
                e.Graphics.DrawString(animatorController.AnimatorName, this.Font, Brushes.Black, NAME_LEFT_SEP, yPos);
            else
                e.Graphics.DrawString("[NOT ASIGNED!]", this.Font, Brushes.Black, NAME_LEFT_SEP, yPos);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Within 10 pixels of either edge the cursor becomes a split cursor. This method only
            // changes the cursor; it does not resize.
            if (e.X < IntervalControl.SIZE_MOUSE_BORDER)
            {
                Cursor = Cursors.VSplit;
            }
            else if (e.X > Width - IntervalControl.SIZE_MOUSE_BORDER)
            {
                Cursor = Cursors.VSplit;
            }
            else
                Cursor = Cursors.Default;
        }
        #endregion

        /// <summary>
        /// Builds the two-item menu and wires its handlers. Assigning it as ContextMenuStrip makes
        /// a right-click open it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.intervalMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMeasure = new System.Windows.Forms.ToolStripMenuItem();
            this.intervalMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // intervalMenuStrip
            // 
            this.intervalMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDelete,
            this.menuMeasure});
            this.intervalMenuStrip.Name = "intervalMenuStrip";
            this.intervalMenuStrip.Size = new System.Drawing.Size(163, 48);
            // 
            // menuDelete
            // 
            this.menuDelete.Name = "menuDelete";
            this.menuDelete.Size = new System.Drawing.Size(162, 22);
            this.menuDelete.Text = "Delete Interval";
            this.menuDelete.Click += new System.EventHandler(this.menuDelete_Click);
            // 
            // menuMeasure
            // 
            this.menuMeasure.Name = "menuMeasure";
            this.menuMeasure.Size = new System.Drawing.Size(162, 22);
            this.menuMeasure.Text = "Measure Length";
            this.menuMeasure.Click += new System.EventHandler(this.menuMeasure_Click);
            // 
            // IntervalControl
            // 
            this.ContextMenuStrip = this.intervalMenuStrip;
            this.intervalMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private void menuMeasure_Click(object sender, EventArgs e)
        {
            if (MeasureLenght != null)
                MeasureLenght(this);
        }
    }
}
