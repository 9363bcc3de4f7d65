using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using VProAuto;
using VProObj;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// The product's other programs open a console screen through this class (IVproUI). It
	/// connects to the agent it is handed, opens the screen the FormType names and reports the
	/// outcome as a StatusMessage. CreateForm holds the FormType to screen mapping, which the
	/// console's command line uses too.
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public class VproUIDialog : IVproUI
	{
		/// <summary>
		/// How long ShowDialog waits for the agent to answer.
		/// </summary>
		private const int CONNECT_TIMEOUT_MS = 20000;

		public VproUIDialog()
		{
		}

		/// <summary>
		/// iProtectorAuto may be null, which connects to the local agent. Drive is required by the
		/// screens that work on one drive, ImageFile by exploring a recovery point.
		/// </summary>
		public StatusMessage ShowDialog(FormType frmType, object iProtectorAuto, string Drive, string ImageFile)
		{
			if (!Enum.IsDefined(typeof(FormType), frmType))
				return StatusMessage.ERR_FORMTYPE_REQUIRED;
			if (RequiresDrive(frmType) && String.IsNullOrEmpty(Drive))
				return StatusMessage.ERR_DRIVE_REQUIRED;
			if (RequiresImageFile(frmType) && String.IsNullOrEmpty(ImageFile))
				return StatusMessage.ERR_IMAGEFILE_REQUIRED;

			VProConnection conn = Connect(iProtectorAuto as IProtectorAuto);
			if (conn == null)
				return StatusMessage.ERR_CONNECTING;

			Form form;
			try
			{
				form = CreateForm(frmType, conn, Drive, ImageFile);
			}
			catch (Exception ex)
			{
				ProtectorUtils.OutputDebugInfo(ex, "VproUIDialog.ShowDialog");
				return StatusMessage.ERR_GENERIC;
			}

			try
			{
				// Progress and quota enforcement run their own windows; for them there is no form.
				if (form != null)
				{
					form.StartPosition = FormStartPosition.CenterScreen;
					form.ShowDialog();
					form.Dispose();
				}
			}
			catch (Exception ex)
			{
				ProtectorUtils.OutputDebugInfo(ex, "VproUIDialog.ShowDialog");
				return StatusMessage.ERR_SHOWING_DIALOG;
			}
			return StatusMessage.SUCCESS;
		}

		/// <summary>
		/// Connects to the agent and waits until it answers; null when it does not.
		/// </summary>
		public static VProConnection Connect(IProtectorAuto protector)
		{
			try
			{
				VProConnection conn = new VProConnection(protector, null);
				conn.ConnectComputer();
				int waited = 0;
				while (conn.State == VProConnection.ConnectionState.Connecting && waited < CONNECT_TIMEOUT_MS)
				{
					Thread.Sleep(100);
					waited += 100;
				}
				return conn.IsConnected ? conn : null;
			}
			catch (Exception ex)
			{
				ProtectorUtils.OutputDebugInfo(ex, "VproUIDialog.Connect");
				return null;
			}
		}

		public static bool RequiresDrive(FormType frmType)
		{
			return frmType == FormType.DriveBackUpDlg
				|| frmType == FormType.MoveBackUpLocationDlg
				|| frmType == FormType.AddInitialProtectionDlg;
		}

		public static bool RequiresImageFile(FormType frmType)
		{
			return frmType == FormType.ExploreRestorePointsDlg;
		}

		/// <summary>
		/// The screen a FormType names, on the given connection. Progress and quota enforcement
		/// open their own windows here and return null.
		/// </summary>
		public static Form CreateForm(FormType frmType, VProConnection conn, string drive, string imageFile)
		{
			switch (frmType)
			{
				case FormType.BackupMyComputerNowDlg:
					return new DlgBackupMyComputerNow(conn, DlgBackupMyComputerNow.JobMode.BACKUP_NOW);
				case FormType.DriveBackUpDlg:
					return new DlgBackupMyComputerNow(conn, DlgBackupMyComputerNow.JobMode.BACKUP_NOW,
						UIMainUtils.GetMatchingImageJobsBackupDrive(conn, drive));
				case FormType.ShowProgressDlg:
					ProtectorUtils.ShowProgressDlg(IntPtr.Zero, conn.Protector, false, false);
					return null;
				case FormType.AboutDlg:
					return new SymAbout(conn);
				case FormType.ExportWizard:
					return new WizardArchive(conn, imageFile);
				case FormType.ViewEventsDlg:
					return new DlgViewEvents(conn.Protector);
				case FormType.OptionsWizard:
					return new RADOptions(conn, conn.ComputerName);
				case FormType.RestoreComputerDlg:
					return new DlgRestorePointsDate(conn);
				case FormType.RestoreFilesDlg:
					return new DlgFileFolder(conn);
				case FormType.ExploreRestorePointsDlg:
					return CreateExploreForm(conn, imageFile);
				case FormType.CopyDriveWizard:
					return new WizardCopyVolume(conn, new CopyJobClass());
				case FormType.HelpDlg:
					return new DlgUserAssistance();
				case FormType.EnforceQuotaDlg:
					UIMainUtils.EnforceSizeQuotas(null, conn, null, drive);
					return null;
				case FormType.PushbuttonConfigDlg:
					return new DlgPushButtonConfig(conn);
				case FormType.AddInitialProtectionDlg:
					ArrayList alDrives = new ArrayList();
					Volume vol = FindVolume(conn, drive);
					if (vol != null)
						alDrives.Add(vol);
					return new DlgAddInitialProtection(conn, alDrives);
				case FormType.MoveBackUpLocationDlg:
					return new DlgChangeBackupLocation(conn, drive);
			}
			throw new ArgumentOutOfRangeException("frmType");
		}

		/// <summary>
		/// The drive given as "C", "C:" or "C:\", matched against the mount points.
		/// </summary>
		private static Volume FindVolume(VProConnection conn, string drive)
		{
			if (String.IsNullOrEmpty(drive) || conn.Volumes == null)
				return null;
			string sDrive = drive.TrimEnd('\\').TrimEnd(':').ToUpperInvariant();
			foreach (Volume v in conn.Volumes)
			{
				if (v.MountPoint != null && v.MountPoint.TrimEnd('\\').TrimEnd(':').ToUpperInvariant() == sDrive)
					return v;
			}
			return null;
		}

		/// <summary>
		/// Mounting the recovery point that holds the image file.
		/// </summary>
		private static Form CreateExploreForm(VProConnection conn, string imageFile)
		{
			foreach (RestorePointItem item in UCtrlRecPointSelection.BuildRecoveryPoints(conn))
			{
				foreach (string sFile in item.AllImageFilesWithPath)
				{
					if (String.Compare(sFile, imageFile, StringComparison.OrdinalIgnoreCase) == 0)
					{
						string sNetUsername = "";
						string sNetPassword = "";
						return new DlgMountConfirm(new ArrayList(item.alImageRestorePoints), conn, true, ref sNetUsername, ref sNetPassword);
					}
				}
			}
			throw new ArgumentException(imageFile);
		}
	}
}
