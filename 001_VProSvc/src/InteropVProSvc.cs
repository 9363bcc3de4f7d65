namespace VProSvc {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Alert definition.
    /// This is the collection of all the alert definitions.
    /// To access each alert policy, use indexing.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    [Guid("7D456306-6400-46EA-8B91-BE64382B6DC0")]
    [ComImport()]
    public interface IPolicyList : System.Collections.IEnumerable {
        /// <summary>
        /// DispId -4 is the standard COM DISPID_NEWENUM, so the service hands back an IEnumVARIANT.
        /// The custom marshaler wraps it as an IEnumerator so that foreach works over the policies.
        /// The marshaler is loaded by its full assembly-qualified name only when this member is
        /// called. A typo in the version, culture or key token therefore compiles cleanly but fails
        /// at run time. "new" hides IEnumerable.GetEnumerator so that both routes reach this
        /// dispatch slot.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, " +
            "CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a" +
            "3a")]
        new System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// DispId 0 is DISPID_VALUE, the default member. Late-bound and scripting callers reach
        /// this indexer without naming it, so the id must stay 0. The key crosses as a BSTR and the
        /// result as a COM interface pointer.
        /// </summary>
        [DispId(0)]
        IAlertPolicy this[[In(), MarshalAs(UnmanagedType.BStr)] string Key] {
            // The accessor repeats the property's DispId. In a dual interface, a mismatch between
            // the two would send get calls to a different dispatch member.
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Number of alert policies.
        /// </summary>
        [DispId(10497)]
        int Count {
            // The getter shares DispId 10497 with the property. Count is read-only here, because
            // no setter slot is declared.
            [DispId(10497)]
            get;
        }
        
        /// <summary>
        /// Add an alert policy
        /// </summary>
        [DispId(10498)]
        void AddPolicy([In(), MarshalAs(UnmanagedType.Interface)] IAlertPolicy pVal);
        
        /// <summary>
        /// Remove the alert policy
        /// </summary>
        [DispId(10499)]
        void RemovePolicy([In(), MarshalAs(UnmanagedType.Interface)] IAlertPolicy pVal);
        
        /// <summary>
        /// Value in the ePOLICYLIST_TYPE enum describing the behavior of the collection.
        /// </summary>
        [DispId(10503)]
        ePOLICYLIST_TYPE Type {
            // The getter and setter must both keep DispId 10503 so that they address the same
            // dispatch property on the server.
            [DispId(10503)]
            get;
            // Assigning Type sends the new ePOLICYLIST_TYPE value in only. Any change in which
            // policies the collection yields happens on the service side.
            [DispId(10503)]
            [param: In()]
            set;
        }

    }
    
    /// <summary>
    /// Events from the VProSvc server object.
    /// This is VProSvc.PPIManager.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("489E1446-9059-4A56-99E7-88C57B7AFAC7")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    public interface _IPPIManagerEvents {
        
        /// <summary>
        /// Called before a backup job is about to start.
        /// Use the BackupJobBegin event to hook in a pre-job backup script.
        /// </summary>
        [DispId(1)]
        void BackupJobBegin([In(), MarshalAs(UnmanagedType.BStr)] string JobID);
        
        /// <summary>
        /// Called when a backup job is complete.
        /// Use the BackupJobEnd event to hook in a post-job backup script. 
        /// </summary>
        [DispId(2)]
        void BackupJobEnd([In(), MarshalAs(UnmanagedType.BStr)] string JobID, [In()] int Status);
        
        /// <summary>
        /// Occurs when VProSvc starts up.
        /// </summary>
        [DispId(3)]
        void VProStart();
        
        /// <summary>
        /// Occurs when VProSvc server is about to shutdown.
        /// </summary>
        [DispId(4)]
        void VProStop();
        
        /// <summary>
        /// Occurs when the default storage location is changed 
        /// </summary>
        [DispId(5)]
        void DefaultLocationChanged();
        
        /// <summary>
        /// Occurs when a disk copy process has started.
        /// </summary>
        [DispId(6)]
        void DriveCopyBegin([In(), MarshalAs(UnmanagedType.IDispatch)] object CopyJob);
        
        /// <summary>
        /// Occurs when a disk copy process has ended.
        /// </summary>
        [DispId(7)]
        void DriveCopyEnd([In(), MarshalAs(UnmanagedType.IDispatch)] object CopyJob, [In()] int Status);
        
        /// <summary>
        /// Occurs when an active VProSvc license has been installed. 
        /// </summary>
        [DispId(8)]
        void LicenseInstalled();
        
        /// <summary>
        /// Occurs when an active VProSvc license has expired.
        /// </summary>
        [DispId(9)]
        void LicenseExpired();
        
        /// <summary>
        /// Occurs when a file restore process has started.
        /// </summary>
        [DispId(10)]
        void RestoreBegin([In(), MarshalAs(UnmanagedType.IDispatch)] object RestoreJob);
        
        /// <summary>
        /// Occurs when a file restore process has ended.
        /// </summary>
        [DispId(11)]
        void RestoreEnd([In(), MarshalAs(UnmanagedType.IDispatch)] object RestoreJob, [In()] int Status);
        
        /// <summary>
        /// Occurs when an image volumes have changed.
        /// </summary>
        [DispId(12)]
        void VolumesChanged();
        
        /// <summary>
        /// Occurs when the PowerProtect Internal Uninstall program has been run.
        /// </summary>
        [DispId(13)]
        void VProUninstall();
        
        /// <summary>
        /// Occurs when a job status has been updated.
        /// </summary>
        [DispId(14)]
        void StatusUpdate([In(), MarshalAs(UnmanagedType.IDispatch)] object Status);
        
        /// <summary>
        /// Occurs when the tray visibility for running jobs has changed.
        /// </summary>
        [DispId(15)]
        void TrayVisibilityChanged([In()] bool Visible);

        /// <summary>
        /// GUI wil get this event when the Alert Manager finish its evaluation.
        /// </summary>
        [DispId(16)]
        void BackupJobTriggered([In(), MarshalAs(UnmanagedType.BStr)] string JobName);

        /// <summary>
        /// Occurs when a P2V process has started.
        /// </summary>
        [DispId(17)]
        void P2vConvertSystemBegin([In(), MarshalAs(UnmanagedType.IDispatch)] object ConvertJob);

        /// <summary>
        /// Occurs when a P2V process has ended.
        /// </summary>
        [DispId(18)]
        void P2vConvertSystemEnd([In(), MarshalAs(UnmanagedType.IDispatch)] object ConvertJob, [In()] int Status);
        
        /// <summary>
        /// This is a pure dispinterface (InterfaceIsIDispatch), so the service raises each event by
        /// its DispId, not by name or position. Each id here must equal the one in the service's
        /// type library, or the event is never delivered to the handler. This member carries the
        /// restore job ID as a BSTR.
        /// </summary>
        [DispId(19)]
        void VProRebootingToSre([In(), MarshalAs(UnmanagedType.BStr)] string RestoreJobID);
        
        /// <summary>
        /// Occurs when P2V is copying the contents of remote physical disk volumes to the virtual disks of the destination host server.
        /// </summary>
        [DispId(20)]
        void P2vHostServerCopy([In(), MarshalAs(UnmanagedType.BStr)] string P2vJobID);
        
        /// <summary>
        /// Occurs when a notification handler has been updated.
        /// </summary>
        [DispId(21)]
        void NotificationHandlerUpdated([In(), MarshalAs(UnmanagedType.BStr)] string HandlerID);
        
        /// <summary>
        /// Fires when options has changed not by this app
        /// </summary>
        [DispId(22)]
        void OptionsChanged();
        
        /// <summary>
        /// Fires when consolidate process has started
        /// </summary>
        [DispId(23)]
        void ConsolidateBegin([In(), MarshalAs(UnmanagedType.IDispatch)] object ConsolidateJob);

        /// <summary>
        /// Occurs when a consolidate process has ended.
        /// </summary>
        [DispId(24)]
        void ConsolidateEnd([In(), MarshalAs(UnmanagedType.IDispatch)] object ConsolidateJob, [In()] int Status);
        
        /// <summary>
        /// Occurs when a P2V process has started.
        /// </summary>
        [DispId(25)]
        void P2vConvertVolumeBegin([In(), MarshalAs(UnmanagedType.IDispatch)] object ConvertJob);

        /// <summary>
        /// Occurs when a P2V process has ended.
        /// </summary>
        [DispId(26)]
        void P2vConvertVolumeEnd([In(), MarshalAs(UnmanagedType.IDispatch)] object ConvertJob, [In()] int Status);
        
        /// <summary>
        /// Fire when tray option has changed
        /// </summary>
        [DispId(27)]
        void TrayOptionsChanged([In()] bool TrayOption);

        /// <summary>
        /// This event fire when certain state in History Manager is changed, for example within PPITool.
        /// </summary>
        [DispId(28)]
        void HistoryChanged([In()] uint State, [In(), MarshalAs(UnmanagedType.BStr)] string Filename);
        
        /// <summary>
        /// Fires when recoverability / protectability has changed.
        /// </summary>
        [DispId(29)]
        void AbilitiesChanged();
    }
    
    /// <remarks>
    /// This delegate is a direct match with the VB interface definition. However, because
    /// VB does not support delegates natively the C# native event structure is used instead.
    /// </remarks>
    [ComVisible(false)]
    public delegate void _IPPIManagerEvents_AbilitiesChangedEventHandler();
    
    /// <remarks>
    /// This delegate is a direct match with the VB interface definition. However, because
    /// VB does not support delegates natively the C# native event structure is used instead.
    /// </remarks>
    [ComVisible(false)]
    public delegate void _IPPIManagerEvents_BackupJobBeginEventHandler([In(), MarshalAs(UnmanagedType.BStr)] string JobID);
    
    /// <remarks>
    /// This delegate is a direct match with the VB interface definition. However, because
    /// VB does not support delegates natively the C# native event structure is used instead.
    /// </remarks>
    [ComVisible(false)]
    public delegate void _IPPIManagerEvents_BackupJobEndEventHandler([In(), MarshalAs(UnmanagedType.BStr)] string JobID, [In()] int Status);
    
    /// <remarks>
    /// This delegate is a direct match with the VB interface definition. However, because
    /// VB does not support delegates natively the C# native event structure is used instead.
    /// </remarks>
    [ComVisible(false)]
    public delegate void _IPPIManagerEvents_BackupJobTriggeredEventHandler([In(), MarshalAs(UnmanagedType.BStr)] string JobName);
    
    /// <remarks>
    /// This delegate is a direct match with the VB interface definition. However, because
    /// VB does not support delegates natively the C# native event structure is used instead.
    /// </remarks>
    [ComVisible(false)]
    public delegate void _IPPIManagerEvents_ConsolidateBeginEventHandler([In(), MarshalAs(UnmanagedType.IDispatch)] object ConsolidateJob);
    
    /// <remarks>
    /// This delegate is a direct match with the VB interface definition. However, because
    /// VB does not support delegates natively the C# native event structure is used instead.
    /// </remarks>
    [ComVisible(false)]
    public delegate void _IPPIManagerEvents_ConsolidateEndEventHandler([In(), MarshalAs(UnmanagedType.IDispatch)] object ConsolidateJob, [In()] int Status);
    
    /// <remarks>
    /// This delegate is a direct match with the VB interface definition. However, because
    /// VB does not support delegates natively the C# native event structure is used instead.
    /// </remarks>
    [ComVisible(false)]
    public delegate void _IPPIManagerEvents_DefaultLocationChangedEventHandler();
    
    /// <remarks>
    /// This delegate is a direct match with the VB interface definition. However, because
    /// VB does not support delegates natively the C# native event structure is used instead.
    /// </remarks>
    [ComVisible(false)]
    public delegate void _IPPIManagerEvents_DriveCopyBeginEventHandler([In(), MarshalAs(UnmanagedType.IDispatch)] object CopyJob);
    
    /// <remarks>
    /// This delegate is a direct match with the VB interface definition. However, because
    /// VB does not support delegates natively the C# native event structure is used instead.
    /// </remarks>
    [ComVisible(false)]
    public delegate void _IPPIManagerEvents_DriveCopyEndEventHandler([In(), MarshalAs(UnmanagedType.IDispatch)] object CopyJob, [In()] int Status);
    
    /// <remarks>
    /// This delegate is a direct match with the VB interface definition. However, because
    /// VB does not support delegates natively the C# native event structure is used instead.
    /// </remarks>
    [ComVisible(false)]
    public delegate void _IPPIManagerEvents_HistoryChangedEventHandler([In()] uint State, [In(), MarshalAs(UnmanagedType.BStr)] string Filename);
    
    /// <remarks>
    /// This delegate is a direct match with the VB interface definition. However, because
    /// VB does not support delegates natively the C# native event structure is used instead.
    /// </remarks>
    [ComVisible(false)]
    public delegate void _IPPIManagerEvents_LicenseExpiredEventHandler();
    
    /// <remarks>
    /// This delegate is a direct match with the VB interface definition. However, because
    /// VB does not support delegates natively the C# native event structure is used instead.
    /// </remarks>
    [ComVisible(false)]
    public delegate void _IPPIManagerEvents_LicenseInstalledEventHandler();
    
    /// <remarks>
    /// This delegate is a direct match with the VB interface definition. However, because
    /// VB does not support delegates natively the C# native event structure is used instead.
    /// </remarks>
    [ComVisible(false)]
    public delegate void _IPPIManagerEvents_NotificationHandlerUpdatedEventHandler([In(), MarshalAs(UnmanagedType.BStr)] string HandlerID);
    
    /// <remarks>
    /// This delegate is a direct match with the VB interface definition. However, because
    /// VB does not support delegates natively the C# native event structure is used instead.
    /// </remarks>
    [ComVisible(false)]
    public delegate void _IPPIManagerEvents_OptionsChangedEventHandler();
    
    /// <remarks>
    /// This delegate is a direct match with the VB interface definition. However, because
    /// VB does not support delegates natively the C# native event structure is used instead.
    /// </remarks>
    [ComVisible(false)]
    public delegate void _IPPIManagerEvents_P2vConvertSystemBeginEventHandler([In(), MarshalAs(UnmanagedType.IDispatch)] object ConvertJob);
    
    /// <remarks>
    /// This delegate is a direct match with the VB interface definition. However, because
    /// VB does not support delegates natively the C# native event structure is used instead.
    /// </remarks>
    [ComVisible(false)]
    public delegate void _IPPIManagerEvents_P2vConvertSystemEndEventHandler([In(), MarshalAs(UnmanagedType.IDispatch)] object ConvertJob, [In()] int Status);
    
    /// <remarks>
    /// This delegate is a direct match with the VB interface definition. However, because
    /// VB does not support delegates natively the C# native event structure is used instead.
    /// </remarks>
    [ComVisible(false)]
    public delegate void _IPPIManagerEvents_P2vConvertVolumeBeginEventHandler([In(), MarshalAs(UnmanagedType.IDispatch)] object ConvertJob);
    
    /// <remarks>
    /// This delegate is a direct match with the VB interface definition. However, because
    /// VB does not support delegates natively the C# native event structure is used instead.
    /// </remarks>
    [ComVisible(false)]
    public delegate void _IPPIManagerEvents_P2vConvertVolumeEndEventHandler([In(), MarshalAs(UnmanagedType.IDispatch)] object ConvertJob, [In()] int Status);
    
    /// <remarks>
    /// This delegate is a direct match with the VB interface definition. However, because
    /// VB does not support delegates natively the C# native event structure is used instead.
    /// </remarks>
    [ComVisible(false)]
    public delegate void _IPPIManagerEvents_P2vHostServerCopyEventHandler([In(), MarshalAs(UnmanagedType.BStr)] string P2vJobID);
    
    /// <remarks>
    /// This delegate is a direct match with the VB interface definition. However, because
    /// VB does not support delegates natively the C# native event structure is used instead.
    /// </remarks>
    [ComVisible(false)]
    public delegate void _IPPIManagerEvents_RestoreBeginEventHandler([In(), MarshalAs(UnmanagedType.IDispatch)] object RestoreJob);
    
    /// <remarks>
    /// This delegate is a direct match with the VB interface definition. However, because
    /// VB does not support delegates natively the C# native event structure is used instead.
    /// </remarks>
    [ComVisible(false)]
    public delegate void _IPPIManagerEvents_RestoreEndEventHandler([In(), MarshalAs(UnmanagedType.IDispatch)] object RestoreJob, [In()] int Status);
    
    /// <remarks>
    /// This delegate is a direct match with the VB interface definition. However, because
    /// VB does not support delegates natively the C# native event structure is used instead.
    /// </remarks>
    [ComVisible(false)]
    public delegate void _IPPIManagerEvents_StatusUpdateEventHandler([In(), MarshalAs(UnmanagedType.IDispatch)] object Status);
    
    /// <remarks>
    /// This delegate is a direct match with the VB interface definition. However, because
    /// VB does not support delegates natively the C# native event structure is used instead.
    /// </remarks>
    [ComVisible(false)]
    public delegate void _IPPIManagerEvents_TrayOptionsChangedEventHandler([In()] bool TrayOption);
    
    /// <remarks>
    /// This delegate is a direct match with the VB interface definition. However, because
    /// VB does not support delegates natively the C# native event structure is used instead.
    /// </remarks>
    [ComVisible(false)]
    public delegate void _IPPIManagerEvents_TrayVisibilityChangedEventHandler([In()] bool Visible);
    
    /// <remarks>
    /// This delegate is a direct match with the VB interface definition. However, because
    /// VB does not support delegates natively the C# native event structure is used instead.
    /// </remarks>
    [ComVisible(false)]
    public delegate void _IPPIManagerEvents_VProRebootingToSreEventHandler([In(), MarshalAs(UnmanagedType.BStr)] string RestoreJobID);
    
    /// <remarks>
    /// This delegate is a direct match with the VB interface definition. However, because
    /// VB does not support delegates natively the C# native event structure is used instead.
    /// </remarks>
    [ComVisible(false)]
    public delegate void _IPPIManagerEvents_VProStartEventHandler();
    
    /// <remarks>
    /// This delegate is a direct match with the VB interface definition. However, because
    /// VB does not support delegates natively the C# native event structure is used instead.
    /// </remarks>
    [ComVisible(false)]
    public delegate void _IPPIManagerEvents_VProStopEventHandler();

    /// <remarks>
    /// This delegate is a direct match with the VB interface definition. However, because
    /// VB does not support delegates natively the C# native event structure is used instead.
    /// </remarks>
    [ComVisible(false)]
    public delegate void _IPPIManagerEvents_VProUninstallEventHandler();
    
    /// <remarks>
    /// This delegate is a direct match with the VB interface definition. However, because
    /// VB does not support delegates natively the C# native event structure is used instead.
    /// </remarks>
    [ComVisible(false)]
    public delegate void _IPPIManagerEvents_VolumesChangedEventHandler();

    /// <summary>
    /// Flag value indicating current state of PowerProtect version.
    /// </summary>
    public enum eSOLVAREL_INSTALL_STATE {
        
        /// <summary>
        /// No backup software installed
        /// </summary>
        SOLVAREL_SW_NOT_INSTALLED = 0,
        
        /// <summary>
        /// OneTouch only
        /// </summary>
        ONETOUCH,
        
        /// <summary>
        /// OneTouch 2 only
        /// </summary>
        ONETOUCH2,
    }

    /// <summary>
    /// Alert defintion flags - various alerts, each with a different action to take. 
    /// </summary>
    public enum eALERTPOLICY_TYPE {
        
        /// <summary>
        /// No policy value
        /// </summary>
        ALERTPOLICY_NONE = 0,
        
        /// <summary>
        /// No backup yet so this needs attention.
        /// </summary>
        ALERTPOLICY_NO_BACKUP,
        
        /// <summary>
        /// It's been a long time since last backup.
        /// </summary>
        ALERTPOLICY_OLD_BACKUP,
        
        /// <summary>
        /// There is no backup job defined on this computer.
        /// </summary>
        ALERTPOLICY_NO_BACKUPJOBS,
        
        /// <summary>
        /// A backup was missed.
        /// </summary>
        ALERTPOLICY_LASTBACKUP_MISSED,
        
        /// <summary>
        /// The latest backup attempt failed.
        /// </summary>
        ALERTPOLICY_LASTBACKUP_FAILED,
        
        /// <summary>
        /// The primary backup store is running out of space.
        /// </summary>
        ALERTPOLICY_BACKUPSTORAGE_LOW,
        
        /// <summary>
        /// Some backup images are in an unavailable state.
        /// </summary>
        ALERTPOLICY_BACKUPSTORAGE_UNAVAILABLE,
        
        /// <summary>
        /// The primary backup storage is not ideal because it is located locally.
        /// </summary>
        ALERTPOLICY_BACKUPSTORAGE_LOCAL,
        
        /// <summary>
        /// Special flag solely used by importer codes.
        /// </summary>
        ALERTPOLICY_IGNORE,
        
        /// <summary>
        /// The computer's status level, as the user set it for a volume.
        /// </summary>
        ePOLICY_TYPE_STATUSLEVEL,
    }

    /// <summary>
    /// User preference for the alert policy.
    /// </summary>
    public enum eALERTPOLICY_LEVEL {
        
        /// <summary>
        /// Condition is fine
        /// </summary>
        ALERTPOLICY_LEVEL_OK = 0,
        
        /// <summary>
        /// Ignore this issue, don't nag me about it anymore.
        /// </summary>
        ALERTPOLICY_LEVEL_IGNORE,
        
        /// <summary>
        /// Take note of this alert.
        /// </summary>
        ALERTPOLICY_LEVEL_NEEDS_ATTENTION,
        
        /// <summary>
        /// This is an urgent issue.
        /// </summary>
        ALERTPOLICY_LEVEL_URGENT,
    }

    /// <summary>
    /// Default actions from ROBO.
    /// </summary>
    public enum eALERTPOLICY_REMEDY {
        
        /// <summary>
        /// No default action.
        /// </summary>
        ALERTPOLICY_REMEDY_NONE = 0,
        
        /// <summary>
        /// Launch PowerProtect wizard to create a backup job.
        /// </summary>
        ALERTPOLICY_REMEDY_CREATE_BACKUP_JOB,
        
        /// <summary>
        /// Start PowerProtect manual backup.
        /// </summary>
        ALERTPOLICY_REMEDY_CREATE_BACKUP_NOW,
        
        /// <summary>
        /// Free up disk space on the storage location to get the alert to clear up.
        /// </summary>
        ALERTPOLICY_REMEDY_FREE_DISK_SPACE,
        
        /// <summary>
        /// Tell user to connect backup storage location.
        /// </summary>
        ALERTPOLICY_REMEDY_CONNECT_BACKUPSTORAGE,
        
        /// <summary>
        /// The at-risk alert of a drive is turned off; let the user customize its status level.
        /// </summary>
        eFIXPOLICY_ATRISK_DRIVE_OFF,
    }

    /// <summary>
    /// Desired behavior for a filtered collection.
    /// </summary>
    public enum ePOLICYLIST_TYPE {
        
        /// <summary>
        /// Used to get a collection of all the alert defintions.
        /// </summary>
        POLICYLIST_DEFAULT,
        
        /// <summary>
        /// Used to get only those alert definitions that are in alert condition.
        /// </summary>
        POLICYLIST_PROBLEMS_ONLY,
        
        /// <summary>
        /// Used to get only those alert definitions that the user is ignoring.
        /// </summary>
        POLICYLIST_IGNORE,
        
        /// <summary>
        /// Used for a collection of arbitrary IAlertPolicy objects.
        /// </summary>
        POLICYLIST_CUSTOM,
    }

    /// <summary>
    /// Filter states used when walking VProSvc.IImageManager.
    /// </summary>
    public enum eIMAGE_FILTER {
        
        /// <summary>
        /// Normal available and unavailable images, not deleted.
        /// </summary>
        IMAGE_FILTER_NORMAL = 1,
        
        /// <summary>
        /// Shows what's deleted per image.
        /// </summary>
        IMAGE_FILTER_DELETED = 2,
        
        /// <summary>
        /// Shows what is supposed to be available but is not physically on the backup device.
        /// </summary>
        IMAGE_FILTER_UNAVAILABLE = 4,
        
        /// <summary>
        /// Shows what was supposed to be a successful backup set but didn't make it.
        /// </summary>
        IMAGE_FILTER_FAILED = 8,
        
        /// <summary>
        /// Simulated FILTER_NORMAL and FILTER_UNAVAILABLE for property page.
        /// </summary>
        IMAGE_FILTER_CHECK_AVAILABLE = 5,
        
        /// <summary>
        /// Simulated FILTER_NORMAL, FILTER_DELETED and FILTER_UNAVAILABLE for file restore page.
        /// </summary>
        IMAGE_FILTER_SUCCESS = 7,
        
        /// <summary>
        /// Unfiltered list of all the images in this file.
        /// </summary>
        IMAGE_FILTER_ALL = 15,
    }

    /// <summary>
    /// PPI_NOTIFYEVENTTYPE is exported by PPI_NOTIFY.OCX
    /// </summary>
    public enum ePPI_NOTIFYEVENT_TYPE {
        
        /// <summary>
        /// User logging on to Windows
        /// </summary>
        PPI_NOTIFYEVENTTYPE_USERLOGON = 0x1,
        
        /// <summary>
        /// User logging off of Windows
        /// </summary>
        PPI_NOTIFYEVENTTYPE_USERLOGOFF = 0x2,
        
        /// <summary>
        /// OneTouch was triggered (internal use only)
        /// </summary>
        PPI_NOTIFYEVENTTYPE_ONETOUCH = 0x4,
    }

    /// <summary>
    /// Kind of operating system.
    /// </summary>
    public enum ePPI_OSTYPE {
        
        /// <summary>
        /// Desktop operating system
        /// </summary>
        PPI_OSTYPE_DESKTOP = 1,
        
        /// <summary>
        /// Server operating system
        /// </summary>
        PPI_OSTYPE_SERVER = 2,
        
        /// <summary>
        /// Small business server operating system
        /// </summary>
        PPI_OSTYPE_SBSERVER = 3,
    }
    /// <summary>
    /// Every nonzero value is a distinct bit, so priorities can be OR-ed into a mask, and UNKNOWN
    /// (0) means no bit is set. For example, HIGH | LOW = 0x1 | 0x4 = 0x5. This layout lines up one
    /// to one with ePQ_NOTIFY_TYPE: ERROR, WARNING, INFO and TEST use the same 0x1, 0x2, 0x4 and
    /// 0x8.
    /// </summary>
    public enum ePQ_NOTIFY_PRIORITY {
        /// <summary>
        /// Zero is the default value of an uninitialised field of this enum type, so an unset
        /// priority reads as UNKNOWN.
        /// </summary>
        NOTIFY_PRIORITY_UNKNOWN = 0,
        NOTIFY_PRIORITY_HIGH = 0x1,
        NOTIFY_PRIORITY_MEDIUM = 0x2,
        NOTIFY_PRIORITY_LOW = 0x4,
        /// <summary>
        /// TEST takes the highest bit. A mask that tests for real priorities should check 0x1 | 0x2
        /// | 0x4 = 0x7, not every nonzero value.
        /// </summary>
        NOTIFY_PRIORITY_TEST = 0x8,
    }

    /// <summary>
    /// ePQ_NOTIFY_TYPE is exported by PPI_NOTIFY.OCX
    /// </summary>
    public enum ePQ_NOTIFY_TYPE {
        
        /// <summary>
        /// Unknown notification type
        /// </summary>
        NOTIFY_TYPE_UNKNOWN = 0,
        
        /// <summary>
        /// Notification of error
        /// </summary>
        NOTIFY_TYPE_ERROR = 0x1,
        
        /// <summary>
        /// Notification of warning
        /// </summary>
        NOTIFY_TYPE_WARNING = 0x2,
        
        /// <summary>
        /// Notification of information only
        /// </summary>
        NOTIFY_TYPE_INFO = 0x4,
        
        /// <summary>
        /// Notification of test-mode info-notification
        /// </summary>
        NOTIFY_TYPE_TEST = 0x8,
    }

    /// <summary>
    /// Value indicating what images to show in the ROBO UI.
    /// </summary>
    public enum eIMAGE_TYPE {
        
        /// <summary>
        /// No images found yet.
        /// </summary>
        IMAGE_NO_TYPE = -1,
        
        /// <summary>
        /// A complete full image.
        /// </summary>
        IMAGE_FULL = 0,
        
        /// <summary>
        /// A base image in an incremental chain.
        /// </summary>
        IMAGE_BASE = 1,
        
        /// <summary>
        /// An increment image in an incremental chain.
        /// </summary>
        IMAGE_INCREMENT = 2,
        
        /// <summary>
        /// A consolidated (combined) image of a base and a couple of increments.
        /// </summary>
        IMAGE_CONSOLIDATED = 3,
        
        /// <summary>
        /// A selected file only backup base.
        /// </summary>
        IMAGE_FILE_BASE = 4,
        
        /// <summary>
        /// A selected file only backup incremental.
        /// </summary>
        IMAGE_FILE_INCREMENT = 5,
        
        /// <summary>
        /// A calculated base for complex multi-machine consoldations.
        /// </summary>
        IMAGE_CALCULATED_BASE = 6,
        
        /// <summary>
        /// A full backup copy.
        /// </summary>
        IMAGE_COPIED_FULL = 7,
        
        /// <summary>
        /// A custom schedule: points on events, a new set every base interval.
        /// </summary>
        IMAGE_FOR_LROVER = 8,
        
        /// <summary>
        /// A differential image in an incremental chain.
        /// </summary>
        V_IMAGE_DIFFERENTIAL = 9,
        
        /// <summary>
        /// A virtual disk (VMDK) backup.
        /// </summary>
        kImageTypeVmdk = 10,
        
        /// <summary>
        /// A backup of a virtual machine on an ESX server.
        /// </summary>
        IMAGE_TYPE_VCB_ESX = 11,
        
        /// <summary>
        /// A database backup.
        /// </summary>
        eDatabaseImage = 12,
    }

    /// <summary>
    /// The enum for tray options.
    /// </summary>
    public enum eTRAY_OPTIONS {
        
        /// <summary>
        /// Toaster questions are enabled.
        /// </summary>
        TRAY_TOASTER_QUESTIONS = 1,
    }
}
