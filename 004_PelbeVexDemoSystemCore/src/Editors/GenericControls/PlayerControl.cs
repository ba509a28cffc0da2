/*
 * Wraps a time slider and picture-box buttons into a player bar that tracks play, pause and repeat
 * state and reports user actions to its host through events. Each button swaps to a pressed image
 * on mouse-down and back to its blue image on mouse-up, where the action runs. The slider works in
 * seconds relative to its Minimum, which the Duration setter places at midnight of the current
 * day. Positions are read and written through Time, Rewind and Forward.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PelbeVex.DemoSystem.Core.Editors.GenericControls{
	///<summary>
	///	This control represents the media player controls to play a given animation
	///</summary>
	public partial class PlayerControl : NestedUserControl {
		
		#region Private Members

		/// <summary>
		/// Changed by the play button, by Stop's mouse-down and by Play, Pause and Stop;
		/// SetPlayPauseImage reads it to choose the play or pause icon.
		/// </summary>
		private bool playing;
		/// <summary>
		/// Has no public setter, so only btnRepeat_Click changes it.
		/// </summary>
		private bool repeat;
		private float duration;
		
		private bool showRepeatControl;
		#endregion
		
		#region Public Constructor
		
		public PlayerControl(){
			InitializeComponent ();
			
		}

		#endregion

		#region Event Handlers

		private void PlayerControl_Load (object sender, EventArgs e){
		}

		private void btnRepeat_Click (object sender, EventArgs e){
			repeat = !repeat;
			if (repeat)
				btnRepeat.Image = Properties.Resources.control_repeat_blue;
			else
				btnRepeat.Image = Properties.Resources.control_repeat; 
		}
		
		private void btnRewind_MouseDown (object sender, MouseEventArgs e){
			btnRewind.Image = Properties.Resources.control_rewind;
		}
		private void btnRewind_MouseUp (object sender, MouseEventArgs e){
			btnRewind.Image = Properties.Resources.control_rewind_blue;
			Rewind ();
			if (RewindClick != null) RewindClick(this, null);
		}
		/// <summary>
		/// Shows the pressed version of the icon for the current state; mouse-up then flips the
		/// state.
		/// </summary>
		private void btnPlay_MouseDown (object sender, MouseEventArgs e){
			if (playing)
				btnPlay.Image = Properties.Resources.control_pause;
			else
				btnPlay.Image = Properties.Resources.control_play;
		}
		private void btnPlay_MouseUp (object sender, MouseEventArgs e){
			// Toggles before raising an event, so PlayClick fires when playback starts and
			// PauseClick when it pauses.
			playing = !playing;
			
			SetPlayPauseImage ();
			if (playing && PlayClick!=null) PlayClick(this, null);
			if (!playing && PauseClick!=null) PauseClick(this, null);
		}
		
		private void btnStop_MouseDown (object sender, MouseEventArgs e){
			btnStop.Image = Properties.Resources.control_stop;
			// Playback is cleared on press, so the play icon resets before mouse-up calls Stop and
			// raises StopClick.
			playing = false;
			btnPlay.Image = Properties.Resources.control_play_blue;
		}

		private void btnStop_MouseUp (object sender, MouseEventArgs e){
			btnStop.Image = Properties.Resources.control_stop_blue;
			Stop ();
			if (StopClick != null) StopClick(this, null);
		}

		private void btnForward_MouseDown (object sender, MouseEventArgs e){
			btnForward.Image = Properties.Resources.control_fastforward;
		}

		private void btnForward_MouseUp (object sender, MouseEventArgs e){
			btnForward.Image = Properties.Resources.control_fastforward_blue;
			Forward ();
			
			if (ForwardClick != null) ForwardClick(this, null);
		}
		
		private void slider_ValueChanged (object sender, EventArgs e){
			// Every event from this control passes null instead of an EventArgs instance, so
			// handlers must not read the args.
			if (ChangeTimePosition != null) ChangeTimePosition(this, null);

		}
		
		#endregion

		#region Properties
		public bool Playing{
			get{ return playing;}
		}
		
		public bool ShowSlider {
			get {
				return slider.Visible;
			}
			
			set {
				slider.Visible = value;
			}
		}
		
		public bool Repeat{
			get{ return repeat;}
		}
		
		/// <summary>
		/// This property represents the total time the animation lasts
		/// </summary>
		public float Duration{
			get{ return duration;}
			set{ 
				duration = value;
				// Rebuilds the range on each set, so the Minimum date is the day the value was
				// last set.
				slider.Minimum = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0,0,0);
				slider.SegmentStart = slider.Minimum;
				
				DateTime maximum = slider.Minimum;
				// Example with 5400 seconds: 1.5 hours rounds away from zero to 2, hour becomes
				// 7200, the minute step adds -30 minutes, minute becomes -1800 and the seconds
				// step adds 0. Maximum ends 5400 seconds after Minimum because later steps correct
				// any rounding overshoot.
				maximum = maximum.AddHours (
					System.Math.Round (duration/3600.0f,0, MidpointRounding.AwayFromZero)				
					);

				float hour = (float)(maximum - slider.Minimum).TotalSeconds;
				maximum = maximum.AddMinutes (
					System.Math.Round((duration - hour)/60.0f, 0, MidpointRounding.AwayFromZero)				
					);

				float minute = (float)(maximum - slider.Minimum).TotalSeconds - hour;
				maximum = maximum.AddSeconds (
					duration-hour-minute			
					);

				slider.Maximum = maximum;
				slider.SegmentEnd = maximum;
				// Setting a duration always rewinds the position to the start.
				slider.Value = slider.Minimum;
				
			}
		}
		
		/// <summary>
		/// SHORTCUT TO THE TIME POSITION
		/// </summary>
		public float Time{
			get{ return (float)(slider.Value - slider.Minimum).TotalSeconds;}
			set{ 
				// Zero and negative values are ignored, so moving back to the start needs Rewind.
				if (value>0) slider.Value = slider.Minimum.AddSeconds (value);
			}
		}
		
		public bool ShowRepeatControl
		{
			get{ return showRepeatControl;}
			set{ 
				showRepeatControl = value;
				btnRepeat.Visible = value;
			}
		}
		#endregion
		
		#region Public Events
		public event EventHandler PlayClick;
		public event EventHandler PauseClick;
		public event EventHandler StopClick;
		public event EventHandler RewindClick;
		public event EventHandler ForwardClick;
		public event EventHandler ChangeTimePosition;
		#endregion

		#region Public Methods
		/// <summary>
		/// Play, Pause and Stop only update the state and icon without raising any click event.
		/// Stop leaves the slider position unchanged.
		/// </summary>
		public void Play() {
			playing = true;
			SetPlayPauseImage ();
		}
		
		public void Pause() {
			playing = false;
			SetPlayPauseImage();
		}

		public void Stop() {
			playing = false;
			SetPlayPauseImage ();

		}
		
		public void Rewind() {
			slider.Value = slider.Minimum;
		}

		public void Forward() {
			slider.Value = slider.Maximum;
		}
		#endregion
		
		#region Private Methods
		private void SetPlayPauseImage() {
			if (playing)
				btnPlay.Image = Properties.Resources.control_pause_blue;
			else
				btnPlay.Image = Properties.Resources.control_play_blue;

		}
		#endregion
	}
}
