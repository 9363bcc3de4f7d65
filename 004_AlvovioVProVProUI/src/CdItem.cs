/*
 * Holds one CD drive entry as two strings, a drive and its details, set through the constructor or
 * the properties; its text form shows only the drive.
 */
using System;
using System.Resources;

namespace Alvovio.VPro.VProUI
{
    [Serializable]
    public class CdItem
    {
        string cdDrive;
        string cdDriveDetails;

        public string CdDrive
        {
            get { return cdDrive; }
            set { cdDrive = value; }
        }
        public string CdDriveDetails
        {
            get { return cdDriveDetails; }
            set { cdDriveDetails = value; }
        }

        public CdItem(string cdDrive, string cdDriveDetails)
        {
            CdDrive = cdDrive;
            CdDriveDetails = cdDriveDetails;
        }
        /// <summary>
        /// Leaves both fields null until the properties are assigned.
        /// </summary>
        public CdItem(){}

        public override string ToString()
        {
            // Details are left out, and a null drive gives a null result.
            return CdDrive;
        }
    }
}
