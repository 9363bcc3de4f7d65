/*
 * Holds the options for a recovery disk as plain mutable state. The state covers source and
 * destination locations, drivers, storage plugins and eight nested option groups. Each option
 * group is created when the outer object is constructed, so a fresh instance can be filled in
 * through dotted paths without null checks. The exceptions are Drivers and PluginsList, which stay
 * null until assigned. No member validates, parses or cross-checks values, and no property acts on
 * any other. Callers that read these settings must therefore handle missing or contradictory
 * choices themselves.
 */
using System;
using System.Collections.Generic;

namespace Alvovio.VPro.VProUI
{
    /// <summary>
    /// Marks the type for runtime serialization. No field is excluded with NonSerialized, so every
    /// private field and every public option group below becomes part of the serialized state.
    /// </summary>
    [Serializable]
    public class ModifiableSrdSettings
    {
        /// <summary>
        /// Both flags start false and are reached only through IsCreatingRecoveryDisk and
        /// IsConfiguringLightsOut. The class never sets one from the other.
        /// </summary>
        private bool createRecoveryDisk;
        private bool configuringLightsOut;
        private string sourceLocation;
        private string destinationLocation;
        /// <summary>
        /// Has no initializer, so it stays null until a caller assigns a list. Code that enumerates
        /// Drivers on a fresh instance must check for null first.
        /// </summary>
        private List<DriverItem> drivers;
        /// <summary>
        /// Stays null until PluginItem is first read. That getter creates the object, and nothing
        /// else assigns this field.
        /// </summary>
        private OpenStoragePluginItem pluginItem;
        /// <summary>
        /// Like drivers, it stays null until assigned through PluginsList. It is kept separately
        /// from pluginItem, and no code links the selected item to this list.
        /// </summary>
        private List<OpenStoragePluginItem> pluginsList;
        /// <summary>
        /// The only private field with a non-default start value, so IsIncludingCreateWizard reads
        /// true on a new instance. Every other flag reads false.
        /// </summary>
        private bool includeCreateWizard = true;
        private bool isAutoStartPcAnywhere;

        /// <summary>
        /// The eight groups are public fields, each built once per instance by its initializer. A
        /// caller may still replace any of them, or set one to null, because nothing guards the
        /// fields afterwards.
        /// </summary>
        public LightsOutSettings LightsOutOptions = new LightsOutSettings();
        public NetworkSettings NetworkOptions = new NetworkSettings();
        public FirewallSettings FirewallOptions = new FirewallSettings();
        public PcAnywhereSettings PcAnywhereOptions = new PcAnywhereSettings();
        public DefaultSettings DefaultOptions = new DefaultSettings();
        public BootMenuSettings BootMenuOptions = new BootMenuSettings();
        public WritableDeviceSettings WritableDeviceOptions = new WritableDeviceSettings();
        public LicensingSettings LicensingOptions = new LicensingSettings();

        public bool IsCreatingRecoveryDisk
        {
            get { return this.createRecoveryDisk; }
            set { this.createRecoveryDisk = value; }
        }

        public bool IsConfiguringLightsOut
        {
            get { return this.configuringLightsOut; }
            set { this.configuringLightsOut = value; }
        }

        public string SourceLocation
        {
            get { return this.sourceLocation; }
            set { this.sourceLocation = value; }
        }

        public string DestinationLocation
        {
            get { return this.destinationLocation; }
            set { this.destinationLocation = value; }
        }

        public List<DriverItem> Drivers
        {
            get { return this.drivers; }
            set { this.drivers = value; }
        }

        /// <summary>
        /// Lazily creates an empty OpenStoragePluginItem on the first read and returns that same
        /// object afterwards. With no setter, callers can only change the item's properties, never
        /// swap the instance.
        /// </summary>
        public OpenStoragePluginItem PluginItem
        {
            get {
                if (this.pluginItem == null)
                {
                    this.pluginItem = new OpenStoragePluginItem();
                }
                return this.pluginItem;
            }
        }

        /// <summary>
        /// Plain get and set with no copy: the caller and this object share the same List instance,
        /// so later changes made through either reference are seen by both.
        /// </summary>
        public List<OpenStoragePluginItem> PluginsList
        {
            get { return this.pluginsList; }
            set { this.pluginsList = value; }
        }

        public bool IsIncludingCreateWizard
        {
            get { return this.includeCreateWizard; }
            set { this.includeCreateWizard = value; }
        }

        public bool IsAutoStartPcAnywhere
        {
            get { return this.isAutoStartPcAnywhere; }
            set { this.isAutoStartPcAnywhere = value; }
        }

        /// <summary>
        /// Three independent flags with no enforced exclusivity. NewSetup, ModifyExistingSetup and
        /// Remove may all be true at once unless the caller prevents it.
        /// </summary>
        public class LightsOutSettings
        {
            private bool newSetup;
            private bool modifyExistingSetup;
            private bool remove;

