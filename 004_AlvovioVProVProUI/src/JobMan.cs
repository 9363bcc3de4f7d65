/*
 * Provides a ListView row type that carries typed sort keys for drive, next run time and level,
 * along with the image job it shows. A comparer orders these rows by a chosen column and
 * direction.
 */
using System;
using System.Collections;
using Alvovio.UI.Forms;
using System.Windows.Forms;
using Alvovio.Resources;
using Alvovio.UI.Controls;
using Alvovio.VPro.VProUI;


namespace Alvovio.VPro.VProUI
{
	public class JobItemComparer : IComparer
	{
		public int Column = 0;
		public bool Ascending = true;

		public JobItemComparer(int nColumn, bool bAscending)
		{
			Column = nColumn;
			Ascending = bAscending;
		}
	
		#region IComparer Members

		/// <summary>
		/// A null x sorts before y, and a null y after x. Objects that aren't ListViewItems compare
		/// as 0. Rows that aren't JobItems, or whose Drive is null, make the typed branches throw,
		/// and the catch turns that into 0.
		/// </summary>
		int IComparer.Compare(object x, object y)
		{
			if (x == null)
				return -1;

			if (y == null)
				return 1;
 
			int compareResult = 0;

			if (x is ListViewItem && y is ListViewItem)
			{
				JobItem jobX = x as ListViewItem as JobItem;
				JobItem jobY = y as ListViewItem as JobItem;
				try
				{
					// Column 0 and any unlisted column compare subitem text, while columns 1 to 3
					// use the typed JobItem properties. For example, ascending levels 2 and -1 put
					// -1 first, and descending negates 1 to -1 so 2 comes first.
					switch (Column)
					{
						case 0:
							compareResult = ((ListViewItem)x).SubItems[Column].Text.CompareTo(((ListViewItem)y).SubItems[Column].Text);
							break;
					
						//Drive column
						case 1:
							compareResult = jobX.Drive.CompareTo(jobY.Drive);
							break;
					
						case 2:
							compareResult = jobX.NextRun.CompareTo(jobY.NextRun);
							break;
					
						case 3:
							compareResult = jobX.Level.CompareTo(jobY.Level);
							break;

						default:
							compareResult = ((ListViewItem)x).SubItems[Column].Text.CompareTo(((ListViewItem)y).SubItems[Column].Text);
							break;

					}
			
					if (!Ascending) compareResult *= -1;
				}
				catch (Exception)
				{
					compareResult = 0;
				}
			}
			return compareResult;
		}

		#endregion
	}

	public class JobItem : ListViewItem
	{
		private string m_sDrive;

		private VProObj.ImageJob imageJob;

		/// <summary>
		/// Unset NextRun and Level default to DateTime.MinValue and -1, so in ascending order they
		/// sort before any real value.
		/// </summary>
		private DateTime m_dtNextRun = DateTime.MinValue;

		private int m_iLevel = -1;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="sName"></param>
		public JobItem(string sName)
		{
			this.Text = sName;
		}

		public string Drive
		{
			get
			{
				return m_sDrive;
			}
			set
			{
				m_sDrive = value;
			}
		}

		public DateTime NextRun
		{
			get
			{
				return m_dtNextRun;
			}
			set
			{
				m_dtNextRun = value;
			}
		}

		public int Level
		{
			get
			{
				return m_iLevel;
			}
			set
			{
				m_iLevel = value;
			}
		}

		public VProObj.ImageJob ImageJob
		{
			get
			{
				return imageJob;
			}
			set
			{
				this.imageJob = value;
			}
		}

	} // End of class JobItem
}
