/*
 * Declares a dual COM interface extending INotifyHandler whose Notify, at DispId 256, takes an
 * application name followed by the notification's type, priority, code, description, source and
 * timestamp.
 */
using System;
using System.Runtime.InteropServices;

namespace NotifyHandler;

[ComImport]
[Guid("AA946280-2478-45B1-BD8A-402DFAF77D08")]
[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
public interface INotifyApp : INotifyHandler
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
