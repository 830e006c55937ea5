/*
 * Declares a dual COM interface with a fixed ID: a caller initializes it with an application name
 * and configuration file, fetches handler objects by ID and submits notifications.
 */
using System;
using System.Runtime.InteropServices;

namespace NotifyHandler;

[ComImport]
[Guid("9A8A9BD9-F941-4301-A277-DE99E6413389")]
[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
public interface INotify
{
  [DispId(1)]
  void Initialize([In, MarshalAs(UnmanagedType.BStr)] string Application, [In, MarshalAs(UnmanagedType.BStr)] string ConfigFile);

  /// <summary>
  /// The handler comes back as a bare IUnknown, which the caller casts to the interface it needs.
  /// </summary>
  [DispId(3)]
  [return: MarshalAs(UnmanagedType.IUnknown)]
  object GetHandler([MarshalAs(UnmanagedType.BStr)] string HandlerID);

  [DispId(4)]
  void Notify(
      ePQ_NOTIFY_TYPE Type,
      ePQ_NOTIFY_PRIORITY Priority,
      uint Code,
      [MarshalAs(UnmanagedType.BStr)] string Description,
      [MarshalAs(UnmanagedType.BStr)] string Source,
      DateTime TimeStamp);
}
