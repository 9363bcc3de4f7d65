/*
 * Exposes a COM object to managed code. Constructing CaymanManagerClass makes the runtime create
 * the coclass named by the Guid and hold it behind a runtime callable wrapper. Every member
 * forwards to a slot on one of the object's interfaces and has no managed body. Arguments are
 * converted on the way: strings become BSTRs, Struct-marked objects become VARIANTs, bool becomes
 * VARIANT_BOOL and DateTime becomes an OLE Automation DATE. Members repeat as explicit
 * implementations for IPPIManager2, IPPIManager3 and IPPIManager4 because each COM interface has
 * its own vtable. The wrapper holds no state, ordering and validation belong to the object, and
 * failing HRESULTs become exceptions.
 */
namespace VProSvc
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport plus the Guid make this a creatable COM class: when the constructor runs, the
    /// runtime calls CoCreateInstance with that class ID, and it throws a COMException if the class
    /// is not registered. ClassInterfaceType.None means no class interface is generated, so COM
    /// callers see only the listed interfaces. ComSourceInterfaces names _IPPIManagerEvents as the
    /// outgoing interface in a null-separated string that ends with a double null. Handlers added
    /// through _IPPIManagerEvents_Event are hooked to that interface's connection point. The
    /// wrapper releases the object when it is collected, or earlier through
    /// Marshal.ReleaseComObject.
    /// </summary>
    [ComImport(), Guid("F3DC957F-00CA-4D2A-A9AD-03FA855AAE38"), TypeLibType(TypeLibTypeFlags.FCanCreate), ComSourceInterfaces("VProSvc._IPPIManagerEvents\0\0"), ClassInterface(ClassInterfaceType.None)]
    public class CaymanManagerClass : IPPIManager, CaymanManager, _IPPIManagerEvents_Event, IPPIManager2, IPPIManager3, IPPIManager4, IPPIController
    {

        /// <summary>
        /// The result arrives as a BSTR that the marshaler copies into a new managed string and
        /// then frees, so the caller owns no unmanaged memory afterwards. There is no timeout or
        /// cancellation parameter, so the calling thread stays inside this call for as long as the
        /// object takes to return. A null BSTR from the object arrives here as null, not as an
        /// empty string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string WaitForStatusChange();

        /// <summary>
        /// Nothing comes back. The only outcomes the caller can observe are a normal return or an
        /// exception built from a failing HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void WaitForVolumeChanges();

        /// <summary>
        /// Because of [In], ID is copied into a temporary BSTR for the call only and freed
        /// afterwards. A null ID reaches the object as a null BSTR rather than an empty one, and
        /// the object decides how to treat that.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetVolume([In, MarshalAs(UnmanagedType.BStr)] string ID);

        /// <summary>
        /// The identifier is the same kind of BSTR that GetVolume takes. The wrapper does no
        /// checking of its own, so an unknown ID is reported only if the object returns a failing
        /// HRESULT, which then surfaces as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ForgetVolume([In, MarshalAs(UnmanagedType.BStr)] string ID);

        /// <summary>
        /// ImageType crosses as its underlying integer. An integer cast to eIMAGE_TYPE that matches
        /// no declared member still passes unchanged, and only the object can reject it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void DoImageJob([In, MarshalAs(UnmanagedType.BStr)] string ImageJobID, eIMAGE_TYPE ImageType);

        /// <summary>
        /// The whole job goes across as one string. AddImageJobObject, further down, takes an
        /// IDispatch object in this parameter's place.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AddImageJob([In, MarshalAs(UnmanagedType.BStr)] string NewImageJob);

        /// <summary>
        /// The job is identified only by its ID string. The wrapper keeps no list of jobs, so
        /// removing the same ID twice, or one never added, is handled or rejected entirely by the
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RemoveImageJob([In, MarshalAs(UnmanagedType.BStr)] string ImageJobID);

        /// <summary>
        /// Each call marshals a fresh managed string from the returned BSTR. Two calls with the
        /// same ID therefore give separate string instances, even when their text is equal.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetDestination([In, MarshalAs(UnmanagedType.BStr)] string ID);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetImageJob([In, MarshalAs(UnmanagedType.BStr)] string ID);

        /// <summary>
        /// RestoreImageObject takes an IDispatch in place of this BSTR, and RestoreMultipleImages
        /// and RestoreMultipleImagesObject take a VARIANT. ValidateRestoreDestination pairs a
        /// RestoreJob string, under this same parameter name, with a VARIANT of destinations.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RestoreImage([In, MarshalAs(UnmanagedType.BStr)] string RestoreJob);

        /// <summary>
        /// Nothing is cached in the wrapper, so every call asks the object again. A value set
        /// through SetDefaultImageLocation is visible here only as far as the object keeps it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetDefaultImageLocation();

        /// <summary>
        /// This is the setter partner of GetDefaultImageLocation, written as a method with a newVal
        /// parameter. DefaultImageLocationObject, declared on the numbered interfaces, gives an
        /// IDispatch view in addition to this string form.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetDefaultImageLocation([In, MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// newVal is sent as a VARIANT built from its runtime type: an int such as 5 becomes VT_I4,
        /// a string becomes VT_BSTR, a bool becomes VT_BOOL and null becomes VT_EMPTY. Passing a
        /// different managed type therefore changes the VARIANT type the object receives. Property
        /// is a plain 32-bit integer with no enum to constrain it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void PutNotificationProperty([In, MarshalAs(UnmanagedType.BStr)] string Handler, [In] int Property, [In, MarshalAs(UnmanagedType.Struct)] object newVal);

        /// <summary>
        /// The VARIANT result is unpacked by its type tag. VT_I4 comes back as a boxed int, VT_BSTR
        /// as a string, VT_EMPTY as null and a SAFEARRAY as a managed array, so callers must cast
        /// according to what the object actually returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetNotificationProperty([In, MarshalAs(UnmanagedType.BStr)] string Handler, [In] int Property);

        /// <summary>
        /// UserName and Password cross as ordinary BSTRs and the wrapper does not transform them.
        /// bModifyBoot goes as a VARIANT_BOOL, with true sent as -1 and false as 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RebootToRestore([In, MarshalAs(UnmanagedType.BStr)] string UserName, [In, MarshalAs(UnmanagedType.BStr)] string Password, [In, MarshalAs(UnmanagedType.BStr)] string Filename, [In] bool bModifyBoot);

        /// <summary>
        /// Unlike CancelJob further down, this takes no job ID, so the object decides what the
        /// cancel applies to. Resume is the other control call here that takes no arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Cancel();

        /// <summary>
        /// Returns nothing and invalidates no managed data, because the wrapper caches no results.
        /// Strings and arrays read before this call stay as the caller's own copies.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Refresh();

        /// <summary>
        /// The unsigned 32-bit result arrives without conversion. Values above int.MaxValue stay
        /// correct as uint but would wrap negative if cast to int in an unchecked context.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern uint GetAvailableDrives();

        /// <summary>
        /// TimeStamp is converted to an OLE Automation DATE: a double whose whole part counts days
        /// and whose fraction is the time of day, so a noon timestamp carries .5. DateTime.Kind is
        /// not sent, so a local value and a UTC value with equal ticks arrive identical. Type and
        /// Priority cross as their enum integers, and Code as an unsigned 32-bit value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Notify(ePQ_NOTIFY_TYPE Type, ePQ_NOTIFY_PRIORITY Priority, uint Code, [MarshalAs(UnmanagedType.BStr)] string Description, [MarshalAs(UnmanagedType.BStr)] string Source, DateTime TimeStamp);

        /// <summary>
        /// Destinations may be any managed object and is packed into a VARIANT; for example, a
        /// string array becomes a SAFEARRAY of BSTR tagged VT_ARRAY or VT_BSTR. The method returns
        /// void, so a failed validation can reach the caller only as an exception from the object's
        /// HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ValidateRestoreDestination([In, MarshalAs(UnmanagedType.BStr)] string RestoreJob, [In, MarshalAs(UnmanagedType.Struct)] object Destinations);

        /// <summary>
        /// Read-only in this class, since no matching setter method is declared. The folder string
        /// is marshaled fresh on every call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetCommandFileFolder();

        /// <summary>
        /// Pairs with EnableImageJob below, and both take only the job ID. The wrapper does not
        /// track which jobs are disabled, so the object alone answers repeated or mismatched calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void DisableImageJob([In, MarshalAs(UnmanagedType.BStr)] string ImageJobID);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void EnableImageJob([In, MarshalAs(UnmanagedType.BStr)] string ImageJobID);

        /// <summary>
        /// CopyJob has no [In] attribute, unlike most string parameters here. A by-value string is
        /// still copied in only, so the caller's string is never changed by the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void CopyVolume([MarshalAs(UnmanagedType.BStr)] string CopyJob);

        /// <summary>
        /// Has the same shape as WaitForVolumeChanges: no arguments, no result. It gives the caller
        /// no way to bound the wait, so calling it on a thread that must stay responsive, such as a
        /// UI thread, holds that thread until the object returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void WaitForJobChanges();

        /// <summary>
        /// Both arguments are BSTRs, not VARIANTs, so the caller must encode LocationConstraints as
        /// text. get_ImageForFile, further down, takes two parameters with these same names and
        /// returns a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ValidateLocation([In, MarshalAs(UnmanagedType.BStr)] string ImageLocation, [In, MarshalAs(UnmanagedType.BStr)] string LocationConstraints);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Resume();

        /// <summary>
        /// Takes only the license data. InstallLicenseEx adds feature-name and version strings in
        /// front of it, and LicenseFileIsValid takes those same three strings and returns a
        /// VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void InstallLicense([MarshalAs(UnmanagedType.BStr)] string bsLicenseData);

        /// <summary>
        /// The first argument is a VolumeID, where ValidateRestoreDestination takes a RestoreJob.
        /// Destinations is marshaled the same way in both, as a VARIANT, and passing null sends
        /// VT_EMPTY.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ValidateCopyDestination([In, MarshalAs(UnmanagedType.BStr)] string VolumeID, [In, MarshalAs(UnmanagedType.Struct)] object Destinations);

        /// <summary>
        /// Takes no arguments and returns no result, so the object alone decides what history it
        /// touches. SaveImageHistory and CleanFileFolderHistory further down have the same shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void CleanImageHistory();

        /// <summary>
        /// SpecialName marks this as the getter of an indexed COM property keyed by HandlerID. C#
        /// cannot declare a named property that takes a parameter, so it appears as a plain method,
        /// with set_NotificationHandler as its setter partner.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_NotificationHandler([MarshalAs(UnmanagedType.BStr)] string HandlerID);

        /// <summary>
        /// HandlerID selects the entry and pVal carries the new string, in that order, following
        /// the COM rule that the assigned value comes last. HandlerID lacks [In], but as a by-value
        /// string it is still only copied in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        public virtual extern void set_NotificationHandler([MarshalAs(UnmanagedType.BStr)] string HandlerID, [In, MarshalAs(UnmanagedType.BStr)] string pVal);

        /// <summary>
        /// The job is passed as a BSTR. ConsolidateIncrementalsObject takes an IDispatch object in
        /// this argument's place.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ConsolidateIncrementals([In, MarshalAs(UnmanagedType.BStr)] string ConsolidateJob);

        /// <summary>
        /// UnregisterForErrorNotification, near the end of the class, is its counterpart. The
        /// wrapper keeps no registration count, so whether repeated or unbalanced calls matter
        /// depends on the object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RegisterForErrorNotification();

        /// <summary>
        /// Unlike WaitForJobChanges, this returns a string, which is copied into managed memory
        /// before control returns to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string WaitForJobCompletedChange();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void DisableGoBack();

        /// <summary>
        /// StatusOnly crosses as a VARIANT_BOOL. The method returns void, so a denied check can
        /// reach the caller only as an exception raised from the object's failing HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void CheckAccessLevel([In] bool StatusOnly);

        /// <summary>
        /// The handler comes back as an IDispatch pointer wrapped in its own runtime callable
        /// wrapper, which can be called late-bound or cast to a known interface. A null pointer
        /// arrives as null. The matching setter, set_NotificationHandlerObject, appears further
        /// down.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object get_NotificationHandlerObject([MarshalAs(UnmanagedType.BStr)] string HandlerID);

        /// <summary>
        /// The explicit IPPIManager2 implementations start here. They are reached only through an
        /// IPPIManager2 reference: the runtime queries the object for that interface and calls that
        /// interface's own vtable slot, even where the signature matches a public method above.
        /// Casting the wrapper to IPPIManager2 throws InvalidCastException if the object does not
        /// return that interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        extern string IPPIManager2.WaitForStatusChange();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager2.WaitForVolumeChanges();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        extern string IPPIManager2.GetVolume([In, MarshalAs(UnmanagedType.BStr)] string ID);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager2.ForgetVolume([In, MarshalAs(UnmanagedType.BStr)] string ID);

        /// <summary>
        /// When reached through IPPIManager2, the call uses this slot rather than the public
        /// DoImageJob, yet both act on the same COM object instance, so jobs started through either
        /// view are the object's concern alike.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager2.DoImageJob([In, MarshalAs(UnmanagedType.BStr)] string ImageJobID, eIMAGE_TYPE ImageType);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager2.AddImageJob([In, MarshalAs(UnmanagedType.BStr)] string NewImageJob);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager2.RemoveImageJob([In, MarshalAs(UnmanagedType.BStr)] string ImageJobID);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        extern string IPPIManager2.GetDestination([In, MarshalAs(UnmanagedType.BStr)] string ID);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        extern string IPPIManager2.GetImageJob([In, MarshalAs(UnmanagedType.BStr)] string ID);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager2.RestoreImage([In, MarshalAs(UnmanagedType.BStr)] string RestoreJob);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        extern string IPPIManager2.GetDefaultImageLocation();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager2.SetDefaultImageLocation([In, MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// The VARIANT packing of newVal is identical to the public version. Only the interface
        /// slot that receives the call differs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager2.PutNotificationProperty([In, MarshalAs(UnmanagedType.BStr)] string Handler, [In] int Property, [In, MarshalAs(UnmanagedType.Struct)] object newVal);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)]
        extern object IPPIManager2.GetNotificationProperty([In, MarshalAs(UnmanagedType.BStr)] string Handler, [In] int Property);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager2.RebootToRestore([In, MarshalAs(UnmanagedType.BStr)] string UserName, [In, MarshalAs(UnmanagedType.BStr)] string Password, [In, MarshalAs(UnmanagedType.BStr)] string Filename, [In] bool bModifyBoot);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager2.Cancel();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager2.Refresh();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern uint IPPIManager2.GetAvailableDrives();

        /// <summary>
        /// Converts TimeStamp to a DATE in the same way as the public Notify, independently for
        /// this interface's slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager2.Notify(ePQ_NOTIFY_TYPE Type, ePQ_NOTIFY_PRIORITY Priority, uint Code, [MarshalAs(UnmanagedType.BStr)] string Description, [MarshalAs(UnmanagedType.BStr)] string Source, DateTime TimeStamp);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager2.ValidateRestoreDestination([In, MarshalAs(UnmanagedType.BStr)] string RestoreJob, [In, MarshalAs(UnmanagedType.Struct)] object Destinations);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        extern string IPPIManager2.GetCommandFileFolder();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager2.DisableImageJob([In, MarshalAs(UnmanagedType.BStr)] string ImageJobID);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager2.EnableImageJob([In, MarshalAs(UnmanagedType.BStr)] string ImageJobID);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager2.CopyVolume([MarshalAs(UnmanagedType.BStr)] string CopyJob);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager2.WaitForJobChanges();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager2.ValidateLocation([In, MarshalAs(UnmanagedType.BStr)] string ImageLocation, [In, MarshalAs(UnmanagedType.BStr)] string LocationConstraints);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager2.Resume();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager2.InstallLicense([MarshalAs(UnmanagedType.BStr)] string bsLicenseData);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager2.ValidateCopyDestination([In, MarshalAs(UnmanagedType.BStr)] string VolumeID, [In, MarshalAs(UnmanagedType.Struct)] object Destinations);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager2.CleanImageHistory();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager2.ConsolidateIncrementals([In, MarshalAs(UnmanagedType.BStr)] string ConsolidateJob);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager2.RegisterForErrorNotification();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        extern string IPPIManager2.WaitForJobCompletedChange();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager2.DisableGoBack();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager2.CheckAccessLevel([In] bool StatusOnly);

        /// <summary>
        /// This read-only property is declared in this class only as explicit implementations. Code
        /// holding a CaymanManagerClass reference must cast to IPPIManager2, IPPIManager3 or
        /// IPPIManager4 to read it, and each read makes a new call that returns a new string.
        /// </summary>
        extern string IPPIManager2.Status { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// Returns a BSTR. AboutObject, further down in this block, returns an IDispatch form
        /// instead.
        /// </summary>
        extern string IPPIManager2.About { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// A COM property that takes a parameter, surfaced as a C# indexer, so it is read as
        /// ((IPPIManager2)manager)[true] or [false]. The VARIANT result is unpacked by type tag; a
        /// SAFEARRAY, for example, becomes a managed array.
        /// </summary>
        extern object IPPIManager2.this[[In] bool BackupHistory] { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        /// <summary>
        /// Destinations, CommandFiles, ImageLocations, ImageJobs and Disks all return VARIANTs. The
        /// managed type of each result depends on what the object puts in the VARIANT, so callers
        /// should test the type before casting.
        /// </summary>
        extern object IPPIManager2.Destinations { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        extern object IPPIManager2.CommandFiles { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        extern object IPPIManager2.ImageLocations { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        extern object IPPIManager2.ImageJobs { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        extern object IPPIManager2.Disks { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        /// <summary>
        /// Returns the BSTR form. AbilitiesObject, further down, gives an IDispatch form through
        /// the same interface.
        /// </summary>
        extern string IPPIManager2.Abilities { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// Takes no arguments. The public get_LicenseEx and get_LicenseObjectEx take featureName
        /// and featureVersion strings and return a BSTR and an IDispatch respectively.
        /// </summary>
        extern string IPPIManager2.License { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// A read-write unsigned 32-bit property whose setter value is marked [In]. A value such as
        /// 4000000000, above int.MaxValue, reaches the object intact without the sign wrap an int
        /// would cause.
        /// </summary>
        extern uint IPPIManager2.Throttle { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        /// <summary>
        /// Uses a separate pair of slots from Throttle. Neither value is stored in the wrapper, so
        /// any link between the two lives only in the object.
        /// </summary>
        extern uint IPPIManager2.DefaultThrottle { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        /// <summary>
        /// TypeLibFuncFlags.FHidden marks this accessor as hidden in the type library, so object
        /// browsers and late-bound tools normally leave it out, although it can still be called.
        /// ImageJobContainer below carries the same flag.
        /// </summary>
        extern object IPPIManager2.VolumeContainer { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(TypeLibFuncFlags.FHidden)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        extern object IPPIManager2.ImageJobContainer { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(TypeLibFuncFlags.FHidden)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// Returned as a bare IUnknown, not IDispatch, so the result is a wrapper with no known
        /// interface until the caller casts it to a specific one. ImageJobsEnum and DisksEnum share
        /// this shape and the hidden flag.
        /// </summary>
        extern object IPPIManager2.VolumesEnum { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(TypeLibFuncFlags.FHidden)] [return: MarshalAs(UnmanagedType.IUnknown)] get; }
        extern object IPPIManager2.ImageJobsEnum { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(TypeLibFuncFlags.FHidden)] [return: MarshalAs(UnmanagedType.IUnknown)] get; }
        extern object IPPIManager2.DisksEnum { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(TypeLibFuncFlags.FHidden)] [return: MarshalAs(UnmanagedType.IUnknown)] get; }
        extern object IPPIManager2.AbilitiesObject { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        extern object IPPIManager2.LicenseObject { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// A read-only VARIANT_BOOL. Any non-zero value from the object becomes true and 0 becomes
        /// false.
        /// </summary>
        extern bool IPPIManager2.IsThrottleAvailable { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        extern object IPPIManager2.AboutObject { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// Returns a VARIANT whose managed type follows its tag; when it holds a SAFEARRAY, the
        /// caller gets a fresh managed array each time it reads the property.
        /// </summary>
        extern object IPPIManager2.SupportedEventMonitors { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        /// <summary>
        /// An IDispatch view alongside the BSTR from GetDefaultImageLocation. Writing still goes
        /// through SetDefaultImageLocation with a string.
        /// </summary>
        extern object IPPIManager2.DefaultImageLocationObject { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// A public getter of an indexed property keyed by two strings, so it needs no cast, unlike
        /// the License property declared only on the numbered interfaces.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_LicenseEx([In, MarshalAs(UnmanagedType.BStr)] string featureName, [In, MarshalAs(UnmanagedType.BStr)] string featureVersion);

        /// <summary>
        /// Takes the same featureName and featureVersion pair as get_LicenseEx, but wraps the
        /// returned IDispatch pointer instead of copying a string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object get_LicenseObjectEx([In, MarshalAs(UnmanagedType.BStr)] string featureName, [In, MarshalAs(UnmanagedType.BStr)] string featureVersion);

        /// <summary>
        /// bIncludeProduct crosses as a VARIANT_BOOL, and the VARIANT result is unpacked by type
        /// tag. Nothing is cached, so consecutive reads may differ if the object's data changes
        /// between them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName] [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Features([In] bool bIncludeProduct);

        /// <summary>
        /// Reports validity through a VARIANT_BOOL return. A false result is a normal return, while
        /// failing HRESULTs still throw, so callers must handle both outcomes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool LicenseFileIsValid([In, MarshalAs(UnmanagedType.BStr)] string bsFeatureName, [In, MarshalAs(UnmanagedType.BStr)] string bsVersion, [In, MarshalAs(UnmanagedType.BStr)] string bsLicenseData);

        /// <summary>
        /// The three strings go in the same order as for LicenseFileIsValid: feature name, version,
        /// then license data. Swapping them compiles, because all three are strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void InstallLicenseEx([In, MarshalAs(UnmanagedType.BStr)] string bsFeatureName, [In, MarshalAs(UnmanagedType.BStr)] string bsVersion, [In, MarshalAs(UnmanagedType.BStr)] string bsLicenseData);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RefreshLicenseData();

        /// <summary>
        /// Identifies one image by a volume ID and an image ID, in that order. RemoveImageSet near
        /// the end takes the same two strings in the same order, and ImageFileSize takes a matching
        /// pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RemoveImage([In, MarshalAs(UnmanagedType.BStr)] string bsVolID, [In, MarshalAs(UnmanagedType.BStr)] string bsImageID);

        /// <summary>
        /// IsBestPracticeCheckSupported is the argument-less query that goes with this check. The
        /// wrapper never calls it first, so calling this on an object without support is left to
        /// the object to answer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool CheckBestPracticeCompliance([In, MarshalAs(UnmanagedType.BStr)] string bsBackupDrive);

        /// <summary>
        /// vRestoreJobs is packed as a VARIANT, so an array of job strings becomes a SAFEARRAY.
        /// RestoreMultipleImagesObject near the end has the same parameter type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RestoreMultipleImages([In, MarshalAs(UnmanagedType.Struct)] object vRestoreJobs);

        /// <summary>
        /// BackupLocation crosses as a BSTR and SearchRecursive as a VARIANT_BOOL. The results come
        /// back in one VARIANT, typically a managed array when it holds a SAFEARRAY.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName] [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_RestorePoints([In, MarshalAs(UnmanagedType.BStr)] string BackupLocation, [In] bool SearchRecursive);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool IsBestPracticeCheckSupported();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool IsSNMPTrapEnabled();

        /// <summary>
        /// Both a VARIANT argument and a VARIANT result cross here. bCleanHistory is an independent
        /// VARIANT_BOOL, and the wrapper applies no link between it and the separate
        /// CleanImageHistory call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object MoveAllRecoveryPoints([In, MarshalAs(UnmanagedType.Struct)] object vJobs, [In] bool bCleanHistory);

        /// <summary>
        /// Three results come back through out parameters instead of a return value: pVal as a
        /// uint, plus two BSTRs that the marshaler copies into managed strings and frees. The
        /// caller's earlier values in those variables are discarded, and bCopyCancel is the only
        /// input.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void CopyProgressFileStatus([In] bool bCopyCancel, out uint pVal, [MarshalAs(UnmanagedType.BStr)] out string pCurrrentCopyFileName, [MarshalAs(UnmanagedType.BStr)] out string psCopyDestFileName);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetJobsNotInBestBackup();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool IsStorageThresholdExceeded();

        /// <summary>
        /// The old path comes first and the new path second. Both are strings, so a swapped pair
        /// still compiles and only the object can notice.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ChangeImageHistory([In, MarshalAs(UnmanagedType.BStr)] string bsOldPath, [In, MarshalAs(UnmanagedType.BStr)] string bsNewPath);

        /// <summary>
        /// i64DateTime is sent as a raw signed 64-bit integer. Unlike Notify's DateTime it gets no
        /// DATE conversion, so the caller must produce whatever encoding the object reads.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool IsEventLogDisplayRequired([In] long i64DateTime);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void DisableVolumeTrackingForJob([In, MarshalAs(UnmanagedType.BStr)] string ImageJobID);

        /// <summary>
        /// vIJobsNotInBBP is sent as a VARIANT and bsBackupDrive as a BSTR. The answer is a
        /// VARIANT_BOOL, so any non-zero value from the object reads as true.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool CheckBackupSize([In, MarshalAs(UnmanagedType.Struct)] object vIJobsNotInBBP, [In, MarshalAs(UnmanagedType.BStr)] string bsBackupDrive);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool IsSolvarelDrive([In, MarshalAs(UnmanagedType.BStr)] string btrDrive);

        /// <summary>
        /// The enum is built directly from the integer the object returns, so a number that matches
        /// no declared member still arrives, as that numeric value cast to the enum.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern eSOLVAREL_INSTALL_STATE IsSolvarelOneTouchInstalled();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool IsSolvarelOneTouchAssociated();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool IsOneTouchDisassociated();

        /// <summary>
        /// Reports its outcome as a bool return. An exception thrown here means the HRESULT failed,
        /// which is separate from a false result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool AssociateSolvarelOneTouch();

        /// <summary>
        /// The job is identified by ID string only. The answer reflects the object's view at the
        /// moment of the call, because nothing is cached here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool IsImageJobLocked([In, MarshalAs(UnmanagedType.BStr)] string ImageJobID);

        /// <summary>
        /// sPassword crosses unchanged as a BSTR. bPasswordEncrypted is a separate VARIANT_BOOL
        /// that travels with it, and the wrapper neither encrypts nor decrypts, so the flag must
        /// describe the string as passed. GetNetworkPath takes the same kind of pair with the bool
        /// placed before the password.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName] [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_CommandFilesEx([In, MarshalAs(UnmanagedType.BStr)] string sFolder, [In, MarshalAs(UnmanagedType.BStr)] string sUserName, [In, MarshalAs(UnmanagedType.BStr)] string sPassword, [In] bool bPasswordEncrypted);

        /// <summary>
        /// Returns an unsigned 64-bit value that can exceed 4294967295, where a uint would stop.
        /// Casting it to long in an unchecked context turns values above long.MaxValue negative.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern ulong ImageFileSize([In, MarshalAs(UnmanagedType.BStr)] string sVolID, [In, MarshalAs(UnmanagedType.BStr)] string sImageID);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetDeviceDescription([In, MarshalAs(UnmanagedType.BStr)] string bsDriveID);

        /// <summary>
        /// The explicit IPPIManager3 implementations start here. They repeat the IPPIManager2 set
        /// and then add further members. A call through IPPIManager3 binds to these slots rather
        /// than to the public method or the IPPIManager2 slot of the same name, though all of them
        /// reach the same COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        extern string IPPIManager3.WaitForStatusChange();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager3.WaitForVolumeChanges();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        extern string IPPIManager3.GetVolume([In, MarshalAs(UnmanagedType.BStr)] string ID);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager3.ForgetVolume([In, MarshalAs(UnmanagedType.BStr)] string ID);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager3.DoImageJob([In, MarshalAs(UnmanagedType.BStr)] string ImageJobID, eIMAGE_TYPE ImageType);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager3.AddImageJob([In, MarshalAs(UnmanagedType.BStr)] string NewImageJob);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager3.RemoveImageJob([In, MarshalAs(UnmanagedType.BStr)] string ImageJobID);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        extern string IPPIManager3.GetDestination([In, MarshalAs(UnmanagedType.BStr)] string ID);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        extern string IPPIManager3.GetImageJob([In, MarshalAs(UnmanagedType.BStr)] string ID);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager3.RestoreImage([In, MarshalAs(UnmanagedType.BStr)] string RestoreJob);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        extern string IPPIManager3.GetDefaultImageLocation();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager3.SetDefaultImageLocation([In, MarshalAs(UnmanagedType.BStr)] string newVal);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager3.PutNotificationProperty([In, MarshalAs(UnmanagedType.BStr)] string Handler, [In] int Property, [In, MarshalAs(UnmanagedType.Struct)] object newVal);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)]
        extern object IPPIManager3.GetNotificationProperty([In, MarshalAs(UnmanagedType.BStr)] string Handler, [In] int Property);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager3.RebootToRestore([In, MarshalAs(UnmanagedType.BStr)] string UserName, [In, MarshalAs(UnmanagedType.BStr)] string Password, [In, MarshalAs(UnmanagedType.BStr)] string Filename, [In] bool bModifyBoot);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager3.Cancel();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager3.Refresh();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern uint IPPIManager3.GetAvailableDrives();

        /// <summary>
        /// Performs the same DATE conversion as the other Notify entries, but through
        /// IPPIManager3's vtable slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager3.Notify(ePQ_NOTIFY_TYPE Type, ePQ_NOTIFY_PRIORITY Priority, uint Code, [MarshalAs(UnmanagedType.BStr)] string Description, [MarshalAs(UnmanagedType.BStr)] string Source, DateTime TimeStamp);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager3.ValidateRestoreDestination([In, MarshalAs(UnmanagedType.BStr)] string RestoreJob, [In, MarshalAs(UnmanagedType.Struct)] object Destinations);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        extern string IPPIManager3.GetCommandFileFolder();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager3.DisableImageJob([In, MarshalAs(UnmanagedType.BStr)] string ImageJobID);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager3.EnableImageJob([In, MarshalAs(UnmanagedType.BStr)] string ImageJobID);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager3.CopyVolume([MarshalAs(UnmanagedType.BStr)] string CopyJob);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager3.WaitForJobChanges();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager3.ValidateLocation([In, MarshalAs(UnmanagedType.BStr)] string ImageLocation, [In, MarshalAs(UnmanagedType.BStr)] string LocationConstraints);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager3.Resume();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager3.InstallLicense([MarshalAs(UnmanagedType.BStr)] string bsLicenseData);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager3.ValidateCopyDestination([In, MarshalAs(UnmanagedType.BStr)] string VolumeID, [In, MarshalAs(UnmanagedType.Struct)] object Destinations);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager3.CleanImageHistory();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager3.ConsolidateIncrementals([In, MarshalAs(UnmanagedType.BStr)] string ConsolidateJob);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager3.RegisterForErrorNotification();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        extern string IPPIManager3.WaitForJobCompletedChange();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager3.DisableGoBack();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager3.CheckAccessLevel([In] bool StatusOnly);

        extern string IPPIManager3.Status { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        extern string IPPIManager3.About { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        extern object IPPIManager3.this[[In] bool BackupHistory] { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        extern object IPPIManager3.Destinations { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        extern object IPPIManager3.CommandFiles { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        extern object IPPIManager3.ImageLocations { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        extern object IPPIManager3.ImageJobs { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        extern object IPPIManager3.Disks { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        extern string IPPIManager3.Abilities { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        extern string IPPIManager3.License { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        extern uint IPPIManager3.Throttle { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        extern uint IPPIManager3.DefaultThrottle { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        extern object IPPIManager3.VolumeContainer { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(TypeLibFuncFlags.FHidden)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        extern object IPPIManager3.ImageJobContainer { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(TypeLibFuncFlags.FHidden)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        extern object IPPIManager3.VolumesEnum { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(TypeLibFuncFlags.FHidden)] [return: MarshalAs(UnmanagedType.IUnknown)] get; }
        extern object IPPIManager3.ImageJobsEnum { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(TypeLibFuncFlags.FHidden)] [return: MarshalAs(UnmanagedType.IUnknown)] get; }
        extern object IPPIManager3.DisksEnum { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(TypeLibFuncFlags.FHidden)] [return: MarshalAs(UnmanagedType.IUnknown)] get; }
        extern object IPPIManager3.AbilitiesObject { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        extern object IPPIManager3.LicenseObject { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        extern bool IPPIManager3.IsThrottleAvailable { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        extern object IPPIManager3.AboutObject { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        extern object IPPIManager3.SupportedEventMonitors { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        extern object IPPIManager3.DefaultImageLocationObject { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// A read-write bool marshaled as VARIANT_BOOL in both directions. It is reachable only
        /// through IPPIManager3 or IPPIManager4, since no public member here declares it.
        /// </summary>
        extern bool IPPIManager3.PrependUniqueFileName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        /// <summary>
        /// A read-only string available only through the IPPIManager3 and IPPIManager4 views. Each
        /// read asks the object again.
        /// </summary>
        extern string IPPIManager3.ComputerName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern bool IPPIManager3.LicenseFileIsValid([In, MarshalAs(UnmanagedType.BStr)] string bsFeatureName, [In, MarshalAs(UnmanagedType.BStr)] string bsVersion, [In, MarshalAs(UnmanagedType.BStr)] string bsLicenseData);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager3.InstallLicenseEx([In, MarshalAs(UnmanagedType.BStr)] string bsFeatureName, [In, MarshalAs(UnmanagedType.BStr)] string bsVersion, [In, MarshalAs(UnmanagedType.BStr)] string bsLicenseData);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager3.RefreshLicenseData();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager3.RemoveImage([In, MarshalAs(UnmanagedType.BStr)] string bsVolID, [In, MarshalAs(UnmanagedType.BStr)] string bsImageID);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern bool IPPIManager3.CheckBestPracticeCompliance([In, MarshalAs(UnmanagedType.BStr)] string bsBackupDrive);

        /// <summary>
        /// A bool property reachable only through IPPIManager3 or IPPIManager4. The public
        /// SetTrayOptions and GetTrayOptions further down write and read bool values keyed by an
        /// eTRAY_OPTIONS value.
        /// </summary>
        extern bool IPPIManager3.TrayVisibility { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        /// <summary>
        /// An unsigned 32-bit property with a getter and an [In] setter. The wrapper passes
        /// whatever value is set without range checks.
        /// </summary>
        extern uint IPPIManager3.FilterMessages { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager3.RestoreMultipleImages([In, MarshalAs(UnmanagedType.Struct)] object vRestoreJobs);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern bool IPPIManager3.IsBestPracticeCheckSupported();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern bool IPPIManager3.IsSNMPTrapEnabled();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)]
        extern object IPPIManager3.MoveAllRecoveryPoints([In, MarshalAs(UnmanagedType.Struct)] object vJobs, [In] bool bCleanHistory);

        /// <summary>
        /// The three out values are freshly marshaled on each call, as in the public
        /// CopyProgressFileStatus, but this entry is reached only through IPPIManager3.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager3.CopyProgressFileStatus([In] bool bCopyCancel, out uint pVal, [MarshalAs(UnmanagedType.BStr)] out string pCurrrentCopyFileName, [MarshalAs(UnmanagedType.BStr)] out string psCopyDestFileName);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)]
        extern object IPPIManager3.GetJobsNotInBestBackup();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern bool IPPIManager3.IsStorageThresholdExceeded();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager3.ChangeImageHistory([In, MarshalAs(UnmanagedType.BStr)] string bsOldPath, [In, MarshalAs(UnmanagedType.BStr)] string bsNewPath);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern bool IPPIManager3.IsEventLogDisplayRequired([In] long i64DateTime);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager3.DisableVolumeTrackingForJob([In, MarshalAs(UnmanagedType.BStr)] string ImageJobID);

        /// <summary>
        /// A third throttle value next to Throttle and DefaultThrottle, readable and writable only
        /// through IPPIManager3 or IPPIManager4. Like the others it is an unsigned 32-bit value
        /// held by the object.
        /// </summary>
        extern uint IPPIManager3.NetworkThrottle { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        /// <summary>
        /// Has a getter only, so assigning it through IPPIManager3 is a compile-time error. The
        /// uint arrives unconverted.
        /// </summary>
        extern uint IPPIManager3.ActualNetworkKBytesPerSec { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern bool IPPIManager3.CheckBackupSize([In, MarshalAs(UnmanagedType.Struct)] object vIJobsNotInBBP, [In, MarshalAs(UnmanagedType.BStr)] string bsBackupDrive);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern bool IPPIManager3.IsSolvarelDrive([In, MarshalAs(UnmanagedType.BStr)] string btrDrive);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern eSOLVAREL_INSTALL_STATE IPPIManager3.IsSolvarelOneTouchInstalled();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern bool IPPIManager3.IsSolvarelOneTouchAssociated();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern bool IPPIManager3.IsOneTouchDisassociated();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern bool IPPIManager3.AssociateSolvarelOneTouch();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern bool IPPIManager3.IsImageJobLocked([In, MarshalAs(UnmanagedType.BStr)] string ImageJobID);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern ulong IPPIManager3.ImageFileSize([In, MarshalAs(UnmanagedType.BStr)] string sVolID, [In, MarshalAs(UnmanagedType.BStr)] string sImageID);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        extern string IPPIManager3.GetDeviceDescription([In, MarshalAs(UnmanagedType.BStr)] string bsDriveID);

        /// <summary>
        /// ExtensionGroup has no [In] attribute but, as a by-value string, is still only copied in.
        /// The ExtensionGroups property is declared only in the IPPIManager4 block.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AddExtensionGroup([MarshalAs(UnmanagedType.BStr)] string ExtensionGroup);

        /// <summary>
        /// Takes the group's ID, not the full string given to AddExtensionGroup. The wrapper keeps
        /// no list, so an unknown ID is answered only by the object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RemoveExtensionGroup([MarshalAs(UnmanagedType.BStr)] string ExtensionGroupID);

        /// <summary>
        /// The ID travels both ways. The caller's string is sent as a BSTR, and the object may free
        /// it and return a different one, which the marshaler copies back into bsJobID. The
        /// variable must therefore be assigned before the call and may hold a new value afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetBestJobAvailable([MarshalAs(UnmanagedType.BStr)] ref string bsJobID);

        /// <summary>
        /// The explicit IPPIManager4 implementations start here. They hold the same members as the
        /// IPPIManager3 block, then add ExtensionGroups, the extension-group calls,
        /// LastSystemBackupInterval, ProductElapsedDays and GetBestJobAvailable. Casting to
        /// IPPIManager4 throws InvalidCastException if the object does not return that interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        extern string IPPIManager4.WaitForStatusChange();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager4.WaitForVolumeChanges();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        extern string IPPIManager4.GetVolume([In, MarshalAs(UnmanagedType.BStr)] string ID);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager4.ForgetVolume([In, MarshalAs(UnmanagedType.BStr)] string ID);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager4.DoImageJob([In, MarshalAs(UnmanagedType.BStr)] string ImageJobID, eIMAGE_TYPE ImageType);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager4.AddImageJob([In, MarshalAs(UnmanagedType.BStr)] string NewImageJob);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager4.RemoveImageJob([In, MarshalAs(UnmanagedType.BStr)] string ImageJobID);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        extern string IPPIManager4.GetDestination([In, MarshalAs(UnmanagedType.BStr)] string ID);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        extern string IPPIManager4.GetImageJob([In, MarshalAs(UnmanagedType.BStr)] string ID);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager4.RestoreImage([In, MarshalAs(UnmanagedType.BStr)] string RestoreJob);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        extern string IPPIManager4.GetDefaultImageLocation();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager4.SetDefaultImageLocation([In, MarshalAs(UnmanagedType.BStr)] string newVal);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager4.PutNotificationProperty([In, MarshalAs(UnmanagedType.BStr)] string Handler, [In] int Property, [In, MarshalAs(UnmanagedType.Struct)] object newVal);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)]
        extern object IPPIManager4.GetNotificationProperty([In, MarshalAs(UnmanagedType.BStr)] string Handler, [In] int Property);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager4.RebootToRestore([In, MarshalAs(UnmanagedType.BStr)] string UserName, [In, MarshalAs(UnmanagedType.BStr)] string Password, [In, MarshalAs(UnmanagedType.BStr)] string Filename, [In] bool bModifyBoot);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager4.Cancel();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager4.Refresh();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern uint IPPIManager4.GetAvailableDrives();

        /// <summary>
        /// The timestamp is converted to a DATE here as in the other Notify slots, so a timestamp
        /// at a quarter past six in the morning contributes a fraction of .26 approximately to the
        /// day count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager4.Notify(ePQ_NOTIFY_TYPE Type, ePQ_NOTIFY_PRIORITY Priority, uint Code, [MarshalAs(UnmanagedType.BStr)] string Description, [MarshalAs(UnmanagedType.BStr)] string Source, DateTime TimeStamp);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager4.ValidateRestoreDestination([In, MarshalAs(UnmanagedType.BStr)] string RestoreJob, [In, MarshalAs(UnmanagedType.Struct)] object Destinations);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        extern string IPPIManager4.GetCommandFileFolder();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager4.DisableImageJob([In, MarshalAs(UnmanagedType.BStr)] string ImageJobID);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager4.EnableImageJob([In, MarshalAs(UnmanagedType.BStr)] string ImageJobID);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager4.CopyVolume([MarshalAs(UnmanagedType.BStr)] string CopyJob);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager4.WaitForJobChanges();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager4.ValidateLocation([In, MarshalAs(UnmanagedType.BStr)] string ImageLocation, [In, MarshalAs(UnmanagedType.BStr)] string LocationConstraints);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager4.Resume();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager4.InstallLicense([MarshalAs(UnmanagedType.BStr)] string bsLicenseData);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager4.ValidateCopyDestination([In, MarshalAs(UnmanagedType.BStr)] string VolumeID, [In, MarshalAs(UnmanagedType.Struct)] object Destinations);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager4.CleanImageHistory();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager4.ConsolidateIncrementals([In, MarshalAs(UnmanagedType.BStr)] string ConsolidateJob);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager4.RegisterForErrorNotification();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        extern string IPPIManager4.WaitForJobCompletedChange();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager4.DisableGoBack();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager4.CheckAccessLevel([In] bool StatusOnly);

        extern string IPPIManager4.Status { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        extern string IPPIManager4.About { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        extern object IPPIManager4.this[[In] bool BackupHistory] { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        extern object IPPIManager4.Destinations { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        extern object IPPIManager4.CommandFiles { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        extern object IPPIManager4.ImageLocations { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        extern object IPPIManager4.ImageJobs { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        extern object IPPIManager4.Disks { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        extern string IPPIManager4.Abilities { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        extern string IPPIManager4.License { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        extern uint IPPIManager4.Throttle { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        extern uint IPPIManager4.DefaultThrottle { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        extern object IPPIManager4.VolumeContainer { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(TypeLibFuncFlags.FHidden)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        extern object IPPIManager4.ImageJobContainer { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(TypeLibFuncFlags.FHidden)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        extern object IPPIManager4.VolumesEnum { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(TypeLibFuncFlags.FHidden)] [return: MarshalAs(UnmanagedType.IUnknown)] get; }
        extern object IPPIManager4.ImageJobsEnum { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(TypeLibFuncFlags.FHidden)] [return: MarshalAs(UnmanagedType.IUnknown)] get; }
        extern object IPPIManager4.DisksEnum { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(TypeLibFuncFlags.FHidden)] [return: MarshalAs(UnmanagedType.IUnknown)] get; }
        extern object IPPIManager4.AbilitiesObject { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        extern object IPPIManager4.LicenseObject { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        extern bool IPPIManager4.IsThrottleAvailable { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        extern object IPPIManager4.AboutObject { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        extern object IPPIManager4.SupportedEventMonitors { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        extern object IPPIManager4.DefaultImageLocationObject { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        extern bool IPPIManager4.PrependUniqueFileName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        extern string IPPIManager4.ComputerName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern bool IPPIManager4.LicenseFileIsValid([In, MarshalAs(UnmanagedType.BStr)] string bsFeatureName, [In, MarshalAs(UnmanagedType.BStr)] string bsVersion, [In, MarshalAs(UnmanagedType.BStr)] string bsLicenseData);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager4.InstallLicenseEx([In, MarshalAs(UnmanagedType.BStr)] string bsFeatureName, [In, MarshalAs(UnmanagedType.BStr)] string bsVersion, [In, MarshalAs(UnmanagedType.BStr)] string bsLicenseData);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager4.RefreshLicenseData();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager4.RemoveImage([In, MarshalAs(UnmanagedType.BStr)] string bsVolID, [In, MarshalAs(UnmanagedType.BStr)] string bsImageID);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern bool IPPIManager4.CheckBestPracticeCompliance([In, MarshalAs(UnmanagedType.BStr)] string bsBackupDrive);

        extern bool IPPIManager4.TrayVisibility { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        extern uint IPPIManager4.FilterMessages { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager4.RestoreMultipleImages([In, MarshalAs(UnmanagedType.Struct)] object vRestoreJobs);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern bool IPPIManager4.IsBestPracticeCheckSupported();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern bool IPPIManager4.IsSNMPTrapEnabled();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)]
        extern object IPPIManager4.MoveAllRecoveryPoints([In, MarshalAs(UnmanagedType.Struct)] object vJobs, [In] bool bCleanHistory);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager4.CopyProgressFileStatus([In] bool bCopyCancel, out uint pVal, [MarshalAs(UnmanagedType.BStr)] out string pCurrrentCopyFileName, [MarshalAs(UnmanagedType.BStr)] out string psCopyDestFileName);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)]
        extern object IPPIManager4.GetJobsNotInBestBackup();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern bool IPPIManager4.IsStorageThresholdExceeded();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager4.ChangeImageHistory([In, MarshalAs(UnmanagedType.BStr)] string bsOldPath, [In, MarshalAs(UnmanagedType.BStr)] string bsNewPath);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern bool IPPIManager4.IsEventLogDisplayRequired([In] long i64DateTime);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager4.DisableVolumeTrackingForJob([In, MarshalAs(UnmanagedType.BStr)] string ImageJobID);

        extern uint IPPIManager4.NetworkThrottle { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        extern uint IPPIManager4.ActualNetworkKBytesPerSec { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern bool IPPIManager4.CheckBackupSize([In, MarshalAs(UnmanagedType.Struct)] object vIJobsNotInBBP, [In, MarshalAs(UnmanagedType.BStr)] string bsBackupDrive);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern bool IPPIManager4.IsSolvarelDrive([In, MarshalAs(UnmanagedType.BStr)] string btrDrive);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern eSOLVAREL_INSTALL_STATE IPPIManager4.IsSolvarelOneTouchInstalled();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern bool IPPIManager4.IsSolvarelOneTouchAssociated();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern bool IPPIManager4.IsOneTouchDisassociated();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern bool IPPIManager4.AssociateSolvarelOneTouch();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern bool IPPIManager4.IsImageJobLocked([In, MarshalAs(UnmanagedType.BStr)] string ImageJobID);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern ulong IPPIManager4.ImageFileSize([In, MarshalAs(UnmanagedType.BStr)] string sVolID, [In, MarshalAs(UnmanagedType.BStr)] string sImageID);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        extern string IPPIManager4.GetDeviceDescription([In, MarshalAs(UnmanagedType.BStr)] string bsDriveID);

        /// <summary>
        /// The only declaration of ExtensionGroups in this class, so it is readable solely through
        /// an IPPIManager4 reference. It returns a VARIANT unpacked by type tag.
        /// </summary>
        extern object IPPIManager4.ExtensionGroups { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)] get; }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager4.AddExtensionGroup([MarshalAs(UnmanagedType.BStr)] string ExtensionGroup);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager4.RemoveExtensionGroup([MarshalAs(UnmanagedType.BStr)] string ExtensionGroupID);

        /// <summary>
        /// A signed 32-bit read-only value. Because it is int rather than uint, it can carry
        /// negative numbers from the object, and the wrapper does not clamp them.
        /// </summary>
        extern int IPPIManager4.LastSystemBackupInterval { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// Another read-only int reachable only through IPPIManager4. Each read asks the object, so
        /// two reads may differ.
        /// </summary>
        extern int IPPIManager4.ProductElapsedDays { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        /// <summary>
        /// Uses the same in-and-out BSTR handling as the public GetBestJobAvailable, but is bound
        /// to IPPIManager4's slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPPIManager4.GetBestJobAvailable([MarshalAs(UnmanagedType.BStr)] ref string bsJobID);

        /// <summary>
        /// ConvertSystemObject takes an IDispatch in this argument's place, and ConvertVolume takes
        /// a VARIANT named vP2vVolumeInfos.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ConvertSystem([In, MarshalAs(UnmanagedType.BStr)] string P2vSystemInfo);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void CleanFileFolderHistory();

        /// <summary>
        /// vP2vVolumeInfos is packed as a VARIANT; an array becomes a SAFEARRAY, and null becomes
        /// VT_EMPTY.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ConvertVolume([In, MarshalAs(UnmanagedType.Struct)] object vP2vVolumeInfos);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SaveImageHistory();

        /// <summary>
        /// Returns a VARIANT_BOOL. A false return is distinct from an exception, which appears only
        /// for a failing HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool RebootSystem();

        /// <summary>
        /// A managed object passed here reaches the COM side through IDispatch. A COM-visible
        /// managed object gets a COM callable wrapper, an object that already wraps a COM object
        /// hands over that object's IDispatch, and null sends a null pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RestoreImageObject([In, MarshalAs(UnmanagedType.IDispatch)] object RestoreJob);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ConvertSystemObject([In, MarshalAs(UnmanagedType.IDispatch)] object P2vSystemInfo);

        /// <summary>
        /// Setter partner of get_NotificationHandlerObject. HandlerID selects the entry and pVal
        /// supplies the IDispatch, which the object receives as an interface pointer rather than a
        /// copy of the managed object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        public virtual extern void set_NotificationHandlerObject([In, MarshalAs(UnmanagedType.BStr)] string HandlerID, [In, MarshalAs(UnmanagedType.IDispatch)] object pVal);

        /// <summary>
        /// Takes an IDispatch where AddImageJob takes a string. The same IDispatch rules apply, so
        /// a managed object must be visible to COM for the object to call back into it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AddImageJobObject([In, MarshalAs(UnmanagedType.IDispatch)] object ImageJob);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ConsolidateIncrementalsObject([In, MarshalAs(UnmanagedType.IDispatch)] object ConsolidateJob);

        /// <summary>
        /// Takes the feature name and version pair that InstallLicenseEx takes before its license
        /// data.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void DeleteLicenseEx([In, MarshalAs(UnmanagedType.BStr)] string bsFeatureName, [In, MarshalAs(UnmanagedType.BStr)] string bsVersion);

        /// <summary>
        /// keyValueType is a plain int with no enum, so the object alone fixes what each number
        /// means. All three key strings cross unchanged as BSTRs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ModifyRestrictedRegistryKey([In, MarshalAs(UnmanagedType.BStr)] string keyPath, [In, MarshalAs(UnmanagedType.BStr)] string keyName, [In, MarshalAs(UnmanagedType.BStr)] string keyValue, [In] int keyValueType);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void UpdateImageStatus();

        /// <summary>
        /// vRestoreJobs has no [In] attribute, but a by-value object is still marshaled in only, so
        /// changes the object makes to the VARIANT do not flow back to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RestoreMultipleImagesObject([MarshalAs(UnmanagedType.Struct)] object vRestoreJobs);

        /// <summary>
        /// Section and key are two separate BSTRs. WriteAppData below takes the same two strings
        /// plus a value. Nothing is cached, so a read right after a write asks the object again.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string ReadAppData([In, MarshalAs(UnmanagedType.BStr)] string bsSection, [In, MarshalAs(UnmanagedType.BStr)] string bsKey);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void WriteAppData([In, MarshalAs(UnmanagedType.BStr)] string bsSection, [In, MarshalAs(UnmanagedType.BStr)] string bsKey, [In, MarshalAs(UnmanagedType.BStr)] string bsValue);

        /// <summary>
        /// Targets one job by ID, unlike the argument-less Cancel near the top. An ID the object
        /// does not know can only surface as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void CancelJob([In, MarshalAs(UnmanagedType.BStr)] string bsJobID);

        /// <summary>
        /// A public method with the same bool parameter as the indexer declared on IPPIManager2
        /// through IPPIManager4. get_ffbHistoryEx adds an eIMAGE_FILTER in front of that bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName] [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_ffbHistory([In] bool BackupHistory);

        /// <summary>
        /// The result is a signed 32-bit int, so values above int.MaxValue cannot be represented in
        /// it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetVolumeSizeMBFromV2i([In, MarshalAs(UnmanagedType.BStr)] string bsP2vVolumeInfo);

        /// <summary>
        /// eOptions selects the option and newVal the setting. GetTrayOptions below reads the bool
        /// back for the same eOptions value from the object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetTrayOptions([In] eTRAY_OPTIONS eOptions, [In] bool newVal);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetTrayOptions([In] eTRAY_OPTIONS eOptions);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetEncryptedESXServerKey([In, MarshalAs(UnmanagedType.BStr)] string bsESXLocation);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string LoadSV2i([In, MarshalAs(UnmanagedType.BStr)] string bsSV2iLocation);

        /// <summary>
        /// Takes three strings in the order device ID, GUID string, job ID. They are strings rather
        /// than System.Guid values, so the GUID's text format is whatever the caller passes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool ValidateExternalDevice([In, MarshalAs(UnmanagedType.BStr)] string bsDeviceID, [In, MarshalAs(UnmanagedType.BStr)] string bsGuid, [In, MarshalAs(UnmanagedType.BStr)] string bsJobID);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetSV2iFilePath();

        /// <summary>
        /// All three parameters are strings despite their names: a job ID, then a source path, then
        /// a destination path. Swapping the paths compiles.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void MoveFileBackup([In, MarshalAs(UnmanagedType.BStr)] string bImgJobID, [In, MarshalAs(UnmanagedType.BStr)] string bSrcPath, [In, MarshalAs(UnmanagedType.BStr)] string bDestPath);

        /// <summary>
        /// The volume letter crosses as a BSTR, and the images come back in a VARIANT unpacked by
        /// type tag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName] [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_VolumeImages([In, MarshalAs(UnmanagedType.BStr)] string sVolumeLetter);

        /// <summary>
        /// bEncryptedPassword comes before sPassword here, the reverse of get_CommandFilesEx. The
        /// compiler catches a swapped bool and string because their types differ.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetNetworkPath([In, MarshalAs(UnmanagedType.BStr)] string sFolder, [In, MarshalAs(UnmanagedType.BStr)] string sUserName, [In] bool bEncryptedPassword, [In, MarshalAs(UnmanagedType.BStr)] string sPassword);

        /// <summary>
        /// Returns an enum and fills two out VARIANTs. With [Out], nothing is sent in those slots;
        /// the caller's earlier values are overwritten with whatever the object returns, or with
        /// null when a VARIANT comes back empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        public virtual extern eALERTPOLICY_LEVEL get_ComputerPolicyLevel([In] bool IncludeFFB, [Out, MarshalAs(UnmanagedType.Struct)] out object Volumes, [Out, MarshalAs(UnmanagedType.Struct)] out object Policies);

        /// <summary>
        /// Has the same signature as get_ComputerPolicyLevel, with the same out VARIANT handling,
        /// but goes to a separate slot on the object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        public virtual extern eALERTPOLICY_LEVEL get_ComputerPolicyLevelObject([In] bool IncludeFFB, [Out, MarshalAs(UnmanagedType.Struct)] out object Volumes, [Out, MarshalAs(UnmanagedType.Struct)] out object Policies);

        /// <summary>
        /// The policy list comes back as an out BSTR copied into a managed string, alongside the
        /// enum result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        public virtual extern eALERTPOLICY_LEVEL get_VolumePolicyLevel([In, MarshalAs(UnmanagedType.BStr)] string VolumeID, [Out, MarshalAs(UnmanagedType.BStr)] out string PolicyList);

        /// <summary>
        /// Returns the list as an IPolicyList interface wrapped in a runtime callable wrapper
        /// instead of a BSTR. A null pointer from the object leaves PolicyList null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        public virtual extern eALERTPOLICY_LEVEL get_VolumePolicyLevelObject([In, MarshalAs(UnmanagedType.BStr)] string VolumeID, [Out, MarshalAs(UnmanagedType.Interface)] out IPolicyList PolicyList);

        /// <summary>
        /// String form of the volume's policy. get_VolumePolicyObject further down returns an
        /// IPolicyList for the same VolumeID parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_VolumePolicy([In, MarshalAs(UnmanagedType.BStr)] string VolumeID);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool IsBackupLocation([In, MarshalAs(UnmanagedType.BStr)] string VolumeID);

        /// <summary>
        /// PolicyList carries no [Out] attribute, but the out keyword alone makes it output-only.
        /// The enum result arrives as its integer value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        public virtual extern eALERTPOLICY_LEVEL get_FileFolderPolicyLevel([MarshalAs(UnmanagedType.BStr)] out string PolicyList);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        public virtual extern eALERTPOLICY_LEVEL get_FileFolderPolicyLevelObject([MarshalAs(UnmanagedType.Interface)] out IPolicyList PolicyList);

        /// <summary>
        /// Returns a BSTR for two string inputs that share names with ValidateLocation's
        /// parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ImageForFile([In, MarshalAs(UnmanagedType.BStr)] string ImageLocation, [In, MarshalAs(UnmanagedType.BStr)] string LocationConstraints);

        /// <summary>
        /// Pairs with UserLogoff below. Neither passes session data, so any per-user state belongs
        /// to the object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void UserLogon();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void UserLogoff();

        /// <summary>
        /// nImageFilter crosses as its enum integer, and BackupHistory as a VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName] [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_ffbHistoryEx([In] eIMAGE_FILTER nImageFilter, [In] bool BackupHistory);

        /// <summary>
        /// CustomPolicy is a string here, while SetPolicyCheckLevelObject below takes an
        /// IPolicyList in the same position. CheckLevel crosses as its enum integer in both.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetPolicyCheckLevel([In, MarshalAs(UnmanagedType.BStr)] string VolumeID, [In] ePOLICYLIST_TYPE CheckLevel, [In, MarshalAs(UnmanagedType.BStr)] string CustomPolicy);

        /// <summary>
        /// newVal goes to the object as an IPolicyList interface pointer. If it is a wrapped COM
        /// object, its own pointer is handed over.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetPolicyCheckLevelObject([In, MarshalAs(UnmanagedType.BStr)] string VolumeID, [In] ePOLICYLIST_TYPE CheckLevel, [In, MarshalAs(UnmanagedType.Interface)] IPolicyList newVal);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IPolicyList get_VolumePolicyObject([In, MarshalAs(UnmanagedType.BStr)] string VolumeID);

        /// <summary>
        /// Takes the same volume-ID and image-ID pair, in the same order, as RemoveImage.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RemoveImageSet([In, MarshalAs(UnmanagedType.BStr)] string bsVolID, [In, MarshalAs(UnmanagedType.BStr)] string bsImageID);

        /// <summary>
        /// versionLimit is unsigned, so a negative int cannot be passed without an explicit cast.
        /// Casting -1 in an unchecked context sends 4294967295.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RemoveExtraVersions([In, MarshalAs(UnmanagedType.BStr)] string ImageJob, [In] uint versionLimit);

        /// <summary>
        /// RecordNumber is an unsigned 32-bit value, and the records come back in a VARIANT
        /// unpacked by type tag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName] [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_EventLogRecords([In] uint RecordNumber);

        /// <summary>
        /// Has the same shape as the other wait calls, with no arguments, no result and no timeout.
        /// The calling thread stays in the call until the object returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void WaitForEventLogChanges();

        /// <summary>
        /// nEventType crosses as its enum integer, so a value outside the declared members is
        /// passed through unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void NotifyEvent([In] ePPI_NOTIFYEVENT_TYPE nEventType);

        /// <summary>
        /// Counterpart of RegisterForErrorNotification. The wrapper does not check that a
        /// registration was made first.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void UnregisterForErrorNotification();

        /// <summary>
        /// Takes no arguments. The wrapper tracks no started state, so repeated Start calls are
        /// answered by the object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Start();

        /// <summary>
        /// Uninstalling crosses as a VARIANT_BOOL, with true sent as -1. Stop is not called
        /// automatically when the wrapper is released.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Stop([In] bool Uninstalling);
    }
}
