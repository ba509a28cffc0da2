/*
 * Lets the user resize a picture box inside a blue panel by dragging two "+" label handles on its
 * corners. Clicking a handle toggles its drag flag, and the mouse-move handlers on the panel, the
 * picture and both labels then resize or shift picOverlay, each working in its own event
 * coordinates. Holding Shift captures the current height-to-width ratio so that drags over the
 * panel keep that shape. A click on the panel or the picture ends the drag through SetImage.
 */
using System;
using System.Windows.Forms;
using PelbeVex.DemoSystem.Core.Elements.Scene;

namespace PelbeVex.DemoSystem.Core.Editors.Overlay
{
	public partial class ScreenCoordPanel : UserControl
	{
		/// <summary>
		/// Drag flags set by clicking a handle. Every mouse handler tests movingBR first, so if
		/// both flags are set the bottom-right branch wins.
		/// </summary>
		private bool movingTL;
		private bool movingBR;
		/// <summary>
		/// KeyShift stays true while Shift is held, and prop is the height/width ratio captured
		/// when Shift goes down.
		/// </summary>
		private bool KeyShift;
		private double prop;
		public OverlayElement elm;

		public ScreenCoordPanel()
		{
			InitializeComponent();
			// User painting with optimized double buffering cuts flicker, since the box is resized
			// on every mouse move.
			SetStyle(ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);
		}

		private void ScreenCoordPanel_Load(object sender, EventArgs e)
		{
			// Centres the handles on the picture's corners. A 13-pixel label gives an offset of 6
			// by integer division, so a box at 57 that is 96 wide puts the bottom-right handle at
			// 57+96-6 = 147 and the top-left one at 51.
			lblBottomRight.Left = picOverlay.Left + (picOverlay.Width - lblBottomRight.Width / 2);
			lblBottomRight.Top = picOverlay.Top + (picOverlay.Height - lblBottomRight.Height / 2);
			lblTopLeft.Left = picOverlay.Left - lblTopLeft.Width / 2;
			lblTopLeft.Top = picOverlay.Top - lblTopLeft.Height / 2;
		}

		private void ScreenCoordPanel_Click(object sender, EventArgs e)
		{
			SetImage();
		}

		private void picOverlay_Click(object sender, EventArgs e)
		{
			SetImage();
		}

		/// <summary>
		/// Ends whichever drag is active and snaps only that handle back onto its corner, because
		/// the handle is not moved during the drag. Shift locking is cleared as well.
		/// </summary>
		public void SetImage()
		{
			if (movingBR)
			{
				movingBR = false;
				lblBottomRight.Left = picOverlay.Left + (picOverlay.Width - lblBottomRight.Width / 2);
				lblBottomRight.Top = picOverlay.Top + (picOverlay.Height - lblBottomRight.Height / 2);
			}
			else if (movingTL)
			{
				movingTL = false;
				lblTopLeft.Left = picOverlay.Left - lblTopLeft.Width / 2;
				lblTopLeft.Top = picOverlay.Top - lblTopLeft.Height / 2;
			}

			KeyShift = false;
		}

		/// <summary>
		/// Puts both handles back on picOverlay's current corners, whatever the drag state.
		/// </summary>
		public void SetPoint()
		{
			lblBottomRight.Left = picOverlay.Left + (picOverlay.Width - lblBottomRight.Width / 2);
			lblBottomRight.Top = picOverlay.Top + (picOverlay.Height - lblBottomRight.Height / 2);
			lblTopLeft.Left = picOverlay.Left - lblTopLeft.Width / 2;
			lblTopLeft.Top = picOverlay.Top - lblTopLeft.Height / 2;
		}

		#region Events

		private void picOverlay_MouseMove(object sender, MouseEventArgs e)
		{
			if (movingBR)
			{
				picOverlay.Width = e.X;
				picOverlay.Height = e.Y;
			}
			else if (movingTL)
			{
				// Here e is relative to the picture, so moving Left by e.X and shrinking Width by
				// the same amount keeps the right edge fixed. Left 57, width 96 and e.X 10 give
				// Left 67, width 86, and the right edge stays at 153.
				picOverlay.Left = picOverlay.Left + e.X;
				picOverlay.Top = picOverlay.Top + e.Y;
				picOverlay.Width = picOverlay.Width - e.X;
				picOverlay.Height = picOverlay.Height - e.Y;
			}

			// Cursor.Position is in screen coordinates, not panel coordinates.
			label1.Text = Cursor.Position.X + ", " + Cursor.Position.Y;
		}

