// Stand-in for the backup engine's type library VProObj: conversions (physical/recovery point to virtual disk) and their options.
namespace VProObj
{
    using System;
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;

    public interface IP2vSystemInfo
    {
        string ID { get; set; }

        string ComputerName { get; set; }

        eP2V_CONVERSION_TYPES DestinationConversionType { get; set; }

        IImageLocation DestinationLocation { get; set; }

        object Disks { get; set; }

        ESXLocation ESXImportLocation { get; set; }

        ESXLocation ESXUploadLocation { get; set; }

        string RunJobDisplayText { get; set; }
    }

    public interface IP2vSystemInfo2 : IP2vSystemInfo
    {
        bool Enabled { get; set; }

        bool Managed { get; set; }

        DateTime LastConversion { get; set; }

        bool OneDiskPerVolume { get; set; }

        object Options { get; set; }

        IImageLocation Sv2iFileLocation { get; set; }

        bool SysPrep { get; set; }

        object Task { get; set; }

        object VolumesToConvert { get; set; }
    }

    [ComImport, Guid("3C0B6F7E-3A5C-5D88-9C52-1E6A5C1D1001"), CoClass(typeof(P2vSystemInfoClass))]
    public interface P2vSystemInfo : IP2vSystemInfo2
    {
    }

    /// <summary>A conversion job: the computer's volumes (or recovery points) to virtual disks.</summary>
    public class P2vSystemInfoClass : P2vSystemInfo
    {
        public P2vSystemInfoClass()
        {
            this.ID = "{" + Guid.NewGuid().ToString().ToUpperInvariant() + "}";
            this.Enabled = true;
        }

        public string ID { get; set; }

        public string ComputerName { get; set; }

        public eP2V_CONVERSION_TYPES DestinationConversionType { get; set; }

        public IImageLocation DestinationLocation { get; set; }

        public object Disks { get; set; }

        public ESXLocation ESXImportLocation { get; set; }

        public ESXLocation ESXUploadLocation { get; set; }

        public string RunJobDisplayText { get; set; }

        public bool Enabled { get; set; }

        public bool Managed { get; set; }

        public DateTime LastConversion { get; set; }

        public bool OneDiskPerVolume { get; set; }

        public object Options { get; set; }

        public IImageLocation Sv2iFileLocation { get; set; }

        public bool SysPrep { get; set; }

        public object Task { get; set; }

        public object VolumesToConvert { get; set; }
    }

    public interface IP2vVolumeInfo
    {
        string VolumeID { get; set; }

        string DriveLetter { get; set; }

        string Label { get; set; }

        DateTime CreationDate { get; set; }

        uint SizeMB { get; set; }

        uint FreeSpaceMB { get; set; }

        bool IncludeInVirtualDisk { get; set; }

        IImageLocation SourceLocation { get; set; }

        string SourceEncryptedPassword { get; set; }
    }

    public interface IP2vVolumeInfo2 : IP2vVolumeInfo
    {
        string GenericID { get; set; }
    }

    [ComImport, Guid("3C0B6F7E-3A5C-5D88-9C52-1E6A5C1D1002"), CoClass(typeof(P2vVolumeInfoClass))]
    public interface P2vVolumeInfo : IP2vVolumeInfo2
    {
        string Description { get; set; }

        eP2V_CONVERSION_TYPES DestinationConversionType { get; set; }

        IImageLocation DestinationLocation { get; set; }

        object DestinationOptions { get; set; }

        bool IsActive { get; set; }

        bool IsSystemVolume { get; set; }

        string RunJobDisplayText { get; set; }
    }

    /// <summary>One volume (or recovery point) of a conversion or an archive.</summary>
    public class P2vVolumeInfoClass : P2vVolumeInfo
    {
        public P2vVolumeInfoClass()
        {
            this.SourceEncryptedPassword = string.Empty;
            this.IncludeInVirtualDisk = true;
        }

        public string VolumeID { get; set; }

        public string DriveLetter { get; set; }

        public string Label { get; set; }

        public DateTime CreationDate { get; set; }

        public uint SizeMB { get; set; }

        public uint FreeSpaceMB { get; set; }

        public bool IncludeInVirtualDisk { get; set; }

        public IImageLocation SourceLocation { get; set; }

        public string SourceEncryptedPassword { get; set; }

        public string GenericID { get; set; }

        public string Description { get; set; }

        public eP2V_CONVERSION_TYPES DestinationConversionType { get; set; }

        public IImageLocation DestinationLocation { get; set; }

        public object DestinationOptions { get; set; }

        public bool IsActive { get; set; }

        public bool IsSystemVolume { get; set; }

        public string RunJobDisplayText { get; set; }
    }

    public interface IP2vDiskInfo
    {
        int DeviceNumber { get; set; }

        bool CreateVirtualDisk { get; set; }

        IImageLocation Location { get; set; }

        object Options { get; set; }

        uint SizeMB { get; set; }

        object Volumes { get; set; }
    }

