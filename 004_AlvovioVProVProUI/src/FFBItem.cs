/*
 * Builds one row of a WinForms list view from a single file-and-folder backup history record. The
 * constructor copies the record's fields once, converting the modification date to local time and
 * taking a location object when the record also implements IFileFolderHistory2. The properties
 * then format those fixed values on demand. ShowProperties must be called to fill or refresh the
 * row's six columns and its state icon. CreationType, Status, Size and ShowProperties catch any
 * exception, show an error dialog over the owning list view, and go on with empty text instead of
 * rethrowing.
 */
using System;
using System.Windows.Forms;
using System.Collections;

using Alvovio.Resources;

using System.Globalization;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
    /// This is the ListViewItem class which represents a file and folder backup history
    /// item in the restore list view.
	/// </summary>

    public class FFBItem : ListViewItem
    {
        /// <summary>
        /// Column positions in the order ShowProperties fills them. COLUMN_DATETIME is the item's
        /// own Text and the rest are sub-items, so these values must stay in step with that method
        /// and with m_iNumColumns.
        /// </summary>
        public const int COLUMN_DATETIME    = 0;
        public const int COLUMN_CONTENTS    = 1;
        public const int COLUMN_SIZE        = 2;
        public const int COLUMN_STATUS      = 3;
        public const int COLUMN_TYPE        = 4;
        public const int COLUMN_LOCATION    = 5;

        private VProConnection  m_Connection;
        private string          m_sName;
        private string          m_FileName;
        private DateTime        m_Timestamp;
        private VProSvc.eIMAGE_TYPE    m_Type;
        private VProObj.eIMAGE_REASON  m_Reason;
        private VProObj.eIMAGE_STATE   m_State;
        private UInt64          m_SourceSize;
        private UInt64          m_BackupSize;
        private string          m_ImageJobID;

        /// <summary>
        /// Set only when the history record also implements IFileFolderHistory2. While it is null,
        /// Filename and DisplayFilename fall back to m_FileName.
        /// </summary>
        private VProObj.IImageLocation m_imageLoc = null;
       
        /// <summary>
        /// Must equal the number of COLUMN_ constants, because ShowProperties sizes both of its
        /// arrays from it.
        /// </summary>
        private int m_iNumColumns = 6;

        /// <summary>
        /// Holds the single FileFolderList that the constructor builds from the history record;
        /// callers read it through alFileFolderList.
        /// </summary>
        private ArrayList       m_alffh = new ArrayList();
        
        public FFBItem( VProConnection vProConn, VProObj.FileFolderHistory ffh )
        {
            FileFolderList ffl = new FileFolderList( ffh );
            m_alffh.Add( ffl );
            
            m_sName = ffh.DisplayName;
            // Converted once here with ToLocalTime, so every later read of m_Timestamp (Date,
            // Time, Description, Timestamp and the first column) works in local time.
            m_Timestamp = ffh.ModDate.ToLocalTime();
            m_Type = ffh.Type;
            m_Reason = ffh.ImageReason;
            m_FileName = ffh.Destination;
            m_State = ffh.State;
            // Kept apart from m_BackupSize: uSize returns this source size, while Size formats the
            // backup size.
            m_SourceSize = (UInt64)ffh.SourceSize;
            m_ImageJobID = ffh.ImageJobID;

            m_Connection = vProConn;

            m_BackupSize = ffh.BackupSize;

            // A record without IFileFolderHistory2 leaves m_imageLoc null, and both file name
            // properties then return the Destination string.
            if (ffh is VProObj.IFileFolderHistory2)
            {
                VProObj.IFileFolderHistory2 ifhh2 = ffh as VProObj.IFileFolderHistory2;
                m_imageLoc = ifhh2.Location;
            }
        }

        public VProObj.eIMAGE_REASON Reason
        {
            get { return m_Reason; }
        }

        public VProSvc.eIMAGE_TYPE Type
        {
            get { return m_Type; }
        }

        public string Date
        {
            get
            {
                // Date and Time both format with the format info from VProUtils rather than the
                // current culture. "d" picks its short date pattern and "t" its short time
                // pattern.
                DateTimeFormatInfo dateTimeInfo = VProUtils.GetFixedDateTimeFormatInfo();
                return m_Timestamp.ToString("d", dateTimeInfo);
            }
        }
        
        public string Time
        {
            get
            {
                DateTimeFormatInfo dateTimeInfo = VProUtils.GetFixedDateTimeFormatInfo();
                return m_Timestamp.ToString("t", dateTimeInfo);
            }
        }
        
        // Used for the detail view of the restore grid
        public string CreationType
        {
            get 
            {
                // The result is the file-and-folder type label whatever m_Type holds. If the
                // lookup throws, the empty string set here is what gets returned.
                string s = "";
                try 
                {
                    string sImageType = "";
                    sImageType = StringTable.GetString("UIM_TYPE_FILE_FOLDER");
                    s = sImageType;
                } 
                catch (Exception e)
                {
                    Result m = new Result("ERR_FILEFOLDER_HISTORY");
                    VProUtils.ShowErrorMessage(this.ListView.Handle, 
                        StringTable.GetString("TITLE_ERROR"), 
                        m, 
                        e.Message, 
                        VProUtils.MessageFlags.Error);
                } 

                return s;
            }
        }
        
        public DateTime Timestamp
        {
            get
            {
                return m_Timestamp;
            }
        }

        public string Contents
        {
            get { return m_sName; }
        }
        
        public string Description
        {
            get 
            {
                DateTimeString dtobj = new DateTimeString( m_Timestamp );
                return dtobj.RecoveryDateString;
            }
        }
        
        public VProObj.eIMAGE_STATE State
        {
            get { return m_State; }
        }
        
        public string Status
        {
            get
            {
                string s = "";
                try 
                {
                    // Only these three states get text. Any other state leaves s empty, and
                    // ShowProperties then shows a blank Status column.
                    switch ( m_State )
                    {
                        case VProObj.eIMAGE_STATE.IMAGE_AVAILABLE:
                            s = StringTable.GetString( "IMAGE_STATE_NORMAL" );
                            break;
                    
                        case VProObj.eIMAGE_STATE.IMAGE_DELETED:
                            s = StringTable.GetString( "IMAGE_STATE_DELETED" );
                            break;
                    
                        case VProObj.eIMAGE_STATE.IMAGE_UNAVAILABLE:
                            s = StringTable.GetString( "IMAGE_STATE_UNAVAILABLE");
                            break;
                    }
                } 
                catch (Exception e)
                {
                    Result m = new Result("ERR_VOLUME_HISTORY");
                    VProUtils.ShowErrorMessage(this.ListView.Handle,
                        StringTable.GetString("TITLE_ERROR"), 
                        m, 
                        e.Message,
                        VProUtils.MessageFlags.Error);
                }
                return s;
            }
        }
        
        public string Size
        {
            get
            {
                string s = "";
                try
                {
                    // Formats m_BackupSize, the same value the constructor copied from the
                    // record's BackupSize. The second argument is passed through to
                    // UIMainUtils.GetSizeString as it stands.
                    s = UIMainUtils.GetSizeString(m_BackupSize, 1);
                }
                catch (Exception e)
                {
                    Result m = new Result("ERR_VOLUME_HISTORY");
                    VProUtils.ShowErrorMessage(this.ListView.Handle, 
                        StringTable.GetString("TITLE_ERROR"),
                        m, 
                        e.Message,
                        VProUtils.MessageFlags.Error);
                } 

                return s;
            }
        }
        public UInt64 uSize
        {
            get
            {
                // Returns the raw source size, not the backup size that Size formats for display.
                UInt64 size = 0;
                try
                {
                    size = m_SourceSize;
                }
                catch
                {
                }

                return size;

            }
        }

        public string Filename
        {
            get
            {
                // With a location object the path comes from VProUtils. Otherwise the record's
                // Destination string is returned unchanged.
                if (m_imageLoc != null)
                {
                    return VProUtils.GetLocationDisplayPath(m_imageLoc);
                
                }
                return m_FileName;
            }
        }

        public string DisplayFilename
        {
            get
            {

                if (m_imageLoc != null)
                {
                    // Unlike Filename, this asks for root display text, which also needs the
                    // connection passed to the constructor. This is the text ShowProperties puts
                    // in the location column.
                    return VProUtils.GetLocationDisplayRootText(m_Connection, m_imageLoc);
                }

                return m_FileName;
            }
        }
        
        public VProObj.IImageLocation Location
        {
            get { return m_imageLoc; }
        }

        public ArrayList    alFileFolderList
        {
            get { return m_alffh; }
        }
        
        public void ShowProperties()
        {
            try
            {
                // Clearing first lets ShowProperties run again to refresh the row without adding a
                // second set of columns.
                SubItems.Clear();

                ListViewItem.ListViewSubItem[] subItems;
                subItems = new ListViewItem.ListViewSubItem[m_iNumColumns];
            
                // The first column uses DateTime.ToString() with the current culture's default
                // pattern, not the format info used by Date and Time.
                subItems[0] = new ListViewItem.ListViewSubItem( this, Timestamp.ToString() );
                subItems[1] = new ListViewItem.ListViewSubItem( this, Contents );
                subItems[2] = new ListViewItem.ListViewSubItem( this, Size );
                subItems[3] = new ListViewItem.ListViewSubItem( this, Status );
                subItems[4] = new ListViewItem.ListViewSubItem( this, CreationType);
                subItems[5] = new ListViewItem.ListViewSubItem( this, DisplayFilename);
                // Column 0 of a ListViewItem is its Text, so the first entry supplies only its
                // text and is never added as a sub-item.
                Text = subItems[0].Text;

                // Reset last item to the items[1]
                ListViewItem.ListViewSubItem[] newSubItems;
                // Copies entries 1 to 5 into a five-element array. Adding all six would push every
                // column one place to the right of its COLUMN_ constant.
                newSubItems = new ListViewItem.ListViewSubItem[m_iNumColumns - 1];
                System.Array.Copy(subItems, 1, newSubItems, 0, m_iNumColumns - 1);
                this.SubItems.AddRange(newSubItems);
                                
                // Any state other than the three known ones falls through to the
                // IMAGETYPE_FOLDER_BACKUP_NOT icon.
                if (State == VProObj.eIMAGE_STATE.IMAGE_AVAILABLE)
                {
                    ImageIndex  = ImageService.GetImageIndex( ImageService.Image16.IMAGETYPE_FOLDER_BACKUP_DONE );
                }
                else if (State == VProObj.eIMAGE_STATE.IMAGE_UNAVAILABLE)
                {
                    ImageIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGETYPE_FOLDER_BACKUP_UNAVAILABLE);
                }
                else if (State == VProObj.eIMAGE_STATE.IMAGE_DELETED)
                {
                    ImageIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGETYPE_FOLDER_BACKUP_DELETED);
                }
                else
                {
                    ImageIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGETYPE_FOLDER_BACKUP_NOT);
                }
            }
            catch(Exception e)
            {
                // The row has already been cleared by this point, so a failure can leave it with
                // fewer columns; the error is only shown to the user.
                Result m = new Result("ERR_FILEFOLDER_HISTORY");
                VProUtils.ShowErrorMessage(this.ListView.Handle, 
                    StringTable.GetString("TITLE_ERROR"),
                    m, 
                    e.Message,
                    VProUtils.MessageFlags.Error);
            }
        }
    }
}
