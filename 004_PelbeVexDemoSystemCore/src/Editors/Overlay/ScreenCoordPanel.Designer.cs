using System;
using System.Windows.Forms;

namespace PelbeVex.DemoSystem.Core.Editors.Overlay
{
	partial class ScreenCoordPanel
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.picOverlay = new System.Windows.Forms.PictureBox();
			this.lblTopLeft = new System.Windows.Forms.Label();
			this.lblBottomRight = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.picOverlay)).BeginInit();
			this.SuspendLayout();
			// 
			// picOverlay
			// 
			this.picOverlay.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.picOverlay.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.picOverlay.InitialImage = null;
			this.picOverlay.Location = new System.Drawing.Point(57, 48);
			this.picOverlay.Name = "picOverlay";
			this.picOverlay.Size = new System.Drawing.Size(96, 96);
			this.picOverlay.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picOverlay.TabIndex = 0;
			this.picOverlay.TabStop = false;
			this.picOverlay.Click += new System.EventHandler(this.picOverlay_Click);
			this.picOverlay.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picOverlay_MouseMove);
			// 
			// lblTopLeft
			// 
			this.lblTopLeft.AllowDrop = true;
			this.lblTopLeft.AutoSize = true;
			this.lblTopLeft.BackColor = System.Drawing.Color.Transparent;
			this.lblTopLeft.Location = new System.Drawing.Point(37, 48);
			this.lblTopLeft.Name = "lblTopLeft";
			this.lblTopLeft.Size = new System.Drawing.Size(13, 13);
			this.lblTopLeft.TabIndex = 1;
			this.lblTopLeft.Text = "+";
			this.lblTopLeft.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			this.lblTopLeft.Click += new System.EventHandler(this.lblTopLeft_Click);
			this.lblTopLeft.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblTopLeft_MouseMove);
			// 
			// lblBottomRight
			// 
			this.lblBottomRight.AllowDrop = true;
			this.lblBottomRight.AutoSize = true;
			this.lblBottomRight.BackColor = System.Drawing.Color.Transparent;
			this.lblBottomRight.Location = new System.Drawing.Point(318, 220);
			this.lblBottomRight.Name = "lblBottomRight";
			this.lblBottomRight.Size = new System.Drawing.Size(13, 13);
			this.lblBottomRight.TabIndex = 2;
			this.lblBottomRight.Text = "+";
			this.lblBottomRight.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblBottomRight.Click += new System.EventHandler(this.lblBottomRight_Click);
			this.lblBottomRight.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblBottomRight_MouseMove);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(318, 11);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(35, 13);
			this.label1.TabIndex = 3;
			this.label1.Text = "label1";
			// 
			// ScreenCoordPanel
			// 
			this.AllowDrop = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Blue;
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lblBottomRight);
			this.Controls.Add(this.lblTopLeft);
			this.Controls.Add(this.picOverlay);
			this.DoubleBuffered = true;
			this.Name = "ScreenCoordPanel";
			this.Size = new System.Drawing.Size(400, 300);
			this.Load += new System.EventHandler(this.ScreenCoordPanel_Load);
			this.Click += new System.EventHandler(this.ScreenCoordPanel_Click);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ScreenCoordPanel_MouseMove_1);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ScreenCoordPanel_KeyUp);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ScreenCoordPanel_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.picOverlay)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		public PictureBox picOverlay;
		private Label lblTopLeft;
		private Label lblBottomRight;
		private Label label1;

	}
}
