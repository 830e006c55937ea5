/*
 * Wraps a COM system event notification object, which the runtime creates from the class Guid when
 * NotifySysEventClass is constructed. The extern InternalCall members carry no managed logic and
 * forward each call to that object. Apart from the public Notify, members are reached through an
 * INotifyHandler cast.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace NotifyHandler
{
    // CoClass NotifySysEventClass
    [Guid("74393394-DBA6-4077-AC4B-AB9A4B36BC90")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FHidden)]
    [ComImport]
    public class NotifySysEventClass : INotifySysEvent, NotifySysEvent, INotifyHandler
    {
        /// <summary>
        /// DispId 0x100 is the dispatch ID late-bound callers use for Notify. Strings cross as
        /// In-only BSTRs, and TimeStamp is marshaled as an OLE Automation DATE.
        /// </summary>
        [DispId(0x100)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Notify([In][MarshalAs(UnmanagedType.BStr)] string Application, ePQ_NOTIFY_TYPE Type, ePQ_NOTIFY_PRIORITY Priority, uint Code, [In][MarshalAs(UnmanagedType.BStr)] string Description, [In][MarshalAs(UnmanagedType.BStr)] string Source, [In] DateTime TimeStamp);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void INotifyHandler.Notify([In][MarshalAs(UnmanagedType.BStr)] string Application, ePQ_NOTIFY_TYPE Type, ePQ_NOTIFY_PRIORITY Priority, uint Code, [In][MarshalAs(UnmanagedType.BStr)] string Description, [In][MarshalAs(UnmanagedType.BStr)] string Source, [In] DateTime TimeStamp);

        extern string INotifyHandler.Name { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; }
        extern ePQ_NOTIFY_TYPE INotifyHandler.TypeFilter { [MethodImpl(MethodImplOptions.InternalCall)]get; [MethodImpl(MethodImplOptions.InternalCall)][param: In]set; }
        extern ePQ_NOTIFY_PRIORITY INotifyHandler.PriorityFilter { [MethodImpl(MethodImplOptions.InternalCall)]get; [MethodImpl(MethodImplOptions.InternalCall)][param: In]set; }
    }
} // namespace NotifyHandler
