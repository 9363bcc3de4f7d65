/*
 * A wizard page that lets the user either add the volumes of the job being defined to an existing
 * job that supports incremental backup, or go on defining a new job. OnLoad fills the combo box
 * with the connection's eligible jobs. Next merges the volumes into the chosen existing job,
 * validates it, makes it the current job in the shared container and hides the intermediate wizard
 * pages; the define-new path restores the saved job and shows those pages again. WizardPages must
 * be assigned before Next runs, since both of its paths loop over m_WizPages. Back and Activate
 * keep the page's job and saved volume list in step with the container when the user moves around
 * the wizard.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Alvovio.UI.Controls;
using Alvovio.UI.Forms;
using Alvovio.UI.Wizards;
using Alvovio.Resources;
using Alvovio.VPro;
using VProObj;
using VProAuto;

namespace Alvovio.VPro.VProUI
{
    /// <summary>
    /// WizPageAddToExisting.
    /// </summary>
    public class WizPageAddToExisting : Alvovio.UI.Wizards.ClassicWizardPage
    {
        private System.ComponentModel.IContainer components;
        private Label m_lSelectBackup;
        private RadioButton m_rbDefineNew;
        private RadioButton m_rbAddToExisting;
        private Label m_lDirections;
        private ComboBox m_cbExistingBaseBackups;
        /// <summary>
        /// Pages whose ShowPage flags Next switches on or off; assigned only through the
        /// WizardPages setter.
        /// </summary>
        protected RandomAccessOrWizardBasePage[] m_WizPages = null;

        /// <summary>
        /// Shared with the other wizard pages: GetCurrentJob and SetCurrentJob pass the job being
        /// defined between them.
        /// </summary>
        private IImgJobContainer m_ImageJobContainer;
        private VProConnection m_Connection = null;
        /// <summary>
        /// Taken from the connection in the constructor and used by Next to fetch the chosen
        /// existing job by ID; stays null when no connection is given.
        /// </summary>
        private VProAuto.IProtectorAuto m_Protector = null;
        private VProObj.ImageJob m_ImageJob = null;
        /// <summary>
        /// The job this page held the first time Next took the add-to-existing path, restored if
        /// the user later chooses define new.
        /// </summary>
        private VProObj.ImageJob m_ijSaved = null;
        /// <summary>
        /// Volume list of the current job captured just before a merge; a later Next writes it back
        /// before merging again, and Back clears it.
        /// </summary>
        private object[] m_OriginalVolumes = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPageAddToExisting));
            this.m_lSelectBackup = new System.Windows.Forms.Label();
            this.m_rbDefineNew = new System.Windows.Forms.RadioButton();
            this.m_rbAddToExisting = new System.Windows.Forms.RadioButton();
            this.m_cbExistingBaseBackups = new System.Windows.Forms.ComboBox();
            this.m_lDirections = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //                                     
            // m_lSelectBackup
            //                                     
            resources.ApplyResources(this.m_lSelectBackup, "m_lSelectBackup");
            this.m_lSelectBackup.Name = "m_lSelectBackup";
            //                                     
            // m_rbDefineNew
            //                                     
            resources.ApplyResources(this.m_rbDefineNew, "m_rbDefineNew");
            this.m_rbDefineNew.BackColor = System.Drawing.Color.Transparent;
            this.m_rbDefineNew.Name = "m_rbDefineNew";
            this.m_rbDefineNew.UseVisualStyleBackColor = false;
            this.m_rbDefineNew.CheckedChanged += new System.EventHandler(this.m_RadioButton_CheckedChanged);
            //                                     
            // m_rbAddToExisting
            //                                     
            resources.ApplyResources(this.m_rbAddToExisting, "m_rbAddToExisting");
            this.m_rbAddToExisting.BackColor = System.Drawing.Color.Transparent;
            this.m_rbAddToExisting.Checked = true;
            this.m_rbAddToExisting.Name = "m_rbAddToExisting";
            this.m_rbAddToExisting.TabStop = true;
            this.m_rbAddToExisting.UseVisualStyleBackColor = false;
            this.m_rbAddToExisting.CheckedChanged += new System.EventHandler(this.m_RadioButton_CheckedChanged);
            //                                     
            // m_cbExistingBaseBackups
            //                                     
            this.m_cbExistingBaseBackups.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.m_cbExistingBaseBackups, "m_cbExistingBaseBackups");
            this.m_cbExistingBaseBackups.Name = "m_cbExistingBaseBackups";
            //                                     
            // m_lDirections
            //                                     
            resources.ApplyResources(this.m_lDirections, "m_lDirections");
            this.m_lDirections.BackColor = System.Drawing.Color.Transparent;
            this.m_lDirections.Name = "m_lDirections";
            //                                     
            // WizPageAddToExisting
            //                                     
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_lSelectBackup);
            this.Controls.Add(this.m_rbDefineNew);
            this.Controls.Add(this.m_rbAddToExisting);
            this.Controls.Add(this.m_cbExistingBaseBackups);
            this.Controls.Add(this.m_lDirections);
            this.Name = "WizPageAddToExisting";
            this.Load += new System.EventHandler(this.OnLoad);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// WizPageAddToExisting constructor.
        /// </summary>
        public WizPageAddToExisting(IImgJobContainer imgJobContainer, VProConnection vProConn, VProObj.ImageJob ij)
        {
            InitializeComponent();

            m_ImageJobContainer = imgJobContainer;

            m_Connection = vProConn;
            // OnLoad and Next use m_Connection without checking it, so only the protector lookup
            // is guarded here.
            if (vProConn != null)
            {
                m_Protector = m_Connection.Protector;
            }
            m_ImageJob = ij;
        }

		/// <summary>
		/// Localize the text on this dialog.
		/// </summary>
        public override void LocalizeText()
		{
			// Any failing lookup is swallowed: texts set before it keep their new values and the
			// rest keep what InitializeComponent applied from resources.
			try
			{
                this.HeaderTitle = StringTable.GetString("UIM_TITLE_ADD_TO_EXISTING");
                this.HeaderDescription = StringTable.GetString("UIM_LABEL_ADD_TO_EXISTING_DESC");
				m_lDirections.Text = StringTable.GetString("UIM_MSG_ADD_TO_EXISTING_DESC");
                m_lSelectBackup.Text = StringTable.GetString("UIM_MSG_SELECT_BACKUP_DEFINITION");
                m_rbAddToExisting.Text = StringTable.GetString("UIM_RB_ADD_TO_EXISTING");
                m_rbDefineNew.Text = StringTable.GetString("UIM_RB_DEFINE_NEW");
 	        }
 	        catch( System.Exception )
 	        {
 	        }
        }

        /// <summary>
        /// Backing up, use the original list of volumes
        /// </summary>
        public override bool Back()
        {
            // With the list cleared, the next Next pass merges whatever volumes the current job
            // holds at that time instead of restoring an earlier list.
            m_OriginalVolumes = null;
            return base.Back();
        }

        /// <summary>
        /// Add to existing backup definition
        /// </summary>
        public override bool Next()
        {
            string defaultDisplayname = "";
            try
            {
                // A hidden page accepts Next without touching the job or the page flags.
                if (!ShowPage) { return true; }

                if (m_rbAddToExisting.Checked)
                {
                    // Null when nothing is selected; the user is alerted and Next returns false,
                    // so the wizard stays on this page.
                    ImageJobBaseItem ijd = m_cbExistingBaseBackups.SelectedItem as ImageJobBaseItem;
                    if( ijd == null )
                    {
                        AlertDialog.Show(ParentForm, StringTable.GetString("UIM_ERR_MUST_SELECT_EXISTING_BACKUP"), ParentForm.Text , MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }

                    // Saved ImageJob is also original ImageJob without changes
                    // Store the new ImageJob to change back later in OnLoad
                    if (m_ijSaved == null)
                    {
                        // Only the first pass stores the job, so repeated passes keep the job as
                        // it was before any merge.
                        m_ijSaved = m_ImageJob;
                    }

                    // Reset volumes when backing up for guidance
                    if (m_OriginalVolumes != null)
                    {
                        // Restores the list captured by an earlier pass so volumes from that merge
                        // are not counted twice.
                        m_ImageJob.Volumes = m_OriginalVolumes;
                    }

                    // The existing job is fetched from the protector by the selected item's ID
                    // rather than taken from the combo item itself.
                    VProObj.ImageJob ijExisting = (VProObj.ImageJob)m_Protector.get_ImageJob(ijd.ImageJob.ID);
                    defaultDisplayname = ProtectorUtils.GetDefaultDisplayNameForJob(m_Connection, ijExisting);
                    // Reset displayname to make sure Location.Path will be generated appropriately
                    if (ijExisting.DisplayName == defaultDisplayname)
                    {
                        ijExisting.DisplayName = "";
                    }
                    
                    // Backup old volumes
                    m_OriginalVolumes = (object[])m_ImageJob.Volumes;

                    // The merged array holds the existing volumes first, then the new ones: with 2
                    // existing and 3 new volumes it has length 5, existing at indices 0 and 1, new
                    // at 2 to 4.
                    object[] oExistingVols = (object[])ijExisting.Volumes;
                    object[] oVols = (object[])m_ImageJob.Volumes;

                    object[] oTotalVols = new object[oExistingVols.Length + oVols.Length];
                    int iIndex = 0;
                    int iArrayIndex = 0;
                    VProObj.IImageLocation idLocation = null;
                    // Each existing volume is copied and checked; if one is missing, invalid, or
                    // its lookup throws, an alert names the job and Next returns false.
                    for(iArrayIndex=0; iArrayIndex<oExistingVols.Length; iArrayIndex++)
                    {
                        oTotalVols[iIndex++] = oExistingVols[iArrayIndex];

                        // Also make sure existing volumes are still present on the machine
                        try
                        {
                            VProObj.Volume v = m_Connection.GetVolume((string)oExistingVols[iArrayIndex]);
                            if (v == null || v.Valid == false)
                            {
                                AlertDialog.Show(ParentForm, StringTable.Format("UIM_ERR_JOB_CONTAINS_INVALID_VOLUMES", ijExisting.DisplayName)  , ParentForm.Text , MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }
                        }
                        catch 
                        {
                            AlertDialog.Show(ParentForm, StringTable.Format("UIM_ERR_JOB_CONTAINS_INVALID_VOLUMES", ijExisting.DisplayName)  , ParentForm.Text , MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return false;
                        }

                        // First is default location, rest will be changed as appropriate
                        if (idLocation == null)
                        {
                            // The location of the first existing volume becomes the template for
                            // every added volume.
                            idLocation = ijExisting.get_Location( (string)oExistingVols[iArrayIndex] );
                        }
                    }

                    // Merge the volume locations
                    IProtectorAuto2 ipa2 = m_Protector as IProtectorAuto2;
                    // iIndex carries on from the last existing volume, so new volumes fill the
                    // rest of oTotalVols in their original order.
                    for (int i = 0; i < oVols.Length; i++)
                    {
                        // Generate the filenames first
                        VProObj.Volume v = m_Connection.GetVolume((string)oVols[i]);
                        oTotalVols[iIndex] = oVols[i];

				        // Copying gives each added volume its own location object, whose FileSpec
				        // is then set from that volume's generated file name.
				        VProObj.FolderLocation fl = (VProObj.FolderLocation)idLocation.Copy();
                            fl.FileSpec = v.GeneratedFilename;
                        VProObj.IFolderLocation2 fl2 = fl as VProObj.IFolderLocation2;
                        if (fl2 != null)
                        {
                            // The volume GUID is filled in only when the copied location supports
                            // IFolderLocation2, using the GUID of the volume holding the
                            // location's path.
                            fl2.GUIDValue = VProUtils.GetVolumeGUIDForFilePath(fl.Path);
                        }

                        ijExisting.set_Location((string)oVols[i], (VProObj.IImageLocation)fl);
                        iIndex++;
                    }
                    // Assigned after all locations are set, so every volume in the merged list
                    // already has a location.
                    ijExisting.Volumes = oTotalVols;

                    // The same-as-source check runs only when the template is a FolderLocation; a
                    // true result means the destination conflicts and Next returns false.
                    FolderLocation flCurrent = idLocation as FolderLocation;
                    if (flCurrent != null)
                    {
                        string dest = flCurrent.Path;

                        if (ProtectorUtils.CheckDestinationSameAsSource(m_Connection, ParentForm, dest, (object[])ijExisting.Volumes))
                        {
                            return false;
                        }
                    }
                    // Validation of the whole merged job; a false result keeps the wizard on this
                    // page.
                    if (!UIMainUtils.ValidateBackupDestination(m_Connection, ParentForm, ijExisting))
                    {
                        return false;
                    }

                    // Proceed to end of wizard
                    // set pages appropriately
                    // SELECT Job
                    m_ImageJob = ijExisting;
                    // Publishing the merged job through the container lets the remaining pages
                    // work on it.
                    m_ImageJobContainer.SetCurrentJob(m_ImageJob);

                    // Make sure proper wizard steps are shown
                    for (int i = 0; i < m_WizPages.Length; i++)
                    {
                        // On this path the type, location, options and manual-or-scheduled pages
                        // are hidden and the finish page shows with a Finish button; pages of
                        // other types keep their flags.
                        if (m_WizPages[i] is WizPageProtectionType)
                        {
                            m_WizPages[i].ShowPage = false;
                        }
                        else if (m_WizPages[i] is WizPageProtectionLocation)
                        {
                            m_WizPages[i].ShowPage = false;
                        }
                        else if (m_WizPages[i] is WizPageConfigOptions)
                        {
                            m_WizPages[i].ShowPage = false;
                        }
                        else if (m_WizPages[i] is WizPageManualOrScheduled )
                        {
                            m_WizPages[i].ShowPage = false;
                        }
                        else if (m_WizPages[i] is WizPageProtectionFinish)
                        {
                            m_WizPages[i].ShowPage = true;
                            m_WizPages[i].ShowButtonFinish = true;
                        }
                    }
                }
                else // define new
                {
                    // Restore saved job
                    if (m_ijSaved != null)
                    {
                        // Returns the container to the job that existed before any merge, if a
                        // merge pass ran.
                        m_ImageJob = m_ijSaved;
                        m_ImageJobContainer.SetCurrentJob(m_ImageJob);
                    }

                    // Make sure proper wizard steps are shown
                    for (int i = 0; i < m_WizPages.Length; i++)
                    {
                        // All five page types are shown again so the full definition sequence
                        // runs.
                        if (m_WizPages[i] is WizPageProtectionType)
                        {
                            m_WizPages[i].ShowPage = true;
                        }
                        else if (m_WizPages[i] is WizPageProtectionLocation)
                        {
                            m_WizPages[i].ShowPage = true;
                        }
                        else if (m_WizPages[i] is WizPageConfigOptions)
                        {
                            m_WizPages[i].ShowPage = true;
                        }
                        else if (m_WizPages[i] is WizPageManualOrScheduled )
                        {
                            m_WizPages[i].ShowPage = true;
                        }
                        else if (m_WizPages[i] is WizPageProtectionFinish)
                        {
                            m_WizPages[i].ShowPage = true;
                        }
                    }

                    // Returns early, so the unique-name step below runs only after a merge.
                    return true;
                }

                // Generate new unique displayname
                defaultDisplayname = ProtectorUtils.GetDefaultDisplayNameForJob(m_Connection, m_ImageJob);
                // An empty name or the default name is replaced by a unique default name for the
                // merged job.
                if (m_ImageJob.DisplayName == defaultDisplayname || 
                    m_ImageJob.DisplayName == "" || m_ImageJob.DisplayName.Length < 1 )
                {
                    string displayName = ProtectorUtils.GetUniqueDefaultDisplayNameForJob(m_Connection, m_ImageJob, defaultDisplayname);
                    m_ImageJob.DisplayName = displayName;
                }
            }
            catch(Exception e)
            {
                // Any exception in the steps above is reported with this result code and the
                // exception text, and Next returns false.
                Result RESULT_UNKNOWN_ERROR = new Result("ERR_CANT_ADD_TO_EXISTING");
                VProUtils.ShowErrorMessage(ParentForm.Handle, ParentForm.Text, RESULT_UNKNOWN_ERROR, e.Message, VProUtils.MessageFlags.Error);
                return false;
            }
                
            return true;
        }

        /// <summary>
        /// Refresh view before displaying page
        /// </summary>
        public override void Activate()
        {
            // Save original loc and retarget to define new if backing up
            if (m_ImageJobContainer.GetCurrentJob() != m_ImageJob)
            {
                // Another page may have put a different job into the shared container; this page
                // then works on that one.
                m_ImageJob = m_ImageJobContainer.GetCurrentJob();
            }
        }

        /// <summary>
        /// OnLoad
        /// </summary>
        private void OnLoad(object sender, System.EventArgs e)
        {
            // Only jobs with IncrementalSupport are listed, and the first one added is selected.
            VProObj.ImageJob[] jobs = m_Connection.Jobs;
            m_cbExistingBaseBackups.BeginUpdate();
            m_cbExistingBaseBackups.Items.Clear();
            if (jobs != null)
            { 
                foreach (VProObj.ImageJob ij in jobs)
                {
                    if (ij.IncrementalSupport)
                    {
                        ImageJobBaseItem ibi = new ImageJobBaseItem(ij);
                        m_cbExistingBaseBackups.Items.Add(ibi);
                        if (m_cbExistingBaseBackups.Items.Count == 1)
                        {
                            m_cbExistingBaseBackups.SelectedItem = ibi;
                        }
                    }
                }
            }

            // With no eligible job the add option and combo box are disabled and define new is
            // forced; otherwise add-to-existing is checked.
            if (m_cbExistingBaseBackups.Items.Count == 0)
            {
                m_rbAddToExisting.Enabled = false;
                m_cbExistingBaseBackups.Enabled = false;
                m_rbDefineNew.Checked = true;
            }
            else
            {
                m_rbAddToExisting.Checked = true;
            }

            m_cbExistingBaseBackups.EndUpdate();
        }

        private void m_RadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            // Both radio buttons share this handler, so the combo box is enabled only while
            // add-to-existing is checked.
            if (m_rbAddToExisting.Checked)
            {
                m_cbExistingBaseBackups.Enabled = true;
            }
            else
            {
                m_cbExistingBaseBackups.Enabled = false;
            }
        }

		/// <summary>
		/// WizardPages is the list of wizard pages.
		/// Backing up must be accomplished by going to a specific page rather than simply overriding the Back method.
		/// </summary>
        [Category("Wizard")]
		[Description("The wizard pages to show.")]
        public virtual RandomAccessOrWizardBasePage[] WizardPages
		{
			// Setter only; the host must assign the page list before Next is called.
			set
			{
                m_WizPages = value;
			}
		}

    }
}
