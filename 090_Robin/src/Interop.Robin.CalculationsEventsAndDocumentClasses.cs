/*
 * Sets the assembly version and bridges COM progress events of the calculation interface to .NET
 * delegates. It also declares the creatable Document and Documents coclasses. The first
 * ProgressStep handler added triggers Init, which finds the connection point on a weakly held
 * IConnectionPointContainer. Each handler receives its own advised sink helper and cookie, and
 * removing the final one releases the connection point so the next add reconnects. When the COM
 * source raises ProgressStep, the helper forwards the arguments and hands the delegate's out value
 * back through retVal. The coclasses only declare extern members that the runtime routes to the
 * COM objects.
 */
[assembly: System.Reflection.AssemblyVersionAttribute("1.0.0.0")]

namespace Robin {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Reflection;
    
    
    /// <summary>
    /// Class containing sink event support for _IGeoCalculationsEvents
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IGeoCalculationsEvents_SinkHelper : _IGeoCalculationsEvents {
        
        /// <summary>
        /// Handler that ProgressStep forwards to. It is null until add_ProgressStep assigns it,
        /// which happens after Advise.
        /// </summary>
        public _IGeoCalculationsEvents_ProgressStepEventHandler m_ProgressStepDelegate;
        
        /// <summary>
        /// Cookie from Advise, kept so that remove_ProgressStep can Unadvise this helper alone.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// retVal is passed on as an out argument, so the delegate must assign it and that value
        /// goes back to the COM caller. With no delegate set, retVal keeps whatever value the
        /// caller sent in.
        /// </summary>
        public void ProgressStep(IGeoCalculationsProgressType @event, int i, string text, object obj, ref bool retVal) {
            if ((this.m_ProgressStepDelegate != null)) {
                this.m_ProgressStepDelegate(@event, i, text, obj, out retVal);
            }
        }

        /// <summary>
        /// Internal constructor, so only code in this assembly creates helpers. The provider sets
        /// the cookie and delegate after Advise succeeds.
        /// </summary>
        internal _IGeoCalculationsEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_ProgressStepDelegate = null;
        }
    }
    
    /// <summary>
    /// Class for managing the event sink binding process for _IGeoCalculationsEvents
    /// </summary>
    internal sealed partial class _IGeoCalculationsEvents_EventProvider : _IGeoCalculationsEvents_Event, System.IDisposable {
        
        /// <summary>
        /// Weak reference, so the provider does not keep the container alive. It is read only in
        /// Init, and Target is null if the container has been collected by then.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;

        /// <summary>
        /// One helper per added ProgressStep handler. It is null until Init runs and set back to
        /// null when the last helper is removed.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Non-null while at least one helper is advised. add_ProgressStep uses a null value as the
        /// signal to run Init.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pConnectionPoint = null;
            System.Runtime.InteropServices.ComTypes.IConnectionPointContainer pConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(this.m_wkConnectionPointContainer.Target));
            System.Guid iidd = new System.Guid(new System.Byte[] {
                        6,
                        231,
                        116,
                        145,
                        47,
                        207,
                        247,
                        73,
                        163,
                        52,
                        101,
                        230,
                        39,
                        63,
                        31,
                        238});
            // Looks up the connection point for the event interface whose id is the byte array
            // above. The same object is used for every Advise and Unadvise until release.
            pConnectionPointContainer.FindConnectionPoint(ref iidd, out pConnectionPoint);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pConnectionPoint));
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public void add_ProgressStep(_IGeoCalculationsEvents_ProgressStepEventHandler h) {
            bool __lockTaken = false;
            try {
                // Locking on this serializes add_ProgressStep and remove_ProgressStep, so the list
                // and the connection point change one thread at a time. __lockTaken lets finally
                // exit only if the lock was entered.
                System.Threading.Monitor.Enter(this, ref __lockTaken);
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IGeoCalculationsEvents_SinkHelper helper = new _IGeoCalculationsEvents_SinkHelper();
                int cookie = 0;
                // If Advise throws, the exception leaves the method before the helper is stored,
                // so the list holds only helpers that were advised.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_ProgressStepDelegate = h;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                if (__lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        public void remove_ProgressStep(_IGeoCalculationsEvents_ProgressStepEventHandler h) {
            bool __lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this, ref __lockTaken);
                if ((this.m_aEventSinkHelpers != null)) {
                    // count is taken before removal. Each removal is followed by break, so the
                    // loop never indexes past the shortened list.
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < count)) {
                        do {
                            _IGeoCalculationsEvents_SinkHelper helper = ((_IGeoCalculationsEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // Only the first helper whose delegate equals h is removed. Equal
                            // means same target and method, so a new delegate built from the same
                            // method also matches.
                            if (((helper.m_ProgressStepDelegate != null) 
                                        && helper.m_ProgressStepDelegate.Equals(h))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // count > 1 means helpers remain after RemoveAt, so the connection
                                // stays. Example: with three handlers, removing one sees count 3
                                // and breaks with two still advised.
                                if ((count > 1)) {
                                    break;
                                }
                                // Reached only when the removed helper was the only one. The
                                // connection point is released and both fields reset, so a later
                                // add_ProgressStep goes through Init again.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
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
                if (__lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        public _IGeoCalculationsEvents_EventProvider(object container) {
            // Casts at construction, so a container without IConnectionPointContainer fails here
            // with InvalidCastException, not at the first add.
            this.m_wkConnectionPointContainer = new System.WeakReference(((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container)), false);
        }

        public void Dispose() {
            // Invoking Finalize through reflection dispatches virtually, so the instance's
            // finalizer runs now. SuppressFinalize then stops the GC from calling it again.
            typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
    }
    
    /// <summary>
    /// The coclass Robin.Document
    /// </summary>
    [ComImport()]
    [Guid("1EC1BAC5-DBDA-440B-B3C3-ED72C7E9500F")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class DocumentClass : IRobinDocument, Document, IGeoVersion2 {
        
        // Forward declared methods
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void FileOpen([MarshalAs(UnmanagedType.BStr)] string szFile);
        /// <summary>
        /// Each extern member has no body. InternalCall routes the call through the runtime to the
        /// COM object, and DispId records the dispatch id for late binding.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void Close(bool bSaveChanges);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void UpdateViews();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void FileImport([MarshalAs(UnmanagedType.BStr)] string szFile);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern void SaveAs([MarshalAs(UnmanagedType.BStr)] string szFile);
        /// <summary>
        /// Both parameters are passed by reference, so the COM object can write an int and a BSTR
        /// back into the caller's variables.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern void GetAccessCode(ref int pKey, [MarshalAs(UnmanagedType.BStr)] ref string pVal);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern void SetAccessCode([MarshalAs(UnmanagedType.BStr)] string pass);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern void ViewsZoomAll();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(25)]
        public virtual extern void ExportToRSA();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(35)]
        public virtual extern void ExportAllToRSA();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(36)]
        public virtual extern void ExportSelToRSA();
        /// <summary>
        /// Unlike the other members here, IsVersion has neither PreserveSig nor a DispId, and its
        /// argument is marked [In] and marshaled as BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsVersion([In, MarshalAs(UnmanagedType.BStr)] string version);
    }
    
    /// <summary>
    /// The coclass Robin.Documents
    /// </summary>
    [ComImport()]
    [Guid("FA1ED9DA-7279-40D7-9511-5F90DAB5F969")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [DefaultMember("Item")]
    public class DocumentsClass : IDocuments, Documents {
        
        // Forward declared methods
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Document Item([MarshalAs(UnmanagedType.Struct)] object nIndex);
        /// <summary>
        /// Returns the created document through the Document interface. Item, the default member
        /// set on this class, takes its index as a VARIANT, so the caller picks the index type.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Document Add([MarshalAs(UnmanagedType.BStr)] string sTemplate, bool bVisible);
    }
}
