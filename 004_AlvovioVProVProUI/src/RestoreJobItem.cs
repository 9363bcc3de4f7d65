using System;
using VProAuto;
using VProObj;
using Alvovio.Resources;
using System.Windows.Forms;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// This class extends the ListViewItem class for use in FileRestoreWizardDlg,
	/// creating a UI element representing a RestoreJob object.
	/// </summary>
	public class RestoreJobItem : ListViewItem
	{
		public const int COLUMN_VOLUME = 0;
		public const int COLUMN_NEW_LETTER = 1;
		public const int COLUMN_FILE = 2;

		// Required background references
		private IProtectorAuto m_Protector;
		private RestoreJob m_RestoreJob;


		/// <summary>
		/// ListVeiwItem constructor sets required object references for background
		/// method calls
		/// </summary>
		/// <param name="protector"></param>
		/// <param name="restoreJob"></param>
		public RestoreJobItem( IProtectorAuto protector, RestoreJob restoreJob)
		{
			m_Protector	 = protector;
			m_RestoreJob = restoreJob;
		}

		/// <summary>
		/// Returns the referenced background RestoreJob object
		/// </summary>
		public RestoreJob RestoreJob
		{
			get { return m_RestoreJob; }
		}

		/// <summary>
		/// Returns a string instance of an original volume drive letter
		/// </summary>
		public string Volumes
		{
			get 
			{ 
				string volumes = "";
				try
				{
					// Joins the display names of the destinations with "; ". A missing destination
					// adds nothing, and if it is the last one the result can end in a separator.
					// Any exception gives an error text instead of the names.
					object[] destinationIds = (object[])m_RestoreJob.Destinations;
					if( destinationIds != null)
					{
						for( int i=0; i < destinationIds.Length; i++)
						{
							Destination dest = (Destination)m_Protector.get_Destination( (string)destinationIds[i] );
							if( dest != null)
							{
								volumes += dest.DisplayName;
								if( i + 1 < destinationIds.Length)
									volumes += "; ";
							}
						}
					}
				}
				catch( Exception )
				{
					return StringTable.GetString("UIM_ERR_VALIDATE_DESTINATION");
				}
					
				return volumes;
			}
		}

		/// <summary>
		/// Return a string instance of a file path
		/// </summary>
		public string File
		{
			get 
			{
				string filePath = "";

				try
				{
					IImageLocation loc = m_RestoreJob.Source;
					if( loc != null)
						filePath = loc.DisplayFilename;
				}
				catch( Exception ex)
				{
					Result result = new Result("ERR_READING_IMAGE_LOCATION");
					// Shows a message box on failure and returns an empty path. This needs the
					// item to be in a ListView.
					VProUtils.ShowErrorMessage( ListView.Handle,
						 StringTable.GetString("TITLE_ERROR"),	
						 result,
						 ex.Message, VProUtils.MessageFlags.Error);
				}

				return filePath;
			}
		}

		/// <summary>
		/// Give the full path of the drive, Ie; "c:\", "d:\" etc.
		/// </summary>
		public string NewDriveLetter
		{
			get 
			{
				// Order: the new mount point first, then the drive of the only destination, then
				// the localised "none". Every step swallows its exceptions.
				string testString = "";
				
				// First try NewMountPoint
				try
				{
					testString = m_RestoreJob.NewMountPoint;
				}
				catch{}

				// If not found, look at the single destination (if there is one)
				if((testString == null) || (testString.Length == 0))
				{
					try
					{
						object[] destinationIds = (object[])m_RestoreJob.Destinations;
						if( destinationIds != null && destinationIds.Length == 1)
						{
							Destination dest = (Destination)m_Protector.get_Destination( (string)destinationIds[0] );
							if( dest != null)
							{
								string mountPoint = dest.MountPoint;
								// "*:\\" is skipped as an unassigned mount point; otherwise the
								// first two characters are kept, so "D:\\" becomes "D:".
								if( mountPoint != "*:\\" && mountPoint.Length >= 3)
								{
									testString = mountPoint.Substring( 0, 2 );
								}
							}
						}
					}
					catch{}
				}

				// At this point, if its still blank, return "none"
				if((testString == null) || (testString.Length == 0))
				{
					try
					{
						testString = StringTable.GetString("LABEL_CREATEJOB_FINISH_NONE");
					}
					catch{}
				}

				return testString;
			}
		}

		/// <summary>
		/// Place values into each subitem column in a ListViewItem class
		/// </summary>
		public void ShowProperties()
		{
			try
			{
				// Subitems are inserted at the COLUMN_* indexes; the insert order must match them.
				SubItems.Clear();
				SubItems.Insert( COLUMN_VOLUME, new ListViewItem.ListViewSubItem(
					this, this.Volumes ) );
				SubItems.Insert( COLUMN_NEW_LETTER, new ListViewItem.ListViewSubItem(
					this, this.NewDriveLetter ) );
				SubItems.Insert( COLUMN_FILE, new ListViewItem.ListViewSubItem(
					this, this.File ) );
		    }
			catch( Exception ex)
			{
				Result result = new Result("ERR_VOLUME_HISTORY");
				VProUtils.ShowErrorMessage(ListView.Handle, 
					StringTable.GetString("TITLE_ERROR"),	
					result,
					ex.Message, VProUtils.MessageFlags.Error);
			}
		}
	}

	/// <summary>
	/// Class to allow sorting of multiple columns when used with ListViews
	/// </summary>
	public class RestoreJobItemComparer : System.Collections.IComparer
	{
		// These two member variables need to set "publicly", when
		// you click on a ListView column header, these properties are updated
		public int Column;
		public bool Ascending;

		// Constructor to set initial sorting criteria
		public RestoreJobItemComparer(int nColumn, bool bAscending)
		{
			Column = nColumn;
			Ascending = bAscending;
		}

		// This is the method that's called to sort individual items
		// ListVewItem x will be compared to ListViewItem y
		int System.Collections.IComparer.Compare(object x, object y)
		{
			// Sort criteria is defined by the public variables
			// Column and Ascending

			if(x == null) return -1;
			// Two null items both give -1, so the result depends on argument order.
			if(y == null) return 1;

			// Default result;
			int result=0;

			// There's only volume, file and new drive letter
			// so, go with this template
			if( x is RestoreJobItem && y is RestoreJobItem )
			{	
				// All the information we need to sort on is stored in the subitems, so work 
				// directly with it.
				try
				{
					// Plain culture string compare on the column text; a column index out of range
					// falls to the catch and gives 0 (equal).
					result = ((ListViewItem)x).SubItems[Column].Text.CompareTo(((ListViewItem)y).SubItems[Column].Text);
					// Check for descending order
					if(!Ascending) result *= -1;
				}
				catch{ result = 0;}
			}

			// Return the result
			return result;
		}
	}

}
