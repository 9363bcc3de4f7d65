/*
 * Wizard page that shows the volumes of the system being converted, with each volume's recovery
 * point date and image location. The user checks which volumes go into the virtual disks, can pick
 * a date to list the recovery points from that day instead, or can point the selected volume at
 * another image file. Activate lists the volumes from the system info. It also posts a call that
 * loads every image on the connection into restore point items, grouped by timestamp and folder,
 * and bolds their dates in the date picker. Check boxes write directly into each volume info, and
 * Next validates each included volume's image location, carrying a password from one volume to the
 * next.
 */
using System;
using System.IO;
using Alvovio.UI.Forms;
using Alvovio.UI.Wizards;
using System.Windows.Forms;
using System.Text;
using System.Diagnostics;
using Alvovio.Resources;            
using Alvovio.UI;
using Alvovio.UI.Controls;


namespace Alvovio.VPro.VProUI 
{
	/// <summary>
	/// Recovery point selection page within the convert wizard
	/// </summary>
	public class WizPageConvertSystem : ClassicWizardPage
	{

        #region Constants
        private const long InvalidDateTicks = 599264100000000000;
        #endregion


        #region Private data members
        /// <summary>
		/// Current VPro machine name for connection.
		/// </summary>
		private VProConnection m_Connection = null;

        /// <summary>
        /// System information of the machine being converted.
        /// </summary>
        private VProObj.IP2vSystemInfo m_systemInfo = null;

        private string loadedSv2iFile = string.Empty;
        /// <summary>
        /// Set by LocalizeText; shown in the creation date column for a volume whose creation date
        /// has no time of day.
        /// </summary>
        private string textNone;
        /// <summary>
        /// Set by LocalizeText; shown in the location column for a volume without an image file,
        /// and Next skips rows whose location equals this text.
        /// </summary>
        private string textNotFound;
        private string textSystemNameValue;
        /// <summary>
        /// Restore points built from the connection's images, one per distinct local timestamp and
        /// upper-cased folder path; emptied and refilled by each BuildImageCollection call.
        /// </summary>
        private ArrangedItemsCollection<RestorePointItem> restorePointItems;
        /// <summary>
        /// Start of the last date range acted on, so a repeated DateSelected event with the same
        /// start does not rebuild the list.
        /// </summary>
        private DateTime dateSelected;

        #endregion

        #region Controls
        private System.ComponentModel.IContainer components;
        protected System.Windows.Forms.Label m_lblSysName;
        protected System.Windows.Forms.Label m_lblSysNameValue;
        protected System.Windows.Forms.ListView m_listView;
        protected System.Windows.Forms.ColumnHeader m_chVolumes;
        protected System.Windows.Forms.ColumnHeader m_chCreateDate;
        protected System.Windows.Forms.ColumnHeader m_chLocation;
        protected System.Windows.Forms.Label m_lblRecPointsIncluded;
        protected Alvovio.UI.Controls.SymButton btnModify;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private UCtrlDateTimePickerEx dateTimePicker;
        #endregion

