using System;
using System.Collections;
using System.Collections.Generic;
using System.Management;
using System.Threading;
using System.Windows.Forms;
using VProAuto;
using VProObj;
using VProSvc;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// One connection to the engine of one computer. It keeps the computer's volumes, jobs and
	/// status as last read, watches the engine on background threads and raises the change events
	/// from those threads (handlers marshal to their UI thread themselves).
	/// </summary>
	public class VProConnection
	{
		public delegate void AgentStatusChangedDelegate(VProConnection vProConn);
		public delegate void StatusInfoChangedDelegate(VProConnection vProConn, string statusDescription, int statusProgress);
		public delegate void VolumesChangedDelegate(VProConnection vProConn);
		public delegate void ImageJobsChangedDelegate(VProConnection vProConn);
		public delegate void JobCompletedChangedDelegate(VProConnection vProConn);
		public delegate void ConvertJobsChangedDelegate(VProConnection vProConn);
		public delegate void RescanDisksCompleteDelegate(VProConnection vProConn);
		public delegate void ComputerConnectionChangedDelegate(VProConnection vProConn);
		public delegate bool GetCredentialsForRemoteManagementDelegate(VProConnection vProConn);

		public enum ConnectionState
		{
			Disconnected,
			Connecting,
			Connected
		}

		public event AgentStatusChangedDelegate AgentStatusChanged;
		public event StatusInfoChangedDelegate StatusInfoChanged;
		public event VolumesChangedDelegate VolumesChanged;
		public event ImageJobsChangedDelegate ImageJobsChanged;
		public event JobCompletedChangedDelegate JobCompletedChanged;
		public event ConvertJobsChangedDelegate ConvertJobsChanged;
		public event RescanDisksCompleteDelegate RescanDisksComplete;
		public event ComputerConnectionChangedDelegate ComputerConnectionChanged;
		public event GetCredentialsForRemoteManagementDelegate GetCredentialsForRemoteManagement;

		private IProtectorAuto m_Protector;
		private string m_sComputerName;
		private ConnectionState m_State = ConnectionState.Disconnected;
		private bool m_bHandledFirstConnection;
		private bool m_bWatching;
		private int m_nRescanDisks;
		private string m_sAgentName = "";
		private string m_sAgentVersion = "";
		private bool m_bSupportedVersion;
		private string m_sStatus = "";
		private Volume[] m_Volumes;
		private ImageJob[] m_Jobs;
		private List<IP2vSystemInfo> m_ConvertJobs;
		private ArrayList m_alBackupLocationItems;
		private int m_nOverallStatus = (int)eALERTSTATUS.eALERT_RESULT_UNKNOWN;
		private IAlertPolicy m_ComputerPolicy;
		private string m_sProblemVolume;

		/// <summary>
		/// protector may be null: ConnectComputer then creates the engine of the computer. A null
		/// computer name stands for the local computer.
		/// </summary>
		public VProConnection(IProtectorAuto protector, string computerName)
		{
			m_Protector = protector;
			m_sComputerName = String.IsNullOrEmpty(computerName) ? SystemInformation.ComputerName : computerName;
		}

		public IProtectorAuto Protector
		{
			get { return m_Protector; }
		}

		public string ComputerName
		{
			get { return m_sComputerName; }
		}

		public bool IsLocalComputer
		{
			get { return ManagedComputers.IsLocalComputer(m_sComputerName); }
		}

		public bool IsConnected
		{
			get { return m_State == ConnectionState.Connected; }
			set { m_State = value ? ConnectionState.Connected : ConnectionState.Disconnected; }
		}

		public ConnectionState State
		{
			get { return m_State; }
		}

		public bool HandledFirstConnection
		{
			get { return m_bHandledFirstConnection; }
			set { m_bHandledFirstConnection = value; }
		}

		public int NumberOfRescanDisks
		{
			get { return m_nRescanDisks; }
		}

		public string AgentName
		{
			get { return m_sAgentName; }
		}

		public string AgentVersion
		{
			get { return m_sAgentVersion; }
		}

		/// <summary>
		/// The console drives the engine through IProtectorAuto4 and later; an older engine is not supported.
		/// </summary>
		public bool SupportedVersion
		{
			get { return m_bSupportedVersion; }
		}

		/// <summary>
		/// The engine's last status description.
		/// </summary>
		public string Status
		{
			get { return m_sStatus; }
		}

		public string RemoteUserName { get; set; }
		public string RemotePassword { get; set; }
		public string RemoteDomain { get; set; }
		public Form ParentForm { get; set; }

		public Volume[] Volumes
		{
			get { return m_Volumes; }
		}

		public ImageJob[] Jobs
		{
			get { return m_Jobs; }
		}

		/// <summary>
		/// eALERTSTATUS of the whole computer, from its policy level.
		/// </summary>
		public int OverallComputerStatus
		{
			get { return m_nOverallStatus; }
		}

		/// <summary>
		/// The policy that sets the computer's status, or null.
		/// </summary>
		public IAlertPolicy ComputerPolicy
		{
			get { return m_ComputerPolicy; }
		}

		/// <summary>
		/// The volume (or VProUtils.VOL_ID_FILE_FOLDER) whose policy sets the computer's status.
		/// </summary>
		public string ProblemVolume
		{
			get { return m_sProblemVolume; }
		}

		/// <summary>
		/// The backup locations of the jobs and the default location, built on first use.
		/// </summary>
		public ArrayList BackupLocationItems
		{
			get
			{
				if (m_alBackupLocationItems == null)
					BackupLocationItemsRefresh();
				return m_alBackupLocationItems;
			}
		}

		/// <summary>
		/// Connects on a background thread: status events come while it reads the computer,
		/// ComputerConnectionChanged when it is done. The local engine is created at once (callers
		/// read Protector right after), a remote one on that thread.
		/// </summary>
		public void ConnectComputer()
		{
			if (m_Protector == null && IsLocalComputer)
				m_Protector = CreateProtector();
			m_State = ConnectionState.Connecting;
			Thread t = new Thread(new ThreadStart(this.Connect));
			t.IsBackground = true;
			t.Start();
		}

		private IProtectorAuto CreateProtector()
		{
			if (IsLocalComputer)
				return new ProtectorAutoClass();
			Type type = Type.GetTypeFromCLSID(typeof(ProtectorAutoClass).GUID, m_sComputerName, true);
			return (IProtectorAuto)VProUtils.CreateComObject(type);
		}

		private void Connect()
		{
			bool bRetry = true;
			while (bRetry)
			{
				bRetry = false;
				try
				{
					if (m_Protector == null)
						m_Protector = CreateProtector();
					AgentInfo info = (AgentInfo)m_Protector.About;
					m_sAgentName = info.ProductName ?? "";
					m_sAgentVersion = info.ProductVersion ?? "";
					m_bSupportedVersion = m_Protector is IProtectorAuto4;
					if (!m_bSupportedVersion)
						throw new NotSupportedException(m_sAgentName);
					ReadStatus();
					ReadVolumes();
					ImageJobsRefresh();
					ReadConvertJobs();
					ComputerPolicyRefresh();
					m_alBackupLocationItems = null;
					m_State = ConnectionState.Connected;
					StartWatching();
				}
				catch (UnauthorizedAccessException ex)
				{
					ProtectorUtils.OutputDebugInfo("VProConnection.Connect " + m_sComputerName + ": " + ex.Message);
					m_State = ConnectionState.Disconnected;
					// The user is asked for credentials of the remote computer and the connection is
					// tried again with them.
					GetCredentialsForRemoteManagementDelegate ask = GetCredentialsForRemoteManagement;
					if (!IsLocalComputer && ask != null && ask(this))
					{
						m_Protector = null;
						bRetry = true;
					}
				}
				catch (Exception ex)
				{
					ProtectorUtils.OutputDebugInfo("VProConnection.Connect " + m_sComputerName + ": " + ex.Message);
					m_State = ConnectionState.Disconnected;
				}
			}
			ComputerConnectionChangedDelegate changed = ComputerConnectionChanged;
			if (changed != null)
				changed(this);
			RaiseAgentStatusChanged();
		}

		/// <summary>
		/// Checks that the engine still answers; a failure marks the connection disconnected.
		/// </summary>
		public void ValidateConnection()
		{
			if (m_Protector == null || !IsConnected)
				return;
			try
			{
				ReadStatus();
			}
			catch (Exception ex)
			{
				ProtectorUtils.OutputDebugInfo("VProConnection.ValidateConnection " + ex.Message);
				LostConnection();
			}
		}

		/// <summary>
		/// After a call to the engine failed: the connection is checked, so that a failure because
		/// the engine is gone marks it disconnected.
		/// </summary>
		public void ValidateConnection(Exception e)
		{
			ProtectorUtils.OutputDebugInfo("VProConnection.ValidateConnection " + m_sComputerName + ": " + e.Message);
			ValidateConnection();
		}

		private void LostConnection()
		{
			if (m_State == ConnectionState.Disconnected)
				return;
			m_State = ConnectionState.Disconnected;
			ComputerConnectionChangedDelegate changed = ComputerConnectionChanged;
			if (changed != null)
				changed(this);
			RaiseAgentStatusChanged();
		}

		private void ReadStatus()
		{
			IAgentStatus status = (IAgentStatus)m_Protector.Status;
			m_sStatus = status.Description;
			StatusInfoChangedDelegate handler = StatusInfoChanged;
			if (handler != null)
				handler(this, status.Description, status.Progress);
		}

		private void ReadVolumes()
		{
			object[] vols = (object[])m_Protector.Volumes;
			Volume[] volumes = new Volume[vols == null ? 0 : vols.Length];
			for (int i = 0; i < volumes.Length; i++)
				volumes[i] = (Volume)vols[i];
			m_Volumes = volumes;
			m_alBackupLocationItems = null;
		}

		private void ReadConvertJobs()
		{
			List<IP2vSystemInfo> jobs = new List<IP2vSystemInfo>();
			IProtectorAuto6 p6 = m_Protector as IProtectorAuto6;
			object[] all = (p6 == null) ? null : (object[])p6.ConversionJobs;
			if (all != null)
			{
				foreach (object o in all)
					jobs.Add((IP2vSystemInfo)o);
			}
			m_ConvertJobs = jobs;
		}

		/// <summary>
		/// Reads the job list again from the engine.
		/// </summary>
		public void ImageJobsRefresh()
		{
			object[] all = (object[])m_Protector.ImageJobs;
			ImageJob[] jobs = new ImageJob[all == null ? 0 : all.Length];
			for (int i = 0; i < jobs.Length; i++)
				jobs[i] = (ImageJob)all[i];
			m_Jobs = jobs;
			m_alBackupLocationItems = null;
		}

		/// <summary>
		/// Reads the computer's policy level again: the overall status, and the policy and volume behind it.
		/// </summary>
		public void ComputerPolicyRefresh()
		{
			try
			{
				object volumes;
				object policies;
				eALERTPOLICY_LEVEL level = ((IProtectorAuto4)m_Protector).get_ComputerPolicyLevel(true, out volumes, out policies);
				object[] aVolumes = volumes as object[];
				object[] aPolicies = policies as object[];
				m_sProblemVolume = (aVolumes != null && aVolumes.Length > 0) ? (string)aVolumes[0] : null;
				m_ComputerPolicy = (aPolicies != null && aPolicies.Length > 0) ? (IAlertPolicy)aPolicies[0] : null;
				switch (level)
				{
					case eALERTPOLICY_LEVEL.ALERTPOLICY_LEVEL_OK:
						m_nOverallStatus = (int)eALERTSTATUS.eALERT_GREEN;
						break;
					case eALERTPOLICY_LEVEL.ALERTPOLICY_LEVEL_IGNORE:
						m_nOverallStatus = (int)eALERTSTATUS.eALERT_IGNORED;
						break;
					case eALERTPOLICY_LEVEL.ALERTPOLICY_LEVEL_NEEDS_ATTENTION:
						m_nOverallStatus = (int)eALERTSTATUS.eALERT_YELLOW;
						break;
					case eALERTPOLICY_LEVEL.ALERTPOLICY_LEVEL_URGENT:
						m_nOverallStatus = (int)eALERTSTATUS.eALERT_RED;
						break;
					default:
						m_nOverallStatus = (int)eALERTSTATUS.eALERT_RESULT_UNKNOWN;
						break;
				}
			}
			catch (Exception ex)
			{
				ProtectorUtils.OutputDebugInfo("VProConnection.ComputerPolicyRefresh " + ex.Message);
				m_nOverallStatus = (int)eALERTSTATUS.eALERT_RESULT_UNKNOWN;
			}
		}

		/// <summary>
		/// Reads the volumes again and tells the listeners (after a change of their status settings).
		/// </summary>
		public void UpdateVolumesChange()
		{
			ReadVolumes();
			RaiseVolumesChanged();
		}

		/// <summary>
		/// Has the engine rescan the disks on a background thread; VolumesChanged and then
		/// RescanDisksComplete follow.
		/// </summary>
		public void RescanDisks()
		{
			m_nRescanDisks++;
			Thread t = new Thread(new ThreadStart(delegate
			{
				try
				{
					m_Protector.Refresh();
					UpdateVolumesChange();
				}
				catch (Exception ex)
				{
					ProtectorUtils.OutputDebugInfo("VProConnection.RescanDisks " + ex.Message);
				}
				RescanDisksCompleteDelegate done = RescanDisksComplete;
				if (done != null)
					done(this);
			}));
			t.IsBackground = true;
			t.Start();
		}

		public Volume GetVolume(string id)
		{
			Volume[] volumes = m_Volumes;
			if (volumes != null)
			{
				foreach (Volume vol in volumes)
				{
					if (String.Compare(vol.ID, id, true) == 0)
						return vol;
				}
			}
			return null;
		}

		public List<IP2vSystemInfo> GetConversionJobs()
		{
			if (m_ConvertJobs == null)
				ReadConvertJobs();
			return m_ConvertJobs;
		}

		/// <summary>
		/// Every location the jobs back up to, and the default location, each once.
		/// </summary>
		public List<IImageLocation> GetBackupDestinations()
		{
			List<IImageLocation> destinations = new List<IImageLocation>();
			IImageLocation defaultLocation = m_Protector.DefaultImageLocation as IImageLocation;
			if (defaultLocation != null)
				VProUtils.AddBackUpDestination(destinations, defaultLocation);
			ImageJob[] jobs = m_Jobs;
			if (jobs != null)
			{
				foreach (ImageJob job in jobs)
				{
					foreach (string volumeId in (object[])job.Volumes)
					{
						IImageLocation loc = job.get_Location(volumeId) as IImageLocation;
						if (loc != null)
							VProUtils.AddBackUpDestination(destinations, loc);
					}
				}
			}
			return destinations;
		}

		/// <summary>
		/// Builds the backup location items again: the default location first, then each job's
		/// locations with the job added to its item.
		/// </summary>
		public void BackupLocationItemsRefresh()
		{
			ArrayList items = new ArrayList();
			IImageLocation defaultLocation = m_Protector.DefaultImageLocation as IImageLocation;
			if (defaultLocation != null)
				UIMainUtils.AddBackupLocationToArray(this, items, defaultLocation, null, true);
			ImageJob[] jobs = m_Jobs;
			if (jobs != null)
			{
				foreach (ImageJob job in jobs)
				{
					foreach (string volumeId in (object[])job.Volumes)
					{
						IImageLocation loc = job.get_Location(volumeId) as IImageLocation;
						if (loc != null)
							UIMainUtils.AddBackupLocationToArray(this, items, loc, job, false);
					}
				}
			}
			foreach (BackupLocationItem item in items)
				item.InitImageRangeItems();
			m_alBackupLocationItems = items;
		}

		public void RemoveImageJobs(ArrayList alJobIDs)
		{
			foreach (string id in alJobIDs)
				m_Protector.RemoveImageJob(id);
			ImageJobsRefresh();
		}

		public void RemoveConvertJobs(ArrayList alJobIDs)
		{
			IProtectorAuto6 p6 = (IProtectorAuto6)m_Protector;
			foreach (string id in alJobIDs)
				p6.RemoveConversionJob(id);
			ReadConvertJobs();
		}

		/// <summary>
		/// The storage units an open-storage server offers through the named plug-in.
		/// </summary>
		public List<IOstLsuInfo> GetOstLsus(string plugin, string server, string userName, string password, bool bPasswordEncrypted)
		{
			List<IOstLsuInfo> lsus = new List<IOstLsuInfo>();
			object[] all = (object[])((IProtectorAuto7)m_Protector).GetOstLsus(plugin, server, userName, password, bPasswordEncrypted);
			if (all != null)
			{
				foreach (object o in all)
					lsus.Add((IOstLsuInfo)o);
			}
			return lsus;
		}

		/// <summary>
		/// Whether the computer runs a Windows the agent can be deployed to (NT 5 or later).
		/// </summary>
		public bool IsSupportedOS()
		{
			try
			{
				ManagementScope scope = new ManagementScope(@"\\" + m_sComputerName + @"\root\cimv2");
				ObjectQuery query = new ObjectQuery("SELECT Version FROM Win32_OperatingSystem");
				using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query))
				{
					foreach (ManagementObject os in searcher.Get())
						return new Version((string)os["Version"]).Major >= 5;
				}
			}
			catch (Exception ex)
			{
				ProtectorUtils.OutputDebugInfo("VProConnection.IsSupportedOS " + ex.Message);
			}
			return false;
		}

		#region Watching the engine
		private void StartWatching()
		{
			lock (this)
			{
				if (m_bWatching)
					return;
				m_bWatching = true;
			}
			Watch(delegate { m_Protector.WaitForStatusChange(); }, delegate
			{
				ReadStatus();
				RaiseAgentStatusChanged();
			});
			Watch(delegate { m_Protector.WaitForVolumeChanges(); }, delegate
			{
				ReadVolumes();
				ComputerPolicyRefresh();
				RaiseVolumesChanged();
			});
			Watch(delegate { m_Protector.WaitForJobChanges(); }, delegate
			{
				ImageJobsRefresh();
				ReadConvertJobs();
				ComputerPolicyRefresh();
				ImageJobsChangedDelegate jobs = ImageJobsChanged;
				if (jobs != null)
					jobs(this);
				ConvertJobsChangedDelegate converts = ConvertJobsChanged;
				if (converts != null)
					converts(this);
			});
			Watch(delegate { m_Protector.WaitForJobCompletedChange(); }, delegate
			{
				ComputerPolicyRefresh();
				JobCompletedChangedDelegate completed = JobCompletedChanged;
				if (completed != null)
					completed(this);
			});
		}

		/// <summary>
		/// One background thread that waits for one kind of change and handles it, until the
		/// engine stops answering.
		/// </summary>
		private void Watch(ThreadStart wait, ThreadStart handle)
		{
			Thread t = new Thread(new ThreadStart(delegate
			{
				while (true)
				{
					try
					{
						wait();
					}
					catch (ThreadAbortException)
					{
						// The program is ending.
						return;
					}
					catch (Exception ex)
					{
						ProtectorUtils.OutputDebugInfo("VProConnection watch " + m_sComputerName + ": " + ex.Message);
						lock (this)
							m_bWatching = false;
						LostConnection();
						return;
					}
					try
					{
						handle();
					}
					catch (Exception ex)
					{
						ProtectorUtils.OutputDebugInfo("VProConnection change " + m_sComputerName + ": " + ex.Message);
					}
				}
			}));
			t.IsBackground = true;
			t.Start();
		}

		private void RaiseAgentStatusChanged()
		{
			AgentStatusChangedDelegate handler = AgentStatusChanged;
			if (handler != null)
				handler(this);
		}

		private void RaiseVolumesChanged()
		{
			VolumesChangedDelegate handler = VolumesChanged;
			if (handler != null)
				handler(this);
		}
		#endregion
	}
}
