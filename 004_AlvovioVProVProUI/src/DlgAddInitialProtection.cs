/*
 * Runs a first-time backup setup dialog that offers two default jobs, a drive-image backup of the
 * computer and a file backup of predefined folders, both written to one destination path. On load
 * it closes at once if the connection already has jobs; otherwise OnLoad builds template jobs with
 * default schedules, picks drives from the easy-setup interface, fills in the destination and
 * recomputes which controls and buttons are enabled. The link labels open sub-dialogs that change
 * the shared state (m_alDrives, m_alFolders, the two template jobs, the job names), and each
 * change is redisplayed. On OK the destination is validated, real jobs are built from the
 * templates and the current selections, added to the protector, optionally run, and the method
 * then polls until the service lists them. Refresh and F5 rescan disks asynchronously and reload
 * the dialog when the rescan completes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;
using Alvovio.UI.Controls;
using Alvovio.UI.Forms;
using Alvovio.Resources;

namespace Alvovio.VPro.VProUI
{
    public class DlgAddInitialProtection : VProDialog
    {
        /// <summary>
        /// Folder name appended after the destination drive and the first word of the product name
        /// when OnLoad builds a default path from DestinationDrive.
        /// </summary>
        private const string DEFAULT_BACKUP_LOCATION = "Backups";

        /// <summary>
        /// Template image job created once by OnLoad; it holds only the schedule, interval and
        /// enabled settings, which OK copies onto the job it actually adds.
        /// </summary>
        private VProObj.ImageJob m_ijImage = null;
        /// <summary>
        /// Template file/folder job created once by OnLoad; its schedule settings are copied onto
        /// the real file job on OK unless the destination is optical.
        /// </summary>
        private VProObj.ImageJob m_ijFileFolder = null;

        /// <summary>
        /// Set once the user picks drives by hand; from then on browsing for a new destination no
        /// longer asks the easy-setup interface to recalculate its backup data.
        /// </summary>
        private bool m_bUserCustomizedDrives = false;
        /// <summary>
        /// Destination path that OnLoad last filled in automatically; it is passed to the location
        /// validators on OK.
        /// </summary>
        private string m_sDefaultFolderPath;
        /// <summary>
        /// Kept in a field so that the same delegate instance added to RescanDisksComplete can be
        /// removed again when the rescan finishes.
        /// </summary>
        private VProConnection.RescanDisksCompleteDelegate m_RescanDisksCompleteDel = null;

        /// <summary>
        /// Network credentials remembered between OK attempts and prefilled into the credentials
        /// dialog; browsing to a new path clears both.
        /// </summary>
        private string m_sUserName = null;
        private string m_sPassword = null;
        EasySetupInt.IEasySetup m_EasySetupInt = null;
        /// <summary>
        /// Selected source drives as VProObj.Volume objects; OK requires at least one when the
        /// computer backup is checked.
        /// </summary>
        ArrayList m_alDrives = null;
        /// <summary>
        /// Folder items for the file backup, mixing FolderSelection and DisplayExtensionGroup list
        /// view items.
        /// </summary>
        ArrayList m_alFolders = null;
        /// <summary>
        /// When true, the next OnLoad discards m_alDrives and rebuilds it from the easy-setup drive
        /// list, then clears this flag.
        /// </summary>
        bool m_bEasySetupDrives = false;
        private string s_Drive = null;
        /// <summary>
        /// True until the Load handler finishes; while set, OnLoad parents its alerts on ParentForm
        /// instead of this dialog.
        /// </summary>
        private bool m_bLoading = true;
        /// <summary>
        /// Whether the last destination OnLoad resolved is optical; while true the schedule
        /// controls stay disabled whatever the checkboxes say.
        /// </summary>
        private bool m_bIsOptical = false;
        private List<VProObj.Volume> m_lRelatedDrives = null;
        /// <summary>
        /// One-shot guard so related drives found through include tags are merged into m_alDrives
        /// only on the first DisplaySelectedDrives call.
        /// </summary>
        private bool m_bDrivesChecked = false;
        /// <summary>
        /// Guards against re-entering the OK handler while its nested modal dialogs or DoEvents
        /// pump messages.
        /// </summary>
        private bool m_bInOK = false;

        /// <summary>
        /// Only read by OnLoad when it is asked to ignore the default location; OnLoad normalises
        /// it in place, so after that the getter returns the value with a trailing backslash.
        /// </summary>
        public string DestinationDrive
        {
            set { s_Drive = value; }
            get { return s_Drive; }
        }

        /// <summary>
        /// Invisible menu strip that exists only to host the F5 shortcut item, so that F5 triggers
        /// the same refresh as the Refresh button.
        /// </summary>
        MenuStatusStrip menuHidden = new MenuStatusStrip();
        ToolStripMenuItem miF5Handler = new ToolStripMenuItem();

        /// <summary>
        /// Parameterless form with no connection; only the title is set, so the methods that use
        /// m_Connection or m_EasySetupInt cannot work on this instance.
        /// </summary>
        public DlgAddInitialProtection()
            : base(null)
        {
            InitializeComponent();
            try
            {
                this.Text = StringTable.GetString("UIM_TITLE_EASY_SETUP");
            }
            catch (Exception) { }
        }

        /// <summary>
        /// An empty or null alDrives makes the first OnLoad choose drives from the easy-setup
        /// interface; a non-empty list is kept as the user's starting selection.
        /// </summary>
        public DlgAddInitialProtection(VProConnection vProConn, ArrayList alDrives)
            : base(vProConn)
        {
            InitializeComponent();

            try
            {
                this.Text = StringTable.GetString("UIM_TITLE_EASY_SETUP");
            }
            catch (Exception) { }

            m_RescanDisksCompleteDel = new VProConnection.RescanDisksCompleteDelegate(this.OnRescanDisksComplete);

            m_alDrives = alDrives;

            miF5Handler.ShortcutKeys = Keys.F5;
            miF5Handler.Click += new EventHandler(m_RefreshButton_Click);
            menuHidden.Items.Add(miF5Handler);
            menuHidden.Visible = false;
            Controls.Add(menuHidden);


            // Any failure here is swallowed, leaving m_alFolders partly filled or m_EasySetupInt
            // null.
            try
            {
                m_alFolders = new ArrayList();
                ProtectorUtils.GetExtensionGroups(m_Connection.Protector);

                // The file backup starts with the predefined folder set, copied into a mutable
                // ArrayList so the folder dialog can replace it.
                FolderSelection[] preDefinedFolders = UIMainUtils.GetPredefinedFolders();

                foreach (FolderSelection displayFolder in preDefinedFolders)
                {
                    m_alFolders.Add(displayFolder);
                }
                m_EasySetupInt = new EasySetupInt.CEasySetupClass();
                if (m_alDrives == null || m_alDrives.Count == 0)
                {
                    m_bEasySetupDrives = true;
                }
            }
            catch { }
        }

        /// <summary>
        /// All text comes from the string table; any exception is swallowed, so a missing key
        /// leaves the remaining controls with their designer text.
        /// </summary>
        public override void LocalizeText()
        {
            try
            {
                this.Text = StringTable.GetString("UIM_TITLE_EASY_SETUP");
                m_lblDescription.Text = StringTable.Format("UIM_MSG_EASY_SETUP_DESC", UIMainUtils.GetProductNameForControls());

                // Backup my computer
                m_chkMyComputer.Text = StringTable.GetString("UIM_LABEL_BACK_UP_MY_COMPUTER");
                m_lblJobNameImage.Text = StringTable.GetString("LABEL_NAME_N");
                m_lblDrives.Text = StringTable.GetString("UIM_LABEL_IMAGE_DRIVES");
                m_lblScheduleImage.Text = StringTable.GetString("UIM_LABEL_IMAGE_SCHEDULE");

                // Backup my documents
                m_chkMyDocuments.Text = StringTable.GetString("UIM_LABEL_BACK_UP_MY_DOCUMENTS");
                m_lblJobNameFF.Text = StringTable.GetString("LABEL_NAME");
                m_lblFolders.Text = StringTable.GetString("UIM_LABEL_FF_FILES");
                m_lblScheduleFF.Text = StringTable.GetString("UIM_LABEL_FF_SCHEDULE");

                // Storage location
                m_gbStorage.Text = StringTable.GetString("UIM_LABEL_BACK_STORAGE_LOCATION");
                m_llDestination.Text = StringTable.GetString("UIM_LABEL_EASY_DESTINATION");

                m_OKButton.Text = StringTable.GetString("BUTTON_OK");
                m_MyCancelButton.Text = StringTable.GetString("BUTTON_CANCEL");
                m_btnCustom.Text = StringTable.GetString("BUTTON_CUSTOM_BACKUP");
                m_RefreshButton.Text = StringTable.GetString("UIM_BUTTON_REFRESH");
                m_BrowseButton.Text = StringTable.GetString("UIM_BUTTON_BROWSE");

                m_llJobNameImage.Text = StringTable.GetString("UIM_MSG_DEFAULT_IMAGE_NAME");
                m_llJobNameFF.Text = StringTable.GetString("UIM_MSG_DEFAULT_FILE_FOLDER_NAME");

                // Buttons are realigned after their localised captions are set because caption
                // length changes their auto-sized widths.
                ButtonAligner ba = new ButtonAligner();
                ba.AddControl(m_OKButton);
                ba.AddControl(m_MyCancelButton);
                ba.AddControl(m_btnCustom);
                ba.Layout();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// The flag is cleared after the internal call returns; a second click that arrives while a
        /// nested dialog or DoEvents is running is ignored.
        /// </summary>
        private void m_OKButton_Click(object sender, EventArgs e)
        {
            if (m_bInOK)
                return;
            m_bInOK = true;
            m_OKButton_Click_Internal(sender, e);
            m_bInOK = false;
        }

        /// <summary>
        /// Validates the selections, resolves and checks the destination, builds and adds the image
        /// job or jobs and the file job, sets the protector's default location, shows the
        /// completion dialog, optionally runs the new jobs, then waits for the service job list to
        /// catch up. Each validation failure shows a message and returns with the dialog still
        /// open.
        /// </summary>
        private void m_OKButton_Click_Internal(object sender, EventArgs e)
        {
            bool bMyComputer;
            bool bMyDocuments;
            string sJobNameImage;
            string sJobNameFF;

            bMyComputer = m_chkMyComputer.Checked;
            bMyDocuments = m_chkMyDocuments.Checked;
            sJobNameImage = m_llJobNameImage.Text;
            sJobNameFF = m_llJobNameFF.Text;

            // Computer backup checks run in order: a drive is required, then a name, then no two
            // selected drives may share an exclusive tag.
            if (bMyComputer == true)
            {
                if (m_alDrives == null || m_alDrives.Count == 0)
                {
                    AlertDialog.Show((IWin32Window)this, StringTable.GetString("ERR_VOLUME_REQUIRED"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                else if (sJobNameImage == null || sJobNameImage.Length == 0)
                {
                    AlertDialog.Show((IWin32Window)this, StringTable.GetString("ERR_NAME_REQUIRED"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    m_llJobNameImage.Focus();
                    return;
                }
                else
                {
                    if (CheckForExclusiveTags() == true)
                        return;
                }
            }

            if (bMyDocuments == true)
            {
                if (sJobNameFF == null || sJobNameFF.Length == 0)
                {
                    AlertDialog.Show((IWin32Window)this, StringTable.GetString("ERR_NAME_REQUIRED"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    m_llJobNameFF.Focus();
                    return;
                }
            }

            // Trimmed so a destination of only spaces counts as empty.
            string sLocation = m_tbDestination.Text.Trim();

            if (sLocation == null || sLocation.Length == 0)
            {
                AlertDialog.Show((IWin32Window)this, StringTable.Format("UIM_ERR_DESTINATION_REQUIRED", UIMainUtils.GetProductName()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Make sure they're not using any invalid characters.
            if (ProtectorUtils.AreFolderCharactersValid(sLocation, this.Text) == false)
            {
                m_tbDestination.SelectAll();
                m_tbDestination.Focus();
                return;
            }

            // A bare drive such as "E:" becomes "E:\" so it names the root rather than the current
            // directory of that drive.
            if (sLocation.Length == 2 && sLocation[1] == ':')
            {
                sLocation += "\\";
            }

            this.Cursor = Cursors.WaitCursor;

            // GetLocationType may rewrite sLocation through the ref parameter; when it returns
            // null the shared template location is used instead.
            VProObj.FolderLocation flNewLocation = ProtectorUtils.GetLocationType(m_Connection, ref sLocation);
            if (flNewLocation == null)
                flNewLocation = ProtectorUtils.s_FolderLocTemplate;

            // We could not determine the type of this location. Display a message.
            if (flNewLocation == null)
            {
                this.Cursor = Cursors.Default;
                AlertDialog.Show((IWin32Window)this, StringTable.Format("UIM_ERR_DESTINATION_REQUIRED", UIMainUtils.GetProductName()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // FTP destinations are rejected for this dialog.
            if (flNewLocation is VProObj.IFtpLocation)
            {
                this.Cursor = Cursors.Default;
                AlertDialog.Show((IWin32Window)this, StringTable.GetString("ERR_CANNOT_BACKUP_TO_FTP"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            // The resolved location is copied before its Path and FileSpec are changed, so the
            // shared template object is not altered.
            VProObj.FolderLocation flNewLocation2 = (VProObj.FolderLocation)flNewLocation.Copy();
            flNewLocation2.Path = sLocation;
            // The first drive's generated file name is used as the file spec while the location is
            // prompted for and validated; each volume gets its own file spec later.
            if (m_alDrives != null && m_alDrives.Count > 0)
                flNewLocation2.FileSpec = ((VProObj.Volume)m_alDrives[0]).GeneratedFilename;

            // If the drive is 'Removable Disk' type then prompt for name
            if (VProUtils.PromptForDriveNameAsNeeded(this, m_Connection, flNewLocation2) == false)
                return;

            VProObj.NetworkLocation networkLocation;
            // For UNC locations, request credentials.
            if (flNewLocation2 is VProObj.INetworkLocation)
            {
                // The remembered credentials are prefilled; cancelling aborts OK, and accepted
                // values are stored both on the location and in the dialog fields for the next
                // attempt.
                networkLocation = flNewLocation2 as VProObj.NetworkLocation;
                DlgNetworkCredentials dialog = new DlgNetworkCredentials(m_Connection.Protector);
                if (m_sUserName != null) dialog.sUsername = m_sUserName;
                if (m_sPassword != null) dialog.sPassword = m_sPassword;
                if (DialogResult.Cancel == dialog.ShowDialog((IWin32Window)this))
                {
                    this.Cursor = Cursors.Default;
                    return;
                }
                networkLocation.NetworkUser = m_sUserName = dialog.sUsername;
                networkLocation.NetworkPassword = m_sPassword = dialog.sPassword;
            }

            VProObj.LocationConstraints lcConstraints = new VProObj.LocationConstraints();
            // External locations are checked against their display file name, others against the
            // next file name that would be written.
            lcConstraints.Filename = ((flNewLocation2 is VProObj.ExternalLocation) ? flNewLocation2.DisplayFilename : flNewLocation2.NextFilename);
            lcConstraints.Context = VProObj.eLOCATION_CONTEXT.eLOCATION_CONTEXT_WRITE;
            bool bCreateFolder = false;
            // ValidateLocation may set bCreateFolder. The flag is reset before the
            // job-level validation below, so a value set here is never read.
            if (!ProtectorUtils.ValidateLocation(m_Connection, this, flNewLocation2, lcConstraints, ref bCreateFolder, m_sDefaultFolderPath))
            {
                this.Cursor = Cursors.Default;
                return;
            }

            // Null unless the destination is optical; later steps use this to drop schedules and
            // to split a multi-drive image into one job per drive.
            VProObj.OpticalLocation oxl = flNewLocation2 as VProObj.OpticalLocation;

            this.Cursor = Cursors.WaitCursor;

            try
            {
                ArrayList alNewJobs = new ArrayList();

                VProObj.ImageJob ijImageCopy = null;
                VProObj.ImageJob ijFFCopy = null;

                if (bMyComputer == true)
                {
                    // Optical destinations get a full image without incrementals; every other
                    // destination gets a base image with incremental support.
                    ijImageCopy = new VProObj.ImageJob();
                    VProObj.IImageJob2 iIJ = ijImageCopy as VProObj.IImageJob2;
                    iIJ.RunOnce = false;
                    iIJ.Compression = VProObj.eIMAGE_COMPRESSION.eIMAGE_COMPRESSION_MEDIUM;
                    iIJ.DisplayName = sJobNameImage;
                    iIJ.Description = StringTable.GetString("UIM_MSG_DEFAULT_MY_COMPUTER_DESCRIPTION");

                    if (flNewLocation2 is VProObj.OpticalLocation)
                    {
                        iIJ.Type = VProSvc.eIMAGE_TYPE.IMAGE_FULL;
                        iIJ.IncrementalSupport = false;
                    }
                    else
                    {
                        iIJ.Type = VProSvc.eIMAGE_TYPE.IMAGE_BASE;
                        iIJ.IncrementalSupport = true;
                    }

                    // Volume IDs in m_alDrives order; m_alDrives is non-empty here because the
                    // computer-backup check above returns when it is empty.
                    int i = 0;
                    object[] oVols = new object[m_alDrives.Count];
                    foreach (VProObj.Volume v in m_alDrives)
                    {
                        oVols[i++] = VProUtils.GetVolumeID(v);
                    }

                    iIJ.Volumes = oVols;

                    // Returns when the destination lies on one of the selected source volumes.
                    if (ProtectorUtils.CheckDestinationSameAsSource(m_Connection, this, sLocation, (object[])iIJ.Volumes))
                    {
                        this.Cursor = Cursors.Default;
                        return;
                    }
                    iIJ.Reason = VProObj.eIMAGE_REASON.REASON_USER;
                    // A full image has no scheduled or incremental task and is marked as
                    // event-driven; a base image copies its schedule, interval, enabled state and
                    // event monitors from the m_ijImage template.
                    if (iIJ.Type == VProSvc.eIMAGE_TYPE.IMAGE_FULL)
                    {
                        iIJ.Task = null;
                        iIJ.IncrementalTask = null;
                        iIJ.Reason = VProObj.eIMAGE_REASON.REASON_EVENT;
                    }
                    else
                    {
                        iIJ.BaseInterval = (m_ijImage as VProObj.IImageJob2).BaseInterval;
                        iIJ.Task = m_ijImage.Task;
                        iIJ.IncrementalTask = m_ijImage.IncrementalTask;
                        iIJ.Enabled = m_ijImage.Enabled;
                        iIJ.EventMonitors = m_ijImage.EventMonitors;
                        iIJ.SizeQuotaMB = 0;
                        iIJ.NotifyOverSizeQuota = true;
                        iIJ.OverSizeQuotaAutoCleanup = false;
                        iIJ.ConsolidateFrequency = VProObj.eCONSOLIDATE_FREQUENCY.CF_DAY;
                    }

                    flNewLocation2.Path = sLocation;
                    // Each volume gets its own copy of the location whose file spec is that
                    // volume's generated file name, registered under that volume's ID; size quota
                    // support follows the image type.
                    foreach (VProObj.Volume v in m_alDrives)
                    {
                        VProObj.FolderLocation fl = (VProObj.FolderLocation)flNewLocation2.Copy();
                        if (iIJ.Type == VProSvc.eIMAGE_TYPE.IMAGE_FULL)
                        {
                            fl.SupportsSizeQuota = false;
                        }
                        else
                        {
                            fl.SupportsSizeQuota = true;
                        }
                        // Errors are swallowed, so if the protector does not expose these
                        // interfaces the machine-name and machine-folder options keep their
                        // defaults.
                        try
                        {
                            VProAuto.IProtectorAuto2 proAux2 = (VProAuto.IProtectorAuto2)m_Connection.Protector;
                            VProObj.IImageJob5 ij5 = ijImageCopy as VProObj.IImageJob5;
                            ij5.PrependMachineName = proAux2.PrependUniqueFileName;

                            VProAuto.IProtectorAuto5 proAux5 = m_Connection.Protector as VProAuto.IProtectorAuto5;
                            ij5.CreateMachineSpecificFolder = proAux5.CreateMachineSpecificFolder;
                        }
                        catch
                        {
                        }
                        fl.FileSpec = v.GeneratedFilename;
                        VProObj.IFolderLocation2 iLocation2 = fl as VProObj.IFolderLocation2;
                        if (iLocation2 != null)
                        {
                            // The GUID is stored only when the location supports IFolderLocation2.
                            iLocation2.GUIDValue = VProUtils.GetVolumeGUIDForFilePath(fl.Path);
                        }
                        iIJ.set_Location(VProUtils.GetVolumeID(v), fl);
                    }

                    // The job-level check starts with a cleared flag and validates the whole job,
                    // including every per-volume location set above.
                    bCreateFolder = false;
                    if (!UIMainUtils.ValidateBackupDestination(m_Connection, this, ijImageCopy, ref bCreateFolder, m_sDefaultFolderPath, true, true))
                    {
                        this.Cursor = Cursors.Default;
                        return;
                    }

                    if (flNewLocation2.SupportsCountQuota)
                        iIJ.Quota = VProConsts.DEFAULT_NUMBER_OF_RECOVERY_POINT_SETS;

                    VProObj.IImageJob4 iIJ4 = iIJ as VProObj.IImageJob4;
                    iIJ4.GenerateTOC = GoogleDesktopUtils.EnableGoogleDesktop(m_Connection);

                    // One job is added unless the destination is optical, the image is full and
                    // more than one drive is selected. For example, two drives to an optical
                    // destination give two jobs, while two drives to a local folder give one job
                    // covering both.
                    if (oxl == null || iIJ.Type != VProSvc.eIMAGE_TYPE.IMAGE_FULL || m_alDrives.Count <= 1)
                    {
                        m_Connection.Protector.AddImageJob(iIJ);
                        VProUtils.SyncLocations(m_Connection, iIJ);
                        alNewJobs.Add(iIJ);
                    }
                    else
                    {
                        // We need to call AddImageJob seperately for each location
                        for (int j = 0; j < oVols.Length; j++)
                        {
                            // Each per-drive job is a copy of the prepared job restricted to a
                            // single volume, with its own freshly resolved location.
                            VProObj.IImageJob5 ij = UIMainUtils.CopyImageJob(iIJ as VProObj.IImageJob5);
                            object[] oVolsCopy = new object[1];
                            oVolsCopy[0] = oVols[j];
                            ij.Volumes = oVolsCopy;
                            VProObj.Volume v = m_Connection.GetVolume((string)oVolsCopy[0]);
                            try
                            {
                                VProAuto.IProtectorAuto2 proAux2 = (VProAuto.IProtectorAuto2)m_Connection.Protector;
                                VProObj.IImageJob5 ij5 = ijImageCopy as VProObj.IImageJob5;
                                ij5.PrependMachineName = proAux2.PrependUniqueFileName;

                                VProAuto.IProtectorAuto5 proAux5 = m_Connection.Protector as VProAuto.IProtectorAuto5;
                                ij5.CreateMachineSpecificFolder = proAux5.CreateMachineSpecificFolder;
                            }
                            catch
                            {
                            }
                            // The optical path is resolved again for each drive so every job gets
                            // its own location object rather than sharing one.
                            string sNewPath = oxl.Path;
                            VProObj.FolderLocation flNewLocationTmp = ProtectorUtils.GetLocationType(m_Connection, ref sNewPath);
                            if (flNewLocationTmp == null)
                                flNewLocationTmp = ProtectorUtils.s_FolderLocTemplate;
                            VProObj.FolderLocation fl = (VProObj.FolderLocation)flNewLocationTmp.Copy();
                            fl.Path = sNewPath;
                            fl.FileSpec = v.GeneratedFilename;
                            ij.set_Location((string)oVolsCopy[0], fl);
                            ij.Valid = true;
                            // The mount point is appended so the per-drive jobs have distinct
                            // names, for example the chosen name followed by the drive's mount
                            // point in parentheses.
                            ij.DisplayName = ij.DisplayName + " (" + v.MountPoint + ")";
                            m_Connection.Protector.AddImageJob(ij);
                            VProUtils.SyncLocations(m_Connection, ij);
                            alNewJobs.Add(ij);
                        }
                    }
                }
                // The file job is built only after any image jobs have been added, so if it fails
                // validation below the image jobs stay registered.
                if (bMyDocuments == true)
                {
                    ijFFCopy = new VProObj.ImageJob();
                    UIMainUtils.InitFileImageJob(ijFFCopy);
                    VProObj.IImageJob2 iIJ = ijFFCopy as VProObj.IImageJob2;
                    iIJ.RunOnce = false;
                    iIJ.DisplayName = sJobNameFF;
                    iIJ.Description = StringTable.GetString("UIM_MSG_DEFAULT_MY_DOCUMENTS_DESCRIPTION");
                    VProObj.IImageJob3 iIJ3 = ijFFCopy as VProObj.IImageJob3;
                    // The checked folders and extension groups are copied into the job's
                    // FileBackup object.
                    FileBackup.FileBackup fb = iIJ3.FileBackup as FileBackup.FileBackup;

                    UIMainUtils.PopulateFileBackupItems(m_alFolders, fb);

                    try
                    {
                        VProAuto.IProtectorAuto5 proAux5 = (VProAuto.IProtectorAuto5)m_Connection.Protector;
                        VProObj.IImageJob5 ij5 = ijFFCopy as VProObj.IImageJob5;
                        ij5.CreateMachineSpecificFolder = proAux5.CreateMachineSpecificFolder;
                    }
                    catch
                    {
                    }

                    // Sets up the file job's volumes for the destination and credentials; a false
                    // result aborts OK with the dialog still open.
                    bool ret = UIMainUtils.PopulateFileBackupVolumes(m_Connection, this, ijFFCopy, sLocation, m_sUserName, m_sPassword, false, true, true);
                    if (!ret)
                    {
                        this.Cursor = Cursors.Default;
                        return;
                    }

                    // Schedules come from the m_ijFileFolder template for normal destinations;
                    // optical destinations get no task, incremental task or event monitors.
                    if (oxl == null)
                    {
                        iIJ.BaseInterval = (m_ijFileFolder as VProObj.IImageJob2).BaseInterval;
                        iIJ.Task = m_ijFileFolder.Task;
                        iIJ.IncrementalTask = m_ijFileFolder.IncrementalTask;
                        iIJ.EventMonitors = m_ijFileFolder.EventMonitors;
                        iIJ.Enabled = (m_ijFileFolder as VProObj.ImageJob).Enabled;
                    }
                    else
                    {
                        iIJ.Task = null;
                        iIJ.IncrementalTask = null;
                        iIJ.EventMonitors = null;
                    }
                    iIJ.SizeQuotaMB = 0;
                    iIJ.NotifyOverSizeQuota = true;
                    iIJ.OverSizeQuotaAutoCleanup = false;
                    iIJ.ConsolidateFrequency = VProObj.eCONSOLIDATE_FREQUENCY.CF_DAY;
                    m_Connection.Protector.AddImageJob(iIJ);
                    VProUtils.SyncLocations(m_Connection, iIJ);
                    alNewJobs.Add(iIJ);
                }

                try
                {
                    // The chosen location becomes the protector's default; a failure here reports
                    // an error and returns, and the jobs added above are not removed.
                    m_Connection.Protector.DefaultImageLocation = flNewLocation2;
                }
                catch (Exception ex)
                {
                    Result res = new Result("ERR_ADDING_PROTECTION");
                    VProUtils.ShowErrorMessage(Handle, Text, res, ex.Message);
                    this.Cursor = Cursors.Default;
                    return;
                }


                this.Cursor = Cursors.Default;
                // A short pause and a DoEvents call process pending window messages before the
                // modal completion dialog opens.
                Thread.Sleep(200);
                Application.DoEvents();
                DlgEasySetupComplete dlg = new DlgEasySetupComplete(ijImageCopy, ijFFCopy);
                dlg.ShowDialog(this);

                // Every job but the last is run with bSetTrigger true. For three new jobs the
                // flags are true, true, false.
                if (dlg.RunNow == true)
                {
                    bool bSetTrigger = false;
                    int iJobIndex = 1;
                    int iJobCount = alNewJobs.Count;
                    foreach (VProObj.IImageJob ij in alNewJobs)
                    {
                        if (iJobIndex < iJobCount)
                            bSetTrigger = true;
                        else
                            bSetTrigger = false;

                        iJobIndex++;

                        ProtectorUtils.RunJobDlg(this.Handle, m_Connection.Protector, ij, ij.Type,
                            false, bSetTrigger);
                    }
                }

                // In cases where hundreds of jobs are created, it sometimes take a few seconds for 
                // all of the jobs to be added to the web UI.
                if (alNewJobs != null)
                {
                    // Polls only when the connection's job list is missing or shorter than the
                    // number of jobs just created; up to 10 refreshes, 500 ms apart. For example,
                    // with 3 new jobs and 1 listed job it refreshes until at least 3 are listed or
                    // 10 tries pass.
                    if (m_Connection.Jobs == null || alNewJobs.Count > m_Connection.Jobs.Length)
                    {
                        this.Cursor = Cursors.WaitCursor;

                        for (int i = 0; i < 10; i++)
                        {
                            ProtectorUtils.OutputDebugInfo("Calling VProConnection.ImageJobsRefresh to get latest job list from service.....");

                            m_Connection.ImageJobsRefresh();
                            if (m_Connection.Jobs != null)
                            {
                                ProtectorUtils.OutputDebugInfo("Total no of backup jobs = " + m_Connection.Jobs.Length);
                                if (alNewJobs.Count <= m_Connection.Jobs.Length)
                                {
                                    break;
                                }
                            }
                            Thread.Sleep(500);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Result res = new Result("ERR_ADDING_PROTECTION");
                VProUtils.ShowErrorMessage(Handle, Text, res, ex.Message);
                this.Cursor = Cursors.Default;
                return;
            }
            this.Cursor = Cursors.Default;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void m_MyCancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void CheckedChanged(object sender, System.EventArgs e)
        {
            return;
        }

        /// <summary>
        /// Starts an asynchronous disk rescan; Refresh and F5 stay disabled until OnLoad, reached
        /// through OnRescanDisksComplete, re-enables them in its finally block.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand)]
        public void m_RefreshButton_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                // Subscribing before RescanDisks is called means the completion event cannot be
                // missed.
                m_Connection.RescanDisksComplete += m_RescanDisksCompleteDel;
                m_Connection.RescanDisks();
                m_RefreshButton.Enabled = false;
                miF5Handler.Enabled = false;
            }
            catch (Exception ex)
            {
                Cursor = Cursors.Default;
                Result res = new Result("ERR_DETERMINING_PROTECTION");
                VProUtils.ShowErrorMessage(Handle, Text, res, ex.Message);
            }
        }

        /// <summary>
        /// May be raised off the UI thread, so it re-invokes itself on the form's thread before
        /// touching controls.
        /// </summary>
        private void OnRescanDisksComplete(VProConnection vProConn)
        {
            if (vProConn == null)
                return;

            if (this.InvokeRequired)
            {
                Invoke(new VProConnection.RescanDisksCompleteDelegate(OnRescanDisksComplete), new object[] { vProConn });
            }
            else
            {
                ProtectorUtils.OutputDebugInfo("DlgAddInitialProtection - OnRescanDisksComplete");
                // Unsubscribed first so each refresh click handles exactly one completion.
                m_Connection.RescanDisksComplete -= m_RescanDisksCompleteDel;
                // Forces OnLoad to rebuild the drive list from the recalculated easy-setup data.
                // The destination is also recomputed because OnLoad is called with
                // bIgnoreDefaultLocation true. Related drives are not merged again since
                // m_bDrivesChecked stays set.
                m_bEasySetupDrives = true;
                string sDrives = "";
                m_EasySetupInt.CalculateBackupData(vProConn.Protector, ref sDrives);
                OnLoad(false, true);

                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Opens a folder browser seeded with the current destination; on a non-null selection it
        /// stores the path, clears remembered credentials and reloads while keeping the chosen
        /// path.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand)]
        protected virtual void OnBrowse(object sender, EventArgs e)
        {
            try
            {
                // The connected computer counts as remote when its name differs, ignoring case,
                // from the local machine name; browsing then starts at the network neighbourhood
                // instead of the desktop.
                bool bIsRemote = 0 != String.Compare(System.Environment.MachineName, m_Connection.Protector.ConnectedComputer, true);
                FolderID root = FolderID.Desktop;
                if (bIsRemote)
                    root = FolderID.NetworkNeighborhood;

                string sPath = ProtectorUtils.ShellBrowseForFolder(this,
                    StringTable.GetString("LABEL_IMAGEJOBFOLDERSEDITOR_LOCATION_EX"),
                    (BrowseFlags.RestrictToFilesystem | BrowseFlags.NewDialogStyle),
                    root,
                    false,
                    m_tbDestination.Text);
                if (sPath != null)
                {
                    m_tbDestination.Text = sPath;
                    m_sUserName = null;
                    m_sPassword = null;

                    if (!m_bUserCustomizedDrives)
                    {
                        // Recalculates easy-setup data for the new path, but OnLoad(true, false)
                        // rebuilds the drive list only when m_bEasySetupDrives is set or the list
                        // is empty.
                        m_EasySetupInt.CalculateBackupData(m_Connection.Protector, ref sPath);
                    }

                    OnLoad(true, false);
                }
            }
            catch (Exception ex)
            {
                Result res = new Result("ERR_BROWSING_FOR_DEST");
                VProUtils.ShowErrorMessage(Handle, Text, res, ex.Message);
            }
        }

        /// <summary>
        /// Leaving the text box reloads with the typed path kept as is, which re-resolves its
        /// location type and optical state.
        /// </summary>
        private void m_tbDestination_Leave(object sender, EventArgs e)
        {
            OnLoad(true, false);
        }

        private void DlgAddInitialProtection_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        /// <summary>
        /// The dialog closes immediately when the connection already has any jobs, so it only acts
        /// on a protector with none.
        /// </summary>
        private void AddInitialProtection_Load(object sender, EventArgs e)
        {
            if (m_Connection != null)
            {
                object[] jobs = (object[])m_Connection.Jobs;

                if (jobs != null && jobs.Length > 0)
                {
                    this.Close();
                    return;
                }
            }

            m_chkMyComputer.Checked = true;

            // For a remote computer the documents backup is disabled; the handler is called by
            // hand because setting an already false Checked does not raise CheckedChanged, and the
            // dependent controls still need disabling.
            if (m_Connection.IsLocalComputer)
            {
                m_chkMyDocuments.Checked = true;
            }
            else
            {
                m_chkMyDocuments.Checked = false;
                m_chkMyDocuments.Enabled = false;
                MyDocuments_CheckedChanged(null, null);
            }

            OnLoad(false, true);
            m_bLoading = false;
        }

        /// <summary>
        /// bUseBrowsePath true keeps the destination text as typed or browsed; false replaces it,
        /// from the protector's default image location when bIgnoreDefaultLocation is false,
        /// otherwise from DestinationDrive or the easy-setup path. The finally block calls
        /// EnableOKForCheckboxes, so it decides the OK button's final state whatever the body or
        /// the catch block set.
        /// </summary>
        public void OnLoad(bool bUseBrowsePath, bool bIgnoreDefaultLocation)
        {
            Form form = this;
            if (m_bLoading)
            {
                form = (Form)ParentForm;
            }
            Cursor = Cursors.WaitCursor;
            try
            {
                // In cases where hundreds of jobs are created, it can take a few seconds for
                // all of the volumes to be re-populated to the protector. We'll poll it up
                // to 100 times (10 seconds).
                for (int i = 0; i < 100; i++)
                {
                    object[] volumes = m_Connection.Volumes;
                    if (volumes != null)
                    {
                        if (volumes.Length > 0)
                            break;
                    }
                    Thread.Sleep(100);
                }

                bool bIsBackupSchedulingEnabled;
                LicensingAbilities la = new LicensingAbilities(m_Connection);
                bIsBackupSchedulingEnabled = la.IsBackupSchedulingEnabled;

                // Built only once, so schedule edits made through the link survive later reloads.
                if (m_ijImage == null)
                {
                    VProObj.ImageJob ij = new VProObj.ImageJob();
                    VProObj.IImageJob2 iIJ = ij as VProObj.IImageJob2;
                    iIJ.RunOnce = false;
                    iIJ.Compression = VProObj.eIMAGE_COMPRESSION.eIMAGE_COMPRESSION_MEDIUM;
                    iIJ.Type = VProSvc.eIMAGE_TYPE.IMAGE_BASE;
                    iIJ.IncrementalSupport = true;

                    VProScheduler.Task tImage = new VProScheduler.Task();
                    try
                    {
                        tImage.Description = StringTable.GetString("UIM_MSG_SET_SCHEDULE");
                    }
                    catch
                    {
                    }
                    tImage.Enabled = false;
                    tImage.RepeatInterval = VProScheduler.eINTERVAL.eINTERVAL_DAILY;
                    // The base interval is the daily repeat interval cast to uint.
                    iIJ.BaseInterval = (uint)tImage.RepeatInterval;
                    tImage.AddRepeatDay(0);
                    // Both tasks start today at 19:00 local time, stored in UTC.
                    DateTime dtTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 19, 0, 0);
                    tImage.StartDateTime = dtTime.ToUniversalTime();

                    VProScheduler.Task t = new VProScheduler.Task();
                    try
                    {
                        t.Description = StringTable.GetString("UIM_MSG_POINT_SCHEDULE");
                    }
                    catch
                    {
                    }
                    t.RepeatInterval = VProScheduler.eINTERVAL.eINTERVAL_WEEKLY;
                    t.AddRepeatDay(0);
                    t.AddRepeatDay(4);
                    t.StartDateTime = dtTime.ToUniversalTime();
                    short RepeatHourInterval = 0;
                    short RepeatHourIntervalCount = 1;
                    DateTime intervalTime = dtTime;
                    t.SetRepeatHourInterval(RepeatHourInterval);
                    // With an interval of 0 and a count of 1 the offset is 0 × (1 − 1) = 0, so the
                    // repeat end time equals the start time. The offset is added to the hour
                    // field.
                    int offsetMinutes = RepeatHourInterval * (RepeatHourIntervalCount - 1);
                    DateTime adjustedEndTime = new DateTime(intervalTime.Year, intervalTime.Month, intervalTime.Day, intervalTime.Hour + offsetMinutes, intervalTime.Minute, intervalTime.Second);
                    t.RepeatHourEndTime = adjustedEndTime.ToUniversalTime();

                    // Tasks are attached only when the license enables scheduling; the label shows
                    // the incremental task's name either way.
                    if (bIsBackupSchedulingEnabled)
                    {
                        iIJ.Task = tImage;
                        iIJ.IncrementalTask = t;
                    }
                    m_ijImage = ij;
                    m_llScheduleImage.Text = t.DisplayName;
                }


                // The file job template uses the file-base type with an hourly base task and a
                // weekly incremental task on repeat days 0 through 6, starting at 18:30 local
                // time.
                if (m_ijFileFolder == null)
                {
                    VProObj.ImageJob ij = new VProObj.ImageJob();
                    VProObj.IImageJob2 iIJ = ij as VProObj.IImageJob2;
                    ij.Type = VProSvc.eIMAGE_TYPE.IMAGE_FILE_BASE;
                    ij.IncrementalSupport = false;
                    ij.Task = null;
                    ij.IncrementalTask = null;
                    ij.RunOnce = false;

                    VProObj.IImageJob3 iIJ3 = ij as VProObj.IImageJob3;
                    FileBackup.FileBackup fb = iIJ3.FileBackup as FileBackup.FileBackup;
                    // A FileBackup object is created and attached when the new job has none, so
                    // later code can fill it.
                    if (fb == null)
                    {
                        fb = new FileBackup.FileBackup();
                        iIJ3.FileBackup = fb;
                    }
                    VProScheduler.Task tFF = new VProScheduler.Task();
                    try
                    {
                        tFF.Description = StringTable.GetString("UIM_MSG_SET_SCHEDULE");
                    }
                    catch
                    {
                    }
                    tFF.Enabled = false;
                    tFF.RepeatInterval = VProScheduler.eINTERVAL.eINTERVAL_HOURLY;
                    iIJ.BaseInterval = (uint)tFF.RepeatInterval;
                    tFF.AddRepeatDay(0);
                    DateTime dtTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 18, 30, 0);
                    tFF.StartDateTime = dtTime.ToUniversalTime();

                    VProScheduler.Task t = new VProScheduler.Task();
                    try
                    {
                        t.Description = StringTable.GetString("UIM_MSG_POINT_SCHEDULE");
                    }
                    catch
                    {
                    }
                    t.RepeatInterval = VProScheduler.eINTERVAL.eINTERVAL_WEEKLY;
                    t.AddRepeatDay(0);
                    t.AddRepeatDay(1);
                    t.AddRepeatDay(2);
                    t.AddRepeatDay(3);
                    t.AddRepeatDay(4);
                    t.AddRepeatDay(5);
                    t.AddRepeatDay(6);
                    t.StartDateTime = dtTime.ToUniversalTime();
                    short RepeatHourInterval = 0;
                    short RepeatHourIntervalCount = 1;
                    DateTime intervalTime = dtTime;
                    t.SetRepeatHourInterval(RepeatHourInterval);
                    int offsetMinutes = RepeatHourInterval * (RepeatHourIntervalCount - 1);
                    DateTime adjustedEndTime = new DateTime(intervalTime.Year, intervalTime.Month, intervalTime.Day, intervalTime.Hour + offsetMinutes, intervalTime.Minute, intervalTime.Second);
                    t.RepeatHourEndTime = adjustedEndTime.ToUniversalTime();
                    if (bIsBackupSchedulingEnabled)
                    {
                        iIJ.Task = tFF;
                        iIJ.IncrementalTask = t;
                    }
                    m_ijFileFolder = ij;
                    m_llScheduleFF.Text = t.DisplayName;
                }

                // The easy-setup drive list is a space-separated string; each token is matched
                // against volume mount points by exact, case-sensitive equality. Unmatched tokens
                // are skipped and a repeated token adds the volume twice. For example, two
                // matching tokens give two volumes in token order.
                if (m_bEasySetupDrives || m_alDrives == null || m_alDrives.Count == 0)
                {
                    m_bEasySetupDrives = false;
                    m_alDrives = new ArrayList();

                    string defDrive = m_EasySetupInt.GetDrivesToBackup(m_Connection.Protector);
                    VProObj.Volume[] vols = m_Connection.Volumes;
                    string sSep = " ";
                    char[] cSep = sSep.ToCharArray();
                    string[] defDriveArr = null;

                    defDriveArr = defDrive.Split(cSep);
                    foreach (string drv in defDriveArr)
                    {
                        if (vols != null)
                        {
                            foreach (VProObj.Volume vol in vols)
                            {
                                string sMountPoint = vol.MountPoint;
                                if (sMountPoint == drv)
                                {
                                    m_alDrives.Add(vol);
                                    break;
                                }
                            }
                        }
                    }
                }
                DisplaySelectedDrives();
                DisplaySelectedFolders();

                // On OK this value is also passed to the validators as the default folder path.
                if (!bUseBrowsePath)
                {
                    string sMyDocs = "";
                    if (!bIgnoreDefaultLocation)
                    {
                        VProObj.IImageLocation il = m_Connection.Protector.DefaultImageLocation as VProObj.IImageLocation;
                        VProObj.FolderLocation fl = il as VProObj.FolderLocation;

                        // An empty or missing default location falls back to the easy-setup path;
                        // a network default also restores the remembered user name, but not the
                        // password.
                        if (fl == null || fl.Path.Length == 0)
                        {
                            try
                            {
                                sMyDocs = m_EasySetupInt.GetBackupLocationPath(m_Connection.Protector);
                            }
                            catch (Exception) { }
                        }
                        else
                        {
                            sMyDocs = fl.Path;
                            VProObj.NetworkLocation nl = fl as VProObj.NetworkLocation;
                            if (nl != null)
                            {
                                m_sUserName = nl.NetworkUser;
                            }
                        }
                    }
                    else
                    {
                        try
                        {
                            // DestinationDrive is normalised to end in a backslash: "E" becomes
                            // "E:\", "E:" becomes "E:\", and a longer path without a trailing
                            // backslash gets one.
                            if (s_Drive != null && s_Drive.Length > 0)
                            {
                                if (s_Drive.Length == 1)
                                {
                                    s_Drive = s_Drive + ":\\";
                                }
                                else if (s_Drive.Length < 4)
                                {
                                    if (s_Drive.LastIndexOf("\\") < 0)
                                        s_Drive = s_Drive + "\\";
                                }
                                else if (!s_Drive.Substring(s_Drive.Length - 1, 1).Equals((@"\")))
                                {
                                    s_Drive = s_Drive + "\\";
                                }

                                string sProdName = UIMainUtils.GetProductName();
                                // Keeps the product name up to and including its first space. For
                                // "Foo Bar" the index is 3, so "Foo " is kept and the path is
                                // "E:\Foo Backups"; with no space the index is -1, the kept part
                                // is empty and the path is "E:\Backups".
                                sProdName = sProdName.Substring(0, sProdName.IndexOf(' ') + 1);
                                sMyDocs = s_Drive + sProdName + DEFAULT_BACKUP_LOCATION;
                            }
                            else
                            {
                                sMyDocs = m_EasySetupInt.GetBackupLocationPath(m_Connection.Protector);
                            }

                        }
                        catch (Exception) { }
                    }

                    m_tbDestination.Text = sMyDocs;
                    m_sDefaultFolderPath = sMyDocs;
                }

                // With no drives the method returns early and the schedule visibility and optical
                // checks below are skipped.
                if (m_alDrives == null || m_alDrives.Count == 0)
                {
                    m_OKButton.Enabled = false;
                    return;
                }
                else
                {
                    m_OKButton.Enabled = true;
                }

                m_lblScheduleImage.Visible = bIsBackupSchedulingEnabled;
                m_llScheduleImage.Visible = bIsBackupSchedulingEnabled;
                m_lblScheduleFF.Visible = bIsBackupSchedulingEnabled;
                m_llScheduleFF.Visible = bIsBackupSchedulingEnabled;

                string sLocation = m_tbDestination.Text.Trim();

                if (sLocation == null || sLocation.Length == 0)
                {
                    m_OKButton.Enabled = false;
                    // Only automatic reloads warn about an empty destination; reloads after
                    // browsing or leaving the text box stay silent.
                    if (!bUseBrowsePath)
                    {
                        AlertDialog.Show((IWin32Window)form, StringTable.Format("UIM_ERR_DESTINATION_REQUIRED", UIMainUtils.GetProductName()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    return;
                }

                VProObj.FolderLocation flNewLocation = ProtectorUtils.GetLocationType(m_Connection, ref sLocation);
                if (flNewLocation == null)
                    flNewLocation = ProtectorUtils.s_FolderLocTemplate;

                // We could not determine the type of this location. Display a message.
                if (flNewLocation == null)
                {
                    this.Cursor = Cursors.Default;
                    m_OKButton.Enabled = false;
                    this.Cursor = Cursors.Default;
                    AlertDialog.Show((IWin32Window)form, StringTable.Format("UIM_ERR_DESTINATION_REQUIRED", UIMainUtils.GetProductName()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // The optical warning is shown on every reload that resolves to an optical
                // destination, for example each time the text box loses focus.
                m_bIsOptical = flNewLocation is VProObj.OpticalLocation;
                if (m_bIsOptical)
                {
                    AlertDialog.Show((IWin32Window)form, StringTable.GetString("UIM_MSG_OPTICAL_NOT_BEST"),
                     this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                if (m_bIsOptical)
                {
                    m_lblScheduleImage.Enabled = false;
                    m_llScheduleImage.Enabled = false;
                    m_lblScheduleFF.Enabled = false;
                    m_llScheduleFF.Enabled = false;
                    m_llScheduleImage.Text = StringTable.GetString("UIM_MSG_NO_SCHEDULING_AVAILABLE");
                    m_llScheduleFF.Text = StringTable.GetString("UIM_MSG_NO_SCHEDULING_AVAILABLE");
                }
                else
                {
                    m_lblScheduleImage.Enabled = m_chkMyComputer.Checked;
                    m_llScheduleImage.Enabled = m_chkMyComputer.Checked;
                    m_lblScheduleFF.Enabled = m_chkMyDocuments.Checked;
                    m_llScheduleFF.Enabled = m_chkMyDocuments.Checked;
                    DisplaySchedule(m_ijImage, m_llScheduleImage);
                    DisplaySchedule(m_ijFileFolder, m_llScheduleFF);
                }
            }
            catch (Exception ex)
            {
                m_OKButton.Enabled = false;
                Result res = new Result("ERR_DETERMINING_PROTECTION");
                VProUtils.ShowErrorMessage(Handle, Text, res, ex.Message);
            }
            finally
            {
                m_RefreshButton.Enabled = true;
                miF5Handler.Enabled = true;
                Cursor = Cursors.Default;

                EnableOKForCheckboxes();
            }
        }

        /// <summary>
        /// Opens the schedule editor modally and refreshes the label afterwards whatever the dialog
        /// result.
        /// </summary>
        private void EditSchedule(VProObj.ImageJob ij, LinkLabel llControl)
        {
            RADSchedule rs = null;
            rs = new RADSchedule(m_Connection, ij, false, false, false);

            rs.ShowDialog((IWin32Window)this);
            DisplaySchedule(ij, llControl);
        }

        /// <summary>
        /// Shows the incremental task's display name. A job with only a base task, or with an
        /// incremental task that is not a VProScheduler.Task, shows the no-schedule text.
        /// </summary>
        private void DisplaySchedule(VProObj.ImageJob ij, LinkLabel llControl)
        {
            if (ij.Task == null && ij.IncrementalTask == null)
            {
                llControl.Text = StringTable.GetString("UIM_NO_SCHEDULE");
                return;
            }

            VProScheduler.Task t = ij.IncrementalTask as VProScheduler.Task;
            if (t != null)
            {
                llControl.Text = (t).DisplayName;
                return;
            }

            llControl.Text = StringTable.GetString("UIM_NO_SCHEDULE");
            return;
        }

        /// <summary>
        /// Before editing, the template takes the current job name and, when found, only the volume
        /// holding the system directory, so the editor works on a job with a volume set.
        /// </summary>
        private void ScheduleImage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            m_ijImage.DisplayName = m_llJobNameImage.Text;

            string sSystemDir = Environment.SystemDirectory;
            VProObj.Volume v = ProtectorUtils.GetVolume(m_Connection, UIMainUtils.GetDriveLetter(sSystemDir));

            if (v != null)
            {
                object[] oTmp = { VProUtils.GetVolumeID(v) };

                m_ijImage.Volumes = oTmp;
            }

            EditSchedule(m_ijImage, m_llScheduleImage);
        }

        private void ScheduleFF_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            m_ijFileFolder.DisplayName = m_llJobNameFF.Text;

            EditSchedule(m_ijFileFolder, m_llScheduleFF);
        }

        /// <summary>
        /// The entered name is applied only when AreFilenameCharactersValid accepts it; otherwise
        /// the label keeps the old name.
        /// </summary>
        private void JobNameImage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DlgFileFolderBackupName dlg = new Alvovio.VPro.VProUI.DlgFileFolderBackupName();
            dlg.JobName = m_llJobNameImage.Text;

            if (dlg.ShowDialog((IWin32Window)this) == DialogResult.OK)
            {
                if (ProtectorUtils.AreFilenameCharactersValid(dlg.JobName, this.Text) == true)
                    m_llJobNameImage.Text = dlg.JobName;
            }
        }

        private void JobNameFF_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DlgFileFolderBackupName dlg = new Alvovio.VPro.VProUI.DlgFileFolderBackupName();
            dlg.JobName = m_llJobNameFF.Text;

            if (dlg.ShowDialog((IWin32Window)this) == DialogResult.OK)
            {
                if (ProtectorUtils.AreFilenameCharactersValid(dlg.JobName, this.Text) == true)
                    m_llJobNameFF.Text = dlg.JobName;
            }
        }

        /// <summary>
        /// On the first call, volumes linked through include tags are added to m_alDrives, skipping
        /// any whose ID is already there. Then exclusive tags are checked, with alerts only and the
        /// result ignored, and the drive names are joined with "; ". For example, two drives give
        /// "C; D" with one separator.
        /// </summary>
        private void DisplaySelectedDrives()
        {
            string sDrive = "";
            VProObj.Volume[] vols = m_Connection.Volumes;
            if (!m_bDrivesChecked)
            {
                m_bDrivesChecked = true;
                List<VProObj.Volume> lTmp = new List<VProObj.Volume>();
                foreach (VProObj.Volume v in m_alDrives)
                {
                    VProUtils.CheckVolForIncludeTags(v, vols, lTmp);
                }

                if (m_lRelatedDrives != null)
                    m_lRelatedDrives.Clear();

                if (lTmp.Count > 0)
                {
                    m_lRelatedDrives = lTmp;
                    bool bFound;
                    foreach (VProObj.Volume v in lTmp)
                    {
                        bFound = false;
                        foreach (VProObj.Volume vSelected in m_alDrives)
                        {
                            if (vSelected.ID == v.ID)
                            {
                                bFound = true;
                                break;
                            }
                        }
                        if (!bFound)
                        {
                            m_alDrives.Add(v);
                        }
                    }
                }

            }


            CheckForExclusiveTags();
            {
                int i;
                if (m_alDrives != null)
                {
                    i = 0;
                    foreach (VProObj.Volume v in m_alDrives)
                    {
                        sDrive += v.DisplayName;
                        if (i + 1 < m_alDrives.Count)
                        {
                            sDrive += "; ";
                        }
                        i++;
                    }
                }
                m_llDrives.Text = sDrive;
            }
        }

        /// <summary>
        /// Returns true when two selected volumes with different IDs share a non-empty tag in their
        /// semicolon-separated exclusive tag lists. For example, tags "A;B" on one drive and "B" on
        /// another conflict on "B". After a match the remaining volumes are still compared against
        /// that same tag, so one alert can appear per conflicting partner before the outer loops
        /// stop.
        /// </summary>
        private bool CheckForExclusiveTags()
        {
            bool problem = false;
            ArrayList alDrives = m_alDrives;
            foreach (VProObj.Volume v in m_alDrives)
            {
                string[] sTagsExcl;
                VProObj.IVolume5 iVol = v as VProObj.IVolume5;
                if (iVol != null)
                {
                    if (!String.IsNullOrEmpty(iVol.VolumeTagExclusive))
                    {
                        sTagsExcl = iVol.VolumeTagExclusive.Split(new char[] { ';' });
                        if (sTagsExcl != null)
                        {
                            foreach (string sExcl in sTagsExcl)
                            {
                                if (String.IsNullOrEmpty(sExcl) == false)
                                {
                                    foreach (VProObj.Volume v2 in alDrives)
                                    {
                                        string[] sTags2;
                                        VProObj.IVolume5 iVol2 = v2 as VProObj.IVolume5;
                                        if (iVol2 != null)
                                        {
                                            if (!String.IsNullOrEmpty(iVol2.VolumeTagExclusive) && iVol2.ID != iVol.ID)
                                            {
                                                sTags2 = iVol2.VolumeTagExclusive.Split(new char[] { ';' });
                                                if (sTags2 != null)
                                                {
                                                    foreach (string sIncl in sTags2)
                                                    {
                                                        if (String.IsNullOrEmpty(sIncl) == false)
                                                        {
                                                            if (sExcl == sIncl)
                                                            {
                                                                AlertDialog.ShowError(this.Text, StringTable.Format("ERR_DRIVES_NOT_IN_SAME_JOB", v.DisplayName, v2.DisplayName));
                                                                problem = true;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    if (problem == true)
                                    {
                                        break;
                                    }
                                }
                            }
                        }

                        if (problem == true)
                        {
                            break;
                        }
                    }
                }
            }

            return problem;
        }

        /// <summary>
        /// The drive dialog receives the current list; on OK its result replaces m_alDrives and
        /// marks the selection as user-customised.
        /// </summary>
        private void Drives_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DlgFileFolderSelectDrives dlg = new DlgFileFolderSelectDrives(m_Connection);
            dlg.SelectedDrives = m_alDrives;
            if (dlg.ShowDialog((IWin32Window)this) == DialogResult.OK)
            {
                m_alDrives = dlg.SelectedDrives;
                DisplaySelectedDrives();
                m_bUserCustomizedDrives = true;
                EnableOKForCheckboxes();
            }
        }

        /// <summary>
        /// Items that are neither FolderSelection nor DisplayExtensionGroup add no name but still
        /// get a separator. For example, three named items give "A; B; C".
        /// </summary>
        private void DisplaySelectedFolders()
        {
            string sFolder = "";

            if (m_alFolders != null)
            {
                int i = 0;
                FolderSelection folder = null;
                DisplayExtensionGroup display = null;
                foreach (System.Windows.Forms.ListViewItem li in m_alFolders)
                {
                    folder = li as FolderSelection;
                    display = li as DisplayExtensionGroup;
                    if (folder != null)
                    {
                        sFolder += folder.DisplayName;
                    }
                    else if (display != null)
                    {
                        sFolder += display.Name;
                    }

                    if (i + 1 < m_alFolders.Count)
                    {
                        sFolder += "; ";
                    }
                    i++;
                }
            }

            m_llFolders.Text = sFolder;
        }

        private void Folders_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DlgFileFolderSelectFiles dlg = new DlgFileFolderSelectFiles(m_Connection.Protector);
            dlg.SelectedItems = m_alFolders;
            if (dlg.ShowDialog((IWin32Window)this) == DialogResult.OK)
            {
                m_alFolders = dlg.SelectedItems;
                DisplaySelectedFolders();
            }
        }

        /// <summary>
        /// Saves the destination as the default location, builds a base image job for the selected
        /// drives, hides this dialog while the full wizard runs, then closes without setting
        /// DialogResult to OK. If collecting volume IDs fails, the wizard gets a job with no
        /// volumes.
        /// </summary>
        private void Custom_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.AppStarting;

            try
            {
                string sLocation = m_tbDestination.Text.Trim();

                ProtectorUtils.SetDefaultBackupLocation(m_Connection, null, sLocation);

                VProObj.ImageJob ij = new VProObj.ImageJob();

                ij.Type = VProSvc.eIMAGE_TYPE.IMAGE_BASE;
                ij.IncrementalSupport = true;
                ij.Reason = VProObj.eIMAGE_REASON.REASON_USER;

                try
                {
                    int i = 0;
                    object[] oVols = new object[m_alDrives.Count];
                    foreach (VProObj.Volume v in m_alDrives)
                    {
                        oVols[i++] = VProUtils.GetVolumeID(v);
                    }
                    ij.Volumes = oVols;
                }
                catch (Exception) { }

                Visible = false;

                {
                    Alvovio.VPro.VProUI.WizardAddProtection wizardAddProtection = new Alvovio.VPro.VProUI.WizardAddProtection(m_Connection, ij, false, true);
                    wizardAddProtection.ShowDialog((IWin32Window)this);
                }
            }
            catch (Exception exc)
            {
                ProtectorUtils.OutputDebugInfo("DlgAddInitialProtection.Custom_Click() " + exc.Message);
            }

            Cursor = Cursors.Default;
            Close();
        }

        private void Destination_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OnBrowse(null, null);
        }

        /// <summary>
        /// Rechecks the OK state on every key release so clearing the destination disables OK at
        /// once.
        /// </summary>
        private void m_tbDestination_KeyUp(object sender, KeyEventArgs e)
        {
            EnableOKForCheckboxes();
        }

        private void MyComputer_CheckedChanged(object sender, EventArgs e)
        {
            bool enable = m_chkMyComputer.Checked;

            m_lblJobNameImage.Enabled = enable;
            m_llJobNameImage.Enabled = enable;
            m_lblDrives.Enabled = enable;
            m_llDrives.Enabled = enable;

            // An optical destination keeps the image schedule controls disabled even while the
            // checkbox is checked.
            if (m_bIsOptical)
            {
                m_lblScheduleImage.Enabled = false;
                m_llScheduleImage.Enabled = false;
            }
            else
            {
                m_lblScheduleImage.Enabled = enable;
                m_llScheduleImage.Enabled = enable;
            }

            EnableOKForCheckboxes();
        }

        private void MyDocuments_CheckedChanged(object sender, EventArgs e)
        {
            bool enable = m_chkMyDocuments.Checked;

            m_lblJobNameFF.Enabled = enable;
            m_llJobNameFF.Enabled = enable;
            m_lblFolders.Enabled = enable;
            m_llFolders.Enabled = enable;

            if (m_bIsOptical)
            {
                m_lblScheduleFF.Enabled = false;
                m_llScheduleFF.Enabled = false;
            }
            else
            {
                m_lblScheduleFF.Enabled = enable;
                m_llScheduleFF.Enabled = enable;
            }

            EnableOKForCheckboxes();
        }

        /// <summary>
        /// Rules: with neither checkbox checked, OK and all destination controls are disabled. With
        /// an empty destination OK is disabled. With the computer backup checked, OK needs at least
        /// one drive. With only the documents backup checked, any non-empty destination enables OK.
        /// </summary>
        private void EnableOKForCheckboxes()
        {
            if (!m_chkMyComputer.Checked && !m_chkMyDocuments.Checked)
            {
                m_OKButton.Enabled = false;

                m_tbDestination.Enabled = false;
                m_BrowseButton.Enabled = false;
                m_llDestination.Enabled = false;
                return;
            }

            string sLocation = m_tbDestination.Text.Trim();

            if (sLocation == null || sLocation.Length == 0)
            {
                m_OKButton.Enabled = false;
            }
            else
            {
                if (m_chkMyComputer.Checked)
                {
                    // Drives must be selected for a computer backup
                    if (m_alDrives != null && m_alDrives.Count > 0)
                    {
                        m_OKButton.Enabled = true;
                    }
                    else
                    {
                        m_OKButton.Enabled = false;
                    }
                }
                else
                {
                    m_OKButton.Enabled = true;
                }
            }
            m_tbDestination.Enabled = true;
            m_BrowseButton.Enabled = true;
            m_llDestination.Enabled = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the fixed-size dialog. Each name, drive, folder and schedule row has a label
        /// and a link label that share one click handler. Enter maps to OK and Escape to Cancel.
        /// LocalizeText and OnLoad assign the runtime texts of most of these controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_btnCustom = new Alvovio.UI.Controls.SymButton();
            this.m_OKButton = new Alvovio.UI.Controls.SymButton();
            this.m_MyCancelButton = new Alvovio.UI.Controls.SymButton();
            this.m_RefreshButton = new Alvovio.UI.Controls.SymButton();
            this.m_llScheduleImage = new System.Windows.Forms.LinkLabel();
            this.m_llDrives = new System.Windows.Forms.LinkLabel();
            this.m_llJobNameImage = new System.Windows.Forms.LinkLabel();
            this.m_llDestination = new System.Windows.Forms.LinkLabel();
            this.m_llScheduleFF = new System.Windows.Forms.LinkLabel();
            this.m_llFolders = new System.Windows.Forms.LinkLabel();
            this.m_llJobNameFF = new System.Windows.Forms.LinkLabel();
            this.m_lblScheduleImage = new Alvovio.VPro.VProUI.MnemonicLinkLabel();
            this.m_gbStorage = new System.Windows.Forms.GroupBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.m_tbDestination = new System.Windows.Forms.TextBox();
            this.m_BrowseButton = new Alvovio.UI.Controls.SymButton();
            this.m_lblJobNameImage = new Alvovio.VPro.VProUI.MnemonicLinkLabel();
            this.m_lblScheduleFF = new Alvovio.VPro.VProUI.MnemonicLinkLabel();
            this.m_lblDrives = new Alvovio.VPro.VProUI.MnemonicLinkLabel();
            this.m_lblJobNameFF = new Alvovio.VPro.VProUI.MnemonicLinkLabel();
            this.m_lblDescription = new System.Windows.Forms.Label();
            this.m_gbMyDocuments = new System.Windows.Forms.GroupBox();
            this.m_chkMyDocuments = new System.Windows.Forms.CheckBox();
            this.m_lblFolders = new Alvovio.VPro.VProUI.MnemonicLinkLabel();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.m_gbMyComputer = new System.Windows.Forms.GroupBox();
            this.m_chkMyComputer = new System.Windows.Forms.CheckBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.m_gbStorage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.m_gbMyDocuments.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.m_gbMyComputer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_MyCancelButton);
            this.BaseButtonBar.Controls.Add(this.m_RefreshButton);
            this.BaseButtonBar.Controls.Add(this.m_btnCustom);
            this.BaseButtonBar.Controls.Add(this.m_OKButton);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 354);
            this.BaseButtonBar.Size = new System.Drawing.Size(642, 40);
            this.BaseButtonBar.TabIndex = 0;
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_gbStorage);
            this.ContentArea.Controls.Add(this.m_lblDescription);
            this.ContentArea.Controls.Add(this.m_gbMyDocuments);
            this.ContentArea.Controls.Add(this.m_gbMyComputer);
            this.ContentArea.Size = new System.Drawing.Size(642, 354);
            // 
            // m_btnCustom
            // 
            this.m_btnCustom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnCustom, true);
            this.m_btnCustom.AutoSize = true;
            this.m_btnCustom.Location = new System.Drawing.Point(511, 10);
            this.m_btnCustom.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnCustom.Name = "m_btnCustom";
            this.m_btnCustom.Size = new System.Drawing.Size(75, 24);
            this.m_btnCustom.TabIndex = 2;
            this.m_btnCustom.Text = "*Custom...";
            this.m_btnCustom.UseVisualStyleBackColor = false;
            this.m_btnCustom.Click += new System.EventHandler(this.Custom_Click);
            // 
            // m_OKButton
            // 
            this.m_OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_OKButton, true);
            this.m_OKButton.AutoSize = true;
            this.m_OKButton.Location = new System.Drawing.Point(301, 10);
            this.m_OKButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_OKButton.Name = "m_OKButton";
            this.m_OKButton.Size = new System.Drawing.Size(75, 24);
            this.m_OKButton.TabIndex = 0;
            this.m_OKButton.Text = "*OK";
            this.m_OKButton.UseVisualStyleBackColor = false;
            this.m_OKButton.Click += new System.EventHandler(this.m_OKButton_Click);
            // 
            // m_MyCancelButton
            // 
            this.m_MyCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_MyCancelButton, true);
            this.m_MyCancelButton.AutoSize = true;
            this.m_MyCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_MyCancelButton.Location = new System.Drawing.Point(406, 10);
            this.m_MyCancelButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_MyCancelButton.Name = "m_MyCancelButton";
            this.m_MyCancelButton.Size = new System.Drawing.Size(75, 24);
            this.m_MyCancelButton.TabIndex = 1;
            this.m_MyCancelButton.Text = "*Cancel";
            this.m_MyCancelButton.UseVisualStyleBackColor = false;
            this.m_MyCancelButton.Click += new System.EventHandler(this.m_MyCancelButton_Click);
            // 
            // m_RefreshButton
            // 
            this.m_RefreshButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_RefreshButton, true);
            this.m_RefreshButton.AutoSize = true;
            this.m_RefreshButton.Location = new System.Drawing.Point(9, 10);
            this.m_RefreshButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_RefreshButton.Name = "m_RefreshButton";
            this.m_RefreshButton.Size = new System.Drawing.Size(96, 24);
            this.m_RefreshButton.TabIndex = 3;
            this.m_RefreshButton.Text = "*Refresh";
            this.m_RefreshButton.UseVisualStyleBackColor = false;
            this.m_RefreshButton.Click += new System.EventHandler(this.m_RefreshButton_Click);
            // 
            // m_llScheduleImage
            // 
            this.m_llScheduleImage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_llScheduleImage.AutoEllipsis = true;
            this.m_llScheduleImage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_llScheduleImage.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_llScheduleImage.Location = new System.Drawing.Point(232, 60);
            this.m_llScheduleImage.Name = "m_llScheduleImage";
            this.m_llScheduleImage.Size = new System.Drawing.Size(350, 28);
            this.m_llScheduleImage.TabIndex = 6;
            this.m_llScheduleImage.TabStop = true;
            this.m_llScheduleImage.Text = "*at 7:00 PM MST Sunday, Tuesday, Thursday";
            this.m_llScheduleImage.UseMnemonic = false;
            this.m_llScheduleImage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ScheduleImage_LinkClicked);
            // 
            // m_llDrives
            // 
            this.m_llDrives.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_llDrives.AutoEllipsis = true;
            this.m_llDrives.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_llDrives.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_llDrives.Location = new System.Drawing.Point(232, 44);
            this.m_llDrives.Name = "m_llDrives";
            this.m_llDrives.Size = new System.Drawing.Size(350, 15);
            this.m_llDrives.TabIndex = 4;
            this.m_llDrives.TabStop = true;
            this.m_llDrives.Text = "*System (C:); Software (D:)";
            this.m_llDrives.UseMnemonic = false;
            this.m_llDrives.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Drives_LinkClicked);
            // 
            // m_llJobNameImage
            // 
            this.m_llJobNameImage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_llJobNameImage.AutoEllipsis = true;
            this.m_llJobNameImage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_llJobNameImage.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_llJobNameImage.Location = new System.Drawing.Point(232, 28);
            this.m_llJobNameImage.Name = "m_llJobNameImage";
            this.m_llJobNameImage.Size = new System.Drawing.Size(350, 15);
            this.m_llJobNameImage.TabIndex = 2;
            this.m_llJobNameImage.TabStop = true;
            this.m_llJobNameImage.Text = "*My Computer";
            this.m_llJobNameImage.UseMnemonic = false;
            this.m_llJobNameImage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.JobNameImage_LinkClicked);
            // 
            // m_llDestination
            // 
            this.m_llDestination.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.m_llDestination.LinkColor = System.Drawing.Color.Black;
            this.m_llDestination.Location = new System.Drawing.Point(80, 32);
            this.m_llDestination.Name = "m_llDestination";
            this.m_llDestination.Size = new System.Drawing.Size(144, 16);
            this.m_llDestination.TabIndex = 0;
            this.m_llDestination.TabStop = true;
            this.m_llDestination.Text = "*Destination:";
            this.m_llDestination.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Destination_LinkClicked);
            // 
            // m_llScheduleFF
            // 
            this.m_llScheduleFF.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_llScheduleFF.AutoEllipsis = true;
            this.m_llScheduleFF.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_llScheduleFF.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_llScheduleFF.Location = new System.Drawing.Point(232, 60);
            this.m_llScheduleFF.Name = "m_llScheduleFF";
            this.m_llScheduleFF.Size = new System.Drawing.Size(350, 28);
            this.m_llScheduleFF.TabIndex = 6;
            this.m_llScheduleFF.TabStop = true;
            this.m_llScheduleFF.Text = "*at 6:30 PM MST Everyday";
            this.m_llScheduleFF.UseMnemonic = false;
            this.m_llScheduleFF.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ScheduleFF_LinkClicked);
            // 
            // m_llFolders
            // 
            this.m_llFolders.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_llFolders.AutoEllipsis = true;
            this.m_llFolders.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_llFolders.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_llFolders.Location = new System.Drawing.Point(232, 44);
            this.m_llFolders.Name = "m_llFolders";
            this.m_llFolders.Size = new System.Drawing.Size(350, 15);
            this.m_llFolders.TabIndex = 4;
            this.m_llFolders.TabStop = true;
            this.m_llFolders.Text = "*My Documents, Desktop, Internet Explorer favorites";
            this.m_llFolders.UseMnemonic = false;
            this.m_llFolders.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Folders_LinkClicked);
            // 
            // m_llJobNameFF
            // 
            this.m_llJobNameFF.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_llJobNameFF.AutoEllipsis = true;
            this.m_llJobNameFF.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_llJobNameFF.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_llJobNameFF.Location = new System.Drawing.Point(232, 28);
            this.m_llJobNameFF.Name = "m_llJobNameFF";
            this.m_llJobNameFF.Size = new System.Drawing.Size(350, 15);
            this.m_llJobNameFF.TabIndex = 2;
            this.m_llJobNameFF.TabStop = true;
            this.m_llJobNameFF.Text = "*My Documents";
            this.m_llJobNameFF.UseMnemonic = false;
            this.m_llJobNameFF.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.JobNameFF_LinkClicked);
            // 
            // m_lblScheduleImage
            // 
            this.m_lblScheduleImage.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.m_lblScheduleImage.LinkColor = System.Drawing.Color.Black;
            this.m_lblScheduleImage.Location = new System.Drawing.Point(80, 60);
            this.m_lblScheduleImage.Name = "m_lblScheduleImage";
            this.m_lblScheduleImage.Size = new System.Drawing.Size(144, 16);
            this.m_lblScheduleImage.TabIndex = 5;
            this.m_lblScheduleImage.TabStop = true;
            this.m_lblScheduleImage.Text = "*Schedule:";
            this.m_lblScheduleImage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ScheduleImage_LinkClicked);
            // 
            // m_gbStorage
            // 
            this.m_gbStorage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_gbStorage.Controls.Add(this.m_llDestination);
            this.m_gbStorage.Controls.Add(this.pictureBox4);
            this.m_gbStorage.Controls.Add(this.m_tbDestination);
            this.m_gbStorage.Controls.Add(this.m_BrowseButton);
            this.m_gbStorage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_gbStorage.Location = new System.Drawing.Point(12, 267);
            this.m_gbStorage.Name = "m_gbStorage";
            this.m_gbStorage.Size = new System.Drawing.Size(604, 72);
            this.m_gbStorage.TabIndex = 3;
            this.m_gbStorage.TabStop = false;
            this.m_gbStorage.Text = "*Backup Storage Location";
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = global::Alvovio.VPro.VProUI.Properties.Resources.storage_48x48;
            this.pictureBox4.Location = new System.Drawing.Point(16, 16);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(48, 48);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox4.TabIndex = 0;
            this.pictureBox4.TabStop = false;
            // 
            // m_tbDestination
            // 
            this.m_tbDestination.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbDestination.Location = new System.Drawing.Point(232, 32);
            this.m_tbDestination.Name = "m_tbDestination";
            this.m_tbDestination.Size = new System.Drawing.Size(240, 20);
            this.m_tbDestination.TabIndex = 1;
            this.m_tbDestination.Leave += new System.EventHandler(this.m_tbDestination_Leave);
            this.m_tbDestination.KeyUp += new System.Windows.Forms.KeyEventHandler(this.m_tbDestination_KeyUp);
            // 
            // m_BrowseButton
            // 
            this.m_BrowseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_BrowseButton.Location = new System.Drawing.Point(480, 32);
            this.m_BrowseButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_BrowseButton.Name = "m_BrowseButton";
            this.m_BrowseButton.Size = new System.Drawing.Size(96, 23);
            this.m_BrowseButton.TabIndex = 2;
            this.m_BrowseButton.Text = "*Browse...";
            this.m_BrowseButton.UseVisualStyleBackColor = false;
            this.m_BrowseButton.Click += new System.EventHandler(this.OnBrowse);
            // 
            // m_lblJobNameImage
            // 
            this.m_lblJobNameImage.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.m_lblJobNameImage.LinkColor = System.Drawing.Color.Black;
            this.m_lblJobNameImage.Location = new System.Drawing.Point(80, 28);
            this.m_lblJobNameImage.Name = "m_lblJobNameImage";
            this.m_lblJobNameImage.Size = new System.Drawing.Size(144, 16);
            this.m_lblJobNameImage.TabIndex = 1;
            this.m_lblJobNameImage.TabStop = true;
            this.m_lblJobNameImage.Text = "*Name:";
            this.m_lblJobNameImage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.JobNameImage_LinkClicked);
            // 
            // m_lblScheduleFF
            // 
            this.m_lblScheduleFF.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.m_lblScheduleFF.LinkColor = System.Drawing.Color.Black;
            this.m_lblScheduleFF.Location = new System.Drawing.Point(77, 60);
            this.m_lblScheduleFF.Name = "m_lblScheduleFF";
            this.m_lblScheduleFF.Size = new System.Drawing.Size(144, 16);
            this.m_lblScheduleFF.TabIndex = 5;
            this.m_lblScheduleFF.TabStop = true;
            this.m_lblScheduleFF.Text = "*Schedule:";
            this.m_lblScheduleFF.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ScheduleFF_LinkClicked);
            // 
            // m_lblDrives
            // 
            this.m_lblDrives.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.m_lblDrives.LinkColor = System.Drawing.Color.Black;
            this.m_lblDrives.Location = new System.Drawing.Point(80, 44);
            this.m_lblDrives.Name = "m_lblDrives";
            this.m_lblDrives.Size = new System.Drawing.Size(144, 16);
            this.m_lblDrives.TabIndex = 3;
            this.m_lblDrives.TabStop = true;
            this.m_lblDrives.Text = "*Drives:";
            this.m_lblDrives.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Drives_LinkClicked);
            // 
            // m_lblJobNameFF
            // 
            this.m_lblJobNameFF.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.m_lblJobNameFF.LinkColor = System.Drawing.Color.Black;
            this.m_lblJobNameFF.Location = new System.Drawing.Point(77, 28);
            this.m_lblJobNameFF.Name = "m_lblJobNameFF";
            this.m_lblJobNameFF.Size = new System.Drawing.Size(144, 16);
            this.m_lblJobNameFF.TabIndex = 1;
            this.m_lblJobNameFF.TabStop = true;
            this.m_lblJobNameFF.Text = "*Name:";
            this.m_lblJobNameFF.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.JobNameFF_LinkClicked);
            // 
            // m_lblDescription
            // 
            this.m_lblDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblDescription.Location = new System.Drawing.Point(12, 9);
            this.m_lblDescription.Name = "m_lblDescription";
            this.m_lblDescription.Size = new System.Drawing.Size(604, 59);
            this.m_lblDescription.TabIndex = 0;
            this.m_lblDescription.Text = "*Alvovio System Recovery has scanned your system and recommends the following backup strategy. Click OK to accept the default settings or click a setting to modify it.";
            // 
            // m_gbMyDocuments
            // 
            this.m_gbMyDocuments.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_gbMyDocuments.Controls.Add(this.m_chkMyDocuments);
            this.m_gbMyDocuments.Controls.Add(this.m_lblFolders);
            this.m_gbMyDocuments.Controls.Add(this.m_lblJobNameFF);
            this.m_gbMyDocuments.Controls.Add(this.m_llScheduleFF);
            this.m_gbMyDocuments.Controls.Add(this.m_llFolders);
            this.m_gbMyDocuments.Controls.Add(this.m_llJobNameFF);
            this.m_gbMyDocuments.Controls.Add(this.pictureBox3);
            this.m_gbMyDocuments.Controls.Add(this.m_lblScheduleFF);
            this.m_gbMyDocuments.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_gbMyDocuments.Location = new System.Drawing.Point(12, 169);
            this.m_gbMyDocuments.Name = "m_gbMyDocuments";
            this.m_gbMyDocuments.Size = new System.Drawing.Size(604, 91);
            this.m_gbMyDocuments.TabIndex = 2;
            this.m_gbMyDocuments.TabStop = false;
            // 
            // m_chkMyDocuments
            // 
            this.m_chkMyDocuments.AutoSize = true;
            this.m_chkMyDocuments.Location = new System.Drawing.Point(7, 0);
            this.m_chkMyDocuments.Name = "m_chkMyDocuments";
            this.m_chkMyDocuments.Size = new System.Drawing.Size(146, 17);
            this.m_chkMyDocuments.TabIndex = 0;
            this.m_chkMyDocuments.Text = "*Back Up My Documents";
            this.m_chkMyDocuments.UseVisualStyleBackColor = true;
            this.m_chkMyDocuments.CheckedChanged += new System.EventHandler(this.MyDocuments_CheckedChanged);
            // 
            // m_lblFolders
            // 
            this.m_lblFolders.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.m_lblFolders.LinkColor = System.Drawing.Color.Black;
            this.m_lblFolders.Location = new System.Drawing.Point(77, 44);
            this.m_lblFolders.Name = "m_lblFolders";
            this.m_lblFolders.Size = new System.Drawing.Size(144, 16);
            this.m_lblFolders.TabIndex = 3;
            this.m_lblFolders.TabStop = true;
            this.m_lblFolders.Text = "*Folders:";
            this.m_lblFolders.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Folders_LinkClicked);
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::Alvovio.VPro.VProUI.Properties.Resources.my_documents_48x48;
            this.pictureBox3.Location = new System.Drawing.Point(14, 28);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(48, 48);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox3.TabIndex = 0;
            this.pictureBox3.TabStop = false;
            // 
            // m_gbMyComputer
            // 
            this.m_gbMyComputer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_gbMyComputer.Controls.Add(this.m_chkMyComputer);
            this.m_gbMyComputer.Controls.Add(this.m_lblJobNameImage);
            this.m_gbMyComputer.Controls.Add(this.m_lblDrives);
            this.m_gbMyComputer.Controls.Add(this.m_lblScheduleImage);
            this.m_gbMyComputer.Controls.Add(this.m_llScheduleImage);
            this.m_gbMyComputer.Controls.Add(this.m_llDrives);
            this.m_gbMyComputer.Controls.Add(this.m_llJobNameImage);
            this.m_gbMyComputer.Controls.Add(this.pictureBox2);
            this.m_gbMyComputer.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_gbMyComputer.Location = new System.Drawing.Point(12, 71);
            this.m_gbMyComputer.Name = "m_gbMyComputer";
            this.m_gbMyComputer.Size = new System.Drawing.Size(604, 91);
            this.m_gbMyComputer.TabIndex = 1;
            this.m_gbMyComputer.TabStop = false;
            // 
            // m_chkMyComputer
            // 
            this.m_chkMyComputer.AutoSize = true;
            this.m_chkMyComputer.Location = new System.Drawing.Point(6, 0);
            this.m_chkMyComputer.Name = "m_chkMyComputer";
            this.m_chkMyComputer.Size = new System.Drawing.Size(137, 17);
            this.m_chkMyComputer.TabIndex = 0;
            this.m_chkMyComputer.Text = "*Back Up My Computer";
            this.m_chkMyComputer.UseVisualStyleBackColor = true;
            this.m_chkMyComputer.CheckedChanged += new System.EventHandler(this.MyComputer_CheckedChanged);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::Alvovio.VPro.VProUI.Properties.Resources.my_computer_48x48;
            this.pictureBox2.Location = new System.Drawing.Point(16, 28);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(48, 48);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 0;
            this.pictureBox2.TabStop = false;
            // 
            // DlgAddInitialProtection
            // 
            this.AcceptButton = this.m_OKButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_MyCancelButton;
            this.ClientSize = new System.Drawing.Size(642, 394);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgAddInitialProtection";
            this.Text = "*Easy Setup";
            this.Load += new System.EventHandler(this.AddInitialProtection_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgAddInitialProtection_FormClosing);
            this.BaseButtonBar.ResumeLayout(false);
            this.BaseButtonBar.PerformLayout();
            this.ContentArea.ResumeLayout(false);
            this.m_gbStorage.ResumeLayout(false);
            this.m_gbStorage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.m_gbMyDocuments.ResumeLayout(false);
            this.m_gbMyDocuments.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.m_gbMyComputer.ResumeLayout(false);
            this.m_gbMyComputer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Stays null here; Dispose checks for null before disposing it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Alvovio.UI.Controls.SymButton m_btnCustom;
        private Alvovio.UI.Controls.SymButton m_OKButton;
        private Alvovio.UI.Controls.SymButton m_MyCancelButton;
        private Alvovio.UI.Controls.SymButton m_RefreshButton;
        private System.Windows.Forms.GroupBox m_gbStorage;
        private System.Windows.Forms.LinkLabel m_llDestination;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.TextBox m_tbDestination;
        private Alvovio.UI.Controls.SymButton m_BrowseButton;
        private System.Windows.Forms.Label m_lblDescription;
        private System.Windows.Forms.GroupBox m_gbMyDocuments;
        private Alvovio.VPro.VProUI.MnemonicLinkLabel m_lblFolders;
        private Alvovio.VPro.VProUI.MnemonicLinkLabel m_lblJobNameFF;
        private System.Windows.Forms.LinkLabel m_llScheduleFF;
        private System.Windows.Forms.LinkLabel m_llFolders;
        private System.Windows.Forms.LinkLabel m_llJobNameFF;
        private System.Windows.Forms.PictureBox pictureBox3;
        private Alvovio.VPro.VProUI.MnemonicLinkLabel m_lblScheduleFF;
        private System.Windows.Forms.GroupBox m_gbMyComputer;
        private Alvovio.VPro.VProUI.MnemonicLinkLabel m_lblJobNameImage;
        private Alvovio.VPro.VProUI.MnemonicLinkLabel m_lblDrives;
        private Alvovio.VPro.VProUI.MnemonicLinkLabel m_lblScheduleImage;
        private System.Windows.Forms.LinkLabel m_llScheduleImage;
        private System.Windows.Forms.LinkLabel m_llDrives;
        private System.Windows.Forms.LinkLabel m_llJobNameImage;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.CheckBox m_chkMyComputer;
        private System.Windows.Forms.CheckBox m_chkMyDocuments;
    }
}
