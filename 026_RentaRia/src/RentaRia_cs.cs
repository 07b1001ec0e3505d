#pragma warning disable 1591

namespace RentaRia
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Runtime.CompilerServices;
    using System.ComponentModel;
    using System.Collections;

    // 
    // All wrappers for source interface
    // 

    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _DROOLEAXEvents_SinkHelper : _DROOLEAXEvents
    {
        /// <summary>
        /// Set to zero by the constructor. It is a public field, so code that registers this sink
        /// can record a connection cookie here.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// The constructor is internal, so only this assembly can create sink helpers.
        /// </summary>
        internal _DROOLEAXEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    internal sealed partial class _DROOLEAXEvents_EventProvider : _DROOLEAXEvents_Event, IDisposable
    {
        /// <summary>
        /// Looks up the connection point for the event source interface identified by the GUID
        /// bytes, then starts an empty sink list. The ComTypes FindConnectionPoint signature turns
        /// a failing HRESULT into an exception. In that case, m_ConnectionPoint and
        /// m_aEventSinkHelpers stay as they were.
        /// </summary>
        private void Init()
        {
            IConnectionPoint tmp = null;
            // These 16 bytes form the interface ID of the event source interface. They must match
            // the ID the control exposes, or the lookup fails.
            Guid g = new Guid((new byte[] { 0x75, 0xC6, 0xE9, 0x5E, 0x15, 0x71, 0x32, 0x40, 0x9A, 0x60, 0x91, 0x3D, 0x1F, 0x50, 0x82, 0x32 }));
            // The GUID is passed by ref only because the interop signature requires it. The result
            // goes into a local first.
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out tmp);
            // Assigned only after the lookup returns normally, so a failed lookup never leaves a
            // half-set field.
            m_ConnectionPoint = tmp;
            // Calling Init again replaces any earlier list with a new empty one.
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Casting here throws InvalidCastException if the object does not implement
        /// IConnectionPointContainer. Init is not called, so the connection point stays null.
        /// </summary>
        public _DROOLEAXEvents_EventProvider(Object connectionPointContainerObject)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)connectionPointContainerObject;
        }

        /// <summary>
        /// The Finalize MethodInfo is invoked through reflection, which dispatches virtually. It
        /// therefore runs the finalizer override of this instance's type, if one exists, or the
        /// empty Object.Finalize. SuppressFinalize then stops the garbage collector from finalizing
        /// the object again.
        /// </summary>
        public void Dispose()
        {
            typeof(Object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize(this);
        }

        #region Connection Point Container
        /// <summary>
        /// Holds the object passed to the constructor, cast to IConnectionPointContainer. Init
        /// reads it.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        #endregion

        /// <summary>
        /// Holds event sink helpers. It is null until Init runs.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;

        #region Connection Point
        /// <summary>
        /// Holds the connection point found by Init. It is null before Init runs.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        #endregion
    }

    /// <summary>
    /// Shares its GUID with _DROOLEAX, so it stands for the control's default dispatch interface.
    /// The CoClass attribute makes `new ROOLEAX()` compile to creating a ROOLEAXClass.
    /// </summary>
    [ComImport, CoClass(typeof(ROOLEAXClass)), Guid("D43F01CD-D946-43D2-8F9C-B8A3649F3FE7")]
    public interface ROOLEAX : _DROOLEAX, _DROOLEAXEvents_Event
    {
    }

    /// <summary>
    /// ComImport with this GUID makes creating the class activate the COM object that has this
    /// CLSID. ComSourceInterfaces names the event interface as a NUL-separated,
    /// double-NUL-terminated list. ClassInterface None means the class exposes only the interfaces
    /// it lists.
    /// </summary>
    [ComImport, Guid("118FA4CB-E409-466A-B862-9D58DB0868DA"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl), ComSourceInterfaces("RentaRia._DROOLEAXEvents\0\0")]
    public class ROOLEAXClass : _DROOLEAX, ROOLEAX, _DROOLEAXEvents_Event
    {
        /// <summary>
        /// These extern InternalCall methods have no managed body, and the runtime routes each call
        /// to the COM object. Each DispId equals the one on the matching _DROOLEAX member, so both
        /// paths reach the same dispatch member.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern void ActivateUI(int Activate);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern void ShowToolbars(int Show);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern void ShowMenu(int Show);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern int Open([MarshalAs(UnmanagedType.BStr)] string FullPath);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern int IsESOP();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(6)]
        public virtual extern void Close();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern void SetHWND(int hWnd);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(8)]
        public virtual extern int Command([MarshalAs(UnmanagedType.BStr)] string Command);
        /// <summary>
        /// The three arguments are VARIANTs passed by reference. Any values the control writes into
        /// them are visible to the caller after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(9)]
        public virtual extern void Event([MarshalAs(UnmanagedType.BStr)] string Ev, [MarshalAs(UnmanagedType.Struct)] ref object Arg1, [MarshalAs(UnmanagedType.Struct)] ref object Arg2, [MarshalAs(UnmanagedType.Struct)] ref object Arg3);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(10)]
        public virtual extern void SetExternal([MarshalAs(UnmanagedType.IDispatch)] object pDispatch);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(11)]
        public virtual extern int IsESOPProtected();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(12)]
        public virtual extern int IsESOPFile();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(13)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object ESOPSystem();
        /// <summary>
        /// The stream is marshaled as a raw IUnknown pointer rather than as a typed interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(14)]
        public virtual extern int Archive([MarshalAs(UnmanagedType.IUnknown)] object pIStream, int Save);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(15)]
        public virtual extern int SaveAs([MarshalAs(UnmanagedType.BStr)] string File);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(16)]
        public virtual extern int Save();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(17)]
        public virtual extern void QuerySave(int Query);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(18)]
        public virtual extern int Changed();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(19)]
        public virtual extern void InitZoom(int Zoom);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(20)]
        public virtual extern void Print();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(21)]
        public virtual extern void PrintPreview();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(22)]
        public virtual extern void LoadExcel();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(23)]
        public virtual extern void FreeExcel();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(24)]
        public virtual extern void ResetChanged();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(25)]
        public virtual extern int CheckRegistryAccess();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(26)]
        public virtual extern int CheckExcelRuning();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(27)]
        public virtual extern int VerifyCurrentExcel(int Messages);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(28)]
        public virtual extern int CheckExcelVersion();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(29)]
        public virtual extern int OpenEx([MarshalAs(UnmanagedType.BStr)] string FullPath, int Verify);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(30)]
        public virtual extern void Activate(int Activate);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(31)]
        public virtual extern void EnableESOPContext(int ESOPContext);
        /// <summary>
        /// The returned object is marshaled as IDispatch. Callers receive it as a late-bound
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(32)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetObject();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(33)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetObjectApplication();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(34)]
        public virtual extern void InstallDynamicActivation();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(35)]
        public virtual extern void SetExcelToolbar([MarshalAs(UnmanagedType.BStr)] string Name);
        /// <summary>
        /// DispId -552 is the standard DISPID_ABOUTBOX that ActiveX containers use to show a
        /// control's About dialog.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(-552)]
        public virtual extern void AboutBox();
    }

    /// <summary>
    /// As an IDispatch-only interface, every call goes through IDispatch::Invoke with the member's
    /// DispId. The DispIds, not the declaration order, must match the control. FHidden keeps the
    /// interface out of type library browsers.
    /// </summary>
    [ComImport, Guid("D43F01CD-D946-43D2-8F9C-B8A3649F3FE7"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    public interface _DROOLEAX
    {
        [DispId(1)]
        void ActivateUI(int Activate);
        [DispId(2)]
        void ShowToolbars(int Show);
        [DispId(3)]
        void ShowMenu(int Show);
        [DispId(4)]
        int Open([MarshalAs(UnmanagedType.BStr)] string FullPath);
        [DispId(5)]
        int IsESOP();
        [DispId(6)]
        void Close();
        [DispId(7)]
        void SetHWND(int hWnd);
        [DispId(8)]
        int Command([MarshalAs(UnmanagedType.BStr)] string Command);
        /// <summary>
        /// Mirrors the coclass member. The ref VARIANT arguments let the control pass values back
        /// through them.
        /// </summary>
        [DispId(9)]
        void Event([MarshalAs(UnmanagedType.BStr)] string Ev, [MarshalAs(UnmanagedType.Struct)] ref object Arg1, [MarshalAs(UnmanagedType.Struct)] ref object Arg2, [MarshalAs(UnmanagedType.Struct)] ref object Arg3);
        [DispId(10)]
        void SetExternal([MarshalAs(UnmanagedType.IDispatch)] object pDispatch);
        [DispId(11)]
        int IsESOPProtected();
        [DispId(12)]
        int IsESOPFile();
        [DispId(13)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object ESOPSystem();
        [DispId(14)]
        int Archive([MarshalAs(UnmanagedType.IUnknown)] object pIStream, int Save);
        [DispId(15)]
        int SaveAs([MarshalAs(UnmanagedType.BStr)] string File);
        [DispId(16)]
        int Save();
        [DispId(17)]
        void QuerySave(int Query);
        [DispId(18)]
        int Changed();
        [DispId(19)]
        void InitZoom(int Zoom);
        [DispId(20)]
        void Print();
        [DispId(21)]
        void PrintPreview();
        [DispId(22)]
        void LoadExcel();
        [DispId(23)]
        void FreeExcel();
        [DispId(24)]
        void ResetChanged();
        [DispId(25)]
        int CheckRegistryAccess();
        [DispId(26)]
        int CheckExcelRuning();
        [DispId(27)]
        int VerifyCurrentExcel(int Messages);
        [DispId(28)]
        int CheckExcelVersion();
        /// <summary>
        /// Takes the Verify argument in addition to the path taken by Open (DispId 4). Both return
        /// an int status from the control.
        /// </summary>
        [DispId(29)]
        int OpenEx([MarshalAs(UnmanagedType.BStr)] string FullPath, int Verify);
        [DispId(30)]
        void Activate(int Activate);
        [DispId(31)]
        void EnableESOPContext(int ESOPContext);
        [DispId(32)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetObject();
        [DispId(33)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetObjectApplication();
        [DispId(34)]
        void InstallDynamicActivation();
        [DispId(35)]
        void SetExcelToolbar([MarshalAs(UnmanagedType.BStr)] string Name);
        /// <summary>
        /// Keeps the standard About box DispId, so containers that call DISPID_ABOUTBOX reach this
        /// member.
        /// </summary>
        [DispId(-552)]
        void AboutBox();
    }
}
