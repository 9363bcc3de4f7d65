using System;
using System.Collections;
using System.Windows.Forms;
using Alvovio.UI.Forms;
using Alvovio.Resources;
#region usings
using System.IO;
using System.ComponentModel;
using System.Drawing;
using Alvovio.UI.Controls;
using Alvovio.UI.Themes;
using Alvovio.UI.Wizards;
using VProObj;
using VProSvc;
#endregion

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Wizard page for selecting the backup location of a protection job.
	/// </summary>
	public class WizPageProtectionLocation : WizPageLocation
	{
		// Subclasses of WizPageProtectionLocation can set this field to their wizard pages.
		protected RandomAccessOrWizardBasePage[] m_WizPages = null;

		private bool m_bCreateJob = false;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public WizPageProtectionLocation( IImgJobContainer imgJobContainer, VProConnection vProConn,
						  VProObj.ImageJob ij, bool bBrowseHiddenFolders, bool bCreateJob)
						  :	base( imgJobContainer, vProConn, ij, bBrowseHiddenFolders)
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
			m_bCreateJob = bCreateJob;
		}
		
		// Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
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
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		}
		#endregion

		public override bool Next()
		{
			// if user is coming from the back button then no need to check for folder Exists.

			if(!this.ShowPage) 
				return true;

			// A single trailing backslash is removed before splitting, so "D:\Backups\" is checked
			// as "D:\Backups". A path with two trailing backslashes keeps one and then fails the
			// empty-segment check.
			string path = m_ucDestination.FolderPath.Trim();
			if( path.EndsWith( "\\" ) ) path = path.Substring( 0, path.LastIndexOf( "\\" ) );
			string[] foldersList = null;
			// For "\\server\share", the two leading backslashes are removed first, so that
			// splitting does not yield the two empty segments they would otherwise produce.
			if ( path.StartsWith( "\\\\" ) ) // For UNC path
			{
				string validateUNCPath = path.Substring( path.IndexOf("\\\\") + 2 );
				foldersList = validateUNCPath.Split( new char[] {'\\'} );
			}
			else
			{
				foldersList = path.Split( new char[] {'\\'} );
			}
			foreach( string folder in foldersList ) 
			{
				// Any empty or whitespace-only segment rejects the path. This catches doubled
				// separators such as "D:\a\\b", and also a blank path, since splitting "" yields
				// one empty segment.
				if ( folder.Trim() == "" )
				{
					AlertDialog.Show ( StringTable.Format ("ERR_INVALID_PATH", path), ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
					return false;
				}
			}

			// validate the image locations first
			bool isSuccess = base.Next();
			if ( isSuccess == false )
			{
				return( isSuccess );
			}
			
			
			FolderLocation flImageLocation = m_aLocations[0] as FolderLocation;
			//if optical location
			if (flImageLocation is OpticalLocation)
			{
				if (m_ImageJob.Type == eIMAGE_TYPE.IMAGE_BASE || m_ImageJob.Type == eIMAGE_TYPE.IMAGE_INCREMENT )
				{
					AlertDialog.Show (StringTable.GetString("UIM_ERR_NO_BASE_TO_OPTICAL"), ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}

				// Optical destinations drop the schedule, incremental task and event monitors, so
				// the job can only be started by hand once it is saved.
				m_ImageJob.RunOnce = false;
				// Size quota applies only to disk-image locations, so it is cleared for optical
				// media.
				m_ImageJob.Quota =  0; //this quota is disk images only

				m_ImageJob.Task = null;
				m_ImageJob.IncrementalTask = null;
				m_ImageJob.EventMonitors = null;

				// Optical locations do not have the same properties as the removable drives. 
				// Hide the scheduling page.
				bool bFoundMyself = false;
				// Only pages after this one in m_WizPages are changed; earlier pages are left as
				// they are. m_WizPages must be set through WizardPages before Next runs, or this
				// loop throws.
				for (int i = 0; i < m_WizPages.Length; i++)
				{
					if (m_WizPages[i] is WizPageProtectionLocation)
					{
						bFoundMyself = true;
				}
					else if (bFoundMyself)
						{
						if (m_WizPages[i] is WizPageConfigOptions)
						{
							m_WizPages[i].ShowPage = true;	// always show the config options page
						}
								
						else if ( m_WizPages[i] is WizPageManualOrScheduled )
						{
							// An optical destination has no schedule, so the manual-or-scheduled
							// page is skipped.
							m_WizPages[i].ShowPage = false;	
						}
					
						else if ( m_WizPages[i] is WizPageProtectionFinish )
						{
							m_WizPages[i].ShowPage = true;
				}
			}
				}
			}
			else // hard disk/network location
			{
				bool bFoundMyself = false;

				m_ImageJob.RunOnce = false;

				for ( int i = 0; i < m_WizPages.Length; i++ )
				{
					if ( m_WizPages[i] is WizPageProtectionLocation )
					{
						bFoundMyself = true;
					}
					else if ( bFoundMyself )
					{
						if ( m_WizPages[i] is WizPageConfigOptions )
						{
							m_WizPages[i].ShowPage = true;	// always show the config options page
					}
						else if ( m_WizPages[i] is WizPageManualOrScheduled )
						{
							m_WizPages[i].ShowPage = true;	// always show the manual or scheduled page
				}
						else if ( m_WizPages[i] is WizPageProtectionFinish )
				{
							m_WizPages[i].ShowPage = true;	// always show the finish page
						}
					}
				}
				
				// Quota settings are only copied or defaulted when a new job is created. Editing
				// an existing job keeps its current quota.
				if ( m_bCreateJob == true )
        {
					bool bSizeQuotaSupported = false;
					string sBackupDriveLetter = null;
				
					try
					{
						string sPath = ProtectorUtils.RemoveEnvVarPart( flImageLocation.DisplayFilename );
						// If the drive of the new destination cannot be resolved, the page stays
						// put after showing the error.
						sBackupDriveLetter = UIMainUtils.GetBackupDrive( m_Connection, sPath );
					}
					catch (Exception e)
					{
						Result rt = new Result("ERR_GENERIC");
						VProUtils.ShowErrorMessage( this.Handle, StringTable.GetString("TITLE_ERROR"), rt, VProUtils.GetErrorMessage(e.Message,false), VProUtils.MessageFlags.Error);
								
						return(false);
				}

					ImageJob[] ijs = m_Connection.Jobs as ImageJob[];
					if ( ijs != null)
					{
						foreach( ImageJob ij in ijs )
						{
						object[] aVolumes = ij.Volumes as object[];
							if( aVolumes != null && aVolumes.Length > 0)
					{
								// There may be multiple recovery points for this job.
								// However, they should all have the same backup location drive.
								// Therefore, checking the first location should be sufficient.
								IImageLocation iLocation = ij.get_Location(aVolumes[0] as string);
								string sBackupDriveLetter2 = null;
								
								try
						{
									string sPath2 = ProtectorUtils.RemoveEnvVarPart(iLocation.DisplayFilename);
									sBackupDriveLetter2 = UIMainUtils.GetBackupDrive(m_Connection, sPath2);
								}
								catch (Exception e)
								{
									Result rt = new Result("ERR_GENERIC");
									VProUtils.ShowErrorMessage( this.Handle, StringTable.GetString("TITLE_ERROR"), rt, VProUtils.GetErrorMessage(e.Message,false), VProUtils.MessageFlags.Error);
							}
						
								if ( sBackupDriveLetter != null &&
									sBackupDriveLetter2 != null &&
									sBackupDriveLetter2.Length > 0 &&
									sBackupDriveLetter.ToLower() == sBackupDriveLetter2.ToLower() )
								{
									// Support for Size Quota is based on whether the other existing job
									// for the same drive has support. Also, transfer quota settings from 
									// that job to this job.
									bSizeQuotaSupported = true;
									IImageJob2 newjob = m_ImageJob as IImageJob2;
									IImageJob2 oldjob = ij as IImageJob2;
									newjob.SizeQuotaMB = oldjob.SizeQuotaMB;
									newjob.NotifyOverSizeQuota = oldjob.NotifyOverSizeQuota;
									newjob.OverSizeQuotaAutoCleanup = oldjob.OverSizeQuotaAutoCleanup;

                                    // m_aLocations is walked in step with m_aVolumes by index, so
                                    // the two lists must have the same length and order.
                                    int i = 0;
                                    foreach (Volume vol in m_aVolumes)
                                    {
                                        IImageLocation loc = m_aLocations[i];
                                        loc.SupportsSizeQuota = iLocation.SupportsSizeQuota;
                                        m_ImageJob.set_Location(VProUtils.GetVolumeID(vol), m_aLocations[i]);
                                        ++i;


                                    }
                                    // The first job found on the same drive provides the quota
                                    // settings; any later jobs on that drive are ignored.
                                    break;
							}
						}
					}
				}
				
					if ( bSizeQuotaSupported == false )
					{
						// If there are no other jobs for the same drive, size quota
						// is supported with default settings.
						IImageJob2 job2 = m_ImageJob as IImageJob2;
						// SizeQuotaMB of 0 means no limit. Notification is on and automatic
						// cleanup is off, and every location is marked as supporting quotas.
						job2.SizeQuotaMB = 0;	//no size quota
						job2.NotifyOverSizeQuota = true;
						job2.OverSizeQuotaAutoCleanup = false;

                        int i = 0;
                        foreach (Volume vol in m_aVolumes)
                        {
                            IImageLocation loc = m_aLocations[i];
                            loc.SupportsSizeQuota = true;
                            m_ImageJob.set_Location(VProUtils.GetVolumeID(vol), m_aLocations[i]);
                            ++i;
						}
					}
				}
			}
			return true;
		}
		
		#region Public Properties

		[System.ComponentModel.Category("Wizard")]
		[System.ComponentModel.Description("The wizard pages to show.")]
		public virtual Alvovio.UI.Forms.RandomAccessOrWizardBasePage[] WizardPages
		{
			set
			{
				m_WizPages = value;
			}
		}
		#endregion//End Public Properties		
	}
	
	
		/// <summary>
		///	WizPageFileFolderSummary Class
		/// </summary>
		public class WizPageFileFolderSummary : ClassicWizardPage
		{
			/// <summary>Message that sets the tab stops of an edit control.</summary>
			private const int EM_SETTABSTOPS = 0x00CB;

			/// <summary>Required designer variable.</summary>
			private System.ComponentModel.IContainer components;

			/// <summary>Preview button </summary>
			private SymButton m_btnPreview;

			/// <summary>Create now checkbox </summary>
			private CheckBox m_cboCreateNow;
			/// <summary>Create now summary textbox </summary>
			private TextBox m_tbSummary;
			/// <summary>Create now summary description label </summary>
			private Label m_lblSummaryDesc;
			private PictureBox pictureBox1;
			private VProConnection m_Connection = null;
			private VProObj.ImageJob m_ImageJob = null;
			
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components  != null)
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPageFileFolderSummary));
			this.m_btnPreview = new Alvovio.UI.Controls.SymButton();
			this.m_cboCreateNow = new System.Windows.Forms.CheckBox();
			this.m_tbSummary = new System.Windows.Forms.TextBox();
			this.m_lblSummaryDesc = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// m_btnPreview
			// 
			resources.ApplyResources(this.m_btnPreview, "m_btnPreview");
			this.m_btnPreview.Name = "m_btnPreview";
			this.m_btnPreview.UseVisualStyleBackColor = false;
			this.m_btnPreview.Click += new System.EventHandler(this.Preview_Click);
			// 
			// m_cboCreateNow
			// 
			resources.ApplyResources(this.m_cboCreateNow, "m_cboCreateNow");
			this.m_cboCreateNow.Name = "m_cboCreateNow";
			// 
			// m_tbSummary
			// 
			resources.ApplyResources(this.m_tbSummary, "m_tbSummary");
			this.m_tbSummary.BackColor = System.Drawing.SystemColors.Window;
			this.m_tbSummary.Name = "m_tbSummary";
			this.m_tbSummary.ReadOnly = true;
			// 
			// m_lblSummaryDesc
			// 
			resources.ApplyResources(this.m_lblSummaryDesc, "m_lblSummaryDesc");
			this.m_lblSummaryDesc.Name = "m_lblSummaryDesc";
			// 
			// pictureBox1
			// 
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Image = global::Alvovio.VPro.VProUI.Properties.Resources.apply_deploy16;
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// WizPageFileFolderSummary
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.m_btnPreview);
			this.Controls.Add(this.m_cboCreateNow);
			this.Controls.Add(this.m_tbSummary);
			this.Controls.Add(this.m_lblSummaryDesc);
			this.Name = "WizPageFileFolderSummary";
			this.ShowHeader = false;
			resources.ApplyResources(this, "$this");
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

			#region Construction
			/// <summary>
			/// WizPageFileFolderSummary constructor
			/// </summary>
			/// <param name="conn"></param>
			/// <param name="ij"></param>
			public WizPageFileFolderSummary(VProConnection conn, VProObj.ImageJob ij)
			{
				m_Connection = conn;
				this.m_ImageJob = ij;
				InitializeComponent();

				this.ShowButtonFinish = true;
				this.ShowButtonNext = false;
			}
			#endregion

			#region Public Methods

			/// <summary>
			/// Localized the text strings in the wizard page at runtime with the local language.
			/// </summary>
			public override void LocalizeText()
			{
				try
				{	
					//Localize Backup Job Summary Page

					m_btnPreview.Text			= StringTable.GetString( "UIM_BTN_PREVIEW" );
					m_cboCreateNow.Text			= StringTable.GetString( "CB_CREATEJOB_FINISH_RUNJOBNOW" );
					m_lblSummaryDesc.Text		= StringTable.GetString( "UIM_TITLE_PROTECTION_FINISH" );
					m_lblSummaryDesc.Font		= Alvovio.UI.Themes.Enterprise.GetEnterpriseFont
														( VProConsts.FONT_SIZE_WIZARD_HEADER, System.Drawing.FontStyle.Bold );

				}
				catch ( Exception )
				{
				}
			}

			/// <summary>
			/// This function handles the Preview Button click. It shows the Preview dialog for the job to be created.
			/// </summary>
			/// <param name="sender">Object that initiated the callback.</param>
			/// <param name="e">Event.</param>
			private void Preview_Click( object sender, EventArgs e )
			{
				DlgFileFolderPreviewDetails f = new DlgFileFolderPreviewDetails( m_Connection.Protector, m_ImageJob );
				f.ShowDialog( this );
			}
		

			/// <summary>
			/// This function gets called before this wizard page is to be shown.
			/// The summary text box shall be refreshed every time the page is viewed.
			/// </summary>
			public override void Activate()
			{
				base.Activate();

				try
				{
					if ( m_cboCreateNow.Enabled == true )
					{
						m_cboCreateNow.Focus();
					}

					// Set the tab stops of the summary textbox
					int[] aUnDId = {8};
					// EM_SETTABSTOPS receives one tab stop, measured in dialog units, so
					// tab-separated columns in the summary line up.
					VProUtils.SendMessage( m_tbSummary.Handle, EM_SETTABSTOPS,1, aUnDId );

					// The summary is rebuilt on each activation, so it reflects any edits made on
					// earlier pages.
					m_tbSummary.Text = VProUtils.GetFileFolderBackupSummaryText( m_Connection, m_ImageJob );
				}
				catch ( Exception exc )
				{
					Result r = new Result( "ERR_ADDING_PROTECTION" );
					VProUtils.ShowErrorMessage( this.Handle, this.ParentForm.Text, r, exc.Message, VProUtils.MessageFlags.Error );
				}
			}



		/// <summary>
		/// This function gets called when the finish button is clicked.
		/// </summary>
		/// <returns>Returns a boolean to indicate whether the action is completed successfully or not.</returns>
		public override bool Finish ()
		{
			try
			{
				// Disallow Modifications if the Job is In-Progress
				bool exists = false;

				try
				{
					// A failed lookup is treated as "job not yet saved", and the page goes on to
					// add it.
					IImageJob existingJob = m_Connection.Protector.get_ImageJob( m_ImageJob.ID ) as IImageJob;
					if( existingJob != null )
						exists = true;
				}
				catch
				{
					exists = false;
				}


				// Do Not allow modification if the Job is either Locked or is Managed by an External Vendor
				if( ( exists ) && ( VProUtils.IsJobLockedOrManaged( this, this.ParentForm.Text, m_Connection, m_ImageJob ) == true ) )
				{
					// Do Nothing
					return false;
				}

				// The job must be added before SetDefaultBackupLocation, as the comment below
				// explains. SyncLocations and the optional run also come after the add.
				m_Connection.Protector.AddImageJob( m_ImageJob );

				// This is needed for the Addfolder scenario where we add a snapshotprovider.
				VProUtils.SyncLocations( m_Connection, m_ImageJob );

				// must do this after the job is added because the first time, selecting a backup location
				// sets the first volume protected, which causes IsRecovery to return false.  Once the backup job
				// is added IsRecovery returns true.
				ProtectorUtils.SetDefaultBackupLocation( m_Connection, m_ImageJob, null );

				if ( m_cboCreateNow.Checked == true )
				{
					// The job is run only after it has been saved. If the run fails, the page
					// shows the same adding-protection error and does not finish.
					ProtectorUtils.RunJobDlg( this.Handle, m_Connection.Protector, m_ImageJob, m_ImageJob.Type, false, false );
				}
			}
			catch( Exception exc )
			{
				Result r = new Result( "ERR_ADDING_PROTECTION" );
				VProUtils.ShowErrorMessage( this.Handle, this.ParentForm.Text, r, exc.Message, VProUtils.MessageFlags.Error );
				return ( false );
			}
			return( true );
		}
		#endregion
	
	}
	
	/// <summary>
	/// Base control for selecting recovery points.
	/// </summary>
	public class UCtrlRecPointBase : SymUserControl
	{
		public VProConnection m_Connection;
		private bool m_RequiredMinimumSize = false;
		public UCtrlDateTimePickerEx m_dateTimePicker = null;
		public event EventHandler RecoveryPointSelected = null;
			
		public event EventHandler RecoveryPointUnselected = null;
		/// <summary>
		/// An empty password marks an unprotected recovery session.
		/// </summary>
		protected string m_Password =""; //This will be empty in case of unprotected recovery sessions.
		protected int m_iSpanSizeMB;
		
		protected VProObj.eIMAGE_ENCRYPTION m_Encryption;
		
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The parameterless constructor leaves the connection and date picker null. InitializePage
		/// supplies the connection afterwards.
		/// </summary>
		public UCtrlRecPointBase() : this( null, null )
		{
		}

		public bool RequiredMinimumSize
		{
			get
			{
				return m_RequiredMinimumSize;
			}
			set
			{
				m_RequiredMinimumSize = value;
			}
		}

		public UCtrlRecPointBase( VProConnection connection, UCtrlDateTimePickerEx dateTimePicker )
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			m_Connection = connection;
			m_dateTimePicker = dateTimePicker;
		}


		/// <summary>
		/// The base class only stores the connection. Subclasses use recPoints and selIndex to fill
		/// their own list.
		/// </summary>
		public virtual void InitializePage( VProConnection connection, ArrayList recPoints, int selIndex )
		{
			m_Connection = connection;
		}

		public virtual void OnEdit()
		{
		}

		public virtual RestorePointItem SelectedItem
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Subclasses override this to decide whether the wizard's Next button is enabled. The base
		/// class always allows it.
		/// </summary>
		protected virtual bool CheckNextEnabled()
		{
			return( true );
		}

		public virtual void UpdateInfo()
		{
		}

		public virtual void Activated()
		{
		}

		public virtual void DatePickerValueChanged()
		{
		}

		protected void FireSelected()
		{
			if ( RecoveryPointSelected != null )
			{
				RecoveryPointSelected( this, EventArgs.Empty );
			}
		}

		protected void FireUnselected()
		{
			if ( RecoveryPointUnselected != null )
			{
				RecoveryPointUnselected( this, EventArgs.Empty );
			}
		}

		/// <summary>
		/// The control may sit directly on a wizard page or one container deeper. Any other
		/// placement leaves the button state unchanged.
		/// </summary>
		public void UpdateNextButtonState()
		{
			if ( this.Parent is RandomAccessOrWizardBasePage )
			{
				RandomAccessOrWizardBasePage parentPage = ( RandomAccessOrWizardBasePage ) this.Parent;
				if ( CheckNextEnabled() == true )
				{
					parentPage.EnableButtonNext = true;
				}
				else
				{
					parentPage.EnableButtonNext = false;
				}
				if ( parentPage.WizParent != null )
				{
					// The wizard frame is asked to redraw its buttons so the new EnableButtonNext
					// value is shown immediately.
					parentPage.WizParent.UpdatePageButtons();
				}
			}
			else
				if ( this.Parent != null)
				if ( this.Parent.Parent is RandomAccessOrWizardBasePage )
				{
					RandomAccessOrWizardBasePage parentPage = ( RandomAccessOrWizardBasePage ) this.Parent.Parent;
					if ( CheckNextEnabled() == true )
					{
						parentPage.EnableButtonNext = true;
					}
					else
					{
						parentPage.EnableButtonNext = false;
					}
					if ( parentPage.WizParent != null )
					{
						parentPage.WizParent.UpdatePageButtons();
					}
				}
		}
		
		/// <summary>
		/// Returns false on any exception, for example an invalid path, as well as when the file is
		/// missing.
		/// </summary>
		public bool CheckFileExists(string filename)
		{
			string fullpath = filename;
			// Refresh the referenced file status.
			
			try
			{
				FileInfo FileInfo1 = new FileInfo(fullpath);
				if(FileInfo1.Exists == true)// This will also check whether file is selected or not
					return true;
			}
			catch(Exception)
			{
			}
			return false;
		}
		#region Public Properties

		public string Password 
		{
			get
			{
				return m_Password;
			}
		}

		public VProObj.eIMAGE_ENCRYPTION Encryption 
		{
			get
			{
				return m_Encryption;
			}
		}

		#endregion//End Public Properties

		#region Component Designer generated code
		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// UCtrlRecPointBase    
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Name = "UCtrlRecPointBase";
			this.Size = new System.Drawing.Size(459, 182);
			this.ResumeLayout( false );

		}
		#endregion

		#region Public Properties
		public int SpanSizeMB
		{
			get
			{
				return m_iSpanSizeMB;
			}
		}
		#endregion
	}
}
