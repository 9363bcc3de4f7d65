using System;
using System.Collections;
using System.Windows.Forms;

namespace Alvovio.UI.Controls
{
	/// <summary>
	/// Lines up rows of (label, field) pairs: every field starts Padding pixels to the right of
	/// the widest label, so translated labels never run into their fields.
	/// </summary>
	public class ControlAligner
	{
		private ArrayList column1 = new ArrayList();
		private ArrayList column2 = new ArrayList();
		private int padding = 5;

		public int Padding
		{
			get { return padding; }
			set { padding = value; }
		}

		/// <summary>A null second control: a label alone on its row (it still counts for the width).</summary>
		public void AddControls(Control column1Control, Control column2Control)
		{
			column1.Add(column1Control);
			if (column2Control != null)
				column2.Add(column2Control);
		}

		public void LayoutColumn2()
		{
			LayoutColumn2(true);
		}

		/// <summary>
		/// Moves the second column to the right of the widest first-column control (never left
		/// of where it is). With resizeColumn2, each field keeps its right edge and only its width
		/// changes; otherwise it keeps its width and moves.
		/// </summary>
		public void LayoutColumn2(bool resizeColumn2)
		{
			int left = 0;
			foreach (Control c in column1)
			{
				int right = c.AutoSize ? c.Left + c.PreferredSize.Width : c.Right;
				left = Math.Max(left, right + padding);
			}
			foreach (Control c in column2)
			{
				left = Math.Max(left, c.Left);
			}
			foreach (Control c in column2)
			{
				if (resizeColumn2)
				{
					int right = c.Right;
					c.Left = left;
					c.Width = Math.Max(0, right - left);
				}
				else
				{
					c.Left = left;
				}
			}
		}
	}
}
