/*
 * Declares a dual COM interface extending INotifyHandler with a Notify at DispId 256 that takes an
 * application name plus the notification's type, priority, code, description, source and
 * timestamp.
 */
using System;
using System.Runtime.InteropServices;

namespace NotifyHandler;

[ComImport]
[Guid("52E5E46C-6854-41F9-89F7-C0D787D8CB13")]
[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
public interface INotifyEmail : INotifyHandler
{
  [DispId(256)]
  void Notify(
      [MarshalAs(UnmanagedType.BStr)] string Application,
      ePQ_NOTIFY_TYPE Type,
      ePQ_NOTIFY_PRIORITY Priority,
      uint Code,
      [MarshalAs(UnmanagedType.BStr)] string Description,
      [MarshalAs(UnmanagedType.BStr)] string Source,
      DateTime TimeStamp);
}
