// Stand-in for the backup engine's type library VProObj: the agent's licence, product info, status and abilities.
namespace VProObj
{
    using System;
    using System.Runtime.InteropServices;

    public interface IAgentLicense
    {
        bool LicenseInstalled { get; }

        bool TrialVersion { get; }

        bool Expired { get; }

        bool GracePeriod { get; }

        bool WarningPeriod { get; }

        int ExpirationDays { get; }

        DateTime ExpirationDate { get; }

        string SerialNumber { get; }
    }

    public interface IAgentLicense2 : IAgentLicense
    {
    }

    public interface IAgentLicense3 : IAgentLicense2
    {
        string LicenseType { get; }
    }

    public interface IAgentLicense4 : IAgentLicense3
    {
        uint TrialDays { get; }
    }

    public interface IAgentLicense5 : IAgentLicense4
    {
        string InstalledLicenseType { get; }
    }

    [ComImport, Guid("3C0B6F7E-3A5C-5D88-9C52-1E6A5C1D0E01"), CoClass(typeof(AgentLicenseClass))]
    public interface AgentLicense : IAgentLicense5
    {
    }

    /// <summary>The licence as the engine reports it: none installed, a trial that has ended. Nothing changes it.</summary>
    public class AgentLicenseClass : AgentLicense
    {
        public bool LicenseInstalled
        {
            get { return false; }
        }

        public bool TrialVersion
        {
            get { return true; }
        }

        public bool Expired
        {
            get { return true; }
        }

        public bool GracePeriod
        {
            get { return false; }
        }

        public bool WarningPeriod
        {
            get { return false; }
        }

        public int ExpirationDays
        {
            get { return 0; }
        }

        public DateTime ExpirationDate
        {
            get { return DateTime.Today; }
        }

        public string SerialNumber
        {
            get { return string.Empty; }
        }

        public string LicenseType
        {
            get { return "TRIAL"; }
        }

        public uint TrialDays
        {
            get { return 0; }
        }

        public string InstalledLicenseType
        {
            get { return string.Empty; }
        }
    }

    public interface IAgentInfo
    {
        string ProductName { get; }

        string ShortProductName { get; }

        string ProductVersion { get; }

        string CompanyName { get; }

        string Copyright { get; }
    }

    [ComImport, Guid("3C0B6F7E-3A5C-5D88-9C52-1E6A5C1D0E02"), CoClass(typeof(AgentInfoClass))]
    public interface AgentInfo : IAgentInfo
    {
    }

    /// <summary>The engine's product information (the stand-in names itself as such).</summary>
    public class AgentInfoClass : AgentInfo
    {
        public string ProductName
        {
            get { return "Backup Engine Stand-in"; }
        }

        public string ShortProductName
        {
            get { return "Backup Engine"; }
        }

        public string ProductVersion
        {
            get { return "1.0.0.0"; }
        }

        public string CompanyName
        {
            get { return "Stand-in"; }
        }

        public string Copyright
        {
            get { return string.Empty; }
        }
    }

    public enum eOPERATION_STATUS
    {
        eNOT_PROCESSING = 0,
        ePROCESSING = 1,
    }

    public interface IAgentStatus
    {
        string Description { get; }

        int Progress { get; }

        bool IsCancellable { get; }

        eOPERATION_STATUS OperationStatus { get; }
    }

    [ComImport, Guid("3C0B6F7E-3A5C-5D88-9C52-1E6A5C1D0E03"), CoClass(typeof(AgentStatusClass))]
    public interface AgentStatus : IAgentStatus
    {
    }

    /// <summary>What the engine is doing now. The stand-in runs each job to its end at once, so it is idle between calls.</summary>
    public class AgentStatusClass : AgentStatus
    {
        public AgentStatusClass()
        {
            this.Description = string.Empty;
        }

        public string Description { get; set; }

        public int Progress { get; set; }

        public bool IsCancellable { get; set; }

        public eOPERATION_STATUS OperationStatus { get; set; }
    }

    public interface IAgentAbilities
    {
        bool IncrementalImages { get; }

        bool VolumeCopy { get; }

        bool ImagePhaseCommandFiles { get; }
    }

    public interface IAgentAbilities2 : IAgentAbilities
    {
    }

    public interface IAgentAbilities3 : IAgentAbilities2
    {
        string CPSUrl { get; }

        bool CdDvdLocations { get; }

        bool DriveCopyCanBeEnabled { get; }

        bool FileAndFolderBackup { get; }

        bool GoogleDesktop { get; }

        bool GooglePluginStatus { get; }

        bool HardwareIndependentRestore { get; }

        bool ImageCompression { get; }

        bool ImageEncryption { get; }

        bool LightsOutRestore { get; }

        string LightsOutRestoreBCDGuid { get; }

        string LightsOutRestorePath { get; }

        bool LightsOutRestoreReady { get; }

        string LightsOutRestoreVersion { get; }

        bool NetworkLocations { get; }

        bool PhysicalToVirtualAvailable { get; }

        bool RemoteManagement { get; }

        bool Rollback { get; }

        bool SRDOnDisk { get; }

        bool TSMLocations { get; }

        bool TableOfContentsGeneration { get; }
    }

    public interface IAgentAbilities4 : IAgentAbilities3
    {
        bool BackupScheduling { get; }

        bool OffsiteCopy { get; }
    }

    public interface IAgentAbilities5 : IAgentAbilities4
    {
        bool DataDedupe { get; }
    }

    [ComImport, Guid("3C0B6F7E-3A5C-5D88-9C52-1E6A5C1D0E04"), CoClass(typeof(AgentAbilitiesClass))]
    public interface AgentAbilities : IAgentAbilities5
    {
    }

    /// <summary>What this engine can do: what the stand-in does (jobs against its state), and none of the add-ons.</summary>
    public class AgentAbilitiesClass : AgentAbilities
    {
        public bool IncrementalImages { get { return true; } }

        public bool VolumeCopy { get { return true; } }

        public bool ImagePhaseCommandFiles { get { return true; } }

        public string CPSUrl { get { return string.Empty; } }

        public bool CdDvdLocations { get { return false; } }

        public bool DriveCopyCanBeEnabled { get { return true; } }

        public bool FileAndFolderBackup { get { return true; } }

        public bool GoogleDesktop { get { return false; } }

        public bool GooglePluginStatus { get { return false; } }

        public bool HardwareIndependentRestore { get { return false; } }

        public bool ImageCompression { get { return true; } }

        public bool ImageEncryption { get { return true; } }

        public bool LightsOutRestore { get { return false; } }

        public string LightsOutRestoreBCDGuid { get { return string.Empty; } }

        public string LightsOutRestorePath { get { return string.Empty; } }

        public bool LightsOutRestoreReady { get { return false; } }

        public string LightsOutRestoreVersion { get { return string.Empty; } }

        public bool NetworkLocations { get { return true; } }

        public bool PhysicalToVirtualAvailable { get { return true; } }

        public bool RemoteManagement { get { return false; } }

        public bool Rollback { get { return false; } }

        public bool SRDOnDisk { get { return false; } }

        public bool TSMLocations { get { return false; } }

        public bool TableOfContentsGeneration { get { return false; } }

        public bool BackupScheduling { get { return true; } }

        public bool OffsiteCopy { get { return false; } }

        public bool DataDedupe { get { return false; } }
    }
}
