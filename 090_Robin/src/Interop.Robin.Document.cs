/*
 * Bridges the five COM document events to .NET delegates. An event provider wraps an object
 * implementing IConnectionPointContainer, held weakly. The first add of any event runs Init to
 * find a single connection point. Each add, whatever the event, creates its own sink helper with
 * only that event's delegate set, advises it, and keeps it in one shared list. The COM source
 * calls every advised helper, and each helper forwards only the event it was created for. Removing
 * a handler unadvises its helper, and once the list's last helper is removed, the connection point
 * is released and the next add reconnects.
 */
namespace Robin {
    using System;
    using System.Runtime.InteropServices;
    using System.Reflection;
    
    
    /// <summary>
    /// Class containing sink event support for _IRobinDocEvents
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IRobinDocEvents_SinkHelper : _IRobinDocEvents {
        
        /// <summary>
        /// Set only by add_OnUpdateAll. On helpers created for other events it stays null, so
        /// OnUpdateAll calls on them do nothing.
        /// </summary>
        public _IRobinDocEvents_OnUpdateAllEventHandler m_OnUpdateAllDelegate;
        
        /// <summary>
        /// Set only by add_SelectionModeEntered, after Advise has already connected the helper.
        /// </summary>
        public _IRobinDocEvents_SelectionModeEnteredEventHandler m_SelectionModeEnteredDelegate;
        
        /// <summary>
        /// Set only by add_SelectionChanged. remove_SelectionChanged compares h against this field
        /// alone.
        /// </summary>
        public _IRobinDocEvents_SelectionChangedEventHandler m_SelectionChangedDelegate;
        
        /// <summary>
        /// Set only by add_SingleObjectAdded. It receives the int id passed to SingleObjectAdded.
        /// </summary>
        public _IRobinDocEvents_SingleObjectAddedEventHandler m_SingleObjectAddedDelegate;
        
        /// <summary>
        /// Set only by add_ObjectListChanged. A null value here makes ObjectListChanged a no-op.
        /// </summary>
        public _IRobinDocEvents_ObjectListChangedEventHandler m_ObjectListChangedDelegate;
        
        /// <summary>
        /// Cookie from Advise, used by the matching remove method to Unadvise this one helper.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Every advised helper receives all five calls, but each checks only its own delegate.
        /// Because an add method sets exactly one field, a helper answers only the event it was
        /// made for.
        /// </summary>
        public void OnUpdateAll() {
            if ((this.m_OnUpdateAllDelegate != null)) {
                this.m_OnUpdateAllDelegate();
            }
        }
        
        public void SelectionModeEntered() {
            if ((this.m_SelectionModeEnteredDelegate != null)) {
                this.m_SelectionModeEnteredDelegate();
            }
        }
        
        public void SelectionChanged() {
            if ((this.m_SelectionChangedDelegate != null)) {
                this.m_SelectionChangedDelegate();
            }
        }
        
        /// <summary>
        /// Passes the id from the COM source through unchanged to the handler.
        /// </summary>
        public void SingleObjectAdded(int id) {
            if ((this.m_SingleObjectAddedDelegate != null)) {
                this.m_SingleObjectAddedDelegate(id);
            }
        }
        
        public void ObjectListChanged() {
            if ((this.m_ObjectListChangedDelegate != null)) {
                this.m_ObjectListChangedDelegate();
            }
        }

        /// <summary>
        /// Internal, so helpers come from the provider. All five delegates start null, and one of
        /// them is filled after Advise.
        /// </summary>
        internal _IRobinDocEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_OnUpdateAllDelegate = null;
            this.m_SelectionModeEnteredDelegate = null;
            this.m_SelectionChangedDelegate = null;
            this.m_SingleObjectAddedDelegate = null;
            this.m_ObjectListChangedDelegate = null;
        }
    }
    
    /// <summary>
    /// Class for managing the event sink binding process for _IRobinDocEvents
    /// </summary>
    internal sealed partial class _IRobinDocEvents_EventProvider : _IRobinDocEvents_Event, System.IDisposable {
        
        /// <summary>
        /// Weak reference to the container. Init reads Target at the first add, and Target is null
        /// if the container has been collected.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;

        /// <summary>
        /// A single list shared by all five events. Its total size, not a per-event count, decides
        /// when the connection point is released.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Null before the first add and after the list empties. Every add method checks it to
        /// decide whether Init must run.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pConnectionPoint = null;
            System.Runtime.InteropServices.ComTypes.IConnectionPointContainer pConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)this.m_wkConnectionPointContainer.Target;
            System.Guid iidd = new System.Guid(new byte[] {
                        222,
                        135,
                        219,
                        99,
                        112,
                        80,
                        39,
                        77,
                        141,
                        188,
                        101,
                        249,
                        180,
                        232,
                        115,
                        76});
            // Finds the connection point for the event interface whose id is built from the bytes
            // above. All five add and remove pairs use this one connection point.
            pConnectionPointContainer.FindConnectionPoint(ref iidd, out pConnectionPoint);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pConnectionPoint));
            // A new shared list replaces the one that was set to null when the previous connection
            // was released.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Registering handlers for several events creates one helper per handler. For example,
        /// adding OnUpdateAll and SelectionChanged handlers gives two sinks advised on the same
        /// connection point.
        /// </summary>
        public void add_OnUpdateAll(_IRobinDocEvents_OnUpdateAllEventHandler h) {
            bool lockTaken = false;
            try {
                // The lock on this is shared by all ten add and remove methods, so the shared list
                // and connection point change one thread at a time.
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IRobinDocEvents_SinkHelper helper = new _IRobinDocEvents_SinkHelper();
                int cookie = 0;
                // Advise precedes assigning the delegate. An event arriving in between finds a
                // null delegate and is dropped. If Advise throws, the helper is never listed.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnUpdateAllDelegate = h;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        public void remove_OnUpdateAll(_IRobinDocEvents_OnUpdateAllEventHandler h) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // A null list means nothing has been added since the last release, and the method
                // returns without doing anything.
                if ((this.m_aEventSinkHelpers != null)) {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < count)) {
                        do {
                            _IRobinDocEvents_SinkHelper helper = ((_IRobinDocEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // Only m_OnUpdateAllDelegate is compared, so helpers made for other
                            // events are skipped even if one of them holds a delegate equal to h.
                            if (((helper.m_OnUpdateAllDelegate != null) 
                                        && helper.m_OnUpdateAllDelegate.Equals(h))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // count includes helpers for all events. Example: one OnUpdateAll
                                // and one SelectionChanged handler give count 2, so removing the
                                // OnUpdateAll handler breaks here and keeps the connection for the
                                // other.
                                if ((count > 1)) {
                                    break;
                                }
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                // With the list nulled and m_ConnectionPoint null, the next add of
                                // any event calls Init and reconnects.
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                }
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        public void add_SelectionModeEntered(_IRobinDocEvents_SelectionModeEnteredEventHandler h) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IRobinDocEvents_SinkHelper helper = new _IRobinDocEvents_SinkHelper();
                int cookie = 0;
                // Each helper gets its own cookie, so Unadvise later detaches only this sink.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only this field is set, so the helper forwards SelectionModeEntered and ignores
                // the other four events.
                helper.m_SelectionModeEnteredDelegate = h;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        public void remove_SelectionModeEntered(_IRobinDocEvents_SelectionModeEnteredEventHandler h) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_aEventSinkHelpers != null)) {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    // The 0 < count guard keeps the do-while body from reading index 0 of an empty
                    // list.
                    if ((0 < count)) {
                        do {
                            _IRobinDocEvents_SinkHelper helper = ((_IRobinDocEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // Only the first helper with an equal SelectionModeEntered delegate is
                            // removed. A handler added twice needs two removals.
                            if (((helper.m_SelectionModeEnteredDelegate != null) 
                                        && helper.m_SelectionModeEnteredDelegate.Equals(h))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Other helpers, for any event, remain after RemoveAt, so the
                                // connection point stays in use.
                                if ((count > 1)) {
                                    break;
                                }
                                // Reached only when the removed helper was the list's only entry.
                                // The connection point is then released.
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                }
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same sequence as the other add methods: Init runs if there is no connection, a helper is
        /// created and advised, and then the delegate is stored.
        /// </summary>
        public void add_SelectionChanged(_IRobinDocEvents_SelectionChangedEventHandler h) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IRobinDocEvents_SinkHelper helper = new _IRobinDocEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // The delegate is assigned after the cookie, so by the time the helper is listed,
                // both values needed by remove_SelectionChanged are present.
                helper.m_SelectionChangedDelegate = h;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        public void remove_SelectionChanged(_IRobinDocEvents_SelectionChangedEventHandler h) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_aEventSinkHelpers != null)) {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < count)) {
                        do {
                            _IRobinDocEvents_SinkHelper helper = ((_IRobinDocEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // Delegate.Equals matches the same target and method, so a separately
                            // created delegate for the same method still removes the registration.
                            if (((helper.m_SelectionChangedDelegate != null) 
                                        && helper.m_SelectionChangedDelegate.Equals(h))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Example: with helpers for SelectionChanged, SingleObjectAdded
                                // and OnUpdateAll, count is 3, so this removal breaks and leaves
                                // two helpers advised.
                                if ((count > 1)) {
                                    break;
                                }
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                // Nulling the list makes later remove calls return at the null
                                // check until a new add runs Init.
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                }
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// The handler receives the int id that the COM source passes to SingleObjectAdded.
        /// </summary>
        public void add_SingleObjectAdded(_IRobinDocEvents_SingleObjectAddedEventHandler h) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IRobinDocEvents_SinkHelper helper = new _IRobinDocEvents_SinkHelper();
                int cookie = 0;
                // Advise on the shared connection point. The cookie it returns is what
                // remove_SingleObjectAdded hands to Unadvise.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_SingleObjectAddedDelegate = h;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        public void remove_SingleObjectAdded(_IRobinDocEvents_SingleObjectAddedEventHandler h) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_aEventSinkHelpers != null)) {
                    // count is read once, and each removal is followed by break, so the loop never
                    // reads the shortened list with the old size.
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < count)) {
                        do {
                            _IRobinDocEvents_SinkHelper helper = ((_IRobinDocEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // Helpers added for other events have a null
                            // m_SingleObjectAddedDelegate and fail this check.
                            if (((helper.m_SingleObjectAddedDelegate != null) 
                                        && helper.m_SingleObjectAddedDelegate.Equals(h))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Example: if this was the sole helper, count is 1, so execution
                                // falls through to release the connection point.
                                if ((count > 1)) {
                                    break;
                                }
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                }
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Adds one more helper to the shared list, so it also delays release for the other events
        /// until it is removed.
        /// </summary>
        public void add_ObjectListChanged(_IRobinDocEvents_ObjectListChangedEventHandler h) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IRobinDocEvents_SinkHelper helper = new _IRobinDocEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only m_ObjectListChangedDelegate is filled, and the other four forwarders on
                // this helper stay inert.
                helper.m_ObjectListChangedDelegate = h;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Mirrors the other remove methods but matches only on m_ObjectListChangedDelegate.
        /// </summary>
        public void remove_ObjectListChanged(_IRobinDocEvents_ObjectListChangedEventHandler h) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_aEventSinkHelpers != null)) {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < count)) {
                        do {
                            _IRobinDocEvents_SinkHelper helper = ((_IRobinDocEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_ObjectListChangedDelegate != null) 
                                        && helper.m_ObjectListChangedDelegate.Equals(h))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // count > 1 means helpers for this or other events remain, so only
                                // this helper's advise is undone.
                                if ((count > 1)) {
                                    break;
                                }
                                // Runs after Unadvise of the final helper. Releasing and nulling
                                // the connection point forces Init on the next add.
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                }
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// The cast throws InvalidCastException at construction if container does not implement
        /// IConnectionPointContainer. The container is then held only weakly.
        /// </summary>
        public _IRobinDocEvents_EventProvider(object container) {
            this.m_wkConnectionPointContainer = new System.WeakReference(((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container)), false);
        }

        /// <summary>
        /// Dispose invokes the virtual Finalize through reflection, so the instance's finalizer
        /// runs now. SuppressFinalize then keeps the GC from running it again.
        /// </summary>
        public void Dispose() {
            typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
    }
}
