using System.Drawing;
using System.Windows.Forms;
using PelbeVex.DemoSystem.Core.Controllers;
using PelbeVex.DemoSystem.Core.Animators;

namespace PelbeVex.DemoSystem.Core.Sequences.Controls
{
    //Control que representa un evento en el NLE.
    public class EventControl : Control
    {
        private const int NAME_LEFT_SEP = 10;
        private const int SIZE_HEIGHT = 25;

        private float panelScale = 25f;
        private AnimatorController animatorController;

        public EventControl(AnimatorController animCtrl)
        {
            Height = SIZE_HEIGHT;
            // Not focused by a click, so its auto-scrolling panel doesn't scroll it into view.
            SetStyle(ControlStyles.Selectable, false);
            animatorController = animCtrl;
        }

        public AnimatorController AnimatorController
        {
            get { return animatorController; }
        }

        /// <summary>
        /// Pixels per second: the left edge is the event's time times the scale.
        /// </summary>
        public float PanelScale
        {
            get { return panelScale; }
            set
            {
                panelScale = value;
                this.Left = (int)(((Event)animatorController.Animator).Time * panelScale);
            }
        }

        public void UpdateAnimatorControllerSize()
        {
            ((Event)animatorController.Animator).Time = Left / panelScale;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            float yPos = (this.Height - Font.Height) / 2;
            e.Graphics.DrawLine(Pens.Black, 0, 0, 0, Height);
            e.Graphics.DrawString(animatorController.AnimatorName, this.Font, Brushes.Black, NAME_LEFT_SEP, yPos);
        }
    }
}