            public bool NewSetup
            {
                get { return this.newSetup; }
                set { this.newSetup = value; }
            }

            public bool ModifyExistingSetup
            {
                get { return this.modifyExistingSetup; }
                set { this.modifyExistingSetup = value; }
            }

            public bool Remove
            {
                get { return this.remove; }
                set { this.remove = value; }
            }
        }

        /// <summary>
        /// Describes one storage plugin with four strings and a list of file names. FileList starts
        /// null, and every value is stored exactly as assigned.
        /// </summary>
        public class OpenStoragePluginItem
        {
            private string sPluginName;
            private string sPluginVersion;
            private string sPluginDescription;
            private string sPluginPath;
            private List<string> sFileList;

            public string PluginName
            {
                get { return this.sPluginName; }
                set { this.sPluginName = value; }
            }

            public string PluginVersion
            {
                get { return this.sPluginVersion; }
                set { this.sPluginVersion = value; }
            }

            public string PluginDescription
            {
                get { return this.sPluginDescription; }
                set { this.sPluginDescription = value; }
            }

            public string PluginPath
            {
                get { return this.sPluginPath; }
                set { this.sPluginPath = value; }
            }

            public List<string> FileList
            {
                get { return this.sFileList; }
                set { this.sFileList = value; }
            }

            /// <summary>
            /// Returns PluginName when it has text; otherwise it falls back to a piece of
            /// PluginPath. This is the text a list control or a string conversion will show for the
            /// item.
            /// </summary>
            public override string ToString()
            {
                string item = this.PluginName;

                // IsNullOrEmpty treats both null and "" as missing, so an empty name also triggers
                // the path fallback.
                if (string.IsNullOrEmpty(item))
                {
                    // Substring starts at the last backslash and keeps it. For example, a path of
                    // C:\plugins\store.dll with no name yields \store.dll. The backslash is passed
                    // as an escaped C# string literal.
                    item = this.PluginPath.Substring(PluginPath.LastIndexOf("\\"));
                }

                return item;
            }
        }

        /// <summary>
        /// Holds one adapter's static addressing as raw strings with no format checks. Index
        /// defaults to 0, and the code gives it no further meaning.
        /// </summary>
        public class StaticNetworkSettings
        {
            private string networkAdaptor;
            private string networkAdaptorGuid;
            private string ipAddress;
            private string subnetMask;
            private string gatewayAddress;
            private string dnsServerAddress;
            private string macAddress;
            private int index;

            public string NetworkAdaptor
            {
                get { return this.networkAdaptor; }
                set { this.networkAdaptor = value; }
            }

            public string NetworkAdaptorGuid
            {
                get { return this.networkAdaptorGuid; }
                set { this.networkAdaptorGuid = value; }
            }

            public string IPAddress
            {
                get { return this.ipAddress; }
                set { this.ipAddress = value; }
            }

            public string SubnetMask
            {
                get { return this.subnetMask; }
                set { this.subnetMask = value; }
            }

            public string GatewayAddress
            {
                get { return this.gatewayAddress; }
                set { this.gatewayAddress = value; }
            }

            public string DNSServerAddress
            {
                get { return this.dnsServerAddress; }
                set { this.dnsServerAddress = value; }
            }

            public string MacAddress
            {
                get { return this.macAddress; }
                set { this.macAddress = value; }
            }

            public int Index
            {
                get { return this.index; }
                set { this.index = value; }
            }
        }

        /// <summary>
        /// Groups the network choices. The static options object exists from construction, and
        /// setting IsUsingDynamicIp does not clear or ignore it. Readers decide which of the two to
        /// honour.
        /// </summary>
        public class NetworkSettings
        {
            private bool isAutoStartNetworkServices;
            private bool isUsingDynamicIp;
            /// <summary>
            /// Initialized inline, so StaticNetworkOptions is non-null unless a caller assigns null
            /// through the setter.
            /// </summary>
            private StaticNetworkSettings staticNetworkOptions = new StaticNetworkSettings();

            public bool IsAutoStartNetworkServices
            {
                get { return this.isAutoStartNetworkServices; }
                set { this.isAutoStartNetworkServices = value; }
            }

            public bool IsUsingDynamicIp
            {
                get { return this.isUsingDynamicIp; }
                set { this.isUsingDynamicIp = value; }
            }

            public StaticNetworkSettings StaticNetworkOptions
            {
                get { return this.staticNetworkOptions; }
                set { this.staticNetworkOptions = value; }
            }
        }

        /// <summary>
        /// Two independent flags, both false by default. Setting IsFetchFromWindowsFirewallSettings
        /// does not fill in IsWindowsFirewallActive.
        /// </summary>
        public class FirewallSettings
        {
            private bool isFetchFromWindowsFirewallSettings;

