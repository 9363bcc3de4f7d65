/*
 * Builds ListView rows that describe P2V conversion jobs. ConvertOtherJobItem keeps a connection,
 * a volume, the job object and an integer protection type. It turns them into localized column
 * strings through read-only properties, and ShowProperties rebuilds the row's subitems from those
 * properties. Each property starts from a fallback string and replaces it only when the job data
 * allows. On any exception it shows an error dialog and returns whatever it had. ConvertNowItem
 * reuses the same properties with its own column layout and adds volume contents, a tooltip and an
 * enabled or disabled icon. It also has a second, four-column layout for missed backups.
 */
using System;
using System.Text;
using System.Windows.Forms;
using VProObj;

namespace Alvovio.VPro.VProUI
{
    /// <summary>
    /// One list row per job; the properties read the job object afresh on every call, so a row only
    /// changes on screen when one of the Show methods runs again.
    /// </summary>
    public class ConvertOtherJobItem : ListViewItem
    {
        /// <summary>
        /// necessary columns in this list.
        /// </summary>
        public const int COLUMN_NAME = 0;
        /// <summary>
        /// Indices must stay contiguous from 0 upward, because ShowProperties inserts them in this
        /// order into an emptied collection and an index past the current count is rejected.
        /// </summary>
        public const int COLUMN_TYPE = 1;
        public const int COLUMN_LOCATION = 2;
        public const int COLUMN_LAST_RUN = 3;
        public const int COLUMN_NEXT_RUN = 4;
        /// <summary>
        /// Sentinel for "never converted": LastRun and LastBackup build a DateTime from these ticks
        /// and show the not-applicable text when the stored time equals it exactly.
        /// </summary>
        public const Int64 TICKS_EQUIVALENT_TO_DATE_0 = 599264352000000000;

        /// <summary>
        /// list members.
        /// </summary>
        protected VProConnection m_Connection;
        /// <summary>
        /// volume for which the Convert OtherJobs information is listed.
        /// </summary>
        protected Volume m_Volume;
        /// <summary>
        /// the information from p2v task database is stored in M_P2vJob.
        /// </summary>
        protected IP2vSystemInfo m_P2vJob;
        /// <summary>
        /// Image type.
        /// </summary>
        protected int m_iProtectionType;
        /// <summary>
        /// image location state.
        /// </summary>
        protected bool m_bLocationAvailable;

        protected bool m_bAllowOffsiteCopy;

        #region Constructor

        /// <summary>
        /// constructor for this class.
        /// </summary>
        /// <param name="conn">stores connection manager.</param>
        /// <param name="vol">volume for which this item is being created.</param>
        /// <param name="job">job pointer in which p2v database is read.</param>
        /// <param name="iProtectionType">protection type of the job.</param>
        public ConvertOtherJobItem(VProConnection conn, Volume vol, IP2vSystemInfo job, int iProtectionType)
        {
            // The job is held as an interface reference, so later changes to that object show up
            // the next time a property is read.
            m_Connection = conn;
            m_Volume = vol;
            m_P2vJob = job;
            m_iProtectionType = iProtectionType;

            m_bAllowOffsiteCopy = new LicensingAbilities(m_Connection).IsOffsiteCopyEnabled;
        }

        #endregion Constructor

        #region Properties


        public Volume Volume
        {
            get
            {
                return m_Volume;
            }
        }

        /// <summary>
        /// get the job info stored in the datebase.
        /// </summary>
        public IP2vSystemInfo ConvertJob
        {
            get
            {
                return m_P2vJob;
            }
            set
            {
                // Replacing the job does not touch the displayed subitems; call ShowProperties
                // again to refresh the row.
                m_P2vJob = value;
            }
        }

        public int iProtectionType
        {
            get { return m_iProtectionType; }
        }

