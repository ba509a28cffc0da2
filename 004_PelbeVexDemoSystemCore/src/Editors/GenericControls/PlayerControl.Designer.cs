using System.Drawing;
namespace PelbeVex.DemoSystem.Core.Editors.GenericControls
{
	partial class PlayerControl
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
			this.btnRepeat = new System.Windows.Forms.PictureBox ();
			this.btnForward = new System.Windows.Forms.PictureBox ();
			this.btnStop = new System.Windows.Forms.PictureBox ();
			this.btnRewind = new System.Windows.Forms.PictureBox ();
			this.btnPlay = new System.Windows.Forms.PictureBox ();
			this.slider = new PelbeVex.DemoSystem.Core.Editors.GenericControls.TimeSlider ();
			((System.ComponentModel.ISupportInitialize)(this.btnRepeat)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this.btnForward)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this.btnStop)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this.btnRewind)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this.btnPlay)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this.slider)).BeginInit ();
			this.SuspendLayout ();
			this.btnRepeat.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnRepeat.Image = ((System.Drawing.Image)(Properties.Resources.control_repeat));
			this.btnRepeat.Location = new System.Drawing.Point (531, 7);
			this.btnRepeat.Name = "btnRepeat";
			this.btnRepeat.Size = new System.Drawing.Size (30, 27);
			this.btnRepeat.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.btnRepeat.TabIndex = 5;
			this.btnRepeat.TabStop = false;
			this.btnRepeat.Click += new System.EventHandler (this.btnRepeat_Click);
			this.btnForward.Image = ((System.Drawing.Image)(Properties.Resources.control_fastforward_blue));
			this.btnForward.Location = new System.Drawing.Point (108, 6);
			this.btnForward.Name = "btnForward";
			this.btnForward.Size = new System.Drawing.Size (30, 28);
			this.btnForward.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.btnForward.TabIndex = 4;
			this.btnForward.TabStop = false;
			this.btnForward.MouseDown += new System.Windows.Forms.MouseEventHandler (this.btnForward_MouseDown);
			this.btnForward.MouseUp += new System.Windows.Forms.MouseEventHandler (this.btnForward_MouseUp);
			this.btnStop.Image = ((System.Drawing.Image)(Properties.Resources.control_stop_blue));
			this.btnStop.Location = new System.Drawing.Point (72, 6);
			this.btnStop.Name = "btnStop";
			this.btnStop.Size = new System.Drawing.Size (30, 28);
			this.btnStop.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.btnStop.TabIndex = 3;
			this.btnStop.TabStop = false;
			this.btnStop.MouseDown += new System.Windows.Forms.MouseEventHandler (this.btnStop_MouseDown);
			this.btnStop.MouseUp += new System.Windows.Forms.MouseEventHandler (this.btnStop_MouseUp);
			this.btnRewind.Image = ((System.Drawing.Image)(Properties.Resources.control_rewind_blue));
			this.btnRewind.Location = new System.Drawing.Point (0, 6);
			this.btnRewind.Name = "btnRewind";
			this.btnRewind.Size = new System.Drawing.Size (30, 28);
			this.btnRewind.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.btnRewind.TabIndex = 2;
			this.btnRewind.TabStop = false;
			this.btnRewind.MouseDown += new System.Windows.Forms.MouseEventHandler (this.btnRewind_MouseDown);
			this.btnRewind.MouseUp += new System.Windows.Forms.MouseEventHandler (this.btnRewind_MouseUp);
			this.btnPlay.Image = ((System.Drawing.Image)(Properties.Resources.control_play_blue));
			this.btnPlay.Location = new System.Drawing.Point (36, 6);
			this.btnPlay.Name = "btnPlay";
			this.btnPlay.Size = new System.Drawing.Size (30, 28);
			this.btnPlay.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.btnPlay.TabIndex = 0;
			this.btnPlay.TabStop = false;
			this.btnPlay.MouseDown += new System.Windows.Forms.MouseEventHandler (this.btnPlay_MouseDown);
			this.btnPlay.MouseUp += new System.Windows.Forms.MouseEventHandler (this.btnPlay_MouseUp);
			this.slider.AllowSlidingMaximum = false;
			this.slider.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.slider.CustomFormat = "MM/dd/yy HH:mm";
			this.slider.Format = PelbeVex.DemoSystem.Core.Editors.GenericControls.DateFormatEnum.Custom;
			this.slider.LargeChange = System.TimeSpan.Parse ("1.00:00:00");
			this.slider.Location = new System.Drawing.Point (144, 0);
			this.slider.Maximum = new System.DateTime (2006, 8, 28, 15, 0, 47, 312);
			this.slider.Minimum = new System.DateTime (2006, 8, 21, 0, 0, 0, 0);
			this.slider.Name = "slider";
			this.slider.SegmentColor = System.Drawing.Color.FromArgb (((int) (((byte) (127)))), ((int) (((byte) (65)))), ((int) (((byte) (105)))), ((int) (((byte) (225)))));
			this.slider.SegmentEnd = new System.DateTime (2006, 8, 21, 4, 13, 0, 0);
			this.slider.SegmentStart = new System.DateTime (2006, 8, 21, 0, 0, 0, 0);
			this.slider.ShowLabelsAsDuration = true;
			this.slider.ShowMaximumLabel = true;
			this.slider.ShowMinimumLabel = true;
			this.slider.ShowSegment = false;
			this.slider.ShowValueLabel = true;
			this.slider.Size = new System.Drawing.Size (381, 42);
			this.slider.SmallChange = System.TimeSpan.Parse ("04:00:00");
			this.slider.TabIndex = 6;
			this.slider.TickFrequency = System.TimeSpan.Parse ("1.00:00:00");
			this.slider.Value = new System.DateTime (2006, 8, 21, 0, 0, 0, 0);
			this.slider.ValueChanged += new System.EventHandler (this.slider_ValueChanged);
			this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add (this.slider);
			this.Controls.Add (this.btnRepeat);
			this.Controls.Add (this.btnForward);
			this.Controls.Add (this.btnStop);
			this.Controls.Add (this.btnRewind);
			this.Controls.Add (this.btnPlay);
			this.Name = "PlayerControl";
			this.Size = new System.Drawing.Size (561, 40);
			this.Load += new System.EventHandler (this.PlayerControl_Load);
			((System.ComponentModel.ISupportInitialize)(this.btnRepeat)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this.btnForward)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this.btnStop)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this.btnRewind)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this.btnPlay)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this.slider)).EndInit ();
			this.ResumeLayout (false);
			this.PerformLayout ();

		}

		#endregion

		private System.Windows.Forms.PictureBox btnRepeat;
		private System.Windows.Forms.PictureBox btnForward;
		private System.Windows.Forms.PictureBox btnStop;
		private System.Windows.Forms.PictureBox btnRewind;
		private System.Windows.Forms.PictureBox btnPlay;
		private PelbeVex.DemoSystem.Core.Editors.GenericControls.TimeSlider slider;

	}
}
