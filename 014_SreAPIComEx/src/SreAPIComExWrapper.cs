/*
 * Gives managed code access to a COM component through dual interfaces and creatable classes for
 * several element containers and driver info, and turns the component's connection-point callbacks
 * into .NET events. The event provider is built over an object that must implement
 * IConnectionPointContainer. The first handler added to any of its four events looks up the
 * connection point, and every handler then gets its own sink helper registered with Advise. When
 * the COM source fires a callback, every registered sink receives it, but each sink forwards only
 * the event whose delegate it holds. Removing the last handler unadvises and releases the
 * connection point, so a later add starts again from the lookup.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;

namespace SreAPIComEx
{
	/// <summary>
	/// Attributes defined for this class
	/// </summary>
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[global::System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	public sealed class _ISreAPIOperationsEvents_SinkHelper : global::SreAPIComEx._ISreAPIOperationsEvents
	{
		#region Implementation of _ISreAPIOperationsEvents

		/// <summary>
		/// Set by the provider only when this sink was created for the AdkInstallStatus event; it
		/// stays null on sinks made for any other event.
		/// </summary>
		public _ISreAPIOperationsEvents_AdkInstallStatusEventHandler m_AdkInstallStatusDelegate;

		/// <summary>
		/// Called by the COM source on every advised sink. For example, with one AdkInstallStatus
		/// sink and two SrdCreationStatus sinks advised, this callback reaches all three, but only
		/// the first has a delegate here, so only its handler runs.
		/// </summary>
		public void AdkInstallStatus(eADK_INSTALL_EVENTS A_1)
		{
			// Copying the field to a local first means a concurrent change to the field between
			// the null check and the call cannot turn into a call on null.
			_ISreAPIOperationsEvents_AdkInstallStatusEventHandler h = m_AdkInstallStatusDelegate;

			if (h != null)
				h(A_1);
		}

		public _ISreAPIOperationsEvents_SrdCreationStatusEventHandler m_SrdCreationStatusDelegate;

		public void SrdCreationStatus(UInt32 A_1, UInt32 A_2, String A_3)
		{
			_ISreAPIOperationsEvents_SrdCreationStatusEventHandler h = m_SrdCreationStatusDelegate;

			if (h != null)
				h(A_1, A_2, A_3);
		}

		public _ISreAPIOperationsEvents_SrdProgressStatusEventHandler m_SrdProgressStatusDelegate;

		public void SrdProgressStatus(UInt32 A_1, UInt32 A_2, Object A_3)
		{
			_ISreAPIOperationsEvents_SrdProgressStatusEventHandler h = m_SrdProgressStatusDelegate;

			if (h != null)
				h(A_1, A_2, A_3);
		}

		public _ISreAPIOperationsEvents_RemoveLorStatusEventHandler m_RemoveLorStatusDelegate;

		public void RemoveLorStatus(eSRD_STATE A_1, UInt32 A_2, String A_3)
		{
			_ISreAPIOperationsEvents_RemoveLorStatusEventHandler h = m_RemoveLorStatusDelegate;

			if (h != null)
				h(A_1, A_2, A_3);
		}

		#endregion

		/// <summary>
		/// Internal, so only code in this assembly, such as the event provider, creates sinks. The
		/// provider fills in the cookie and exactly one delegate right after Advise.
		/// </summary>
		internal _ISreAPIOperationsEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_AdkInstallStatusDelegate = null;
			m_SrdCreationStatusDelegate = null;
			m_SrdProgressStatusDelegate = null;
			m_RemoveLorStatusDelegate = null;
		}

		/// <summary>
		/// Cookie returned by IConnectionPoint.Advise for this sink; the matching remove accessor
		/// passes it to Unadvise to end this one subscription.
		/// </summary>
		public int m_dwCookie;
	}

	#region EventProvider

	/// <summary>
	/// Summary description for _ISreAPIOperationsEvents_EventProvider.
	/// </summary>
	internal sealed partial class _ISreAPIOperationsEvents_EventProvider : _ISreAPIOperationsEvents_Event, IDisposable
	{
		/// <summary>
		/// Held weakly, with trackResurrection false, so the provider does not keep the COM
		/// container alive. Init needs the container still reachable, because Target is null once
		/// it has been collected.
		/// </summary>
		private System.WeakReference m_wkConnectionPointContainer;
		/// <summary>
		/// One sink helper per added handler, across all four events. Null until the first add, and
		/// set back to null when the last helper is removed.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Shared by all four events. Null means no handler is attached; the add accessors use that
		/// as the signal to call Init.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Finds the connection point for the event interface on the container and starts an empty
		/// sink list. Callers hold the lock and call it only while m_ConnectionPoint is null.
		/// </summary>
		private void Init()
		{
			IConnectionPoint tmpConnectionPoint = null;
			// Interface ID of the outgoing event interface, passed by reference to
			// FindConnectionPoint on the weakly held container.
			Guid tmpIID = new Guid(new byte[] {
				0x94, 0xC6, 0x80, 0x8D, 0xD3, 0xD0, 0x9C, 0x46, 0x93, 0x43, 0x6F, 0xAC, 0x16, 0x47, 0xD5, 0x11
			});
			((IConnectionPointContainer) m_wkConnectionPointContainer.Target).FindConnectionPoint(ref tmpIID, out  tmpConnectionPoint);

			m_ConnectionPoint = ( IConnectionPoint) tmpConnectionPoint;
			// A fresh list replaces any earlier one, which is null at this point after the last
			// remove.
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Adds or removes an event handling delegate of this connectable event.
		/// </summary>
		public event _ISreAPIOperationsEvents_AdkInstallStatusEventHandler AdkInstallStatus
		{
			// Each add makes a separate COM subscription: adding the same handler twice yields two
			// sinks, two cookies and two invocations per callback.
			add
			{
				// Every accessor of all four events locks the same object, because they share the
				// list and the connection point.
				lock(this)
				{
					// Covers both the first subscription and re-subscription after the last
					// handler was removed, which nulls the connection point.
					if (m_ConnectionPoint == null)
					{
						Init();
					}

					_ISreAPIOperationsEvents_SinkHelper tmpSinkHelper = new _ISreAPIOperationsEvents_SinkHelper();
					int dwCookie = 0;
					// Advise gives the COM source a reference to the sink and returns the cookie.
					// If Advise throws, nothing is added to the list.
					m_ConnectionPoint.Advise(tmpSinkHelper, out dwCookie);
					tmpSinkHelper.m_dwCookie = dwCookie;
					// The delegate is attached only after Advise, so a callback arriving in
					// between finds a null field and is dropped.
					tmpSinkHelper.m_AdkInstallStatusDelegate = value;
					m_aEventSinkHelpers.Add(tmpSinkHelper);
				}
			}
			// Removes only the first sink whose AdkInstallStatus delegate equals the given one. A
			// handler that was never added, or a call made when no handlers are attached, does
			// nothing.
			remove
			{
				lock(this)
				{
					if (m_aEventSinkHelpers != null)
					{
						// Captured before RemoveAt; the loop breaks right after removing, so the
						// shrinking list never shifts an index still in use.
						int helperCount = m_aEventSinkHelpers.Count;
						for (int i = 0 ; i < helperCount ; i++)
						{
							_ISreAPIOperationsEvents_SinkHelper tmpSinkHelper = (_ISreAPIOperationsEvents_SinkHelper) m_aEventSinkHelpers[i];

							// Sinks made for other events have null here and are skipped, so a
							// handler added to two events is removed only from this one.
							if (tmpSinkHelper.m_AdkInstallStatusDelegate != null && tmpSinkHelper.m_AdkInstallStatusDelegate.Equals(value))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								// Ends this sink's COM subscription using the cookie stored when
								// it was advised.
								m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);

								// The count was taken before removal, so 1 means the list is now
								// empty. The connection point is then released and both fields are
								// nulled, and the next add calls Init again.
								if (helperCount == 1)
								{
									Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}

								break;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Adds or removes an event handling delegate of this connectable event.
		/// </summary>
		public event _ISreAPIOperationsEvents_SrdCreationStatusEventHandler SrdCreationStatus
		{
			// Same flow as AdkInstallStatus: one advised sink per handler, with only
			// m_SrdCreationStatusDelegate set on it.
			add
			{
				lock(this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}

					_ISreAPIOperationsEvents_SinkHelper tmpSinkHelper = new _ISreAPIOperationsEvents_SinkHelper();
					int dwCookie = 0;
					m_ConnectionPoint.Advise(tmpSinkHelper, out dwCookie);
					tmpSinkHelper.m_dwCookie = dwCookie;
					tmpSinkHelper.m_SrdCreationStatusDelegate = value;
					m_aEventSinkHelpers.Add(tmpSinkHelper);
				}
			}
			// Matches on m_SrdCreationStatusDelegate only and tears down the connection point when
			// the removed sink was the last one of any event.
			remove
			{
				lock(this)
				{
					if (m_aEventSinkHelpers != null)
					{
						int helperCount = m_aEventSinkHelpers.Count;
						for (int i = 0 ; i < helperCount ; i++)
						{
							_ISreAPIOperationsEvents_SinkHelper tmpSinkHelper = (_ISreAPIOperationsEvents_SinkHelper) m_aEventSinkHelpers[i];

							if (tmpSinkHelper.m_SrdCreationStatusDelegate != null && tmpSinkHelper.m_SrdCreationStatusDelegate.Equals(value))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);

								if (helperCount == 1)
								{
									Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}

								break;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Adds or removes an event handling delegate of this connectable event.
		/// </summary>
		public event _ISreAPIOperationsEvents_SrdProgressStatusEventHandler SrdProgressStatus
		{
			// Same flow as the other events, with the handler stored in
			// m_SrdProgressStatusDelegate of a newly advised sink.
			add
			{
				lock(this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}

					_ISreAPIOperationsEvents_SinkHelper tmpSinkHelper = new _ISreAPIOperationsEvents_SinkHelper();
					int dwCookie = 0;
					m_ConnectionPoint.Advise(tmpSinkHelper, out dwCookie);
					tmpSinkHelper.m_dwCookie = dwCookie;
					tmpSinkHelper.m_SrdProgressStatusDelegate = value;
					m_aEventSinkHelpers.Add(tmpSinkHelper);
				}
			}
			// Looks for the first sink whose m_SrdProgressStatusDelegate equals the given handler;
			// sinks of other events are ignored.
			remove
			{
				lock(this)
				{
					if (m_aEventSinkHelpers != null)
					{
						int helperCount = m_aEventSinkHelpers.Count;
						for (int i = 0 ; i < helperCount ; i++)
						{
							_ISreAPIOperationsEvents_SinkHelper tmpSinkHelper = (_ISreAPIOperationsEvents_SinkHelper) m_aEventSinkHelpers[i];

							if (tmpSinkHelper.m_SrdProgressStatusDelegate != null && tmpSinkHelper.m_SrdProgressStatusDelegate.Equals(value))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);

								if (helperCount == 1)
								{
									Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}

								break;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Adds or removes an event handling delegate of this connectable event.
		/// </summary>
		public event _ISreAPIOperationsEvents_RemoveLorStatusEventHandler RemoveLorStatus
		{
			// Same flow as the other events, with the handler stored in m_RemoveLorStatusDelegate
			// of a newly advised sink.
			add
			{
				lock(this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}

					_ISreAPIOperationsEvents_SinkHelper tmpSinkHelper = new _ISreAPIOperationsEvents_SinkHelper();
					int dwCookie = 0;
					m_ConnectionPoint.Advise(tmpSinkHelper, out dwCookie);
					tmpSinkHelper.m_dwCookie = dwCookie;
					tmpSinkHelper.m_RemoveLorStatusDelegate = value;
					m_aEventSinkHelpers.Add(tmpSinkHelper);
				}
			}
			// Looks for the first sink whose m_RemoveLorStatusDelegate equals the given handler,
			// then unadvises it and releases the connection point if it was the last one.
			remove
			{
				lock(this)
				{
					if (m_aEventSinkHelpers != null)
					{
						int helperCount = m_aEventSinkHelpers.Count;
						for (int i = 0 ; i < helperCount ; i++)
						{
							_ISreAPIOperationsEvents_SinkHelper tmpSinkHelper = (_ISreAPIOperationsEvents_SinkHelper) m_aEventSinkHelpers[i];

							if (tmpSinkHelper.m_RemoveLorStatusDelegate != null && tmpSinkHelper.m_RemoveLorStatusDelegate.Equals(value))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);

								if (helperCount == 1)
								{
									Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}

								break;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Initializes a new instance of the EventProvider class.
		/// </summary>
		public _ISreAPIOperationsEvents_EventProvider(object pContainer)
		{
			// The cast throws InvalidCastException when the object does not implement
			// IConnectionPointContainer. No connection is made here; that waits for the first
			// handler.
			m_wkConnectionPointContainer = new System.WeakReference((IConnectionPointContainer) pContainer, false);
		}

		/// <summary>
		/// Follows the standard dispose pattern: cleanup runs with disposing set to true, then the
		/// object is taken off the finalization queue.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	#endregion

	#region Runtime-Generated Attributes

	/// <summary>
	/// Attributes defined for this interface
	/// </summary>
	[global::System.Runtime.InteropServices.ComImportAttribute]
	[global::System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	[global::System.Runtime.InteropServices.GuidAttribute("E472DC4B-5F05-45F2-968F-73B4680BF80D")]
	[global::System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
	public interface IExtWritableDeviceInfoContainer : ISreContainer
	{
		#region ISreContainer implementation

		/// <summary>
		/// DispId -4 is the COM standard ID for the enumerator member. The custom marshaler turns
		/// the returned IEnumVARIANT into an IEnumerator, so the container can be used with
		/// foreach.
		/// </summary>
		[DispId(unchecked((int)(0xfffffffc)))]
		[return:MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new System.Collections.IEnumerator GetEnumerator();

		/// <summary>
		/// Redeclared with new so the ISreContainer members can be called through this interface
		/// directly.
		/// </summary>
		[DispId(0x00000002)]
		new void RemoveALL();

		/// <summary>
		/// The element is marshaled as an IDispatch pointer, so it must be a COM-visible object.
		/// </summary>
		[DispId(0x00000003)]
		new void AddElement([In, MarshalAs(UnmanagedType.IDispatch)]  object pElement);

		#endregion
	}

	/// <summary>
	/// Attributes defined for this interface
	/// </summary>
	[global::System.Runtime.InteropServices.ComImportAttribute]
	[global::System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	[global::System.Runtime.InteropServices.GuidAttribute("A333182B-B162-4BA6-BBD4-D9D011D2C56E")]
	[global::System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
	public interface ILanguageInfoContainer : ISreContainer
	{
		#region ISreContainer implementation

		/// <summary>
		/// Same enumerator declaration as the other containers: DispId -4 with the
		/// IEnumVARIANT-to-IEnumerator marshaler.
		/// </summary>
		[DispId(unchecked((int)(0xfffffffc)))]
		[return:MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new System.Collections.IEnumerator GetEnumerator();

		[DispId(0x00000002)]
		new void RemoveALL();

		[DispId(0x00000003)]
		new void AddElement([In, MarshalAs(UnmanagedType.IDispatch)]  object pElement);

		#endregion
	}

	/// <summary>
	/// Attributes defined for this interface
	/// </summary>
	[global::System.Runtime.InteropServices.ComImportAttribute]
	[global::System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	[global::System.Runtime.InteropServices.GuidAttribute("89621E60-6362-49CB-840E-6294C8547FE5")]
	[global::System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
	public interface INicInfoContainer : ISreContainer
	{
		#region ISreContainer implementation

		/// <summary>
		/// Declared the same way as in the other container interfaces, so every container can be
		/// enumerated with foreach.
		/// </summary>
		[DispId(unchecked((int)(0xfffffffc)))]
		[return:MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new System.Collections.IEnumerator GetEnumerator();

		[DispId(0x00000002)]
		new void RemoveALL();

		[DispId(0x00000003)]
		new void AddElement([In, MarshalAs(UnmanagedType.IDispatch)]  object pElement);

		#endregion
	}

	/// <summary>
	/// Attributes defined for this interface
	/// </summary>
	[global::System.Runtime.InteropServices.ComImportAttribute]
	[global::System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	[global::System.Runtime.InteropServices.GuidAttribute("E6E06102-D44B-4E91-A699-05C159365054")]
	[global::System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
	public interface IDriverInfo
	{
		/// <summary>
		/// Both results come back as VARIANTs, one for 32-bit and one for 64-bit, and arrive as
		/// boxed objects whose type the caller must check.
		/// </summary>
		[DispId(0x0000000f)]
		void GetCompatibleOSVersion([Out, MarshalAs(UnmanagedType.Struct)] out Object p32bitCompatibleVersion,[Out, MarshalAs(UnmanagedType.Struct)] out Object p64bitCompatibleVersion);
	}

	/// <summary>
	/// Attributes defined for this interface
	/// </summary>
	[global::System.Runtime.InteropServices.ComImportAttribute]
	[global::System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	[global::System.Runtime.InteropServices.GuidAttribute("72E63671-8957-40A5-935F-310A1CD688E2")]
	[global::System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
	public interface IDriverInfoContainer : ISreContainer
	{
		#region ISreContainer implementation

		/// <summary>
		/// Enumerator member with DispId -4, marshaled from IEnumVARIANT to IEnumerator like the
		/// other containers.
		/// </summary>
		[DispId(unchecked((int)(0xfffffffc)))]
		[return:MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new System.Collections.IEnumerator GetEnumerator();

		[DispId(0x00000002)]
		new void RemoveALL();

		[DispId(0x00000003)]
		new void AddElement([In, MarshalAs(UnmanagedType.IDispatch)]  object pElement);

		#endregion
	}

	/// <summary>
	/// Attributes defined for this interface
	/// </summary>
	[global::System.Runtime.InteropServices.ComImportAttribute]
	[global::System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	[global::System.Runtime.InteropServices.GuidAttribute("51C632CE-7E25-480E-A550-F3DCF485219E")]
	[global::System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
	public interface ISrdDestinationInfoContainer : ISreContainer
	{
		#region ISreContainer implementation

		/// <summary>
		/// Enumerator member with DispId -4, marshaled from IEnumVARIANT to IEnumerator like the
		/// other containers.
		/// </summary>
		[DispId(unchecked((int)(0xfffffffc)))]
		[return:MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new System.Collections.IEnumerator GetEnumerator();

		[DispId(0x00000002)]
		new void RemoveALL();

		[DispId(0x00000003)]
		new void AddElement([In, MarshalAs(UnmanagedType.IDispatch)]  object pElement);

		#endregion
	}

	/// <summary>
	/// Attributes defined for this interface
	/// </summary>
	[global::System.Runtime.InteropServices.ComImportAttribute]
	[global::System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	[global::System.Runtime.InteropServices.GuidAttribute("211B4D1D-7757-4800-B7D7-91601FB1C989")]
	[global::System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
	public interface ISrdInfoContainer : ISreContainer
	{
		#region ISreContainer implementation

		/// <summary>
		/// Enumerator member with DispId -4, marshaled from IEnumVARIANT to IEnumerator like the
		/// other containers.
		/// </summary>
		[DispId(unchecked((int)(0xfffffffc)))]
		[return:MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new System.Collections.IEnumerator GetEnumerator();

		[DispId(0x00000002)]
		new void RemoveALL();

		[DispId(0x00000003)]
		new void AddElement([In, MarshalAs(UnmanagedType.IDispatch)]  object pElement);

		#endregion
	}

	#endregion

	#region Runtime-Generated Attributes

	/// <summary>
	/// Attributes defined for this class
	/// </summary>
	[global::System.Runtime.InteropServices.ComImportAttribute]
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[global::System.Runtime.InteropServices.GuidAttribute("E017F758-5719-46F0-9AA3-859CCD3D6817")]
	[global::System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
	public class ExtWritableDeviceInfoContainerClass : global::SreAPIComEx.IExtWritableDeviceInfoContainer, global::SreAPIComEx.ExtWritableDeviceInfoContainer, global::SreAPIComEx.ISreContainer, System.Collections.IEnumerable
	{
		/// <summary>
		/// The class has ComImport, so constructing it creates the COM object registered under its
		/// GUID. Each InternalCall extern member is routed by the runtime to that object rather
		/// than to managed code.
		/// </summary>
		[DispId(unchecked((int)(0xfffffffc)))]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern System.Collections.IEnumerator GetEnumerator();

		[DispId(0x00000002)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RemoveALL();

		[DispId(0x00000003)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddElement([In, MarshalAs(UnmanagedType.IDispatch)]  object pElement);

		/// <summary>
		/// Count is reachable only through a cast to ISreContainer, because it is implemented
		/// explicitly. It is returned as an unsigned value.
		/// </summary>
		extern uint global::SreAPIComEx.ISreContainer.Count
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// The explicit ISreContainer members reach the same COM object as the public ones, so
		/// calls through either path act on one container.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		extern System.Collections.IEnumerator global::SreAPIComEx.ISreContainer.GetEnumerator();

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void global::SreAPIComEx.ISreContainer.RemoveALL();

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void global::SreAPIComEx.ISreContainer.AddElement([In, MarshalAs(UnmanagedType.IDispatch)]  object pElement);
	}

	/// <summary>
	/// Attributes defined for this class
	/// </summary>
	[global::System.Runtime.InteropServices.ComImportAttribute]
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[global::System.Runtime.InteropServices.GuidAttribute("705D2B91-318C-4F3B-893E-98F26AB6C405")]
	[global::System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
	public class DriverInfoClass : global::SreAPIComEx.IDriverInfo, global::SreAPIComEx.DriverInfo
	{
		/// <summary>
		/// Routed to the COM object like the other extern members. Both out parameters must be read
		/// as VARIANT contents.
		/// </summary>
		[DispId(0x0000000f)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetCompatibleOSVersion([Out, MarshalAs(UnmanagedType.Struct)] out Object p32bitCompatibleVersion,[Out, MarshalAs(UnmanagedType.Struct)] out Object p64bitCompatibleVersion);
	}

	/// <summary>
	/// Attributes defined for this class
	/// </summary>
	[global::System.Runtime.InteropServices.ComImportAttribute]
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[global::System.Runtime.InteropServices.GuidAttribute("71E1813B-224E-437E-9F8A-EDEF3F1FA576")]
	[global::System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
	public class DriverInfoContainerClass : global::SreAPIComEx.IDriverInfoContainer, global::SreAPIComEx.DriverInfoContainer, global::SreAPIComEx.ISreContainer, System.Collections.IEnumerable
	{
		/// <summary>
		/// Public and virtual so foreach over the class uses it through IEnumerable, and the
		/// marshaler adapts the COM enumerator.
		/// </summary>
		[DispId(unchecked((int)(0xfffffffc)))]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern System.Collections.IEnumerator GetEnumerator();

		[DispId(0x00000002)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RemoveALL();

		[DispId(0x00000003)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddElement([In, MarshalAs(UnmanagedType.IDispatch)]  object pElement);

		/// <summary>
		/// Only available after casting to ISreContainer. The value comes straight from the COM
		/// object on every read.
		/// </summary>
		extern uint global::SreAPIComEx.ISreContainer.Count
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		extern System.Collections.IEnumerator global::SreAPIComEx.ISreContainer.GetEnumerator();

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void global::SreAPIComEx.ISreContainer.RemoveALL();

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void global::SreAPIComEx.ISreContainer.AddElement([In, MarshalAs(UnmanagedType.IDispatch)]  object pElement);
	}

	#endregion
}
