/*
 * Declares the managed view of a COM notification source: a dispatch-only event interface, a
 * delegate with the same signature for attaching handlers, and the enums its arguments and
 * settings use. Events arrive through NotifyEvent carrying an application name, a type, a
 * priority, a numeric code, a description, a source and a timestamp. Each enum keeps one base set
 * of values and adds alias names that share those values, so code written against any of the
 * spellings compiles to the same numbers.
 */
namespace NotifyHandler
{
	/// <summary>
	/// Calls reach this interface through IDispatch by DISPID, not by vtable slot, so the GUID and
	/// the DispId values must match the type library; reordering or renaming the method is
	/// harmless.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
	[global::System.Runtime.InteropServices.Guid("45FF811B-5881-41E3-A2F7-7CC9B6199FE0")]
	[global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
	public interface _INotifyConnPtEvents
	{
		/// <summary>
		/// InternalCall gives the method no managed body. The three strings are marshaled as BSTRs,
		/// and the parameter order must match the dispinterface because arguments are passed by
		/// position.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(1)]
		void NotifyEvent([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.InteropServices.In] string Application, [global::System.Runtime.InteropServices.In] global::NotifyHandler.ePQ_NOTIFY_TYPE Type, [global::System.Runtime.InteropServices.In] global::NotifyHandler.ePQ_NOTIFY_PRIORITY Priority, [global::System.Runtime.InteropServices.In] uint Code, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.InteropServices.In] string Description, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.InteropServices.In] string Source, [global::System.Runtime.InteropServices.In] global::System.DateTime TimeStamp);
	}

	/// <summary>
	/// The signature mirrors NotifyEvent exactly, so a method of this type can serve as a handler;
	/// ComVisible(false) keeps it out of any exported type library.
	/// </summary>
	[global::System.Runtime.InteropServices.ComVisible(false)]
	public delegate void _INotifyConnPtEvents_NotifyEventEventHandler([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.InteropServices.In] string Application, [global::System.Runtime.InteropServices.In] global::NotifyHandler.ePQ_NOTIFY_TYPE Type, [global::System.Runtime.InteropServices.In] global::NotifyHandler.ePQ_NOTIFY_PRIORITY Priority, [global::System.Runtime.InteropServices.In] uint Code, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.InteropServices.In] string Description, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.InteropServices.In] string Source, [global::System.Runtime.InteropServices.In] global::System.DateTime TimeStamp);

	/// <summary>
	/// The 9999 value for DISABLED lies well outside the 0 to 2 range of the real modes, so it
	/// cannot be confused with one of them.
	/// </summary>
	public enum ePQ_NOTIFY_ENCRYPTION_TYPE
	{
		ENCRYPTION_TYPE_NONE = 0,
		ENCRYPTION_TYPE_TLS = 1,
		ENCRYPTION_TYPE_SSL = 2,
		ENCRYPTION_TYPE_DISABLED = 9999,
		ePQ_NOTIFY_ENCRYPTION_NONE = ENCRYPTION_TYPE_NONE,
		ePQ_NOTIFY_ENCRYPTION_TLS = ENCRYPTION_TYPE_TLS,
		ePQ_NOTIFY_ENCRYPTION_SSL = ENCRYPTION_TYPE_SSL,
		ePQ_NOTIFY_ENCRYPTION_DISABLED = ENCRYPTION_TYPE_DISABLED
	}

	/// <summary>
	/// Because several names share each value, Enum.GetName or ToString cannot show which spelling
	/// a caller used, so compare by value. NOTIFY_PRIORITY_TEST, 8, has no alias.
	/// </summary>
	public enum ePQ_NOTIFY_PRIORITY
	{
		NOTIFY_PRIORITY_UNKNOWN = 0,
		NOTIFY_PRIORITY_HIGH = 1,
		NOTIFY_PRIORITY_MEDIUM = 2,
		NOTIFY_PRIORITY_LOW = 4,
		NOTIFY_PRIORITY_TEST = 8,
		// The same values under the spellings of the type library's other versions.
		NOTIFY_PRIORITYNONE = NOTIFY_PRIORITY_UNKNOWN, VPRONOTIFYPRI_NONE = NOTIFY_PRIORITY_UNKNOWN, ePNP_NONE = NOTIFY_PRIORITY_UNKNOWN, ePQ_NOTIFY_PRIORITY_NONE = NOTIFY_PRIORITY_UNKNOWN,
		NOTIFY_PRIORITYHIGH = NOTIFY_PRIORITY_HIGH, VPRONOTIFYPRI_HI = NOTIFY_PRIORITY_HIGH, ePNP_HIGH = NOTIFY_PRIORITY_HIGH, ePQ_NOTIFY_PRIORITY_HIGH = NOTIFY_PRIORITY_HIGH,
		NOTIFY_PRIORITYMEDIUM = NOTIFY_PRIORITY_MEDIUM, VPRONOTIFYPRI_MED = NOTIFY_PRIORITY_MEDIUM, ePNP_MEDIUM = NOTIFY_PRIORITY_MEDIUM, ePQ_NOTIFY_PRIORITY_MEDIUM = NOTIFY_PRIORITY_MEDIUM,
		NOTIFY_PRIORITYLOW = NOTIFY_PRIORITY_LOW, VPRONOTIFYPRI_LO = NOTIFY_PRIORITY_LOW, ePNP_LOW = NOTIFY_PRIORITY_LOW, ePQ_NOTIFY_PRIORITY_LOW = NOTIFY_PRIORITY_LOW
	}

	/// <summary>
	/// This follows the same layout as the encryption enum, with modes 0 to 2 and DISABLED at 9999,
	/// each value also reachable under an ePQ_NOTIFY_SMTP_AUTHENTICATION_ name.
	/// </summary>
	public enum ePQ_NOTIFY_SMTP_AUTHENTICATION
	{
		SMTP_AUTH_ANONYMOUS = 0,
		SMTP_AUTH_BASIC = 1,
		SMTP_AUTH_NTLM = 2,
		SMTP_AUTH_DISABLED = 9999,
		ePQ_NOTIFY_SMTP_AUTHENTICATION_ANONYMOUS = SMTP_AUTH_ANONYMOUS,
		ePQ_NOTIFY_SMTP_AUTHENTICATION_BASIC = SMTP_AUTH_BASIC,
		ePQ_NOTIFY_SMTP_AUTHENTICATION_NTLM = SMTP_AUTH_NTLM,
		ePQ_NOTIFY_SMTP_AUTHENTICATION_DISABLED = SMTP_AUTH_DISABLED
	}

	/// <summary>
	/// CRITICAL is an alias of ERROR (1) and NORMAL of INFO (4), so a received 1 is
	/// indistinguishable from critical. UNKNOWN has only the ePNT_NONE alias, and TEST (8) has
	/// none.
	/// </summary>
	public enum ePQ_NOTIFY_TYPE
	{
		NOTIFY_TYPE_UNKNOWN = 0,
		NOTIFY_TYPE_ERROR = 1,
		NOTIFY_TYPE_WARNING = 2,
		NOTIFY_TYPE_INFO = 4,
		NOTIFY_TYPE_TEST = 8,
		// The same values under the spellings of the type library's other versions.
		ePNT_NONE = NOTIFY_TYPE_UNKNOWN,
		NOTIFY_TYPEERROR = NOTIFY_TYPE_ERROR, VPRONOTIFYTYPE_ERR = NOTIFY_TYPE_ERROR, ePNT_ERROR = NOTIFY_TYPE_ERROR, ePQ_NOTIFY_TYPE_ERROR = NOTIFY_TYPE_ERROR, ePQ_NOTIFY_TYPE_CRITICAL = NOTIFY_TYPE_ERROR,
		NOTIFY_TYPEWARNING = NOTIFY_TYPE_WARNING, VPRONOTIFYTYPE_WARN = NOTIFY_TYPE_WARNING, ePNT_WARNING = NOTIFY_TYPE_WARNING, ePQ_NOTIFY_TYPE_WARNING = NOTIFY_TYPE_WARNING,
		NOTIFY_TYPEINFORMATION = NOTIFY_TYPE_INFO, VPRONOTIFYTYPE_INFO = NOTIFY_TYPE_INFO, ePNT_INFO = NOTIFY_TYPE_INFO, ePQ_NOTIFY_TYPE_INFORMATION = NOTIFY_TYPE_INFO, ePQ_NOTIFY_TYPE_NORMAL = NOTIFY_TYPE_INFO
	}
}
