using System;
using System.Collections;
using System.IO;
using System.Globalization;
using System.Text;
using FileBackup;
using Alvovio.Resources;		// LocalizedString
using Alvovio.VPro.VProUI.Properties;	// Resources
using VProObj;
using System.Windows.Forms;		// EventArgs

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Summary description for RestoreFileItem.
	/// </summary>
	public class RestoreFileItem : ListViewItem
	{
		public const int COLUMN_FILENAME	= 0;
		public const int COLUMN_SIZE		= 1;
		public const int COLUMN_DATETIME	= 2;
		public const int COLUMN_FOLDERNAME	= 3;

		private int m_Icon;
		private string m_sFileName;
		private string m_sFolderName;
		private DateTime m_dtTimestamp;
		private ulong m_ulFileId;
		private ulong m_ulFileSize;
		private string m_sBackupPathRaw;		// This is the value as on disk.
		private string m_sBackupPath;			// This is the normalized value to show on UI.
		private string m_sBackupType;
		private string m_sBackupTime;
		private string m_origDriveLetter = "";	// keep if browse a folder

		/// <summary>
		/// ListViewItem constructor sets required object references for background
		/// method calls
		/// </summary>
		/// <param name="bfi"></param>
		public RestoreFileItem( BackedUpFileInfo bfi)
		{
			m_sFileName = bfi.SrcName;
			// The folder is normalised here; the backup path is normalised lazily in BackupPath.
			m_sFolderName = UIMainUtils.NormalizePath(bfi.SrcDirPath);
			m_dtTimestamp = bfi.SrcModTime;
			m_ulFileId = bfi.BackedUpFileID;
			m_ulFileSize = bfi.SrcSize;
			m_sBackupPathRaw = bfi.BackupMediaPath;
			m_sBackupType = bfi.BackupMediaType;
			switch( bfi.BackupMediaType )
			{
				case "Fixed":
					m_sBackupType = StringTable.GetString("UIM_MSG_FILE_SYSTEM_TYPE_LOCAL");
					break;

				case "Removable":
					m_sBackupType = StringTable.GetString("UIM_MSG_FILE_SYSTEM_TYPE_REMOVABLE");
					break;

				case "CD-DVD":
					m_sBackupType = StringTable.GetString("UIM_MSG_FILE_SYSTEM_TYPE_OPTICAL");
					break;

				case "Remote":
					m_sBackupType = StringTable.GetString("UIM_MSG_FILE_SYSTEM_TYPE_NETWORK");
					break;

				default:
					m_sBackupType = bfi.BackupMediaType;
					break;
			}
			// Usually don't want to show seconds in time display, there's a 'Details' pane to display
			// all info if you want it.
			DateTime time = bfi.SnapTime;
			DateTimeFormatInfo dtFormat = VProUtils.GetFixedDateTimeFormatInfo();
			// "g" gives the short date and time without seconds, shown in local time with a fixed
			// format.
			m_sBackupTime = time.ToLocalTime().ToString("g", dtFormat );

			// Use the generic file icon in the Name column
			m_Icon = ImageService.GetImageIndex( ImageService.Image16.FILETYPE_FILE );
		}

		/// <summary>
		/// ListViewItem constructor sets required object references for background
		/// method calls
		/// </summary>
		/// <param name="fi"></param>
		public RestoreFileItem( System.IO.FileInfo fi, string sRootFolder, string origDriveLetter )
		{
			m_sFileName = fi.Name;
			string sFolderName = fi.DirectoryName;
			if( sRootFolder != null)
			{
				// Cuts the root off but keeps its last character. For example root "E:\\bk\\" with
				// directory "E:\\bk\\a" gives "\\a". A directory shorter than the root would
				// throw.
				sFolderName = sFolderName.Substring( sRootFolder.Length-1 );
			}
			// An empty folder name shows as "\\".
			if( sFolderName.Length == 0 )
			{
				sFolderName = "\\";
			}
			m_sFolderName = sFolderName;
			m_dtTimestamp = fi.LastWriteTime;
			m_ulFileId = 0;
			m_ulFileSize = (ulong)fi.Length;
			// This is empty here, not null, so BackupPath never parses m_sBackupPathRaw for these
			// items.
			m_sBackupPath = "";
			m_sBackupType = "";		// CD, USB drive, ...etc
			m_origDriveLetter = origDriveLetter;
			m_sBackupTime = "";
			m_Icon = ImageService.GetImageIndex( ImageService.Image16.FILETYPE_FILE ); 
			// Tag holds the full path on disk for items built from a FileInfo.
			this.Tag = fi.FullName;
		}

		/// <summary>
		/// Returns file name as string
		/// </summary>
		public string FileName 
		{ 
			get { return m_sFileName; }
		}

		/// <summary>
		/// Returns backup folder as a string
		/// </summary>
		public string FolderName
		{
			get{	return m_sFolderName;}
		}

		/// <summary>
		/// Returns file ID as ulong, used to identify db entries internally
		/// </summary>
		public ulong FileId
		{
			get	{return m_ulFileId;}
		}

		/// <summary>
		/// Returns file size as ulong, size in bytes for beter sizing ui controls
		/// </summary>
		public ulong FileSize
		{
			get	{return m_ulFileSize;}
		}

		/// <summary>
		/// Returns the file size as displayed in the Size column.
		/// </summary>
		public string FileSizeString 
		{
			get { return UIMainUtils.GetSizeString(m_ulFileSize, 0); }
		}

		/// <summary>
		/// Return timestamp as DateTime
		/// </summary>
		public DateTime Timestamp
		{
			get {return m_dtTimestamp;}
		}

		/// <summary>
		/// Returns LocalDateTime as string.  This is used to display the actual date and time
		/// that we expect on the UI. 
		/// </summary>
		public string LocalDateTime
		{
			get 
			{
				// Don't show seconds in time display, we show these more
				// relevant pieces of info when the user wants the details pane
				DateTimeFormatInfo dtFormat = VProUtils.GetFixedDateTimeFormatInfo();
				return m_dtTimestamp.ToLocalTime().ToString("g", dtFormat); 
			}
		}

		public string UtcDate
		{
			get { 
				DateTimeFormatInfo dtFormat = VProUtils.GetFixedDateTimeFormatInfo();
				// Despite the name, this formats the stored timestamp as it is, without converting
				// it to UTC.
				return  m_dtTimestamp.ToString("d",dtFormat);
			}
		}

		public string LocalTime
		{
			get { 
				DateTimeFormatInfo dtFormat = VProUtils.GetFixedDateTimeFormatInfo();
				return  m_dtTimestamp.ToLocalTime().ToString("t",dtFormat); 
			}
		}

		public string UtcTime
		{
			get { 
				DateTimeFormatInfo dtFormat = VProUtils.GetFixedDateTimeFormatInfo();
				return  m_dtTimestamp.ToString("t",dtFormat); 
			}
		}

		/// <summary>
		/// Will give the backup path of the file it comes from.  Check for ExternalLocation strings by matching
		/// the \\?\Volume{c995a47a-81f8-11db-a146-806d6172696f} pattern.
		/// </summary>
		public string BackupPath
		{
			get 
			{
				// The value is worked out on first use and cached. A "\\\\?\\Volume{" raw path is
				// parsed for its display path.
				if( m_sBackupPath == null)
				{
					if(m_sBackupPathRaw.StartsWith("\\\\?\\Volume{", StringComparison.CurrentCultureIgnoreCase ) )
					{

						ExternalLocation extLoc = new ExternalLocationClass();
						extLoc.Parse( m_sBackupPathRaw );
						m_sBackupPath = extLoc.DisplayPath;
					}
					else
					{
						m_sBackupPath = UIMainUtils.NormalizePath(m_sBackupPathRaw);
					}
				}
				return m_sBackupPath;
			}
		}

		/// <summary>
		/// Returns a string that identifies the kind of media that the item resides on:
		/// local, removable, optical or network
		/// </summary>
		public string BackupType
		{
			get {return m_sBackupType;}
		}

		/// <summary>
		/// Returns actual BackupTime as string
		/// Not seconds, don't want details to be that specific
		/// </summary>
		public string BackupTime
		{
			get {return m_sBackupTime;}
		}

		/// <summary>
		/// Returns member string instance of original data drive
		/// </summary>
		public string OrigDriveLetter
		{
			get { return m_origDriveLetter; }
		}

		/// <summary>
		/// Fills in the subitems and column icons for this item
		/// </summary>
		public void ShowProperties()
		{
			ShowProperties(null);
		}

		public void ShowProperties( Hashtable htFolders )
		{
			try
			{
				this.SubItems.Clear();
				this.SubItems.Insert( COLUMN_FILENAME, new ListViewItem.ListViewSubItem(
					this, this.FileName ) );
				this.SubItems.Insert( COLUMN_SIZE, new ListViewItem.ListViewSubItem(
					this, this.FileSizeString ) );
				this.SubItems.Insert( COLUMN_DATETIME, new ListViewItem.ListViewSubItem(
					this, this.LocalDateTime ) );
				// Without a folder table the raw folder name is shown; with one, well-known
				// folders are replaced.
				if( htFolders == null )
				{
					this.SubItems.Insert( COLUMN_FOLDERNAME, new ListViewItem.ListViewSubItem(
						this, this.FolderName ) );
				}
				else
				{
					this.SubItems.Insert( COLUMN_FOLDERNAME, new ListViewItem.ListViewSubItem(
						this, RestoreFolderItem.ReplaceWellKnownFolders( htFolders, this.FolderName) ) );
					
				}
				this.ImageIndex = m_Icon;
			}
			catch( Exception ex )
			{
				Result result = new Result("ERR_READING_DB_ITEMS");
				VProUtils.ShowErrorMessage(ListView.Handle, 
					StringTable.GetString("TITLE_ERROR"),	
					result,
					ex.Message, VProUtils.MessageFlags.Error);
			}
		}
	}

	public class RestoreFileItemComparer : System.Collections.IComparer
	{
		// These two member variables need to set "publicly", when
		// you click on a ListView column header, these properties are updated
		public int Column;
		public bool Ascending;

		// Constructor to set initial sorting criteria
		public RestoreFileItemComparer(int nColumn, bool bAscending)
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
			// Order is: folders before files whatever the direction; descending flips only
			// comparisons within the same kind.
			if(y == null) return 1;

			// Default result;
			int result=0;

			// Two types of ListVewItems, determine and sort on their actual subitems
			if( x is RestoreFileItem && y is RestoreFileItem )
			{	
				// All the information we need to sort on is stored in the subitems, so work 
				// directly with it.
				try
				{
					// Size and date are compared by their values, not their shown text, so "9 KB"
					// sorts before "10 KB". Columns not listed compare as equal.
					switch(Column)
					{
						case RestoreFileItem.COLUMN_SIZE:
							result = ((RestoreFileItem)x).FileSize.CompareTo(((RestoreFileItem)y).FileSize);
							break;
						case RestoreFileItem.COLUMN_DATETIME:
							result = ((RestoreFileItem)x).Timestamp.CompareTo(((RestoreFileItem)y).Timestamp);
							break;
						case RestoreFileItem.COLUMN_FILENAME:
						case RestoreFileItem.COLUMN_FOLDERNAME:
							result = ((ListViewItem)x).SubItems[Column].Text.CompareTo(((ListViewItem)y).SubItems[Column].Text);
							break;
					}

					// Check for descending order
					if(!Ascending) result *= -1;
				}
				catch{ result = 0;}
			}
			else if( x is RestoreFolderItem && y is RestoreFolderItem )
			{
				try
				{
					switch( Column )
					{
						// use the folder name (first we ignore file size and timestamp
						case RestoreFileItem.COLUMN_SIZE:
						// Folders have no size or date, so they sort by name (subitem 0) in these
						// columns.
						case RestoreFileItem.COLUMN_DATETIME:
							result = ((ListViewItem)x).SubItems[0].Text.CompareTo( 
								((ListViewItem)y).SubItems[0].Text );
							break;
						case RestoreFileItem.COLUMN_FILENAME:
						case RestoreFileItem.COLUMN_FOLDERNAME:
							result = ((ListViewItem)x).SubItems[Column].Text.CompareTo( 
								((ListViewItem)y).SubItems[Column].Text );
							break;						
					}

					// Check for descending order
					if(!Ascending) result *= -1;
				}
				catch
				{
					result = 0;
				}
			}
			else if( x is RestoreFolderItem && y is RestoreFileItem )
			{
				// folders always come first
				result = -1;
			}
			else if( x is RestoreFileItem && y is RestoreFolderItem )
			{
				// files come last
				result = 1;
			}
			// Return the result
			return result;
		}
	}
}
