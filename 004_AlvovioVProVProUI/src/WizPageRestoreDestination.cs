/*
 * Destination page of the restore wizard: Activate fills a list view with every destination the
 * agent reports and preselects those whose IDs the RestoreJob already holds, and Next sends the
 * selected IDs to the agent for validation before writing them back into the same job object the
 * wizard shares. Both steps report failures through VProUtils error messages instead of throwing.
 */
using System;
using System.Windows.Forms;
using Alvovio.Resources;
using Alvovio.UI.Forms;
using Alvovio.UI.Wizards;
using VProObj;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Wizard page that picks the drive the recovery point is restored onto. Next checks the
	/// choice with the agent before it is stored in the restore job.
	/// </summary>
	public class WizPageRestoreDestination : ClassicWizardPage
	{
		#region Designer generated member vars
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lblVolumes;
		private System.Windows.Forms.ListView lvVolumes;
		private System.Windows.Forms.ColumnHeader chDestVolume;
		private System.Windows.Forms.ColumnHeader chDestDisk;
		private System.Windows.Forms.ColumnHeader chDestFileSys;
		private System.Windows.Forms.ColumnHeader chDestSize;
		private System.Windows.Forms.ColumnHeader chDestType;
		private System.Windows.Forms.Label lblNote;
		#endregion

		/// <summary>
		/// Shared with the wizard; only Next changes its Destinations, and only after validation
		/// succeeds.
		/// </summary>
		private RestoreJob restoreJob;
		private VProConnection m_Connection;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
		private void InitializeComponent()
		{
			this.lblVolumes = new System.Windows.Forms.Label();
			this.lvVolumes = new System.Windows.Forms.ListView();
			this.chDestVolume = new System.Windows.Forms.ColumnHeader();
			this.chDestDisk = new System.Windows.Forms.ColumnHeader();
			this.chDestFileSys = new System.Windows.Forms.ColumnHeader();
			this.chDestSize = new System.Windows.Forms.ColumnHeader();
			this.chDestType = new System.Windows.Forms.ColumnHeader();
			this.lblNote = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblVolumes
			// 
			this.lblVolumes.AutoSize = true;
			this.lblVolumes.Location = new System.Drawing.Point(8, 8);
			this.lblVolumes.Name = "lblVolumes";
			this.lblVolumes.Size = new System.Drawing.Size(160, 13);
			this.lblVolumes.TabIndex = 0;
			this.lblVolumes.Text = "*Select the destination drive:";
			// 
			// lvVolumes
			// 
			this.lvVolumes.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.lvVolumes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.chDestVolume,
				this.chDestDisk,
				this.chDestFileSys,
				this.chDestSize,
				this.chDestType});
			this.lvVolumes.FullRowSelect = true;
			this.lvVolumes.HideSelection = false;
			this.lvVolumes.Location = new System.Drawing.Point(8, 26);
			this.lvVolumes.Name = "lvVolumes";
			this.lvVolumes.Size = new System.Drawing.Size(474, 300);
			this.lvVolumes.TabIndex = 1;
			this.lvVolumes.UseCompatibleStateImageBehavior = false;
			this.lvVolumes.View = System.Windows.Forms.View.Details;
			// 
			// chDestVolume
			// 
			this.chDestVolume.Text = "*Destination";
			this.chDestVolume.Width = 120;
			// 
			// chDestDisk
			// 
			this.chDestDisk.Text = "*Disk";
			this.chDestDisk.Width = 75;
			// 
			// chDestFileSys
			// 
			this.chDestFileSys.Text = "*File System";
			this.chDestFileSys.Width = 110;
			// 
			// chDestSize
			// 
			this.chDestSize.Text = "*Size (MB)";
			this.chDestSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.chDestSize.Width = 75;
			// 
			// chDestType
			// 
			this.chDestType.Text = "*Type";
			this.chDestType.Width = 75;
			// 
			// lblNote
			// 
			this.lblNote.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.lblNote.Location = new System.Drawing.Point(8, 332);
			this.lblNote.Name = "lblNote";
			this.lblNote.Size = new System.Drawing.Size(474, 40);
			this.lblNote.TabIndex = 2;
			// 
			// WizPageRestoreDestination
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.lblNote);
			this.Controls.Add(this.lvVolumes);
			this.Controls.Add(this.lblVolumes);
			this.HeaderDescription = "*Select the drive to restore to.";
			this.HeaderTitle = "*Destination";
			this.Name = "WizPageRestoreDestination";
			this.Size = new System.Drawing.Size(490, 377);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		public WizPageRestoreDestination( VProConnection vProConn, RestoreJob restJob ) : base()
		{
			InitializeComponent();
			restoreJob = restJob;
			m_Connection = vProConn;
		}

		public override void LocalizeText()
		{
			this.HeaderTitle = StringTable.GetString( "TITLE_TARGET_DRIVE" );
			this.HeaderDescription = StringTable.GetString( "LABEL_RESTORE_DESTINATION_SUBTITLE" );
			chDestVolume.Text = StringTable.GetString( "COL_COPY_DESTINATION" );
			chDestDisk.Text = StringTable.GetString( "COL_RESTORE_DESTINATION_DISK" );
			chDestFileSys.Text = StringTable.GetString( "COL_FILE_SYSTEM" );
			chDestSize.Text = StringTable.GetString( "COL_SIZE" );
			chDestType.Text = StringTable.GetString( "COL_TYPE" );
			lblVolumes.Text = StringTable.GetString( "LABEL_RESTORE_DESTINATION_SELECT" );
			lblNote.Text = StringTable.GetString( "LABEL_RESTORE_DESTINATION_NOTE" );
		}

		/// <summary>
		/// Lists every destination of the agent with the job's current destinations selected.
		/// </summary>
		public override void Activate()
		{
			try
			{
				// Cleared first so that returning to the page does not add the destinations a
				// second time.
				lvVolumes.Items.Clear();
				// The job holds destination IDs as strings in an object array; when it is null the
				// matching loop below is skipped.
				object[] jobDestinations = (object[])restoreJob.Destinations;
				object[] destinations = m_Connection.Protector.Destinations;

				foreach( Destination d in destinations )
				{
					DestinationItem item = new DestinationItem( d );
					lvVolumes.Items.Add( item );
					if( jobDestinations != null )
					{
						foreach( string sDestID in jobDestinations )
						{
							if( d.ID == sDestID )
								item.Selected = true;
						}
					}
				}

				// Example: with three destinations listed and the job holding the second one's ID,
				// that row is selected, scrolled into view and focused; with no match the first
				// row is selected instead, and an empty list selects nothing.
				if( lvVolumes.SelectedItems.Count > 0 )
				{
					lvVolumes.SelectedItems[0].EnsureVisible();
					lvVolumes.SelectedItems[0].Focused = true;
				}
				else if( lvVolumes.Items.Count > 0 )
				{
					lvVolumes.Items[0].Selected = true;
					lvVolumes.Items[0].Focused = true;
				}
			}
			catch( Exception e )
			{
				Result hr = new Result( "ERR_DESTINATION_PROPERTIES" );
				VProUtils.ShowErrorMessage( Handle, Text, hr, e.Message, VProUtils.MessageFlags.Error );
			}
		}

		/// <summary>
		/// A drive must be selected and accepted by the agent for this restore; the job keeps its
		/// old destinations otherwise.
		/// </summary>
		public override bool Next()
		{
			if( lvVolumes.SelectedItems.Count == 0 )
			{
				AlertDialog.Show( StringTable.GetString( "ERR_DESTINATION_REQUIRED" ), ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
				lvVolumes.Focus();
				return false;
			}

			try
			{
				int i = 0;
				// The list view's MultiSelect is left at its default, so several rows may be
				// chosen; their IDs go into the array in SelectedItems order.
				object[] destinations = new object[lvVolumes.SelectedItems.Count];
				foreach( DestinationItem item in lvVolumes.SelectedItems )
				{
					destinations[i++] = item.Destination.ID;
				}

				// Validation comes before the assignment: if it throws, the assignment is skipped
				// and the catch below keeps the user on this page.
				m_Connection.Protector.ValidateRestoreDestination( restoreJob, destinations );
				restoreJob.Destinations = destinations;
			}
			catch( Exception e )
			{
				Result hr = new Result( "ERR_DESTINATION_UNAVAILABLE" );
				VProUtils.ShowErrorMessage( Handle, ParentForm.Text, hr, e.Message, VProUtils.MessageFlags.Error );
				return false;
			}
			return true;
		}
	}
}
