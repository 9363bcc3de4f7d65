// Stand-in for the backup engine's type library VProAuto: the automation front door, serving EngineState.
namespace VProAuto
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.InteropServices;
    using VProObj;
    using VProStandIn;
    using VProSvc;

    /// <summary>
    /// Holds the status enum, two small COM helper types and the layered automation interfaces,
    /// which ProtectorAutoClass implements as one class working over the EngineState it takes from
    /// EngineState.Current when built. ComIndexer turns a getter and a setter delegate into an
    /// indexed property, and ComBool reads the same value as a bool or as 0 and 1. Options live as
    /// strings in the state: they are parsed on each read, and written in invariant culture through
    /// SetOption. Jobs and similar records pass through StateXml.Clone on their way in and out.
    /// Most changing members then save the state and call EngineState.Changed with a change kind
    /// that the WaitFor methods block on with no timeout, and an unknown volume or job ID raises a
    /// COMException with E_FAIL through the Volume and Job helpers.
    /// </summary>
    public enum VPRO_STATUS_CATEGORY
    {
        VPROSCOK = 0,
        VPROSCATTENTION = 1,
        VPROSCCRITICAL = 2,
        VPROSCBACKUPINPROGRESS = 3,
    }

    /// <summary>A COM indexed property (Protector.ImageJob[id], NotificationHandler[id], Features[b]).</summary>
    public class ComIndexer<TKey>
    {
        private readonly Func<TKey, object> get;
        private readonly Action<TKey, object> set;

        public ComIndexer(Func<TKey, object> get, Action<TKey, object> set)
        {
            this.get = get;
            this.set = set;
        }

        public object this[TKey key]
        {
            get { return this.get(key); }
            set { this.set(key, value); }
        }
    }

    /// <summary>A yes/no setting that some callers read as a number (0 or 1).</summary>
    public struct ComBool
    {
        private readonly bool value;

        public ComBool(bool value)
        {
            this.value = value;
        }

        public static implicit operator bool(ComBool b)
        {
            return b.value;
        }

        public static implicit operator int(ComBool b)
        {
            return b.value ? 1 : 0;
        }

        public static implicit operator ComBool(bool b)
        {
            return new ComBool(b);
        }
    }

    public interface IProtectorAuto
    {
        object About { get; }

        object License { get; }

        object Abilities { get; }

        object Status { get; }

        string ConnectedComputer { get; }

        object Volumes { get; }

        object ImageJobs { get; }

        ComIndexer<string> ImageJob { get; }

        object[] Destinations { get; }

        object AvailableDriveLetters { get; }

        object ImageLocations { get; }

        object DefaultImageLocation { get; set; }

        object CommandFiles { get; }

        string CommandFilesFolder { get; set; }

        object SupportedEventMonitors { get; }

        ComIndexer<string> NotificationHandler { get; }

        uint DefaultThrottle { get; set; }

        bool IsThrottleAvailable { get; }

        object get_ImageJob(string ImageJobID);

        object get_Destination(string DestinationID);

        object get_NotificationHandler(string HandlerID);

        void set_NotificationHandler(string HandlerID, object Handler);

        void AddImageJob(object ImageJob);

        void RemoveImageJob(string ImageJobID);

        void EnableImageJob(string ImageJobID);

        void DisableImageJob(string ImageJobID);

        void ForgetVolume(string ID);

        void DoImageJob(string ImageJobID, eIMAGE_TYPE ImageType);

        void RestoreImageObject(object RestoreJob);

        void RestoreMultipleImagesObject(object vRestoreJobs);

        void CopyVolume(object CopyJob);

        void ConsolidateIncrementalsObject(object ConsolidateJob);

        void ConvertSystemObject(object P2vSystemInfo);

        void ConvertVolume(object vP2vVolumeInfos);

        void ValidateLocation(object ImageLocation, object LocationConstraints);

        void ValidateRestoreDestination(object RestoreJob, object Destinations);

        void ValidateCopyDestination(string VolumeID, object Destinations);

        void Notify(ePQ_NOTIFY_TYPE Type, ePQ_NOTIFY_PRIORITY Priority, uint Code, string Description, string Source);

        void InstallLicense(string bsLicenseData);

        void Cancel();

        void Refresh();

        string WaitForStatusChange();

        void WaitForVolumeChanges();

        void WaitForJobChanges();

        string WaitForJobCompletedChange();
    }

    public interface IProtectorAuto2 : IProtectorAuto
    {
        bool PrependUniqueFileName { get; set; }

        uint NetworkThrottle { get; set; }

        ComBool TrayVisibility { get; set; }

        uint FilterMessages { get; set; }

        ComIndexer<bool> Features { get; }

        object get_LicenseEx(string bsFeatureName, string bsVersion);

        object get_CommandFilesEx(string Folder, string User, string Password, bool bPasswordEncrypted);

        void InstallLicenseEx(string bsFeatureName, string bsVersion, string bsLicenseData);

        void CheckAccessLevel(bool StatusOnly);

        bool CheckBackupSize(object ImageJobs, string Path);

        void CopyProgressFileStatus(bool bCancel, out uint Progress, out string FilePath, out string DestPath);

        ulong ImageFileSize(string VolumeID, string ImageID);

        bool IsSNMPTrapEnabled();

        bool IsSolvarelDrive(string Path);

        object MoveAllRecoveryPoints(object ImageJobs, bool LatestOnly);

        void RemoveImage(string bsVolID, string bsImageID);
    }

    public interface IProtectorAuto3 : IProtectorAuto2
    {
        object ExtensionGroups { get; }

        void AddExtensionGroup(object ExtensionGroup);

        void RemoveExtensionGroup(string ExtensionGroupID);
    }

    public interface IProtectorAuto4 : IProtectorAuto3
    {
        ComBool MissedBackupVisibility { get; set; }

        object MissedBackupImageJobs { get; }

        bool EnableGoogleDesktop { get; set; }

        bool ServiceAutoStart { get; set; }

        ePPI_OSTYPE OSType { get; }

        string LicensingModel { get; }

        string OptionLicensingModel { get; }

        object get_Volume(string VolumeID);

        object get_EventLogRecords(uint FromRecord);

        object get_ffbHistory(bool bAll);

        object get_ImageForFile(object ImageLocation, object LocationConstraints);

        eALERTPOLICY_LEVEL get_VolumePolicyLevel(string VolumeID, out object Policies);

        eALERTPOLICY_LEVEL get_ComputerPolicyLevel(bool bAll, out object Volumes, out object Policies);

        bool GetTrayOptions(eTRAY_OPTIONS Option);

        void SetTrayOptions(eTRAY_OPTIONS Option, bool Value);

        bool IsBackupLocation(string VolumeID);

        bool IsImageJobLocked(string ImageJobID);

        IPolicyList get_VolumePolicyObject(string VolumeID);

        void SetPolicyCheckLevel(string VolumeID, ePOLICYLIST_TYPE CheckLevel, IPolicyList CustomPolicy);

        string GetSV2iFilePath();

        object LoadSV2i(object Location);

        uint GetVolumeSizeMBFromV2i(IP2vVolumeInfo VolumeInfo);

        string GetEncryptedESXServerKey(object Location);

        void RemoveExtraVersions(object ImageJob, uint Versions);

        void RemoveImageSet(string bsVolID, string bsImageID);
    }

    public interface IProtectorAuto5 : IProtectorAuto4
    {
        bool CreateMachineSpecificFolder { get; set; }

        /// <summary>The computer that manages this one (empty: none).</summary>
        string MasterID { get; }

        void NameVolume(string VolumeID, string Name);

        void MoveFileBackupLocation(string ImageJobID, object OldLocation, object NewLocation);

        object GetDestinationVolume(object Location);
    }

    public interface IProtectorAuto6 : IProtectorAuto5
    {
        int ThreatConLevel { get; set; }

        object ConversionJobs { get; }

        void AddConversionJob(object P2vSystemInfo);

        object GetConversionJob(string ID);

        void RemoveConversionJob(string ID);

        void EnableConversionJob(string ID);

        void DisableConversionJob(string ID);
    }

    public interface IProtectorAuto7 : IProtectorAuto6
    {
        int GetDriveTypeFromPath(string Path);

        object OstPlugins { get; }

        object GetOstLsus(string Plugin, string Server, string UserName, string Password, bool bPasswordEncrypted);
    }

    /// <summary>One alert policy of a volume.</summary>
    public class AlertPolicyClass : IAlertPolicy
    {
        public string ID { get; set; }

        public eALERTPOLICY_TYPE Type { get; set; }

        public object Parameters { get; set; }

        public eALERTPOLICY_REMEDY Remedy { get; set; }

        public eALERTPOLICY_LEVEL Level { get; set; }

        public bool Violated { get; set; }
    }

    /// <summary>A volume's policies, with the check level set for it.</summary>
    public class PolicyListClass : List<IAlertPolicy>, IPolicyList
    {
        public IAlertPolicy this[string Key]
        {
            get { return this.Find(p => p.ID == Key); }
        }

        public void AddPolicy(IAlertPolicy pVal)
        {
            this.Add(pVal);
        }

        public void RemovePolicy(IAlertPolicy pVal)
        {
            this.Remove(pVal);
        }

        public ePOLICYLIST_TYPE Type { get; set; }

        System.Collections.IEnumerator IPolicyList.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }

    [ComImport, Guid("2E3D5C51-7B0A-5E55-9C1D-6A2F0B8F4A11"), CoClass(typeof(ProtectorAutoClass))]
    public interface ProtectorAuto : IProtectorAuto7
    {
    }

    /// <summary>
    /// The engine of this computer: answers from EngineState, keeps what it is handed, saves after each
    /// change and signals the change. Jobs run to their end at once; no disk is read or written.
    /// </summary>
    public class ProtectorAutoClass : ProtectorAuto
    {
        private const string EVENT_SOURCE = "Backup Engine";
        private const int E_FAIL = unchecked((int)0x80004005);
        private readonly EngineState state;

        public ProtectorAutoClass()
        {
            this.state = EngineState.Current;
        }

        #region Agent
        public object About
        {
            get { return new AgentInfoClass(); }
        }

        public object License
        {
            get { return new AgentLicenseClass(); }
        }

        public object get_LicenseEx(string bsFeatureName, string bsVersion)
        {
            return new AgentLicenseClass();
        }

        public object Abilities
        {
            get { return new AgentAbilitiesClass(); }
        }

        public object Status
        {
            get
            {
                AgentStatusClass status = new AgentStatusClass();
                status.Description = this.state.GetOption("Status", "Ready");
                return status;
            }
        }

        public string ConnectedComputer
        {
            get { return this.state.ComputerName; }
        }

        public ePPI_OSTYPE OSType
        {
            get { return ePPI_OSTYPE.PPI_OSTYPE_DESKTOP; }
        }

        public string LicensingModel
        {
            get { return this.state.GetOption("config/V2iProtector::LicenseModel", "SN"); }
        }

        public string OptionLicensingModel
        {
            get { return string.Empty; }
        }

        public ComIndexer<bool> Features
        {
            get { return new ComIndexer<bool>(b => new object[0], (b, v) => { }); }
        }

        /// <summary>No licence is ever installed: every install is refused.</summary>
        public void InstallLicense(string bsLicenseData)
        {
            throw new COMException("The license could not be installed.", E_FAIL);
        }

        public void InstallLicenseEx(string bsFeatureName, string bsVersion, string bsLicenseData)
        {
            throw new COMException("The license could not be installed.", E_FAIL);
        }

        /// <summary>A user with read-only access (state option AccessLevel "ReadOnly") is refused full control.</summary>
        public void CheckAccessLevel(bool StatusOnly)
        {
            if (!StatusOnly && this.state.GetOption("AccessLevel", "ReadWrite") == "ReadOnly")
            {
                throw new UnauthorizedAccessException("The current user has read-only access to the engine.");
            }
        }

        public void Cancel()
        {
        }

        /// <summary>Rescans the disks: the volumes are those of the state.</summary>
        public void Refresh()
        {
            EngineState.Changed(EngineState.VolumesChange);
        }

        public string WaitForStatusChange()
        {
            EngineState.WaitForChange(EngineState.StatusChange, -1);
            return this.state.GetOption("Status", "Ready");
        }

        public void WaitForVolumeChanges()
        {
            EngineState.WaitForChange(EngineState.VolumesChange, -1);
        }

        public void WaitForJobChanges()
        {
            EngineState.WaitForChange(EngineState.JobsChange, -1);
        }

        public string WaitForJobCompletedChange()
        {
            EngineState.WaitForChange(EngineState.JobCompletedChange, -1);
            return string.Empty;
        }
        #endregion

        #region Options
        private bool GetBool(string name, bool defaultValue)
        {
            return bool.Parse(this.state.GetOption(name, defaultValue.ToString()));
        }

        private void SetOption(string name, object value)
        {
            this.state.SetOption(name, Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
            this.state.Save();
            EngineState.Changed(EngineState.StatusChange);
        }

        public object DefaultImageLocation
        {
            get { return StateXml.Clone(this.state.DefaultImageLocation); }
            set
            {
                this.state.DefaultImageLocation = StateXml.Clone((IImageLocation)value);
                this.state.Save();
            }
        }

        public string CommandFilesFolder
        {
            get { return this.state.GetOption("CommandFilesFolder", string.Empty); }
            set { this.SetOption("CommandFilesFolder", value); }
        }

        public bool PrependUniqueFileName
        {
            get { return this.GetBool("PrependUniqueFileName", false); }
            set { this.SetOption("PrependUniqueFileName", value); }
        }

        public ComBool TrayVisibility
        {
            get { return this.GetBool("TrayVisibility", true); }
            set { this.SetOption("TrayVisibility", (bool)value); }
        }

        public uint FilterMessages
        {
            get { return uint.Parse(this.state.GetOption("FilterMessages", "0")); }
            set { this.SetOption("FilterMessages", value); }
        }

        public ComBool MissedBackupVisibility
        {
            get { return this.GetBool("MissedBackupVisibility", true); }
            set { this.SetOption("MissedBackupVisibility", (bool)value); }
        }

        public bool EnableGoogleDesktop
        {
            get { return this.GetBool("EnableGoogleDesktop", false); }
            set { this.SetOption("EnableGoogleDesktop", value); }
        }

        public bool ServiceAutoStart
        {
            get { return this.GetBool("ServiceAutoStart", true); }
            set { this.SetOption("ServiceAutoStart", value); }
        }

        public bool CreateMachineSpecificFolder
        {
            get { return this.GetBool("CreateMachineSpecificFolder", true); }
            set { this.SetOption("CreateMachineSpecificFolder", value); }
        }

        public uint DefaultThrottle
        {
            get { return uint.Parse(this.state.GetOption("DefaultThrottle", "100")); }
            set { this.SetOption("DefaultThrottle", value); }
        }

        public bool IsThrottleAvailable
        {
            get { return true; }
        }

        public uint NetworkThrottle
        {
            get { return uint.Parse(this.state.GetOption("NetworkThrottle", "0")); }
            set { this.SetOption("NetworkThrottle", value); }
        }

        public string MasterID
        {
            get { return this.state.GetOption("MasterID", string.Empty); }
        }

        /// <summary>No open-storage plug-ins are installed here.</summary>
        public object OstPlugins
        {
            get { return new object[0]; }
        }

        public int ThreatConLevel
        {
            get { return int.Parse(this.state.GetOption("ThreatConLevel", "0")); }
            set { this.SetOption("ThreatConLevel", value); }
        }

        public bool GetTrayOptions(eTRAY_OPTIONS Option)
        {
            return this.GetBool("TrayOption" + (int)Option, true);
        }

        public void SetTrayOptions(eTRAY_OPTIONS Option, bool Value)
        {
            this.SetOption("TrayOption" + (int)Option, Value);
        }

        public object SupportedEventMonitors
        {
            get { return new object[] { "EventPushButton", "EventThreatCon", "EventUserLogon", "EventUserLogoff", "EventAppInstall", "EventAppDetect", "EventDriveChanges" }; }
        }

        public ComIndexer<string> NotificationHandler
        {
            get { return new ComIndexer<string>(this.get_NotificationHandler, this.set_NotificationHandler); }
        }

        public object get_NotificationHandler(string HandlerID)
        {
            return NotifyHandler.NotifyHandlerClass.Get(HandlerID);
        }

        public void set_NotificationHandler(string HandlerID, object Handler)
        {
            NotifyHandler.NotifyHandlerClass.Set(HandlerID, Handler);
        }

        public bool IsSNMPTrapEnabled()
        {
            return this.state.Records.Exists(o => o is NotifyHandler.NotifyHandlerClass
                && string.Equals(((NotifyHandler.NotifyHandlerClass)o).Clsid, NotifyHandler.NotifyHandlerClass.CLSID_SNMP_TRAPS, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Records the notification in the event log, where the handlers read it.</summary>
        public void Notify(ePQ_NOTIFY_TYPE Type, ePQ_NOTIFY_PRIORITY Priority, uint Code, string Description, string Source)
        {
            eEVENTLOG_TYPE type = (Type == ePQ_NOTIFY_TYPE.NOTIFY_TYPE_ERROR) ? eEVENTLOG_TYPE.EVENTLOG_ERROR_TYPE
                : (Type == ePQ_NOTIFY_TYPE.NOTIFY_TYPE_WARNING) ? eEVENTLOG_TYPE.EVENTLOG_WARNING_TYPE : eEVENTLOG_TYPE.EVENTLOG_INFORMATION_TYPE;
            this.state.AddEvent(type, Source, Description);
            this.state.Save();
            EngineState.Changed(EngineState.StatusChange);
        }

        public object get_EventLogRecords(uint FromRecord)
        {
            return this.state.Events.FindAll(e => e.RecordNumber > FromRecord).ToArray();
        }
        #endregion

        #region Volumes and destinations
        public object Volumes
        {
            get { return this.state.Volumes.ToArray(); }
        }

        public object get_Volume(string VolumeID)
        {
            return this.state.FindVolume(VolumeID);
        }

        public void ForgetVolume(string ID)
        {
            this.state.Volumes.RemoveAll(v => v.IsID(ID));
            this.state.Save();
            EngineState.Changed(EngineState.VolumesChange);
        }

        public void NameVolume(string VolumeID, string Name)
        {
            VolumeClass volume = this.Volume(VolumeID);
            volume.Label = Name;
            if (volume is ExternalVolumeClass)
            {
                ((ExternalVolumeClass)volume).Name = Name;
            }
            this.state.Save();
            EngineState.Changed(EngineState.VolumesChange);
        }

        public object AvailableDriveLetters
        {
            get
            {
                List<object> letters = new List<object>();
                for (char c = 'D'; c <= 'Z'; c++)
                {
                    string letter = c + ":";
                    if (!this.state.Volumes.Exists(v => v.MountPoint != null && v.MountPoint.StartsWith(letter, StringComparison.OrdinalIgnoreCase)))
                    {
                        letters.Add(letter);
                    }
                }
                return letters.ToArray();
            }
        }

        /// <summary>Every volume is a place a volume can be restored or copied to.</summary>
        public object[] Destinations
        {
            get
            {
                List<object> destinations = new List<object>();
                foreach (VolumeClass v in this.state.Volumes)
                {
                    destinations.Add(this.get_Destination(v.ID));
                }
                return destinations.ToArray();
            }
        }

        public object get_Destination(string DestinationID)
        {
            VolumeClass v = this.Volume(DestinationID);
            DestinationClass d = new DestinationClass();
            d.ID = v.ID;
            d.MountPoint = v.MountPoint;
            d.DisplayName = v.DisplayName;
            d.FSType = v.FileSystem;
            d.Size = v.Size;
            d.Allocated = true;
            d.CanCreatePrimary = true;
            d.CanCreateLogical = true;
            if (v.SegmentList.Count > 0)
            {
                d.Disk = v.SegmentList[0].DiskNumber + 1;
            }
            return d;
        }

        /// <summary>A destination must hold the recovery point's volume.</summary>
        public void ValidateRestoreDestination(object RestoreJob, object Destinations)
        {
            ImageClass image = this.state.Images.Find(i => i.ID == ((IRestoreJob)RestoreJob).ID);
            this.ValidateDestinations((image != null) ? image.VolumeSize : 0, Destinations);
        }

        public void ValidateCopyDestination(string VolumeID, object Destinations)
        {
            VolumeClass v = this.Volume(VolumeID);
            this.ValidateDestinations(v.Size - v.FreeSpace, Destinations);
        }

        private void ValidateDestinations(ulong needed, object destinations)
        {
            foreach (object o in (Array)destinations)
            {
                VolumeClass v = this.state.FindVolume((o is string) ? (string)o : ((IDestination)o).ID);
                if (v == null)
                {
                    throw new COMException("The destination cannot be found.", E_FAIL);
                }
                if (v.Size < needed)
                {
                    throw new COMException("The destination " + v.DisplayName + " is too small.", E_FAIL);
                }
            }
        }

        public object GetDestinationVolume(object Location)
        {
            DestinationVolumeClass d = new DestinationVolumeClass();
            string path = this.PathOf(Location);
            VolumeClass v = this.VolumeOfPath(path);
            d.FileSystem = (v != null) ? v.FileSystem : string.Empty;
            d.DriveType = this.GetDriveTypeFromPath(path);
            return d;
        }

        public int GetDriveTypeFromPath(string Path)
        {
            if (Path != null && (Path.StartsWith("\\\\") || Path.StartsWith("//")))
            {
                return (int)DriveType.Network;
            }
            VolumeClass v = this.VolumeOfPath(Path);
            if (v == null)
            {
                return (int)DriveType.NoRootDirectory;
            }
            return (v is ExternalVolumeClass) ? (int)DriveType.Removable : (int)DriveType.Fixed;
        }

        public bool IsBackupLocation(string VolumeID)
        {
            VolumeClass v = this.Volume(VolumeID);
            foreach (ImageJobClass job in this.state.ImageJobs)
            {
                foreach (NamedValue l in job.Locations)
                {
                    string path = this.PathOf(l.Value);
                    if (v.MountPoint != null && path.StartsWith(v.MountPoint, StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public bool IsSolvarelDrive(string Path)
        {
            return false;
        }

        /// <summary>OK: a recovery point exists; needs attention: a job but no point yet; urgent: no job backs it up.</summary>
        public eALERTPOLICY_LEVEL get_VolumePolicyLevel(string VolumeID, out object Policies)
        {
            Policies = new object[0];
            VolumeClass v = this.Volume(VolumeID);
            bool tracked = this.state.ImageJobs.Exists(j => j.Enabled && Array.IndexOf(j.VolumeIDs, v.ID) >= 0);
            if (!tracked)
            {
                return eALERTPOLICY_LEVEL.ALERTPOLICY_LEVEL_URGENT;
            }
            return (v.ImageCount > 0) ? eALERTPOLICY_LEVEL.ALERTPOLICY_LEVEL_OK : eALERTPOLICY_LEVEL.ALERTPOLICY_LEVEL_NEEDS_ATTENTION;
        }

        /// <summary>The volume's policy list: its check level, and its policy.</summary>
        public IPolicyList get_VolumePolicyObject(string VolumeID)
        {
            PolicyListClass list = new PolicyListClass();
            list.Type = (ePOLICYLIST_TYPE)Enum.Parse(typeof(ePOLICYLIST_TYPE), this.state.GetOption("PolicyCheckLevel." + VolumeID, ePOLICYLIST_TYPE.POLICYLIST_DEFAULT.ToString()));
            list.AddPolicy(this.VolumePolicy(VolumeID));
            return list;
        }

        /// <summary>The policy behind the volume's level: no job, no recovery point yet, or none broken.</summary>
        private IAlertPolicy VolumePolicy(string VolumeID)
        {
            object policies;
            AlertPolicyClass policy = new AlertPolicyClass();
            policy.ID = VolumeID;
            policy.Level = this.get_VolumePolicyLevel(VolumeID, out policies);
            policy.Violated = policy.Level != eALERTPOLICY_LEVEL.ALERTPOLICY_LEVEL_OK;
            policy.Type = (policy.Level == eALERTPOLICY_LEVEL.ALERTPOLICY_LEVEL_URGENT) ? eALERTPOLICY_TYPE.ALERTPOLICY_NO_BACKUPJOBS
                : policy.Violated ? eALERTPOLICY_TYPE.ALERTPOLICY_NO_BACKUP : eALERTPOLICY_TYPE.ALERTPOLICY_NONE;
            policy.Remedy = (policy.Type == eALERTPOLICY_TYPE.ALERTPOLICY_NO_BACKUPJOBS) ? eALERTPOLICY_REMEDY.ALERTPOLICY_REMEDY_CREATE_BACKUP_JOB
                : policy.Violated ? eALERTPOLICY_REMEDY.ALERTPOLICY_REMEDY_CREATE_BACKUP_NOW : eALERTPOLICY_REMEDY.ALERTPOLICY_REMEDY_NONE;
            return policy;
        }

        public void SetPolicyCheckLevel(string VolumeID, ePOLICYLIST_TYPE CheckLevel, IPolicyList CustomPolicy)
        {
            this.Volume(VolumeID);
            this.SetOption("PolicyCheckLevel." + VolumeID, CheckLevel);
            EngineState.Changed(EngineState.VolumesChange);
        }

        /// <summary>A job another computer manages is locked here.</summary>
        public bool IsImageJobLocked(string ImageJobID)
        {
            return this.Job(ImageJobID).Managed;
        }

        /// <summary>The worst level of the mounted volumes; Volumes holds the volume that has it, Policies its policy.</summary>
        public eALERTPOLICY_LEVEL get_ComputerPolicyLevel(bool bAll, out object Volumes, out object Policies)
        {
            eALERTPOLICY_LEVEL worst = eALERTPOLICY_LEVEL.ALERTPOLICY_LEVEL_OK;
            string worstVolume = null;
            foreach (VolumeClass v in this.state.Volumes)
            {
                object policies;
                eALERTPOLICY_LEVEL level = v.Mounted ? this.get_VolumePolicyLevel(v.ID, out policies) : eALERTPOLICY_LEVEL.ALERTPOLICY_LEVEL_OK;
                if (level > worst)
                {
                    worst = level;
                    worstVolume = v.ID;
                }
            }
            Volumes = (worstVolume != null) ? new object[] { worstVolume } : new object[0];
            Policies = (worstVolume != null) ? new object[] { this.VolumePolicy(worstVolume) } : new object[0];
            return worst;
        }
        #endregion

        #region Jobs
        public object ImageJobs
        {
            get { return this.state.ImageJobs.ConvertAll(j => (object)StateXml.Clone(j)).ToArray(); }
        }

        public ComIndexer<string> ImageJob
        {
            get { return new ComIndexer<string>(this.get_ImageJob, (id, v) => this.AddImageJob(v)); }
        }

        public object get_ImageJob(string ImageJobID)
        {
            return StateXml.Clone(this.state.FindImageJob(ImageJobID));
        }

        /// <summary>Adds the job, or replaces the one with its ID.</summary>
        public void AddImageJob(object ImageJob)
        {
            ImageJobClass job = StateXml.Clone((ImageJobClass)ImageJob);
            int at = this.state.ImageJobs.FindIndex(j => j.ID == job.ID);
            if (at >= 0)
            {
                this.state.ImageJobs[at] = job;
            }
            else
            {
                this.state.ImageJobs.Add(job);
            }
            foreach (object id in job.VolumeIDs)
            {
                VolumeClass v = this.state.FindVolume((string)id);
                if (v != null)
                {
                    v.TrackingJob = job.ID;
                }
            }
            this.state.Save();
            EngineState.Changed(EngineState.JobsChange);
        }

        public void RemoveImageJob(string ImageJobID)
        {
            this.Job(ImageJobID);
            this.state.ImageJobs.RemoveAll(j => j.ID == ImageJobID);
            this.state.Volumes.ForEach(v => { if (v.TrackingJob == ImageJobID) { v.TrackingJob = null; } });
            this.state.Save();
            EngineState.Changed(EngineState.JobsChange);
        }

        public void EnableImageJob(string ImageJobID)
        {
            this.Job(ImageJobID).Enabled = true;
            this.state.Save();
            EngineState.Changed(EngineState.JobsChange);
        }

        public void DisableImageJob(string ImageJobID)
        {
            this.Job(ImageJobID).Enabled = false;
            this.state.Save();
            EngineState.Changed(EngineState.JobsChange);
        }

        /// <summary>Enabled scheduled jobs whose start has passed and that have not run since.</summary>
        public object MissedBackupImageJobs
        {
            get
            {
                return this.state.ImageJobs.FindAll(j =>
                {
                    VProScheduler.IPQTask task = j.Task as VProScheduler.IPQTask;
                    return j.Enabled && task != null && task.RepeatInterval != VProScheduler.eINTERVAL.eINTERVAL_NONE
                        && task.StartDateTime < DateTime.UtcNow && j.LastRunTime < task.StartDateTime.ToLocalTime();
                }).ConvertAll(j => (object)StateXml.Clone(j)).ToArray();
            }
        }

        /// <summary>Backs up each volume of the job: a new recovery point per volume, the time it ran.</summary>
        public void DoImageJob(string ImageJobID, eIMAGE_TYPE ImageType)
        {
            ImageJobClass job = this.Job(ImageJobID);
            foreach (object id in job.VolumeIDs)
            {
                VolumeClass v = this.Volume((string)id);
                bool hasBase = this.state.Images.Exists(i => i.JobID == job.ID && i.VolumeID == v.ID);
                eIMAGE_TYPE type = (ImageType == eIMAGE_TYPE.IMAGE_INCREMENT && hasBase && job.IncrementalSupport && !job.ForceNextBase)
                    ? eIMAGE_TYPE.IMAGE_INCREMENT : eIMAGE_TYPE.IMAGE_BASE;
                IImageLocation location = (IImageLocation)StateXml.Clone((object)job.get_Location(v.ID) ?? this.state.DefaultImageLocation);
                this.state.AddJobRecoveryPoint(job, v, type, location);
            }
            this.state.RecordBackupRun(job.ID, "Backup job " + job.DisplayName + " completed.", true);
        }

        /// <summary>Restores a recovery point (RestoreJob.ID is the point's ID) onto its destinations.</summary>
        public void RestoreImageObject(object RestoreJob)
        {
            RestoreJob job = (RestoreJob)RestoreJob;
            ImageClass image = this.state.Images.Find(i => i.ID == job.ID);
            if (image == null)
            {
                throw new COMException("The recovery point cannot be found.", E_FAIL);
            }
            this.ValidateRestoreDestination(job, job.Destinations);
            this.state.RecordJobRun(image.JobID, "Recovery point " + image.Filename + " restored.", true);
        }

        public void RestoreMultipleImagesObject(object vRestoreJobs)
        {
            foreach (object job in (Array)vRestoreJobs)
            {
                this.RestoreImageObject(job);
            }
        }

        public void CopyVolume(object CopyJob)
        {
            CopyJob job = (CopyJob)CopyJob;
            VolumeClass v = this.Volume(job.SourceVolumeID);
            this.ValidateCopyDestination(v.ID, job.Destinations);
            this.state.RecordJobRun(null, "Drive " + v.DisplayName + " copied.", true);
        }

        /// <summary>Merges the volume's recovery points BeginImage..EndImage into one consolidated point.</summary>
        public void ConsolidateIncrementalsObject(object ConsolidateJob)
        {
            ConsolidateJob job = (ConsolidateJob)ConsolidateJob;
            List<ImageClass> images = this.state.Images;
            int begin = images.FindIndex(i => i.ID == job.BeginImage);
            int end = images.FindIndex(i => i.ID == job.EndImage);
            if (begin < 0 || end < begin)
            {
                throw new COMException("The recovery points cannot be found.", E_FAIL);
            }
            ImageClass last = images[end];
            List<ImageClass> merged = images.GetRange(begin, end - begin + 1).FindAll(i => i.VolumeID == job.Volume);
            images.RemoveAll(i => merged.Contains(i));
            ImageClass image = StateXml.Clone(last);
            image.ID = "{" + Guid.NewGuid().ToString().ToUpperInvariant() + "}";
            image.Type = eIMAGE_TYPE.IMAGE_CONSOLIDATED;
            image.Reason = job.Reason;
            images.Insert(Math.Min(begin, images.Count), image);
            EngineState.Changed(EngineState.VolumesChange);
            this.state.RecordJobRun(last.JobID, merged.Count + " recovery points consolidated.", true);
        }

        /// <summary>Converts the computer's volumes (or recovery points) to virtual disks.</summary>
        public void ConvertSystemObject(object P2vSystemInfo)
        {
            IP2vSystemInfo2 info = (IP2vSystemInfo2)P2vSystemInfo;
            P2vSystemInfoClass stored = this.state.ConversionJobs.Find(j => j.ID == info.ID);
            if (stored != null)
            {
                stored.LastConversion = DateTime.Now;
                EngineState.Changed(EngineState.JobsChange);
            }
            this.state.RecordJobRun(null, "Conversion to " + info.DestinationConversionType + " completed.", true);
        }

        /// <summary>Archives (copies) recovery points to their destinations: each copy is a new recovery point.</summary>
        public void ConvertVolume(object vP2vVolumeInfos)
        {
            foreach (P2vVolumeInfo info in (Array)vP2vVolumeInfos)
            {
                IImageLocation destination = info.DestinationLocation as IImageLocation;
                ImageClass image = this.state.AddRecoveryPoint(null, info.VolumeID, eIMAGE_TYPE.IMAGE_COPIED_FULL, StateXml.Clone(destination));
                image.Description = info.Description;
                image.Filename = (destination != null) ? destination.NextFilename : null;
                image.VolumeSize = (ulong)info.SizeMB * 1048576UL;
                image.Size = (ulong)(info.SizeMB - info.FreeSpaceMB) * 1048576UL;
            }
            EngineState.Changed(EngineState.VolumesChange);
            this.state.RecordJobRun(null, "Recovery points archived.", true);
        }

        public object ConversionJobs
        {
            get { return this.state.ConversionJobs.ConvertAll(j => (object)StateXml.Clone(j)).ToArray(); }
        }

        public void AddConversionJob(object P2vSystemInfo)
        {
            P2vSystemInfoClass job = StateXml.Clone((P2vSystemInfoClass)P2vSystemInfo);
            this.state.ConversionJobs.RemoveAll(j => j.ID == job.ID);
            this.state.ConversionJobs.Add(job);
            this.state.Save();
            EngineState.Changed(EngineState.JobsChange);
        }

        public object GetConversionJob(string ID)
        {
            return StateXml.Clone(this.state.ConversionJobs.Find(j => j.ID == ID));
        }

        public void RemoveConversionJob(string ID)
        {
            this.state.ConversionJobs.RemoveAll(j => j.ID == ID);
            this.state.Save();
            EngineState.Changed(EngineState.JobsChange);
        }

        public void EnableConversionJob(string ID)
        {
            this.SetConversionEnabled(ID, true);
        }

        public void DisableConversionJob(string ID)
        {
            this.SetConversionEnabled(ID, false);
        }

        private void SetConversionEnabled(string ID, bool enabled)
        {
            P2vSystemInfoClass job = this.state.ConversionJobs.Find(j => j.ID == ID);
            if (job == null)
            {
                throw new COMException("The conversion job cannot be found.", E_FAIL);
            }
            job.Enabled = enabled;
            this.state.Save();
            EngineState.Changed(EngineState.JobsChange);
        }
        #endregion

        #region Recovery points and locations
        /// <summary>One empty location of each kind the engine writes to, as the templates callers copy.</summary>
        public object ImageLocations
        {
            get
            {
                object[] drives = SreAPICom.SreAPIClass.Writers().FindAll(d => d.Category == "CD").ConvertAll(d => (object)d.sDriveLetter).ToArray();
                return new IImageLocation[] { new FolderLocationClass(), new NetworkLocationClass(), new FtpLocationClass(), new OpticalLocationClass { Drives = drives }, new ExternalLocationClass { OriginalMountPoint = string.Empty } };
            }
        }

        /// <summary>A location to read must exist (the system index file exists once there is a recovery point); one to write or create is made when the job runs.</summary>
        public void ValidateLocation(object ImageLocation, object LocationConstraints)
        {
            ILocationConstraints constraints = LocationConstraints as ILocationConstraints;
            if (constraints != null && constraints.Context == eLOCATION_CONTEXT.eLOCATION_CONTEXT_READ)
            {
                string path = this.PathOf(ImageLocation);
                string file = string.IsNullOrEmpty(constraints.Filename) ? null : constraints.Filename;
                bool known = (this.state.Images.Count > 0 && string.Equals(file, this.GetSV2iFilePath(), StringComparison.OrdinalIgnoreCase)) || this.state.Images.Exists(i => i.Filename != null && (file != null ? string.Equals(i.Filename, file, StringComparison.OrdinalIgnoreCase)
                    : i.Filename.StartsWith(path, StringComparison.OrdinalIgnoreCase)));
                if (!known && !Directory.Exists(path) && !File.Exists(file ?? path))
                {
                    throw new COMException("The location " + path + " cannot be found.", E_FAIL);
                }
            }
        }

        public object get_ImageForFile(object ImageLocation, object LocationConstraints)
        {
            string file = ((IImageLocation)ImageLocation).DisplayFilename;
            ImageClass image = this.state.Images.Find(i => string.Equals(i.Filename, file, StringComparison.OrdinalIgnoreCase));
            if (image == null)
            {
                throw new COMException(file + " is not a recovery point.", E_FAIL);
            }
            return image;
        }

        public ulong ImageFileSize(string VolumeID, string ImageID)
        {
            ImageClass image = this.state.Images.Find(i => i.ID == ImageID);
            return (image != null) ? image.Size : 0;
        }

        public void RemoveImage(string bsVolID, string bsImageID)
        {
            this.state.Images.RemoveAll(i => i.ID == bsImageID);
            this.state.Save();
            EngineState.Changed(EngineState.VolumesChange);
        }

        public void RemoveImageSet(string bsVolID, string bsImageID)
        {
            VolumeClass v = this.Volume(bsVolID);
            foreach (object image in (object[])v.get_ImageSet(bsImageID))
            {
                this.state.Images.Remove((ImageClass)image);
            }
            this.state.Save();
            EngineState.Changed(EngineState.VolumesChange);
        }

        /// <summary>Keeps the newest Versions recovery point sets of each volume of the job.</summary>
        public void RemoveExtraVersions(object ImageJob, uint Versions)
        {
            ImageJobClass job = (ImageJobClass)ImageJob;
            foreach (object id in job.VolumeIDs)
            {
                List<ImageClass> bases = this.state.Images.FindAll(i => i.JobID == job.ID && i.VolumeID == (string)id && i.Type != eIMAGE_TYPE.IMAGE_INCREMENT);
                if (bases.Count > Versions)
                {
                    DateTime keepFrom = bases[bases.Count - (int)Versions].Timestamp;
                    this.state.Images.RemoveAll(i => i.JobID == job.ID && i.VolumeID == (string)id && i.Timestamp < keepFrom);
                }
            }
            this.state.Save();
            EngineState.Changed(EngineState.VolumesChange);
        }

        /// <summary>Moves the jobs' recovery points to each job's present location; gives the ones that failed (none).</summary>
        public object MoveAllRecoveryPoints(object ImageJobs, bool LatestOnly)
        {
            foreach (ImageJobClass job in (Array)ImageJobs)
            {
                foreach (object id in job.VolumeIDs)
                {
                    IImageLocation location = job.get_Location((string)id);
                    List<ImageClass> images = this.state.Images.FindAll(i => i.JobID == job.ID && i.VolumeID == (string)id);
                    if (LatestOnly && images.Count > 0)
                    {
                        object[] set = (object[])this.Volume((string)id).get_ImageSet(images[images.Count - 1].ID);
                        images = new List<ImageClass>(Array.ConvertAll(set, o => (ImageClass)o));
                    }
                    foreach (ImageClass image in images)
                    {
                        image.Location = (IImageLocation)StateXml.Clone(location);
                        if (location is IFolderLocation && image.Filename != null)
                        {
                            image.Filename = ((IFolderLocation)location).Path.TrimEnd('\\') + "\\" + Path.GetFileName(image.Filename.Replace('\\', '/'));
                        }
                    }
                }
            }
            this.state.Save();
            EngineState.Changed(EngineState.VolumesChange);
            return new object[0];
        }

        public void CopyProgressFileStatus(bool bCancel, out uint Progress, out string FilePath, out string DestPath)
        {
            Progress = 100;
            FilePath = string.Empty;
            DestPath = string.Empty;
        }

        public bool CheckBackupSize(object ImageJobs, string Path)
        {
            return true;
        }

        public void MoveFileBackupLocation(string ImageJobID, object OldLocation, object NewLocation)
        {
            ImageJobClass job = this.Job(ImageJobID);
            string old = this.PathOf(OldLocation);
            foreach (NamedValue l in job.Locations)
            {
                if (string.Equals(this.PathOf(l.Value), old, StringComparison.OrdinalIgnoreCase))
                {
                    l.Value = StateXml.Clone(NewLocation);
                }
            }
            this.state.Save();
            EngineState.Changed(EngineState.JobsChange);
        }

        public string GetSV2iFilePath()
        {
            string folder = this.PathOf(this.state.DefaultImageLocation);
            return folder.TrimEnd('\\') + "\\" + this.state.ComputerName + ".sv2i";
        }

        /// <summary>The computer described by a system index file: its disks (by disk number) holding the newest recovery point of each volume.</summary>
        public object LoadSV2i(object Location)
        {
            P2vSystemInfoClass info = new P2vSystemInfoClass();
            info.ComputerName = this.state.ComputerName;
            List<object> volumes = new List<object>();
            List<P2vDiskInfoClass> disks = new List<P2vDiskInfoClass>();
            foreach (VolumeClass v in this.state.Volumes)
            {
                ImageClass last = v.LastImage as ImageClass;
                if (last != null)
                {
                    P2vVolumeInfoClass vi = new P2vVolumeInfoClass();
                    vi.VolumeID = v.ID;
                    vi.DriveLetter = v.MountPoint;
                    vi.Label = v.Label;
                    vi.SizeMB = (uint)v.SizeMB;
                    vi.FreeSpaceMB = (uint)v.FreeSpaceMB;
                    vi.CreationDate = last.Timestamp;
                    vi.SourceLocation = (IImageLocation)StateXml.Clone(last.Location);
                    vi.IsSystemVolume = v.System;
                    vi.IsActive = v.Active;
                    vi.GenericID = v.ID;
                    volumes.Add(vi);
                    int number = (v.SegmentList.Count > 0) ? (int)v.SegmentList[0].DiskNumber : 0;
                    while (disks.Count <= number)
                    {
                        IFolderLocation folder = (IFolderLocation)StateXml.Clone(Location);
                        folder.Extension = string.Empty;
                        disks.Add(new P2vDiskInfoClass { DeviceNumber = disks.Count, Location = folder, Volumes = new object[0] });
                    }
                    disks[number].Volumes = new List<object>((object[])disks[number].Volumes) { vi }.ToArray();
                    disks[number].SizeMB += vi.SizeMB;
                }
            }
            info.Disks = disks.ConvertAll(d => (object)d).ToArray();
            info.VolumesToConvert = volumes.ToArray();
            info.Sv2iFileLocation = (IImageLocation)StateXml.Clone(Location);
            return info;
        }

        public uint GetVolumeSizeMBFromV2i(IP2vVolumeInfo VolumeInfo)
        {
            VolumeClass v = this.state.FindVolume(VolumeInfo.VolumeID);
            return (v != null) ? (uint)v.SizeMB : VolumeInfo.SizeMB;
        }

        public string GetEncryptedESXServerKey(object Location)
        {
            throw new COMException("The server " + ((IESXLocation)Location).Server + " cannot be reached.", E_FAIL);
        }

        public object GetOstLsus(string Plugin, string Server, string UserName, string Password, bool bPasswordEncrypted)
        {
            throw new COMException("The storage server " + Server + " cannot be reached.", E_FAIL);
        }

        public object get_ffbHistory(bool bAll)
        {
            return this.state.Records.FindAll(o => o is FileFolderHistoryClass).ToArray();
        }
        #endregion

        #region Command files and extension groups
        public object CommandFiles
        {
            get { return this.get_CommandFilesEx(this.CommandFilesFolder, string.Empty, string.Empty, false); }
        }

        /// <summary>The command files (.bat, .cmd, .exe, .vbs, .js) in the folder.</summary>
        public object get_CommandFilesEx(string Folder, string User, string Password, bool bPasswordEncrypted)
        {
            List<object> files = new List<object>();
            if (!string.IsNullOrEmpty(Folder) && Directory.Exists(Folder))
            {
                foreach (string f in Directory.GetFiles(Folder))
                {
                    string ext = Path.GetExtension(f).ToLowerInvariant();
                    if (ext == ".bat" || ext == ".cmd" || ext == ".exe" || ext == ".vbs" || ext == ".js")
                    {
                        CommandFileClass c = new CommandFileClass();
                        c.Filename = Path.GetFileName(f);
                        c.Folder = Folder;
                        c.NetworkUser = User;
                        files.Add(c);
                    }
                }
            }
            return files.ToArray();
        }

        public object ExtensionGroups
        {
            get { return this.state.Records.FindAll(o => o is FileBackup.ExtensionGroupClass).ToArray(); }
        }

        public void AddExtensionGroup(object ExtensionGroup)
        {
            FileBackup.ExtensionGroupClass group = StateXml.Clone((FileBackup.ExtensionGroupClass)ExtensionGroup);
            this.state.Records.RemoveAll(o => o is FileBackup.ExtensionGroupClass && ((FileBackup.ExtensionGroupClass)o).Id == group.Id);
            this.state.Records.Add(group);
            this.state.Save();
        }

        public void RemoveExtensionGroup(string ExtensionGroupID)
        {
            this.state.Records.RemoveAll(o => o is FileBackup.ExtensionGroupClass && ((FileBackup.ExtensionGroupClass)o).Id == ExtensionGroupID);
            this.state.Save();
        }
        #endregion

        #region Helpers
        private VolumeClass Volume(string id)
        {
            VolumeClass v = this.state.FindVolume(id);
            if (v == null)
            {
                throw new COMException("The volume " + id + " cannot be found.", E_FAIL);
            }
            return v;
        }

        private ImageJobClass Job(string id)
        {
            ImageJobClass job = this.state.FindImageJob(id);
            if (job == null)
            {
                throw new COMException("The backup job " + id + " cannot be found.", E_FAIL);
            }
            return job;
        }

        /// <summary>The folder (or path) a location names.</summary>
        private string PathOf(object location)
        {
            if (location is IFolderLocation)
            {
                return ((IFolderLocation)location).Path ?? string.Empty;
            }
            if (location is INetworkLocation2)
            {
                return ((INetworkLocation2)location).Path ?? string.Empty;
            }
            if (location is IExternalLocation)
            {
                return ((IExternalLocation)location).Path ?? string.Empty;
            }
            return (location is string) ? (string)location : string.Empty;
        }

        private VolumeClass VolumeOfPath(string path)
        {
            VolumeClass best = null;
            foreach (VolumeClass v in this.state.Volumes)
            {
                if (path != null && v.MountPoint != null && path.StartsWith(v.MountPoint, StringComparison.OrdinalIgnoreCase)
                    && (best == null || v.MountPoint.Length > best.MountPoint.Length))
                {
                    best = v;
                }
            }
            return best;
        }
        #endregion
    }
}
