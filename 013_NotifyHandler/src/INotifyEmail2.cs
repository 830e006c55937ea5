/*
 * Extends INotifyEmail with handler settings: a read-only name, type and priority filters,
 * recipient address, SMTP server and port, sender address and an anonymous flag, each at a fixed
 * DispId.
 */
using System;
using System.Runtime.InteropServices;

namespace NotifyHandler;

[ComImport]
[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
[Guid("77279544-3423-4A85-A1BA-746B92E4C3B1")]
public interface INotifyEmail2 : INotifyEmail
{
  /// <summary>
  /// COM interop leaves base interface members out of a derived interface's vtable, so Notify is
  /// redeclared with new to keep its slot at the head of this interface.
  /// </summary>
  [DispId(256)]
  new void Notify(
      [MarshalAs(UnmanagedType.BStr)] string Application,
      ePQ_NOTIFY_TYPE Type,
      ePQ_NOTIFY_PRIORITY Priority,
      uint Code,
      [MarshalAs(UnmanagedType.BStr)] string Description,
      [MarshalAs(UnmanagedType.BStr)] string Source,
      DateTime TimeStamp);

  /// <summary>
  /// Name has a getter only, so callers can read it but not change it.
  /// </summary>
  [DispId(257)]
  string Name { [return: MarshalAs(UnmanagedType.BStr)] [DispId(257)] get; }

  [DispId(258)]
  ePQ_NOTIFY_TYPE TypeFilter { [DispId(258)] get; [DispId(258)] [param: In] set; }

  [DispId(259)]
  ePQ_NOTIFY_PRIORITY PriorityFilter { [DispId(259)] get; [DispId(259)] [param: In] set; }

  /// <summary>
  /// DispIds from 512 up hold the SMTP delivery settings, apart from the 256–259 range of the
  /// shared notification members.
  /// </summary>
  [DispId(512)]
  string Address { [return: MarshalAs(UnmanagedType.BStr)] [DispId(512)] get; [DispId(512)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

  [DispId(513)]
  string SMTPServer { [return: MarshalAs(UnmanagedType.BStr)] [DispId(513)] get; [DispId(513)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

  [DispId(514)]
  uint ServerPort { [DispId(514)] get; [DispId(514)] [param: In] set; }

  [DispId(515)]
  string AddressFrom { [return: MarshalAs(UnmanagedType.BStr)] [DispId(515)] get; [DispId(515)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

  [DispId(516)]
  bool Anonymous { [DispId(516)] get; [DispId(516)] [param: In] set; }
}
