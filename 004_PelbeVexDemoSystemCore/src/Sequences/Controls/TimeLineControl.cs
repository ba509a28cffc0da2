/*
 * Draws a black time ruler whose left edge is at TimePosition seconds, with each second spanning
 * PanelScale pixels. Setting PanelScale reruns ComputeSteps to choose the major and minor tick
 * spacing in seconds. Setting either property or resizing the control repaints it. OnPaint draws
 * yellow minor ticks in the lower third and taller white major ticks from one third down, and
 * labels each major tick with PrintTime.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PelbeVex.DemoSystem.Core.Sequences.Controls
{
    public class TimeLineControl : UserControl
    {
        private IContainer components;
        /// <summary>
        /// Pixels per second. The default of 25 falls in the ComputeSteps band that gives 5 s major
        /// and 1 s minor ticks.
        /// </summary>
        private float panelScale = 25.0f;
        private float stepLarge;
        private float stepSmall;
        private int panelWidth;
        /// <summary>
        /// Time in seconds at the control's left edge. Every tick is shifted left by TimePosition
        /// times PanelScale pixels.
        /// </summary>
        private float timePosition;

        public TimeLineControl()
        {
            InitializeComponent();
            ComputeSteps();
        }

        public float  TimePosition
        {
            get { return timePosition; }
            set
            {
                timePosition = value;
                this.Invalidate();
            }
        }

        public float  PanelScale
        {
            get
            {
                return panelScale;
            }
            set
            {
                panelScale = value;
                ComputeSteps();
                this.Invalidate();
            }
        }

        public int  PanelWidth
        {
            get { return panelWidth; }
            set
            {
                panelWidth = value;
            }
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);
            // Seconds visible across the control. At width 812 and scale 25 this is 32.48, which
            // gives 6 major and 32 minor lines.
            float interval = this.Width / panelScale;
            int numMainLines =  (int)(interval / stepLarge);
            int numSubLines = (int)(interval / stepSmall);

            Font font = new Font("Arial", 8);

            //draw 1st secundary lines
            float prevX = timePosition * this.panelScale;
            // Index of the first minor tick after TimePosition. For example, time 12.3 with 1 s
            // steps gives 13, so xOff = 13*25 - 307.5 = 17.5 px. Because of the +1, a tick lying
            // exactly at TimePosition is not drawn at x = 0.
            int gridOffs = (int)(timePosition / stepSmall) + 1;
            float xOff = gridOffs * (stepSmall * this.panelScale) - prevX;

            for (int i = 0; i < numSubLines; ++i)
            {
                float x = stepSmall * this.panelScale * i + xOff;
                Point p1 = new Point((int)x, this.Height / 3 * 2);
                Point p2 = new Point((int)x, this.Height);
                e.Graphics.DrawLine(Pens.Yellow, p1, p2);

            }

            //draw main lines
            prevX = timePosition * this.panelScale;
            // Same offset for major ticks: time 12.3 with 5 s steps gives gridOffs 3 and xOff =
            // 375 - 307.5 = 67.5 px.
            gridOffs = (int)(timePosition / stepLarge) + 1;
            xOff = gridOffs * (stepLarge * this.panelScale) - prevX;

            for (int i = 0; i < numMainLines; ++i)
            {
                float x = stepLarge * this.panelScale * i + xOff;
                Point p1 = new Point((int)x, this.Height/3);
                Point p2 = new Point((int)x, this.Height);
                e.Graphics.DrawLine(Pens.White, p1, p2);
                
                // Labels show absolute time, not time relative to the left edge. With gridOffs 3
                // and 5 s steps, the first label is for 15 seconds.
                float time = stepLarge * (i + gridOffs);
                e.Graphics.DrawString(PrintTime(time), font,Brushes.White, p1);
            }
            font.Dispose();

        }

        /// <summary>
        /// Formats seconds by size. Above an hour it gives unpadded h:m:s (3725 gives 1:2:5), and
        /// above a minute it gives m:s. Above one second it gives the raw float followed by "s.".
        /// Below one second it gives the whole part and milliseconds (0.25 gives 0:250 ms.). An
        /// input of exactly 1 matches no branch and returns the initial text.
        /// </summary>
        private string PrintTime(float value)
        {
            string returnValue = "h:m:s";
            if(value > 3600)
            {
                int hours = (int)(value/3600);
                int minutes = (int)((value - (hours* 3600))/(60));                
                int seconds = (int)(value - ( minutes*60 + hours*3600));
                returnValue = string.Format("{0}:{1}:{2}",hours,minutes,seconds);
                return returnValue;
            }
            
            if(value > 60)
            {
                int minutes = (int)(value/60);                
                int seconds = (int)(value - ( minutes*60));
                returnValue = string.Format("{0}:{1}",minutes,seconds);
                return returnValue;
            }
            if(value >1)
            {
                returnValue = string.Format("{0}s.",value);
                return returnValue;
            }
            if(value <1)
            {
                int wholePart = (int)System.Math.Abs(value);
                int decimalPart = (int)( (value - wholePart)*1000);
                returnValue = string.Format("{0}:{1} ms.",wholePart,decimalPart);
                return returnValue;
            }

            return returnValue;
        }

        
        /// <summary>
        /// Picks spacing from the zoom. Below 5 px/s, majors are every 30 s and minors every 15 s.
        /// Below 15, majors are every 10 s and minors every 5 s. Below 30, majors are every 5 s and
        /// minors every 1 s. At 30 or more nothing is assigned, so the previous steps stay.
        /// </summary>
        private void ComputeSteps()
        {
            if(panelScale < 5)
            {
                stepLarge = 30;
                stepSmall = ( stepLarge / 2 );
                return;
                
            }
            if(panelScale < 15)
            {
                stepLarge = 10;
                stepSmall = ( stepLarge / 2 );
                return;
                
            }
            if(panelScale < 30)
            {
                stepLarge = 5;
                stepSmall = ( stepLarge / 5 );
                return;
                
            }
        }



        /// <summary>
        /// The visible interval and tick counts depend on Width, so a resize must trigger a
        /// repaint.
        /// </summary>
        private void TimeLineControl_Resize(object sender, EventArgs e)
        {
            this.Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TimeLineControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.Name = "TimeLineControl";
            this.Size = new System.Drawing.Size(812, 59);
            this.Resize += new System.EventHandler(this.TimeLineControl_Resize);
            this.ResumeLayout(false);

        }
    }
}
