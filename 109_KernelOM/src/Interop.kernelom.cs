#pragma warning disable 1591

namespace KernelOM
{
    using System;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// ClassInterfaceType.None stops a class interface from being generated, so COM sees this
    /// object only through the event interface it implements; FHidden hides the type from
    /// type-library browsers.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IRobotStructureEvents_SinkHelper : _IRobotStructureEvents
    {
        
        /// <summary>
        /// Set by the provider's add_ProgressNotify on a helper created just for that handler; it
        /// stays null on helpers created for ResultStatusChanged.
        /// </summary>
        public _IRobotStructureEvents_ProgressNotifyEventHandler m_ProgressNotifyDelegate;
        
        /// <summary>
        /// Set only by add_ResultStatusChanged, so in practice a helper carries one of its two
        /// delegates and the other stays null.
        /// </summary>
        public _IRobotStructureEvents_ResultStatusChangedEventHandler m_ResultStatusChangedDelegate;
        
        /// <summary>
        /// Cookie that IConnectionPoint.Advise returned for this helper; the remove accessors pass
        /// it back to Unadvise to detach exactly this sink.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Internal, so only code in this assembly, such as the provider, creates helpers; the
        /// assignments restate the field defaults of zero and null.
        /// </summary>
        internal _IRobotStructureEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_ProgressNotifyDelegate = null;
            m_ResultStatusChangedDelegate = null;
        }
        
        /// <summary>
        /// weAborted is a ref parameter on the COM side but an out parameter on the delegate, so a
        /// handler must assign it and that value goes back to the caller; with no delegate, the
        /// incoming value is returned unchanged.
        /// </summary>
        public void ProgressNotify(string ProgressTitle, int Stage, int Percentage, int OperationIndex, ref int weAborted)
        {
            // A helper advised for ResultStatusChanged also receives this call through the shared
            // connection point, and its null delegate makes the call a no-op.
            if ((m_ProgressNotifyDelegate != null))
            {
                m_ProgressNotifyDelegate(ProgressTitle, Stage, Percentage, OperationIndex, out weAborted);
            }
        }
        
