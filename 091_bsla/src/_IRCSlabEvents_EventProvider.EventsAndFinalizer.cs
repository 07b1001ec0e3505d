/*
 * Connects the managed slab events to the rest of the partial provider. Each accessor passes its
 * handler to the matching add_ or remove_ method, and the finalizer ends any subscriptions still
 * open.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace bsla
{
	internal sealed partial class _IRCSlabEvents_EventProvider
	{
		/// <summary>
		/// Implemented explicitly, so these events are reachable only through _IRCSlabEvents_Event.
		/// </summary>
		event _IRCSlabEvents_GeometryModifiedEventHandler _IRCSlabEvents_Event.GeometryModified
		{
			add { add_GeometryModified(value); }
			remove { remove_GeometryModified(value); }
		}
		event _IRCSlabEvents_LoadsModifiedEventHandler _IRCSlabEvents_Event.LoadsModified
		{
			add { add_LoadsModified(value); }
			remove { remove_LoadsModified(value); }
		}
		event _IRCSlabEvents_ReinforcementModifiedEventHandler _IRCSlabEvents_Event.ReinforcementModified
		{
			add { add_ReinforcementModified(value); }
			remove { remove_ReinforcementModified(value); }
		}
		event _IRCSlabEvents_ResultsModifiedEventHandler _IRCSlabEvents_Event.ResultsModified
		{
			add { add_ResultsModified(value); }
			remove { remove_ResultsModified(value); }
		}
		/// <summary>
		/// Unadvises every sink still listed and releases the connection point.
		/// </summary>
		~_IRCSlabEvents_EventProvider()
		{
			// Entered before try and released in finally, so the lock is freed even when Unadvise
			// throws.
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint != null)
				{
					// Each listed sink is unadvised by the cookie it holds, then the list is
					// emptied.
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_IRCSlabEvents_SinkHelper sinkHelper = (_IRCSlabEvents_SinkHelper)m_aEventSinkHelpers[i];
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
					}
					m_aEventSinkHelpers.Clear();
					// The empty catch keeps an exception from leaving the finalizer, where it
					// would end the process.
					Marshal.ReleaseComObject(m_ConnectionPoint);
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
	}
}
