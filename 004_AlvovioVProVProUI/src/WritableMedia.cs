using System;
using System.ComponentModel;
using System.IO;
using System.Management;
using System.Windows.Forms;

using Alvovio.UI.Controls;
using Alvovio.Resources;

namespace Alvovio.VPro.VProUI
{
    #region classes
    /// <summary>
    /// Class represent the writable media
    /// </summary>
    public class WritableMedia
    {
        /// <summary>
        /// Describes one writable drive offered as recovery media, with its size and whether it may
        /// be used.
        /// </summary>
        private string drive;
        private string driveDetails;
        private string mediaType;
        private string fileSystem;
        private string partition;
        /// <summary>
        /// Capacity and FreeSpace are taken from the device info unchanged; no unit conversion
        /// happens here.
        /// </summary>
        private UInt64 capacity;
        private UInt64 freeSpace;

        private bool isDisqualified;
        private string reasonForDisqualification;
        private DeviceCategory deviceCategory;

        #region Properties
        /// <summary>
        /// Drive
        /// </summary>
        public string Drive
        {
            get { return drive; }
            set { drive = value; }
        }

        /// <summary>
        /// Type of the device
        /// </summary>
        public string MediaType
        {
            get { return mediaType; }
            set { mediaType = value; }
        }

        /// <summary>
        /// Name of the File System installed
        /// </summary>
        public string FileSystem
        {
            get { return fileSystem; }
            set { fileSystem = value; }
        }

        /// <summary>
        /// Partition type
        /// </summary>
        public string Partition
        {
            get { return partition; }
            set { partition = value; }
        }

        /// <summary>
        /// Capacity of drive
        /// </summary>
        public UInt64 Capacity
        {
            get { return capacity; }
            set { capacity = value; }
        }

        /// <summary>
        /// Free space on media
        /// </summary>
        public UInt64 FreeSpace
        {
            get { return freeSpace; }
            set { freeSpace = value; }
        }

        /// <summary>
        /// Details for the writable device
        /// Manufacturer, name and drive letter
        /// </summary>
        public string DriveDetails
        {
            get { return driveDetails; }
            set { driveDetails = value; }
        }

        /// <summary>
        /// Get the category for the drive
        /// </summary>
        public DeviceCategory Category
        {
            get { return deviceCategory; }
            set { deviceCategory = value; }
        }

        /// <summary>
        /// Get the flag if reason for disqualification is present
        /// </summary>
        public bool IsDisqualified
        {
            set { isDisqualified = value; }
            get { return isDisqualified; }
        }

        /// <summary>
        /// Get/Set the reason for disqualification
        /// </summary>
        public string ReasonForDisqualification
        {
            set { reasonForDisqualification = value; }
            get { return reasonForDisqualification; }
        }

        #endregion

        #region Constructor
        /// <summary>
        /// Fills every field from the device info; the category is passed in separately because the
        /// device info does not supply it.
        /// </summary>
        public WritableMedia(SreAPICom.ISrdWritableDevInfo3 devInfo, DeviceCategory deviceCategory)
        {
            drive = devInfo.sDriveLetter;
            // Joins manufacturer, full name and drive letter, for example "Acme Disk (E:)". Empty
            // parts leave extra spaces.
            driveDetails = String.Format("{0} {1} ({2})", devInfo.sManufacturer, devInfo.sFullName, devInfo.sDriveLetter);
            mediaType = devInfo.sDeviceType;
            fileSystem = devInfo.sDriveFS;
            partition = devInfo.sDrivePartitionType;
            capacity = devInfo.uDriveCapacity;
            freeSpace = devInfo.uDriveFreeSpace;

            // Only the value 1 counts as disqualified; any other value, including 2, gives false.
            isDisqualified = (devInfo.bIsDisqualified == 1) ? true : false;
            reasonForDisqualification = devInfo.sDisqualificationReason;
            this.deviceCategory = deviceCategory;
        }
        /// <summary>
        /// Leaves every field at its default: null strings, zero sizes and not disqualified.
        /// </summary>
        public WritableMedia()
        {

        }

     #endregion Constructor   

        /// <summary>
        /// Shows only the drive letter, so a list displaying these objects shows the letter and not
        /// DriveDetails.
        /// </summary>
        public override string ToString ( )
        {
            return Drive;
        }

    }

    #endregion classes

}
