using System;
using System.Runtime.InteropServices;

namespace NotifyHandler;

/// <remarks>
/// The wrapper class for _INotifyConnPtEvents_SinkHelper SinkHelper.
[ClassInterface(ClassInterfaceType.None)]
[TypeLibType(TypeLibTypeFlags.FHidden)]
public sealed class _INotifyConnPtEvents_SinkHelper : _INotifyConnPtEvents
{
  /// <summary>
  /// Set after Advise by the event provider. While it is null, incoming notices are dropped.
  /// </summary>
  public _INotifyConnPtEvents_NotifyEventEventHandler m_NotifyEventDelegate;
  /// <summary>
  /// Cookie from Advise. The provider passes it to Unadvise when this handler is removed.
  /// </summary>
  public int m_dwCookie;

  /// <summary>
  /// A wrapper function that delegates the call to the user function.Implements _INotifyConnPtEvents.NotifyEvent.
  /// </summary>
  public void NotifyEvent(
      string A_1,
      ePQ_NOTIFY_TYPE A_2,
      ePQ_NOTIFY_PRIORITY A_3,
      uint A_4,
      string A_5,
      string A_6,
      DateTime A_7)
  {
    // A callback that arrives between Advise and the delegate being assigned is ignored here.
    if (m_NotifyEventDelegate == null)
      return;
    this.m_NotifyEventDelegate(A_1, A_2, A_3, A_4, A_5, A_6, A_7);
  }

  internal _INotifyConnPtEvents_SinkHelper()
  {
    this.m_dwCookie = 0;
    this.m_NotifyEventDelegate = (_INotifyConnPtEvents_NotifyEventEventHandler) null;
  }
}
