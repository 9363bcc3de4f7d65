// Stand-in for the engine's recovery-disk type library SreAPICom: the recovery boot entry on this computer (kept in the state; the boot menu is not touched).
namespace SreAPICom
{
    using System;
    using System.Runtime.InteropServices;
    using VProObj;
    using VProStandIn;

    public interface ILORConfigInfo
    {
        string sDriveLetter { get; set; }

        string sBootFolderName { get; set; }

        string sSrdBootMenuText { get; set; }

        string sWindowsBootMenuText { get; set; }

        uint uTimedisplay { get; set; }

        int bStaticIp { get; set; }

        string sIPAddress { get; set; }

        string sIPSubnet { get; set; }

        string sIPGateway { get; set; }

        string sIPDns { get; set; }

        string sAdapterGUID { get; set; }

        string sMacAddress { get; set; }

        uint uAdapterIndex { get; set; }

        void GetLORVersion(out uint version);

        void Install(string srcPath, int copySrdOnly);

        void UnInstall();

        void DeleteFolder(string path);
    }

    [ComImport, Guid("DE8F7162-90A3-44B5-AFC0-6B7C8D9EAFB0"), CoClass(typeof(LORConfigInfoClass))]
    public interface LORConfigInfo : ILORConfigInfo
    {
    }

    /// <summary>The recovery boot entry; an installed one is a record of the state.</summary>
    public class LORConfigInfoClass : LORConfigInfo
    {
        public const uint Version = 1;

        public string sDriveLetter { get; set; }

        public string sBootFolderName { get; set; }

        public string sSrdBootMenuText { get; set; }

        public string sWindowsBootMenuText { get; set; }

        public uint uTimedisplay { get; set; }

        public int bStaticIp { get; set; }

        public string sIPAddress { get; set; }

        public string sIPSubnet { get; set; }

        public string sIPGateway { get; set; }

        public string sIPDns { get; set; }

        public string sAdapterGUID { get; set; }

        public string sMacAddress { get; set; }

        public uint uAdapterIndex { get; set; }

        public string Source { get; set; }

        /// <summary>The version of the installed entry; 0 when none is installed.</summary>
        public void GetLORVersion(out uint version)
        {
            version = EngineState.Current.Records.Exists(o => o is LORConfigInfoClass) ? Version : 0;
        }

        public void Install(string srcPath, int copySrdOnly)
        {
            LORConfigInfoClass entry = StateXml.Clone(this);
            entry.Source = srcPath;
            EngineState state = EngineState.Current;
            state.Records.RemoveAll(o => o is LORConfigInfoClass);
            state.Records.Add(entry);
            state.AddEvent(eEVENTLOG_TYPE.EVENTLOG_INFORMATION_TYPE, "RecoveryDisk", string.Format("Recovery boot entry \"{0}\" installed in {1}\\{2}.", this.sSrdBootMenuText, this.sDriveLetter, this.sBootFolderName));
            state.Save();
            SreAPIClass.Post(SreAPIClass.SRELOR_MSG_THREAD_END_INSTALL, null);
        }

        public void UnInstall()
        {
            EngineState state = EngineState.Current;
            if (state.Records.RemoveAll(o => o is LORConfigInfoClass) > 0)
            {
                state.AddEvent(eEVENTLOG_TYPE.EVENTLOG_INFORMATION_TYPE, "RecoveryDisk", "Recovery boot entry removed.");
                state.Save();
            }
            SreAPIClass.Post(SreAPIClass.SRELOR_MSG_THREAD_END_UNINSTALL, null);
        }

        /// <summary>Nothing to remove: the stand-in's boot entry made no files.</summary>
        public void DeleteFolder(string path)
        {
        }
    }
}
