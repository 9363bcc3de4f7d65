/*
 * Edits an image job's options in a wizard: compression, verification, description, file indexing
 * (TOC) with optional system files, plus dialogs for advanced options and command files. The
 * constructor keeps the job, connection and job container, reads licensing, and fills the
 * compression list. Each Activate re-reads the current job from the container and derives control
 * states from the job's backup location, the agent's abilities and the file systems of the job's
 * volumes, using CheckGenerateTOCState. Next may warn about encrypted volumes or
 * password-protected indexing, then writes the control values back into the job. Next reads
 * m_bEnableTOCOption, which only Activate computes, so Activate has to run first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Alvovio.UI.Controls;
using Alvovio.UI.Forms;
using Alvovio.UI.Wizards;

using Alvovio.Resources;
using Alvovio.VPro;

namespace Alvovio.VPro.VProUI
{
    /// <summary>
    /// Wizard page whose controls mirror one image job and write back to it only when Next
    /// succeeds.
    /// </summary>
    public class WizPageCreateOptions : ClassicWizardPage
    {
        /// <summary>
        /// Job being edited; Activate replaces it when the container reports a different current
        /// job.
        /// </summary>
        private VProObj.ImageJob imgJob;
        VProConnection m_Connection;
        VProAuto.IProtectorAuto protector;
        /// <summary>
        /// When null, the job passed to the constructor stays in use, and Activate may fill in a
        /// default location for the archive wizard.
        /// </summary>
        IImgJobContainer imgJobContainer = null;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblCompression;
        private System.Windows.Forms.ComboBox cbxCompression;
        private System.Windows.Forms.CheckBox ckbxVerify;
        private System.Windows.Forms.Label lblDesc;
        private Alvovio.UI.Controls.SymButton btnAdvanced;
        private System.Windows.Forms.TextBox tbDesc;
        private System.Windows.Forms.CheckBox ckbxIncludeSystemFiles;
        private System.Windows.Forms.CheckBox ckbxGenerateTOC;
        private Alvovio.UI.Controls.SymButton m_btnCmdFiles;

        public WizPageCreateOptions(IImgJobContainer imgJobContainer, VProConnection conn, VProObj.ImageJob imgJob)
        {
            // Controls must exist before LoadStrings assigns their texts.
            InitializeComponent();
            LoadStrings();

            this.imgJob = imgJob;
            m_Connection = conn;
            if(m_Connection != null)
                protector = m_Connection.Protector;
            this.imgJobContainer = imgJobContainer;

            // set up the licensing info
            LicensingAbilities legalObj = new LicensingAbilities(conn);
            // Kept so Activate can restore the combo's enabled state after a dedupe location has
            // disabled it.
            m_bCompressionAllowed = legalObj.IsImageCompressionEnabled;

            // If image compression is not licensed we need to set the controls to
            // disabled reflect this.
            lblCompression.Enabled = cbxCompression.Enabled = m_bCompressionAllowed;

            // Item order fixes the indices: 0 None, 1 Low (recommended), 2 Medium, 3 High; the
            // default selection below depends on it.
            cbxCompression.Items.AddRange(new CompressionOption[]
			{
				new CompressionOption(StringTable.GetString("IMAGE_COMPRESSION_NONE"),
                VProObj.eIMAGE_COMPRESSION.eIMAGE_COMPRESSION_NONE),
				new CompressionOption(StringTable.GetString("IMAGE_COMPRESSION_LOW")+" "+StringTable.GetString("STR_RECOMMENDED"),
                VProObj.eIMAGE_COMPRESSION.eIMAGE_COMPRESSION_LOW),
				new CompressionOption(StringTable.GetString("IMAGE_COMPRESSION_MEDIUM"),
                VProObj.eIMAGE_COMPRESSION.eIMAGE_COMPRESSION_MEDIUM),
				new CompressionOption(StringTable.GetString("IMAGE_COMPRESSION_HIGH"),
                VProObj.eIMAGE_COMPRESSION.eIMAGE_COMPRESSION_HIGH)
			});

            // Low is the default when compression is licensed and None otherwise; Activate later
            // selects the job's own value while the combo is enabled.
            cbxCompression.SelectedIndex = m_bCompressionAllowed ? 1 : 0;

        }

        //This page does not need to be localized
        public override void LocalizeText()
        {
        }

        /// <summary>
        /// Replaces the designer's "*" placeholder texts with string table entries. Alignment comes
        /// after the texts are assigned, because the auto-sized label's width depends on its text.
        /// </summary>
        private void LoadStrings()
        {
            HeaderTitle = StringTable.GetString("LABEL_CREATEIMAGE_OPTIONS_TITLE");
            HeaderDescription = StringTable.GetString("LABEL_CREATEIMAGE_OPTIONS_SUBTITLE");
            lblCompression.Text = StringTable.GetString("LABEL_CREATEIMAGE_OPTIONS_COMPRESSION");
            ckbxVerify.Text = StringTable.GetString("CB_CREATEIMAGE_OPTIONS_VERIFYIMAGE");
            lblDesc.Text = StringTable.GetString("LABEL_CREATEIMAGE_OPTIONS_DESCRIPTION");
            btnAdvanced.Text = StringTable.GetString("BUTTON_ADVANCED_OPTIONS");
            ckbxGenerateTOC.Text = StringTable.GetString("LABEL_ENABLE_TOC_GENERATION");
            ckbxIncludeSystemFiles.Text = StringTable.GetString("LABEL_INCLUDE_SYSTEM_FILES");
            m_btnCmdFiles.Text = StringTable.GetString("BUTTON_COMMAND_FILES");
            //Make sure some of the controls are aligned correctly
            ControlAligner cAligner = new ControlAligner();
            cAligner.AddControls(lblCompression, cbxCompression);
            cAligner.LayoutColumn2();
        }



        /// <summary>
        /// Runs each time the page is shown; any exception inside is reported as
        /// ERR_IMAGEJOB_PROPERTIES and leaves the controls as far as they got.
        /// </summary>
        public override void Activate()
        {
            try
            {
                // Compares references, so a new job object from the container is picked up even if
                // it holds the same settings. The Load handler called here does nothing.
                if (imgJobContainer != null &&
                    imgJobContainer.GetCurrentJob() != this.imgJob)
                {
                    imgJob = imgJobContainer.GetCurrentJob();
                    WizPageCreateOptions_Load(null, null);
                }

                VProObj.AgentAbilities agentabilities;
                agentabilities = m_Connection.Protector.Abilities as VProObj.AgentAbilities;
                bool showCmdFile;
                // The command files button is shown only when the agent supports image-phase
                // command files and the page is not inside the archive wizard.
                showCmdFile = agentabilities.ImagePhaseCommandFiles;
                if (wizardParent != null)
                {
                    if (wizardParent is WizardArchive)
                    {
                        showCmdFile = false;
                    }
                }
                m_btnCmdFiles.Visible = showCmdFile;

                // Initialize verify, compression and description
                ckbxVerify.Checked = imgJob.VerifyImage;
                tbDesc.Text = imgJob.Description;

                // Null when the job has no backup location yet.
                VProObj.IImageLocation imgLocation = ProtectorUtils.GetBackupLocationObject(imgJob);
                // in case of Archive wizard, setting default image destination as
                // destination for the first volume selected
                if (imgLocation == null && imgJobContainer == null &&
                    base.WizParent is WizardArchive)
                {
                    WizardArchive archiveWizard;
                    archiveWizard = base.WizParent as WizardArchive;
                    VProObj.P2vVolumeInfo[] arrVolumeInfo;
                    arrVolumeInfo = archiveWizard.P2vVolumes;
                    if (arrVolumeInfo.Length > 0)
                    {
                        imgLocation = arrVolumeInfo[0].DestinationLocation;
                        imgJob.Volumes = new object[] { arrVolumeInfo[0].VolumeID };
                        imgJob.set_Location(arrVolumeInfo[0].VolumeID, imgLocation);
                    }
                }

                // Dedupe locations force compression to None. Encryption is also reset to None and
                // the password cleared, except when it is already None or BadPassword.
                if (VProUtils.IsDedupeLocation(imgLocation))
                {
                    imgJob.Compression = VProObj.eIMAGE_COMPRESSION.eIMAGE_COMPRESSION_NONE;
                    if (imgJob.Encryption != VProObj.eIMAGE_ENCRYPTION.E_IMAGE_ENCRYPTION_NONE &&
                        imgJob.Encryption != VProObj.eIMAGE_ENCRYPTION.E_IMAGE_ENCRYPTION_BADPASSWORD)
                    {
                        imgJob.Encryption = VProObj.eIMAGE_ENCRYPTION.E_IMAGE_ENCRYPTION_NONE;
                        imgJob.Password = null;
                    }
                }

                // Still carries the enabled state from the constructor or the previous activation.
                // If no item matches the job's compression, the previous selection remains.
                if (cbxCompression.Enabled)
                {
                    foreach (CompressionOption topt in cbxCompression.Items)
                    {
                        if (imgJob.Compression == topt.Compression)
                        {
                            cbxCompression.SelectedItem = topt;
                            break;
                        }
                    }
                    cbxCompression.Focus();
                }
                else
                {
                    ckbxVerify.Focus();
                }
                // The enabled state is recomputed only after the selection: dedupe locks the
                // combo, otherwise the license decides.
                if(VProUtils.IsDedupeLocation(imgLocation))
                {
                    lblCompression.Enabled = cbxCompression.Enabled = false;
                }
                else
                {
                    lblCompression.Enabled = cbxCompression.Enabled = m_bCompressionAllowed;
                }

                // The job's GenerateTOC is preset from the connection here, and the checkbox below
                // reads that value back.
                if (imgJob is VProObj.IImageJob4)
                {
                   VProObj.IImageJob4 imagejobv4 = imgJob as VProObj.IImageJob4;
                   imagejobv4.GenerateTOC = GoogleDesktopUtils.EnableGoogleDesktop(m_Connection);
                }
                // CheckGenerateTOCState only ever sets this flag to true, so it is cleared first
                // to drop the previous activation's result.
                m_bEnableTOCOption = false;
                CheckGenerateTOCState();
                if (m_bEnableTOCOption == true)
                {
                    try
                    {
                        // The cast throws for jobs that are not IImageJob4, and the catch then
                        // disables and unchecks both indexing checkboxes.
                        VProObj.IImageJob4 imagejobv4 = (VProObj.IImageJob4)imgJob;
                        ckbxGenerateTOC.Enabled = true;                        
                        ckbxGenerateTOC.Checked = imagejobv4.GenerateTOC;
                        ckbxIncludeSystemFiles.Checked = imagejobv4.IncludeSystemFiles;
                        // Mixed selections, such as NTFS together with FAT32, get the NTFS-only
                        // suffix on the label.
                        if (m_bContainsSupportedFS && m_bContainsNonSupportedFS)
                        {
                            ckbxGenerateTOC.Text = string.Format("{0} {1}", StringTable.GetString("LABEL_ENABLE_TOC_GENERATION"),
                                                                                StringTable.GetString("LABEL_CONFIG_NTFS_ONLY"));
                        }
                        else
                        {
                            ckbxGenerateTOC.Text = StringTable.GetString("LABEL_ENABLE_TOC_GENERATION");
                        }
                    }
                    catch
                    {
                        ckbxGenerateTOC.Text = StringTable.GetString("LABEL_ENABLE_TOC_GENERATION"); 
                        ckbxGenerateTOC.Enabled = false;
                        ckbxGenerateTOC.Checked = false;
                        ckbxIncludeSystemFiles.Enabled = false;
                        ckbxIncludeSystemFiles.Checked = false;
                    }
                }
                else
                {
                    // Indexing is unavailable because it is unlicensed or no mounted NTFS volume
                    // is selected.
                    ckbxGenerateTOC.Enabled = false;
                    ckbxIncludeSystemFiles.Enabled = false;

                    // Even while disabled, the label explains why when a FAT volume is part of the
                    // job.
                    if (m_bContainsNonSupportedFS)
                    {
                        ckbxGenerateTOC.Text = string.Format("{0} {1}", StringTable.GetString("LABEL_ENABLE_TOC_GENERATION"),
                                                                                StringTable.GetString("LABEL_CONFIG_NTFS_ONLY"));
                    }
                    else
                    {
                        ckbxGenerateTOC.Text = StringTable.GetString("LABEL_ENABLE_TOC_GENERATION");
                    }
                }
            }
            catch (Exception ex)
            {
                Result res = new Result("ERR_IMAGEJOB_PROPERTIES");
                VProUtils.ShowErrorMessage(Handle, ParentForm.Text, res, ex.Message, VProUtils.MessageFlags.Error);
            }
        }

        /// <summary>
        /// System files only make sense together with indexing, so unchecking indexing also clears
        /// this option.
        /// </summary>
        private void ckbxGenerateTOC_CheckedChanged(object sender, EventArgs e)
        {
            if (ckbxGenerateTOC.Checked == true)
            {
                ckbxIncludeSystemFiles.Enabled = true;
            }
            else
            {
                ckbxIncludeSystemFiles.Enabled = false;
                ckbxIncludeSystemFiles.Checked = false;
            }
        }

        /// <summary>
        /// Returning false keeps the wizard on this page. Verify, compression and description are
        /// written only after every prompt has passed.
        /// </summary>
        public override bool Next()
        {
            try
            {
                VProObj.IImageLocation imgLocation;
                imgLocation = ProtectorUtils.GetBackupLocationObject(imgJob);

                // checking whether image job contains EFS volumes or not?
                if (!VProUtils.IsDedupeLocation(imgLocation))
                {
                    // The encrypted-volume scan is best effort: any failure is swallowed and does
                    // not block Next.
                    try
                    {
                        bool bEncryptedJob;
                        bEncryptedJob = false;
                        object[] vols;
                        vols = (object[])imgJob.Volumes;
                        if (vols != null)
                        {
                            // The job's Volumes array holds volume ID strings, which are resolved
                            // through the connection.
                            foreach (string sVolumeID in vols)
                            {
                                VProObj.IVolume3 vol;
                                vol = m_Connection.GetVolume(sVolumeID) as VProObj.IVolume3;
                                if (vol != null && vol.FileSystemEncrypted)
                                {
                                    bEncryptedJob = true;
                                    break;
                                }
                            }
                        }

                        // if the image job contains EFS volume(s) and encryption checkbox is not
                        // selected, display a warning message to select the checkbox.
                        if (bEncryptedJob == true &&
                            imgJob.Encryption == VProObj.eIMAGE_ENCRYPTION.E_IMAGE_ENCRYPTION_NONE)
                        {
                            string strMessage;
                            strMessage = StringTable.GetString("QUES_SUGGEST_ENCRYPTION");
                            // Either answer proceeds. Yes opens the advanced options dialog so
                            // encryption can be set on the job first.
                            if (DialogResult.Yes == AlertDialog.Show(this, strMessage, ParentForm.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation))
                            {
                                btnAdvanced_Click(null, null);
                            }
                        }
                    }
                    catch
                    {
                    }
                }

                try
                {
                    VProObj.IImageJob4 imagejobv4;
                    imagejobv4 = (VProObj.IImageJob4)imgJob;

                    // Both values become false when indexing is unavailable, whatever the
                    // checkboxes show. Jobs that are not IImageJob4 make the cast throw, and that
                    // is ignored.
                    imagejobv4.GenerateTOC = (m_bEnableTOCOption && ckbxGenerateTOC.Checked);
                    imagejobv4.IncludeSystemFiles = (m_bEnableTOCOption && ckbxIncludeSystemFiles.Checked);
                }
                catch
                {
                }


                // Indexing a password-protected image needs confirmation; No returns before any
                // other setting is saved.
                if ((m_bEnableTOCOption && ckbxGenerateTOC.Checked)&&
                    (imgJob.PasswordProtected))
                {
                    string strMessage;
                    strMessage = StringTable.GetString("QUES_GOOGLE_RESTORE");

                    if (DialogResult.No == AlertDialog.Show(this, strMessage, ParentForm.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation))
                    {
                        return false;
                    }
                }

                imgJob.VerifyImage = ckbxVerify.Checked;
                // The cast relies on a selection existing. A null here throws, and the catch
                // reports ERR_UPDATING_SETTINGS and stays on the page.
                imgJob.Compression = ((CompressionOption)cbxCompression.SelectedItem).Compression;
                imgJob.Description = tbDesc.Text;
            }
            catch (Exception ex)
            {
                Result res = new Result("ERR_UPDATING_SETTINGS");
                VProUtils.ShowErrorMessage(Handle, ParentForm.Text, res, ex.Message, VProUtils.MessageFlags.Error);
                return false;
            }

            return true;
        }

        // function to check for generate TOC state
        private void CheckGenerateTOCState()
        {
            // check whether file indexing is licensed
            if (new LicensingAbilities(m_Connection).IsTOCEnabled == false)
            {
                // Unlicensed indexing leaves both file system flags at their previous values.
                m_bEnableTOCOption = false;
                return;
            }

            // initialize the data
            tocSupportedFileSystem.Add("NTFS");

            // These lists are fields and gain another copy of each name on every call, which
            // Contains checks tolerate.
            tocNotSupportedFileSystem.Add("FAT");
            tocNotSupportedFileSystem.Add("FAT16");
            tocNotSupportedFileSystem.Add("FAT32");

            // The selection and both flags are rebuilt from scratch on each licensed call.
            selectedFileSystem.Clear();
            m_bContainsSupportedFS = false;
            m_bContainsNonSupportedFS = false;

            try
            {
                // build the selected volume file system
                object[] vols;
                vols = (object[])imgJob.Volumes;
                if (vols != null)
                {
                    VProObj.IVolume vol;
                    foreach (string sVolumeID in vols)
                    {
                        vol = m_Connection.GetVolume(sVolumeID) as VProObj.IVolume;
                        // Only mounted volumes count, and each file system name is recorded once.
                        if (vol != null && vol.Mounted)
                        {
                            if (!selectedFileSystem.Contains(vol.FileSystem))
                            {
                                selectedFileSystem.Add(vol.FileSystem);
                            }
                        }
                    }

                    // check whether any of the selected volumes are supported or not
                    foreach (string fileSystem in selectedFileSystem)
                    {
                        // Example: NTFS and FAT32 set both flags and enable the option; FAT alone
                        // only sets the unsupported flag; a name in neither list sets nothing.
                        if (tocSupportedFileSystem.Contains(fileSystem))
                        {
                            m_bEnableTOCOption = true;
                            m_bContainsSupportedFS = true;
                        }

                        if (tocNotSupportedFileSystem.Contains(fileSystem))
                        {
                            m_bContainsNonSupportedFS = true;
                        }
                    }

                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// Empty; Activate calls it with null arguments after switching jobs.
        /// </summary>
        private void WizPageCreateOptions_Load(object sender, EventArgs e)
        {
        }

        private void WizPageCreateOptions_Layout(object sender, LayoutEventArgs e)
        {
        }

        /// <summary>
        /// Opens the advanced options dialog modally on the same job; the third argument is true
        /// only inside the archive wizard.
        /// </summary>
        private void btnAdvanced_Click(object sender, EventArgs e)
        {
            DlgAdvOptions dlg;
            if (wizardParent != null)
            { 
                if (wizardParent is WizardArchive)
                {
                    dlg = new DlgAdvOptions(imgJob, protector, true);
                }
                else
                {
                    dlg = new DlgAdvOptions(imgJob, protector, false);
                }
            }
            else
            {
                dlg = new DlgAdvOptions(imgJob, protector, false);
            }
            dlg.ShowDialog();
        }

        private void CmdFiles_Click(object sender, EventArgs e)
        {
            // Opens the command files dialog modally on the same job.
            DlgCmdFiles dlg = new DlgCmdFiles(m_Connection, imgJob);
            dlg.ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when called from Dispose(), not from the
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout with "*" placeholder texts that LoadStrings replaces. The system files
        /// checkbox starts disabled, and the description box accepts up to 2048 characters.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCompression = new System.Windows.Forms.Label();
            this.cbxCompression = new System.Windows.Forms.ComboBox();
            this.ckbxVerify = new System.Windows.Forms.CheckBox();
            this.lblDesc = new System.Windows.Forms.Label();
            this.btnAdvanced = new Alvovio.UI.Controls.SymButton();
            this.tbDesc = new System.Windows.Forms.TextBox();
            this.ckbxIncludeSystemFiles = new System.Windows.Forms.CheckBox();
            this.ckbxGenerateTOC = new System.Windows.Forms.CheckBox();
            this.m_btnCmdFiles = new Alvovio.UI.Controls.SymButton();
            this.SuspendLayout();
            // 
            // lblCompression
            // 
            this.lblCompression.AutoSize = true;
            this.lblCompression.Location = new System.Drawing.Point(43, 25);
            this.lblCompression.Name = "lblCompression";
            this.lblCompression.Size = new System.Drawing.Size(74, 13);
            this.lblCompression.TabIndex = 0;
            this.lblCompression.Text = "*Compression:";
            // 
            // cbxCompression
            // 
            this.cbxCompression.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxCompression.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCompression.FormattingEnabled = true;
            this.cbxCompression.Location = new System.Drawing.Point(163, 21);
            this.cbxCompression.Name = "cbxCompression";
            this.cbxCompression.Size = new System.Drawing.Size(280, 21);
            this.cbxCompression.TabIndex = 1;
            // 
            // ckbxVerify
            // 
            this.ckbxVerify.AutoSize = true;
            this.ckbxVerify.Location = new System.Drawing.Point(44, 63);
            this.ckbxVerify.Name = "ckbxVerify";
            this.ckbxVerify.Size = new System.Drawing.Size(191, 17);
            this.ckbxVerify.TabIndex = 2;
            this.ckbxVerify.Text = "*Verify recovery point after creation";
            // 
            // lblDesc
            // 
            this.lblDesc.AutoSize = true;
            this.lblDesc.Location = new System.Drawing.Point(43, 179);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size(224, 13);
            this.lblDesc.TabIndex = 7;
            this.lblDesc.Text = "*Description (included in each recovery point):";
            // 
            // btnAdvanced
            // 
            this.btnAdvanced.Location = new System.Drawing.Point(44, 145);
            this.btnAdvanced.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnAdvanced.Name = "btnAdvanced";
            this.btnAdvanced.Size = new System.Drawing.Size(100, 23);
            this.btnAdvanced.TabIndex = 5;
            this.btnAdvanced.Text = "*Advanced...";
            this.btnAdvanced.UseVisualStyleBackColor = false;
            this.btnAdvanced.Click += new System.EventHandler(this.btnAdvanced_Click);
            // 
            // tbDesc
            // 
            this.tbDesc.AcceptsReturn = true;
            this.tbDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbDesc.Location = new System.Drawing.Point(44, 195);
            this.tbDesc.MaxLength = 2048;
            this.tbDesc.Multiline = true;
            this.tbDesc.Name = "tbDesc";
            this.tbDesc.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbDesc.Size = new System.Drawing.Size(399, 173);
            this.tbDesc.TabIndex = 8;
            // 
            // ckbxIncludeSystemFiles
            // 
            this.ckbxIncludeSystemFiles.AutoSize = true;
            this.ckbxIncludeSystemFiles.Enabled = false;
            this.ckbxIncludeSystemFiles.Location = new System.Drawing.Point(62, 111);
            this.ckbxIncludeSystemFiles.Name = "ckbxIncludeSystemFiles";
            this.ckbxIncludeSystemFiles.Size = new System.Drawing.Size(126, 17);
            this.ckbxIncludeSystemFiles.TabIndex = 4;
            this.ckbxIncludeSystemFiles.Text = "*Include System Files";
            this.ckbxIncludeSystemFiles.UseVisualStyleBackColor = true;
            // 
            // ckbxGenerateTOC
            // 
            this.ckbxGenerateTOC.AutoSize = true;
            this.ckbxGenerateTOC.Location = new System.Drawing.Point(44, 87);
            this.ckbxGenerateTOC.Name = "ckbxGenerateTOC";
            this.ckbxGenerateTOC.Size = new System.Drawing.Size(121, 17);
            this.ckbxGenerateTOC.TabIndex = 3;
            this.ckbxGenerateTOC.Text = "*Enable file indexing";
            this.ckbxGenerateTOC.UseVisualStyleBackColor = true;
            this.ckbxGenerateTOC.CheckedChanged += new System.EventHandler(this.ckbxGenerateTOC_CheckedChanged);
            // 
            // m_btnCmdFiles
            // 
            this.m_btnCmdFiles.AutoSize = true;
            this.m_btnCmdFiles.Location = new System.Drawing.Point(150, 145);
            this.m_btnCmdFiles.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnCmdFiles.MinimumSize = new System.Drawing.Size(110, 23);
            this.m_btnCmdFiles.Name = "m_btnCmdFiles";
            this.m_btnCmdFiles.Size = new System.Drawing.Size(110, 23);
            this.m_btnCmdFiles.TabIndex = 6;
            this.m_btnCmdFiles.Text = "*Command files";
            this.m_btnCmdFiles.UseVisualStyleBackColor = false;
            this.m_btnCmdFiles.Click += new System.EventHandler(this.CmdFiles_Click);
            // 
            // WizPageCreateOptions
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_btnCmdFiles);
            this.Controls.Add(this.ckbxIncludeSystemFiles);
            this.Controls.Add(this.ckbxGenerateTOC);
            this.Controls.Add(this.tbDesc);
            this.Controls.Add(this.btnAdvanced);
            this.Controls.Add(this.lblDesc);
            this.Controls.Add(this.ckbxVerify);
            this.Controls.Add(this.cbxCompression);
            this.Controls.Add(this.lblCompression);
            this.HeaderDescription = "*You can specify the recovery point options below.";
            this.HeaderTitle = "*Options";
            this.Name = "WizPageCreateOptions";
            this.Size = new System.Drawing.Size(450, 377);
            this.Load += new System.EventHandler(this.WizPageCreateOptions_Load);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.WizPageCreateOptions_Layout);
            this.ResumeLayout(false);
            this.PerformLayout();
        }


        // private members
        private bool m_bCompressionAllowed = true;
        /// <summary>
        /// True only when TOC is licensed and a mounted volume uses a supported file system; set
        /// during Activate and read by Next.
        /// </summary>
        private bool m_bEnableTOCOption;
        /// <summary>
        /// Distinct file systems of the job's mounted volumes, rebuilt by CheckGenerateTOCState.
        /// </summary>
        List<String> selectedFileSystem = new List<String>();
        List<String> tocSupportedFileSystem = new List<String>();
        List<String> tocNotSupportedFileSystem = new List<String>();
        /// <summary>
        /// Set when at least one selected file system is NTFS; used together with the next flag to
        /// decide the NTFS-only suffix.
        /// </summary>
        private bool m_bContainsSupportedFS;
        private bool m_bContainsNonSupportedFS;
    }
}
