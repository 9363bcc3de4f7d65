using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Alvovio.UI.Controls
{
	/// <summary>
	/// Gives a row of buttons one width, wide enough for the longest text (large fonts,
	/// translations), and lines them up again from the right.
	/// </summary>
	public class ButtonAligner
	{
		public enum ANCHOR
		{
			LEFT,
			RIGHT,
		}

		private ArrayList controls = new ArrayList();

		public void AddControl(Control control)
		{
			controls.Add(control);
		}

		/// <summary>
		/// Gives every button the width of the widest (its text's width when that is more),
		/// without moving them.
		/// </summary>
		public void Resize()
		{
			int width = 0;
			foreach (Control c in controls)
			{
				width = Math.Max(width, Math.Max(c.Width, c.GetPreferredSize(Size.Empty).Width));
			}
			foreach (Control c in controls)
			{
				c.Width = width;
			}
		}

		/// <summary>
		/// Resizes the buttons as Resize does and places them side by side, ending where the
		/// rightmost one ended, keeping the gap between the first two.
		/// </summary>
		public void Layout()
		{
			if (controls.Count == 0)
			{
				return;
			}
			int right = 0;
			int gap = 6;
			ArrayList ordered = new ArrayList(controls);
			ordered.Sort(new LeftComparer());
			Control last = (Control)ordered[ordered.Count - 1];
			right = last.Right;
			if (ordered.Count > 1)
			{
				Control first = (Control)ordered[0];
				Control second = (Control)ordered[1];
				gap = Math.Max(0, second.Left - first.Right);
			}
			Resize();
			for (int i = ordered.Count - 1; i >= 0; i--)
			{
				Control c = (Control)ordered[i];
				c.Left = right - c.Width;
				right = c.Left - gap;
			}
		}

		/// <summary>
		/// Lines the buttons up on the given side of reference: with RIGHT their right edges meet
		/// reference's right edge, with LEFT their left edges its left edge. With resize, they are
		/// first sized to fit their texts.
		/// </summary>
		public void Layout(ANCHOR anchor, Control reference, bool resize)
		{
			if (resize)
			{
				Resize();
			}
			foreach (Control c in controls)
			{
				if (anchor == ANCHOR.RIGHT)
				{
					c.Left = reference.Right - c.Width;
				}
				else
				{
					c.Left = reference.Left;
				}
			}
		}

		private class LeftComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				return ((Control)x).Left.CompareTo(((Control)y).Left);
			}
		}
	}
}
