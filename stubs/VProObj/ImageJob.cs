// Stand-in for the backup engine's type library VProObj: backup (image) jobs.
namespace VProObj
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using VProStandIn;
    using System.Xml.Serialization;
    using VProSvc;

    public interface IImageJob
    {
        string ID { get; set; }

        /// <summary>When the job last ran (UTC), and whether that run succeeded.</summary>
        DateTime LastRunTime { get; set; }

        bool LastRunSucceeded { get; set; }

        /// <summary>How many incremental points follow the job's newest base point.</summary>
        int IncrementalIndex { get; }

        string DisplayName { get; set; }

        string Description { get; set; }

        eIMAGE_TYPE Type { get; set; }

        /// <summary>The IDs of the volumes the job backs up (an object[]).</summary>
        dynamic Volumes { get; set; }

        bool Enabled { get; set; }

        bool Valid { get; set; }

        bool RunOnce { get; set; }

        bool IncrementalSupport { get; set; }

        VProScheduler.Task Task { get; set; }

        VProScheduler.Task IncrementalTask { get; set; }

        object EventMonitors { get; set; }

        eCONSOLIDATE_FREQUENCY ConsolidateFrequency { get; set; }

        eIMAGE_REASON Reason { get; set; }

        eIMAGE_COMPRESSION Compression { get; set; }

        eIMAGE_ENCRYPTION Encryption { get; set; }

        string Password { get; set; }

        string EncryptedPassword { get; set; }

        bool PasswordProtected { get; }

        bool ForceNextBase { get; set; }

        bool SkipBadSectors { get; set; }

        bool SmartSector { get; set; }

        bool VerifyImage { get; set; }

        int SpanSizeMB { get; set; }

        /// <summary>The destination of a volume (the same as get_Location).</summary>
        IImageLocation this[string VolumeID] { get; set; }

        IImageLocation get_Location(string VolumeID);

        void set_Location(string VolumeID, IImageLocation Location);

        string get_Filename(string VolumeID);

        string get_DisplayFilename(string VolumeID);

        CommandFile get_CommandFile(string Name);

        void set_CommandFile(string Name, CommandFile CommandFile);
    }

    public interface IImageJob2 : IImageJob
    {
        uint BaseInterval { get; set; }

        DateTime LastBackup { get; set; }

        bool NotifyOverSizeQuota { get; set; }

        bool OverSizeQuotaAutoCleanup { get; set; }

        int Quota { get; set; }

        uint SizeQuotaMB { get; set; }
    }

    public interface IImageJob3 : IImageJob2
    {
        global::FileBackup.FileBackup FileBackup { get; set; }
    }

    public interface IImageJob4 : IImageJob3
    {
        bool CreateDirectory { get; set; }

        bool GenerateTOC { get; set; }

        bool IncludeSystemFiles { get; set; }

        DateTime NextExpectedBackup { get; }
    }

    public interface IImageJob5 : IImageJob4
    {
        bool CreateMachineSpecificFolder { get; set; }

        bool PrependMachineName { get; set; }

        bool Managed { get; set; }

        object[] OffsiteCopyLocations { get; set; }

        eVSSBACKUP_TYPE VssBackupType { get; set; }

        object Copy();
    }

    [ComImport, Guid("3C0B6F7E-3A5C-5D88-9C52-1E6A5C1D0C01"), CoClass(typeof(ImageJobClass))]
    public interface ImageJob : IImageJob5
    {
    }

    [ComImport, Guid("3C0B6F7E-3A5C-5D88-9C52-1E6A5C1D0C02"), CoClass(typeof(ImageJobClass))]
    public interface ImageJob4 : IImageJob5
    {
    }

    /// <summary>A name and a value (a job's location per volume, its command files).</summary>
    public class NamedValue
    {
        public string Name { get; set; }

        public object Value { get; set; }
    }

    /// <summary>A backup job: what it backs up, where to, when, and how its last run went.</summary>
    public class ImageJobClass : ImageJob, ImageJob4
    {
        public ImageJobClass()
        {
            this.ID = "{" + Guid.NewGuid().ToString().ToUpperInvariant() + "}";
            this.Type = eIMAGE_TYPE.IMAGE_BASE;
            this.VolumeIDs = new object[0];
            this.Enabled = true;
            this.Valid = true;
            this.SmartSector = true;
            this.EncryptedPassword = string.Empty;
            this.LastBackup = new DateTime(599264352000000000); // the engine's zero date (30 December 1899): never backed up
            this.Locations = new List<NamedValue>();
            this.CommandFiles = new List<NamedValue>();
        }

        public string ID { get; set; }

        public string DisplayName { get; set; }

        public string Description { get; set; }

        public eIMAGE_TYPE Type { get; set; }

        /// <summary>The IDs of the volumes the job backs up.</summary>
        public object[] VolumeIDs { get; set; }

        [XmlIgnore]
        public dynamic Volumes
        {
            get { return this.VolumeIDs; }
            set { this.VolumeIDs = ToArray((object)value); }
        }

        public bool Enabled { get; set; }

        public bool Valid { get; set; }

        public bool RunOnce { get; set; }

        public bool IncrementalSupport { get; set; }

        public VProScheduler.Task Task { get; set; }

        public VProScheduler.Task IncrementalTask { get; set; }

        public object EventMonitors { get; set; }

        public eCONSOLIDATE_FREQUENCY ConsolidateFrequency { get; set; }

        public eIMAGE_REASON Reason { get; set; }

        public eIMAGE_COMPRESSION Compression { get; set; }

        public eIMAGE_ENCRYPTION Encryption { get; set; }

        public string Password { get; set; }

        public string EncryptedPassword { get; set; }

        public bool PasswordProtected
        {
            get { return !string.IsNullOrEmpty(this.Password) || !string.IsNullOrEmpty(this.EncryptedPassword); }
        }

        public bool ForceNextBase { get; set; }

        public bool SkipBadSectors { get; set; }

        public bool SmartSector { get; set; }

        public bool VerifyImage { get; set; }

        public int SpanSizeMB { get; set; }

        public uint BaseInterval { get; set; }

        public DateTime LastBackup { get; set; }

        public bool NotifyOverSizeQuota { get; set; }

        public bool OverSizeQuotaAutoCleanup { get; set; }

        public int Quota { get; set; }

        public uint SizeQuotaMB { get; set; }

        public global::FileBackup.FileBackup FileBackup { get; set; }

        public bool CreateDirectory { get; set; }

        public bool GenerateTOC { get; set; }

        public bool IncludeSystemFiles { get; set; }

        public bool CreateMachineSpecificFolder { get; set; }

        public bool PrependMachineName { get; set; }

        public bool Managed { get; set; }

        public object[] OffsiteCopyLocations { get; set; }

        public eVSSBACKUP_TYPE VssBackupType { get; set; }

        /// <summary>When the job last ran (UTC), and whether that run succeeded.</summary>
        public DateTime LastRunTime { get; set; }

        public bool LastRunSucceeded { get; set; }

        public int IncrementalIndex
        {
            get
            {
                int n = 0;
                foreach (ImageClass i in EngineState.Current.Images)
                {
                    n = (i.JobID != this.ID) ? n : (i.Type == eIMAGE_TYPE.IMAGE_INCREMENT) ? n + 1 : 0;
                }
                return n;
            }
        }

        /// <summary>The destination of each volume (Name = volume ID).</summary>
        public List<NamedValue> Locations { get; set; }

        /// <summary>The command files run at each phase (Name = phase).</summary>
        public List<NamedValue> CommandFiles { get; set; }

        /// <summary>The earliest coming run of the job's schedules that are on (DateTime.MinValue when it has none).</summary>
        public DateTime NextExpectedBackup
        {
            get
            {
                DateTime full = (this.Task != null) ? this.Task.NextRunTime : DateTime.MinValue;
                DateTime incremental = (this.IncrementalTask != null) ? this.IncrementalTask.NextRunTime : DateTime.MinValue;
                return !this.Enabled ? DateTime.MinValue : (full == DateTime.MinValue || (incremental != DateTime.MinValue && incremental < full)) ? incremental : full;
            }
        }

        public IImageLocation this[string VolumeID]
        {
            get { return this.get_Location(VolumeID); }
            set { this.set_Location(VolumeID, value); }
        }

        public IImageLocation get_Location(string VolumeID)
        {
            NamedValue v = this.Locations.Find(x => x.Name == VolumeID) ?? ((this.Locations.Count > 0) ? this.Locations[0] : null);
            return (v != null) ? (IImageLocation)v.Value : null;
        }

        public void set_Location(string VolumeID, IImageLocation Location)
        {
            this.Locations.RemoveAll(x => x.Name == VolumeID);
            NamedValue v = new NamedValue();
            v.Name = VolumeID;
            v.Value = Location;
            this.Locations.Add(v);
        }

        /// <summary>The file the next recovery point of the volume goes to.</summary>
        public string get_Filename(string VolumeID)
        {
            IImageLocation location = this.get_Location(VolumeID);
            return (location != null) ? location.NextFilename : null;
        }

        public string get_DisplayFilename(string VolumeID)
        {
            IImageLocation location = this.get_Location(VolumeID);
            return (location != null) ? location.DisplayFilename : null;
        }

        public CommandFile get_CommandFile(string Name)
        {
            NamedValue v = this.CommandFiles.Find(x => x.Name == Name);
            return (v != null) ? (CommandFile)v.Value : null;
        }

        public void set_CommandFile(string Name, CommandFile CommandFile)
        {
            this.CommandFiles.RemoveAll(x => x.Name == Name);
            if (CommandFile != null)
            {
                NamedValue v = new NamedValue();
                v.Name = Name;
                v.Value = CommandFile;
                this.CommandFiles.Add(v);
            }
        }

        public object Copy()
        {
            return StateXml.Clone(this);
        }

        private static object[] ToArray(object value)
        {
            Array a = value as Array;
            if (a == null)
            {
                return new object[0];
            }
            object[] ids = new object[a.Length];
            a.CopyTo(ids, 0);
            return ids;
        }
    }
}
