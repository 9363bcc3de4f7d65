using System;
using System.Collections;
using System.IO;
using System.Management;
using Alvovio.Resources;
using Alvovio.UI.Forms;
using VProAuto;
using VProObj;
using Alvovio.VPro.VProUI;
using ImageJob = VProObj.ImageJob;
using WinForms = System.Windows.Forms;
using RPAM;
//We COULD still have an issue if the same image was mounted twice on a media device
//Example, there is a recoverypoint in the preview dialog, and another in verify + preview

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Summary description for Recovery Point Mounter
	/// </summary>
	public class Mount
	{
		/// <summary>
		/// One shared container for all mounts in the process, created lazily by GetPQIMountObject.
		/// </summary>
		private static RPAM.IMountContainer m_pqiMountContainer = null;

		public const int CLOSE_PQI_WRITE_FILE_ACTION_DISCARD = 1;
		public const int CLOSE_PQI_WRITE_FILE_ACTION_KEEP = 2;
		public const int CLOSE_PQI_WRITE_FILE_ACTION_COMMIT = 3;

		#region public methods
		public static int GetNumberOfMountPoints()
		{
			if(m_pqiMountContainer != null)
			{
				System.Object[] oMounts;
				try
				{
					// A COM failure reading the list counts as no mounts.
					oMounts = (System.Object[])m_pqiMountContainer.MountedImages;
				}
				catch (System.Runtime.InteropServices.COMException)
				{
					return 0;
				}
				return oMounts.Length;
			}
			return 0;
		}

		// this function sets bValid  false if the file is on removable media or
		// on the network (UNC) and does not come back within 2 minutes
		static public string MountImage
			(
			IProtectorAuto sProtectorAuto,
			WinForms.Form owner,
			IImageLocation imageLocation,
			ref string password,
			ref bool  bValid,
			ref bool bCanceled
			)
		{
			return MountImage(sProtectorAuto, owner, imageLocation, ref password, ref bValid, ref bCanceled, "");
		}

		static public string MountImage
			(
			IProtectorAuto sProtectorAuto,
			WinForms.Form owner,
			IImageLocation imageLocation,
			ref string password,
			ref bool bValid,
			ref bool bCanceled,
			string sDriveLetter
			)
		{
			string sFriendlyName = "";			
			RestoreJob restoreJob = new RestoreJob();

			string title = StringTable.GetString("TITLE_ERROR");
			if(owner != null)
				title = owner.Text;

			// Validation may prompt for a password or a new location, which is why imageLocation
			// and password are passed by ref.
			bValid = UIMainUtils.ValidateImageLocationFile(owner, sProtectorAuto, restoreJob.ID, 
				ref sFriendlyName, ref password, ref imageLocation, title, ref bCanceled);
			if(!bValid)
				return null;

			//in case of usb key, or other removable media, try the location that was last seen
			//otherwise, just use this location
			string sFilename = imageLocation.NextFilename;
			string sDisplayName = imageLocation.DisplayFilename;
			// For network locations the last seen display path is preferred when that file still
			// exists.
			if (imageLocation as INetworkLocation != null)
			{
				try
				{
					if( File.Exists(sDisplayName) )
						sFilename = sDisplayName;
				}
				catch{}
			}

			if(sDriveLetter == null || sDriveLetter.Length == 0)
			{
				// Picks the first unused letter from C: up; null when all are taken, in which case
				// nothing is mounted and null is returned.
				sDriveLetter = getFreeDriveLetter();
			}

			if(sDriveLetter != null && sDriveLetter.Length > 0)
			{
				string sFormattedDrive = sDriveLetter;
				// "E:\" becomes "E:" because the mount call takes the letter without a trailing
				// backslash.
				if(sDriveLetter.EndsWith(@"\"))
				{
					sFormattedDrive = sDriveLetter.TrimEnd('\\');
				}

				try
				{
					if(m_pqiMountContainer == null)
					{
						// This dereferences owner, so owner must not be null the first time a
						// mount is created through this overload.
						m_pqiMountContainer = GetPQIMountObject(owner.Handle);
						if(m_pqiMountContainer == null)
							return null;
					}
					m_pqiMountContainer.CreateMount(sFilename, password, sFormattedDrive, null);
				}
				catch (Exception ep)
				{
					// A null return tells the caller the mount failed; the message lists every
					// inner exception, one per line.
					sDriveLetter = null;
					string sMsg = StringTable.Format("ERR_CANNOT_MOUNT_RECOVERY_POINT", sDisplayName) + "\n" + ep.Message;
					Exception ex = ep;
					while(ex.InnerException != null)
					{
						sMsg = sMsg + "\n" + ex.InnerException.Message;
						ex = ex.InnerException;
					}
					AlertDialog.Show(owner, sMsg,
						title, WinForms.MessageBoxButtons.OK, WinForms.MessageBoxIcon.Error);
				}
			}
			return sDriveLetter;
		}

        /// <summary>
        /// Returns an empty string on success or an error message; mountPoint is set only on
        /// success.
        /// </summary>
        static public string MountImageEx(WinForms.Form owner, IImageLocation iPointLoc, string sImagePassword, out string mountPoint)
        {
            string sMsg = string.Empty;
            mountPoint = string.Empty;

            string sFilename = "";

            try
            {
                if (null != iPointLoc)
                {
                    sFilename = iPointLoc.NextFilename;
                    sMsg = MountImageEx(owner, sFilename, sImagePassword, out mountPoint);
                }
            }
            catch (Exception ep)
            {
                sMsg = StringTable.Format("ERR_CANNOT_MOUNT_RECOVERY_POINT", sFilename) + "\n\n" + ep.Message;
            }

            return sMsg;
        }

        static public string MountImageEx(WinForms.Form owner, string sFilename, string sImagePassword, out string mountPoint)
        {
            string sMsg = string.Empty;
            mountPoint = string.Empty;

            try
            {
                if (null == m_pqiMountContainer)
                {
                    IntPtr hWnd = new IntPtr(0);

                    if (owner != null)
                        hWnd = owner.Handle;

                    m_pqiMountContainer = GetPQIMountObject(hWnd);
                    if (m_pqiMountContainer == null)
                    {
                        return (StringTable.Format("ERR_CANNOT_MOUNT_RECOVERY_POINT", sFilename));
                    }
                }
                // A null drive letter lets the container pick the mount point, read back from the
                // returned mount.
                RPAM.IMount mount = m_pqiMountContainer.CreateMount(sFilename, sImagePassword, null, null);
                mountPoint = mount.Mountpoint;
            }
            catch (Exception ep)
            {
                sMsg = StringTable.Format("ERR_CANNOT_MOUNT_RECOVERY_POINT", sFilename) + "\n\n" + ep.Message;
            }
            return sMsg;
        }
    
		static public string GetDriveDescription(string strDrive)
		{
			string strDriveDesc = strDrive;
			try
			{
				// Loop through the various physical disks
				ManagementObjectSearcher oDrive = new ManagementObjectSearcher("select * from win32_DiskDrive");
				foreach (ManagementObject o in oDrive.Get())
				{
					//content of "DeviceID" identifies a physical disk
					string s = o["DeviceID"].ToString();
					// Backslashes are doubled because the DeviceID is embedded in a WQL string
					// literal.
					s = s.Replace("\\", "\\\\");

					//get all partitions on this physical disk
					ManagementObjectSearcher oDiskPartition = new ManagementObjectSearcher("ASSOCIATORS OF {Win32_DiskDrive.DeviceID=\"" + s +  "\"} WHERE AssocClass = Win32_DiskDriveToDiskPartition");
					foreach (ManagementObject oPartition in oDiskPartition.Get())
					{
						//get all drives (eg. C:, D:) on this physical disk
						ManagementObjectSearcher oLogicalDrive = new ManagementObjectSearcher("ASSOCIATORS OF {Win32_DiskPartition.DeviceID=\"" + oPartition["DeviceID"] + "\"} WHERE AssocClass = Win32_LogicalDiskToPartition");
						foreach (ManagementObject oLogical in oLogicalDrive.Get())
						{
							// Matches by prefix, so both "E:" and "E:\" find drive E.
							if(strDrive.StartsWith(oLogical["Caption"].ToString().ToUpper()))
							{
								// Drives on PHYSICALDRIVE0 use the logical disk description; other
								// disks use the physical disk caption.
								if (o["DeviceID"].ToString() != @"\\.\PHYSICALDRIVE0")
								{
									strDriveDesc = o["Caption"].ToString() + " (" + strDrive + ")";
								}
								else
								{
									strDriveDesc = oLogical["Description"].ToString() + " (" + strDrive + ")";
								}
							}
						}
					}
				}
			}
			catch{}
			return strDriveDesc;
		}

		public static string getFreeDriveLetter()
		{
			string[] rgDrives = Directory.GetLogicalDrives();
			string sDrive = null;
			bool bDriveUsed = false;
			char[] rgChars = new char[2];
			rgChars[1] = ':';
			// A and B are skipped, so the first candidate is C:.
			for(int i=2;i<26;i++)
			{
				rgChars[0] = (char)('A'+i);
				sDrive = new string(rgChars);
				bDriveUsed = false;
				foreach(string sUsedDrive in rgDrives)
				{
					if(sUsedDrive.StartsWith(sDrive))
					{
						bDriveUsed = true;
						break;
					}
				}
				if(!bDriveUsed)
				{
					return sDrive;
				}
			}
			return null;
		}

		// this function will unmount all directories associated with a particular file
		static public void UnMountImage(Image image, string sDrive)
		{
			string sActualImagename = image.Filename;
			// Strips a file URI prefix, 8 characters long, so the name matches the mount's
			// FileSpec.
			int iIndex = sActualImagename.IndexOf("file:///");
			if(iIndex != -1)
			{
				sActualImagename = sActualImagename.Substring(iIndex + 8);
			}
			if(m_pqiMountContainer != null)
			{
				if(sDrive != null && sDrive.Length > 0)
				{
					object[] oMounts = (object[])m_pqiMountContainer.MountedImages;
					// Only mounts matching both the file and the drive are dismounted; other
					// mounts of the same file stay.
					foreach(RPAM.IMount oMount in oMounts)
					{
						if((oMount.FileSpec == sActualImagename) &&
							(oMount.Mountpoint == sDrive))
						{
							//This command could fail if the mount has already been unmounted.
							oMount.Dismount();
						}
					}
				}
			}
		}

        // this function will unmount the mount at a particular Mountpoint
        static public string UnMountImage(string sMountPoint)
        {
            string sMsg = string.Empty;
            try
            {
                if (null != m_pqiMountContainer)
                {
                    if (null != sMountPoint && sMountPoint.Length > 0)
                    {
                        object[] oMounts = (object[])m_pqiMountContainer.MountedImages;
                        foreach (RPAM.IMount oMount in oMounts)
                        {
                            if (oMount.Mountpoint == sMountPoint)
                            {
                                //This command could fail if the mount has already been unmounted.
                                oMount.Dismount();
                            }
                        }
                    }
                }
            }
            catch (Exception ep)
            {
                sMsg = ep.Message;
            }

            return sMsg;
        }


		// this will unmount all mounted directories
		static public void UnMountAllImages()
		{
			if( m_pqiMountContainer != null)
			{
				// Dismount errors propagate to the caller and stop the loop partway.
				object[] oMounts = (object[])m_pqiMountContainer.MountedImages;
				foreach(RPAM.IMount oMount in oMounts)
				{
					//This command could fail if the mount has already been unmounted.
					oMount.Dismount();
				}
			}
		}
		
		static public ArrayList GetMountedDrives()
		{
			ArrayList arrMounteDrives = new ArrayList();
			if(m_pqiMountContainer == null)
				return arrMounteDrives;
			object[] oMounts = (object[])m_pqiMountContainer.MountedImages;
			foreach(RPAM.IMount oMount in oMounts)
			{
				arrMounteDrives.Add(new MountedDrive(oMount.FileSpec, oMount.Mountpoint));
			}
			return arrMounteDrives;
		}

		#endregion

		#region private methods
		
		// returns the object that allows access to all mounting related functions
		static private object lockThis = new object();
		/// <summary>
		/// Creation errors are swallowed, so callers must check for a null result.
		/// </summary>
		static public RPAM.IMountContainer GetPQIMountObject(IntPtr hParentWnd)
		{
			//mount will be kept globally so that every time this function
			//is called, we do not have to call new to create a new one
			try
			{
				// The lock stops two threads from creating separate containers at once.
				lock(lockThis)
				{
					if(m_pqiMountContainer == null)
					{
						m_pqiMountContainer = new RPAM.MountContainerClass();
					}
				}
			}
			catch(Exception){}
			return m_pqiMountContainer;
		}
        #endregion
    }
}
