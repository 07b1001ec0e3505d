/*
 * Bridges .NET event subscription to a COM connection point for the slab events. The first handler
 * added, for any of the four events, looks up the connection point. After that, every added
 * handler gets its own sink object advised with the server, and the cookie returned is kept on the
 * sink so the matching remove can unadvise it. When the last sink goes, the connection point is
 * released and both fields are reset, so a later add starts over. Every add and remove locks on
 * the provider instance.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace bsla
{
	internal sealed partial class _IRCSlabEvents_EventProvider
		: _IRCSlabEvents_Event, IDisposable
	{
		/// <summary>
		/// This is held weakly so the provider does not keep the COM object alive. If the object
		/// has been collected, the cast in Init yields null and the call throws
		/// NullReferenceException.
		/// </summary>
		private WeakReference m_wkConnectionPointContainer;
		/// <summary>
		/// Holds one sink helper per added handler, in the order added, mixing all four event
		/// kinds.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// This is null before the first add and after the last remove, and the add methods treat
		/// that null as the signal to call Init.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;
		/// <summary>
		/// Builds the event interface ID from a byte table, asks the container for the matching
		/// connection point, and starts a fresh empty sink list.
		/// </summary>
		private void Init()
		{
			IConnectionPoint connectionPoint = null;
			Guid eventsGuid = new Guid(new byte[]
			{
				82,
				118,
				30,
				46,
				181,
				173,
				205,
				65,
				178,
				221,
				6,
				240,
				197,
				131,
				220,
				79
			});
			((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref eventsGuid, out connectionPoint);
			m_ConnectionPoint = connectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}
		public void add_GeometryModified(_IRCSlabEvents_GeometryModifiedEventHandler handler)
		{
			// Locking this serialises subscriptions, so two threads cannot both run Init or
			// interleave changes to the list.
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IRCSlabEvents_SinkHelper sinkHelper = new _IRCSlabEvents_SinkHelper();
				int dwCookie = 0;
				// If Advise throws, the sink is never stored, and the finally block still releases
				// the lock.
				m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
				// The cookie is saved before the sink is listed, so every listed sink carries what
				// Unadvise needs.
				sinkHelper.m_dwCookie = dwCookie;
				sinkHelper.m_GeometryModifiedDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		public void remove_GeometryModified(_IRCSlabEvents_GeometryModifiedEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					// The loop runs over the count taken before removal, and the break right after
					// RemoveAt means the shifted indices are never read.
					for (int i = 0; i < count; i++)
					{
						_IRCSlabEvents_SinkHelper sinkHelper = (_IRCSlabEvents_SinkHelper)m_aEventSinkHelpers[i];
						// Only the first sink whose delegate equals the handler is removed, so a
						// handler added twice needs two removes. A handler that was never added
						// leaves everything unchanged.
						if (sinkHelper.m_GeometryModifiedDelegate != null && sinkHelper.m_GeometryModifiedDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							// count is the size before removal, so this branch runs only when the
							// removed sink was the last one left of any kind. For example, with
							// one GeometryModified sink and one LoadsModified sink, removing the
							// first sees count 2 and keeps the connection point. Removing the
							// second then sees count 1 and releases it.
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
				Monitor.Exit(this);
			}
		}
		/// <summary>
		/// This follows the same pattern as add_GeometryModified, but the handler goes into the
		/// sink's LoadsModified slot.
		/// </summary>
		public void add_LoadsModified(_IRCSlabEvents_LoadsModifiedEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IRCSlabEvents_SinkHelper sinkHelper = new _IRCSlabEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
				sinkHelper.m_dwCookie = dwCookie;
				sinkHelper.m_LoadsModifiedDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		public void remove_LoadsModified(_IRCSlabEvents_LoadsModifiedEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_IRCSlabEvents_SinkHelper sinkHelper = (_IRCSlabEvents_SinkHelper)m_aEventSinkHelpers[i];
						if (sinkHelper.m_LoadsModifiedDelegate != null && sinkHelper.m_LoadsModifiedDelegate.Equals(handler))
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
				Monitor.Exit(this);
			}
		}
		/// <summary>
		/// Each add creates a separate sink even when that event already has subscribers, so the
		/// server gets one advise per handler.
		/// </summary>
		public void add_ReinforcementModified(_IRCSlabEvents_ReinforcementModifiedEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IRCSlabEvents_SinkHelper sinkHelper = new _IRCSlabEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
				sinkHelper.m_dwCookie = dwCookie;
				sinkHelper.m_ReinforcementModifiedDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		public void remove_ReinforcementModified(_IRCSlabEvents_ReinforcementModifiedEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_IRCSlabEvents_SinkHelper sinkHelper = (_IRCSlabEvents_SinkHelper)m_aEventSinkHelpers[i];
						if (sinkHelper.m_ReinforcementModifiedDelegate != null && sinkHelper.m_ReinforcementModifiedDelegate.Equals(handler))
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
				Monitor.Exit(this);
			}
		}
		public void add_ResultsModified(_IRCSlabEvents_ResultsModifiedEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IRCSlabEvents_SinkHelper sinkHelper = new _IRCSlabEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
				sinkHelper.m_dwCookie = dwCookie;
				sinkHelper.m_ResultsModifiedDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		public void remove_ResultsModified(_IRCSlabEvents_ResultsModifiedEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_IRCSlabEvents_SinkHelper sinkHelper = (_IRCSlabEvents_SinkHelper)m_aEventSinkHelpers[i];
						if (sinkHelper.m_ResultsModifiedDelegate != null && sinkHelper.m_ResultsModifiedDelegate.Equals(handler))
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
				Monitor.Exit(this);
			}
		}
		/// <summary>
		/// The constructor only stores the container, and no COM call is made until the first
		/// handler is added. An object that does not implement IConnectionPointContainer fails the
		/// cast here with InvalidCastException.
		/// </summary>
		public _IRCSlabEvents_EventProvider(object connectionPointContainer_)
		{
			m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)connectionPointContainer_, false);
		}
		public void Dispose()
		{
			// Invokes Finalize through a reflected call on object's method, which dispatches to
			// this instance, and then suppresses the later finalizer run so it does not happen
			// twice.
			typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize(this);
		}
	}
}
