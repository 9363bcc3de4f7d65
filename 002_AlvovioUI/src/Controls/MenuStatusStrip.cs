using System;
using System.Windows.Forms;

namespace Alvovio.UI.Controls
{
	/// <summary>
	/// A menu bar that also carries status items. When the bar is too narrow for all its items,
	/// it hides items from the side HideItemsDirection names until the rest fit.
	/// </summary>
	public class MenuStatusStrip : MenuStrip
	{
		public enum HideItemsDirectionStyle
		{
			/// <summary>Hide from the right-hand end first.</summary>
			Right,
			/// <summary>Hide from the left-hand end first.</summary>
			Left,
			/// <summary>Hide from the right-hand end first, working leftwards.</summary>
			RightToLeft,
			/// <summary>Hide only menu items, from the right-hand end first.</summary>
			MenuItems,
			/// <summary>Hide nothing for width; open drop-downs close when the form is deactivated.</summary>
			UponDeactivate,
		}

		private HideItemsDirectionStyle hideItemsDirection = HideItemsDirectionStyle.Right;
		private bool hiding = false;
		private System.Collections.ArrayList hiddenItems = new System.Collections.ArrayList();

		public HideItemsDirectionStyle HideItemsDirection
		{
			get { return hideItemsDirection; }
			set
			{
				hideItemsDirection = value;
				PerformLayout();
			}
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			if (!hiding)
			{
				hiding = true;
				try
				{
					HideItemsToFit();
				}
				finally
				{
					hiding = false;
				}
			}
			base.OnLayout(e);
		}

		private void HideItemsToFit()
		{
			// Items hidden here earlier come back first; items the program hid itself stay hidden
			// and take no room.
			foreach (ToolStripItem item in hiddenItems)
			{
				item.Available = true;
			}
			hiddenItems.Clear();
			if (hideItemsDirection == HideItemsDirectionStyle.UponDeactivate || Width <= 0)
			{
				return;
			}
			int used = Padding.Horizontal;
			foreach (ToolStripItem item in Items)
			{
				if (item.Available)
				{
					used += ItemWidth(item);
				}
			}
			bool fromLeft = (hideItemsDirection == HideItemsDirectionStyle.Left);
			for (int n = 0; n < Items.Count && used > DisplayRectangle.Width; n++)
			{
				ToolStripItem item = Items[fromLeft ? n : Items.Count - 1 - n];
				if (!item.Available || (hideItemsDirection == HideItemsDirectionStyle.MenuItems && !(item is ToolStripMenuItem)))
				{
					continue;
				}
				used -= ItemWidth(item);
				item.Available = false;
				hiddenItems.Add(item);
			}
		}

		private static int ItemWidth(ToolStripItem item)
		{
			return item.GetPreferredSize(System.Drawing.Size.Empty).Width + item.Margin.Horizontal;
		}

		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
			Form form = FindForm();
			if (form != null)
			{
				form.Deactivate -= new EventHandler(Form_Deactivate);
				form.Deactivate += new EventHandler(Form_Deactivate);
			}
		}

		private void Form_Deactivate(object sender, EventArgs e)
		{
			if (hideItemsDirection == HideItemsDirectionStyle.UponDeactivate)
			{
				foreach (ToolStripItem item in Items)
				{
					ToolStripDropDownItem dropDown = item as ToolStripDropDownItem;
					if (dropDown != null)
					{
						dropDown.HideDropDown();
					}
				}
			}
		}
	}
}