        /// <summary>
        /// provide info.
        /// </summary>
        public string Name
        {
            get
            {
                // Precedence: protection type 8 gets the fixed continuous label, otherwise the
                // job's own display text, and with no job the not-applicable text stays.
                string strJobDescn = Resources.StringTable.GetString("UIM_NOT_APPLICABLE");
                try
                {
                    if (m_iProtectionType == 8)
                    {
                        strJobDescn = Resources.StringTable.GetString("UIM_CONTINUOUS_GOBACK_PROTECTION");
                    }
                    else if (m_P2vJob != null)
                    {
                        strJobDescn = m_P2vJob.RunJobDisplayText;
                    }
                }
                catch (System.Exception ex)
                {
                    // Every getter in this class handles failure the same way: an error dialog
                    // parented to the owning ListView's handle, then the fallback value is
                    // returned instead of rethrowing.
                    Result res = new Result("ERR_CANNOT_RETRIEVE_PROTECTION_SETTINGS");
                    VProUtils.ShowErrorMessage(this.ListView.Handle, Resources.StringTable.GetString("TITLE_ERROR"), res, ex.Message, VProUtils.MessageFlags.Error);
                }

                return strJobDescn;
            }
        }


        public bool bEnabled
        {
            get
            {
                // Defaults to enabled when there is no job, so NextRun and the icon treat a
                // job-less item as enabled.
                bool bEnabled = true;
                try
                {
                    if (m_P2vJob != null)
                    {
                        // The explicit cast throws if the job lacks IP2vSystemInfo2; the catch
                        // below then leaves the default true.
                        bEnabled = ((IP2vSystemInfo2)m_P2vJob).Enabled;
                    }
                }
                catch (System.Exception ex)
                {
                    Result res = new Result("ERR_CANNOT_RETRIEVE_PROTECTION_SETTINGS");
                    VProUtils.ShowErrorMessage(this.ListView.Handle, Resources.StringTable.GetString("TITLE_ERROR"), res, ex.Message, VProUtils.MessageFlags.Error);
                }

                return bEnabled;
            }

        }


        /// <summary>
        /// provide type info 
        /// </summary>
        public string Type
        {
            get
            {
                // Stays empty, not the not-applicable text, if a string lookup throws.
                string strJobType = "";
                try
                {
                    // Only the values 1, 2, 4 and 8 have labels; any other value, including
                    // combinations such as 3, falls to the default.
                    switch (m_iProtectionType)
                    {
                        case 1:
                            strJobType = Resources.StringTable.GetString("UIM_TYPE_FILE_FOLDER");
                            break;

                        case 2:
                            strJobType = Resources.StringTable.GetString("UIM_TYPE_FULL_BACKUP");
                            break;

                        case 4:
                            strJobType = Resources.StringTable.GetString("UIM_TYPE_BASE_AND_INCREMENTAL");
                            break;
                        case 8:
                            strJobType = Resources.StringTable.GetString("UIM_TYPE_CONTINUOUS");
                            break;
                        default:
                            strJobType = Resources.StringTable.GetString("UIM_NOT_APPLICABLE");
                            break;
                    }
                }
                catch (System.Exception ex)
                {
                    VProUtils.ShowErrorMessage(this.ListView.Handle, Resources.StringTable.GetString("TITLE_ERROR"), new Result("ERR_CANNOT_RETRIEVE_PROTECTION_SETTINGS"), ex.Message, VProUtils.MessageFlags.Error);
                }

                return strJobType;
            }
        }


