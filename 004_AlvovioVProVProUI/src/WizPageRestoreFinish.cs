/*
 * Shows the finished restore job as read-only text and then either runs it or leaves it unchanged.
 * The constructor stores the connection, the job and the modify-only flag. Activate rebuilds the
 * summary from that job each time the page appears. It reads the job's source, resolves each
 * destination ID through the protector to a volume name, and adds the parent wizard's description
 * and the option flags. Finish returns at once in modify-only mode. Otherwise it validates the
 * destinations, asks the user to confirm the overwrite and passes the job to RunJobDlg.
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
	/// Last page of the Recover My Computer wizard: shows the summary of the restore job. Finish
	/// runs the restore, or, when the wizard only edits a job for the multiple-drive recovery
	/// (modifyOnly), keeps the settings in the job and closes.
	/// </summary>
	public class WizPageRestoreFinish : ClassicWizardPage
	{
		#region components
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.TextBox tbSummary;
		#endregion

		/// <summary>
		/// The job that both BuildSummary and Finish read; this page never changes its settings.
		/// </summary>
		private RestoreJob restoreJob;
		private VProConnection m_Connection;
		/// <summary>
		/// Picks the branch taken in Finish: when true, nothing is validated or run.
		/// </summary>
		private bool m_bModifyOnly;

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

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblTitle = new System.Windows.Forms.Label();
			this.tbSummary = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.lblTitle.Location = new System.Drawing.Point(8, 4);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(442, 56);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "*Completing the Recover My Computer Wizard";
			// 
			// tbSummary
			// 
			this.tbSummary.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.tbSummary.BackColor = System.Drawing.SystemColors.Window;
			this.tbSummary.Location = new System.Drawing.Point(8, 65);
			this.tbSummary.Multiline = true;
			this.tbSummary.Name = "tbSummary";
			this.tbSummary.ReadOnly = true;
			this.tbSummary.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.tbSummary.Size = new System.Drawing.Size(442, 300);
			this.tbSummary.TabIndex = 1;
			// 
			// WizPageRestoreFinish
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.tbSummary);
			this.Controls.Add(this.lblTitle);
			this.Name = "WizPageRestoreFinish";
			this.ShowButtonFinish = true;
			this.ShowButtonNext = false;
			this.ShowHeader = false;
			this.Size = new System.Drawing.Size(458, 377);
			this.ResumeLayout(false);
		}
		#endregion

		public WizPageRestoreFinish( VProConnection vProConn, RestoreJob restJob, bool modifyOnly ) : base()
		{
			InitializeComponent();
			m_Connection = vProConn;
			restoreJob = restJob;
			m_bModifyOnly = modifyOnly;
			lblTitle.Font = Alvovio.UI.Themes.Enterprise.GetEnterpriseFont( VProConsts.FONT_SIZE_WIZARD_HEADER, System.Drawing.FontStyle.Bold );
		}

		public override void LocalizeText()
		{
			lblTitle.Text = StringTable.GetString( "LABEL_RESTORE_FINISH_TITLE" );
		}

		public override void Activate()
		{
			// The summary is rebuilt on every activation, so changes made on earlier pages show up
			// when the user comes back here.
			tbSummary.Text = BuildSummary();
		}

		/// <summary>
		/// The job summary: source file, destination drives, description and options.
		/// </summary>
		private string BuildSummary()
		{
			string sSource = "\r\n\t" + VProUtils.GetLocationDisplayFilename( restoreJob.Source );
			string sDestinations = "";
			try
			{
				// A Destinations value that is not an object array makes this cast throw and lands
				// in the catch below.
				object[] arrDestination = (object[])restoreJob.Destinations;
				if( arrDestination != null )
				{
					foreach( string sDestination in arrDestination )
					{
						// Each destination ID is looked up in the protector to reach its mount
						// point for display.
						Destination dest = (Destination)m_Connection.Protector.get_Destination( sDestination );
						sDestinations += "\r\n\t" + VProUtils.GetVolumeDisplayText( m_Connection, dest.MountPoint );
					}
				}
			}
			catch( Exception e )
			{
				// After the error is shown the summary is still built, keeping any destination
				// lines added before the failure.
				Result hr = new Result( "ERR_DESTINATION_UNAVAILABLE" );
				VProUtils.ShowErrorMessage( Handle, ParentForm.Text, hr, e.Message, VProUtils.MessageFlags.Error );
			}

			// In every option slot, "X" marks a set option and two spaces an unset one; a job
			// without IRestoreJob2 shows this option as unset.
			string sRestoreSignatureOpt = "  ";
			IRestoreJob2 job2 = restoreJob as IRestoreJob2;
			if( job2 != null )
				sRestoreSignatureOpt = job2.RestoreOriginalSig ? "X" : "  ";

			// The description is shown only when the parent wizard is a WizardRestoreVolume;
			// otherwise null is passed.
			WizardRestoreVolume wiz = this.WizParent as WizardRestoreVolume;
			string sDescription = ( wiz != null ) ? wiz.Description : null;

			// The arguments are matched by position. The space appended to NewMountPoint turns a
			// null mount point into " ".
			return RestorePointItem.RestoreSummaryText(
				sSource,
				sDestinations,
				sDescription,
				restoreJob.PreVerifyImage ? "X" : "  ",
				restoreJob.CheckForSystemErrors ? "X" : "  ",
				restoreJob.FillDestination ? "X" : "  ",
				null,
				restoreJob.NewMountPoint + " ",
				restoreJob.SetActive ? "X" : "  ",
				sRestoreSignatureOpt,
				restoreJob.MakeLogical ? StringTable.GetString( "UIM_DESTINATION_TYPE_LOGICAL" ) : StringTable.GetString( "UIM_DESTINATION_TYPE_PRIMARY" ) );
		}

		/// <summary>
		/// Runs the restore after the user accepts that the destination is overwritten. False keeps
		/// the wizard open.
		/// </summary>
		public override bool Finish()
		{
			// In modify-only mode the settings stay in the job object and Finish succeeds without
			// validating or running anything.
			if( m_bModifyOnly )
				return true;

			try
			{
				// A validation failure throws. The page then reports the job's source and returns
				// false before the user is asked to confirm.
				m_Connection.Protector.ValidateRestoreDestination( restoreJob, (object[])restoreJob.Destinations );
			}
			catch( Exception e )
			{
				Result hr = new Result( "ERR_VALIDATE_IMAGE_LOCATION", VProUtils.GetLocationDisplayFilename( restoreJob.Source ) );
				VProUtils.ShowErrorMessage( Handle, ParentForm.Text, hr, e.Message, VProUtils.MessageFlags.Error );
				return false;
			}

			// Any answer other than Yes keeps the wizard open and the job unrun.
			if( DialogResult.Yes != AlertDialog.Show( ParentForm, StringTable.GetString( "UIM_WARNING_DESTINATIONS_OVERWRITE" ),
				ParentForm.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning ) )
			{
				return false;
			}

			ProtectorUtils.RunJobDlg( ParentForm.Handle, m_Connection.Protector, restoreJob, VProSvc.eIMAGE_TYPE.IMAGE_BASE, false, false );
			return true;
		}
	}
}
