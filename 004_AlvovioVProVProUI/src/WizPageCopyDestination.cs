using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Alvovio.UI;
using Alvovio.UI.Forms;
using Alvovio.UI.Wizards;

using VProObj;
using Alvovio.Resources;
using System.Security;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Lets the user pick one or more destinations for the copy job and validates them against the
	/// source before saving them to the job.
	/// </summary>
	public class WizPageCopyDestination : Alvovio.UI.Wizards.ClassicWizardPage
	{
		#region "data members"
		private CopyJob				copyJob;
		private VProConnection	m_Connection;
		#endregion

		#region components
		private Label lblVolumes;
		private ColumnHeader chDestVolume;
		private ColumnHeader chDestDisk;
		private ColumnHeader chDestFileSys;
		protected System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.Label lblNote;
		private ColumnHeader chDestSize;
		private ColumnHeader chDestType;
		private System.Windows.Forms.ListView lvVolumes;
		private System.ComponentModel.IContainer components;
#endregion components

		#region methods
		#region constructors and destructors
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );   
		}

		#region Windows Form Designer generated code

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPageCopyDestination));
			this.lblVolumes = new System.Windows.Forms.Label();
			this.lvVolumes = new System.Windows.Forms.ListView();
			this.chDestVolume = new System.Windows.Forms.ColumnHeader();
			this.chDestDisk = new System.Windows.Forms.ColumnHeader();
			this.chDestFileSys = new System.Windows.Forms.ColumnHeader();
			this.chDestSize = new System.Windows.Forms.ColumnHeader();
			this.chDestType = new System.Windows.Forms.ColumnHeader();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.lblNote = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblVolumes
			// 
			this.lblVolumes.AutoSize = true;
			this.lblVolumes.Location = new System.Drawing.Point(17, 12);
			this.lblVolumes.Name = "lblVolumes";
			this.lblVolumes.Size = new System.Drawing.Size(107, 13);
			this.lblVolumes.TabIndex = 0;
			this.lblVolumes.Text = "*Select a destination:";
			// 
			// lvVolumes
			// 
			this.lvVolumes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lvVolumes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.chDestVolume,
																						this.chDestDisk,
																						this.chDestFileSys,
																						this.chDestSize,
																						this.chDestType});
			this.lvVolumes.FullRowSelect = true;
			this.lvVolumes.GridLines = true;
			this.lvVolumes.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvVolumes.HideSelection = false;
			this.lvVolumes.Location = new System.Drawing.Point(18, 29);
			this.lvVolumes.Name = "lvVolumes";
			this.lvVolumes.Size = new System.Drawing.Size(454, 289);
			this.lvVolumes.SmallImageList = this.imageList;
			this.lvVolumes.TabIndex = 2;
			this.lvVolumes.UseCompatibleStateImageBehavior = false;
			this.lvVolumes.View = System.Windows.Forms.View.Details;
			this.lvVolumes.Enter += new System.EventHandler(this.lvVolumes_Enter);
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
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName(0, "Image.bmp");
			this.imageList.Images.SetKeyName(1, "");
			this.imageList.Images.SetKeyName(2, "");
			this.imageList.Images.SetKeyName(3, "");
			// 
			// lblNote
			// 
			this.lblNote.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblNote.Location = new System.Drawing.Point(17, 332);
			this.lblNote.Name = "lblNote";
			this.lblNote.Size = new System.Drawing.Size(455, 39);
			this.lblNote.TabIndex = 3;
			this.lblNote.Text = "*If there is not sufficient space to copy the drive, you can use the Shift key" +
				" to select multiple destinations.";
			// 
			// WizPageCopyDestination
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.lblNote);
			this.Controls.Add(this.lvVolumes);
			this.Controls.Add(this.lblVolumes);
			this.HeaderDescription = "*Select the drives to include in the recovery points.";
			this.HeaderTitle = "*Drives";
			this.Name = "WizPageCopyDestination";
			this.Size = new System.Drawing.Size(490, 377);
			this.Load += new System.EventHandler(this.WizPageCopySource_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion Windows Form Designer generated code

		public WizPageCopyDestination(VProConnection conn, VProObj.CopyJob cpyJob)
		{
			InitializeComponent();
			copyJob  = cpyJob;
			m_Connection  = conn;
		}
		#endregion

		#region generic wizard page routines
		public override void LocalizeText()
		{
			// Page header
			this.HeaderTitle		= StringTable.GetString("LABEL_COPYVOLUME_DESTINATION_TITLE");
			this.HeaderDescription	= StringTable.GetString("LABEL_COPYVOLUME_DESTINATION_SUBTITLE");

			// Column headings
			chDestVolume.Text		= StringTable.GetString("COL_COPY_DESTINATION");
			chDestDisk.Text			= StringTable.GetString("COL_RESTORE_DESTINATION_DISK");
			chDestFileSys.Text		= StringTable.GetString("COL_FILE_SYSTEM");
			chDestSize.Text			= StringTable.GetString("COL_SIZE");
			chDestType.Text			= StringTable.GetString("COL_TYPE");

			lblNote.Text			= StringTable.GetString("LABEL_COPYVOLUME_DESTINATION_NOTE");
			lblVolumes.Text			= StringTable.GetString("LABEL_COPYVOLUME_DESTINATION_SELECT");
		}

		/// <summary>
		/// The list is rebuilt on each activation from every protector destination, with the job's
		/// current destinations preselected.
		/// </summary>
		public override void Activate()
		{
			try
			{
				lvVolumes.Items.Clear();
			
				object[]	copyDestinations		= copyJob.Destinations;
				object[]	destinations			= m_Connection.Protector.Destinations;

				// Iterate through the destinations
				foreach (Destination d in destinations )
				{
					DestinationItem item = new DestinationItem(d);
					lvVolumes.Items.Add(item);
				
					// If one of the existing copy destinations is this one, mark it as selected
					if (copyDestinations != null) 
					{
						foreach( string sDestID in copyDestinations )
						{
							if( d.ID == sDestID )
							{
								item.Selected = (d.ID == sDestID);
							}
						}
					}
				}

				//If there are selected destinations, make it visible... Otherwise, focus on the first one
				if( lvVolumes.SelectedItems.Count > 0 )
				{
					// Make sure focus displays on the first chosen item
					lvVolumes.SelectedItems[0].EnsureVisible();
					lvVolumes.SelectedItems[0].Focused = true;
				}
				else if( lvVolumes.Items.Count > 0 )
				{
					// Reused one-element array so each destination can be checked on its own.
					object[]	destinationIds = new object[1];

					// If there is no selected item, try to find a valid destination to select and focus for help and accessiblity
					foreach( ListViewItem item in lvVolumes.Items )
					{
						DestinationItem destItem = item as DestinationItem;
						destinationIds[0] = destItem.Destination.ID;
						try
						{
							m_Connection.Protector.ValidateCopyDestination( copyJob.SourceVolumeID, destinationIds );
						
							//No exception was thrown (Destination is valid), so select first choice
							item.Selected = true;
							item.Focused = true;
							break;
						}
						catch
						{ 
							//Exception thrown (invalid destination) ... move to next destination
						}
					}
				}

				//If there is more than one destination to select, show that note
				if( lvVolumes.Items.Count > 1 )
				{
					lblNote.Show();
				}
				else 
				{
					lblNote.Hide();
				}
			}
			catch( Exception e )
			{
				Result hr = new Result("ERR_DESTINATION_PROPERTIES" );
				VProUtils.ShowErrorMessage( Handle, Text, hr, e.Message, VProUtils.MessageFlags.Error );
			}
		}

		/// <summary>
		/// Selection must be non-empty and must pass ValidateCopyDestination as a set; the job
		/// keeps its old destinations if validation throws.
		/// </summary>
		public override bool Next()
		{
			if (lvVolumes.SelectedItems.Count == 0)
			{
				AlertDialog.Show( StringTable.GetString("ERR_DESTINATION_REQUIRED"), ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error ); 				
				lvVolumes.Focus();
				return false;
			}

			try
			{
				int i = 0;
				// Sized from the selection count so every slot is filled by the loop below.
				object[]	copyDestinations = new object[lvVolumes.SelectedItems.Count];
			
				// Iterate through the selected destinations
				foreach( DestinationItem item in lvVolumes.SelectedItems )
				{
				
					// Add this destinations ID to the array of copy destination IDs
					copyDestinations[i++] = item.Destination.ID;
				}

				// Test if the selected destinations are valid for the source (i.e. - not too small)
				m_Connection.Protector.ValidateCopyDestination( copyJob.SourceVolumeID, copyDestinations );
	
				// Write the destinations to the objects
				copyJob.Destinations = copyDestinations; 
			}
			catch( Exception e )
			{
				Result hr = new Result("ERR_UPDATING_SETTINGS" );
				VProUtils.ShowErrorMessage(Handle, ParentForm.Text, hr, e.Message, VProUtils.MessageFlags.Error );
				return false;
			}
			return true;
		}
		#endregion
		#endregion methods

		/// <summary>
		/// Columns are cleared and reinserted in a fixed order, so the display order is always
		/// Destination, Disk, File System, Size, Type.
		/// </summary>
		private void WizPageCopySource_Load(object sender, System.EventArgs e)
		{
			// Add the Volume column...
			lvVolumes.Columns.Clear();
			lvVolumes.Columns.Insert(0, chDestVolume);
			lvVolumes.Columns.Insert(1, chDestDisk);
			lvVolumes.Columns.Insert(2, chDestFileSys);
			lvVolumes.Columns.Insert(3, chDestSize);
			lvVolumes.Columns.Insert(4, chDestType);
		}

		/// <summary>
		/// Selecting the first item only on entry, when nothing is selected, avoids changing the
		/// selection before the control has focus.
		/// </summary>
		private void lvVolumes_Enter(object sender, System.EventArgs e)
		{
			///    We must be in this control and have valid focus before we would start trying to
			///        set the selection. This was causing problem for accessiblity checks
			if( lvVolumes.Items.Count > 0 && lvVolumes.SelectedItems.Count == 0 )
			{
				// No selected items in a list is bad for UI and accessibility - if there are destinations (items) to select and no item is
				//  already selected, select the first item.  Currently explicitly selecting the first item (since nothing 
				//  else will be) may be the first selection event for this control
				lvVolumes.Items[0].Selected=true;
			}
		}

	}
}
