/*
 * Wraps a destination object as a list-view row. The constructor fills the sub-items once, from
 * the destination's display name, disk text, file system, formatted size and logical-or-primary
 * flag. The Destination property hands the same object back to callers.
 */
using System.Windows.Forms;
using Alvovio.Resources;
namespace Alvovio.VPro.VProUI
{
	public class DestinationItem : ListViewItem
	{
		/// <summary>
		/// These column indexes follow the insert order in the constructor, so each insert relies
		/// on the lower columns already being in place.
		/// </summary>
		public const int COLUMN_VOLUME = 0;
		public const int COLUMN_DISK = 1;
		public const int COLUMN_FILESYSTEM = 2;
		public const int COLUMN_SIZE = 3;
		public const int COLUMN_TYPE = 4;

		private VProObj.Destination m_Destination = null;

		public DestinationItem(VProObj.Destination iDS)
		{
			this.m_Destination = iDS;

			SubItems.Insert(COLUMN_VOLUME, new ListViewItem.ListViewSubItem(this, ((VProObj.IDestination)m_Destination).DisplayName));

			SubItems.Insert(COLUMN_DISK, new ListViewItem.ListViewSubItem(this, ((VProObj.IDestination)m_Destination).DiskString));
			
			SubItems.Insert(COLUMN_FILESYSTEM, new ListViewItem.ListViewSubItem(this, ((VProObj.IDestination)m_Destination).FSType));

			SubItems.Insert(COLUMN_SIZE, new ListViewItem.ListViewSubItem(this, 
				UIMainUtils.GetSizeString(((VProObj.IDestination)m_Destination).Size)));

			// A Logical value of true picks the logical label, and any other value picks the
			// primary label.
			SubItems.Insert(COLUMN_TYPE, new ListViewItem.ListViewSubItem(this, ((VProObj.IDestination)m_Destination).Logical == true ?
				StringTable.GetString("DESTINATION_TYPE_LOGICAL") :
				StringTable.GetString("DESTINATION_TYPE_PRIMARY")));
			
			this.ImageIndex = 0;
		}
		public MenuItem[] Menu
		{
			get
			{
				return null;
			}
		}

		public VProObj.Destination Destination
		{
			get
			{
				return this.m_Destination;
			}
		}
	}
}
