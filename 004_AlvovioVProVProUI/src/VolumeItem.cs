/*
 * VolumeItem turns one Volume into a ListView row, filling name, size, used-space and
 * last-image-date columns and picking a status icon, or, through ShowTagProperties, an alternative
 * row of name, size and the volume's inclusive tags. Setting the Volume property rebuilds the row
 * at once, so the connection has to be in place before that, as the constructor does. Both fill
 * methods catch every exception and report it instead of throwing. VolumeItemComparer sorts these
 * rows by a chosen column, using the underlying Volume values rather than the shown text for the
 * four known columns.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Alvovio.Resources;
using Alvovio.UI.Forms;
using VProObj;

namespace Alvovio.VPro.VProUI
{
    /// <summary>
    /// A list row bound to one Volume; its sub-items and ImageIndex are rebuilt from that Volume
    /// whenever Volume is set or ShowTagProperties is called.
    /// </summary>
    public class VolumeItem:ListViewItem
    {
        /// <summary>
        /// Sub-item positions in the row; ShowProperties inserts them in this ascending order and
        /// VolumeItemComparer switches on the same values, so renumbering one means changing both.
        /// </summary>
        public const int    COLUMN_NAME         = 0;
        public const int    COLUMN_SIZE         = 1;
        public const int    COLUMN_USED         = 2;
        public const int    COLUMN_LAST         = 3;

        public const int    IMAGE_INDEX_VOL             = 0;
        public const int    IMAGE_INDEX_VOL_IMAGED      = 1;
        public const int    IMAGE_INDEX_VOL_UNAVAILABLE = 2;
        public const int    IMAGE_INDEX_VOL_TRACKED     = 3;

        /// <summary>
        /// Used only to look up the volume's alert level; while it is null the row keeps the level
        /// AlertAppError.
        /// </summary>
        protected VProConnection m_Connection = null;

        /// <summary>
        /// The connection is stored before Volume is assigned because the Volume setter immediately
        /// calls ShowProperties, which reads m_Connection to choose the status icon.
        /// </summary>
        public VolumeItem(VProConnection connection, Volume iVol)
        {            
            m_Connection    = connection;
            Volume          = iVol;
        }

        private Volume m_Volume = null;
        public Volume Volume
        {
            get
            {                
                return m_Volume;
            }
            // Every assignment, even of the same object, rebuilds all columns and the icon; there
            // is no change check.
            set
            {
                m_Volume    = value;
                ShowProperties();
            }
        }

        /// <summary>
        /// No exception will propagate from here.
        /// </summary>
        private void ShowProperties()
        {
            try
            {
                // Clearing first and then inserting at 0, 1, 2, 3 in turn keeps each Insert index
                // equal to the current count. Sub-item 0 is the item's Text, which ToString
                // returns.
                SubItems.Clear();
                // make sure we get the text from the VolumeDetails.
                SubItems.Insert(COLUMN_NAME, new ListViewItem.ListViewSubItem(this, 
                    VProUtils.GetVolumeDisplayText(m_Volume)));
                SubItems.Insert(COLUMN_SIZE, new ListViewItem.ListViewSubItem(this, UIMainUtils.GetSizeString(Volume.Size)));
                // Used space is Size minus FreeSpace: a Size of 500 with FreeSpace 200 gives 300,
                // which GetSizeString formats.
                SubItems.Insert(COLUMN_USED, new ListViewItem.ListViewSubItem(this, UIMainUtils.GetSizeString(Volume.Size - Volume.FreeSpace)));
                string timestamp = "";
                // With no last image the column stays an empty string; otherwise the timestamp is
                // converted to local time and only its date part is shown.
                IImage iLastImage = m_Volume.LastImage;
                if (iLastImage != null)
                {
                    DateTimeString dateTime = new DateTimeString(iLastImage.Timestamp.ToLocalTime());
                    timestamp = dateTime.DateString;
                }
                SubItems.Insert(COLUMN_LAST, new ListViewItem.ListViewSubItem(this, timestamp));

                // Without a connection the level stays AlertAppError; none of the branches below
                // names that level.
                int codeAlertStatus = (int)VProUtils.TrafficLightLevel.AlertAppError;
                if(m_Connection != null)
                {
                    codeAlertStatus = VProUtils.GetAlertStatusForVolume(m_Connection, m_Volume);
                }

                // The 0x40000000 bit of State takes precedence over the alert level: when it is
                // set, the unavailable icon is shown whatever the level is. Levels other than the
                // four named ones fall to the no-protection-required icon.
                if( (m_Volume != null) && ((m_Volume.State & 0x40000000) == 0x40000000)  )
                {
                    ImageIndex = ImageService.GetImageIndex(ImageService.Image16.DRIVESTATUS_UNAVAILABLE);
                }
                else if(codeAlertStatus == (int)VProUtils.TrafficLightLevel.AlertAppOkStatus)
                {
                    ImageIndex = ImageService.GetImageIndex(ImageService.Image16.DRIVESTATUS_GREEN);
                }
                else if(codeAlertStatus == (int)VProUtils.TrafficLightLevel.AlertAppWarnStatus)
                {
                    ImageIndex = ImageService.GetImageIndex(ImageService.Image16.DRIVESTATUS_ORANGE);
                }
                else if(codeAlertStatus == (int)VProUtils.TrafficLightLevel.AlertAppCriticalStatus)
                {
                    ImageIndex = ImageService.GetImageIndex(ImageService.Image16.DRIVESTATUS_RED);
                }
                else if(codeAlertStatus == (int)VProUtils.TrafficLightLevel.AlertAppStorageStatus)
                {
                    ImageIndex = ImageService.GetImageIndex(ImageService.Image16.DRIVESTATUS_BACKUP_STORAGE);
                }
                else
                {
                    ImageIndex = ImageService.GetImageIndex(ImageService.Image16.DRIVESTATUS_NO_PROTECTION_REQUIRED);
                }
            }
            catch(Exception exception)
            {
                // The error is reported twice, once through AlertDialog and once through
                // ShowErrorMessage. ShowErrorMessage reads ListView.Handle, so it is only called
                // when the item is already in a ListView.
                AlertDialog.Show(StringTable.Format("ERR_VOLUME_PROPERTIES", exception.Message), StringTable.GetString("TITLE_ERROR"), 
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Result result = new Result("ERR_VOLUME_PROPERTIES");
                if (ListView != null)
                    VProUtils.ShowErrorMessage(ListView.Handle, StringTable.GetString("TITLE_ERROR"),
                        result, exception.Message, VProUtils.MessageFlags.Error);
            }
        }

        /// <summary>
        /// This function shows all the inclusive tags configured for this volume.
        /// </summary>
        public void ShowTagProperties(List<string> lAllVolTags)
        {
            try
            {
                // The row is rebuilt with only name, size and tag columns; no last-image column is
                // inserted in this view.
                SubItems.Clear();
                // make sure we get the text from the VolumeDetails.
                SubItems.Insert(VolumeItem.COLUMN_NAME, new ListViewItem.ListViewSubItem(this, 
                    VProUtils.GetVolumeDisplayText(m_Volume)));
                SubItems.Insert(VolumeItem.COLUMN_SIZE, new ListViewItem.ListViewSubItem(this, 
                    UIMainUtils.GetSizeString(Volume.Size)));
                char[] separators = new char[] { ';' };
                // When the volume is not an IVolume5 or has no inclusive tag string, the method
                // returns with just the name and size columns and leaves ImageIndex as it was.
                if(!(Volume is IVolume5) || (Volume as IVolume5).VolumeTagInclusive == null)
                {
                    return;
                }
                // Tags are split on ';' and kept in the volume's own order. A tag is shown only if
                // it matches an entry of lAllVolTags exactly and case-sensitively, and its label
                // comes from the string table key "TAG_" plus the tag. For example "A;B;C" with a
                // list holding A and C gives the TAG_A and TAG_C labels joined by ", ". A tag
                // repeated in the string is shown repeatedly.
                string[] inclusiveTags = (Volume as IVolume5).VolumeTagInclusive.Split(separators);
                string inclusiveTagRetText = string.Empty;
                foreach (string tag in inclusiveTags)
                {
                    foreach (string allVolTag in lAllVolTags)
                    {
                        if (allVolTag != tag) continue;
                        if (inclusiveTagRetText != string.Empty)
                            inclusiveTagRetText += ", ";
                        inclusiveTagRetText += StringTable.GetString("TAG_" + tag);
                        break;
                    }
                }
                // The tag text takes the COLUMN_USED position, so in this view that column holds
                // tags rather than used space.
                SubItems.Insert(VolumeItem.COLUMN_USED, new ListViewItem.ListViewSubItem(this, inclusiveTagRetText));

                // Icon selection follows the same rules as in ShowProperties.
                int codeAlertStatus = (int)VProUtils.TrafficLightLevel.AlertAppError;
                if(m_Connection != null)
                {
                    codeAlertStatus = VProUtils.GetAlertStatusForVolume(m_Connection, m_Volume);
                }

                if( (m_Volume != null) && ((m_Volume.State & 0x40000000) == 0x40000000)  )
                {
                    ImageIndex = ImageService.GetImageIndex(ImageService.Image16.DRIVESTATUS_UNAVAILABLE);
                }
                else if(codeAlertStatus == (int)VProUtils.TrafficLightLevel.AlertAppOkStatus)
                {
                    ImageIndex = ImageService.GetImageIndex(ImageService.Image16.DRIVESTATUS_GREEN);
                }
                else if(codeAlertStatus == (int)VProUtils.TrafficLightLevel.AlertAppWarnStatus)
                {
                    ImageIndex = ImageService.GetImageIndex(ImageService.Image16.DRIVESTATUS_ORANGE);
                }
                else if(codeAlertStatus == (int)VProUtils.TrafficLightLevel.AlertAppCriticalStatus)
                {
                    ImageIndex = ImageService.GetImageIndex(ImageService.Image16.DRIVESTATUS_RED);
                }
                else if(codeAlertStatus == (int)VProUtils.TrafficLightLevel.AlertAppStorageStatus)
                {
                    ImageIndex = ImageService.GetImageIndex(ImageService.Image16.DRIVESTATUS_BACKUP_STORAGE);
                }
                else
                {
                    ImageIndex = ImageService.GetImageIndex(ImageService.Image16.DRIVESTATUS_NO_PROTECTION_REQUIRED);
                }
            }
            catch (Exception exception)
            {
                // Errors are reported the same two ways as in ShowProperties, with the ListView
                // handle needed only for the second.
                AlertDialog.Show(StringTable.Format("ERR_VOLUME_PROPERTIES", exception.Message), StringTable.GetString("TITLE_ERROR"),
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Result result = new Result("ERR_VOLUME_PROPERTIES");
                if (ListView != null)
                    VProUtils.ShowErrorMessage(ListView.Handle, StringTable.GetString("TITLE_ERROR"),
                        result, exception.Message, VProUtils.MessageFlags.Error);
            }

        }

        /// <summary>
        /// Returns the name column's text, since sub-item 0 is the item's Text.
        /// </summary>
        public override string ToString()
        {
            return Text;
        }
    }

    /// <summary>
    /// Non-generic IComparer for VolumeItem rows; Column takes one of the COLUMN_* values, and
    /// Ascending set to false reverses every result.
    /// </summary>
    public class VolumeItemComparer : System.Collections.IComparer
    {
        public int     Column;
        public bool    Ascending;

        public VolumeItemComparer(int nColumn, bool bAscending)
        {
            Column = nColumn;
            Ascending = bAscending;
        }

        int System.Collections.IComparer.Compare(object x, object y)
        {            
            // A null x is checked first, so it comes before anything, including a null y.
            if (x == null)
            {
                return -1;
            }
            if (y == null)
            {
                return 1;
            }

            // rval stays 0 when either object is not a VolumeItem, so such pairs compare equal.
            int rval = 0;
            VolumeItem info1 = x as VolumeItem;
            VolumeItem info2 = y as VolumeItem;

            if (info1 != null && info2 != null)
            {
                try
                {
                    switch (Column)
                    {
                        case VolumeItem.COLUMN_NAME:
                            // Sorts by MountPoint, not by the display text shown in the name
                            // column.
                            rval = info1.Volume.MountPoint.CompareTo(info2.Volume.MountPoint);
                            break;
                        case VolumeItem.COLUMN_SIZE:
                            ulong size1 = info1.Volume.Size;
                            rval = size1.CompareTo(info2.Volume.Size);
                            break;
                        case VolumeItem.COLUMN_USED:
                            // Used space is recomputed from Size and FreeSpace as unsigned values,
                            // matching what ShowProperties displays; Size 500 with FreeSpace 200
                            // gives 300.
                            ulong used1 = info1.Volume.Size - info1.Volume.FreeSpace;
                            ulong used2 = info2.Volume.Size - info2.Volume.FreeSpace;
                            rval = used1.CompareTo(used2);
                            break;
                        case VolumeItem.COLUMN_LAST:
                            // The last image's time, not its date text; a volume with no image
                            // sorts before any that has one.
                            IImage last1 = info1.Volume.LastImage;
                            IImage last2 = info2.Volume.LastImage;
                            rval = (last1 == null ? DateTime.MinValue : last1.Timestamp).CompareTo(last2 == null ? DateTime.MinValue : last2.Timestamp);
                            break;
                        default:
                            // Any other column is compared by its text with the culture-aware
                            // String.CompareTo.
                            rval = info1.SubItems[Column].Text.CompareTo(info2.SubItems[Column].Text);
                            break;
                    }
                    // Descending order comes from negating the finished comparison, so rows with
                    // no last image then sort after those with one.
                    if (!Ascending)
                        rval *= -1;

                    return rval;
                }
                catch (Exception)
                {
                    // Any exception, such as a null Volume or a Column index past the existing
                    // sub-items, makes the pair compare equal instead of ending the sort.
                    rval = 0;
                }
            }

            return rval;
        }
    }

}
