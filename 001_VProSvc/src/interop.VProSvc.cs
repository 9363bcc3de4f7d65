/*
 * Declares managed views of three COM interfaces so .NET code can call into a native object
 * through calls the runtime generates, rather than through managed method bodies. A caller gets an
 * object from COM and casts it to one of these interfaces. The interop marshaler then turns
 * strings into BSTRs and object values into VARIANTs, and it turns failing HRESULTs into
 * exceptions. IAlertPolicy is a dual interface that can also be reached by DispId, while
 * IPPIManager and IPPIController are IUnknown-only, so for them only the vtable order matters. No
 * state is kept on the managed side, and every member forwards straight to the native object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace VProSvc
{
	/// <summary>
	/// TypeLibType 4160 combines the dual and dispatchable flags, and with no InterfaceType
	/// attribute the interface defaults to dual. Its members are therefore reached both through
	/// vtable slots after IDispatch's and by the DispIds below. The declaration order fixes those
	/// slots: each get and then its set take the next two, so reordering or inserting members makes
	/// calls land on the wrong native method.
	/// </summary>
	[Guid("8E3614FF-9E61-4613-814A-5A08004C2D15")]
	[TypeLibType(4160)]
	[ComImport]
	public interface IAlertPolicy
	{
		/// <summary>
		/// The getter and setter carry the same DispId, 10241, which is how IDispatch exposes them
		/// as one property. The string crosses as a BSTR in each direction, and the marshaler
		/// allocates and frees it.
		/// </summary>
		[DispId(10241)]
		string ID
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(10241)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(10241)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Enum-typed properties pass the enum's underlying integer value, so a native value
		/// outside the declared members still arrives as that number instead of failing.
		/// </summary>
		[DispId(10242)]
		eALERTPOLICY_TYPE Type
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(10242)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(10242)]
			[param: In]
			set;
		}

		/// <summary>
		/// UnmanagedType.Struct on an object maps it to a VARIANT, so numbers, strings, arrays and
		/// COM objects can all be read or written here. The caller must check the runtime type of
		/// what comes back.
		/// </summary>
		[DispId(10243)]
		object Parameters
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.Struct)]
			[DispId(10243)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(10243)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		[DispId(10244)]
		eALERTPOLICY_REMEDY Remedy
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(10244)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(10244)]
			[param: In]
			set;
		}

		[DispId(10245)]
		eALERTPOLICY_LEVEL Level
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(10245)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(10245)]
			[param: In]
			set;
		}

		/// <summary>
		/// On a COM interface, bool marshals by default as a two-byte VARIANT_BOOL, where true is
		/// -1 and false is 0.
		/// </summary>
		[DispId(10246)]
		bool Violated
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(10246)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(10246)]
			[param: In]
			set;
		}
	}

	/// <summary>
	/// InterfaceType(1) is InterfaceIsIUnknown, so there is no IDispatch. These methods occupy
	/// vtable slots right after QueryInterface, AddRef and Release, in exactly the order written,
	/// and with no DispIds every call depends on that order. TypeLibType 256 marks the interface as
	/// OLE Automation compatible.
	/// </summary>
	[Guid("6C4A44B5-A9F6-4721-A636-1DFC3192E0FE")]
	[InterfaceType(1)]
	[TypeLibType(256)]
	[ComImport]
	public interface IPPIManager
	{
		/// <summary>
		/// Natively each method returns an HRESULT. Because PreserveSig is not set, a failing
		/// HRESULT is thrown as an exception, and a BSTR result is the native out parameter turned
		/// into the return value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string WaitForStatusChange();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void WaitForVolumeChanges();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetVolume([In] [MarshalAs(UnmanagedType.BStr)] string ID);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void ForgetVolume([In] [MarshalAs(UnmanagedType.BStr)] string ID);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void DoImageJob([In] [MarshalAs(UnmanagedType.BStr)] string ImageJobID, eIMAGE_TYPE ImageType);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void AddImageJob([In] [MarshalAs(UnmanagedType.BStr)] string NewImageJob);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void RemoveImageJob([In] [MarshalAs(UnmanagedType.BStr)] string ImageJobID);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetDestination([In] [MarshalAs(UnmanagedType.BStr)] string ID);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetImageJob([In] [MarshalAs(UnmanagedType.BStr)] string ID);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void RestoreImage([In] [MarshalAs(UnmanagedType.BStr)] string RestoreJob);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetDefaultImageLocation();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetDefaultImageLocation([In] [MarshalAs(UnmanagedType.BStr)] string newVal);

		/// <summary>
		/// Handler picks the target by string ID and Property picks the setting by integer. newVal
		/// travels as a VARIANT, so the same call can set values of different types, and
		/// GetNotificationProperty below hands back the matching VARIANT as an object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void PutNotificationProperty([In] [MarshalAs(UnmanagedType.BStr)] string Handler, [In] int Property, [In] [MarshalAs(UnmanagedType.Struct)] object newVal);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetNotificationProperty([In] [MarshalAs(UnmanagedType.BStr)] string Handler, [In] int Property);

		/// <summary>
		/// All four inputs are passed by value, and bModifyBoot marshals as a VARIANT_BOOL like the
		/// other bool parameters here.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void RebootToRestore([In] [MarshalAs(UnmanagedType.BStr)] string UserName, [In] [MarshalAs(UnmanagedType.BStr)] string Password, [In] [MarshalAs(UnmanagedType.BStr)] string Filename, [In] bool bModifyBoot);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void Cancel();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void Refresh();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		uint GetAvailableDrives();

		/// <summary>
		/// DateTime marshals as an OLE Automation DATE, which is a double counting days and
		/// fractions of a day, so DateTime.Kind is not carried across. These parameters have no In
		/// attributes, but by-value parameters only go in, the same as the others.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void Notify(ePQ_NOTIFY_TYPE Type, ePQ_NOTIFY_PRIORITY Priority, uint Code, [MarshalAs(UnmanagedType.BStr)] string Description, [MarshalAs(UnmanagedType.BStr)] string Source, DateTime TimeStamp);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void ValidateRestoreDestination([In] [MarshalAs(UnmanagedType.BStr)] string RestoreJob, [In] [MarshalAs(UnmanagedType.Struct)] object Destinations);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetCommandFileFolder();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void DisableImageJob([In] [MarshalAs(UnmanagedType.BStr)] string ImageJobID);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void EnableImageJob([In] [MarshalAs(UnmanagedType.BStr)] string ImageJobID);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void CopyVolume([MarshalAs(UnmanagedType.BStr)] string CopyJob);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void WaitForJobChanges();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void ValidateLocation([In] [MarshalAs(UnmanagedType.BStr)] string ImageLocation, [In] [MarshalAs(UnmanagedType.BStr)] string LocationConstraints);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void Resume();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void InstallLicense([MarshalAs(UnmanagedType.BStr)] string bsLicenseData);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void ValidateCopyDestination([In] [MarshalAs(UnmanagedType.BStr)] string VolumeID, [In] [MarshalAs(UnmanagedType.Struct)] object Destinations);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void CleanImageHistory();

		/// <summary>
		/// C# cannot declare a property that takes a parameter, so the native indexed property
		/// NotificationHandler appears as separate get_ and set_ methods. SpecialName marks them as
		/// accessors, and each still takes its own vtable slot at this position.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[SpecialName]
		string get_NotificationHandler([MarshalAs(UnmanagedType.BStr)] string HandlerID);

		/// <summary>
		/// HandlerID selects the entry and pVal is the new value, passed last to match the native
		/// setter's parameter order.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		void set_NotificationHandler([MarshalAs(UnmanagedType.BStr)] string HandlerID, [In] [MarshalAs(UnmanagedType.BStr)] string pVal);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void ConsolidateIncrementals([In] [MarshalAs(UnmanagedType.BStr)] string ConsolidateJob);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void RegisterForErrorNotification();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string WaitForJobCompletedChange();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void DisableGoBack();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void CheckAccessLevel([In] bool StatusOnly);

		/// <summary>
		/// Returns the handler as an IDispatch pointer wrapped in a runtime callable wrapper, so
		/// its members can only be called late-bound unless the caller casts it to a known
		/// interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[SpecialName]
		object get_NotificationHandlerObject([MarshalAs(UnmanagedType.BStr)] string HandlerID);
	}

	/// <summary>
	/// This is a second IUnknown-only interface, and its two slots follow IUnknown in the order
	/// Start, then Stop.
	/// </summary>
	[ComImport]
	[InterfaceType(1)]
	[TypeLibType(256)]
	[Guid("96F01BE3-3F16-4587-A2CC-0FFAEE8DDD1C")]
	public interface IPPIController
	{
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void Start();

		/// <summary>
		/// Uninstalling crosses as a VARIANT_BOOL.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void Stop(bool Uninstalling);
	}
}
