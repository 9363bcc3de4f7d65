/*
 * Orders image range rows of a list for sorting by one column, and is reached only through an
 * IComparer reference. The constructor fixes the column index and direction. Compare reads typed
 * properties of each row's image range item for the six known columns, and falls back to the row's
 * sub item text for any other index.
 */
using System;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Summary description for ImageRangeItemComparer.
	/// </summary>
	public class ImageRangeItemComparer : System.Collections.IComparer
	{
		/// <summary>
		/// Values 0 to 5 line up with LvImageRangeItem's six column constants, so a list column
		/// index selects the matching case.
		/// </summary>
		public enum ImageRangeColumns
		{
			COL_RESTOREPOINTS,
			COL_RANGE,
			COL_SIZE,
			COL_CONTENTS,
			COL_STATUS,COL_DESTINATION
		}

		public int Column;
		public bool Ascending;

		public ImageRangeItemComparer( int nColumn, bool bAscending )
		{
			Column = nColumn;
			Ascending = bAscending;
		}
		
		
		#region IComparer Members

		int System.Collections.IComparer.Compare(object x, object y)
		{
			//Treat null as the smallest possible value
			if ( x == null )
			{
				return -1;
			}

			if ( y == null ) 
			{
				return 1;
			}

			int iRC = 0;
			
			// Pairs of any other type yield 0. So does any exception during the comparison, such
			// as an out of range sub item index. Either way the rows count as equal.
			if ( x is LvImageRangeItem && y is LvImageRangeItem )
			{
				try
				{
					switch (Column)
					{
						case (int)ImageRangeColumns.COL_RESTOREPOINTS:
							iRC = ((LvImageRangeItem) x).ImageRangeItem.RestorePoints.CompareTo(
								((LvImageRangeItem) y).ImageRangeItem.RestorePoints);
							break;
						// Orders by RangeBegin, not by the Range text shown in that column.
						case (int)ImageRangeColumns.COL_RANGE:
							iRC = ((LvImageRangeItem) x).ImageRangeItem.RangeBegin.CompareTo(
								((LvImageRangeItem) y).ImageRangeItem.RangeBegin);
							break;
						case (int)ImageRangeColumns.COL_SIZE:
							iRC = ((LvImageRangeItem) x).ImageRangeItem.Size.CompareTo(
								((LvImageRangeItem) y).ImageRangeItem.Size);
							break;
						case (int)ImageRangeColumns.COL_CONTENTS:
							iRC = ((LvImageRangeItem) x).ImageRangeItem.Contents.CompareTo(
								((LvImageRangeItem) y).ImageRangeItem.Contents);
							break;
						case (int)ImageRangeColumns.COL_STATUS:
							iRC = ((LvImageRangeItem) x).ImageRangeItem.Status.CompareTo(
								((LvImageRangeItem) y).ImageRangeItem.Status);
							break;
						case (int)ImageRangeColumns.COL_DESTINATION:
							iRC = ((LvImageRangeItem) x).ImageRangeItem.Location.CompareTo(
								((LvImageRangeItem) y).ImageRangeItem.Location);
							break;
						default:
							iRC = ((LvImageRangeItem) x).SubItems[Column].Text.CompareTo(
								((LvImageRangeItem) y).SubItems[Column].Text);
							break;
					}
					
					if ( !Ascending )
					{
						iRC *= -1;
					}
				}
				catch (Exception )
				{
					iRC = 0;
				}
			}
			return iRC;
		}

		#endregion
	}
}
