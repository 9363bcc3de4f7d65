/*
 * Lets the user run an existing image job once as a full, base or incremental backup, and for a
 * full backup optionally send it to a different destination. The Load handler picks the allowed
 * and default type from the job's incremental settings. It also fills the destination control with
 * the backup destinations, leaving out FTP and ESX ones. On OK, a changed destination makes a copy
 * of the job, validates the new location for each volume, registers the copy as a run-once job and
 * runs it; otherwise the original job runs with the chosen type. Validation failures keep the
 * dialog open, either by setting DialogResult to None or by clearing m_bClose for the FormClosing
 * handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Alvovio.Resources;
using Alvovio.UI.Controls;
using Alvovio.UI.Forms;
using VProAuto;
using VProSvc;
using VProObj;

namespace Alvovio.VPro.VProUI
{
    /// <summary>
    /// The form that is displayed after a job is clicked on and it has run options set on it
    /// </summary>
    public class DlgImgJobType : BaseDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private SymButton btnCancel;
        private SymButton btnOk;
        private Label lblType;
        private RadioButton rbtnIncremental;
        private RadioButton rbtnBase;
        private RadioButton rbtnFull;
        private UCtrlDestinationDetails m_ucDestination;

        //form data		
        /// <summary>
        /// Closing of form disable. For controlling messageboxes from closing the form in the event handler
        /// </summary>
        private bool m_bClose = true;

        /// <summary>
        /// Private copy of VProConnection
        /// </summary>
        private VProConnection m_Connection;

        /// <summary>
        /// Protected copy of the selected job that the user wishs to run in one of the modes.
        /// </summary>		
        protected ImageJob m_ImageJob;
        /// <summary>
        /// Display path of the job's current backup location, captured at load. OK_Click compares
        /// the typed folder against it to decide whether a new destination was chosen. It stays
        /// null when the job has no backup location.
        /// </summary>
        private string m_sOriginalFolder;
        /// <summary>
        /// Destinations offered in the destination control and passed to the open storage dialog,
        /// with FTP and ESX locations left out.
        /// </summary>
        protected List<IImageLocation> m_lDest;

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

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify the contents of this method with the code editor
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgImgJobType));
            this.btnCancel = new SymButton();
            this.btnOk = new SymButton();
            this.lblType = new System.Windows.Forms.Label();
            this.rbtnFull = new System.Windows.Forms.RadioButton();
            this.rbtnBase = new System.Windows.Forms.RadioButton();
            this.rbtnIncremental = new System.Windows.Forms.RadioButton();
            this.m_ucDestination = new UCtrlDestinationDetails();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.btnOk);
            this.BaseButtonBar.Controls.Add(this.btnCancel);
            resources.ApplyResources(this.BaseButtonBar, "BaseButtonBar");
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_ucDestination);
            this.ContentArea.Controls.Add(this.rbtnIncremental);
            this.ContentArea.Controls.Add(this.rbtnBase);
            this.ContentArea.Controls.Add(this.rbtnFull);
            this.ContentArea.Controls.Add(this.lblType);
            resources.ApplyResources(this.ContentArea, "ContentArea");
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BaseButtonBar.SetAutoResize508Button(this.btnCancel, true);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BaseButtonBar.SetAutoResize508Button(this.btnOk, true);
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblType
            // 
            resources.ApplyResources(this.lblType, "lblType");
            this.lblType.Name = "lblType";
            // 
            // rbtnFull
            // 
            resources.ApplyResources(this.rbtnFull, "rbtnFull");
            this.rbtnFull.Checked = true;
            this.rbtnFull.Name = "rbtnFull";
            this.rbtnFull.TabStop = true;
            this.rbtnFull.CheckedChanged += new System.EventHandler(this.rbtnCheckChanged);
            // 
            // rbtnBase
            // 
            resources.ApplyResources(this.rbtnBase, "rbtnBase");
            this.rbtnBase.Name = "rbtnBase";
            this.rbtnBase.CheckedChanged += new System.EventHandler(this.rbtnCheckChanged);
            // 
            // rbtnIncremental
            // 
            resources.ApplyResources(this.rbtnIncremental, "rbtnIncremental");
            this.rbtnIncremental.Name = "rbtnIncremental";
            this.rbtnIncremental.CheckedChanged += new System.EventHandler(this.rbtnCheckChanged);
            // 
            // m_ucDestination
            // 
            this.m_ucDestination.BrowseHidden = true;
            this.m_ucDestination.Destination = null;
            this.m_ucDestination.FolderPath = "";
            resources.ApplyResources(this.m_ucDestination, "m_ucDestination");
            this.m_ucDestination.Name = "m_ucDestination";
            // 
            // DlgImgJobType
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            resources.ApplyResources(this, "$this");
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgImgJobType";
            this.Load += new System.EventHandler(this.DlgImgJobType_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgImgJobType_FormClosing);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion	

        public DlgImgJobType(VProConnection connection, ImageJob imageJob)
        {
            // The controls must exist before LoadStrings sets their text and before the
            // destination control receives the connection.
            InitializeComponent();

            m_Connection = connection;
            m_ImageJob = imageJob;
            LoadStrings();
            m_ucDestination.Connection = m_Connection;
        }

        public override void LocalizeText()
        { 
        }

        private void LoadStrings()
        {
			 this.Text = StringTable.GetString("TITLE_RUN_BACKUP_WITH_OPTIONS");
            btnOk.Text = StringTable.GetString("BUTTON_OK");
            btnCancel.Text = StringTable.GetString("BUTTON_CANCEL");
            lblType.Text = StringTable.GetString("LABEL_IMAGEJOBTYPEFORM_TYPE");
            rbtnFull.Text = StringTable.GetString("RB_IMAGEJOBTYPEFORM_FULL");
            rbtnBase.Text = StringTable.GetString("RB_IMAGEJOBTYPEFORM_BASE");
            rbtnIncremental.Text = StringTable.GetString("RB_IMAGEJOBTYPEFORM_INCREMENTAL");
            m_ucDestination.FolderPrompt = StringTable.GetString("LABEL_IMAGEJOBFOLDERSEDITOR_LOCATION");
        }

        private void DlgImgJobType_Load(object sender, System.EventArgs e)
        {

			// Without a job or a connection there is nothing to offer, so the dialog closes as
			// soon as it loads.
			if (m_ImageJob == null || m_Connection == null)
			{
				Close();
				return;
			}

            try
            {
				// Base is allowed only when the job supports incrementals, and Incremental also
				// requires that the job is not forced to take a base next. Example:
				// IncrementalSupport true with ForceNextBase true gives Base checked and
				// Incremental disabled. IncrementalSupport false leaves only Full.
				rbtnBase.Enabled = m_ImageJob.IncrementalSupport;
                rbtnIncremental.Enabled = m_ImageJob.IncrementalSupport && !m_ImageJob.ForceNextBase;
                if (m_ImageJob.IncrementalSupport)
                {
                    if (m_ImageJob.ForceNextBase)
                    {
                        rbtnBase.Checked = true;
                    }
                    else
                    {
                        rbtnIncremental.Checked = true;
                    }
                }
                else
                {
                    rbtnFull.Checked = true;
                }

                IImageLocation backupLocation = ProtectorUtils.GetBackupLocationObject(m_ImageJob);
                if (backupLocation != null)
                {
                    m_sOriginalFolder = VProUtils.GetLocationDisplayPath(backupLocation);
                }

                List<IImageLocation> allDestinations = m_Connection.GetBackupDestinations();
                this.m_lDest = new List<IImageLocation>(); 
                foreach (IImageLocation iimgloc in allDestinations)
                {
                //Hiding FTP and ESX destinations because FTP is not supported and ESX is not applicable for now.
                    if (!(iimgloc is IFtpLocation) && !(iimgloc is IESXLocation))
                    {                      
                        this.m_lDest.Add(iimgloc);  
                    }
                }

                // The control starts on the job's current location. OK_Click treats that location
                // as unchanged unless the user edits it.
                m_ucDestination.DestinationList = this.m_lDest;
                m_ucDestination.SetFolderFocus();
                m_ucDestination.FolderPath = m_sOriginalFolder;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Get the type of backup we need to run
        /// </summary>
        public eIMAGE_TYPE SelectedType
        {
            get
            {
                // Base is tested first, then Incremental, with Full as the fallback, so one of the
                // three types is always returned.
                if (rbtnBase.Checked)
                {
                    return eIMAGE_TYPE.IMAGE_BASE;
                }
                else if (rbtnIncremental.Checked)
                {
                    return eIMAGE_TYPE.IMAGE_INCREMENT;
                }
                else
                {
                    return eIMAGE_TYPE.IMAGE_FULL;
                }
            }
        }

        private void rbtnCheckChanged(object sender, System.EventArgs e)
        {  
			// Only a full backup may go to another destination. For Base and Incremental the
			// destination control is disabled, and OK_Click ignores it.
			m_ucDestination.Enabled = rbtnFull.Checked;
        }

        /// <summary>
        /// OK button is clicked
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            try
            {
				// Starts as the original job and is replaced by a copy only when a new destination
				// is chosen, so the edits below apply to the copy and not to the stored job.
				ImageJob ijob = m_ImageJob;

				// Check For Backup Location change
				if (this.rbtnFull.Checked)
                {
                    string folderPath = this.m_ucDestination.FolderPath.Trim();
                    
                    // string.Compare is case-sensitive, so typing d:\backup where the original was
                    // D:\Backup counts as a new destination. An empty path keeps the original
                    // destination.
                    if (folderPath.Length > 0 && string.Compare(m_sOriginalFolder, folderPath) != 0)
                    {
                        ImageJob4 tempImageJob = m_ImageJob as ImageJob4;
                        // The copy is the job that receives the new locations, ID and settings
                        // below.
                        ijob = tempImageJob.Copy() as ImageJob;

                        if (!ProtectorUtils.AreFolderCharactersValid(folderPath, Text))
                        {
                            this.m_ucDestination.SetFolderFocus();
                            // Setting DialogResult to None cancels the close that the OK button's
                            // DialogResult would cause, so the dialog stays open.
                            this.DialogResult = DialogResult.None;
                            return;
                        } 

                        //
                        // Verify the destination
                        //
                        IImageLocation iSelectedFolderLoc = m_ucDestination.Destination;
                        FolderLocation fLoc = null;
                        if (null==iSelectedFolderLoc)
                        {
                            // When no destination was picked in the control, the location type is
                            // inferred from the typed path. This call may rewrite folderPath,
                            // which the checks below then use. An unrecognised path falls back to
                            // s_FolderLocTemplate, and the result is copied before Path or the
                            // open storage fields are set on it.
                            fLoc = ProtectorUtils.GetLocationType(m_Connection, ref folderPath);
                            if (null == fLoc)
                            {
                                fLoc = ProtectorUtils.s_FolderLocTemplate;    // Verify as folder
                            }
                            fLoc = fLoc.Copy() as FolderLocation;

                            if (fLoc is IOstLocation)
                            {
                                VProUtils.ParseOpenStoragePath(folderPath, fLoc as IOstLocation);
                            }
                            else
                            {
                                fLoc.Path = folderPath;
                            }
                            //
                            // Check for acceptable FolderLocation Types.
                            //
                            if (fLoc is IOstLocation)
                            {
                                // Open storage and network locations need extra details from the
                                // user. Cancelling either sub-dialog keeps this dialog open
                                // without running anything.
                                DlgOpenStorageDestination OstDlg = new DlgOpenStorageDestination(m_Connection, fLoc, this.m_lDest);
                                OstDlg.ShowDialog(this);

                                if (OstDlg.DialogResult == DialogResult.OK)
                                {
									
                                    this.m_ucDestination.Destination = fLoc;
                                }
                                else
                                {
                                    this.DialogResult = DialogResult.None;			
                                    return;
                                }
                            }
                            else if (fLoc is INetworkLocation)
                            {
                                DlgNetworkDestination netDlg = new DlgNetworkDestination(m_Connection, fLoc, true);
                                netDlg.ShowDialog(this);
                                if (netDlg.DialogResult == DialogResult.OK)
                                {
                                    m_ucDestination.Destination = fLoc;
                                }
                                else
                                {
                                    this.DialogResult = DialogResult.None;
                                    return;				  
                                }
                            }
                        }
                        else
                        {
                            fLoc = iSelectedFolderLoc as FolderLocation;
                        }

                        //if fLoc = OpticalLocation, skip the below validaions
                        if (!(fLoc is OpticalLocation))
                        {
                            //
                            // Verify that the destination is not the same as the source
                            //
                            if (ProtectorUtils.CheckDestinationSameAsSource(m_Connection, this, folderPath, ijob.Volumes))
                            {
                                this.DialogResult = DialogResult.None;
                                return;
                            }
                            else if (ProtectorUtils.CheckDestinationSameAsOffsite(m_Connection, this ,ijob,null,fLoc)) 
                            {
                                this.DialogResult = DialogResult.None;
                                return;
                            }
                            //
                            // Verify that for certain set of locations the users
                            // have changed the drive-letters.
                            //
                            // PromptForDriveNameAsNeeded() should the last step before all validations are complete
                            //
                            else if (!VProUtils.PromptForDriveNameAsNeeded(this, m_Connection, fLoc))
                            {
                                this.DialogResult = DialogResult.None;
                                return; 
                            }
                        }

                        // clear out compression/encryption/password if dedupe
                        if (VProUtils.IsDedupeLocation(fLoc))
                        {
                            ijob.Compression = eIMAGE_COMPRESSION.eIMAGE_COMPRESSION_NONE;
                            ijob.Encryption = eIMAGE_ENCRYPTION.E_IMAGE_ENCRYPTION_NONE;
                            ijob.Password = null;
                        }
                        //
                        // Verify that the source {Organized by Volume} and the destination are not one and the same...
                        //
                        LocationConstraints constraints = new LocationConstraintsClass();
                        // The write context tells ValidateLocation that the location will be
                        // written to. Filename is reset for each volume inside the loop.
                        constraints.Context = eLOCATION_CONTEXT.eLOCATION_CONTEXT_WRITE;
                        // Each volume gets its own copy of the destination, keeping that volume's
                        // file spec (its generated file name when it has no destination yet) and
                        // setting the extension, so the per-volume file names are preserved.
                        foreach (string volume in ijob.Volumes)
                        {
                            FolderLocation fLoc1 = fLoc.Copy() as FolderLocation;                         
                            FolderLocation fLoc2 = ijob.get_Location(volume) as FolderLocation;
                            fLoc1.FileSpec = (fLoc2 != null) ? fLoc2.FileSpec : m_Connection.GetVolume(volume).GeneratedFilename;
                            VProUtils.SetFileExtension(fLoc1);
                            ijob.set_Location(volume, fLoc1);
                            // External locations are checked against the display file name, and
                            // all other locations against the plain file name.
                            constraints.Filename = fLoc1 is ExternalLocation ?
                                ijob.get_DisplayFilename(volume) : ijob.get_Filename(volume);
                            //
                            // Validate the location for this volume
                            //
                            bool bCreateFolder = false;
                            bool bRet = ProtectorUtils.ValidateLocation(m_Connection,this, fLoc1, constraints, ref bCreateFolder, null);                           
                            if (!bRet)
                            {
                                // A failed check for a volume returns without changing
                                // DialogResult. Clearing m_bClose instead makes the FormClosing
                                // handler cancel the close that the OK button triggers.
                                m_bClose = false;
                                return;
                            }
                        }

                        // The copy gets a new ID in braced GUID form (the "B" format). It is
                        // marked run-once, with incremental support turned off.
                        ijob.ID = Guid.NewGuid().ToString("B");
                        ijob.RunOnce = true;
                        ijob.IncrementalSupport = false;


                    }

				    // The change test is repeated so that only a validated copy is added to the
				    // protector and has its locations synced before it runs.
				    if (folderPath.Length > 0 && string.Compare(m_sOriginalFolder, folderPath) != 0)
                    {
                        m_Connection.Protector.AddImageJob(ijob);
                        VProUtils.SyncLocations(m_Connection, ijob);
                    }
                }

                // Runs ijob with the type from SelectedType. That is the new copy when the
                // destination changed, and the original job otherwise.
                ProtectorUtils.RunJobDlg(Handle, m_Connection.Protector, ijob, SelectedType, false, false);
            }
            catch (System.UnauthorizedAccessException ua)
            {
                // Access errors get their own message. Both handlers set DialogResult to None, so
                // the dialog stays open after the error is shown.
                Result result = new Result("MSG_NO_PERMISSIONS");
                VProUtils.ShowErrorMessage(Handle, Text, result, ua.Message, VProUtils.MessageFlags.Error);
                DialogResult = DialogResult.None;//don't close the dialog
			
            }
            catch (System.Exception exp)
            {
                Result result = new Result("ERR_STARTING_IMAGEJOB");
                VProUtils.ShowErrorMessage(Handle, Text, result, exp.Message, VProUtils.MessageFlags.Error);
                DialogResult = DialogResult.None;//don't close the dialog
            }
        }

        private void DlgImgJobType_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Cancels only one close and then resets the flag, so a later OK or Cancel can close
            // the dialog.
            if (!m_bClose)
            {
                e.Cancel = true;
                m_bClose = true;
            }
        }
     
    }
}
