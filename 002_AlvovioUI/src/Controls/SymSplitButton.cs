/*
 * Treats the right SPLIT_WIDTH pixels of a button as an arrow strip, marked by a painted triangle.
 * Mouse, focus and enable handlers update two flags and call UpdateImage, which picks one of five
 * image keys by a fixed priority. OnClick decides from the cursor position whether to show the
 * context menu strip or raise ButtonClick.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Alvovio.UI.Controls
{
	/// <summary>
	/// A split button: a click on the button part raises ButtonClick, a click on the arrow part
	/// (or any click with AlwaysDropDown) opens the ContextMenuStrip below the button, at the
	/// side CMSAllignment names. Its ImageKey follows its state through the *Image keys of its
	/// ImageList.
	/// </summary>
	public class SymSplitButton : Button
	{
		public enum ContextMenuAllignment
		{
			Left,
			Right,
		}

		private const int SPLIT_WIDTH = 16;

		private bool alwaysDropDown = false;
		private ContextMenuAllignment cmsAllignment = ContextMenuAllignment.Left;
		private string normalImage = "";
		private string hoverImage = "";
		private string clickedImage = "";
		private string disabledImage = "";
		private string focusedImage = "";
		private bool mouseOver = false;
		private bool mouseDown = false;

		public event EventHandler ButtonClick;

		[DefaultValue(false)]
		public bool AlwaysDropDown
		{
			get { return alwaysDropDown; }
			set { alwaysDropDown = value; }
		}

		public ContextMenuAllignment CMSAllignment
		{
			get { return cmsAllignment; }
			set { cmsAllignment = value; }
		}

		public string NormalImage
		{
			get { return normalImage; }
			set { normalImage = value; UpdateImage(); }
		}

		public string HoverImage
		{
			get { return hoverImage; }
			set { hoverImage = value; UpdateImage(); }
		}

		public string ClickedImage
		{
			get { return clickedImage; }
			set { clickedImage = value; UpdateImage(); }
		}

		public string DisabledImage
		{
			get { return disabledImage; }
			set { disabledImage = value; UpdateImage(); }
		}

		public string FocusedImage
		{
			get { return focusedImage; }
			set { focusedImage = value; UpdateImage(); }
		}

		private void UpdateImage()
		{
			// Priority is disabled, pressed, hovered, focused, then normal: a pressed button under
			// the mouse shows ClickedImage, not HoverImage.
			string key = !Enabled ? disabledImage : mouseDown ? clickedImage : mouseOver ? hoverImage : Focused ? focusedImage : normalImage;
			// An empty key for the chosen state keeps the current ImageKey rather than clearing
			// it.
			if (key != null && key.Length > 0 && key != ImageKey)
			{
				ImageKey = key;
			}
		}

		protected override void OnMouseEnter(EventArgs e) { mouseOver = true; UpdateImage(); base.OnMouseEnter(e); }
		protected override void OnMouseLeave(EventArgs e) { mouseOver = false; UpdateImage(); base.OnMouseLeave(e); }
		protected override void OnMouseDown(MouseEventArgs e) { mouseDown = true; UpdateImage(); base.OnMouseDown(e); }
		protected override void OnMouseUp(MouseEventArgs e) { mouseDown = false; UpdateImage(); base.OnMouseUp(e); }
		protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); UpdateImage(); }
		protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); UpdateImage(); }
		/// <summary>
		/// Enabled already holds its new value when OnEnabledChanged runs, so UpdateImage picks
		/// DisabledImage straight away.
		/// </summary>
		protected override void OnEnabledChanged(EventArgs e) { base.OnEnabledChanged(e); UpdateImage(); }

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			// The cursor is read at click time and mapped to client coordinates; on a
			// 100-pixel-wide button the arrow strip covers X 84 to 99.
			Point p = PointToClient(Cursor.Position);
			bool onArrow = p.X >= Width - SPLIT_WIDTH && p.X < Width;
			// Without a ContextMenuStrip every click, even on the arrow, falls through to
			// ButtonClick.
			if ((alwaysDropDown || onArrow) && ContextMenuStrip != null)
			{
				ShowDropDown();
			}
			else if (ButtonClick != null)
			{
				ButtonClick(this, e);
			}
		}

		private void ShowDropDown()
		{
			// Right alignment lines the menu's right edge up with the button's: a 150-pixel menu
			// under a 100-pixel button opens at x -50, just below the button.
			int x = (cmsAllignment == ContextMenuAllignment.Right) ? Width - ContextMenuStrip.Width : 0;
			ContextMenuStrip.Show(this, new Point(x, Height));
		}

		protected override void OnPaint(PaintEventArgs pevent)
		{
			base.OnPaint(pevent);
			// Centres the triangle in the strip, 8 pixels in from the right edge.
			int x = Width - SPLIT_WIDTH / 2;
			int y = Height / 2;
			pevent.Graphics.FillPolygon(Enabled ? SystemBrushes.ControlText : SystemBrushes.GrayText,
				new Point[] { new Point(x - 3, y - 1), new Point(x + 4, y - 1), new Point(x, y + 3) });
		}
	}
}
