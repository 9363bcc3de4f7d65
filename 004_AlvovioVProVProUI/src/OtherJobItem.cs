using System;
using System.Text;
using System.Windows.Forms;
using Alvovio.Resources;
using VProObj;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// One list row for a backup job (the image-job twin of ConvertOtherJobItem). The properties
	/// catch their own errors and report them against this.ListView.
	/// </summary>
	public class OtherJobItem : ListViewItem
	{
		/// <summary>
		/// Protection types (iProtectionType) of a row.
		/// </summary>
		public enum eOtherJobInfo
		{
			PROTECTION_TYPE_USER_DEFINED = 1,
			PROTECTION_TYPE_NETWORK = 2,
			PROTECTION_TYPE_USB = 4,
			PROTECTION_TYPE_CONTINUOUS = 8
		}

		public const int COLUMN_NAME = 0;
		public const int COLUMN_TYPE = 1;
		public const int COLUMN_LOCATION = 2;
		public const int COLUMN_LAST_RUN = 3;
		public const int COLUMN_NEXT_RUN = 4;

		protected VProConnection m_Connection;
		protected Volume m_Volume;
		protected ImageJob m_ImageJob;
		protected int m_iProtectionType;

		public OtherJobItem()
		{
		}

		public OtherJobItem(VProConnection conn, Volume vol, ImageJob job, int iProtectionType)
		{
			m_Connection = conn;
			m_Volume = vol;
			m_ImageJob = job;
			m_iProtectionType = iProtectionType;
		}

		public Volume Volume
		{
			get { return m_Volume; }
		}

		public ImageJob ImageJob
		{
			get { return m_ImageJob; }
			set { m_ImageJob = value; }
		}

		public int iProtectionType
		{
			get { return m_iProtectionType; }
		}

		private void ReportError(Exception ex)
		{
			VProUtils.ShowErrorMessage((ListView != null) ? ListView.Handle : IntPtr.Zero, StringTable.GetString("TITLE_ERROR"),
				new Result("ERR_CANNOT_RETRIEVE_PROTECTION_SETTINGS"), ex.Message, VProUtils.MessageFlags.Error);
		}

		public new string Name
		{
			get
			{
				if (m_iProtectionType == (int)eOtherJobInfo.PROTECTION_TYPE_CONTINUOUS)
					return StringTable.GetString("UIM_CONTINUOUS_GOBACK_PROTECTION");
				return (m_ImageJob != null) ? m_ImageJob.DisplayName : StringTable.GetString("UIM_NOT_APPLICABLE");
			}
		}

		public bool bEnabled
		{
			get
			{
				try
				{
					return (m_ImageJob == null) || m_ImageJob.Enabled;
				}
				catch (Exception ex)
				{
					ReportError(ex);
					return true;
				}
			}
		}

		/// <summary>
		/// A job can run when every volume it backs up is on the computer.
		/// </summary>
		public bool bJobValid
		{
			get
			{
				if (m_ImageJob == null || m_Connection == null)
					return false;
				object[] volumes = m_ImageJob.Volumes as object[];
				if (volumes != null)
				{
					foreach (object id in volumes)
					{
						if (m_Connection.GetVolume(id as string) == null)
							return false;
					}
				}
				return true;
			}
		}

		public string Type
		{
			get
			{
				switch (m_iProtectionType)
				{
					case 1:
						return StringTable.GetString("UIM_TYPE_FILE_FOLDER");
					case 2:
						return StringTable.GetString("UIM_TYPE_FULL_BACKUP");
					case 4:
						return StringTable.GetString("UIM_TYPE_BASE_AND_INCREMENTAL");
					case 8:
						return StringTable.GetString("UIM_TYPE_CONTINUOUS");
					default:
						return StringTable.GetString("UIM_NOT_APPLICABLE");
				}
			}
		}

		/// <summary>
		/// The drives the job backs up, "Name (C:\); Name (D:\)".
		/// </summary>
		public string Contents
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				try
				{
					object[] volumes = (m_ImageJob != null) ? m_ImageJob.Volumes as object[] : null;
					if (volumes != null)
					{
						foreach (object id in volumes)
						{
							Volume vol = m_Connection.GetVolume(id as string);
							if (sb.Length > 0)
								sb.Append("; ");
							sb.Append((vol != null) ? VProUtils.GetVolumeDisplayText(vol) : id as string);
						}
					}
				}
				catch (Exception ex)
				{
					ReportError(ex);
				}
				return sb.ToString();
			}
		}

		public string Location
		{
			get
			{
				try
				{
					if (m_ImageJob != null)
						return ProtectorUtils.GetBackupLocation(m_ImageJob);
				}
				catch (Exception ex)
				{
					ReportError(ex);
				}
				return StringTable.GetString("UIM_NOT_APPLICABLE");
			}
		}

		public string DisplayLocation
		{
			get
			{
				try
				{
					if (m_ImageJob != null)
						return ProtectorUtils.GetDisplayBackupPath(m_Connection, m_ImageJob);
				}
				catch (Exception ex)
				{
					ReportError(ex);
				}
				return StringTable.GetString("UIM_NOT_APPLICABLE");
			}
		}

		/// <summary>
		/// When the job last ran, local time.
		/// </summary>
		public string LastRun
		{
			get
			{
				if (m_ImageJob == null || m_ImageJob.LastRunTime == DateTime.MinValue)
					return StringTable.GetString("UIM_NOT_APPLICABLE");
				return new DateTimeString(m_ImageJob.LastRunTime.ToLocalTime()).DateString;
			}
		}

		/// <summary>
		/// When the job last made a recovery point (its last successful run).
		/// </summary>
		public string LastBackup
		{
			get
			{
				if (m_ImageJob == null || !m_ImageJob.LastRunSucceeded)
					return StringTable.GetString("UIM_NOT_APPLICABLE");
				return LastRun;
			}
		}

		public string NextRun
		{
			get
			{
				if (m_iProtectionType == (int)eOtherJobInfo.PROTECTION_TYPE_CONTINUOUS || m_ImageJob == null)
					return StringTable.GetString("UIM_OFF");
				VProScheduler.Task task = (m_ImageJob.IncrementalTask ?? m_ImageJob.Task) as VProScheduler.Task;
				return ProtectorUtils.GetNextRunTimeString(m_ImageJob, task);
			}
		}

		/// <summary>
		/// Whether the job copies its recovery points off-site, and where.
		/// </summary>
		public string OffsiteStatus
		{
			get
			{
				if (!VProUtils.IsOffsiteConfigured(m_ImageJob))
					return StringTable.GetString("UIM_OFF");
				return ProtectorUtils.FixLineFeeds(VProUtils.GetOffsiteSummaryText(m_ImageJob)).Trim();
			}
		}

		/// <summary>
		/// Disabled jobs show grey, jobs that cannot run red.
		/// </summary>
		public void ShowIcons()
		{
			ForeColor = !bJobValid ? System.Drawing.Color.Red : bEnabled ? System.Drawing.SystemColors.WindowText : System.Drawing.SystemColors.GrayText;
		}

		public void ShowProperties()
		{
			try
			{
				SubItems.Clear();
				SubItems.Insert(COLUMN_NAME, new ListViewSubItem(this, Name));
				SubItems.Insert(COLUMN_TYPE, new ListViewSubItem(this, Type));
				SubItems.Insert(COLUMN_LOCATION, new ListViewSubItem(this, DisplayLocation));
				SubItems.Insert(COLUMN_LAST_RUN, new ListViewSubItem(this, LastRun));
				SubItems.Insert(COLUMN_NEXT_RUN, new ListViewSubItem(this, NextRun));
				ShowIcons();
			}
			catch (Exception ex)
			{
				ReportError(ex);
			}
		}
	}
}
