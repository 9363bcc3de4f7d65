/*
 * Declares the managed signature of a native COM interface and implements none of it. Its members
 * cover volumes, image jobs, restores, licenses, notification handlers, throttling, tray options
 * and alert policies. A caller gets a runtime callable wrapper for the native object and casts it
 * to IPPIManager4. The runtime then queries that object for the IID in the Guid attribute and
 * forwards each member call through the native vtable. Strings cross as BSTRs, object values as
 * VARIANTs or interface pointers, and results come back through return values, out parameters and
 * one ref parameter.
 */
namespace VProSvc {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport with InterfaceIsIUnknown means calls are bound by vtable slot, not by name or
    /// DispId, so the order of declarations here must match the native layout exactly. Inserting,
    /// removing or reordering a member, including swapping a property's get and set, shifts every
    /// later slot and makes calls land on the wrong native function. FOleAutomation declares that
    /// the interface uses only Automation-compatible types, which lets the standard type-library
    /// marshaler carry cross-process calls. If the object does not answer the IID, the cast to this
    /// interface throws InvalidCastException.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [Guid("67288A4A-4B06-49c5-B35A-3D5AAECDF3DA")]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPPIManager4 : IPPIManager3 {
        
        /// <summary>
        /// Calls through this IUnknown-based interface go by vtable slot, so the DispId values on
        /// properties do not pick which native function runs. They are kept as metadata and should
        /// be left unchanged.
        /// </summary>
        [DispId(1610678272)]
        string Status {
            // None of these members has a managed body. No member uses PreserveSig, so a failing
            // HRESULT from the native side is raised as a .NET exception rather than returned, and
            // no result or out value is produced for that call.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Takes no arguments and hands back a BSTR that the runtime converts to a managed string
        /// and frees. The call returns only when the native method returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string WaitForStatusChange();
        
        /// <summary>
        /// Has no return value, so completion or failure is signalled only by returning normally or
        /// by the exception mapped from the HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void WaitForVolumeChanges();
        
        /// <summary>
        /// The ID is marshaled in as a freshly allocated BSTR that the runtime releases after the
        /// call. A null ID is passed as a null BSTR, and what the server does with that is decided
        /// natively.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetVolume([In()] [MarshalAs(UnmanagedType.BStr)] string ID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ForgetVolume([In()] [MarshalAs(UnmanagedType.BStr)] string ID);
        
        /// <summary>
        /// The eIMAGE_TYPE argument travels as its underlying integer value, so any value is
        /// forwarded unchecked, including one that names no enum member.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DoImageJob([In()] [MarshalAs(UnmanagedType.BStr)] string ImageJobID, eIMAGE_TYPE ImageType);
        
        /// <summary>
        /// Takes the new job as a single BSTR. AddImageJobObject declared further down takes the
        /// same kind of argument as an IDispatch object instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddImageJob([In()] [MarshalAs(UnmanagedType.BStr)] string NewImageJob);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveImageJob([In()] [MarshalAs(UnmanagedType.BStr)] string ImageJobID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDestination([In()] [MarshalAs(UnmanagedType.BStr)] string ID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetImageJob([In()] [MarshalAs(UnmanagedType.BStr)] string ID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RestoreImage([In()] [MarshalAs(UnmanagedType.BStr)] string RestoreJob);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDefaultImageLocation();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetDefaultImageLocation([In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// newVal is marshaled as a VARIANT (UnmanagedType.Struct on object), so its managed type
        /// decides the VARIANT type the server receives. For example, an int becomes VT_I4, a
        /// string VT_BSTR and null VT_EMPTY.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PutNotificationProperty([In()] [MarshalAs(UnmanagedType.BStr)] string Handler, [In()] int Property, [In()] [MarshalAs(UnmanagedType.Struct)] object newVal);
        
        /// <summary>
        /// The VARIANT returned by the server is unpacked into a managed object, such as a boxed
        /// int or a string, and the caller must cast it to the expected type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetNotificationProperty([In()] [MarshalAs(UnmanagedType.BStr)] string Handler, [In()] int Property);
        
        /// <summary>
        /// The bool is marshaled as a VARIANT_BOOL, the COM interop default for interface methods,
        /// so true goes across as -1 and false as 0. UserName and Password are sent as plain BSTRs
        /// alongside the file name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RebootToRestore([In()] [MarshalAs(UnmanagedType.BStr)] string UserName, [In()] [MarshalAs(UnmanagedType.BStr)] string Password, [In()] [MarshalAs(UnmanagedType.BStr)] string Filename, [In()] bool bModifyBoot);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Cancel();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Refresh();
        
        /// <summary>
        /// Returns a 32-bit unsigned value. The meaning of its bits is defined by the native side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        uint GetAvailableDrives();
        
        /// <summary>
        /// Read-only, with a getter and no setter, so it occupies one vtable slot. AboutObject
        /// further down exposes the same topic as an IDispatch object.
        /// </summary>
        [DispId(1610678291)]
        string About {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// The DateTime parameter marshals as an OLE Automation DATE, a double counting days since
        /// 30 December 1899. Precision below the millisecond can be lost, and DateTimeKind is not
        /// carried across. The two enums and the uint code pass as plain integers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Notify(ePQ_NOTIFY_TYPE Type, ePQ_NOTIFY_PRIORITY Priority, uint Code, [MarshalAs(UnmanagedType.BStr)] string Description, [MarshalAs(UnmanagedType.BStr)] string Source, System.DateTime TimeStamp);
        
        /// <summary>
        /// Destinations is packed into a VARIANT. A managed array, for example, becomes a SAFEARRAY
        /// whose element type follows the array's element type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ValidateRestoreDestination([In()] [MarshalAs(UnmanagedType.BStr)] string RestoreJob, [In()] [MarshalAs(UnmanagedType.Struct)] object Destinations);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCommandFileFolder();
        
        /// <summary>
        /// The native Volumes property takes a bool argument. C# cannot declare a named
        /// parameterized property, so it appears as an indexer, and IndexerName keeps the metadata
        /// name Volumes, so callers write mgr[true] or mgr[false].
        /// </summary>
        [DispId(1610678295)]
        [IndexerName("Volumes")]
        object this[[In()] bool BackupHistory] {
            // The getter returns a VARIANT turned into a managed object. A SAFEARRAY inside it
            // arrives as a managed array.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }
        
        /// <summary>
        /// Getter-only VARIANT properties like this one take one vtable slot each, in the order
        /// declared.
        /// </summary>
        [DispId(1610678296)]
        object Destinations {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }
        
        [DispId(1610678297)]
        object CommandFiles {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }
        
        [DispId(1610678298)]
        object ImageLocations {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }
        
        [DispId(1610678299)]
        object ImageJobs {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DisableImageJob([In()] [MarshalAs(UnmanagedType.BStr)] string ImageJobID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void EnableImageJob([In()] [MarshalAs(UnmanagedType.BStr)] string ImageJobID);
        
        /// <summary>
        /// Disks has a separate DisksEnum accessor further down that returns the raw IUnknown
        /// instead of a VARIANT.
        /// </summary>
        [DispId(1610678302)]
        object Disks {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CopyVolume([MarshalAs(UnmanagedType.BStr)] string CopyJob);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void WaitForJobChanges();
        
        [DispId(1610678305)]
        string Abilities {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ValidateLocation([In()] [MarshalAs(UnmanagedType.BStr)] string ImageLocation, [In()] [MarshalAs(UnmanagedType.BStr)] string LocationConstraints);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Resume();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InstallLicense([MarshalAs(UnmanagedType.BStr)] string bsLicenseData);
        
        [DispId(1610678309)]
        string License {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ValidateCopyDestination([In()] [MarshalAs(UnmanagedType.BStr)] string VolumeID, [In()] [MarshalAs(UnmanagedType.Struct)] object Destinations);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CleanImageHistory();
        
        /// <summary>
        /// A parameterized property getter written out as a SpecialName method, because C# has no
        /// syntax for a named property with arguments. Together with set_NotificationHandler, it
        /// forms one native property indexed by HandlerID.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [SpecialName()]
        string get_NotificationHandler([MarshalAs(UnmanagedType.BStr)] string HandlerID);
        
        /// <summary>
        /// The setter for the same native property, passing the handler ID and the new value as two
        /// BSTRs. It must stay in the slot directly after the getter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        void set_NotificationHandler([MarshalAs(UnmanagedType.BStr)] string HandlerID, [In()] [MarshalAs(UnmanagedType.BStr)] string pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ConsolidateIncrementals([In()] [MarshalAs(UnmanagedType.BStr)] string ConsolidateJob);
        
        /// <summary>
        /// A read-write property takes two consecutive vtable slots, getter first and setter
        /// second. The DispId jump from 1610678315 to 1610678317 for DefaultThrottle reflects that
        /// pair.
        /// </summary>
        [DispId(1610678315)]
        uint Throttle {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // [param: In()] marks the setter's value as input only. The uint goes across
            // unchanged, so values above int.MaxValue are kept as unsigned.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(1610678317)]
        uint DefaultThrottle {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RegisterForErrorNotification();
        
        /// <summary>
        /// Returned as an IDispatch pointer wrapped in a runtime callable wrapper, so late-bound
        /// calls on it go through IDispatch. FHidden only hides the member from type-library
        /// browsers and does not change how it is called.
        /// </summary>
        [DispId(1610678320)]
        object VolumeContainer {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            get;
        }
        
        [DispId(1610678321)]
        object ImageJobContainer {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            get;
        }
        
        /// <summary>
        /// Returned as a bare IUnknown. The caller must cast it to whatever interface the native
        /// object implements before using it.
        /// </summary>
        [DispId(1610678322)]
        object VolumesEnum {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            get;
        }
        
        [DispId(1610678323)]
        object ImageJobsEnum {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            get;
        }
        
        [DispId(1610678324)]
        object DisksEnum {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string WaitForJobCompletedChange();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DisableGoBack();
        
        [DispId(1610678327)]
        object AbilitiesObject {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(1610678328)]
        object LicenseObject {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(1610678329)]
        bool IsThrottleAvailable {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(1610678330)]
        object AboutObject {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(1610678331)]
        object SupportedEventMonitors {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CheckAccessLevel([In()] bool StatusOnly);
        
        [DispId(1610678333)]
        object DefaultImageLocationObject {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Like get_NotificationHandler but returns the handler as an IDispatch object rather than
        /// a BSTR. set_NotificationHandlerObject is declared separately much later, so the pair
        /// does not sit in adjacent slots.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [SpecialName()]
        object get_NotificationHandlerObject([MarshalAs(UnmanagedType.BStr)] string HandlerID);
        
        /// <summary>
        /// Its DispId starts a new numbering range, but vtable order still follows declaration
        /// position, not DispId.
        /// </summary>
        [DispId(1610743808)]
        bool PrependUniqueFileName {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(1610743810)]
        string ComputerName {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// A parameterized getter keyed by feature name and version. get_LicenseObjectEx below
        /// takes the same two keys but returns an IDispatch object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [SpecialName()]
        string get_LicenseEx([In()] [MarshalAs(UnmanagedType.BStr)] string featureName, [In()] [MarshalAs(UnmanagedType.BStr)] string featureVersion);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [SpecialName()]
        object get_LicenseObjectEx([In()] [MarshalAs(UnmanagedType.BStr)] string featureName, [In()] [MarshalAs(UnmanagedType.BStr)] string featureVersion);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [SpecialName()]
        object get_Features([In()] bool bIncludeProduct);
        
        /// <summary>
        /// The bool result comes back as a VARIANT_BOOL, and any nonzero value from the server
        /// reads as true in managed code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool LicenseFileIsValid([In()] [MarshalAs(UnmanagedType.BStr)] string bsFeatureName, [In()] [MarshalAs(UnmanagedType.BStr)] string bsVersion, [In()] [MarshalAs(UnmanagedType.BStr)] string bsLicenseData);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InstallLicenseEx([In()] [MarshalAs(UnmanagedType.BStr)] string bsFeatureName, [In()] [MarshalAs(UnmanagedType.BStr)] string bsVersion, [In()] [MarshalAs(UnmanagedType.BStr)] string bsLicenseData);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RefreshLicenseData();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveImage([In()] [MarshalAs(UnmanagedType.BStr)] string bsVolID, [In()] [MarshalAs(UnmanagedType.BStr)] string bsImageID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool CheckBestPracticeCompliance([In()] [MarshalAs(UnmanagedType.BStr)] string bsBackupDrive);
        
        [DispId(1610743819)]
        bool TrayVisibility {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(1610743821)]
        uint FilterMessages {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RestoreMultipleImages([In()] [MarshalAs(UnmanagedType.Struct)] object vRestoreJobs);
        
        /// <summary>
        /// Two arguments, a BSTR location and a VARIANT_BOOL flag, select the result. The VARIANT
        /// result is unpacked into a managed object, typically an array when the server returns a
        /// SAFEARRAY.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [SpecialName()]
        object get_RestorePoints(
                    [In()] [MarshalAs(UnmanagedType.BStr)] string BackupLocation, 
                    [In()] bool SearchRecursive);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsBestPracticeCheckSupported();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsSNMPTrapEnabled();
        
        /// <summary>
        /// Takes a VARIANT of jobs plus a flag and returns another VARIANT, so both input and
        /// output shapes are set by the native contract rather than by types here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object MoveAllRecoveryPoints([In()] [MarshalAs(UnmanagedType.Struct)] object vJobs, [In()] bool bCleanHistory);
        
        /// <summary>
        /// Reports three values through out parameters. The uint and the two BSTRs are assigned
        /// from what the server writes and are converted and freed by the runtime. If the call
        /// throws, none of the three variables is assigned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CopyProgressFileStatus(
                    [In()] bool bCopyCancel, 
                    out uint pVal, 
                    [MarshalAs(UnmanagedType.BStr)] out string pCurrrentCopyFileName, 
                    [MarshalAs(UnmanagedType.BStr)] out string psCopyDestFileName);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetJobsNotInBestBackup();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsStorageThresholdExceeded();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ChangeImageHistory([In()] [MarshalAs(UnmanagedType.BStr)] string bsOldPath, [In()] [MarshalAs(UnmanagedType.BStr)] string bsNewPath);
        
        /// <summary>
        /// Takes a raw 64-bit integer rather than a DateTime. Unlike Notify, nothing converts it,
        /// so the caller must encode the moment in whatever integer form the server expects.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsEventLogDisplayRequired([In()] long i64DateTime);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DisableVolumeTrackingForJob([In()] [MarshalAs(UnmanagedType.BStr)] string ImageJobID);
        
        [DispId(1610743834)]
        uint NetworkThrottle {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(1610743836)]
        uint ActualNetworkKBytesPerSec {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool CheckBackupSize([In()] [MarshalAs(UnmanagedType.Struct)] object vIJobsNotInBBP, [In()] [MarshalAs(UnmanagedType.BStr)] string bsBackupDrive);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsSolvarelDrive([In()] [MarshalAs(UnmanagedType.BStr)] string btrDrive);
        
        /// <summary>
        /// The enum result is read from a 32-bit integer, so an unknown native value still arrives
        /// as an eSOLVAREL_INSTALL_STATE with that number.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        eSOLVAREL_INSTALL_STATE IsSolvarelOneTouchInstalled();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsSolvarelOneTouchAssociated();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsOneTouchDisassociated();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool AssociateSolvarelOneTouch();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsImageJobLocked([In()] [MarshalAs(UnmanagedType.BStr)] string ImageJobID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [SpecialName()]
        object get_CommandFilesEx([In()] [MarshalAs(UnmanagedType.BStr)] string sFolder, [In()] [MarshalAs(UnmanagedType.BStr)] string sUserName, [In()] [MarshalAs(UnmanagedType.BStr)] string sPassword, [In()] bool bPasswordEncrypted);
        
        /// <summary>
        /// Returns a 64-bit unsigned size, so values past 4 GB and above long.MaxValue are kept.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        ulong ImageFileSize([In()] [MarshalAs(UnmanagedType.BStr)] string sVolID, [In()] [MarshalAs(UnmanagedType.BStr)] string sImageID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDeviceDescription([In()] [MarshalAs(UnmanagedType.BStr)] string bsDriveID);
        
        [DispId(1610809344)]
        object ExtensionGroups {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddExtensionGroup([MarshalAs(UnmanagedType.BStr)] string ExtensionGroup);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveExtensionGroup([MarshalAs(UnmanagedType.BStr)] string ExtensionGroupID);
        
        [DispId(1610809347)]
        int LastSystemBackupInterval {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(1610809348)]
        int ProductElapsedDays {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The one ref string: the caller's value is sent in as a BSTR, and the variable is
        /// replaced with the BSTR the server leaves there. If the call fails with an exception, the
        /// variable keeps its old value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetBestJobAvailable([MarshalAs(UnmanagedType.BStr)] ref string bsJobID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ConvertSystem([In()] [MarshalAs(UnmanagedType.BStr)] string P2vSystemInfo);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CleanFileFolderHistory();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ConvertVolume([In()] [MarshalAs(UnmanagedType.Struct)] object vP2vVolumeInfos);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SaveImageHistory();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool RebootSystem();
        
        /// <summary>
        /// An IDispatch variant of RestoreImage that passes the job as an object. The
        /// ConvertSystemObject, AddImageJobObject and ConsolidateIncrementalsObject members follow
        /// the same string-versus-object split.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RestoreImageObject([In()] [MarshalAs(UnmanagedType.IDispatch)] object RestoreJob);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ConvertSystemObject([In()] [MarshalAs(UnmanagedType.IDispatch)] object P2vSystemInfo);
        
        /// <summary>
        /// Setter half of the NotificationHandlerObject property, taking the handler as an
        /// IDispatch pointer. A null pVal is passed as a null interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        void set_NotificationHandlerObject([In()] [MarshalAs(UnmanagedType.BStr)] string HandlerID, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddImageJobObject([In()] [MarshalAs(UnmanagedType.IDispatch)] object ImageJob);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ConsolidateIncrementalsObject([In()] [MarshalAs(UnmanagedType.IDispatch)] object ConsolidateJob);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteLicenseEx([In()] [MarshalAs(UnmanagedType.BStr)] string bsFeatureName, [In()] [MarshalAs(UnmanagedType.BStr)] string bsVersion);
        
        /// <summary>
        /// keyValueType is a plain int passed unchanged. The three BSTRs give the key path, name
        /// and value as text.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ModifyRestrictedRegistryKey([In()] [MarshalAs(UnmanagedType.BStr)] string keyPath, [In()] [MarshalAs(UnmanagedType.BStr)] string keyName, [In()] [MarshalAs(UnmanagedType.BStr)] string keyValue, [In()] int keyValueType);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateImageStatus();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RestoreMultipleImagesObject([MarshalAs(UnmanagedType.Struct)] object vRestoreJobs);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadAppData([In()] [MarshalAs(UnmanagedType.BStr)] string bsSection, [In()] [MarshalAs(UnmanagedType.BStr)] string bsKey);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void WriteAppData([In()] [MarshalAs(UnmanagedType.BStr)] string bsSection, [In()] [MarshalAs(UnmanagedType.BStr)] string bsKey, [In()] [MarshalAs(UnmanagedType.BStr)] string bsValue);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CancelJob([In()] [MarshalAs(UnmanagedType.BStr)] string bsJobID);
        
        /// <summary>
        /// A parameterized getter keyed by one bool. get_ffbHistoryEx further down adds an
        /// eIMAGE_FILTER argument ahead of the same flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [SpecialName()]
        object get_ffbHistory([In()] bool BackupHistory);
        
        /// <summary>
        /// Returns a signed 32-bit size in megabytes as its name states. The value comes straight
        /// from the server with no range check here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetVolumeSizeMBFromV2i([In()] [MarshalAs(UnmanagedType.BStr)] string bsP2vVolumeInfo);
        
        /// <summary>
        /// SetTrayOptions and GetTrayOptions form a set and get pair keyed by eTRAY_OPTIONS, but
        /// they are ordinary methods in consecutive slots rather than a property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetTrayOptions([In()] eTRAY_OPTIONS eOptions, [In()] bool newVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool GetTrayOptions([In()] eTRAY_OPTIONS eOptions);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetEncryptedESXServerKey([In()] [MarshalAs(UnmanagedType.BStr)] string bsESXLocation);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LoadSV2i([In()] [MarshalAs(UnmanagedType.BStr)] string bsSV2iLocation);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool ValidateExternalDevice([In()] [MarshalAs(UnmanagedType.BStr)] string bsDeviceID, [In()] [MarshalAs(UnmanagedType.BStr)] string bsGuid, [In()] [MarshalAs(UnmanagedType.BStr)] string bsJobID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSV2iFilePath();
     
        /// <summary>
        /// All three paths cross as BSTRs, and the method returns nothing, so failure is seen only
        /// as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MoveFileBackup([In()] [MarshalAs(UnmanagedType.BStr)] string bImgJobID, [In()] [MarshalAs(UnmanagedType.BStr)] string bSrcPath, [In()] [MarshalAs(UnmanagedType.BStr)] string bDestPath);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [SpecialName()]
        object get_VolumeImages([In()] [MarshalAs(UnmanagedType.BStr)] string sVolumeLetter);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetNetworkPath([In()] [MarshalAs(UnmanagedType.BStr)] string sFolder, [In()] [MarshalAs(UnmanagedType.BStr)] string sUserName, [In()] bool bEncryptedPassword, [In()] [MarshalAs(UnmanagedType.BStr)] string sPassword);
        
        /// <summary>
        /// Returns an alert-policy level and fills two VARIANT out parameters. The two objects are
        /// assigned only when the call succeeds, and they must be cast by the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        eALERTPOLICY_LEVEL get_ComputerPolicyLevel([In()] bool IncludeFFB, [MarshalAs(UnmanagedType.Struct)] out object Volumes, [MarshalAs(UnmanagedType.Struct)] out object Policies);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        eALERTPOLICY_LEVEL get_ComputerPolicyLevelObject([In()] bool IncludeFFB, [MarshalAs(UnmanagedType.Struct)] out object Volumes, [MarshalAs(UnmanagedType.Struct)] out object Policies);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        eALERTPOLICY_LEVEL get_VolumePolicyLevel([In()] [MarshalAs(UnmanagedType.BStr)] string VolumeID, [MarshalAs(UnmanagedType.BStr)] out string PolicyList);
        
        /// <summary>
        /// The out parameter arrives as an IPolicyList interface pointer wrapped for managed use,
        /// unlike get_VolumePolicyLevel above, which returns the list as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        eALERTPOLICY_LEVEL get_VolumePolicyLevelObject([In()] [MarshalAs(UnmanagedType.BStr)] string VolumeID, [MarshalAs(UnmanagedType.Interface)] out IPolicyList PolicyList);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [SpecialName()]
        string get_VolumePolicy([In()] [MarshalAs(UnmanagedType.BStr)] string VolumeID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsBackupLocation([In()] [MarshalAs(UnmanagedType.BStr)] string VolumeID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        eALERTPOLICY_LEVEL get_FileFolderPolicyLevel([MarshalAs(UnmanagedType.BStr)] out string PolicyList);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        eALERTPOLICY_LEVEL get_FileFolderPolicyLevelObject([MarshalAs(UnmanagedType.Interface)] out IPolicyList PolicyList);
        
        /// <summary>
        /// Takes two BSTRs and returns a BSTR as a parameterized getter. It has the same argument
        /// shape as ValidateLocation, which returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [SpecialName()]
        string get_ImageForFile([In()] [MarshalAs(UnmanagedType.BStr)] string ImageLocation, [In()] [MarshalAs(UnmanagedType.BStr)] string LocationConstraints);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UserLogon();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UserLogoff();
        
        /// <summary>
        /// nImageFilter passes as its integer value, and the flag passes as a VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [SpecialName()]
        object get_ffbHistoryEx([In()] eIMAGE_FILTER nImageFilter, [In()] bool BackupHistory);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetPolicyCheckLevel([In()] [MarshalAs(UnmanagedType.BStr)] string VolumeID, [In()] ePOLICYLIST_TYPE CheckLevel, [In()] [MarshalAs(UnmanagedType.BStr)] string CustomPolicy);
        
        /// <summary>
        /// Same as SetPolicyCheckLevel except the custom policy is given as an IPolicyList
        /// interface rather than a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetPolicyCheckLevelObject([In()] [MarshalAs(UnmanagedType.BStr)] string VolumeID, [In()] ePOLICYLIST_TYPE CheckLevel, [In()] [MarshalAs(UnmanagedType.Interface)] IPolicyList newVal);
        
        /// <summary>
        /// Returns an IPolicyList wrapped in a runtime callable wrapper. A null native pointer
        /// comes back as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [SpecialName()]
        IPolicyList get_VolumePolicyObject([In()] [MarshalAs(UnmanagedType.BStr)] string VolumeID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveImageSet([In()] [MarshalAs(UnmanagedType.BStr)] string bsVolID, [In()] [MarshalAs(UnmanagedType.BStr)] string bsImageID);
        
        /// <summary>
        /// versionLimit is unsigned, so negative counts cannot be expressed, and zero is passed
        /// through as zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveExtraVersions([In()] [MarshalAs(UnmanagedType.BStr)] string ImageJob, [In()] uint versionLimit);

        /// <summary>
        /// The uint record number is the only input. The VARIANT result is unpacked into a managed
        /// object that the caller must cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [SpecialName()]
        object get_EventLogRecords([In()] uint RecordNumber);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void WaitForEventLogChanges();
        
        /// <summary>
        /// The event type goes across as its integer value, with no result returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void NotifyEvent(ePPI_NOTIFYEVENT_TYPE nEventType);
        
        /// <summary>
        /// The last declared slot. New members must be added only after it, so that every earlier
        /// slot keeps its position.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UnregisterForErrorNotification();
    }
}
