/*
 * Presents a wizard page that lists the volumes of a system index (.sv2i) file with the recovery
 * point chosen for each, and turns the user's choices into conversion settings on the loaded
 * system info. On load it silently parses the protector's default system index. After the form
 * shows, it groups every volume image into restore point items by time and folder, bolds their
 * dates on the shared date picker and fills the list view. Changing the date, the checked rows or
 * the index file re-runs the recovery point lookup and reports the page state through FireSelected
 * or FireUnselected. Next writes the checked volumes, image locations, passwords and sizes into
 * systemInfo and its disks. The fields systemInfo, restorePointItems and m_SelectedRecoveryPoint
 * are shared by all these paths, and m_bIsInitialized keeps date and check events idle until the
 * first build finishes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Alvovio.Resources;
using Alvovio.UI.Controls;
using Alvovio.UI.Forms;
using VProAuto;
using VProObj;

namespace Alvovio.VPro.VProUI
{
    /// <summary>
    /// State lives in the member fields near the end; m_Connection, m_dateTimePicker and the
    /// FireSelected and FireUnselected notifications are not declared here and come from the base
    /// class.
    /// </summary>
    public class UCtrlRecPointSystem : UCtrlRecPointBase
    {
        /// <summary>
        /// Write-only caption override for the first radio button; a null or empty value leaves the
        /// localized text from LoadStrings in place.
        /// </summary>
        public string StringUseMySystem
        {
            set
            {
                if(!string.IsNullOrEmpty(value))
                    m_rbUseLatest.Text = value;
            }
        }

        /// <summary>
        /// Same rule as StringUseMySystem, applied to the alternate radio button.
        /// </summary>
        public string StringUseAlternateSystem
        {
            set
            {
                if(!string.IsNullOrEmpty(value))
                    m_rbUseAlternate.Text = value;
            }
        }

        /// <summary>
        /// List row for one volume: the row text is the label and drive letter, and sub-items 1 and
        /// 2 show the recovery point's date and image location. It keeps the volume info and
        /// restore point so later code can read the volume or replace the point.
        /// </summary>
        internal class VolumeViewItem : ListViewItem
        {
            public VolumeViewItem(IP2vVolumeInfo volumeInfo, ImageRestorePoint irPoint)
            {
                this.volumeInfo = volumeInfo;
                this.irPoint = irPoint;

                // Must run before UpdateRestorePointInfo, because it creates the sub-items at
                // indexes 1 and 2 that UpdateRestorePointInfo overwrites.
                UpdateVolumeInfo();

                ImageIndex = ImageService.GetImageIndex(ImageService.Image16.COMMON_DRIVE);
            }

            public void UpdateVolumeInfo()
            {
                if (volumeInfo == null)
                    return;

                // The initial check state mirrors whether the volume is already marked for
                // inclusion in the virtual disk.
                Checked = volumeInfo.IncludeInVirtualDisk;

                // For example, label System with drive letter C: becomes "System (C:)".
                this.Text = string.Format("{0} ({1})",
                    volumeInfo.Label, volumeInfo.DriveLetter);
                // Placeholder sub-items; each call appends two more, and in this code only the
                // constructor calls this method.
                SubItems.Add(Alvovio.Resources.StringTable.GetString("ITEM_TEXT_NONE"));
                SubItems.Add(Alvovio.Resources.StringTable.GetString("ITEM_TEXT_NOTFOUND"));

                UpdateRestorePointInfo();
            }

            public void UpdateRestorePointInfo()
            {
                if (irPoint != null)
                {
                    // A timestamp whose time of day is exactly midnight (zero ticks) is shown as
                    // None; any other timestamp is shown in local time.
                    String sCreateDate = irPoint.Image.Timestamp.TimeOfDay.Ticks != 0 ?
                        irPoint.Image.Timestamp.ToLocalTime().ToString() : Alvovio.Resources.StringTable.GetString("ITEM_TEXT_NONE");

                    SubItems[1].Text = sCreateDate;

                    // An empty display filename means the image location is unknown, so the column
                    // shows Not found.
                    String sImageLocation = irPoint.Location.DisplayFilename.Length > 0 ?
                        VProUtils.GetLocationDisplayFilename(irPoint.Location) : Alvovio.Resources.StringTable.GetString("ITEM_TEXT_NOTFOUND");

                    SubItems[2].Text = sImageLocation;
                }
                else
                {
                    // With no restore point the row falls back to the same placeholders a new row
                    // starts with.
                    SubItems[1].Text = Alvovio.Resources.StringTable.GetString("ITEM_TEXT_NONE");
                    SubItems[2].Text = Alvovio.Resources.StringTable.GetString("ITEM_TEXT_NOTFOUND");
                }
            }

            public IP2vVolumeInfo VolumeInfo
            {
                get
                {
                    return volumeInfo;
                }
            }

            public ImageRestorePoint ImageRestorePoint
            {
                get
                {
                    return irPoint;
                }
                // Replacing the point refreshes the date and location columns at once;
                // UpdateVolumeWithLatestRP relies on this when the date changes.
                set
                {
                    irPoint = value;

                    UpdateRestorePointInfo();
                }
            }

            private IP2vVolumeInfo volumeInfo = null;
            private ImageRestorePoint irPoint = null;
        }

        /// <summary>
        /// Keeps its own reference to the picker for DecorateDateTimePicker, while the base class
        /// receives the same picker.
        /// </summary>
        public UCtrlRecPointSystem(VProConnection vProConn, UCtrlDateTimePickerEx dateTimePicker) : base(vProConn, dateTimePicker)
        {
            InitializeComponent();
            this.dateTimePicker = dateTimePicker;

            // No restore point password is remembered yet; GetLatestRecoveryPoint passes this
            // field by ref to the image lookup, which can fill it.
            m_rpPassword = "";

            LoadStrings();
            // Called with a null sender, the handler only sets the enabled state of the file
            // controls for the default radio choice, because its reload branch requires the sender
            // to be the latest radio.
            Radio_CheckedChanged(null, null);
        }

        /// <summary>
        /// Marks edit mode; Load then treats the page as already initialized and skips loading the
        /// default system index.
        /// </summary>
        public override void OnEdit()
        {
            m_bIsEdit = true;
        }

        #region Properties
        /// <summary>
        /// The combined restore point that UpdateSelectedRestorePoint builds from the checked rows;
        /// it stays null until a checked row has a point.
        /// </summary>
        public override RestorePointItem SelectedItem
        {
            get { return m_SelectedRecoveryPoint; }
        }

        /// <summary>
        /// The setter picks the radio by comparing the system's own index file location with the
        /// protector's default path. A different path fills the text box and selects the alternate
        /// option; the same path clears the box and selects the latest option. Checking a radio can
        /// raise Radio_CheckedChanged. m_sv2iFile is set so that Next does not reload the file.
        /// </summary>
        public IP2vSystemInfo SystemInfo
        {
            get { return systemInfo; }
            set
            {
                systemInfo = value;

                IProtectorAuto4 protector4 = (IProtectorAuto4)m_Connection.Protector;
                IP2vSystemInfo2 systemInfo2 = value as IP2vSystemInfo2;

                IImageLocation imageLoc = systemInfo2.Sv2iFileLocation;
                String sv2iLocPath = imageLoc.DisplayFilename;
                String sv2iPath = protector4.GetSV2iFilePath();

                if (sv2iLocPath != sv2iPath)
                {
                    m_txbSystemIndex.Text = sv2iLocPath;
                    m_rbUseAlternate.Checked = true;
                }
                else
                {
                    m_txbSystemIndex.Text = String.Empty;
                    m_rbUseLatest.Checked = true;
                }
                m_sv2iFile = sv2iLocPath;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Applies localized text to the column headers, label, tool tips, browse button and both
        /// radios; the two string properties can replace the radio captions afterwards.
        /// </summary>
        public void LoadStrings()
        {
            m_chVolumes.Text = StringTable.GetString("COL_VOLUMES_DRIVENAME");
            m_chCreateDate.Text = StringTable.GetString("COL_EVENTS_DATE");
            m_chLocation.Text = StringTable.GetString("COL_SOURCE_FILE");

            m_lblSystemIndexFilename.Text = StringTable.GetString("LBL_SYSTEM_INDEX_FILE_NAME");
            m_ttBrowseFolder.SetToolTip(this.m_btnBrowseFolder, StringTable.GetString("TITLE_BROWSE_FOR_FOLDER"));
            m_ttBrowseOpenStorage.SetToolTip(this.m_btnBrowseOpenStorage, StringTable.GetString("TITLE_BROWSE_OPEN_STORAGE_DESTINATION"));
            m_btnOldBrowse.Text = StringTable.GetString("BTN_BROWSE");
            m_rbUseLatest.Text = StringTable.GetString("RADIO_USE_LATEST_RECOVERY_POINTS");
            m_rbUseAlternate.Text = StringTable.GetString("RADIO_USE_ALTERNATE_SYSTEM_INDEX");
        }

        public override void LocalizeText()
        {
        }

        /// <summary>
        /// Runs when the control loads; it also clears any rows already in the list view before the
        /// real ones are built.
        /// </summary>
        private void UCtrlRecPointSystem_Load(object sender, EventArgs e)
        {
            // Load items into list
            m_listView.Items.Clear();

            // In edit mode the settings already exist, so the page counts as initialized and the
            // default index is not loaded below.
            if(m_bIsEdit)
            {
                m_bIsInitialized = true;
            }

            // A fresh collection on every load; GenerateRestorePointItems fills it.
            restorePointItems = new Alvovio.UI.Controls.ArrangedItemsCollection<RestorePointItem>();					// contains all restore points

            dateSelected = DateTime.Now;

            // Update the contents of the image restore point collection after this form shows.
            BeginInvoke(new UpdateImageItemsInvoker(GenerateRestorePointItems));

            m_listView.SmallImageList = ImageService.MasterImageList16;
            // Only one browse path is shown: the open storage button when that storage is
            // available, the plain Browse button otherwise; BrowseOpenStorage_VisibleChanged keeps
            // the folder button in step.
            bool isOSTAvailable = VProUtils.IsOpenStorageAvailable(m_Connection);
            m_btnBrowseOpenStorage.Visible = isOSTAvailable;
            m_btnOldBrowse.Visible = !isOSTAvailable;

            if (m_bIsInitialized)
                return;

            // Loads the protector's default index without messages; if that fails, UseDefaultSv2i
            // switches the page to the alternate option.
            UseDefaultSv2i(false);
            // Reports the selection state from the rows present now; the deferred build reports
            // again through UpdateSelectedRestorePoint.
            if (m_listView.CheckedItems.Count > 0)
                FireSelected();
            else
                FireUnselected();
        }

        /// <summary>
        /// Shared by the folder button and the plain Browse button. On a remote connection a shell
        /// folder browser starts at the network neighborhood and the current text; on the local
        /// computer a standard open-file dialog is used. Either way the chosen path is loaded with
        /// error messages and the rows are rebuilt from the loaded system.
        /// </summary>
        private void BrowseFolder_Click(object sender, EventArgs e)
        {
            if (!(m_Connection.IsLocalComputer))
            {
                try
                {
                    string path = ProtectorUtils.ShellBrowseForFolder(this.ParentForm,
                        StringTable.GetString("BROWSE_SV2I_FILE_TITLE") + Environment.NewLine + StringTable.GetString("LABEL_CONVERT_SYSTEM_FILE"),
                        BrowseFlags.RestrictToFilesystem | BrowseFlags.NewDialogStyle | BrowseFlags.NoNewFolderButton | BrowseFlags.BrowseForEverything,
                        FolderID.NetworkNeighborhood, 
                        true, 
                        m_txbSystemIndex.Text);
                    
                    // A cancelled browse gives null or an empty string and leaves the current file
                    // and rows unchanged.
                    if (path != null && path != String.Empty)
                    {
                        m_txbSystemIndex.Text = path.Trim();
                        LoadFile(m_txbSystemIndex.Text, true);
                        UpdateListViewFromSystemInfo();
                    }
                }
                catch (Exception exc)
                {
                    // Any failure of the browse, load or rebuild is shown as a generic error that
                    // carries the exception message.
                    Result result = new Result("ERR_GENERIC");
                    VProUtils.ShowErrorMessage(this.Handle, this.ParentForm.Text, result, exc.Message, VProUtils.MessageFlags.Error);
                }
            }
            else
            {
                OpenFileDialog openDialog = new OpenFileDialog();
                openDialog.Filter = StringTable.GetString("BROWSE_SV2I_FILE_FILTER");
                openDialog.InitialDirectory = ".";
                openDialog.RestoreDirectory = true;
                openDialog.Title = StringTable.GetString("TITLE_SELECT_SYSTEM_FILE");

                if(openDialog.ShowDialog() == DialogResult.OK)
                {
                    m_txbSystemIndex.Text = openDialog.FileName;
                    LoadFile(m_txbSystemIndex.Text, true);
                    UpdateListViewFromSystemInfo();
                }
            }
        }

        /// <summary>
        /// Only fills the text box with the chosen open storage location; the file is loaded later
        /// by Next, because the new text differs from m_sv2iFile.
        /// </summary>
        private void BrowseOpenStorage_Click(object sender, EventArgs e)
        {
            string filter = StringTable.GetString("BROWSE_SV2I_FILE_FILTER");
            DlgOpenStorageFileBrowser dlg = new DlgOpenStorageFileBrowser(m_Connection, null, null, filter);
            dlg.ShowDialog(this);
            if (dlg.DialogResult == DialogResult.OK)
            {
                IOstLocation selOstDest = dlg.ImageLocation as IOstLocation;
                m_txbSystemIndex.Text = VProUtils.GetLocationDisplayFilename(selOstDest);
            }
        }

        /// <summary>
        /// Ignored until the first build has finished. m_bIsDateChange is set for the duration so
        /// that GetLatestRecoveryPoint skips its file-based fallback, and it is cleared afterwards.
        /// </summary>
        public override void DatePickerValueChanged()
        {
            if (m_bIsInitialized)
            {
                m_bIsDateChange = true;
                UpdateVolumeWithLatestRP();
                UpdateSelectedRestorePoint();
                m_bIsDateChange = false;
            }
        }

        /// <summary>
        /// Re-reports the selection state when the page becomes active again, from the rows
        /// currently checked.
        /// </summary>
        public override void Activated()
        {
            if (m_listView.CheckedItems.Count > 0)
                FireSelected();
            else
                FireUnselected();
        }

        /// <summary>
        /// Returns true only when a system index is loaded and every not-yet-validated image of the
        /// selected restore point passes validation; any failure returns false.
        /// </summary>
        public bool Next()
        {
            if (m_rbUseAlternate.Checked)
            {
                String path = m_txbSystemIndex.Text.Trim();
                // An empty box, or a path equal to the file already loaded, is not reloaded.
                if (path.Length > 0 && path != m_sv2iFile)
                {
                    if (!LoadFile(m_txbSystemIndex.Text.Trim(), true))
                    {
                        // Something went wrong loading alternate file, load the default file.
                        IProtectorAuto4 protector4 = (IProtectorAuto4)m_Connection.Protector;
                        // After the alternate file fails to load, this branch tries to reload the
                        // protector's default index so the page keeps a usable system.
                        FolderLocation folderLoc = new FolderLocation();
                        String sv2iPath = protector4.GetSV2iFilePath();
                        if (folderLoc.Extension.ToLower() != ".sv2i")
                        {
                            try
                            {
                                folderLoc.Parse(sv2iPath);
                                // If the default path parses to a display filename, it is loaded
                                // with messages; a successful load on the local computer rebuilds
                                // the rows, and any other outcome calls FireSelected.
                                if (folderLoc.DisplayFilename.Length > 0)
                                {
                                    if (LoadFile(folderLoc.DisplayFilename, true) == true && m_Connection.IsLocalComputer == true)
                                        UpdateListViewFromSystemInfo();
                                    else
                                        FireSelected();
                                }
                            }
                            catch { }
                        }
                        // Returns false even when the default reload succeeded, so a failed
                        // alternate file always stops this step.
                        return false;
                    }

                    // A newly loaded alternate index must also produce rows before the settings
                    // below can be written.
                    if (!UpdateListViewFromSystemInfo())
                        return false;
                }
            }

            // The body uses systemInfo without a null check, so it runs only when a system index
            // is loaded.
            if (systemInfo != null)
            {
                // Turn off the disk and volumes we are including in P2Vs
                DisableDisksAndVolumes();

                // The disk array is indexed by the disk number that GetP2vVolume returns.
                object[] disks = systemInfo.Disks as object[];
                string sPassword = "", sError = "";
                IP2vSystemInfo2 systemInfo2 = systemInfo as IP2vSystemInfo2;

                // Set VolumesToConvert before the recovery points are processed
                object[] sysVolumes = new object[m_listView.CheckedItems.Count];
                // One volume ID for each checked row, in list order.
                int index = 0;
                foreach (VolumeViewItem item in m_listView.CheckedItems)
                    sysVolumes[index++] = item.VolumeInfo.VolumeID;

                systemInfo2.VolumesToConvert = sysVolumes;

                // Without a selected restore point, which scheduled P2V allows, only the volume-ID
                // pass further down enables volumes.
                if (m_SelectedRecoveryPoint != null) 
                {
                    foreach (ImageRestorePoint irPoint in m_SelectedRecoveryPoint.alImageRestorePoints)
                    {
                        uint diskNumber = 0;
                        VProObj.IVolume3 vol3 = (VProObj.IVolume3)irPoint.Volume;
                        VProObj.IImage4 image4 = (VProObj.IImage4)irPoint.Image;
                        VProObj.IImageLocation sourceLoc = irPoint.Location;

                        // Maps the image back to a volume of the loaded system; images without an
                        // original drive letter, or with no matching volume, are skipped.
                        VProObj.IP2vVolumeInfo p2vVolume = GetP2vVolume(vol3, image4, ref diskNumber);
                        if (p2vVolume != null)
                        {
                            sPassword = p2vVolume.SourceEncryptedPassword;
                            // Validation runs once per restore point: success sets Validated so a
                            // later Next skips it, and failure returns false at once. The call can
                            // update the password, error text and source location by ref, and
                            // those values are what is stored below.
                            if (irPoint.Validated == false)
                            {
                                if (!UIMainUtils.ValidateImageLocationFile(this, m_Connection.Protector, p2vVolume.VolumeID, ref sPassword, ref sError, ref sourceLoc, Parent.Text))
                                {
                                    return false;
                                }
                                else
                                {
                                    irPoint.Validated = true;
                                }
                            }

                            p2vVolume.SourceEncryptedPassword = sPassword;
                            p2vVolume.IncludeInVirtualDisk = true;
                            p2vVolume.SourceLocation = sourceLoc;
                            // Sizes are whole megabytes: the byte count divided by 1048576 is
                            // truncated, then 8 is added. For example 10,737,418,240 bytes gives
                            // 10240 + 8 = 10248. RequiredMinimumSize chooses the image size
                            // instead of the full volume size.
                            if (RequiredMinimumSize)
                                p2vVolume.SizeMB = (uint)(image4.Size / 1048576) + 8;	// Extra space for MBR
                            else
                                p2vVolume.SizeMB = (uint)(image4.VolumeSize / 1048576) + 8;	// Extra space for MBR
                            // These fields are overwritten for each image, so after the loop they
                            // hold the values of the last image processed.
                            m_Password = sError;
                            m_Encryption = image4.Encryption;
                            m_iSpanSizeMB = image4.SpanSizeMB;

                            // The disk that holds the matched volume is also marked to become a
                            // virtual disk.
                            IP2vDiskInfo diskInfo = disks[diskNumber] as IP2vDiskInfo;
                            diskInfo.CreateVirtualDisk = true;
                        }
                    }
                }

                // Check which volumes need converting.
                foreach (IP2vDiskInfo disk in disks)
                {
                    // This pass enables every volume whose ID was checked, including volumes that
                    // no restore point covered, together with its disk.
                    if (disk.Volumes != null)
                    {
                        foreach (IP2vVolumeInfo volume in disk.Volumes as object[])
                        {
                            //for U2V scenarios the list of volumes to convert will be different than the actual volumes on the system, check list of volumes to convert before enabling
                            foreach (string VolID in sysVolumes)
                            {
                                if (VolID == volume.VolumeID)
                                {
                                    volume.IncludeInVirtualDisk = true;
                                    disk.CreateVirtualDisk = true;
                                    break;
                                }
                            }
                        }
                    }
                }

                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Rebuilds the rows from systemInfo and calls FireUnselected first, leaving it to later
        /// code to report a new selection. Returns false only when no system is loaded.
        /// </summary>
        bool UpdateListViewFromSystemInfo()
        {
            // Update the list view UI from the loaded system.
            m_listView.Items.Clear();
            FireUnselected();

            if (systemInfo == null)
                return false;

            // Volumes are walked disk by disk in the order the system lists them.
            object[] disks = systemInfo.Disks as object[];

            bool firstLoop = true;
            foreach (IP2vDiskInfo disk in disks)
            {
                if (disk.Volumes != null)
                {
                    object[] volumes = disk.Volumes as object[];
					//there were problems where older agents would include empty volumes in the system layout, this will avoid showing those certain situations
                    if (!VProUtils.AgentVersionSupportsScheduledP2V(m_Connection.AgentVersion) || !((IP2vSystemInfo2)systemInfo).OneDiskPerVolume)
                    {
                        // For agents without scheduled P2V support, or systems that are not laid
                        // out one disk per volume, every volume gets its own row and nothing is
                        // merged.
                        foreach (IP2vVolumeInfo volume in volumes)
                        {
                            AddItemToListView(volume);
                        }
                    }
                    else
                    {
                        // Otherwise the first disk that has a volume list adds all of its volumes
                        // as rows; on later disks a volume whose ID already has a row is merged
                        // into that row instead of getting a new one.
                        foreach (IP2vVolumeInfo volume in volumes)
                        {
                            if (firstLoop)
                            {
                                AddItemToListView(volume);
                            }
                            else
                            {
								// it is possible for some versions of VISTA to have multiple volumes with the same volumeID
								// we want to attach other volumes with same ID to one volume item in the list
								// in that way they will all be protected

                                bool first2 = true; 

                                foreach (VolumeViewItem vvi in m_listView.Items)
                                {
                                    // An included duplicate checks the existing row and marks its
                                    // volume info included; a duplicate that is not included is
                                    // simply left out. Example: disk 0 has C: with ID X and disk 1
                                    // has an included volume with ID X, so the C: row becomes
                                    // checked and no row is added.
                                    if (volume.VolumeID == vvi.VolumeInfo.VolumeID && volume.IncludeInVirtualDisk)
                                    {
                                        vvi.VolumeInfo.IncludeInVirtualDisk = true;
                                        vvi.Checked = true;
                                        first2 = false;
                                    }
                                    else if (volume.VolumeID == vvi.VolumeInfo.VolumeID)
                                    {
                                        first2 = false;
                                    }
                                }

                                if (first2)
                                {
                                    AddItemToListView(volume);
                                }
                            }
                        }
                        // Only a disk with a volume list ends the first pass, so a leading disk
                        // without volumes does not count.
                        firstLoop = false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Looks up the point before building the row; any exception from the lookup or the row is
        /// traced and the volume is left out of the list.
        /// </summary>
        private void AddItemToListView(IP2vVolumeInfo volume)
        {
            try
            {
                ImageRestorePoint irPoint = GetLatestRecoveryPoint(volume);
                VolumeViewItem item = new VolumeViewItem(volume, irPoint);
                this.m_listView.Items.Add(item);
            }
            catch (Exception exc)
            {
                Trace.WriteLine(exc);
            }
        }

        /// <summary>
        /// This method will update the recovery point attached to each
        /// volume in the list view.
        /// </summary>
        private void UpdateVolumeWithLatestRP()
        {
            // Only volumes marked for inclusion get a new point; other rows keep their previous
            // date and location.
            foreach (VolumeViewItem item in m_listView.Items)
            {
                if (item.VolumeInfo.IncludeInVirtualDisk == true)
                {
                    ImageRestorePoint irPoint = GetLatestRecoveryPoint(item.VolumeInfo);
                    item.ImageRestorePoint = irPoint;
                }
            }
        }

        /// <summary>
        /// Returns the newest image for the volume dated on or before the picker's selection end,
        /// skipping deleted items. When the picker is hidden or nothing matches, the result is null
        /// unless the fallback below finds an image.
        /// </summary>
        private ImageRestorePoint GetLatestRecoveryPoint(IP2vVolumeInfo volume)
        {
            // Assumes restorePointItems ordered by DateTime decending
            ImageRestorePoint restorePoint = null;

            if (m_dateTimePicker.Visible == true)
            {
                DateTime dtQuery = m_dateTimePicker.Calendar.SelectionEnd;

                foreach (RestorePointItem item in restorePointItems)
                {
                    if (item.ImageState != eIMAGE_STATE.IMAGE_DELETED)
                    {
                        // Only dates are compared, so any point from the chosen day counts: with 5
                        // March selected, a point at 23:59 on 5 March qualifies and one on 6 March
                        // does not.
                        if (item.Timestamp.Date.Ticks <= dtQuery.Date.Ticks)
                        {
                            foreach (ImageRestorePoint irPoint in item.alImageRestorePoints)
                            {
                                if (irPoint.Volume != null && irPoint.Volume.ID == volume.VolumeID)
                                {
                                    if (restorePoint != null)
                                    {
                                        // Keep the most recent image for this volume
                                        if (irPoint.Image.Timestamp > restorePoint.Image.Timestamp)
                                        {
                                            restorePoint = irPoint;
                                        }
                                    }
                                    else
                                    {
                                        restorePoint = irPoint;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The fallback runs only outside a date change, for an included volume that matched
            // nothing above.
            if (m_bIsDateChange == false && restorePoint == null && volume.IncludeInVirtualDisk)
            {
                // This is a special case. The volume was not found at all in the VPro images collection,
                // so look for its image through the volume's last image or its source location.
                VProObj.Volume vProObj = FindVolume(volume);
                VProObj.IImageLocation imageLoc;
                if (vProObj != null)
                {
                    VProObj.Image lastImage = vProObj.LastImage as VProObj.Image;
                    if (lastImage != null)
                        imageLoc = lastImage.Location;
                    else
                        imageLoc = volume.SourceLocation;
                }
                else
                    imageLoc = volume.SourceLocation;

                // The location is treated as a folder location; with an empty path no file lookup
                // is tried and null is returned.
                if (!String.IsNullOrEmpty(((VProObj.FolderLocation)imageLoc).Path))
                {
                    string sEncryptPwd = volume.SourceEncryptedPassword;
                    bool bIsPasswordProtected = false;
                    IProtectorAuto4 protector4 = (IProtectorAuto4)m_Connection.Protector;
                    // The lookup can update the encrypted password, the restore point password and
                    // the location by ref; the volume keeps the new password only when an image is
                    // found.
                    VProObj.Image image = UIMainUtils.GetImageForFile(
                        this, protector4, volume.VolumeID, ref sEncryptPwd,
                        ref m_rpPassword, ref imageLoc, ParentForm.Text, ref bIsPasswordProtected, true);
                    if (image != null)
                    {
                        volume.SourceEncryptedPassword = sEncryptPwd;
                        // The found image becomes a new restore point item added to the shared
                        // collection, and that item's first restore point is returned.
                        RestorePointItem item = new RestorePointItem(m_Connection, vProObj, image);
                        restorePointItems.Add(item);
                        restorePoint = (ImageRestorePoint)item.alImageRestorePoints[0];
                    }
                    else
                    {
                        // Use the latest recovery point of the system instead
                        foreach (RestorePointItem item in restorePointItems)
                        {
                            // With no image from the file, the first matching point from any
                            // non-deleted item is taken regardless of its date; the null check
                            // keeps that first match.
                            if (item.ImageState != eIMAGE_STATE.IMAGE_DELETED)
                            {
                                foreach (ImageRestorePoint irPoint in item.alImageRestorePoints)
                                {
                                    if ((irPoint.Volume != null) &&
                                        (irPoint.Volume.ID == volume.VolumeID) &&
                                        restorePoint == null)
                                    {
                                        restorePoint = irPoint;
                                    }
                                }
                            }
                        }
                    }
                }       
            }

            return restorePoint;
        }

        /// <summary>
        /// The order matters: the collection must exist before the picker is decorated and the rows
        /// look up their points, and the selection is computed from the finished rows.
        /// m_bIsInitialized becomes true only after all steps succeed; exceptions are swallowed and
        /// leave it unchanged.
        /// </summary>
        private void GenerateRestorePointItems()
        {
            // Lets pending window messages run before the slow build starts.
            Application.DoEvents();
            this.Cursor = Cursors.AppStarting;
            try
            {
                BuildImageCollection();

                DecorateDateTimePicker();

                // Redrawing is suspended while rows are added and resumed afterwards.
                m_listView.BeginUpdate();
                UpdateListViewFromSystemInfo();
                m_listView.EndUpdate();

                // Computes the combined restore point and reports the page state from the new
                // rows.
                UpdateSelectedRestorePoint();
                m_bIsInitialized = true;
            }
            catch (Exception)
            {
                // Ignore exceptions during generate.
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Groups images from all volumes into restore point items: images with the same local
        /// timestamp and the same folder path, ignoring case, share one item. For example, C: and
        /// D: images taken at 01:00 into the same folder form one item with two images. An error is
        /// shown as a volume history error and can leave the collection partly filled.
        /// </summary>
        public void BuildImageCollection()
        {
            try
            {
                // Cleared first, so repeated builds do not duplicate items.
                restorePointItems.Clear();									// delete all restore points			

                object[] vProObjVolumeList = m_Connection.Volumes;
                if (vProObjVolumeList != null)
                {
                    RestorePointItem item;
                    foreach (VProObj.Volume vProVolume in vProObjVolumeList)
                    {
                        object[] imageList = vProVolume.Images as object[];
                        item = null;
                        foreach (VProObj.Image image in imageList)
                        {
                            item = GetRestorePointItemWithMatchingTime(image);
                            if (item == null)
                            {
                                item = new RestorePointItem(m_Connection, vProVolume, image);
                                restorePointItems.Add(item);									//  add a new one
                            }
                            else
                            {
                                item.addImage(vProVolume, image);
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Result result = new Result("ERR_VOLUME_HISTORY");
                VProUtils.ShowErrorMessage(this.Handle, this.ParentForm.Text, result, exc.Message, VProUtils.MessageFlags.Error);
            }
        }

        /// <summary>
        /// Returns the first item whose timestamp and upper-cased location equal the image's local
        /// timestamp and upper-cased folder path. Any exception, such as a location that is not a
        /// folder location, is swallowed and gives null, so the caller starts a new item.
        /// </summary>
        private RestorePointItem GetRestorePointItemWithMatchingTime(VProObj.Image theImage)
        {
            if (theImage == null)
                return null;

            try
            {
                String path        = ((FolderLocation)theImage.Location).Path.ToUpper();
                DateTime timeStamp = theImage.Timestamp.ToLocalTime();
                
                foreach (RestorePointItem item in restorePointItems)					// look for a matching time.
                {
                    if (timeStamp == item.Timestamp && path == item.Location.ToUpper())
                        return item;
                }
            }
            catch { }

            return null;
        }

        /// <summary>
        /// Always enables the picker; when there are items it bolds every restore point date and
        /// selects the newest one.
        /// </summary>
        public void DecorateDateTimePicker()
        {
            dateTimePicker.Enabled = true;
            if (restorePointItems.Count > 0)
            {
                DateTime[] dates = new DateTime[restorePointItems.Count];
                // Starts at tick 0 so that any real timestamp is later.
                DateTime dtMaxDate = new DateTime(0);

                int i = 0;
                foreach (RestorePointItem item in restorePointItems)
                {
                    dates[i++] = item.Timestamp;
                    if (item.Timestamp.Ticks > dtMaxDate.Ticks)
                        dtMaxDate = item.Timestamp;
                }

                dateTimePicker.BoldDates = dates;
                dateTimePicker.Value = dtMaxDate;
            }
        }

        /// <summary>
        /// FindVolume - Find a VPro object volume corresponding with a specified VolumeID.
        /// </summary>
        public VProObj.Volume FindVolume(IP2vVolumeInfo p2vVolume)
        {
            VProObj.Volume protVolume = null;
            object[] volumeList = m_Connection.Volumes;

            if (volumeList != null)
                foreach (VProObj.Volume v in volumeList)
                {
                    if (p2vVolume.VolumeID == v.ID)
                    {
                        protVolume = v;
                        break;
                    }
                }

            return protVolume;
        }

        /// <summary>
        /// Clears every disk's virtual disk flag and every volume's inclusion flag, so that Next
        /// sets only the current choices.
        /// </summary>
        private void DisableDisksAndVolumes()
        {
            object[] disks = systemInfo.Disks as object[];
            foreach (IP2vDiskInfo disk in disks)
            {
                disk.CreateVirtualDisk = false;
                if (disk.Volumes != null)
                {
                    object[] volumes = disk.Volumes as object[];
                    foreach (IP2vVolumeInfo volume in volumes)
                        volume.IncludeInVirtualDisk = false;
                }
            }
        }

        /// <summary>
        /// Get a P2V volume that matches the V2I file recovery point's source volume.
        /// </summary>
        /// <param name="vol3"></param>
        /// <param name="image4"></param>
        /// <param name="diskNumber"></param>
        /// <returns></returns>
        private IP2vVolumeInfo GetP2vVolume(IVolume3 vol3, IImage4 image4, ref uint diskNumber)
        {
            // On return, diskNumber holds the index of the disk containing the match.
            object[] disks = systemInfo.Disks as object[];
            String sDriveLetter = image4.OriginalDriveLetter;
            IP2vVolumeInfo p2vVolume = null;
            bool found = false;
            diskNumber = 0;

            // Without an original drive letter no search is made, and null is returned with
            // diskNumber 0.
            if (sDriveLetter == null || sDriveLetter.Length == 0)
                return p2vVolume;

            if (vol3 != null)
            {
                // The disk number of the first segment picks the disk. Example: with three disks
                // and a segment on disk 5, the number is out of range, so all three disks are
                // searched and a match on the third leaves diskNumber at 2.
                object[] segments = vol3.Segments as object[];
                ISegment segment = segments[0] as ISegment;
                diskNumber = segment.DiskNumber;
                // Only restrict the search to the segment's disk when its number is within range.
                if (diskNumber < disks.Length)
                {
                    disks = new object[] { disks[(int)diskNumber] };
                }
                else
                    diskNumber = 0;
            }

            foreach (IP2vDiskInfo disk in disks)
            {					// find matching disk and volume
                object[] volumesList = disk.Volumes as object[];
                if (volumesList != null)
                {
                    foreach (IP2vVolumeInfo volume in volumesList)
                    {
                        // A volume matches by ID when volume information exists, or else by drive
                        // letter.
                        if ((vol3 != null && volume.VolumeID.Equals(vol3.ID))
                            || volume.DriveLetter.Equals(sDriveLetter))
                        {
                            p2vVolume = volume;
                            found = true;
                            break;
                        }
                    }
                }
                if (found == true)
                    break;
                // Counts the disks passed over, so while all disks are searched diskNumber stays
                // equal to the index of the current disk.
                diskNumber++;
            }

            return p2vVolume;
        }

        /// <summary>
        /// Loads the system through the protector, gives it the ID sID and clears FileSpec on each
        /// disk's folder location. Any failure is traced, sets systemInfo to null and returns
        /// false.
        /// </summary>
        private bool LoadSv2iFile(IImageLocation sv2iLocation, String sID)
        {
            try
            {
                IProtectorAuto4 protector4 = (IProtectorAuto4)m_Connection.Protector;

                systemInfo = protector4.LoadSV2i(sv2iLocation) as IP2vSystemInfo;
                systemInfo.ID = sID;

                foreach (IP2vDiskInfo disk in systemInfo.Disks as object[])
                {
                    if (disk.Location != null)
                        ((FolderLocation)(disk.Location as FolderLocation)).FileSpec = "";
                }
            }
            catch (Exception exc)
            {
                Trace.WriteLine(exc);
                systemInfo = null;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Resolves the path to a location, checks the extension, asks for network credentials when
        /// needed, validates and loads the file. It calls FireUnselected first and returns true
        /// only when systemInfo was loaded, in which case m_sv2iFile becomes FileName.
        /// </summary>
        private bool LoadFile(String FileName, bool bShowErrorMessages)
        {
            String LocationPath = FileName;
            bool fileOk = false;
            FireUnselected();

            IFolderLocation locationType = ProtectorUtils.GetLocationType(m_Connection, ref LocationPath);
            if (locationType == null)
            {
                // An unknown location type falls back to the folder location template; the copy
                // below keeps the template itself unchanged.
                locationType = ProtectorUtils.s_FolderLocTemplate;
            }

            IImageLocation imageLoc = locationType.Copy() as IFolderLocation;
            
            // A case-insensitive extension check that runs before any parsing.
            if (!LocationPath.ToLower().EndsWith(".sv2i"))
            {
                if(bShowErrorMessages)
                {
                    String sError = StringTable.Format("ERR_VALIDATE_SV2I_FILE", LocationPath);
                    AlertDialog.Show(sError, StringTable.GetString("TITLE_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }

            try
            {
                if (imageLoc is IOstLocation) //open storage locations are parsed with the ost:// prefix
                {
                    imageLoc.Parse("ost://" + LocationPath);
                }
                else
                {
                    imageLoc.Parse(LocationPath);
                }    
            }
            catch
            {
                if (bShowErrorMessages)
                {
                    String sError = StringTable.Format("ERR_VALIDATE_SV2I_FILE", LocationPath);
                    AlertDialog.Show(sError, StringTable.GetString("TITLE_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }
               

            // Network locations need credentials; cancelling the dialog aborts the load.
            if (imageLoc is NetworkLocation)
            {
                INetworkLocation network = imageLoc as INetworkLocation;
                DlgNetworkCredentials dlg = new DlgNetworkCredentials(m_Connection.Protector);
                if (DialogResult.Cancel == dlg.ShowDialog(this))
                {
                    return false;
                }
                network.NetworkUser = dlg.sUsername;
                network.NetworkPassword = dlg.sPassword;
            }

            Cursor.Current = Cursors.AppStarting;
            String sSystemId;
            // The current system ID is kept when another file is loaded; the first load gets a new
            // GUID, written in braces and upper case.
            if (systemInfo != null)
                sSystemId = systemInfo.ID;
            else
                sSystemId = Guid.NewGuid().ToString("B").ToUpper();
            if (!ProtectorUtils.ValidateSv2iLocationFile(this, m_Connection.Protector, sSystemId, ref imageLoc, ParentForm.Text, LocationPath, bShowErrorMessages))
            {
                Cursor.Current = Cursors.Default;
                return false;
            }

            // Unlike the earlier check, this comparison is case-sensitive: only a FileName ending
            // in lowercase .sv2i can set fileOk.
            if (Path.GetExtension(FileName) == ".sv2i")
                fileOk = LoadSv2iFile(imageLoc, sSystemId);

            if (fileOk)
            {
                IFolderLocation destLoc = m_Connection.Protector.DefaultImageLocation as IFolderLocation;
                IFolderLocation fileLoc = imageLoc as IFolderLocation;
                if (destLoc != null)
                {
                    IOpticalLocation optLoc = destLoc as IOpticalLocation;
                    // A destination is set only when the default image location is a non-optical
                    // folder location whose path differs from the index file's path.
                    if (optLoc == null && fileLoc.Path != destLoc.Path)
                        systemInfo.DestinationLocation = destLoc;
                }

                m_sv2iFile = FileName;
            }
            Cursor.Current = Cursors.Default;
            return  fileOk;
        }

        private void UpdateSelectedRestorePoint()
        {
            // If no volumes selected, then don't bother updating the selected restore point.
            if (m_listView.CheckedItems.Count < 1)
                return;

            // Rebuilt from scratch each time: the first checked row with a point creates the item,
            // and later rows add their volume and image to it.
            m_SelectedRecoveryPoint = null;
            foreach (VolumeViewItem item in m_listView.CheckedItems)
            {
                ImageRestorePoint irPoint = item.ImageRestorePoint;
                if (irPoint != null)
                {
                    if (m_SelectedRecoveryPoint == null)
                        m_SelectedRecoveryPoint = new RestorePointItem(m_Connection, irPoint.Volume, irPoint.Image);
                    else
                        m_SelectedRecoveryPoint.addImage(irPoint.Volume, irPoint.Image);
                }
            }

            bool bFire = false;
            if (WizardConvert.IsScheduleP2VJob)
            {
                // Schedule P2V can't require that there be a selected restore point.
                // Conversion will just happen on the current state of the system.
                if (m_listView.CheckedItems.Count > 0)
                    bFire = true;
            }
            else
            {
                if (m_SelectedRecoveryPoint != null)
                    bFire = true;
            }

            if (bFire)
                FireSelected();
            else
                FireUnselected();
        }

        /// <summary>
        /// Ignored before initialization, so rows checked while the list is built do not trigger
        /// lookups.
        /// </summary>
        private void m_listView_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (m_bIsInitialized)
            {
                if (m_listView.CheckedItems.Count > 0)
                {
                    UpdateSelectedRestorePoint();
                }
                else
                {
                    FireUnselected();
                }
            }
        }

        /// <summary>
        /// Reports a selection as soon as the text has an .sv2i extension; the file itself is
        /// loaded only later, by Next or a browse.
        /// </summary>
        private void m_txbxSystemIndex_TextChanged(object sender, EventArgs e)
        {
            if (IsValidFileType())
                FireSelected();
            else
                FireUnselected();
        }

        /// <summary>
        /// Valid only when the trimmed text has the extension .SV2I in any case, compared after
        /// upper-casing with the en-US culture. Every failure, including an exception from a
        /// malformed path, moves focus to the text box.
        /// </summary>
        private bool IsValidFileType()
        {
            string[] extens = new string[] {".SV2I"};
            ArrayList listExtens = new ArrayList(extens);

            string strExtenUpper = null;
            string path = m_txbSystemIndex.Text.Trim();

            try
            {
                if (path != null && path != String.Empty)
                {
                    strExtenUpper = Path.GetExtension(path);
                    strExtenUpper = strExtenUpper.ToUpper(new CultureInfo("en-US"));

                    if (!listExtens.Contains(strExtenUpper))
                    {
                        m_txbSystemIndex.Focus();
                        return false;
                    }                        
                }
                else
                {
                    m_txbSystemIndex.Focus();
                    return false;
                }
            }
            catch
            {
                m_txbSystemIndex.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Both radios share this handler, and it fires for the button being unchecked as well as
        /// for the one being checked.
        /// </summary>
        void Radio_CheckedChanged(object sender, EventArgs e)
        {
            if (m_rbUseLatest.Checked)
            {
                m_lblSystemIndexFilename.Enabled = false;
                m_txbSystemIndex.Enabled = false;
                m_btnBrowseFolder.Enabled = false;
                m_btnBrowseOpenStorage.Enabled = false;
                m_btnOldBrowse.Enabled = false;

                // Only the latest radio itself, after initialization, reloads the default index
                // with messages and rebuilds everything; the constructor's call and the alternate
                // radio's events skip this.
                if (m_bIsInitialized && sender == m_rbUseLatest)
                {
                    UseDefaultSv2i(true);
                    GenerateRestorePointItems();
                    if (m_listView.CheckedItems.Count > 0)
                        FireSelected();
                    else
                        FireUnselected();
                }
            }
            else if(m_rbUseAlternate.Checked)
            {
                m_lblSystemIndexFilename.Enabled = true;
                m_txbSystemIndex.Enabled = true;
                m_btnBrowseFolder.Enabled = true;
                m_btnBrowseOpenStorage.Enabled = true;
                m_btnOldBrowse.Enabled = true;
            }
        }

        /// <summary>
        /// Loads the protector's default index path. If the load fails, the alternate option is
        /// selected and the latest option disabled, so the user has to pick a file. Exceptions are
        /// swallowed and the cursor is reset in either case.
        /// </summary>
        private void UseDefaultSv2i(bool bShowErrorMessages)
        {
            //initialize v2i full path file name to latest if it exists
            try
            {
                Cursor.Current = Cursors.AppStarting;
                IProtectorAuto4 protector4 = (IProtectorAuto4)m_Connection.Protector;
                FolderLocation folderLoc = new FolderLocation();
                String sPath = protector4.GetSV2iFilePath();
                if (sPath != null)
                {
                    folderLoc.Parse(sPath);
                    if (folderLoc.DisplayFilename.Length > 0)
                    {
                        bool success = LoadFile(folderLoc.DisplayFilename, bShowErrorMessages);
                        if (!success)
                        {
                            m_rbUseAlternate.Checked = true;
                            m_rbUseLatest.Enabled = false;
                        }
                    }
                }
            }
            catch { }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Keeps the two button sets exclusive: the folder button shows together with the open
        /// storage button, and the plain Browse button shows when it is hidden.
        /// </summary>
        private void BrowseOpenStorage_VisibleChanged(object sender, EventArgs e)
        {
            m_btnOldBrowse.Visible = !m_btnBrowseOpenStorage.Visible;
            m_btnBrowseFolder.Visible = m_btnBrowseOpenStorage.Visible;
        }
        #endregion

        #region Member Variables
        /// <summary>
        /// The loaded system layout; null when no index is loaded or the last load failed. Next,
        /// the rebuild of the rows and the volume lookups read it.
        /// </summary>
        private VProObj.IP2vSystemInfo systemInfo;
        /// <summary>
        /// Filled by BuildImageCollection and extended by the fallback in GetLatestRecoveryPoint.
        /// </summary>
        private Alvovio.UI.Controls.ArrangedItemsCollection<RestorePointItem> restorePointItems; // holds all restore points
        private UCtrlDateTimePickerEx dateTimePicker;
        /// <summary>
        /// False until the first GenerateRestorePointItems completes or edit mode starts; it guards
        /// date changes, check events and the radio reload.
        /// </summary>
        private bool m_bIsInitialized = false;
        private bool m_bIsEdit = false;

        /// <summary>
        /// Delegate type for the deferred BeginInvoke of GenerateRestorePointItems.
        /// </summary>
        public delegate void UpdateImageItemsInvoker();
        private DateTime dateSelected;

        private RestorePointItem m_SelectedRecoveryPoint;
        /// <summary>
        /// Restore point password passed by ref to the image lookups; it starts empty.
        /// </summary>
        private string m_rpPassword;

        protected Label m_lblSystemIndexFilename;
        protected ListView m_listView;
        protected ColumnHeader m_chVolumes;
        protected ColumnHeader m_chCreateDate;
        protected ColumnHeader m_chLocation;

        /// <summary>
        /// Fourth list column; LoadStrings gives it no text.
        /// </summary>
        private ColumnHeader m_chModify;
        private IContainer components;
        private TextBox m_txbSystemIndex;
        private RadioButton m_rbUseLatest;
        private RadioButton m_rbUseAlternate;
        protected SymButton m_btnBrowseOpenStorage;
        protected SymButton m_btnBrowseFolder;
        protected SymButton m_btnOldBrowse;
        private ToolTip m_ttBrowseOpenStorage;
        private ToolTip m_ttBrowseFolder;

        /// <summary>
        /// Name of the index file last loaded successfully or set through SystemInfo; Next skips
        /// reloading when the text box matches it.
        /// </summary>
        private string m_sv2iFile;
        /// <summary>
        /// True only while DatePickerValueChanged runs.
        /// </summary>
        private bool m_bIsDateChange;
        #endregion

        #region Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The designer container, which owns both tool tips, is disposed only on explicit
            // disposal.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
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
			System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem(new string[] {
            "C: [WINDOWS]",
            "3:00 PM 1/22/06",
            "E:\\Recovery Points\\DEV_PC01_B1_C_Drive.v2i",
            "Change..."}, -1);
			System.Windows.Forms.ListViewItem listViewItem5 = new System.Windows.Forms.ListViewItem(new string[] {
            "D: [DATA]",
            "1:21 AM 1/23/06",
            "E:\\Recovery Points\\DEV_PC01_B1_D_Drive.v2i",
            "Change..."}, -1);
			System.Windows.Forms.ListViewItem listViewItem6 = new System.Windows.Forms.ListViewItem(new string[] {
            "E: [MISC]",
            "< None >",
            "< Not found >"}, -1);
			this.m_lblSystemIndexFilename = new System.Windows.Forms.Label();
			this.m_listView = new System.Windows.Forms.ListView();
			this.m_chVolumes = new System.Windows.Forms.ColumnHeader();
			this.m_chCreateDate = new System.Windows.Forms.ColumnHeader();
			this.m_chLocation = new System.Windows.Forms.ColumnHeader();
			this.m_chModify = new System.Windows.Forms.ColumnHeader();
			this.m_txbSystemIndex = new System.Windows.Forms.TextBox();
			this.m_rbUseLatest = new System.Windows.Forms.RadioButton();
			this.m_rbUseAlternate = new System.Windows.Forms.RadioButton();
			this.m_ttBrowseOpenStorage = new System.Windows.Forms.ToolTip(this.components);
			this.m_ttBrowseFolder = new System.Windows.Forms.ToolTip(this.components);
			this.m_btnBrowseOpenStorage = new Alvovio.UI.Controls.SymButton();
			this.m_btnBrowseFolder = new Alvovio.UI.Controls.SymButton();
			this.m_btnOldBrowse = new Alvovio.UI.Controls.SymButton();
			this.SuspendLayout();
			// 
			// m_lblSystemIndexFilename
			// 
			this.m_lblSystemIndexFilename.AutoSize = true;
			this.m_lblSystemIndexFilename.Location = new System.Drawing.Point(19, 46);
			this.m_lblSystemIndexFilename.Name = "m_lblSystemIndexFilename";
			this.m_lblSystemIndexFilename.Size = new System.Drawing.Size(121, 13);
			this.m_lblSystemIndexFilename.TabIndex = 2;
			this.m_lblSystemIndexFilename.Text = "*System index file name:";
			// 
			// m_listView
			// 
			this.m_listView.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right);
			this.m_listView.CheckBoxes = true;
			this.m_listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_chVolumes,
            this.m_chCreateDate,
            this.m_chLocation,
            this.m_chModify});
			this.m_listView.FullRowSelect = true;
			this.m_listView.GridLines = true;
			this.m_listView.HideSelection = false;
			listViewItem4.Checked = true;
			listViewItem4.StateImageIndex = 1;
			listViewItem5.Checked = true;
			listViewItem5.StateImageIndex = 1;
			listViewItem6.StateImageIndex = 0;
			this.m_listView.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem4,
            listViewItem5,
            listViewItem6});
			this.m_listView.Location = new System.Drawing.Point(0, 112);
			this.m_listView.MultiSelect = false;
			this.m_listView.Name = "m_listView";
			this.m_listView.Size = new System.Drawing.Size(627, 111);
			this.m_listView.TabIndex = 7;
			this.m_listView.UseCompatibleStateImageBehavior = false;
			this.m_listView.View = System.Windows.Forms.View.Details;
			this.m_listView.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.m_listView_ItemChecked);
			// 
			// m_chVolumes
			// 
			this.m_chVolumes.Text = "*Drive";
			this.m_chVolumes.Width = 126;
			// 
			// m_chCreateDate
			// 
			this.m_chCreateDate.Text = "*Date";
			this.m_chCreateDate.Width = 131;
			// 
			// m_chLocation
			// 
			this.m_chLocation.Text = "*Source File";
			this.m_chLocation.Width = 266;
			// 
			// m_chModify
			// 
			this.m_chModify.Text = "";
			this.m_chModify.Width = 90;
			// 
			// m_txbSystemIndex
			// 
			this.m_txbSystemIndex.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.m_txbSystemIndex.Location = new System.Drawing.Point(22, 65);
			this.m_txbSystemIndex.Name = "m_txbSystemIndex";
			this.m_txbSystemIndex.Size = new System.Drawing.Size(503, 20);
			this.m_txbSystemIndex.TabIndex = 3;
			this.m_txbSystemIndex.TextChanged += new System.EventHandler(this.m_txbxSystemIndex_TextChanged);
			// 
			// m_rbUseLatest
			// 
			this.m_rbUseLatest.AutoSize = true;
			this.m_rbUseLatest.Checked = true;
			this.m_rbUseLatest.Location = new System.Drawing.Point(3, 3);
			this.m_rbUseLatest.Name = "m_rbUseLatest";
			this.m_rbUseLatest.Size = new System.Drawing.Size(76, 17);
			this.m_rbUseLatest.TabIndex = 0;
			this.m_rbUseLatest.TabStop = true;
			this.m_rbUseLatest.Text = "*Use latest";
			this.m_rbUseLatest.UseVisualStyleBackColor = true;
			this.m_rbUseLatest.CheckedChanged += new System.EventHandler(this.Radio_CheckedChanged);
			// 
			// m_rbUseAlternate
			// 
			this.m_rbUseAlternate.AutoSize = true;
			this.m_rbUseAlternate.Location = new System.Drawing.Point(3, 26);
			this.m_rbUseAlternate.Name = "m_rbUseAlternate";
			this.m_rbUseAlternate.Size = new System.Drawing.Size(92, 17);
			this.m_rbUseAlternate.TabIndex = 1;
			this.m_rbUseAlternate.Text = "*Use alternate";
			this.m_rbUseAlternate.UseVisualStyleBackColor = true;
			this.m_rbUseAlternate.CheckedChanged += new System.EventHandler(this.Radio_CheckedChanged);
			// 
			// m_btnBrowseOpenStorage
			// 
			this.m_btnBrowseOpenStorage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.m_btnBrowseOpenStorage.Image = global::Alvovio.VPro.VProUI.Properties.Resources.OstFolderOpen16;
			this.m_btnBrowseOpenStorage.Location = new System.Drawing.Point(561, 63);
			this.m_btnBrowseOpenStorage.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.m_btnBrowseOpenStorage.Name = "m_btnBrowseOpenStorage";
			this.m_btnBrowseOpenStorage.Size = new System.Drawing.Size(24, 24);
			this.m_btnBrowseOpenStorage.TabIndex = 5;
			this.m_btnBrowseOpenStorage.UseVisualStyleBackColor = false;
			this.m_btnBrowseOpenStorage.VisibleChanged += new System.EventHandler(this.BrowseOpenStorage_VisibleChanged);
			this.m_btnBrowseOpenStorage.Click += new System.EventHandler(this.BrowseOpenStorage_Click);
			// 
			// m_btnBrowseFolder
			// 
			this.m_btnBrowseFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.m_btnBrowseFolder.Image = global::Alvovio.VPro.VProUI.Properties.Resources.FolderOpen16;
			this.m_btnBrowseFolder.Location = new System.Drawing.Point(531, 63);
			this.m_btnBrowseFolder.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.m_btnBrowseFolder.Name = "m_btnBrowseFolder";
			this.m_btnBrowseFolder.Size = new System.Drawing.Size(24, 24);
			this.m_btnBrowseFolder.TabIndex = 4;
			this.m_btnBrowseFolder.UseVisualStyleBackColor = false;
			this.m_btnBrowseFolder.Click += new System.EventHandler(this.BrowseFolder_Click);
			// 
			// m_btnOldBrowse
			// 
			this.m_btnOldBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.m_btnOldBrowse.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_btnOldBrowse.Location = new System.Drawing.Point(531, 64);
			this.m_btnOldBrowse.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.m_btnOldBrowse.MinimumSize = new System.Drawing.Size(96, 23);
			this.m_btnOldBrowse.Name = "m_btnOldBrowse";
			this.m_btnOldBrowse.Size = new System.Drawing.Size(96, 23);
			this.m_btnOldBrowse.TabIndex = 6;
			this.m_btnOldBrowse.Text = "*Browse...";
			this.m_btnOldBrowse.UseVisualStyleBackColor = false;
			this.m_btnOldBrowse.Click += new System.EventHandler(this.BrowseFolder_Click);
			// 
			// UCtrlRecPointSystem
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.m_btnBrowseOpenStorage);
			this.Controls.Add(this.m_btnBrowseFolder);
			this.Controls.Add(this.m_rbUseAlternate);
			this.Controls.Add(this.m_rbUseLatest);
			this.Controls.Add(this.m_txbSystemIndex);
			this.Controls.Add(this.m_lblSystemIndexFilename);
			this.Controls.Add(this.m_listView);
			this.Controls.Add(this.m_btnOldBrowse);
			this.Name = "UCtrlRecPointSystem";
			this.Size = new System.Drawing.Size(627, 226);
			this.Load += new System.EventHandler(this.UCtrlRecPointSystem_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

        }
        #endregion

        #endregion
    }
}
