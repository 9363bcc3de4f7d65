// Stand-in for the engine's recovery-disk type library SreAPICom: the data objects its calls and messages carry.
namespace SreAPICom
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Net.NetworkInformation;
    using System.Net.Sockets;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Plain data objects whose settable properties carry drive, driver, message, network and
    /// startup-choice data, with three classes that fill themselves. DriverInfoListClass gathers
    /// drivers through Add2; MineAndInject adds each driver's INF file name to
    /// SreSession.Current.Drivers and then posts the end-of-mining message. SrdInfoClass.GetInfo
    /// lists the system's time zones and the specific cultures, skipping a culture whose display
    /// name was already taken, and uses the LCID in eight hex digits as the keyboard id (1033 gives
    /// "00000409"). NicInfoListClass.SreGetLocalHostNICList skips loopback adapters and keeps each
    /// adapter's first IPv4 address and mask and its first gateway and DNS server, or "" when there
    /// is none; vNicInfos stays empty until it is called.
    /// </summary>
    public enum eSRE_OSARCHITECTURE
    {
        eSRE_OSARCHITECTURE_X86 = 0,
        eSRE_OSARCHITECTURE_64 = 1,
        eSRE_OSARCHITECTURE_AMD64 = 2,
    }

    public interface ISrdStagingInfo
    {
        string sPathSrdImage { get; }

        string sPathRoot { get; }

        string sPathWimContent { get; }
    }

    public interface ISrdFileCopyProgress
    {
        string sFileSource { get; }

        ulong uBytesTotal { get; }

        ulong uBytesCopied { get; }
    }

    public interface ISrdWriteToMediaInfo
    {
        int iPercentageType { get; }

        int iPercentageValue { get; }
    }

    public interface ISrdWimGapiInfo
    {
        object wParam { get; }

        int lParam { get; }
    }

    public interface IErrInfo
    {
        uint dwErrCode { get; }

        string sDescription { get; }
    }

    /// <summary>The message data the library hands its event sink (one class for all the message kinds).</summary>
    public class SrdMessageInfoClass : ISrdStagingInfo, ISrdFileCopyProgress, ISrdWriteToMediaInfo, ISrdWimGapiInfo, IErrInfo
    {
        public string sPathSrdImage { get; set; }

        public string sPathRoot { get; set; }

        public string sPathWimContent { get; set; }

        public string sFileSource { get; set; }

        public ulong uBytesTotal { get; set; }

        public ulong uBytesCopied { get; set; }

        public int iPercentageType { get; set; }

        public int iPercentageValue { get; set; }

        public object wParam { get; set; }

        public int lParam { get; set; }

        public uint dwErrCode { get; set; }

        public string sDescription { get; set; }
    }

    public interface ISrdWritableDevInfo3
    {
        string sDriveLetter { get; }

        string sManufacturer { get; }

        string sFullName { get; }

        string sDeviceType { get; }

        string sDriveFS { get; }

        string sDrivePartitionType { get; }

        ulong uDriveCapacity { get; }

        ulong uDriveFreeSpace { get; }

        int bIsDisqualified { get; }

        string sDisqualificationReason { get; }
    }

    /// <summary>A drive a recovery disk can be written to; the state keeps one record per drive.</summary>
    public class SrdWritableDevInfoClass : ISrdWritableDevInfo3
    {
        /// <summary>"CD" for an optical writer, "USB" for a removable drive.</summary>
        public string Category { get; set; }

        public string sDriveLetter { get; set; }

        public string sManufacturer { get; set; }

        public string sFullName { get; set; }

        public string sDeviceType { get; set; }

        public string sDriveFS { get; set; }

        public string sDrivePartitionType { get; set; }

        public ulong uDriveCapacity { get; set; }

        public ulong uDriveFreeSpace { get; set; }

        public int bIsDisqualified { get; set; }

        public string sDisqualificationReason { get; set; }
    }

    public interface IDriverInfo
    {
        string sDescription { get; set; }

        string sVersion { get; set; }

        string sProvider { get; set; }

        string sClass { get; set; }

        string sClassGuid { get; set; }

        string sDriversysFile { get; set; }

        string sInfFilePath { get; set; }

        string sInfFileName { get; set; }

        string sDrvVersionForReplace { get; set; }

        string sDrvInfPathForReplace { get; set; }

        object vDrvFileNames { get; set; }

        object vDrvFilesIncompatible { get; set; }
    }

    [ComImport, Guid("8F3A2C1D-4B5E-4F60-9A7B-1C2D3E4F5A6B"), CoClass(typeof(DriverInfoClass))]
    public interface DriverInfo : IDriverInfo
    {
    }

    /// <summary>A device driver (the state keeps the computer's active drivers as records).</summary>
    public class DriverInfoClass : DriverInfo
    {
        public string sDescription { get; set; }

        public string sVersion { get; set; }

        public string sProvider { get; set; }

        public string sClass { get; set; }

        public string sClassGuid { get; set; }

        public string sDriversysFile { get; set; }

        public string sInfFilePath { get; set; }

        public string sInfFileName { get; set; }

        public string sDrvVersionForReplace { get; set; }

        public string sDrvInfPathForReplace { get; set; }

        public object vDrvFileNames { get; set; }

        public object vDrvFilesIncompatible { get; set; }
    }

    public interface IDriverInfoList
    {
        object vDriverInfos { get; }

        void Add2(IDriverInfo driver);

        void MineAndInject(string architecture, string injectionDirectory);
    }

    [ComImport, Guid("9A4B3D2E-5C6F-4071-8B8C-2D3E4F5A6B7C"), CoClass(typeof(DriverInfoListClass))]
    public interface DriverInfoList : IDriverInfoList
    {
    }

    public class DriverInfoListClass : DriverInfoList
    {
        private List<IDriverInfo> drivers = new List<IDriverInfo>();

        public object vDriverInfos
        {
            get { return this.drivers.ConvertAll(d => (object)d).ToArray(); }
        }

        public void Add2(IDriverInfo driver)
        {
            this.drivers.Add(driver);
        }

        /// <summary>Takes the drivers from the computer into the open recovery-disk session.</summary>
        public void MineAndInject(string architecture, string injectionDirectory)
        {
            foreach (IDriverInfo d in this.drivers)
            {
                SreSession.Current.Drivers.Add(d.sInfFileName);
            }
            SreAPIClass.Post(SreAPIClass.MODSRD_MSG_THREAD_END_MINEANDINJECT, null);
        }
    }

    public interface IIdValuePair
    {
        string sId { get; }

        string sValue { get; }
    }

    public class IdValuePairClass : IIdValuePair
    {
        public string sId { get; set; }

        public string sValue { get; set; }
    }

    public interface ISrdTimeZoneInfo
    {
        object vTypes { get; }
    }

    public interface ISrdKeyboardInfo
    {
        object vTypes { get; }
    }

    public interface ISrdLanguageInfo
    {
        object vTypes { get; }
    }

    public class SrdChoiceListClass : ISrdTimeZoneInfo, ISrdKeyboardInfo, ISrdLanguageInfo
    {
        public object vTypes { get; set; }
    }

    /// <summary>The time zones, keyboards and languages a recovery disk can start with.</summary>
    public class SrdInfoClass
    {
        public object sStartupTZ { get; private set; }

        public object sStartupKB { get; private set; }

        public object sStartupLang { get; private set; }

        public void GetInfo(string culture)
        {
            List<object> zones = new List<object>();
            foreach (TimeZoneInfo tz in TimeZoneInfo.GetSystemTimeZones())
            {
                IdValuePairClass p = new IdValuePairClass();
                p.sId = tz.Id;
                p.sValue = tz.DisplayName;
                zones.Add(p);
            }
            List<object> languages = new List<object>();
            List<object> keyboards = new List<object>();
            List<string> names = new List<string>();
            foreach (CultureInfo c in CultureInfo.GetCultures(CultureTypes.SpecificCultures))
            {
                if (names.Contains(c.DisplayName))
                {
                    continue;
                }
                names.Add(c.DisplayName);
                IdValuePairClass l = new IdValuePairClass();
                l.sId = c.Name;
                l.sValue = c.DisplayName;
                languages.Add(l);
                IdValuePairClass k = new IdValuePairClass();
                k.sId = c.LCID.ToString("X8");
                k.sValue = c.DisplayName;
                keyboards.Add(k);
            }
            this.sStartupTZ = new object[] { new SrdChoiceListClass { vTypes = zones.ToArray() } };
            this.sStartupKB = new object[] { new SrdChoiceListClass { vTypes = keyboards.ToArray() } };
            this.sStartupLang = new object[] { new SrdChoiceListClass { vTypes = languages.ToArray() } };
        }
    }

    public interface INicInfo
    {
        string sDescription { get; }

        string sGuid { get; }

        string sMacAddress { get; }

        object Ip { get; }

        object Subnet { get; }

        object Gateway { get; }

        object Dns1 { get; }
    }

    [ComImport, Guid("AB5C4E3F-6D70-4182-9C9D-3E4F5A6B7C8D"), CoClass(typeof(NicInfoClass))]
    public interface NicInfo : INicInfo
    {
    }

    public class NicInfoClass : NicInfo
    {
        public string sDescription { get; set; }

        public string sGuid { get; set; }

        public string sMacAddress { get; set; }

        public object Ip { get; set; }

        public object Subnet { get; set; }

        public object Gateway { get; set; }

        public object Dns1 { get; set; }
    }

    public interface INicInfoList
    {
        object vNicInfos { get; }

        void SreGetLocalHostNICList();
    }

    [ComImport, Guid("BC6D5F40-7E81-4293-8DAE-4F5A6B7C8D9E"), CoClass(typeof(NicInfoListClass))]
    public interface NicInfoList : INicInfoList
    {
    }

    /// <summary>The network adapters of this computer (read from the system, nothing is changed).</summary>
    public class NicInfoListClass : NicInfoList
    {
        private object[] nics = new object[0];

        public object vNicInfos
        {
            get { return this.nics; }
        }

        public void SreGetLocalHostNICList()
        {
            List<object> list = new List<object>();
            foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (ni.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                {
                    continue;
                }
                IPInterfaceProperties ip = ni.GetIPProperties();
                NicInfoClass n = new NicInfoClass();
                n.sDescription = ni.Description;
                n.sGuid = ni.Id;
                n.sMacAddress = ni.GetPhysicalAddress().ToString();
                n.Ip = "";
                n.Subnet = "";
                foreach (UnicastIPAddressInformation a in ip.UnicastAddresses)
                {
                    if (a.Address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        n.Ip = a.Address.ToString();
                        n.Subnet = (a.IPv4Mask != null) ? a.IPv4Mask.ToString() : "";
                        break;
                    }
                }
                n.Gateway = (ip.GatewayAddresses.Count > 0) ? ip.GatewayAddresses[0].Address.ToString() : "";
                n.Dns1 = (ip.DnsAddresses.Count > 0) ? ip.DnsAddresses[0].ToString() : "";
                list.Add(n);
            }
            this.nics = list.ToArray();
        }
    }

    public interface IOpenStoragePlugin
    {
        string sName { get; set; }

        string sPluginFolderPath { get; set; }

        string sDescription { get; set; }

        string sVersion { get; set; }

        object vPluginFileNames { get; set; }
    }

    public class OpenStoragePluginClass : IOpenStoragePlugin
    {
        public string sName { get; set; }

        public string sPluginFolderPath { get; set; }

        public string sDescription { get; set; }

        public string sVersion { get; set; }

        public object vPluginFileNames { get; set; }
    }
}
