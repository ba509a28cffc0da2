using System;
using System.Windows.Forms;


namespace PelbeVex.DemoSystem.Core.Editors.GenericControls.ProjectionView
{
    /// <summary>
    /// EventArgs that en el mouse down and up de ProjectionView
    /// </summary>
    public class MouseProjectionEventArgs:MouseEventArgs
    {
        /// <summary>
        /// Cursor To Show
        /// </summary>
        private Cursor cursor;

        /// <summary>
        /// Keys that were press
        /// </summary>
        private Keys keys;

        public Keys Keys
        {
            get { return keys; }
            set { keys = value; }
        }

        /// <summary>
        /// Get or Set the Cursor
        /// </summary>
        public Cursor Cursor
        {
            get { return cursor; }
            set { cursor = value; }
        }

        /// <summary>
        /// Copies button, clicks, position and delta from an existing mouse event and adds the
        /// cursor.
        /// </summary>
        public MouseProjectionEventArgs(MouseEventArgs mea,Cursor cursor)
            :this(mea.Button,mea.Clicks,mea.X,mea.Y,mea.Delta,cursor)
        {
           

        }

        public MouseProjectionEventArgs(MouseButtons buttons, int clicks, int x, int y, int delta, Cursor cursor):
            this(buttons, clicks, x, y, delta)
        {
            this.cursor = cursor;

        }

        /// <summary>
        /// Cursor stays null here. No constructor sets Keys, so it reads Keys.None until assigned.
        /// </summary>
        public MouseProjectionEventArgs(MouseButtons buttons, int clicks, int x, int y, int delta)
            : base( buttons, clicks, x, y, delta)
        {
        }

    }
}
