/*
 * Receives event calls from a COM event source through the _IPPIManagerEvents interface and hands
 * each one to a managed delegate held in a public field. Each of the 29 methods has one delegate
 * field of matching name. A method checks its field and, when it is set, invokes it with the same
 * arguments; when it is not set, the call returns without doing anything. The constructor starts
 * every delegate as null and the int field as zero, so handlers must be assigned to the fields
 * after construction before any event reaches managed code.
 */
namespace VProSvc {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// ClassInterfaceType.None stops COM interop from generating a class interface, so COM callers
    /// reach this object only through the interfaces it implements, here _IPPIManagerEvents.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IPPIManagerEvents_SinkHelper : _IPPIManagerEvents {
        
        /// <summary>
        /// Each public delegate field holds the handler for the method of the same event name, and
        /// a null field means that event is dropped. These are plain fields, not events, so any
        /// code holding the helper can set or clear them: assigning with = replaces the stored
        /// handler, while += combines handlers into a multicast delegate that runs each target in
        /// order.
        /// </summary>
        public _IPPIManagerEvents_BackupJobBeginEventHandler m_BackupJobBeginDelegate;
        
        public _IPPIManagerEvents_BackupJobEndEventHandler m_BackupJobEndDelegate;
        
        public _IPPIManagerEvents_VProStartEventHandler m_VProStartDelegate;
        
        public _IPPIManagerEvents_VProStopEventHandler m_VProStopDelegate;
        
        public _IPPIManagerEvents_DefaultLocationChangedEventHandler m_DefaultLocationChangedDelegate;
        
        public _IPPIManagerEvents_DriveCopyBeginEventHandler m_DriveCopyBeginDelegate;
        
        public _IPPIManagerEvents_DriveCopyEndEventHandler m_DriveCopyEndDelegate;
        
        public _IPPIManagerEvents_LicenseInstalledEventHandler m_LicenseInstalledDelegate;
        
        public _IPPIManagerEvents_LicenseExpiredEventHandler m_LicenseExpiredDelegate;
        
        public _IPPIManagerEvents_RestoreBeginEventHandler m_RestoreBeginDelegate;
        
        public _IPPIManagerEvents_RestoreEndEventHandler m_RestoreEndDelegate;
        
        public _IPPIManagerEvents_VolumesChangedEventHandler m_VolumesChangedDelegate;
        
        public _IPPIManagerEvents_VProUninstallEventHandler m_VProUninstallDelegate;
        
        public _IPPIManagerEvents_StatusUpdateEventHandler m_StatusUpdateDelegate;
        
        public _IPPIManagerEvents_TrayVisibilityChangedEventHandler m_TrayVisibilityChangedDelegate;
        
        public _IPPIManagerEvents_BackupJobTriggeredEventHandler m_BackupJobTriggeredDelegate;
        
        public _IPPIManagerEvents_P2vConvertSystemBeginEventHandler m_P2vConvertSystemBeginDelegate;
        
        public _IPPIManagerEvents_P2vConvertSystemEndEventHandler m_P2vConvertSystemEndDelegate;
        
        public _IPPIManagerEvents_VProRebootingToSreEventHandler m_VProRebootingToSreDelegate;
        
        public _IPPIManagerEvents_P2vHostServerCopyEventHandler m_P2vHostServerCopyDelegate;
        
        public _IPPIManagerEvents_NotificationHandlerUpdatedEventHandler m_NotificationHandlerUpdatedDelegate;
        
        public _IPPIManagerEvents_OptionsChangedEventHandler m_OptionsChangedDelegate;
        
        public _IPPIManagerEvents_ConsolidateBeginEventHandler m_ConsolidateBeginDelegate;
        
        public _IPPIManagerEvents_ConsolidateEndEventHandler m_ConsolidateEndDelegate;
        
        public _IPPIManagerEvents_P2vConvertVolumeBeginEventHandler m_P2vConvertVolumeBeginDelegate;
        
        public _IPPIManagerEvents_P2vConvertVolumeEndEventHandler m_P2vConvertVolumeEndDelegate;
        
