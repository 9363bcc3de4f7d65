/*
 * Static helpers for the console's forms. They launch progress dialogs for restore, convert and
 * archive jobs, check network credentials and backup destinations, and open image files through a
 * loop that retries with a new password. GetBackupDrive reduces backup locations to a drive or
 * share root, and that string is what location matching, job lookups and size-quota checks
 * compare. File and folder backups are built from folder macros such as %*Desktop*%, which
 * ResolveMacros and LookupMacro expand to special-folder paths, and from system folders gathered
 * into exclusion lists. PopulateFileBackupVolumes then maps each selected source drive to its own
 * copy of the destination location and validates the result. Within this class, the only static
 * fields that methods write are the one-entry job-name cache.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.IO;
using System.Windows.Forms;
using VProObj;
using VProSvc;
using VProAuto;
using System.Management;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Microsoft.Win32;
using System.Globalization;
using System.Reflection;
using System.Text;
using Alvovio.Resources;
using Alvovio.UI.Forms;
using Image = VProObj.Image;

namespace Alvovio.VPro.VProUI
{
	public class UIMainUtils
	{ 
		/// <summary>
		/// Byte multipliers kept as decimals so the quota arithmetic in GetLocationsOverSizeQuota
		/// mixes them with ulong sizes without integer overflow; GetSizeString casts them back to
		/// ulong for its thresholds.
		/// </summary>
		public static decimal KB_SIZE = new decimal(1024);
		public static decimal MB_SIZE = new decimal(1024*1024);
        public static decimal GB_SIZE = new decimal(1024 * 1024 * 1024);
        /// <summary>
        /// The 1024L forces long arithmetic: 1024^4 = 1,099,511,627,776 does not fit in Int32,
        /// while the GB value 1,073,741,824 still does.
        /// </summary>
        public static decimal TB_SIZE = new decimal(1024L * 1024 * 1024 * 1024);
        public static decimal MB_TO_GB = new decimal(1024);

		//Max path length.
		public static int MAX_PATH = 260;

		/// <summary>
		/// Subfolder name that GetFileBackupSize appends to each file-backup destination; the
		/// path-length check in PopulateFileBackupVolumes also counts its length.
		/// </summary>
		public static string FILE_BACKUP_DATA_FOLDER = "File Backup Data";
		
		/// <summary>
		/// SAMPLE_BACKUP_DIR and SAMPLE_BACKUP_FILE are used here only for their lengths, to
		/// estimate how long a path the file-backup data will need under a destination.
		/// </summary>
		public static string SAMPLE_BACKUP_DIR = "fbfFiles_a7c";
		public static string SAMPLE_BACKUP_FILE = "1c63259fdaa7c4a.fbf";
		
		/// <summary>
		/// Delimiters that ResolveMacros searches for. Every MACRO_ constant below is wrapped in
		/// them, and LookupMacro must match the whole delimited token exactly, case included.
		/// </summary>
		private const string MACRO_START = "%*";
		private const string MACRO_END = "*%";

        public const string MACRO_MY_DOCUMENTS = "%*MyDocuments*%";
        public const string MACRO_MY_MUSIC = "%*MyMusic*%";
        public const string MACRO_MY_PICTURES = "%*MyPictures*%";
        public const string MACRO_DESKTOP = "%*Desktop*%";
        public const string MACRO_FAVORITES = "%*Favorites*%";
        public const string MACRO_MY_VIDEO = "%*MyVideo*%";

		
		//Following contstants are used for filelevel backup
		public const string ALL_LOCAL_DRIVES = "*";
		/// <summary>
		/// Version limit that GetFileVersionBackupCount returns when no existing file-based job
		/// uses the destination.
		/// </summary>
		public const int DEFAULT_FILE_VERSION_LIMIT = 6;
				
		/// <summary>
		/// One-entry cache for GetCachedJobName: the last ID requested and its display name, which
		/// is null when that job was not found. Every caller of the class shares it.
		/// </summary>
		private static string m_sCachedJobID = null;
		private static string m_sCachedJobName = null;
		
		#region Methods

		#region Wrappers for Win32
        /// <summary>
        /// Mirrors the native list-view hit-test structure field for field. Sequential layout keeps
        /// the field order that LVM_SUBITEMHITTEST reads and fills.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        struct LVHITTESTINFO
        {
            public Point pt;
            public int flags;
            public int iItem;
            public int iSubItem;
        }

  
		/// <summary>
		/// ANSI entry point of the network-connection API. The one-element array marshals as a
		/// pointer to a single NETRESOURCEA. The call returns 0 on success and a Win32 error code
		/// otherwise.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("mpr.dll")]
		public static extern int WNetAddConnection2A(
			[MarshalAs(UnmanagedType.LPArray)] NETRESOURCEA[] lpNetResource,
			[MarshalAs(UnmanagedType.LPStr)]string lpPassword,
			[MarshalAs(UnmanagedType.LPStr)]string UserName,
			int dwFlags);

		/// <summary>
		/// Variant that takes an owner window, so any credential prompt the system shows is
		/// parented to it.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("mpr.dll")]
		public static extern int WNetAddConnection3A(
			IntPtr hwndOwner,
			[MarshalAs(UnmanagedType.LPArray)] NETRESOURCEA[] lpNetResource,
			[MarshalAs(UnmanagedType.LPStr)]string lpPassword,
			[MarshalAs(UnmanagedType.LPStr)]string UserName,
			int dwFlags);

		/// <summary>
		/// Generic message send, used by ListView_SubItemHitTest with a pointer to unmanaged memory
		/// as lParam.
		/// </summary>
		[DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		public static extern IntPtr SendMessage(IntPtr hWnd, int uMsg, IntPtr wParam, IntPtr lParam);

		[System.Runtime.InteropServices.DllImport("User32.dll")]
		public static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, ref int lParam);
		
		const int LVM_FIRST = 0x1000;
		/// <summary>
		/// Sub-item hit-test message: 0x1000 + 57 = 0x1039.
		/// </summary>
		const int LVM_SUBITEMHITTEST = (LVM_FIRST + 57);
		#endregion
		
		/// <summary>
		/// Leaves the form's current icon in place when no product icon is available.
		/// </summary>
		public static void SetProductIcon(System.Windows.Forms.Form form)
		{
			System.Drawing.Icon icon = VProUtils.GetProductIcon();
			if (icon != null)
			{
				form.Icon = icon;
			}
		}

		/// <summary>
		/// Connects to sRemoteName with the given credentials. Any nonzero result throws an
		/// ArgumentException that carries neither a message nor the error code. Because lpLocalName
		/// is null, no drive letter is mapped, and CONNECT_UPDATE_PROFILE makes the connection
		/// persistent in the user profile.
		/// </summary>
		public static void ValidateNetworkCredentials(string sRemoteName, 
													  string sUsername, 
													  string sPassword)
		{
			NETRESOURCEA[] netReource = new NETRESOURCEA[1];
			netReource[0] = new NETRESOURCEA();
			netReource[0].dwScope         = 2; // RESOURCE_GLOBALNET
			netReource[0].dwType          = 1; // RESOURCETYPE_DISK
			netReource[0].dwDisplayType   = 0; // RESOURCEDISPLAYTYPE_GENERIC
			netReource[0].dwUsage         = 0;
			int iWNetAddConnection2AFlags = 1; // CONNECT_UPDATE_PROFILE
			netReource[0].lpLocalName     = null;
			netReource[0].lpRemoteName    = sRemoteName;
			netReource[0].lpComment       = null;
			netReource[0].lpProvider      = null;
			
			int nResult = WNetAddConnection2A(netReource, sPassword, sUsername, iWNetAddConnection2AFlags);

			if(nResult != 0)
			{
				throw new ArgumentException();
			}
		}
		
		/// <summary>
		/// Interactive variant: CONNECT_INTERACTIVE lets the system prompt for credentials,
		/// parented to owner, which must not be null. The raw result goes back to the caller, where
		/// 0 means connected.
		/// </summary>
		public static int ValidateNetworkCredentialsDialog(IWin32Window owner, 
													string sRemoteName, 
													string sUsername, 
													string sPassword)
		{
			NETRESOURCEA[] netReource = new NETRESOURCEA[1];
			netReource[0] = new NETRESOURCEA();
			netReource[0].dwScope         = 2; // RESOURCE_GLOBALNET
			netReource[0].dwType          = 1; // RESOURCETYPE_DISK
			netReource[0].dwDisplayType   = 0; // RESOURCEDISPLAYTYPE_GENERIC
			netReource[0].dwUsage         = 0;
			int iWNetAddConnection2AFlags = 8; // CONNECT_INTERACTIVE
			netReource[0].lpLocalName     = null;
			netReource[0].lpRemoteName    = sRemoteName;
			netReource[0].lpComment       = null;
			netReource[0].lpProvider      = null;
			
			int nResult = WNetAddConnection3A(owner.Handle, netReource, sPassword, sUsername, iWNetAddConnection2AFlags);

			return nResult;
		}

		/// <summary>
		/// Hands a set of restore jobs to the COM progress dialog, which runs them and shows
		/// progress. The ArrayList is copied into an object[] for COM, and the first job's ID is
		/// passed as the location ID; an empty list passes an empty array and an empty ID. Any
		/// failure, including one while creating the dialog, appears as an error message instead of
		/// an exception.
		/// </summary>
		public static void RunRestoreMultipleImagesJobDlg(IntPtr hParentWnd, 
														  IProtectorAuto protectorAuto, 
														  ArrayList alRestoreJobs, 
														  bool bCloseOnDone, 
														  bool bCloseOnSuccess)	
		{
			try 
			{
				VProProgress.ProgressDlg progressDlg = new VProProgress.ProgressDlgClass();

				object[] aImages = new object[alRestoreJobs.Count];

				string sLocationID = "";

				for (int i = 0; i < alRestoreJobs.Count; i++) 
				{
					if(i == 0)
					{
						IRestoreJob rj = alRestoreJobs[i] as IRestoreJob;
						sLocationID = rj.ID;						
					}

					aImages[i] = alRestoreJobs[i];
				}

				progressDlg.RunRestoreMultipleImagesJob2((int)hParentWnd,
														 protectorAuto,
														 aImages,
														 sLocationID,
														 bCloseOnDone,
														 bCloseOnSuccess, "");
			}
			catch(Exception ex) 
			{	
				Result res = new Result("ERR_PROGRESS_PERFORMANCE");
				VProUtils.ShowErrorMessage(hParentWnd, StringTable.GetString("TITLE_ERROR"), res, ex.Message, VProUtils.MessageFlags.Error);
			}

		}
		
		/// <summary>
		/// Runs a convert job through the progress dialog using the system description in
		/// p2vSystemInfo. A failure appears as an error message and is not thrown.
		/// </summary>
		public static void RunConvertImageJobDlg(IntPtr hParentWnd, IProtectorAuto protectorAuto, IP2vSystemInfo p2vSystemInfo, bool closeOnDone, bool closeOnSuccess)	
		{
			try 
			{
				VProProgress.ProgressDlg progressDlg = new VProProgress.ProgressDlgClass();
				progressDlg.RunConvertImageJob((int) hParentWnd,
											   protectorAuto,
											   p2vSystemInfo,
											   closeOnDone,
											   closeOnSuccess, "");
			}
			catch(Exception ex) 
			{	
				Result res = new Result("ERR_PROGRESS_PERFORMANCE");
				VProUtils.ShowErrorMessage(hParentWnd, StringTable.GetString("TITLE_ERROR"), res, ex.Message, VProUtils.MessageFlags.Error);
			}

		}
		
		/// <summary>
		/// Runs an archive job for the volumes marked IncludeInVirtualDisk. volumeID is read from
		/// the first array element before filtering, so it comes from that element whether or not
		/// the element is included.
		/// </summary>
		public static void RunArchiveImageJobDlg(IntPtr hParentWnd, IProtectorAuto protectorAuto, P2vVolumeInfo[] aP2vVolumeInfos, bool closeOnDone, bool closeOnSuccess)	
		{
			try 
			{
				List<object> targetP2vVolumeInfos = new List<object>();

				VProProgress.ProgressDlg progressDlg = new VProProgress.ProgressDlgClass();

				string volumeID = aP2vVolumeInfos[0].VolumeID;

				//filter out any volumes that are excluded from Archiving: the user could have selected some from
				//the P2v volume selection dialog.
				foreach(P2vVolumeInfo vinfo in aP2vVolumeInfos)
				{
					if(vinfo.IncludeInVirtualDisk)
					{
						targetP2vVolumeInfos.Add(vinfo);
					}
				}

				progressDlg.RunArchiveImagesJob((int) hParentWnd,
												protectorAuto,
												targetP2vVolumeInfos.ToArray(),
												volumeID,
												closeOnDone,
												closeOnSuccess, "");
			}
			catch(Exception ex) 
			{	
				Result res = new Result("ERR_PROGRESS_PERFORMANCE");
				VProUtils.ShowErrorMessage(hParentWnd, StringTable.GetString("TITLE_ERROR"), res, ex.Message, VProUtils.MessageFlags.Error);
			}

		}
		
		/// <summary>
		/// Reduces a location string to the root that identifies its storage: the volume path for
		/// folders on fixed local drives, else Path.GetPathRoot, else the whole slash-terminated
		/// string. Example: 'D:\Backups' becomes 'D:\Backups\', and on a fixed drive
		/// GetVolumePathName gives 'D:\', or a mount-folder path when the folder sits on a mounted
		/// volume. '\\srv\share\dir' skips the volume lookup and gives '\\srv\share'. Null or empty
		/// input returns null.
		/// </summary>
		public static string GetBackupDrive(VProConnection vProConn, string sLocation)
		{
			string sDrive = null;
			if (sLocation != null && sLocation.Length > 0)
			{
				//Add a slash at the end of the path.
				sLocation = SlashAppend(sLocation);

				// UNC paths and locations starting with '[' skip the volume lookup and fall
				// through to the path-root step below.
				if (!sLocation.StartsWith(@"\\") &&
					!sLocation.StartsWith("[") &&
					DriveType.Fixed == ProtectorUtils.GetDriveType(vProConn, sLocation))
				{
					StringBuilder sb = new StringBuilder(1024);
					if (UnManagedMethods.GetVolumePathName(sLocation, sb, sb.Capacity))
					{
						sDrive = sb.ToString();
					}
				}

				if (sDrive == null)
				{
					string sPathRoot = Path.GetPathRoot(sLocation);
					if (String.IsNullOrEmpty(sPathRoot) && sLocation.Length > 2 && sLocation[1] == ':') sPathRoot = sLocation.Substring(0, 3); // Mono on Linux gives "X:\" no root
					if (sPathRoot != null)
					{ 		
						sDrive = sPathRoot;
					}
					else
					{
						sDrive = sLocation;
					}
				}
			}
			return sDrive;
		}

		/// <summary>
		/// Overload for location objects. OST locations return their display path as it is, folder
		/// locations with a non-empty path go through the string overload, and any other location,
		/// or an empty path, gives null.
		/// </summary>
		public static string GetBackupDrive(VProConnection vProConn, IImageLocation iLoc)
		{
			if (iLoc != null)
			{
				if (iLoc is IOstLocation)
				// Convert the OST Path into a real path
				{
					return VProUtils.GetLocationDisplayPath(iLoc);
				}	
				else if (iLoc is FolderLocation)
				{
					FolderLocation folderLocation = (FolderLocation)iLoc;
					if (folderLocation.Path != null && folderLocation.Path.Length > 0)
					{
						return GetBackupDrive(vProConn, folderLocation.Path);
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Merges one location and an optional job into alBackupLocations, using IsEqual to decide
		/// whether a location is already listed. A matching item gets the job appended. Otherwise a
		/// new item is created and bound to the first connection volume that IsEqual matches, or to
		/// no volume when none does. bDefault only affects newly created items.
		/// </summary>
		public static void AddBackupLocationToArray(VProConnection vProConn, ArrayList alBackupLocations, IImageLocation imageLocation, ImageJob ij, bool bDefault)
		{
			bool bFoundInArray = false;
			foreach (BackupLocationItem bli in alBackupLocations)
			{
				if (IsEqual(vProConn, bli.Location, imageLocation))
				{
					if(ij != null)
					{
						bli.alImageJobs.Add(ij);
					}
					bFoundInArray = true;
					break;
				}
			}

			if (!bFoundInArray)
			{
				bool bFoundInVolumes = false;
				if(vProConn.Volumes != null)
				{
					foreach (Volume vol in vProConn.Volumes)
					{
						if(IsEqual(vProConn, vol, imageLocation))
						{
							BackupLocationItem bli = new BackupLocationItem(vProConn, imageLocation, vol, bDefault);
							if(ij != null)
							{
								bli.alImageJobs.Add(ij);
							}
							alBackupLocations.Add(bli);
							bFoundInVolumes = true;
							break;
						}
					}
				}

				if (!bFoundInVolumes)
				{
					BackupLocationItem bli = new BackupLocationItem(vProConn, imageLocation, null, bDefault);
					if(ij != null)
					{
						bli.alImageJobs.Add(ij);
					}
					alBackupLocations.Add(bli);
				}
			}
		}
		
		/// <summary>
		/// Tests a volume against a location. An external location matches an external-drive volume
		/// by Guid. Every other pair is compared as strings, the volume's MountPoint against
		/// GetBackupDrive of the location, ignoring case. Example: MountPoint 'E:\' and a folder
		/// location 'E:\Images' both give 'E:\', so they match.
		/// </summary>
		private static bool IsEqual(VProConnection conn, VProObj.IVolume vol, VProObj.IImageLocation iImageLocation)
		{
			bool bRslt = false;
			if(iImageLocation is ExternalLocation && vol is IExternalDrive)
			{
				ExternalLocation external = iImageLocation as ExternalLocation;
				if(external != null)
				{
					IExternalDrive externalDrive = vol as IExternalDrive;
					IExternalDrive el = external as IExternalDrive;

					if(externalDrive != null && el != null && externalDrive.Guid == el.Guid)
					{
						bRslt = true;
					}
				}
			}
			else
			{
				string iDrive = vol.MountPoint;
				string location = UIMainUtils.GetBackupDrive(conn, iImageLocation);

				// String.Compare treats two nulls as equal, so a location that resolves to null
				// matches a volume whose MountPoint is null.
				if(String.Compare(iDrive, location, true) == 0)
				{
					bRslt = true;
				}
			}


			return bRslt;
		}

		/// <summary>
		/// Tests two locations against each other for de-duplication. When the first is an external
		/// location, the result is true only if both are external drives with the same Guid.
		/// Otherwise both are reduced with GetBackupDrive and compared ignoring case, so folders on
		/// the same drive, such as 'D:\A' and 'D:\B', count as one location.
		/// </summary>
		private static bool IsEqual(VProConnection conn, IImageLocation iImageLocation1, IImageLocation iImageLocation2)
		{
			bool bRslt = false;
			if(iImageLocation1 is ExternalLocation && iImageLocation1 is ExternalLocation)
			{

				ExternalLocation eloc1 = iImageLocation1 as ExternalLocation;
				ExternalLocation eloc2 = iImageLocation2 as ExternalLocation;
				if(eloc1 != null && eloc2 != null)
				{
					IExternalDrive el1 = eloc1 as IExternalDrive;
					IExternalDrive el2 = eloc2 as IExternalDrive;
					
					if(el1 != null && el2 != null && el1.Guid == el2.Guid)
					{
						bRslt = true;
					}
				}
			}
			else
			{

				string iDrive = UIMainUtils.GetBackupDrive(conn, iImageLocation1);
				string location = UIMainUtils.GetBackupDrive(conn, iImageLocation2);
			
				if(String.Compare(iDrive, location, true) == 0)
				{
					bRslt = true;
				}
			}

			return bRslt;
		}

		/// <summary>
		/// Shows the over-quota dialogs, then the location contents dialog. A null list is first
		/// computed with GetLocationsOverSizeQuota. One item opens the single-location removal
		/// dialog, several open the multi-location dialog, and none opens neither.
		/// DlgBackupLocationContents for sDrive opens after that whenever no exception came first.
		/// Without a parent form, each dialog is centred on screen and gets a taskbar button
		/// because it has no owner.
		/// </summary>
		public static void EnforceSizeQuotas(Form parentWindow, VProConnection vProConn, ArrayList alOverTheLimitItems, string sDrive)
		{
			if(alOverTheLimitItems == null)
			{
				alOverTheLimitItems = GetLocationsOverSizeQuota(vProConn);
			}

			try
			{
				if(alOverTheLimitItems != null && alOverTheLimitItems.Count == 1)
				{
					DlgOverQuotaRemovePoints dlgRemove = new DlgOverQuotaRemovePoints(vProConn, alOverTheLimitItems[0] as BackupLocationItem);
					if(parentWindow == null)
					{
						dlgRemove.StartPosition = FormStartPosition.CenterScreen;
						dlgRemove.ShowInTaskbar = true;
					}
					dlgRemove.ShowDialog(parentWindow);
				}
				else if(alOverTheLimitItems != null && alOverTheLimitItems.Count > 1)
				{
					DlgMultipleOverQuota dlgMultiRemove = new DlgMultipleOverQuota(vProConn, alOverTheLimitItems);
					if(parentWindow == null)
					{
						dlgMultiRemove.StartPosition = FormStartPosition.CenterScreen;
						dlgMultiRemove.ShowInTaskbar = true;
					}
					dlgMultiRemove.ShowDialog(parentWindow);
				}

				DlgBackupLocationContents dlgDeletePoints = new DlgBackupLocationContents(vProConn, sDrive);
				if(parentWindow == null)
				{
					dlgDeletePoints.StartPosition = FormStartPosition.CenterScreen;
					dlgDeletePoints.ShowInTaskbar = true;
				}
				dlgDeletePoints.ShowDialog(parentWindow);
			}
			catch (Exception exc)
			{
				Result result = new Result("ERR_READING_STORAGE_LOCATIONS");
				IntPtr hParentWnd = IntPtr.Zero;
				if (parentWindow != null)
				{
					hParentWnd = parentWindow.Handle;
				}
				
				VProUtils.ShowErrorMessage(hParentWnd, StringTable.GetString("TITLE_ERROR"), result, exc.Message, VProUtils.MessageFlags.Error);
			}
		}
		
		/// <summary>
		///	Returns the Array List of Backup Drive <Exceeded Allowed Size Quota>
		/// </summary>
		public static ArrayList GetLocationsOverSizeQuota(VProConnection vProConn)
		{
			// Returns null when the connection has no location items; otherwise returns a list,
			// possibly empty, of the items that are over quota. Only items that support size
			// quotas, are not CDs and report a nonzero drive size are checked, which also keeps
			// the free-space ratio below from dividing by zero. An exception is shown in a message
			// box, and the items collected so far are returned.
			ArrayList alOverTheLimitItems = null;
			try
			{
				ArrayList alBackupLocationItems = vProConn.BackupLocationItems;
				if(alBackupLocationItems == null || alBackupLocationItems.Count == 0)
				{
					return alOverTheLimitItems;
				}
				
				alOverTheLimitItems = new ArrayList();
				foreach(BackupLocationItem bli in alBackupLocationItems)
				{
					if(bli.bSupportsSizeQuota && !bli.IsDriveCD && (bli.uSizeOfDrive > 0))
					{
						ulong uSizeOfDrive = bli.uSizeOfDrive;
						ulong uSizeOfFreeSpace = bli.uSizeOfFreeSpace;
						ulong uSizeOfDriveQuota = 0;
						
						ulong uSizeQuotaMB = bli.uSizeQuotaMB;
						// Effective quota in bytes: the whole drive when no quota is set (under 1
						// MB) or when the quota is larger than the drive. Example: a 100000 MB
						// quota on a 500 GB drive gives 100000 × 1,048,576 = 104,857,600,000
						// bytes; a 200000 MB quota on a 100 GB (102400 MB) drive gives the drive
						// size.
						if(uSizeQuotaMB < 1 || ((decimal)uSizeOfDrive/MB_SIZE) < uSizeQuotaMB)
						{
							uSizeOfDriveQuota = uSizeOfDrive;
						}
						else
						{
							uSizeOfDriveQuota = (ulong)((decimal)uSizeQuotaMB * MB_SIZE);
						}

						// Items whose total backup size equals their file-and-folder backup size,
						// including both being zero, are not flagged. Only locations that hold
						// other backups are tested against the quota and the free-space floor.
						if(bli.uSizeOfBackups != bli.uSizeOfFileFolderBackups)
						{
							if(bli.uSizeOfBackups > uSizeOfDriveQuota)
							{
								alOverTheLimitItems.Add(bli);
							}
							else if(((decimal)uSizeOfFreeSpace / (decimal)uSizeOfDrive) <= (decimal)0.1)
							{
								// Checks whether free space on the drive is less than 10% , if so drive is marked as
								// it has exceeded its size quota.
								alOverTheLimitItems.Add(bli);
							}	
						}
					}
				}
			}
			catch(Exception exc)
			{
				Result result = new Result("ERR_READING_STORAGE_LOCATIONS");
				VProUtils.ShowErrorMessage(IntPtr.Zero, StringTable.GetString("TITLE_ERROR"), result, exc.Message, VProUtils.MessageFlags.Error);
			}
			return alOverTheLimitItems;	
		}

		/// <summary>
		/// Lists the connection's jobs whose backup location resolves to the same drive as
		/// sLocation, compared ignoring case. ProtectorUtils.GetLocationType first classifies
		/// sLocation and may rewrite it through ref. When no type is found, the shared
		/// s_FolderLocTemplate is used and its Path is set here. Empty input, a null connection or
		/// no jobs give an empty list. An exception during the scan shows a generic alert and
		/// returns the matches found so far.
		/// </summary>
		public static ArrayList GetMatchingImageJobsBackupDrive(VProConnection vProConn, string sLocation)
		{
			ArrayList alMatchingImageJobs = new ArrayList();
			if (String.IsNullOrEmpty(sLocation) || vProConn == null || vProConn.Jobs == null)
			{
				return alMatchingImageJobs;
			}

			VProObj.FolderLocation folderLocation = ProtectorUtils.GetLocationType(vProConn, ref sLocation);
			if(folderLocation == null)
			{
				folderLocation = ProtectorUtils.s_FolderLocTemplate;
			}
		
			if(folderLocation is IOstLocation)
			{
				VProUtils.ParseOpenStoragePath(sLocation, folderLocation as IOstLocation);
			}
			else
			{
				folderLocation.Path = sLocation;
			}
		
			string sDrive = GetBackupDrive(vProConn, (IImageLocation)folderLocation);			
			try
			{				
				foreach (ImageJob ij in vProConn.Jobs)
				{
					IImageLocation iLoc = ProtectorUtils.GetBackupLocationObject(ij);
					string sBackupDrive = GetBackupDrive(vProConn, iLoc);
					if (sBackupDrive != null && sBackupDrive.Length > 0 && sDrive.Equals(sBackupDrive, StringComparison.CurrentCultureIgnoreCase))
					{
						alMatchingImageJobs.Add(ij);
					}
				}
			}
			catch(Exception exc)
			{
				AlertDialog.Show(StringTable.Format("UIM_ERR_GENERIC", exc.Message), StringTable.GetString("TITLE_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return alMatchingImageJobs;
		}
		
		/// <summary>
		/// Appends ij unless a job with the same ID is already in alJobs; a null ij is ignored.
		/// bFound stays true only while no job with that ID has been seen.
		/// </summary>
		public static void addJobToList(ImageJob ij, ArrayList alJobs)
		{
			if(ij != null)
			{
				bool bFound = true;
				foreach(ImageJob imghJob in alJobs)
				{
					if(imghJob.ID == ij.ID)
					{
						bFound = false;
						break;
					}
				}
				if(bFound == true)
				{
					alJobs.Add(ij);
				}
			}
		}
	

		/// <summary>
		/// Returns true as soon as any checked job is file-based, or any of its volumes holds an
		/// image whose JobID equals the job's ID. Volumes that the connection cannot resolve are
		/// skipped. An empty list gives false, and a read error shows a message and gives false.
		/// </summary>
		public static bool IsRecoveryPointsAvailable(ArrayList aJobs, VProConnection conn)
		{
			try
			{
				foreach(ImageJobCheckedItem ici in aJobs)
				{
				
					IImageJob ij = ici.ImageJob;
					if(ij.Type == eIMAGE_TYPE.IMAGE_FILE_BASE)
					{	
						return true;
					}

					object[] volIds = (object[])ij.Volumes;
					foreach(string volId in volIds)
					{
						Volume vol = conn.GetVolume(volId);
						if(vol != null)
						{
							object[] images = (object[])vol.Images;
							foreach(VProObj.IImage img in images)
							{
								if(img.JobID == ij.ID)
								{
									return true;
								}
							}
						}
					}
				}
			}
			catch(Exception exc)
			{
				Result result = new Result("ERR_READING_STORAGE_LOCATIONS");
				VProUtils.ShowErrorMessage(IntPtr.Zero, StringTable.GetString("TITLE_ERROR"), result, exc.Message, VProUtils.MessageFlags.Error);
			}
			return false;
		}

		/// <summary>
		/// Returns the display name for sJobID. A repeated request for the same ID is answered from
		/// the one-entry cache without asking the protector. A miss is cached too: the ID is stored
		/// with a null name, so asking again returns null until a different ID is requested.
		/// Example: asking A then A queries once; asking A, B, A queries three times.
		/// </summary>
		public static string GetCachedJobName(IProtectorAuto sProtector, string sJobID)
		{
			if (sJobID == null)
			{
				return null;
			}

			if (m_sCachedJobID != null && m_sCachedJobID.Equals(sJobID))
			{
				return m_sCachedJobName;
			}

			IImageJob ij = (IImageJob)sProtector.ImageJob[sJobID];
			if (ij != null)
			{
				m_sCachedJobName = ij.DisplayName;
				m_sCachedJobID = sJobID;
				return m_sCachedJobName;
			}

			m_sCachedJobName = null;
			m_sCachedJobID = sJobID;
			return m_sCachedJobName;
		}

		/// <summary>
		/// Assumes that the passed ImageJob is a copy of another, so resets the passed job's ID to a new guid.
		/// </summary>
		/// <param name="ij"></param>
		/// <returns></returns>
		public static IImageJob5 CopyImageJob(IImageJob5 ij)
		{
			IImageJob5 ret = (IImageJob5)ij.Copy();
			ret.ID = System.Guid.NewGuid().ToString();
			return ret;
		}
		
		#region ValidateImageLocation
		/// <summary>
		/// Convenience overloads. They supply bCanceled = false and bShowMessage = true, and report
		/// true when GetImageForFile opens an image. The password and location arguments pass
		/// through by reference, so a password typed into the prompt comes back to the caller.
		/// </summary>
		public static bool ValidateImageLocationFile(IWin32Window owner,
													 IProtectorAuto protector,
													 string ID,
													 ref string encryptedPassword,
													 ref string password,
													 ref IImageLocation imageLocation,
													 string titleText)
		{
			bool bCanceled = false;
			return ValidateImageLocationFile(owner, protector, ID, ref encryptedPassword, ref password, ref imageLocation, titleText, ref bCanceled);
		}
		
		public static bool ValidateImageLocationFile(IWin32Window owner,
			IProtectorAuto protector,
			string ID,
			ref string encryptedPassword,
			ref string password,
			ref IImageLocation imageLocation,
			string titleText,
			ref bool bCanceled)
		{
			return ValidateImageLocationFile(owner, protector, ID, ref encryptedPassword, ref password, ref imageLocation, titleText, ref bCanceled, true);
		}
		
		public static bool ValidateImageLocationFile(IWin32Window owner,
													 IProtectorAuto protector,
													 string ID,
													 ref string encryptedPassword,
													 ref string password,
													 ref IImageLocation imageLocation,
													 string titleText,
													 ref bool bCanceled,
													 bool bShowMessage)
		{
			// protector must also implement IProtectorAuto4; otherwise this cast throws outside
			// any handler in this method.
			Image image = GetImageForFile(owner, (IProtectorAuto4)protector, ID, ref encryptedPassword, ref password, ref imageLocation, titleText, ref bCanceled, bShowMessage);
			if(image == null)
			{
				return false;
			}
			return true;
		}
		#endregion

		/// <summary>
		/// Returns false in case of error.
		/// If the folder does not exist then returns bCreateFolder == false.
		/// If the folder does not exist and bCreateFolder == true is passed we don't ask the user to create.
		/// </summary>
		public static bool ValidateBackupDestination(VProConnection vProConn, Form parentForm, ImageJob ij)
		{
			bool bCreateFolder = false;
			return ValidateBackupDestination(vProConn, parentForm, ij, ref bCreateFolder);
		}
		
		public static bool ValidateBackupDestination(VProConnection vProConn, Form parentForm, ImageJob ij, ref bool bCreateFolder)
		{
			return ValidateBackupDestination(vProConn, parentForm, ij, ref bCreateFolder, null, true);	
		}
		
		public static bool ValidateBackupDestination(VProConnection vProConn,
													 Form parentForm,
													 ImageJob ij,
													 ref bool bCreateFolder,
													 string sDefaultFolder,
													 bool bCheckSize)
		{
			return ValidateBackupDestination(vProConn,
											 parentForm,
											 ij,
											 ref bCreateFolder,
											 sDefaultFolder,
											 bCheckSize,
											 false);
		}

		/// <summary>
		/// Validates the destination of every volume in ij through ProtectorUtils.ValidateLocation
		/// and stops at the first failure. Only jobs whose first volume's location is a
		/// FolderLocation are checked; a job with no volume list, or with another location type,
		/// passes as true. A null job or connection gives false, and an exception is shown as an
		/// error and gives false.
		/// </summary>
		public static bool ValidateBackupDestination(VProConnection vProConn,
													 Form parentForm,
													 ImageJob ij,
													 ref bool bCreateFolder,
													 string sDefaultFolder,
													 bool bCheckSize,
													 bool bIgnoreCredentialsErrors)
		{			
			if (ij == null || vProConn == null)
			{
				return false;
			}
	
			try
			{
				object[] volIds = (object[])ij.Volumes;

				LocationConstraints lc = new LocationConstraintsClass();
				if (volIds != null)
				{
					IImageLocation iLoc = ij.get_Location((string)volIds[0]);
					if (iLoc is FolderLocation)
					{
						foreach (string id in volIds)
						{
							Volume vol = vProConn.GetVolume(id);
							// RequiredSizeMB accumulates the used space of all source volumes.
							// Example: a 100000 MB volume with 40000 MB free and a 50000 MB volume
							// with 10000 MB free add 60000 + 40000 = 100000 MB.
							if (bCheckSize)
							{
								lc.RequiredSizeMB += vol.SizeMB - vol.FreeSpaceMB;
							}
						}

						// The context is chosen once, from bCreateFolder as it was passed in.
						// Changes that ValidateLocation makes to bCreateFolder inside the loop do
						// not alter it.
						if (bCreateFolder)
						{
							lc.Context = eLOCATION_CONTEXT.eLOCATION_CONTEXT_CREATE;
						}
						else
						{
							lc.Context = eLOCATION_CONTEXT.eLOCATION_CONTEXT_WRITE;
						}
					
						// Second pass, one volume at a time: the filename and location come from
						// that volume's entry, while the constraints object and its accumulated
						// size are shared by all volumes.
						foreach (string id in volIds)
						{
							// Set the Force Create Flag to  false
							bool bForceCreateFlag = false;

							if(iLoc is ExternalLocation) //if it is a External Drive don't add sub-directories
							{
								lc.Filename = ij.get_DisplayFilename(id);
							}
							else
							{
								lc.Filename = ij.get_Filename(id);
							}

							bool bRet = ProtectorUtils.ValidateLocation(vProConn,
																		parentForm,
																		(FolderLocation)ij.get_Location(id),
																		lc,
																		ref bCreateFolder,
																		sDefaultFolder,
																		null,
																		false,
																		bIgnoreCredentialsErrors,
																        ref bForceCreateFlag);

							if (bRet == false)
							{
								return false;
							}
						}
					}
				}

			}
			catch (Exception e)
			{
				Result res = new Result("ERR_VALIDATING_DESTINATION");
				VProUtils.ShowErrorMessage(parentForm.Handle, parentForm.Text, res, e.Message, VProUtils.MessageFlags.Error);
				return false;
			}
			
			return true;
		}
		
		/// <summary>
		/// Overload that drops the error code.
		/// </summary>
		public static Image GetImageForFile(IWin32Window owner,
											IProtectorAuto4 protector4,
											string ID,
											ref string encryptedPassword,
											ref string password,
											ref IImageLocation imageLocation,
											string titleText,
											ref bool bCanceled,
											bool bShowMessage)
		{
			uint dwErrorCode = 0;
			return GetImageForFile(owner, protector4, ID, ref encryptedPassword, ref password, ref imageLocation, titleText, ref bCanceled, bShowMessage, out dwErrorCode);
		}

		/// <summary>
		/// Opens the image file at imageLocation for reading and returns it, or null. The loop
		/// retries after each password prompt until the open succeeds, the user cancels (bCanceled
		/// is set), or another error ends it. After a success, encryptedPassword receives the
		/// constraints object's encrypted password, so later calls can skip the prompt. With
		/// bShowMessage false, the first COM error returns null, puts its code in dwErrorCode and
		/// shows nothing. FTP locations and a null protector return null without trying.
		/// </summary>
		public static Image GetImageForFile(IWin32Window owner,
											IProtectorAuto4 protector4,
											string ID,
											ref string encryptedPassword,
											ref string password,
											ref IImageLocation imageLocation,
											string titleText,
											ref bool bCanceled,
											bool bShowMessage,
											out uint dwErrorCode)
		{
			dwErrorCode = 0;
			Image image = null;
			try
			{
				if (protector4 == null)
				{
					return image;
				}

				if(imageLocation is IFtpLocation)
				{
					return image;
				}

				LocationConstraints lc = new LocationConstraintsClass();
				lc.Context = eLOCATION_CONTEXT.eLOCATION_CONTEXT_READ;
				bool bSuccess = false;
				while (!bSuccess) 
				{
					try
					{
						// The ID and password are applied again on every pass, so a password
						// entered in the prompt takes effect on the retry.
						lc.ID = ID;
						lc.Password = password;
						if (encryptedPassword != null && encryptedPassword.Length > 0)
						{
							lc.EncryptedPassword = encryptedPassword;
						}

						string filename = null;
					    if(imageLocation is ExternalLocation) //if it is a External Drive don't add sub-directories
						{
							filename = imageLocation.DisplayFilename;
						}
						else
						{
 							filename = imageLocation.NextFilename;
						}
						
						// Falls back to the display filename when NextFilename is empty.
						if (filename != null && filename.Length > 0)
						{
							lc.Filename = filename;
						}
						else
						{
							lc.Filename = imageLocation.DisplayFilename;
						}
						
						image = (Image)protector4.get_ImageForFile(imageLocation, lc);
						encryptedPassword = lc.EncryptedPassword;
						bSuccess = true;
					}
					catch (System.Runtime.InteropServices.COMException comEx)
					{
						dwErrorCode = (uint)comEx.ErrorCode;
						
						if (bShowMessage == false)
						{
							return image;
						}
						
						switch ((uint)comEx.ErrorCode)
						{
							// Error code that this method answers with the password dialog. The
							// dialog is marked as a retry when an encrypted password was already
							// set, and the loop then tries again with the new password.
							case 0x80071772:
								
								DlgImgPassword password_dialog = new DlgImgPassword();
								password_dialog.Text = titleText;
								password_dialog.ImageName = lc.Filename;

								if ((lc.EncryptedPassword != null) && (lc.EncryptedPassword.Length > 0)) 
								{
									password_dialog.InvalidPassword = true;
								}
								
								if (DialogResult.Cancel == password_dialog.ShowDialog(owner)) 
								{
									bCanceled = true;
									return image;
								}

								lc.Password = password_dialog.Password;
								encryptedPassword = lc.EncryptedPassword;
								password = password_dialog.Password;

								break;

							// Error code handled as a missing location: an error naming the
							// display filename is shown, and null is returned without a retry.
							case 0xE7D1000E: 

								Result result = new Result("ERR_IMAGE_LOCATION_NOT_FOUND", imageLocation.DisplayFilename);
								VProUtils.ShowErrorMessage(owner.Handle,
														   titleText,
														   result,
														   comEx.Message,
														   VProUtils.MessageFlags.Error);
								return image;
							// Any other COM error is rethrown and caught by the general handler
							// below, which shows ERR_VALIDATE_IMAGE_LOCATION when messages are
							// enabled.
							default:
								throw comEx;
						}
					}
				} // while (bSuccess == false)
			}
			catch(System.UnauthorizedAccessException unAuthExc)
			{
				if(bShowMessage)
				{
					Result result = new Result("MSG_NO_PERMISSIONS");
					VProUtils.ShowErrorMessage(owner.Handle,
											   titleText,
											   result,
											   unAuthExc.Message,
											   VProUtils.MessageFlags.Error);
				}
				return image;
			}
			catch (Exception exc)
			{
				if(bShowMessage)
				{
					Result resultGeneral = new Result("ERR_VALIDATE_IMAGE_LOCATION", VProUtils.GetLocationDisplayFilename(imageLocation));
					VProUtils.ShowErrorMessage(owner.Handle,
											   titleText,
											   resultGeneral,
											   exc.Message,
											   VProUtils.MessageFlags.Error);
				}
				return image;
			}
			return image;		
		}

		/// <summary>
		/// Merges a date-ordered run of incremental images into one consolidated image. The first
		/// and last entries become BeginImage and EndImage. The last image's location is opened
		/// through ValidateImageLocationFile, which may prompt for the password and supplies the
		/// encrypted password stored on the job. Fewer than two incrementals, a failed open or a
		/// cancel return without running anything.
		/// </summary>
		public static void ConsolidateIncrementals(IProtectorAuto sProtectorAuto,
												   Form owner,
												   ArrayList alIncrementals,
												   Volume volume,
												   ref string password,
												   ref bool bCanceled)
		{																								
			//Note: alIncrementals will have the incrementals in the order of dates
			if (alIncrementals == null || alIncrementals.Count < 2)
			{
				return;
			}

			//Start Condensing the Incrementals.

			ConsolidateJob job = new ConsolidateJobClass();
			Object[] images =  alIncrementals.ToArray();
			Image beginImage = (Image)images[0];
			Image endImage = (Image)images[images.Length - 1];
            string encryptedPassword = "";
			IImageLocation imageLocation = endImage.Location;
			
			bool bSuccess = ValidateImageLocationFile((IWin32Window)owner, sProtectorAuto, job.ID, ref encryptedPassword, ref password, ref imageLocation, owner.Text, ref bCanceled);
			
			if (!bSuccess || bCanceled)
				return;

			job.Volume = volume.ID;
			job.BeginImage = beginImage.ID;
			job.EndImage = endImage.ID;
			job.EncryptedPassword = encryptedPassword;
			job.Reason = eIMAGE_REASON.REASON_USER;

			ProtectorUtils.RunJobDlg(owner.Handle, sProtectorAuto, job, eIMAGE_TYPE.IMAGE_CONSOLIDATED, false, false);
		}

		#region GetShortString
		/// <summary>
		/// Shows one decimal place by default.
		/// </summary>
		public static string GetSizeString(ulong ulSize)
		{
			return GetSizeString(ulSize, 1);
		}
		
		/// <summary>
		/// Formats a byte count in the largest unit it reaches, adding a fixed amount before
		/// dividing. Example: 1,610,612,736 bytes reaches the GB branch; adding 5,368,709 gives
		/// 1,615,981,445, and dividing by 1,073,741,824 gives about 1.505, which is formatted with
		/// one decimal in the current culture and placed into LABEL_VAC_GB. Exactly 1024 bytes
		/// falls to the bytes branch, because the KB branch needs more than 1024.
		/// </summary>
		public static string GetSizeString(ulong ulSize, int iDecimalDigits)
		{
			if (ulSize >= (ulong)TB_SIZE)
			{
				// round up
				ulSize = ulSize + 5497558138;
				// The current culture's format is cloned because NumberFormatInfo.CurrentInfo is
				// read-only and cannot take a new NumberDecimalDigits.
				NumberFormatInfo nfi = (NumberFormatInfo)NumberFormatInfo.CurrentInfo.Clone();
				nfi.NumberDecimalDigits = iDecimalDigits;
				
				return StringTable.Format("LABEL_VAC_TB",((float)ulSize/(float)TB_SIZE).ToString("n", nfi));
			}
			else if (ulSize >= (ulong)GB_SIZE)
			{
				// round up
				ulSize = ulSize + 5368709;
				NumberFormatInfo nfi = (NumberFormatInfo)NumberFormatInfo.CurrentInfo.Clone();
				nfi.NumberDecimalDigits = iDecimalDigits;
				
				return StringTable.Format("LABEL_VAC_GB",((float)ulSize/(float)GB_SIZE).ToString("n", nfi));
			}
			else if(ulSize >= (ulong)MB_SIZE && ulSize < (ulong)GB_SIZE)
			{
				NumberFormatInfo nfi = (NumberFormatInfo)NumberFormatInfo.CurrentInfo.Clone();
				nfi.NumberDecimalDigits = iDecimalDigits;

				//this is to round everything up while it is still in the same unit format
				ulSize = ulSize + 5242;

				return StringTable.Format("SIZE_MB",((float)ulSize/(float)MB_SIZE).ToString("n", nfi));
			}
			else if (ulSize > (ulong)KB_SIZE && ulSize < (ulong)MB_SIZE)
			{
				NumberFormatInfo nfi = (NumberFormatInfo)NumberFormatInfo.CurrentInfo.Clone();
				nfi.NumberDecimalDigits = iDecimalDigits;

				//this is to round everything up while it is still in the same unit format
				ulSize = ulSize + 5;

				return StringTable.Format("LABEL_VAC_KB",((float)ulSize/(float)KB_SIZE).ToString("n", nfi));
			}
			else
			{
				// Bytes are shown as whole numbers with group separators, whatever iDecimalDigits
				// is.
				NumberFormatInfo nfi = (NumberFormatInfo)NumberFormatInfo.CurrentInfo.Clone();
				nfi.NumberDecimalDigits = 0;
				
				return StringTable.Format("LABEL_VAC_BYTES",ulSize.ToString("n", nfi));
			}
			
		}

		/// <summary>
		/// Derives a short caption from a longer one: the word that carries the '&amp;' mnemonic,
		/// with its first letter capitalised and '...' appended. Example: in 'Run &amp;backup now'
		/// the '&amp;' is at index 4; the space at 3 puts the word start at 4, the space at 11 ends
		/// it, giving '&amp;backup' and then '&amp;Backup...'. Text with no space comes back
		/// unchanged, and text with spaces but no '&amp;' returns its first word without '...'.
		/// </summary>
		public static string GetShortText(string sText)
		{
			if (sText == null || sText.Length == 0)
			{
				return sText;
			}

			if (sText.IndexOf(" ") == -1)
			{
				return sText;
			}

			int iAmpLoc = sText.IndexOf("&");
			if (iAmpLoc == -1)
			{
				// There is no mnemonic character. 
				// Just return the first word.
				return sText.Substring(0, sText.IndexOf(" "));
			}

			// Get the word in the operation with the & operator in it.
			int iIndex = 0;
			// Moves iIndex to the character after the last space before the '&', which is where
			// the mnemonic's word starts.
			do
			{
				int iStep = sText.IndexOf(" ", iIndex + 1);
				if (iStep == -1 || iStep >= iAmpLoc)
				{
					break;
				}
				iIndex = iStep + 1;
			}
			while (iIndex < iAmpLoc);
			int iSpaceLoc = 0;
			iSpaceLoc = sText.IndexOf(" ", iAmpLoc);
			string sMenuName = "";
			if (iSpaceLoc == -1)
			{
				sMenuName = sText.Substring(iIndex);
			}
			else
			{
				sMenuName = sText.Substring(iIndex, iSpaceLoc - iIndex);
			}
			// Now convert it to upper case.
			if (sMenuName.Length > 2)
			{
				// Words of two characters or fewer keep their case. Longer ones get the first
				// letter after any leading '&' upper-cased.
				if (sMenuName.StartsWith("&"))
				{
					string s = sMenuName.Substring(1, 1).ToUpper();
					sMenuName = "&" + s + sMenuName.Substring(2);
				}
				else
				{
					string s = sMenuName.Substring(0, 1).ToUpper();
					sMenuName = s + sMenuName.Substring(1);
				}

			}
			if (!sMenuName.EndsWith("..."))
			{
				sMenuName += "...";
			}
			return sMenuName;
		}

		//truncates file name if label+filename is longer than 36+24 chars
		public static string GetShortString(string sLableName, string sFileName)
		{
			// Both arguments must be non-null, because Length is read directly. An empty label or
			// file name skips truncation.
			if (sLableName.Length == 0 || sFileName.Length == 0)
			{
				return sLableName + sFileName;
			}

			//if the label + filename is longer than 36+24
			if (((sLableName.Length) + (sFileName.Length)) > 60)
			{

				// Keeps the first 17 and the last fileLen characters of the file name with '...'
				// between them, which brings label plus file name to 60. Example: a 30-character
				// label and a 40-character file name total 70; fileLen = 60 - 30 - 20 = 10, giving
				// 17 + 3 + 10 = 30 file characters and 60 in all.
				int fileLen = 60 - (sLableName.Length) - 20;

				sFileName = sFileName.Substring(0, 17) + "..." + sFileName.Substring(sFileName.Length - (fileLen), fileLen);
			}

			return (sLableName + sFileName);
		}
		#endregion
		
		/// <summary>
		/// Reads the product name from the AssemblyProduct attribute of the assembly that contains
		/// this class and trims it. The attribute must be present, or attributes[0] throws.
		/// </summary>
		public static string GetProductName()
		{
			Assembly execAssembly = Assembly.GetExecutingAssembly();
			object [] attributes = execAssembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
			string sProductName = ((AssemblyProductAttribute)attributes[0]).Product;
			if (sProductName != null && sProductName.Length > 0)
			{
				sProductName = sProductName.Trim();
			}
			return sProductName;
		}

		/// <summary>
		/// Need to double up on the '&'s or they just disappear.
		/// </summary>
		public static string GetProductNameForControls()
		{
			string sProductName = GetProductName();
			return sProductName.Replace("&", "&&");
		}

		/// <summary>
		/// Does the same '&amp;' doubling as GetProductNameForControls, on a name the caller
		/// supplies.
		/// </summary>
		public static string GetProductNameForAboutBox(string sProductName)
		{
			return sProductName.Replace("&", "&&");
		}
		
		/// <summary>
		/// Adds or removes the push-button monitor on iJob by rebuilding its EventMonitors array.
		/// Adding when one already exists returns without writing anything. Removing drops every
		/// push-button monitor and keeps the others in their order. A job with no monitors ends up
		/// with only the new push-button monitor, or with an empty array. Errors are shown in a
		/// message box.
		/// </summary>
		public static void AddRemovePushButtonEventMonitor(ref ImageJob iJob,
															   bool bPushButton)
		{	
			try
			{
				object[] eventMonitors = (object[])iJob.EventMonitors;

				ArrayList alNewMonitors = new ArrayList();

				// First copy over existing event monitors except
				// for the PushButtonEventMonitor
				if(eventMonitors != null)
				foreach(EventMonitors.IEventMonitor mon in eventMonitors)
				{
					if(mon is EventMonitors.PushButtonBackupMonitor && bPushButton == true)
					{
						// The job already has a push button monitor.
						return;
					}
					if(mon is EventMonitors.PushButtonBackupMonitor && bPushButton == false)
					{
						continue;
					}

					alNewMonitors.Add(mon);
				}
				
				if(bPushButton == true)
				{
					EventMonitors.PushButtonBackupMonitor pushButtonMonitor = new EventMonitors.PushButtonBackupMonitorClass();
					alNewMonitors.Add(pushButtonMonitor);
				}

				iJob.EventMonitors = alNewMonitors.ToArray();
			}
			catch(Exception ex)
			{
				Result res = new Result("ERR_UPDATE_PUSH_BUTTON_EVENT");
				VProUtils.ShowErrorMessage(IntPtr.Zero, StringTable.GetString("TITLE_ERROR"), res, ex.Message, VProUtils.MessageFlags.Error);
			}
		}

		/// <summary>
		/// Returns whether the console may control the agent. An expired license fails, unless
		/// bShowMessage allows an activation prompt and the license wizard then succeeds; in that
		/// case the license menu is refreshed and true is returned. With a valid license and
		/// bDenied false, the agent's access level is checked. UnauthorizedAccessException gives
		/// false, with a message when bShowMessage is set; any other exception gives true.
		/// </summary>
		public static bool CheckControlAccess(VProConnection conn,
													 Form parentForm,
													 bool bDenied,
													 bool bShowMessage)
		{
			try
			{
				IProtectorAuto protectorAuto = conn.Protector;
				// Prefer the extended license information when available.
				AgentLicense license = null;
				try
				{
					// Falls back to the plain License property when the agent does not expose
					// IProtectorAuto2 or LicenseEx fails.
					IProtectorAuto2 protectorAuto2 = (IProtectorAuto2)protectorAuto;
					license = (AgentLicense)protectorAuto2.get_LicenseEx(null, null);
				}	
				catch
				{
					license = (AgentLicense)protectorAuto.License;
				}

				if (license.Expired == true)
				{
					if (bShowMessage ==  true)
					{
						AgentInfo info = (AgentInfo)protectorAuto.About;
						string sMessage = StringTable.Format("PRODUCT_EXPIRED_MESSAGE", info.ProductName);
						sMessage += "\n";
						sMessage += "\n";
						sMessage += StringTable.GetString("MSG_WOULD_YOU_ACTIVATE_NOW");
						

						string sTitle = null;
						if (parentForm == null)
						{
							sTitle = StringTable.GetString("TITLE_ERROR");
						}
						else
						{
							sTitle = parentForm.Text;
						}

						DialogResult resultActivate = AlertDialog.Show(parentForm, sMessage, sTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

						if (resultActivate == DialogResult.Yes)
						{
							WizardInstallLicense wizardInstallLicense = new WizardInstallLicense(conn);
							wizardInstallLicense.ShowDialog(parentForm);
							if (wizardInstallLicense.LicenseSuccess)
							{
								VProUtils.RefreshConsoleLicenseMenu(parentForm);
								return true;
							}
						}
					}
					return false;
				}

				//Check for Denied Control Access
				if (bDenied == true)
				{
					// With bDenied set, the access-level check is skipped and only About is read.
					AgentInfo info = (AgentInfo)protectorAuto.About;
				}
				else
				{
					IProtectorAuto2 protectorAuto2WithAccess = protectorAuto as IProtectorAuto2;
					if(protectorAuto2WithAccess != null)
					{
						// Log access only if we are not already denied or license expired.
						protectorAuto2WithAccess.CheckAccessLevel(false);
					}
				}
				return true;
			}
			catch (UnauthorizedAccessException unAuthExc)
			{
				if (bShowMessage == false)
				{
					return false;
				}
				
				if (parentForm == null)
				{
					Result result = new Result("MSG_NO_PERMISSIONS");
					VProUtils.ShowErrorMessage((IntPtr)0,
											   StringTable.GetString("TITLE_ERROR"),
											   result,
											   unAuthExc.Message,
											   VProUtils.MessageFlags.Error);
				}
				else
				{
					Result result = new Result("MSG_NO_PERMISSIONS");
					VProUtils.ShowErrorMessage(parentForm.Handle,
											   parentForm.Text,
											   result,
											   unAuthExc.Message,
											   VProUtils.MessageFlags.Error);
				}

				return false;
			}
			catch
			{
				// This SmartProtector does not have license access information.
				// Assume that this SmartProtector is licensed and is totally fine.
				return true;

			}
		}

		/// <summary>
		/// The shorter overloads fill in bShowMessage = true, then bDenied = false, then a null
		/// parent form.
		/// </summary>
		public static bool CheckControlAccess(VProConnection conn, Form parentForm, bool bDenied)
		{
			return CheckControlAccess(conn, parentForm, bDenied, true);
		}

		public static bool CheckControlAccess(VProConnection conn, Form parentForm)
		{
			return CheckControlAccess(conn, parentForm, false, true);
		}

		public static bool CheckControlAccess(VProConnection conn)
		{
			return CheckControlAccess(conn, null);
		}
		
		public static string GetFFHDestination(string sffbDestination)
		{
			string directoryName = "";

			try
			{
				//Returns file path selected by user
				directoryName = sffbDestination;

				bool startHttpFile = directoryName.StartsWith("file:///");

				if(!startHttpFile)
				{
					int tempIndex = directoryName.IndexOf("file://");
				
					if(tempIndex != -1)
					{
						directoryName = directoryName.Substring(tempIndex + 5);
					}

					directoryName = directoryName.Replace('/', '\\');
				}
				else
				{
					int tempIndex = directoryName.IndexOf("file:///");
				
					if(tempIndex != -1)
					{
						directoryName = directoryName.Substring(tempIndex + 8);
					}

					directoryName = directoryName.Replace('/', '\\');
				}
				
			}
			catch(Exception exc)
			{
				Result res = new Result("ERR_FILEFOLDER_HISTORY");
				VProUtils.ShowErrorMessage((IntPtr)0, StringTable.GetString("TITLE_ERROR"), res, exc.Message, VProUtils.MessageFlags.Error);
				return directoryName;
			}
			return directoryName;
		}

		#region Resolve Macros
		
        /// <summary>
        /// Replaces each known %*Name*% token in sPath with its folder path from LookupMacro. An
        /// unknown token stays in place and the scan moves past its opening delimiter, so each pass
        /// advances, and the loop ends once no further '%*' is found. Example: '%*Desktop*%Work'
        /// has the token at 0 and its end at 9; the 11-character token is replaced by the desktop
        /// path with a trailing separator, followed by 'Work'.
        /// </summary>
        public static string ResolveMacros(string sPath)
        {
            bool bResolveMore = true;
            string sMacro = null;
            string sMacroValue = null;
            int iSearchOffset = 0;

            while (bResolveMore)
            {
                bResolveMore = false;
                // Math.Min keeps the start index inside the string after a replacement makes it
                // shorter, because IndexOf throws for an index past the end.
                int iMacroStart = sPath.IndexOf(MACRO_START, Math.Min(iSearchOffset, sPath.Length));
                if (iMacroStart != -1)
                {
                    bResolveMore = true;
                    iSearchOffset = iMacroStart + MACRO_START.Length;
                    int iMacroEnd = sPath.IndexOf(MACRO_END, iSearchOffset);
                    if (iMacroEnd != -1)
                    {
                        // The token runs from '%*' through '*%'. A '%*' with no closing '*%' is
                        // left as literal text.
                        sMacro = sPath.Substring(iMacroStart, iMacroEnd - iMacroStart + MACRO_END.Length);
                        if (sMacro.Length > 0)
                        {
                            sMacroValue = LookupMacro(sMacro);
                            if (sMacroValue != null)
                            {
                                //Found a matching Macro
                                sPath = sPath.Substring(0, iMacroStart) + sMacroValue + sPath.Substring(iMacroEnd + MACRO_END.Length);
                            }
                        }
                    }
                }
            }
            return sPath;
        }

        /// <summary>
        /// Maps one whole token to a folder path. Known shell folders come from
        /// Environment.GetFolderPath; My Video comes from the current user's User Shell Folders
        /// registry value, with environment variables expanded. Unknown tokens, missing values and
        /// registry errors give null. Any non-empty result gets a trailing separator.
        /// </summary>
        private static string LookupMacro(string sMacro)
        {
            if (sMacro == null || sMacro.Length == 0)
            {
                return null;
            }

            string sMacroValue = null;

            switch (sMacro)
            {
                case MACRO_MY_DOCUMENTS:
                    sMacroValue = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    break;
                case MACRO_MY_MUSIC:                
                    sMacroValue = Environment.GetFolderPath(Environment.SpecialFolder.MyMusic);
                    break;
                case MACRO_MY_PICTURES:                    
                    sMacroValue = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
                    break;
                case MACRO_DESKTOP:
                    sMacroValue = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                    break;
                case MACRO_FAVORITES:
                    sMacroValue = Environment.GetFolderPath(Environment.SpecialFolder.Favorites);
                    break;
                case MACRO_MY_VIDEO:
                    RegistryKey key = null;
                    try
                    {
                        key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Explorer\User Shell Folders");
                        sMacroValue = key.GetValue("My Video") as string;
                        if (sMacroValue != null)
                        {
                            sMacroValue = Environment.ExpandEnvironmentVariables(sMacroValue);
                        }
                    }
                    catch
                    {
                        //empty
                    }
                    finally
                    {
                        if (key != null)
                        {
                            key.Close();
                        }
                    }
                    break;
            };

            if (sMacroValue != null && sMacroValue.Length != 0)
            {
                sMacroValue = SlashAppend(sMacroValue);
            }
            return sMacroValue;
        }
		#endregion

		#region FileBackup Utilities
        /// <summary>
        /// Adds a trailing separator unless one is already there: '/' when the path contains a '/',
        /// otherwise '\'. Examples: 'C:\Data' gives 'C:\Data\', and '/mnt/data' gives '/mnt/data/'.
        /// Null or empty input is returned unchanged.
        /// </summary>
        public static string SlashAppend(string sPath)
        {
            if (!String.IsNullOrEmpty(sPath))
            {
                if (!sPath.EndsWith(@"\") && !sPath.EndsWith(@"/"))
                {
                    if (sPath.IndexOf('/') != -1)
                    {
                        sPath += @"/";
                    }
                    else
                    {
                        sPath += @"\";
                    }
                }
            }
            return sPath;
        }
		
		/// <summary>
		/// Maps a resolved folder back to its macro token by comparing it, ignoring case, with each
		/// predefined folder's expansion. The expansions end in a separator, so 'X:\Desktop\' can
		/// match while 'X:\Desktop' cannot. Returns null when nothing matches.
		/// </summary>
		public static string FindMatchingMacroFolder(string sFolder)
		{
			FolderSelection[] aFS = GetPredefinedFolders();
			foreach (FolderSelection fs in aFS)
			{
				if (String.Compare(sFolder, ResolveMacros(fs.FolderName), true) == 0)
				{
					return fs.FolderName;
				}
			}
			return null;
		}
		
		#region Magic Folders
		
        /// <summary>
        /// Asks WMI for logical disks of type 3, the local fixed disks, and returns their names
        /// with a separator added, such as 'C:\'. Any WMI failure gives an empty array instead of
        /// an exception.
        /// </summary>
        public static string[] GetLocalFixedDrives()
        {
            ArrayList alDrives = new ArrayList();

            try
            {
                ManagementObjectSearcher msDriveSearch = new ManagementObjectSearcher("SELECT * From Win32_LogicalDisk where DriveType=3 ");
                ManagementObjectCollection mocDrives = msDriveSearch.Get();

                string sDrive = null;
                foreach (ManagementObject mo in mocDrives)
                {
                    sDrive = mo["Name"].ToString() + Path.DirectorySeparatorChar;
                    alDrives.Add(sDrive);
                }
            }
            catch
            {
                //empty
            }

            return (string[])alDrives.ToArray(typeof(string));
        }
		
		/// <summary>
		/// Selects which family of folders GetSystemFolder collects.
		/// </summary>
		public enum SystemFolder {
									Windows		= 0,
									ProgramFiles 	= 1,
									InternetCache 	= 2,
									Temporary 	= 3
								 };
		
        /// <summary>
        /// Returns the paths for one family of system folders, each ending in a separator. A
        /// Hashtable keyed by path removes duplicates, so the order of the result is not defined.
        /// bAllUsers only affects InternetCache and Temporary, where every profile's
        /// ProfileImagePath is read from the registry instead of using the current user's folders.
        /// Registry errors are swallowed, and whatever was gathered is returned.
        /// </summary>
        public static string[] GetSystemFolder(SystemFolder iFolderId, bool bAllUsers)
        {
            Hashtable ht = new Hashtable();
            string sFolder = null;
            string sFolder2 = null;
            switch (iFolderId)
            {
                case SystemFolder.Windows:
                    sFolder = Environment.ExpandEnvironmentVariables(@"%WinDir%");
                    if (sFolder != null && sFolder.Length > 0)
                    {
                        sFolder = sFolder + Path.DirectorySeparatorChar;
                        ht[sFolder] = sFolder;
                    }

                    break;

                case SystemFolder.ProgramFiles:
                    // Special treatment for Program Files
                    sFolder = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
                    if (sFolder != null && sFolder.Length > 0)
                    {
                        sFolder = sFolder + Path.DirectorySeparatorChar;
                        ht[sFolder] = sFolder;
                    }
                    // When %ProgramW6432% is not defined, ExpandEnvironmentVariables returns the
                    // text unchanged, and the check below rejects it. When it equals the first
                    // path, the Hashtable keeps a single copy.
                    const string sProgramFiles64 = @"%ProgramW6432%";
                    sFolder = Environment.ExpandEnvironmentVariables(sProgramFiles64);
                    if (sFolder != null && sFolder != sProgramFiles64 && sFolder.Length > 0) 
                    {
						sFolder = sFolder + Path.DirectorySeparatorChar;
						ht[sFolder] = sFolder;
                    }

                    break;

                case SystemFolder.InternetCache:
                    if (bAllUsers)
                    {
                        //iterate through all the user profiles
                        RegistryKey keyRoot = null;
                        try
                        {
                            keyRoot = Microsoft.Win32.Registry.LocalMachine;
                            RegistryKey keyUser = null;

                            keyRoot = keyRoot.OpenSubKey(@"Software\Microsoft\Windows NT\CurrentVersion\ProfileList");
                            string[] asChildKeys = keyRoot.GetSubKeyNames();
                            foreach (string sKey in asChildKeys)
                            {
								keyUser = keyRoot.OpenSubKey(sKey);
								if (keyUser != null)
								{
									sFolder = (string)keyUser.GetValue("ProfileImagePath");
									if (sFolder != null && sFolder.Length > 0)
									{
										// Path.Combine appends the cache folder under each profile
										// root.
										sFolder = Path.Combine(sFolder, @"Local Settings\Temporary Internet Files\");
										ht[sFolder] = sFolder;
									}
									keyUser.Close();
								}
                            }
                        }
                        catch
                        {
                            //empty
                        }
                        finally
                        {
                            if (keyRoot != null)
                            {
                                keyRoot.Close();
                            }
                        }
                    }
                    else
                    {
                        sFolder = Environment.GetFolderPath(Environment.SpecialFolder.InternetCache);
                        if (sFolder != null && sFolder.Length > 0)
                        {
                            sFolder = sFolder + Path.DirectorySeparatorChar;
                            ht[sFolder] = sFolder;
                        }
                    }
                    break;

                case SystemFolder.Temporary:
                    if (bAllUsers)
                    {
                        //iterate through all the user profiles
                        try
                        {
                            RegistryKey keyRoot = null;
                            try
                            {
                                keyRoot = Microsoft.Win32.Registry.LocalMachine;
                                RegistryKey keyUser = null;

                                keyRoot = keyRoot.OpenSubKey(@"Software\Microsoft\Windows NT\CurrentVersion\ProfileList");
                                string[] asChildKeys = keyRoot.GetSubKeyNames();
                                foreach (string sKey in asChildKeys)
                                {
                                    keyUser = keyRoot.OpenSubKey(sKey);
                                    if (keyUser != null) 
									{
										sFolder = (string)keyUser.GetValue("ProfileImagePath");
										if (sFolder != null && sFolder.Length > 0)
										{
											sFolder = Path.Combine(sFolder, @"Local Settings\Temp\");
											ht[sFolder] = sFolder;
										}
										keyUser.Close();
                                    }
                                }
                            }
                            catch
                            {
                                //empty
                            }
                            finally
                            {
                                if (keyRoot != null)
                                {
                                    keyRoot.Close();
                                }
                            }
                        }
                        catch
                        {
                            //empty
                        }
                    }
                    else
                    {
                        sFolder = Environment.ExpandEnvironmentVariables("%TEMP%");
                        if (sFolder != null)
                        {
                            sFolder = sFolder + Path.DirectorySeparatorChar;
                            ht[sFolder] = sFolder;
                        
                            sFolder2 = Environment.ExpandEnvironmentVariables("%TMP%");
                            if (sFolder2 != null && sFolder2 != sFolder)
                            {
                                sFolder2 = sFolder2 + Path.DirectorySeparatorChar;
                                ht[sFolder2] = sFolder2;
                            }
                        }
                    }
                    
                    // Machine-wide TEMP and TMP from the Session Manager environment are added in
                    // both branches. When both expand to the same folder, the Hashtable keeps one
                    // entry.
                    try
                    {
                        RegistryKey keyTemp = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\Session Manager\Environment");
                        if (keyTemp != null)
                        {
                            sFolder = (string)keyTemp.GetValue("TEMP");
                            if (sFolder != null)
                            {
                                sFolder = Environment.ExpandEnvironmentVariables(sFolder);
                                sFolder = sFolder + Path.DirectorySeparatorChar;
                                ht[sFolder] = sFolder;

                                sFolder2 = (string)keyTemp.GetValue("TMP");
                                if (sFolder2 != null)
                                {
                                    sFolder2 = Environment.ExpandEnvironmentVariables(sFolder2);
                                    if (sFolder != sFolder2)
                                    {
                                        sFolder2 = sFolder2 + Path.DirectorySeparatorChar;
                                        ht[sFolder2] = sFolder2;
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                        //empty
                    }

                    break;
            }

            ArrayList alFolders = new ArrayList(ht.Keys);
            return (string[])alFolders.ToArray(typeof(string));
        }
		
        /// <summary>
        /// Finds if any element in saSearch is contained in saBase
        /// </summary>
        public static bool FindInArray(string[] saBase, string[] saSearch)
        {
            // Compares ignoring case and stops at the first hit. Example: {'C:\'} searched for
            // {'c:\', 'D:\'} gives true.
            bool bFound = false;

            foreach (string sSearch in saSearch)
            {
                foreach (string sBase in saBase)
                {
                    if (String.Compare(sBase, sSearch, true) == 0)
                    {
                        bFound = true;
                        break;
                    }
                }

                if (bFound)
                {
                    break;
                }
            }

            return bFound;
        }

        /// <summary>
        /// Expands a path to its full form with Path.GetFullPath, which resolves relative parts
        /// against the current directory. The '*' all-drives marker, null and empty pass through
        /// unchanged, and so does any path GetFullPath rejects.
        /// </summary>
        public static string NormalizePath(string sPath)
        {
            if (sPath == null || sPath.Length == 0 || sPath == "*")
            {
                return sPath;
            }

            try
            {
                sPath = Path.GetFullPath(sPath);
            }
            catch
            {
                //empty
            }

            return sPath;
        }

        /// <summary>
        /// Normalises in place: the caller's array is changed, and the same array is returned.
        /// </summary>
        public static string[] NormalizePath(string[] saPath)
        {
            for (int i = 0; i < saPath.Length; i++)
            {                
                saPath[i] = NormalizePath(saPath[i]);
            }

            return saPath;
        }

        /// <summary>
        /// Returns the two-character drive, such as 'C:' from 'C:\Docs', or null when the
        /// normalised path has no colon at index 1, as with '\\srv\share', or when the input is
        /// empty.
        /// </summary>
        public static string GetDriveLetter(string sPath)
        {
            string sDrive = null;
            if (sPath != null && sPath.Length > 0)
            {
                string sNorm = NormalizePath(sPath);

                if (sPath.Length > 1 && sNorm[1] == ':')
                {
                    sDrive = sNorm.Substring(0, 2);
                }
            }
            return sDrive;
        }

        /// <summary>
        /// Makes ij a file-based job without incremental support and clears its Task and
        /// IncrementalTask. A default selection is built only when the job has no FileBackup yet:
        /// Documents, Desktop and Favorites with subfolders; Music, Pictures and Video only when
        /// they lie outside Documents; and exclusions for system folders. A job that already has a
        /// FileBackup keeps its selections. ij must also implement IImageJob3.
        /// </summary>
        public static void InitFileImageJob(IImageJob ij)
        {
			ij.Type = VProSvc.eIMAGE_TYPE.IMAGE_FILE_BASE;
			ij.IncrementalSupport = false;
			ij.Task = null;
			ij.IncrementalTask = null;
			
			ij.RunOnce = false;
			
			IImageJob3 fij = ij as IImageJob3;
			FileBackup.FileBackup fb = fij.FileBackup as FileBackup.FileBackup;
			if (fb == null)
			{          
                //Create a FileBackup
                fb = new FileBackup.FileBackupClass();
                fij.FileBackup = fb;

                //and add the selectors for all the Folder Macros.
                //if the Folder Macro resolves to a location under My Documents
                //Do not add it, as that would be covered by the My Documents Macro

				FileBackup.Selector fs = null;
				string sMyDocumentsPath = LookupMacro(MACRO_MY_DOCUMENTS);

                fs = new FileBackup.SelectorClass();

                fs.Folder = sMyDocumentsPath;
				fs.IncludeSubFolders = true;
				fb.AddSelector(fs);

				fs = new FileBackup.SelectorClass();
				fs.Folder = LookupMacro(UIMainUtils.MACRO_DESKTOP);
				fs.IncludeSubFolders = true;
				fb.AddSelector(fs);
				
                fs = new FileBackup.SelectorClass();
                fs.Folder = LookupMacro(MACRO_FAVORITES);
                fs.IncludeSubFolders = true;
                fb.AddSelector(fs);

				string sFolder = null;
                sFolder = LookupMacro(MACRO_MY_MUSIC);
                // The Documents path ends in a separator, so only folders inside it are skipped,
                // not neighbours that merely share its name as a prefix.
                if (sFolder != null && sFolder.Length > 0 && !sFolder.StartsWith(sMyDocumentsPath))
                {
					fs = new FileBackup.SelectorClass();
					fs.Folder = sFolder;
					fs.IncludeSubFolders = true;
					fb.AddSelector(fs);
				}

				sFolder = LookupMacro(MACRO_MY_PICTURES);
				if (sFolder != null && sFolder.Length > 0 && !sFolder.StartsWith(sMyDocumentsPath))
				{
					fs = new FileBackup.SelectorClass();
					fs.Folder = sFolder;
					fs.IncludeSubFolders = true;
					fb.AddSelector(fs);
				}

				sFolder = LookupMacro(MACRO_MY_VIDEO);
				if (sFolder != null && sFolder.Length > 0 && !sFolder.StartsWith(sMyDocumentsPath))
				{
					fs = new FileBackup.SelectorClass();
					fs.Folder = sFolder;
					fs.IncludeSubFolders = true;
					fb.AddSelector(fs);
				}

				//Exclude the Windows, Program Files, Internet Cache and Temp folders
				//from the file job.
				string[] aFolders = GetSystemFolder(SystemFolder.Windows, false);

				foreach (string sWinFolder in aFolders)
				{
					fb.AddExcludedFolder(sWinFolder);
				}

				aFolders = GetSystemFolder(SystemFolder.ProgramFiles, false);

				foreach (string sProgFolder in aFolders)
				{
					fb.AddExcludedFolder(sProgFolder);
				}

				aFolders = GetSystemFolder(SystemFolder.InternetCache, true);
				
				foreach (string sInternetCacheFolder in aFolders)
				{
					fb.AddExcludedFolder(sInternetCacheFolder);
				}

				aFolders = GetSystemFolder(SystemFolder.Temporary, true);

				foreach (string sTempFolder in aFolders)
				{
					fb.AddExcludedFolder(sTempFolder);
				}
			}
        }

        /// <summary>
        /// Rebuilds fb's selectors from the wizard's list items after clearing the existing ones.
        /// Each folder item becomes its own selector, with macros resolved and its extension groups
        /// added. All standalone extension-group items share one '*' selector that includes
        /// subfolders, and all file items share one selector of full file names. Folder selectors
        /// come first in list order, then the '*' selector, then the file selector; each of the
        /// last two is added only when it has content.
        /// </summary>
        public static void PopulateFileBackupItems(ArrayList alBackupItems, FileBackup.FileBackup fb)
        {
            fb.ClearSelectors();
            FolderSelection folder = null;
            FileSelection file = null;
            DisplayExtensionGroup extgroup = null;
            ArrayList alFilesToAdd = new ArrayList();
            FileBackup.Selector wildSelector = new FileBackup.SelectorClass();
			wildSelector.Folder = "*";
			wildSelector.IncludeSubFolders = true;
            bool bAddWildSelector = false;


            foreach (ListViewItem li in alBackupItems)
            {
                folder = li as FolderSelection;
                file = li as FileSelection;
                extgroup = li as DisplayExtensionGroup;
                if (folder != null)
                {
                    //Add the Folders.
                    FileBackup.Selector s = null;
					s = new FileBackup.SelectorClass();
					s.Folder = ResolveMacros(folder.FolderName);
                    s.IncludeSubFolders = folder.IncludeSubfolders;
					//Add any child extension Group selections
                    foreach (DisplayExtensionGroup deg in folder.ExtensionGroups)
                    {
                        s.AddExtensionGroupId(deg.Id);
                    }
                    fb.AddSelector(s);
                }
                else if (file != null)
                {
                    //All the Files are in one bucket.
                    alFilesToAdd.Add(file);
                }
                else if (extgroup != null)
                {
                    //FileExtensions are selected:
                    //Add a Wild Selector for this
                    bAddWildSelector = true;
                    wildSelector.AddExtensionGroupId(extgroup.Id);
                }
            }

            //Now add an additional Selector for All the Filetypes.
            if (bAddWildSelector)
            {
                fb.AddSelector(wildSelector);
            }

            //Add a Selector to Add all the Files.
			if (alFilesToAdd.Count > 0)
            {
				FileBackup.Selector s = null;
				s = new FileBackup.SelectorClass();
                foreach (FileSelection fs in alFilesToAdd)
                {
                    s.AddFile(fs.FullName);
                }
                fb.AddSelector(s);
            }
        }

		// do a non-forced validation on local backups when backing up files/folders
        public static bool PopulateFileBackupVolumes(VProConnection vProConn,
													 Form parentForm,
													 ImageJob ij,
													 string sBackupDestination,
													 string sNetUser,
													 string sNetPassword,
													 bool bEncryptedPassword,
													 bool bSupressCreateFolderPrompt)
        {
			return PopulateFileBackupVolumes(vProConn,
											 parentForm,
											 ij,
											 sBackupDestination,
											 sNetUser,
											 sNetPassword,
											 bEncryptedPassword,
											 bSupressCreateFolderPrompt,
											 false);
        }
        
		/// <summary>
		/// Sets ij's per-volume destinations for a file backup. Source drives are collected from
		/// the selectors, and a '*' selector means every local fixed drive and ends the scan. For
		/// each source drive the connection knows, a copy of the destination location gets a file
		/// spec and is checked against MAX_PATH before it is assigned. The job is then validated,
		/// and its quota is taken from an existing file job on the same destination. Returns false
		/// when the drive-name prompt is declined, a path is too long, or validation fails.
		/// </summary>
		public static bool PopulateFileBackupVolumes(VProConnection vProConn,
													 Form parentForm,
													 ImageJob ij,
													 string sBackupDestination,
													 string sNetUser,
													 string sNetPassword,
													 bool bEncryptedPassword,
													 bool bSupressCreateFolderPrompt,
                                                     bool bIgnoreCredentialsErrors)
        {
			IImageJob3 fij = ij as IImageJob3;
			FileBackup.FileBackup fb = fij.FileBackup as FileBackup.FileBackup;
			Hashtable htVols = new Hashtable();
			Array arSelectors = (Array)((FileBackup.IFileBackup)fb).GetSelectors();
			string sVol;
			if (arSelectors != null)
			{
				sVol = null;
				foreach (FileBackup.Selector s in arSelectors)
				{
					string sSelectorFolder = s.Folder;
					if (sSelectorFolder == "*") // Things get complicated
					{
						string[] saFixedDrives = GetLocalFixedDrives();
						foreach (string sel in saFixedDrives)
						{
							sVol = GetDriveLetter(sel);
							htVols[sVol] = sVol;
						}
						// No need to go further
						break;
					}
					else if (sSelectorFolder != null && sSelectorFolder.Length > 0)
					{
						sVol = GetDriveLetter(sSelectorFolder);
						if (sVol != null)
						{
							htVols[sVol] = sVol;
						}
					}

					// Files listed directly in a selector add their own drives, so a file on
					// another drive brings that volume into the job.
					object[] oaFiles = (object[])s.GetFiles();
					if (oaFiles != null)
					{
						foreach (string sFileName in oaFiles)
						{
							sVol = GetDriveLetter(sFileName);
							if (sVol != null)
							{
								htVols[sVol] = sVol;
							}
						}
					}
				}
			}

            ArrayList alVolumes = new ArrayList();
            string sVolumeSelected = null;

			// GetLocationType classifies the destination and may rewrite sBackupDestination. The
			// template is copied, so the shared template object is not changed here.
			FolderLocation folderLocTemplate = ProtectorUtils.GetLocationType(vProConn, ref sBackupDestination);

			if(folderLocTemplate == null)
			{
			    folderLocTemplate = ProtectorUtils.s_FolderLocTemplate;
			}
			

			FolderLocation folderLocation = (FolderLocation)folderLocTemplate.Copy();
			folderLocation.Path = sBackupDestination;
			
            if (folderLocation is NetworkLocation && sNetUser != null)
            {
                NetworkLocation networkLocation = folderLocation as NetworkLocation;
                networkLocation.NetworkUser = sNetUser;
                if (bEncryptedPassword)
                {
                    networkLocation.EncryptedPassword = sNetPassword;
                }
                else
                {
                    networkLocation.NetworkPassword = sNetPassword;
                }
            }

			// Optical locations are left without count and size quota support.
			if(!(folderLocation is OpticalLocation))
			{
	            folderLocation.SupportsCountQuota = true;
				folderLocation.SupportsSizeQuota = true;
			}

			// Asks for a drive name when the location needs one; declining ends the whole
			// operation with false.
			if(VProUtils.PromptForDriveNameAsNeeded(parentForm, vProConn, folderLocation) == false)
			{
				return false;
			}
			
            foreach (string s in htVols.Keys)
            {
				// GetDriveLetter returns drives without a separator, so 'C:' becomes 'C:\' before
				// the volume lookup.
				sVolumeSelected = s + "\\";
				FolderLocation folderLoc = (FolderLocation)folderLocation.Copy();

				Volume volume = ProtectorUtils.GetVolume(vProConn, sVolumeSelected);
				if (volume != null)
				{
					// Common file is created for validation at the end......
				    folderLoc.FileSpec = volume.GeneratedFilename + "_TestFileFolderBackupImageName_JAMK";

					//MAX_PATH 260
					
					int iFileSpecLength = 1 + FILE_BACKUP_DATA_FOLDER.Length + 1 + SAMPLE_BACKUP_DIR.Length + 1 + SAMPLE_BACKUP_FILE.Length;
					// The image file may carry up to three digits for the file number before .v2i.
					if(iFileSpecLength < (folderLoc.FileSpec.Length + "000.v2i".Length + 1))
					{
						iFileSpecLength = folderLoc.FileSpec.Length + "000.v2i".Length + 1;
					}
					
					// The required tail length is the larger of two terms: separator + data folder
					// + separator + sample dir + separator + sample file, or FileSpec + '000.v2i'
					// + 1. Example: a 60-character FileSpec gives 68 for the second term; if that
					// term is the larger and the destination is 200 characters, 268 exceeds 260,
					// and the error reports 260 - 68 = 192.
					if((folderLoc.Path.Length + iFileSpecLength) > UIMainUtils.MAX_PATH)
					{
						AlertDialog.Show(StringTable.Format("ERR_PATH_TOO_LONG", (UIMainUtils.MAX_PATH - iFileSpecLength)), parentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
						return false;
					}
					
				    // Each volume gets its own copy of the location, so one volume's FileSpec does
				    // not carry over to the others.
				    ij.set_Location(VProUtils.GetVolumeID(volume), folderLoc);
                	alVolumes.Add(VProUtils.GetVolumeID(volume));
				}				
            }
            // Volumes is replaced only when at least one source drive was found among the
            // connection's volumes; otherwise the job keeps its previous list.
            if (alVolumes.Count > 0)
            {
                ij.Volumes = alVolumes.ToArray();
            }
            bool bCreateFolder = false;
			string sDefFolder = null;
			// With bSupressCreateFolderPrompt set, the destination itself is passed on as the
			// default folder for validation.
			if (bSupressCreateFolderPrompt)
			{
				sDefFolder = sBackupDestination;
			}
			
			bool bRet = ValidateBackupDestination(vProConn, parentForm, ij, ref bCreateFolder, sDefFolder, false, bIgnoreCredentialsErrors);
            
			bool bFoundJob = false;
            // The quota comes from the first file job on the same destination, or is
            // DEFAULT_FILE_VERSION_LIMIT, and it is written even when validation failed.
            int iFBQuota = GetFileVersionBackupCount(vProConn, sBackupDestination, ref bFoundJob);
            ij.Quota = iFBQuota;

			return bRet;
        }

        /// <summary>
        /// Returns the Quota of the first file-based job whose destination path starts with sDrive,
        /// ignoring case, and sets bFoundJob; otherwise returns 6. Because the test is a prefix
        /// match, 'D:\' matches any file job on drive D. Errors leave the default.
        /// </summary>
        public static int GetFileVersionBackupCount(VProConnection vProConn, string sDrive, ref bool bFoundJob)
        {
            bFoundJob = false;
            int iCount = DEFAULT_FILE_VERSION_LIMIT;
            try
			{
				string sPath = null;
				object[] ojs1 = (object[])vProConn.Jobs;
				if (ojs1 != null)
				{
					foreach (VProObj.ImageJob ij in ojs1)
					{
						if (ij.Type == eIMAGE_TYPE.IMAGE_FILE_BASE)
						{
							IImageLocation iLoc = ProtectorUtils.GetBackupLocationObject(ij);
							VProObj.IFolderLocation fl = iLoc as IFolderLocation;
							sPath = fl.Path;
							if (sPath.StartsWith(sDrive, StringComparison.CurrentCultureIgnoreCase))
							{
								iCount = ij.Quota;
								bFoundJob = true;
								break;
							}
						}
					}
				}
			}
			catch
			{
				// Do Not Show a message dialog. Use the default values.
			}
			return iCount;
        }

        /// <summary>
        /// Sums the sizes of the files in each 'fbf*' folder directly under
        /// '&lt;destination&gt;\File Backup Data', for file-based jobs on sDrive. The Hashtable
        /// counts a data folder once even when several jobs share it. Only files that sit directly
        /// in each fbf folder are counted, not deeper subfolders. An error returns the total
        /// reached so far.
        /// </summary>
        public static ulong GetFileBackupSize(VProConnection vProConn, string sDrive)
        {
            ulong uSize = 0;
            Hashtable htFolders = new Hashtable();
            sDrive = sDrive.ToLower();
            try
            {
                string sPath = null;
                object [] ojs1 = (object[])vProConn.Jobs;
				if (ojs1 != null)
				{
					foreach (VProObj.ImageJob ij in ojs1)
					{
						if (ij.Type == eIMAGE_TYPE.IMAGE_FILE_BASE)
						{
							IImageLocation iLoc = ProtectorUtils.GetBackupLocationObject(ij);
							VProObj.IFolderLocation fl = iLoc as IFolderLocation;
							sPath = fl.Path;
							if (sPath != null && sPath.Length > 0)
							{
								sPath = Path.Combine(sPath, FILE_BACKUP_DATA_FOLDER);
								if (sPath.StartsWith(sDrive, StringComparison.CurrentCultureIgnoreCase))
								{
									htFolders[sPath] = sPath;
								}
							}
						}
					}
				}

				if (htFolders.Count > 0)
                {
                    foreach (string path in htFolders.Keys)
                    {
                        DirectoryInfo dir = new DirectoryInfo(path);
                        DirectoryInfo[] dirs = dir.GetDirectories("fbf*");

                        foreach (DirectoryInfo d in dirs)
                        {
                            uSize += GetFolderSize(d);
                        }
                    }
                }
            }
            catch
            {
                //empty
            }
            return uSize;
        }

        /// <summary>
        /// Adds up the lengths of the files directly in di. An error stops the sum, and the amount
        /// added before it is returned.
        /// </summary>
        private static ulong GetFolderSize(DirectoryInfo di)
        {
            ulong uSize = 0;

            try
            {
                FileInfo[] fi = di.GetFiles();
                foreach (FileInfo f in fi)
                {
                    uSize += (ulong)f.Length;
                }
            }
            catch
            {
                //empty
            }

            return uSize;
        }
		#endregion

		/// <summary>
		/// Validated connection, parent, and control access for scheduling.
		/// </summary>
		/// 
		public static void EditSchedule(VProConnection conn, Form parentForm, OtherJobItem jobItem)
		{
			// Opens the schedule editor for an image job once the access check and the lock check
			// pass. Jobs whose first destination is optical are refused with a message.
			// Disk-protection items pass true as the editor's fourth argument, other items pass
			// false. A null connection returns quietly. Errors are shown against parentForm, so it
			// must not be null.
			try
			{
				if (conn == null || CheckControlAccess(conn, parentForm) == false)
				{
					return;
				}

				if (jobItem.ImageJob != null)
				{
					if (VProUtils.IsJobLockedOrManaged(parentForm, parentForm.Text, conn, jobItem.ImageJob))
					{
						return;
					}
				
					object[] volIds = (object[])jobItem.ImageJob.Volumes;
					if (volIds != null)
					{
						IImageLocation iLoc = jobItem.ImageJob.get_Location((string)volIds[0]);
						if (iLoc is OpticalLocation)
						{
							AlertDialog.Show(parentForm, StringTable.GetString("UIM_ERR_CANNOT_SCHEDULE_OPTICAL"), parentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
							return;
						}
					}

					if (jobItem.iProtectionType == (int)ImagePropertiesCommon.ImageProtectionType.eIpDisk)
					{
						RADSchedule radSchedule = new RADSchedule(conn, jobItem.ImageJob, true, true, false);
						radSchedule.ShowDialog(parentForm);
					}
					else
					{
						RADSchedule radSchedule = new RADSchedule(conn, jobItem.ImageJob, true, false, false);
						radSchedule.ShowDialog(parentForm);
					}
				}
			}
			catch (Exception exc)
			{
                Result res = new Result("ERR_EDITING_SCHEDULE");
                VProUtils.ShowErrorMessage(parentForm.Handle, parentForm.Text, res, exc.Message, VProUtils.MessageFlags.Error);
			}
		}

		/// <summary>
		/// Validated connection, parent, and control access for scheduling.
		/// </summary>
		/// 
		public static void EditConvertJobSchedule(VProConnection conn, Form parentForm, ConvertOtherJobItem jobItem)
		{
			// Same flow for convert jobs, without the optical check, opening RADConvertJobSchedule
			// with the same flags every time.
			try
			{
				if (conn == null || CheckControlAccess(conn, parentForm) == false)
				{
					return;
				}

				if (jobItem.ConvertJob != null)
				{
					if (VProUtils.IsJobLockedOrManaged(parentForm, parentForm.Text, conn, jobItem.ConvertJob))
					{
						return;
					}

					RADConvertJobSchedule radSchedule = new RADConvertJobSchedule(conn, jobItem.ConvertJob, true, true, false);
					radSchedule.ShowDialog(parentForm);
				}
			}
			catch (Exception exc)
			{
				Result res = new Result("ERR_EDITING_SCHEDULE");
				VProUtils.ShowErrorMessage(parentForm.Handle, parentForm.Text, res, exc.Message, VProUtils.MessageFlags.Error);
			}
		}
		
		/// <summary>
		/// This method Returns Predefined Folders to be displayed in File/Folder Backup wizard.
		/// </summary>
		/// 
		public static FolderSelection[] GetPredefinedFolders()
		{
			// Builds the predefined folder list for the file-backup wizard. Documents, Desktop and
			// Favorites are always included; Music, Pictures and Video follow the same
			// outside-Documents rule as InitFileImageJob, so the wizard offers the folders that a
			// new file job selects by default.
			ArrayList alFS = new ArrayList();
			FolderSelection fs = null;

			string sMyDocumentsPath = LookupMacro(MACRO_MY_DOCUMENTS);

			fs = new FolderSelection(StringTable.GetString("UIM_FOLDER_MY_DOCUMENTS"), MACRO_MY_DOCUMENTS);
			fs.OrderNumber = 1;
			fs.IncludeSubfolders = true;
			fs.IconIndex = ImageService.GetImageIndex(ImageService.Image16.FOLDERTYPE_MY_DOCUMENTS);
			fs.ShowProperties();
			alFS.Add(fs);

			fs = new FolderSelection(StringTable.GetString("UIM_FOLDER_MY_DESKTOP"), MACRO_DESKTOP);
			fs.OrderNumber = 2;
			fs.IncludeSubfolders = true;
			fs.IconIndex = ImageService.GetImageIndex(ImageService.Image16.FOLDERTYPE_DESKTOP);
			fs.ShowProperties();
			alFS.Add(fs);
			
			fs = new FolderSelection(StringTable.GetString("UIM_FOLDER_MY_INTERNET_FAVORITES"), MACRO_FAVORITES);
			fs.OrderNumber = 3;
			fs.IncludeSubfolders = true;
			fs.IconIndex = ImageService.GetImageIndex(ImageService.Image16.FOLDERTYPE_IE_FAVORITES);
			fs.ShowProperties();
			alFS.Add(fs);

			string sFolder = LookupMacro(UIMainUtils.MACRO_MY_MUSIC);
			if (sFolder != null && sFolder.Length > 0 && !sFolder.StartsWith(sMyDocumentsPath))
			{
				fs = new FolderSelection(StringTable.GetString("UIM_FOLDER_MY_MUSIC"), MACRO_MY_MUSIC);
				fs.OrderNumber = 5;
				fs.IncludeSubfolders = true;
				fs.IconIndex = ImageService.GetImageIndex(ImageService.Image16.FOLDERTYPE_MY_MUSIC);
				fs.ShowProperties();
				alFS.Add(fs);
			}

			sFolder = LookupMacro(UIMainUtils.MACRO_MY_PICTURES);
			if (sFolder != null && sFolder.Length > 0 && !sFolder.StartsWith(sMyDocumentsPath))
			{
				fs = new FolderSelection(StringTable.GetString("UIM_FOLDER_MY_PICTURES"), MACRO_MY_PICTURES);
				fs.OrderNumber = 6;
				fs.IncludeSubfolders = true;
				fs.IconIndex = ImageService.GetImageIndex(ImageService.Image16.FOLDERTYPE_MY_PICTURES);
				fs.ShowProperties();
				alFS.Add(fs);
			}

			sFolder = LookupMacro(UIMainUtils.MACRO_MY_VIDEO);
			if (sFolder != null && sFolder.Length > 0 && !sFolder.StartsWith(sMyDocumentsPath))
			{
				fs = new FolderSelection(StringTable.GetString("UIM_FOLDER_MY_VIDEO"), MACRO_MY_VIDEO);
				fs.OrderNumber = 7;
				fs.IncludeSubfolders = true;
				fs.IconIndex = ImageService.GetImageIndex(ImageService.Image16.FOLDERTYPE_MY_VIDEO);
				fs.ShowProperties();
				alFS.Add(fs);
			}

			return (FolderSelection[])alFS.ToArray(typeof(FolderSelection));
		}
		
		/// <summary>
		/// Returns the ListViewItem underneath a mouse, as well as its subitem index.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand)]
		public static ItemHitTestEventArgs GetItemUnderMouse(Control ctrl, MouseEventArgs e)
		{
			// Item and sub-item start at -1, the value that means no hit.
			LVHITTESTINFO lvhti = new LVHITTESTINFO();
			lvhti.iItem = -1;
			lvhti.iSubItem = -1;

			Point p;
			// Without mouse event arguments, the current cursor position is converted to ctrl's
			// client coordinates, so callers without a mouse event still get a hit test.
			if(e != null)
			{
				p = new Point(e.X, e.Y);
			}
			else
			{
				p = ctrl.PointToClient(Control.MousePosition);
			}
			lvhti.pt = p;

			UIMainUtils.ListView_SubItemHitTest(ctrl, ref lvhti);

			return new ItemHitTestEventArgs { Item = lvhti.iItem, SubItem = lvhti.iSubItem };
		}

		/// <summary>
		/// Copies the struct into unmanaged memory and sends LVM_SUBITEMHITTEST so the list view
		/// fills in the hit item and sub-item. The result is then copied back into lvhi and the
		/// buffer is freed. ctrl is expected to be a list view.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand)]
		private static void ListView_SubItemHitTest(Control ctrl, ref LVHITTESTINFO lvhi)
		{
			IntPtr ptrLVhi = Marshal.AllocHGlobal(Marshal.SizeOf(lvhi));
			Marshal.StructureToPtr(lvhi, ptrLVhi, true);
			SendMessage(ctrl.Handle, LVM_SUBITEMHITTEST, IntPtr.Zero, ptrLVhi);
			lvhi = (LVHITTESTINFO)Marshal.PtrToStructure(ptrLVhi, typeof(LVHITTESTINFO));
			Marshal.FreeHGlobal(ptrLVhi);
		}

		#endregion
	}
}
#endregion
