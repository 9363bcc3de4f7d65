/*
 * Wraps a driver entry as a list-view row. The row's text is the driver's description, and its
 * columns are added in a fixed order: class, version, replacement version, bitness, and a yes/no
 * for whether a replacement version exists. The constructor does all the work. A null driver gives
 * an empty row with no name, text or columns, and Driver then returns null.
 */
using System.Windows.Forms;

using VProObj;
using Alvovio.Resources;

namespace Alvovio.VPro.VProUI
{
    /// <summary>
    /// Summary description for DriverListItem.
    /// </summary>
    /// 
    internal class DriverListItem : ListViewItem
    {
        private DriverItem driverItem = null;

        public DriverItem Driver
        {
            get { return driverItem; }
        }



        public DriverListItem(DriverItem driverItem) 
        {
            if (driverItem != null) 
            {
                this.driverItem = driverItem;
                this.Name = driverItem.Item.sDescription;
                this.Text = driverItem.Item.sDescription;
                this.ShowProperties();
            }
        }


        private void ShowProperties()
        {
            if (driverItem != null) 
            {
                this.SubItems.Add(new ListViewItem.ListViewSubItem(this, driverItem.Item.sClass));
                // An empty or null version shows the localized "none" label instead of a blank
                // cell.
                string str = string.IsNullOrEmpty(driverItem.Item.sVersion) ? StringTable.GetString("LABEL_SELECT_NONE") : driverItem.Item.sVersion;
                SubItems.Add(new ListViewItem.ListViewSubItem(this, str));
                str = string.IsNullOrEmpty(driverItem.Item.sDrvVersionForReplace) ? StringTable.GetString("LABEL_SELECT_NONE") : driverItem.Item.sDrvVersionForReplace;
                SubItems.Add(new ListViewItem.ListViewSubItem(this, str));
                str = driverItem.Is64BitDriver ? StringTable.Format("LABEL_BIT", "64") : StringTable.Format("LABEL_BIT", "32");
                SubItems.Add(new ListViewItem.ListViewSubItem(this, str));
                // This column reads the same field as the replacement-version column, so a row
                // showing "none" there shows no here.
                str = string.IsNullOrEmpty(driverItem.Item.sDrvVersionForReplace) ? StringTable.GetString("MSG_NO") : StringTable.GetString("MSG_YES");
                SubItems.Add(new ListViewItem.ListViewSubItem(this, str));
            }
        }
    }
}