        #region Initialization
        /// <summary>
        /// Constructor
        /// </summary>
        public WizPageConvertSystem(VProConnection vProConn, VProObj.IP2vSystemInfo systemInfo)
        {

            m_systemInfo = systemInfo;

            // A failure while building the page is only traced, so the page can still appear
            // partly set up.
            try
            {
                InitializeComponent();

                loadedSv2iFile = string.Empty;
                m_Connection = vProConn;
                

                this.restorePointItems = new ArrangedItemsCollection<RestorePointItem>();
                // The list's ItemCheck handler is hooked here, not in InitializeComponent.
                this.m_listView.ItemCheck += new ItemCheckEventHandler(this.m_listView_ItemCheck);

                ClearPage();
                // ClearPage nulls m_systemInfo, so the constructor argument has to be assigned
                // again after it.
                m_systemInfo = systemInfo;

                this.dateTimePicker.DateSelected += new EventHandler(dateTimePicker_DateSelected);
            }
            catch (Exception e)
            {
                Trace.WriteLine(e);
            }
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Called when user goes forward to this page through clicking Next button
        /// </summary>
        public override void Activate()
        {
            base.Activate();
            // Loading restore points is posted with BeginInvoke to run after Activate returns. The
            // rows shown below come from the system info, not from those restore points.
            this.BeginInvoke(new UpdateImageItemsInvoker(UpdateRestorePointItems));                
            this.m_lblSysNameValue.Text = m_systemInfo.ComputerName;
            UpdateListViewFromSystemInfo();
            // Modify stays disabled until a row is selected, when m_listView_SelectedIndexChanged
            // enables it.
            this.btnModify.Enabled = false;

        }//end: Activate()

        public override void LocalizeText()
        {
            // Set up controls	
            m_lblSysName.Text = StringTable.GetString("LABEL_CONVERT_SYSTEM_NAME");
            // Kept as the placeholder name that ClearPage puts back into the label.
            textSystemNameValue = StringTable.GetString("CONVERT_SYSTEM_TEXT"); 
            m_lblSysNameValue.Text = textSystemNameValue;
            m_chVolumes.Text = StringTable.GetString("COL_VOLUME");
            m_chCreateDate.Text = StringTable.GetString("COL_CREATION_DATE");
            m_chLocation.Text = StringTable.GetString("COL_LOCATION");
            m_lblRecPointsIncluded.Text = StringTable.GetString("LABEL_CONVERT_REC_POINTS_INCLUDE");	
            btnModify.Text = StringTable.GetString("BUTTON_MODIFY_");	
            this.HeaderDescription = StringTable.GetString("CONVERT_REC_POINT_SELECTION_HDR_TEXT");
            this.HeaderTitle = StringTable.GetString("CONVERT_REC_POINT_SELECTION_HDR");
            textNone = StringTable.GetString("ITEM_TEXT_NONE");
            textNotFound = StringTable.GetString("ITEM_TEXT_NOTFOUND");

        }//end: LocalizeText()

        #endregion

        #region Event Handlers
        # region Background worker thread

        private void backgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            
        }

        public delegate void UpdateImageItemsInvoker();

        private void UpdateRestorePointItems()
        {
            Application.DoEvents();  // finish repainting before possible exceptions
            this.Cursor = Cursors.AppStarting;
            // Exceptions from building the collection or setting up the picker are not shown here;
            // BuildImageCollection reports its own errors in a message box.
            try
            {
                BuildImageCollection();
                EnableDateTimePicker();
            }
            catch (Exception)
            {
            }
            finally
            {
                // The busy cursor is restored whether or not loading succeeded.
                this.Cursor = Cursors.Default;
            }
        }

        #endregion

