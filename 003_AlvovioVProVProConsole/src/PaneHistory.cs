/*
 * Picks one backup destination of the connected computer and fills four labels: its name, the
 * space taken by recovery points, other used space and free space. Setting Connection runs
 * UpdateHistory at once, and UpdateHistory can be called again to refresh. Without a connection or
 * a destination, only the location label stays visible, showing the not-defined text.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Alvovio.Resources;
using Alvovio.UI.Controls;
using Alvovio.VPro.VProUI;

namespace Alvovio.VPro.VProConsole
{
	/// <summary>
	/// Homepage pane for recovery point storage: how the space of the backup destination is shared
	/// between recovery points, other data and free space.
	/// </summary>
	public class PaneHistory : Alvovio.UI.Controls.HomePagePane
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label m_lblLocation;
		private System.Windows.Forms.Label m_lblBackupSize;
		private System.Windows.Forms.Label m_lblUsedNonBackup;
		private System.Windows.Forms.Label m_lblFreeSpace;
		private VProConnection m_Connection;

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.m_lblLocation = new System.Windows.Forms.Label();
			this.m_lblBackupSize = new System.Windows.Forms.Label();
			this.m_lblUsedNonBackup = new System.Windows.Forms.Label();
			this.m_lblFreeSpace = new System.Windows.Forms.Label();
			this.ContentPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// ContentPanel
			// 
			this.ContentPanel.Controls.Add( this.m_lblFreeSpace );
			this.ContentPanel.Controls.Add( this.m_lblUsedNonBackup );
			this.ContentPanel.Controls.Add( this.m_lblBackupSize );
			this.ContentPanel.Controls.Add( this.m_lblLocation );
			this.ContentPanel.Padding = new System.Windows.Forms.Padding( 3 );
			this.ContentPanel.Size = new System.Drawing.Size( 253, 156 );
			// 
			// m_lblLocation
			// 
			this.m_lblLocation.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
			| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.m_lblLocation.Location = new System.Drawing.Point( 6, 6 );
			this.m_lblLocation.Name = "m_lblLocation";
			this.m_lblLocation.Size = new System.Drawing.Size( 241, 18 );
			this.m_lblLocation.TabIndex = 0;
			// 
			// m_lblBackupSize
			// 
			this.m_lblBackupSize.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
			| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.m_lblBackupSize.Location = new System.Drawing.Point( 6, 30 );
			this.m_lblBackupSize.Name = "m_lblBackupSize";
			this.m_lblBackupSize.Size = new System.Drawing.Size( 241, 18 );
			this.m_lblBackupSize.TabIndex = 1;
			// 
			// m_lblUsedNonBackup
			// 
			this.m_lblUsedNonBackup.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
			| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.m_lblUsedNonBackup.Location = new System.Drawing.Point( 6, 50 );
			this.m_lblUsedNonBackup.Name = "m_lblUsedNonBackup";
			this.m_lblUsedNonBackup.Size = new System.Drawing.Size( 241, 18 );
			this.m_lblUsedNonBackup.TabIndex = 2;
			// 
			// m_lblFreeSpace
			// 
			this.m_lblFreeSpace.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
			| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.m_lblFreeSpace.Location = new System.Drawing.Point( 6, 70 );
			this.m_lblFreeSpace.Name = "m_lblFreeSpace";
			this.m_lblFreeSpace.Size = new System.Drawing.Size( 241, 18 );
			this.m_lblFreeSpace.TabIndex = 3;
			// 
			// PaneHistory
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.HeaderText = "*Recovery Point Storage";
			this.Name = "PaneHistory";
			this.Size = new System.Drawing.Size( 253, 182 );
			this.ContentPanel.ResumeLayout( false );
			this.ResumeLayout( false );
		}

		#endregion

		public PaneHistory()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Sets the connection and shows its storage.
		/// </summary>
		public VProConnection Connection
		{
			set
			{
				m_Connection = value;
				UpdateHistory();
			}
		}

		/// <summary>
		/// Shows the default backup destination, or the first one when none is the default; with no
		/// destination only the "not defined" text is shown.
		/// </summary>
		public void UpdateHistory()
		{
			// The first destination is kept unless a later one is Default, and the last Default
			// wins: [A, B(default), C] gives B, and [A, B, C] with no default gives A.
			BackupLocationItem location = null;
			// Exceptions are only logged; a destination found before the failure is still shown.
			try {
				if ( m_Connection != null && m_Connection.IsConnected ) {
					ArrayList alLocations = m_Connection.BackupLocationItems;
					if ( alLocations != null ) {
						foreach ( BackupLocationItem item in alLocations ) {
							if ( location == null || item.Default ) {
								location = item;
							}
						}
					}
				}
			} catch ( Exception ex ) {
				ProtectorUtils.OutputDebugInfo( "PaneHistory.UpdateHistory exception: " + ex.Message );
			}

			bool bHaveLocation = ( location != null );
			m_lblBackupSize.Visible = bHaveLocation;
			m_lblUsedNonBackup.Visible = bHaveLocation;
			m_lblFreeSpace.Visible = bHaveLocation;
			if ( !bHaveLocation ) {
				m_lblLocation.Text = StringTable.GetString( "BACKUP_LOCATION_NOT_DEFINED" );
				return;
			}

			// The range items are read so that the size of the recovery points is up to date.
			location.InitImageRangeItems();
			// Worked example: a 500 GB drive with 200 GB free has 300 GB used; with 250 GB of
			// recovery points, 50 GB is other data, and if the points were 320 GB the other-data
			// figure is 0 instead of going negative.
			ulong uUsed = location.uSizeOfDrive - location.uSizeOfFreeSpace;
			ulong uNonBackup = ( uUsed > location.uSizeOfBackups ) ? uUsed - location.uSizeOfBackups : 0;

			m_lblLocation.Text = location.ToString();
			m_lblBackupSize.Text = StringTable.Format( "BACKUP_SIZE", UIMainUtils.GetSizeString( location.uSizeOfBackups ) );
			m_lblUsedNonBackup.Text = StringTable.Format( "USED_NON_BACKUP", UIMainUtils.GetSizeString( uNonBackup ) );
			m_lblFreeSpace.Text = StringTable.Format( "FREE_SPACE", UIMainUtils.GetSizeString( location.uSizeOfFreeSpace ) );
		}
	}
}
