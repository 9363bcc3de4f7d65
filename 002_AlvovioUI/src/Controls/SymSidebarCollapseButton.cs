/*
 * A small WinForms control that paints a filled triangle on a solid background, pointing the way
 * Orientation says. Entering the control switches the background to the splitter rollover color
 * and shows a hand cursor. Leaving it restores the splitter background and a black fill. Both
 * handlers call Invalidate so that OnPaint draws again with the new colors.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using Splitter = Alvovio.UI.Themes.Enterprise.Splitter;

namespace Alvovio.UI.Controls
{
	public enum OrientationType
	{
		None,	 // enum value = 0
		Up,		 // enum value = 1
		Down,	 // enum value = 2
		Left,	 // enum value = 3
		Right,	 // enum value = 4
		Max,	 // enum value = 5
	}

	internal class SymSidebarCollapseButton : Control
	{
		private OrientationType orientation;
		private Color fillColor;

		public OrientationType Orientation
		{
			get
			{
				return orientation;
			}
			set
			{
				orientation = value;
			}
		}
	
		public SymSidebarCollapseButton()
		{
			fillColor = Color.Black;
			this.BackColor = Splitter.BackgroundColor;
			// New buttons default to a right-pointing arrow.
			orientation = OrientationType.Right;

			this.MouseEnter += new EventHandler(CollapseButton_MouseEnter);
			this.MouseLeave += new EventHandler(CollapseButton_MouseLeave);
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			Graphics g = pe.Graphics;
			// The background is filled first so the arrow is painted on top of it.
			g.FillRectangle(new SolidBrush(BackColor), ClientRectangle); 
			System.Drawing.Point[] pointArray = ArrowPointArray();
			g.SmoothingMode = SmoothingMode.AntiAlias;
			g.FillPolygon(new SolidBrush(fillColor), pointArray);
			base.OnPaint(pe);
		}		

		private void CollapseButton_MouseEnter(object sender,EventArgs e)
		{
			this.BackColor = Splitter.RolloverColor;
			this.Cursor = System.Windows.Forms.Cursors.Hand;
			this.Invalidate();
		}

		private void CollapseButton_MouseLeave(object sender,EventArgs e)
		{
			fillColor = Color.Black;
			this.BackColor = Splitter.BackgroundColor;
			this.Invalidate();
		}

		/// <summary>
		/// The points come from the current Width and Height on every paint, so the arrow follows
		/// resizes. The base is 8 pixels wide and the arrow spans the control's length with a
		/// 1-pixel inset. Example for Right with Width 10 and Height 20: (1,6), (1,14) and the tip
		/// at (9,10).
		/// </summary>
		private System.Drawing.Point[] ArrowPointArray()
		{
			System.Drawing.Point[] pointArray = new System.Drawing.Point[3];
			switch(orientation)
			{
				// up arrow
				case OrientationType.Up:
					pointArray[0] = new System.Drawing.Point(this.Width/2 - 4,this.Height - 1);
					pointArray[1] = new System.Drawing.Point(this.Width/2 + 4,this.Height - 1);
					pointArray[2] = new System.Drawing.Point(this.Width/2,1);
					break;
					// Down arrow
				case OrientationType.Down:
					pointArray[0] = new System.Drawing.Point(this.Width/2 - 4,1);
					pointArray[1] = new System.Drawing.Point(this.Width/2 + 4,1);
					pointArray[2] = new System.Drawing.Point(this.Width/2,this.Height - 1);
					break;
				
					// left arrow
				case OrientationType.Left:
					pointArray[0] = new System.Drawing.Point(Width-1,Height/2 - 4);
					pointArray[1] = new System.Drawing.Point(1,(Height/2));
					pointArray[2] = new System.Drawing.Point(Width-1,(Height/2) + 4);
					break;

					// right arrow
				case OrientationType.Right:
					pointArray[0] = new System.Drawing.Point(1,Height/2 - 4);
					pointArray[1] = new System.Drawing.Point(1,Height/2 + 4);
					pointArray[2] = new System.Drawing.Point(Width-1,Height/2);
					break;
				// None and Max leave all three points at (0,0), which gives an empty triangle at
				// the origin.
				default:
					break;
			}
			return pointArray;
		}
	}
}
