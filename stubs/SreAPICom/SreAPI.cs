// Stand-in for the engine's recovery-disk type library SreAPICom: builds recovery disks and the recovery boot entry (recorded in the state; no disc, drive or boot menu is touched).
namespace SreAPICom
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.InteropServices;
    using VProObj;
    using VProStandIn;

    public delegate void _ISreAPIEvents_APIEventHandler(uint msgId, object oEventData, out uint uMsgRetValue);

    public interface ISreAPI
    {
        eSRE_OSARCHITECTURE OsArchitecture { get; }

        void SreInitialize(string supportFilesPath, string stagingPath);

        bool SreIsInsideSVHD();

        void SreSelectSrd(string srdPath);

        bool SreIsValidSrd(string srdPath);

        void SreOpenSession(int copySrdOnly);

        void SreCreateFolder(string folder);

        void SreCopyFile(string source, string destination);

        void SreGetLocalHostActiveDeviceDrivers(string srdPath);

        void SreGetInfFileDriverInfo(string infPath, string architecture);

        void SreGetExistingDriverList(string srdPath);

        void SreInjectDriversFromInfLocation(string wimContentDir, string infFile, string versionForReplace, string infPathForReplace);

        void SreInjectOpenStoragePluginList(string wimContentDir, string stagingDir, object plugins);

        void SreGenerateSrdDriverInfoFile(string stagingDir, string wimContentDir);

        void SreSetStartupTimeZone(string timeZone);

        void SreSetStartupLanguage(string language);

        void SreSetStartupKeyboard(string keyboard);

        void SreSetStartupNetwork(int autoStart);

        void SreSetStartupPCAnywhere(int autoStart);

        void SreSetStaticNICSettings2(string stagingDir, string wimContentDir, string macAddress, string adapterGuid, string ipAddress, string subnet, string gateway, string dns, uint adapterIndex);

        void SreSaveFirewallSettings(string stagingDir, int firewallActive);

        void SreSetPCAThinHostConfig(string user, string password, string host, uint encryption);

        void SreSaveSession(int commitChanges);

        void SreWriteSession(string drive, string isoName, string label);

        void SreCloseSession();
    }

    public interface _ISreAPIEvents_Event
    {
        event _ISreAPIEvents_APIEventHandler APIEvent;
    }

    [ComImport, Guid("CD7E6051-8F92-43A4-9EBF-5A6B7C8D9EAF"), CoClass(typeof(SreAPIClass))]
    public interface SreAPI : ISreAPI, _ISreAPIEvents_Event
    {
    }

    /// <summary>The recovery disk being made: what the open session holds, written to the state when it is written out.</summary>
    public class SreSession
    {
        private static SreSession current = new SreSession();

        public SreSession()
        {
            this.Drivers = new List<string>();
            this.Plugins = new List<string>();
            this.Files = new List<string>();
        }

        public static SreSession Current
        {
            get { return current; }
            set { current = value; }
        }

        public string Source { get; set; }

        public string Drive { get; set; }

        public string IsoName { get; set; }

        public string Label { get; set; }

        public DateTime Created { get; set; }

        public string TimeZone { get; set; }

        public string Language { get; set; }

        public string Keyboard { get; set; }

        public bool StartNetwork { get; set; }

        public bool StartPCAnywhere { get; set; }

        public string PCAnywhereHost { get; set; }

        public string StaticIPAddress { get; set; }

        public bool FirewallActive { get; set; }

        public bool Saved { get; set; }

        public List<string> Drivers { get; set; }

        public List<string> Plugins { get; set; }

        public List<string> Files { get; set; }
    }

    public class SreAPIClass : SreAPI
    {
        public const uint MODSRD_RET_CANCEL = 0;
        public const uint MODSRD_RET_RETRY = 2;
        public const uint MODSRD_MSG_THREAD_FINISHED = 655360;
        public const uint MODSRD_MSG_FILE_COPY_BEGIN = 655363;
        public const uint MODSRD_MSG_FILE_COPY_PROGRESS = 655364;
        public const uint MODSRD_MSG_FILE_COPY_END = 655365;
        public const uint MODSRD_MSG_GEAR_WRITE_BEGIN = 655617;
        public const uint MODSRD_MSG_GEAR_WRITE_MEDIA = 655618;
        public const uint MODSRD_MSG_GEAR_WRITE_END = 655619;
        public const uint MODSRD_MSG_GEAR_ENUM_MEDIA_BEGIN = 655620;
        public const uint MODSRD_MSG_GEAR_ENUM_MEDIA_INFO = 655621;
        public const uint MODSRD_MSG_GEAR_ENUM_MEDIA_END = 655623;
        public const uint MODSRD_MSG_USB_ENUM_MEDIA_BEGIN = 655696;
        public const uint MODSRD_MSG_USB_ENUM_MEDIA_INFO = 655697;
        public const uint MODSRD_MSG_USB_ENUM_MEDIA_END = 655699;
        public const uint MODSRD_MSG_STAGING_READY = 655626;
        public const uint MODSRD_MSG_THREAD_END_OPENSESSION = 655627;
        public const uint MODSRD_MSG_THREAD_END_SAVESESSION = 655628;
        public const uint MODSRD_MSG_THREAD_END_WRITESESSION = 655629;
        public const uint MODSRD_MSG_THREAD_END_MINEANDINJECT = 655631;
        public const uint MODSRD_MSG_ERR = 655872;
        public const uint SRELOR_MSG_THREAD_END_INSTALL = 720899;
        public const uint SRELOR_MSG_THREAD_END_UNINSTALL = 720900;
        public const uint SREDRV_MSG_CREATE_DRIVERINFO_END = 851969;
        public const uint SREDRV_MSG_SRD_MISSING_DRIVERS_END = 851973;
        public const uint SREDRV_MSG_DRIVER_INJECT_END = 851980;
        public const uint SREDRV_MSG_PROCESS_DRIVER_INF_DATA = 851982;
        public const uint SREDRV_MSG_PROCESS_SYMDRIVER_INF_DATA = 851986;
        public const uint ERR_CDVDBURNER_NO_WRITABLE_MEDIA_FOUND = 3970108355;
        public const int UI_PERC_TRACK_MAKE_PHYSICAL = 14;

        /// <summary>The API object made last; the messages of the library's helper objects go to its sink.</summary>
        private static SreAPIClass last;

        private string stagingRoot;
        private string selected;

        public SreAPIClass()
        {
            last = this;
        }

        public event _ISreAPIEvents_APIEventHandler APIEvent;

        public eSRE_OSARCHITECTURE OsArchitecture
        {
            get { return Environment.Is64BitOperatingSystem ? eSRE_OSARCHITECTURE.eSRE_OSARCHITECTURE_AMD64 : eSRE_OSARCHITECTURE.eSRE_OSARCHITECTURE_X86; }
        }

        /// <summary>Sends a message of the library's helper objects to the API object's sink.</summary>
        internal static void Post(uint msgId, object data)
        {
            SreAPIClass api = last;
            if (api != null)
            {
                api.Send(msgId, data);
            }
        }

        /// <summary>Hands one message to the sink; false when the sink answers cancel.</summary>
        private bool Send(uint msgId, object data)
        {
            _ISreAPIEvents_APIEventHandler sink = this.APIEvent;
            uint ret = 1;
            if (sink != null)
            {
                sink(msgId, data, out ret);
            }
            return ret != MODSRD_RET_CANCEL;
        }

        /// <summary>Sets up the staging area (paths only) and reports the drives a recovery disk can be written to.</summary>
        public void SreInitialize(string supportFilesPath, string stagingPath)
        {
            this.stagingRoot = Path.Combine((stagingPath != null && stagingPath.Length > 0) ? stagingPath : Path.GetTempPath(), "SrdStaging");
            SrdMessageInfoClass staging = new SrdMessageInfoClass();
            staging.sPathRoot = this.stagingRoot;
            staging.sPathSrdImage = Path.Combine(this.stagingRoot, "SrdImage");
            staging.sPathWimContent = Path.Combine(this.stagingRoot, "WimContent");
            this.Send(MODSRD_MSG_STAGING_READY, staging);
            foreach (string category in new string[] { "CD", "USB" })
            {
                this.Send(category == "CD" ? MODSRD_MSG_GEAR_ENUM_MEDIA_BEGIN : MODSRD_MSG_USB_ENUM_MEDIA_BEGIN, null);
                foreach (SrdWritableDevInfoClass dev in Writers())
                {
                    if (dev.Category == category)
                    {
                        this.Send(category == "CD" ? MODSRD_MSG_GEAR_ENUM_MEDIA_INFO : MODSRD_MSG_USB_ENUM_MEDIA_INFO, dev);
                    }
                }
                this.Send(category == "CD" ? MODSRD_MSG_GEAR_ENUM_MEDIA_END : MODSRD_MSG_USB_ENUM_MEDIA_END, null);
            }
        }

        /// <summary>False: the program runs on the computer itself, not inside a recovery disk.</summary>
        public bool SreIsInsideSVHD()
        {
            return false;
        }

        public void SreSelectSrd(string srdPath)
        {
            this.selected = srdPath;
        }

        /// <summary>A recovery disk source is an .iso file that exists, or a drive holding a recovery disk the state has written.</summary>
        public bool SreIsValidSrd(string srdPath)
        {
            if (srdPath == null || srdPath.Length == 0)
            {
                return false;
            }
            if (EngineState.Current.Records.Exists(o => o is SreSession && string.Equals(((SreSession)o).Drive, srdPath.TrimEnd('\\'), StringComparison.OrdinalIgnoreCase)))
            {
                return true;
            }
            return srdPath.EndsWith(".iso", StringComparison.OrdinalIgnoreCase) && File.Exists(srdPath);
        }

        /// <summary>Opens a session on the selected recovery disk: its content is taken into the staging area.</summary>
        public void SreOpenSession(int copySrdOnly)
        {
            SreSession.Current = new SreSession();
            SreSession.Current.Source = this.selected;
            if (!this.Send(MODSRD_MSG_FILE_COPY_BEGIN, null))
            {
                return;
            }
            ulong total = 0;
            try
            {
                total = (this.selected != null && File.Exists(this.selected)) ? (ulong)new FileInfo(this.selected).Length : 0;
            }
            catch (IOException)
            {
            }
            SrdMessageInfoClass copy = new SrdMessageInfoClass();
            copy.sFileSource = this.selected;
            copy.uBytesTotal = total;
            copy.uBytesCopied = total;
            if (!this.Send(MODSRD_MSG_FILE_COPY_PROGRESS, copy) || !this.Send(MODSRD_MSG_FILE_COPY_END, null))
            {
                return;
            }
            this.Send(MODSRD_MSG_THREAD_END_OPENSESSION, null);
        }

        public void SreCreateFolder(string folder)
        {
        }

        /// <summary>Takes a file into the session's disk content.</summary>
        public void SreCopyFile(string source, string destination)
        {
            SreSession.Current.Files.Add(destination);
        }

        /// <summary>Reports the computer's active drivers (the state's driver records) as those the recovery disk lacks.</summary>
        public void SreGetLocalHostActiveDeviceDrivers(string srdPath)
        {
            DriverInfoListClass list = new DriverInfoListClass();
            foreach (DriverInfoClass d in EngineState.Current.Records.FindAll(o => o is DriverInfoClass))
            {
                if (!SreSession.Current.Drivers.Contains(d.sInfFileName))
                {
                    list.Add2(d);
                }
            }
            this.Send(SREDRV_MSG_SRD_MISSING_DRIVERS_END, list);
        }

        /// <summary>Reads the [Version] section of a driver's .inf file and reports it.</summary>
        public void SreGetInfFileDriverInfo(string infPath, string architecture)
        {
            DriverInfoClass d = new DriverInfoClass();
            d.sInfFilePath = Path.GetDirectoryName(infPath);
            d.sInfFileName = Path.GetFileName(infPath);
            d.sDescription = Path.GetFileNameWithoutExtension(infPath);
            d.vDrvFileNames = new string[0];
            d.vDrvFilesIncompatible = new string[0];
            foreach (string line in File.ReadAllLines(infPath))
            {
                string[] kv = line.Split(new char[] { '=' }, 2);
                if (kv.Length == 2)
                {
                    string key = kv[0].Trim();
                    string value = kv[1].Trim().Trim('"');
                    if (key.Equals("Class", StringComparison.OrdinalIgnoreCase))
                    {
                        d.sClass = value;
                    }
                    else if (key.Equals("ClassGuid", StringComparison.OrdinalIgnoreCase))
                    {
                        d.sClassGuid = value;
                    }
                    else if (key.Equals("Provider", StringComparison.OrdinalIgnoreCase))
                    {
                        d.sProvider = value;
                    }
                    else if (key.Equals("DriverVer", StringComparison.OrdinalIgnoreCase))
                    {
                        d.sVersion = value;
                    }
                }
            }
            this.Send(SREDRV_MSG_PROCESS_DRIVER_INF_DATA, d);
        }

        /// <summary>Reports the drivers the session's recovery disk already holds.</summary>
        public void SreGetExistingDriverList(string srdPath)
        {
            DriverInfoListClass list = new DriverInfoListClass();
            foreach (string inf in SreSession.Current.Drivers)
            {
                DriverInfoClass d = new DriverInfoClass();
                d.sInfFileName = inf;
                d.sDescription = Path.GetFileNameWithoutExtension(inf);
                d.vDrvFileNames = new string[0];
                d.vDrvFilesIncompatible = new string[0];
                list.Add2(d);
            }
            this.Send(SREDRV_MSG_PROCESS_SYMDRIVER_INF_DATA, list);
        }

        public void SreInjectDriversFromInfLocation(string wimContentDir, string infFile, string versionForReplace, string infPathForReplace)
        {
            SreSession.Current.Drivers.Add(Path.GetFileName(infFile));
            this.Send(SREDRV_MSG_DRIVER_INJECT_END, null);
        }

        public void SreInjectOpenStoragePluginList(string wimContentDir, string stagingDir, object plugins)
        {
            foreach (IOpenStoragePlugin p in (object[])plugins)
            {
                SreSession.Current.Plugins.Add(p.sName);
            }
        }

        public void SreGenerateSrdDriverInfoFile(string stagingDir, string wimContentDir)
        {
            this.Send(SREDRV_MSG_CREATE_DRIVERINFO_END, null);
        }

        public void SreSetStartupTimeZone(string timeZone)
        {
            SreSession.Current.TimeZone = timeZone;
        }

        public void SreSetStartupLanguage(string language)
        {
            SreSession.Current.Language = language;
        }

        public void SreSetStartupKeyboard(string keyboard)
        {
            SreSession.Current.Keyboard = keyboard;
        }

        public void SreSetStartupNetwork(int autoStart)
        {
            SreSession.Current.StartNetwork = autoStart != 0;
        }

        public void SreSetStartupPCAnywhere(int autoStart)
        {
            SreSession.Current.StartPCAnywhere = autoStart != 0;
        }

        public void SreSetStaticNICSettings2(string stagingDir, string wimContentDir, string macAddress, string adapterGuid, string ipAddress, string subnet, string gateway, string dns, uint adapterIndex)
        {
            SreSession.Current.StaticIPAddress = ipAddress;
        }

        public void SreSaveFirewallSettings(string stagingDir, int firewallActive)
        {
            SreSession.Current.FirewallActive = firewallActive != 0;
        }

        public void SreSetPCAThinHostConfig(string user, string password, string host, uint encryption)
        {
            SreSession.Current.PCAnywhereHost = host;
        }

        public void SreSaveSession(int commitChanges)
        {
            SreSession.Current.Saved = commitChanges != 0;
            this.Send(MODSRD_MSG_THREAD_END_SAVESESSION, null);
        }

        /// <summary>Writes the session's recovery disk to a drive and/or an .iso and records it in the state.</summary>
        public void SreWriteSession(string drive, string isoName, string label)
        {
            drive = (drive ?? "").TrimEnd('\\');
            while (drive.Length > 0 && !Writers().Exists(w => string.Equals(w.sDriveLetter.TrimEnd('\\'), drive, StringComparison.OrdinalIgnoreCase)))
            {
                SrdMessageInfoClass err = new SrdMessageInfoClass();
                err.dwErrCode = ERR_CDVDBURNER_NO_WRITABLE_MEDIA_FOUND;
                err.sDescription = "No writable media was found in drive " + drive + ".";
                _ISreAPIEvents_APIEventHandler sink = this.APIEvent;
                uint ret = MODSRD_RET_CANCEL;
                if (sink != null)
                {
                    sink(MODSRD_MSG_ERR, err, out ret);
                }
                if (ret != MODSRD_RET_RETRY)
                {
                    return;
                }
            }
            if (!this.Send(MODSRD_MSG_GEAR_WRITE_BEGIN, null))
            {
                return;
            }
            for (int p = 25; p <= 100; p += 25)
            {
                SrdMessageInfoClass progress = new SrdMessageInfoClass();
                progress.iPercentageType = UI_PERC_TRACK_MAKE_PHYSICAL;
                progress.iPercentageValue = p;
                if (!this.Send(MODSRD_MSG_GEAR_WRITE_MEDIA, progress))
                {
                    return;
                }
            }
            SreSession disk = StateXml.Clone(SreSession.Current);
            disk.Drive = drive;
            disk.IsoName = isoName;
            disk.Label = label;
            disk.Created = DateTime.Now;
            EngineState state = EngineState.Current;
            state.Records.Add(disk);
            state.AddEvent(eEVENTLOG_TYPE.EVENTLOG_INFORMATION_TYPE, "RecoveryDisk", string.Format("Recovery disk \"{0}\" written to {1}.", label, (drive.Length > 0) ? drive : isoName));
            state.Save();
            this.Send(MODSRD_MSG_GEAR_WRITE_END, null);
            this.Send(MODSRD_MSG_THREAD_END_WRITESESSION, null);
        }

        public void SreCloseSession()
        {
            SreSession.Current = new SreSession();
        }

        internal static List<SrdWritableDevInfoClass> Writers()
        {
            return EngineState.Current.Records.FindAll(o => o is SrdWritableDevInfoClass).ConvertAll(o => (SrdWritableDevInfoClass)o);
        }
    }
}
