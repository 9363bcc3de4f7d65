// Stand-in for the backup engine's type library EventMonitors: the events that start a job (kept with the job in the state).
namespace EventMonitors
{
    using System.Runtime.InteropServices;

    public interface IEventMonitor
    {
    }

    public interface IPushButtonBackupMonitor : IEventMonitor
    {
    }

    [ComImport, Guid("7C0E3B55-2A91-4D6B-8F37-1E94A0C6D2B8"), CoClass(typeof(PushButtonBackupMonitorClass))]
    public interface PushButtonBackupMonitor : IPushButtonBackupMonitor
    {
    }

    /// <summary>
    /// None of these monitor classes watches for anything in this stub: they only hold their
    /// settings, so no logon, drive change, program start or threat level ever starts a job.
    /// </summary>
    public class PushButtonBackupMonitorClass : PushButtonBackupMonitor
    {
    }

    public interface IThreatConMonitor : IEventMonitor
    {
        uint ThreatConThreshold { get; set; }
    }

    [ComImport, Guid("A5D4C3B2-6E7F-4081-9B2A-3C4D5E6F7081"), CoClass(typeof(ThreatConMonitorClass))]
    public interface ThreatConMonitor : IThreatConMonitor
    {
    }

    public class ThreatConMonitorClass : ThreatConMonitor
    {
        public uint ThreatConThreshold { get; set; }
    }

    public interface IOffsiteVolumeMonitor : IEventMonitor
    {
    }

    [ComImport, Guid("3B8E1F6A-C2D4-4E59-A70B-8D9C1E2F3A4B"), CoClass(typeof(OffsiteVolumeMonitorClass))]
    public interface OffsiteVolumeMonitor : IOffsiteVolumeMonitor
    {
    }

    public class OffsiteVolumeMonitorClass : OffsiteVolumeMonitor
    {
    }

    public interface IUserLogonMonitor : IEventMonitor
    {
        uint Delay { get; set; }
    }

    public class UserLogonMonitorClass : IUserLogonMonitor
    {
        public uint Delay { get; set; }
    }

    public interface IUserLogoffMonitor : IEventMonitor
    {
    }

    public class UserLogoffMonitorClass : IUserLogoffMonitor
    {
    }

    public interface IDriveChangesMonitor : IEventMonitor
    {
        uint ChangeLimitMB { get; set; }

        object DriveLetters { get; set; }
    }

    public class DriveChangesMonitorClass : IDriveChangesMonitor
    {
        public uint ChangeLimitMB { get; set; }

        public object DriveLetters { get; set; }
    }

    public interface IAppInstallMonitor : IEventMonitor
    {
    }

    public class AppInstallMonitorClass : IAppInstallMonitor
    {
    }

    public interface IAppDetectMonitor : IEventMonitor
    {
        object ApplicationList { get; }

        void AddApplication(string application);
    }

    public class AppDetectMonitorClass : IAppDetectMonitor
    {
        public AppDetectMonitorClass()
        {
            this.ApplicationList = new string[0];
        }

        /// <summary>The programs whose start runs the job.</summary>
        public object ApplicationList { get; set; }

        public void AddApplication(string application)
        {
            string[] list = (string[])this.ApplicationList;
            string[] a = new string[list.Length + 1];
            list.CopyTo(a, 0);
            a[list.Length] = application;
            this.ApplicationList = a;
        }
    }
}
