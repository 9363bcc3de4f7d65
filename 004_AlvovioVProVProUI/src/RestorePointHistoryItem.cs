using System;
using System.Windows.Forms;
using System.Collections;

using VProAuto;
using VProObj;
using Alvovio.Resources;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// List row for one restore point, with two column layouts: ShowProperties fills six columns
	/// and ShowProperties2 fills four.
	/// </summary>
	internal class RestorePointHistoryItem : RestorePointItem
	{
		public const int COLUMN_DATETIME = 0;
		public const int COLUMN_CONTENTS = 1;
		public const int COLUMN_SIZE = 2;
		public const int COLUMN_STATUS = 3;
		public const int COLUMN_TYPE = 4;
		public const int COLUMN_LOCATION = 5;

		public const int COLUMN2_DATE_CREATED = 0;
		public const int COLUMN2_DRIVES = 1;
		public const int COLUMN2_TYPE = 2;
		public const int COLUMN2_FILE_NAME = 3;
		
		
		/// <summary>
		/// Must match the COLUMN_* constants (0 to 5); ShowProperties sizes its array from this, so
		/// a new column needs both changed.
		/// </summary>
		private int m_iNumColumns = 6;
		/// <summary>
		/// Must match the COLUMN2_* constants (0 to 3).
		/// </summary>
		private int m_iNumColumns2 = 4;


		public RestorePointHistoryItem(VProConnection vProConn, VProObj.Volume vol, VProObj.Image img):base(vProConn, vol, img)
		{
			

		}

		/// <summary>
		/// Removes the images of this restore point from the volume.
		/// </summary>
		public void Delete()
		{
			
			VProAuto.IProtectorAuto4 iProtector4;
			VProAuto.IProtectorAuto2 iProtector2;

			// Each image is removed separately, so a failure on one does not stop the rest from
			// being tried.
			foreach(ImageRestorePoint imgRestorePoint in alImageRestorePoints)
			{
				try
				{
					// Image groups go through IProtectorAuto4 and single images through
					// IProtectorAuto2; the cast throws if the protector lacks that interface, and
					// the general catch then swallows it.
					if(imgRestorePoint.Image.Type == VProSvc.eIMAGE_TYPE.IMAGE_BASE)
					{
						iProtector4 = (VProAuto.IProtectorAuto4) m_Connection.Protector;
						iProtector4.RemoveImageSet(imgRestorePoint.Volume.ID, imgRestorePoint.Image.ID);
					}
					else
					{
						iProtector2 = (VProAuto.IProtectorAuto2) m_Connection.Protector;
						iProtector2.RemoveImage(imgRestorePoint.Volume.ID, imgRestorePoint.Image.ID);
					}
				}
				catch(System.UnauthorizedAccessException e)
				{
					// Access-denied errors go back to the caller; every other failure for this
					// image is ignored and the loop carries on.
					throw e;
				}
				catch(System.Exception)
				{
				}
			}
		}


		/// <summary>
		/// To show Stats info of this volume image.
		/// </summary>
		public override void ShowProperties()
		{
			try
			{
				// Cleared first so that calling this again rebuilds the row instead of appending
				// duplicate columns.
				SubItems.Clear();

				ListViewItem.ListViewSubItem[] subItems = new ListViewItem.ListViewSubItem[m_iNumColumns];
				subItems[COLUMN_DATETIME] = new ListViewItem.ListViewSubItem(this, DateTime);
				subItems[COLUMN_CONTENTS] = new ListViewItem.ListViewSubItem(this, Contents);
				subItems[COLUMN_SIZE] = new ListViewItem.ListViewSubItem(this, UIMainUtils.GetSizeString(uSize));
				subItems[COLUMN_STATUS] = new ListViewItem.ListViewSubItem(this, this.Status);
				subItems[COLUMN_TYPE] = new ListViewItem.ListViewSubItem(this, this.CreationType);
				subItems[COLUMN_LOCATION] = new ListViewItem.ListViewSubItem(this, this.DisplayLocation);

				// A ListView row's Text is column 0, so only columns 1 onward go into SubItems;
				// with 6 columns, 5 are copied starting at index 1.
				Text = subItems[COLUMN_DATETIME].Text;
				ListViewItem.ListViewSubItem[] lvsiTemp = new ListViewItem.ListViewSubItem[m_iNumColumns -1];
				Array.Copy(subItems, 1, lvsiTemp, 0, m_iNumColumns-1);
				SubItems.AddRange(lvsiTemp);
				// Errors here only show a message box; the row may be left with fewer columns than
				// the list expects.
				this.ImageIndex = m_Icon;
			}
			catch(System.Exception e)
			{
				Result oResult = new Result("ERR_VOLUME_HISTORY");

				VProUtils.ShowErrorMessage(ListView.Handle,
					StringTable.GetString("TITLE_ERROR"),
					oResult,
					e.Message,
					VProUtils.MessageFlags.Error);

			}
		}
		/// <summary>
		/// Four-column layout: date created, drives, type and file name.
		/// </summary>
		public void ShowProperties2()
		{
			try
			{
				SubItems.Clear();

				ListViewItem.ListViewSubItem[] subItems = new ListViewItem.ListViewSubItem[m_iNumColumns2];
				subItems[COLUMN2_DATE_CREATED] = new ListViewItem.ListViewSubItem(this, DateTime);
				subItems[COLUMN2_DRIVES] = new ListViewItem.ListViewSubItem(this, Contents);
				subItems[COLUMN2_TYPE] = new ListViewItem.ListViewSubItem(this, VProUtils.GetImageTypeString(ImageType,Reason));
				subItems[COLUMN2_FILE_NAME] = new ListViewItem.ListViewSubItem(this, Filename);

				// Same split as ShowProperties: column 0 becomes Text and the remaining 3 go into
				// SubItems.
				Text = subItems[0].Text;
				ListViewItem.ListViewSubItem[] lvsiTemp = new ListViewItem.ListViewSubItem[subItems.Length-1];
				Array.Copy(subItems, 1, lvsiTemp, 0, subItems.Length-1);
				SubItems.AddRange(lvsiTemp);
				ImageIndex = m_Icon;
			}
			catch(System.Exception e)
			{
				Result oResult = new Result("ERR_VOLUME_HISTORY");

				VProUtils.ShowErrorMessage(ListView.Handle,
					StringTable.GetString("TITLE_ERROR"),
					oResult,
					e.Message,
					VProUtils.MessageFlags.Error);

			}
		}
	}

	/// <summary>
	/// This class provides sorting criteria for the list view.
	/// This has enum of sort columns corresponding to this list view.
	/// </summary>
	public class RestorePointHistoryItemComparer : IComparer
	{
		/// <summary>
		/// The order must match the RestorePointHistoryItem COLUMN_* indexes, because the column
		/// number is used both as this enum and as a SubItems index.
		/// </summary>
		public enum HistoryColumns {	COL_DATE,
										COL_CONTENTS,
										COL_SIZE,
										COL_STATUS,
										COL_TYPE,
										COL_DESTINATION };
		private int   column;
		private bool  isAscending = true;

		public RestorePointHistoryItemComparer()
		{
			
		}

		public RestorePointHistoryItemComparer (int column, bool isAscending)
		{
			this.column = column;
			this.isAscending = isAscending;
		}

		#region IComparer members
		/// <summary>
		/// RestorePointItem and FFBItem rows can sit in one list, so all four type pairings are
		/// handled; any other pair compares as equal (0).
		/// </summary>
		int IComparer.Compare(object x, object y)
		{
			// A null sorts before any item; when both are null, -1 is still returned.
			if(x == null)
				return -1;

			if(y == null)
				return 1;

			int intCompareResult = 0;

			if((x is RestorePointItem) && (y is RestorePointItem))
			{
				try
				{
					switch (column)
					{
							//Sort it by the creation time of the restore point
						case (int) HistoryColumns.COL_DATE:
							DateTime dt = ((RestorePointItem)x).Timestamp;
							intCompareResult = dt.CompareTo((((RestorePointItem)y).Timestamp));
							break;
							//For the following case, sort it by the user-friendly string for the column.
							//These columns are all strings.  The enums are listed above.
						case (int) HistoryColumns.COL_CONTENTS:
						case (int) RestorePointHistoryItemComparer.HistoryColumns.COL_DESTINATION:
						case (int) HistoryColumns.COL_STATUS:
						case (int) HistoryColumns.COL_TYPE:
							// Plain string comparison of the displayed text, so sorting follows
							// text order and not numeric or date order.
							intCompareResult = ((ListViewItem)x).SubItems[column].Text.CompareTo((((ListViewItem)y).SubItems[column].Text));
							break;
						case (int) HistoryColumns.COL_SIZE:
							// Size is compared as the raw byte count, not as the formatted string,
							// so "2 GB" sorts above "900 MB".
							ulong ullSize = ((RestorePointItem)x).uSize;
							intCompareResult = ullSize.CompareTo((((RestorePointItem)y).uSize));
							break;

						default:
							//By default sorts by the text of the column.
							goto case (int) HistoryColumns.COL_CONTENTS;
					}
				
					// The direction is flipped after comparing, so every column reverses the same
					// way.
					if (!isAscending)
					{
						intCompareResult *= -1;
					}
				}
				catch (System.Exception)
				{
					// Any failure, such as a column index with no subitem, makes the pair compare
					// as equal instead of stopping the sort.
					intCompareResult = 0;
				}
			}
			else if ((x is FFBItem) && (y is FFBItem))
			{
				try
				{
					switch (column)
					{
							//Sort it by the creation time of the restore point
						case (int) HistoryColumns.COL_DATE:
							DateTime dt = ((FFBItem)x).Timestamp;
							intCompareResult = dt.CompareTo((((FFBItem)y).Timestamp));
							break;
							//For the following case, sort it by the user-friendly string for the column.
							//These columns are all strings.  The enums are listed above.
						case (int) HistoryColumns.COL_CONTENTS:
						case (int) RestorePointHistoryItemComparer.HistoryColumns.COL_DESTINATION:
						case (int) HistoryColumns.COL_STATUS:
						case (int) HistoryColumns.COL_TYPE:
							intCompareResult = ((ListViewItem)x).SubItems[column].Text.CompareTo((((ListViewItem)y).SubItems[column].Text));
							break;
						case (int) HistoryColumns.COL_SIZE:
							ulong ullSize = ((FFBItem)x).uSize;
							intCompareResult = ullSize.CompareTo((((FFBItem)y).uSize));
							break;

						default:
							//By default sorts by the text of the column.
							goto case (int) HistoryColumns.COL_CONTENTS;
					}
				
					if (!isAscending)
					{
						intCompareResult *= -1;
					}
				}
				catch (System.Exception ) 
				{
					intCompareResult = 0;
				}
			}
			else if ((x is FFBItem) && (y is RestorePointItem))
			{
				try
				{
					switch (column)
					{
							//Sort it by the creation time of the restore point
						case (int) HistoryColumns.COL_DATE:
							DateTime dt = ((FFBItem)x).Timestamp;
							intCompareResult = dt.CompareTo((((RestorePointItem)y).Timestamp));
							break;
							//For the following case, sort it by the user-friendly string for the column.
							//These columns are all strings.  The enums are listed above.
						case (int) HistoryColumns.COL_CONTENTS:
						case (int) RestorePointHistoryItemComparer.HistoryColumns.COL_DESTINATION:
						case (int) HistoryColumns.COL_STATUS:
						case (int) HistoryColumns.COL_TYPE:
							intCompareResult = ((ListViewItem)x).SubItems[column].Text.CompareTo((((ListViewItem)y).SubItems[column].Text));
							break;
						case (int) HistoryColumns.COL_SIZE:
							ulong ullSize = ((FFBItem)x).uSize;
							intCompareResult = ullSize.CompareTo((((RestorePointItem)y).uSize));
							break;

						default:
							//By default sorts by the text of the column.
							goto case (int) HistoryColumns.COL_CONTENTS;
					}
				
					if (!isAscending)
					{
						intCompareResult *= -1;
					}
				}
				catch (System.Exception ) 
				{
					intCompareResult = 0;
				}
			}
			else if ((x is RestorePointItem) && (y is FFBItem))
			{
				try
				{
					switch (column)
					{
							//Sort it by the creation time of the restore point
						case (int) HistoryColumns.COL_DATE:
							DateTime dt = ((RestorePointItem)x).Timestamp;
							intCompareResult = dt.CompareTo((((FFBItem)y).Timestamp));
							break;
							//For the following case, sort it by the user-friendly string for the column.
							//These columns are all strings.  The enums are listed above.
						case (int) HistoryColumns.COL_CONTENTS:
						case (int) RestorePointHistoryItemComparer.HistoryColumns.COL_DESTINATION:
						case (int) HistoryColumns.COL_STATUS:
						case (int) HistoryColumns.COL_TYPE:
							intCompareResult = ((ListViewItem)x).SubItems[column].Text.CompareTo((((ListViewItem)y).SubItems[column].Text));
							break;
						case (int) HistoryColumns.COL_SIZE:
							ulong ullSize = ((RestorePointItem)x).uSize;
							intCompareResult = ullSize.CompareTo((((FFBItem)y).uSize));
							break;

						default:
							//By default sorts by the text of the column.
							goto case (int) HistoryColumns.COL_CONTENTS;
					}
				
					if (!isAscending)
					{
						intCompareResult *= -1;
					}
				}
				catch (System.Exception ) 
				{
					intCompareResult = 0;
				}
			}

			return intCompareResult;
		}

		#endregion

		#region Properties
		/// <summary>
		/// Set this and IsAscending before the list re-sorts; the comparer reads them on every
		/// Compare call.
		/// </summary>
		public int SortColumn
		{
			get
			{
				return column;
			}
			set
			{
				column = value;
			}
		}

		public bool IsAscending
		{
			get
			{
				return isAscending;
			}
			set
			{
				isAscending = value;
			}
		}
		#endregion
		
	}
}
