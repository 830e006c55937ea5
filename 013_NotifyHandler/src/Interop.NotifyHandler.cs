namespace NotifyHandler
{
	/// <summary>
	/// Event sink interface for a COM connection point; it is called through IDispatch only, so no
	/// vtable layout is relied on.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
	[global::System.Runtime.InteropServices.Guid("45FF811B-5881-41E3-A2F7-7CC9B6199FE0")]
	[global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
	public interface _INotifyConnPtEvents
	{
		/// <summary>
		/// The dispatcher invokes by DispId, so the number 1 must match the source's type library;
		/// changing parameter order or types breaks the call at run time rather than at compile
		/// time.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(1)]
		void NotifyEvent([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.InteropServices.In] string Application, [global::System.Runtime.InteropServices.In] global::NotifyHandler.ePQ_NOTIFY_TYPE Type, [global::System.Runtime.InteropServices.In] global::NotifyHandler.ePQ_NOTIFY_PRIORITY Priority, [global::System.Runtime.InteropServices.In] uint Code, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.InteropServices.In] string Description, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.InteropServices.In] string Source, [global::System.Runtime.InteropServices.In] global::System.DateTime TimeStamp);
	}

	/// <summary>
	/// Handler signature must mirror NotifyEvent parameter for parameter, since event wiring maps
	/// one onto the other.
	/// </summary>
	[global::System.Runtime.InteropServices.ComVisible(false)]
	public delegate void _INotifyConnPtEvents_NotifyEventEventHandler([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.InteropServices.In] string Application, [global::System.Runtime.InteropServices.In] global::NotifyHandler.ePQ_NOTIFY_TYPE Type, [global::System.Runtime.InteropServices.In] global::NotifyHandler.ePQ_NOTIFY_PRIORITY Priority, [global::System.Runtime.InteropServices.In] uint Code, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.InteropServices.In] string Description, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.InteropServices.In] string Source, [global::System.Runtime.InteropServices.In] global::System.DateTime TimeStamp);

	public enum ePQ_NOTIFY_ENCRYPTION_TYPE
	{
		ENCRYPTION_TYPE_NONE = 0,
		ENCRYPTION_TYPE_TLS = 1,
		ENCRYPTION_TYPE_SSL = 2,
		/// <summary>
		/// 9999 lies outside the encryption range and marks the setting as turned off rather than a
		/// connection mode.
		/// </summary>
		ENCRYPTION_TYPE_DISABLED = 9999
	}

	/// <summary>
	/// Priorities are powers of two, so values can be combined as bit flags, for example HIGH | LOW
	/// gives 5; UNKNOWN at zero is the default for an unset field.
	/// </summary>
	public enum ePQ_NOTIFY_PRIORITY
	{
		NOTIFY_PRIORITY_UNKNOWN = 0,
		NOTIFY_PRIORITY_HIGH = 1,
		NOTIFY_PRIORITY_MEDIUM = 2,
		NOTIFY_PRIORITY_LOW = 4,
		NOTIFY_PRIORITY_TEST = 8
	}

	public enum ePQ_NOTIFY_SMTP_AUTHENTICATION
	{
		SMTP_AUTH_ANONYMOUS = 0,
		SMTP_AUTH_BASIC = 1,
		SMTP_AUTH_NTLM = 2,
		/// <summary>
		/// 9999 marks sign-in as turned off, distinct from ANONYMOUS at zero.
		/// </summary>
		SMTP_AUTH_DISABLED = 9999
	}

	/// <summary>
	/// Same power-of-two layout as priority, for example ERROR | WARNING gives 3.
	/// </summary>
	public enum ePQ_NOTIFY_TYPE
	{
		NOTIFY_TYPE_UNKNOWN = 0,
		NOTIFY_TYPE_ERROR = 1,
		NOTIFY_TYPE_WARNING = 2,
		NOTIFY_TYPE_INFO = 4,
		NOTIFY_TYPE_TEST = 8
	}
}
