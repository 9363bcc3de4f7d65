using System;
using System.Windows.Forms; 
using System.IO;
using System.Security.Principal;
using Alvovio.Resources;
using VProObj;
using Microsoft.Win32;
using System.Collections;
using Alvovio.VPro.VProUI.Properties;
using System.Drawing;
using System.Drawing.Text;
using EasySetupInt;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Last wizard page for a protection job; for a multi-volume system backup to optical media it
	/// replaces the job with one job per volume.
	/// </summary>
	public class WizPageProtectionFinish : WizPageConfigFinish
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		protected System.Windows.Forms.PictureBox pictureBox1;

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
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// m_tbSummary
			// 
			this.m_tbSummary.BackColor = System.Drawing.SystemColors.Window;
			this.m_tbSummary.Size = new System.Drawing.Size(429, 274);
			// 
			// m_cbRunJobNow
			// 
			this.m_cbRunJobNow.AutoSize = true;
			this.m_cbRunJobNow.Location = new System.Drawing.Point(30, 345);
			this.m_cbRunJobNow.Size = new System.Drawing.Size(155, 18);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.pictureBox1.Image = Alvovio.VPro.VProUI.Properties.Resources.apply_deploy16;
			this.pictureBox1.InitialImage = Alvovio.VPro.VProUI.Properties.Resources.apply_deploy16;
			this.pictureBox1.Location = new System.Drawing.Point(8, 345);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(16, 16);
			this.pictureBox1.TabIndex = 3;
			this.pictureBox1.TabStop = false;
			// 
			// WizPageProtectionFinish
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.pictureBox1);
			this.Name = "WizPageProtectionFinish";
			this.Controls.SetChildIndex(this.m_cbRunJobNow, 0);
			this.Controls.SetChildIndex(this.pictureBox1, 0);
			this.Controls.SetChildIndex(this.m_labelTitle, 0);
			this.Controls.SetChildIndex(this.m_tbSummary, 0);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public WizPageProtectionFinish( IImgJobContainer imgJobContainer, VProConnection vProConn, VProObj.ImageJob ij, bool bCalledFromManager ) :
			base( imgJobContainer, vProConn, ij, bCalledFromManager )
		{
			InitializeComponent();

			// Set the title based on the current action
			m_labelTitle.Text = StringTable.GetString( "UIM_TITLE_PROTECTION_FINISH" );
		}

		public override void Activate()
		{
			try
			{
				// Reset visibility on every activation, since a previous visit may have hidden the
				// run-now option.
				m_cbRunJobNow.Visible = true;
				this.pictureBox1.Visible = true;

                // Turn off autorun for on-demand jobs
                if ( m_ImageJob.Task != null &&
					( (VProScheduler.IPQTask)m_ImageJob.Task ).RepeatInterval == VProScheduler.eINTERVAL.eINTERVAL_NONE )
				{
					// A repeat interval of zero marks an on-demand job, so the run-now checkbox is
					// cleared and hidden with its icon.
					m_cbRunJobNow.Checked = false;
					m_cbRunJobNow.Visible = false;
					this.pictureBox1.Visible = false;
				}
		
				base.Activate();
			}
			catch( Exception e ) 
			{
				Result res = new Result( "ERR_GENERIC" );
				VProUtils.ShowErrorMessage( Handle, this.ParentForm.Text, res, e.Message, VProUtils.MessageFlags.Error );
			}
		}

		/// <summary>
		/// Returns false only when an error was shown; the split path never calls base.Finish, so
		/// the original job is not saved there.
		/// </summary>
		public override bool Finish()
		{
			try
			{
                if ( m_ImageJob.Type != VProSvc.eIMAGE_TYPE.IMAGE_FULL )
					return base.Finish();

                // The first volume's location decides the split; with three volumes on an optical
                // target, three jobs are created and the original is removed.
                object[] vols = (object[])m_ImageJob.Volumes;

				// If only one volume was provided, or no volumes, then save the backup as usual
				if ( vols == null || vols.Length <= 1 )
					return base.Finish();

				// Get a destination location.  If the location is a drive, make each job image a volume,
				// otherwise save off all volumes to the same location.
				IImageLocation loc = m_ImageJob.get_Location( (string)vols[0] );
				// Only an optical location triggers the split; any other location keeps one job
				// holding every volume.
				OpticalLocation optLoc = loc as OpticalLocation;

				// If the destination is not a drive, i.e. it a file location, then just finish without
				// modifying the backup job.  All volumes will be saved to the same location.
				if ( optLoc == null )
					return base.Finish();

				// The cursor is not reset if an exception is thrown before the line that restores
				// it.
				Cursor = Cursors.WaitCursor;

				// Create a list to temporarily store the new jobs.
				ArrayList newJobList = new ArrayList();

				// Create a job for each volume.  Each job will have the same settings as the
				// original job, but a different volume and filename.
				for ( int i = 0; i < vols.Length; i++ )
				{
					// Each copy starts with all of the original settings; only its volume,
					// location, validity and display name are changed below.
					VProObj.IImageJob5 ij = UIMainUtils.CopyImageJob(m_ImageJob);

					// Create a new array with a single volume in it.
					Object [] newVols = new Object[1];
					newVols[0] = vols[i];

					// Set the new volume (overriding the original set)
					ij.Volumes = newVols;

					// Get an actual volume object to access specific information that will be
					// required to set the image location.
					VProObj.Volume vol = m_Connection.GetVolume( (string)newVols[0] );

					// Create the file and folder associated with the new location
					string path = optLoc.Path;
					// GetLocationType may rewrite path through the ref argument, and the rewritten
					// value is the one used.
					VProObj.FolderLocation folderLoc = ProtectorUtils.GetLocationType( m_Connection, ref path )
						as FolderLocation;
					if ( folderLoc == null )
						folderLoc = ProtectorUtils.s_FolderLocTemplate;

					// When the shared template is used, every job writes into that same object;
					// each job gets its own file name from the volume.
					folderLoc.Path = path;
					folderLoc.FileSpec = vol.GeneratedFilename;

					// Set the new location on the image job
					ij.set_Location( (string)newVols[0], folderLoc );

					// Mark the image job as valid (no need to save it, since it is not actually saved anywhere, yet)
					ij.Valid = true;

					// Have each drive job have a unique name for easier selection
					ij.DisplayName = ij.DisplayName + " (" + vol.MountPoint + ")";

					// Save off the new job to the backup console
					m_Protector.AddImageJob( ij );

					// Make sure that there is a location folder on the remote machine for each "job"
					VProUtils.SyncLocations( m_Connection, ij );

					// Add the new "job" to the temporary list
					newJobList.Add( ij );
				}

				// Now try to delete the original job.  It may be a named job, which is why we use a try-catch
				// if the job doesn't exist.
				try
				{
					// Removal happens only after all per-volume jobs were added, so an error part
					// way through leaves the original job in place.
					if ( m_Protector.get_ImageJob( m_ImageJob.ID ) != null )
						m_Protector.RemoveImageJob( m_ImageJob.ID );
				}
				catch( Exception )
				{}

				Cursor = Cursors.Default;

				// Finally go set this as the default backup destination location
				ProtectorUtils.SetDefaultBackupLocation( m_Connection, m_ImageJob, null );

				// Now run the backup now if requested
				if ( m_cbRunJobNow.Checked )
				{
					// Jobs run one after another in creation order, each with its own progress
					// dialog.
					foreach( VProObj.ImageJob curImageJob in newJobList )
					{
						// Always show the progress
						ProtectorUtils.RunJobDlg( Handle, m_Protector, curImageJob, curImageJob.Type, false, false );
					}
				}
			}
			catch( Exception e ) 
			{
				Result res = new Result( "ERR_ADDING_PROTECTION" );
				VProUtils.ShowErrorMessage( Handle, this.ParentForm.Text, res, e.Message, VProUtils.MessageFlags.Error );
				return false;
			}

			return true;
		}
	}
}
