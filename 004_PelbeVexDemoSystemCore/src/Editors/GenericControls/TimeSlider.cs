/*
 * Draws a horizontal track over Minimum to Maximum with a thumb at Value, plus an optional
 * coloured segment, ticks and labels, and lets the mouse and keyboard move the value. Every value
 * change goes through SetValue, which clamps to the range outside BeginInit/EndInit and raises
 * ValueChanged only when the value really changes. ToX and FromX map linearly between times and
 * pixels across a track inset by MARGIN on each side. A right-button drag moves SegmentEnd, but
 * only when AllowSlidingMaximum and ShowSegment are both on.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PelbeVex.DemoSystem.Core.Editors.GenericControls
{
    /// <summary>
    /// Slider over a DateTime range, with an optional highlighted segment and labels for the
    /// minimum, maximum and current value.
    /// </summary>
    public class TimeSlider : Control, ISupportInitialize
    {
        /// <summary>
        /// Pixels left free at each end: ToX puts Minimum at x = MARGIN and Maximum at MARGIN +
        /// TrackWidth.
        /// </summary>
        private const int MARGIN = 6;
        private const int THUMB_WIDTH = 8;

        /// <summary>
        /// By default the range is one day from today's midnight, with the value and an empty
        /// segment both at its start.
        /// </summary>
        private DateTime minimum = DateTime.Today;
        private DateTime maximum = DateTime.Today.AddDays(1);
        private DateTime value = DateTime.Today;
        private DateTime segmentStart = DateTime.Today;
        private DateTime segmentEnd = DateTime.Today;
        private TimeSpan smallChange = TimeSpan.FromMinutes(1);
        private TimeSpan largeChange = TimeSpan.FromHours(1);
        private TimeSpan tickFrequency = TimeSpan.FromHours(1);
        private DateFormatEnum format = DateFormatEnum.ShortDateShortTime;
        private string customFormat = "";
        private Color segmentColor = Color.RoyalBlue;
        private bool allowSlidingMaximum, showSegment, showLabelsAsDuration;
        private bool showMinimumLabel, showMaximumLabel, showValueLabel;
        /// <summary>
        /// initializing suspends clamping and ValueChanged; dragging and draggingSegmentEnd are set
        /// on mouse down and cleared on any mouse up.
        /// </summary>
        private bool initializing, dragging, draggingSegmentEnd;

        public event EventHandler ValueChanged;

        public TimeSlider()
        {
            // Double-buffered user painting, redrawn on resize because every position depends on
            // Width.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        #region Properties
        public DateTime Minimum
        {
            get { return minimum; }
            set
            {
                // Raising Minimum above Maximum drags Maximum up with it; the value is then
                // re-clamped, which may raise ValueChanged. The segment is not clamped.
                minimum = value;
                if (maximum < minimum) maximum = minimum;
                SetValue(this.value);
            }
        }

        public DateTime Maximum
        {
            get { return maximum; }
            set
            {
                // Mirror of Minimum: Minimum is pulled down if needed, and the value is
                // re-clamped.
                maximum = value;
                if (minimum > maximum) minimum = maximum;
                SetValue(this.value);
            }
        }

        public DateTime Value
        {
            get { return value; }
            set { SetValue(value); }
        }

        public DateTime SegmentStart
        {
            get { return segmentStart; }
            // Segment bounds are neither clamped nor ordered; OnPaint still draws at least 1 px
            // when the end lies before the start.
            set { segmentStart = value; Invalidate(); }
        }

        public DateTime SegmentEnd
        {
            get { return segmentEnd; }
            set { segmentEnd = value; Invalidate(); }
        }

        public TimeSpan SmallChange
        {
            get { return smallChange; }
            // Step of the arrow keys; LargeChange is the step of PageUp and PageDown.
            set { smallChange = value; }
        }

        public TimeSpan LargeChange
        {
            get { return largeChange; }
            set { largeChange = value; }
        }

        public TimeSpan TickFrequency
        {
            get { return tickFrequency; }
            // A zero or negative frequency turns the ticks off.
            set { tickFrequency = value; Invalidate(); }
        }

        public DateFormatEnum Format
        {
            get { return format; }
            set { format = value; Invalidate(); }
        }

        public string CustomFormat
        {
            get { return customFormat; }
            set { customFormat = value; Invalidate(); }
        }

        public Color SegmentColor
        {
            get { return segmentColor; }
            set { segmentColor = value; Invalidate(); }
        }

        /// <summary>
        /// Lets the user drag the segment's end with the right mouse button.
        /// </summary>
        public bool AllowSlidingMaximum
        {
            get { return allowSlidingMaximum; }
            set { allowSlidingMaximum = value; }
        }

        public bool ShowSegment
        {
            get { return showSegment; }
            set { showSegment = value; Invalidate(); }
        }

        /// <summary>
        /// Labels show the time elapsed since Minimum instead of the date.
        /// </summary>
        public bool ShowLabelsAsDuration
        {
            get { return showLabelsAsDuration; }
            set { showLabelsAsDuration = value; Invalidate(); }
        }

        public bool ShowMinimumLabel
        {
            get { return showMinimumLabel; }
            set { showMinimumLabel = value; Invalidate(); }
        }

        public bool ShowMaximumLabel
        {
            get { return showMaximumLabel; }
            set { showMaximumLabel = value; Invalidate(); }
        }

        public bool ShowValueLabel
        {
            get { return showValueLabel; }
            set { showValueLabel = value; Invalidate(); }
        }
        #endregion

        #region ISupportInitialize
        public void BeginInit()
        {
            // While initializing, properties can be set in any order, for example Value before
            // Minimum, without being clamped early.
            initializing = true;
        }

        public void EndInit()
        {
            initializing = false;
            // Clamps the stored value once; ValueChanged fires only if this clamping moved it.
            SetValue(value);
        }
        #endregion

        private void SetValue(DateTime newValue)
        {
            if (!initializing)
            {
                // Setters keep minimum <= maximum, so the two clamps cannot conflict.
                if (newValue < minimum) newValue = minimum;
                if (newValue > maximum) newValue = maximum;
            }
            // changed is taken before assigning; the repaint happens even when the value is
            // unchanged.
            bool changed = newValue != value;
            value = newValue;
            Invalidate();
            if (changed && !initializing && ValueChanged != null)
                ValueChanged(this, EventArgs.Empty);
        }

        private int TrackWidth
        {
            // At least 1, so FromX never divides by zero; with Width 10 the track is 1 px.
            get { return System.Math.Max(1, Width - 2 * MARGIN); }
        }

        private int ToX(DateTime time)
        {
            double range = (maximum - minimum).TotalSeconds;
            // An empty range puts every time at the left margin instead of dividing by zero.
            if (range <= 0) return MARGIN;
            // Example: Width 112 gives a 100 px track; with a one-day range, 6 h after Minimum is
            // 0.25 × 100 = 25, so x = 31. Times outside the range land outside the track, and the
            // cast truncates.
            return MARGIN + (int)((time - minimum).TotalSeconds / range * TrackWidth);
        }

        private DateTime FromX(int x)
        {
            double range = (maximum - minimum).TotalSeconds;
            // Example: x = 31 on a 100 px track gives (31 − 6) / 100 = 0.25, so Minimum + 6 h.
            // Clicks beyond either end clamp to 0 or 1.
            double part = System.Math.Min(1.0, System.Math.Max(0.0, (x - MARGIN) / (double)TrackWidth));
            return minimum.AddSeconds(range * part);
        }

        private string Label(DateTime time)
        {
            // hh is the hours part of the span, so days are dropped: 1 day 2 h prints 02:00:00.
            if (showLabelsAsDuration)
                return (time - minimum).ToString(@"hh\:mm\:ss");
            // Standard .NET date format strings; any value not listed, ShortDateShortTime
            // included, uses "g".
            switch (format)
            {
                case DateFormatEnum.Custom: return time.ToString(customFormat);
                case DateFormatEnum.LongDateNoTime: return time.ToString("D");
                case DateFormatEnum.LongDateShortTime: return time.ToString("f");
                case DateFormatEnum.LongDateLongTime: return time.ToString("F");
                case DateFormatEnum.ShortDateNoTime: return time.ToString("d");
                case DateFormatEnum.ShortDateLongTime: return time.ToString("G");
                case DateFormatEnum.NoDateLongTime: return time.ToString("T");
                case DateFormatEnum.NoDateShortTime: return time.ToString("t");
                default: return time.ToString("g");
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            // The track is 4 px tall, centred 10 px from the top; the segment is 6 px, the thumb
            // 12 px, and labels start at y = 19.
            int trackY = 10;
            g.FillRectangle(SystemBrushes.ControlDark, MARGIN, trackY - 2, TrackWidth, 4);
            if (showSegment)
            {
                using (Brush b = new SolidBrush(segmentColor))
                    g.FillRectangle(b, ToX(segmentStart), trackY - 3, System.Math.Max(1, ToX(segmentEnd) - ToX(segmentStart)), 6);
            }
            double range = (maximum - minimum).TotalSeconds;
            // Ticks are drawn only when there are at most 200 intervals: one day at hourly ticks
            // gives 24, while one-second ticks would give 86400 and are skipped.
            if (tickFrequency.TotalSeconds > 0 && range / tickFrequency.TotalSeconds <= 200)
            {
                for (DateTime t = minimum; t <= maximum; t = t.Add(tickFrequency))
                    g.DrawLine(SystemPens.ControlDarkDark, ToX(t), trackY + 4, ToX(t), trackY + 7);
            }
            int thumbX = ToX(value);
            // The thumb is centred on the value's x.
            g.FillRectangle(SystemBrushes.Highlight, thumbX - THUMB_WIDTH / 2, trackY - 6, THUMB_WIDTH, 12);
            int labelY = trackY + 9;
            if (showMinimumLabel)
                g.DrawString(Label(minimum), Font, SystemBrushes.ControlText, 0, labelY);
            if (showMaximumLabel)
            {
                string s = Label(maximum);
                g.DrawString(s, Font, SystemBrushes.ControlText, Width - g.MeasureString(s, Font).Width, labelY);
            }
            if (showValueLabel)
            {
                string s = Label(value);
                g.DrawString(s, Font, SystemBrushes.ControlText, (Width - g.MeasureString(s, Font).Width) / 2, labelY);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Taking focus lets the arrow keys reach OnKeyDown after a click.
            Focus();
            // A right click does nothing unless both flags are on; a left click jumps the value to
            // the clicked point at once.
            if (e.Button == MouseButtons.Right && allowSlidingMaximum && showSegment)
            {
                draggingSegmentEnd = true;
                // Set through the property so the change repaints; the end may move before
                // SegmentStart.
                SegmentEnd = FromX(e.X);
            }
            else if (e.Button == MouseButtons.Left)
            {
                dragging = true;
                SetValue(FromX(e.X));
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Updates whichever drag was started on mouse down.
            if (dragging)
                SetValue(FromX(e.X));
            else if (draggingSegmentEnd)
                SegmentEnd = FromX(e.X);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Releasing any button ends both drags.
            dragging = false;
            draggingSegmentEnd = false;
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // Left and Right would otherwise move focus to another control instead of reaching
            // OnKeyDown.
            return keyData == Keys.Left || keyData == Keys.Right || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            switch (e.KeyCode)
            {
                // SetValue clamps each step: at Maximum, Right leaves the value unchanged and
                // raises no event.
                case Keys.Left: SetValue(value - smallChange); break;
                case Keys.Right: SetValue(value + smallChange); break;
                // PageDown steps back and PageUp forward, each by LargeChange.
                case Keys.PageDown: SetValue(value - largeChange); break;
                case Keys.PageUp: SetValue(value + largeChange); break;
                case Keys.Home: SetValue(minimum); break;
                case Keys.End: SetValue(maximum); break;
            }
        }
    }
}
