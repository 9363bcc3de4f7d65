// Stand-in for the backup engine's type library VProObj: backup destinations (locations) and their constraints.
namespace VProObj
{
    using System;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Xml.Serialization;
    using VProStandIn;

    public interface IImageLocation
    {
        string DisplayFilename { get; }

        string NextFilename { get; }

        bool SupportsCountQuota { get; set; }

        bool SupportsSizeQuota { get; set; }

        void Parse(string Location);

        IImageLocation Copy();
    }

    public interface IFolderLocation : IImageLocation
    {
        string Path { get; set; }

        string FileSpec { get; set; }

        string Extension { get; set; }

        bool SupportsRemote { get; set; }
    }

    public interface IFolderLocation2 : IFolderLocation
    {
        string DisplayPath { get; }

        string GUIDValue { get; set; }
    }

    public interface INetworkLocation : IImageLocation
    {
        string NetworkUser { get; set; }

        string NetworkPassword { get; set; }

        string EncryptedPassword { get; set; }
    }

    public interface INetworkLocation2 : INetworkLocation
    {
        string Path { get; set; }
    }

    public interface INetworkLocation3 : INetworkLocation2
    {
        bool IsDedupeLocation { get; set; }
    }

    public interface IExternalLocation : IImageLocation
    {
        string Path { get; set; }

        string DisplayPath { get; }

        string OriginalMountPoint { get; set; }
    }

    public interface IOpticalLocation : IImageLocation
    {
        string Path { get; set; }

        object Drives { get; set; }
    }

    public interface IFtpLocation : IImageLocation
    {
        string DisplayPath { get; }
    }

    public interface IOstLocation : IImageLocation
    {
        string Path { get; set; }

        string ServerName { get; set; }

        string LSU { get; set; }

        string OstPluginName { get; set; }

        string NetworkUser { get; set; }

        string NetworkPassword { get; set; }

        string EncryptedPassword { get; set; }
    }

    public interface IESXLocation : IImageLocation
    {
        string Server { get; set; }

        string Path { get; set; }

        string Username { get; set; }

        string Password { get; set; }

        string EncryptedPassword { get; set; }

        string EncryptedKey { get; set; }
    }

    [ComImport, Guid("3C0B6F7E-3A5C-5D88-9C52-1E6A5C1D0D01"), CoClass(typeof(FolderLocationClass))]
    public interface FolderLocation : IFolderLocation2
    {
    }

    [ComImport, Guid("3C0B6F7E-3A5C-5D88-9C52-1E6A5C1D0D02"), CoClass(typeof(NetworkLocationClass))]
    public interface NetworkLocation : INetworkLocation3, FolderLocation
    {
        new string Path { get; set; }
    }

    [ComImport, Guid("3C0B6F7E-3A5C-5D88-9C52-1E6A5C1D0D03"), CoClass(typeof(ExternalLocationClass))]
    public interface ExternalLocation : IExternalLocation, IExternalDrive, FolderLocation
    {
        new string Path { get; set; }

        new string DisplayPath { get; }
    }

    [ComImport, Guid("3C0B6F7E-3A5C-5D88-9C52-1E6A5C1D0D04"), CoClass(typeof(OpticalLocationClass))]
    public interface OpticalLocation : IOpticalLocation, FolderLocation
    {
        new string Path { get; set; }
    }

    [ComImport, Guid("3C0B6F7E-3A5C-5D88-9C52-1E6A5C1D0D05"), CoClass(typeof(FtpLocationClass))]
    public interface FtpLocation : IFtpLocation, INetworkLocation2, FolderLocation
    {
        new string Path { get; set; }

        new string DisplayPath { get; }
    }

    [ComImport, Guid("3C0B6F7E-3A5C-5D88-9C52-1E6A5C1D0D06"), CoClass(typeof(OstLocationClass))]
    public interface OstLocation : IOstLocation, FolderLocation
    {
        new string Path { get; set; }
    }

    [ComImport, Guid("3C0B6F7E-3A5C-5D88-9C52-1E6A5C1D0D07"), CoClass(typeof(ESXLocationClass))]
    public interface ESXLocation : IESXLocation
    {
    }

    /// <summary>What every location keeps: a folder, a file name and its extension.</summary>
    public abstract class ImageLocationBase
    {
        protected ImageLocationBase()
        {
            this.Path = string.Empty;
            this.FileSpec = string.Empty;
            this.Extension = ".v2i";
            this.SupportsCountQuota = true;
            this.SupportsSizeQuota = true;
            this.SupportsRemote = true;
        }

        public string Path { get; set; }

        public string FileSpec { get; set; }

        public string Extension { get; set; }

