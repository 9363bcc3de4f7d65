/*
 * Wraps a COM recovery-disk library behind one UI-facing class. Public methods pass requests to
 * the COM object, or to helper COM classes created per call, and one handler receives every
 * numbered message the library raises. The handler turns those messages into Progress and Error
 * objects, fills the writable-drive list and the staging paths, updates m_currentOperationStatus
 * and raises the public delegate fields. Completion delegates run through BeginInvoke; the others
 * run synchronously. The WIM, driver, plugin and settings methods read back the staging paths that
 * the STAGING_READY message stores, so Initialize must run and that message must arrive before
 * them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Net;

using Alvovio.UI.Forms;
using Alvovio.Resources;

namespace Alvovio.VPro.VProUI
{
    // The SreApiWrapper wraps the actual SreApi COM class.
    // It abstracts some of the details away from the UI, and contains the logic 
    // that puts things in the proper place.
    public class SreApiWrapper
    {
        #region Constants
        /// <summary>
        /// Values the handler writes to uMsgRetValue. SUCCESS and CONTINUE share the value 1, so
        /// answering success also tells the library to continue. Only the error case and the final
        /// Cancel check set RETRY or CANCEL.
        /// </summary>
        public const uint MODSRD_RET_SUCCESS = 1;
        public const uint MODSRD_RET_CONTINUE = 1;
        public const uint MODSRD_RET_CANCEL = 0;
        public const uint MODSRD_RET_RETRY = 2;
        public const uint MODSRD_RET_SKIP_ERROR = 3;

        /// <summary>
        /// Message ids matched by the switch in SreApiEventHandler. An id with no case passes
        /// through the switch untouched and is answered with MODSRD_RET_SUCCESS, or with
        /// MODSRD_RET_CANCEL when Cancel is set.
        /// </summary>
        public const uint MODSRD_MSG_THREAD_FINISHED = 655360;
        public const uint MODSRD_MSG_SOURCE_SRD_VALIDATING = 655361;
        public const uint MODSRD_MSG_SOURCE_SRD_SELECTED = 655362;
        public const uint MODSRD_MSG_FILE_COPY_BEGIN = 655363;
        public const uint MODSRD_MSG_FILE_COPY_PROGRESS = 655364;
        public const uint MODSRD_MSG_FILE_COPY_END = 655365;

        public const uint MODSRD_MSG_SRD_CREATE_ISO = 655366;
        public const uint MODSRD_MSG_WIM_OPENING = 655367;
        public const uint MODSRD_MSG_WIM_OPENED = 655368;
        public const uint MODSRD_MSG_WIM_CLOSE_DENIED = 655369;
        public const uint MODSRD_MSG_WIM_CLOSE_PENDING = 655370;
        public const uint MODSRD_MSG_WIM_CLOSING = 655371;
        public const uint MODSRD_MSG_WIM_CLOSED = 655372;
        public const uint MODSRD_MSG_PLUGIN_NOTIFY = 655373;
        
        // MODSRD_CDDVD operation begin
        public const uint MODSRD_MSG_GEAR_INITIALIZE_LIB = 655616;
        public const uint MODSRD_MSG_GEAR_WRITE_BEGIN = 655617;
        public const uint MODSRD_MSG_GEAR_WRITE_MEDIA = 655618;
        public const uint MODSRD_MSG_GEAR_WRITE_END = 655619;
        public const uint MODSRD_MSG_GEAR_ENUM_MEDIA_BEGIN = 655620;
        public const uint MODSRD_MSG_GEAR_ENUM_MEDIA_INFO = 655621;
        public const uint MODSRD_MSG_GEAR_ENUM_MEDIA_LIST = 655622;
        public const uint MODSRD_MSG_GEAR_ENUM_MEDIA_END = 655623;
        // MODSRD_CDDVD operation end
        
        // MODSRD_USB operation begin
        public const uint MODSRD_MSG_USB_ENUM_MEDIA_BEGIN = 655696;
        public const uint MODSRD_MSG_USB_ENUM_MEDIA_INFO = 655697;
        public const uint MODSRD_MSG_USB_ENUM_MEDIA_LIST = 655698;
        public const uint MODSRD_MSG_USB_ENUM_MEDIA_END = 655699;
        // MODSRD_USB operation end
        
        public const uint MODSRD_MSG_LIB_SHUTDOWN_COMPLETE = 655624;
        public const uint MODSRD_MSG_STAGING_BEGIN = 655625;
        public const uint MODSRD_MSG_STAGING_READY = 655626;
        public const uint MODSRD_MSG_THREAD_END_OPENSESSION = 655627;
        public const uint MODSRD_MSG_THREAD_END_SAVESESSION = 655628;
        public const uint MODSRD_MSG_THREAD_END_WRITESESSION = 655629;
        public const uint MODSRD_MSG_STAGING_REMOVED = 655630;
        public const uint MODSRD_MSG_THREAD_END_MINEANDINJECT = 655631;
        public const uint MODSRD_MSG_FILE_COPY_CANCELLED = 655632;
        
        /// <summary>
        /// Error message. Its event data is cast to IErrInfo, and the handler compares dwErrCode
        /// with the two ERR_CDVDBURNER codes below.
        /// </summary>
        public const uint MODSRD_MSG_ERR = 655872;
        
        // image gapi
        public const uint MODSRD_MSG_WIMGAPI_TEXT = 656129;
        public const uint MODSRD_MSG_WIMGAPI_PROGRESS = 656130;
        public const uint MODSRD_MSG_WIMGAPI_PROCESS = 656131;
        public const uint MODSRD_MSG_WIMGAPI_SCANNING = 656132;
        public const uint MODSRD_MSG_WIMGAPI_SETRANGE = 656133;
        public const uint MODSRD_MSG_WIMGAPI_SETPOS = 656134;
        public const uint MODSRD_MSG_WIMGAPI_STEPIT = 656135;
        public const uint MODSRD_MSG_WIMGAPI_COMPRESS = 656136;
        public const uint MODSRD_MSG_WIMGAPI_ERROR = 656137;
        public const uint MODSRD_MSG_WIMGAPI_ALIGNMENT = 656138;
        public const uint MODSRD_MSG_WIMGAPI_RETRY = 656139;
        public const uint MODSRD_MSG_WIMGAPI_SPLIT = 656140;
        public const uint MODSRD_MSG_WIMGAPI_FILEINFO = 656141;
        public const uint MODSRD_MSG_WIMGAPI_INFO = 656142;
        public const uint MODSRD_MSG_WIMGAPI_WARNING = 656143;

        public const uint MODSRD_MSG_WIMGAPI_CHK_PROCESS = 656154;
        public const uint MODSRD_MSG_SRD_INFO_DATA = 656155;

        // lor-specific messages
        public const uint SRELOR_MSG_CONFIG_BOOTFOLDER = 720896;
        public const uint SRELOR_MSG_CONFIG_THINHOST = 720897;
        public const uint SRELOR_MSG_COPY_BOOT_FILES = 720898;
        public const uint SRELOR_MSG_THREAD_END_INSTALL = 720899;
        public const uint SRELOR_MSG_THREAD_END_UNINSTALL = 720900;

        // driver-specific messages
        public const uint SREDRV_MSG_CREATE_DRIVERINFO_BEGIN  = 851968;
        public const uint SREDRV_MSG_CREATE_DRIVERINFO_END    = 851969;
        public const uint SREDRV_MSG_PARSE_DRIVER_INF_BEGIN   = 851970;
        public const uint SREDRV_MSG_PARSE_DRIVER_INF_END     = 851971;
        public const uint SREDRV_MSG_SRD_MISSING_DRIVERS_BEGIN    = 851972;
        public const uint SREDRV_MSG_SRD_MISSING_DRIVERS_END      = 851973;
        public const uint SREDRV_MSG_DRIVER_FOUND             = 851974;
        public const uint SREDRV_MSG_DRIVER_MINING_BEGIN      = 851975;
        public const uint SREDRV_MSG_DRIVER_MINED             = 851976;
        public const uint SREDRV_MSG_DRIVER_MINING_END        = 851977;
        public const uint SREDRV_MSG_DRIVER_INJECT_BEGIN      = 851978;
        public const uint SREDRV_MSG_DRIVER_INJECTED          = 851979;
        public const uint SREDRV_MSG_DRIVER_INJECT_END        = 851980;
        public const uint SREDRV_MSG_PROCESS_DRIVER_INF_FILE  = 851981;
        public const uint SREDRV_MSG_PROCESS_DRIVER_INF_DATA  = 851982;
        public const uint SREDRV_MSG_PROCESS_SYMDRIVER_INF_FILE   = 851985;
        public const uint SREDRV_MSG_PROCESS_SYMDRIVER_INF_DATA   = 851986;
        public const uint SREDRV_MSG_DRIVER_INJECT_WIM_FAILED  = 851987;
        public const uint SREDRV_MSG_DRIVER_COPY_DDB_FAILED  = 851988;

        public const uint MODSRD_MSG_USER_DEFINED = 983040;

        public const uint MODSRD_WIMGAPI_RET_SUCCESS = 0;
        public const uint MODSRD_WIMGAPI_RET_DONE = 4294967280;
        public const uint MODSRD_WIMGAPI_RET_SKIP_ERROR = 4294967294;
        public const uint MODSRD_WIMGAPI_RET_ABORT_IMAGE = 4294967295;


        ////////////////////////////////////////////////////////////////////
        // process CDVD specific error here: The following 3 error is when user burn at this
        // burner that either doesn't support multe-session, is read-only, or won't accept
        // another session cause user already close the session before.
        public const uint ERR_CDVDBURNER_NO_WRITABLE_MEDIA_FOUND            = 3970108355;   //UIM_ERR_NO_MEDIA
        /// <summary>
        /// The error case maps both burner codes to string-table messages. They get the
        /// Retry/Cancel dialog only while the state is WritingSession; in any other state they go
        /// to ErrorOccured like any other error.
        /// </summary>
        public const uint ERR_CDVDBURNER_NON_ERASABLE_MEDIA                 = 3970108357;   //UIM_ERR_NON_ERASABLE_MEDIA
        ////////////////////////////////////////////////////////////////////
        public const uint UI_PERC_TRACK_MAKE_PHYSICAL = 14;

        #endregion

        #region PInvoke
        /// <summary>
        /// Ansi entry point of the multimedia command API. The error case calls it with a null
        /// buffer, zero length and no callback, so nothing is read back and the integer result is
        /// ignored.
        /// </summary>
        [DllImport("winmm.dll", EntryPoint = "mciSendStringA", CharSet=CharSet.Ansi)]
        protected static extern int mciSendString(
           string mciCommand,
           StringBuilder returnValue,
           int returnLength, 
           IntPtr callback);
        #endregion

        #region Event Delegates
        /// <summary>
        /// The callbacks are public delegate fields rather than events. Assigning one replaces
        /// every earlier subscriber, and any code holding the wrapper can invoke it. The handler
        /// checks each one for null before it calls it.
        /// </summary>
        public ShowProgressDelegate ShowProgressUpdated;
        public delegate void ShowProgressDelegate(Progress progress);

        public ErrorHandlerDelegate ErrorOccured;
        public delegate void ErrorHandlerDelegate(SreApiWrapper.Error error);

        public OpenSessionDoneDelegate OpenSessionDone;
        public delegate void OpenSessionDoneDelegate();

        public DriverInfDataDelegate DriverInfDataFound;
        public delegate void DriverInfDataDelegate(DriverItem driver);

        public MissingDriversDelegate MissingDriversFound;
        public delegate void MissingDriversDelegate(List<DriverItem> missingDrivers);

        public InstalledOpenStoragePluginsDelegate InstalledOpenStoragePlugins;
        public delegate void InstalledOpenStoragePluginsDelegate(List<ModifiableSrdSettings.OpenStoragePluginItem> installedOpenStoragePlugins);

        public MineAndInjectDriversDoneDelegate MineAndInjectDriversDone;
        public delegate void MineAndInjectDriversDoneDelegate();

        public DriverInjectionDoneDelegate DriverInjectionDone;
        public delegate void DriverInjectionDoneDelegate();

        public SaveSessionDoneDelegate SaveSessionDone;
        public delegate void SaveSessionDoneDelegate();

        public SetupLorDoneDelegate SetupLorDone;
        public delegate void SetupLorDoneDelegate();

        public RemoveLorDoneDelegate RemoveLorDone;
        public delegate void RemoveLorDoneDelegate();

        public WriteSessionDoneDelegate WriteSessionDone;
        public delegate void WriteSessionDoneDelegate();

        public DriverInfoGenerateDoneDelegate DriverInfoXMLGenerateDone;
        public delegate void DriverInfoGenerateDoneDelegate();

        public ListOfExistingDriversReceivedDelegate ListOfExistingDriversReceived;
        public delegate void ListOfExistingDriversReceivedDelegate(List<DriverItem> m_existingDrivers);

        public InjectionWIMFailedDriverListDelegate InjectionWIMFailedDriverListReceived;
        public delegate void InjectionWIMFailedDriverListDelegate(DriverItem driver);

        public CopyDDBFailedDriverListDelegate CopyDDBFailedDriverListReceived;
        public delegate void CopyDDBFailedDriverListDelegate(DriverItem driver);

        #endregion

        #region Member Variables
      
        /// <summary>
        /// Lifecycle states. Initialize and the handler set some of them. The ToString() text of
        /// the current state becomes the Operation of each Progress and Error, so renaming a member
        /// changes what listeners receive.
        /// </summary>
        public enum SreApiState
        {
            AddedDrivers,
            AddingDrivers,
            CancelDesired,
            Canceling,
            ClosedSession,
            ClosingSession,
            GeneratingDriverInfo,
            GeneratedDriverInfo,
            Initialized,
            Initializing,
            InjectedDriver,
            InjectingDriver,
            InjectingPlugin,
            InstallingLor,
            InstalledLor,
            MiningDrivers,
            MinedDrivers,
            None,
            OpenedSession,
            OpeningSession,
            SavedSession,
            SavingSession,
            RemovingLor,
            RemovedLor,
            WritingSession,
            WroteSession
        };

        // Provides the current state for the things this class has control over.
        public SreApiState m_currentOperationStatus = SreApiState.None;

        /// <summary>
        /// The COM object created in the constructor. It is assigned only there, and every session,
        /// driver, staging and startup-setting call goes through it.
        /// </summary>
        private SreAPICom.SreAPI m_SreApiClass;
        public bool m_bReadyToInjectUserDrivers = false;
        /// <summary>
        /// Kept in a field so the handler delegate stays referenced for as long as the wrapper is
        /// subscribed to APIEvent.
        /// </summary>
        private SreAPICom._ISreAPIEvents_APIEventHandler m_mainCallback;
        /// <summary>
        /// Filled only by the CD and USB ENUM_MEDIA_INFO cases. This class only appends to it, so a
        /// second enumeration adds its devices after those of the first.
        /// </summary>
        public List<WritableMedia> m_WritableDrives;
        /// <summary>
        /// Backs the Cancel property. When it is true, the end of SreApiEventHandler answers every
        /// message with MODSRD_RET_CANCEL.
        /// </summary>
        private bool m_bCancel = false;

        /// <summary>
        /// The staging paths start empty and only the STAGING_READY message sets them. Until then
        /// the Get...Dir methods return empty strings, and any path built from them is relative.
        /// </summary>
        private string m_sPathSrdImage = string.Empty;
        private string m_sPathRoot = string.Empty;
        private string m_sPathWimContent = string.Empty;
        /// <summary>
        /// Null until Initialize sets it through PathToSupportFiles.
        /// </summary>
        private string mPathToSupportFiles = null;
 
        #endregion

        #region Accessors/Modifiers

        /// <summary>
        /// Returns the live list, not a copy, so callers see devices as the handler adds them.
        /// </summary>
        public List<WritableMedia> WritableMedia
        {
            get { return m_WritableDrives; }
        }


        /// <summary>
        /// Setting Cancel makes no library call. It only changes the answer to the next messages
        /// the handler receives, and it stays set until a caller clears it.
        /// </summary>
        public bool Cancel
        {
            get { return m_bCancel; }
            set { m_bCancel = value; }
        }

        public string PathToSupportFiles
        {
            get
            {
                return mPathToSupportFiles;
            }
            set
            {
                mPathToSupportFiles = value;
            }
        }
        #endregion

        /// <summary>
        /// Creates the COM object and subscribes the handler straight away, so messages raised
        /// during Initialize already reach SreApiEventHandler.
        /// </summary>
        public SreApiWrapper()
        {
            m_WritableDrives = new List<WritableMedia>();
            m_SreApiClass = new SreAPICom.SreAPIClass();
            m_mainCallback = new SreAPICom._ISreAPIEvents_APIEventHandler(SreApiEventHandler);
            m_SreApiClass.APIEvent += m_mainCallback;
        }

        #region Events
        /// <summary>
        /// Progress snapshot passed to ShowProgressUpdated. Operation holds the state name at the
        /// time of the message, and Text holds a file name or an empty string. MaxValue and
        /// CurrentValue give the range and position; the handler sets both to -1 when it has only a
        /// file name to report.
        /// </summary>
        public class Progress
        {
            private string m_operation = "";
            public string Operation
            {
                get { return m_operation; }
            }

            private string m_text = "";
            public string Text
            {
                get { return m_text; }
            }

            private int m_maximumValue = 0;
            public int MaxValue
            {
                get { return m_maximumValue; }
                set { m_maximumValue = value; }
            }

            private int m_currentValue = 0;
            public int CurrentValue
            {
                get { return m_currentValue; }
                set { m_currentValue = value; }
            }

            public Progress(string operation, string text, int max, int current)
            {
                m_operation = operation;
                m_text = text;
                MaxValue = max;
                CurrentValue = current;
            }
        }

        /// <summary>
        /// Error passed to ErrorOccured. Operation is the state name when the error arrived;
        /// ErrorCode and ErrorText come straight from the library's IErrInfo.
        /// </summary>
        public class Error
        {
            private string m_operation = "";
            public string Operation
            {
                get { return m_operation; }
            }

            private uint m_errorCode = 0;
            public uint ErrorCode
            {
                get { return m_errorCode; }
            }

            private string m_errorText = "";
            public string ErrorText
            {
                get { return m_errorText; }
            }

            public Error(string operation, uint errorCode, string errorText)
            {
                m_operation = operation;
                m_errorCode = errorCode;
                m_errorText = errorText;
            }
        }

        /// <summary>
        /// Snapshot of one adapter from the COM NicInfo list, with the address fields normalised to
        /// dotted form. ToString returns the adapter description, so a control that displays items
        /// by ToString shows that text.
        /// </summary>
        public class NicInformation
        {
            private SreAPICom.NicInfo m_Nic;

            private string m_NetworkAdaptor;
            private string m_NetworkAdaptorGuid;
            private string m_Description;
            private string m_IpAddress;
            private string m_Gateway;
            private string m_SubNet;
            private string m_Dns;
            private string m_MacAddress;
            /// <summary>
            /// Copies every field once, at construction. The setters change only this snapshot.
            /// Description and GUID go to debug output for each adapter as it is wrapped.
            /// </summary>
            public NicInformation(SreAPICom.NicInfo nic)
            {
                m_Nic = nic;

                ProtectorUtils.OutputDebugInfo("Nic description: " + m_Nic.sDescription);
                ProtectorUtils.OutputDebugInfo("Nic guid: " + m_Nic.sGuid);

                m_NetworkAdaptor = m_Nic.sDescription;
                m_NetworkAdaptorGuid = m_Nic.sGuid;
                m_Description = m_Nic.sDescription;
                m_IpAddress = this.ChangeToIPAddress(m_Nic.Ip.ToString());
                m_Gateway = this.ChangeToIPAddress(m_Nic.Gateway.ToString());
                m_SubNet = this.ChangeToIPAddress(m_Nic.Subnet.ToString());
                m_Dns = this.ChangeToIPAddress(m_Nic.Dns1.ToString());               
                m_MacAddress = m_Nic.sMacAddress;
            }

            private string ChangeToIPAddress(string currentIPAddress)
            {
                System.Net.IPAddress tempAddress = System.Net.IPAddress.None;

                if (System.Net.IPAddress.TryParse(currentIPAddress, out tempAddress))
                    return tempAddress.ToString();  //if succeed return a now-validated ip address.
                else
                    return System.Net.IPAddress.None.ToString();
            } 

            public override string ToString()
            {
                return m_NetworkAdaptor;
            }

            public string NetworkAdaptor
            {
                get { return m_NetworkAdaptor;}
                set { m_NetworkAdaptor = value; }
            }

            public string NetworkAdaptorGuid
            {
                get { return m_NetworkAdaptorGuid; }
                set { m_NetworkAdaptorGuid = value; }
            }           

            public string IpAddress
            {
                get { return m_IpAddress; }
                set { m_IpAddress = value; }
            }

            public string Gateway
            {
                get { return m_Gateway; }
                set { m_Gateway = value; }
            }

            public string SubNet
            {
                get { return m_SubNet; }
                set { m_SubNet = value; }
            }

            public string Dns
            {
                get { return m_Dns; }
                set { m_Dns = value; }
            }

            public string MacAddress
            {
                get { return m_MacAddress; }
                set { m_MacAddress = value; }
            }
        }

        /// <summary>
        /// Single entry point for all library messages. msgId picks the case, oEventData is cast to
        /// the interface that message carries (a mismatched type throws InvalidCastException), and
        /// uMsgRetValue tells the library how to proceed. Cases update the state and paths, report
        /// progress, collect devices or drivers, or raise delegates. Completion delegates go
        /// through BeginInvoke so their listeners run on a pool thread; progress, driver and error
        /// delegates run synchronously on the calling thread.
        /// </summary>
        private void SreApiEventHandler(uint msgId, object oEventData, out uint uMsgRetValue)
        {
            // Default answer for every message, including those with no case. Only the error case
            // and the final Cancel check change it.
            uMsgRetValue = MODSRD_RET_SUCCESS;

            switch (msgId)
            {
                // Records where the library staged the image, its root and the extracted WIM
                // contents, and marks the wrapper Initialized. Every later method that builds a
                // staging path depends on this message having arrived.
                case MODSRD_MSG_STAGING_READY:
                    SreAPICom.ISrdStagingInfo stagingInfo = (SreAPICom.ISrdStagingInfo)oEventData;
                    m_sPathSrdImage = stagingInfo.sPathSrdImage;
                    m_sPathRoot = stagingInfo.sPathRoot;
                    m_sPathWimContent = stagingInfo.sPathWimContent;
                    m_currentOperationStatus = SreApiState.Initialized;
                    break;

                // Switches the state so the copy-progress messages that follow are labelled
                // OpeningSession.
                case MODSRD_MSG_FILE_COPY_BEGIN:
                    m_currentOperationStatus = SreApiState.OpeningSession;
                    break;

                case MODSRD_MSG_FILE_COPY_PROGRESS:
                    SreAPICom.ISrdFileCopyProgress info = (SreAPICom.ISrdFileCopyProgress)oEventData;

                    if (ShowProgressUpdated != null)
                    {
                        // Byte counts become whole megabytes through decimal division and an int
                        // cast that truncates. For example, a total of 5.5 × MB_SIZE bytes with
                        // 2.9 × MB_SIZE copied reports MaxValue 5 and CurrentValue 2.
                        ShowProgressUpdated(new Progress(m_currentOperationStatus.ToString(), info.sFileSource, (int)(info.uBytesTotal / ((decimal)UIMainUtils.MB_SIZE)), (int)(info.uBytesCopied / ((decimal)UIMainUtils.MB_SIZE))));
                    }
                    break;

                // Moves to WritingSession, which also turns on the Retry/Cancel dialog in the
                // error case, and resets listeners to 0 of 100.
                case MODSRD_MSG_GEAR_WRITE_BEGIN:
                    m_currentOperationStatus = SreApiState.WritingSession;
                    if (ShowProgressUpdated != null)
                    {
                        ShowProgressUpdated(new Progress(m_currentOperationStatus.ToString(), "", 100, 0));
                    }
                    break;
               case MODSRD_MSG_GEAR_WRITE_MEDIA:

                    SreAPICom.ISrdWriteToMediaInfo tempInfo = (SreAPICom.ISrdWriteToMediaInfo)oEventData;

                    int iType = tempInfo.iPercentageType;
                    // Forwards only the percentage type equal to UI_PERC_TRACK_MAKE_PHYSICAL and
                    // drops every other type, so the bar follows that one phase as 0 to 100.
                    if ((iType == (int)UI_PERC_TRACK_MAKE_PHYSICAL) && (ShowProgressUpdated != null))
                    {
                        ShowProgressUpdated(new Progress(m_currentOperationStatus.ToString(), "", 100, tempInfo.iPercentageValue));
                    }
                    break;
               // Both this message and THREAD_END_WRITESESSION set WroteSession. This one only
               // reports 100 of 100; the thread-end case raises WriteSessionDone.
               case MODSRD_MSG_GEAR_WRITE_END:
                    m_currentOperationStatus = SreApiState.WroteSession;
                    if (ShowProgressUpdated != null)
                    {
                        ShowProgressUpdated(new Progress(m_currentOperationStatus.ToString(), "", 100, 100));
                    }
                    break;
#region ENUM CD/DVD  event
                case MODSRD_MSG_GEAR_ENUM_MEDIA_INFO:
                    // detected burner        
                    SreAPICom.ISrdWritableDevInfo3 itemFromCD = (SreAPICom.ISrdWritableDevInfo3)oEventData;
                    // Appends each detected burner with DeviceCategory.CD and skips a null item.
                    if (null != itemFromCD)
                    {
                        m_WritableDrives.Add(new WritableMedia(itemFromCD, DeviceCategory.CD));
                    }
                    break;
                case MODSRD_MSG_GEAR_ENUM_MEDIA_END:
                    break;
#endregion

                // Completion of the mine-and-inject thread. BeginInvoke needs a delegate with
                // exactly one target; a delegate with several combined targets throws
                // ArgumentException here.
                case MODSRD_MSG_THREAD_END_MINEANDINJECT:
                    m_currentOperationStatus = SreApiState.MinedDrivers;
                    if (MineAndInjectDriversDone != null)
                    {
                        MineAndInjectDriversDone.BeginInvoke(null, null);
                    }
                    break;

#region ENUM USB event
                // Same as the CD case but tagged DeviceCategory.USB, so both device kinds share
                // m_WritableDrives.
                case MODSRD_MSG_USB_ENUM_MEDIA_INFO:
                   // detected burner
                    SreAPICom.ISrdWritableDevInfo3 itemFromUSB = (SreAPICom.ISrdWritableDevInfo3)oEventData;
                   if(null != itemFromUSB)
                   {
                       m_WritableDrives.Add(new WritableMedia(itemFromUSB, DeviceCategory.USB));
                   }
                    break;
               case MODSRD_MSG_USB_ENUM_MEDIA_END:
                    break;
#endregion
                // Uses lParam as the range: MaxValue is set to it and CurrentValue to 0.
                case MODSRD_MSG_WIMGAPI_SETRANGE:
                    SreAPICom.ISrdWimGapiInfo itemInfoProgress = (SreAPICom.ISrdWimGapiInfo)oEventData;
                    int progressValue = itemInfoProgress.lParam;
                    
                    if (ShowProgressUpdated != null)
                    {
                        ShowProgressUpdated(new Progress(m_currentOperationStatus.ToString(), "", progressValue, 0));
                    }

                    break;

                // Reports wParam as the position on a fixed 0 to 100 scale; for example, wParam 40
                // yields Progress(state, "", 100, 40).
                case MODSRD_MSG_WIMGAPI_PROGRESS:
                    SreAPICom.ISrdWimGapiInfo itemInfoSize = (SreAPICom.ISrdWimGapiInfo)oEventData;

                    uint totalSize = (uint)itemInfoSize.wParam;

                    if (ShowProgressUpdated != null)
                    {
                        ShowProgressUpdated(new Progress(m_currentOperationStatus.ToString(), "", 100, (int)totalSize));
                    }

                    break;

                // wParam carries the name of the file being processed. The cast throws
                // InvalidCastException if it is not a string.
                case MODSRD_MSG_WIMGAPI_PROCESS:
                    SreAPICom.ISrdWimGapiInfo itemInfoCopyingFile = (SreAPICom.ISrdWimGapiInfo)oEventData;

                    string copyingFile = (string)itemInfoCopyingFile.wParam;
                    if (ShowProgressUpdated != null)
                    {
                        ShowProgressUpdated(new Progress(m_currentOperationStatus.ToString(), copyingFile, -1, -1));
                    }
                    break;

                // Passes lParam as MaxValue with CurrentValue 0, the same shape as the SETRANGE
                // case.
                case MODSRD_MSG_WIMGAPI_SETPOS:
                    SreAPICom.ISrdWimGapiInfo itemInfoStepSize = (SreAPICom.ISrdWimGapiInfo)oEventData;
                    int step = itemInfoStepSize.lParam;

                    if (ShowProgressUpdated != null)
                    {
                        ShowProgressUpdated(new Progress(m_currentOperationStatus.ToString(), "", step, 0));
                    }
                    break;

                // Ends driver injection: the state becomes InjectedDriver and DriverInjectionDone
                // starts asynchronously.
                case SREDRV_MSG_DRIVER_INJECT_END:
                    m_currentOperationStatus = SreApiState.InjectedDriver;
                    if (DriverInjectionDone != null)
                    {
                        DriverInjectionDone.BeginInvoke(null, null);
                    }
                    break;

                // Each driver that could not be injected into the WIM arrives in its own message
                // and is reported one at a time, wrapped with false as DriverItem's second
                // argument. The event data is cast only when a listener exists.
                case SREDRV_MSG_DRIVER_INJECT_WIM_FAILED:
                    if (InjectionWIMFailedDriverListReceived != null)
                    {
                        SreAPICom.IDriverInfo info2 = (SreAPICom.IDriverInfo)oEventData;

                        InjectionWIMFailedDriverListReceived(new DriverItem(info2, false));
                    }
                    break;

                // Same per-driver reporting as the WIM-failure case, for drivers whose copy
                // failed.
                case SREDRV_MSG_DRIVER_COPY_DDB_FAILED:
                    if (CopyDDBFailedDriverListReceived != null)
                    {
                        SreAPICom.IDriverInfo info3 = (SreAPICom.IDriverInfo)oEventData;

                        CopyDDBFailedDriverListReceived(new DriverItem(info3, false));
                    }
                    break;

                // The thread-end cases share one pattern: set the finished state, then start the
                // matching Done delegate through BeginInvoke. The message returns to the library
                // without waiting for the listener.
                case MODSRD_MSG_THREAD_END_OPENSESSION:
                    m_currentOperationStatus = SreApiState.OpenedSession;
                    if (OpenSessionDone != null)
                    {
                        OpenSessionDone.BeginInvoke(null, null);
                    }
                    break;

                case MODSRD_MSG_THREAD_END_SAVESESSION:
                    m_currentOperationStatus = SreApiState.SavedSession;
                    if (SaveSessionDone != null)
                    {
                        SaveSessionDone.BeginInvoke(null, null);
                    }
                    break;

                case MODSRD_MSG_THREAD_END_WRITESESSION:
                    m_currentOperationStatus = SreApiState.WroteSession;
                    if (WriteSessionDone != null)
                    {
                        WriteSessionDone.BeginInvoke(null, null);
                    }
                    break;

                // Turns the vDriverInfos array into DriverItems with true as the second argument
                // and hands over the whole list in one synchronous call. Without a listener the
                // data is not read. An element that is not an IDriverInfo makes the foreach throw
                // InvalidCastException.
                case SREDRV_MSG_SRD_MISSING_DRIVERS_END:
                    if (MissingDriversFound != null)
                    {
                        List<DriverItem> missingDrivers = new List<DriverItem>();

                        SreAPICom.IDriverInfoList infoList2 = (SreAPICom.IDriverInfoList)oEventData;
                        object[] vDriverInfos = (object[])infoList2.vDriverInfos;
                        foreach (SreAPICom.IDriverInfo temp in vDriverInfos)
                            missingDrivers.Add(new DriverItem(temp, true));
                        MissingDriversFound(missingDrivers);
                    }
                    break;

                // Passes on one parsed INF driver per message, synchronously.
                case SREDRV_MSG_PROCESS_DRIVER_INF_DATA:
                    if (DriverInfDataFound != null)
                    {
                        SreAPICom.IDriverInfo info2 = (SreAPICom.IDriverInfo)oEventData;
                        DriverInfDataFound(new DriverItem(info2, false));
                    }
                    break;

                // Unlike the missing-drivers case, this list is built even when nobody listens, so
                // a null vDriverInfos throws NullReferenceException in the foreach whether or not
                // a listener is set.
                case SREDRV_MSG_PROCESS_SYMDRIVER_INF_DATA:
                    List<DriverItem> existingDrivers = new List<DriverItem>();

                    SreAPICom.IDriverInfoList infoList = (SreAPICom.IDriverInfoList)oEventData;
                    object[] vDriverInfos2 = (object[])infoList.vDriverInfos;
                    foreach (SreAPICom.IDriverInfo temp in vDriverInfos2)
                        existingDrivers.Add(new DriverItem(temp, true));

                    // Notify listener
                    if (ListOfExistingDriversReceived != null)
                    {
                        ListOfExistingDriversReceived(existingDrivers);
                    }
                    break;


                // Completion of driver-info generation, recorded as GeneratedDriverInfo before
                // DriverInfoXMLGenerateDone starts.
                case SREDRV_MSG_CREATE_DRIVERINFO_END:
                    m_currentOperationStatus = SreApiState.GeneratedDriverInfo;
                    if (DriverInfoXMLGenerateDone != null)
                    {
                        DriverInfoXMLGenerateDone.BeginInvoke(null, null);
                    }
                    break;

                    // lor config cases
                case SRELOR_MSG_CONFIG_BOOTFOLDER:
                    // The boot-folder and thin-host configuration messages get the default return
                    // value and nothing else.
                    break;

                case SRELOR_MSG_CONFIG_THINHOST:
                    break;

                // The install and uninstall completions set InstalledLor or RemovedLor. InstallLor
                // and UninstallLor themselves never change the state.
                case SRELOR_MSG_THREAD_END_INSTALL:
                    m_currentOperationStatus = SreApiState.InstalledLor;
                    if (SetupLorDone != null)
                        SetupLorDone.BeginInvoke(null, null);

                    break;

                case SRELOR_MSG_THREAD_END_UNINSTALL:
                    m_currentOperationStatus = SreApiState.RemovedLor;
                    if (RemoveLorDone != null)
                        RemoveLorDone.BeginInvoke(null, null);
                    break;

                // Error handling runs only when ErrorOccured has a listener. Otherwise the error
                // is answered with MODSRD_RET_SUCCESS, or with CANCEL when Cancel is set.
                case MODSRD_MSG_ERR:
                    if (ErrorOccured != null)
                    {
                        SreAPICom.IErrInfo errInfo = (SreAPICom.IErrInfo)oEventData;
                        string sCustomMessage = "";
                        bool bUseCustomMessage = false;
                        // Maps the two burner codes to string-table messages. Any other code
                        // leaves bUseCustomMessage false and goes to ErrorOccured.
                        switch (errInfo.dwErrCode)
                        {
                            case ERR_CDVDBURNER_NO_WRITABLE_MEDIA_FOUND:
                                {
                                    sCustomMessage = Alvovio.Resources.StringTable.GetString("UIM_ERR_NO_MEDIA");
                                    bUseCustomMessage = true;
                                }
                                break;
                            case ERR_CDVDBURNER_NON_ERASABLE_MEDIA:
                                {
                                    sCustomMessage = Alvovio.Resources.StringTable.GetString("UIM_ERR_NON_ERASABLE_MEDIA");
                                    bUseCustomMessage = true;
                                }
                                break;
                        }

                        // The dialog path needs both a mapped burner code and the WritingSession
                        // state. The same code in any other state is reported through ErrorOccured
                        // with MODSRD_RET_CANCEL.
                        if ((this.m_currentOperationStatus == SreApiState.WritingSession) && bUseCustomMessage)
                        {
                            // Recognises the no-media case by comparing the chosen text with the
                            // same string-table entry. The door is therefore opened only for
                            // ERR_CDVDBURNER_NO_WRITABLE_MEDIA_FOUND, unless both entries hold
                            // identical text.
                            if (sCustomMessage == Alvovio.Resources.StringTable.GetString("UIM_ERR_NO_MEDIA"))
                            {
                                mciSendString("set cdaudio door open", null, 0, IntPtr.Zero);//open door in case user erased before multe-session burn 
                            }

                            DialogResult aDialogResult;

                            // A modal dialog shown from inside the handler, so the library's
                            // message waits until the user answers.
                            aDialogResult = AlertDialog.Show(sCustomMessage, Alvovio.Resources.StringTable.GetString("TITLE_ERROR"), MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);

                            // Retry asks the library to repeat the step and Cancel stops it; any
                            // other result leaves MODSRD_RET_SUCCESS in place. ErrorOccured is not
                            // raised on this path.
                            if (aDialogResult == DialogResult.Retry)
                            {
                                uMsgRetValue = MODSRD_RET_RETRY;

                            }
                            else
                                if (aDialogResult == DialogResult.Cancel)
                                {
                                    uMsgRetValue = MODSRD_RET_CANCEL;
                                }
                        }
                        else
                        {

                            // Every other error cancels the operation and reports the state, the
                            // code and the library's description to ErrorOccured synchronously.
                            uMsgRetValue = MODSRD_RET_CANCEL;
                            ErrorOccured(new SreApiWrapper.Error(m_currentOperationStatus.ToString(), errInfo.dwErrCode, errInfo.sDescription));
                        }
                    }
                    break;
            }

            // Checked last, so a set Cancel flag overrides every case, including a Retry chosen in
            // the error dialog.
            if (Cancel)
                uMsgRetValue = MODSRD_RET_CANCEL;
        }
        #endregion

        #region Operations

        /// <summary>
        /// Initializes the library, whose messages the constructor hooked; the staging paths arrive as STAGING_READY.
        /// </summary>
        public void Initialize(string pathToSupportFiles, string stagingPath)
        {
            // The state is set before the library call, so messages raised while the library
            // initialises see Initializing until STAGING_READY sets Initialized.
            m_currentOperationStatus = SreApiState.Initializing;
            PathToSupportFiles = pathToSupportFiles;
            m_SreApiClass.SreInitialize(pathToSupportFiles, stagingPath);
        }

        /// <summary>
        ///  Returns whether SreApi reports that it is running inside an SVHD.
        ///  </summary>
        public bool IsInsideSVHD()
        {
            return m_SreApiClass.SreIsInsideSVHD();
        }

        /// <summary>
        ///  Returns the OS architecture reported by SreApi.
        ///  </summary>
        public SreAPICom.eSRE_OSARCHITECTURE OsArchitecture()
        {
            // The field is assigned only in the constructor, so the InvalidOperationException is
            // reached only if that assignment produced null.
            if (m_SreApiClass != null)
                return m_SreApiClass.OsArchitecture;
            
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Gets the ISO file location selected on the SRD selection screen on page one of the wizard.
        /// </summary>
        /// <param name="srdPath">An ISO location.</param>
        public void SelectSrd(string srdPath)
        {
            m_SreApiClass.SreSelectSrd(srdPath);
        }

        /// <summary>
        /// Qualifies the ISO found in the srdPath parameter, returning true if its ok to use.
        /// </summary>
        public bool IsValidSrd(string srdPath)
        {
            // Rejects a null or empty path without calling the library.
            if (String.IsNullOrEmpty(srdPath))
                return false;

            return m_SreApiClass.SreIsValidSrd(srdPath);
        }

        /// <summary>
        /// Extracts the SRD and creates and necessary links between contents found on the SRD.
        /// This dissects it and puts it into a place where we can work on it.
        /// </summary>
        public void OpenSession(bool copySrdOnly)
        {
            // The COM methods take this flag as an int, 1 for true and 0 for false; the other bool
            // parameters in this class are converted the same way.
            int varCopySrdOnly = copySrdOnly ? 1 : 0;
            m_SreApiClass.SreOpenSession(varCopySrdOnly);
        }

        /// <summary>
        /// Creates the specified file with the specified contents within the WIM.
        /// </summary>
        /// <param name="subdirectory">A directory that may already exist within the WIM.</param>
        /// <param name="filename">The filename that will be created within subdirectory.</param>
        /// <param name="fileContents">The desired contents of the specified filename.</param>
        public void CreateFileInWim(string subdirectory, string filename, string fileContents)
        {
            // Get the path to the directory where WIM contents are extracted.
            string wimContentDir = GetStagingWimContentDir();

            // Get the directory where the file will be created
            string destinationDir = System.IO.Path.Combine(wimContentDir, subdirectory);

            // Get the full path to the new file that will be within the WIM.
            string wimFile = System.IO.Path.Combine(destinationDir, filename);

            // Write the file to a temp location
            string tempPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), filename);
            // Writes through a temporary file named after filename in the user temp folder,
            // overwriting any file of that name there, then has the library create the folder and
            // copy the file into the extracted WIM contents. While the staging paths are empty,
            // destinationDir is just subdirectory. A rooted subdirectory replaces the WIM path
            // entirely, because Path.Combine keeps the second path when it is rooted.
            System.IO.File.WriteAllText(tempPath, fileContents);

            // Create the folder
            m_SreApiClass.SreCreateFolder(destinationDir);

            // Copy the file from the temp location to the destination
            m_SreApiClass.SreCopyFile(tempPath, wimFile);

            // Delete the temp file
            System.IO.File.Delete(tempPath);
        }

        /// <summary>
        /// Gets the local host's active device drivers. Does not inject them.
        /// </summary>
        /// <param name="path"></param>
        public void FindDrivers(string path)
        {
            m_SreApiClass.SreGetLocalHostActiveDeviceDrivers(path);
        }

        public void FindInstalledOpensStoragePlugins(string path)
        {
        }

        /// <summary>
        /// Fixes the platform argument to "win32", the same value MineAndInjectMissingDrivers
        /// passes.
        /// </summary>
        public void GetDriverInfo(string path)
        {
            m_SreApiClass.SreGetInfFileDriverInfo(path, "win32");
        }

        /// <summary>
        /// Gets the destination folder used for Recovery Disk Mode, on the system drive.
        /// </summary>
        /// <returns></returns>
        public string GetLorDestination()
        {
            string systemDir = Environment.SystemDirectory;
            // Mono off Windows has no system directory (and no drive roots); the drive is then C:\.
            string systemDrive = (systemDir.Length > 0) ? System.IO.Path.GetPathRoot(systemDir) : "C:\\";
            // Example: a system directory of C:\Windows\system32 gives the root C:\ and the result
            // C:\Srd.
            return systemDrive + "Srd";
        }

        public bool IsLorInstalled()
        {
            SreAPICom.LORConfigInfo lorFeature = new SreAPICom.LORConfigInfoClass();

            uint currentVersion = 0;

            // The library writes the installed version. Zero means nothing is installed; any other
            // value counts as installed.
            lorFeature.GetLORVersion(out currentVersion);

            if (currentVersion != 0)
            {
                return true;
            }
            return false;
        }

        public void InstallLor(string srcPath, bool copySrdOnly, ModifiableSrdSettings settings)
        {
            SreAPICom.LORConfigInfo lorFeature = new SreAPICom.LORConfigInfoClass();
            // DestinationLocation needs at least one backslash. "C:\Srd" splits into "C:" and
            // "Srd", which become the drive letter and the boot folder name. Without a backslash,
            // tokens[1] throws IndexOutOfRangeException; with deeper paths, only the first folder
            // is kept.
            string[] tokens = settings.DestinationLocation.Split('\\');
            string driveLetter = tokens[0];
            string bootFolder = tokens[1];

            if (settings.NetworkOptions.IsUsingDynamicIp)
            {
                lorFeature.sIPAddress = "";
                lorFeature.sIPDns = "";
                lorFeature.sIPGateway = "";
                lorFeature.sIPSubnet = "";
                // Inside this branch IsUsingDynamicIp is true, so bStaticIp is always 0 here and
                // always 1 in the else branch. The adapter fields are blanked, so only the static
                // branch names an adapter.
                lorFeature.bStaticIp = settings.NetworkOptions.IsUsingDynamicIp ? 0 : 1;
                lorFeature.sAdapterGUID = "";
                lorFeature.sMacAddress = "";
                lorFeature.uAdapterIndex = 0;
            }
            else
            {
                lorFeature.sIPAddress = settings.NetworkOptions.StaticNetworkOptions.IPAddress;
                lorFeature.sIPDns = settings.NetworkOptions.StaticNetworkOptions.DNSServerAddress;
                lorFeature.sIPGateway = settings.NetworkOptions.StaticNetworkOptions.GatewayAddress;
                lorFeature.sIPSubnet = settings.NetworkOptions.StaticNetworkOptions.SubnetMask;
                lorFeature.bStaticIp = settings.NetworkOptions.IsUsingDynamicIp ? 0 : 1;
                lorFeature.sAdapterGUID = settings.NetworkOptions.StaticNetworkOptions.NetworkAdaptorGuid;
                lorFeature.sMacAddress = settings.NetworkOptions.StaticNetworkOptions.MacAddress;
                lorFeature.uAdapterIndex = (uint)settings.NetworkOptions.StaticNetworkOptions.Index;
            }
            // The Windows boot-menu text is always sent empty; only the SRD entry text and the
            // display seconds come from settings.
            lorFeature.sBootFolderName = bootFolder;
            lorFeature.sDriveLetter = driveLetter;
            lorFeature.uTimedisplay = settings.BootMenuOptions.SecondsToDisplayBootMenu;
            lorFeature.sSrdBootMenuText = settings.BootMenuOptions.BootMenuText;
            lorFeature.sWindowsBootMenuText = "";

            int iCopySrdOnly = copySrdOnly ? 1 : 0;
            lorFeature.Install(srcPath, iCopySrdOnly);
        }

        public void UninstallLor()
        {
            // Each of these calls creates its own LORConfigInfo object; nothing is kept between
            // calls.
            SreAPICom.LORConfigInfo lorFeature = new SreAPICom.LORConfigInfoClass();
            lorFeature.UnInstall();
        }

        public void DeleteFolder(string path)
        {
            SreAPICom.LORConfigInfo lorFeature = new SreAPICom.LORConfigInfoClass();
            lorFeature.DeleteFolder(path);
        }

        public void GetSrdInfo(out ArrayList timezones, out SortedList<string, string> languages, out SortedList<string, string> keyboards)
        {
            // Reads startup time zones, keyboards and languages for the product culture into three
            // outputs. Time zones go into an ArrayList of KeyValuePair(display text, id), which
            // keeps duplicates and library order. Keyboards and languages go into SortedLists
            // keyed by display text; these sort the entries and throw ArgumentException on a
            // repeated display text.
            SreAPICom.SrdInfoClass srdInfo = new SreAPICom.SrdInfoClass();

            srdInfo.GetInfo(ProtectorUtils.GetProductCulture("VProUI*.properties"));

            timezones = new ArrayList();
            languages = new SortedList<string, string>();
            keyboards = new SortedList<string, string>();

            // A null top-level array leaves the matching output empty. Each item's vTypes array is
            // flattened into the output, so one entry can add several pairs.
            object[] oList = (object[])srdInfo.sStartupTZ;
            if (oList != null)
            {
                foreach (SreAPICom.ISrdTimeZoneInfo item in oList)
                {
                    object[] oTypes = (object[])item.vTypes;

                    foreach (SreAPICom.IIdValuePair value in oTypes)
                    {
                        // Value comes first and id second, so the display text is the Key and the
                        // id is the Value.
                        KeyValuePair<string, string> DisplayedValues = new KeyValuePair<string, string>(value.sValue, value.sId);
                        timezones.Add(DisplayedValues);
                    }
                }
            }

            object[] oKB = (object[])srdInfo.sStartupKB;
            if (oKB != null)
            {
                foreach (SreAPICom.ISrdKeyboardInfo item in oKB)
                {
                    object[] oTypes = (object[])item.vTypes;

                    foreach (SreAPICom.IIdValuePair value in oTypes)
                    {
                        keyboards.Add(value.sValue, value.sId);
                    }
                }
            }

            object[] oLang = (object[])srdInfo.sStartupLang;
            if (oLang != null)
            {
                foreach (SreAPICom.ISrdLanguageInfo item in oLang)
                {
                    object[] oTypes = (object[])item.vTypes;

                    foreach (SreAPICom.IIdValuePair value in oTypes)
                    {
                        languages.Add(value.sValue, value.sId);
                    }
                }
            }
        }

        // Generates the DriverInfo XML file, containing a list of good drivers found within the staging area.
        public void GenerateDriverInfoXMLFile()
        {
            // Needs both staging paths that the STAGING_READY message stores.
            m_SreApiClass.SreGenerateSrdDriverInfoFile(GetStagingAreaDir(), GetStagingWimContentDir());
        }

        public void SetTimeZone(string timezone)
        {
            m_SreApiClass.SreSetStartupTimeZone(timezone);
        }

        public void SetLanguage(string language)
        {
            m_SreApiClass.SreSetStartupLanguage(language);
        }

        public void SetKeyboard(string keyboard)
        {
            m_SreApiClass.SreSetStartupKeyboard(keyboard);
        }

        public void SetAutoStartNetworking(bool autoStart)
        {
            int varAutoStart = autoStart ? 1 : 0;
            m_SreApiClass.SreSetStartupNetwork(varAutoStart);
        }

        public void SetAutoStartPcAnywhere(bool autoStart)
        {
            int varAutoStart = autoStart ? 1 : 0;
            m_SreApiClass.SreSetStartupPCAnywhere(varAutoStart);
        }

        public void GetNicInfo(out List<NicInformation> networkAdaptors)
        {
            // Returns a new list even on failure. Any exception from the library or the casts is
            // caught and discarded, leaving the adapters already added, so an empty list can mean
            // either no adapters or an error. A null vNicInfos is treated as no adapters.
            SreAPICom.NicInfoList nicList = new SreAPICom.NicInfoListClass();

            networkAdaptors = new List<NicInformation>();
            try
            {
                nicList.SreGetLocalHostNICList();
                object[] NicInfos = (object[])nicList.vNicInfos;

                if (NicInfos != null)
                {
                    foreach (SreAPICom.NicInfo nicInfo in NicInfos)
                    {
                        networkAdaptors.Add(new NicInformation(nicInfo));
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The three staging getters return whatever STAGING_READY last stored, or empty strings
        /// before it arrives.
        /// </summary>
        public string GetStagingAreaDir()
        {
            return m_sPathSrdImage;
        }

        public string GetStagingRootDir()
        {
            return m_sPathRoot;
        }

        public string GetStagingWimContentDir()
        {
            return m_sPathWimContent;
        }

        public void MineAndInjectMissingDrivers(List<SreAPICom.IDriverInfo> drivers, string injectionDirectory)
        {
            // Collects the drivers into one COM list and makes a single MineAndInject call for all
            // of them, with the platform fixed to "win32".
            SreAPICom.IDriverInfoList driverInfoList = new SreAPICom.DriverInfoListClass();
            foreach (SreAPICom.IDriverInfo userDriver in drivers)
            {
                driverInfoList.Add2(userDriver);
            }

            driverInfoList.MineAndInject("win32", injectionDirectory);   //no loop and inject inf one by one
        }

        /// <summary>
        /// Splits a driver list by DriverMustBeMined. Together with GetDriversToInject, every
        /// driver lands in exactly one of the two results, in its original order.
        /// </summary>
        public List<DriverItem> GetDriversToMineAndInject(List<DriverItem> allDrivers)
        {
            List<DriverItem> result = new List<DriverItem>();

            foreach (DriverItem driver in allDrivers)
            {
                if (driver.DriverMustBeMined)
                {
                    result.Add(driver);
                }
            }
            return result;
        }

        public List<DriverItem> GetDriversToInject(List<DriverItem> allDrivers)
        {
            List<DriverItem> result = new List<DriverItem>();

            foreach (DriverItem driver in allDrivers)
            {
                if (!driver.DriverMustBeMined)
                {
                    result.Add(driver);
                }
            }
            return result;
        }

        public void InjectDriversFromInfLocation(DriverItem driverToInject)
        {
            // Builds the INF path by joining folder and file name with a backslash: C:\Drivers\Net
            // and net.inf give C:\Drivers\Net\net.inf. The replacement version and INF path pass
            // through unchanged, and the WIM content directory must already be set.
            m_SreApiClass.SreInjectDriversFromInfLocation(GetStagingWimContentDir(), driverToInject.Item.sInfFilePath + "\\" + driverToInject.Item.sInfFileName, driverToInject.Item.sDrvVersionForReplace, driverToInject.Item.sDrvInfPathForReplace);
        }

        public void InjectPluginFromList(List<ModifiableSrdSettings.OpenStoragePluginItem> pluginList)
        {
            // Builds one COM plugin object per settings item, in the same order, inside an object
            // array sized to the list.
            object[] vPluginList = new object[pluginList.Count];
            int index = 0;
            foreach (ModifiableSrdSettings.OpenStoragePluginItem plugin in pluginList)
            {
                SreAPICom.IOpenStoragePlugin tempPlugin = new SreAPICom.OpenStoragePluginClass();

                tempPlugin.sName = plugin.PluginName;
                tempPlugin.sPluginFolderPath = plugin.PluginPath;
                tempPlugin.sDescription = plugin.PluginDescription;
                tempPlugin.sVersion = plugin.PluginVersion;

                // Copies FileList into a string array of exactly its Count; an empty FileList
                // yields an empty array.
                string[] fileNames = new string[plugin.FileList.Count];
                int counter = 0;
                foreach (string fileName in plugin.FileList)
                {
                    fileNames[counter++] = fileName;
                }
                tempPlugin.vPluginFileNames = fileNames;
                vPluginList[index++] = tempPlugin;
            }
            // Sends all plugins in one call with the WIM content and staging-area directories; an
            // empty pluginList sends an empty array.
            m_SreApiClass.SreInjectOpenStoragePluginList(GetStagingWimContentDir(), GetStagingAreaDir(), vPluginList);
        }

        public void GetExistingListOfDrivers(string srcPath)
        {
            m_SreApiClass.SreGetExistingDriverList(srcPath);
        }

        public void SaveNetworkSettings(ModifiableSrdSettings settings)
        {
            // Sends the static adapter, addresses and index from settings for the staging area and
            // WIM content. SaveSession calls it only for recovery disks that use static
            // addressing.
            m_SreApiClass.SreSetStaticNICSettings2(GetStagingAreaDir(), GetStagingWimContentDir(), settings.NetworkOptions.StaticNetworkOptions.MacAddress, settings.NetworkOptions.StaticNetworkOptions.NetworkAdaptorGuid, settings.NetworkOptions.StaticNetworkOptions.IPAddress, settings.NetworkOptions.StaticNetworkOptions.SubnetMask, settings.NetworkOptions.StaticNetworkOptions.GatewayAddress, settings.NetworkOptions.StaticNetworkOptions.DNSServerAddress, (uint)settings.NetworkOptions.StaticNetworkOptions.Index);
        }

        public void SaveFirewallSettings(ModifiableSrdSettings settings)
        {
            int setting = settings.FirewallOptions.IsWindowsFirewallActive ? 1 : 0;
            m_SreApiClass.SreSaveFirewallSettings(GetStagingAreaDir(), setting);
        }

        public void SavePcAnywhereSettings(ModifiableSrdSettings settings)
        {
            // Maps the encryption choice to 0, 1 or 2 for the library; None and any unlisted value
            // both give 0.
            uint encryption = 0;

            switch (settings.PcAnywhereOptions.EncryptionLevel)
            {
                case DlgCustomSrdConfigurePcAnywhere.PcAnywhereEncryptionLevels.None:
                    encryption = 0;
                    break;

                case DlgCustomSrdConfigurePcAnywhere.PcAnywhereEncryptionLevels.pcAnywhere:
                    encryption = 1;
                    break;
                case DlgCustomSrdConfigurePcAnywhere.PcAnywhereEncryptionLevels.Symmetric:
                    encryption = 2;
                    break;
                default:
                    encryption = 0;
                    break;
            }

            m_SreApiClass.SreSetPCAThinHostConfig(settings.PcAnywhereOptions.UserName, settings.PcAnywhereOptions.Password, settings.PcAnywhereOptions.HostName, encryption);
        }

        public void SaveSession(bool commitChanges, ModifiableSrdSettings settings)
        {
            // Applies settings in a fixed order before the final library save: static network
            // settings, network autostart, credentials, their autostart flag, firewall, then
            // language, keyboard and time zone. Each setting is therefore staged before
            // SreSaveSession runs.
            if ((settings.IsCreatingRecoveryDisk) && (!settings.NetworkOptions.IsUsingDynamicIp))
            {
                SaveNetworkSettings(settings);
            }

            if (settings.NetworkOptions.IsAutoStartNetworkServices)
            {
                SetAutoStartNetworking(true);
            }
            else
            {
                SetAutoStartNetworking(false);
            }

            // Saves credentials only when both user name and password are non-empty.
            if (!string.IsNullOrEmpty(settings.PcAnywhereOptions.UserName) && !string.IsNullOrEmpty(settings.PcAnywhereOptions.Password))
            {
                SavePcAnywhereSettings(settings);
            }

            if (settings.IsAutoStartPcAnywhere)
            {
                SetAutoStartPcAnywhere(true);
            }
            else
            {
                SetAutoStartPcAnywhere(false);
            }

            if (settings.FirewallOptions.IsFetchFromWindowsFirewallSettings)
            {
                SaveFirewallSettings(settings);
            }
            else
            {
                // When firewall settings are not fetched from the system, the caller's settings
                // object is set to inactive before saving, so the caller sees
                // IsWindowsFirewallActive false afterwards.
                settings.FirewallOptions.IsWindowsFirewallActive = false;
                SaveFirewallSettings(settings);
            }

            // All three defaults must be set; if any one is null, none of them is sent.
            if ((settings.DefaultOptions.DefaultDisplayLanguage != null) && (settings.DefaultOptions.DefaultKeyboardLayout != null) && (settings.DefaultOptions.DefaultTimeZone != null))
            {
                SetLanguage(settings.DefaultOptions.DefaultDisplayLanguage.Item.Value);
                SetKeyboard(settings.DefaultOptions.DefaultKeyboardLayout.Item.Value);
                SetTimeZone(settings.DefaultOptions.DefaultTimeZone.Item.Value);
            }

            // commitChanges becomes 1 or 0. The handler sets SavedSession in its
            // THREAD_END_SAVESESSION case, not here.
            int varCommitChanges = commitChanges ? 1 : 0;
            m_SreApiClass.SreSaveSession(varCommitChanges);
        }

        public void WriteSession(ModifiableSrdSettings settings)
        {
            string drive = "";
            string isoName = "";
            string label = "";

            // Null settings send three empty strings. CD or USB output supplies the drive and
            // label; ISO output supplies the file name and the same label. With both flags set,
            // drive, ISO name and label are all sent together.
            if (settings != null)
            {
                if (settings.WritableDeviceOptions.IsWritingToCd || settings.WritableDeviceOptions.IsWritingToUSB)
                {
                    drive = settings.WritableDeviceOptions.Drive;
                    label = settings.WritableDeviceOptions.Label;
                }
            }
            if ((settings != null) && (settings.WritableDeviceOptions.IsWritingToIso))
            {
                isoName = settings.WritableDeviceOptions.IsoName;
                label = settings.WritableDeviceOptions.Label;
            }
            m_SreApiClass.SreWriteSession(drive, isoName, label);
        }

        /// <summary>
        /// Overload that passes the three strings straight to the library without reading any
        /// settings.
        /// </summary>
        public void WriteSession(string writableMedia, string isoName, string diskLabel)
        {
            m_SreApiClass.SreWriteSession(writableMedia, isoName, diskLabel);
        }

        public void CloseSession()
        {
            m_SreApiClass.SreCloseSession();
        }

        public List<string> GetCdDrives()
        {
            List<string> cdDrives = new List<string>();

            DriveInfo[] drives = DriveInfo.GetDrives();

            foreach (DriveInfo drive in drives)
            {
                if (drive.DriveType == DriveType.CDRom)
                {
                    // DriveInfo.Name is the drive root, such as D:\. Drives are listed afresh on
                    // each call, and IsReady is not checked, so a drive is returned whether or not
                    // a disc is inserted.
                    cdDrives.Add(drive.Name);
                }
            }

            return cdDrives;
        }

        #endregion
    }

}
