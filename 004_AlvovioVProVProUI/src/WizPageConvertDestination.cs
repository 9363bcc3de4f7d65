/*
 * Lets the user choose where converted virtual disks are written and what each disk file is
 * called. The destination is either a folder, local or network, or, for a VMDK job aimed at ESX, a
 * server with credentials and an import path. Activate reads the current job from the parent
 * WizardConvert, picks ESX, VHD or other mode, lays out the controls and fills the folder combo
 * and the disk list. The one-disk-per-volume handler rebuilds the job's Disks array, and the
 * DiskListViewItem setter derives each row's file name from the job. Next validates the choice,
 * writes names and location back into the job, checks per-target size limits and decides which
 * later wizard pages are shown. The static view flags are shared by every instance of the page and
 * read by DiskListViewItem.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Alvovio.Resources;
using Alvovio.UI.Forms;
using VProObj;

namespace Alvovio.VPro.VProUI
{
    /// <summary>
    /// Most methods fetch the job afresh through wizardParent.GetCurrentJob() instead of holding it
    /// in a field. The only job-derived state kept between calls is the ESX import location and the
    /// saved server key.
    /// </summary>
    public class WizPageConvertDestination : Alvovio.UI.Wizards.ClassicWizardPage
    {
        #region Constants
        /// <summary>
        /// NextEsx puts this prefix in front of a datastore name when it rewrites the bracketed
        /// form, so "[ds1] vms" becomes "/vmfs/volumes/ds1/vms".
        /// </summary>
        private const string IMPORT_ESX_PATH_PREFIX = "/vmfs/volumes/";

        // Size limits in MB
        private const ulong MAX_ESX_DISK_SIZE_MB = 2097152;
        /// <summary>
        /// Every limit is compared with &gt;= against the sum of SizeMB over one disk's included
        /// volumes, so a disk of exactly the limit is already rejected. The ESX limit above is
        /// checked in the ESX branch of Next and these in the folder branch.
        /// </summary>
        private const ulong MAX_VHD_DISK_SIZE_MB = 2097152;
        private const ulong MAX_WORKSTATION4_DISK_SIZE_MB = 262144;
        /// <summary>
        /// Workstation 5 and Workstation 6 targets share this limit. Workstation 4 has the smaller
        /// one above, and the server target has its own constant below.
        /// </summary>
        private const ulong MAX_WORKSTATION56_DISK_SIZE_MB = 972800;
        private const ulong MAX_SERVER_DISK_SIZE_MB = 972800;
        #endregion

        #region Member Variables
        /// <summary>
        /// Used to classify folder text into location kinds, list conversion jobs and backup
        /// destinations, read the agent version and reach the protector that loads volumes and
        /// image files.
        /// </summary>
        private VProConnection m_Connection;
        /// <summary>
        /// Passed by ref to ProtectorUtils.ValidateLocation, which may set it. Its value selects
        /// the CREATE context on the next Next, and Activate resets it to false.
        /// </summary>
        private bool m_bCreateFolder;
        /// <summary>
        /// Stays false until the first Activate has set up the checkbox. Until then the
        /// CheckedChanged handler returns at once.
        /// </summary>
        private bool m_bIsInitialized;
        /// <summary>
        /// Static, so one value is shared by all instances and by DiskListViewItem. Only system or
        /// date view, together with an 8.5 agent, offers the one-disk-per-volume option.
        /// </summary>
        public static bool IsViewBySystem;
        public static bool IsViewByDate;
        public static bool IsViewByFileName;
        /// <summary>
        /// Both mode flags are recomputed at the start of every Activate and steer Next, ToString,
        /// EnableNextButton and the combo handlers.
        /// </summary>
        private bool m_bIsEsx;
        private bool m_bIsVhd;
        /// <summary>
        /// Encrypted key taken from the job's saved ESX location. NextEsx writes it back unchanged,
        /// and an empty key on the saved location does not overwrite it.
        /// </summary>
        private string m_strServerKey;
        /// <summary>
        /// The current job's ESX import location. NextEsx creates it if the job had none and fills
        /// it from the controls.
        /// </summary>
        private ESXLocation m_locImport;
        /// <summary>
        /// Saved ESX locations from all conversion jobs, in the same order their servers were added
        /// to the folder combo. It is used to list the import paths known for the typed server.
        /// </summary>
        private List<IESXLocation> m_lEsxLocs;
        private System.ComponentModel.IContainer components;
        private ColumnHeader m_chVolume;
        private ColumnHeader m_chFilename;
        private UCtrlNetCredentials m_netCredentialsControl;
        private Alvovio.UI.Controls.SymButton m_btnRename;
        /// <summary>
        /// Each row is a DiskListViewItem. Its Text is the disk file name (first column) and
        /// sub-item 1 is the volume description (second column).
        /// </summary>
        protected ListView m_lvDestFiles;
        private Alvovio.UI.Controls.SymButton m_btnBrowse;
        private Label m_lblFolder;
        private FolderBrowserDialog folderBrowserDialog;
        private CheckBox m_checkBoxOneDiskPerVolume;
        private Label m_lblExample;
        private Alvovio.UI.Controls.SymButton btnBrowseImportLocation;
        private TextBox tbImportLocation;
        private Label lblImportLocation;
        private ComboBox m_cbFolder;
        private ComboBox m_cbImportLocation;
        private Label m_lblServerExample;

        /// <summary>
        /// Designer positions of the checkbox, list and Rename button, captured on the first
        /// Activate. The ESX layout can then restore them after the non-ESX layout has moved the
        /// controls up.
        /// </summary>
        private Point? m_ptCheckbox = null;
        private Point? m_ptList = null;
        private Point? m_ptRename = null;
        #endregion

        #region Properties
        private string DestinationPath
        {
            // Reads the path of the job's DestinationLocation, or an empty string when there is
            // none. As a side effect, a NetworkLocation also loads its user name and encrypted
            // password into the credentials control, so every read of this property refreshes
            // those fields.
            get
            {
                WizardConvert wizard = (WizardConvert)wizardParent;
                IP2vSystemInfo systemInfo = wizard.GetCurrentJob();
                FolderLocation location = (FolderLocation)systemInfo.DestinationLocation;
                if (location is NetworkLocation)
                {
                    NetworkLocation networkLocation = location as NetworkLocation;
                    m_netCredentialsControl.UserName = networkLocation.NetworkUser;
                    m_netCredentialsControl.SetPassword(networkLocation.EncryptedPassword, true);
                }
                if (location == null)
                {
                    return string.Empty;
                }
                return location.Path;
            }
            // GetLocationType classifies the text and may rewrite it through ref. A null result
            // falls back to the shared folder template, and Path is then set on the result of
            // Copy().
            set
            {
                WizardConvert wizard = (WizardConvert)wizardParent;
                IP2vSystemInfo systemInfo = wizard.GetCurrentJob();
                IFolderLocation location = ProtectorUtils.GetLocationType(m_Connection, ref value);
                if (location == null)
                {
                    location = ProtectorUtils.s_FolderLocTemplate;
                }
                location = location.Copy() as IFolderLocation;
                location.Path = value;
                // If the drive-name prompt returns false, the setter returns without touching the
                // job, which keeps its previous location. Callers such as Next carry on and later
                // read DestinationPath back.
                if (!VProUtils.PromptForDriveNameAsNeeded(ParentForm, m_Connection, location))
                {
                    return;
                }
                // For a network location, the credentials come from the control. The password goes
                // into EncryptedPassword when the control reports it as encrypted, and into
                // NetworkPassword otherwise.
                if (location is NetworkLocation)
                {
                    NetworkLocation networkLocation = location as NetworkLocation;
                    networkLocation.NetworkUser = m_netCredentialsControl.UserName;
                    if (m_netCredentialsControl.IsPasswordEncrypted())
                    {
                        networkLocation.EncryptedPassword = m_netCredentialsControl.Password;
                    }
                    else
                    {
                        networkLocation.NetworkPassword = m_netCredentialsControl.Password;
                    }
                    m_netCredentialsControl.Enabled = true;
                }
                // The job's location is replaced only after the path and credentials are complete.
                systemInfo.DestinationLocation = (IImageLocation)location;
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Every new page clears the shared static view flags, so values left from an earlier
        /// instance do not carry over.
        /// </summary>
        public WizPageConvertDestination(VProConnection vProConn)
        {
            InitializeComponent();
            m_Connection = vProConn;
            IsViewBySystem = false;
            IsViewByDate = false;
            IsViewByFileName = false;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Activate later overwrites the folder label, the header description and the server
        /// example text to suit ESX or non-ESX mode.
        /// </summary>
        public override void LocalizeText()
        {
            m_chVolume.Text = StringTable.GetString("COL_CONVERT_DEST_SOURCE_DRIVE");
            m_chFilename.Text = StringTable.GetString("COL_CONVERT_DEST_FILENAME");
            m_btnRename.Text = StringTable.GetString("BTN_IMAGEJOBFOLDERSEDITOR_RENAME");
            m_btnBrowse.Text = StringTable.GetString("BTN_BROWSE");
            m_checkBoxOneDiskPerVolume.Text = StringTable.GetString("CB_CONVERT_SEL_ONEDISKPERVOLUME");
            m_lblFolder.Text = StringTable.GetString("LABEL_CONVERT_FOLDER_FOR_VIRTUAL_DISK");
            HeaderTitle = StringTable.GetString("CONVERT_DEST_HDR");
            folderBrowserDialog.Description = StringTable.GetString("LABEL_CONVERT_BROWSE_DESTINATION_FOLDER");
            lblImportLocation.Text = StringTable.GetString("LABEL_CONVERT_IMPORT_LOCATION");
            m_lblExample.Text = StringTable.GetString("LABEL_CONVERT_IMPORT_LOCATION_EXAMPLE");
            btnBrowseImportLocation.Text = StringTable.GetString("BUTTON_BROWSE_O");
            HeaderDescription = StringTable.GetString("CONVERT_DEST_HDR_TEXT");
            m_lblServerExample.Text = StringTable.GetString("LABEL_CONVERT_EXAMPLE_FOR_NONESX");
        } // LocalizeText

        /// <summary>
        /// Runs each time the page is shown. It classifies the job, applies one of two layouts,
        /// fills the destination controls, rebuilds the disk list and recomputes the Next button
        /// and credential state.
        /// </summary>
        public override void Activate()
        {
            // The positions are captured before either layout branch moves anything. After that,
            // the ESX branch can always restore the designer layout.
            if (!m_ptCheckbox.HasValue)
            {
                m_ptCheckbox = m_checkBoxOneDiskPerVolume.Location;
                m_ptList = m_lvDestFiles.Location;
                m_ptRename = m_btnRename.Location;
            }

            WizardConvert wizard = (WizardConvert)wizardParent;
            IP2vSystemInfo systemInfo = wizard.GetCurrentJob();
            // ESX mode means a VMDK job whose target is VMDK_TARGET_ESX or VMDK_TARGET_ESX_3, and
            // VHD mode means a VHD job. Any other job leaves both flags false.
            m_bIsEsx = false;
            m_bIsVhd = false;

            if (systemInfo.DestinationConversionType == eP2V_CONVERSION_TYPES.P2V_CONVERSION_VMDK)
            {
                IP2vSystemInfo2 systemInfo2 = systemInfo as IP2vSystemInfo2;
                IVmdkDiskOptions vmdkOptions = systemInfo2.Options as IVmdkDiskOptions;
                if (vmdkOptions.TargetProduct == eVMDK_TARGET_OPTIONS.VMDK_TARGET_ESX || vmdkOptions.TargetProduct == eVMDK_TARGET_OPTIONS.VMDK_TARGET_ESX_3)
                {
                    m_bIsEsx = true;
                }
                if (vmdkOptions.TargetProduct == eVMDK_TARGET_OPTIONS.VMDK_TARGET_ESX_3)
                {
                    m_bIsEsx = true;
                }
            }
            else if (systemInfo.DestinationConversionType == eP2V_CONVERSION_TYPES.P2V_CONVERSION_VHD)
            {
                m_bIsVhd = true;
            }

            try
            {
                // ESX mode asks for a server name instead of a folder and hides folder browsing.
                // It shows the import-path combo with its browse button and example, and puts the
                // checkbox, list and Rename button back at their designer positions.
                if (m_bIsEsx)
                {
                    m_btnBrowse.Visible = false;
                    m_lblFolder.Text = StringTable.GetString("LABEL_CONVERT_SERVER_NAME");
                    m_netCredentialsControl.GroupBoxText = StringTable.GetString("LABEL_CONVERT_SERVER_CREDENTIALS");
                    HeaderDescription = StringTable.GetString("CONVERT_DEST_HDR_TEXT");
                    m_lblServerExample.Text = StringTable.GetString("LABEL_CONVERT_SERVER_EXAMPLE");
                    lblImportLocation.Visible = true;
                    tbImportLocation.Visible = true;
                    btnBrowseImportLocation.Visible = true;
                    m_lblExample.Visible = true;
                    tbImportLocation.Visible = false;
                    m_cbImportLocation.Visible = true;
                    m_cbFolder.Visible = true;
                    m_checkBoxOneDiskPerVolume.Location = m_ptCheckbox.Value;
                    m_lvDestFiles.Location = m_ptList.Value;
                    m_btnRename.Location = m_ptRename.Value;
                }
                else
                {
                    m_btnBrowse.Visible = true;
                    m_lblFolder.Text = StringTable.GetString("LABEL_CONVERT_FOLDER_FOR_VIRTUAL_DISK");
                    m_netCredentialsControl.GroupBoxText = StringTable.GetString("GBX_NETWORK_CREDENTIALS");
                    HeaderDescription = StringTable.GetString("CONVERT_DEST_HDR_TEXT_FOR_NONESX");
                    m_lblServerExample.Text = StringTable.GetString("LABEL_CONVERT_EXAMPLE_FOR_NONESX");
                    lblImportLocation.Visible = false;
                    tbImportLocation.Visible = false;
                    btnBrowseImportLocation.Visible = false;
                    m_lblExample.Visible = false;
                    m_cbImportLocation.Visible = false;
                    m_cbFolder.Visible = true;
                    // Non-ESX mode hides the import row and moves the checkbox up to the import
                    // label's row, keeping the list at its designer distance below. With designer
                    // values 270 and 293 the offset is 23, so the checkbox moves to 203 and the
                    // list and Rename button to 226.
                    m_checkBoxOneDiskPerVolume.Top = lblImportLocation.Top;
                    int nListOffset = m_ptList.Value.Y - m_ptCheckbox.Value.Y;
                    m_lvDestFiles.Top = lblImportLocation.Top + nListOffset;
                    m_btnRename.Top = m_lvDestFiles.Top;
                }

                // EnableODPV sets the first visibility from the job's disks. The block below then
                // decides the final visibility and the checked state.
                bool bEnableOneDiskPerVolume = EnableODPV(systemInfo);
                m_checkBoxOneDiskPerVolume.Visible = bEnableOneDiskPerVolume;
                // The option is offered only in system or date view with an 8.5 agent, and then
                // the checkbox reflects the job's stored OneDiskPerVolume. Otherwise it is
                // unchecked and hidden, and on an 8.5 agent the job flag is cleared too. A change
                // to Checked here raises CheckedChanged; on the first activation that handler
                // returns because m_bIsInitialized is still false.
                if ((IsViewBySystem || IsViewByDate) && WizardConvert.IsAgentVersion85)
                {
                    m_checkBoxOneDiskPerVolume.Visible = bEnableOneDiskPerVolume;
                    m_checkBoxOneDiskPerVolume.Enabled = bEnableOneDiskPerVolume;
                    m_checkBoxOneDiskPerVolume.Checked = ((IP2vSystemInfo2)systemInfo).OneDiskPerVolume;
                }
                else
                {
                    m_checkBoxOneDiskPerVolume.Checked = false;
                    m_checkBoxOneDiskPerVolume.Visible = false;
                    if (WizardConvert.IsAgentVersion85)
                    {
                        ((IP2vSystemInfo2)systemInfo).OneDiskPerVolume = false;
                    }
                }

                // From here on, CheckedChanged does real work, including when a later activation
                // changes Checked above.
                if (!m_bIsInitialized)
                {
                    m_bIsInitialized = true;
                }
                // The folder controls are filled before the list is rebuilt. The direct call with
                // a null sender rebuilds the job's disks and the list but keeps file names that
                // are already set.
                InitDestinationFolderCtrl();
                checkBoxOneDiskPerVolume_CheckedChanged(null, null);
            }
            catch (Exception ex)
            {
                // A failure anywhere in the setup is traced and shown as a generic error, and the
                // refresh steps below still run.
                Trace.WriteLine(ex);
                Result result = new Result("ERR_GENERIC", new object[0]);
                VProUtils.ShowErrorMessage(Handle, ParentForm.Text, result, ex.Message, VProUtils.MessageFlags.Error);
            }

            // Rename stays disabled until a row is selected, and the create-folder answer from an
            // earlier Next is dropped. The TextChanged handler is called directly to compute the
            // Next button and credential state for the text just loaded.
            wizardParent.Refresh();
            m_btnRename.Enabled = false;
            m_bCreateFolder = false;
            m_cbFolder_TextChanged(this, EventArgs.Empty);
            m_cbFolder.Focus();
        }

        /// <summary>
        /// ESX mode always needs credentials. Otherwise the control is enabled only when the
        /// trimmed folder text classifies as a NetworkLocation, so a null classification disables
        /// it.
        /// </summary>
        public void InitNetworkCredentialsState()
        {
            if (m_bIsEsx)
            {
                m_netCredentialsControl.Enabled = true;
                return;
            }
            string strFolder = m_cbFolder.Text.Trim();
            FolderLocation location = ProtectorUtils.GetLocationType(m_Connection, ref strFolder);
            m_netCredentialsControl.Enabled = location is NetworkLocation;
        }

        /// <summary>
        /// Validates the page and commits it to the job; returning false keeps the wizard on this
        /// page. ESX and folder destinations take separate branches, and both end by choosing which
        /// later pages are shown and writing fresh disk sizes into the job.
        /// </summary>
        public override bool Next()
        {
            base.Next();
            string strFolder = m_cbFolder.Text;
            strFolder = strFolder.Trim();
            FolderLocation folderLocation = ProtectorUtils.GetLocationType(m_Connection, ref strFolder);
            if (folderLocation == null)
            {
                folderLocation = ProtectorUtils.s_FolderLocTemplate;
            }
            // FTP and OstLocation destinations are refused before anything is written to the job.
            if (folderLocation is FtpLocation)
            {
                AlertDialog.Show(StringTable.GetString("ERR_FTP_CANNOT_VIRTUAL_DISK_DEST"), ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            if (folderLocation is OstLocation)
            {
                AlertDialog.Show(StringTable.GetString("ERR_CANNOT_BACKUP_TO_OPEN_STORAGE"), ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            Cursor = Cursors.WaitCursor;
            WizardConvert wizard = (WizardConvert)wizardParent;
            IP2vSystemInfo systemInfo = wizard.GetCurrentJob();

            if (m_bIsEsx)
            {
                // On success, NextEsx has checked the three required fields and the server, and
                // has filled the job's ESX import location.
                if (!NextEsx())
                {
                    Cursor = Cursors.Default;
                    return false;
                }
                // Once NextEsx has copied the password into the import location, it is cleared
                // from the control.
                m_netCredentialsControl.SetPassword("", false);
                // Each row's text is split into FileSpec and Extension on the disk's location. The
                // ESX limit is then checked per disk: two included volumes of 1500000 MB each sum
                // to 3000000, which reaches MAX_ESX_DISK_SIZE_MB and stops Next.
                foreach (DiskListViewItem item in m_lvDestFiles.Items)
                {
                    IP2vDiskInfo diskInfo = item.DiskInfo;
                    FolderLocation location = diskInfo.Location as FolderLocation;
                    location.FileSpec = Path.GetFileNameWithoutExtension(item.Text);
                    location.Extension = Path.GetExtension(item.Text);
                    ulong nDiskSizeMB = 0;
                    object[] volumes = diskInfo.Volumes as object[];
                    if (volumes != null)
                    {
                        foreach (IP2vVolumeInfo volumeInfo in volumes)
                        {
                            if (volumeInfo.IncludeInVirtualDisk)
                            {
                                nDiskSizeMB += volumeInfo.SizeMB;
                            }
                        }
                        if (nDiskSizeMB >= MAX_ESX_DISK_SIZE_MB)
                        {
                            AlertDialog.Show(StringTable.GetString("ERR_VMDK_ON_ESX_UNSUPPORTED_SIZE"), ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return false;
                        }
                    }
                }
            }
            else
            {
                string strPath = m_cbFolder.Text.Trim();
                string[] pathParts = null;
                // Only one trailing backslash is removed, so "C:\VMs\" becomes "C:\VMs" and "C:\"
                // becomes "C:".
                if (strPath.EndsWith("\\"))
                {
                    strPath = strPath.Substring(0, strPath.LastIndexOf("\\"));
                }
                // For a UNC path the leading double backslash is skipped before splitting, so
                // "\\srv\share" gives "srv" and "share". Any empty or blank part, as in "C:\a\\b"
                // or "\\srv\\share", is reported as an invalid path.
                if (strPath.StartsWith("\\\\"))
                {
                    string strUncPath = strPath.Substring(strPath.IndexOf("\\\\") + 2);
                    pathParts = strUncPath.Split(new char[] { '\\' });
                }
                else
                {
                    pathParts = strPath.Split(new char[] { '\\' });
                }
                foreach (string strPart in pathParts)
                {
                    if (string.IsNullOrEmpty(strPart.Trim()))
                    {
                        AlertDialog.Show(StringTable.Format("ERR_INVALID_PATH", strPath), ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        m_cbFolder.Focus();
                        m_cbFolder.SelectAll();
                        return false;
                    }
                }

                // constraints gathers the creation context and the used space of all included
                // volumes for the ValidateLocation call at the end of this branch.
                FolderLocation destLocation = null;
                LocationConstraints constraints = new LocationConstraintsClass();
                if (!ProtectorUtils.AreFolderCharactersValid(strPath, ParentForm.Text))
                {
                    m_cbFolder.Focus();
                    m_cbFolder.SelectAll();
                    return false;
                }
                // An optical drive is refused before the job is changed, and the message names its
                // drive letter.
                if (ProtectorUtils.IsDriveCD(m_Connection, strPath))
                {
                    AlertDialog.Show(this, StringTable.Format("ERR_CANNOT_CONVERT_OPTICAL", UIMainUtils.GetDriveLetter(strPath)), ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    m_cbFolder.Focus();
                    m_cbFolder.SelectAll();
                    return false;
                }
                // The destination is set before the per-disk loop, so the existence check below
                // combines each file name with the new path read back through DestinationPath.
                DestinationPath = strPath;
                if (m_bCreateFolder)
                {
                    constraints.Context = eLOCATION_CONTEXT.eLOCATION_CONTEXT_CREATE;
                }
                else
                {
                    constraints.Context = eLOCATION_CONTEXT.eLOCATION_CONTEXT_NONE;
                }
                // RequiredSizeMB collects used space across all disks, while nDiskSizeMB is per
                // disk. A volume of 100000 MB with 40000 MB free adds 60000 to the first and
                // 100000 to the second.
                constraints.RequiredSizeMB = 0;

                foreach (DiskListViewItem item in m_lvDestFiles.Items)
                {
                    IP2vDiskInfo diskInfo = item.DiskInfo;
                    FolderLocation location = diskInfo.Location as FolderLocation;
                    location.FileSpec = Path.GetFileNameWithoutExtension(item.Text);
                    location.Extension = Path.GetExtension(item.Text);
                    ulong nDiskSizeMB = 0;
                    object[] volumes = diskInfo.Volumes as object[];
                    if (volumes != null)
                    {
                        foreach (IP2vVolumeInfo volumeInfo in volumes)
                        {
                            if (volumeInfo.IncludeInVirtualDisk)
                            {
                                constraints.RequiredSizeMB += (int)(volumeInfo.SizeMB - volumeInfo.FreeSpaceMB);
                                nDiskSizeMB += volumeInfo.SizeMB;
                            }
                        }

                        // A VHD job has a single limit. A VMDK job takes its limit from the target
                        // product, and a target not matched here has no size check.
                        if (m_bIsVhd)
                        {
                            if (nDiskSizeMB >= MAX_VHD_DISK_SIZE_MB)
                            {
                                AlertDialog.Show(StringTable.GetString("ERR_VHD_UNSUPPORTED_SIZE"), ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }
                        }
                        else
                        {
                            IP2vSystemInfo2 systemInfo2 = systemInfo as IP2vSystemInfo2;
                            IVmdkDiskOptions vmdkOptions = systemInfo2.Options as IVmdkDiskOptions;
                            eVMDK_TARGET_OPTIONS targetProduct = vmdkOptions.TargetProduct;
                            if (targetProduct == eVMDK_TARGET_OPTIONS.VMDK_TARGET_WORKSTATION_4)
                            {
                                if (nDiskSizeMB >= MAX_WORKSTATION4_DISK_SIZE_MB)
                                {
                                    AlertDialog.Show(StringTable.GetString("ERR_VMDK_ON_WORKSTATION4_UNSUPPORTED_SIZE"), ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                    return false;
                                }
                            }
                            else if (targetProduct == eVMDK_TARGET_OPTIONS.VMDK_TARGET_WORKSTATION_5 || targetProduct == eVMDK_TARGET_OPTIONS.VMDK_TARGET_WORKSTATION_6)
                            {
                                if (nDiskSizeMB >= MAX_WORKSTATION56_DISK_SIZE_MB)
                                {
                                    AlertDialog.Show(StringTable.GetString("ERR_VMDK_ON_WORKSTATION56_UNSUPPORTED_SIZE"), ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                    return false;
                                }
                            }
                            else if (targetProduct == eVMDK_TARGET_OPTIONS.VMDK_TARGET_SERVER && nDiskSizeMB >= MAX_SERVER_DISK_SIZE_MB)
                            {
                                AlertDialog.Show(StringTable.GetString("ERR_VMDK_ON_SERVER_UNSUPPORTED_SIZE"), ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }
                        }
                    }

                    // Reading DestinationPath here also reloads the job's network credentials into
                    // the control. A too-long path puts that row into edit mode so the name can be
                    // shortened. A NotSupportedException leaves fileInfo null, so the existence
                    // check is skipped for that name.
                    string strFilePath = Path.Combine(DestinationPath, Path.GetFileName(item.Text));
                    FileInfo fileInfo = null;
                    try
                    {
                        fileInfo = new FileInfo(strFilePath);
                    }
                    catch (PathTooLongException)
                    {
                        AlertDialog.ShowError(wizardParent.Text, StringTable.Format("ERR_PATH_TOO_LONG", UIMainUtils.MAX_PATH), this);
                        m_lvDestFiles.LabelEdit = true;
                        m_lvDestFiles.Items[item.Index].Selected = true;
                        m_lvDestFiles.SelectedItems[0].BeginEdit();
                        Cursor = Cursors.Default;
                        return false;
                    }
                    catch (NotSupportedException)
                    {
                    }

                    // An existing file needs the user's consent before it is replaced. Answering
                    // No reopens the row for renaming and keeps the wizard on the page.
                    if (fileInfo != null && fileInfo.Exists)
                    {
                        string strMessage = StringTable.Format("UIM_CS_MSG_FOLDER_CONTAINS_FILE", item.Text) + ". " + StringTable.GetString("UIM_CS_MSG_REPLACE_EXISTING_FILE");
                        if (DialogResult.No == MessageBox.Show(strMessage, HeaderTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation))
                        {
                            m_lvDestFiles.LabelEdit = true;
                            m_lvDestFiles.Items[item.Index].Selected = true;
                            m_lvDestFiles.SelectedItems[0].BeginEdit();
                            Cursor = Cursors.Default;
                            return false;
                        }
                    }
                }

                // The path is assigned again, and the job's location is then passed to
                // ValidateLocation with the size and context constraints. ValidateLocation may set
                // m_bCreateFolder for the next attempt.
                DestinationPath = strPath;
                destLocation = systemInfo.DestinationLocation as FolderLocation;
                bool isValidLocation = false;
                if (!ProtectorUtils.ValidateLocation(m_Connection, ParentForm, destLocation, constraints, ref m_bCreateFolder, null, "ERR_INSUFFICIENT_SPACE", true, false, ref isValidLocation))
                {
                    m_cbFolder.Focus();
                    m_cbFolder.SelectAll();
                    Cursor = Cursors.Default;
                    return false;
                }
            }

            // ESX shows the options page. A VHD job on an agent other than 8.5 hides both options
            // pages, and every other job hides the options page and shows the general options
            // page.
            if (m_bIsEsx)
            {
                wizard.ShowPage(WizardConvert.PageType.OptionsPage, true);
            }
            else if (!WizardConvert.IsAgentVersion85 && m_bIsVhd)
            {
                wizard.ShowPage(WizardConvert.PageType.OptionsPage, false);
                wizard.ShowPage(WizardConvert.PageType.GeneralOptionsPage, false);
            }
            else
            {
                wizard.ShowPage(WizardConvert.PageType.OptionsPage, false);
                wizard.ShowPage(WizardConvert.PageType.GeneralOptionsPage, true);
            }
            // Disk sizes are rewritten only after every check has passed.
            ResetDiskSize();
            Cursor = Cursors.Default;
            return true;
        }

        public override bool Back()
        {
            return base.Back();
        }

        /// <summary>
        /// Builds this page's part of the summary text from the job and the current control values.
        /// Without a job it returns an empty string.
        /// </summary>
        public override string ToString()
        {
            WizardConvert wizard = (WizardConvert)wizardParent;
            IP2vSystemInfo systemInfo = wizard.GetCurrentJob();
            if (systemInfo == null)
            {
                return string.Empty;
            }

            eVMDK_TARGET_OPTIONS targetProduct = eVMDK_TARGET_OPTIONS.VMDK_TARGET_SERVER;
            if (systemInfo.DestinationConversionType == eP2V_CONVERSION_TYPES.P2V_CONVERSION_VMDK)
            {
                IP2vSystemInfo2 systemInfo2 = systemInfo as IP2vSystemInfo2;
                IVmdkDiskOptions vmdkOptions = systemInfo2.Options as IVmdkDiskOptions;
                targetProduct = vmdkOptions.TargetProduct;
            }

            string strType = string.Empty;
            // ESX and ESX_3 share one caption. An unmatched VMDK target or another conversion type
            // leaves the type line empty.
            if (systemInfo.DestinationConversionType == eP2V_CONVERSION_TYPES.P2V_CONVERSION_VMDK)
            {
                if (targetProduct == eVMDK_TARGET_OPTIONS.VMDK_TARGET_WORKSTATION_4)
                {
                    strType = StringTable.GetString("CBX_CONVERT_SEL_VMDK") + " - " + StringTable.GetString("CBX_VMDK_WORKSTATION_4");
                }
                else if (targetProduct == eVMDK_TARGET_OPTIONS.VMDK_TARGET_WORKSTATION_5)
                {
                    strType = StringTable.GetString("CBX_CONVERT_SEL_VMDK") + " - " + StringTable.GetString("CBX_VMDK_WORKSTATION_5");
                }
                else if (targetProduct == eVMDK_TARGET_OPTIONS.VMDK_TARGET_WORKSTATION_6)
                {
                    strType = StringTable.GetString("CBX_CONVERT_SEL_VMDK") + " - " + StringTable.GetString("CBX_VMDK_WORKSTATION_6");
                }
                else if (targetProduct == eVMDK_TARGET_OPTIONS.VMDK_TARGET_SERVER)
                {
                    strType = StringTable.GetString("CBX_CONVERT_SEL_VMDK") + " - " + StringTable.GetString("CBX_VMDK_SERVER");
                }
                else if (targetProduct == eVMDK_TARGET_OPTIONS.VMDK_TARGET_ESX)
                {
                    strType = StringTable.GetString("CBX_CONVERT_SEL_ESX_VMDK");
                }
                else if (targetProduct == eVMDK_TARGET_OPTIONS.VMDK_TARGET_ESX_3)
                {
                    strType = StringTable.GetString("CBX_CONVERT_SEL_ESX_VMDK");
                }
            }
            else if (systemInfo.DestinationConversionType == eP2V_CONVERSION_TYPES.P2V_CONVERSION_VHD)
            {
                strType = StringTable.GetString("CBX_CONVERT_SEL_VHD");
            }

            // The box is drawn as "[X]" only when the option is offered (system or date view with
            // an 8.5 agent) and checked. The line itself appears only when the option is offered.
            string strOneDiskPerVolume = "[  ]";
            StringBuilder sbSummary = new StringBuilder();
            sbSummary.AppendLine(StringTable.GetString("MSG_CONVERT_DEST_TYPE"));
            sbSummary.AppendLine("\t" + strType);
            sbSummary.AppendLine(string.Empty);
            // ESX mode lists server, user and import path. Other modes list the destination folder
            // as typed, without the password.
            if (m_bIsEsx)
            {
                sbSummary.AppendLine(StringTable.GetString("MSG_CONVERT_SERVER_NAME") + " " + m_cbFolder.Text.Trim());
                sbSummary.AppendLine("\t" + StringTable.GetString("MSG_CONVERT_USER_NAME") + " " + m_netCredentialsControl.UserName);
                sbSummary.AppendLine("\t" + StringTable.GetString("MSG_CONVERT_IMPORT_LOCATION") + " " + m_cbImportLocation.Text.Trim());
            }
            else
            {
                sbSummary.AppendLine(StringTable.GetString("MSG_CONVERT_FOLDER_FOR_VIRTUAL_DISK"));
                sbSummary.AppendLine("\t" + m_cbFolder.Text.Trim());
            }
            if ((IsViewBySystem || IsViewByDate) && WizardConvert.IsAgentVersion85 && m_checkBoxOneDiskPerVolume.Checked)
            {
                strOneDiskPerVolume = "[X]";
            }
            sbSummary.AppendLine(string.Empty);
            sbSummary.AppendLine(StringTable.GetString("CONVERT_DISK_FILENAMES"));
            // Each row prints its volume description and then its file name, for example a tab
            // followed by "Data (D:\): host1_D_Drive.vmdk".
            foreach (DiskListViewItem item in m_lvDestFiles.Items)
            {
                sbSummary.AppendLine(string.Format("\t{0}: {1}", item.SubItems[1].Text, item.Text));
            }
            if ((IsViewBySystem || IsViewByDate) && WizardConvert.IsAgentVersion85)
            {
                sbSummary.AppendLine("\t" + strOneDiskPerVolume + " " + StringTable.GetString("MSG_CONVERT_SEL_ONEDISKPERVOLUME"));
            }
            return sbSummary.ToString();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// True only when some physical device contributes more than one included volume to a disk
        /// being created. A disk 0 with C: and D: included gives a count of 2 and true; disks 0 and
        /// 1 with one volume each give false. No disks gives false.
        /// </summary>
        private bool EnableODPV(IP2vSystemInfo systemInfo)
        {
            object[] disks = systemInfo.Disks as object[];
            if (disks == null || disks.Length == 0)
            {
                return false;
            }

            // Counts are keyed by DeviceNumber, so two disk entries with the same device number
            // add to one count.
            Dictionary<int, int> volumeCounts = new Dictionary<int, int>();
            foreach (IP2vDiskInfo diskInfo in disks)
            {
                if (diskInfo.CreateVirtualDisk && diskInfo.Volumes != null)
                {
                    object[] volumes = diskInfo.Volumes as object[];
                    foreach (IP2vVolumeInfo volumeInfo in volumes)
                    {
                        if (volumeInfo.IncludeInVirtualDisk)
                        {
                            int nCount = 0;
                            if (volumeCounts.ContainsKey(diskInfo.DeviceNumber))
                            {
                                nCount = volumeCounts[diskInfo.DeviceNumber];
                            }
                            nCount++;
                            volumeCounts[diskInfo.DeviceNumber] = nCount;
                        }
                    }
                }
            }

            bool bEnable = false;
            foreach (int nCount in volumeCounts.Values)
            {
                if (nCount > 1)
                {
                    bEnable = true;
                    break;
                }
            }
            return bEnable;
        }

        /// <summary>
        /// Fills the destination combo for the current mode and restores the job's saved values
        /// into the controls.
        /// </summary>
        private void InitDestinationFolderCtrl()
        {
            // The server combo lists the server of every conversion job that has an ESX import
            // location, in job order and without removing repeats. m_lEsxLocs keeps the matching
            // locations so the import-path combo can be filled from them.
            if (m_bIsEsx)
            {
                m_cbFolder.Text = string.Empty;
                m_cbFolder.Items.Clear();
                m_lEsxLocs = new List<IESXLocation>();
                List<IP2vSystemInfo> jobs = m_Connection.GetConversionJobs();
                if (jobs != null)
                {
                    foreach (IP2vSystemInfo job in jobs)
                    {
                        IESXLocation esxLocation = job.ESXImportLocation;
                        if (esxLocation != null)
                        {
                            m_cbFolder.Items.Add(esxLocation.Server);
                            m_lEsxLocs.Add(esxLocation);
                        }
                    }
                }
                // Selecting the first entry raises the combo's change handlers, which recompute
                // the Next button and refill the import-path list.
                if (m_cbFolder.Items.Count > 0)
                {
                    m_cbFolder.SelectedIndex = 0;
                }

                WizardConvert wizard = (WizardConvert)wizardParent;
                IP2vSystemInfo systemInfo = wizard.GetCurrentJob();
                // The current job's own ESX location overrides that choice. Its server is added if
                // missing and becomes the text, and its user, key and path fill the other
                // controls.
                m_locImport = systemInfo.ESXImportLocation;
                if (m_locImport != null)
                {
                    if (!m_cbFolder.Items.Contains(m_locImport.Server))
                    {
                        m_cbFolder.Items.Add(m_locImport.Server);
                    }
                    m_cbFolder.Text = m_locImport.Server;
                    m_netCredentialsControl.UserName = m_locImport.Username;
                    string strKey = m_locImport.EncryptedKey;
                    if (strKey != null && strKey.Length > 0)
                    {
                        m_strServerKey = strKey;
                    }
                    m_cbImportLocation.Text = m_locImport.Path;
                    return;
                }
            }
            else
            {
                // A null path, as distinct from an empty one, falls back to the folder holding the
                // running assembly with a trailing backslash. That folder is also written to the
                // job through the DestinationPath setter.
                string strPath = DestinationPath;
                if (strPath != null)
                {
                    m_cbFolder.Text = strPath;
                }
                else
                {
                    Assembly assembly = Assembly.GetExecutingAssembly();
                    FileInfo fileInfo = new FileInfo(assembly.Location);
                    strPath = fileInfo.DirectoryName + "\\";
                    m_cbFolder.Text = strPath;
                    DestinationPath = strPath;
                }
                folderBrowserDialog.SelectedPath = strPath;
                // The drop-down offers the connection's backup destinations except the FTP, ESX
                // and IOstLocation kinds. Each is wrapped in BackupDestinationItem so that
                // selecting it can restore its credentials.
                m_cbFolder.Items.Clear();
                List<IImageLocation> destinations = m_Connection.GetBackupDestinations();
                foreach (IImageLocation destination in destinations)
                {
                    if (!(destination is IFtpLocation) && !(destination is IESXLocation) && !(destination is IOstLocation))
                    {
                        m_cbFolder.Items.Add(new BackupDestinationItem(destination));
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the list from the job's Disks, with one row per disk that has at least one
        /// volume marked IncludeInVirtualDisk. A job with no disks leaves the list empty.
        /// </summary>
        private void InitDiskListViewCtrl()
        {
            WizardConvert wizard = (WizardConvert)wizardParent;
            IP2vSystemInfo systemInfo = wizard.GetCurrentJob();
            m_lvDestFiles.Items.Clear();
            if (systemInfo == null)
            {
                return;
            }
            object[] disks = systemInfo.Disks as object[];
            if (disks == null || disks.Length == 0)
            {
                return;
            }

            foreach (IP2vDiskInfo diskInfo in disks)
            {
                // SystemInfo is set before DiskInfo because the DiskInfo setter reads the job's
                // computer name and conversion type. When the setter throws, as it does for a disk
                // with no included volume, the disk is skipped and keeps its CreateVirtualDisk
                // flag.
                DiskListViewItem item = new DiskListViewItem();
                item.SystemInfo = systemInfo;
                try
                {
                    item.DiskInfo = diskInfo;
                }
                catch
                {
                    continue;
                }

                bool bHasVolumes = false;
                if (item.DiskInfo.Volumes != null)
                {
                    object[] volumes = item.DiskInfo.Volumes as object[];
                    foreach (IP2vVolumeInfo volumeInfo in volumes)
                    {
                        if (volumeInfo.IncludeInVirtualDisk)
                        {
                            bHasVolumes = true;
                        }
                    }
                    // FixExtension swaps whatever extension the generated or stored name had for
                    // the job's type extension before the row is shown.
                    if (bHasVolumes)
                    {
                        item.FixExtension();
                        m_lvDestFiles.Items.Add(item);
                        UpdateDiskInfoObject(item);
                    }
                    // Disks that reach this line get CreateVirtualDisk set to whether any of their
                    // volumes is included.
                    diskInfo.CreateVirtualDisk = bHasVolumes;
                }
            }
        }

        private void UpdateDiskInfoObject(DiskListViewItem theItem)
        {
            IP2vDiskInfo diskInfo = theItem.DiskInfo;
            FolderLocation location = diskInfo.Location.Copy() as FolderLocation;
            location.FileSpec = Path.GetFileNameWithoutExtension(theItem.Text);
            location.Extension = Path.GetExtension(theItem.Text);
        }

        /// <summary>
        /// Checks the ESX fields, copies them into the job's ESX import location and validates the
        /// server and import path. It returns false, after a message and a focus change, on any
        /// failure.
        /// </summary>
        private bool NextEsx()
        {
            WizardConvert wizard = (WizardConvert)wizardParent;
            IP2vSystemInfo systemInfo = wizard.GetCurrentJob();
            // All three fields are required. Focus goes to the first empty one, in the order
            // server, user name, import path.
            if (string.IsNullOrEmpty(m_cbFolder.Text.Trim()) || string.IsNullOrEmpty(m_netCredentialsControl.UserName) || string.IsNullOrEmpty(m_cbImportLocation.Text.Trim()))
            {
                AlertDialog.Show(this, StringTable.GetString("ERR_MISSING_ESX_DATA"), ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                if (string.IsNullOrEmpty(m_cbFolder.Text.Trim()))
                {
                    m_cbFolder.Focus();
                }
                else if (string.IsNullOrEmpty(m_netCredentialsControl.UserName))
                {
                    m_netCredentialsControl.SetFocusOnUser();
                }
                else if (string.IsNullOrEmpty(m_cbImportLocation.Text.Trim()))
                {
                    m_cbImportLocation.Focus();
                }
                return false;
            }

            // The first successful entry creates the job's ESX location, and later calls edit that
            // same object. Its fields are written before the server is contacted.
            if (m_locImport == null)
            {
                m_locImport = new ESXLocationClass();
                systemInfo.ESXImportLocation = m_locImport;
            }
            m_locImport.Server = m_cbFolder.Text.Trim();
            m_locImport.Username = m_netCredentialsControl.UserName;
            if (m_netCredentialsControl.IsPasswordEncrypted())
            {
                m_locImport.EncryptedPassword = m_netCredentialsControl.Password;
            }
            else
            {
                m_locImport.Password = m_netCredentialsControl.Password;
            }
            m_locImport.EncryptedKey = m_strServerKey;

            string strImportPath = m_cbImportLocation.Text.Trim();
            // The agent version needs at least two dot-separated numeric parts. "8.5.1" gives
            // major 8 and minor 5, while a version without a dot or with non-numeric parts throws
            // out of NextEsx and Next.
            string strAgentVersion = m_Connection.AgentVersion;
            string[] versionParts = strAgentVersion.Split(new char[] { '.' });
            int nMajorVersion = int.Parse(versionParts[0]);
            int nMinorVersion = int.Parse(versionParts[1]);

            // Convert "[datastore] folder" into a full volume path
            if (nMajorVersion == 8 && nMinorVersion >= 5 && strImportPath.StartsWith("["))
            {
                // With "[ds1] vms/a" the closing bracket is at index 4, so the datastore is the 3
                // characters "ds1". The folder starts at index 6, one past the space, and the path
                // becomes "/vmfs/volumes/ds1/vms/a". "[ds1]" alone has no folder and gives
                // "/vmfs/volumes/ds1".
                string strDataStore = strImportPath.Substring(strImportPath.IndexOf('[') + 1, strImportPath.IndexOf(']') - 1);
                int nFolderStart = strImportPath.IndexOf(']') + 2;
                if (nFolderStart < strImportPath.Length)
                {
                    string strFolder = strImportPath.Substring(nFolderStart);
                    strImportPath = IMPORT_ESX_PATH_PREFIX + strDataStore + "/" + strFolder;
                }
                else
                {
                    strImportPath = IMPORT_ESX_PATH_PREFIX + strDataStore;
                }
            }
            // Every trailing slash is removed, so "vms/a//" becomes "vms/a".
            while (strImportPath.EndsWith("/"))
            {
                strImportPath = strImportPath.Substring(0, strImportPath.Length - 1);
            }
            m_locImport.Path = strImportPath;

            bool bValid = false;
            // Validation runs against the SDK URL built from the server text. An expired result
            // stops with its own message even when Validate returned true.
            try
            {
                Cursor = Cursors.WaitCursor;
                EsxSupport.EsxSupport esxSupport = new EsxSupport.EsxSupport();
                esxSupport.HostName = m_cbFolder.Text;
                esxSupport.UserName = m_netCredentialsControl.UserName;
                esxSupport.Password = m_netCredentialsControl.Password;
                esxSupport.Url = string.Format("https://{0}/sdk", esxSupport.HostName);
                bValid = esxSupport.Validate(m_cbImportLocation.Text);
                if (esxSupport.HasExpired())
                {
                    AlertDialog.ShowError(wizardParent.Text, StringTable.GetString("ERROR_ESX_HAS_EXPIRED"));
                    return false;
                }
            }
            catch (Exception)
            {
                // Any exception while validating is reported as a failure to validate the import
                // location, with a hint to check the credentials, and focus returns to the server
                // box. The finally block restores the cursor on every path out of the try.
                StringBuilder sbMessage = new StringBuilder();
                sbMessage.Append(string.Format(StringTable.GetString("ERR_VALIDATE_IMAGE_LOCATION"), m_cbImportLocation.Text));
                sbMessage.Append("\n\n");
                sbMessage.Append(StringTable.GetString("ESX_VERIFY_CREDENTIALS"));
                new AlertDialog(AlertDialog.SeverityLevel.Error, StringTable.GetString("ESX_FAILED_TO_VALIDATE"), sbMessage.ToString(), "", "", "", null) { StartPosition = FormStartPosition.CenterParent }.ShowDialog(this);
                m_cbFolder.Focus();
                return false;
            }
            finally
            {
                Cursor = Cursors.Default;
            }

            // A rejected import path keeps the wizard on the page with focus in the import-path
            // combo.
            if (!bValid)
            {
                StringBuilder sbMessage = new StringBuilder();
                sbMessage.Append(string.Format(StringTable.GetString("ERR_VALIDATE_IMAGE_LOCATION"), m_cbImportLocation.Text));
                new AlertDialog(AlertDialog.SeverityLevel.Error, StringTable.GetString("ESX_FAILED_TO_VALIDATE"), sbMessage.ToString(), "", "", "", null) { StartPosition = FormStartPosition.CenterParent }.ShowDialog(this);
                m_cbImportLocation.Focus();
            }
            return bValid;
        }

        /// <summary>
        /// Sets each disk's SizeMB to the total SizeMB of its included volumes. Included volumes of
        /// 500 and 300 MB give 800, and a disk whose total is 0 keeps its old size.
        /// </summary>
        private void ResetDiskSize()
        {
            WizardConvert wizard = (WizardConvert)wizardParent;
            IP2vSystemInfo systemInfo = wizard.GetCurrentJob();
            object[] disks = systemInfo.Disks as object[];
            if (disks == null || disks.Length == 0)
            {
                return;
            }
            foreach (IP2vDiskInfo diskInfo in disks)
            {
                if (diskInfo.CreateVirtualDisk && diskInfo.Volumes != null)
                {
                    object[] volumes = diskInfo.Volumes as object[];
                    uint nSizeMB = 0;
                    foreach (IP2vVolumeInfo volumeInfo in volumes)
                    {
                        if (volumeInfo.IncludeInVirtualDisk)
                        {
                            nSizeMB += volumeInfo.SizeMB;
                        }
                    }
                    if (nSizeMB > 0)
                    {
                        diskInfo.SizeMB = nSizeMB;
                    }
                }
            }
        }

        /// <summary>
        /// Turns a source image file name into a base name: the directory and extension are
        /// dropped, then incremental suffixes are stripped.
        /// </summary>
        private static string GetImageFileName(string sFileName)
        {
            if (!string.IsNullOrEmpty(sFileName))
            {
                sFileName = Path.GetFileNameWithoutExtension(sFileName);
            }
            // Strip trailing incremental suffixes such as "_i001"
            bool bStripped = true;
            // Three trailing digits are dropped whether or not "_i" precedes them, but only an
            // "_i" makes the loop try again. "disk_i001_i002" becomes "disk_i001", then "disk".
            // "backup123" becomes "backup", and "C_Drive" is left as it is.
            while (bStripped)
            {
                bStripped = false;
                int nLength = sFileName.Length;
                if (nLength > 2 && char.IsDigit(sFileName[nLength - 1]) && char.IsDigit(sFileName[nLength - 2]) && char.IsDigit(sFileName[nLength - 3]))
                {
                    sFileName = sFileName.Substring(0, sFileName.Length - 3);
                    if (sFileName.EndsWith("_i"))
                    {
                        sFileName = sFileName.Substring(0, sFileName.Length - 2);
                        bStripped = true;
                    }
                }
            }
            return sFileName;
        }

        /// <summary>
        /// Next is allowed in ESX mode when server, user name and import path are all filled, and
        /// in other modes when the folder text is not blank. A page not yet on a form is left
        /// alone.
        /// </summary>
        private void EnableNextButton()
        {
            if (ParentForm == null)
            {
                return;
            }
            if (m_bIsEsx)
            {
                if (string.IsNullOrEmpty(m_cbFolder.Text.Trim()) || string.IsNullOrEmpty(m_netCredentialsControl.UserName) || string.IsNullOrEmpty(m_cbImportLocation.Text.Trim()))
                {
                    EnableButtonNext = false;
                }
                else
                {
                    EnableButtonNext = true;
                }
            }
            else if (string.IsNullOrEmpty(m_cbFolder.Text.Trim()))
            {
                EnableButtonNext = false;
            }
            else
            {
                EnableButtonNext = true;
            }

            // Page buttons are refreshed here only when the parent form's direct base class has
            // exactly this full name.
            Type parentType = ParentForm.GetType();
            if (parentType.BaseType.FullName.CompareTo("Alvovio.VPro.VProUI.VProWizard") == 0)
            {
                ((Alvovio.UI.Wizards.ClassicWizard)ParentForm).UpdatePageButtons();
            }
        }
        #endregion

        #region Event Handlers
        private void m_cbFolder_TextChanged(object sender, EventArgs e)
        {
            // Fewer than two characters, such as "C" alone, disable Next without the full check.
            // The credentials state is recomputed only for longer text.
            if (m_cbFolder.Text.Length < 2)
            {
                EnableButtonNext = false;
            }
            else
            {
                EnableNextButton();
                InitNetworkCredentialsState();
            }
            WizParent.UpdatePageButtons();
            // In ESX mode, typing a server name refreshes the list of import paths saved for that
            // exact name.
            if (m_bIsEsx)
            {
                m_cbFolder_SelectedValueChanged(null, null);
            }
        }

        /// <summary>
        /// A local connection uses the standard folder dialog. A remote one uses the shell browser
        /// rooted at the network neighbourhood and limited to file-system folders. Cancelling
        /// either leaves the text and the job unchanged.
        /// </summary>
        private void m_btnBrowse_Click(object sender, EventArgs e)
        {
            string strFolder = m_cbFolder.Text;
            try
            {
                if (m_Connection.IsLocalComputer)
                {
                    folderBrowserDialog.SelectedPath = m_cbFolder.Text;
                    if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                    {
                        strFolder = folderBrowserDialog.SelectedPath;
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    string strSelected = ProtectorUtils.ShellBrowseForFolder(ParentForm, StringTable.GetString("LABEL_CONVERT_BROWSE_DESTINATION_FOLDER"), BrowseFlags.RestrictToFilesystem | BrowseFlags.NewDialogStyle, FolderID.NetworkNeighborhood, true, m_cbFolder.Text);
                    if (strSelected != null)
                    {
                        strFolder = strSelected;
                    }
                    else
                    {
                        return;
                    }
                }

                if (!string.IsNullOrEmpty(strFolder))
                {
                    strFolder = ProtectorUtils.SlashAppend(strFolder);
                    m_cbFolder.Text = strFolder;
                }
                // The optical-drive check runs after the text is updated, so a refused CD path
                // stays in the box but is not written to the job.
                if (ProtectorUtils.IsDriveCD(m_Connection, m_cbFolder.Text))
                {
                    AlertDialog.Show(this, StringTable.Format("ERR_CANNOT_CONVERT_OPTICAL", UIMainUtils.GetDriveLetter(m_cbFolder.Text)), ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                DestinationPath = m_cbFolder.Text;
            }
            catch (Exception ex)
            {
                Result result = new Result("ERR_GENERIC", new object[0]);
                VProUtils.ShowErrorMessage(Handle, ParentForm.Text, result, ex.Message, VProUtils.MessageFlags.Error);
            }
        }

        private void m_lvDestFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_btnRename.Enabled = m_lvDestFiles.SelectedItems.Count > 0;
        }

        /// <summary>
        /// Editing is enabled only for the duration of a rename. AfterLabelEdit switches it off
        /// again, and F2 and double-click lead here too.
        /// </summary>
        private void m_btnRename_Click(object sender, EventArgs e)
        {
            if (m_lvDestFiles.SelectedItems.Count == 0)
            {
                return;
            }
            m_lvDestFiles.LabelEdit = true;
            m_lvDestFiles.SelectedItems[0].BeginEdit();
        }

        private void m_lvDestFiles_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            m_lvDestFiles.LabelEdit = false;
            // Cancelling stops the ListView from applying the typed label itself. The label is
            // applied below only after passing the checks, and FixExtension then forces the type
            // extension: for a VMDK job, "data" and "data.img" both become "data.vmdk".
            e.CancelEdit = true;
            string strLabel = e.Label;
            // A null label, which the ListView reports when the edit ended without a change, and
            // an empty one both keep the old name.
            if (strLabel == null || strLabel.Length == 0)
            {
                return;
            }
            // Invalid characters and duplicates reopen the edit on the same row instead of
            // discarding the typed name.
            if (!ProtectorUtils.AreFilenameCharactersValid(strLabel, ParentForm.Text))
            {
                m_lvDestFiles.LabelEdit = true;
                m_lvDestFiles.SelectedItems[0].BeginEdit();
                return;
            }
            // The typed label is compared, exactly and with case, with the current names of the
            // other rows.
            foreach (DiskListViewItem item in m_lvDestFiles.Items)
            {
                if (!item.Selected && item.Text == e.Label)
                {
                    AlertDialog.Show(StringTable.Format("ERR_DUPLICATE_FILENAME", e.Label), ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    m_lvDestFiles.LabelEdit = true;
                    m_lvDestFiles.SelectedItems[0].BeginEdit();
                    return;
                }
            }

            DiskListViewItem selectedItem = (DiskListViewItem)m_lvDestFiles.SelectedItems[0];
            selectedItem.Text = e.Label;
            selectedItem.FixExtension();
            UpdateDiskInfoObject(selectedItem);
        }

        private void m_lvDestFiles_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                m_btnRename_Click(sender, null);
            }
        }

        /// <summary>
        /// The host name that DNS gives for the address, or the fallback where DNS has none.
        /// </summary>
        private static string GetHostName(IPAddress address, string fallback)
        {
            try
            {
                return Dns.GetHostEntry(address).HostName;
            }
            catch (System.Net.Sockets.SocketException)
            {
                return fallback;
            }
        }

        /// <summary>
        /// Rebuilds the job's Disks array to match the one-disk-per-volume choice and the current
        /// view, then resizes the disks and rebuilds the list.
        /// </summary>
        private void checkBoxOneDiskPerVolume_CheckedChanged(object sender, EventArgs e)
        {
            if (!m_bIsInitialized)
            {
                return;
            }
            // File-name view, or an agent other than 8.5, only rebuilds the list from the existing
            // disks. When Activate changes Checked on a later activation, the handler gets a
            // non-null sender and treats it as a toggle.
            if (IsViewByFileName || !WizardConvert.IsAgentVersion85)
            {
                InitDiskListViewCtrl();
                return;
            }

            // File names are regenerated only when the user toggles the option
            bool bResetFileNames = sender != null;
            // The checkbox state is stored on the job before any disks are rebuilt.
            WizardConvert wizard = (WizardConvert)wizardParent;
            IP2vSystemInfo systemInfo = wizard.GetCurrentJob();
            ((IP2vSystemInfo2)systemInfo).OneDiskPerVolume = m_checkBoxOneDiskPerVolume.Checked;

            // includedVolumes keeps the volumes chosen for conversion in disk order, while
            // nVolumeCount counts every volume. The checked branch sizes its array from that
            // count.
            List<IP2vVolumeInfo> includedVolumes = new List<IP2vVolumeInfo>();
            object[] disks = systemInfo.Disks as object[];
            int nVolumeCount = 0;
            if (disks == null || disks.Length == 0)
            {
                return;
            }
            foreach (IP2vDiskInfo diskInfo in disks)
            {
                if (diskInfo.Volumes != null)
                {
                    object[] volumes = diskInfo.Volumes as object[];
                    if (volumes != null)
                    {
                        foreach (IP2vVolumeInfo volumeInfo in volumes)
                        {
                            nVolumeCount++;
                            if (volumeInfo.IncludeInVirtualDisk)
                            {
                                includedVolumes.Add(volumeInfo);
                            }
                        }
                    }
                }
            }

            // VolumesToConvert receives the GenericID of each included volume, in the same order.
            IP2vSystemInfo2 systemInfo2 = systemInfo as IP2vSystemInfo2;
            object[] volumeIds = new object[includedVolumes.Count];
            int nIdIndex = 0;
            foreach (IP2vVolumeInfo volumeInfo in includedVolumes)
            {
                IP2vVolumeInfo2 volumeInfo2 = (IP2vVolumeInfo2)volumeInfo;
                volumeIds[nIdIndex++] = volumeInfo2.GenericID;
            }
            systemInfo2.VolumesToConvert = volumeIds;

            // Checked builds one disk per volume, including volumes that are not included, which
            // get CreateVirtualDisk false. Disk 0 with C: and D: plus disk 1 with E: gives three
            // disks, each keeping its device number.
            if (m_checkBoxOneDiskPerVolume.Checked)
            {
                object[] newDisks = new object[nVolumeCount];
                int nDiskIndex = 0;
                foreach (IP2vDiskInfo diskInfo in disks)
                {
                    if (diskInfo.Volumes != null)
                    {
                        object[] volumes = diskInfo.Volumes as object[];
                        foreach (IP2vVolumeInfo volumeInfo in volumes)
                        {
                            IP2vDiskInfo newDisk = new P2vDiskInfoClass();
                            newDisk.CreateVirtualDisk = volumeInfo.IncludeInVirtualDisk;
                            newDisk.DeviceNumber = diskInfo.DeviceNumber;
                            newDisk.Options = null;
                            newDisks[nDiskIndex++] = newDisk;
                            object[] diskVolumes = new object[1];
                            diskVolumes[0] = volumeInfo;
                            FolderLocation location = diskInfo.Location.Copy() as FolderLocation;
                            // A fresh name comes from the volume's source image file name,
                            // stripped by GetImageFileName. This happens when the location has no
                            // FileSpec, or always when the user toggled the option.
                            if (string.IsNullOrEmpty(location.FileSpec) || bResetFileNames)
                            {
                                location.FileSpec = GetImageFileName(volumeInfo.SourceLocation.DisplayFilename);
                            }
                            // The extension includes its dot, for example ".vhd" for a VHD job.
                            if (string.IsNullOrEmpty(location.Extension))
                            {
                                location.Extension = "." + DiskListViewItem.GetTypeExtension(systemInfo.DestinationConversionType);
                            }
                            newDisk.Location = (IImageLocation)location;
                            newDisk.Volumes = diskVolumes;
                        }
                    }
                }
                systemInfo.Disks = newDisks;
            }
            else
            {
                IImageLocation sv2iLocation = null;
                IP2vSystemInfo sourceSystemInfo = null;
                VProAuto.IProtectorAuto4 protector = (VProAuto.IProtectorAuto4)m_Connection.Protector;
                // Date view groups the included volumes by the device id of each volume's first
                // segment, as reported by the protector. It then creates one disk per device.
                if (IsViewByDate)
                {
                    sourceSystemInfo = wizard.GetCurrentJob();
                    Dictionary<string, List<IP2vVolumeInfo>> volumesByDevice = new Dictionary<string, List<IP2vVolumeInfo>>();
                    int nDiskIndex = 0;
                    foreach (IP2vVolumeInfo volumeInfo in includedVolumes)
                    {
                        IVolume3 volume = protector.get_Volume(volumeInfo.VolumeID) as IVolume3;
                        object[] segments = (object[])volume.Segments;
                        ISegment segment = (ISegment)segments[0];
                        bool bFound = false;
                        foreach (KeyValuePair<string, List<IP2vVolumeInfo>> pair in volumesByDevice)
                        {
                            if (pair.Key == segment.DeviceId)
                            {
                                pair.Value.Add(volumeInfo);
                                bFound = true;
                                break;
                            }
                        }
                        if (!bFound)
                        {
                            List<IP2vVolumeInfo> deviceVolumes = new List<IP2vVolumeInfo>();
                            deviceVolumes.Add(volumeInfo);
                            volumesByDevice.Add(segment.DeviceId, deviceVolumes);
                        }
                    }

                    object[] newDisks = new object[volumesByDevice.Count];
                    string strFileSpec = null;
                    foreach (KeyValuePair<string, List<IP2vVolumeInfo>> pair in volumesByDevice)
                    {
                        IP2vDiskInfo newDisk = new P2vDiskInfoClass();
                        object[] diskVolumes = new object[pair.Value.Count];
                        int nVolumeIndex = 0;
                        IPAddress address;
                        // A dotted name that parses as an IP address is resolved through DNS,
                        // which blocks; an address with no host name is used as it is. The result
                        // is upper-cased, while plain names are lower-cased.
                        if (systemInfo.ComputerName.Contains(".") && IPAddress.TryParse(systemInfo.ComputerName, out address))
                        {
strFileSpec = GetHostName(address, systemInfo.ComputerName).ToUpper() + "_";
                        }
                        else
                        {
                            strFileSpec = systemInfo.ComputerName.ToLower() + "_";
                        }
                        IFolderLocation location = (IFolderLocation)systemInfo.DestinationLocation.Copy();
                        foreach (IP2vVolumeInfo volumeInfo in pair.Value)
                        {
                            diskVolumes[nVolumeIndex] = volumeInfo;
                            strFileSpec = strFileSpec + volumeInfo.DriveLetter.ToUpper() + "_";
                            nVolumeIndex++;
                        }
                        // For computer "Host1" with volumes "C:\" and "D:\" on one device, the
                        // name grows to "host1_C:\_D:\_Drive". Removing the invalid ':' and '\'
                        // then gives "host1_C_D_Drive".
                        strFileSpec += "Drive";
                        char[] invalidChars = Path.GetInvalidFileNameChars();
                        foreach (char invalidChar in invalidChars)
                        {
                            if (strFileSpec.IndexOf(invalidChar) != -1)
                            {
                                strFileSpec = strFileSpec.Replace(new string(invalidChar, 1), string.Empty);
                            }
                        }
                        location.FileSpec = strFileSpec;
                        // The date-view extension is ".vmdk" whatever the conversion type.
                        location.Extension = ".vmdk";
                        newDisk.Location = (IImageLocation)location;
                        newDisk.Volumes = diskVolumes;
                        newDisk.CreateVirtualDisk = true;
                        newDisks[nDiskIndex] = newDisk;
                        nDiskIndex++;
                    }
                    // sourceSystemInfo is the job returned by GetCurrentJob, so these disks end up
                    // on the job again at the end of the handler.
                    sourceSystemInfo.Disks = newDisks;
                }
                else
                {
                    // System view reloads the source image file's disk layout through the
                    // protector. An empty display file name, or any failure while loading, is
                    // traced and leaves the job's Disks untouched.
                    try
                    {
                        IP2vSystemInfo2 currentSystemInfo2 = (IP2vSystemInfo2)systemInfo;
                        sv2iLocation = currentSystemInfo2.Sv2iFileLocation;
                        if (sv2iLocation.DisplayFilename.Length > 0)
                        {
                            sourceSystemInfo = protector.LoadSV2i(sv2iLocation) as IP2vSystemInfo;
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine(ex);
                    }

                    if (sourceSystemInfo != null)
                    {
                        object[] sourceDisks = sourceSystemInfo.Disks as object[];
                        if (sourceDisks == null || sourceDisks.Length == 0)
                        {
                            return;
                        }
                        // Every loaded disk and volume starts excluded. A volume becomes included
                        // again only when its VolumeID matches an included volume, and then its
                        // source password is copied across and its disk is flagged for creation.
                        foreach (IP2vDiskInfo sourceDisk in sourceDisks)
                        {
                            sourceDisk.CreateVirtualDisk = false;
                            object[] sourceVolumes = sourceDisk.Volumes as object[];
                            if (sourceVolumes != null)
                            {
                                foreach (IP2vVolumeInfo sourceVolume in sourceVolumes)
                                {
                                    sourceVolume.IncludeInVirtualDisk = false;
                                    foreach (IP2vVolumeInfo includedVolume in includedVolumes)
                                    {
                                        if (sourceVolume.VolumeID == includedVolume.VolumeID)
                                        {
                                            sourceVolume.IncludeInVirtualDisk = true;
                                            sourceVolume.SourceEncryptedPassword = includedVolume.SourceEncryptedPassword;
                                            sourceDisk.CreateVirtualDisk = true;
                                            break;
                                        }
                                    }
                                }
                            }

                            // Location and options come from the current disk with the same device
                            // number, so choices made on earlier pages survive the reload.
                            foreach (IP2vDiskInfo currentDisk in systemInfo.Disks as object[])
                            {
                                if (currentDisk.DeviceNumber == sourceDisk.DeviceNumber)
                                {
                                    sourceDisk.Location = currentDisk.Location;
                                    sourceDisk.Options = currentDisk.Options;
                                    break;
                                }
                            }

                            // A disk with exactly one included volume is named from that volume's
                            // image file name. With several, FileSpec is emptied, so the DiskInfo
                            // setter later generates a computer-and-drives name.
                            if (sourceDisk.CreateVirtualDisk)
                            {
                                FolderLocation location = sourceDisk.Location as FolderLocation;
                                if (string.IsNullOrEmpty(location.FileSpec) || bResetFileNames)
                                {
                                    if (sourceVolumes != null)
                                    {
                                        IP2vVolumeInfo singleVolume = null;
                                        bool bMultipleVolumes = false;
                                        foreach (IP2vVolumeInfo sourceVolume in sourceVolumes)
                                        {
                                            if (sourceVolume.IncludeInVirtualDisk)
                                            {
                                                if (singleVolume == null)
                                                {
                                                    singleVolume = sourceVolume;
                                                }
                                                else
                                                {
                                                    bMultipleVolumes = true;
                                                }
                                            }
                                        }
                                        location.FileSpec = "";
                                        if (!bMultipleVolumes && singleVolume != null)
                                        {
                                            location.FileSpec = GetImageFileName(singleVolume.SourceLocation.DisplayFilename);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // The job's Disks are replaced only when a source layout was found.
                if (sourceSystemInfo != null)
                {
                    systemInfo.Disks = sourceSystemInfo.Disks;
                }
            }

            // The sizes are recomputed before the list is rebuilt, and Rename follows the
            // selection that remains.
            ResetDiskSize();
            InitDiskListViewCtrl();
            m_btnRename.Enabled = m_lvDestFiles.SelectedItems.Count > 0;
        }

        /// <summary>
        /// The datastore browser needs a server of at least two characters and a non-empty user
        /// name and password. Otherwise a connection failure is reported and focus returns to the
        /// server box. Cancelling the browser moves focus to the import-path combo.
        /// </summary>
        private void BrowseImportLocation_Click(object sender, EventArgs e)
        {
            string strServer = m_cbFolder.Text;
            strServer = strServer.Trim();
            string strUserName = m_netCredentialsControl.UserName;
            string strPassword = m_netCredentialsControl.Password;
            if (strServer.Length < 2 || strUserName.Length <= 0 || strPassword.Length <= 0)
            {
                string strMessage = StringTable.GetString("ESX_CONNECTION_FAILURE");
                string strDetails = StringTable.GetString("ESX_VERIFY_CREDENTIALS");
                new AlertDialog(AlertDialog.SeverityLevel.Error, ParentForm.Text, strMessage, strDetails, null, null, null, null) { StartPosition = FormStartPosition.CenterParent }.ShowDialog(this);
                m_cbFolder.Focus();
                return;
            }
            using (ESX.BrowseEsxDataStoreDlg dlg = new ESX.BrowseEsxDataStoreDlg())
            {
                dlg.Server = strServer;
                dlg.Username = strUserName;
                dlg.Password = strPassword;
                if (DialogResult.OK == dlg.ShowDialog(this))
                {
                    m_cbImportLocation.Text = dlg.ImportPath;
                }
                else
                {
                    m_cbImportLocation.Focus();
                }
            }
        }

        private void WizPageConvertDestination_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// In ESX mode the import-path combo lists the paths of the saved locations whose server
        /// equals the combo text exactly. In other modes a chosen backup destination fills or
        /// clears the credentials.
        /// </summary>
        private void m_cbFolder_SelectedValueChanged(object sender, EventArgs e)
        {
            if (m_bIsEsx)
            {
                m_cbImportLocation.Items.Clear();
                if (m_lEsxLocs != null)
                {
                    foreach (IESXLocation esxLocation in m_lEsxLocs)
                    {
                        if (esxLocation.Server == m_cbFolder.Text)
                        {
                            m_cbImportLocation.Items.Add(esxLocation.Path);
                        }
                    }
                }
            }
            else
            {
                BackupDestinationItem destinationItem = m_cbFolder.SelectedItem as BackupDestinationItem;
                if (destinationItem != null)
                {
                    // The network check comes first and returns, so the branch that clears
                    // credentials runs only for a folder location that is not a network location.
                    if (destinationItem.Location is INetworkLocation)
                    {
                        INetworkLocation networkLocation = destinationItem.Location as INetworkLocation;
                        m_netCredentialsControl.UserName = networkLocation.NetworkUser;
                        m_netCredentialsControl.SetPassword(networkLocation.EncryptedPassword, true);
                        return;
                    }
                    if (destinationItem.Location is IFolderLocation)
                    {
                        m_netCredentialsControl.UserName = string.Empty;
                        m_netCredentialsControl.SetPassword(string.Empty, false);
                    }
                }
            }
        }

        /// <summary>
        /// Changes to the user name and to the import path re-run the Next button check, because
        /// ESX mode requires both.
        /// </summary>
        private void m_netCredentialsControl_OnUsernameChanged(object sender, EventArgs e)
        {
            EnableNextButton();
        }

        private void cbImportLocation_TextChanged(object sender, EventArgs e)
        {
            EnableNextButton();
        }
        #endregion

        #region Component Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The filename column is added before the source-drive column, which is why row Text is
        /// the file name and sub-item 1 the volume description. The folder combo starts hidden
        /// until Activate shows it, and the positions set here are the ones Activate captures on
        /// first use. LocalizeText assigns new text to most of these captions.
        /// </summary>
        private void InitializeComponent()
        {
            m_chVolume = new ColumnHeader();
            m_chFilename = new ColumnHeader();
            m_btnRename = new Alvovio.UI.Controls.SymButton();
            m_lvDestFiles = new ListView();
            m_btnBrowse = new Alvovio.UI.Controls.SymButton();
            m_lblFolder = new Label();
            folderBrowserDialog = new FolderBrowserDialog();
            m_checkBoxOneDiskPerVolume = new CheckBox();
            m_lblExample = new Label();
            btnBrowseImportLocation = new Alvovio.UI.Controls.SymButton();
            tbImportLocation = new TextBox();
            lblImportLocation = new Label();
            m_netCredentialsControl = new UCtrlNetCredentials();
            m_cbFolder = new ComboBox();
            m_cbImportLocation = new ComboBox();
            m_lblServerExample = new Label();
            SuspendLayout();
            // 
            // m_chVolume
            // 
            m_chVolume.Text = "*Source Drive";
            m_chVolume.Width = 174;
            // 
            // m_chFilename
            // 
            m_chFilename.Text = "*Filename";
            m_chFilename.Width = 222;
            // 
            // m_btnRename
            // 
            m_btnRename.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            m_btnRename.Location = new Point(437, 292);
            m_btnRename.Margin = new Padding(3, 2, 3, 2);
            m_btnRename.Name = "m_btnRename";
            m_btnRename.Size = new Size(96, 23);
            m_btnRename.TabIndex = 10;
            m_btnRename.Text = "*Rename";
            m_btnRename.UseVisualStyleBackColor = false;
            m_btnRename.Click += new EventHandler(m_btnRename_Click);
            // 
            // m_lvDestFiles
            // 
            m_lvDestFiles.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            m_lvDestFiles.Columns.AddRange(new ColumnHeader[] { m_chFilename, m_chVolume });
            m_lvDestFiles.FullRowSelect = true;
            m_lvDestFiles.GridLines = true;
            m_lvDestFiles.HideSelection = false;
            m_lvDestFiles.Location = new Point(23, 293);
            m_lvDestFiles.MultiSelect = false;
            m_lvDestFiles.Name = "m_lvDestFiles";
            m_lvDestFiles.Size = new Size(403, 81);
            m_lvDestFiles.TabIndex = 9;
            m_lvDestFiles.UseCompatibleStateImageBehavior = false;
            m_lvDestFiles.View = View.Details;
            m_lvDestFiles.AfterLabelEdit += new LabelEditEventHandler(m_lvDestFiles_AfterLabelEdit);
            m_lvDestFiles.SelectedIndexChanged += new EventHandler(m_lvDestFiles_SelectedIndexChanged);
            m_lvDestFiles.DoubleClick += new EventHandler(m_btnRename_Click);
            m_lvDestFiles.KeyUp += new KeyEventHandler(m_lvDestFiles_KeyUp);
            // 
            // m_btnBrowse
            // 
            m_btnBrowse.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            m_btnBrowse.Location = new Point(437, 31);
            m_btnBrowse.Margin = new Padding(3, 2, 3, 2);
            m_btnBrowse.Name = "m_btnBrowse";
            m_btnBrowse.Size = new Size(96, 23);
            m_btnBrowse.TabIndex = 2;
            m_btnBrowse.Text = "*Browse...";
            m_btnBrowse.UseVisualStyleBackColor = false;
            m_btnBrowse.Click += new EventHandler(m_btnBrowse_Click);
            // 
            // m_lblFolder
            // 
            m_lblFolder.AutoSize = true;
            m_lblFolder.Location = new Point(20, 15);
            m_lblFolder.Name = "m_lblFolder";
            m_lblFolder.Size = new Size(111, 13);
            m_lblFolder.TabIndex = 0;
            m_lblFolder.Text = "*F&older for virtual disk:";
            // 
            // folderBrowserDialog
            // 
            folderBrowserDialog.Description = "*Browse destination folder for the virtual disk(s)...";
            // 
            // m_checkBoxOneDiskPerVolume
            // 
            m_checkBoxOneDiskPerVolume.AutoSize = true;
            m_checkBoxOneDiskPerVolume.Location = new Point(23, 270);
            m_checkBoxOneDiskPerVolume.Name = "m_checkBoxOneDiskPerVolume";
            m_checkBoxOneDiskPerVolume.Size = new Size(127, 17);
            m_checkBoxOneDiskPerVolume.TabIndex = 8;
            m_checkBoxOneDiskPerVolume.Text = "*One disk per volume";
            m_checkBoxOneDiskPerVolume.UseVisualStyleBackColor = true;
            m_checkBoxOneDiskPerVolume.CheckedChanged += new EventHandler(checkBoxOneDiskPerVolume_CheckedChanged);
            // 
            // m_lblExample
            // 
            m_lblExample.AutoSize = true;
            m_lblExample.Location = new Point(20, 242);
            m_lblExample.Name = "m_lblExample";
            m_lblExample.Size = new Size(228, 13);
            m_lblExample.TabIndex = 7;
            m_lblExample.Text = "*(Example: [Storage] usr/bin/VMware Images/)";
            // 
            // btnBrowseImportLocation
            // 
            btnBrowseImportLocation.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnBrowseImportLocation.Location = new Point(437, 217);
            btnBrowseImportLocation.Margin = new Padding(3, 2, 3, 2);
            btnBrowseImportLocation.Name = "btnBrowseImportLocation";
            btnBrowseImportLocation.Size = new Size(96, 23);
            btnBrowseImportLocation.TabIndex = 6;
            btnBrowseImportLocation.Text = "*Browse...";
            btnBrowseImportLocation.UseVisualStyleBackColor = false;
            btnBrowseImportLocation.Click += new EventHandler(BrowseImportLocation_Click);
            // 
            // tbImportLocation
            // 
            tbImportLocation.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tbImportLocation.Location = new Point(23, 219);
            tbImportLocation.Name = "tbImportLocation";
            tbImportLocation.Size = new Size(403, 20);
            tbImportLocation.TabIndex = 5;
            // 
            // lblImportLocation
            // 
            lblImportLocation.AutoSize = true;
            lblImportLocation.Location = new Point(20, 203);
            lblImportLocation.Name = "lblImportLocation";
            lblImportLocation.Size = new Size(138, 13);
            lblImportLocation.TabIndex = 4;
            lblImportLocation.Text = "*Import path on ESX server:";
            // 
            // m_netCredentialsControl
            // 
            m_netCredentialsControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_netCredentialsControl.Location = new Point(23, 98);
            m_netCredentialsControl.Name = "m_netCredentialsControl";
            m_netCredentialsControl.Size = new Size(403, 92);
            m_netCredentialsControl.TabIndex = 3;
            m_netCredentialsControl.UserName = "";
            m_netCredentialsControl.OnUsernameChanged += new EventHandler(m_netCredentialsControl_OnUsernameChanged);
            // 
            // m_cbFolder
            // 
            m_cbFolder.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_cbFolder.AutoCompleteMode = AutoCompleteMode.Suggest;
            m_cbFolder.AutoCompleteSource = AutoCompleteSource.ListItems;
            m_cbFolder.FormattingEnabled = true;
            m_cbFolder.Location = new Point(23, 32);
            m_cbFolder.Name = "m_cbFolder";
            m_cbFolder.Size = new Size(403, 21);
            m_cbFolder.TabIndex = 1;
            m_cbFolder.Visible = false;
            m_cbFolder.SelectedValueChanged += new EventHandler(m_cbFolder_SelectedValueChanged);
            m_cbFolder.TextChanged += new EventHandler(m_cbFolder_TextChanged);
            // 
            // m_cbImportLocation
            // 
            m_cbImportLocation.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_cbImportLocation.FormattingEnabled = true;
            m_cbImportLocation.Location = new Point(23, 219);
            m_cbImportLocation.Name = "m_cbImportLocation";
            m_cbImportLocation.Size = new Size(403, 21);
            m_cbImportLocation.TabIndex = 5;
            m_cbImportLocation.Visible = false;
            m_cbImportLocation.TextChanged += new EventHandler(cbImportLocation_TextChanged);
            // 
            // m_lblServerExample
            // 
            m_lblServerExample.Location = new Point(20, 56);
            m_lblServerExample.Name = "m_lblServerExample";
            m_lblServerExample.Size = new Size(406, 39);
            m_lblServerExample.TabIndex = 11;
            m_lblServerExample.Text = "Example1: ESX03\r\nExample2: 127.28.16.33";
            // 
            // WizPageConvertDestination
            // 
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(m_lblServerExample);
            Controls.Add(m_cbImportLocation);
            Controls.Add(m_cbFolder);
            Controls.Add(m_lblExample);
            Controls.Add(btnBrowseImportLocation);
            Controls.Add(tbImportLocation);
            Controls.Add(lblImportLocation);
            Controls.Add(m_checkBoxOneDiskPerVolume);
            Controls.Add(m_netCredentialsControl);
            Controls.Add(m_btnRename);
            Controls.Add(m_lvDestFiles);
            Controls.Add(m_btnBrowse);
            Controls.Add(m_lblFolder);
            HeaderDescription = "*Enter the destination type and filename for the conversion.";
            HeaderTitle = "*Destination Type and Filename ";
            Name = "WizPageConvertDestination";
            Size = new Size(551, 390);
            Load += new EventHandler(WizPageConvertDestination_Load);
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        #region DiskListViewItem
        /// <summary>
        /// A list row tied to one disk of a conversion job. Its text is the disk's file name, and
        /// its second column lists the volumes the disk will hold.
        /// </summary>
        internal class DiskListViewItem : ListViewItem
        {
            private IP2vDiskInfo diskInfo;
            private IP2vSystemInfo systemInfo;

            public IP2vDiskInfo DiskInfo
            {
                get
                {
                    return diskInfo;
                }
                // Rejects null, then builds the volume description and a drive part from the
                // included volumes, and finally picks the row's file name. It throws when no
                // volume is included, and callers skip such disks. SystemInfo must already be set
                // because the name generation reads it.
                set
                {
                    if (value == null)
                    {
                        throw new ArgumentException("DiskInfo cannot be set to null!");
                    }
                    ListViewItem.ListViewSubItem subItem = new ListViewItem.ListViewSubItem();
                    diskInfo = value;
                    FolderLocation location = (FolderLocation)diskInfo.Location;
                    object[] volumes = diskInfo.Volumes as object[];
                    StringBuilder sbVolumes = new StringBuilder();
                    string strDrives = null;
                    bool bMissingDriveLetter = false;
                    bool bHasVolumes = false;
                    string strStarLabel = string.Empty;
                    if (volumes != null)
                    {
                        foreach (IP2vVolumeInfo volumeInfo in volumes)
                        {
                            if (volumeInfo.IncludeInVirtualDisk)
                            {
                                if (sbVolumes.Length > 0)
                                {
                                    sbVolumes.Append(", ");
                                }
                                if (!string.IsNullOrEmpty(volumeInfo.Label))
                                {
                                    sbVolumes.Append(volumeInfo.Label + " ");
                                    // A volume whose drive letter is "*:\" supplies its label for
                                    // later use in the file name. An unlabelled one leaves the
                                    // label empty.
                                    if (volumeInfo.DriveLetter == "*:\\")
                                    {
                                        strStarLabel = volumeInfo.Label;
                                    }
                                }
                                sbVolumes.Append("(" + volumeInfo.DriveLetter + ")");
                                // Drive letters are joined with underscores, so included volumes
                                // "C:\" and "D:\" give "C:\_D:\", and the description reads
                                // "(C:\), (D:\)" with each label before its letter.
                                strDrives += string.IsNullOrEmpty(strDrives) ? volumeInfo.DriveLetter : "_" + volumeInfo.DriveLetter;
                                bHasVolumes = true;
                            }
                            // Every volume is checked here, included or not. A missing letter on
                            // any of them appends "Disk" and the device number directly after the
                            // description, as in "(C:\)Disk0".
                            if (string.IsNullOrEmpty(volumeInfo.DriveLetter))
                            {
                                bMissingDriveLetter = true;
                            }
                        }
                    }
                    if (!bHasVolumes)
                    {
                        throw new Exception("Disk does not contain conversion volumes.");
                    }

                    // Invalid file-name characters are removed, except '*', which is replaced by
                    // the saved label. "C:\_D:\" becomes "C_D", and "*:\" with label "Recovery"
                    // becomes "Recovery".
                    char[] invalidChars = Path.GetInvalidFileNameChars();
                    foreach (char invalidChar in invalidChars)
                    {
                        if (strDrives.IndexOf(invalidChar) != -1)
                        {
                            if (invalidChar == '*')
                            {
                                strDrives = strDrives.Replace(new string(invalidChar, 1), strStarLabel);
                            }
                            else
                            {
                                strDrives = strDrives.Replace(new string(invalidChar, 1), string.Empty);
                            }
                        }
                    }
                    if (bMissingDriveLetter)
                    {
                        sbVolumes.Append(string.Format("Disk{0}", diskInfo.DeviceNumber));
                    }
                    subItem.Text = sbVolumes.ToString();
                    SubItems.Add(subItem);

                    // In file-name view the row shows the file name of the disk's current location
                    // and no name is generated.
                    if (WizPageConvertDestination.IsViewByFileName)
                    {
                        Text = Path.GetFileName(diskInfo.Location.DisplayFilename);
                        return;
                    }

                    // Without a FileSpec, the name is the computer name, the drive part and
                    // "_Drive". A dotted name that parses as an IP address is resolved through
                    // GetHostName and upper-cased; plain names are lower-cased. "Host1" with C:
                    // and D: gives "host1_C_D_Drive.vmdk" for a VMDK job, and FileSpec records the
                    // name without its extension.
                    if (string.IsNullOrEmpty(location.FileSpec))
                    {
                        IPAddress address;
                        if (SystemInfo.ComputerName.Contains(".") && IPAddress.TryParse(SystemInfo.ComputerName, out address))
                        {
strDrives = GetHostName(address, SystemInfo.ComputerName).ToUpper() + "_" + strDrives + "_Drive";
                        }
                        else
                        {
                            strDrives = systemInfo.ComputerName.ToLower() + "_" + strDrives + "_Drive";
                        }
                        Text = string.Format("{0}.{1}", strDrives, GetTypeExtension(systemInfo.DestinationConversionType));
                        location.FileSpec = strDrives;
                        return;
                    }
                    // An existing FileSpec is shown with the location's stored Extension, which
                    // the list code then corrects with FixExtension.
                    Text = location.FileSpec + location.Extension;
                }
            }

            /// <summary>
            /// Null is rejected so that the DiskInfo setter and FixExtension can always read the
            /// job.
            /// </summary>
            public IP2vSystemInfo SystemInfo
            {
                get
                {
                    return systemInfo;
                }
                set
                {
                    if (value == null)
                    {
                        throw new ArgumentException("SystemInfo cannot be set to null!");
                    }
                    systemInfo = value;
                }
            }

            public DiskListViewItem()
            {
            }

            /// <summary>
            /// Maps a conversion type to an extension without its dot. Any type not listed gives an
            /// empty string.
            /// </summary>
            internal static string GetTypeExtension(eP2V_CONVERSION_TYPES type)
            {
                string strExtension = string.Empty;
                switch (type)
                {
                    case eP2V_CONVERSION_TYPES.P2V_CONVERSION_V2I:
                        strExtension = "v2i";
                        break;
                    case eP2V_CONVERSION_TYPES.P2V_CONVERSION_D2I:
                        strExtension = "d2i";
                        break;
                    case eP2V_CONVERSION_TYPES.P2V_CONVERSION_VHD:
                        strExtension = "vhd";
                        break;
                    case eP2V_CONVERSION_TYPES.P2V_CONVERSION_VMDK:
                        strExtension = "vmdk";
                        break;
                }
                return strExtension;
            }

            /// <summary>
            /// Replaces everything after the last dot with the job's type extension, or appends one
            /// when there is no dot. For a VMDK job, "a.b.vhd" becomes "a.b.vmdk" and "disk"
            /// becomes "disk.vmdk"; an unlisted type turns "disk.vhd" into "disk.".
            /// </summary>
            public void FixExtension()
            {
                string strExtension = GetTypeExtension(systemInfo.DestinationConversionType);
                int nDotIndex = Text.LastIndexOf(".");
                if (nDotIndex < 0)
                {
                    Text += string.Format(".{0}", strExtension);
                    return;
                }
                string strText = Text.Substring(0, nDotIndex + 1) + strExtension;
                Text = strText;
            }
        }
        #endregion
    }
}
