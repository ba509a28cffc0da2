using System.Windows.Forms;

namespace PelbeVex.DemoSystem.Core.Sequences.Controls
{
    /// <summary>
    /// One row of the events panel; holds EventControls and passes the scale on to them.
    /// </summary>
    public class EventsRow : Panel
    {
        private float panelScale = 25f;

        public float PanelScale
        {
            get { return panelScale; }
            set
            {
                panelScale = value;
                foreach (Control c in Controls)
                {
                    if (c is EventControl)
                        ((EventControl)c).PanelScale = value;
                }
            }
        }
    }
}
