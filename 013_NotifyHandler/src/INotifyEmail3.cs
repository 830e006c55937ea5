/*
 * Extends INotifyEmail2 with SMTP authentication settings: an authentication mode, a user name, a
 * write-only password and an encrypted password that can be read and written. Every inherited
 * member is redeclared with new, keeping its DispId and its order, so this interface's vtable
 * keeps the inherited slots ahead of the new ones.
 */
using System;
using System.Runtime.InteropServices;

namespace NotifyHandler;

[ComImport]
[Guid("DEF0E68B-D942-49B8-AA74-B64AC6FF11E3")]
[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
public interface INotifyEmail3 : INotifyEmail2
{
  /// <summary>
  /// Member order here fixes the vtable slots, so reordering or dropping any of these
  /// redeclarations would route calls to the wrong method on the COM object.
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

  [DispId(257)]
  new string Name { [return: MarshalAs(UnmanagedType.BStr)] [DispId(257)] get; }

  [DispId(258)]
  new ePQ_NOTIFY_TYPE TypeFilter { [DispId(258)] get; [DispId(258)] [param: In] set; }

  [DispId(259)]
  new ePQ_NOTIFY_PRIORITY PriorityFilter { [DispId(259)] get; [DispId(259)] [param: In] set; }

  [DispId(512)]
  new string Address { [return: MarshalAs(UnmanagedType.BStr)] [DispId(512)] get; [DispId(512)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

  [DispId(513)]
  new string SMTPServer { [return: MarshalAs(UnmanagedType.BStr)] [DispId(513)] get; [DispId(513)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

  [DispId(514)]
  new uint ServerPort { [DispId(514)] get; [DispId(514)] [param: In] set; }

  [DispId(515)]
  new string AddressFrom { [return: MarshalAs(UnmanagedType.BStr)] [DispId(515)] get; [DispId(515)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

  [DispId(516)]
  new bool Anonymous { [DispId(516)] get; [DispId(516)] [param: In] set; }

  [DispId(1536)]
  ePQ_NOTIFY_SMTP_AUTHENTICATION Authentication { [DispId(1536)] get; [DispId(1536)] [param: In] set; }

  [DispId(1537)]
  string User { [return: MarshalAs(UnmanagedType.BStr)] [DispId(1537)] get; [DispId(1537)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

  /// <summary>
  /// Password has a setter and no getter, so it can be written but never read back through this
  /// interface.
  /// </summary>
  [DispId(1538)]
  string Password { [DispId(1538)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

  [DispId(1539)]
  string EncryptedPassword { [return: MarshalAs(UnmanagedType.BStr)] [DispId(1539)] get; [DispId(1539)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
}
