/*
 * Declares managed views of COM notification components so .NET code can call them: handler
 * interfaces sharing a Notify method and name, type and priority filter properties, interfaces for
 * e-mail, log-file and SNMP trap settings, a serialized notify call, an initialize/terminate pair,
 * and three creatable coclass wrappers. The Guid attribute matches each type to its COM
 * counterpart, and ComImport tells the runtime that the code lives in the COM object, not in
 * managed code. Calling new on a class activates the COM object by its class id. Casting that
 * object to an interface issues a QueryInterface for the interface's id. Dual interfaces can be
 * called through the vtable or late-bound through IDispatch by dispatch id.
 */
namespace NotifyHandler
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	/// <summary>
	/// .NET does not lay out inherited members in a COM interface's vtable, so Notify, Name and the
	/// filters are declared again here ahead of the e-mail settings. Declaration order fixes the
	/// vtable slots, so reordering or removing a member sends every later call to the wrong slot.
	/// </summary>
	[Guid("02D6C2A3-C22C-477D-8C99-C9ABE5DF0C45"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	[ComImport]
	public interface INotifyEmail4 : INotifyEmail3
	{
		/// <summary>
		/// Strings cross as BSTRs and the DateTime as an OLE DATE. Every handler interface here
		/// gives Notify dispatch id 256, so late-bound callers reach it whichever interface they
		/// hold.
		/// </summary>
		[DispId(256)]
		void Notify([MarshalAs(UnmanagedType.BStr)] string Application, ePQ_NOTIFY_TYPE Type, ePQ_NOTIFY_PRIORITY Priority, uint Code, [MarshalAs(UnmanagedType.BStr)] string Description, [MarshalAs(UnmanagedType.BStr)] string Source, DateTime TimeStamp);
		[DispId(257)]
		string Name
		{
			// Each accessor repeats its property's dispatch id, so IDispatch property get and put
			// calls resolve to the same member.
			[DispId(257)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
		[DispId(258)]
		ePQ_NOTIFY_TYPE TypeFilter
		{
			[DispId(258)]
			get;
			[param: In]
			[DispId(258)]
			set;
		}
		[DispId(259)]
		ePQ_NOTIFY_PRIORITY PriorityFilter
		{
			[DispId(259)]
			get;
			[param: In]
			[DispId(259)]
			set;
		}
		/// <summary>
		/// The e-mail settings use dispatch ids from 512 upward, above the shared handler range of
		/// 256 to 259, so the two sets never collide under IDispatch.
		/// </summary>
		[DispId(512)]
		string Address
		{
			[DispId(512)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			[DispId(512)]
			set;
		}
		[DispId(513)]
		string SMTPServer
		{
			[DispId(513)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			[DispId(513)]
			set;
		}
		[DispId(514)]
		uint ServerPort
		{
			[DispId(514)]
			get;
			[param: In]
			[DispId(514)]
			set;
		}
		[DispId(515)]
		string AddressFrom
		{
			[DispId(515)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			[DispId(515)]
			set;
		}
		/// <summary>
		/// A bool on a COM interface is marshaled as a VARIANT_BOOL by default.
		/// </summary>
		[DispId(516)]
		bool Anonymous
		{
			[DispId(516)]
			get;
			[param: In]
			[DispId(516)]
			set;
		}
		[DispId(1536)]
		ePQ_NOTIFY_SMTP_AUTHENTICATION Authentication
		{
			[DispId(1536)]
			get;
			[param: In]
			[DispId(1536)]
			set;
		}
		[DispId(1537)]
		string User
		{
			[DispId(1537)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			[DispId(1537)]
			set;
		}
		/// <summary>
		/// Only a setter is declared, so managed code can write this value but cannot read it back
		/// through this property.
		/// </summary>
		[DispId(1538)]
		string Password
		{
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			[DispId(1538)]
			set;
		}
		[DispId(1539)]
		string EncryptedPassword
		{
			[DispId(1539)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			[DispId(1539)]
			set;
		}
		[DispId(2048)]
		string HexEncryptedPassword
		{
			[DispId(2048)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			[DispId(2048)]
			set;
		}
		[DispId(2049)]
		ePQ_NOTIFY_ENCRYPTION_TYPE Encryption
		{
			[DispId(2049)]
			get;
			[param: In]
			[DispId(2049)]
			set;
		}
	}

	/// <summary>
	/// The filter properties can be read and written, while Name is read-only.
	/// </summary>
	[Guid("92401748-57C5-4A0C-B2FF-EB9D8A7C5326"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	[ComImport]
	public interface INotifyHandler
	{
		[DispId(256)]
		void Notify([MarshalAs(UnmanagedType.BStr)] string Application, ePQ_NOTIFY_TYPE Type, ePQ_NOTIFY_PRIORITY Priority, uint Code, [MarshalAs(UnmanagedType.BStr)] string Description, [MarshalAs(UnmanagedType.BStr)] string Source, DateTime TimeStamp);
		[DispId(257)]
		string Name
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(257)]
			get;
		}
		[DispId(258)]
		ePQ_NOTIFY_TYPE TypeFilter
		{
			[DispId(258)]
			get;
			[param: In]
			[DispId(258)]
			set;
		}
		[DispId(259)]
		ePQ_NOTIFY_PRIORITY PriorityFilter
		{
			[DispId(259)]
			get;
			[param: In]
			[DispId(259)]
			set;
		}
	}

	/// <summary>
	/// This interface does not derive from INotifyHandler, so an object offers it only when a
	/// QueryInterface for this id succeeds.
	/// </summary>
	[Guid("5F55BAE3-6381-433E-9CDB-916D298DDB67"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	[ComImport]
	public interface INotifyHandlerMaintain
	{
		[DispId(1)]
		void Initialize();
		[DispId(2)]
		void Terminate();
	}

	[Guid("8B142CCC-5B23-4CDE-81CA-8BC580395D55"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	[ComImport]
	public interface INotifyLog : INotifyHandler
	{
		[DispId(256)]
		void Notify([MarshalAs(UnmanagedType.BStr)] string Application, ePQ_NOTIFY_TYPE Type, ePQ_NOTIFY_PRIORITY Priority, uint Code, [MarshalAs(UnmanagedType.BStr)] string Description, [MarshalAs(UnmanagedType.BStr)] string Source, DateTime TimeStamp);
		[DispId(512)]
		string FileName { [DispId(512)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In] [param: MarshalAs(UnmanagedType.BStr)] [DispId(512)] set; }
		[DispId(513)]
		string FilePath { [DispId(513)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In] [param: MarshalAs(UnmanagedType.BStr)] [DispId(513)] set; }
		/// <summary>
		/// In KB.
		/// </summary>
		[DispId(514)]
		uint MaxSize { [DispId(514)] get; [param: In] [DispId(514)] set; }
	}

	[Guid("EDCBE6B6-AA27-4A04-ADCE-7F4497329BA3"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	[ComImport]
	public interface INotifySNMPTrap : INotifyHandler
	{
		[DispId(256)]
		void Notify([MarshalAs(UnmanagedType.BStr)] string Application, ePQ_NOTIFY_TYPE Type, ePQ_NOTIFY_PRIORITY Priority, uint Code, [MarshalAs(UnmanagedType.BStr)] string Description, [MarshalAs(UnmanagedType.BStr)] string Source, DateTime TimeStamp);
		[DispId(512)]
		bool SNMPVersionV2 { [DispId(512)] get; [param: In] [DispId(512)] set; }
	}

	[Guid("8DF2B87C-E605-4C6B-BE15-FED2CE7CBD0F"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	[ComImport]
	public interface INotifySerialized
	{
		/// <summary>
		/// The argument list matches Notify, with SerializedResult in Description's place. Every
		/// parameter is marked In, so nothing is copied back to the caller.
		/// </summary>
		[DispId(1)]
		void NotifySerialized([MarshalAs(UnmanagedType.BStr), In] string Application, [In] ePQ_NOTIFY_TYPE Type, [In] ePQ_NOTIFY_PRIORITY Priority, [In] uint Code, [MarshalAs(UnmanagedType.BStr), In] string SerializedResult, [MarshalAs(UnmanagedType.BStr), In] string Source, [In] DateTime TimeStamp);
	}

	/// <summary>
	/// The only member is a redeclared Notify, so this interface differs from INotifyHandler in its
	/// declared members only by its interface id.
	/// </summary>
	[Guid("35AF302A-6108-444B-9085-84D14AD5C8A3"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	[ComImport]
	public interface INotifySysEvent : INotifyHandler
	{
		[DispId(256)]
		void Notify([MarshalAs(UnmanagedType.BStr)] string Application, ePQ_NOTIFY_TYPE Type, ePQ_NOTIFY_PRIORITY Priority, uint Code, [MarshalAs(UnmanagedType.BStr)] string Description, [MarshalAs(UnmanagedType.BStr)] string Source, DateTime TimeStamp);
	}

	/// <summary>
	/// The class is hidden from type-library browsers but can be created. ClassInterfaceType.None
	/// means no class interface is generated, so callers work through the implemented interfaces.
	/// </summary>
	[Guid("1CBC6FC9-4036-412B-BBE0-63EB3B993BD8"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FCanCreate), ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	public class NotifyAppClass : INotifyApp, NotifyApp, INotifyHandler, INotifySerialized
	{
		/// <summary>
		/// InternalCall extern members have no managed body, and the runtime routes each call to
		/// the underlying COM object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(256)]
		public virtual extern void Notify([MarshalAs(UnmanagedType.BStr)] string Application, ePQ_NOTIFY_TYPE Type, ePQ_NOTIFY_PRIORITY Priority, uint Code, [MarshalAs(UnmanagedType.BStr)] string Description, [MarshalAs(UnmanagedType.BStr)] string Source, DateTime TimeStamp);

		/// <summary>
		/// This explicit implementation serves calls made through an INotifyHandler reference. The
		/// public Notify above serves calls made on the class itself.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void INotifyHandler.Notify([MarshalAs(UnmanagedType.BStr)] string Application, ePQ_NOTIFY_TYPE Type, ePQ_NOTIFY_PRIORITY Priority, uint Code, [MarshalAs(UnmanagedType.BStr)] string Description, [MarshalAs(UnmanagedType.BStr)] string Source, DateTime TimeStamp);

		extern string INotifyHandler.Name
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		extern ePQ_NOTIFY_TYPE INotifyHandler.TypeFilter
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		extern ePQ_NOTIFY_PRIORITY INotifyHandler.PriorityFilter
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// This member is public and virtual, so it serves INotifySerialized callers and direct
		/// calls on the class alike.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void NotifySerialized([MarshalAs(UnmanagedType.BStr)] string Application, ePQ_NOTIFY_TYPE Type, ePQ_NOTIFY_PRIORITY Priority, uint Code, [MarshalAs(UnmanagedType.BStr)] string SerializedResult, [MarshalAs(UnmanagedType.BStr)] string Source, DateTime TimeStamp);
	}

	/// <summary>
	/// This object's Notify takes no Application argument. Application reaches it only through
	/// Initialize, together with ConfigFile.
	/// </summary>
	[Guid("14F7210E-341B-4957-AA9E-654E86B6004C"), TypeLibType(TypeLibTypeFlags.FCanCreate), ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	public class NotifyClass : INotify, Notify
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern void Initialize([MarshalAs(UnmanagedType.BStr), In] string Application, [MarshalAs(UnmanagedType.BStr), In] string ConfigFile);

		/// <summary>
		/// The handler comes back as a raw IUnknown. Casting it to a handler interface triggers a
		/// QueryInterface, and the cast throws InvalidCastException if the object lacks that
		/// interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		public virtual extern object GetHandler([MarshalAs(UnmanagedType.BStr)] string HandlerID);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		public virtual extern void Notify(ePQ_NOTIFY_TYPE Type, ePQ_NOTIFY_PRIORITY Priority, uint Code, [MarshalAs(UnmanagedType.BStr)] string Description, [MarshalAs(UnmanagedType.BStr)] string Source, DateTime TimeStamp);
	}

	/// <summary>
	/// The ComSourceInterfaces string names the outgoing event interface and ends in a double null,
	/// as the attribute's string form requires.
	/// </summary>
	[Guid("0A70EF18-FC1B-49F8-BA07-12E82E4B1376"), TypeLibType(TypeLibTypeFlags.FCanCreate), ComSourceInterfaces("NotifyHandler._INotifyConnPtEvents\0\0"), ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	public class NotifyConnPtClass : INotifyConnPt, NotifyConnPt, _INotifyConnPtEvents_Event, INotifyHandler, INotifySerialized
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(256)]
		public virtual extern void Notify([MarshalAs(UnmanagedType.BStr)] string Application, NotifyHandler.ePQ_NOTIFY_TYPE Type, NotifyHandler.ePQ_NOTIFY_PRIORITY Priority, uint Code, [MarshalAs(UnmanagedType.BStr)] string Description, [MarshalAs(UnmanagedType.BStr)] string Source, DateTime TimeStamp);

		/// <summary>
		/// This explicit form serves INotifyHandler references, while the public Notify above
		/// serves direct calls on the class.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void INotifyHandler.Notify([MarshalAs(UnmanagedType.BStr)] string Application, NotifyHandler.ePQ_NOTIFY_TYPE Type, NotifyHandler.ePQ_NOTIFY_PRIORITY Priority, uint Code, [MarshalAs(UnmanagedType.BStr)] string Description, [MarshalAs(UnmanagedType.BStr)] string Source, DateTime TimeStamp);

		extern string INotifyHandler.Name
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		extern NotifyHandler.ePQ_NOTIFY_TYPE INotifyHandler.TypeFilter
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		extern NotifyHandler.ePQ_NOTIFY_PRIORITY INotifyHandler.PriorityFilter
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void NotifySerialized([MarshalAs(UnmanagedType.BStr)] string Application, NotifyHandler.ePQ_NOTIFY_TYPE Type, NotifyHandler.ePQ_NOTIFY_PRIORITY Priority, uint Code, [MarshalAs(UnmanagedType.BStr)] string SerializedResult, [MarshalAs(UnmanagedType.BStr)] string Source, DateTime TimeStamp);

		/// <summary>
		/// Adding a delegate makes the runtime advise a sink on the object's connection point for
		/// _INotifyConnPtEvents. Removing the delegate unadvises that sink.
		/// </summary>
		public virtual extern event _INotifyConnPtEvents_NotifyEventEventHandler NotifyEvent;
	}
}
