/*
 * Fills a list view row for a backup job in one of two layouts. The first has six columns: name,
 * contents, location, last run, next run and offsite status. The second is a four-column
 * missed-backup view: name, contents, last backup and next run. Both display methods rebuild the
 * row's subitems from scratch, set a tooltip built from the job's name, type, location and offsite
 * status, and then call ShowIcons. The column values come from properties inherited from
 * OtherJobItem, which are set up through the base constructor. Any exception while filling the row
 * is shown in an error dialog and not passed on.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

using Alvovio.Resources;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// List row for one backup job; the parameterized constructor passes the connection, volume,
	/// job and protection type straight to OtherJobItem.
	/// </summary>
	public class BackupNowItem : OtherJobItem
	{
        /// <summary>
        /// Subitem positions for the full six-column layout used by ShowProperties; position 0
        /// holds the item's own text.
        /// </summary>
        public const int BACKUP_NOW_COLUMN_NAME = 0;
        public const int BACKUP_NOW_COLUMN_VOLUMES = 1;
        public const int BACKUP_NOW_COLUMN_LOCATION = 2;
        public const int BACKUP_NOW_COLUMN_LAST_RUN = 3;
        public const int BACKUP_NOW_COLUMN_NEXT_RUN = 4;
        public const int BACKUP_NOW_COLUMN_OFFSITE = 5;
        
        // we need to display just two columns in case of missed backup jobs 
        public const int BACKUP_NOW_COLUMN_LASTBACKUP = 2;
        /// <summary>
        /// Shares the value 3 with BACKUP_NOW_COLUMN_LAST_RUN; this pair describes the
        /// missed-backup layout, and ShowMissedBackupProperties writes these same positions as
        /// literal numbers.
        /// </summary>
        public const int BACKUP_NOW_COLUMN_NEXTSCHEDULEDBACKUP = 3;

        /////////////////////////////////////////////////////////////////////////
        // Method:  BackupNowItem()
        //		Constructor.
        /////////////////////////////////////////////////////////////////////////
        public BackupNowItem()
		{
        }

        /////////////////////////////////////////////////////////////////////////
        // Method:  BackupNowItem()
        //		Parameterized constructor.
        /////////////////////////////////////////////////////////////////////////
        public BackupNowItem(VProConnection conn,
                             VProObj.Volume vol,
                             VProObj.ImageJob job,
                             int iProtectionType)
            : base(conn, vol, job, iProtectionType)
        {
        }

        /////////////////////////////////////////////////////////////////////////
        // Method:  ShowProperties()
        //		Show the backup now items properties.
        /////////////////////////////////////////////////////////////////////////
        public void ShowProperties()
        {
            // Exceptions from reading properties, building the tooltip or showing icons all land
            // in the catch below, so the row can be left partly filled.
            try
            {
                // Set the displayed subitems
                SubItems.Clear();
                // The inserts must run in ascending index order: after Clear the count is 0, and
                // an Insert index may not exceed the current count, so inserting at 0, 1, 2 and so
                // on appends each value in turn.
                SubItems.Insert(BACKUP_NOW_COLUMN_NAME,
                            new ListViewItem.ListViewSubItem(this, Name));
                SubItems.Insert(BACKUP_NOW_COLUMN_VOLUMES,
                            new ListViewItem.ListViewSubItem(this, Contents));
                SubItems.Insert(BACKUP_NOW_COLUMN_LOCATION,
                            new ListViewItem.ListViewSubItem(this, DisplayLocation));
                SubItems.Insert(BACKUP_NOW_COLUMN_LAST_RUN,
                                new ListViewItem.ListViewSubItem(this, LastRun));
                SubItems.Insert(BACKUP_NOW_COLUMN_NEXT_RUN,
                                new ListViewItem.ListViewSubItem(this, NextRun));
                SubItems.Insert(BACKUP_NOW_COLUMN_OFFSITE,
                                new ListViewItem.ListViewSubItem(this, OffsiteStatus));
                // Get the tool tip
                ToolTipText = GetItemToolTipText();

                // Display our icons
                ShowIcons();
            }
            catch(System.Exception ex)
            {
                // The error dialog is parented to the owning list view's window handle and pairs a
                // fixed resource message with the exception's own text.
                Result ret = new Result("ERR_CANNOT_RETRIEVE_PROTECTION_SETTINGS");
                VProUtils.ShowErrorMessage(ListView.Handle,
                                           StringTable.GetString("TITLE_ERROR"),
                                           ret,
                                           ex.Message,
                                           VProUtils.MessageFlags.Error);
            }
        }

        /////////////////////////////////////////////////////////////////////////
        // Method:  ShowMissedBackupProperties()
        //		Show the backup now items properties.
        /////////////////////////////////////////////////////////////////////////
        public void ShowMissedBackupProperties()
        {
            try
            {
                // Set the displayed subitems
                SubItems.Clear();
                // The same append-in-order rule applies here; positions 2 and 3 match
                // BACKUP_NOW_COLUMN_LASTBACKUP and BACKUP_NOW_COLUMN_NEXTSCHEDULEDBACKUP, and this
                // layout has no location or offsite columns.
                SubItems.Insert(0,
                            new ListViewItem.ListViewSubItem(this, Name));
                SubItems.Insert(1,
                            new ListViewItem.ListViewSubItem(this, Contents));
                SubItems.Insert(2,
                                new ListViewItem.ListViewSubItem(this, LastBackup));
                SubItems.Insert(3,
                                new ListViewItem.ListViewSubItem(this, NextRun));

                // Get the tool tip
                ToolTipText = GetItemToolTipText();

                // Display our icons
                ShowIcons();
            }
            catch (System.Exception ex)
            {
                Result ret = new Result("ERR_CANNOT_RETRIEVE_PROTECTION_SETTINGS");
                VProUtils.ShowErrorMessage(ListView.Handle,
                                           StringTable.GetString("TITLE_ERROR"),
                                           ret,
                                           ex.Message,
                                           VProUtils.MessageFlags.Error);
            }
        }

        /////////////////////////////////////////////////////////////////////////
        // Method:  GetItemToolTipText()
        //		Determines the tool tip test for the current item.
        /////////////////////////////////////////////////////////////////////////
        private string GetItemToolTipText()
        {
            // Builds four lines separated by CRLF, each from a formatted string-table entry; the
            // last line has no trailing break.
            StringBuilder sb = new StringBuilder();

            //
            // Add the backup information.
            //
            sb.Append(StringTable.Format("UIM_MSG_BACKUP_NAME",
                                         Name));
            sb.Append("\r\n");

            sb.Append(StringTable.Format("UIM_MSG_BACKUP_TYPE",
                                         Type));
            sb.Append("\r\n");

            // Uses Location, not the DisplayLocation text that the location column shows.
            sb.Append(StringTable.Format("UIM_MSG_BACKUP_LOCATION",
                                         Location));
            sb.Append("\r\n");

            sb.Append(StringTable.Format("MSG_OFFSITE_COPY_STATUS",
                                         OffsiteStatus));

            return sb.ToString();
        }
	}
}