    [ComImport, Guid("3C0B6F7E-3A5C-5D88-9C52-1E6A5C1D1003"), CoClass(typeof(P2vDiskInfoClass))]
    public interface P2vDiskInfo : IP2vDiskInfo
    {
    }

    /// <summary>One virtual disk of a conversion and the volumes it holds.</summary>
    public class P2vDiskInfoClass : P2vDiskInfo
    {
        public int DeviceNumber { get; set; }

        public bool CreateVirtualDisk { get; set; }

        public IImageLocation Location { get; set; }

        public object Options { get; set; }

        public uint SizeMB { get; set; }

        public object Volumes { get; set; }
    }

    public interface IP2vDiskOptions
    {
    }

    public interface IVmdkDiskOptions : IP2vDiskOptions
    {
        eVMDK_TARGET_OPTIONS TargetProduct { get; set; }

        uint SpanSize { get; set; }

        bool RemoveIntermediateFiles { get; set; }
    }

    [ComImport, Guid("3C0B6F7E-3A5C-5D88-9C52-1E6A5C1D1004"), CoClass(typeof(VmdkDiskOptionsClass))]
    public interface VmdkDiskOptions : IVmdkDiskOptions
    {
    }

    public class VmdkDiskOptionsClass : VmdkDiskOptions
    {
        public eVMDK_TARGET_OPTIONS TargetProduct { get; set; }

        public uint SpanSize { get; set; }

        public bool RemoveIntermediateFiles { get; set; }
    }

    public interface IV2iDiskOptions : IP2vDiskOptions
    {
        string ID { get; set; }

        string Description { get; set; }

        eIMAGE_COMPRESSION Compression { get; set; }

        eIMAGE_ENCRYPTION Encryption { get; set; }

        string EncryptedPassword { get; set; }

        bool SkipBadSectors { get; set; }

        bool SmartSector { get; set; }

        int SpanSizeMB { get; set; }

        bool VerifyImage { get; set; }
    }

    [ComImport, Guid("3C0B6F7E-3A5C-5D88-9C52-1E6A5C1D1005"), CoClass(typeof(V2iDiskOptionsClass))]
    public interface V2iDiskOptions : IV2iDiskOptions
    {
    }

    /// <summary>The options of an archive into recovery point files.</summary>
    public class V2iDiskOptionsClass : V2iDiskOptions
    {
        public string ID { get; set; }

        public string Description { get; set; }

        public eIMAGE_COMPRESSION Compression { get; set; }

        public eIMAGE_ENCRYPTION Encryption { get; set; }

        public string EncryptedPassword { get; set; }

        public bool SkipBadSectors { get; set; }

        public bool SmartSector { get; set; }

        public int SpanSizeMB { get; set; }

        public bool VerifyImage { get; set; }
    }

    public interface IESXAccess
    {
        string Server { get; set; }

        string Username { get; set; }

        string Password { get; set; }

        string EncryptedPassword { get; set; }

        string EncryptedKey { get; set; }

        string KeyFingerprint { get; }

        string KeyType { get; }

        void SftpConnect();

        void SftpDisconnect();

        void SftpChangeDir(string Directory);

        string SftpGetCurrentDirectory();

        object SftpGetDirectories();
    }

    [ComImport, Guid("3C0B6F7E-3A5C-5D88-9C52-1E6A5C1D1006"), CoClass(typeof(ESXAccessClass))]
    public interface ESXAccess : IESXAccess
    {
    }

    /// <summary>Access to a virtual-machine server's datastore. No such server is reached from here, so connecting fails.</summary>
    public class ESXAccessClass : ESXAccess
    {
        private string currentDirectory = "/";

        public string Server { get; set; }

        public string Username { get; set; }

        [XmlIgnore]
        public string Password
        {
            get { return ImageLocationBase.Decode(this.EncryptedPassword); }
            set { this.EncryptedPassword = ImageLocationBase.Encode(value); }
        }

        public string EncryptedPassword { get; set; }

        public string EncryptedKey { get; set; }

        public string KeyFingerprint
        {
            get { return string.Empty; }
        }

        public string KeyType
        {
            get { return string.Empty; }
        }

        public void SftpConnect()
        {
            throw new COMException("The server " + this.Server + " cannot be reached.", unchecked((int)0x80004005));
        }

        public void SftpDisconnect()
        {
        }

        /// <summary>
        /// Directory is stored as given, with no connection needed and no check that the folder
        /// exists, whereas the engine's class changes the working directory on the server.
        /// </summary>
        public void SftpChangeDir(string Directory)
        {
            this.currentDirectory = Directory;
        }

        public string SftpGetCurrentDirectory()
        {
            return this.currentDirectory;
        }

        /// <summary>
        /// This always gives an empty array, whatever the current directory, whereas the engine's
        /// class gives the folders of the current directory on the server.
        /// </summary>
        public object SftpGetDirectories()
        {
            return new object[0];
        }
    }
}
