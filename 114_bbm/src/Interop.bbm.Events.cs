/*
 * Connects the COM connection-point events of beam and continuous-footing objects to .NET
 * delegates. A subscription through _IRCBeamEvents_Event or _IRCContinuousFootingEvents_Event
 * reaches the matching event provider. On the first subscription the provider finds the object's
 * connection point, and for each subscribed delegate it advises one sink helper and keeps that
 * helper along with its cookie. COM calls the sink helper's methods, which invoke the stored
 * delegate. Unsubscribing unadvises the matching helper, and removing the last one releases the
 * connection point; the finalizer, or Dispose, unadvises whatever remains. The beam half and the
 * footing half follow the same pattern and differ only in their types and events GUID.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace bbm
{
	/// <summary>
	/// ComEventInterface tells the runtime that adding or removing these events on a COM object
	/// cast to this interface is handled by an _IRCBeamEvents_EventProvider created for that
	/// object. ComVisible(false) keeps this interface out of what is exported to COM.
	/// </summary>
	[ComEventInterface(typeof(_IRCBeamEvents), typeof(_IRCBeamEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
	public interface _IRCBeamEvents_Event
	{
		event _IRCBeamEvents_GeometryModifiedEventHandler GeometryModified;
		event _IRCBeamEvents_LoadsModifiedEventHandler LoadsModified;
		event _IRCBeamEvents_ReinforcementModifiedEventHandler ReinforcementModified;
		event _IRCBeamEvents_ResultsModifiedEventHandler ResultsModified;
	}

	/// <summary>
	/// This is the object handed to Advise as the COM event sink. No class interface is generated
	/// for it, so COM reaches it through the _IRCBeamEvents interface it implements. The provider
	/// creates one instance per subscription and sets exactly one of its four delegate fields.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _IRCBeamEvents_SinkHelper : _IRCBeamEvents
	{
		/// <summary>
		/// Holds the cookie returned by Advise, which Unadvise needs in order to disconnect this
		/// sink.
		/// </summary>
		public int m_dwCookie;
		public _IRCBeamEvents_GeometryModifiedEventHandler m_GeometryModifiedDelegate;
		public _IRCBeamEvents_LoadsModifiedEventHandler m_LoadsModifiedDelegate;
		public _IRCBeamEvents_ReinforcementModifiedEventHandler m_ReinforcementModifiedDelegate;
		public _IRCBeamEvents_ResultsModifiedEventHandler m_ResultsModifiedDelegate;

		public void GeometryModified()
		{
			// Every advised sink receives every event, but only its own delegate is set, so calls
			// for the other three events fall through here without effect.
			if (m_GeometryModifiedDelegate != null)
			{
				m_GeometryModifiedDelegate();
			}
		}

		public void LoadsModified()
		{
			if (m_LoadsModifiedDelegate != null)
			{
				m_LoadsModifiedDelegate();
			}
		}

		public void ReinforcementModified()
		{
			if (m_ReinforcementModifiedDelegate != null)
			{
				m_ReinforcementModifiedDelegate();
			}
		}

		public void ResultsModified()
		{
			if (m_ResultsModifiedDelegate != null)
			{
				m_ResultsModifiedDelegate();
			}
		}

		/// <summary>
		/// The constructor is internal, so only this assembly creates sinks. The fields start
		/// empty, and the provider fills them once Advise has succeeded.
		/// </summary>
		internal _IRCBeamEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_GeometryModifiedDelegate = null;
			m_LoadsModifiedDelegate = null;
			m_ReinforcementModifiedDelegate = null;
			m_ResultsModifiedDelegate = null;
		}
	}

	/// <summary>
	/// One provider exists per COM object. Its sink list and connection point are shared by all
	/// four events, so the connection stays open while any subscriber of any event remains.
	/// </summary>
	internal sealed class _IRCBeamEvents_EventProvider : _IRCBeamEvents_Event, IDisposable
	{
		/// <summary>
		/// The reference is weak so that the provider does not keep the COM object alive. Passing
		/// false makes it a short weak reference, which is cleared once the object is no longer
		/// reachable.
		/// </summary>
		private WeakReference m_wkConnectionPointContainer;
		/// <summary>
		/// This list is null until the first add and becomes null again after the last remove. It
		/// holds the sink helpers in subscription order.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// A null value here is the not-initialised signal that add checks.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Init runs under the provider's lock from add. If the container has already been
		/// collected, Target is null and the FindConnectionPoint call throws
		/// NullReferenceException, leaving both fields unset.
		/// </summary>
		private void Init()
		{
			IConnectionPoint connectionPoint = null;
			// Holds the interface ID of the beam events source as 16 bytes in Guid byte-array
			// order, which must match the ID the COM object exposes.
			Guid eventsGuid = new Guid(new byte[]
			{
				143,
				61,
				195,
				45,
				200,
				107,
				69,
				67,
				177,
				155,
				229,
				48,
				94,
				220,
				71,
				35
			});
			((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref eventsGuid, out connectionPoint);
			m_ConnectionPoint = connectionPoint;
			// The list is created only after a connection point has been found, so a failed lookup
			// leaves nothing half-built.
			m_aEventSinkHelpers = new ArrayList();
		}

		public event _IRCBeamEvents_GeometryModifiedEventHandler GeometryModified
		{
			add
			{
				// The lock is taken on the provider itself. Add, remove and the finalizer all take
				// this same lock, so the list and the connection point change one operation at a
				// time.
				Monitor.Enter(this);
				try
				{
					// This branch runs on the first subscription, or on the first one after the
					// last sink was removed.
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					// A new sink is created for each subscription, so adding the same delegate
					// twice advises two sinks and each event then calls that delegate twice.
					_IRCBeamEvents_SinkHelper sinkHelper = new _IRCBeamEvents_SinkHelper();
					int dwCookie = 0;
					// Advise runs before the delegate is stored and the sink is listed. If Advise
					// throws, nothing is recorded, and an event fired in between finds a null
					// delegate and is dropped.
					m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
					sinkHelper.m_dwCookie = dwCookie;
					sinkHelper.m_GeometryModifiedDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					// The list is null when nothing was ever added or when the last sink has been
					// removed, and the remove then does nothing.
					if (m_aEventSinkHelpers != null)
					{
						// count is read before any removal, so count <= 1 below means the list has
						// just become empty. For example, with 3 sinks count is 3 and the
						// connection stays open; with 1 sink it is released.
						int count = m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; i++)
						{
							_IRCBeamEvents_SinkHelper sinkHelper = (_IRCBeamEvents_SinkHelper)m_aEventSinkHelpers[i];
							// Delegate equality compares target and method, and for multicast
							// delegates the whole invocation list, so the handler passed to remove
							// must match the one that was added. A helper serving a different
							// event has a null field here and is skipped.
							if (sinkHelper.m_GeometryModifiedDelegate != null && sinkHelper.m_GeometryModifiedDelegate.Equals(value))
							{
								// Only the first match is removed, so a delegate added twice needs
								// two removes. Breaking right after RemoveAt keeps the index loop
								// from running past the shortened list.
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if (count <= 1)
								{
									// Releasing the connection point and nulling both fields makes
									// the next add run Init again.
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
		}

		public event _IRCBeamEvents_LoadsModifiedEventHandler LoadsModified
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					_IRCBeamEvents_SinkHelper sinkHelper = new _IRCBeamEvents_SinkHelper();
					int dwCookie = 0;
					m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
					sinkHelper.m_dwCookie = dwCookie;
					sinkHelper.m_LoadsModifiedDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (m_aEventSinkHelpers != null)
					{
						int count = m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; i++)
						{
							_IRCBeamEvents_SinkHelper sinkHelper = (_IRCBeamEvents_SinkHelper)m_aEventSinkHelpers[i];
							if (sinkHelper.m_LoadsModifiedDelegate != null && sinkHelper.m_LoadsModifiedDelegate.Equals(value))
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
		}

		public event _IRCBeamEvents_ReinforcementModifiedEventHandler ReinforcementModified
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					_IRCBeamEvents_SinkHelper sinkHelper = new _IRCBeamEvents_SinkHelper();
					int dwCookie = 0;
					m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
					sinkHelper.m_dwCookie = dwCookie;
					sinkHelper.m_ReinforcementModifiedDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (m_aEventSinkHelpers != null)
					{
						int count = m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; i++)
						{
							_IRCBeamEvents_SinkHelper sinkHelper = (_IRCBeamEvents_SinkHelper)m_aEventSinkHelpers[i];
							if (sinkHelper.m_ReinforcementModifiedDelegate != null && sinkHelper.m_ReinforcementModifiedDelegate.Equals(value))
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
		}

		public event _IRCBeamEvents_ResultsModifiedEventHandler ResultsModified
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					_IRCBeamEvents_SinkHelper sinkHelper = new _IRCBeamEvents_SinkHelper();
					int dwCookie = 0;
					m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
					sinkHelper.m_dwCookie = dwCookie;
					sinkHelper.m_ResultsModifiedDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (m_aEventSinkHelpers != null)
					{
						int count = m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; i++)
						{
							_IRCBeamEvents_SinkHelper sinkHelper = (_IRCBeamEvents_SinkHelper)m_aEventSinkHelpers[i];
							if (sinkHelper.m_ResultsModifiedDelegate != null && sinkHelper.m_ResultsModifiedDelegate.Equals(value))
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
		}

		/// <summary>
		/// The cast throws InvalidCastException when the object is not a connection-point
		/// container, before any event is used.
		/// </summary>
		public _IRCBeamEvents_EventProvider(object connectionPointContainer)
		{
			m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)connectionPointContainer, false);
		}

		/// <summary>
		/// The finalizer unadvises every remaining sink of every event and then releases the
		/// connection point. Exceptions are swallowed, since an exception escaping a finalizer
		/// would terminate the process.
		/// </summary>
		~_IRCBeamEvents_EventProvider()
		{
			Monitor.Enter(this);
			try
			{
				// Null means there are no live subscriptions, so there is nothing to disconnect.
				if (m_ConnectionPoint != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_IRCBeamEvents_SinkHelper sinkHelper = (_IRCBeamEvents_SinkHelper)m_aEventSinkHelpers[i];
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
				Monitor.Exit(this);
			}
		}

		public void Dispose()
		{
			// Invoking the Object.Finalize MethodInfo dispatches virtually to the destructor
			// above, so the same cleanup runs right away.
			typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
			// This stops the garbage collector from running the finalizer a second time.
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// This follows the same arrangement as _IRCBeamEvents_Event but is routed to
	/// _IRCContinuousFootingEvents_EventProvider for continuous-footing objects.
	/// </summary>
	[ComEventInterface(typeof(_IRCContinuousFootingEvents), typeof(_IRCContinuousFootingEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
	public interface _IRCContinuousFootingEvents_Event
	{
		event _IRCContinuousFootingEvents_GeometryModifiedEventHandler GeometryModified;
		event _IRCContinuousFootingEvents_LoadsModifiedEventHandler LoadsModified;
		event _IRCContinuousFootingEvents_ReinforcementModifiedEventHandler ReinforcementModified;
		event _IRCContinuousFootingEvents_ResultsModifiedEventHandler ResultsModified;
	}

	/// <summary>
	/// This is the continuous-footing sink. Like the beam sink, each instance carries one delegate
	/// and the cookie from its own Advise.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _IRCContinuousFootingEvents_SinkHelper : _IRCContinuousFootingEvents
	{
		public int m_dwCookie;
		public _IRCContinuousFootingEvents_GeometryModifiedEventHandler m_GeometryModifiedDelegate;
		public _IRCContinuousFootingEvents_LoadsModifiedEventHandler m_LoadsModifiedDelegate;
		public _IRCContinuousFootingEvents_ReinforcementModifiedEventHandler m_ReinforcementModifiedDelegate;
		public _IRCContinuousFootingEvents_ResultsModifiedEventHandler m_ResultsModifiedDelegate;

		public void GeometryModified()
		{
			if (m_GeometryModifiedDelegate != null)
			{
				m_GeometryModifiedDelegate();
			}
		}

		public void LoadsModified()
		{
			if (m_LoadsModifiedDelegate != null)
			{
				m_LoadsModifiedDelegate();
			}
		}

		public void ReinforcementModified()
		{
			if (m_ReinforcementModifiedDelegate != null)
			{
				m_ReinforcementModifiedDelegate();
			}
		}

		public void ResultsModified()
		{
			if (m_ResultsModifiedDelegate != null)
			{
				m_ResultsModifiedDelegate();
			}
		}

		internal _IRCContinuousFootingEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_GeometryModifiedDelegate = null;
			m_LoadsModifiedDelegate = null;
			m_ReinforcementModifiedDelegate = null;
			m_ResultsModifiedDelegate = null;
		}
	}

	/// <summary>
	/// This class mirrors _IRCBeamEvents_EventProvider step for step, so any change to its locking
	/// or release logic has to be made in both classes.
	/// </summary>
	internal sealed class _IRCContinuousFootingEvents_EventProvider : _IRCContinuousFootingEvents_Event, IDisposable
	{
		private WeakReference m_wkConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			IConnectionPoint connectionPoint = null;
			// This is the events interface ID for continuous footings. It differs from the beam
			// one, and passing the wrong ID makes the connection-point lookup fail.
			Guid eventsGuid = new Guid(new byte[]
			{
				190,
				171,
				173,
				163,
				148,
				120,
				118,
				66,
				150,
				180,
				150,
				247,
				169,
				9,
				252,
				209
			});
			((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref eventsGuid, out connectionPoint);
			m_ConnectionPoint = connectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}

		public event _IRCContinuousFootingEvents_GeometryModifiedEventHandler GeometryModified
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					// One sink is created per subscription, exactly as for beams.
					_IRCContinuousFootingEvents_SinkHelper sinkHelper = new _IRCContinuousFootingEvents_SinkHelper();
					int dwCookie = 0;
					m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
					sinkHelper.m_dwCookie = dwCookie;
					sinkHelper.m_GeometryModifiedDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (m_aEventSinkHelpers != null)
					{
						int count = m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; i++)
						{
							_IRCContinuousFootingEvents_SinkHelper sinkHelper = (_IRCContinuousFootingEvents_SinkHelper)m_aEventSinkHelpers[i];
							if (sinkHelper.m_GeometryModifiedDelegate != null && sinkHelper.m_GeometryModifiedDelegate.Equals(value))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								// When the last sink is gone, the connection point is released for
								// all four footing events at once.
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
		}

		public event _IRCContinuousFootingEvents_LoadsModifiedEventHandler LoadsModified
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					_IRCContinuousFootingEvents_SinkHelper sinkHelper = new _IRCContinuousFootingEvents_SinkHelper();
					int dwCookie = 0;
					m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
					sinkHelper.m_dwCookie = dwCookie;
					sinkHelper.m_LoadsModifiedDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (m_aEventSinkHelpers != null)
					{
						int count = m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; i++)
						{
							_IRCContinuousFootingEvents_SinkHelper sinkHelper = (_IRCContinuousFootingEvents_SinkHelper)m_aEventSinkHelpers[i];
							if (sinkHelper.m_LoadsModifiedDelegate != null && sinkHelper.m_LoadsModifiedDelegate.Equals(value))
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
		}

		public event _IRCContinuousFootingEvents_ReinforcementModifiedEventHandler ReinforcementModified
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					_IRCContinuousFootingEvents_SinkHelper sinkHelper = new _IRCContinuousFootingEvents_SinkHelper();
					int dwCookie = 0;
					m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
					sinkHelper.m_dwCookie = dwCookie;
					sinkHelper.m_ReinforcementModifiedDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (m_aEventSinkHelpers != null)
					{
						int count = m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; i++)
						{
							_IRCContinuousFootingEvents_SinkHelper sinkHelper = (_IRCContinuousFootingEvents_SinkHelper)m_aEventSinkHelpers[i];
							if (sinkHelper.m_ReinforcementModifiedDelegate != null && sinkHelper.m_ReinforcementModifiedDelegate.Equals(value))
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
		}

		public event _IRCContinuousFootingEvents_ResultsModifiedEventHandler ResultsModified
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					_IRCContinuousFootingEvents_SinkHelper sinkHelper = new _IRCContinuousFootingEvents_SinkHelper();
					int dwCookie = 0;
					m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
					sinkHelper.m_dwCookie = dwCookie;
					sinkHelper.m_ResultsModifiedDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (m_aEventSinkHelpers != null)
					{
						int count = m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; i++)
						{
							_IRCContinuousFootingEvents_SinkHelper sinkHelper = (_IRCContinuousFootingEvents_SinkHelper)m_aEventSinkHelpers[i];
							if (sinkHelper.m_ResultsModifiedDelegate != null && sinkHelper.m_ResultsModifiedDelegate.Equals(value))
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
		}

		/// <summary>
		/// The provider receives the footing COM object and holds it only weakly.
		/// </summary>
		public _IRCContinuousFootingEvents_EventProvider(object connectionPointContainer)
		{
			m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)connectionPointContainer, false);
		}

		/// <summary>
		/// This runs the same cleanup as the beam finalizer. The loop bound is read once, and the
		/// lock keeps the list from changing during the loop.
		/// </summary>
		~_IRCContinuousFootingEvents_EventProvider()
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_IRCContinuousFootingEvents_SinkHelper sinkHelper = (_IRCContinuousFootingEvents_SinkHelper)m_aEventSinkHelpers[i];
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
				Monitor.Exit(this);
			}
		}

		public void Dispose()
		{
			// As for beams, Dispose runs the finalizer body through reflection and then suppresses
			// the finalizer.
			typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize(this);
		}
	}
}
