/*
 * Paints a flat button as one or two line chevrons centred in it, repainting when the direction or
 * accent changes and when the mouse enters or leaves. The hover flag from the mouse handlers
 * chooses the background, and DrawChevron builds three points for the current direction.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Alvovio.UI.Controls
{
	/// <summary>
	/// A small flat button that draws an arrow (a double chevron with ArrowAccent) pointing in
	/// ArrowDirection, and takes MouseOverColor as its background while the mouse is over it.
	/// </summary>
	public class SymDropDownButton : Button
	{
		public enum Direction
		{
			Up,
			Down,
			Left,
			Right,
		}

		private Direction arrowDirection = Direction.Down;
		private bool arrowAccent = false;
		private Color mouseOverColor = Color.Empty;
		private bool mouseOver = false;

		public SymDropDownButton()
		{
			this.FlatStyle = FlatStyle.Flat;
			this.FlatAppearance.BorderSize = 0;
			// Not selectable, so it never takes focus.
			this.SetStyle(ControlStyles.Selectable, false);
		}

		[DefaultValue(Direction.Down)]
		public Direction ArrowDirection
		{
			get { return arrowDirection; }
			set
			{
				arrowDirection = value;
				Invalidate();
			}
		}

		[DefaultValue(false)]
		public bool ArrowAccent
		{
			get { return arrowAccent; }
			set
			{
				arrowAccent = value;
				Invalidate();
			}
		}

		public Color MouseOverColor
		{
			get { return mouseOverColor; }
			// No Invalidate here: a new colour shows at the next repaint, such as on mouse enter.
			set { mouseOverColor = value; }
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			mouseOver = true;
			Invalidate();
			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			mouseOver = false;
			Invalidate();
			base.OnMouseLeave(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// An empty MouseOverColor keeps BackColor even while hovered.
			Color back = (mouseOver && mouseOverColor != Color.Empty) ? mouseOverColor : BackColor;
			using (SolidBrush brush = new SolidBrush(back))
			{
				e.Graphics.FillRectangle(brush, ClientRectangle);
			}
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			int cx = ClientSize.Width / 2;
			int cy = ClientSize.Height / 2;
			// With the accent the two chevrons sit 2 pixels above and below centre, so on a 20 by
			// 20 button they are drawn at y 8 and 12.
			DrawChevron(e.Graphics, cx, arrowAccent ? cy - 2 : cy);
			if (arrowAccent)
			{
				DrawChevron(e.Graphics, cx, cy + 2);
			}
		}

		private void DrawChevron(Graphics g, int cx, int cy)
		{
			Point[] points;
			switch (arrowDirection)
			{
				case Direction.Up:
					points = new Point[] { new Point(cx - 3, cy + 2), new Point(cx, cy - 1), new Point(cx + 3, cy + 2) };
					break;
				case Direction.Left:
					points = new Point[] { new Point(cx + 2, cy - 3), new Point(cx - 1, cy), new Point(cx + 2, cy + 3) };
					break;
				case Direction.Right:
					points = new Point[] { new Point(cx - 2, cy - 3), new Point(cx + 1, cy), new Point(cx - 2, cy + 3) };
					break;
				// Down is the default case, so any value outside the enum points down; each
				// chevron spans 6 pixels across and 3 along its direction.
				default:
					points = new Point[] { new Point(cx - 3, cy - 2), new Point(cx, cy + 1), new Point(cx + 3, cy - 2) };
					break;
			}
			// Disabled buttons draw in the system gray text colour.
			using (Pen pen = new Pen(Enabled ? ForeColor : SystemColors.GrayText, 1.5F))
			{
				g.DrawLines(pen, points);
			}
		}
	}
}
