/*
 * A list row for an image backup job: ShowProperties rebuilds its three columns from Name, Drives
 * and Location. Each value catches its own errors, reports them against the owning ListView's
 * window and falls back to a default. The item must therefore sit in a ListView before those
 * properties are read.
 */
using System;
using System.Windows.Forms;
using Alvovio.Resources;
using VProObj;

namespace Alvovio.VPro.VProUI
{
    /// <summary>
    /// List item showing an image job's name, drives and backup location.
    /// </summary>
    public class ImageJobCheckedItem : System.Windows.Forms.ListViewItem
    {
        /// <summary>
        /// Used as insertion positions in ShowProperties, so the columns must be inserted in this
        /// order.
        /// </summary>
        public const int COL_BACKUP_NAME = 0;
        public const int COL_BACKUP_CONTENTS = 1;
        public const int COL_BACKUP_LOCATION = 2;

        private VProObj.ImageJob m_ImageJob;
        private VProConnection m_Connection;

        public ImageJobCheckedItem(VProObj.ImageJob i, VProConnection conn)
        {
            m_ImageJob = i;
            m_Connection = conn;
        }

        public VProObj.ImageJob  ImageJob
        {
            get { return m_ImageJob; }
        }

        /// <summary>
        /// Hides ListViewItem.Name. It returns the not-applicable string when no job is set.
        /// </summary>
        public string Name
        {
            get
            {
                string sName = StringTable.GetString("UIM_NOT_APPLICABLE");
                try
                {
                    if (m_ImageJob != null)
                        sName = m_ImageJob.DisplayName;
                }
                catch (System.Exception caughtEx)
                 {
                    Result result = new Result("ERR_CANNOT_RETRIEVE_PROTECTION_SETTINGS");
                    VProUtils.ShowErrorMessage(ListView.Handle,
                        StringTable.GetString("TITLE_ERROR"), result, caughtEx.Message,
                        VProUtils.MessageFlags.Error);
                 }
                return sName;
            }
        }

        /// <summary>
        /// Looks up each volume ID of the job through the connection and joins the mount points
        /// with "; ", so two found volumes with mount points A and B give "A; B". A volume whose
        /// lookup fails is skipped. A null job throws inside the try, which shows the error and
        /// returns the empty string.
        /// </summary>
        public string Drives
        {
            get
            {
                string sDrives = "";
                try
                {
                    int colDriveCount = 0;
                    object[] volumes = (object[])(object)m_ImageJob.Volumes;
                    int volumeCount = volumes.Length;
                    foreach (string ParVol in volumes)
                    {                        
                        VProObj.Volume vol = null;
                        try
                        {
                            vol = m_Connection.GetVolume(ParVol);
                        }
                        catch {}

                        if (vol != null)
                        {                           
                            sDrives += vol.MountPoint;
                            if (++colDriveCount < volumeCount)
                                sDrives += "; ";
                        }
                    }
                }
                catch (System.Exception caughtEx)
                {
                    Result result = new Result("ERR_CANNOT_RETRIEVE_PROTECTION_SETTINGS");
                    VProUtils.ShowErrorMessage(ListView.Handle,
                        StringTable.GetString("TITLE_ERROR"), result, caughtEx.Message,
                        VProUtils.MessageFlags.Error);
                }

                return sDrives;
            }
        }

        public string Location
        {
            get
            {
                string sDrives = StringTable.GetString("UIM_NOT_APPLICABLE");
                try
                {
                    if (m_ImageJob != null)
                        sDrives = VProUtils.GetLocationDisplayPath(ProtectorUtils.GetBackupLocationObject(m_ImageJob));
                }
                catch (System.Exception caughtEx)
                {
                    Result result = new Result("ERR_CANNOT_RETRIEVE_PROTECTION_SETTINGS");
                    VProUtils.ShowErrorMessage(ListView.Handle,
                        StringTable.GetString("TITLE_ERROR"), result, caughtEx.Message,
                        VProUtils.MessageFlags.Error);
                }
                return sDrives;
            }
        }

        /// <summary>
        /// Clears the subitems and reinserts them at positions 0 to 2, reading each property once.
        /// </summary>
        public void ShowProperties()
        {
            try
            {
                this.SubItems.Clear();
                this.SubItems.Insert(COL_BACKUP_NAME, new ListViewSubItem(this, Name));
                this.SubItems.Insert(COL_BACKUP_CONTENTS, new ListViewSubItem(this, Drives));
                this.SubItems.Insert(COL_BACKUP_LOCATION, new ListViewSubItem(this, Location));
            }
            catch (System.Exception caughtEx)
           {
				Result result = new Result("ERR_CANNOT_RETRIEVE_PROTECTION_SETTINGS");
				VProUtils.ShowErrorMessage(ListView.Handle,
                    StringTable.GetString("TITLE_ERROR"), result, caughtEx.Message,
                    VProUtils.MessageFlags.Error);
			}
        }

    }
}
