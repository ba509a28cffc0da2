using System.Windows.Forms;

namespace PelbeVex.DemoSystem.Core.Sequences.Controls
{
    /// <summary>
    /// One row of the intervals panel; holds IntervalControls and passes the scale on to them.
    /// </summary>
    public class IntervalsRow : Panel
    {
        private float panelScale = 25;

        public float PanelScale
        {
            get { return panelScale; }
            set
            {
                panelScale = value;
                foreach (Control c in Controls)
                {
                    if (c is IntervalControl)
                        ((IntervalControl)c).PanelScale = value;
                }
            }
        }
    }
}