        public void BuildImageCollection()
        {
            try
            {
                // Emptied first so that repeated activations do not add the same restore points
                // twice.
                restorePointItems.Clear();
                object[] volumeArray = m_Connection.Volumes;
                if (volumeArray == null)
                    return;
                // Images from different volumes that share a timestamp and folder are merged into
                // one restore point. Example: C: and D: images taken at the same moment into the
                // same folder give a single item holding both.
                foreach (VProObj.Volume oneVolume in volumeArray)
                {
                    object[] imageArray = (object[])oneVolume.Images;

                    RestorePointItem item = null;

                    foreach (VProObj.Image oneImage in imageArray)
                    {
                        item = GetRestorePointItemWithMatchingTime(oneImage);
                        if (item == null)
                        {
                            item = new RestorePointItem(m_Connection, oneVolume, oneImage);
                            restorePointItems.Add(item);
                        }
                        else
                        {
                            // add this volume to the existing RestorePointItem
                            item.addImage(oneVolume, oneImage);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // An exception in any volume shows an error message with the exception text; items
                // added before the failure stay in the collection.
                Result result = new Result("ERR_VOLUME_HISTORY");
                VProUtils.ShowErrorMessage(this.Handle, this.Text, result, e.Message, VProUtils.MessageFlags.Error);
            }
        }

        /// <summary>
        /// Returns the restore point item with the same timestamp as the image or null if no such restore point item exists.
        /// </summary>
        /// <param name="image">The image to find a restore point for.</param>
        /// <returns>A restore point or null if not found.</returns>
        private RestorePointItem GetRestorePointItemWithMatchingTime(VProObj.Image image)
        {
            if (image == null)
                return null;
            RestorePointItem result = null;
            try
            {
                // Paths are upper-cased on both sides, so the folder match ignores case. The image
                // timestamp is converted to local time before it is compared with rp.Timestamp. If
                // any step throws, such as the cast to a folder location, the result is null and
                // the caller adds a new item.
                string imagePath = ((VProObj.FolderLocation)image.Location).Path.ToUpper();
                DateTime imageTimestamp = image.Timestamp.ToLocalTime();
                foreach (RestorePointItem rp in this.restorePointItems)
                {
                    if (imageTimestamp == rp.Timestamp && imagePath == rp.Location.ToUpper())
                    {
                        result = rp;
                        break;
                    }
                }
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Date-Changed event.
        /// </summary>
        /// <param name="sender">Data object firing off event.</param>
        /// <param name="e">Data with this event.</param>
        public virtual void dateTimePicker_DateSelected(object sender, EventArgs e)
        {
            if ((sender != null) && (e != null))
            {
                try
                {
                    DateRangeEventArgs dre = e as DateRangeEventArgs;
                    // Only a DateRangeEventArgs with a new start date rebuilds the list; other
                    // event data and the same start again are ignored.
                    if ((dre != null) && (dateSelected != dre.Start))
                    {
                        dateSelected = dre.Start;

                        // update the dialog's recovery point list
                        this.UpdateRecoveryPointsList(dre.Start, dre.End);
                    }

                } // end: if (sender HAS changed the date)

                catch (Exception ex)
                {
                    Trace.WriteLine(ex);
                }
            }//end: if (sender and event data are valid)

        }//end: dateTimePicker_DateSelected()

        #endregion

        #region Control event handlers
        private void m_listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.btnModify.Enabled = this.m_listView.SelectedItems.Count > 0;
        }

        private void btnModify_Click(object sender, EventArgs e)
        {
            // The dialog chooses a restore point on the same connection; only its Filename is
            // used, and it replaces the selected row's location.
            DlgRecPointSelection dlg = new DlgRecPointSelection(this.m_Connection);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                RestorePointItem rpItem = dlg.SelectedRestorePointItem;
                if (rpItem != null)
                {
                    this.ReplaceSelectedItemsPath(rpItem.Filename);
                }
            }

        }//end: btnModify_Click()

        /// <summary>
        /// ItemCheck fires before the item's Checked value changes, so the clicked item's new state
        /// has to be read from e.NewValue rather than from Checked.
        /// </summary>
        public virtual void m_listView_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // propagate the check boxes to the conversion info
            ListViewItem listViewItem = this.m_listView.Items[e.Index];	          
            VProObj.IP2vVolumeInfo conversionInfo = listViewItem.Tag as VProObj.IP2vVolumeInfo;
            // The Tag is the volume info stored by AddNewListViewItem, so checking a row changes
            // IncludeInVirtualDisk in the conversion data itself.
            conversionInfo.IncludeInVirtualDisk = e.NewValue == CheckState.Checked;

            //check to see if any volumes are Checked
            bool somethingChecked = false;
            // Next is enabled when the clicked item becomes checked or any other item is already
            // checked; the loop stops at the first other checked item.
            foreach (ListViewItem item in this.m_listView.Items)
            {
                if (item == listViewItem)
                {
                    // this is the item that just had its check changed
                    if (e.NewValue == CheckState.Checked)
                        somethingChecked = true;
                }
                else if (item.Checked)
                {
                    // other items had their check staus, so no change
                    somethingChecked = true;
                    break;
                }
            }
            this.EnableNextButton(somethingChecked);

        }//end: m_listView_ItemCheck()

        #endregion

        #region Enabling, Disabling buttons and date bar

        /// <summary>
        /// Enable or Disable the next button.
        /// </summary>
        /// <param name="enable">True, enable, False: Disable</param>
        private void EnableNextButton(bool enable)
        {
            if (ParentForm == null)
                return;
            this.EnableButtonNext = enable;
            Type type = ParentForm.GetType();
            // As in the source page, only a form whose direct base type matches this full name is
            // asked to refresh its buttons.
            if (type.BaseType.FullName.CompareTo("Alvovio.VPro.VProUI.VProWizard") == 0)
            {
                ((VProWizard)ParentForm).UpdatePageButtons();
            }
        }

        #endregion

        #region New List View Item

        private void UpdateListViewFromSystemInfo()
        {
            this.m_listView.Items.Clear();
            if (m_systemInfo == null)
                return;
            // Rows come from the volumes of every disk in the system info; disks whose Volumes is
            // null add no rows.
            object[] disks = m_systemInfo.Disks as object[];
            foreach(VProObj.IP2vDiskInfo diskInfo in disks)
            {
                if (diskInfo.Volumes != null)
                {
                    object[] volumes = diskInfo.Volumes as object[];
                    foreach (VProObj.IP2vVolumeInfo volume in volumes)
                    {
                        AddNewListViewItem(volume);
                    }
                }
            }
        }

        protected virtual void AddNewListViewItem(RestorePointItem rpItem)
        {
            // The restore point is matched to the system's volume with the same drive letter; a
            // restore point with no matching drive adds no row.
            VProObj.IP2vVolumeInfo conversionInfo = ReplaceVolumeByDriveLetter(rpItem);
            if (conversionInfo != null)
            {
                AddNewListViewItem(conversionInfo);
            }
        }

        /// <summary>
        /// Add a new item (Volume, creation date, location) and check the IncludeInVirtualDisk if set
        /// </summary>
        private void AddNewListViewItem(VProObj.IP2vVolumeInfo volume)
        {
            try
            {
                ListViewItem item = new ListViewItem();
                item.Checked = volume.IncludeInVirtualDisk;
                item.Text = String.Format("{0} ({1})", volume.Label, volume.DriveLetter);

                // A creation date whose time of day is zero ticks is shown as the none text.
                // Example: any date at exactly 00:00:00, including a default DateTime, reads as
                // none.
                String strCreationDate = volume.CreationDate.TimeOfDay.Ticks != 0 ? volume.CreationDate.ToLocalTime().ToString() : this.textNone;
                item.SubItems.Add(new ListViewItem.ListViewSubItem(item, strCreationDate));

                // An empty display filename shows the not-found text, which Next uses to skip the
                // row.
                String strLocation = volume.SourceLocation.DisplayFilename.Length > 0 ? volume.SourceLocation.DisplayFilename : this.textNotFound;
                item.SubItems.Add(new ListViewItem.ListViewSubItem(item, strLocation));

                // The Tag links the row to its volume info for ItemCheck, ReplaceSelectedItemsPath
                // and Next.
                item.Tag = volume;
                this.m_listView.Items.Add(item);
            }
            catch (Exception ex)
            {
                // A volume that fails to build a row is traced and left out of the list.
                Trace.WriteLine(ex);
            }
        }

        #endregion

        #region Wizard-control Data Flow

        /// <summary>
        /// Resets the label, list and system info, and disables the picker set to today, until
        /// restore points are loaded and EnableDateTimePicker runs.
        /// </summary>
        private void ClearPage()
        {
            m_lblSysNameValue.Text = this.textSystemNameValue;
            m_listView.Items.Clear();
            m_systemInfo = null;
            this.dateTimePicker.Enabled = false;
            this.dateTimePicker.Value = DateTime.Now;
        }

        #endregion

        #region Date bar control methods
        /// <summary>
        /// Enable the date picker and mark the dates of the restore point items.
        /// </summary>
        public void EnableDateTimePicker()
        {
            dateTimePicker.Enabled = true;

            if (restorePointItems.Count > 0)
            {
                DateTime[] dates = new DateTime[this.restorePointItems.Count];
                // Starts at tick zero so any real timestamp is later, and the picker then shows
                // the newest restore point's date. Example: restore points on the 3rd and the 5th
                // are both bolded, and the value is set to the 5th.
                DateTime mostRecent = new DateTime(0);
                int j = 0;
                foreach (RestorePointItem item in this.restorePointItems)
                {
                    dates[j++] = item.Timestamp;
                    if (item.Timestamp.Ticks > mostRecent.Ticks)
                    {
                        mostRecent = item.Timestamp;
                    }
                }
                this.dateTimePicker.BoldDates = dates;
                this.dateTimePicker.Value = mostRecent;
            }
        }

        private void UpdateRecoveryPointsList(DateTime startDate, DateTime endDate)
        {
            this.m_listView.Items.Clear();
            foreach (RestorePointItem restorePoint in this.restorePointItems)
            {
                // Compares whole days only, inclusive at both ends, so a point at 23:59 on the end
                // date is still listed.
                if (restorePoint.Timestamp.Date.Ticks >= startDate.Date.Ticks && restorePoint.Timestamp.Date.Ticks <= endDate.Date.Ticks)
                {
                    restorePoint.Remove();
                    this.AddNewListViewItem(restorePoint);
                }
            }
            // When any row was added, the first one is selected and Next is enabled; an empty day
            // disables Next.
            if (m_listView.Items.Count > 0)
            {
                m_listView.Items[0].Selected = true;
                EnableNextButton(true);
            }
            else
            {
                EnableNextButton(false);
            }
        }

        #endregion

        #region Helper Methods
        protected virtual VProObj.IP2vVolumeInfo ReplaceVolumeByDriveLetter(RestorePointItem rpItem)
        {
            // save the drive letter on the current system
            ImageRestorePoint irp = rpItem.alImageRestorePoints[0] as ImageRestorePoint;
            // Only the item's first image restore point supplies the drive letter. It must equal a
            // system volume's DriveLetter string apart from case.
            String mountPoint = irp.Volume.MountPoint.ToLower();

            // replace the volume on the newly restored machine
            object[] disks = this.m_systemInfo.Disks as object[];
            foreach (VProObj.IP2vDiskInfo diskInfo in disks)
            {
                object[] volumes = diskInfo.Volumes as object[];
                if (volumes != null)
                {
                    foreach (VProObj.IP2vVolumeInfo volume in volumes)
                    {
                        String newVolDriveLetter = volume.DriveLetter.ToLower();
                        if (newVolDriveLetter.CompareTo(mountPoint) == 0)
                        {
                            // A new volume info is filled from the restore point's volume and
                            // image rather than reusing the matched system volume;
                            // IncludeInVirtualDisk is not set here.
                            VProObj.P2vVolumeInfo conversionInfo = new VProObj.P2vVolumeInfoClass();
                            conversionInfo.CreationDate = irp.Image.Timestamp;
                            conversionInfo.Description = irp.Image.Description;
                            conversionInfo.FreeSpaceMB = (uint)irp.Volume.FreeSpaceMB;
                            conversionInfo.IsActive = irp.Volume.Active;
                            conversionInfo.IsSystemVolume = irp.Volume.System;
                            conversionInfo.Label = irp.Volume.Label;
                            conversionInfo.DriveLetter = irp.Volume.MountPoint;
                            // Size is the image volume's size plus 8 MB. Example: a 10240 MB
                            // volume gives 10248.
                            conversionInfo.SizeMB = (uint)(irp.Volume.SizeMB + 8);
                            conversionInfo.SourceLocation = irp.Location;
                            conversionInfo.VolumeID = irp.Volume.ID;
                            return conversionInfo;
                        }
                    }
                }
            }
            // No system volume has this drive letter.
            return null;

        }

        /// <summary>
        /// Acts only on the first selected row; the list allows one selection at a time.
        /// </summary>
        protected void ReplaceSelectedItemsPath(string newPath)
        {
            if (this.m_listView.SelectedItems.Count > 0)
            {
                ListViewItem listViewItem = this.m_listView.SelectedItems[0];
                VProObj.IP2vVolumeInfo conversionInfo = listViewItem.Tag as VProObj.IP2vVolumeInfo;

                // replace the ListViewItem.SubItem.Text (the filename)
                VProObj.FolderLocation folderLocation = new VProObj.FolderLocationClass();
                // The new path is split into directory, file name and extension to build a folder
                // location that replaces the volume's source location.
                FileInfo fileInfo = new FileInfo(newPath);
                folderLocation.Path = fileInfo.DirectoryName;
                folderLocation.FileSpec = fileInfo.Name;
                folderLocation.Extension = fileInfo.Extension;
                conversionInfo.SourceLocation = (VProObj.IImageLocation)folderLocation;
                // The date column now shows the chosen file's last access time, not an image
                // timestamp.
                string newLastModified = fileInfo.LastAccessTime.ToLocalTime().ToString();
                listViewItem.SubItems[1].Text = newLastModified;
                listViewItem.SubItems[2].Text = newPath;
            }
        }
        #endregion

        public override string ToString()
        {
            // Before a system is set, the summary is empty.
            if (m_systemInfo == null)
                return string.Empty;
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(this.m_lblSysName.Text);
            sb.AppendLine("\t" + this.m_lblSysNameValue.Text);
            sb.AppendLine(string.Empty);
            sb.AppendLine(this.m_lblRecPointsIncluded.Text);
            // Only checked rows are summarized, each as volume, creation date and location lines
            // built from localized format strings.
            foreach (ListViewItem item in m_listView.Items)
            {
                if (item.Checked)
                {
                    string str = ("    " + string.Format(StringTable.GetString("WIZ_PAGE_CONVERT_SYSTEM_TOSTRING_VOLUME_FMT"), item.Text));
                    sb.AppendLine(str); 
                    
                    str = ("    " + string.Format(StringTable.GetString("WIZ_PAGE_CONVERT_SYSTEM_TOSTRING_CREATEDATE_FMT"), item.SubItems[1].Text));
                    sb.AppendLine(str);
                    
                    str = ("    " + string.Format(StringTable.GetString("WIZ_PAGE_CONVERT_SYSTEM_TOSTRING_LOCATION_FMT"), item.SubItems[2].Text));
                    sb.AppendLine(str);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Called when user presses next button
        /// </summary>
        /// <returns>Returns false if data input missing or next page doesn't need to be shown</returns>
        public override bool Next()
        {
            try
            {
                // One password is carried across the loop, so each included volume after the first
                // can be validated with a password from an earlier volume.
                string password = string.Empty;
                foreach (ListViewItem li in m_listView.Items)
                {
                    string file = li.SubItems[2].Text;
                    // Rows with no image file are skipped, since there is no file to validate.
                    if (file == this.textNotFound)
                        continue;
                    FileInfo f = new FileInfo(file);
                    string filespec = f.Name;
                    VProObj.P2vVolumeInfo lvi = (VProObj.P2vVolumeInfo)li.Tag;
                    if (lvi.IncludeInVirtualDisk)
                    {
                        // A volume with its own stored password replaces the carried one; a volume
                        // without one is validated with the carried password.
                        if (lvi.SourceEncryptedPassword.Length > 0
                            && password != lvi.SourceEncryptedPassword)
                        {
                            password = lvi.SourceEncryptedPassword;
                        }

                        VProObj.IImageLocation location = lvi.SourceLocation;
                        // The validator may change password through ref, and the result is stored
                        // on the volume. A false result keeps the wizard on this page.
                        if (!ProtectorUtils.ValidateImageLocationFile(this, this.m_Connection.Protector, lvi.VolumeID, ref password, ref location, filespec))
                            return false;
                        lvi.SourceEncryptedPassword = password;
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception during validation is traced and keeps the wizard on this page.
                Trace.WriteLine(e);
                return false;
            }

            // The base Next runs only after every included volume has passed validation.
            return base.Next();
        }//end: Next()

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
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
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new string[] {
            "C: [WINDOWS]",
            "3:00 PM 1/22/06",
            "E:\\Recovery Points\\DEV_PC01_B1_C_Drive.v2i"}, -1);
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem(new string[] {
            "D: [DATA]",
            "1:21 AM 1/23/06",
            "E:\\Recovery Points\\DEV_PC01_B1_D_Drive.v2i"}, -1);
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem(new string[] {
            "E: [MISC]",
            "< None >",
            "< Not found >"}, -1);
            this.m_lblSysName = new System.Windows.Forms.Label();
            this.m_lblSysNameValue = new System.Windows.Forms.Label();
            this.m_listView = new System.Windows.Forms.ListView();
            this.m_chVolumes = new System.Windows.Forms.ColumnHeader();
            this.m_chCreateDate = new System.Windows.Forms.ColumnHeader();
            this.m_chLocation = new System.Windows.Forms.ColumnHeader();
            this.m_lblRecPointsIncluded = new System.Windows.Forms.Label();
            this.btnModify = new Alvovio.UI.Controls.SymButton();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.dateTimePicker = new VProUI.UCtrlDateTimePickerEx();
            this.SuspendLayout();
            // 
            // m_lblSysName
            // 
            this.m_lblSysName.AutoSize = true;
            this.m_lblSysName.Location = new System.Drawing.Point(16, 12);
            this.m_lblSysName.Name = "m_lblSysName";
            this.m_lblSysName.Size = new System.Drawing.Size(77, 13);
            this.m_lblSysName.TabIndex = 3;
            this.m_lblSysName.Text = "*System name:";
            // 
            // m_lblSysNameValue
            // 
            this.m_lblSysNameValue.AutoSize = true;
            this.m_lblSysNameValue.Location = new System.Drawing.Point(116, 12);
            this.m_lblSysNameValue.Name = "m_lblSysNameValue";
            this.m_lblSysNameValue.Size = new System.Drawing.Size(80, 13);
            this.m_lblSysNameValue.TabIndex = 4;
            this.m_lblSysNameValue.Text = "*None selected";
            // 
            // m_listView
            // 
            this.m_listView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_listView.CheckBoxes = true;
            this.m_listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_chVolumes,
            this.m_chCreateDate,
            this.m_chLocation});
            this.m_listView.FullRowSelect = true;
            this.m_listView.GridLines = true;
            this.m_listView.HideSelection = false;
            listViewItem1.Checked = true;
            listViewItem1.StateImageIndex = 1;
            listViewItem2.Checked = true;
            listViewItem2.StateImageIndex = 1;
            listViewItem3.StateImageIndex = 0;
            this.m_listView.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3});
            this.m_listView.Location = new System.Drawing.Point(19, 70);
            this.m_listView.MultiSelect = false;
            this.m_listView.Name = "m_listView";
            this.m_listView.Size = new System.Drawing.Size(477, 181);
            this.m_listView.TabIndex = 7;
            this.m_listView.UseCompatibleStateImageBehavior = false;
            this.m_listView.View = System.Windows.Forms.View.Details;
            this.m_listView.SelectedIndexChanged += new System.EventHandler(this.m_listView_SelectedIndexChanged);
            // 
            // m_chVolumes
            // 
            this.m_chVolumes.Text = "*Drive";
            this.m_chVolumes.Width = 100;
            // 
            // m_chCreateDate
            // 
            this.m_chCreateDate.Text = "*Creation date";
            this.m_chCreateDate.Width = 100;
            // 
            // m_chLocation
            // 
            this.m_chLocation.Text = "*Location";
            this.m_chLocation.Width = 273;
            // 
            // m_lblRecPointsIncluded
            // 
            this.m_lblRecPointsIncluded.AutoSize = true;
            this.m_lblRecPointsIncluded.Location = new System.Drawing.Point(16, 36);
            this.m_lblRecPointsIncluded.Name = "m_lblRecPointsIncluded";
            this.m_lblRecPointsIncluded.Size = new System.Drawing.Size(239, 13);
            this.m_lblRecPointsIncluded.TabIndex = 5;
            this.m_lblRecPointsIncluded.Text = "*Recovery points to be included in Virtual Disk(s):";
            // 
            // btnModify
            // 
            this.btnModify.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnModify.Location = new System.Drawing.Point(421, 256);
            this.btnModify.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnModify.Name = "btnModify";
            this.btnModify.Size = new System.Drawing.Size(75, 23);
            this.btnModify.TabIndex = 9;
            this.btnModify.Text = "*Modify...";
            this.btnModify.UseVisualStyleBackColor = false;
            this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            // 
            // dateTimePicker
            // 
            this.dateTimePicker.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dateTimePicker.BoldDates = new System.DateTime[0];
            this.dateTimePicker.CalendarMonthBackground = System.Drawing.SystemColors.ControlLight;
            this.dateTimePicker.CalendarTitleBackColor = System.Drawing.SystemColors.Desktop;
            this.dateTimePicker.DropDownAlign = System.Windows.Forms.LeftRightAlignment.Right;
            this.dateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker.Location = new System.Drawing.Point(362, 30);
            this.dateTimePicker.Name = "dateTimePicker";
            this.dateTimePicker.Size = new System.Drawing.Size(134, 20);
            this.dateTimePicker.TabIndex = 6;
            // 
            // WizPageConvertSystem
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.dateTimePicker);
            this.Controls.Add(this.btnModify);
            this.Controls.Add(this.m_lblRecPointsIncluded);
            this.Controls.Add(this.m_listView);
            this.Controls.Add(this.m_lblSysNameValue);
            this.Controls.Add(this.m_lblSysName);
            this.HeaderDescription = "Select the system and recovery points to be converted into virtual disks";
            this.HeaderTitle = "System selection";
            this.Name = "WizPageConvertSystem";
            this.Size = new System.Drawing.Size(520, 299);
            this.ResumeLayout(false);
            this.PerformLayout();

        }//end: InitializeComponent()
        #endregion

	}//end: class: WizPageConvertSystem

}//end: namespace: VPro.VProUI
