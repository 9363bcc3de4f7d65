/*
 * Builds the wizard that defines a new backup or edits an existing image job. The constructor
 * reloads the job from the protector when it has an ID, or creates a fresh full-image job. It then
 * assembles the page sequence from whether a job is being created, whether the run is file/folder
 * only, the job type and whether scheduling is licensed. Pages that need to see the sequence get
 * the finished WizardPages array, and every page shares the one job object. Loading closes the
 * wizard when access is denied, and closing notifies the volumes page first.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;

using Alvovio.Resources;
using Alvovio.UI.Forms;
using Alvovio.UI.Wizards;

namespace Alvovio.VPro.VProUI
{
    public class WizardAddProtection : VProWizard, IImgJobContainer
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

		/// <summary>
		/// Taken from the connection; left null when no connection is given.
		/// </summary>
		private VProAuto.IProtectorAuto m_Protector;   	// instance of current protector

        /// <summary>
        /// The job every page edits; GetCurrentJob and SetCurrentJob expose it.
        /// </summary>
        private VProObj.ImageJob m_ImageJob = null;
		private bool m_BrowseHidden;

        private WizPageProtectionVolumes wizVolumes;

		/// <summary>
		/// Holds the caller's flag for CreateNew; the constructor's local bCreateJob may later turn
		/// true for a fresh job without changing this field.
		/// </summary>
		private bool m_bCreateJob;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.SuspendLayout();
            // 
            // WizardAddProtection
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(246)))), ((int)(((byte)(218)))));
            this.ClientSize = new System.Drawing.Size(632, 480);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(575, 475);
            this.Name = "WizardAddProtection";
            this.Text = "*Define New Backup";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnWizardAddProtectionKeyDown);
            this.ResumeLayout(false);

        }
        #endregion WINFORM

		// WINFORM
        public WizardAddProtection(VProConnection vProConn, VProObj.ImageJob ij, bool browseHidden, bool bCreateJob ) :
			this(vProConn, ij, browseHidden, bCreateJob, false)
		{
		}

		public WizardAddProtection(VProConnection vProConn, VProObj.ImageJob ij, bool browseHidden, bool bCreateJob, bool bFileFolderOnly) : base(vProConn)
		{
			m_bCreateJob = bCreateJob;

			InitializeComponent();
            VProUtils.SetWizardSidebarIcon(this);

			m_Connection = vProConn;
			if(vProConn != null)
				m_Protector = vProConn.Protector;

			// A job with a non-empty ID is reloaded from the protector; if that lookup throws, the
			// passed-in object is used instead.
			if (ij!= null && ij.ID != null && ij.ID.Length > 0 )
			{
				try
				{
					m_ImageJob = (VProObj.ImageJob) vProConn.Protector.get_ImageJob(ij.ID);
				}
				catch
				{
					m_ImageJob = ij;
				}
			}
			else
			{
				// A null job or one without an ID is used as given; a null one is replaced below.
				m_ImageJob = ij;
			}
            
			m_BrowseHidden = browseHidden;
            
			try
			{
                VProObj.AgentAbilities aa = m_Protector.Abilities as VProObj.AgentAbilities;

                bool bUseIncremental = aa.IncrementalImages;
                bool bRunOnce = aa.IncrementalImages;

				// Scheduling licensing decides whether the manual-or-scheduled pages are added.
				bool bHasBACK = new LicensingAbilities(m_Connection).IsBackupSchedulingEnabled;

				// With no job at all, a new full-image, user-initiated, non-incremental job is
				// made and treated as a creation for page selection.
				if(m_ImageJob == null)
				{
					bCreateJob = true;
					m_ImageJob = new VProObj.ImageJobClass();

					m_ImageJob.Type = VProSvc.eIMAGE_TYPE.IMAGE_FULL;
					m_ImageJob.IncrementalSupport = false;
					m_ImageJob.RunOnce = false;
					m_ImageJob.Reason = VProObj.eIMAGE_REASON.REASON_USER;
				}

				if(bCreateJob)
				{
                    if (bFileFolderOnly)
                    {
                        // File/folder-only creation prepares the job for file backup and copies
                        // the protector's machine-specific-folder setting. If either cast gives
                        // null, the resulting exception is swallowed and the setting is skipped.
                        UIMainUtils.InitFileImageJob(m_ImageJob);
                        try
                        {
                            VProAuto.IProtectorAuto5 pProtector5 = m_Connection.Protector as VProAuto.IProtectorAuto5;
                            VProObj.IImageJob5 pTmpJob5 = m_ImageJob as VProObj.IImageJob5;
                            pTmpJob5.CreateMachineSpecificFolder = pProtector5.CreateMachineSpecificFolder;

                        }
                        catch
                        {
                        }
                    }
                }

                #region "Create image Job Wizard Pages"
				System.Collections.ArrayList alWizPages = new System.Collections.ArrayList();

				WizPageProtectionWelcome wizBackUp = null;
                WizPageAddToExisting wizAddToExisting = null;
				WizPageProtectionType ft = null;
				WizPageProtectionLocation wizLocation = null;

                // The welcome page appears only for full creation. Its block also copies the
                // unique-name and machine-folder defaults onto the job, ignoring failures the same
                // way.
                if (bCreateJob && false == bFileFolderOnly)
                {
                    // if we're working with a specific job, then connect via this page,
                    // otherwise we're implying that we want all files and should call 
                    // our derived wizard
                    wizBackUp = new WizPageProtectionWelcome(this, m_Connection, m_ImageJob);
                    alWizPages.Add(wizBackUp);

                    try
                    {
                        VProAuto.IProtectorAuto2 pTmpAgent = m_Connection.Protector as VProAuto.IProtectorAuto2;
                        VProObj.IImageJob5 pTmpJob5 = m_ImageJob as VProObj.IImageJob5;
                        pTmpJob5.PrependMachineName = pTmpAgent.PrependUniqueFileName;

                        VProAuto.IProtectorAuto5 pProtector5 = m_Connection.Protector as VProAuto.IProtectorAuto5;
                        pTmpJob5.CreateMachineSpecificFolder = pProtector5.CreateMachineSpecificFolder;

                    }
                    catch
                    {
                    }

                }

                // RunOnce is forced off for new and edited jobs alike.
                m_ImageJob.RunOnce = false;
                WizPageFileFolderProperties wizProperties = null;
                // File/folder pages appear when creating, or when editing a file-based job.
                if (bCreateJob || m_ImageJob.Type == VProSvc.eIMAGE_TYPE.IMAGE_FILE_BASE)
                {
                    WizPageFileFolderLocations wizFileFolders = new WizPageFileFolderLocations(m_Connection, m_ImageJob);
                    alWizPages.Add(wizFileFolders);

                    wizProperties = new WizPageFileFolderProperties(m_Connection, m_ImageJob);
                    alWizPages.Add(wizProperties);


                    if (bHasBACK)
                    {
                        alWizPages.Add(new WizPageManualOrScheduled(this, m_Connection, m_ImageJob));
                    }

                    WizPageFileFolderSummary wizFilesFolderSummary = new WizPageFileFolderSummary(m_Connection, m_ImageJob);
                    alWizPages.Add(wizFilesFolderSummary);
                }

                if (!bFileFolderOnly)
                {
                    // Volume pages appear for non-file-only wizards when creating or when editing
                    // a job that is not file-based; the add-to-existing and type pages appear only
                    // when creating.
                    if (bCreateJob  || m_ImageJob.Type != VProSvc.eIMAGE_TYPE.IMAGE_FILE_BASE)
                    {
                        wizVolumes = new WizPageProtectionVolumes(this, m_Connection, m_ImageJob, bCreateJob);
                        alWizPages.Add(wizVolumes);
                        alWizPages.Add(new Alvovio.VPro.VProUI.WizardCreate.WizPageVolumeRelationships(this, vProConn, m_ImageJob));


                        if (bCreateJob)
                        {
                            // if we're working with a specific job, then connect via this page,
                            // otherwise we're implying that we want all files and should call 
                            // our derived wizard
                            wizAddToExisting = new WizPageAddToExisting(this, m_Connection, m_ImageJob);
                            alWizPages.Add(wizAddToExisting);

                            ft = new WizPageProtectionType(this, m_Connection, m_ImageJob);
                            alWizPages.Add(ft);
                        }

                        wizLocation = new WizPageProtectionLocation(this, m_Connection, m_ImageJob, m_BrowseHidden, bCreateJob);
                        alWizPages.Add(wizLocation);

                        alWizPages.Add(new WizPageConfigOptions(this, m_Connection, m_ImageJob));

                        if (bHasBACK)
                        {
                            alWizPages.Add(new WizPageManualOrScheduled(this, m_Connection, m_ImageJob));
                        }

                        alWizPages.Add(new WizPageProtectionFinish(this, m_Connection, m_ImageJob, false));
                    }


                }

				// Each page reports visibility changes to wizPage_VisibleChanged.
				foreach(Control ctl in alWizPages)
				{
					ctl.VisibleChanged += new EventHandler(wizPage_VisibleChanged);
				}

				// For a new, non-file-only job with scheduling licensed, the order is: welcome,
				// file locations, properties, schedule, file summary, volumes, relationships,
				// add-to-existing, type, location, options, schedule, finish. Pages that were kept
				// in locals then get this array.
				WizardPages = (ClassicWizardPage[])alWizPages.ToArray(typeof(ClassicWizardPage));
				if(wizVolumes != null)
				{
					wizVolumes.WizardPages = WizardPages;
				}
				if(wizBackUp != null)
				{
					wizBackUp.WizardPages = WizardPages;
				}
                if (wizAddToExisting != null)
                {
                    wizAddToExisting.WizardPages = WizardPages;
                }
				if(ft != null)
				{
					ft.WizardPages = WizardPages;
				}
				if(wizProperties != null)
				{
					wizProperties.WizardPages = WizardPages;
				}
				if(wizLocation != null)
				{
					wizLocation.WizardPages = WizardPages;
				}
                #endregion
			}
			catch(Exception e)
			{
                // The error is shown against the parent form's handle when there is one, then
                // rethrown so construction fails.
                Result res = new Result("ERR_CANT_DISPLAY_WIZARD");
                IntPtr hwndParent = (this.ParentForm != null) ? this.ParentForm.Handle : this.Handle;
                VProUtils.ShowErrorMessage(hwndParent, Alvovio.Resources.StringTable.GetString("TITLE_ERROR"), res, e.Message, VProUtils.MessageFlags.Error);
                throw e;
			}

		}

		public override void LocalizeText()
		{
			base.LocalizeText();
			// The title is set after the base localization, so it replaces any title the base
			// sets.
			this.Text = StringTable.GetString("UIM_TITLE_WIZARD_PROTECTION");
		}

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
			// Access is checked once the form has loaded; without access the wizard closes right
			// away.
			if(!UIMainUtils.CheckControlAccess(m_Connection, this, true))
			{
				// no access, exit wizard.
				this.Close();
			}
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			// The volumes page exists only when volume pages were built, and gets its closing hook
			// before the base closing runs.
			if(wizVolumes != null)
			{
				wizVolumes.wizVolumePage_OnClosing();
			}

			base.OnClosing(e);
		}

		public bool CreateNew
		{
			// Reports the caller's create flag, not the adjusted local value.
			get{ return m_bCreateJob;}
		}

		/// <summary>
		/// Event handler for wizard pages that want VPMain to track
		/// whether they are visible or not
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void wizPage_VisibleChanged(object sender, EventArgs e)
		{
			// Matches pages by type name. When the job-type page's visibility changes, the first
			// events page found is hidden for full-image jobs and shown otherwise.
			if(sender.GetType().Name == "WizPageCreateJobType")
			{
				if(m_ImageJob.Type == VProSvc.eIMAGE_TYPE.IMAGE_FULL)
				{
					foreach(ClassicWizardPage wpage in  this.WizardPages)
					{
						if(wpage.GetType().Name == "WizPageCreateJobEvents")
						{
							wpage.ShowPage = false;
							break;
						}
					}
				}
				else
				{
					foreach(ClassicWizardPage wpage in  this.WizardPages)
					{
						if(wpage.GetType().Name == "WizPageCreateJobEvents")
						{
							wpage.ShowPage = true;
							break;
						}
					}
				}
 			}
		}

        private void OnWizardAddProtectionKeyDown(object sender, KeyEventArgs e)
        {
            // Displays Help
            try
            {
                // F1 opens the backup-type help topic, and any failure is shown as a message
                // instead of propagating.
                if (e.KeyCode.Equals(Keys.F1))
                {

                    ProtectorUtils.DisplayHelp("hmc_BackupType.htm");

                }
            }
            catch (Exception ex)
            {
                AlertDialog.Show(ex.ToString());
            }
        }


        /// <summary>
        /// Together with SetCurrentJob, gives pages access to the wizard's shared job through the
        /// container interface.
        /// </summary>
        public VProObj.ImageJob GetCurrentJob()
        {
            return m_ImageJob;
        }

        public void SetCurrentJob(VProObj.ImageJob imgJob)
        {
            m_ImageJob = imgJob;
        }



    }
}
