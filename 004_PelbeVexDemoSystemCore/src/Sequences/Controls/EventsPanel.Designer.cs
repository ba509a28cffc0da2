using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using PelbeVex.DemoSystem.Core.Controllers;
using PelbeVex.DemoSystem.Core.Animators;

namespace PelbeVex.DemoSystem.Core.Sequences.Controls
{
	public partial class EventsPanel : System.Windows.Forms.UserControl
	{
		///<summary> 
		///Required designer variable.
		///</summary>
		private System.ComponentModel.IContainer components = null;

		///<summary> 
		///Clean up any resources being used.
		///</summary>
		///<param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose (bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose ();
			base.Dispose (disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent ()
		{
			this.SuspendLayout ();
			// 
			// IntervalsPanel
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoScroll = true;
			this.Name = "IntervalsPanel";
			this.Size = new System.Drawing.Size (494, 305);
			this.ResumeLayout (false);

		}

		#endregion
		
		public enum EventMouseOpTypes{
			None, 
			Change,
		}
		
		
		private Color ROW_ODD_COLOR = Color.Honeydew;
		private Color ROW_EVEN_COLOR = Color.Ivory;
		private Color SELECTED_EVENT = Color.Violet;
		private Color NORMAL_EVENT = Color.AntiqueWhite;
		
		private const int ROW_HEIGHT = 25;
		private const int MAX_ROWS = 25;
		
		private const int SIZE_MOUSE_BORDER = 10;
		
		private EventsRow[] eventsRows;

		private EventControl selectedEventControl;
		
		protected EventMouseOpTypes currentMouseOp;
		
		private float panelScale = 25f;
		private int panelWidth;
		
		public EventsPanel ()
		{
			

			InitializeComponent ();
			
			eventsRows = new EventsRow[MAX_ROWS];
			for (int i=0;i<MAX_ROWS;i++) {
				EventsRow er = new EventsRow();
				er.Top = (i)*ROW_HEIGHT;
				er.Height = ROW_HEIGHT;
				er.Width = this.ClientSize.Width;
				this.Controls.Add(er);
				eventsRows[i] = er;
				
				if (i%2 == 0) er.BackColor = ROW_ODD_COLOR;
				else er.BackColor = ROW_EVEN_COLOR;
			}
			
		}
		
		
		#region MouseHandling
		private void ic_MouseUp (object sender, MouseEventArgs e){
			EventControl evnt = (EventControl) sender;
			
			currentMouseOp = EventMouseOpTypes.None;
			
			
		}
		private void ic_MouseMove (object sender, MouseEventArgs e){
			if (currentMouseOp != EventMouseOpTypes.None){
				EventControl evnt = (EventControl) sender;
				EventsRow er = (EventsRow) evnt.Parent;
				
				int screenX = e.X + evnt.Left;
				int screenY = e.Y + er.Top;
				HandleMouseMove(screenX, screenY);
			}
		}
		
		private void ic_MouseDown (object sender, MouseEventArgs e){
			EventControl evnt = (EventControl) sender;
			EventsRow er = (EventsRow) evnt.Parent;

			int screenX = e.X + evnt.Left;
			int screenY = e.Y + er.Top;
			
			HandleMouseDown(evnt, screenX, screenY);
		}
		protected void HandleMouseDown(EventControl ec, int MouseXPosition, int MouseYPosition) {
			if (selectedEventControl != ec){
				if (selectedEventControl != null) {
					selectedEventControl.BackColor = NORMAL_EVENT;
				}
				selectedEventControl = ec;
				selectedEventControl.BackColor = SELECTED_EVENT;
				if (EventSelected != null)
					EventSelected(ec);
			}

			if (ec.Left < MouseXPosition && ec.Left+SIZE_MOUSE_BORDER > MouseXPosition) { 
				currentMouseOp = EventMouseOpTypes.Change;
			}
			else
				currentMouseOp = EventMouseOpTypes.None;

		}
		private void HandleMouseMove (int screenX, int screenY)
		{
			int diff = 0;

			switch (currentMouseOp) {
				case EventMouseOpTypes.Change:
					diff = screenX- selectedEventControl.Left;
					selectedEventControl.Left += diff;
					if (selectedEventControl.Left < 0) selectedEventControl.Left = 0;
					selectedEventControl.UpdateAnimatorControllerSize ();
					break;
			}
		}
		
		
		#endregion
		
		public EventControl SelectedEventControl {
			get { return selectedEventControl; }
		}
		
		public int PanelWidth {

			get { return panelWidth;}

			set { 
				this.panelWidth = value;
				foreach (Control c in this.Controls) {
					if (c is EventsRow) {
						c.Width = value;
					}
				}
				
			}
		}
		
		#region Events
		public event AnimatorSelectedDelegate EventSelected;
		#endregion
		
		/// <summary>
		/// USED TO DECIDE HOW BIG OR SMALL ARE THE INTERVALS
		/// </summary>
		public float PanelScale {
			get { return panelScale; }

			set {
				panelScale = value;
				UpdateControlsUponScale();
			}
				
		}
		#region Public Methods

		#region EventHandling

		private void UpdateControlsUponScale() {
			foreach (Control c in this.Controls) {
				if (c is EventsRow) {
					((EventsRow)c).PanelScale = panelScale;
				}
			}
		}

		#endregion

		#region EventContorl

		
		/// <summary>
		/// Message to create a new EventControl in the first free row
		/// </summary>
		/// <param name="animCtrl">Animation Controller with the event prepared for loading</param>
		/// <param name="defaultTime">Time the new event starts at</param>
		/// <returns></returns>
		public EventControl AddNewEventControl (AnimatorController animCtrl, float defaultTime)
		{
			animCtrl.Row = GetFreeRow ();
			//	set the new event to the default time
			((PelbeVex.DemoSystem.Core.Animators.Event)animCtrl.Animator).Time = defaultTime;
			return LoadEventControl (animCtrl);
		}
		
		/// <summary>
		/// This method will load an event control into the row of the controller
		/// </summary>
		/// <returns>The event control.</returns>
		/// <param name="animCtrl">Animation controller.</param>
		public EventControl LoadEventControl(AnimatorController animCtrl) {			
			EventsRow er = eventsRows[animCtrl.Row];
			EventControl ec = new EventControl(animCtrl);
			er.Controls.Add(ec);
			
			ec.Top = 0;
			ec.Left = 0;
			ec.Width = er.Width;
			
			//	events cannot shrink but grow horizontally
			ec.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			ec.PanelScale = panelScale;
			ec.MouseDown +=new MouseEventHandler(ic_MouseDown);
			ec.MouseMove +=new MouseEventHandler(ic_MouseMove);
			ec.MouseUp +=new MouseEventHandler(ic_MouseUp);
			
			ec.BackColor = NORMAL_EVENT;
			
			return ec;
			
		}

		/// <summary>
		/// This method buscates in all the row panels the first 
		/// it finds that doesn't contain any animation controller,
		/// or, when every row holds one, the first holding the fewest
		/// </summary>
		/// <returns>The free row.</returns>
		private int GetFreeRow()
		{
			int index = -1;
			int fewest = int.MaxValue;
			
			for (int i=0; i < Controls.Count; i++) {
				Control c = Controls[i];
				//	it came in the list as the EventsRow
				if (c is EventsRow) {
					EventsRow er = c as EventsRow;
					//	now look for possible out of duty rows
					if (er.Controls.Count < fewest)
					{
						index = i;
						fewest = er.Controls.Count;
					}
				}
			}
			return index;
		}
		
		public void RemoveEventControl(EventControl evnt){
			EventsRow r = (EventsRow)evnt.Parent;
			r.Controls.Remove(evnt);
			if (selectedEventControl == evnt)
				selectedEventControl = null;
			evnt.Dispose ();
		}
		#endregion
		
		public void DeselectEvent() {
			//	remove highlighting
			if (selectedEventControl!=null) {
				selectedEventControl.BackColor = NORMAL_EVENT;
				
				selectedEventControl = null;
			}

			
		}
		#endregion
	}
}
