/*
 * Press-and-hold buttons and a keyboard-capturing radio button keep one 14-slot flag array,
 * indexed by the UserKeyIds values, that describes which camera motions are active. Each mouse
 * down/up, key down/up or click sets or clears its slot and passes that same array instance to
 * every handler subscribed to UserClick. The static HandlePreviewCamera reads such an array and
 * moves or turns the scene manager's named camera by one fixed step per call, so continuous motion
 * needs it to be called repeatedly while flags stay set. Center and Reset are true only while
 * subscribers run, so a subscriber must act on them or copy them during the call.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using OgreDotNet;
using Math3D;

namespace PelbeVex.DemoSystem.Core.Editors.GenericControls
{
	/// <summary>
	/// User control to control the preview camera
	/// </summary>
	public class PreviewCameraControl : NestedUserControl
	{
		/// <summary>
		/// Provides keys flags
		/// </summary>
		public class UserKeyIds
		{
			/// <summary>
			/// Left key index
			/// </summary>
			public static int MoveLeft = 0;
			/// <summary>
			/// Right key index
			/// </summary>
			public static int MoveRight = 1;
			/// <summary>
			/// Up key index
			/// </summary>
			public static int MoveUp = 2;
			/// <summary>
			/// Down key index
			/// </summary>
			public static int MoveDown = 3;
			/// <summary>
			/// Forward key index
			/// </summary>
			public static int MoveFordward = 4;
			/// <summary>
			/// Backward key index
			/// </summary>
			public static int MoveBackward = 5;
			/// <summary>
			/// Pitch up key index
			/// </summary>
			public static int PitchClockwise = 6;
			/// <summary>
			/// Pitch down key index
			/// </summary>
			public static int PitchAntiClockwise = 7;
			/// <summary>
			/// Yaw right key index
			/// </summary>
			public static int YawClockwise = 8;
			/// <summary>
			/// Yaw left key index
			/// </summary>
			public static int YawAntiClockwise = 9;
			/// <summary>
			/// Roll right key index
			/// </summary>
			public static int RollClockwise = 10;
			/// <summary>
			/// Roll left key index
			/// </summary>
			public static int RollAntiClockwise = 11;
			/// <summary>
			/// Center view index
			/// </summary>
			public static int CenterView = 12;
			/// <summary>
			/// Reset view index
			/// </summary>
			public static int ResetView = 13;
		}

		/// <summary>
		/// Distance per HandlePreviewCamera call along the camera's own axes: holding forward over
		/// 10 calls moves 10 × 2.5 = 25 units.
		/// </summary>
		private const float MOVE_SPEED = 2.5f;
		/// <summary>
		/// Degrees per call for pitch, yaw and roll: a yaw key held over 10 calls turns 10 × 0.5 =
		/// 5 degrees.
		/// </summary>
		private const float ROTATE_SPEED = 0.5f;

		#region Controls

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btLookUp;
		private System.Windows.Forms.Button btLookLeft;
		private System.Windows.Forms.Button btLookRight;
		private System.Windows.Forms.Button btLookDown;
		private System.Windows.Forms.Button btMoveUp;
		private System.Windows.Forms.Button btMoveDown;
		private System.Windows.Forms.Button btMoveLeft;
		private System.Windows.Forms.Button btMoveRight;
		private System.Windows.Forms.Button btReset;
		private System.Windows.Forms.Button btCenter;
		private Button btMoveFw;
		private Button btMoveBk;
		private Button btLookAClock;
		private Button btLookClock;
		private RadioButton rbKeyCatcher;

		#endregion

		/// <summary>
		/// Delegate to manage key updates
		/// </summary>
		public delegate void UserKeyPress( bool[] KeyFlags );

		/// <summary>
		/// Init flags
		/// </summary>
		public bool[] EmptyKeyFlags
		{
			// Each read builds a new array, so a caller gets an independent all-false set of 14
			// slots covering indices 0 to 13 of UserKeyIds.
			get
			{
				bool[] flags = new bool[14];

				for( int i=0; i<14; i++ )
				{
					flags[i] = false;
				}

				return flags;
			}
		}

		/// <summary>
		/// Ctor
		/// </summary>
		public PreviewCameraControl()
		{
			InitializeComponent();

			// Every handler indexes keyFlags without a null check, so it must be allocated here
			// before any event can arrive.
			keyFlags = EmptyKeyFlags;
		}

		/// <summary>
		/// Dispose control
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btLookUp = new System.Windows.Forms.Button();
			this.btLookLeft = new System.Windows.Forms.Button();
			this.btLookRight = new System.Windows.Forms.Button();
			this.btLookDown = new System.Windows.Forms.Button();
			this.btMoveUp = new System.Windows.Forms.Button();
			this.btMoveDown = new System.Windows.Forms.Button();
			this.btMoveLeft = new System.Windows.Forms.Button();
			this.btMoveRight = new System.Windows.Forms.Button();
			this.btReset = new System.Windows.Forms.Button();
			this.btCenter = new System.Windows.Forms.Button();
			this.btMoveFw = new System.Windows.Forms.Button();
			this.btMoveBk = new System.Windows.Forms.Button();
			this.btLookAClock = new System.Windows.Forms.Button();
			this.btLookClock = new System.Windows.Forms.Button();
			this.rbKeyCatcher = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// btLookUp
			// 
			this.btLookUp.Location = new System.Drawing.Point(40, 0);
			this.btLookUp.Name = "btLookUp";
			this.btLookUp.Size = new System.Drawing.Size(40, 37);
			this.btLookUp.TabIndex = 0;
			this.btLookUp.Text = "LUp";
			this.btLookUp.UseVisualStyleBackColor = true;
			this.btLookUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btLookUp_MouseDown);
			this.btLookUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btLookUp_MouseUp);
			// 
			// btLookLeft
			// 
			this.btLookLeft.Location = new System.Drawing.Point(2, 36);
			this.btLookLeft.Name = "btLookLeft";
			this.btLookLeft.Size = new System.Drawing.Size(32, 37);
			this.btLookLeft.TabIndex = 1;
			this.btLookLeft.Text = "LLf";
			this.btLookLeft.UseVisualStyleBackColor = true;
			this.btLookLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btLookLeft_MouseDown);
			this.btLookLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btLookLeft_MouseUp);
			// 
			// btLookRight
			// 
			this.btLookRight.Location = new System.Drawing.Point(86, 36);
			this.btLookRight.Name = "btLookRight";
			this.btLookRight.Size = new System.Drawing.Size(32, 37);
			this.btLookRight.TabIndex = 2;
			this.btLookRight.Text = "LRg";
			this.btLookRight.UseVisualStyleBackColor = true;
			this.btLookRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btLookRight_MouseDown);
			this.btLookRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btLookRight_MouseUp);
			// 
			// btLookDown
			// 
			this.btLookDown.Location = new System.Drawing.Point(40, 71);
			this.btLookDown.Name = "btLookDown";
			this.btLookDown.Size = new System.Drawing.Size(40, 37);
			this.btLookDown.TabIndex = 3;
			this.btLookDown.Text = "LDn";
			this.btLookDown.UseVisualStyleBackColor = true;
			this.btLookDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btLookDown_MouseDown);
			this.btLookDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btLookDown_MouseUp);
			// 
			// btMoveUp
			// 
			this.btMoveUp.Location = new System.Drawing.Point(164, 0);
			this.btMoveUp.Name = "btMoveUp";
			this.btMoveUp.Size = new System.Drawing.Size(40, 37);
			this.btMoveUp.TabIndex = 4;
			this.btMoveUp.Text = "/\\";
			this.btMoveUp.UseVisualStyleBackColor = true;
			this.btMoveUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btMoveUp_MouseDown);
			this.btMoveUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btMoveUp_MouseUp);
			// 
			// btMoveDown
			// 
			this.btMoveDown.Location = new System.Drawing.Point(164, 71);
			this.btMoveDown.Name = "btMoveDown";
			this.btMoveDown.Size = new System.Drawing.Size(40, 37);
			this.btMoveDown.TabIndex = 5;
			this.btMoveDown.Text = "\\/";
			this.btMoveDown.UseVisualStyleBackColor = true;
			this.btMoveDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btMoveDown_MouseDown);
			this.btMoveDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btMoveDown_MouseUp);
			// 
			// btMoveLeft
			// 
			this.btMoveLeft.Location = new System.Drawing.Point(126, 36);
			this.btMoveLeft.Name = "btMoveLeft";
			this.btMoveLeft.Size = new System.Drawing.Size(40, 37);
			this.btMoveLeft.TabIndex = 6;
			this.btMoveLeft.Text = "<";
			this.btMoveLeft.UseVisualStyleBackColor = true;
			this.btMoveLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btMoveLeft_MouseDown);
			this.btMoveLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btMoveLeft_MouseUp);
			// 
			// btMoveRight
			// 
			this.btMoveRight.Location = new System.Drawing.Point(202, 36);
			this.btMoveRight.Name = "btMoveRight";
			this.btMoveRight.Size = new System.Drawing.Size(40, 37);
			this.btMoveRight.TabIndex = 7;
			this.btMoveRight.Text = ">";
			this.btMoveRight.UseVisualStyleBackColor = true;
			this.btMoveRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btMoveRight_MouseDown);
			this.btMoveRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btMoveRight_MouseUp);
			// 
			// btReset
			// 
			this.btReset.Location = new System.Drawing.Point(97, 79);
			this.btReset.Name = "btReset";
			this.btReset.Size = new System.Drawing.Size(50, 29);
			this.btReset.TabIndex = 8;
			this.btReset.Text = "Reset";
			this.btReset.UseVisualStyleBackColor = true;
			this.btReset.Click += new System.EventHandler(this.btReset_Click);
			// 
			// btCenter
			// 
			this.btCenter.Location = new System.Drawing.Point(97, 1);
			this.btCenter.Name = "btCenter";
			this.btCenter.Size = new System.Drawing.Size(50, 29);
			this.btCenter.TabIndex = 9;
			this.btCenter.Text = "Center";
			this.btCenter.UseVisualStyleBackColor = true;
			this.btCenter.Click += new System.EventHandler(this.btCenter_Click);
			// 
			// btMoveFw
			// 
			this.btMoveFw.Location = new System.Drawing.Point(164, 36);
			this.btMoveFw.Name = "btMoveFw";
			this.btMoveFw.Size = new System.Drawing.Size(40, 21);
			this.btMoveFw.TabIndex = 10;
			this.btMoveFw.Text = "/\\";
			this.btMoveFw.UseVisualStyleBackColor = true;
			this.btMoveFw.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btMoveFw_MouseDown);
			this.btMoveFw.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btMoveFw_MouseUp);
			// 
			// btMoveBk
			// 
			this.btMoveBk.Location = new System.Drawing.Point(164, 52);
			this.btMoveBk.Name = "btMoveBk";
			this.btMoveBk.Size = new System.Drawing.Size(40, 21);
			this.btMoveBk.TabIndex = 11;
			this.btMoveBk.Text = "\\/";
			this.btMoveBk.UseVisualStyleBackColor = true;
			this.btMoveBk.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btMoveBk_MouseDown);
			this.btMoveBk.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btMoveBk_MouseUp);
			// 
			// btLookAClock
			// 
			this.btLookAClock.Location = new System.Drawing.Point(31, 36);
			this.btLookAClock.Name = "btLookAClock";
			this.btLookAClock.Size = new System.Drawing.Size(32, 37);
			this.btLookAClock.TabIndex = 12;
			this.btLookAClock.Text = "/";
			this.btLookAClock.UseVisualStyleBackColor = true;
			this.btLookAClock.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btLookAClock_MouseDown);
			this.btLookAClock.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btLookAClock_MouseUp);
			// 
			// btLookClock
			// 
			this.btLookClock.Location = new System.Drawing.Point(58, 36);
			this.btLookClock.Name = "btLookClock";
			this.btLookClock.Size = new System.Drawing.Size(31, 37);
			this.btLookClock.TabIndex = 13;
			this.btLookClock.Text = "/";
			this.btLookClock.UseVisualStyleBackColor = true;
			this.btLookClock.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btLookClock_MouseDown);
			this.btLookClock.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btLookClock_MouseUp);
			// 
			// rbKeyCatcher
			// 
			this.rbKeyCatcher.AutoSize = true;
			this.rbKeyCatcher.Location = new System.Drawing.Point(210, 79);
			this.rbKeyCatcher.Name = "rbKeyCatcher";
			this.rbKeyCatcher.Size = new System.Drawing.Size(38, 17);
			this.rbKeyCatcher.TabIndex = 14;
			this.rbKeyCatcher.TabStop = true;
			this.rbKeyCatcher.Text = "Kb";
			this.rbKeyCatcher.UseVisualStyleBackColor = true;
			this.rbKeyCatcher.Leave += new System.EventHandler(this.rbKeyCatcher_Leave);
			this.rbKeyCatcher.KeyUp += new System.Windows.Forms.KeyEventHandler(this.rbKeyCatcher_KeyUp);
			this.rbKeyCatcher.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rbKeyCatcher_KeyDown);
			// 
			// PreviewCameraControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.rbKeyCatcher);
			this.Controls.Add(this.btLookClock);
			this.Controls.Add(this.btLookAClock);
			this.Controls.Add(this.btMoveBk);
			this.Controls.Add(this.btMoveFw);
			this.Controls.Add(this.btCenter);
			this.Controls.Add(this.btReset);
			this.Controls.Add(this.btMoveRight);
			this.Controls.Add(this.btMoveLeft);
			this.Controls.Add(this.btMoveDown);
			this.Controls.Add(this.btMoveUp);
			this.Controls.Add(this.btLookDown);
			this.Controls.Add(this.btLookRight);
			this.Controls.Add(this.btLookLeft);
			this.Controls.Add(this.btLookUp);
			this.Name = "PreviewCameraControl";
			this.Size = new System.Drawing.Size(245, 111);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Owned by this control and changed in place; because arrays are reference types, a
		/// subscriber that keeps the reference later sees these changes rather than a snapshot.
		/// </summary>
		bool[] keyFlags;

		// Key press event
		private UserKeyPress keyPress;
		/// <summary>
		/// Event fired when a user presses a camera key
		/// </summary>
		public event UserKeyPress UserClick
		{
			// Adding and removing subscribers under lock(this) keeps concurrent subscriptions from
			// losing each other's combined delegates; the raising code reads keyPress without
			// taking this lock.
			add
			{
				lock( this )
				{
					keyPress += value;
				}
			}
			remove
			{
				lock( this )
				{
					keyPress -= value;
				}
			}
		}

		private void btLookUp_MouseDown( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			// The button labelled as looking up sets PitchClockwise, which HandlePreviewCamera
			// applies as a negative rotation about X.
			keyFlags[UserKeyIds.PitchClockwise] = true;

			if( keyPress != null )
			{
				keyPress(keyFlags);
			}
		}

		/// <summary>
		/// Releasing clears the slot and sends again; without this resend the subscriber would keep
		/// the motion running after the button is let go.
		/// </summary>
		private void btLookUp_MouseUp( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			keyFlags[UserKeyIds.PitchClockwise] = false;

			if( keyPress != null )
			{
				keyPress(keyFlags);
			}
		}

		private void btLookDown_MouseDown( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			keyFlags[UserKeyIds.PitchAntiClockwise] = true;

			if( keyPress != null )
			{
				keyPress(keyFlags);
			}
		}

		private void btLookDown_MouseUp( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			keyFlags[UserKeyIds.PitchAntiClockwise] = false;

			if( keyPress != null )
			{
				keyPress(keyFlags);
			}
		}

		private void btLookRight_MouseDown( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			keyFlags[UserKeyIds.YawClockwise] = true;

			if( keyPress != null )
			{
				keyPress(keyFlags);
			}
		}

		private void btLookRight_MouseUp( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			keyFlags[UserKeyIds.YawClockwise] = false;

			if( keyPress != null )
			{
				keyPress(keyFlags);
			}
		}

		private void btLookLeft_MouseDown( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			keyFlags[UserKeyIds.YawAntiClockwise] = true;

			if( keyPress != null )
			{
				keyPress(keyFlags);
			}
		}

		private void btLookLeft_MouseUp( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			keyFlags[UserKeyIds.YawAntiClockwise] = false;

			if( keyPress != null )
			{
				keyPress(keyFlags);
			}
		}

		/// <summary>
		/// The first "/" button sets RollAntiClockwise, which becomes a +0.5 degree turn about Z
		/// per call.
		/// </summary>
		private void btLookAClock_MouseDown( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			keyFlags[UserKeyIds.RollAntiClockwise] = true;

			if( keyPress != null )
			{
				keyPress(keyFlags);
			}
		}

		private void btLookAClock_MouseUp( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			keyFlags[UserKeyIds.RollAntiClockwise] = false;

			if( keyPress != null )
			{
				keyPress(keyFlags);
			}
		}

		private void btLookClock_MouseDown( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			keyFlags[UserKeyIds.RollClockwise] = true;

			if( keyPress != null )
			{
				keyPress(keyFlags);
			}
		}

		private void btLookClock_MouseUp( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			keyFlags[UserKeyIds.RollClockwise] = false;

			if( keyPress != null )
			{
				keyPress(keyFlags);
			}
		}

		private void btMoveUp_MouseDown( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			keyFlags[UserKeyIds.MoveUp] = true;

			if( keyPress != null )
			{
				keyPress(keyFlags);
			}
		}

		private void btMoveUp_MouseUp( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			keyFlags[UserKeyIds.MoveUp] = false;

			if( keyPress != null )
			{
				keyPress(keyFlags);
			}
		}

		private void btMoveRight_MouseDown( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			keyFlags[UserKeyIds.MoveRight] = true;

			if( keyPress != null )
			{
				keyPress(keyFlags);
			}
		}

		private void btMoveRight_MouseUp( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			keyFlags[UserKeyIds.MoveRight] = false;

			if( keyPress != null )
			{
				keyPress(keyFlags);
			}
		}

		private void btMoveDown_MouseDown( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			keyFlags[UserKeyIds.MoveDown] = true;

			if( keyPress != null )
			{
				keyPress(keyFlags);
			}
		}

		private void btMoveDown_MouseUp( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			keyFlags[UserKeyIds.MoveDown] = false;

			if( keyPress != null )
			{
				keyPress(keyFlags);
			}
		}

		private void btMoveLeft_MouseDown( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			keyFlags[UserKeyIds.MoveLeft] = true;

			if( keyPress != null )
			{
				keyPress(keyFlags);
			}
		}

		private void btMoveLeft_MouseUp( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			keyFlags[UserKeyIds.MoveLeft] = false;

			if( keyPress != null )
			{
				keyPress(keyFlags);
			}
		}

		/// <summary>
		/// Forward maps to a negative Z step in MoveRelative, so a held forward button moves the
		/// camera by (0, 0, -2.5) each call.
		/// </summary>
		private void btMoveFw_MouseDown(object sender, MouseEventArgs e)
		{
			keyFlags[UserKeyIds.MoveFordward] = true;

			if (keyPress != null)
			{
				keyPress(keyFlags);
			}
		}

		private void btMoveFw_MouseUp(object sender, MouseEventArgs e)
		{
			keyFlags[UserKeyIds.MoveFordward] = false;

			if (keyPress != null)
			{
				keyPress(keyFlags);
			}
		}

		private void btMoveBk_MouseDown(object sender, MouseEventArgs e)
		{
			keyFlags[UserKeyIds.MoveBackward] = true;

			if (keyPress != null)
			{
				keyPress(keyFlags);
			}
		}

		private void btMoveBk_MouseUp(object sender, MouseEventArgs e)
		{
			keyFlags[UserKeyIds.MoveBackward] = false;

			if (keyPress != null)
			{
				keyPress(keyFlags);
			}
		}

		/// <summary>
		/// Center is raised only for the duration of the synchronous subscriber call and then
		/// cleared, so it acts as a one-shot command rather than a held state.
		/// </summary>
		private void btCenter_Click( object sender, System.EventArgs e )
		{
			keyFlags[UserKeyIds.CenterView] = true;

			if( keyPress != null )
			{
				keyPress(keyFlags);
			} 

			keyFlags[UserKeyIds.CenterView] = false;
		}

		/// <summary>
		/// Same one-shot pattern as Center: subscribers see ResetView true only while they run.
		/// </summary>
		private void btReset_Click( object sender, System.EventArgs e )
		{
			keyFlags[UserKeyIds.ResetView] = true;

			if( keyPress != null )
			{
				keyPress(keyFlags);
			}

			keyFlags[UserKeyIds.ResetView] = false;
		}

		/// <summary>
		/// Manages real time pressed keys
		/// </summary>
		/// <param name="sceneMgr">Ogre scene manager</param>
		/// <param name="userKeyFlags">Keys flags</param>
		public static void HandlePreviewCamera( SceneManager sceneMgr, bool[] userKeyFlags )
		{
			// The camera is found by this fixed name, so it must exist in the scene manager under
			// exactly this name.
			Camera previewCamera = sceneMgr.GetCamera( "DemoStudio_DefaultCamera" );

			// Center wins over Reset, and either one skips all motion for this call; with Center
			// and MoveLeft both set, only LookAt changes.
			if(userKeyFlags[UserKeyIds.CenterView])
			{
				previewCamera.LookAt = new Vector3( 0, 0, 0 );
			}
			else if(userKeyFlags[UserKeyIds.ResetView])
			{
				// Reset puts the camera 200 units down negative Z and points it back at the
				// origin.
				previewCamera.Position = new Vector3( 0, 0, -200 );
				previewCamera.LookAt = new Vector3( 0, 0, 0 );
			}

			else
			{
				// The checks are independent, so flags combine: forward plus right moves (2.5, 0,
				// -2.5) in one call, while forward plus backward cancels to no net movement.
				if(userKeyFlags[UserKeyIds.MoveFordward] == true)
				{
					previewCamera.MoveRelative(new Vector3( 0, 0, -MOVE_SPEED ));
				}
				if(userKeyFlags[UserKeyIds.MoveBackward] == true)
				{
					previewCamera.MoveRelative(new Vector3( 0, 0, MOVE_SPEED ));
				}
				
				if(userKeyFlags[UserKeyIds.MoveUp] == true)
				{
					previewCamera.MoveRelative(new Vector3( 0, MOVE_SPEED, 0 ));
				}
				if(userKeyFlags[UserKeyIds.MoveDown] == true)
				{
					previewCamera.MoveRelative(new Vector3( 0, -MOVE_SPEED, 0 ));
				}
				
				if(userKeyFlags[UserKeyIds.MoveLeft] == true)
				{
					previewCamera.MoveRelative(new Vector3( -MOVE_SPEED, 0, 0 )); 
				}
				if(userKeyFlags[UserKeyIds.MoveRight] == true)
				{
					previewCamera.MoveRelative(new Vector3( MOVE_SPEED, 0, 0 )); 
				}

				// Each active rotation flag adds one 0.5 degree turn, converted from Degree to
				// Radian; the anticlockwise flags use the positive angle and the clockwise flags
				// the negative one.
				if(userKeyFlags[UserKeyIds.PitchAntiClockwise]==true)
				{
					previewCamera.Rotate(new Vector3( 1, 0, 0 ), new Radian(new Degree(ROTATE_SPEED)));
				}
				if(userKeyFlags[UserKeyIds.PitchClockwise]==true)
				{
					previewCamera.Rotate(new Vector3( 1, 0, 0 ), new Radian(new Degree(-ROTATE_SPEED)));
				}

				if(userKeyFlags[UserKeyIds.YawAntiClockwise]==true)
				{
					previewCamera.Rotate(new Vector3( 0, 1, 0 ), new Radian(new Degree(ROTATE_SPEED)));
				}
				if(userKeyFlags[UserKeyIds.YawClockwise]==true)
				{
					previewCamera.Rotate(new Vector3( 0, 1, 0 ), new Radian(new Degree(-ROTATE_SPEED)));
				}

				if(userKeyFlags[UserKeyIds.RollAntiClockwise]==true)
				{
					previewCamera.Rotate(new Vector3( 0, 0, 1 ), new Radian(new Degree(ROTATE_SPEED)));
				}
				if(userKeyFlags[UserKeyIds.RollClockwise]==true)
				{
					previewCamera.Rotate(new Vector3( 0, 0, 1 ), new Radian(new Degree(-ROTATE_SPEED)));
				}
			}
		}

		#region Key handling code

		/// <summary>
		/// Keys map as W/S forward/back, A/D left/right, Q/Z up/down, U/M pitch, H/K roll, Y/I yaw;
		/// only the keyboard sets a slot, so the radio button must have focus for these keys to
		/// reach this handler.
		/// </summary>
		private void rbKeyCatcher_KeyDown(object sender, KeyEventArgs e)
		{
			if(e.KeyCode == Keys.W)
			{
				keyFlags[UserKeyIds.MoveFordward] = true;
			}

			if(e.KeyCode == Keys.S)
			{
				keyFlags[UserKeyIds.MoveBackward] = true;
			}

			if(e.KeyCode == Keys.A)
			{
				keyFlags[UserKeyIds.MoveLeft] = true;
			}

			if(e.KeyCode == Keys.D)
			{
				keyFlags[UserKeyIds.MoveRight] = true;
			}

			if(e.KeyCode == Keys.Q)
			{
				keyFlags[UserKeyIds.MoveUp] = true;
			}

			if(e.KeyCode == Keys.Z)
			{
				keyFlags[UserKeyIds.MoveDown] = true;
			}

			if(e.KeyCode == Keys.U)
			{
				keyFlags[UserKeyIds.PitchAntiClockwise] = true;
			}
			
			if(e.KeyCode == Keys.M)
			{
				keyFlags[UserKeyIds.PitchClockwise] = true;
			}

			if(e.KeyCode == Keys.H)
			{
				keyFlags[UserKeyIds.RollAntiClockwise] = true;
			}
			
			if(e.KeyCode == Keys.K)
			{
				keyFlags[UserKeyIds.RollClockwise] = true;
			}


			if(e.KeyCode == Keys.Y)
			{
				keyFlags[UserKeyIds.YawAntiClockwise] = true;
			}
			
			if(e.KeyCode == Keys.I)
			{
				keyFlags[UserKeyIds.YawClockwise] = true;
			}

			

			// The array is sent after every key down, even for unmapped keys or repeated presses
			// of a key already held, which then only resend unchanged flags.
			if( keyPress != null )
			{
				keyPress(keyFlags);
			}
		}

		/// <summary>
		/// Only the released key's slot is cleared, so other keys still held keep their motion
		/// active.
		/// </summary>
		private void rbKeyCatcher_KeyUp(object sender, KeyEventArgs e)
		{
			if(e.KeyCode == Keys.W)
			{
				keyFlags[UserKeyIds.MoveFordward] = false;
			}

			if(e.KeyCode == Keys.S)
			{
				keyFlags[UserKeyIds.MoveBackward] = false;
			}

			if(e.KeyCode == Keys.A)
			{
				keyFlags[UserKeyIds.MoveLeft] = false;
			}

			if(e.KeyCode == Keys.D)
			{
				keyFlags[UserKeyIds.MoveRight] = false;
			}

			if(e.KeyCode == Keys.Q)
			{
				keyFlags[UserKeyIds.MoveUp] = false;
			}

			if(e.KeyCode == Keys.Z)
			{
				keyFlags[UserKeyIds.MoveDown] = false;
			}

			if(e.KeyCode == Keys.U)
			{
				keyFlags[UserKeyIds.PitchAntiClockwise] = false;
			}
			
			if(e.KeyCode == Keys.M)
			{
				keyFlags[UserKeyIds.PitchClockwise] = false;
			}

			if(e.KeyCode == Keys.H)
			{
				keyFlags[UserKeyIds.RollAntiClockwise] = false;
			}
			
			if(e.KeyCode == Keys.K)
			{
				keyFlags[UserKeyIds.RollClockwise] = false;
			}


			if(e.KeyCode == Keys.Y)
			{
				keyFlags[UserKeyIds.YawAntiClockwise] = false;
			}
			
			if(e.KeyCode == Keys.I)
			{
				keyFlags[UserKeyIds.YawClockwise] = false;
			}

			

			if( keyPress != null )
			{
				keyPress(keyFlags);
			}
		}

		/// <summary>
		/// Unchecking on focus loss shows that keyboard control is off. Keys still held then never
		/// send their KeyUp here, so their flags are cleared and sent.
		/// </summary>
		private void rbKeyCatcher_Leave(object sender, EventArgs e)
		{
			// Clearing all 14 slots also stops motions started by mouse buttons, not just those
			// from the keyboard.
			rbKeyCatcher.Checked=false;
			Array.Clear( keyFlags, 0, keyFlags.Length );

			if( keyPress != null )
			{
				keyPress(keyFlags);
			}
		}

		#endregion
	}
}
