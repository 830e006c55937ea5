/*
 * Exposes a COM e-mail notification object to managed code as a runtime callable wrapper.
 * Constructing NotifyEmailClass makes the runtime create the COM object registered under the class
 * Guid, and every member is an extern InternalCall stub whose call the runtime forwards to that
 * object, so the class holds no managed state of its own. Apart from the public Notify, members
 * are explicit implementations, so a caller must first cast to INotifyEmail2, INotifyEmail3,
 * INotifyEmail4 or INotifyHandler, which makes the runtime query the COM object for that
 * interface. Each later e-mail interface repeats the earlier one's members and adds more.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace NotifyHandler
{
    // CoClass NotifyEmailClass
    [Guid("69EB42D1-2701-437A-BFA4-EDA0042E2F0F")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FHidden)]
    [ComImport]
    public class NotifyEmailClass : INotifyEmail, NotifyEmail, INotifyEmail2, INotifyEmail3, INotifyEmail4, INotifyHandler
    {
        /// <summary>
        /// The only member callable on the class without a cast; DispId 0x100 is the dispatch ID
        /// late-bound callers use to reach it. The strings cross as In-only BSTRs, and TimeStamp is
        /// a DateTime, which COM interop marshals as an OLE Automation DATE.
        /// </summary>
        [DispId(0x100)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Notify([In][MarshalAs(UnmanagedType.BStr)] string Application, ePQ_NOTIFY_TYPE Type, ePQ_NOTIFY_PRIORITY Priority, uint Code, [In][MarshalAs(UnmanagedType.BStr)] string Description, [In][MarshalAs(UnmanagedType.BStr)] string Source, [In] DateTime TimeStamp);
        /// <summary>
        /// Takes the same seven arguments as the public Notify, but it is reached only through an
        /// INotifyEmail2 reference and is dispatched through that interface on the COM object
        /// rather than through the class's public member.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void INotifyEmail2.Notify([In][MarshalAs(UnmanagedType.BStr)] string Application, ePQ_NOTIFY_TYPE Type, ePQ_NOTIFY_PRIORITY Priority, uint Code, [In][MarshalAs(UnmanagedType.BStr)] string Description, [In][MarshalAs(UnmanagedType.BStr)] string Source, [In] DateTime TimeStamp);

        /// <summary>
        /// Name has only a getter in every interface here, so a handler's name cannot be changed
        /// from managed code.
        /// </summary>
        extern string INotifyEmail2.Name { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// The filter setters hand the enum value straight to the COM object with no managed check,
        /// so any value of the enum's underlying type gets through, including ones the enum does
        /// not name.
        /// </summary>
        extern ePQ_NOTIFY_TYPE INotifyEmail2.TypeFilter { [MethodImpl(MethodImplOptions.InternalCall)]get; [MethodImpl(MethodImplOptions.InternalCall)][param: In]set; }
        extern ePQ_NOTIFY_PRIORITY INotifyEmail2.PriorityFilter { [MethodImpl(MethodImplOptions.InternalCall)]get; [MethodImpl(MethodImplOptions.InternalCall)][param: In]set; }
        /// <summary>
        /// Address, SMTPServer and AddressFrom are plain BSTR properties that the managed side
        /// neither validates nor trims.
        /// </summary>
        extern string INotifyEmail2.Address { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)][param: In][param: MarshalAs(UnmanagedType.BStr)]set; }
        extern string INotifyEmail2.SMTPServer { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)][param: In][param: MarshalAs(UnmanagedType.BStr)]set; }
        /// <summary>
        /// ServerPort is an unsigned 32-bit value with no range check here, so a number such as
        /// 70000, above the largest TCP port 65535, still reaches the COM object unchanged.
        /// </summary>
        extern uint INotifyEmail2.ServerPort { [MethodImpl(MethodImplOptions.InternalCall)]get; [MethodImpl(MethodImplOptions.InternalCall)][param: In]set; }
        extern string INotifyEmail2.AddressFrom { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)][param: In][param: MarshalAs(UnmanagedType.BStr)]set; }
        extern bool INotifyEmail2.Anonymous { [MethodImpl(MethodImplOptions.InternalCall)]get; [MethodImpl(MethodImplOptions.InternalCall)][param: In]set; }

        /// <summary>
        /// INotifyEmail3 repeats every INotifyEmail2 member and adds the SMTP authentication
        /// settings below, so code holding only an INotifyEmail3 reference also reaches every
        /// INotifyEmail2 setting.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void INotifyEmail3.Notify([In][MarshalAs(UnmanagedType.BStr)] string Application, ePQ_NOTIFY_TYPE Type, ePQ_NOTIFY_PRIORITY Priority, uint Code, [In][MarshalAs(UnmanagedType.BStr)] string Description, [In][MarshalAs(UnmanagedType.BStr)] string Source, [In] DateTime TimeStamp);

        extern string INotifyEmail3.Name { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; }
        extern ePQ_NOTIFY_TYPE INotifyEmail3.TypeFilter { [MethodImpl(MethodImplOptions.InternalCall)]get; [MethodImpl(MethodImplOptions.InternalCall)][param: In]set; }
        extern ePQ_NOTIFY_PRIORITY INotifyEmail3.PriorityFilter { [MethodImpl(MethodImplOptions.InternalCall)]get; [MethodImpl(MethodImplOptions.InternalCall)][param: In]set; }
        extern string INotifyEmail3.Address { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)][param: In][param: MarshalAs(UnmanagedType.BStr)]set; }
        extern string INotifyEmail3.SMTPServer { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)][param: In][param: MarshalAs(UnmanagedType.BStr)]set; }
        extern uint INotifyEmail3.ServerPort { [MethodImpl(MethodImplOptions.InternalCall)]get; [MethodImpl(MethodImplOptions.InternalCall)][param: In]set; }
        extern string INotifyEmail3.AddressFrom { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)][param: In][param: MarshalAs(UnmanagedType.BStr)]set; }
        extern bool INotifyEmail3.Anonymous { [MethodImpl(MethodImplOptions.InternalCall)]get; [MethodImpl(MethodImplOptions.InternalCall)][param: In]set; }
        extern ePQ_NOTIFY_SMTP_AUTHENTICATION INotifyEmail3.Authentication { [MethodImpl(MethodImplOptions.InternalCall)]get; [MethodImpl(MethodImplOptions.InternalCall)][param: In]set; }
        extern string INotifyEmail3.User { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)][param: In][param: MarshalAs(UnmanagedType.BStr)]set; }
        /// <summary>
        /// Password has only a setter, so managed code can hand a password to the COM object but
        /// never read it back through these interfaces, whereas EncryptedPassword can be both read
        /// and written.
        /// </summary>
        extern string INotifyEmail3.Password { [MethodImpl(MethodImplOptions.InternalCall)][param: In][param: MarshalAs(UnmanagedType.BStr)]set; }
        extern string INotifyEmail3.EncryptedPassword { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)][param: In][param: MarshalAs(UnmanagedType.BStr)]set; }

        /// <summary>
        /// INotifyEmail4 is INotifyEmail3 plus HexEncryptedPassword. Each member is again its own
        /// explicit stub, so the same call made through INotifyEmail3 and through INotifyEmail4
        /// goes through different interface pointers on the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void INotifyEmail4.Notify([In][MarshalAs(UnmanagedType.BStr)] string Application, ePQ_NOTIFY_TYPE Type, ePQ_NOTIFY_PRIORITY Priority, uint Code, [In][MarshalAs(UnmanagedType.BStr)] string Description, [In][MarshalAs(UnmanagedType.BStr)] string Source, [In] DateTime TimeStamp);

        extern string INotifyEmail4.Name { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; }
        extern ePQ_NOTIFY_TYPE INotifyEmail4.TypeFilter { [MethodImpl(MethodImplOptions.InternalCall)]get; [MethodImpl(MethodImplOptions.InternalCall)][param: In]set; }
        extern ePQ_NOTIFY_PRIORITY INotifyEmail4.PriorityFilter { [MethodImpl(MethodImplOptions.InternalCall)]get; [MethodImpl(MethodImplOptions.InternalCall)][param: In]set; }
        extern string INotifyEmail4.Address { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)][param: In][param: MarshalAs(UnmanagedType.BStr)]set; }
        extern string INotifyEmail4.SMTPServer { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)][param: In][param: MarshalAs(UnmanagedType.BStr)]set; }
        extern uint INotifyEmail4.ServerPort { [MethodImpl(MethodImplOptions.InternalCall)]get; [MethodImpl(MethodImplOptions.InternalCall)][param: In]set; }
        extern string INotifyEmail4.AddressFrom { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)][param: In][param: MarshalAs(UnmanagedType.BStr)]set; }
        extern bool INotifyEmail4.Anonymous { [MethodImpl(MethodImplOptions.InternalCall)]get; [MethodImpl(MethodImplOptions.InternalCall)][param: In]set; }
        extern ePQ_NOTIFY_SMTP_AUTHENTICATION INotifyEmail4.Authentication { [MethodImpl(MethodImplOptions.InternalCall)]get; [MethodImpl(MethodImplOptions.InternalCall)][param: In]set; }
        extern string INotifyEmail4.User { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)][param: In][param: MarshalAs(UnmanagedType.BStr)]set; }
        extern string INotifyEmail4.Password { [MethodImpl(MethodImplOptions.InternalCall)][param: In][param: MarshalAs(UnmanagedType.BStr)]set; }
        extern string INotifyEmail4.EncryptedPassword { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)][param: In][param: MarshalAs(UnmanagedType.BStr)]set; }
        /// <summary>
        /// The only member INotifyEmail4 adds. Like EncryptedPassword, it is read and written as a
        /// BSTR with no conversion on the managed side.
        /// </summary>
        extern string INotifyEmail4.HexEncryptedPassword { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)][param: In][param: MarshalAs(UnmanagedType.BStr)]set; }

        /// <summary>
        /// INotifyHandler carries only Notify, Name and the two filters, the members shared by the
        /// e-mail, log, SNMP trap and system event classes. A caller can therefore keep any of the
        /// four behind one INotifyHandler reference, but it cannot set e-mail-specific properties
        /// through it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void INotifyHandler.Notify([In][MarshalAs(UnmanagedType.BStr)] string Application, ePQ_NOTIFY_TYPE Type, ePQ_NOTIFY_PRIORITY Priority, uint Code, [In][MarshalAs(UnmanagedType.BStr)] string Description, [In][MarshalAs(UnmanagedType.BStr)] string Source, [In] DateTime TimeStamp);

        extern string INotifyHandler.Name { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; }
        extern ePQ_NOTIFY_TYPE INotifyHandler.TypeFilter { [MethodImpl(MethodImplOptions.InternalCall)]get; [MethodImpl(MethodImplOptions.InternalCall)][param: In]set; }
        extern ePQ_NOTIFY_PRIORITY INotifyHandler.PriorityFilter { [MethodImpl(MethodImplOptions.InternalCall)]get; [MethodImpl(MethodImplOptions.InternalCall)][param: In]set; }
    }
} // namespace NotifyHandler
