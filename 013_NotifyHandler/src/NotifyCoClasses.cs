using System.Runtime.InteropServices;

namespace NotifyHandler;

// Coclass interfaces of the type library: each pairs a handler's default interface with its class.
[ComImport, Guid("AA946280-2478-45B1-BD8A-402DFAF77D08"), CoClass(typeof(NotifyAppClass))]
public interface NotifyApp : INotifyApp { }

/// <summary>
/// Each Guid is the interface's ID in the type library and must match it for casts and creation to
/// bind. CoClass lets C# code write new Notify() to create a NotifyClass.
/// </summary>
[ComImport, Guid("9A8A9BD9-F941-4301-A277-DE99E6413389"), CoClass(typeof(NotifyClass))]
public interface Notify : INotify { }

[ComImport, Guid("7E9D57D1-3ABB-4414-BA38-2677FB634559"), CoClass(typeof(NotifyConnPtClass))]
public interface NotifyConnPt : INotifyConnPt, _INotifyConnPtEvents_Event { }

[ComImport, Guid("52E5E46C-6854-41F9-89F7-C0D787D8CB13"), CoClass(typeof(NotifyEmailClass))]
public interface NotifyEmail : INotifyEmail { }

[ComImport, Guid("8B142CCC-5B23-4CDE-81CA-8BC580395D55"), CoClass(typeof(NotifyLogClass))]
public interface NotifyLog : INotifyLog { }

[ComImport, Guid("EDCBE6B6-AA27-4A04-ADCE-7F4497329BA3"), CoClass(typeof(NotifySNMPTrapClass))]
public interface NotifySNMPTrap : INotifySNMPTrap { }

[ComImport, Guid("35AF302A-6108-444B-9085-84D14AD5C8A3"), CoClass(typeof(NotifySysEventClass))]
public interface NotifySysEvent : INotifySysEvent { }

/// <summary>
/// Maps the .NET NotifyEvent onto the COM connection point through the event provider.
/// ComVisible(false) keeps this interface out of what COM sees.
/// </summary>
[ComEventInterface(typeof(_INotifyConnPtEvents), typeof(_INotifyConnPtEvents_EventProvider))]
[ComVisible(false)]
public interface _INotifyConnPtEvents_Event
{
  event _INotifyConnPtEvents_NotifyEventEventHandler NotifyEvent;
}
