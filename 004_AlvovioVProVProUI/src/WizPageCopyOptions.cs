/*
 * Shows and edits the options of a volume copy job as one page of a wizard. The constructor builds
 * the controls, keeps the job and the connection, takes the protector from the connection and
 * replaces the designer texts with localized strings. Activate reads the first destination and the
 * source volume through the protector and the connection, then fills the controls from the job and
 * enables or disables them by what the destination allows. Next writes the control states back
 * into the same job object. Activate fills the drive-letter list and the radio buttons that Next
 * reads, so it is meant to run first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Alvovio.UI.Wizards;
using Alvovio.UI.Controls;
using Alvovio.Resources;
using Alvovio.UI;

namespace Alvovio.VPro.VProUI
{
	public class WizPageCopyOptions : ClassicWizardPage
	{

		#region Windows Form Designer generated code
		private System.Windows.Forms.Label		lblPartitionType;
		private System.Windows.Forms.CheckBox	ckbxCheckForSrcErrors;
		private System.Windows.Forms.CheckBox	ckbxCheckForDestErrors;
		private System.Windows.Forms.CheckBox	ckbxFillDestination;
		private System.Windows.Forms.CheckBox	ckbxSetActive;
		private System.Windows.Forms.CheckBox	ckbxSmartSectCopy;
		private System.Windows.Forms.CheckBox	ckbxIgnoreBadSectors;
		private System.Windows.Forms.RadioButton	rbtnPrimary;
		private System.Windows.Forms.RadioButton	rbtnLogical;
		private System.Windows.Forms.Label			lblDriveLetter;
		private System.Windows.Forms.CheckBox		ckbxCopyMBR;
		private System.Windows.Forms.ComboBox 		cbxDriveLetter;
		private MnemonicLinkLabel	 m_llTellMeMore;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Job edited in place: Activate reads its settings and Next overwrites them.
		/// </summary>
		private VProObj.CopyJob			copyJob;
		private VProConnection			m_Connection = null;
		/// <summary>
		/// Stays null when the page is built without a connection; Activate then throws in its
		/// first block and shows ERR_DESTINATION_INVALID.
		/// </summary>
		private VProAuto.IProtectorAuto			protector = null;

		/// <summary>
		/// Disposes the designer container only on an explicit dispose, then lets the base class
		/// release the rest.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblPartitionType = new System.Windows.Forms.Label();
			this.ckbxCheckForSrcErrors = new System.Windows.Forms.CheckBox();
			this.ckbxCheckForDestErrors = new System.Windows.Forms.CheckBox();
			this.ckbxFillDestination = new System.Windows.Forms.CheckBox();
			this.ckbxSetActive = new System.Windows.Forms.CheckBox();
			this.ckbxSmartSectCopy = new System.Windows.Forms.CheckBox();
			this.ckbxIgnoreBadSectors = new System.Windows.Forms.CheckBox();
			this.rbtnPrimary = new System.Windows.Forms.RadioButton();
			this.rbtnLogical = new System.Windows.Forms.RadioButton();
			this.lblDriveLetter = new System.Windows.Forms.Label();
			this.ckbxCopyMBR = new System.Windows.Forms.CheckBox();
			this.cbxDriveLetter = new System.Windows.Forms.ComboBox();
			this.m_llTellMeMore = new MnemonicLinkLabel();
			this.SuspendLayout();
			// 
			// lblPartitionType
			// 
			this.lblPartitionType.AutoSize = true;
			this.lblPartitionType.Location = new System.Drawing.Point(35, 189);
			this.lblPartitionType.Name = "lblPartitionType";
			this.lblPartitionType.Size = new System.Drawing.Size(132, 14);
			this.lblPartitionType.TabIndex = 7;
			this.lblPartitionType.Text = "*Destination partition type:";
			// 
			// ckbxCheckForSrcErrors
			// 
			this.ckbxCheckForSrcErrors.AutoSize = true;
			this.ckbxCheckForSrcErrors.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ckbxCheckForSrcErrors.Location = new System.Drawing.Point(35, 11);
			this.ckbxCheckForSrcErrors.Name = "ckbxCheckForSrcErrors";
			this.ckbxCheckForSrcErrors.Size = new System.Drawing.Size(208, 19);
			this.ckbxCheckForSrcErrors.TabIndex = 0;
			this.ckbxCheckForSrcErrors.Text = "*&Check source for file system errors";
			// 
			// ckbxCheckForDestErrors
			// 
			this.ckbxCheckForDestErrors.AutoSize = true;
			this.ckbxCheckForDestErrors.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ckbxCheckForDestErrors.Location = new System.Drawing.Point(35, 36);
			this.ckbxCheckForDestErrors.Name = "ckbxCheckForDestErrors";
			this.ckbxCheckForDestErrors.Size = new System.Drawing.Size(226, 19);
			this.ckbxCheckForDestErrors.TabIndex = 1;
			this.ckbxCheckForDestErrors.Text = "*Check destination for file system &errors";
			// 
			// ckbxFillDestination
			// 
			this.ckbxFillDestination.AutoSize = true;
			this.ckbxFillDestination.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ckbxFillDestination.Location = new System.Drawing.Point(35, 60);
			this.ckbxFillDestination.Name = "ckbxFillDestination";
			this.ckbxFillDestination.Size = new System.Drawing.Size(212, 19);
			this.ckbxFillDestination.TabIndex = 2;
			this.ckbxFillDestination.Text = "*&Resize drive to fill unallocated space";
			// 
			// ckbxSetActive
			// 
			this.ckbxSetActive.AutoSize = true;
			this.ckbxSetActive.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ckbxSetActive.Location = new System.Drawing.Point(35, 85);
			this.ckbxSetActive.Name = "ckbxSetActive";
			this.ckbxSetActive.Size = new System.Drawing.Size(260, 19);
			this.ckbxSetActive.TabIndex = 3;
			this.ckbxSetActive.Text = "*Set drive &active (for booting operating system)";
			// 
			// ckbxSmartSectCopy
			// 
			this.ckbxSmartSectCopy.AutoSize = true;
			this.ckbxSmartSectCopy.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ckbxSmartSectCopy.Location = new System.Drawing.Point(35, 110);
			this.ckbxSmartSectCopy.Name = "ckbxSmartSectCopy";
			this.ckbxSmartSectCopy.Size = new System.Drawing.Size(176, 19);
			this.ckbxSmartSectCopy.TabIndex = 4;
			this.ckbxSmartSectCopy.Text = "*Disable &SmartSector Copying";
			// 
			// ckbxIgnoreBadSectors
			// 
			this.ckbxIgnoreBadSectors.AutoSize = true;
			this.ckbxIgnoreBadSectors.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ckbxIgnoreBadSectors.Location = new System.Drawing.Point(35, 135);
			this.ckbxIgnoreBadSectors.Name = "ckbxIgnoreBadSectors";
			this.ckbxIgnoreBadSectors.Size = new System.Drawing.Size(187, 19);
			this.ckbxIgnoreBadSectors.TabIndex = 5;
			this.ckbxIgnoreBadSectors.Text = "*&Ignore bad sectors during copy";
			// 
			// rbtnPrimary
			// 
			this.rbtnPrimary.AutoSize = true;
			this.rbtnPrimary.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rbtnPrimary.Location = new System.Drawing.Point(63, 210);
			this.rbtnPrimary.Name = "rbtnPrimary";
			this.rbtnPrimary.Size = new System.Drawing.Size(112, 19);
			this.rbtnPrimary.TabIndex = 8;
			this.rbtnPrimary.Text = "*&Primary partition";
			this.rbtnPrimary.CheckedChanged += new System.EventHandler(this.rbtnPrimary_CheckedChanged);
			// 
			// rbtnLogical
			// 
			this.rbtnLogical.AutoSize = true;
			this.rbtnLogical.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rbtnLogical.Location = new System.Drawing.Point(63, 235);
			this.rbtnLogical.Name = "rbtnLogical";
			this.rbtnLogical.Size = new System.Drawing.Size(110, 19);
			this.rbtnLogical.TabIndex = 9;
			this.rbtnLogical.Text = "*&Logical partition";
			// 
			// lblDriveLetter
			// 
			this.lblDriveLetter.AutoSize = true;
			this.lblDriveLetter.Location = new System.Drawing.Point(35, 263);
			this.lblDriveLetter.Name = "lblDriveLetter";
			this.lblDriveLetter.Size = new System.Drawing.Size(66, 14);
			this.lblDriveLetter.TabIndex = 10;
			this.lblDriveLetter.Text = "*&Drive letter:";
			this.lblDriveLetter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ckbxCopyMBR
			// 
			this.ckbxCopyMBR.AutoSize = true;
			this.ckbxCopyMBR.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ckbxCopyMBR.Location = new System.Drawing.Point(35, 161);
			this.ckbxCopyMBR.Name = "ckbxCopyMBR";
			this.ckbxCopyMBR.Size = new System.Drawing.Size(86, 19);
			this.ckbxCopyMBR.TabIndex = 6;
			this.ckbxCopyMBR.Text = "*Copy &MBR";
			// 
			// cbxDriveLetter
			// 
			this.cbxDriveLetter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxDriveLetter.FormattingEnabled = true;
			this.cbxDriveLetter.Location = new System.Drawing.Point(128, 259);
			this.cbxDriveLetter.Name = "cbxDriveLetter";
			this.cbxDriveLetter.Size = new System.Drawing.Size(112, 22);
			this.cbxDriveLetter.TabIndex = 11;
			// 
			// m_llTellMeMore
			// 
			this.m_llTellMeMore.Anchor = (((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom))
						| ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left)));
			this.m_llTellMeMore.AutoSize = true;
			this.m_llTellMeMore.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.m_llTellMeMore.Location = new System.Drawing.Point(35, 308);
			this.m_llTellMeMore.Name = "m_llTellMeMore";
			this.m_llTellMeMore.Size = new System.Drawing.Size(71, 14);
			this.m_llTellMeMore.TabIndex = 12;
			this.m_llTellMeMore.TabStop = true;
			this.m_llTellMeMore.Text = "*Tell Me More";
			this.m_llTellMeMore.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.TellMeMore_LinkClicked);
			// 
			// WizPageCopyOptions
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.m_llTellMeMore);
			this.Controls.Add(this.cbxDriveLetter);
			this.Controls.Add(this.ckbxCopyMBR);
			this.Controls.Add(this.lblDriveLetter);
			this.Controls.Add(this.rbtnLogical);
			this.Controls.Add(this.rbtnPrimary);
			this.Controls.Add(this.ckbxIgnoreBadSectors);
			this.Controls.Add(this.ckbxSmartSectCopy);
			this.Controls.Add(this.ckbxSetActive);
			this.Controls.Add(this.ckbxFillDestination);
			this.Controls.Add(this.ckbxCheckForDestErrors);
			this.Controls.Add(this.ckbxCheckForSrcErrors);
			this.Controls.Add(this.lblPartitionType);
			this.HeaderDescription = "*Select the events that will automatically create a recovery point.";
			this.HeaderTitle = "*Event Driven Incrementals";
			this.Name = "WizPageCopyOptions";
			this.Size = new System.Drawing.Size(382, 334);
			this.Load += new System.EventHandler(this.WizPageCopyOptions_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#endregion

		public WizPageCopyOptions( VProConnection conn, VProObj.CopyJob cpyJob )
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			copyJob = cpyJob;
			m_Connection = conn;
			if ( m_Connection != null )
			{
				protector = m_Connection.Protector;
			}
			// Runs after InitializeComponent so the localized strings overwrite the starred
			// designer placeholders.
			LoadStrings();
		}

		public override void LocalizeText()
		{
		}

		private void LoadStrings()
		{
			HeaderTitle				= StringTable.GetString( "LABEL_COPYVOLUME_OPTIONS_TITLE" );
			HeaderDescription		= StringTable.GetString( "LABEL_COPYVOLUME_OPTIONS_SUBTITLE" );

			ckbxCheckForSrcErrors.Text		= StringTable.GetString( "CB_COPYVOLUME_OPTIONS_CHECKFORSRCERRORS" );
			ckbxCheckForDestErrors.Text		= StringTable.GetString( "CB_COPYVOLUME_OPTIONS_CHECKFORDESTERRORS" );
			ckbxFillDestination.Text		= StringTable.GetString( "CB_OPTIONS_FILLDESTINATION" );
			ckbxSetActive.Text				= StringTable.GetString( "CB_RESTORE_OPTIONS_SETACTIVE" );
			ckbxSmartSectCopy.Text			= StringTable.GetString( "CB_OPTIONS_SMARTSECTOR" );
			ckbxIgnoreBadSectors.Text		= StringTable.GetString( "CB_ADVANCEDOPTIONS_BADSECTORS" );
			lblPartitionType.Text			= StringTable.GetString( "LABEL_COPYVOLUME_OPTIONS_PARTITIONTYPE" );
			rbtnPrimary.Text				= StringTable.GetString( "BUTTON_PRIMARY_PARTITION" );
			rbtnLogical.Text				= StringTable.GetString( "RB_RESTORE_OPTIONS_LOGICALPARTITION" );
			lblDriveLetter.Text				= StringTable.GetString( "LABEL_DRIVE_LETTER" );
			ckbxCopyMBR.Text				= StringTable.GetString( "RB_COPYVOLUME_OPTIONS_COPYMBR" );
			
			m_llTellMeMore.Text				= StringTable.GetString( "CW_SELECT_TELL_ME_MORE_LINK" );

			// Aligns the label and combo box only after their texts are set, because the
			// auto-sized label's width depends on the localized text.
			ControlAligner aligner = new ControlAligner();
			aligner.AddControls(lblDriveLetter, cbxDriveLetter);
			aligner.LayoutColumn2(false);
		}

		public override void Activate()
		{
			Result res;

			VProObj.Destination dest = null;
			bool fromHere = false;
			bool multipleDestinations = false;
			bool canCreateLogical = false, canCreatePrimary = false, mountPoint = false, dynamic = false;
			try
			{
				//We want to focus on the first destination if there are more than 1.


				object[] dests = (object[])copyJob.Destinations;
                // Only the first destination decides the radio and checkbox states; the others
                // count toward the size total and toward multipleDestinations.
                dest = (VProObj.Destination)protector.get_Destination((string)dests[0]);
                multipleDestinations = dests.Length > 1;

				fromHere = dest.Allocated;
				canCreateLogical = dest.CanCreateLogical;
				canCreatePrimary = dest.CanCreatePrimary;
				mountPoint = dest.MountPoint == "*:\\";
				dynamic = dest.Dynamic;

				//Loop throuth and fin the sum of the Destinations
				int i=0;
				foreach ( object dstn in dests )
				{
					VProObj.Destination destination = (VProObj.Destination)protector.get_Destination( dstn as string );
					i += destination.SizeMB;
				}


				VProObj.Volume vol = m_Connection.GetVolume( copyJob.SourceVolumeID );
				// For example, destinations of 500 and 700 MB give 1200; a 1500 MB source is
				// larger, so the SmartSector box is disabled and unchecked, and Next then writes
				// SmartSector = true.
				if( vol.SizeMB > i )
				{
					ckbxSmartSectCopy.Enabled = ckbxSmartSectCopy.Checked = false;
				}
				else
					ckbxSmartSectCopy.Enabled = true;

			}
			catch ( Exception genException ) 
			{	
				res = new Result( "ERR_DESTINATION_INVALID" );
				VProUtils.ShowErrorMessage( this.Handle, this.ParentForm.Text, res, genException.Message, VProUtils.MessageFlags.Error );
				// Returning here skips loading the job, so the controls keep whatever state they
				// had before.
				return;
			}
			try
			{
				ckbxFillDestination.Checked		= copyJob.FillDestination;
				ckbxCheckForSrcErrors.Checked	= copyJob.CheckSourceFileSystem;
				ckbxCheckForDestErrors.Checked	= copyJob.CheckDestinationFileSystem;
				rbtnLogical.Checked				= copyJob.MakeDestinationLogical;
				ckbxSetActive.Checked			= copyJob.SetDestinationActive;
				// A disabled box is never checked, so it never asks Next to turn SmartSector off.
				ckbxSmartSectCopy.Checked		= ckbxSmartSectCopy.Enabled && !copyJob.SmartSector;
				ckbxIgnoreBadSectors.Checked	= copyJob.SkipBadSectors;
				ckbxCopyMBR.Checked				= copyJob.CopyMasterBootRecord;
				// Both radios get the same value: false when the destination is allocated or
				// cannot take a primary partition, otherwise canCreateLogical. Not allocated,
				// primary allowed and logical not allowed gives both disabled, and primary is then
				// checked below.
				rbtnPrimary.Enabled				= ( fromHere ) ?	false		: 
												  ( !canCreatePrimary ) ?	false	: canCreateLogical;
				rbtnLogical.Enabled				= ( fromHere ) ?	false		: 
												  ( !canCreatePrimary ) ?	false	: canCreateLogical;
				// When only one type is possible, that type is checked; otherwise an existing
				// logical destination or the job flag picks logical. Checking either radio fires
				// rbtnPrimary_CheckedChanged.
				if ( canCreatePrimary && !canCreateLogical )
				{
					rbtnPrimary.Checked = true;
				}
				else if ( canCreateLogical && !canCreatePrimary )
				{
					rbtnLogical.Checked = true;
				}
				else
				{
					if ( dest.Logical || copyJob.MakeDestinationLogical ) 
					{
						rbtnLogical.Checked = true;
					} 
					else
					{
						rbtnPrimary.Checked = true;
					}
				}
				
				// Resizing to fill is offered only for an allocated destination or when there are
				// several destinations.
				ckbxFillDestination.Enabled		= ( fromHere ) ? true : multipleDestinations;
				// Set after the radios so the dynamic-disk rule overrides the handler, which looks
				// only at rbtnPrimary.
				ckbxSetActive.Enabled			= rbtnPrimary.Checked && ( !dynamic );

				try
				{
					cbxDriveLetter.Items.Clear();
					// Item 0 is the localized "none" entry; Next turns it back into an empty mount
					// point.
					cbxDriveLetter.Items.Add( StringTable.GetString("DRIVE_LETTER_NONE") );
					cbxDriveLetter.Items.AddRange( (object[])protector.AvailableDriveLetters );
					cbxDriveLetter.Enabled	= lblDriveLetter.Enabled = mountPoint ? true : multipleDestinations;

					if ( cbxDriveLetter.Enabled == true )
					{
						if ( copyJob.DestinationMountPoint.Length > 0 )
							cbxDriveLetter.SelectedItem = copyJob.DestinationMountPoint;
						else
							cbxDriveLetter.SelectedIndex = 0;
					}
					else if( dest.MountPoint.Length == 3 )
						cbxDriveLetter.SelectedIndex = cbxDriveLetter.Items.Add( dest.MountPoint.Substring(0,2) );
					// With more than one item, no selection or the "none" entry becomes index 1,
					// so "none" stays selected only when no drive letters are available.
					if ( cbxDriveLetter.Items.Count > 1 )
					{
						if ( cbxDriveLetter.SelectedIndex <= 0 )
							cbxDriveLetter.SelectedIndex = 1;
					}
					else
						cbxDriveLetter.SelectedIndex = 0;
				}
				catch ( Exception genException ) 
				{	
					// No return here, so the MBR check below still runs after a drive-letter
					// failure.
					res = new Result( "ERR_AVAILABLE_DRIVE_LETTERS" );
					VProUtils.ShowErrorMessage( this.Handle, this.ParentForm.Text, res, genException.Message, VProUtils.MessageFlags.Error );
				}

				try
				{
					VProObj.Volume vol = m_Connection.GetVolume( copyJob.SourceVolumeID );
					object[] segments = (object[])vol.Segments;
					VProObj.Segment seg = (VProObj.Segment)segments[0];
					// Copying the MBR is offered only for a single-segment source whose DiskNumber
					// plus one differs from the destination's Disk: DiskNumber 0 with Disk 1
					// disables it, with Disk 2 enables it.
					if ( ( segments.Length == 1 ) && 
						 ( (seg.DiskNumber+(uint)1) != (long)dest.Disk ) ) 
					{
						ckbxCopyMBR.Enabled = true;
					}
					else
					{
						ckbxCopyMBR.Enabled = false;
					}
				}
				catch ( Exception genException ) 
				{	
					res = new Result( "ERR_VOLUME_PROPERTIES" );
					VProUtils.ShowErrorMessage( this.Handle, this.ParentForm.Text, res, genException.Message, VProUtils.MessageFlags.Error );
					return;
				}
				}
			catch ( Exception genException ) 
			{	
				res = new Result( "ERR_GENERIC" );
				VProUtils.ShowErrorMessage( this.Handle, this.ParentForm.Text, res, genException.Message, VProUtils.MessageFlags.Error );
			}
		}


		/// <summary>
		/// Copies every control back into the job, inverting the SmartSector box and mapping "none"
		/// to an empty string. Returns false after showing the error if any assignment throws.
		/// </summary>
		public override bool Next()
		{
			string selectedItem = null;
			try
			{
				copyJob.FillDestination			= ckbxFillDestination.Checked;
				copyJob.CheckSourceFileSystem	= ckbxCheckForSrcErrors.Checked;
				copyJob.CheckDestinationFileSystem	= ckbxCheckForDestErrors.Checked;
				copyJob.MakeDestinationLogical	= rbtnLogical.Checked;
				copyJob.SetDestinationActive	= ckbxSetActive.Checked;
				copyJob.SmartSector				= !ckbxSmartSectCopy.Checked;
				copyJob.SkipBadSectors			= ckbxIgnoreBadSectors.Checked;
				copyJob.CopyMasterBootRecord	= ckbxCopyMBR.Checked;
				selectedItem					= (string)cbxDriveLetter.SelectedItem;
				copyJob.DestinationMountPoint	= 
					( selectedItem == StringTable.GetString("DRIVE_LETTER_NONE") ) ?
					"" : selectedItem ;
				// Dismounting the destination is switched off on every successful pass, whatever
				// it was before.
				copyJob.DismountDestination		= false;
			}
			catch ( Exception e )
			{
				Result res = new Result( "ERR_UPDATING_SETTINGS" );
				VProUtils.ShowErrorMessage( this.Handle, this.ParentForm.Text, res, e.Message, VProUtils.MessageFlags.Error );
				return false;
			}
			return true;
		}

		private void WizPageCopyOptions_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Also fires when Activate sets the radios; choosing logical disables and unchecks
		/// set-active.
		/// </summary>
		private void rbtnPrimary_CheckedChanged(object sender, System.EventArgs e)
		{
			ckbxSetActive.Enabled = rbtnPrimary.Checked;
			if ( !ckbxSetActive.Enabled )
				ckbxSetActive.Checked = false;
		}

		private void TellMeMore_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Opens the help topic for this page through ProtectorUtils.
			ProtectorUtils.DisplayHelp( "tmm_CopyDriveOptions.htm" );
		}

	}
}