        public _IPPIManagerEvents_TrayOptionsChangedEventHandler m_TrayOptionsChangedDelegate;
        
        public _IPPIManagerEvents_HistoryChangedEventHandler m_HistoryChangedDelegate;
        
        public _IPPIManagerEvents_AbilitiesChangedEventHandler m_AbilitiesChangedDelegate;
        
        public int m_dwCookie;

         /// <summary>
         /// Passes the job identifier string through unchanged. When no handler is assigned the
         /// call still returns normally, so the event source sees no difference. An exception
         /// thrown by the handler is not caught here and leaves this method; for a call arriving
         /// from COM, the interop layer turns it into a failure HRESULT for the caller.
         /// </summary>
         public void BackupJobBegin(string JobID) 
         {
             if ((this.m_BackupJobBeginDelegate != null)) {
                 this.m_BackupJobBeginDelegate(JobID);
                 return ;
             }
         }
         
         
         /// <summary>
         /// Status arrives as a plain int and is passed on untouched; this class gives its values
         /// no meaning, so handlers must interpret them.
         /// </summary>
         public void BackupJobEnd(string JobID, int Status) 
         {
             if ((this.m_BackupJobEndDelegate != null)) {
                 this.m_BackupJobEndDelegate(JobID, Status);
                 return ;
             }
         }
         
         
         /// <summary>
         /// Parameterless notifications like this one only signal that something happened; the
         /// handler receives no data with the call.
         /// </summary>
         public void VProStart() 
         {
             if ((this.m_VProStartDelegate != null)) {
                 this.m_VProStartDelegate();
                 return ;
             }
         }
         
         
         public void VProStop() 
         {
             if ((this.m_VProStopDelegate != null)) {
                 this.m_VProStopDelegate();
                 return ;
             }
         }
         
         
         public void DefaultLocationChanged() 
         {
             if ((this.m_DefaultLocationChangedDelegate != null)) {
                 this.m_DefaultLocationChangedDelegate();
                 return ;
             }
         }
         
         
         /// <summary>
         /// MarshalAs IUnknown makes the argument arrive as an IUnknown pointer wrapped in a
         /// runtime callable wrapper typed as object. The handler must cast it to the COM interface
         /// it expects. That cast performs a QueryInterface and throws InvalidCastException if the
         /// object does not support the interface.
         /// </summary>
         public void DriveCopyBegin([MarshalAs(UnmanagedType.IUnknown)] object CopyJob) 
         {
             if ((this.m_DriveCopyBeginDelegate != null)) {
                 this.m_DriveCopyBeginDelegate(CopyJob);
                 return ;
             }
         }
         
         
         /// <summary>
         /// Same forwarding as DriveCopyBegin with an added status int; the CopyJob object is
         /// handed over exactly as received from interop.
         /// </summary>
         public void DriveCopyEnd([MarshalAs(UnmanagedType.IUnknown)] object CopyJob, int Status) 
         {
             if ((this.m_DriveCopyEndDelegate != null)) {
                 this.m_DriveCopyEndDelegate(CopyJob, Status);
                 return ;
             }
         }
         
         
         public void LicenseInstalled() 
         {
             if ((this.m_LicenseInstalledDelegate != null)) {
                 this.m_LicenseInstalledDelegate();
                 return ;
             }
         }
         
         
         public void LicenseExpired() 
         {
             if ((this.m_LicenseExpiredDelegate != null)) {
                 this.m_LicenseExpiredDelegate();
                 return ;
             }
         }
         
         
         /// <summary>
         /// Begin and End calls are forwarded independently. Nothing here checks that an End
         /// follows a Begin or refers to the same job, so handlers that need pairing must track it
         /// themselves.
         /// </summary>
         public void RestoreBegin([MarshalAs(UnmanagedType.IUnknown)] object RestoreJob) 
         {
             if ((this.m_RestoreBeginDelegate != null)) {
                 this.m_RestoreBeginDelegate(RestoreJob);
                 return ;
             }
         }
         
         
         public void RestoreEnd([MarshalAs(UnmanagedType.IUnknown)] object RestoreJob, int Status) 
         {
             if ((this.m_RestoreEndDelegate != null)) {
                 this.m_RestoreEndDelegate(RestoreJob, Status);
                 return ;
             }
         }
         
         
         public void VolumesChanged() 
         {
             if ((this.m_VolumesChangedDelegate != null)) {
                 this.m_VolumesChangedDelegate();
                 return ;
             }
         }
         
         
         public void VProUninstall() 
         {
             if ((this.m_VProUninstallDelegate != null)) {
                 this.m_VProUninstallDelegate();
                 return ;
             }
         }
         
         
         /// <summary>
         /// Unlike the int Status of the End methods, this Status is a COM object passed as object,
         /// so handlers must cast it before use.
         /// </summary>
         public void StatusUpdate([MarshalAs(UnmanagedType.IUnknown)] object Status) 
         {
             if ((this.m_StatusUpdateDelegate != null)) {
                 this.m_StatusUpdateDelegate(Status);
                 return ;
             }
         }
         
         
         /// <summary>
         /// The incoming COM boolean has already been converted by interop, so the handler sees a
         /// .NET bool.
         /// </summary>
         public void TrayVisibilityChanged(bool Visible) 
         {
             if ((this.m_TrayVisibilityChangedDelegate != null)) {
                 this.m_TrayVisibilityChangedDelegate(Visible);
                 return ;
             }
         }
         
         
         public void BackupJobTriggered(string JobName) 
         {
             if ((this.m_BackupJobTriggeredDelegate != null)) {
                 this.m_BackupJobTriggeredDelegate(JobName);
                 return ;
             }
         }
         
         
         public void P2vConvertSystemBegin([MarshalAs(UnmanagedType.IUnknown)] object ConvertJob) 
         {
             if ((this.m_P2vConvertSystemBeginDelegate != null)) {
                 this.m_P2vConvertSystemBeginDelegate(ConvertJob);
                 return ;
             }
         }
         
         
         public void P2vConvertSystemEnd([MarshalAs(UnmanagedType.IUnknown)] object ConvertJob, int Status) 
         {
             if ((this.m_P2vConvertSystemEndDelegate != null)) {
                 this.m_P2vConvertSystemEndDelegate(ConvertJob, Status);
                 return ;
             }
         }
         
         
         /// <summary>
         /// Strings arrive as managed strings after interop marshaling, and a null BSTR from the
         /// source reaches the handler as null, so handlers should check before using the value.
         /// </summary>
         public void VProRebootingToSre(string RestoreJobID) 
         {
             if ((this.m_VProRebootingToSreDelegate != null)) {
                 this.m_VProRebootingToSreDelegate(RestoreJobID);
                 return ;
             }
         }
         
         
         /// <summary>
         /// Like every method here, this invokes the handler synchronously on the thread that
         /// delivered the COM call, so slow work in the handler delays the return to the event
         /// source.
         /// </summary>
         public void P2vHostServerCopy(string P2vJobID) 
         {
             if ((this.m_P2vHostServerCopyDelegate != null)) {
                 this.m_P2vHostServerCopyDelegate(P2vJobID);
                 return ;
             }
         }
         
         
         public void NotificationHandlerUpdated(string HandlerID) 
         {
             if ((this.m_NotificationHandlerUpdatedDelegate != null)) {
                 this.m_NotificationHandlerUpdatedDelegate(HandlerID);
                 return ;
             }
         }
         
         
         public void OptionsChanged() 
         {
             if ((this.m_OptionsChangedDelegate != null)) {
                 this.m_OptionsChangedDelegate();
                 return ;
             }
         }
         
         
         /// <summary>
         /// Forwards the job object as received; its concrete COM interface is left for the handler
         /// to obtain by casting.
         /// </summary>
         public void ConsolidateBegin([MarshalAs(UnmanagedType.IUnknown)] object ConsolidateJob) 
         {
             if ((this.m_ConsolidateBeginDelegate != null)) {
                 this.m_ConsolidateBeginDelegate(ConsolidateJob);
                 return ;
             }
         }
         
         
         public void ConsolidateEnd([MarshalAs(UnmanagedType.IUnknown)] object ConsolidateJob, int Status) 
         {
             if ((this.m_ConsolidateEndDelegate != null)) {
                 this.m_ConsolidateEndDelegate(ConsolidateJob, Status);
                 return ;
             }
         }
         
         
         /// <summary>
         /// Volume conversion has its own Begin and End pair, separate from the system conversion
         /// pair above, and each is routed only to its own delegate field.
         /// </summary>
         public void P2vConvertVolumeBegin([MarshalAs(UnmanagedType.IUnknown)] object ConvertJob) 
         {
             if ((this.m_P2vConvertVolumeBeginDelegate != null)) {
                 this.m_P2vConvertVolumeBeginDelegate(ConvertJob);
                 return ;
             }
         }
         
         
         public void P2vConvertVolumeEnd([MarshalAs(UnmanagedType.IUnknown)] object ConvertJob, int Status) 
         {
             if ((this.m_P2vConvertVolumeEndDelegate != null)) {
                 this.m_P2vConvertVolumeEndDelegate(ConvertJob, Status);
                 return ;
             }
         }
         
         
         /// <summary>
         /// Forwards a single bool. It is distinct from TrayVisibilityChanged, and assigning one of
         /// the two handlers does not cover the other.
         /// </summary>
         public void TrayOptionsChanged(bool TrayOption) 
         {
             if ((this.m_TrayOptionsChangedDelegate != null)) {
                 this.m_TrayOptionsChangedDelegate(TrayOption);
                 return ;
             }
         }
         
         
         /// <summary>
         /// State is the only unsigned argument among these events and is forwarded as uint, so a
         /// handler that stores it in an int must allow for values above int.MaxValue.
         /// </summary>
         public void HistoryChanged(uint State, string Filename) 
         {
             if ((this.m_HistoryChangedDelegate != null)) {
                 this.m_HistoryChangedDelegate(State, Filename);
                 return ;
             }
         }
         
         
         public void AbilitiesChanged() 
         {
             if ((this.m_AbilitiesChangedDelegate != null)) {
                 this.m_AbilitiesChangedDelegate();
                 return ;
             }
         }
         
