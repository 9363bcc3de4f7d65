/*
 * Declares the managed view of a native COM interface for working with volumes, image jobs,
 * licenses and notifications, so that .NET code can call the native object through its vtable.
 * Every member is a bodiless InternalCall, so the runtime turns each call into a vtable call on
 * the wrapped COM object. It converts strings to BSTRs, object parameters to VARIANTs or interface
 * pointers, and bool to VARIANT_BOOL. A failing HRESULT comes back as a thrown exception. Casting
 * a COM wrapper to this interface makes the runtime query the object for the GUID below, and the
 * cast throws InvalidCastException if the object lacks it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace VProSvc
{
    /// <summary>
    /// Slot order must match the native vtable because this is an IUnknown-based COM interface. The
    /// runtime does not take slots from IPPIManager: this interface's slots follow IUnknown's in
    /// the order its members are declared here, which is why the members it shares with
    /// IPPIManager are declared again. Inserting, removing or reordering any member, accessor
    /// included, shifts every later slot and makes calls land in the wrong native method.
    /// </summary>
    [ComImport]
    [Guid("85314205-758E-40F3-8FB9-EC08906DF322")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPPIManager2 : IPPIManager
    {
        /// <summary>
        /// Calls go through the vtable, so this DispId does not choose the native method; the
        /// getter's position does. The DispId matters only to late-bound callers or exported type
        /// libraries.
        /// </summary>
        [DispId(1610678272)]
        string Status
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// The result comes from the native method's final out parameter, and the marshaler turns
        /// the returned BSTR into a string and frees it. Like every call here, it returns only when
        /// the native method does.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string WaitForStatusChange();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void WaitForVolumeChanges();

        /// <summary>
        /// ID is copied into a temporary BSTR for the duration of the call, and a null string
        /// arrives as a null BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetVolume([MarshalAs(UnmanagedType.BStr)][In] string ID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void ForgetVolume([MarshalAs(UnmanagedType.BStr)][In] string ID);

        /// <summary>
        /// ImageType goes by value as its underlying integer, so the managed enum values must equal
        /// the native ones.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DoImageJob([MarshalAs(UnmanagedType.BStr)][In] string ImageJobID, eIMAGE_TYPE ImageType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddImageJob([MarshalAs(UnmanagedType.BStr)][In] string NewImageJob);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveImageJob([MarshalAs(UnmanagedType.BStr)][In] string ImageJobID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDestination([MarshalAs(UnmanagedType.BStr)][In] string ID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetImageJob([MarshalAs(UnmanagedType.BStr)][In] string ID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void RestoreImage([MarshalAs(UnmanagedType.BStr)][In] string RestoreJob);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDefaultImageLocation();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetDefaultImageLocation([MarshalAs(UnmanagedType.BStr)][In] string newVal);

        /// <summary>
        /// Property is a plain 32-bit int, while newVal is marshaled as a VARIANT whose type
        /// follows the managed value: an int arrives as VT_I4 and a string as VT_BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PutNotificationProperty([MarshalAs(UnmanagedType.BStr)][In] string Handler, [In] int Property, [MarshalAs(UnmanagedType.Struct)][In] object newVal);

        /// <summary>
        /// The returned VARIANT is converted to the matching managed type, for example VT_BSTR to
        /// string, so callers must cast the object they receive.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetNotificationProperty([MarshalAs(UnmanagedType.BStr)][In] string Handler, [In] int Property);

        /// <summary>
        /// bModifyBoot, like every bool in this interface, marshals by default as a two-byte
        /// VARIANT_BOOL, so true reaches native code as -1 and false as 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RebootToRestore([MarshalAs(UnmanagedType.BStr)][In] string UserName, [MarshalAs(UnmanagedType.BStr)][In] string Password, [MarshalAs(UnmanagedType.BStr)][In] string Filename, [In] bool bModifyBoot);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Cancel();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Refresh();

        /// <summary>
        /// The native 32-bit unsigned result is returned unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        uint GetAvailableDrives();

        [DispId(1610678291)]
        string About
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// TimeStamp is converted to an OLE Automation DATE, a double counting days and fractions
        /// of a day. The string parameters lack [In] but still travel in only, because by-value
        /// strings default to input.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Notify(ePQ_NOTIFY_TYPE Type, ePQ_NOTIFY_PRIORITY Priority, uint Code, [MarshalAs(UnmanagedType.BStr)] string Description, [MarshalAs(UnmanagedType.BStr)] string Source, DateTime TimeStamp);

        /// <summary>
        /// Destinations is wrapped in a VARIANT, so a managed string array, for example, arrives as
        /// a SAFEARRAY of BSTRs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ValidateRestoreDestination([MarshalAs(UnmanagedType.BStr)][In] string RestoreJob, [MarshalAs(UnmanagedType.Struct)][In] object Destinations);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCommandFileFolder();

        /// <summary>
        /// The indexer appears in metadata as a property named Volumes with a bool parameter, so
        /// callers write manager[true] or manager[false]. Its getter takes one slot like any other
        /// method.
        /// </summary>
        [IndexerName("Volumes")]
        [DispId(1610678295)]
        object this[[In] bool BackupHistory]
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }

        /// <summary>
        /// The getter yields a VARIANT converted to a managed object; an array variant becomes a
        /// managed array that callers must cast.
        /// </summary>
        [DispId(1610678296)]
        object Destinations
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }

        [DispId(1610678297)]
        object CommandFiles
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }

        [DispId(1610678298)]
        object ImageLocations
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }

        [DispId(1610678299)]
        object ImageJobs
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        void DisableImageJob([MarshalAs(UnmanagedType.BStr)][In] string ImageJobID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void EnableImageJob([MarshalAs(UnmanagedType.BStr)][In] string ImageJobID);

        [DispId(1610678302)]
        object Disks
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }

        /// <summary>
        /// CopyJob has no [In] attribute, but a by-value string is still passed in only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CopyVolume([MarshalAs(UnmanagedType.BStr)] string CopyJob);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void WaitForJobChanges();

        [DispId(1610678305)]
        string Abilities
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        void ValidateLocation([MarshalAs(UnmanagedType.BStr)][In] string ImageLocation, [MarshalAs(UnmanagedType.BStr)][In] string LocationConstraints);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Resume();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void InstallLicense([MarshalAs(UnmanagedType.BStr)] string bsLicenseData);

        [DispId(1610678309)]
        string License
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        void ValidateCopyDestination([MarshalAs(UnmanagedType.BStr)][In] string VolumeID, [MarshalAs(UnmanagedType.Struct)][In] object Destinations);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void CleanImageHistory();

        /// <summary>
        /// C# gives a type only one indexer name, so this parameterized property is declared as a
        /// plain get_ and set_ method pair. Their order here fixes their two slots.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_NotificationHandler([MarshalAs(UnmanagedType.BStr)] string HandlerID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_NotificationHandler([MarshalAs(UnmanagedType.BStr)] string HandlerID, [MarshalAs(UnmanagedType.BStr)][In] string pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void ConsolidateIncrementals([MarshalAs(UnmanagedType.BStr)][In] string ConsolidateJob);

        /// <summary>
        /// The getter and setter occupy two consecutive slots, in the order they are written.
        /// </summary>
        [DispId(1610678315)]
        uint Throttle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // The incoming uint is passed as is, and [param: In] marks it input only.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(1610678317)]
        uint DefaultThrottle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        void RegisterForErrorNotification();

        [DispId(1610678320)]
        object VolumeContainer
        {
            // FHidden only hides this accessor in an exported type library and changes neither its
            // slot nor how it is called. The IDispatch pointer comes back wrapped as a COM object.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(1610678321)]
        object ImageJobContainer
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(1610678322)]
        object VolumesEnum
        {
            // Returns a bare IUnknown wrapped as object. A caller must cast it to a concrete COM
            // interface, which issues QueryInterface, before calling anything on it.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
        }

        [DispId(1610678323)]
        object ImageJobsEnum
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
        }

        [DispId(1610678324)]
        object DisksEnum
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string WaitForJobCompletedChange();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void DisableGoBack();

        [DispId(1610678327)]
        object AbilitiesObject
        {
            // The IDispatch result can be used late-bound, for example through dynamic, since no
            // typed interface is given here.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(1610678328)]
        object LicenseObject
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(1610678329)]
        bool IsThrottleAvailable
        {
            // The VARIANT_BOOL result becomes false for 0 and true for any nonzero value.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(1610678330)]
        object AboutObject
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(1610678331)]
        object SupportedEventMonitors
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        void CheckAccessLevel([In] bool StatusOnly);

        [DispId(1610678333)]
        object DefaultImageLocationObject
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Written as a method for the same reason as get_NotificationHandler; HandlerID goes in as
        /// a BSTR and an IDispatch wrapper comes back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_NotificationHandlerObject([MarshalAs(UnmanagedType.BStr)] string HandlerID);

        /// <summary>
        /// Both feature arguments are copied into temporary BSTRs, and the returned BSTR is freed
        /// after conversion to a string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_LicenseEx([MarshalAs(UnmanagedType.BStr)][In] string featureName, [MarshalAs(UnmanagedType.BStr)][In] string featureVersion);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_LicenseObjectEx([MarshalAs(UnmanagedType.BStr)][In] string featureName, [MarshalAs(UnmanagedType.BStr)][In] string featureVersion);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Features([In] bool bIncludeProduct);

        /// <summary>
        /// Three BSTRs go in, and the VARIANT_BOOL result converts so that 0 gives false and any
        /// nonzero value gives true.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool LicenseFileIsValid([MarshalAs(UnmanagedType.BStr)][In] string bsFeatureName, [MarshalAs(UnmanagedType.BStr)][In] string bsVersion, [MarshalAs(UnmanagedType.BStr)][In] string bsLicenseData);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void InstallLicenseEx([MarshalAs(UnmanagedType.BStr)][In] string bsFeatureName, [MarshalAs(UnmanagedType.BStr)][In] string bsVersion, [MarshalAs(UnmanagedType.BStr)][In] string bsLicenseData);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void RefreshLicenseData();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveImage([MarshalAs(UnmanagedType.BStr)][In] string bsVolID, [MarshalAs(UnmanagedType.BStr)][In] string bsImageID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool CheckBestPracticeCompliance([MarshalAs(UnmanagedType.BStr)][In] string bsBackupDrive);

        /// <summary>
        /// vRestoreJobs is marshaled as a single VARIANT, so a collection of jobs must be an array
        /// or another value that converts to one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RestoreMultipleImages([MarshalAs(UnmanagedType.Struct)][In] object vRestoreJobs);

        /// <summary>
        /// SearchRecursive crosses as VARIANT_BOOL, and the VARIANT result is converted back to a
        /// managed object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_RestorePoints([MarshalAs(UnmanagedType.BStr)][In] string BackupLocation, [In] bool SearchRecursive);

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsBestPracticeCheckSupported();

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsSNMPTrapEnabled();

        /// <summary>
        /// Takes jobs as one VARIANT and returns another, so both the argument and the result need
        /// casts on the managed side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object MoveAllRecoveryPoints([MarshalAs(UnmanagedType.Struct)][In] object vJobs, [In] bool bCleanHistory);

        /// <summary>
        /// The native method fills all three out values. The marshaler converts the two returned
        /// BSTRs to strings and frees them, while pVal arrives as a plain uint.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CopyProgressFileStatus([In] bool bCopyCancel, out uint pVal, [MarshalAs(UnmanagedType.BStr)] out string pCurrrentCopyFileName, [MarshalAs(UnmanagedType.BStr)] out string psCopyDestFileName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetJobsNotInBestBackup();

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsStorageThresholdExceeded();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void ChangeImageHistory([MarshalAs(UnmanagedType.BStr)][In] string bsOldPath, [MarshalAs(UnmanagedType.BStr)][In] string bsNewPath);

        /// <summary>
        /// The 64-bit value is passed through untouched, with none of the DATE conversion that
        /// Notify applies to its TimeStamp.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsEventLogDisplayRequired([In] long i64DateTime);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void DisableVolumeTrackingForJob([MarshalAs(UnmanagedType.BStr)][In] string ImageJobID);

        /// <summary>
        /// vIJobsNotInBBP is a VARIANT and has the same shape that GetJobsNotInBestBackup returns,
        /// so that result can be passed straight back in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool CheckBackupSize([MarshalAs(UnmanagedType.Struct)][In] object vIJobsNotInBBP, [MarshalAs(UnmanagedType.BStr)][In] string bsBackupDrive);

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsSolvarelDrive([MarshalAs(UnmanagedType.BStr)][In] string btrDrive);

        /// <summary>
        /// The native return value is read as the enum's underlying integer, and a value with no
        /// named member still converts without error.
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
        bool IsImageJobLocked([MarshalAs(UnmanagedType.BStr)][In] string ImageJobID);

        /// <summary>
        /// bPasswordEncrypted travels as a VARIANT_BOOL beside three BSTRs. Only the flag is
        /// passed, and nothing here changes sPassword itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_CommandFilesEx([MarshalAs(UnmanagedType.BStr)][In] string sFolder, [MarshalAs(UnmanagedType.BStr)][In] string sUserName, [MarshalAs(UnmanagedType.BStr)][In] string sPassword, [In] bool bPasswordEncrypted);

        /// <summary>
        /// The result is a full 64-bit unsigned value, so values above the uint range come back
        /// intact.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        ulong ImageFileSize([MarshalAs(UnmanagedType.BStr)][In] string sVolID, [MarshalAs(UnmanagedType.BStr)][In] string sImageID);

        /// <summary>
        /// bsDriveID is sent as a BSTR, and the returned BSTR is converted to a string and then
        /// freed by the marshaler.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDeviceDescription([MarshalAs(UnmanagedType.BStr)][In] string bsDriveID);
    }
}
