// Stand-in for the backup engine's type library VProObj: volumes (drives) of the computer.
namespace VProObj
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using VProStandIn;
    using System.Xml.Serialization;
    using VProSvc;

    public interface IVolume
    {
        string ID { get; set; }

        string MountPoint { get; set; }

        string DisplayName { get; set; }

        string Label { get; set; }

        string FileSystem { get; set; }

        bool Mounted { get; set; }

        bool Valid { get; set; }

        bool Active { get; set; }

        bool System { get; set; }

        ulong Size { get; set; }

        ulong FreeSpace { get; set; }

        int SizeMB { get; set; }

        int FreeSpaceMB { get; set; }

        int State { get; set; }

        string TrackingJob { get; set; }

        string GeneratedFilename { get; }

        Image[] Images { get; }

        int ImageCount { get; }

        Image LastImage { get; }

        object Segments { get; }

        object get_ImageSet(string ImageID);
    }

    public interface IVolume2 : IVolume
    {
        bool IsExchangeServer { get; set; }
    }

    public interface IVolume3 : IVolume2
    {
        uint EstMaxIncCount { get; set; }

        bool FileSystemEncrypted { get; set; }
    }

    public interface IVolume4 : IVolume3
    {
        bool IsID(string ID);
    }

    public interface IVolume5 : IVolume4
    {
        string VolumeTagExclusive { get; set; }

        string VolumeTagInclusive { get; set; }
    }

    [ComImport, Guid("3C0B6F7E-3A5C-5D88-9C52-1E6A5C1D0A01"), CoClass(typeof(VolumeClass))]
    public interface Volume : IVolume5
    {
    }

    /// <summary>One volume; its recovery points are those of the state that name its ID.</summary>
    public class VolumeClass : Volume
    {
        public VolumeClass()
        {
            this.Valid = true;
            this.Mounted = true;
            this.SegmentList = new List<SegmentClass>();
        }

        public string ID { get; set; }

        public string MountPoint { get; set; }

        public string DisplayName { get; set; }

        public string Label { get; set; }

        public string FileSystem { get; set; }

        public bool Mounted { get; set; }

        public bool Valid { get; set; }

        public bool Active { get; set; }

        public bool System { get; set; }

        public ulong Size { get; set; }

        public ulong FreeSpace { get; set; }

        public int State { get; set; }

        public string TrackingJob { get; set; }

        public bool IsExchangeServer { get; set; }

        public uint EstMaxIncCount { get; set; }

        public bool FileSystemEncrypted { get; set; }

        public string VolumeTagExclusive { get; set; }

        public string VolumeTagInclusive { get; set; }

        /// <summary>The disk segments the volume lies on.</summary>
        public List<SegmentClass> SegmentList { get; set; }

        [XmlIgnore]
        public int SizeMB
        {
            get { return (int)(this.Size / 1048576UL); }
            set { this.Size = (ulong)value * 1048576UL; }
        }

        [XmlIgnore]
        public int FreeSpaceMB
        {
            get { return (int)(this.FreeSpace / 1048576UL); }
            set { this.FreeSpace = (ulong)value * 1048576UL; }
        }

        public string GeneratedFilename
        {
            get { return EngineState.Current.ComputerName + "_" + (this.MountPoint ?? this.ID).TrimEnd('\\', ':').Replace(":", ""); }
        }

        public Image[] Images
        {
            get { return EngineState.Current.Images.FindAll(i => i.VolumeID == this.ID).ConvertAll(i => (Image)i).ToArray(); }
        }

        public int ImageCount
        {
            get { return EngineState.Current.Images.FindAll(i => i.VolumeID == this.ID).Count; }
        }

        public Image LastImage
        {
            get
            {
                List<ImageClass> images = EngineState.Current.Images.FindAll(i => i.VolumeID == this.ID);
                return (images.Count > 0) ? images[images.Count - 1] : null;
            }
        }

        public object Segments
        {
            get { return this.SegmentList.ToArray(); }
        }

        /// <summary>The recovery points of the set (a base and the incrementals after it) that holds ImageID.</summary>
        public object get_ImageSet(string ImageID)
        {
            List<ImageClass> images = EngineState.Current.Images.FindAll(i => i.VolumeID == this.ID);
            int at = images.FindIndex(i => i.ID == ImageID);
            if (at < 0)
            {
                return new object[0];
            }
            int start = at;
            while (start > 0 && images[start].Type == eIMAGE_TYPE.IMAGE_INCREMENT)
            {
                start--;
            }
            List<object> set = new List<object>();
            for (int i = start; i < images.Count && (i == start || images[i].Type == eIMAGE_TYPE.IMAGE_INCREMENT); i++)
            {
                set.Add(images[i]);
            }
            return set.ToArray();
        }

        public bool IsID(string ID)
        {
            return string.Equals(this.ID, ID, StringComparison.OrdinalIgnoreCase) || string.Equals(this.MountPoint, ID, StringComparison.OrdinalIgnoreCase);
        }
    }

    public interface IExternalDrive
    {
        string Guid { get; set; }

        string Name { get; set; }
    }

    public interface IExternalVolume
    {
    }

    [ComImport, Guid("3C0B6F7E-3A5C-5D88-9C52-1E6A5C1D0A02"), CoClass(typeof(ExternalVolumeClass))]
    public interface ExternalVolume : Volume, IExternalVolume, IExternalDrive
    {
    }

    /// <summary>A volume on a removable (external) drive.</summary>
    public class ExternalVolumeClass : VolumeClass, ExternalVolume
    {
        public string Guid { get; set; }

        public string Name { get; set; }
    }

    public interface ISegment
    {
        string ID { get; set; }

        string DeviceId { get; set; }

        uint DiskNumber { get; set; }
    }

    [ComImport, Guid("3C0B6F7E-3A5C-5D88-9C52-1E6A5C1D0A03"), CoClass(typeof(SegmentClass))]
    public interface Segment : ISegment
    {
    }

    public class SegmentClass : Segment
    {
        public string ID { get; set; }

        public string DeviceId { get; set; }

        public uint DiskNumber { get; set; }
    }

    public interface IDestinationVolume
    {
        string FileSystem { get; set; }

        int DriveType { get; set; }
    }

    /// <summary>What the engine tells of the volume a location lies on.</summary>
    public class DestinationVolumeClass : IDestinationVolume
    {
        public string FileSystem { get; set; }

        public int DriveType { get; set; }
    }
}
