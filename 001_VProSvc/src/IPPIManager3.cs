/*
 * Declares how managed code calls one COM interface of the manager object: a caller casts the
 * object to IPPIManager3 and each call goes straight through the interface's vtable. No member has
 * a body. The runtime turns each call into a COM call, passing strings as BSTRs and object values
 * as VARIANTs, or as IDispatch or IUnknown pointers where marked, and it turns a failing HRESULT
 * into an exception. Each property accessor takes its own slot, and the DispIds count slots the
 * same way, so a member's DispId also gives its position.
 */
namespace VProSvc {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The third generation of the service's manager interface. Like IPPIManager2 over
    /// IPPIManager, it repeats the members of the interface it extends and adds its own
    /// (PrependUniqueFileName, ComputerName, TrayVisibility, FilterMessages, NetworkThrottle and
    /// ActualNetworkKBytesPerSec); IPPIManager4 builds on it the same way. Members are declared in
    /// vtable order, so none may be reordered, inserted or removed. No file holds this interface's
    /// IID, so the Guid below is a new one, not the service's.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [Guid("23A37CFE-4CDE-4856-AC93-087C20762D38")]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPPIManager3 : IPPIManager2 {
        
        /// <summary>
        /// Status's getter is the first slot after IUnknown's three. Its DispId is the base of this
        /// block's count: every later DispId in the block is this number plus the count of slots
        /// before that member.
        /// </summary>
        [DispId(1610678272)]
        string Status {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Nothing in the declaration sets a timeout, so the calling thread stays in this call
        /// until the service's method returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string WaitForStatusChange();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void WaitForVolumeChanges();
        
        /// <summary>
        /// ID is marked [In], so the marshaller copies nothing back into it. The result BSTR comes
        /// back as a new managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetVolume([In()] [MarshalAs(UnmanagedType.BStr)] string ID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ForgetVolume([In()] [MarshalAs(UnmanagedType.BStr)] string ID);
        
        /// <summary>
        /// ImageType crosses as the enum's underlying integer, so the service receives whatever
        /// number the caller passes, whether or not it is a named member.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DoImageJob([In()] [MarshalAs(UnmanagedType.BStr)] string ImageJobID, eIMAGE_TYPE ImageType);
        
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
        /// newVal is packed into a VARIANT whose type follows the object's runtime type, e.g. a
        /// boxed int becomes VT_I4 and a string becomes VT_BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PutNotificationProperty([In()] [MarshalAs(UnmanagedType.BStr)] string Handler, [In()] int Property, [In()] [MarshalAs(UnmanagedType.Struct)] object newVal);
        
        /// <summary>
        /// The returned VARIANT is unpacked into an object of the matching managed type, so the
        /// caller casts the result, e.g. to int for a VT_I4.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetNotificationProperty([In()] [MarshalAs(UnmanagedType.BStr)] string Handler, [In()] int Property);
        
        /// <summary>
        /// All four inputs are [In] and nothing is returned, so any outcome other than success
        /// reaches the caller only as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RebootToRestore([In()] [MarshalAs(UnmanagedType.BStr)] string UserName, [In()] [MarshalAs(UnmanagedType.BStr)] string Password, [In()] [MarshalAs(UnmanagedType.BStr)] string Filename, [In()] bool bModifyBoot);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Cancel();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Refresh();
        
        /// <summary>
        /// The result is a plain 32-bit unsigned return value, not wrapped in a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        uint GetAvailableDrives();
        
        /// <summary>
        /// DispId 1610678291 is 19 above Status's because 19 slots come before it: the Status
        /// getter and the eighteen methods from WaitForStatusChange through GetAvailableDrives.
        /// </summary>
        [DispId(1610678291)]
        string About {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// TimeStamp is marshalled by default as an OLE Automation DATE, and the two enum arguments
        /// cross as their integer values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Notify(ePQ_NOTIFY_TYPE Type, ePQ_NOTIFY_PRIORITY Priority, uint Code, [MarshalAs(UnmanagedType.BStr)] string Description, [MarshalAs(UnmanagedType.BStr)] string Source, System.DateTime TimeStamp);
        
        /// <summary>
        /// Destinations travels as a VARIANT, so a managed array passed here reaches the service as
        /// a SAFEARRAY inside it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ValidateRestoreDestination([In()] [MarshalAs(UnmanagedType.BStr)] string RestoreJob, [In()] [MarshalAs(UnmanagedType.Struct)] object Destinations);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCommandFileFolder();
        
        /// <summary>
        /// Because of IndexerName, the getter is named get_Volumes, so COM sees a property Volumes
        /// with the parameter BackupHistory. C# callers write manager[true] or manager[false].
        /// </summary>
        [DispId(1610678295)]
        [IndexerName("Volumes")]
        object this[[In()] bool BackupHistory] {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }
        
        /// <summary>
        /// Destinations, CommandFiles, ImageLocations and ImageJobs are read-only and take one slot
        /// each, so their DispIds run 24 to 27 above Status's.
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
        
        /// <summary>
        /// DisableImageJob and EnableImageJob take slots 28 and 29, which puts Disks at 30
        /// (1610678302).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DisableImageJob([In()] [MarshalAs(UnmanagedType.BStr)] string ImageJobID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void EnableImageJob([In()] [MarshalAs(UnmanagedType.BStr)] string ImageJobID);
        
        [DispId(1610678302)]
        object Disks {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }
        
        /// <summary>
        /// CopyJob has no [In], but a by-value string is marshalled in only, so the effect is the
        /// same as for the [In] parameters around it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CopyVolume([MarshalAs(UnmanagedType.BStr)] string CopyJob);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void WaitForJobChanges();
        
        /// <summary>
        /// Abilities sits at slot 33, after CopyVolume (31) and WaitForJobChanges (32).
        /// </summary>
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
        
        /// <summary>
        /// License is at slot 37, after ValidateLocation, Resume and InstallLicense.
        /// </summary>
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
        /// C# can declare a property with arguments only as an indexer, so the parameterized
        /// property NotificationHandler appears as this SpecialName getter and the setter below. C#
        /// callers call them as methods. They take slots 40 and 41.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [SpecialName()]
        string get_NotificationHandler([MarshalAs(UnmanagedType.BStr)] string HandlerID);
        
        /// <summary>
        /// The index argument comes first and the new value last, which is the order a COM property
        /// put expects.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        void set_NotificationHandler([MarshalAs(UnmanagedType.BStr)] string HandlerID, [In()] [MarshalAs(UnmanagedType.BStr)] string pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ConsolidateIncrementals([In()] [MarshalAs(UnmanagedType.BStr)] string ConsolidateJob);
        
        /// <summary>
        /// The getter and setter take slots 43 and 44 under one DispId, so the next property,
        /// DefaultThrottle, is two higher at 1610678317.
        /// </summary>
        [DispId(1610678315)]
        uint Throttle {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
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
        
        /// <summary>
        /// This method takes nothing and returns nothing, so only an exception shows that it
        /// failed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RegisterForErrorNotification();
        
        /// <summary>
        /// The FHidden flag keeps this getter out of type-library browsers, but the getter can
        /// still be called. The result arrives as an IDispatch wrapped in an object.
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
        /// The result is a bare IUnknown. The caller gets a runtime-callable wrapper and must cast
        /// it to an interface the object implements before using it.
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
        
        /// <summary>
        /// This call returns a BSTR, unlike WaitForVolumeChanges and WaitForJobChanges, which
        /// return nothing.
        /// </summary>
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
        
        /// <summary>
        /// A read-only bool with a single slot, 57 above Status's DispId.
        /// </summary>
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
        
        /// <summary>
        /// StatusOnly is the only input. Nothing is returned, so the outcome shows only as an
        /// exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CheckAccessLevel([In()] bool StatusOnly);
        
        [DispId(1610678333)]
        object DefaultImageLocationObject {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// A parameterized property with a getter only, so it has just this one method. At slot 62
        /// it is the last slot counted from Status.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [SpecialName()]
        object get_NotificationHandlerObject([MarshalAs(UnmanagedType.BStr)] string HandlerID);
        
        /// <summary>
        /// The DispIds restart here at 1610743808, which is 65536 above Status's, and count slots
        /// from zero again. For example, TrayVisibility's 1610743819 is 11 above this one.
        /// </summary>
        [DispId(1610743808)]
        bool PrependUniqueFileName {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// ComputerName is read-only and takes slot 2 of this block, after PrependUniqueFileName's
        /// getter and setter.
        /// </summary>
        [DispId(1610743810)]
        string ComputerName {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// A read-only parameterized property with two arguments, declared as a SpecialName method
        /// like get_NotificationHandler.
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
        /// Takes the same three BSTR inputs, in the same order, as InstallLicenseEx below, and
        /// returns a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool LicenseFileIsValid([In()] [MarshalAs(UnmanagedType.BStr)] string bsFeatureName, [In()] [MarshalAs(UnmanagedType.BStr)] string bsVersion, [In()] [MarshalAs(UnmanagedType.BStr)] string bsLicenseData);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InstallLicenseEx([In()] [MarshalAs(UnmanagedType.BStr)] string bsFeatureName, [In()] [MarshalAs(UnmanagedType.BStr)] string bsVersion, [In()] [MarshalAs(UnmanagedType.BStr)] string bsLicenseData);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RefreshLicenseData();
        
        /// <summary>
        /// The volume ID comes before the image ID, the same order as in ImageFileSize.
        /// </summary>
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
        
        /// <summary>
        /// FilterMessages takes slots 13 and 14 of this block, so its DispId is 1610743821.
        /// </summary>
        [DispId(1610743821)]
        uint FilterMessages {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Unlike RestoreImage, which takes one BSTR, this method takes its jobs as a VARIANT, so
        /// an array arrives as a SAFEARRAY.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RestoreMultipleImages([In()] [MarshalAs(UnmanagedType.Struct)] object vRestoreJobs);
        
        /// <summary>
        /// A read-only parameterized property whose two arguments are the location and a recursion
        /// flag; C# callers call it as a method.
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
        /// Both the job argument and the result are VARIANTs, so the caller casts the returned
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object MoveAllRecoveryPoints([In()] [MarshalAs(UnmanagedType.Struct)] object vJobs, [In()] bool bCleanHistory);
        
        /// <summary>
        /// The only method here that returns its results through out parameters. The service fills
        /// them, and after the call the marshaller copies the number and two BSTRs into the
        /// caller's variables.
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
        
        /// <summary>
        /// The old path is passed before the new one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ChangeImageHistory([In()] [MarshalAs(UnmanagedType.BStr)] string bsOldPath, [In()] [MarshalAs(UnmanagedType.BStr)] string bsNewPath);
        
        /// <summary>
        /// i64DateTime crosses as a plain 64-bit integer, with no DATE conversion, unlike the
        /// TimeStamp parameter of Notify.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsEventLogDisplayRequired([In()] long i64DateTime);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DisableVolumeTrackingForJob([In()] [MarshalAs(UnmanagedType.BStr)] string ImageJobID);
        
        /// <summary>
        /// The getter and setter take slots 26 and 27, so the read-only ActualNetworkKBytesPerSec
        /// that follows is at 28 (1610743836).
        /// </summary>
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
        
        /// <summary>
        /// Both the job list and the drive are inputs; the job list is a VARIANT, the same kind
        /// that GetJobsNotInBestBackup returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool CheckBackupSize([In()] [MarshalAs(UnmanagedType.Struct)] object vIJobsNotInBBP, [In()] [MarshalAs(UnmanagedType.BStr)] string bsBackupDrive);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsSolvarelDrive([In()] [MarshalAs(UnmanagedType.BStr)] string btrDrive);
        
        /// <summary>
        /// The enum comes back as its integer value cast to eSOLVAREL_INSTALL_STATE, so a number
        /// outside the named members still arrives unchanged.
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
        
        /// <summary>
        /// A read-only parameterized property with four arguments, called from C# as a method. The
        /// password goes as an ordinary BSTR beside the bPasswordEncrypted flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [SpecialName()]
        object get_CommandFilesEx([In()] [MarshalAs(UnmanagedType.BStr)] string sFolder, [In()] [MarshalAs(UnmanagedType.BStr)] string sUserName, [In()] [MarshalAs(UnmanagedType.BStr)] string sPassword, [In()] bool bPasswordEncrypted);
        
        /// <summary>
        /// A 64-bit unsigned return value, so sizes above uint's 4,294,967,295 come through intact.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        ulong ImageFileSize([In()] [MarshalAs(UnmanagedType.BStr)] string sVolID, [In()] [MarshalAs(UnmanagedType.BStr)] string sImageID);
        
        /// <summary>
        /// GetDeviceDescription holds the last slot; a member added to this interface would come
        /// after it and take the next DispId in this block's count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDeviceDescription([In()] [MarshalAs(UnmanagedType.BStr)] string bsDriveID);
    }
}