            public bool IsFetchFromWindowsFirewallSettings
            {
                get { return this.isFetchFromWindowsFirewallSettings; }
                set { this.isFetchFromWindowsFirewallSettings = value; }
            }

            private bool isWindowsFirewallActive;

            public bool IsWindowsFirewallActive
            {
                get { return this.isWindowsFirewallActive; }
                set { this.isWindowsFirewallActive = value; }
            }
        }

        /// <summary>
        /// Stores the connection details as ordinary strings, exactly as assigned.
        /// </summary>
        public class PcAnywhereSettings
        {
            private string userName;
            private string password;
            private string hostName;
            /// <summary>
            /// Without an initializer this field takes the enum's zero value until assigned.
            /// </summary>
            private DlgCustomSrdConfigurePcAnywhere.PcAnywhereEncryptionLevels encryptionLevel;

            public string UserName
            {
                get { return this.userName; }
                set { this.userName = value; }
            }

            public string Password
            {
                get { return this.password; }
                set { this.password = value; }
            }

            public string HostName
            {
                get { return this.hostName; }
                set { this.hostName = value; }
            }

            public DlgCustomSrdConfigurePcAnywhere.PcAnywhereEncryptionLevels EncryptionLevel
            {
                get { return this.encryptionLevel; }
                set { this.encryptionLevel = value; }
            }
        }

        /// <summary>
        /// The three defaults are explicitly null. A reader must treat null as no choice made
        /// rather than expect an empty PairedItem.
        /// </summary>
        public class DefaultSettings
        {
            private PairedItem defaultKeyboardLayout = null;
            private PairedItem defaultDisplayLanguage = null;
            private PairedItem defaultTimeZone = null;

            public PairedItem DefaultKeyboardLayout
            {
                get { return this.defaultKeyboardLayout; }
                set { this.defaultKeyboardLayout = value; }
            }

            public PairedItem DefaultDisplayLanguage
            {
                get { return this.defaultDisplayLanguage; }
                set { this.defaultDisplayLanguage = value; }
            }

            public PairedItem DefaultTimeZone
            {
                get { return this.defaultTimeZone; }
                set { this.defaultTimeZone = value; }
            }
        }

        /// <summary>
        /// SecondsToDisplayBootMenu is unsigned, so it cannot hold a negative count. It reads 0
        /// until set. BootMenuText stays null until assigned.
        /// </summary>
        public class BootMenuSettings
        {
            private uint secondsToDisplayBootMenu;
            private string bootMenuText;

            public uint SecondsToDisplayBootMenu
            {
                get { return this.secondsToDisplayBootMenu; }
                set { this.secondsToDisplayBootMenu = value; }
            }

            public string BootMenuText
            {
                get { return this.bootMenuText; }
                set { this.bootMenuText = value; }
            }
        }

        /// <summary>
        /// The three write targets are separate flags that can be combined or all left false.
        /// Label, Drive and IsoName are free-form strings that no member checks against those
        /// flags.
        /// </summary>
        public class WritableDeviceSettings
        {
            private string label;
            private string drive;
            private string isoName;
            private bool writeToCd;
            private bool writeToUSB;
            private bool writeToIso;

            public string Label
            {
                get { return this.label; }
                set { this.label = value; }
            }

            public string Drive
            {
                get { return this.drive; }
                set { this.drive = value; }
            }

            public string IsoName
            {
                get { return this.isoName; }
                set { this.isoName = value; }
            }

            public bool IsWritingToCd
            {
                get { return this.writeToCd; }
                set { this.writeToCd = value; }
            }

            public bool IsWritingToUSB
            {
                get { return this.writeToUSB; }
                set { this.writeToUSB = value; }
            }

            public bool IsWritingToIso
            {
                get { return this.writeToIso; }
                set { this.writeToIso = value; }
            }
        }

        /// <summary>
        /// Three independent flags plus the key text. Nothing ties LicenseKey to IsEnteringLicense,
        /// so a key may be present while that flag is false.
        /// </summary>
        public class LicensingSettings
        {
            private bool isEnteringLicense;
            private bool isGettingLocalLicense;
            private bool isLicensing;
            private string licenseKey;

            public bool IsEnteringLicense
            {
                get { return this.isEnteringLicense; }
                set { this.isEnteringLicense = value; }
            }

            public bool IsGettingLocalLicense
            {
                get { return this.isGettingLocalLicense; }
                set { this.isGettingLocalLicense = value; }
            }

            public bool IsLicensing
            {
                get { return this.isLicensing; }
                set { this.isLicensing = value; }
            }

            /// <summary>
            /// Null until assigned, and stored as given with no trimming or format check.
            /// </summary>
            public string LicenseKey
            {
                get { return this.licenseKey; }
                set { this.licenseKey = value; }
            }
        }
    }
}
