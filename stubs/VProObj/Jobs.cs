// Stand-in for the backup engine's type library VProObj: restore, copy and consolidation jobs, destinations, command files, file history.
namespace VProObj
{
    using System;
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;
    using VProSvc;

    public interface IRestoreJob
    {
        string ID { get; set; }
    }

    public interface IRestoreJob2 : IRestoreJob
    {
        bool RestoreOriginalSig { get; set; }
    }

    public interface IRestoreJob3 : IRestoreJob2
    {
        object Destinations { get; set; }

        string DisplayFilename { get; }

        ulong FillVolumeSize { get; set; }

        ulong MinVolumeSize { get; set; }

        bool SourceValidated { get; set; }
    }

    [ComImport, Guid("3C0B6F7E-3A5C-5D88-9C52-1E6A5C1D0F01"), CoClass(typeof(RestoreJobClass))]
    public interface RestoreJob : IRestoreJob3
    {
        IImageLocation Source { get; set; }

        string Filename { get; set; }

        string NewMountPoint { get; set; }

        string Password { get; set; }

        string EncryptedPassword { get; set; }

        bool CheckForSystemErrors { get; set; }

        bool DismountDestination { get; set; }

        bool FillDestination { get; set; }

        bool MakeLogical { get; set; }

        bool PreVerifyImage { get; set; }

        bool SetActive { get; set; }
    }

    /// <summary>A restore of one recovery point (ID = the image's ID) onto destinations.</summary>
    public class RestoreJobClass : RestoreJob
    {
        public string ID { get; set; }

        public bool RestoreOriginalSig { get; set; }

        public object Destinations { get; set; }

        public string DisplayFilename
        {
            get { return (this.Source != null) ? this.Source.DisplayFilename : this.Filename; }
        }

        public ulong FillVolumeSize { get; set; }

        public ulong MinVolumeSize { get; set; }

        public bool SourceValidated { get; set; }

        public IImageLocation Source { get; set; }

        public string Filename { get; set; }

        public string NewMountPoint { get; set; }

        [XmlIgnore]
        public string Password { get; set; }

        public string EncryptedPassword { get; set; }

        public bool CheckForSystemErrors { get; set; }

        public bool DismountDestination { get; set; }

        public bool FillDestination { get; set; }

        public bool MakeLogical { get; set; }

        public bool PreVerifyImage { get; set; }

        public bool SetActive { get; set; }
    }

    public interface IDestination
    {
        string ID { get; set; }

        string DisplayName { get; set; }

        string DiskString { get; }

        string FSType { get; set; }

        bool Logical { get; set; }

        ulong Size { get; set; }
    }

    [ComImport, Guid("3C0B6F7E-3A5C-5D88-9C52-1E6A5C1D0F02"), CoClass(typeof(DestinationClass))]
    public interface Destination : IDestination
    {
        string MountPoint { get; set; }

        uint Disk { get; set; }

        int SizeMB { get; }

        bool Allocated { get; set; }

        bool Dynamic { get; set; }

        bool CanCreateLogical { get; set; }

        bool CanCreatePrimary { get; set; }
    }

    /// <summary>A place on a disk a volume can be restored or copied to: a volume of the computer.</summary>
    public class DestinationClass : Destination
    {
        public string ID { get; set; }

        public string DisplayName { get; set; }

        public string DiskString
        {
            get { return "Disk " + this.Disk; }
        }

        public string FSType { get; set; }

        public bool Logical { get; set; }

        public ulong Size { get; set; }

        public string MountPoint { get; set; }

        public uint Disk { get; set; }

        public int SizeMB
        {
            get { return (int)(this.Size / 1048576UL); }
        }

        public bool Allocated { get; set; }

        public bool Dynamic { get; set; }

        public bool CanCreateLogical { get; set; }

        public bool CanCreatePrimary { get; set; }
    }

    public interface ICopyJob
    {
        string SourceVolumeID { get; set; }

        object[] Destinations { get; set; }

        string DestinationMountPoint { get; set; }

        bool CheckDestinationFileSystem { get; set; }

        bool CheckSourceFileSystem { get; set; }

        bool CopyMasterBootRecord { get; set; }

        bool DismountDestination { get; set; }

        bool FillDestination { get; set; }

        bool MakeDestinationLogical { get; set; }

        bool SetDestinationActive { get; set; }

        bool SkipBadSectors { get; set; }

        bool SmartSector { get; set; }
    }

