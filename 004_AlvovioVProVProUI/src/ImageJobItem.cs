/*
 * Shows an image job as a list-view row and supplies a column comparer for sorting such rows.
 * Assigning ImageJob rebuilds the row: the sub-items are cleared, then the name, next run time and
 * type are inserted at their column positions, and the icon is chosen by incremental support. The
 * next run time comes from the job's expected-backup value when that is available. Otherwise it is
 * the earlier of the full and incremental scheduler tasks' run times.
 */
using System;
using System.Windows.Forms;
using Alvovio.Resources;

namespace Alvovio.VPro.VProUI
{
	public class ImageJobItem : ListViewItem
	{
		public const int IMAGE_INDEX_FULL = 0;
		public const int IMAGE_INDEX_INCREMENTAL = 1;

		public const int COLUMN_NAME = 0;
		public const int COLUMN_NEXT = 1;
		public const int COLUMN_TYPE = 2;

		private VProObj.ImageJob m_ImageJob = null;

		#region Constructors
		public ImageJobItem(VProObj.ImageJob ij)
		{
			ImageJob = ij;
		}
		#endregion

		#region Properties
		public VProObj.ImageJob ImageJob
		{
			get
			{
				return m_ImageJob;
			}
			set
			{
				m_ImageJob = value;
				// The row is rebuilt on every assignment, including the one in the constructor.
				ShowProperties();
			}
		}
		#endregion 

		#region Private Methods
		private void ShowProperties()
		{
			string			strName;
			string			strNext;
			string			strType;
			DateTime		dtNextTime;
			try
			{
				// Clearing first lets the inserts below land at the column constants when a job is
				// reassigned.
				SubItems.Clear();

				strName = ((VProObj.IImageJob)m_ImageJob).DisplayName;

				this.SubItems.Insert(COLUMN_NAME, new ListViewItem.ListViewSubItem(this, strName));
				strNext = "";
				strType = "";
				// The placeholder row, whose name equals the create-new-job label, keeps empty
				// next-run and type columns.
				if (strName != StringTable.GetString("MSG_CREATE_NEW_JOB"))
				{
					if (((VProObj.IImageJob)m_ImageJob).Enabled == true)
					{
						VProObj.IImageJob4		iImageJob4;
						DateTime				dtInstNTask;
						DateTime				dtIncrNTask;
						VProScheduler.Task		Task;

						// init
						iImageJob4 = (m_ImageJob as VProObj.IImageJob4);
						// This text is kept when the job lacks the extended interface or no future
						// time is found.
						strNext = StringTable.GetString("IMAGEJOB_NOT_SCHEDULED");

						if (iImageJob4 != null)
						{
							dtNextTime = DateTime.MinValue;
							// Try to get NextExpectedBackup value
							try
							{
								dtNextTime = iImageJob4.NextExpectedBackup;
							}
							catch (Exception)
							{
								// If the function failed, compare both Job Task start time
								// Then, set it as next time to be run
								dtInstNTask = DateTime.MaxValue;
								// MaxValue marks a task with no valid next run. For example, a
								// full task at 10:00 with an incremental at MaxValue gives 10:00.
								// If both stay at MaxValue, the time remains MinValue and the
								// not-scheduled text stays.
								dtIncrNTask = DateTime.MaxValue;

								// Full
								Task = ((VProObj.IImageJob)m_ImageJob).Task as VProScheduler.Task;
								if ((Task != null) && ProtectorUtils.IsNextRunTimeValid(Task))
									dtInstNTask = ((VProScheduler.IPQTask)Task).NextRunTime;

								// Incremental
								Task = ((VProObj.IImageJob)m_ImageJob).IncrementalTask as VProScheduler.Task;
								if ((Task != null) && ProtectorUtils.IsNextRunTimeValid(Task))
									dtIncrNTask = ((VProScheduler.IPQTask)Task).NextRunTime;


								// Compare Incr/Inst, and get the earliest
								if ((dtInstNTask <= dtIncrNTask) && (dtInstNTask != DateTime.MaxValue))
									dtNextTime = dtInstNTask;
								else if ((dtIncrNTask < dtInstNTask) && (dtIncrNTask != DateTime.MaxValue))
									dtNextTime = dtIncrNTask;
							}
							// The time is checked against UTC and converted to local only for
							// display, so a past time keeps the default text.
							if (dtNextTime >= DateTime.UtcNow)
								strNext = dtNextTime.ToLocalTime().ToString();
						}
					}
					else
					{
						strNext = StringTable.GetString("MSG_DISABLED");
					}
					if (((VProObj.IImageJob)m_ImageJob).Type == VProSvc.eIMAGE_TYPE.IMAGE_FILE_BASE)
					{
						strType = StringTable.GetString("IMAGEJOB_TYPE_FILE_FOLDER");
					}
					else
					{
						if (((VProObj.IImageJob)m_ImageJob).IncrementalSupport)
						{
							strType = StringTable.GetString("IMAGE_TYPE_INCREMENTAL");
						}
						else
						{
							strType = StringTable.GetString("IMAGE_TYPE_FULL");
						}
					}
				}


				this.SubItems.Insert(COLUMN_NEXT, new ListViewItem.ListViewSubItem(this, strNext));
				this.SubItems.Insert(COLUMN_TYPE, new ListViewItem.ListViewSubItem(this, strType));

				if (((VProObj.IImageJob)m_ImageJob).IncrementalSupport)
				{
					this.ImageIndex = ImageJobItem.IMAGE_INDEX_INCREMENTAL;
				}
				else
				{
					this.ImageIndex = ImageJobItem.IMAGE_INDEX_FULL;
				}
			}
			catch (Exception ex)
			{
				// A failure while building the row is reported in an error box, owned by the list
				// view's window only when the item is attached.
				Result				hResult = new Result("ERR_IMAGEJOB_PROPERTIES");

				VProUtils.ShowErrorMessage(ListView != null ? ListView.Handle : IntPtr.Zero, StringTable.GetString("TITLE_ERROR"), hResult, ex.Message,
					VProUtils.MessageFlags.Error);
			}
		}		
		#endregion
	}

	public class ImageJobItemComparer : System.Collections.IComparer
	{
		public int Column;
		public bool Ascending;

		public ImageJobItemComparer(int nColumn, bool bAscending)
		{
			Column = nColumn;
			Ascending = bAscending;
		}

		/// <summary>
		/// A null x sorts first and a null y sorts last. Pairs that are not both ImageJobItem, and
		/// lookups that throw (such as an out-of-range Column), compare as equal. Descending order
		/// negates the string comparison of the column texts.
		/// </summary>
		int System.Collections.IComparer.Compare(object x, object y)
		{
			if (x == null)
				return -1;

			if (y == null)
				return 1;

			int nValue = 0;
			if (x is ImageJobItem && y is ImageJobItem)
			{
				try
				{
					// Compare Strings
					nValue = (((ImageJobItem)x).SubItems[Column].Text.CompareTo(((ImageJobItem)y).SubItems[Column].Text));

					// If OrderBy Descending, change it
					if (!Ascending)
						nValue = nValue * -1;
				}
				catch (Exception)
				{
					nValue = 0;
				}
			}
			return nValue;
		}
	}
}