        /// <summary>
        /// Internal, so only code in this assembly can create the helper. Each assignment writes
        /// the value a new object already has, leaving a fresh helper that forwards nothing until
        /// handlers are set.
        /// </summary>
        internal _IPPIManagerEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_BackupJobBeginDelegate = null;
            this.m_BackupJobEndDelegate = null;
            this.m_VProStartDelegate = null;
            this.m_VProStopDelegate = null;
            this.m_DefaultLocationChangedDelegate = null;
            this.m_DriveCopyBeginDelegate = null;
            this.m_DriveCopyEndDelegate = null;
            this.m_LicenseInstalledDelegate = null;
            this.m_LicenseExpiredDelegate = null;
            this.m_RestoreBeginDelegate = null;
            this.m_RestoreEndDelegate = null;
            this.m_VolumesChangedDelegate = null;
            this.m_VProUninstallDelegate = null;
            this.m_StatusUpdateDelegate = null;
            this.m_TrayVisibilityChangedDelegate = null;
            this.m_BackupJobTriggeredDelegate = null;
            this.m_P2vConvertSystemBeginDelegate = null;
            this.m_P2vConvertSystemEndDelegate = null;
            this.m_VProRebootingToSreDelegate = null;
            this.m_P2vHostServerCopyDelegate = null;
            this.m_NotificationHandlerUpdatedDelegate = null;
            this.m_OptionsChangedDelegate = null;
            this.m_ConsolidateBeginDelegate = null;
            this.m_ConsolidateEndDelegate = null;
            this.m_P2vConvertVolumeBeginDelegate = null;
            this.m_P2vConvertVolumeEndDelegate = null;
            this.m_TrayOptionsChangedDelegate = null;
            this.m_HistoryChangedDelegate = null;
            this.m_AbilitiesChangedDelegate = null;
        }
    }
}
