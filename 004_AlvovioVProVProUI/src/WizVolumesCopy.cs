/*
 * Provides list view rows for volumes and a comparer that sorts them. Each CopyVolumeItem rebuilds
 * its name, size and used-space columns from its volume whenever a volume is assigned. The
 * comparer orders rows by mount point string and reverses the result for descending order.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Alvovio.UI.Controls;
using Alvovio.UI.Forms;
using Alvovio.UI.Wizards;

using Alvovio.Resources;

namespace Alvovio.VPro.VProUI
{
    /// <summary>
    /// List view row backed by one volume; assigning Volume refreshes the displayed columns.
    /// </summary>
    internal class CopyVolumeItem : ListViewItem
    {
        public const int COLUMN_NAME = 0;
        public const int COLUMN_SIZE = 1;
        public const int COLUMN_USED = 2;


        public CopyVolumeItem(VProObj.Volume vol)
        {
            m_Volume = vol;
            ShowProperties();
        }

        public VProObj.Volume Volume { get { return m_Volume; } set { m_Volume = value; ShowProperties(); } }
        /// <summary>
        /// Clears and re-inserts all three subitems so repeated calls don't append columns.
        /// </summary>
        void ShowProperties()
        {
            try
            {
                SubItems.Clear();
                SubItems.Insert(COLUMN_NAME, new ListViewItem.ListViewSubItem(this, VProUtils.GetVolumeDisplayText(m_Volume)));
                SubItems.Insert(COLUMN_SIZE, new ListViewItem.ListViewSubItem(this, UIMainUtils.GetSizeString(Volume.Size)));
                // Used space is size minus free space; for example, 100 GB with 40 GB free shows
                // 60 GB.
                SubItems.Insert(COLUMN_USED, new ListViewItem.ListViewSubItem(this, UIMainUtils.GetSizeString(Volume.Size - Volume.FreeSpace)));
                // Image index 2 marks an invalid volume and 0 a valid one.
                if (!m_Volume.Valid)
                {
                    ImageIndex = 2;
                }
                else
                {
                    ImageIndex = 0;
                }
            }
            catch (Exception ex)
            {
                Result res = new Result("ERR_VOLUME_PROPERTIES");
                // Before the item is added to a list view there is no owner, so the error box gets
                // a zero handle.
                IntPtr ownerHandle = (ListView != null) ? ListView.Handle : IntPtr.Zero;
                VProUtils.ShowErrorMessage(ownerHandle, StringTable.GetString("TITLE_ERROR"), res, ex.Message, VProUtils.MessageFlags.Error );
            }
        }
        VProObj.Volume m_Volume;
    }

    internal class CopyVolumeItemComparer : IComparer
    {
        public int Column;
        public bool Ascending;

        public CopyVolumeItemComparer(int nColumn, bool bAscending)
        {
            Column = nColumn;
            Ascending = bAscending;
        }

        /// <summary>
        /// Null sorts first; objects that are not CopyVolumeItem, or a failing mount point lookup,
        /// compare as equal.
        /// </summary>
        int IComparer.Compare(Object x, Object y)
        {
            if(x == null) return -1;
            if(y == null) return 1;

            int result = 0;
            CopyVolumeItem itemX, itemY;

            itemX = x as CopyVolumeItem;
            itemY = y as CopyVolumeItem;
            if(itemX != null && itemY != null)
            {
                try 
                {
                    result = (itemX.Volume.MountPoint).CompareTo(itemY.Volume.MountPoint);
                    
                    // Descending order negates the ascending result.
                    if(!Ascending) result *= -1;
                }
                catch(Exception) {result = 0;}
            }

            return result;
        }
    }
}
