/*
 * Shows, for the connected computer, a list of drives with their protection state and a timeline
 * of the recovery points of all volumes, oldest first. Setting Connection, VolumesChanged and
 * JobsChanged all lead to UpdateStatus, which clears the timeline and then refills both lists, or
 * empties them when there is no live connection. Drive rows are filled through a DriveList, which
 * also carries out the new-backup and storage actions that the menu handlers route here after
 * revalidating the connection. GoToDate builds a small calendar dialog in code and selects the
 * first timeline row on or after the chosen day.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Alvovio.Resources;
using Alvovio.VPro.VProUI;
using VProObj;

namespace Alvovio.VPro.VProConsole
{
	/// <summary>
	/// Status page: the protection status of each drive and a timeline of the recovery points
	/// made for them.
	/// </summary>
	public class PageStatus : PageBase
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label m_lblStatusFor;
		private System.Windows.Forms.ListView m_lvDrives;
		private System.Windows.Forms.ColumnHeader m_colDrive;
		private System.Windows.Forms.ColumnHeader m_colProtection;
		private System.Windows.Forms.ColumnHeader m_colStatus;
		private System.Windows.Forms.ListView m_lvTimeline;
		private System.Windows.Forms.ColumnHeader m_colDate;
		private System.Windows.Forms.ColumnHeader m_colTimelineDrive;
		private System.Windows.Forms.ColumnHeader m_colType;
		private ListView m_lvJobs;
		/// <summary>
		/// Fills and manages m_lvDrives; it holds its own connection reference, so it has to be
		/// updated whenever the page's connection changes.
		/// </summary>
		private DriveList m_DriveList;

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.m_lblStatusFor = new System.Windows.Forms.Label();
			this.m_lvDrives = new System.Windows.Forms.ListView();
			this.m_colDrive = new System.Windows.Forms.ColumnHeader();
			this.m_colProtection = new System.Windows.Forms.ColumnHeader();
			this.m_colStatus = new System.Windows.Forms.ColumnHeader();
			this.m_lvTimeline = new System.Windows.Forms.ListView();
			this.m_colDate = new System.Windows.Forms.ColumnHeader();
			this.m_colTimelineDrive = new System.Windows.Forms.ColumnHeader();
			this.m_colType = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// m_lblStatusFor
			// 
			this.m_lblStatusFor.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_lblStatusFor.Location = new System.Drawing.Point( 12, 12 );
			this.m_lblStatusFor.Name = "m_lblStatusFor";
			this.m_lblStatusFor.Size = new System.Drawing.Size( 550, 24 );
			this.m_lblStatusFor.TabIndex = 0;
			// 
			// m_lvDrives
			// 
			this.m_lvDrives.Columns.AddRange( new System.Windows.Forms.ColumnHeader[] {
				this.m_colDrive,
				this.m_colProtection,
				this.m_colStatus} );
			this.m_lvDrives.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_lvDrives.FullRowSelect = true;
			this.m_lvDrives.HideSelection = false;
			this.m_lvDrives.Location = new System.Drawing.Point( 12, 36 );
			this.m_lvDrives.Name = "m_lvDrives";
			this.m_lvDrives.Size = new System.Drawing.Size( 550, 200 );
			this.m_lvDrives.TabIndex = 1;
			this.m_lvDrives.UseCompatibleStateImageBehavior = false;
			this.m_lvDrives.View = System.Windows.Forms.View.Details;
			// 
			// m_colDrive
			// 
			this.m_colDrive.Text = "*Drives";
			this.m_colDrive.Width = 200;
			// 
			// m_colProtection
			// 
			this.m_colProtection.Text = "*Backup";
			this.m_colProtection.Width = 170;
			// 
			// m_colStatus
			// 
			this.m_colStatus.Text = "*Status";
			this.m_colStatus.Width = 170;
			// 
			// m_lvTimeline
			// 
			this.m_lvTimeline.Columns.AddRange( new System.Windows.Forms.ColumnHeader[] {
				this.m_colDate,
				this.m_colTimelineDrive,
				this.m_colType} );
			this.m_lvTimeline.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_lvTimeline.FullRowSelect = true;
			this.m_lvTimeline.HideSelection = false;
			this.m_lvTimeline.Location = new System.Drawing.Point( 12, 236 );
			this.m_lvTimeline.Name = "m_lvTimeline";
			this.m_lvTimeline.Size = new System.Drawing.Size( 550, 321 );
			this.m_lvTimeline.TabIndex = 2;
			this.m_lvTimeline.UseCompatibleStateImageBehavior = false;
			this.m_lvTimeline.View = System.Windows.Forms.View.Details;
			// 
			// m_colDate
			// 
			this.m_colDate.Text = "*Date";
			this.m_colDate.Width = 200;
			// 
			// m_colTimelineDrive
			// 
			this.m_colTimelineDrive.Text = "*Drives";
			this.m_colTimelineDrive.Width = 170;
			// 
			// m_colType
			// 
			this.m_colType.Text = "*History";
			this.m_colType.Width = 170;
			// 
			// PageStatus
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size( 574, 569 );
			this.Controls.Add( this.m_lvTimeline );
			this.Controls.Add( this.m_lvDrives );
			this.Controls.Add( this.m_lblStatusFor );
			this.Name = "PageStatus";
			this.Padding = new System.Windows.Forms.Padding( 12 );
			this.ResumeLayout( false );
		}

		public PageStatus( Control container, VProConnection vProConn )
			: base( container, vProConn )
		{
			InitializeComponent();

			Text = StringTable.GetString( "TITLE_STATUS" );
			// The drive list's columns, labelled as the Advanced page's Drives tab labels them.
			m_colDrive.Text = StringTable.GetString( "COL_VOLUMES_DRIVENAME" );
			m_colProtection.Text = StringTable.GetString( "COL_STATUS" );
			m_colStatus.Text = StringTable.GetString( "COL_CREATEIMAGE_VOLUME_LASTIMAGE" );
			m_colDate.Text = StringTable.GetString( "TIMELINE_HEADER_COLUMN_DATE" );
			m_colTimelineDrive.Text = StringTable.GetString( "LBL_DRIVES" );
			m_colType.Text = StringTable.GetString( "TIMELINE_HISTORY" );

			// The drive list keeps its jobs in a list view that is never shown.
			m_lvJobs = new ListView();
			m_DriveList = new DriveList( this, vProConn, m_lvDrives, m_lvJobs, false );
			// Drive rows take their icons from the shared master image list.
			m_lvDrives.SmallImageList = ImageService.MasterImageList16;
		}

		public override VProConnection Connection
		{
			// Only the setter is overridden, so reading Connection still returns the base field;
			// DriveList gets the new connection before UpdateStatus refills from it.
			set
			{
				base.Connection = value;
				m_DriveList.Connection = value;
				UpdateStatus();
			}
		}

		public override void VolumesChanged()
		{
			UpdateStatus();
		}

		public override void JobsChanged()
		{
			UpdateStatus();
		}

		/// <summary>
		/// Rebuilds the drive list and the timeline from the connected computer; without a
		/// connection both are left empty.
		/// </summary>
		private void UpdateStatus()
		{
			// The timeline is cleared on every path; only the disconnected branch also empties the
			// label and the drive list.
			m_lvTimeline.Items.Clear();
			if ( m_Connection == null || !m_Connection.IsConnected ) {
				m_lblStatusFor.Text = "";
				m_lvDrives.Items.Clear();
				return;
			}
			m_lblStatusFor.Text = StringTable.Format( "LBL_STATUS_FOR", m_Connection.ComputerName );
			m_DriveList.FillVolList( m_Connection.Volumes );

			// One row per recovery point, oldest first, so the list reads as a timeline.
			ArrayList alPoints = new ArrayList();
			// Any exception while reading volumes or images is only logged; rows gathered before
			// it are still sorted and shown, so a failure leaves a partial timeline rather than an
			// empty one.
			try {
				foreach ( Volume vol in m_Connection.Volumes ) {
					// A volume with null images adds no rows; a value that is not an object array
					// makes the cast throw into the catch below.
					object[] images = (object[])vol.Images;
					if ( images == null )
						continue;
					foreach ( VProObj.Image img in images ) {
						RestorePointItem point = new RestorePointItem( m_Connection, vol, img );
						// The shown date is the point's DateTime text, but sorting and GoToDate
						// read Timestamp through the Tag, so every row must carry its
						// RestorePointItem.
						ListViewItem item = new ListViewItem( point.DateTime );
						item.SubItems.Add( VProUtils.GetVolumeDisplayText( vol ) );
						item.SubItems.Add( GetTimelineText( point.Type ) );
						item.Tag = point;
						alPoints.Add( item );
					}
				}
			} catch ( Exception ex ) {
				ProtectorUtils.OutputDebugInfo( "PageStatus.UpdateStatus exception: " + ex.Message );
			}
			// Rows are sorted before one bulk AddRange; ArrayList.Sort is not stable, so points
			// with equal timestamps may come out in any order.
			alPoints.Sort( new TimelineComparer() );
			m_lvTimeline.Items.AddRange( (ListViewItem[])alPoints.ToArray( typeof( ListViewItem ) ) );
		}

		/// <summary>
		/// A type outside the five listed cases falls through to the unknown text.
		/// </summary>
		private static string GetTimelineText( RestorePointItem.RestorePointType type )
		{
			switch ( type ) {
				case RestorePointItem.RestorePointType.BASE:
					return StringTable.GetString( "TIMELINE_JOB_BASE" );
				case RestorePointItem.RestorePointType.FULL:
					return StringTable.GetString( "TIMELINE_JOB_FULL" );
				case RestorePointItem.RestorePointType.INCREMENTAL:
					return StringTable.GetString( "TIMELINE_JOB_INCREMENTAL" );
				case RestorePointItem.RestorePointType.CONSOLIDATED:
					return StringTable.GetString( "TIMELINE_JOB_CONSOLIDATED" );
				case RestorePointItem.RestorePointType.FILE_FOLDER:
					return StringTable.GetString( "TIMELINE_JOB_FILE_FOLDER" );
			}
			return StringTable.GetString( "TIMELINE_JOB_UNKNOWN" );
		}

		/// <summary>
		/// Orders rows by their tagged Timestamp, earliest first; a row without a RestorePointItem
		/// tag would make the casts throw.
		/// </summary>
		private class TimelineComparer : IComparer
		{
			public int Compare( object x, object y )
			{
				return DateTime.Compare( ( (RestorePointItem)( (ListViewItem)x ).Tag ).Timestamp,
				                         ( (RestorePointItem)( (ListViewItem)y ).Tag ).Timestamp );
			}
		}

		public void UpdateVisibleDrives( bool showHiddenDrives )
		{
			// Before the first fill there is no list to switch, so only the setting is kept.
			if ( m_DriveList.m_alShowAll == null ) {
				m_DriveList.ShowAll = showHiddenDrives;
			} else if ( m_DriveList.ShowAll != showHiddenDrives ) {
				m_DriveList.ToggleShowAll();
			}
		}

		public void DefineNewBackupToolStripMenuItem_Click( object sender, EventArgs e )
		{
			// ValidateConnection shows a wait cursor while it checks and returns false when there
			// is no connection object, so nothing runs then.
			if ( ValidateConnection() ) {
				// The drives selected in the list are put into the new backup.
				m_DriveList.CreateFullBackup();
			}
		}

		public void ManageBackupDestination_Clicked( object sender, EventArgs e )
		{
			if ( ValidateConnection() ) {
				m_DriveList.OptimizeStorage();
			}
		}

		public void CustomizeStatusReporting_Click( object sender, EventArgs e )
		{
			// Status levels are edited for exactly one drive.
			if ( ValidateConnection() && m_lvDrives.SelectedItems.Count == 1 ) {
				DriveItem item = (DriveItem)m_lvDrives.SelectedItems[0];
				DlgEditStatusLevel dlg = new DlgEditStatusLevel( m_Connection, item.Volume.ID );
				dlg.ShowDialog( this );
				// On OK the row reloads its properties so the new status levels appear at once.
				if ( dlg.DialogResult == DialogResult.OK ) {
					item.ShowProperties();
				}
			}
		}

		/// <summary>
		/// Asks for a date and selects the first recovery point made on or after it.
		/// </summary>
		public void GoToDate_Click( object sender, EventArgs e )
		{
			// The OK button is both the AcceptButton and carries DialogResult.OK, so Enter or a
			// click closes with OK; closing any other way returns early and leaves the selection
			// alone. The calendar allows a single day and the client size wraps it and the button
			// with 9-pixel margins.
			Form dlg = new Form();
			MonthCalendar calendar = new MonthCalendar();
			Button btnOK = new Button();
			calendar.MaxSelectionCount = 1;
			calendar.Location = new System.Drawing.Point( 9, 9 );
			btnOK.Text = StringTable.GetString( "BUTTON_OK" );
			btnOK.DialogResult = DialogResult.OK;
			btnOK.Location = new System.Drawing.Point( 9, calendar.Bottom + 9 );
			// The menu's mnemonic ampersand is stripped so it does not show in the title bar.
			dlg.Text = StringTable.GetString( "MENU_TASKS_GO_TO_DATE" ).Replace( "&", "" );
			dlg.FormBorderStyle = FormBorderStyle.FixedDialog;
			dlg.MinimizeBox = false;
			dlg.MaximizeBox = false;
			dlg.ShowInTaskbar = false;
			dlg.StartPosition = FormStartPosition.CenterParent;
			dlg.AcceptButton = btnOK;
			dlg.Controls.Add( calendar );
			dlg.Controls.Add( btnOK );
			dlg.ClientSize = new System.Drawing.Size( calendar.Right + 9, btnOK.Bottom + 9 );
			if ( dlg.ShowDialog( this ) != DialogResult.OK )
				return;

			// Only the date part is compared, and since the timeline is sorted oldest first the
			// first match is the earliest on or after it. With points on the 3rd and 7th, picking
			// the 5th selects the 7th; picking the 8th selects nothing, the earlier selection
			// having already been cleared.
			DateTime date = calendar.SelectionStart.Date;
			m_lvTimeline.SelectedItems.Clear();
			foreach ( ListViewItem item in m_lvTimeline.Items ) {
				if ( ( (RestorePointItem)item.Tag ).Timestamp.Date >= date ) {
					item.Selected = true;
					item.EnsureVisible();
					break;
				}
			}
		}
	}
}
