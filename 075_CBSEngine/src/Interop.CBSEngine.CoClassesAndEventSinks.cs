/*
 * Links a COM engine's classes to .NET interfaces and turns its two COM event sources into .NET
 * events. Each interface marked with CoClass lets code write new RobinView() to create the named
 * class and reach its members. The interfaces that also extend an _..._Event interface expose
 * events, and each += or -= on them goes to the matching event provider. On the first subscription
 * the provider finds the source's connection point, then advises it with a sink helper that holds
 * the handler, and the COM object calls the sink, which calls the handler. Removing the last
 * handler releases the connection point; disposing or finalizing the provider unadvises every sink
 * still connected.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CBSEngine
{
	/// <summary>
	/// With ComImport and CoClass, new RobinCommand() creates a RobinCommandClass object, and
	/// IRobinCommand's members are called on it through COM.
	/// </summary>
	[ComImport, Guid("738AA222-7A99-11E6-ADA6-2C27D7430252"), CoClass(typeof(RobinCommandClass))]
	public interface RobinCommand : IRobinCommand
	{
	}

	[ComImport, Guid("738AA21E-7A99-11E6-ADA6-2C27D7430252"), CoClass(typeof(RobinDocPreferencesClass))]
	public interface RobinDocPreferences : IRobinDocPreferences
	{
	}

	/// <summary>
	/// It also extends _IRobinDocEvents_Event, so the object raises five document events; the
	/// runtime sends their subscriptions to an _IRobinDocEvents_EventProvider built on this object.
	/// </summary>
	[ComImport, Guid("738AA21C-7A99-11E6-ADA6-2C27D7430252"), CoClass(typeof(RobinEventManagerClass))]
	public interface RobinEventManager : IRobinEventManager, _IRobinDocEvents_Event
	{
	}

	[ComImport, Guid("738AA225-7A99-11E6-ADA6-2C27D7430252"), CoClass(typeof(RobinReportsClass))]
	public interface RobinReports : IRobinReports
	{
	}

	[ComImport, Guid("738AA227-7A99-11E6-ADA6-2C27D7430252"), CoClass(typeof(RobinTaskManagerClass))]
	public interface RobinTaskManager : IRobinTaskManager
	{
	}

	[ComImport, Guid("738AA30E-7A99-11E6-ADA6-2C27D7430252"), CoClass(typeof(RobinUnitsClass))]
	public interface RobinUnits : IRobinUnits
	{
	}

	[ComImport, Guid("738AA223-7A99-11E6-ADA6-2C27D7430252"), CoClass(typeof(RobinVerificationClass))]
	public interface RobinVerification : IRobinVerification
	{
	}

	/// <summary>
	/// It also extends _IRobinViewEvents_Event, so ObjectShined can be subscribed on the object
	/// itself, through _IRobinViewEvents_EventProvider.
	/// </summary>
	[ComImport, Guid("738AA226-7A99-11E6-ADA6-2C27D7430252"), CoClass(typeof(RobinViewClass))]
	public interface RobinView : IRobinView, _IRobinViewEvents_Event
	{
	}

	[ComImport, Guid("738AA221-7A99-11E6-ADA6-2C27D7430252"), CoClass(typeof(RobinViewDisplayClass))]
	public interface RobinViewDisplay : IRobinViewDisplay
	{
	}

	[ComImport, Guid("738AA220-7A99-11E6-ADA6-2C27D7430252"), CoClass(typeof(RobinViewLoadsDisplayClass))]
	public interface RobinViewLoadsDisplay : IRobinViewLoadsDisplay
	{
	}

	[ComImport, Guid("738AA2EF-7A99-11E6-ADA6-2C27D7430252"), CoClass(typeof(RobinViewResultsDisplayClass))]
	public interface RobinViewResultsDisplay : IRobinViewResultsDisplay
	{
	}

	/// <summary>
	/// ComEventInterface names the COM source interface and the provider class that implements
	/// these events; ComVisible(false) hides this .NET-only interface from COM.
	/// </summary>
	[ComEventInterface(typeof(_IRobinDocEvents), typeof(_IRobinDocEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
	public interface _IRobinDocEvents_Event
	{
		event _IRobinDocEvents_OnUpdateAllEventHandler OnUpdateAll;
		event _IRobinDocEvents_SelectionModeEnteredEventHandler SelectionModeEntered;
		event _IRobinDocEvents_SelectionChangedEventHandler SelectionChanged;
		event _IRobinDocEvents_SingleObjectAddedEventHandler SingleObjectAdded;
		event _IRobinDocEvents_ObjectListChangedEventHandler ObjectListChanged;
	}

	/// <summary>
	/// The object handed to Advise: COM calls these _IRobinDocEvents methods on it. One helper is
	/// made per subscription with only one delegate field set, so the other four methods do nothing
	/// on that sink.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _IRobinDocEvents_SinkHelper : _IRobinDocEvents
	{
		/// <summary>
		/// Returned by Advise for this sink alone; Unadvise needs it to disconnect exactly this
		/// sink and no other.
		/// </summary>
		public int m_dwCookie;
		public _IRobinDocEvents_OnUpdateAllEventHandler m_OnUpdateAllDelegate;
		public _IRobinDocEvents_SelectionModeEnteredEventHandler m_SelectionModeEnteredDelegate;
		public _IRobinDocEvents_SelectionChangedEventHandler m_SelectionChangedDelegate;
		public _IRobinDocEvents_SingleObjectAddedEventHandler m_SingleObjectAddedDelegate;
		public _IRobinDocEvents_ObjectListChangedEventHandler m_ObjectListChangedDelegate;

		public void OnUpdateAll()
		{
			// Null on a sink made for another event, so the source's call is dropped here.
			if (m_OnUpdateAllDelegate != null)
			{
				m_OnUpdateAllDelegate();
			}
		}

		public void SelectionModeEntered()
		{
			if (m_SelectionModeEnteredDelegate != null)
			{
				m_SelectionModeEnteredDelegate();
			}
		}

		public void SelectionChanged()
		{
			if (m_SelectionChangedDelegate != null)
			{
				m_SelectionChangedDelegate();
			}
		}

		/// <summary>
		/// The source's Number is passed to the handler unchanged.
		/// </summary>
		public void SingleObjectAdded(int Number)
		{
			if (m_SingleObjectAddedDelegate != null)
			{
				m_SingleObjectAddedDelegate(Number);
			}
		}

		public void ObjectListChanged()
		{
			if (m_ObjectListChangedDelegate != null)
			{
				m_ObjectListChangedDelegate();
			}
		}

		/// <summary>
		/// Internal, so only the providers create sinks; the cookie and delegate are filled in by
		/// the add accessor after Advise.
		/// </summary>
		internal _IRobinDocEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnUpdateAllDelegate = null;
			m_SelectionModeEnteredDelegate = null;
			m_SelectionChangedDelegate = null;
			m_SingleObjectAddedDelegate = null;
			m_ObjectListChangedDelegate = null;
		}
	}

	/// <summary>
	/// Implements the document events for one COM object. It keeps the source weakly, one sink per
	/// handler in a single list shared by all five events, and the connection point, which is null
	/// before the first add and again after the last remove. Every accessor and the finalizer lock
	/// the provider itself, so the list and connection point change under one lock.
	/// </summary>
	internal sealed class _IRobinDocEvents_EventProvider : _IRobinDocEvents_Event, System.IDisposable
	{
		/// <summary>
		/// Weak, so this provider does not keep the COM source alive; Init casts its Target.
		/// </summary>
		private System.WeakReference m_wkConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Asks the source for the connection point of the event interface ID given by the bytes,
		/// and starts an empty sink list; each add calls it when no connection point is held.
		/// </summary>
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
			System.Guid eventsGuid = new System.Guid(new byte[]
			{
				25,
				162,
				138,
				115,
				153,
				122,
				230,
				17,
				173,
				166,
				44,
				39,
				215,
				67,
				2,
				82
			});
			((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref eventsGuid, out connectionPoint);
			m_ConnectionPoint = connectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}

		public event _IRobinDocEvents_OnUpdateAllEventHandler OnUpdateAll
		{
			add
			{
				// Same lock as remove and the finalizer, so a sink is never added while another is
				// being unadvised.
				System.Threading.Monitor.Enter(this);
				try
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					// Each handler gets its own sink and its own Advise: three handlers mean three
					// connections, each called by the source.
					_IRobinDocEvents_SinkHelper sinkHelper = new _IRobinDocEvents_SinkHelper();
					int dwCookie = 0;
					// The sink is listed only after Advise returns; if Advise throws, nothing is
					// stored and finally still releases the lock.
					m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
					sinkHelper.m_dwCookie = dwCookie;
					sinkHelper.m_OnUpdateAllDelegate = value;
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
					// Null when nothing is subscribed, either never or since the last removal, so
					// removing does nothing.
					if (m_aEventSinkHelpers != null)
					{
						// Count is read before the loop; the break right after RemoveAt keeps the
						// loop from going on with the old count.
						int count = m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; i++)
						{
							_IRobinDocEvents_SinkHelper sinkHelper = (_IRobinDocEvents_SinkHelper)m_aEventSinkHelpers[i];
							// Delegate equality: the first sink holding an equal handler is
							// removed, so a handler added twice must be removed twice.
							if (sinkHelper.m_OnUpdateAllDelegate != null && sinkHelper.m_OnUpdateAllDelegate.Equals(value))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								// Count is the size before removal and covers sinks of all five
								// events, so this runs only when the last handler of any event
								// leaves; the next add calls Init again.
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
		/// Same scheme as OnUpdateAll; the handler goes into the sink's SelectionModeEntered field.
		/// </summary>
		public event _IRobinDocEvents_SelectionModeEnteredEventHandler SelectionModeEntered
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
					_IRobinDocEvents_SinkHelper sinkHelper = new _IRobinDocEvents_SinkHelper();
					int dwCookie = 0;
					m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
					sinkHelper.m_dwCookie = dwCookie;
					sinkHelper.m_SelectionModeEnteredDelegate = value;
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
							_IRobinDocEvents_SinkHelper sinkHelper = (_IRobinDocEvents_SinkHelper)m_aEventSinkHelpers[i];
							if (sinkHelper.m_SelectionModeEnteredDelegate != null && sinkHelper.m_SelectionModeEnteredDelegate.Equals(value))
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
		/// Same scheme as OnUpdateAll, with the SelectionChanged field.
		/// </summary>
		public event _IRobinDocEvents_SelectionChangedEventHandler SelectionChanged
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
					_IRobinDocEvents_SinkHelper sinkHelper = new _IRobinDocEvents_SinkHelper();
					int dwCookie = 0;
					m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
					sinkHelper.m_dwCookie = dwCookie;
					sinkHelper.m_SelectionChangedDelegate = value;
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
							_IRobinDocEvents_SinkHelper sinkHelper = (_IRobinDocEvents_SinkHelper)m_aEventSinkHelpers[i];
							if (sinkHelper.m_SelectionChangedDelegate != null && sinkHelper.m_SelectionChangedDelegate.Equals(value))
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
		/// Same scheme as OnUpdateAll; the handler gets the int the source passes to
		/// SingleObjectAdded.
		/// </summary>
		public event _IRobinDocEvents_SingleObjectAddedEventHandler SingleObjectAdded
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
					_IRobinDocEvents_SinkHelper sinkHelper = new _IRobinDocEvents_SinkHelper();
					int dwCookie = 0;
					m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
					sinkHelper.m_dwCookie = dwCookie;
					sinkHelper.m_SingleObjectAddedDelegate = value;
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
							_IRobinDocEvents_SinkHelper sinkHelper = (_IRobinDocEvents_SinkHelper)m_aEventSinkHelpers[i];
							if (sinkHelper.m_SingleObjectAddedDelegate != null && sinkHelper.m_SingleObjectAddedDelegate.Equals(value))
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
		/// Same scheme as OnUpdateAll, with the ObjectListChanged field.
		/// </summary>
		public event _IRobinDocEvents_ObjectListChangedEventHandler ObjectListChanged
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
					_IRobinDocEvents_SinkHelper sinkHelper = new _IRobinDocEvents_SinkHelper();
					int dwCookie = 0;
					m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
					sinkHelper.m_dwCookie = dwCookie;
					sinkHelper.m_ObjectListChangedDelegate = value;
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
							_IRobinDocEvents_SinkHelper sinkHelper = (_IRobinDocEvents_SinkHelper)m_aEventSinkHelpers[i];
							if (sinkHelper.m_ObjectListChangedDelegate != null && sinkHelper.m_ObjectListChangedDelegate.Equals(value))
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
		/// The cast makes a source without IConnectionPointContainer fail here; no connection is
		/// made until the first add.
		/// </summary>
		public _IRobinDocEvents_EventProvider(object connectionPointContainer)
		{
			m_wkConnectionPointContainer = new System.WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)connectionPointContainer, false);
		}

		/// <summary>
		/// Unadvises every sink still listed and releases the connection point; any exception is
		/// caught so none leaves the finalizer.
		/// </summary>
		~_IRobinDocEvents_EventProvider()
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				// Null means no sink is advised, never or since the last removal, so there is
				// nothing to undo.
				if (m_ConnectionPoint != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_IRobinDocEvents_SinkHelper sinkHelper = (_IRobinDocEvents_SinkHelper)m_aEventSinkHelpers[i];
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
					}
					m_aEventSinkHelpers.Clear();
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

		/// <summary>
		/// Invoking Object.Finalize through reflection runs this class's finalizer now;
		/// SuppressFinalize then keeps the collector from running that cleanup a second time.
		/// </summary>
		public void Dispose()
		{
			typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
			System.GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// The view object's single event, wired through _IRobinViewEvents_EventProvider.
	/// </summary>
	[ComEventInterface(typeof(_IRobinViewEvents), typeof(_IRobinViewEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
	public interface _IRobinViewEvents_Event
	{
		event _IRobinViewEvents_ObjectShinedEventHandler ObjectShined;
	}

	/// <summary>
	/// Sink for the view source: COM calls ObjectShined on it and the number is passed to the one
	/// handler it holds.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _IRobinViewEvents_SinkHelper : _IRobinViewEvents
	{
		public int m_dwCookie;
		public _IRobinViewEvents_ObjectShinedEventHandler m_ObjectShinedDelegate;

		public void ObjectShined(int Number)
		{
			if (m_ObjectShinedDelegate != null)
			{
				m_ObjectShinedDelegate(Number);
			}
		}

		internal _IRobinViewEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_ObjectShinedDelegate = null;
		}
	}

	/// <summary>
	/// Same scheme as the document provider with one event; its connection point and sink list
	/// serve only the view source's ObjectShined.
	/// </summary>
	internal sealed class _IRobinViewEvents_EventProvider : _IRobinViewEvents_Event, System.IDisposable
	{
		private System.WeakReference m_wkConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Same lookup as the document provider's Init, with the view events' interface ID taken
		/// from its bytes.
		/// </summary>
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
			System.Guid eventsGuid = new System.Guid(new byte[]
			{
				24,
				162,
				138,
				115,
				153,
				122,
				230,
				17,
				173,
				166,
				44,
				39,
				215,
				67,
				2,
				82
			});
			((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref eventsGuid, out connectionPoint);
			m_ConnectionPoint = connectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}

		public event _IRobinViewEvents_ObjectShinedEventHandler ObjectShined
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
					_IRobinViewEvents_SinkHelper sinkHelper = new _IRobinViewEvents_SinkHelper();
					int dwCookie = 0;
					// One Advise per handler, so each ObjectShined handler is its own connection.
					m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
					sinkHelper.m_dwCookie = dwCookie;
					sinkHelper.m_ObjectShinedDelegate = value;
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
							_IRobinViewEvents_SinkHelper sinkHelper = (_IRobinViewEvents_SinkHelper)m_aEventSinkHelpers[i];
							// With only this event on the provider, count <= 1 below means the
							// last ObjectShined handler is leaving.
							if (sinkHelper.m_ObjectShinedDelegate != null && sinkHelper.m_ObjectShinedDelegate.Equals(value))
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

		public _IRobinViewEvents_EventProvider(object connectionPointContainer)
		{
			m_wkConnectionPointContainer = new System.WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)connectionPointContainer, false);
		}

		/// <summary>
		/// Unadvises the remaining ObjectShined sinks and releases the connection point, catching
		/// any exception.
		/// </summary>
		~_IRobinViewEvents_EventProvider()
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_IRobinViewEvents_SinkHelper sinkHelper = (_IRobinViewEvents_SinkHelper)m_aEventSinkHelpers[i];
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
					}
					m_aEventSinkHelpers.Clear();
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

		/// <summary>
		/// Runs the finalizer's cleanup now, then suppresses finalization so it does not run again.
		/// </summary>
		public void Dispose()
		{
			typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
			System.GC.SuppressFinalize(this);
		}
	}

	// Named only as a member's type; no class in these sources implements it, so it declares no
	// members and, its interface ID being unknown, is not ComImport.
	public interface GridCart
	{
	}

	// Named only as a member's type; no class in these sources implements it, so it declares no
	// members and, its interface ID being unknown, is not ComImport.
	public interface GridCyl
	{
	}

	// Named only as a member's type; no class in these sources implements it, so it declares no
	// members and, its interface ID being unknown, is not ComImport.
	public interface IGeoPoint
	{
	}
}
