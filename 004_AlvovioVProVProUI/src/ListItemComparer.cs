using System;
using System.Collections;
using System.Windows.Forms;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Sorts list items by their text, ignoring case, in the list's sort order.
	/// </summary>
	public class ListItemComparer : IComparer
	{
		public int Compare(object x, object y)
		{
			ListViewItem a = x as ListViewItem;
			ListViewItem b = y as ListViewItem;
			int result = String.Compare((a != null) ? a.Text : null, (b != null) ? b.Text : null, StringComparison.CurrentCultureIgnoreCase);
			return (a != null && a.ListView != null && a.ListView.Sorting == SortOrder.Descending) ? -result : result;
		}
	}
}
