/*
 * Declares the engine objects' COM event (source) interfaces, the delegates that .NET handlers
 * use, and the _Event interfaces that ComEventInterface ties to a provider class. In the slab
 * engine's provider, which is written out in full, adding a handler works like this: on first use
 * it looks up the container's connection point, advises a new sink helper holding only that
 * delegate, and lists the helper with its cookie. Removing a handler unadvises the first listed
 * helper with an equal delegate. Once the last helper is removed, the connection point is released
 * and nulled, so the next add looks it up again. A finalizer, or Dispose for the slab provider,
 * unadvises the cookies still listed under the same monitor.
 */
using System;
using System.Runtime.InteropServices;

namespace KernelOM
{
	// The engine's outgoing event interfaces, declared from the shapes of their sinks
	// (Interop.kernelom.cs). Their interface IDs are the ones their providers ask the connection
	// point for; the slab engine's has no provider in these sources, so its ID is unknown and it is
	// not ComImport. Their DispIds are not in these sources.

	[ComImport, Guid("BADF125A-578F-4FFF-A045-AE1921317E3C"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface _IRobotStructureEvents
	{
		/// <summary>
		/// weAborted is passed by reference, so whatever the sink leaves in it goes back to the
		/// engine that raised the notification.
		/// </summary>
		void ProgressNotify([In, MarshalAs(UnmanagedType.BStr)] string ProgressTitle, [In] int Stage, [In] int Percentage, [In] int OperationIndex, ref int weAborted);
		void ResultStatusChanged([In] IRobotResultStatusType Status);
	}

	/// <summary>
	/// Not visible to COM: these delegate types exist only on the .NET side, and a sink helper
	/// invokes them.
	/// </summary>
	[ComVisible(false)]
	public delegate void _IRobotStructureEvents_ProgressNotifyEventHandler([In, MarshalAs(UnmanagedType.BStr)] string ProgressTitle, [In] int Stage, [In] int Percentage, [In] int OperationIndex, out int weAborted);

	[ComVisible(false)]
	public delegate void _IRobotStructureEvents_ResultStatusChangedEventHandler([In] IRobotResultStatusType Status);

	/// <summary>
	/// ComEventInterface names the source interface and the provider type, so the runtime creates
	/// that provider when a handler is hooked through this interface on a COM object.
	/// </summary>
	[ComEventInterface(typeof(_IRobotStructureEvents), typeof(_IRobotStructureEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
	public interface _IRobotStructureEvents_Event
	{
		event _IRobotStructureEvents_ProgressNotifyEventHandler ProgressNotify;
		event _IRobotStructureEvents_ResultStatusChangedEventHandler ResultStatusChanged;
	}

	internal sealed partial class _IRobotStructureEvents_EventProvider
	{
		/// <summary>
		/// The explicit implementation forwards add and remove to the provider's add_ProgressNotify
		/// and remove_ProgressNotify, so hooking through the _Event interface and calling those
		/// methods take the same path.
		/// </summary>
		event _IRobotStructureEvents_ProgressNotifyEventHandler _IRobotStructureEvents_Event.ProgressNotify
		{
			add { add_ProgressNotify(value); }
			remove { remove_ProgressNotify(value); }
		}

		event _IRobotStructureEvents_ResultStatusChangedEventHandler _IRobotStructureEvents_Event.ResultStatusChanged
		{
			add { add_ResultStatusChanged(value); }
			remove { remove_ResultStatusChanged(value); }
		}

		/// <summary>
		/// Unadvises every sink still listed and releases the connection point.
		/// </summary>
		~_IRobotStructureEvents_EventProvider()
		{
			System.Threading.Monitor.Enter(this);
			// The empty catch swallows any failure from Unadvise or the release, so nothing
			// escapes the finalizer thread; cookies listed after a failing one are left as they
			// are.
			try
			{
				if (m_ConnectionPoint != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_IRobotStructureEvents_SinkHelper sinkHelper = (_IRobotStructureEvents_SinkHelper)m_aEventSinkHelpers[i];
						// Each sink was advised on its own, so each stored cookie is unadvised
						// separately.
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
					}
					m_aEventSinkHelpers.Clear();
					// Released once, after the loop, because every listed sink shares this one
					// connection point.
					Marshal.ReleaseComObject(m_ConnectionPoint);
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
	}

	[ComImport, Guid("EA1A0E71-BA1E-4F99-8DD6-84009615244B"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface _IRobotCalcEngineEvents
	{
		/// <summary>
		/// Abort and Cookie are by reference, so the sink can write both back to the engine;
		/// CalcNotifyEx instead takes Cookie by value and returns Abort and Pause.
		/// </summary>
		void CalcNotify([In, MarshalAs(UnmanagedType.BStr)] string Description, [In] int Percentage, ref bool Abort, ref int Cookie);
		void CalcNotifyEx([In] int Type, [In, MarshalAs(UnmanagedType.BStr)] string Filename, [In, MarshalAs(UnmanagedType.BStr)] string Description, [In, MarshalAs(UnmanagedType.BStr)] string Identifier, [In] int Percentage, [In] int Cookie, [In, MarshalAs(UnmanagedType.BStr)] string ClassName, ref bool Abort, ref int Pause);
		/// <summary>
		/// Carries the message's source, severity, number, text and related object type and label;
		/// nothing comes back to the engine.
		/// </summary>
		void CalcMessage([In] IRobotCalcMessageSource Source, [In] IRobotCalcMessageSeverityLevel SeverityLevel, [In] int MessageNumber, [In, MarshalAs(UnmanagedType.BStr)] string Message, [In] IRobotObjectType RelatedObjectType, [In, MarshalAs(UnmanagedType.BStr)] string RelatedObjectLabel);
	}

	[ComVisible(false)]
	public delegate void _IRobotCalcEngineEvents_CalcNotifyEventHandler([In, MarshalAs(UnmanagedType.BStr)] string Description, [In] int Percentage, out bool Abort, out int Cookie);

	[ComVisible(false)]
	public delegate void _IRobotCalcEngineEvents_CalcNotifyExEventHandler([In] int Type, [In, MarshalAs(UnmanagedType.BStr)] string Filename, [In, MarshalAs(UnmanagedType.BStr)] string Description, [In, MarshalAs(UnmanagedType.BStr)] string Identifier, [In] int Percentage, [In] int Cookie, [In, MarshalAs(UnmanagedType.BStr)] string ClassName, out bool Abort, out int Pause);

	[ComVisible(false)]
	public delegate void _IRobotCalcEngineEvents_CalcMessageEventHandler([In] IRobotCalcMessageSource Source, [In] IRobotCalcMessageSeverityLevel SeverityLevel, [In] int MessageNumber, [In, MarshalAs(UnmanagedType.BStr)] string Message, [In] IRobotObjectType RelatedObjectType, [In, MarshalAs(UnmanagedType.BStr)] string RelatedObjectLabel);

	[ComEventInterface(typeof(_IRobotCalcEngineEvents), typeof(_IRobotCalcEngineEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
	public interface _IRobotCalcEngineEvents_Event
	{
		event _IRobotCalcEngineEvents_CalcNotifyEventHandler CalcNotify;
		event _IRobotCalcEngineEvents_CalcNotifyExEventHandler CalcNotifyEx;
		event _IRobotCalcEngineEvents_CalcMessageEventHandler CalcMessage;
	}

	internal sealed partial class _IRobotCalcEngineEvents_EventProvider
	{
		/// <summary>
		/// Forwards to add_CalcNotify and remove_CalcNotify, as the structure provider does for its
		/// events.
		/// </summary>
		event _IRobotCalcEngineEvents_CalcNotifyEventHandler _IRobotCalcEngineEvents_Event.CalcNotify
		{
			add { add_CalcNotify(value); }
			remove { remove_CalcNotify(value); }
		}

		event _IRobotCalcEngineEvents_CalcNotifyExEventHandler _IRobotCalcEngineEvents_Event.CalcNotifyEx
		{
			add { add_CalcNotifyEx(value); }
			remove { remove_CalcNotifyEx(value); }
		}

		event _IRobotCalcEngineEvents_CalcMessageEventHandler _IRobotCalcEngineEvents_Event.CalcMessage
		{
			add { add_CalcMessage(value); }
			remove { remove_CalcMessage(value); }
		}

		/// <summary>
		/// Unadvises every sink still listed and releases the connection point.
		/// </summary>
		~_IRobotCalcEngineEvents_EventProvider()
		{
			// Same teardown as the structure provider's finalizer: unadvise each listed cookie,
			// clear the list, release the point.
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_IRobotCalcEngineEvents_SinkHelper sinkHelper = (_IRobotCalcEngineEvents_SinkHelper)m_aEventSinkHelpers[i];
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
					}
					m_aEventSinkHelpers.Clear();
					Marshal.ReleaseComObject(m_ConnectionPoint);
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
	}

	/// <summary>
	/// Has the single OnDialogOK event and is wired to its provider the same way as the other
	/// _Event interfaces.
	/// </summary>
	[ComEventInterface(typeof(_IRobotPreferencesEvents), typeof(_IRobotPreferencesEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
	public interface _IRobotPreferencesEvents_Event
	{
		event _IRobotPreferencesEvents_OnDialogOKEventHandler OnDialogOK;
	}

	internal sealed partial class _IRobotPreferencesEvents_EventProvider
	{
		event _IRobotPreferencesEvents_OnDialogOKEventHandler _IRobotPreferencesEvents_Event.OnDialogOK
		{
			add { add_OnDialogOK(value); }
			remove { remove_OnDialogOK(value); }
		}

		/// <summary>
		/// Unadvises every sink still listed and releases the connection point.
		/// </summary>
		~_IRobotPreferencesEvents_EventProvider()
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_IRobotPreferencesEvents_SinkHelper sinkHelper = (_IRobotPreferencesEvents_SinkHelper)m_aEventSinkHelpers[i];
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
					}
					m_aEventSinkHelpers.Clear();
					Marshal.ReleaseComObject(m_ConnectionPoint);
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
	}

	[ComImport, Guid("F82A0940-AEDF-4A43-A603-924D8D8D7AF9"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface _IRobotProjectPreferencesEvents
	{
		/// <summary>
		/// Takes no arguments and returns nothing, so the event only signals that it happened.
		/// </summary>
		void OnDialogOK();
	}

	[ComVisible(false)]
	public delegate void _IRobotProjectPreferencesEvents_OnDialogOKEventHandler();

	[ComEventInterface(typeof(_IRobotProjectPreferencesEvents), typeof(_IRobotProjectPreferencesEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
	public interface _IRobotProjectPreferencesEvents_Event
	{
		event _IRobotProjectPreferencesEvents_OnDialogOKEventHandler OnDialogOK;
	}

	internal sealed partial class _IRobotProjectPreferencesEvents_EventProvider
	{
		/// <summary>
		/// Forwards to add_OnDialogOK and remove_OnDialogOK of this provider.
		/// </summary>
		event _IRobotProjectPreferencesEvents_OnDialogOKEventHandler _IRobotProjectPreferencesEvents_Event.OnDialogOK
		{
			add { add_OnDialogOK(value); }
			remove { remove_OnDialogOK(value); }
		}

		/// <summary>
		/// Unadvises every sink still listed and releases the connection point.
		/// </summary>
		~_IRobotProjectPreferencesEvents_EventProvider()
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_IRobotProjectPreferencesEvents_SinkHelper sinkHelper = (_IRobotProjectPreferencesEvents_SinkHelper)m_aEventSinkHelpers[i];
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
					}
					m_aEventSinkHelpers.Clear();
					Marshal.ReleaseComObject(m_ConnectionPoint);
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
	}

	[ComImport, Guid("0D99A97F-BA2C-49D8-A386-212E13B68AE2"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface _IRobotUnitMngrEvents
	{
		/// <summary>
		/// Like OnDialogOK, this carries no data, so handlers must query the unit manager
		/// themselves for the new state.
		/// </summary>
		void UnitsChanged();
	}

	[ComVisible(false)]
	public delegate void _IRobotUnitMngrEvents_UnitsChangedEventHandler();

	[ComEventInterface(typeof(_IRobotUnitMngrEvents), typeof(_IRobotUnitMngrEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
	public interface _IRobotUnitMngrEvents_Event
	{
		event _IRobotUnitMngrEvents_UnitsChangedEventHandler UnitsChanged;
	}

	internal sealed partial class _IRobotUnitMngrEvents_EventProvider
	{
		event _IRobotUnitMngrEvents_UnitsChangedEventHandler _IRobotUnitMngrEvents_Event.UnitsChanged
		{
			add { add_UnitsChanged(value); }
			remove { remove_UnitsChanged(value); }
		}

		/// <summary>
		/// Unadvises every sink still listed and releases the connection point.
		/// </summary>
		~_IRobotUnitMngrEvents_EventProvider()
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_IRobotUnitMngrEvents_SinkHelper sinkHelper = (_IRobotUnitMngrEvents_SinkHelper)m_aEventSinkHelpers[i];
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
					}
					m_aEventSinkHelpers.Clear();
					Marshal.ReleaseComObject(m_ConnectionPoint);
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
	}

	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface _IRConcrSlabRequiredReinfEngineEvents
	{
		/// <summary>
		/// CalcNotify and CalcNotifyEx match _IRobotCalcEngineEvents parameter for parameter, and
		/// ProgressNotify matches _IRobotStructureEvents.
		/// </summary>
		void CalcNotify([In, MarshalAs(UnmanagedType.BStr)] string Description, [In] int Percentage, ref bool Abort, ref int Cookie);
		void ProgressNotify([In, MarshalAs(UnmanagedType.BStr)] string ProgressTitle, [In] int Stage, [In] int Percentage, [In] int OperationIndex, ref int weAborted);
		void CalcNotifyEx([In] int Type, [In, MarshalAs(UnmanagedType.BStr)] string Filename, [In, MarshalAs(UnmanagedType.BStr)] string Description, [In, MarshalAs(UnmanagedType.BStr)] string Identifier, [In] int Percentage, [In] int Cookie, [In, MarshalAs(UnmanagedType.BStr)] string ClassName, ref bool Abort, ref int Pause);
	}

	[ComVisible(false)]
	public delegate void _IRConcrSlabRequiredReinfEngineEvents_CalcNotifyEventHandler([In, MarshalAs(UnmanagedType.BStr)] string Description, [In] int Percentage, out bool Abort, out int Cookie);

	[ComVisible(false)]
	public delegate void _IRConcrSlabRequiredReinfEngineEvents_CalcNotifyExEventHandler([In] int Type, [In, MarshalAs(UnmanagedType.BStr)] string Filename, [In, MarshalAs(UnmanagedType.BStr)] string Description, [In, MarshalAs(UnmanagedType.BStr)] string Identifier, [In] int Percentage, [In] int Cookie, [In, MarshalAs(UnmanagedType.BStr)] string ClassName, out bool Abort, out int Pause);

	[ComEventInterface(typeof(_IRConcrSlabRequiredReinfEngineEvents), typeof(_IRConcrSlabRequiredReinfEngineEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
	public interface _IRConcrSlabRequiredReinfEngineEvents_Event
	{
		event _IRConcrSlabRequiredReinfEngineEvents_CalcNotifyEventHandler CalcNotify;
		event _IRConcrSlabRequiredReinfEngineEvents_ProgressNotifyEventHandler ProgressNotify;
		event _IRConcrSlabRequiredReinfEngineEvents_CalcNotifyExEventHandler CalcNotifyEx;
	}

	// Provider of the slab engine's events, in the form of the providers above. The event
	// interface's ID is not in these sources, so the connection point is found by the interface's
	// own GUID.
	internal sealed class _IRConcrSlabRequiredReinfEngineEvents_EventProvider : _IRConcrSlabRequiredReinfEngineEvents_Event, System.IDisposable
	{
		/// <summary>
		/// Weak, so the provider does not keep the COM container alive; only Init reads it, to look
		/// up the connection point.
		/// </summary>
		private System.WeakReference m_wkConnectionPointContainer;
		/// <summary>
		/// One sink helper per added handler, in the order they were added; null before the first
		/// add and again after the last remove.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Shared by all advised sinks; null means nothing is advised, and the next add runs Init
		/// first.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Asks the container for the connection point whose ID is the Type.GUID of the source
		/// interface, then starts an empty list; the accessors call it under the monitor.
		/// </summary>
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
			System.Guid eventsGuid = typeof(_IRConcrSlabRequiredReinfEngineEvents).GUID;
			((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref eventsGuid, out connectionPoint);
			m_ConnectionPoint = connectionPoint;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		public event _IRConcrSlabRequiredReinfEngineEvents_CalcNotifyEventHandler CalcNotify
		{
			add
			{
				// The monitor on this serializes add, remove and the finalizer, because all of
				// them read and replace the same three fields.
				System.Threading.Monitor.Enter(this);
				try
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					// Each handler gets its own helper and its own Advise, so adding the same
					// delegate twice advises two sinks, and each needs its own remove.
					_IRConcrSlabRequiredReinfEngineEvents_SinkHelper sinkHelper = new _IRConcrSlabRequiredReinfEngineEvents_SinkHelper();
					int dwCookie = 0;
					// Advise runs before the helper is listed, so if it throws nothing is
					// recorded, and the finally still exits the monitor.
					m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
					// The cookie is kept so that remove and the finalizer can unadvise exactly
					// this sink.
					sinkHelper.m_dwCookie = dwCookie;
					sinkHelper.m_CalcNotifyDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}
			remove
			{
				System.Threading.Monitor.Enter(this);
				try
				{
					// The list is null when nothing was ever added or the last handler was
					// removed; remove then does nothing, as it also does when no helper matches.
					if (m_aEventSinkHelpers != null)
					{
						// count is read before RemoveAt, and the loop breaks right after the
						// removal, so shifted indices are never walked.
						int count = m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; i++)
						{
							_IRConcrSlabRequiredReinfEngineEvents_SinkHelper sinkHelper = (_IRConcrSlabRequiredReinfEngineEvents_SinkHelper)m_aEventSinkHelpers[i];
							// Only helpers added through CalcNotify have this field set, since
							// each add fills one delegate field. Delegate equality compares target
							// and method, so a new delegate over the same object and method still
							// matches.
							if (sinkHelper.m_CalcNotifyDelegate != null && sinkHelper.m_CalcNotifyDelegate.Equals(value))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								// count counts helpers of all three events. With one
								// ProgressNotify and one CalcNotify handler, the first remove sees
								// 2 and keeps the point; the second sees 1 and releases it.
								if (count <= 1)
								{
									// Releasing and nulling both fields returns the provider to
									// its initial state, so a later add runs Init again.
									Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
						}
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Same add and remove as CalcNotify, except that they set and match the helper's
		/// ProgressNotify field.
		/// </summary>
		public event _IRConcrSlabRequiredReinfEngineEvents_ProgressNotifyEventHandler ProgressNotify
		{
			add
			{
				System.Threading.Monitor.Enter(this);
				try
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					_IRConcrSlabRequiredReinfEngineEvents_SinkHelper sinkHelper = new _IRConcrSlabRequiredReinfEngineEvents_SinkHelper();
					int dwCookie = 0;
					m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
					sinkHelper.m_dwCookie = dwCookie;
					sinkHelper.m_ProgressNotifyDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}
			remove
			{
				System.Threading.Monitor.Enter(this);
				try
				{
					if (m_aEventSinkHelpers != null)
					{
						int count = m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; i++)
						{
							_IRConcrSlabRequiredReinfEngineEvents_SinkHelper sinkHelper = (_IRConcrSlabRequiredReinfEngineEvents_SinkHelper)m_aEventSinkHelpers[i];
							if (sinkHelper.m_ProgressNotifyDelegate != null && sinkHelper.m_ProgressNotifyDelegate.Equals(value))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if (count <= 1)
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
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Same add and remove as CalcNotify, except that they set and match the helper's
		/// CalcNotifyEx field.
		/// </summary>
		public event _IRConcrSlabRequiredReinfEngineEvents_CalcNotifyExEventHandler CalcNotifyEx
		{
			add
			{
				System.Threading.Monitor.Enter(this);
				try
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					_IRConcrSlabRequiredReinfEngineEvents_SinkHelper sinkHelper = new _IRConcrSlabRequiredReinfEngineEvents_SinkHelper();
					int dwCookie = 0;
					m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
					sinkHelper.m_dwCookie = dwCookie;
					sinkHelper.m_CalcNotifyExDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}
			remove
			{
				System.Threading.Monitor.Enter(this);
				try
				{
					if (m_aEventSinkHelpers != null)
					{
						int count = m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; i++)
						{
							_IRConcrSlabRequiredReinfEngineEvents_SinkHelper sinkHelper = (_IRConcrSlabRequiredReinfEngineEvents_SinkHelper)m_aEventSinkHelpers[i];
							if (sinkHelper.m_CalcNotifyExDelegate != null && sinkHelper.m_CalcNotifyExDelegate.Equals(value))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if (count <= 1)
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
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Only the container is stored; no lookup or Advise happens until the first handler is
		/// added. The cast makes an argument that is not a container fail here.
		/// </summary>
		public _IRConcrSlabRequiredReinfEngineEvents_EventProvider(object connectionPointContainer)
		{
			m_wkConnectionPointContainer = new System.WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)connectionPointContainer, false);
		}

		~_IRConcrSlabRequiredReinfEngineEvents_EventProvider()
		{
			// Takes the same monitor as the accessors, so teardown does not interleave with an add
			// or remove.
			System.Threading.Monitor.Enter(this);
			try
			{
				// A null point means nothing is advised, either because nothing was added or
				// because the last handler was already removed.
				if (m_ConnectionPoint != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_IRConcrSlabRequiredReinfEngineEvents_SinkHelper sinkHelper = (_IRConcrSlabRequiredReinfEngineEvents_SinkHelper)m_aEventSinkHelpers[i];
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
					}
					m_aEventSinkHelpers.Clear();
					// Unlike remove, this does not null the fields; Dispose suppresses
					// finalization afterwards, so this block does not run a second time.
					Marshal.ReleaseComObject(m_ConnectionPoint);
				}
			}
			catch (System.Exception)
			{
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		public void Dispose()
		{
			// Invoking object.Finalize through reflection dispatches virtually to this class's
			// finalizer, so Dispose runs the same teardown under the same monitor.
			typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
			// The teardown has already run, so this stops the collector from running it again.
			System.GC.SuppressFinalize(this);
		}
	}

	// The stream interface that the serializable data classes implement (their Write and Read,
	// which carry no DispId). Its interface ID is not in these sources, so it is not ComImport.
	public interface IRobotSerializable
	{
		/// <summary>
		/// The destination stream is marshaled as a bare IUnknown, and the bool result is whatever
		/// the implementing class reports.
		/// </summary>
		bool Write([In, MarshalAs(UnmanagedType.IUnknown)] object _dest_stream);

		bool Read([In, MarshalAs(UnmanagedType.IUnknown)] object _source_stream);
	}

	// The coclasses' events (the other parts of these classes are in their own files).
	public partial class RobotStructureClass
	{
		/// <summary>
		/// Declared extern, so no body is written in C#; the class's other parts supply the rest of
		/// its members.
		/// </summary>
		public virtual extern event _IRobotStructureEvents_ProgressNotifyEventHandler ProgressNotify;
		public virtual extern event _IRobotStructureEvents_ResultStatusChangedEventHandler ResultStatusChanged;
	}

	public partial class RobotProjectPreferencesClass
	{
		public virtual extern event _IRobotProjectPreferencesEvents_OnDialogOKEventHandler OnDialogOK;
	}

	public partial class RobotUnitMngrClass
	{
		public virtual extern event _IRobotUnitMngrEvents_UnitsChangedEventHandler UnitsChanged;
	}

	public partial class RConcrSlabRequiredReinfEngineClass
	{
		/// <summary>
		/// These are the same three events as the slab _Event interface, whose provider is written
		/// out in full above.
		/// </summary>
		public virtual extern event _IRConcrSlabRequiredReinfEngineEvents_CalcNotifyEventHandler CalcNotify;
		public virtual extern event _IRConcrSlabRequiredReinfEngineEvents_ProgressNotifyEventHandler ProgressNotify;
		public virtual extern event _IRConcrSlabRequiredReinfEngineEvents_CalcNotifyExEventHandler CalcNotifyEx;
	}
}