        /// <summary>
        /// provide drive letter info.
        /// </summary>
        public string Contents
        {
            get
            {
                string contents = string.Empty;
                try
                {
                    // Without a job the contents cell shows the unknown-text message instead of an
                    // empty string.
                    if (m_P2vJob == null)
                        return Resources.StringTable.GetString("MSG_UNKNOWN");

                    // Two sources are possible: a per-disk layout when Disks has entries,
                    // otherwise a list of volume IDs to convert.
                    object[] list = (object[])m_P2vJob.Disks;
                    /* if the system is on a single disk, then this array has only 
                     * one element in it. The element is of type IP2vDiskInfo type */
                    if (list == null || list.Length <= 0)
                    {
                        // Fallback path: volume IDs are looked up through the connection and
                        // rendered as "Label (mount point)", joined with "; ".
                        IP2vSystemInfo2 job2 = m_P2vJob as IP2vSystemInfo2;
                        object[] volsToConvert = job2.VolumesToConvert as object[];
                        if (volsToConvert != null && volsToConvert.Length > 0)
                        {
                            // Each element is cast to string; a non-string element throws, and the
                            // catch returns whatever text was built so far.
                            foreach (string volID in volsToConvert)
                            {
                                // Example: a volume labelled "Data" on "D:\" then a "*" ID gives
                                // "Data (D:\); " followed by the all-drives text; an unlabelled
                                // volume shows only "(D:\)".
                                Volume vol = m_Connection.GetVolume(volID);
                                if (vol != null)
                                {
                                    if (!string.IsNullOrEmpty(contents))
                                        contents += "; ";

                                    if (!string.IsNullOrEmpty(vol.Label))
                                        contents += vol.Label + " ";

                                    // DONT use the ToString() for these guys..
                                    contents += "(" + vol.MountPoint + ")";
                                }
                                else if (volID == "*")
                                {
                                    // An ID the connection cannot resolve adds text only when it
                                    // is "*"; any other unresolved ID is skipped without notice.
                                    if (!string.IsNullOrEmpty(contents))
                                        contents += "; ";

                                    contents += Resources.StringTable.GetString("MSG_ALL_DRIVES");
                                }
                            }
                        }
                        else
                        {
                            // With neither disks nor volume IDs, the job is shown as covering all
                            // drives.
                            return Resources.StringTable.GetString("MSG_ALL_DRIVES");
                        }
                    }
                    else
                    {
                        // Per-disk path: only disks marked to become virtual disks contribute, and
                        // within them only volumes marked for inclusion.
                        for (int i = 0; i < list.Length; i++)
                        {
                            IP2vDiskInfo diskInfo = (IP2vDiskInfo)list.GetValue(i);
                            if (diskInfo != null)
                            {
                                // A disk not flagged for a virtual disk adds nothing, even if its
                                // volumes are marked for inclusion.
                                if (diskInfo.CreateVirtualDisk == true)
                                {
                                    object[] arrayVols = (object[])diskInfo.Volumes;
                                    if (arrayVols != null)
                                    {
                                        for (int k = 0; k < arrayVols.Length; k++)
                                        {
                                            IP2vVolumeInfo volInfo = (IP2vVolumeInfo)arrayVols.GetValue(k);
                                            if (volInfo != null)
                                            {
                                                // Each included volume adds "Label (letter)"; for
                                                // example two volumes, "Sys" on C: and an unlabelled
                                                // one on E:, give "Sys (C:); (E:)".
                                                if (volInfo.IncludeInVirtualDisk)
                                                {
                                                    if (!string.IsNullOrEmpty(contents))
                                                        contents += "; ";

                                                    if (!string.IsNullOrEmpty(volInfo.Label))
                                                        contents += volInfo.Label + " ";

                                                    // DONT use the ToString() for these guys..
                                                    contents += "(" + volInfo.DriveLetter + ")";
                                                }
                                            }
                                        }
                                    }

                                }
                            }
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    VProUtils.ShowErrorMessage(this.ListView.Handle, Resources.StringTable.GetString("TITLE_ERROR"), new Result("ERR_CANNOT_RETRIEVE_PROTECTION_SETTINGS"), ex.Message, VProUtils.MessageFlags.Error);
                }

                // May be empty if every disk or volume was filtered out.
                return contents;
            }
        }

        public string LastRun
        {
            get
            {
                // Not applicable for type 8, for a missing job, for a job without a task and when
                // the last conversion equals the sentinel; otherwise the date formatted in local
                // time.
                string lastrun = Resources.StringTable.GetString("UIM_NOT_APPLICABLE");
                try
                {
                    if (m_iProtectionType == 8)
                    {
                        lastrun = Resources.StringTable.GetString("UIM_NOT_APPLICABLE");
                    }
                    else if (m_P2vJob != null)
                    {
                        IP2vSystemInfo2 job2 = m_P2vJob as IP2vSystemInfo2;
                        // Returns before reading LastConversion; a job that was never scheduled
                        // has no meaningful last run.
                        if (job2.Task == null)
                            return lastrun;

                        System.DateTime LastConvert = job2.LastConversion;
                        System.DateTime LowestPossibleDate = new System.DateTime(TICKS_EQUIVALENT_TO_DATE_0);
                        if (LastConvert != LowestPossibleDate)
                        {
                            // The stored time is converted to local time before formatting, so it
                            // is treated as UTC.
                            DateTimeString dts = new DateTimeString(LastConvert.ToLocalTime());
                            lastrun = dts.DateString;
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    VProUtils.ShowErrorMessage(this.ListView.Handle, Resources.StringTable.GetString("TITLE_ERROR"), new Result("ERR_CANNOT_RETRIEVE_PROTECTION_SETTINGS"), ex.Message, VProUtils.MessageFlags.Error);
                }
                return lastrun;
            }
        }

        public string NextRun
        {
            get
            {
                // Outcome order: type 8 or no job gives "off", a disabled job gives "disabled",
                // and an enabled job gives "not scheduled" unless the task reports a future run
                // time.
                string nextrun = Resources.StringTable.GetString("UIM_NOT_APPLICABLE");
                try
                {
                    if (m_iProtectionType == 8)
                    {
                        nextrun = Resources.StringTable.GetString("UIM_OFF");
                    }
                    else if (m_P2vJob != null)
                    {
                        // Reading bEnabled can show its own error dialog and then yields true.
                        if (bEnabled == false)
                        {
                            nextrun = Resources.StringTable.GetString("MSG_DISABLED");
                        }
                        else
                        {
                            // Default for an enabled job; it is replaced only when a future
                            // next-run time is found below.
                            nextrun = Resources.StringTable.GetString("IMAGEJOB_NOT_SCHEDULED");

                            DateTime NextTask;
                            IP2vSystemInfo2 job2 = m_P2vJob as IP2vSystemInfo2;
                            if (job2 != null)
                            {
                                try
                                {
                                    //    :Priority of getting Task directly.
                                    if (job2.Task != null)
                                    {
                                        // Direct read first; if the task is not a scheduler task
                                        // or reading it throws, the inner catch retries a
                                        // different way instead of reporting an error.
                                        NextTask = ((VProScheduler.Task)job2.Task).NextRunTime;
                                        // Compared with UTC now, so a next-run time already in the
                                        // past keeps "not scheduled".
                                        if (NextTask >= System.DateTime.UtcNow)
                                        {
                                            DateTimeString dts = new DateTimeString(NextTask.ToLocalTime());
                                            nextrun = dts.DateString;
                                        }
                                    }
                                }
                                catch (System.Exception )
                                {
                                    // Getting it indirectly. 
                                    VProScheduler.Task task = job2.Task as VProScheduler.Task;
                                    // Fallback: a task of another type gives null here and the
                                    // "not scheduled" text stays.
                                    if (task != null)
                                    {
                                        bool isEnabled = task.Enabled;
                                        // A disabled task keeps MinValue, which is never at or
                                        // after now, so it also stays "not scheduled".
                                        System.DateTime tmp = System.DateTime.MinValue;
                                        if (isEnabled == true)
                                        {
                                            tmp = task.NextRunTime;
                                        }
                                        NextTask = tmp;

                                        // and print the nextTask
                                        if (NextTask >= System.DateTime.UtcNow)
                                        {
                                            DateTimeString dts = new DateTimeString(NextTask.ToLocalTime());
                                            nextrun = dts.DateString;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // A job-less item is shown as off, the same as type 8.
                        nextrun = Resources.StringTable.GetString("UIM_OFF");
                    }
                }
                catch (System.Exception ex)
                {
                    VProUtils.ShowErrorMessage(this.ListView.Handle, Resources.StringTable.GetString("TITLE_ERROR"), new Result("ERR_CANNOT_RETRIEVE_PROTECTION_SETTINGS"), ex.Message, VProUtils.MessageFlags.Error);
                }
                return nextrun;
            }
        }
        //Returning The LEGACY CONVERT LOCATION.
        public string Location
        {
            get
            {
                // Same rules as DisplayLocation; the tooltip uses this one, and the list columns
                // use DisplayLocation.
                string  sLocation = Resources.StringTable.GetString("UIM_NOT_APPLICABLE");
                try
                {
                    // Without an import location the image destination's filename is shown; with
                    // one, the server and filename are joined.
                    if (m_P2vJob.ESXImportLocation == null)
                    {

                        sLocation = m_P2vJob.DestinationLocation.DisplayFilename;
                        if (string.IsNullOrEmpty(sLocation))
                        {
                            sLocation = Resources.StringTable.GetString("UIM_NOT_APPLICABLE");

                        }
                    }
                    else
                    {
                        sLocation = m_P2vJob.ESXImportLocation.Server;
                        if (string.IsNullOrEmpty(sLocation))
                        {
                            sLocation = Resources.StringTable.GetString("UIM_NOT_APPLICABLE");

                        }
                        else
                        {
                            // Example: server "host1" and filename "disk.img" give
                            // "host1\disk.img"; an empty server gives the not-applicable text and
                            // the filename is ignored.
                            sLocation += @"\" + m_P2vJob.ESXImportLocation.DisplayFilename;
                        }
                    }
                }
                catch (Exception ex)
                {
                    VProUtils.ShowErrorMessage(this.ListView.Handle, Resources.StringTable.GetString("TITLE_ERROR"), new Result("ERR_CANNOT_RETRIEVE_PROTECTION_SETTINGS"), ex.Message, VProUtils.MessageFlags.Error);
                }

                return  sLocation ;
            }
            
            }

      
        // used for listview to display in "location" column
        public string DisplayLocation
        {
            get
            {
                // Produces the same text as Location; this is the value placed in the location
                // column.
                string locationString = Resources.StringTable.GetString("UIM_NOT_APPLICABLE");
                try
                {
                    if (m_P2vJob.ESXImportLocation == null)
                    {
                        //Using the new interface - IImageLocation
                        locationString = m_P2vJob.DestinationLocation.DisplayFilename;
                        if (string.IsNullOrEmpty(locationString))
                        {
                            locationString = Resources.StringTable.GetString("UIM_NOT_APPLICABLE");
                        }
                    }
                    else
                    {
                        locationString = m_P2vJob.ESXImportLocation.Server;
                        if (string.IsNullOrEmpty(locationString))
                        {
                            locationString = Resources.StringTable.GetString("UIM_NOT_APPLICABLE");
                        }
                        else
                        {
                          locationString += @"\" + m_P2vJob.ESXImportLocation.DisplayFilename;
                        }
                    }
                }
                catch (Exception ex)
                {
                    VProUtils.ShowErrorMessage(this.ListView.Handle, Resources.StringTable.GetString("TITLE_ERROR"), new Result("ERR_CANNOT_RETRIEVE_PROTECTION_SETTINGS"), ex.Message, VProUtils.MessageFlags.Error);
                }
                return locationString;
            }
            
        }

        // "last backup" taken from the scheduled task.
        public string LastBackup
        {
            get
            {
                // Like LastRun, but it reads the scheduler task's last execution time instead of
                // the job's last conversion, and type 8 is always not applicable.
                string lastBackup = Resources.StringTable.GetString("UIM_NOT_APPLICABLE");
                try
                {
                    if (m_iProtectionType == 8)
                    {
                        lastBackup = Resources.StringTable.GetString("UIM_NOT_APPLICABLE");
                    }
                    else if (m_P2vJob != null)
                    {
                        IP2vSystemInfo2 job2 = m_P2vJob as IP2vSystemInfo2;
                        // There is no null check on the task here; any failure ends in the catch
                        // and leaves the not-applicable text.
                        System.DateTime LastConvert = ((VProScheduler.Task)job2.Task).LastExecuted;
                        System.DateTime LowestPossibleDate = new System.DateTime(TICKS_EQUIVALENT_TO_DATE_0);
                        if (LastConvert != LowestPossibleDate)
                        {
                            DateTimeString dts = new DateTimeString(LastConvert.ToLocalTime());
                            lastBackup = dts.DateString;
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    VProUtils.ShowErrorMessage(this.ListView.Handle, Resources.StringTable.GetString("TITLE_ERROR"), new Result("ERR_CANNOT_RETRIEVE_PROTECTION_SETTINGS"), ex.Message, VProUtils.MessageFlags.Error);
                }
                return lastBackup;
            }
        }


        #endregion Properties

        #region Methods

        /// <summary>
        /// display the information in the listView.
        /// </summary>
        public void ShowProperties()
        {

            try
            {
                // Clearing first means each Insert appends at its column index; the order of these
                // calls must match the ascending constants.
                SubItems.Clear();
                // the 5 columns contents.
                SubItems.Insert(COLUMN_NAME, new ListViewSubItem(this, Name));
                SubItems.Insert(COLUMN_TYPE, new ListViewSubItem(this, Type));
                SubItems.Insert(COLUMN_LOCATION, new ListViewSubItem(this, DisplayLocation));
                SubItems.Insert(COLUMN_LAST_RUN, new ListViewSubItem(this, LastRun));
                SubItems.Insert(COLUMN_NEXT_RUN, new ListViewSubItem(this, NextRun));

            }
            catch (System.Exception ex)
            {
                VProUtils.ShowErrorMessage(this.ListView.Handle, Resources.StringTable.GetString("TITLE_ERROR"), new Result("ERR_CANNOT_RETRIEVE_PROTECTION_SETTINGS"), ex.Message, VProUtils.MessageFlags.Error);
            }

        }

        #endregion Methods

    }

    //----------------------------------- Convert Now items ---------------------------
    public class ConvertNowItem : ConvertOtherJobItem
    {
        /* needed columns in convert now job list view */
        public const int BACKUP_NOW_COLUMN_NAME = 0;
        /// <summary>
        /// Convert-now layout: volume contents take column 1, where the base layout has the type.
        /// </summary>
        public const int BACKUP_NOW_COLUMN_VOLUMES = 1;
        public const int BACKUP_NOW_COLUMN_LOCATION = 2;
        public const int BACKUP_NOW_COLUMN_LAST_RUN = 3;
        public const int BACKUP_NOW_COLUMN_NEXT_RUN = 4;
        public const int BACKUP_NOW_COLUMN_OFFSITE = 5;

        /// <summary>
        /// These reuse indices 2 and 3 for the missed-backup layout, so they must not be mixed with
        /// the location and last-run columns of the same row.
        /// </summary>
        public const int BACKUP_NOW_COLUMN_LASTBACKUP = 2;
        public const int BACKUP_NOW_COLUMN_NEXTSCHEDULEDBACKUP = 3;

        #region Constructor

        /// <summary>
        /// constructor for this class.
        /// </summary>
        /// <param name="conn">stores connection manager.</param>
        /// <param name="vol">volume for which this item is being created.</param>
        /// <param name="job">job pointer in which p2v database is read.</param>
        /// <param name="iProtectionType">protection type of the job.</param>
        public ConvertNowItem(VProConnection conn, Volume vol, IP2vSystemInfo job, int iProtectionType) : base(conn, vol, job, iProtectionType) { }

        #endregion Constructor

        #region Methods


        /// <summary>
        /// display the information in the listView.
        /// </summary>
        public new void ShowProperties()
        {

            try
            {
                // Declared with new, so it hides the base method: a call through a
                // ConvertOtherJobItem reference runs the base five-column layout instead.
                SubItems.Clear();
                // the 5 columns contents.
                SubItems.Insert(BACKUP_NOW_COLUMN_NAME, new ListViewSubItem(this, Name));
                // The Contents cell lists the job's volumes or disks instead of the protection
                // type.
                SubItems.Insert(BACKUP_NOW_COLUMN_VOLUMES, new ListViewSubItem(this, Contents));
                // With no destination the location cell shows the not-applicable text, so the
                // later Insert calls still land at their column constants.
                if (m_P2vJob.DestinationLocation != null)
                {
                    SubItems.Insert(BACKUP_NOW_COLUMN_LOCATION, new ListViewSubItem(this, DisplayLocation));
                }
                else
                {
                    SubItems.Insert(BACKUP_NOW_COLUMN_LOCATION, new ListViewSubItem(this, Resources.StringTable.GetString("UIM_NOT_APPLICABLE")));
                }
                SubItems.Insert(BACKUP_NOW_COLUMN_LAST_RUN, new ListViewSubItem(this, LastRun));
                SubItems.Insert(BACKUP_NOW_COLUMN_NEXT_RUN, new ListViewSubItem(this, NextRun));
                // Set after the cells so the tooltip's name matches the row; the icon is chosen
                // last.
                ToolTipText = GetItemToolTipText();

                ShowIcons();

            }
            catch (System.Exception ex)
            {
                VProUtils.ShowErrorMessage(this.ListView.Handle, Resources.StringTable.GetString("TITLE_ERROR"), new Result("ERR_CANNOT_RETRIEVE_PROTECTION_SETTINGS"), ex.Message, VProUtils.MessageFlags.Error);
            }

        }
        /// <summary>
        /// Four-column layout for missed backups: name, contents, the task's last execution, and
        /// the next run; no location column.
        /// </summary>
        public void ShowMissedBackupProperties()
        {

            try
            {
                SubItems.Clear();
                SubItems.Insert(BACKUP_NOW_COLUMN_NAME, new ListViewSubItem(this, Name));
                SubItems.Insert(BACKUP_NOW_COLUMN_VOLUMES, new ListViewSubItem(this, Contents));
                // Uses LastBackup, the scheduler task's last execution, rather than LastRun.
                SubItems.Insert(BACKUP_NOW_COLUMN_LASTBACKUP, new ListViewSubItem(this, LastBackup));
                SubItems.Insert(BACKUP_NOW_COLUMN_NEXTSCHEDULEDBACKUP, new ListViewSubItem(this, NextRun));
                ToolTipText = GetItemToolTipText();

                ShowIcons();

            }
            catch (System.Exception ex)
            {
                VProUtils.ShowErrorMessage(this.ListView.Handle, Resources.StringTable.GetString("TITLE_ERROR"), new Result("ERR_CANNOT_RETRIEVE_PROTECTION_SETTINGS"), ex.Message, VProUtils.MessageFlags.Error);
            }
        }

        /// <summary>
        /// First line is the formatted name; a second CRLF-separated line with the location appears
        /// only when the job has a destination.
        /// </summary>
        private string GetItemToolTipText()
        {
            System.Text.StringBuilder ret = new System.Text.StringBuilder();
            ret.Append(Resources.StringTable.Format("UIM_MSG_CONVERT_NAME", Name));

            // The location line is left out when the job has no destination, matching the
            // not-applicable location cell.
            if (m_P2vJob.DestinationLocation != null)
            {
                ret.Append("\r\n");
                ret.Append(Resources.StringTable.Format("UIM_MSG_CONVERT_LOCATION", Location));
            }

            return ret.ToString();
        }
        /// <summary>
        /// Picks the normal or greyed convert icon from the job's enabled flag; errors show the
        /// dialog and leave the current image index.
        /// </summary>
        private void ShowIcons()
        {
            try
            {
                IP2vSystemInfo2 job2 = m_P2vJob as IP2vSystemInfo2;
                // Reads Enabled on the IP2vSystemInfo2 view of the job directly, so unlike
                // bEnabled there is no default to enabled.
                if (job2.Enabled == true)
                {
                    this.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.CONVERT_ICON);
                }
                else
                {
                    this.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.CONVERT_ICON_DISABLED);
                }

            }
            catch (System.Exception ex)
            {
                VProUtils.ShowErrorMessage(this.ListView.Handle, Resources.StringTable.GetString("TITLE_ERROR"), new Result("ERR_CANNOT_RETRIEVE_PROTECTION_SETTINGS"), ex.Message, VProUtils.MessageFlags.Error);
            }
        }
        #endregion Methods


    }
}
