// Stand-in for the engine's helper library EasySetupInt: the first-run setup's suggestions (drives to back up, backup location) from the state.
namespace EasySetupInt
{
    using System;
    using System.Collections.Generic;
    using VProObj;
    using VProStandIn;

    public interface IEasySetup
    {
        void CalculateBackupData(object protector, ref string backupLocation);

        string GetDrivesToBackup(object protector);

        string GetBackupLocationPath(object protector);

        bool IsDeleteVolumeAvailable();

        void SetupDeleteVolume();

        void CallUninstall(bool silent);
    }

    public class CEasySetupClass : IEasySetup
    {
        /// <summary>The state option naming the volume the product's setup made for backups (none by default).</summary>
        public const string SetupVolumeOption = "EasySetup.SetupVolume";

        private string location;

        /// <summary>Works out the suggestion for a backup location (its own default when empty).</summary>
        public void CalculateBackupData(object protector, ref string backupLocation)
        {
            if (backupLocation == null || backupLocation.Length == 0)
            {
                backupLocation = DefaultLocation();
            }
            this.location = backupLocation;
        }

        /// <summary>The mount points, separated by spaces, of the volumes to back up: all but the one holding the backups.</summary>
        public string GetDrivesToBackup(object protector)
        {
            string where = (this.location != null) ? this.location : DefaultLocation();
            List<string> drives = new List<string>();
            foreach (VolumeClass v in EngineState.Current.Volumes)
            {
                if (v.Mounted && v.Valid && v.MountPoint != null && v.MountPoint.Length > 0
                    && !where.StartsWith(v.MountPoint, StringComparison.OrdinalIgnoreCase))
                {
                    drives.Add(v.MountPoint);
                }
            }
            return string.Join(" ", drives.ToArray());
        }

        public string GetBackupLocationPath(object protector)
        {
            return (this.location != null) ? this.location : DefaultLocation();
        }

        public bool IsDeleteVolumeAvailable()
        {
            return EngineState.Current.GetOption(SetupVolumeOption, "").Length > 0;
        }

        /// <summary>Marks the setup's backup volume for removal when the product is uninstalled.</summary>
        public void SetupDeleteVolume()
        {
            EngineState state = EngineState.Current;
            state.SetOption("EasySetup.DeleteVolumeOnUninstall", state.GetOption(SetupVolumeOption, ""));
            state.Save();
        }

        /// <summary>Asks for the product's uninstall; the stand-in records the request.</summary>
        public void CallUninstall(bool silent)
        {
            EngineState state = EngineState.Current;
            state.AddEvent(eEVENTLOG_TYPE.EVENTLOG_INFORMATION_TYPE, "Setup", "Uninstall of the product requested.");
            state.Save();
        }

        /// <summary>"My Backups" on the non-system volume with the most free space, else on the system volume.</summary>
        private static string DefaultLocation()
        {
            VolumeClass best = null;
            foreach (VolumeClass v in EngineState.Current.Volumes)
            {
                if (v.Mounted && v.Valid && v.MountPoint != null && v.MountPoint.Length > 0
                    && (best == null || (best.System && !v.System) || (best.System == v.System && v.FreeSpace > best.FreeSpace)))
                {
                    best = v;
                }
            }
            string root = (best != null) ? best.MountPoint : "C:\\";
            return root.TrimEnd('\\') + "\\My Backups";
        }
    }
}
