// Stand-in for the backup engine's type library VProObj: recovery points (images).
namespace VProObj
{
    using System;
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;
    using VProSvc;

    public enum eIMAGE_STATE
    {
        IMAGE_AVAILABLE = 0,
        IMAGE_UNAVAILABLE = 1,
        IMAGE_DELETED = 2,
        IMAGE_MISSING = 3,
        IS_ON_SITE = 4,
        IS_OFF_SITE = 8,
        V_IMAGE_COPY_DST = 16,
        kImageStateIncomplete = 32,
    }

    public enum eIMAGE_QUIESCED_STATE
    {
        IMAGE_QUIESCED_STATE_CLEANLY = 0,
        IMAGE_QUIESCED_STATE_NOT_CLEANLY = 1,
    }

    public interface IImage
    {
        string ID { get; set; }

        eIMAGE_TYPE Type { get; set; }

        DateTime Timestamp { get; set; }

        IImageLocation Location { get; set; }

        string JobID { get; set; }

        eIMAGE_REASON Reason { get; set; }

        eIMAGE_STATE State { get; set; }

        string Description { get; set; }

        string Filename { get; set; }
    }

    public interface IImage2 : IImage
    {
    }

    public interface IImage3 : IImage2
    {
    }

    public interface IImage4 : IImage3
    {
        uint ElapsedTime { get; set; }

        string EncryptedPassword { get; set; }

        eIMAGE_ENCRYPTION Encryption { get; set; }

        ulong MinVolumeSize { get; set; }

        string OriginalDriveLetter { get; set; }

        ulong Size { get; set; }

        int SpanCount { get; set; }

        int SpanSizeMB { get; set; }

        ulong VolumeSize { get; set; }
    }

    public interface IImage5 : IImage4
    {
        string DisplayFilename { get; }

        bool Obsolete { get; set; }

        object OffsiteCopies { get; set; }

        /// <summary>An eIMAGE_QUIESCED_STATE, or -1 when the recovery point does not say.</summary>
        dynamic QuiescedState { get; set; }
    }

    [ComImport, Guid("3C0B6F7E-3A5C-5D88-9C52-1E6A5C1D0B01"), CoClass(typeof(ImageClass))]
    public interface Image : IImage5
    {
    }

    /// <summary>One recovery point of a volume, made by a job at Timestamp.</summary>
    public class ImageClass : Image
    {
        public ImageClass()
        {
            this.EncryptedPassword = string.Empty;
            this.State = eIMAGE_STATE.IMAGE_AVAILABLE;
        }

        public string ID { get; set; }

        public string VolumeID { get; set; }

        public eIMAGE_TYPE Type { get; set; }

        public DateTime Timestamp { get; set; }

        public IImageLocation Location { get; set; }

        public string JobID { get; set; }

        public eIMAGE_REASON Reason { get; set; }

        public eIMAGE_STATE State { get; set; }

        public string Description { get; set; }

        private string filename;

        /// <summary>The recovery point's file; its Location names that file too (folder, name, extension).</summary>
        public string Filename
        {
            get { return this.filename; }
            set { this.filename = value; if (value != null && this.Location != null) { this.Location.Parse(value); } }
        }

        public uint ElapsedTime { get; set; }

        public string EncryptedPassword { get; set; }

        public eIMAGE_ENCRYPTION Encryption { get; set; }

        public ulong MinVolumeSize { get; set; }

        public string OriginalDriveLetter { get; set; }

        public ulong Size { get; set; }

        public int SpanCount { get; set; }

        public int SpanSizeMB { get; set; }

        public ulong VolumeSize { get; set; }

        public string DisplayFilename
        {
            get { return this.Filename; }
        }

        public bool Obsolete { get; set; }

        public object OffsiteCopies { get; set; }

        public eIMAGE_QUIESCED_STATE Quiesced { get; set; }

        [XmlIgnore]
        public dynamic QuiescedState
        {
            get { return this.Quiesced; }
            set { this.Quiesced = (eIMAGE_QUIESCED_STATE)(int)(object)value; }
        }
    }
}
