/*
 * Edits the options of one image job inside a wizard: name, compression, verification, the limit
 * on recovery point sets, description, file indexing (TOC) and whether system files are included.
 * The constructor applies the licence limits and fills the compression list once. Activate copies
 * the current job's values into the controls each time the page is shown, and reloads first if the
 * container now holds a different job. Next validates the input and writes it back to the job, and
 * may ask the user questions along the way. Back writes the values back without validating them.
 * CheckGenerateTOCState must run before m_bEnableTOCOption is read, because Activate relies on it
 * to derive the TOC state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Alvovio.UI.Forms;
using VProAuto;
using VProSvc;
using VProObj;
using Alvovio.UI.Controls;
using Alvovio.Resources;

namespace Alvovio.VPro.VProUI
{
    /// <summary>
    /// Holds a reference to the job being edited and writes its changes straight into that object,
    /// so nothing is copied back later.
    /// </summary>
    public class WizPageConfigOptions : Alvovio.UI.Wizards.ClassicWizardPage
    {
        private ImageJob imgJob;
        private VProConnection m_Connection;
        private IProtectorAuto protector;
        private IImgJobContainer imgJobContainer;
        /// <summary>
        /// Set by CheckGenerateTOCState; the TOC checkboxes are usable and honoured in Next only
        /// while this is true.
        /// </summary>
        private bool m_bEnableTOCOption;
        /// <summary>
        /// True when at least one mounted volume of the job uses a file system in
        /// tocSupportedFileSystem.
        /// </summary>
        private bool m_bContainsSupportedFS;
        /// <summary>
        /// True when at least one mounted volume uses a file system in tocNotSupportedFileSystem;
        /// it adds the NTFS-only note to the TOC label.
        /// </summary>
        private bool m_bContainsNonSupportedFS;
        /// <summary>
        /// Taken from WizardAddProtection.CreateNew in the Load handler, and keeps its last value
        /// when the parent is another wizard.
        /// </summary>
        private bool m_bNewJob = false;
        private bool m_bCompressionAllowed = true;
        private bool m_bTOCOption;
        private bool m_bDataDedupeAllowed;
        
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblCompression;
        private System.Windows.Forms.CheckBox ckbxVerify;
        private System.Windows.Forms.CheckBox ckbxLimitSets;
        private System.Windows.Forms.Label lblMaximum;
        private System.Windows.Forms.NumericUpDown nudMaxSets;
        private System.Windows.Forms.Label lblDesc; 
        private SymButton btnAdvanced;
        protected System.Windows.Forms.TextBox tbName;
        protected System.Windows.Forms.ComboBox cbxCompression;
        protected System.Windows.Forms.TextBox tbDesc;
        private System.Windows.Forms.CheckBox ckbxIncludeSystemFiles;
        private System.Windows.Forms.CheckBox ckbxGenerateTOC;
        private System.Windows.Forms.ToolTip m_toolTipTOC;
        private System.Windows.Forms.CheckBox ckbxDeDupeImage;
        private SymButton m_btnCmdFiles;
        /// <summary>
        /// Distinct file systems of the job's mounted volumes, rebuilt on each
        /// CheckGenerateTOCState call.
        /// </summary>
        private List<string> selectedFileSystem = new List<string>();
        private List<string> tocSupportedFileSystem = new List<string>();
        private List<string> tocNotSupportedFileSystem = new List<string>();
        
        public WizPageConfigOptions(IImgJobContainer imgJobContainer,VProConnection conn, ImageJob imgJob)
        {
            InitializeComponent();
            
            // Store image job.
            this.imgJob = imgJob;

            // Store connection to protect, and load protector object.
            this.m_Connection = conn;
            // The protector is only fetched when a connection exists; Advanced_Click passes it to
            // DlgAdvOptions.
            if (this.m_Connection != null)
                this.protector = this.m_Connection.Protector;

            this.imgJobContainer = imgJobContainer;

            // The licence flags are read once here, so a licence change takes effect only when the
            // page is built again.
            LicensingAbilities licenseAbility = new LicensingAbilities(conn);
            this.m_bCompressionAllowed = licenseAbility.IsImageCompressionEnabled;
            this.m_bDataDedupeAllowed = licenseAbility.IsDataDedupeEnabled;
            
            this.HeaderTitle = StringTable.GetString("LABEL_CREATEIMAGE_OPTIONS_TITLE");
            this.HeaderDescription = StringTable.GetString("LABEL_CREATEIMAGE_OPTIONS_SUBTITLE");

            this.lblName.Text = StringTable.GetString("LABEL_CREATEIMAGE_OPTIONS_JOBNAME");
            this.lblCompression.Text = StringTable.GetString("LABEL_CREATEIMAGE_OPTIONS_COMPRESSION");
            this.ckbxVerify.Text = StringTable.GetString("CB_CREATEIMAGE_OPTIONS_VERIFYIMAGE");
            this.ckbxLimitSets.Text = StringTable.GetString("CB_CREATEIMAGE_OPTIONS_QUOTA");
            this.lblMaximum.Text = StringTable.GetString("LABEL_CREATEIMAGE_OPTIONS_MAXQUOTA");
            this.lblDesc.Text = StringTable.GetString("LABEL_CREATEIMAGE_OPTIONS_DESCRIPTION");
            this.btnAdvanced.Text = StringTable.GetString("BUTTON_ADVANCED_OPTIONS");
            this.ckbxGenerateTOC.Text = StringTable.GetString("LABEL_ENABLE_TOC_GENERATION");
            this.ckbxIncludeSystemFiles.Text = StringTable.GetString("LABEL_INCLUDE_SYSTEM_FILES");
            this.m_btnCmdFiles.Text = StringTable.GetString("BUTTON_COMMAND_FILES");

            // The label and the combo box are enabled together so they always match the licence
            // state.
            this.lblCompression.Enabled = this.cbxCompression.Enabled = this.m_bCompressionAllowed;

            this.cbxCompression.Items.AddRange(new CompressionOption[] {
                new CompressionOption( StringTable.GetString("IMAGE_COMPRESSION_NONE"),   eIMAGE_COMPRESSION.eIMAGE_COMPRESSION_NONE),
                new CompressionOption( StringTable.GetString("IMAGE_COMPRESSION_LOW") + " " + StringTable.GetString("STR_RECOMMENDED"),    eIMAGE_COMPRESSION.eIMAGE_COMPRESSION_LOW),
                new CompressionOption( StringTable.GetString("IMAGE_COMPRESSION_MEDIUM"), eIMAGE_COMPRESSION.eIMAGE_COMPRESSION_MEDIUM),
                new CompressionOption( StringTable.GetString("IMAGE_COMPRESSION_HIGH"),   eIMAGE_COMPRESSION.eIMAGE_COMPRESSION_HIGH)
            });

            // A licensed connection defaults to LOW, the item marked recommended; an unlicensed
            // one shows NONE with the control disabled.
            this.cbxCompression.SelectedIndex = m_bCompressionAllowed ? 1 : 0;

            // The name and compression label/field pairs share one ControlAligner, and the maximum
            // row is handled by a separate aligner.
            ControlAligner leftColumn1 = new ControlAligner();
            leftColumn1.AddControls(this.lblName, this.tbName);
            leftColumn1.AddControls(this.lblCompression, cbxCompression);
            leftColumn1.LayoutColumn2();

            ControlAligner leftColumn2 = new ControlAligner();
            leftColumn2.AddControls(this.lblMaximum, this.nudMaxSets);
            leftColumn2.LayoutColumn2(false);
        }

        public override void LocalizeText()
        {
            
        }
        public override void Activate()
        {
            try
            {
                // Compares references; when the container has switched to another job, the field
                // is replaced and the Load handler runs again so that a new job gets its default
                // GenerateTOC.
                if(imgJobContainer.GetCurrentJob() != imgJob)
                {
                    imgJob = imgJobContainer.GetCurrentJob();
                    WizPageConfigOptions_Load(null,null);

                }
                // The command files button is shown only when the agent reports the
                // ImagePhaseCommandFiles ability.
                VProObj.AgentAbilities ability = m_Connection.Protector.Abilities as VProObj.AgentAbilities;
                bool HasManagedHyperVTasks = ability.ImagePhaseCommandFiles;
                m_btnCmdFiles.Visible = HasManagedHyperVTasks;
            
                if (this.imgJob.Type == eIMAGE_TYPE.IMAGE_FULL)
                {
                    this.ckbxLimitSets.Text = StringTable.GetString("CB_CREATEIMAGE_OPTIONS_QUOTA_FULL");
                }
                else
                {
                    this.ckbxLimitSets.Text = StringTable.GetString("CB_CREATEIMAGE_OPTIONS_QUOTA");
                }

                IImageLocation loc = ProtectorUtils.GetBackupLocationObject(this.imgJob);
                // Quota controls are usable only when the backup location supports a count quota
                // and the job is not run-once.
                bool isEnabled = loc.SupportsCountQuota && !imgJob.RunOnce;
                ckbxLimitSets.Enabled = isEnabled;
                nudMaxSets.Enabled = isEnabled;
                lblMaximum.Enabled = isEnabled;

               
                this.tbName.Text = this.imgJob.DisplayName;
                this.tbName.Enabled = true;
                // An empty display name is replaced by a unique default name generated for this
                // connection and job.
                if (this.tbName.Text.Length == 0)
                {
                    this.tbName.Text = ProtectorUtils.GetUniqueDefaultDisplayNameForJob(m_Connection, this.imgJob, null);
                }                
               
                // A quota of 0 means no limit, so the checkbox is cleared, and the number box
                // shows the default set count instead of 0.
                this.ckbxLimitSets.Checked = (this.imgJob.Quota != 0);
                this.nudMaxSets.Text = "" + (this.imgJob.Quota != 0 ? this.imgJob.Quota : VProConsts.DEFAULT_NUMBER_OF_RECOVERY_POINT_SETS);
                this.ckbxVerify.Checked = this.imgJob.VerifyImage;
                this.tbDesc.Text = ProtectorUtils.FixLineFeeds(this.imgJob.Description);

                // Disable compression settings if this job is using dedupe
                if (VProUtils.IsDedupeLocation(loc))
                {
                    // A dedupe location forces compression to NONE and drops any real encryption
                    // and its password; BADPASSWORD is left unchanged.
                    imgJob.Compression = eIMAGE_COMPRESSION.eIMAGE_COMPRESSION_NONE;
                    if (imgJob.Encryption != eIMAGE_ENCRYPTION.E_IMAGE_ENCRYPTION_NONE && imgJob.Encryption != eIMAGE_ENCRYPTION.E_IMAGE_ENCRYPTION_BADPASSWORD)
                    {
                        imgJob.Encryption = eIMAGE_ENCRYPTION.E_IMAGE_ENCRYPTION_NONE;
                        imgJob.Password = null;
                    }
                }

                // The selection is synced only while the combo box is enabled from earlier state;
                // otherwise it keeps its last item.
                if (cbxCompression.Enabled)
                {
                    // For EFS jobs, we use Medium by default which is enable EFS
                    foreach (CompressionOption item in this.cbxCompression.Items)
                    {
                        // A DATA setting is mapped to MEDIUM on the first pass, so a job stored as
                        // DATA selects MEDIUM; a value not in the list leaves the selection
                        // unchanged.
                        if (this.imgJob.Compression == eIMAGE_COMPRESSION.eIMAGE_COMPRESSION_DATA)
                        {
                            this.imgJob.Compression = eIMAGE_COMPRESSION.eIMAGE_COMPRESSION_MEDIUM;
                        }

                        if (this.imgJob.Compression == item.Compression)
                        {
                            this.cbxCompression.SelectedItem = item;
                            break;
                        }
                    }
                }
                // Dedupe locations always lock compression; otherwise the licence decides.
                if (VProUtils.IsDedupeLocation(loc))
                {
                    lblCompression.Enabled = cbxCompression.Enabled = false;
                }
                else
                {
                    lblCompression.Enabled = cbxCompression.Enabled = this.m_bCompressionAllowed;
                }
                // TOC option enable/disable and initialization.
                m_bEnableTOCOption = false;
                // The flag is reset first because CheckGenerateTOCState only sets it when it finds
                // a matching file system or when the licence is off.
                this.CheckGenerateTOCState();
                if (m_bEnableTOCOption)
                {
                    try
                    {
                        // The cast throws if the job lacks IImageJob4; the catch then disables and
                        // clears both TOC checkboxes.
                        VProObj.IImageJob4 job4 = (VProObj.IImageJob4)this.imgJob;

                        this.ckbxGenerateTOC.Enabled = true;
                        // GenerateTOC is set before IncludeSystemFiles because its CheckedChanged
                        // handler clears and disables the system files box when unchecked.
                        this.ckbxGenerateTOC.Checked = job4.GenerateTOC;
                        this.ckbxIncludeSystemFiles.Checked = job4.IncludeSystemFiles;

                        // With a mix such as NTFS plus FAT32 where indexing still ended enabled,
                        // the label gets the NTFS-only suffix.
                        if (m_bContainsSupportedFS && m_bContainsNonSupportedFS)
                        {
                            this.ckbxGenerateTOC.Text = String.Format("{0} {1}", StringTable.GetString("LABEL_ENABLE_TOC_GENERATION"), StringTable.GetString("LABEL_CONFIG_NTFS_ONLY"));
                        }
                        else
                        {
                            this.ckbxGenerateTOC.Text = StringTable.GetString("LABEL_ENABLE_TOC_GENERATION");
                        }
                    }
                    catch
                    {
                        this.ckbxGenerateTOC.Text = StringTable.GetString("LABEL_ENABLE_TOC_GENERATION");
                        this.ckbxGenerateTOC.Enabled = false;
                        this.ckbxGenerateTOC.Checked = false;
                        this.ckbxIncludeSystemFiles.Enabled = false;
                        this.ckbxIncludeSystemFiles.Checked = false;
                    }
                }
                else
                {
                    this.ckbxGenerateTOC.Enabled = false;
                    this.ckbxGenerateTOC.Checked = false;
                    this.ckbxIncludeSystemFiles.Enabled = false;
                    this.ckbxIncludeSystemFiles.Checked = false;
                    // The NTFS-only suffix also explains why indexing is off when an unsupported
                    // file system caused it.
                    if (m_bContainsNonSupportedFS)
                    {
                        this.ckbxGenerateTOC.Text = String.Format("{0} {1}", StringTable.GetString("LABEL_ENABLE_TOC_GENERATION"), StringTable.GetString("LABEL_CONFIG_NTFS_ONLY"));
                    }
                    else
                    {
                        this.ckbxGenerateTOC.Text = StringTable.GetString("LABEL_ENABLE_TOC_GENERATION");
                    }
                }

                // Calling the handler directly makes the enabled state of nudMaxSets and
                // lblMaximum follow the checkbox, replacing the isEnabled value set above.
                this.ckbxLimitSets_CheckedChanged(null, null);
                this.tbName.Focus();
                
            }
            catch (Exception ex)
            {
                // Any failure while loading is reported, and the page stays shown with whatever
                // was filled so far.
                Result result = new Result("ERR_IMAGEJOB_PROPERTIES");

                VProUtils.ShowErrorMessage(this.Handle, this.ParentForm.Text, result, ex.Message, VProUtils.MessageFlags.Error);
            }
        }

        public override bool Next()
        {
            // A hidden page lets the wizard advance without validating or writing anything.
            if (!this.ShowPage)
            {
                return true;
            }

            // verify
            try
            {
                // A name of only spaces is rejected, but a valid name is stored untrimmed; the
                // exception reaches the outer catch, which shows it and returns false.
                if (this.tbName.Text.Trim().Length == 0)
                {
                    this.tbName.Focus();
                    throw new System.Exception(StringTable.GetString("ERR_INVALID_NAME"));
                }
                else
                {
                    this.imgJob.DisplayName = this.tbName.Text;
                }

                try
                {
                    // Example: checked with text "12" gives 12, unchecked gives 0, and checked
                    // with "" or letters makes Convert throw, which becomes ERR_INVALID_NUMBER.
                    int quota = this.ckbxLimitSets.Checked ? Convert.ToInt32(this.nudMaxSets.Text, 10) : 0;
                    if (quota < 0)
                    {
                        throw new System.Exception();
                    }
                    this.imgJob.Quota = quota;
                    m_bTOCOption = this.ckbxGenerateTOC.Checked;
                }
                catch
                {
                    this.nudMaxSets.Focus();
                    throw new System.Exception(StringTable.GetString("ERR_INVALID_NUMBER"));
                }

            // check if to suggest encryption
            IImageLocation loc = ProtectorUtils.GetBackupLocationObject(this.imgJob);
            // Only non-dedupe locations can be offered encryption, since Activate clears
            // encryption for dedupe locations.
            if (!VProUtils.IsDedupeLocation(loc))
            {
                try
                {
                    bool containsEncrypted = false;
                    // Stops at the first volume whose file system is encrypted; volumes the
                    // connection cannot resolve are skipped, and any error here is ignored.
                    object[] vols = (object[])this.imgJob.Volumes;
                    if (vols != null)
                    {
                        foreach (string item in vols)
                        {
                            IVolume3 vol = (IVolume3)m_Connection.GetVolume(item);
                            if (vol != null)
                            {
                                if (vol.FileSystemEncrypted)
                                {
                                    containsEncrypted = true;
                                    break;
                                }
                            }
                        }
                    }

                    if (containsEncrypted)
                    {
                        if (this.imgJob.Encryption == eIMAGE_ENCRYPTION.E_IMAGE_ENCRYPTION_NONE)
                        {
                            String myStringEnc = StringTable.GetString("QUES_SUGGEST_ENCRYPTION");

                            // Answering Yes opens the advanced options dialog, where encryption
                            // can be set before the wizard moves on.
                            if (DialogResult.Yes == AlertDialog.Show(this, myStringEnc, this.ParentForm.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                            {
                                this.Advanced_Click(null, null);
                            }
                        }
                    }
                }
                catch { /* continue anyway */ }
            }

                // ~TOC
                try
                {
                    VProObj.IImageJob4 job4 = (VProObj.IImageJob4)this.imgJob;
                    // Both TOC flags are written as false whenever indexing is not allowed,
                    // whatever the checkboxes show.
                    job4.GenerateTOC = m_bEnableTOCOption && this.ckbxGenerateTOC.Checked;
                    job4.IncludeSystemFiles = m_bEnableTOCOption && this.ckbxIncludeSystemFiles.Checked;
                }
                catch { }

                // If indexing is on for a password-protected job, the user must confirm; No
                // returns false with the name, quota and TOC flags already written but verify,
                // compression and description not yet written.
                if (m_bEnableTOCOption && this.ckbxGenerateTOC.Checked && this.imgJob.PasswordProtected)
                {
                    String myStringToc = StringTable.GetString("QUES_GOOGLE_RESTORE");

                    if (DialogResult.No == AlertDialog.Show(this, myStringToc, this.ParentForm.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                    {
                        return false;
                    }
                }

                this.imgJob.VerifyImage = this.ckbxVerify.Checked;
                // SelectedItem is always a CompressionOption because the combo box is filled only
                // with that type.
                this.imgJob.Compression = ((CompressionOption)(((ComboBox)this.cbxCompression).SelectedItem)).Compression;
                this.imgJob.Description = this.tbDesc.Text;
            }
            catch (Exception ex)
            {
                Result result = new Result("ERR_UPDATING_SETTINGS");
                VProUtils.ShowErrorMessage(this.Handle, this.ParentForm.Text, result, ex.Message, VProUtils.MessageFlags.Error);

                return false;
            }

            
            return true;
        }

        /// <summary>
        /// Saves the current input so it survives going back, but never blocks: an invalid quota is
        /// skipped and any other error is swallowed.
        /// </summary>
        public override bool Back()
        {
            try
            {
                // An empty name is not written, so the job keeps its earlier display name.
                if (this.tbName.Text != null && this.tbName.Text.Length != 0)
                {
                    this.imgJob.DisplayName = this.tbName.Text;
                }

                try
                {
                    int quota = this.ckbxLimitSets.Checked ? Convert.ToInt32(this.nudMaxSets.Text, 10) : 0;
                    if (quota < 0)
                    {
                        throw new System.Exception();
                    }
                    this.imgJob.Quota = quota;
                    m_bTOCOption = this.ckbxGenerateTOC.Checked;
                }
                catch
                {
                }

                this.imgJob.VerifyImage = this.ckbxVerify.Checked;
                this.imgJob.Compression = ((CompressionOption)(((ComboBox)this.cbxCompression).SelectedItem)).Compression;
                this.imgJob.Description = this.tbDesc.Text;
            }
            catch { }

            return true;
        }

        /// <summary>
        /// Builds a default job name from the volume IDs, joining the display texts of the volumes
        /// that resolve with ", "; for example, texts A and B give "A, B" inside
        /// MSG_DEFAULT_IMAGE_JOB_NAME.
        /// </summary>
        static public string GetJobName(Object[] imageJobVolIDs, VProConnection connection)
        {
            System.Text.StringBuilder volNames = new System.Text.StringBuilder();

            foreach (string id in imageJobVolIDs)
            {
                VProObj.Volume v = connection.GetVolume(id) as VProObj.Volume;
                if (v != null)
                {
                    if (volNames.Length > 0)
                        volNames.Append(", ");

                    volNames.Append(VProUtils.GetVolumeDisplayText(v));
                }
            }

            string displayName = StringTable.Format("MSG_DEFAULT_IMAGE_JOB_NAME", volNames.ToString());

            return displayName;
        }
        #region Delegate Methods


        /// <summary>
        /// Runs on the Load event and again from Activate with null arguments when the job changes;
        /// only a new job in WizardAddProtection gets GenerateTOC preset from the connection
        /// helper.
        /// </summary>
        private void WizPageConfigOptions_Load(object sender, System.EventArgs e)
        {
            WizardAddProtection wizardAdd = base.WizParent as WizardAddProtection;
            if(wizardAdd != null)
            {
                m_bNewJob = wizardAdd.CreateNew;
            }
            if(m_bNewJob)
            {
                // Jobs without IImageJob4 keep their TOC setting unchanged.
                if(this.imgJob is VProObj.IImageJob4)
                {
                    VProObj.IImageJob4 imgJob4 = this.imgJob as VProObj.IImageJob4;
                    imgJob4.GenerateTOC = GoogleDesktopUtils.EnableGoogleDesktop(this.m_Connection);
                }
            }
        }

        private void WizPageConfigOptions_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
        {
        }

        private void ckbxLimitSets_CheckedChanged(object sender, System.EventArgs e)
        {
            this.nudMaxSets.Enabled = this.lblMaximum.Enabled = this.ckbxLimitSets.Checked;
        }

        #endregion /* Delegate Methods */

        /// <summary>
        /// Accepts only digits and control keys; a digit is refused once the text is longer than 3
        /// characters, so "999" can still grow to "9999", which the Leave handler then reports.
        /// </summary>
        private void nudMaxSets_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Char.IsDigit(e.KeyChar))
            {
                if (nudMaxSets.Text.Length > 3)
                {
                    e.Handled = true;
                }
            }
            else if (!Char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// The dialog edits imgJob directly with the stored protector; its result is not checked.
        /// </summary>
        private void Advanced_Click(object sender, EventArgs e)
        {
            DlgAdvOptions dlg = new DlgAdvOptions(imgJob, protector, false);
            dlg.ShowDialog();
        }
 
        private void CmdFiles_Click(object sender, System.EventArgs e)
        {
            DlgCmdFiles dlgFiles = new DlgCmdFiles(m_Connection, imgJob);
            dlgFiles.ShowDialog();
        }
              

        #region Table of Content

        /// <summary>
        /// Unchecking indexing also unchecks system files, so IncludeSystemFiles can only be true
        /// together with GenerateTOC.
        /// </summary>
        private void ckbxGenerateTOC_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ckbxGenerateTOC.Checked)
            {
                this.ckbxIncludeSystemFiles.Enabled = true;
            }
            else
            {
                this.ckbxIncludeSystemFiles.Enabled = false;
                this.ckbxIncludeSystemFiles.Checked = false;
            }
        }

        /// <summary>
        /// Derives the TOC flags from the job's mounted volumes; with the licence off it returns
        /// early and leaves both file system flags as they were.
        /// </summary>
        private void CheckGenerateTOCState()
        {            
            LicensingAbilities abilities = new LicensingAbilities(this.m_Connection);
            if (!abilities.IsTOCEnabled)
            {
                this.m_bEnableTOCOption = false;
                return;
            }

            // These entries are added on every call, so the lists gain repeated entries; Contains
            // still gives the same answers.
            tocSupportedFileSystem.Add("NTFS");            
            tocNotSupportedFileSystem.Add("FAT");
            tocNotSupportedFileSystem.Add("FAT16");
            tocNotSupportedFileSystem.Add("FAT32");                        
            this.selectedFileSystem.Clear();
            this.m_bContainsSupportedFS = false;
            this.m_bContainsNonSupportedFS = false;
            try
            {
                object[] volumes = (object[])imgJob.Volumes;
                foreach (string volId in volumes)
                {
                    VProObj.IVolume volume = m_Connection.GetVolume(volId);
                    // Unmounted or unresolved volumes are ignored, and each file system is listed
                    // only once.
                    if (volume != null && volume.Mounted && !selectedFileSystem.Contains(volume.FileSystem))
                    {
                        this.selectedFileSystem.Add(volume.FileSystem);
                    }
                }
                // The last listed file system that matches either list decides m_bEnableTOCOption:
                // [FAT32, NTFS] ends enabled, while [NTFS, FAT32] ends disabled, and both cases
                // set both flags.
                foreach (string item in this.selectedFileSystem)
                {
                    if (this.tocSupportedFileSystem.Contains(item))
                    {   // explicitly set the flag to true because of the default assigned during initialization in the beginning
                        this.m_bEnableTOCOption = true;
                        this.m_bContainsSupportedFS = true;
                    }
                    if (this.tocNotSupportedFileSystem.Contains(item))
                    {
                        this.m_bEnableTOCOption = false;
                        this.m_bContainsNonSupportedFS = true;
                    }
                }
            }
            catch { }
        }
        
        private void ckbxGenerateTOC_MouseHover(object sender, EventArgs e)
        {
            this.m_toolTipTOC.SetToolTip(ckbxGenerateTOC, StringTable.GetString("MSG_ENABLE_TOC_TOOLTIP"));
        }

        #endregion       

        # region "Maximum number of Recovery point sets"

        /// <summary>
        /// While the limit is on, text that does not parse leaves MaxVal at 0, so it is reported as
        /// out of 1–999 just like 0 or 1000.
        /// </summary>
        private void nudMaxSets_ValueChanged(object sender, System.EventArgs e)
        {
            if (ckbxLimitSets.Checked)
            {
                int MaxVal = 0;                
                try
                {
                    MaxVal = (int.Parse(nudMaxSets.Text));                    
                }
                catch{}

                if ( MaxVal < 1 || MaxVal > 999)
                {
                    AlertDialog.Show(StringTable.Format("ERR_NUMBER_NOT_IN_RANGE", 1, 999), this.ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.nudMaxSets.Focus();                    
                }
            }
            // Clamps whatever the checkbox state is: 0 becomes 1, and anything above 999 becomes
            // 999.
            if(nudMaxSets.Value <= 0)
            {
                nudMaxSets.Text = "1";
                nudMaxSets.Value = 1;                          
            }
            if (nudMaxSets.Value > 999)
            {
                nudMaxSets.Text = "999";
                nudMaxSets.Value = 999;
            }            
        }

        /// <summary>
        /// Checks the length of the text only: empty or more than 3 digits shows the range error;
        /// an empty box is then reset to 1 and a value over 999 to 999.
        /// </summary>
        private void nudMaxSets_Leave(object sender, System.EventArgs e)
        {
            if (ckbxLimitSets.Checked)
            {
                int len = nudMaxSets.Text.Length;
                if (len < 1 || len > 3)
                {
                    AlertDialog.Show(StringTable.Format("ERR_NUMBER_NOT_IN_RANGE", 1, 999), this.ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.nudMaxSets.Focus();
                    if (nudMaxSets.Value <= 0 || len == 0)
                    {
                        nudMaxSets.Text = "1";
                        nudMaxSets.Value = 1;                        
                    }
                    if (nudMaxSets.Value > 999)
                    {
                        nudMaxSets.Text = "999";
                        nudMaxSets.Value = 999;
                    }
                }
            }
        }
        # endregion

        #region Designer generated code
        /// <summary>
        /// Disposes the designer component container, which owns the tooltip, before the base class
        /// is disposed.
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

        #region Windows Form Designer generated code
        /// <summary>
        /// Creates and places the controls and wires their events; nudMaxSets starts disabled with
        /// a range up to 999 and a value of 1, and the starred texts are overwritten from the
        /// string table by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblName = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.lblCompression = new System.Windows.Forms.Label();
            this.cbxCompression = new System.Windows.Forms.ComboBox();
            this.ckbxVerify = new System.Windows.Forms.CheckBox();
            this.ckbxLimitSets = new System.Windows.Forms.CheckBox();
            this.lblMaximum = new System.Windows.Forms.Label();
            this.nudMaxSets = new System.Windows.Forms.NumericUpDown();
            this.lblDesc = new System.Windows.Forms.Label();
            this.btnAdvanced = new Alvovio.UI.Controls.SymButton();
            this.tbDesc = new System.Windows.Forms.TextBox();
            this.ckbxIncludeSystemFiles = new System.Windows.Forms.CheckBox();
            this.ckbxGenerateTOC = new System.Windows.Forms.CheckBox();
            this.m_toolTipTOC = new System.Windows.Forms.ToolTip(this.components);
            this.ckbxDeDupeImage = new System.Windows.Forms.CheckBox();
            this.m_btnCmdFiles = new Alvovio.UI.Controls.SymButton();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxSets)).BeginInit();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(43, 20);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(42, 13);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "*Name:";
            // 
            // tbName
            // 
            this.tbName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbName.Location = new System.Drawing.Point(189, 17);
            this.tbName.MaxLength = 150;
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(255, 20);
            this.tbName.TabIndex = 1;
            // 
            // lblCompression
            // 
            this.lblCompression.AutoSize = true;
            this.lblCompression.Location = new System.Drawing.Point(43, 50);
            this.lblCompression.Name = "lblCompression";
            this.lblCompression.Size = new System.Drawing.Size(74, 13);
            this.lblCompression.TabIndex = 2;
            this.lblCompression.Text = "*Compression:";
            // 
            // cbxCompression
            // 
            this.cbxCompression.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxCompression.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCompression.FormattingEnabled = true;
            this.cbxCompression.Location = new System.Drawing.Point(189, 46);
            this.cbxCompression.Name = "cbxCompression";
            this.cbxCompression.Size = new System.Drawing.Size(255, 21);
            this.cbxCompression.TabIndex = 3;
            // 
            // ckbxVerify
            // 
            this.ckbxVerify.AutoSize = true;
            this.ckbxVerify.Location = new System.Drawing.Point(44, 85);
            this.ckbxVerify.Name = "ckbxVerify";
            this.ckbxVerify.Size = new System.Drawing.Size(191, 17);
            this.ckbxVerify.TabIndex = 4;
            this.ckbxVerify.Text = "*Verify recovery point after creation";
            // 
            // ckbxLimitSets
            // 
            this.ckbxLimitSets.Location = new System.Drawing.Point(44, 115);
            this.ckbxLimitSets.MaximumSize = new System.Drawing.Size(0, 40);
            this.ckbxLimitSets.Name = "ckbxLimitSets";
            this.ckbxLimitSets.Size = new System.Drawing.Size(400, 38);
            this.ckbxLimitSets.TabIndex = 5;
            this.ckbxLimitSets.Text = "*Limit the number of recovery point sets saved for each drive";
            this.ckbxLimitSets.CheckedChanged += new System.EventHandler(this.ckbxLimitSets_CheckedChanged);
            // 
            // lblMaximum
            // 
            this.lblMaximum.AutoSize = true;
            this.lblMaximum.Location = new System.Drawing.Point(62, 163);
            this.lblMaximum.Name = "lblMaximum";
            this.lblMaximum.Size = new System.Drawing.Size(58, 13);
            this.lblMaximum.TabIndex = 6;
            this.lblMaximum.Text = "*Maximum:";
            // 
            // nudMaxSets
            // 
            this.nudMaxSets.Enabled = false;
            this.nudMaxSets.Location = new System.Drawing.Point(192, 159);
            this.nudMaxSets.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudMaxSets.Name = "nudMaxSets";
            this.nudMaxSets.Size = new System.Drawing.Size(43, 20);
            this.nudMaxSets.TabIndex = 7;
            this.nudMaxSets.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudMaxSets.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudMaxSets.ValueChanged += new System.EventHandler(this.nudMaxSets_ValueChanged);
            this.nudMaxSets.Leave += new System.EventHandler(this.nudMaxSets_Leave);
            this.nudMaxSets.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nudMaxSets_KeyPress);
            // 
            // lblDesc
            // 
            this.lblDesc.AutoSize = true;
            this.lblDesc.Location = new System.Drawing.Point(43, 291);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size(224, 13);
            this.lblDesc.TabIndex = 12;
            this.lblDesc.Text = "*Description (included in each recovery point):";
            // 
            // btnAdvanced
            // 
            this.btnAdvanced.Location = new System.Drawing.Point(44, 248);
            this.btnAdvanced.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnAdvanced.Name = "btnAdvanced";
            this.btnAdvanced.Size = new System.Drawing.Size(110, 23);
            this.btnAdvanced.TabIndex = 10;
            this.btnAdvanced.Text = "*Advanced";
            this.btnAdvanced.UseVisualStyleBackColor = false;
            this.btnAdvanced.Click += new System.EventHandler(this.Advanced_Click);
            // 
            // tbDesc
            // 
            this.tbDesc.AcceptsReturn = true;
            this.tbDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbDesc.Location = new System.Drawing.Point(44, 307);
            this.tbDesc.MaxLength = 2048;
            this.tbDesc.Multiline = true;
            this.tbDesc.Name = "tbDesc";
            this.tbDesc.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbDesc.Size = new System.Drawing.Size(400, 69);
            this.tbDesc.TabIndex = 13;
            // 
            // ckbxIncludeSystemFiles
            // 
            this.ckbxIncludeSystemFiles.AutoSize = true;
            this.ckbxIncludeSystemFiles.Enabled = false;
            this.ckbxIncludeSystemFiles.Location = new System.Drawing.Point(62, 217);
            this.ckbxIncludeSystemFiles.Name = "ckbxIncludeSystemFiles";
            this.ckbxIncludeSystemFiles.Size = new System.Drawing.Size(126, 17);
            this.ckbxIncludeSystemFiles.TabIndex = 9;
            this.ckbxIncludeSystemFiles.Text = "*Include System Files";
            this.ckbxIncludeSystemFiles.UseVisualStyleBackColor = true;
            // 
            // ckbxGenerateTOC
            // 
            this.ckbxGenerateTOC.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ckbxGenerateTOC.Location = new System.Drawing.Point(44, 179);
            this.ckbxGenerateTOC.Name = "ckbxGenerateTOC";
            this.ckbxGenerateTOC.Size = new System.Drawing.Size(418, 32);
            this.ckbxGenerateTOC.TabIndex = 8;
            this.ckbxGenerateTOC.Text = "*Enable file indexing";
            this.ckbxGenerateTOC.UseVisualStyleBackColor = true;
            this.ckbxGenerateTOC.CheckedChanged += new System.EventHandler(this.ckbxGenerateTOC_CheckedChanged);
            this.ckbxGenerateTOC.MouseHover += new System.EventHandler(this.ckbxGenerateTOC_MouseHover);
            // 
            // ckbxDeDupeImage
            // 
            this.ckbxDeDupeImage.Location = new System.Drawing.Point(0, 0);
            this.ckbxDeDupeImage.Name = "ckbxDeDupeImage";
            this.ckbxDeDupeImage.Size = new System.Drawing.Size(104, 24);
            this.ckbxDeDupeImage.TabIndex = 0;
            // 
            // m_btnCmdFiles
            // 
            this.m_btnCmdFiles.AutoSize = true;
            this.m_btnCmdFiles.Location = new System.Drawing.Point(160, 248);
            this.m_btnCmdFiles.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnCmdFiles.MinimumSize = new System.Drawing.Size(110, 23);
            this.m_btnCmdFiles.Name = "m_btnCmdFiles";
            this.m_btnCmdFiles.Size = new System.Drawing.Size(110, 23);
            this.m_btnCmdFiles.TabIndex = 11;
            this.m_btnCmdFiles.Text = "*Command files";
            this.m_btnCmdFiles.UseVisualStyleBackColor = false;
            this.m_btnCmdFiles.Click += new System.EventHandler(this.CmdFiles_Click);
            // 
            // WizPageConfigOptions
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_btnCmdFiles);
            this.Controls.Add(this.ckbxIncludeSystemFiles);
            this.Controls.Add(this.ckbxGenerateTOC);
            this.Controls.Add(this.tbDesc);
            this.Controls.Add(this.btnAdvanced);
            this.Controls.Add(this.lblDesc);
            this.Controls.Add(this.nudMaxSets);
            this.Controls.Add(this.lblMaximum);
            this.Controls.Add(this.ckbxLimitSets);
            this.Controls.Add(this.ckbxVerify);
            this.Controls.Add(this.cbxCompression);
            this.Controls.Add(this.lblCompression);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.lblName);
            this.HeaderDescription = "*You can specify the recovery point options below.";
            this.HeaderTitle = "*Options";
            this.Name = "WizPageConfigOptions";
            this.Size = new System.Drawing.Size(470, 393);
            this.Load += new System.EventHandler(this.WizPageConfigOptions_Load);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.WizPageConfigOptions_Layout);
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxSets)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion /* Designer generated code */

    }
}
