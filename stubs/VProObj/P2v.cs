// Stand-in for the backup engine's type library VProObj: P2v.
namespace VProObj
{
    using System;
    using System.Runtime.InteropServices;
    using VProSvc;

    public interface IP2vSystemInfo
    {
    }

    public interface IP2vSystemInfo2 : IP2vSystemInfo
    {
    }

    [ComImport, Guid("07645123-34FD-5195-AF87-AD437B0D40B5"), CoClass(typeof(P2vSystemInfoClass))]
    public interface P2vSystemInfo : IP2vSystemInfo2
    {
    }

    public class P2vSystemInfoClass : P2vSystemInfo
    {
    }

    public interface IP2vVolumeInfo
    {
    }

    public interface IP2vVolumeInfo2 : IP2vVolumeInfo
    {
    }

    [ComImport, Guid("C1A48B39-8127-57F1-9D82-7E672C1B787C"), CoClass(typeof(P2vVolumeInfoClass))]
    public interface P2vVolumeInfo : IP2vVolumeInfo2
    {
    }

    public class P2vVolumeInfoClass : P2vVolumeInfo
    {
    }

    public interface IP2vDiskInfo
    {
    }

    [ComImport, Guid("2D7AB822-A24C-5492-A6DA-C17FEC251C06"), CoClass(typeof(P2vDiskInfoClass))]
    public interface P2vDiskInfo : IP2vDiskInfo
    {
    }

    public class P2vDiskInfoClass : P2vDiskInfo
    {
    }

    public interface IP2vDiskOptions
    {
    }

    public interface IVmdkDiskOptions : IP2vDiskOptions
    {
    }

    [ComImport, Guid("758B65D7-1A5A-5025-A5A9-80AE187DAFBB"), CoClass(typeof(VmdkDiskOptionsClass))]
    public interface VmdkDiskOptions : IVmdkDiskOptions
    {
    }

    public class VmdkDiskOptionsClass : VmdkDiskOptions
    {
    }

    public interface IV2iDiskOptions
    {
    }

    [ComImport, Guid("89E5343F-4C6F-5B61-9DAB-BB17148BDCD9"), CoClass(typeof(V2iDiskOptionsClass))]
    public interface V2iDiskOptions : IV2iDiskOptions
    {
    }

    public class V2iDiskOptionsClass : V2iDiskOptions
    {
    }

    public interface IESXAccess
    {
    }

    [ComImport, Guid("67005F45-4326-5671-B7C3-415A0806936F"), CoClass(typeof(ESXAccessClass))]
    public interface ESXAccess : IESXAccess
    {
    }

    public class ESXAccessClass : ESXAccess
    {
    }
}
