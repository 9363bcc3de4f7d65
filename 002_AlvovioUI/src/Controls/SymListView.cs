using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Alvovio.UI.Controls
{
	/// <summary>
	/// A list view sorted by a column: SortColumn and ColumnSortOrder name the column and its
	/// direction, and its header shows the ascending or descending sort image. Clicking a header
	/// sorts by that column, or turns the order round when it is the sort column already. Unless
	/// the caller sets its own ListViewItemSorter, rows are ordered by the column's text.
	/// </summary>
	public class SymListView : ListView
	{
		private int sortColumn = -1;
		private SortOrder columnSortOrder = SortOrder.None;
		private Image ascendingSortImage = null;
		private Image descendingSortImage = null;
		private bool sortColumnSetByHandler = false;

		public SymListView()
		{
			this.OwnerDraw = true;
		}

		[DefaultValue(-1)]
		public int SortColumn
		{
			get { return sortColumn; }
			set
			{
				sortColumnSetByHandler = true;
				sortColumn = value;
				if (Sorting != SortOrder.None)
				{
					columnSortOrder = Sorting;
				}
				ApplySort();
			}
		}

		[DefaultValue(SortOrder.None)]
		public SortOrder ColumnSortOrder
		{
			get { return columnSortOrder; }
			set
			{
				columnSortOrder = value;
				ApplySort();
			}
		}

		public Image AscendingSortImage
		{
			get { return ascendingSortImage; }
			set { ascendingSortImage = value; }
		}

		public Image DescendingSortImage
		{
			get { return descendingSortImage; }
			set { descendingSortImage = value; }
		}

		protected override void OnColumnClick(ColumnClickEventArgs e)
		{
			sortColumnSetByHandler = false;
			base.OnColumnClick(e);
			// A handler that chose the sort column itself has already sorted.
			if (!sortColumnSetByHandler)
			{
				if (e.Column == sortColumn)
				{
					columnSortOrder = (columnSortOrder == SortOrder.Ascending) ? SortOrder.Descending : SortOrder.Ascending;
				}
				else
				{
					sortColumn = e.Column;
					columnSortOrder = SortOrder.Ascending;
				}
				ApplySort();
			}
		}

		private void ApplySort()
		{
			if (ListViewItemSorter == null || ListViewItemSorter is ColumnTextComparer)
			{
				if (sortColumn >= 0 && columnSortOrder != SortOrder.None)
				{
					// Setting the sorter sorts the rows.
					ListViewItemSorter = new ColumnTextComparer(sortColumn, columnSortOrder == SortOrder.Ascending);
				}
			}
			Invalidate();
		}

		protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
		{
			e.DrawBackground();
			Image image = null;
			if (e.ColumnIndex == sortColumn)
			{
				image = (columnSortOrder == SortOrder.Ascending) ? ascendingSortImage :
					(columnSortOrder == SortOrder.Descending) ? descendingSortImage : null;
			}
			Rectangle textBounds = e.Bounds;
			if (image != null)
			{
				textBounds.Width = Math.Max(0, textBounds.Width - image.Width - 4);
				e.Graphics.DrawImage(image, textBounds.Right, e.Bounds.Top + (e.Bounds.Height - image.Height) / 2, image.Width, image.Height);
			}
			TextRenderer.DrawText(e.Graphics, e.Header.Text, e.Font, textBounds, ForeColor,
				TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
			base.OnDrawColumnHeader(e);
		}

		protected override void OnDrawItem(DrawListViewItemEventArgs e)
		{
			e.DrawDefault = true;
			base.OnDrawItem(e);
		}

		protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
		{
			e.DrawDefault = true;
			base.OnDrawSubItem(e);
		}

		/// <summary>
		/// Orders rows by one column's text.
		/// </summary>
		private class ColumnTextComparer : IComparer
		{
			private int column;
			private bool ascending;

			public ColumnTextComparer(int column, bool ascending)
			{
				this.column = column;
				this.ascending = ascending;
			}

			public int Compare(object x, object y)
			{
				int result = string.Compare(GetText((ListViewItem)x), GetText((ListViewItem)y), true, CultureInfo.CurrentCulture);
				return ascending ? result : -result;
			}

			private string GetText(ListViewItem item)
			{
				return (column < item.SubItems.Count) ? item.SubItems[column].Text : "";
			}
		}
	}
}
