/*
 * Bridges a .NET event to a COM connection point: each handler added to NotifyEvent gets its own
 * sink object advised on the source object's connection point, and removing the handler unadvises
 * that sink. The connection point is looked up on the first subscription and released when the
 * last sink is removed or on Dispose, with every step run under a lock on the provider instance.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace NotifyHandler;

/// <remarks>
/// The wrapper class for _INotifyConnPtEvents_EventProvider EventProvider.
internal sealed class _INotifyConnPtEvents_EventProvider : 
  _INotifyConnPtEvents_Event,
  IDisposable
{
  /// <summary>
  /// Held weakly so this provider does not by itself keep the source object alive.
  /// </summary>
  private WeakReference m_wkConnectionPointContainer;
  /// <summary>
  /// One sink per subscription, in the order they were added; null until Init runs and again after
  /// the last removal or Dispose.
  /// </summary>
  private ArrayList m_aEventSinkHelpers;
  private IConnectionPoint m_ConnectionPoint;

  /// <summary>
  /// Initializes the connection to the source interface trough this object.
  /// </summary>
  private void Init()
  {
    IConnectionPointContainer target = (IConnectionPointContainer) this.m_wkConnectionPointContainer.Target;
    IConnectionPoint ppCP;
    // Interface ID of the event source interface to look up on the container.
    Guid guid = new Guid(new byte[16]
    {
      (byte) 27,
      (byte) 129,
      byte.MaxValue,
      (byte) 69,
      (byte) 129,
      (byte) 88,
      (byte) 227,
      (byte) 65,
      (byte) 162,
      (byte) 247,
      (byte) 124,
      (byte) 201,
      (byte) 182,
      (byte) 25,
      (byte) 159,
      (byte) 224
    });
    target.FindConnectionPoint(ref guid, out ppCP);
    this.m_ConnectionPoint = (IConnectionPoint) ppCP;
    this.m_aEventSinkHelpers = new ArrayList();
  }

  /// <summary>
  /// An event registration entry point
  /// </summary>
  public void add_NotifyEvent(_INotifyConnPtEvents_NotifyEventEventHandler A_1)
  {
    bool lockTaken = false;
    try
    {
      Monitor.Enter((object) this, ref lockTaken);
      // The connection point and sink list are created on the first subscription, or again after
      // they were torn down.
      if (this.m_ConnectionPoint == null)
        this.Init();
      _INotifyConnPtEvents_SinkHelper connPtEventsSinkHelper = new _INotifyConnPtEvents_SinkHelper();
      int pdwCookie = 0;
      // Advise registers the sink with the COM source and returns the cookie that Unadvise later
      // needs to detach that exact sink.
      this.m_ConnectionPoint.Advise((object) connPtEventsSinkHelper, out pdwCookie);
      connPtEventsSinkHelper.m_dwCookie = pdwCookie;
      connPtEventsSinkHelper.m_NotifyEventDelegate = A_1;
      this.m_aEventSinkHelpers.Add((object) connPtEventsSinkHelper);
    }
    finally
    {
      if (lockTaken)
        Monitor.Exit((object) this);
    }
  }

  /// <summary>
  /// An event un-registration entry point
  /// </summary>
  public void remove_NotifyEvent(_INotifyConnPtEvents_NotifyEventEventHandler A_1)
  {
    try
    {
      Monitor.Enter((object) this);
      if (this.m_aEventSinkHelpers != null)
      {
        int count = this.m_aEventSinkHelpers.Count;
        for (int index = 0; index < count; ++index)
        {
          _INotifyConnPtEvents_SinkHelper aEventSinkHelper = (_INotifyConnPtEvents_SinkHelper) this.m_aEventSinkHelpers[index];
          // Matching is by delegate equality and stops at the first match, so a handler added
          // twice needs two removals.
          if (aEventSinkHelper.m_NotifyEventDelegate != null && aEventSinkHelper.m_NotifyEventDelegate.Equals((object) A_1))
          {
            this.m_aEventSinkHelpers.RemoveAt(index);
            this.m_ConnectionPoint.Unadvise(aEventSinkHelper.m_dwCookie);
            // count was read before RemoveAt, so a value of 1 means the list is now empty and the
            // connection point can be released.
            if (count <= 1)
            {
              Marshal.ReleaseComObject((object) this.m_ConnectionPoint);
              this.m_ConnectionPoint = (IConnectionPoint) null;
              this.m_aEventSinkHelpers = (ArrayList) null;
            }
            break;
          }
        }
      }
    }
    finally
    {
      Monitor.Exit((object) this);
    }
  }

  event _INotifyConnPtEvents_NotifyEventEventHandler _INotifyConnPtEvents_Event.NotifyEvent
  {
    add { add_NotifyEvent(value); }
    remove { remove_NotifyEvent(value); }
  }

  /// <summary>
  /// Class constructor
  /// </summary>
  public _INotifyConnPtEvents_EventProvider(object A_1)
  {
    this.m_wkConnectionPointContainer = new WeakReference((object) (IConnectionPointContainer) A_1, false);
  }

  /// <summary>
  /// Public destructor
  /// </summary>
  public void Dispose()
  {
    bool lockTaken = false;
    try
    {
      Monitor.Enter((object) this, ref lockTaken);
      if (this.m_ConnectionPoint != null)
      {
        if (this.m_aEventSinkHelpers != null)
        {
          // Detaches every remaining sink before the connection point itself is released.
          foreach (_INotifyConnPtEvents_SinkHelper aEventSinkHelper in this.m_aEventSinkHelpers)
            this.m_ConnectionPoint.Unadvise(aEventSinkHelper.m_dwCookie);
          this.m_aEventSinkHelpers = (ArrayList) null;
        }
        Marshal.ReleaseComObject((object) this.m_ConnectionPoint);
        this.m_ConnectionPoint = (IConnectionPoint) null;
      }
    }
    finally
    {
      if (lockTaken)
        Monitor.Exit((object) this);
    }
    GC.SuppressFinalize((object) this);
  }
}