        public bool SupportsCountQuota { get; set; }

        public bool SupportsSizeQuota { get; set; }

        public bool SupportsRemote { get; set; }

        public string GUIDValue { get; set; }

        public string NetworkUser { get; set; }

        public string EncryptedPassword { get; set; }

        /// <summary>Setting the password keeps only its encoded form.</summary>
        [XmlIgnore]
        public string NetworkPassword
        {
            get { return Decode(this.EncryptedPassword); }
            set { this.EncryptedPassword = Encode(value); }
        }

        public string DisplayPath
        {
            get { return this.Path; }
        }

        public string DisplayFilename
        {
            get { return this.NextFilename; }
        }

        public string NextFilename
        {
            get { return (this.Path ?? string.Empty).TrimEnd('\\', '/') + "\\" + this.FileSpec + this.Extension; }
        }

        /// <summary>Splits a full file or folder name into Path, FileSpec and Extension.</summary>
        public void Parse(string Location)
        {
            Location = Location ?? string.Empty;
            int slash = Math.Max(Location.LastIndexOf('\\'), Location.LastIndexOf('/'));
            string name = Location.Substring(slash + 1);
            int dot = name.LastIndexOf('.');
            if (dot > 0)
            {
                this.Path = (slash >= 0) ? Location.Substring(0, slash) : string.Empty;
                this.FileSpec = name.Substring(0, dot);
                this.Extension = name.Substring(dot);
            }
            else
            {
                this.Path = Location;
            }
        }

        public IImageLocation Copy()
        {
            return (IImageLocation)StateXml.Clone(this);
        }

        internal static string Encode(string password)
        {
            return (password == null) ? null : Convert.ToBase64String(Encoding.UTF8.GetBytes(password));
        }

        internal static string Decode(string encoded)
        {
            return string.IsNullOrEmpty(encoded) ? encoded : Encoding.UTF8.GetString(Convert.FromBase64String(encoded));
        }
    }

    public class FolderLocationClass : ImageLocationBase, FolderLocation
    {
    }

    public class NetworkLocationClass : ImageLocationBase, NetworkLocation
    {
        public bool IsDedupeLocation { get; set; }
    }

    public class ExternalLocationClass : ImageLocationBase, ExternalLocation
    {
        public string OriginalMountPoint { get; set; }

        public string Guid { get; set; }

        public string Name { get; set; }
    }

    public class OpticalLocationClass : ImageLocationBase, OpticalLocation
    {
        public object Drives { get; set; }
    }

    public class FtpLocationClass : ImageLocationBase, FtpLocation
    {
    }

    public class OstLocationClass : ImageLocationBase, OstLocation
    {
        public string ServerName { get; set; }

        public string LSU { get; set; }

        public string OstPluginName { get; set; }
    }

    public class ESXLocationClass : ImageLocationBase, ESXLocation
    {
        public string Server { get; set; }

        public string Username { get; set; }

        [XmlIgnore]
        public string Password
        {
            get { return this.NetworkPassword; }
            set { this.NetworkPassword = value; }
        }

        public string EncryptedKey { get; set; }
    }

    public interface IOstLsuInfo
    {
        string Name { get; }
    }

    public enum eLOCATION_CONTEXT
    {
        eLOCATION_CONTEXT_NONE = 0,
        eLOCATION_CONTEXT_READ = 1,
        eLOCATION_CONTEXT_WRITE = 2,
        eLOCATION_CONTEXT_CREATE = 3,
        eLOCATION_CONTEXT_OTHER = 4,
    }

    public interface ILocationConstraints
    {
        string ID { get; set; }

        eLOCATION_CONTEXT Context { get; set; }

        string Filename { get; set; }

        int RequiredSizeMB { get; set; }

        string Password { get; set; }

        string EncryptedPassword { get; set; }
    }

    [ComImport, Guid("3C0B6F7E-3A5C-5D88-9C52-1E6A5C1D0D08"), CoClass(typeof(LocationConstraintsClass))]
    public interface LocationConstraints : ILocationConstraints
    {
    }

    /// <summary>What a location must allow (read, write, create, room) for a job.</summary>
    public class LocationConstraintsClass : LocationConstraints
    {
        public string ID { get; set; }

        public eLOCATION_CONTEXT Context { get; set; }

        public string Filename { get; set; }

        public int RequiredSizeMB { get; set; }

        public string EncryptedPassword { get; set; }

        [XmlIgnore]
        public string Password
        {
            get { return ImageLocationBase.Decode(this.EncryptedPassword); }
            set { this.EncryptedPassword = ImageLocationBase.Encode(value); }
        }
    }
}