    [ComImport, Guid("3C0B6F7E-3A5C-5D88-9C52-1E6A5C1D0F03"), CoClass(typeof(CopyJobClass))]
    public interface CopyJob : ICopyJob
    {
    }

    /// <summary>A copy of one volume onto a destination.</summary>
    public class CopyJobClass : CopyJob
    {
        public CopyJobClass()
        {
            this.DestinationMountPoint = string.Empty;
            this.SmartSector = true;
        }

        public string SourceVolumeID { get; set; }

        public object[] Destinations { get; set; }

        public string DestinationMountPoint { get; set; }

        public bool CheckDestinationFileSystem { get; set; }

        public bool CheckSourceFileSystem { get; set; }

        public bool CopyMasterBootRecord { get; set; }

        public bool DismountDestination { get; set; }

        public bool FillDestination { get; set; }

        public bool MakeDestinationLogical { get; set; }

        public bool SetDestinationActive { get; set; }

        public bool SkipBadSectors { get; set; }

        public bool SmartSector { get; set; }
    }

    public interface IConsolidateJob
    {
        string ID { get; set; }

        string Volume { get; set; }

        string BeginImage { get; set; }

        string EndImage { get; set; }

        string EncryptedPassword { get; set; }

        eIMAGE_REASON Reason { get; set; }
    }

    [ComImport, Guid("3C0B6F7E-3A5C-5D88-9C52-1E6A5C1D0F04"), CoClass(typeof(ConsolidateJobClass))]
    public interface ConsolidateJob : IConsolidateJob
    {
    }

    /// <summary>A merge of a volume's recovery points BeginImage..EndImage into one.</summary>
    public class ConsolidateJobClass : ConsolidateJob
    {
        public ConsolidateJobClass()
        {
            this.ID = "{" + Guid.NewGuid().ToString().ToUpperInvariant() + "}";
        }

        public string ID { get; set; }

        public string Volume { get; set; }

        public string BeginImage { get; set; }

        public string EndImage { get; set; }

        public string EncryptedPassword { get; set; }

        public eIMAGE_REASON Reason { get; set; }
    }

    public interface ICommandFile
    {
        string Name { get; set; }

        string Filename { get; set; }

        string Folder { get; set; }

        decimal Timeout { get; set; }
    }

    public interface ICommandFile2 : ICommandFile
    {
        string NetworkUser { get; set; }

        string NetworkPassword { get; set; }

        string EncryptedPassword { get; set; }
    }

    [ComImport, Guid("3C0B6F7E-3A5C-5D88-9C52-1E6A5C1D0F05"), CoClass(typeof(CommandFileClass))]
    public interface CommandFile : ICommandFile2
    {
    }

    /// <summary>A command file a job runs at one of its phases.</summary>
    public class CommandFileClass : CommandFile
    {
        public string Name { get; set; }

        public string Filename { get; set; }

        public string Folder { get; set; }

        public decimal Timeout { get; set; }

        public string NetworkUser { get; set; }

        public string EncryptedPassword { get; set; }

        [XmlIgnore]
        public string NetworkPassword
        {
            get { return ImageLocationBase.Decode(this.EncryptedPassword); }
            set { this.EncryptedPassword = ImageLocationBase.Encode(value); }
        }
    }

    public interface IFileFolderHistory
    {
        string DisplayName { get; set; }

        string ImageJobID { get; set; }

        string Destination { get; set; }

        eIMAGE_REASON ImageReason { get; set; }

        DateTime ModDate { get; set; }

        ulong BackupSize { get; set; }

        ulong SourceSize { get; set; }

        eIMAGE_STATE State { get; set; }

        eIMAGE_TYPE Type { get; set; }
    }

    public interface IFileFolderHistory2 : IFileFolderHistory
    {
        IImageLocation Location { get; set; }
    }

    [ComImport, Guid("3C0B6F7E-3A5C-5D88-9C52-1E6A5C1D0F06"), CoClass(typeof(FileFolderHistoryClass))]
    public interface FileFolderHistory : IFileFolderHistory2
    {
    }

    /// <summary>One run of a file and folder backup job.</summary>
    public class FileFolderHistoryClass : FileFolderHistory
    {
        public string DisplayName { get; set; }

        public string ImageJobID { get; set; }

        public string Destination { get; set; }

        public eIMAGE_REASON ImageReason { get; set; }

        public DateTime ModDate { get; set; }

        public ulong BackupSize { get; set; }

        public ulong SourceSize { get; set; }

        public eIMAGE_STATE State { get; set; }

        public eIMAGE_TYPE Type { get; set; }

        public IImageLocation Location { get; set; }
    }
}