		private void ScreenCoordPanel_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Shift == true)
			{
				KeyShift = true;
				// A zero side gives no usable ratio, so 1.0 is used. Any key pressed while Shift
				// is held, auto-repeat included, captures the ratio again.
				if (picOverlay.Height != 0 && picOverlay.Width != 0)
				{
					prop = Convert.ToDouble(picOverlay.Height) / Convert.ToDouble(picOverlay.Width);
				}
				else
				{
					prop = 1.0;
				}
			}
		}

		private void ScreenCoordPanel_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode.Equals(Keys.ShiftKey))
			{
				KeyShift = false;
			}
		}

		private void lblTopLeft_Click(object sender, EventArgs e)
		{
			if (movingTL)
			{
				movingTL = false;
				return;
			}
			movingTL = true;
		}

		private void lblBottomRight_Click(object sender, EventArgs e)
		{
			if (movingBR)
			{
				movingBR = false;
				return;
			}
			movingBR = true;
		}

		private void ScreenCoordPanel_MouseMove_1(object sender, MouseEventArgs e)
		{
			if (movingBR)
			{
				// With prop at most 1 the box is wider than tall, so width follows the cursor and
				// height is derived from it (width 200 and prop 0.5 give 100). Otherwise height
				// leads. Convert.ToInt16 rounds to the nearest value and throws above 32767.
				if (KeyShift)
				{
					if (prop <= 1)
					{
						picOverlay.Width = e.X - lblTopLeft.Left;
						picOverlay.Height = Convert.ToInt16(picOverlay.Width * prop);
					}
					else
					{
						picOverlay.Height = e.Y - lblTopLeft.Top;
						picOverlay.Width = Convert.ToInt16(picOverlay.Height / prop);
					}
				}
				else
				{
					picOverlay.Width = e.X - picOverlay.Left;
					picOverlay.Height = e.Y - picOverlay.Top;
				}
			}
			else if (movingTL)
			{
				if (KeyShift)
				{
					if (prop <= 1)
					{
						// The bottom-right handle is the anchor here. Width runs from the cursor
						// to that handle, and the box starts one pixel right of the cursor.
						picOverlay.Left = e.X + 1;
						picOverlay.Top = lblBottomRight.Top - picOverlay.Height;
						picOverlay.Width = lblBottomRight.Left - e.X;
						picOverlay.Height = Convert.ToInt16(picOverlay.Width * prop);
					}
					else
					{
						picOverlay.Left = lblBottomRight.Left - picOverlay.Width;
						picOverlay.Top = (e.Y + 1);
						picOverlay.Height = lblBottomRight.Top - e.Y;
						picOverlay.Width = Convert.ToInt16(picOverlay.Height / prop);
					}
				}
				else
				{
					picOverlay.Width = lblBottomRight.Left - e.X;
					picOverlay.Height = lblBottomRight.Top - e.Y;
					picOverlay.Left = e.X + 1;
					picOverlay.Top = e.Y + 1;
				}
			}

			label1.Text = Cursor.Position.X + ", " + Cursor.Position.Y;
		}

		private void lblTopLeft_MouseMove(object sender, MouseEventArgs e)
		{
			// In this handler and the next, e is relative to the label rather than to the panel.
			if (movingBR)
			{
				picOverlay.Width = e.X - lblTopLeft.Left;
				picOverlay.Height = e.Y - lblTopLeft.Top;
			}
			else if (movingTL)
			{
				picOverlay.Width = picOverlay.Width - e.X;
				picOverlay.Height = picOverlay.Height - e.Y;
				picOverlay.Left = picOverlay.Left - e.X;
				picOverlay.Top = picOverlay.Top - e.Y;
			}

			label1.Text = Cursor.Position.X + ", " + Cursor.Position.Y;
		}

		private void lblBottomRight_MouseMove(object sender, MouseEventArgs e)
		{
			if (movingBR)
			{
				picOverlay.Width = e.X - lblTopLeft.Left;
				picOverlay.Height = e.Y - lblTopLeft.Top;
			}
			else if (movingTL)
			{
				picOverlay.Width = picOverlay.Width - e.X;
				picOverlay.Height = picOverlay.Height - e.Y;
				picOverlay.Left = picOverlay.Left - e.X;
				picOverlay.Top = picOverlay.Top - e.Y;
			}

			label1.Text = Cursor.Position.X + ", " + Cursor.Position.Y;
		}


		#endregion
	}
}
