using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Alvovio.Resources;
using Alvovio.UI.Forms;
using VProAuto;
using VProObj;
using VProSvc;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Helpers the screens share: error messages, display texts of volumes and locations, job
	/// locking, status problems and their remedies.
	/// </summary>
	public static partial class VProUtils
	{
		[Flags]
		public enum MessageFlags
		{
			None = 0,
			Error = 1,
			Warning = 2
		}

		public enum TrafficLightLevel
		{
			AlertAppOkStatus = 0,
			AlertAppWarnStatus = 1,
			AlertAppCriticalStatus = 2,
			AlertAppStorageStatus = 3,
			AlertAppError = 4
		}

		public enum REMEDY_ACTION
		{
			NONE,
			DEFINE_BACKUP,
			CREATE_RECOVERY_POINT,
			FREE_DISK_SPACE,
			CONNECT_BACKUP_STORAGE
		}

		public const int EM_SETTABSTOPS = 0x00CB;

		/// <summary>
		/// The volume ID the engine reports for the file and folder backups.
		/// </summary>
		public const string VOL_ID_FILE_FOLDER = "FILE_FOLDER";

		[DllImport("user32.dll", EntryPoint = "SendMessage")]
		private static extern IntPtr NativeSendMessage(IntPtr hWnd, uint msg, int wParam, int[] lParam);

		/// <summary>
		/// Sends a window message with an int array; where there is no user32 (Mono on Linux) the
		/// message is dropped.
		/// </summary>
		public static IntPtr SendMessage(IntPtr hWnd, uint msg, int wParam, int[] lParam)
		{
			try
			{
				return NativeSendMessage(hWnd, msg, wParam, lParam);
			}
			catch (DllNotFoundException)
			{
			}
			catch (EntryPointNotFoundException)
			{
			}
			return IntPtr.Zero;
		}

		/// <summary>
		/// Creates the COM class of a type got from its CLSID. Mono has no COM: creating one there
		/// aborts the runtime instead of throwing, so it throws a COMException, as where the object
		/// cannot be created.
		/// </summary>
		public static object CreateComObject(Type type)
		{
			if (Type.GetType("Mono.Runtime") != null)
				throw new COMException(type.FullName);
			return Activator.CreateInstance(type);
		}

		#region Errors
		public static void ShowErrorMessage(IntPtr hWnd, string title, Result result, string details)
		{
			ShowErrorMessage(hWnd, title, result, details, MessageFlags.Error);
		}

		public static void ShowErrorMessage(IntPtr hWnd, string title, Result result, string details, MessageFlags flags)
		{
			ShowErrorMessage(hWnd, title, (result != null) ? result.GetString() : null, details, flags);
		}

		/// <summary>
		/// Shows the message, with the details (the engine's text) on the lines below it.
		/// </summary>
		public static void ShowErrorMessage(IntPtr hWnd, string title, string message, string details, MessageFlags flags)
		{
			string text = message ?? "";
			if (!String.IsNullOrEmpty(details))
				text = (text.Length > 0) ? text + "\n\n" + details : details;
			MessageBoxIcon icon = ((flags & MessageFlags.Warning) != 0) ? MessageBoxIcon.Warning
				: ((flags & MessageFlags.Error) != 0) ? MessageBoxIcon.Error : MessageBoxIcon.Information;
			Control owner = (hWnd != IntPtr.Zero) ? Control.FromHandle(hWnd) : null;
			if (owner != null)
				AlertDialog.Show(owner, text, title, MessageBoxButtons.OK, icon);
			else
				AlertDialog.Show(text, title, MessageBoxButtons.OK, icon);
		}

		public static string GetErrorMessage(string message)
		{
			return GetErrorMessage(message, true);
		}

		/// <summary>
		/// The engine's error text. Its messages start with the error code ("0x80070005: text" or
		/// "EC8F17B7: text"); the code is kept only when bShowCode is true.
		/// </summary>
		public static string GetErrorMessage(string message, bool bShowCode)
		{
			if (message == null)
				return "";
			string text = message.Trim();
			if (!bShowCode)
			{
				int colon = text.IndexOf(':');
				if (colon > 0 && colon <= 10)
				{
					string code = text.Substring(0, colon).Trim();
					if (code.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
						code = code.Substring(2);
					long n;
					if (code.Length > 0 && Int64.TryParse(code, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out n))
						text = text.Substring(colon + 1).Trim();
				}
			}
			return text;
		}
		#endregion

		#region Volumes and locations
		/// <summary>
		/// "Name (C:\)"; the mount point alone when the volume has no name, the name alone when it
		/// has no mount point.
		/// </summary>
		public static string GetVolumeDisplayText(Volume vol)
		{
			if (vol == null)
				return "";
			string name = vol.DisplayName;
			string mountPoint = vol.MountPoint;
			if (String.IsNullOrEmpty(mountPoint))
				return name ?? "";
			if (String.IsNullOrEmpty(name))
				return mountPoint;
			return String.Format("{0} ({1})", name, mountPoint);
		}

		/// <summary>
		/// The display text of the connection's volume at the mount point; the mount point when
		/// there is no such volume.
		/// </summary>
		public static string GetVolumeDisplayText(VProConnection conn, string mountPoint)
		{
			if (conn != null && conn.Volumes != null)
			{
				foreach (Volume vol in conn.Volumes)
				{
					if (String.Compare(vol.MountPoint, mountPoint, true) == 0)
						return GetVolumeDisplayText(vol);
				}
			}
			return mountPoint;
		}

		public static string GetVolumeID(Volume vol)
		{
			return vol.ID;
		}

		/// <summary>
		/// The folder a location stands for as the user types it: the path of a folder, the path
		/// an FTP or external drive shows, "Plugin:Server/LSU[/path]" for open storage.
		/// </summary>
		public static string GetLocationDisplayPath(IImageLocation loc)
		{
			if (loc == null)
				return "";
			IOstLocation ost = loc as IOstLocation;
			if (ost != null)
			{
				string path = ost.OstPluginName + ":" + ost.ServerName + "/" + ost.LSU;
				return String.IsNullOrEmpty(ost.Path) ? path : path + "/" + ost.Path;
			}
			if (loc is IFtpLocation)
				return ((IFtpLocation)loc).DisplayPath;
			if (loc is ExternalLocation)
				return ((ExternalLocation)loc).DisplayPath;
			if (loc is IFolderLocation)
				return ((IFolderLocation)loc).Path;
			return loc.DisplayFilename;
		}

		/// <summary>
		/// The file a location names, as shown to the user.
		/// </summary>
		public static string GetLocationDisplayFilename(IImageLocation loc)
		{
			return (loc == null) ? "" : loc.DisplayFilename;
		}

		/// <summary>
		/// The drive or server a location lies on, with the volume's name when the connection knows it.
		/// </summary>
		public static string GetLocationDisplayRootText(VProConnection conn, IImageLocation loc)
		{
			Volume vol = (loc is ExternalLocation) ? GetExternalLocationVolume(conn, loc) : null;
			if (vol != null)
				return GetVolumeDisplayText(vol);
			string root = UIMainUtils.GetBackupDrive(conn, loc);
			if (String.IsNullOrEmpty(root))
				return GetLocationDisplayPath(loc);
			return GetVolumeDisplayText(conn, root);
		}

		/// <summary>
		/// Adds the location unless one with the same display path is there; returns the one in the list.
		/// </summary>
		public static IImageLocation AddBackUpDestination(List<IImageLocation> destinations, IImageLocation loc)
		{
			IImageLocation found = LookupDestination(GetLocationDisplayPath(loc), destinations);
			if (found != null)
				return found;
			destinations.Add(loc);
			return loc;
		}

		/// <summary>
		/// The destination whose display path is the folder (case and trailing slash ignored), or null.
		/// </summary>
		public static IImageLocation LookupDestination(string folder, List<IImageLocation> destinations)
		{
			if (folder == null || destinations == null)
				return null;
			string wanted = ProtectorUtils.TrimSlash(folder.Trim());
			foreach (IImageLocation loc in destinations)
			{
				if (String.Compare(ProtectorUtils.TrimSlash(GetLocationDisplayPath(loc)), wanted, true) == 0)
					return loc;
			}
			return null;
		}

		/// <summary>
		/// Open storage (deduplicating storage) locations.
		/// </summary>
		public static bool IsDedupeLocation(IImageLocation loc)
		{
			return loc is IOstLocation;
		}

		/// <summary>
		/// Whether the path has the open-storage form "Plugin:Server/LSU[/path]"; when loc is given
		/// its parts are set from the path.
		/// </summary>
		public static bool ParseOpenStoragePath(string path, IOstLocation loc)
		{
			if (String.IsNullOrEmpty(path))
				return false;
			int colon = path.IndexOf(':');
			int slash = path.IndexOf('/', colon + 1);
			// "C:\..." and "\\server\share" are folders, not open storage.
			if (colon < 2 || slash < 0 || slash == colon + 1)
				return false;
			string rest = path.Substring(slash + 1);
			int slash2 = rest.IndexOf('/');
			if (loc != null)
			{
				loc.OstPluginName = path.Substring(0, colon);
				loc.ServerName = path.Substring(colon + 1, slash - colon - 1);
				loc.LSU = (slash2 < 0) ? rest : rest.Substring(0, slash2);
				loc.Path = (slash2 < 0) ? "" : rest.Substring(slash2 + 1);
			}
			return true;
		}

		/// <summary>
		/// Whether the engine of the connection offers open storage plug-ins.
		/// </summary>
		public static bool IsOpenStorageAvailable(VProConnection conn)
		{
			try
			{
				return GetOpenStoragePlugins(conn).Length > 0;
			}
			catch (Exception ex)
			{
				ProtectorUtils.OutputDebugInfo("VProUtils.IsOpenStorageAvailable " + ex.Message);
				return false;
			}
		}

		private static string[] GetOpenStoragePlugins(VProConnection conn)
		{
			object[] plugins = (object[])((IProtectorAuto7)conn.Protector).OstPlugins;
			string[] names = new string[plugins == null ? 0 : plugins.Length];
			for (int i = 0; i < names.Length; i++)
				names[i] = (string)plugins[i];
			return names;
		}

		/// <summary>
		/// Fills the combo box with the engine's open storage plug-ins and selects the named one.
		/// </summary>
		public static void PopulatePluginCombobox(ComboBox cbx, VProConnection conn, string selected)
		{
			cbx.Items.Clear();
			foreach (string name in GetOpenStoragePlugins(conn))
			{
				int i = cbx.Items.Add(name);
				if (String.Compare(name, selected, true) == 0)
					cbx.SelectedIndex = i;
			}
		}

		/// <summary>
		/// Sets the file extension of a folder location from its image type (.v2i, or .iv2i for incrementals).
		/// </summary>
		public static void SetFileExtension(FolderLocation loc)
		{
			if (loc == null)
				return;
			loc.Extension = (loc.FileSpec != null && loc.FileSpec.EndsWith("_i", StringComparison.OrdinalIgnoreCase)) ? ".iv2i" : ".v2i";
		}

		public static string[] GetValidRecoveryPtExtensions()
		{
			return new string[] { ".V2I", ".IV2I", ".SV2I" };
		}

		public static string GetDirectoryName(string path)
		{
			if (String.IsNullOrEmpty(path))
				return "";
			int slash = path.LastIndexOfAny(new char[] { '\\', '/' });
			return (slash < 0) ? "" : path.Substring(0, slash);
		}

		/// <summary>
		/// Free and total bytes of the drive a location lies on; false (and 0) when the drive does
		/// not answer.
		/// </summary>
		public static bool GetDiskSpace(VProConnection conn, IImageLocation loc, out ulong free, out ulong total)
		{
			free = 0;
			total = 0;
			try
			{
				Volume vol = (loc is ExternalLocation) ? GetExternalLocationVolume(conn, loc) : null;
				string root = UIMainUtils.GetBackupDrive(conn, loc);
				if (vol == null && !String.IsNullOrEmpty(root))
					vol = ProtectorUtils.GetVolume(conn, root);
				if (vol != null)
					return GetDiskSpace(conn, vol, out free, out total);
				if (conn.IsLocalComputer && !String.IsNullOrEmpty(root) && Path.IsPathRooted(root))
				{
					DriveInfo drive = new DriveInfo(Path.GetPathRoot(root));
					free = (ulong)drive.AvailableFreeSpace;
					total = (ulong)drive.TotalSize;
				}
			}
			catch (Exception ex)
			{
				ProtectorUtils.OutputDebugInfo("VProUtils.GetDiskSpace " + ex.Message);
			}
			return total > 0;
		}

		public static bool GetDiskSpace(VProConnection conn, Volume vol, out ulong free, out ulong total)
		{
			free = (ulong)vol.FreeSpaceMB * 1024 * 1024;
			total = (ulong)vol.SizeMB * 1024 * 1024;
			return total > 0;
		}

		/// <summary>
		/// The volume GUID path ("\\?\Volume{...}\") of the volume a local path lies on; "" when unknown.
		/// </summary>
		public static string GetVolumeGUIDForFilePath(string path)
		{
			try
			{
				StringBuilder mountPoint = new StringBuilder(1024);
				if (!UnManagedMethods.GetVolumePathName(path, mountPoint, mountPoint.Capacity))
					return "";
				StringBuilder guid = new StringBuilder(1024);
				if (UnManagedMethods.GetVolumeNameForVolumeMountPoint(mountPoint.ToString(), guid, guid.Capacity))
					return guid.ToString();
			}
			catch (Exception ex)
			{
				ProtectorUtils.OutputDebugInfo("VProUtils.GetVolumeGUIDForFilePath " + ex.Message);
			}
			return "";
		}

		/// <summary>
		/// Connects to the share of a UNC path, asking for credentials where needed.
		/// </summary>
		public static void ConnectToServer(IntPtr hWnd, string uncPath)
		{
			NETRESOURCEA[] resource = new NETRESOURCEA[1];
			resource[0].dwScope = 2; // RESOURCE_GLOBALNET
			resource[0].dwType = 1; // RESOURCETYPE_DISK
			resource[0].lpRemoteName = uncPath;
			try
			{
				// CONNECT_INTERACTIVE | CONNECT_PROMPT: Windows asks for the credentials.
				UIMainUtils.WNetAddConnection3A(hWnd, resource, null, null, 0x08 | 0x10);
			}
			catch (Exception ex)
			{
				ProtectorUtils.OutputDebugInfo("VProUtils.ConnectToServer " + ex.Message);
			}
		}
		#endregion

		#region External drives
		/// <summary>
		/// The connection's volume an external-drive location stands for (matched by the drive's GUID).
		/// </summary>
		public static Volume GetExternalLocationVolume(VProConnection conn, IImageLocation loc)
		{
			IExternalDrive drive = loc as IExternalDrive;
			if (drive == null || conn == null || conn.Volumes == null)
				return null;
			foreach (Volume vol in conn.Volumes)
			{
				IExternalDrive volDrive = vol as IExternalDrive;
				if (volDrive != null && String.Compare(volDrive.Guid, drive.Guid, true) == 0)
					return vol;
			}
			return null;
		}

		/// <summary>
		/// "Name (C:\)" of an external drive; with bAvailability the drive's availability follows.
		/// </summary>
		public static string GetExternalDriveDisplayText(string driveName, Volume vol, bool bAvailability)
		{
			string mountPoint = (vol != null) ? vol.MountPoint : null;
			string text = String.IsNullOrEmpty(driveName) ? StringTable.GetString("MSG_DRIVE_IS_NOT_NAMED") : driveName;
			if (!String.IsNullOrEmpty(mountPoint))
				text = String.Format("{0} ({1})", text, mountPoint);
			if (bAvailability)
				text += " - " + StringTable.GetString(String.IsNullOrEmpty(mountPoint) ? "MSG_DRIVE_IS_NOT_AVAILABLE" : "MSG_DRIVE_IS_CURRENTLY_AVAILABLE");
			return text;
		}

		public static string GetExternalDriveHelpText(VProConnection conn, IImageLocation loc)
		{
			IExternalDrive drive = loc as IExternalDrive;
			Volume vol = GetExternalLocationVolume(conn, loc);
			return GetExternalDriveDisplayText((drive != null) ? drive.Name : null, vol, true);
		}

		/// <summary>
		/// The path of an external drive named in the text ("Name (E:\)") on its current mount
		/// point; the text itself otherwise.
		/// </summary>
		public static string ResolveExternalDrivePath(VProConnection conn, string text)
		{
			if (conn != null && conn.Volumes != null && !String.IsNullOrEmpty(text))
			{
				foreach (Volume vol in conn.Volumes)
				{
					IExternalDrive drive = vol as IExternalDrive;
					if (drive != null && !String.IsNullOrEmpty(drive.Name) && text.StartsWith(drive.Name, StringComparison.OrdinalIgnoreCase))
						return vol.MountPoint + text.Substring(text.IndexOf(')') + 1).TrimStart('\\');
				}
			}
			return text;
		}

		/// <summary>
		/// Asks for the name of the external drive at the root; OK leaves it in driveName.
		/// </summary>
		public static DialogResult PromptForDriveName(IWin32Window owner, VProConnection conn, string root, ref string driveName, bool bNewDrive)
		{
			DlgExternalDriveName dlg = new DlgExternalDriveName(root);
			dlg.EnteredText = driveName;
			DialogResult result = dlg.ShowDialog(owner);
			if (result == DialogResult.OK)
				driveName = dlg.EnteredText;
			return result;
		}

		/// <summary>
		/// An external location on a drive that has no name yet gets one from the user (and the
		/// engine); false when the user cancels.
		/// </summary>
		public static bool PromptForDriveNameAsNeeded(IWin32Window owner, VProConnection conn, IImageLocation loc)
		{
			IExternalDrive drive = loc as IExternalDrive;
			if (drive == null || !String.IsNullOrEmpty(drive.Name))
				return true;
			string root = UIMainUtils.GetBackupDrive(conn, loc);
			string name = "";
			if (PromptForDriveName(owner, conn, root, ref name, true) != DialogResult.OK)
				return false;
			drive.Name = name;
			Volume vol = GetExternalLocationVolume(conn, loc) ?? ProtectorUtils.GetVolume(conn, root);
			if (vol != null)
				((IProtectorAuto5)conn.Protector).NameVolume(vol.ID, name);
			return true;
		}

		/// <summary>
		/// Whether a one-touch (Solvarel) drive is connected to the computer.
		/// </summary>
		public static bool IsSolvarelFound(VProConnection conn, ImageJob job)
		{
			if (conn == null || conn.Volumes == null)
				return false;
			IProtectorAuto4 p4 = conn.Protector as IProtectorAuto4;
			foreach (Volume vol in conn.Volumes)
			{
				if (p4 != null && !String.IsNullOrEmpty(vol.MountPoint) && p4.IsSolvarelDrive(vol.MountPoint))
					return true;
			}
			return false;
		}
		#endregion

		#region Jobs
		/// <summary>
		/// A job (image or conversion) that another console is editing, or that a management
		/// server manages, may not be changed here: the user is told and true returned.
		/// </summary>
		public static bool IsJobLockedOrManaged(IWin32Window owner, string title, VProConnection conn, object job)
		{
			ImageJob imageJob = job as ImageJob;
			IP2vSystemInfo convertJob = job as IP2vSystemInfo;
			string id = (imageJob != null) ? imageJob.ID : (convertJob != null) ? convertJob.ID : null;
			if (id == null)
				return false;
			string name = (imageJob != null) ? imageJob.DisplayName : convertJob.ComputerName;
			string key = null;
			if (((IProtectorAuto4)conn.Protector).IsImageJobLocked(id))
				key = (imageJob != null) ? "ERR_BACKUP_LOCKED" : "ERR_CONVERSION_LOCKED";
			else if ((imageJob is IImageJob5 && ((IImageJob5)imageJob).Managed)
				|| (convertJob is IP2vSystemInfo2 && ((IP2vSystemInfo2)convertJob).Managed))
				key = (imageJob != null) ? "ERR_BACKUP_MANAGED" : "ERR_CONVERSION_MANAGED";
			if (key == null)
				return false;
			AlertDialog.Show(owner, StringTable.Format(key, name), title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			return true;
		}

		/// <summary>
		/// After a job is added or changed: the connection's jobs and locations, and the location
		/// templates, are read again so every screen sees the job's locations.
		/// </summary>
		public static void SyncLocations(VProConnection conn, object job)
		{
			conn.ImageJobsRefresh();
			conn.BackupLocationItemsRefresh();
			ProtectorUtils.InitLocationTypes(conn.Protector);
		}

		public static bool IsOffsiteConfigured(ImageJob job)
		{
			IImageJob5 job5 = job as IImageJob5;
			object[] offsite = (job5 != null) ? job5.OffsiteCopyLocations as object[] : null;
			return offsite != null && offsite.Length > 0;
		}

		/// <summary>
		/// One line per off-site destination of the job.
		/// </summary>
		public static string GetOffsiteSummaryText(ImageJob job)
		{
			StringBuilder sb = new StringBuilder();
			IImageJob5 job5 = job as IImageJob5;
			object[] offsite = (job5 != null) ? job5.OffsiteCopyLocations as object[] : null;
			if (offsite != null)
			{
				foreach (IImageLocation loc in offsite)
					sb.Append(StringTable.GetString("MSG_OFFSITE_DESTINATION")).Append("\t").Append(GetLocationDisplayPath(loc)).Append("\n");
			}
			return sb.ToString();
		}

		/// <summary>
		/// The destination's path, its drive and the space on it, one per line.
		/// </summary>
		public static string GetDestinationSummaryText(VProConnection conn, IImageLocation loc)
		{
			ulong free, total;
			GetDiskSpace(conn, loc, out free, out total);
			StringBuilder sb = new StringBuilder();
			sb.Append(StringTable.GetString("UIM_LABEL_SUMMARY_BACKUP_STORAGE_LOCATION")).Append("\t").Append(GetLocationDisplayPath(loc)).Append("\n");
			sb.Append(StringTable.GetString("COL_DRIVES")).Append("\t").Append(GetLocationDisplayRootText(conn, loc)).Append("\n");
			if (total > 0)
				sb.Append(StringTable.GetString("COL_DRIVE_SIZE")).Append("\t").Append(UIMainUtils.GetSizeString(free)).Append(" / ").Append(UIMainUtils.GetSizeString(total)).Append("\n");
			return sb.ToString();
		}

		/// <summary>
		/// Name, location and schedule of a file and folder backup job, one per line.
		/// </summary>
		public static string GetFileFolderBackupSummaryText(VProConnection conn, ImageJob job)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(StringTable.GetString("UIM_LABEL_SUMMARY_BACKUP_NAME")).Append("\t").Append(job.DisplayName).Append("\n");
			sb.Append(StringTable.GetString("UIM_LABEL_SUMMARY_BACKUP_STORAGE_LOCATION")).Append("\t").Append(GetLocationDisplayPath(ProtectorUtils.GetBackupLocationObject(job))).Append("\n");
			VProScheduler.Task task = job.Task as VProScheduler.Task;
			sb.Append(StringTable.GetString("UIM_LABEL_SUMMARY_BACKUP_SCHEDULE")).Append("\t").Append(
				(task != null) ? GetConvertScheduleSummaryText(task) : StringTable.GetString("MSG_NO_SCHEDULE")).Append("\n");
			return sb.ToString();
		}

		/// <summary>
		/// Whether an image (its set) has off-site copies.
		/// </summary>
		public static bool HasOffsiteCopies(Image img)
		{
			IImage5 img5 = img as IImage5;
			Array copies = (img5 != null) ? (Array)img5.OffsiteCopies : null;
			return copies != null && copies.Length > 0;
		}

		/// <summary>
		/// "Type (reason)": base, full, consolidated or incremental, made by the user, an event or the schedule.
		/// </summary>
		public static string GetImageTypeString(eIMAGE_TYPE type, eIMAGE_REASON reason)
		{
			string typeKey = (type == eIMAGE_TYPE.IMAGE_FULL) ? "IMAGE_TYPE_FULL"
				: (type == eIMAGE_TYPE.IMAGE_BASE) ? "IMAGE_TYPE_BASE"
				: (type == eIMAGE_TYPE.IMAGE_CONSOLIDATED) ? "IMAGE_TYPE_CONSOLIDATED"
				: "IMAGE_TYPE_INCREMENTAL";
			string reasonKey = (reason == eIMAGE_REASON.REASON_USER) ? "IMAGE_REASON_MANUAL"
				: (reason == eIMAGE_REASON.REASON_EVENT) ? "IMAGE_REASON_TRIGGERED"
				: "IMAGE_REASON_AUTOMATIC";
			return StringTable.Format("IMAGE_TYPE_DISPLAY_FORMAT", StringTable.GetString(typeKey), StringTable.GetString(reasonKey));
		}

		/// <summary>
		/// Deleted, unavailable (missing), off-site (a copy) or else normal.
		/// </summary>
		public static string GetImageStateString(eIMAGE_STATE state)
		{
			string name = state.ToString().ToUpperInvariant();
			string key = name.Contains("DELETED") ? "IMAGE_STATE_DELETED"
				: (name.Contains("UNAVAILABLE") || name.Contains("MISSING")) ? "IMAGE_STATE_UNAVAILABLE"
				: (name.Contains("COPY_DST") || name.Contains("OFF_SITE")) ? "IMAGE_STATE_OFFSITE"
				: "IMAGE_STATE_NORMAL";
			return StringTable.GetString(key);
		}

		/// <summary>
		/// "h:mm:ss" of an elapsed time in seconds.
		/// </summary>
		public static string GetElapsedTimeString(ulong seconds)
		{
			TimeSpan span = TimeSpan.FromSeconds(seconds);
			return String.Format("{0}:{1:00}:{2:00}", (int)span.TotalHours, span.Minutes, span.Seconds);
		}

		/// <summary>
		/// The date and time formats of the user's culture, fixed to the Gregorian calendar so
		/// that dates read the same in every list.
		/// </summary>
		public static DateTimeFormatInfo GetFixedDateTimeFormatInfo()
		{
			DateTimeFormatInfo info = (DateTimeFormatInfo)CultureInfo.CurrentCulture.DateTimeFormat.Clone();
			if (!(info.Calendar is GregorianCalendar))
				info.Calendar = new GregorianCalendar();
			return info;
		}
		#endregion

		#region Status
		/// <summary>
		/// The alert status of a volume, from its policy level.
		/// </summary>
		public static int GetAlertStatusForVolume(VProConnection conn, Volume vol)
		{
			IProtectorAuto4 p4 = (IProtectorAuto4)conn.Protector;
			object policies;
			switch (p4.get_VolumePolicyLevel(vol.ID, out policies))
			{
				case eALERTPOLICY_LEVEL.ALERTPOLICY_LEVEL_OK:
					return p4.IsBackupLocation(vol.ID) ? (int)TrafficLightLevel.AlertAppStorageStatus : (int)TrafficLightLevel.AlertAppOkStatus;
				case eALERTPOLICY_LEVEL.ALERTPOLICY_LEVEL_NEEDS_ATTENTION:
					return (int)TrafficLightLevel.AlertAppWarnStatus;
				case eALERTPOLICY_LEVEL.ALERTPOLICY_LEVEL_URGENT:
					return (int)TrafficLightLevel.AlertAppCriticalStatus;
				default:
					return (int)TrafficLightLevel.AlertAppError;
			}
		}

		public static ePOLICYLIST_TYPE GetIncludeStateForVolume(VProConnection conn, string volId)
		{
			return ((IPolicyList)((IProtectorAuto4)conn.Protector).get_VolumePolicyObject(volId)).Type;
		}

		public static void SetIncludeStateForVolume(VProConnection conn, string volId, ePOLICYLIST_TYPE type)
		{
			((IProtectorAuto4)conn.Protector).SetPolicyCheckLevel(volId, type, null);
		}

		/// <summary>
		/// Adds to related the volumes that share an include tag (same application data) with vol
		/// and are not in vols yet.
		/// </summary>
		public static void CheckVolForIncludeTags(Volume vol, Volume[] vols, List<Volume> related)
		{
			IVolume5 vol5 = vol as IVolume5;
			if (vol5 == null || String.IsNullOrEmpty(vol5.VolumeTagExclusive) || vols == null)
				return;
			foreach (Volume other in vols)
			{
				IVolume5 other5 = other as IVolume5;
				if (other5 != null && other.ID != vol.ID && other5.VolumeTagExclusive == vol5.VolumeTagExclusive && !related.Contains(other))
					related.Add(other);
			}
		}

		/// <summary>
		/// Writes the computer's status problem into the label, with the remedy as its link, and
		/// returns the remedy the link runs.
		/// </summary>
		public static REMEDY_ACTION DisplayStatusProblem(VProConnection conn, LinkLabel label, IAlertPolicy policy, string problemVolume)
		{
			string ff = (problemVolume == VOL_ID_FILE_FOLDER) ? "_FF" : "";
			eALERTPOLICY_REMEDY remedy = (policy != null) ? policy.Remedy : eALERTPOLICY_REMEDY.ALERTPOLICY_REMEDY_NONE;
			switch (remedy)
			{
				case eALERTPOLICY_REMEDY.ALERTPOLICY_REMEDY_CREATE_BACKUP_JOB:
					FillLinkLabel(label, StringTable.GetString("HOME_PAGE_REMEDY_DEFINE_BACKUP" + ff), StringTable.GetString("HOME_PAGE_REMEDY_DEFINE_BACKUP_LINK"));
					return REMEDY_ACTION.DEFINE_BACKUP;
				case eALERTPOLICY_REMEDY.ALERTPOLICY_REMEDY_CREATE_BACKUP_NOW:
					FillLinkLabel(label, StringTable.GetString("HOME_PAGE_REMEDY_CREATE_RECOVERY_POINT" + ff), StringTable.GetString("HOME_PAGE_REMEDY_CREATE_RECOVERY_POINT_LINK"));
					return REMEDY_ACTION.CREATE_RECOVERY_POINT;
				case eALERTPOLICY_REMEDY.ALERTPOLICY_REMEDY_FREE_DISK_SPACE:
					FillLinkLabel(label, StringTable.GetString("HOME_PAGE_REMEDY_FREE_DISK_SPACE"), StringTable.GetString("HOME_PAGE_REMEDY_FREE_DISK_SPACE_LINK"));
					return REMEDY_ACTION.FREE_DISK_SPACE;
				case eALERTPOLICY_REMEDY.ALERTPOLICY_REMEDY_CONNECT_BACKUPSTORAGE:
					FillLinkLabel(label, StringTable.GetString("HOME_PAGE_REMEDY_CONNECT_BACKUPSTORAGE"), null);
					return REMEDY_ACTION.CONNECT_BACKUP_STORAGE;
				default:
					string key = (conn.OverallComputerStatus == (int)eALERTSTATUS.eALERT_GREEN) ? "HOME_PAGE_STATUS_PROTECTED"
						: (conn.OverallComputerStatus == (int)eALERTSTATUS.eALERT_YELLOW) ? "HOME_PAGE_STATUS_PARTIALLY_PROTECTED"
						: "HOME_PAGE_STATUS_NOT_PROTECTED";
					FillLinkLabel(label, StringTable.GetString(key), null);
					return REMEDY_ACTION.NONE;
			}
		}

		/// <summary>
		/// Runs the remedy of the status problem: the screen that defines a backup, runs one, or
		/// frees space at the backup location.
		/// </summary>
		public static void FixStatusProblem(VProConnection conn, Form owner, REMEDY_ACTION action, IAlertPolicy policy, string problemVolume)
		{
			switch (action)
			{
				case REMEDY_ACTION.DEFINE_BACKUP:
					ImageJob job = new ImageJobClass();
					if (problemVolume != null && problemVolume != VOL_ID_FILE_FOLDER)
						job.Volumes = new object[] { problemVolume };
					new WizardAddProtection(conn, job, false, true, problemVolume == VOL_ID_FILE_FOLDER).ShowDialog(owner);
					break;
				case REMEDY_ACTION.CREATE_RECOVERY_POINT:
					new DlgBackupMyComputerNow(conn, DlgBackupMyComputerNow.JobMode.BACKUP_NOW).ShowDialog(owner);
					break;
				case REMEDY_ACTION.FREE_DISK_SPACE:
					Volume vol = (problemVolume != null) ? conn.GetVolume(problemVolume) : null;
					new DlgBackupLocationContents(conn, (vol != null) ? vol.MountPoint : null).ShowDialog(owner);
					break;
				case REMEDY_ACTION.CONNECT_BACKUP_STORAGE:
					conn.RescanDisks();
					break;
			}
		}

		/// <summary>
		/// Sets the label's text from the format, with {0} replaced by the link text that becomes
		/// the label's link (no link when linkText is null).
		/// </summary>
		public static void FillLinkLabel(LinkLabel label, string format, string linkText)
		{
			format = format ?? "";
			label.Links.Clear();
			if (linkText == null)
			{
				label.Text = format;
				return;
			}
			int start = format.IndexOf("{0}");
			if (start < 0)
			{
				label.Text = format + " " + linkText;
				start = format.Length + 1;
			}
			else
			{
				label.Text = format.Replace("{0}", linkText);
			}
			label.Links.Add(start, linkText.Length);
		}
		#endregion
	}
}
