/*
 * Builds the closing page of the copy wizard. Activate reads the CopyJob and the connection to
 * fill a read-only summary with the source, each destination on its own tab-indented line, and the
 * job's options as X marks, and notes whether any destination is already allocated. Finish reads
 * that note to warn before overwriting, then hands the job to the run dialog, so Activate must run
 * before Finish.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Alvovio.UI;
using Alvovio.UI.Forms;
using Alvovio.UI.Wizards;
using Alvovio.UI.Themes;

using VProObj;
using VProSvc;
using VProAuto;

using Alvovio.Resources;

namespace Alvovio.VPro.VProUI
{
	public class WizPageCopyFinish : Alvovio.UI.Wizards.ClassicWizardPage
	{
		#region "components"
		private Label				lblTitle;
		private TextBox			tbSummary;
		private System.Windows.Forms.Label lblNote;
		private System.ComponentModel.IContainer components;
		#endregion

		#region "data members"
		private CopyJob				copyJob;
		private VProConnection		m_Connection;
		private IProtectorAuto		protector;
		/// <summary>
		/// Set by Activate when any listed destination reports Allocated; Finish reads it to decide
		/// whether to show the overwrite warning.
		/// </summary>
		private bool				promptToOverwrite;
		#endregion

		#region "methods"

		#region constructors and distructors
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

		private void InitializeComponent()
		{
			this.lblTitle = new System.Windows.Forms.Label();
			this.tbSummary = new System.Windows.Forms.TextBox();
			this.lblNote = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblTitle.Location = new System.Drawing.Point(8, 4);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(442, 56);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "*Completing the Copy Drive Wizard";
			// 
			// tbSummary
			// 
			this.tbSummary.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tbSummary.BackColor = System.Drawing.SystemColors.Window;
			this.tbSummary.Location = new System.Drawing.Point(8, 65);
			this.tbSummary.Multiline = true;
			this.tbSummary.Name = "tbSummary";
			this.tbSummary.ReadOnly = true;
			this.tbSummary.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.tbSummary.Size = new System.Drawing.Size(429, 270);
			this.tbSummary.TabIndex = 1;
			this.tbSummary.WordWrap = false;
			// 
			// lblNote
			// 
			this.lblNote.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblNote.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblNote.Location = new System.Drawing.Point(8, 353);
			this.lblNote.Name = "lblNote";
			this.lblNote.Size = new System.Drawing.Size(429, 22);
			this.lblNote.TabIndex = 2;
			this.lblNote.Text = "*Backup creation can be scheduled by creating Backup Jobs.";
			this.lblNote.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// WizPageCopyFinish
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.lblNote);
			this.Controls.Add(this.tbSummary);
			this.Controls.Add(this.lblTitle);
			this.Name = "WizPageCopyFinish";
			this.ShowButtonFinish = true;
			this.ShowButtonNext = false;
			this.ShowHeader = false;
			this.Size = new System.Drawing.Size(450, 377);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion Windows Form Designer generated code

		public WizPageCopyFinish(VProConnection conn, VProObj.CopyJob cpyJob)
		{
			InitializeComponent();

			copyJob  = cpyJob;
			m_Connection  = conn;

			if ( m_Connection != null)
				protector = m_Connection.Protector;

			this.ShowButtonNext = false;
			this.ShowButtonFinish   = true;

			// added for Enterprise UI changes
			lblTitle.Font = Alvovio.UI.Themes.Enterprise.GetEnterpriseFont( VProConsts.FONT_SIZE_WIZARD_HEADER, System.Drawing.FontStyle.Bold );
		}
		#endregion

		#region generic wizard page routines
		public override void LocalizeText()
		{
			lblTitle.Text	= StringTable.GetString("LABEL_COPYVOLUME_FINISH_TITLE");
			lblNote.Text		= StringTable.GetString("LABEL_FINISH_NOTE");
		}

		public override void Activate()
		{
			// Set the default tab object to every 8 characters
			int[] intArray = new int[1] { 0x08 };
			// With a count of one, the edit control repeats this single spacing for every tab
			// stop, so the tab before each destination lines up.
			VProUtils.SendMessage(tbSummary.Handle, VProUtils.EM_SETTABSTOPS, 1, intArray);
	
			string sSource = "";
			Volume voSource = m_Connection.GetVolume(copyJob.SourceVolumeID);
			sSource = VProUtils.GetVolumeDisplayText(voSource);
		
			string sDestinationType = copyJob.MakeDestinationLogical ? StringTable.GetString("DESTINATION_TYPE_LOGICAL") : StringTable.GetString("DESTINATION_TYPE_PRIMARY");
			string sMountPoint = copyJob.DestinationMountPoint;

			string sbOverwrite				= (copyJob.SetDestinationActive)?	"X":"  ";
			string sbExtendDestination		= (copyJob.FillDestination)?		"X":"  ";
			string sbCheckSource			= (copyJob.CheckSourceFileSystem)?	"X":"  ";
			string sbCheckDestination		= (copyJob.CheckDestinationFileSystem)?	"X":"  ";
			// This mark is inverted: it is set when SmartSector is off.
			string sbCopyAsImage			= (copyJob.SmartSector==false)?		"X":"  ";
			string sbSkipBadSectors			= (copyJob.SkipBadSectors)?			"X":"  ";

			string sbCopyMasterBootRecord	= (copyJob.CopyMasterBootRecord)?	"X":"  ";
		
			string	strDestinations = "";

			try
			{
				// Reset before the loop so a destination dropped since the last visit no longer
				// triggers the warning; if a lookup throws, the flag and the list keep only what
				// was gathered before the failure, and the summary is still built below.
				promptToOverwrite = false;
				// get the destinations
				object [] objDestinations = copyJob.Destinations;
				//iterate through each destination
				foreach (string destinationID in objDestinations)
				{
					Destination objDestination = (VProObj.Destination)protector.get_Destination(destinationID);
			
					strDestinations += "\r\n\t";
					strDestinations += VProUtils.GetVolumeDisplayText(m_Connection, objDestination.MountPoint);

					if (objDestination.Allocated) {
						promptToOverwrite = true;
					}
				}
			}
			catch (Exception x)
			{
				Result hr = new Result("ERR_DESTINATION_UNAVAILABLE");
				VProUtils.ShowErrorMessage(Handle, ParentForm.Text, hr, x.Message, VProUtils.MessageFlags.Error);
			}

			// The argument order must match the placeholders of the summary string; reordering
			// these values moves them into the wrong lines of the summary.
			string sSummary = StringTable.Format("LABEL_COPYVOLUME_FINISH_SUMMARY", 
				sSource, 
				strDestinations, 

				sbCheckSource, 
				sbCheckDestination,

				sbExtendDestination,
				sbOverwrite,
				sbCopyAsImage,
				sbSkipBadSectors,

				sDestinationType,
				sMountPoint,
				sbCopyMasterBootRecord
				);

			sSummary = ProtectorUtils.FixLineFeeds(sSummary);

			tbSummary.Text = sSummary;
		}

		/// <summary>
		/// Returns false without running the job when the user answers No to the overwrite warning;
		/// otherwise starts the job through the run dialog with the base image type and returns
		/// true.
		/// </summary>
		public override bool Finish()
		{
			// Warn the user if we are overwriting destinations
			if (promptToOverwrite && 
				DialogResult.No == AlertDialog.Show(
				StringTable.GetString("WARNING_DESTINATIONS_OVERWRITE"), 
				StringTable.GetString("LABEL_COPYVOLUME_TITLE"), 
				MessageBoxButtons.YesNo, 
				MessageBoxIcon.Warning)) {
				return false;
			}
			ProtectorUtils.RunJobDlg(this.Handle, protector, copyJob, eIMAGE_TYPE.IMAGE_BASE, false, false);
			return true;
		}

		#endregion

		#endregion methods



	}


}
