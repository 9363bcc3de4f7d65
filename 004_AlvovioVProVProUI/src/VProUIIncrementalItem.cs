/*
 * Provides list view support objects for backup jobs and their images. A comparer sorts job items
 * by the text of one column, ascending or descending. An item type shows one backup image's local
 * date and time and its type, and greys out its text when disabled. A small wrapper lets an image
 * job show its display name wherever the object is shown through ToString.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using VProAuto;
using VProObj;

namespace Alvovio.VPro.VProUI
{
	public class OtherJobItemComparer : System.Collections.IComparer
	{
		public int Column;
		public bool Ascending;

		public OtherJobItemComparer(int nColumn, bool bAscending)
		{
			Column = nColumn;
			Ascending = bAscending;
		}

		#region IComparer Members

		/// <summary>
		/// A null x sorts before y, and a null y after x. A pair that is not two OtherJobItem
		/// objects, or that lacks the column, compares as equal.
		/// </summary>
		int System.Collections.IComparer.Compare(Object x, Object y)
		{
			if (x == null)
			{
				return -1;
			}
			
			if (y == null)
			{
				return 1;
			}

			int iCompareReturnValue = 0;
			if (x is OtherJobItem && y is OtherJobItem)
			{
				try
				{
					iCompareReturnValue =
						((ListViewItem)x).SubItems[Column].Text.
						CompareTo(((ListViewItem)y).SubItems[Column].Text);
					
					if (!Ascending)
					{
						// For descending order the sign is flipped. Texts "B" against "A" give a
						// positive result ascending and a negative one descending.
						iCompareReturnValue *= -1;
					}
				}
				catch (Exception)
				{
					iCompareReturnValue = 0;
				}
			}

			return iCompareReturnValue;
		}
		
		#endregion
	}

	public class IncrementalItem : ListViewItem
	{
		public const int COLUMN_DATETIME = 0;
		public const int COLUMN_TYPE = 1;
		private Image m_Image;
		private bool m_Enabled = true;

		public IncrementalItem(Image img)
		{
			m_Image = img;
		}

		public Image Image
		{
			get { return m_Image; }
			set { m_Image = value; }
		}
		
		public bool Enabled
		{
			get { return m_Enabled; }
			set { m_Enabled = value; }
		}

		public System.DateTime Date
		{
			get
			{
				// The image's timestamp is converted to local time before any of the string
				// properties format it.
				return ((IImage)m_Image).Timestamp.ToLocalTime();
			}
		}

		public string sDate
		{
			get
			{
				System.Globalization.DateTimeFormatInfo sdf =
					VProUtils.GetFixedDateTimeFormatInfo();
				// "d" and "t" are the standard short date and short time patterns, applied with
				// the fixed format info from VProUtils.
				return Date.ToString(@"d", sdf);
			}
		}

		public string sTime
		{
			get
			{
				System.Globalization.DateTimeFormatInfo sdf =
					VProUtils.GetFixedDateTimeFormatInfo();
				return Date.ToString(@"t", sdf);
			}
		}

		public string sDateTime
		{
			get
			{
				DateTimeString dts = new DateTimeString(Date);
				return dts.DateString;
			}
		}

		public string Type
		{
			get
			{
				return VProUtils.GetImageTypeString(((IImage)m_Image).Type,
					((IImage)m_Image).Reason);
			}
		}

		public void ShowProperties()
		{
			Result result;

			try
			{
				// The subitems are rebuilt from scratch, so repeated calls leave exactly the
				// date/time and type columns at indexes 0 and 1.
				SubItems.Clear();
				SubItems.Insert(COLUMN_DATETIME, new ListViewSubItem(this, sDateTime));
				SubItems.Insert(COLUMN_TYPE, new ListViewSubItem(this, Type));
				// A disabled item greys the item and each subitem, because the subitems keep their
				// own colors.
				if (!m_Enabled)
				{
					ForeColor = System.Drawing.SystemColors.GrayText;
					foreach (ListViewSubItem si in SubItems)
					{
						si.ForeColor = System.Drawing.SystemColors.GrayText;
					}
				}
			}
			catch (Exception ex)
			{
				result = new Result("ERR_IMAGE_PROPERTIES");

				VProUtils.ShowErrorMessage(this.ListView.Handle,
					Alvovio.Resources.StringTable.GetString("TITLE_ERROR"),
					result, ex.Message,
					VProUtils.MessageFlags.Error);
			}
		}
	}

	public class ImageJobBaseItem
	{
		VProObj.ImageJob m_ImageJob;

		public ImageJobBaseItem(VProObj.ImageJob ij)
		{
			m_ImageJob = ij;
		}

		public VProObj.ImageJob ImageJob
		{
			get { return m_ImageJob; }
		}

		public override string ToString()
		{
			// Any list or combo box that shows this object through ToString displays the job's
			// DisplayName.
			return ((VProObj.IImageJob)m_ImageJob).DisplayName;
		}
	}
}