        /// <summary>
        /// One-way notification: Status is passed straight to the handler and nothing is returned
        /// to the COM caller.
        /// </summary>
        public void ResultStatusChanged(IRobotResultStatusType Status)
        {
            if ((m_ResultStatusChangedDelegate != null))
            {
                m_ResultStatusChangedDelegate(Status);
            }
        }
    }
    
    internal sealed partial class _IRobotStructureEvents_EventProvider : object, _IRobotStructureEvents_Event, System.IDisposable
    {
        
        /// <summary>
        /// Weak reference with trackResurrection false, so the provider alone does not keep the
        /// container's wrapper alive; it is read only in Init.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;
        
        /// <summary>
        /// Holds one helper per added handler for both events of this interface; null until Init
        /// runs and null again once the last handler is removed.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// A null value means not connected; every add accessor tests it to decide whether Init
        /// must run first.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Looks up the connection point for the interface ID built below and starts an empty
        /// helper list. It is called only from add accessors, under the lock, while
        /// m_ConnectionPoint is null.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pICP;
            System.Runtime.InteropServices.ComTypes.IConnectionPointContainer pICPC;
            pICP = null;
            // tmp is the interface ID of the outgoing interface whose connection point is
            // requested, built with the Guid(byte[]) constructor.
            System.Guid tmp = new Guid(new byte[] {
                        (byte)90,
                        (byte)18,
                        (byte)223,
                        (byte)186,
                        (byte)143,
                        (byte)87,
                        (byte)255,
                        (byte)79,
                        (byte)160,
                        (byte)69,
                        (byte)174,
                        (byte)25,
                        (byte)33,
                        (byte)49,
                        (byte)126,
                        (byte)60});
            // The constructor already cast the container to IConnectionPointContainer, so this
            // cast restores the same interface from the weak target.
            pICPC = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(m_wkConnectionPointContainer.Target));
            // FindConnectionPoint takes the interface ID by ref and returns the connection point
            // through out; the result is stored without further checks.
            pICPC.FindConnectionPoint(ref tmp, out pICP);
            m_ConnectionPoint = pICP;
            // A fresh list is created whenever a connection is made, because the last removal set
            // the previous list to null.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Subscribes a ProgressNotify handler by connecting on first use, advising a new helper
        /// for it, and recording the helper so remove_ProgressNotify can find its cookie later.
        /// </summary>
        public void add_ProgressNotify(_IRobotStructureEvents_ProgressNotifyEventHandler value)
        {
            _IRobotStructureEvents_SinkHelper EventSinkHelper;
            int cookie;
            // Monitor.Enter(object, ref bool) sets lockTaken only once the lock is held, so the
            // finally block releases the monitor only if it was actually acquired.
            bool lockTaken = false;
            try
            {
                // Locking on the provider itself serializes both events' add and remove accessors
                // against each other, including the lazy Init and the teardown in remove.
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                // Every call creates its own helper, even for a delegate already added, so adding
                // the same handler twice advises two sinks and the handler then runs twice per
                // callback.
                EventSinkHelper = new _IRobotStructureEvents_SinkHelper();
                cookie = 0;
                // Advise runs before the delegate is stored, so a callback arriving in between
                // finds a null delegate and is skipped. If Advise throws, the helper is never
                // listed and the exception propagates after the lock is released.
                m_ConnectionPoint.Advise(EventSinkHelper, out cookie);
                EventSinkHelper.m_dwCookie = cookie;
                EventSinkHelper.m_ProgressNotifyDelegate = value;
                // A helper is listed only after Advise succeeds, so each listed helper has a
                // cookie that Unadvise can use.
                m_aEventSinkHelpers.Add(EventSinkHelper);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Scans the list in order and detaches the first helper whose ProgressNotify delegate
        /// equals value; Delegate.Equals compares target and method, so an equivalent delegate
        /// instance also matches. When nothing matches, or no list exists, the call has no effect.
        /// </summary>
        public void remove_ProgressNotify(_IRobotStructureEvents_ProgressNotifyEventHandler value)
        {
            int index;
            int count;
            _IRobotStructureEvents_SinkHelper EventSinkHelper;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // The list is null when no handler was ever added or after the last one was
                // removed, and in both cases there is nothing to detach.
                if ((m_aEventSinkHelpers != null))
                {
                    // Count is read once before the loop; this holds because the loop ends with
                    // break right after its only RemoveAt.
                    count = m_aEventSinkHelpers.Count;
                    index = 0;
                    for (; (index < count); index = (index + 1))
                    {
                        EventSinkHelper = ((_IRobotStructureEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        // Helpers created for ResultStatusChanged have a null ProgressNotify
                        // delegate and are passed over here.
                        if (((EventSinkHelper.m_ProgressNotifyDelegate != null) 
                                    && EventSinkHelper.m_ProgressNotifyDelegate.Equals(value)))
                        {
                            // The helper leaves the list before Unadvise, so if Unadvise throws,
                            // the list no longer holds it.
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
                            // count is the size before RemoveAt, so 1 means the list is now empty.
                            // Example: with one ProgressNotify and one ResultStatusChanged
                            // handler, removing the first sees count 2 and keeps the connection,
                            // and removing the second sees count 1 and releases it.
                            if ((count == 1))
                            {
                                // ReleaseComObject drops this wrapper's reference to the
                                // connection point, and clearing both fields makes the next add
                                // call Init again.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Only one helper is detached per call, so a handler added twice needs
                            // two removes.
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Same steps as add_ProgressNotify, except the delegate goes into the ResultStatusChanged
        /// slot; handlers of both events share one connection point and one helper list.
        /// </summary>
        public void add_ResultStatusChanged(_IRobotStructureEvents_ResultStatusChangedEventHandler value)
        {
            _IRobotStructureEvents_SinkHelper EventSinkHelper;
            int cookie;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                EventSinkHelper = new _IRobotStructureEvents_SinkHelper();
                cookie = 0;
                m_ConnectionPoint.Advise(EventSinkHelper, out cookie);
                EventSinkHelper.m_dwCookie = cookie;
                // Only this slot is filled, so this helper's ProgressNotify callback stays a
                // no-op.
                EventSinkHelper.m_ResultStatusChangedDelegate = value;
                m_aEventSinkHelpers.Add(EventSinkHelper);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Mirrors remove_ProgressNotify but matches on the ResultStatusChanged delegate; the count
        /// still includes helpers of both events, so the connection stays while any handler of
        /// either event remains.
        /// </summary>
        public void remove_ResultStatusChanged(_IRobotStructureEvents_ResultStatusChangedEventHandler value)
        {
            int index;
            int count;
            _IRobotStructureEvents_SinkHelper EventSinkHelper;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((m_aEventSinkHelpers != null))
                {
                    count = m_aEventSinkHelpers.Count;
                    index = 0;
                    for (; (index < count); index = (index + 1))
                    {
                        EventSinkHelper = ((_IRobotStructureEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((EventSinkHelper.m_ResultStatusChangedDelegate != null) 
                                    && EventSinkHelper.m_ResultStatusChangedDelegate.Equals(value)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
                            // Reaching 1 here means this was the last helper of either event, so
                            // the connection point is released.
                            if ((count == 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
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
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Stores only a weak reference, and no COM call is made until the first handler is added.
        /// The cast throws InvalidCastException here if the object does not implement
        /// IConnectionPointContainer.
        /// </summary>
        public _IRobotStructureEvents_EventProvider(object connectionPointContainer)
        {
            m_wkConnectionPointContainer = new System.WeakReference(((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(connectionPointContainer)), false);
        }
        
        public void Dispose()
        {
            // The finalizer is run through reflection. SuppressFinalize afterwards stops the garbage collector
            // from running it a second time.
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
    }
    
    /// <summary>
    /// Sink for three calculation-engine callbacks, with the same ClassInterface and FHidden
    /// settings as the structure sink; each instance gets exactly one delegate from the add
    /// accessor that created it.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IRobotCalcEngineEvents_SinkHelper : _IRobotCalcEngineEvents
    {
        
        public _IRobotCalcEngineEvents_CalcNotifyEventHandler m_CalcNotifyDelegate;
        
        public _IRobotCalcEngineEvents_CalcNotifyExEventHandler m_CalcNotifyExDelegate;
        
        public _IRobotCalcEngineEvents_CalcMessageEventHandler m_CalcMessageDelegate;
        
        /// <summary>
        /// Advise cookie that the calc-engine provider stores here and later passes to Unadvise.
        /// </summary>
        public int m_dwCookie;
        
        internal _IRobotCalcEngineEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_CalcNotifyDelegate = null;
            m_CalcNotifyExDelegate = null;
            m_CalcMessageDelegate = null;
        }
        
        /// <summary>
        /// Abort and Cookie are ref on the COM side and out on the delegate, so whatever the
        /// handler assigns flows back to the caller; with no handler, both pass back unchanged.
        /// </summary>
        public void CalcNotify(string Description, int Percentage, ref bool Abort, ref int Cookie)
        {
            if ((m_CalcNotifyDelegate != null))
            {
                m_CalcNotifyDelegate(Description, Percentage, out Abort, out Cookie);
            }
        }
        
        /// <summary>
        /// The first seven arguments are forwarded by value, and Abort and Pause are returned
        /// through out parameters as in CalcNotify.
        /// </summary>
        public void CalcNotifyEx(int Type, string Filename, string Description, string Identifier, int Percentage, int Cookie, string ClassName, ref bool Abort, ref int Pause)
        {
            if ((m_CalcNotifyExDelegate != null))
            {
                m_CalcNotifyExDelegate(Type, Filename, Description, Identifier, Percentage, Cookie, ClassName, out Abort, out Pause);
            }
        }
        
        /// <summary>
        /// Forwards the message details one-way; nothing is written back to the caller.
        /// </summary>
        public void CalcMessage(IRobotCalcMessageSource Source, IRobotCalcMessageSeverityLevel SeverityLevel, int MessageNumber, string Message, IRobotObjectType RelatedObjectType, string RelatedObjectLabel)
        {
            if ((m_CalcMessageDelegate != null))
            {
                m_CalcMessageDelegate(Source, SeverityLevel, MessageNumber, Message, RelatedObjectType, RelatedObjectLabel);
            }
        }
    }
    
    internal sealed partial class _IRobotCalcEngineEvents_EventProvider : object, _IRobotCalcEngineEvents_Event, System.IDisposable
    {
        
        /// <summary>
        /// Plays the same roles as the structure provider's fields: a weak container reference, a
        /// helper list shared by all three events, and a lazily obtained connection point.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;
        
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Same lookup as the structure provider's Init, but with the calculation-engine event
        /// interface ID in tmp.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pICP;
            System.Runtime.InteropServices.ComTypes.IConnectionPointContainer pICPC;
            pICP = null;
            System.Guid tmp = new Guid(new byte[] {
                        (byte)113,
                        (byte)14,
                        (byte)26,
                        (byte)234,
                        (byte)30,
                        (byte)186,
                        (byte)153,
                        (byte)79,
                        (byte)141,
                        (byte)214,
                        (byte)132,
                        (byte)0,
                        (byte)150,
                        (byte)21,
                        (byte)36,
                        (byte)75});
            // Target is read at connection time, not at construction, because only a weak
            // reference to the container is kept.
            pICPC = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(m_wkConnectionPointContainer.Target));
            pICPC.FindConnectionPoint(ref tmp, out pICP);
            m_ConnectionPoint = pICP;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Connects lazily under the provider lock, then advises a new helper that carries only the
        /// CalcNotify delegate.
        /// </summary>
        public void add_CalcNotify(_IRobotCalcEngineEvents_CalcNotifyEventHandler value)
        {
            _IRobotCalcEngineEvents_SinkHelper EventSinkHelper;
            int cookie;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                EventSinkHelper = new _IRobotCalcEngineEvents_SinkHelper();
                cookie = 0;
                // If Advise fails, the exception leaves m_ConnectionPoint set and the helper
                // unlisted, so a later add reuses the same connection point.
                m_ConnectionPoint.Advise(EventSinkHelper, out cookie);
                EventSinkHelper.m_dwCookie = cookie;
                EventSinkHelper.m_CalcNotifyDelegate = value;
                m_aEventSinkHelpers.Add(EventSinkHelper);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Detaches the first listed helper whose CalcNotify delegate equals value, then tears down
        /// the connection if the list was at one entry.
        /// </summary>
        public void remove_CalcNotify(_IRobotCalcEngineEvents_CalcNotifyEventHandler value)
        {
            int index;
            int count;
            _IRobotCalcEngineEvents_SinkHelper EventSinkHelper;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((m_aEventSinkHelpers != null))
                {
                    count = m_aEventSinkHelpers.Count;
                    index = 0;
                    for (; (index < count); index = (index + 1))
                    {
                        EventSinkHelper = ((_IRobotCalcEngineEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((EventSinkHelper.m_CalcNotifyDelegate != null) 
                                    && EventSinkHelper.m_CalcNotifyDelegate.Equals(value)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
                            // Example: CalcNotify, CalcNotifyEx and CalcMessage each have one
                            // handler. Removing them one by one sees counts 3, 2 and 1, so only
                            // the third removal releases the connection point.
                            if ((count == 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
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
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Adds a CalcNotifyEx handler with its own helper and cookie, sharing the same lock,
        /// connection point and list as the other two events.
        /// </summary>
        public void add_CalcNotifyEx(_IRobotCalcEngineEvents_CalcNotifyExEventHandler value)
        {
            _IRobotCalcEngineEvents_SinkHelper EventSinkHelper;
            int cookie;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                EventSinkHelper = new _IRobotCalcEngineEvents_SinkHelper();
                cookie = 0;
                m_ConnectionPoint.Advise(EventSinkHelper, out cookie);
                EventSinkHelper.m_dwCookie = cookie;
                // Stored after Advise, so a CalcNotifyEx callback arriving during Advise is
                // skipped by this helper.
                EventSinkHelper.m_CalcNotifyExDelegate = value;
                m_aEventSinkHelpers.Add(EventSinkHelper);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Matches only on the CalcNotifyEx slot; helpers for the other two events are skipped by
        /// the null check.
        /// </summary>
        public void remove_CalcNotifyEx(_IRobotCalcEngineEvents_CalcNotifyExEventHandler value)
        {
            int index;
            int count;
            _IRobotCalcEngineEvents_SinkHelper EventSinkHelper;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((m_aEventSinkHelpers != null))
                {
                    count = m_aEventSinkHelpers.Count;
                    index = 0;
                    for (; (index < count); index = (index + 1))
                    {
                        EventSinkHelper = ((_IRobotCalcEngineEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((EventSinkHelper.m_CalcNotifyExDelegate != null) 
                                    && EventSinkHelper.m_CalcNotifyExDelegate.Equals(value)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
                            if ((count == 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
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
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Adds a CalcMessage handler in the same way; calling Init only when m_ConnectionPoint is
        /// null keeps one connection for all three events.
        /// </summary>
        public void add_CalcMessage(_IRobotCalcEngineEvents_CalcMessageEventHandler value)
        {
            _IRobotCalcEngineEvents_SinkHelper EventSinkHelper;
            int cookie;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                EventSinkHelper = new _IRobotCalcEngineEvents_SinkHelper();
                cookie = 0;
                m_ConnectionPoint.Advise(EventSinkHelper, out cookie);
                EventSinkHelper.m_dwCookie = cookie;
                EventSinkHelper.m_CalcMessageDelegate = value;
                m_aEventSinkHelpers.Add(EventSinkHelper);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Removal for CalcMessage; the break after the first match leaves any duplicate
        /// subscription of the same delegate in place.
        /// </summary>
        public void remove_CalcMessage(_IRobotCalcEngineEvents_CalcMessageEventHandler value)
        {
            int index;
            int count;
            _IRobotCalcEngineEvents_SinkHelper EventSinkHelper;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((m_aEventSinkHelpers != null))
                {
                    count = m_aEventSinkHelpers.Count;
                    index = 0;
                    for (; (index < count); index = (index + 1))
                    {
                        EventSinkHelper = ((_IRobotCalcEngineEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((EventSinkHelper.m_CalcMessageDelegate != null) 
                                    && EventSinkHelper.m_CalcMessageDelegate.Equals(value)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
                            if ((count == 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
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
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// As with the structure provider, only the weak reference is set, and the cast rejects
        /// objects that are not connection-point containers.
        /// </summary>
        public _IRobotCalcEngineEvents_EventProvider(object connectionPointContainer)
        {
            m_wkConnectionPointContainer = new System.WeakReference(((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(connectionPointContainer)), false);
        }
        
        public void Dispose()
        {
            // Same reflection call and finalizer suppression as the structure provider's Dispose.
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
    }
    
    /// <summary>
    /// Sink with a single callback, so every helper of this type carries the OnDialogOK delegate
    /// its add accessor gave it.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IRobotPreferencesEvents_SinkHelper : _IRobotPreferencesEvents
    {
        
        /// <summary>
        /// Set by add_OnDialogOK; because this interface has one event, every listed helper has it
        /// non-null.
        /// </summary>
        public _IRobotPreferencesEvents_OnDialogOKEventHandler m_OnDialogOKDelegate;
        
        public int m_dwCookie;
        
        internal _IRobotPreferencesEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnDialogOKDelegate = null;
        }
        
        /// <summary>
        /// Parameterless notification, forwarded only when a delegate is set.
        /// </summary>
        public void OnDialogOK()
        {
            if ((m_OnDialogOKDelegate != null))
            {
                m_OnDialogOKDelegate();
            }
        }
    }
    
    internal sealed partial class _IRobotPreferencesEvents_EventProvider : object, _IRobotPreferencesEvents_Event, System.IDisposable
    {
        
        private System.WeakReference m_wkConnectionPointContainer;
        
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Same lookup pattern, using the preferences event interface ID in tmp.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pICP;
            System.Runtime.InteropServices.ComTypes.IConnectionPointContainer pICPC;
            pICP = null;
            System.Guid tmp = new Guid(new byte[] {
                        (byte)184,
                        (byte)13,
                        (byte)131,
                        (byte)120,
                        (byte)179,
                        (byte)124,
                        (byte)115,
                        (byte)73,
                        (byte)182,
                        (byte)13,
                        (byte)181,
                        (byte)37,
                        (byte)219,
                        (byte)147,
                        (byte)251,
                        (byte)230});
            pICPC = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(m_wkConnectionPointContainer.Target));
            pICPC.FindConnectionPoint(ref tmp, out pICP);
            m_ConnectionPoint = pICP;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Each call advises a new helper, so the number of sinks on the connection point equals
        /// the number of adds still outstanding.
        /// </summary>
        public void add_OnDialogOK(_IRobotPreferencesEvents_OnDialogOKEventHandler value)
        {
            _IRobotPreferencesEvents_SinkHelper EventSinkHelper;
            int cookie;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                EventSinkHelper = new _IRobotPreferencesEvents_SinkHelper();
                cookie = 0;
                m_ConnectionPoint.Advise(EventSinkHelper, out cookie);
                EventSinkHelper.m_dwCookie = cookie;
                EventSinkHelper.m_OnDialogOKDelegate = value;
                m_aEventSinkHelpers.Add(EventSinkHelper);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Removes the first helper whose delegate equals value; with only one event here, the
        /// count is simply the number of OnDialogOK handlers.
        /// </summary>
        public void remove_OnDialogOK(_IRobotPreferencesEvents_OnDialogOKEventHandler value)
        {
            int index;
            int count;
            _IRobotPreferencesEvents_SinkHelper EventSinkHelper;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((m_aEventSinkHelpers != null))
                {
                    count = m_aEventSinkHelpers.Count;
                    index = 0;
                    for (; (index < count); index = (index + 1))
                    {
                        EventSinkHelper = ((_IRobotPreferencesEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((EventSinkHelper.m_OnDialogOKDelegate != null) 
                                    && EventSinkHelper.m_OnDialogOKDelegate.Equals(value)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
                            // The last OnDialogOK handler releases the connection point, and a
                            // later add reconnects through Init.
                            if ((count == 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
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
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// No COM work happens at construction; the connection point is first sought when a handler
        /// is added.
        /// </summary>
        public _IRobotPreferencesEvents_EventProvider(object connectionPointContainer)
        {
            m_wkConnectionPointContainer = new System.WeakReference(((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(connectionPointContainer)), false);
        }
        
        public void Dispose()
        {
            // Same reflection-based finalizer call followed by SuppressFinalize as in the other
            // providers.
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
    }
    
    /// <summary>
    /// Separate sink type for the project-preferences events; it has the same single OnDialogOK
    /// callback shape as the preferences sink but implements a different interface.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IRobotProjectPreferencesEvents_SinkHelper : _IRobotProjectPreferencesEvents
    {
        
        /// <summary>
        /// Delegate supplied by this provider's add_OnDialogOK; it cannot be exchanged with the
        /// preferences handler type.
        /// </summary>
        public _IRobotProjectPreferencesEvents_OnDialogOKEventHandler m_OnDialogOKDelegate;
        
        public int m_dwCookie;
        
        internal _IRobotProjectPreferencesEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnDialogOKDelegate = null;
        }
        
        public void OnDialogOK()
        {
            if ((m_OnDialogOKDelegate != null))
            {
                m_OnDialogOKDelegate();
            }
        }
    }
    
    internal sealed partial class _IRobotProjectPreferencesEvents_EventProvider : object, _IRobotProjectPreferencesEvents_Event, System.IDisposable
    {
        
        private System.WeakReference m_wkConnectionPointContainer;
        
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Connects to the project-preferences event interface named by the ID in tmp and resets
        /// the helper list.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pICP;
            System.Runtime.InteropServices.ComTypes.IConnectionPointContainer pICPC;
            pICP = null;
            System.Guid tmp = new Guid(new byte[] {
                        (byte)64,
                        (byte)9,
                        (byte)42,
                        (byte)248,
                        (byte)223,
                        (byte)174,
                        (byte)67,
                        (byte)74,
                        (byte)166,
                        (byte)3,
                        (byte)146,
                        (byte)77,
                        (byte)141,
                        (byte)141,
                        (byte)122,
                        (byte)249});
            pICPC = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(m_wkConnectionPointContainer.Target));
            pICPC.FindConnectionPoint(ref tmp, out pICP);
            m_ConnectionPoint = pICP;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// The same lock, lazy Init, Advise, then store sequence as the other add accessors.
        /// </summary>
        public void add_OnDialogOK(_IRobotProjectPreferencesEvents_OnDialogOKEventHandler value)
        {
            _IRobotProjectPreferencesEvents_SinkHelper EventSinkHelper;
            int cookie;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                EventSinkHelper = new _IRobotProjectPreferencesEvents_SinkHelper();
                cookie = 0;
                m_ConnectionPoint.Advise(EventSinkHelper, out cookie);
                EventSinkHelper.m_dwCookie = cookie;
                EventSinkHelper.m_OnDialogOKDelegate = value;
                m_aEventSinkHelpers.Add(EventSinkHelper);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Linear scan over the helpers; if the handler is not listed, the call does nothing and no
        /// exception is raised.
        /// </summary>
        public void remove_OnDialogOK(_IRobotProjectPreferencesEvents_OnDialogOKEventHandler value)
        {
            int index;
            int count;
            _IRobotProjectPreferencesEvents_SinkHelper EventSinkHelper;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((m_aEventSinkHelpers != null))
                {
                    count = m_aEventSinkHelpers.Count;
                    index = 0;
                    for (; (index < count); index = (index + 1))
                    {
                        EventSinkHelper = ((_IRobotProjectPreferencesEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((EventSinkHelper.m_OnDialogOKDelegate != null) 
                                    && EventSinkHelper.m_OnDialogOKDelegate.Equals(value)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
                            // A count of 1 before RemoveAt means the removed helper was the only
                            // one, so the connection point is released and the list is dropped.
                            if ((count == 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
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
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Keeps only a weak reference to the container that the caller passes in.
        /// </summary>
        public _IRobotProjectPreferencesEvents_EventProvider(object connectionPointContainer)
        {
            m_wkConnectionPointContainer = new System.WeakReference(((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(connectionPointContainer)), false);
        }
        
        public void Dispose()
        {
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
    }
    
    /// <summary>
    /// Sink for the unit-manager events, with a single UnitsChanged callback.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IRobotUnitMngrEvents_SinkHelper : _IRobotUnitMngrEvents
    {
        
        /// <summary>
        /// Set only through add_UnitsChanged on the unit-manager provider.
        /// </summary>
        public _IRobotUnitMngrEvents_UnitsChangedEventHandler m_UnitsChangedDelegate;
        
        public int m_dwCookie;
        
        internal _IRobotUnitMngrEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_UnitsChangedDelegate = null;
        }
        
        /// <summary>
        /// Forwards the change notification without arguments; a helper without a delegate ignores
        /// it.
        /// </summary>
        public void UnitsChanged()
        {
            if ((m_UnitsChangedDelegate != null))
            {
                m_UnitsChangedDelegate();
            }
        }
    }
    
    internal sealed partial class _IRobotUnitMngrEvents_EventProvider : object, _IRobotUnitMngrEvents_Event, System.IDisposable
    {
        
        private System.WeakReference m_wkConnectionPointContainer;
        
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Finds the unit-manager event connection point by the interface ID in tmp; the container
        /// must still be reachable through the weak reference at this point.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pICP;
            System.Runtime.InteropServices.ComTypes.IConnectionPointContainer pICPC;
            pICP = null;
            System.Guid tmp = new Guid(new byte[] {
                        (byte)127,
                        (byte)169,
                        (byte)153,
                        (byte)13,
                        (byte)44,
                        (byte)186,
                        (byte)216,
                        (byte)73,
                        (byte)163,
                        (byte)134,
                        (byte)33,
                        (byte)46,
                        (byte)19,
                        (byte)182,
                        (byte)138,
                        (byte)226});
            pICPC = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(m_wkConnectionPointContainer.Target));
            pICPC.FindConnectionPoint(ref tmp, out pICP);
            m_ConnectionPoint = pICP;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// The lock keeps a concurrent remove from tearing down the connection point between the
        /// Init check and Advise.
        /// </summary>
        public void add_UnitsChanged(_IRobotUnitMngrEvents_UnitsChangedEventHandler value)
        {
            _IRobotUnitMngrEvents_SinkHelper EventSinkHelper;
            int cookie;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                EventSinkHelper = new _IRobotUnitMngrEvents_SinkHelper();
                cookie = 0;
                m_ConnectionPoint.Advise(EventSinkHelper, out cookie);
                EventSinkHelper.m_dwCookie = cookie;
                EventSinkHelper.m_UnitsChangedDelegate = value;
                m_aEventSinkHelpers.Add(EventSinkHelper);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Detaches one matching UnitsChanged helper per call and releases the connection once none
        /// remain.
        /// </summary>
        public void remove_UnitsChanged(_IRobotUnitMngrEvents_UnitsChangedEventHandler value)
        {
            int index;
            int count;
            _IRobotUnitMngrEvents_SinkHelper EventSinkHelper;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((m_aEventSinkHelpers != null))
                {
                    count = m_aEventSinkHelpers.Count;
                    index = 0;
                    for (; (index < count); index = (index + 1))
                    {
                        EventSinkHelper = ((_IRobotUnitMngrEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((EventSinkHelper.m_UnitsChangedDelegate != null) 
                                    && EventSinkHelper.m_UnitsChangedDelegate.Equals(value)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
                            // count holds the size before RemoveAt, so this branch runs only when
                            // the removed helper was the last one.
                            if ((count == 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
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
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// As in the other providers, the container must implement IConnectionPointContainer or
        /// this cast throws.
        /// </summary>
        public _IRobotUnitMngrEvents_EventProvider(object connectionPointContainer)
        {
            m_wkConnectionPointContainer = new System.WeakReference(((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(connectionPointContainer)), false);
        }
        
        public void Dispose()
        {
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
    }
    
    /// <summary>
    /// Sink for the _IRConcrSlabRequiredReinfEngineEvents interface, combining the CalcNotify,
    /// ProgressNotify and CalcNotifyEx callback shapes used by the other sinks.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IRConcrSlabRequiredReinfEngineEvents_SinkHelper : _IRConcrSlabRequiredReinfEngineEvents
    {
        
        /// <summary>
        /// Each of the three delegate slots starts null, and a callback whose slot is null is
        /// ignored.
        /// </summary>
        public _IRConcrSlabRequiredReinfEngineEvents_CalcNotifyEventHandler m_CalcNotifyDelegate;
        
        public _IRConcrSlabRequiredReinfEngineEvents_ProgressNotifyEventHandler m_ProgressNotifyDelegate;
        
        public _IRConcrSlabRequiredReinfEngineEvents_CalcNotifyExEventHandler m_CalcNotifyExDelegate;
        
        /// <summary>
        /// Cookie slot with the same role as in the other sinks: it identifies this sink to
        /// Unadvise.
        /// </summary>
        public int m_dwCookie;
        
        internal _IRConcrSlabRequiredReinfEngineEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_CalcNotifyDelegate = null;
            m_ProgressNotifyDelegate = null;
            m_CalcNotifyExDelegate = null;
        }
        
        /// <summary>
        /// Abort and Cookie are returned to the COM caller through the delegate's out parameters
        /// when a handler is set.
        /// </summary>
        public void CalcNotify(string Description, int Percentage, ref bool Abort, ref int Cookie)
        {
            if ((m_CalcNotifyDelegate != null))
            {
                m_CalcNotifyDelegate(Description, Percentage, out Abort, out Cookie);
            }
        }
        
        /// <summary>
        /// weAborted comes back from the handler's out parameter, or unchanged when no
        /// ProgressNotify handler is set.
        /// </summary>
        public void ProgressNotify(string ProgressTitle, int Stage, int Percentage, int OperationIndex, ref int weAborted)
        {
            if ((m_ProgressNotifyDelegate != null))
            {
                m_ProgressNotifyDelegate(ProgressTitle, Stage, Percentage, OperationIndex, out weAborted);
            }
        }
        
        /// <summary>
        /// Seven inputs are forwarded by value, and Abort and Pause flow back through out
        /// parameters.
        /// </summary>
        public void CalcNotifyEx(int Type, string Filename, string Description, string Identifier, int Percentage, int Cookie, string ClassName, ref bool Abort, ref int Pause)
        {
            if ((m_CalcNotifyExDelegate != null))
            {
                m_CalcNotifyExDelegate(Type, Filename, Description, Identifier, Percentage, Cookie, ClassName, out Abort, out Pause);
            }
        }
    }
}

#pragma warning restore 1591
