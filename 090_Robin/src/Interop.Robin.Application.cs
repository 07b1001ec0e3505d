/*
 * Bridges COM connection-point events for the view interface to .NET delegates and declares the
 * creatable application coclass. A provider wraps an object that must implement
 * IConnectionPointContainer. The first handler added runs Init, which looks up the connection
 * point. Each handler then gets its own sink helper, advised separately and stored with its
 * cookie. When the COM source raises ObjectShined, that helper forwards the id to its delegate.
 * Removing a handler unadvises its helper, and removing the last one releases the connection point
 * so a later add starts over through Init.
 */
namespace Robin {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Class containing sink event support for _IRobinViewEvents
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IRobinViewEvents_SinkHelper : _IRobinViewEvents {
        
        /// <summary>
        /// Receives forwarded ObjectShined calls. add_ObjectShined sets it only after Advise has
        /// already connected the helper, which is why ObjectShined checks it for null first.
        /// </summary>
        public _IRobinViewEvents_ObjectShinedEventHandler m_ObjectShinedDelegate;
        
        /// <summary>
        /// Cookie returned by Advise for this helper. remove_ObjectShined passes it to Unadvise so
        /// only this sink is detached.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Called by the COM source. With no delegate set, the call is dropped instead of throwing
        /// a NullReferenceException.
        /// </summary>
        public void ObjectShined(int id) {
            if ((this.m_ObjectShinedDelegate != null)) {
                this.m_ObjectShinedDelegate(id);
            }
        }

        /// <summary>
        /// Internal, so helpers are created inside this assembly. Both fields start at zero or null
        /// until add_ObjectShined fills them after advising.
        /// </summary>
        internal _IRobinViewEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_ObjectShinedDelegate = null;
        }
    }
    
    /// <summary>
    /// Class for managing the event sink binding process for _IRobinViewEvents
    /// </summary>
    internal sealed partial class _IRobinViewEvents_EventProvider : _IRobinViewEvents_Event, System.IDisposable {
        
        /// <summary>
        /// Held weakly, so the provider does not keep the COM container alive. The container must
        /// still be alive at the first add, because Target returns null once it has been collected.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;

        /// <summary>
        /// Holds one entry per added handler, in add order. It is null before the first add and
        /// again after the last handler is removed.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Null means not connected. add_ObjectShined checks it to decide whether Init must run
        /// first.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pConnectionPoint = null;
            System.Runtime.InteropServices.ComTypes.IConnectionPointContainer pConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)this.m_wkConnectionPointContainer.Target;
            System.Guid iidd = new System.Guid(new byte[] {
                        109,
                        231,
                        166,
                        6,
                        22,
                        1,
                        110,
                        71,
                        169,
                        104,
                        83,
                        91,
                        67,
                        234,
                        153,
                        253});
            // Asks the container for the connection point of the event interface whose id is built
            // from the bytes above. Every later Advise and Unadvise goes through the returned
            // object.
            pConnectionPointContainer.FindConnectionPoint(ref iidd, out pConnectionPoint);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pConnectionPoint));
            // A fresh list is created each time Init runs, matching the reset done when the last
            // helper is removed.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public void add_ObjectShined(_IRobinViewEvents_ObjectShinedEventHandler h) {
            bool lockTaken = false;
            try {
                // lockTaken becomes true only if the lock was actually acquired, so the finally
                // block exits the monitor only when it was entered.
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IRobinViewEvents_SinkHelper helper = new _IRobinViewEvents_SinkHelper();
                int cookie = 0;
                // Advise runs before the delegate is assigned, so an event arriving in between
                // reaches a helper with a null delegate and is ignored. If Advise throws, the
                // helper is never added to the list.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_ObjectShinedDelegate = h;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        public void remove_ObjectShined(_IRobinViewEvents_ObjectShinedEventHandler h) {
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_aEventSinkHelpers != null)) {
                    // count is read once before the loop. Every path that changes the list breaks
                    // right away, so the old value is never used against the shortened list.
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < count)) {
                        do {
                            _IRobinViewEvents_SinkHelper helper = ((_IRobinViewEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // Delegate.Equals matches on target and method, and only the first
                            // matching helper is removed. A handler added twice therefore needs
                            // two removals.
                            if (((helper.m_ObjectShinedDelegate != null) 
                                        && helper.m_ObjectShinedDelegate.Equals(h))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // count is the size before RemoveAt, so count > 1 means other
                                // helpers remain and the connection stays open. Example: with two
                                // handlers, the first removal sees count 2 and breaks; the second
                                // sees count 1 and falls through to release.
                                if ((count > 1)) {
                                    break;
                                }
                                // After the last helper is gone, the connection point is released
                                // and both fields are nulled, so the next add finds
                                // m_ConnectionPoint null and calls Init again.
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
        /// The cast throws InvalidCastException here if container does not implement
        /// IConnectionPointContainer, before any connection is attempted.
        /// </summary>
        public _IRobinViewEvents_EventProvider(object container) {
            this.m_wkConnectionPointContainer = new System.WeakReference(((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container)), false);
        }

        public void Dispose() {
            // MethodInfo.Invoke on the virtual Finalize dispatches to this instance, so whatever
            // finalizer it has runs now. SuppressFinalize then keeps the GC from running it a
            // second time.
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// The coclass Robin.Application
    /// </summary>
    [ComImport()]
    [Guid("962D0682-ACC7-47E0-9EF2-2CC89749F110")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ApplicationClass : IApplication, Application, IApplicationClient {
        
        // Forward declared methods
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern void Caller([In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
        /// <summary>
        /// These extern members have no body. InternalCall hands each call to the runtime, which
        /// forwards it to the underlying COM object. DispId gives the dispatch id used for
        /// late-bound calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern bool IsVersion([MarshalAs(UnmanagedType.BStr)] string version);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void Activate();
        /// <summary>
        /// Unlike the members above, Connect carries neither PreserveSig nor a DispId. Both object
        /// arguments are marshaled as IDispatch and the strings as BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool Connect([In()] [MarshalAs(UnmanagedType.IDispatch)] object NavigatorApplication, [In()] [MarshalAs(UnmanagedType.BStr)] string ProductId, [In()] [MarshalAs(UnmanagedType.BStr)] string Caption, [In()] bool Embeded, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pInput);
    }
}
