/*
 * Declares a dual, non-extensible COM interface over INotifyHandler with the same Notify shape at
 * DispId 256, so its dispatch implementation exposes only the members declared here.
 */
using System;
using System.Runtime.InteropServices;

namespace NotifyHandler;

[ComImport]
[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
[Guid("7E9D57D1-3ABB-4414-BA38-2677FB634559")]
public interface INotifyConnPt : INotifyHandler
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
