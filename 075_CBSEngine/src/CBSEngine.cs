/*
 * Declares .NET bindings for a COM automation server, so managed code can create its objects, call
 * their methods and receive their events. Each interface carries the IID the runtime asks the
 * object for, and each ComImport class marked FCanCreate carries a CLSID, so `new` on that class
 * creates the COM object and its extern methods forward to the matching interface. Every interface
 * except IRobinDocument is dual with no InterfaceType override, so it is called through its vtable
 * and its member order must match the server's layout. IRobinDocument is dispatch-only, so it is
 * called by DispId. The enums are the integer codes passed across these calls.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;

namespace CBSEngine
{
    /// <summary>
    /// Dual interface called through its vtable, so adding or reordering members shifts the slots
    /// the server expects.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("738AA222-7A99-11E6-ADA6-2C27D7430252")]
    public interface IRobinCommand
    {
        /// <summary>
        /// InternalCall with no body is the standard shape for a ComImport member: the runtime
        /// supplies the call into the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Run();
    };

    /// <summary>
    /// Constructing this class creates the COM object for the CLSID above. Run is reached through
    /// the IRobinCommand mapping rather than through any code in this class.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    [Guid("738AA231-7A99-11E6-ADA6-2C27D7430252")]
    public class RobinCommandClass : IRobinCommand, RobinCommand
    {
        /// <summary>
        /// Virtual extern with no body, so a call is forwarded by the runtime to IRobinCommand.Run
        /// on the underlying object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void Run();
    }

    /// <summary>
    /// Colour channels cross as uint values, and each Get method has a Set partner with the same
    /// channel order, red then green then blue.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("738AA21E-7A99-11E6-ADA6-2C27D7430252")]
    public interface IRobinDocPreferences
    {
        /// <summary>
        /// The three ref channels are written back by the server, so they need initial values only
        /// because C# requires ref arguments to be assigned. The objType and bIsCarrying pair
        /// chooses which stored colour is read.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void GetColor3D(IGeoObjectType objType, bool bIsCarrying, ref uint Red, ref uint Green, ref uint Blue);
        /// <summary>
        /// Takes the same objType and bIsCarrying key as GetColor3D, so a value written here can be
        /// read back with the same pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void SetColor3D(IGeoObjectType objType, bool bIsCarrying, uint Red, uint Green, uint Blue);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void GetBackgroundColor3D(ref uint Red, ref uint Green, ref uint Blue);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void SetBackgroundColor3D(uint Red, uint Green, uint Blue);
        /// <summary>
        /// The 2D background is a separate setting from the 3D one read by GetBackgroundColor3D.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void GetBackgroundColor2D(ref uint Red, ref uint Green, ref uint Blue);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void SetBackgroundColor2D(uint Red, uint Green, uint Blue);
    };

    /// <summary>
    /// Creatable coclass for the preferences interface. Its members repeat the interface signatures
    /// exactly, which the runtime needs to map each extern method to its interface slot.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    [Guid("738AA346-7A99-11E6-ADA6-2C27D7430252")]
    public class RobinDocPreferencesClass : IRobinDocPreferences, RobinDocPreferences
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void GetColor3D(IGeoObjectType objType, bool bIsCarrying, ref uint Red, ref uint Green, ref uint Blue);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void SetColor3D(IGeoObjectType objType, bool bIsCarrying, uint Red, uint Green, uint Blue);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void GetBackgroundColor3D(ref uint Red, ref uint Green, ref uint Blue);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void SetBackgroundColor3D(uint Red, uint Green, uint Blue);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void GetBackgroundColor2D(ref uint Red, ref uint Green, ref uint Blue);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void SetBackgroundColor2D(uint Red, uint Green, uint Blue);
    }

    /// <summary>
    /// InterfaceIsIDispatch makes every call go through IDispatch.Invoke by DispId. Here the
    /// DispIds, not the declaration order, must match the server, which is why the gaps in the
    /// numbering do no harm.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("738AA228-7A99-11E6-ADA6-2C27D7430252")]
    public interface IRobinDocument
    {
        /// <summary>
        /// The path is marshalled as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        [DispId(2)]
        void FileOpen([MarshalAs(UnmanagedType.BStr)] string szFile);
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        [DispId(3)]
        void Close(bool bSaveChanges);
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        [DispId(5)]
        void UpdateViews();
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        [DispId(6)]
        void FileImport([MarshalAs(UnmanagedType.BStr)] string szFile);
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        [DispId(8)]
        void SaveAs([MarshalAs(UnmanagedType.BStr)] string szFile);
        /// <summary>
        /// Both arguments are ref, so the server can return a key and a BSTR value through them.
        /// The string passed in is replaced by whatever the server writes back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        [DispId(9)]
        void GetAccessCode(ref int pKey, [MarshalAs(UnmanagedType.BStr)] ref string pVal);
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        [DispId(10)]
        void SetAccessCode([MarshalAs(UnmanagedType.BStr)] string pass);
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        [DispId(12)]
        void ViewsZoomAll();
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        [DispId(25)]
        void ExportToRSA();
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        [DispId(35)]
        void ExportAllToRSA();
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        [DispId(36)]
        void ExportSelToRSA();
    };

    /// <summary>
    /// ComSourceInterfaces names the outgoing interface as a double-null-terminated list. The
    /// runtime connects to that source interface on the COM object when a handler is first added to
    /// one of the events below.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComSourceInterfaces("CBSEngine._IRobinDocEvents\0\0")]
    [ComImport]
    [Guid("738AA21D-7A99-11E6-ADA6-2C27D7430252")]
    public class RobinEventManagerClass : IRobinEventManager, RobinEventManager, _IRobinDocEvents_Event
    {
        /// <summary>
        /// The `@` prefix lets the C# keyword `lock` be used as the parameter name. The bool result
        /// is the server's answer and is passed back unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern bool LockEvents([In] bool @lock);
        /// <summary>
        /// Extern events have no managed body, so adding a handler subscribes through the
        /// connection point of the source interface named on the class. Removing the handler
        /// unsubscribes the same way.
        /// </summary>
        public virtual extern event _IRobinDocEvents_OnUpdateAllEventHandler OnUpdateAll;
        public virtual extern event _IRobinDocEvents_SelectionModeEnteredEventHandler SelectionModeEntered;
        public virtual extern event _IRobinDocEvents_SelectionChangedEventHandler SelectionChanged;
        public virtual extern event _IRobinDocEvents_SingleObjectAddedEventHandler SingleObjectAdded;
        public virtual extern event _IRobinDocEvents_ObjectListChangedEventHandler ObjectListChanged;
    }

    /// <summary>
    /// Declared after the class that implements it, which C# allows because declaration order in a
    /// namespace does not matter.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("738AA21C-7A99-11E6-ADA6-2C27D7430252")]
    public interface IRobinEventManager
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        bool LockEvents([In] bool @lock);
    }


    /// <summary>
    /// No member has the value 0, so default(IRobinReportType) is not a named report type. Callers
    /// should pick a member explicitly.
    /// </summary>
    public enum IRobinReportType
    {
        IGT_VERIFICATION = 1,
        IGT_STATIC_ANALYSIS = 2
    }

    /// <summary>
    /// Creatable coclass with one method, which maps to DispId 3 of IRobinReports.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    [Guid("738AA22F-7A99-11E6-ADA6-2C27D7430252")]
    public class RobinReportsClass : IRobinReports, RobinReports
    {
        /// <summary>
        /// Returns the server's bool result. The path is sent as a BSTR together with the enum
        /// value as an integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern bool SaveToFile([In] IRobinReportType Type, [In, MarshalAs(UnmanagedType.BStr)] string path);
    }

    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("738AA225-7A99-11E6-ADA6-2C27D7430252")]
    public interface IRobinReports
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        bool SaveToFile([In] IRobinReportType Type, [In, MarshalAs(UnmanagedType.BStr)] string path);
    }

    /// <summary>
    /// The StartAdd methods each begin an interactive task on the server, and StopAllTasks ends
    /// them. AddObjectTaskIsWorking is the query side of that pair.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("738AA227-7A99-11E6-ADA6-2C27D7430252")]
    public interface IRobinTaskManager
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void StartAddFootTask();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void StopAllTasks();
        /// <summary>
        /// Returns whether an add-object task is running. Both arguments are [In, Out] ref, so the
        /// server can write the task's bSpecial flag and object type back into the caller's
        /// variables.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        bool AddObjectTaskIsWorking([In, Out] ref bool bSpecial, [In, Out] ref IGeoObjectType pType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void StartAddContFoot(bool bSpecial);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void StartAddFoot(bool bSpecial);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void StartAddLine(bool bSpecial);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        void StartAddPoint();
    };

    /// <summary>
    /// Method order and signatures mirror IRobinTaskManager exactly, so each extern method maps to
    /// the interface slot with the same DispId.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    [Guid("738AA22D-7A99-11E6-ADA6-2C27D7430252")]
    public class RobinTaskManagerClass : IRobinTaskManager, RobinTaskManager
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void StartAddFootTask();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void StopAllTasks();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern bool AddObjectTaskIsWorking([In, Out] ref bool bSpecial, [In, Out] ref IGeoObjectType pType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void StartAddContFoot(bool bSpecial);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void StartAddFoot(bool bSpecial);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void StartAddLine(bool bSpecial);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern void StartAddPoint();
    }

    /// <summary>
    /// Values start at 1, so a zero or out-of-range cast reaches ModifyUnit as a code with no named
    /// member.
    /// </summary>
    public enum IRobinUnitType
    {
        IGU_FORCE = 1,
        IGU_MOMENT = 2,
        IGU_STRESS = 3,
        IGU_DISPLACEMENT = 4,
        IGU_STRUCTURE_DIMENSIONS = 5
    }

    /// <summary>
    /// Creatable coclass whose single method forwards to IRobinUnits.ModifyUnit.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    [Guid("738AA32B-7A99-11E6-ADA6-2C27D7430252")]
    public class RobinUnitsClass : IRobinUnits, RobinUnits
    {
        /// <summary>
        /// Name and showName travel as BSTRs and precision as a 16-bit short, so a precision above
        /// 32767 cannot be passed. The bool result comes from the server.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern bool ModifyUnit([In] IRobinUnitType Type, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In] short precision, [In, MarshalAs(UnmanagedType.BStr)] string showName);
    }

    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("738AA30E-7A99-11E6-ADA6-2C27D7430252")]
    public interface IRobinUnits
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        bool ModifyUnit([In] IRobinUnitType Type, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In] short precision, [In, MarshalAs(UnmanagedType.BStr)] string showName);
    }

    /// <summary>
    /// Run here returns a bool, unlike RobinCommandClass.Run, which returns nothing; the two belong
    /// to different interfaces.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    [Guid("738AA230-7A99-11E6-ADA6-2C27D7430252")]
    public class RobinVerificationClass : IRobinVerification, RobinVerification
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern bool Run();
    }

    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("738AA223-7A99-11E6-ADA6-2C27D7430252")]
    public interface IRobinVerification
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        bool Run();
    }

    /// <summary>
    /// The visibility methods take a plain int Type rather than an enum. VisibleObjectsGet returns
    /// an int of the same kind, so values round-trip as raw integers.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("738AA226-7A99-11E6-ADA6-2C27D7430252")]
    public interface IRobinView
    {
        /// <summary>
        /// With bResetExisting false, the call's effect depends on the server's current set, which
        /// VisibleObjectsGet and VisibleObjectsCheck can read.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        void VisibleObjectsSet(int Type, bool bResetExisting);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        bool VisibleObjectsCheck(int Type);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        int VisibleObjectsGet();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        void SelectObject(int UniqueNumber, bool deselectExisting);
        /// <summary>
        /// Returns the server's bool result for writing the screenshot to the BSTR path.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        bool MakeScreenShot([In, MarshalAs(UnmanagedType.BStr)] string path);
        /// <summary>
        /// Same parameters as SelectObject but a distinct DispId and slot, so the two calls must
        /// not be swapped in declaration order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        void SelectOneObject(int UniqueNumber, bool deselectExisting);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        void GroupSelection();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        void UngroupSelection();
    }

    /// <summary>
    /// Both methods take IGeoObjects collections marshalled as COM interface pointers, so the
    /// objects passed must be COM-backed.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("738AA221-7A99-11E6-ADA6-2C27D7430252")]
    public interface IRobinViewDisplay
    {
        /// <summary>
        /// The negative flag is passed through to the server unchanged together with the
        /// collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void ShowObjectsCollection([In, MarshalAs(UnmanagedType.Interface)] IGeoObjects collection, [In] bool negative);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void ShowObjectsAndShadows([In, MarshalAs(UnmanagedType.Interface)] IGeoObjects Objects, [In, MarshalAs(UnmanagedType.Interface)] IGeoObjects shadows);
    }

    /// <summary>
    /// ShowAllNatures takes no filter, while ShowNature narrows the display to one nature and a
    /// subnature name sent as a BSTR.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("738AA220-7A99-11E6-ADA6-2C27D7430252")]
    public interface IRobinViewLoadsDisplay
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void ShowAllNatures();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void ShowNature([In] IGeoLoadNature Nature, [In, MarshalAs(UnmanagedType.BStr)] string subnatureName);
    }

    /// <summary>
    /// Has one member, at DispId 4, which is the identifier the server expects for Animate.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("738AA2EF-7A99-11E6-ADA6-2C27D7430252")]
    public interface IRobinViewResultsDisplay
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Animate();
    }


    /// <summary>
    /// Extends IEnumerable so a collection can be used in foreach. The COM side supplies the
    /// enumerator, and the remaining members add, clear and show grids.
    /// </summary>
    [ComImport]
    [Guid("738AA23D-7A99-11E6-ADA6-2C27D7430252")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IGridsCart : IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard COM identifier for a new-enumerator member. The custom
        /// marshaler wraps the returned IEnumVARIANT as an IEnumerator, and `new` hides
        /// IEnumerable.GetEnumerator so this declaration takes the interface slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// Returns the newly added GridCart as a COM interface pointer, so the caller configures
        /// the grid through the returned object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        GridCart Add();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void RemoveAll();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void ShowAll(bool bShow);
    };

    /// <summary>
    /// Same shape and DispIds as IGridsCart, but Add returns GridCyl and the interface has its own
    /// IID.
    /// </summary>
    [ComImport]
    [Guid("738AA23B-7A99-11E6-ADA6-2C27D7430252")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IGridsCyl : IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        GridCyl Add();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void RemoveAll();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void ShowAll(bool bShow);
    };

    /// <summary>
    /// No member has the value 0. Each value is the integer sent to the server to select a
    /// reduction code.
    /// </summary>
    public enum ILifeLoadRedCode
    {
        IGM_LIFE_LOAD_RED_ASCE_7_05 = 1,
        IGM_LIFE_LOAD_RED_EN_1991 = 2
    }

    /// <summary>
    /// Codes start at 1, so a default-initialised field of this type matches no member.
    /// </summary>
    public enum ILllrASCE7_05StrType
    {
        ILLR_ASCE7_05_PUBLIC = 1,
        ILLR_ASCE7_05_PASS_GAR = 2,
        ILLR_ASCE7_05_OTHER = 3
    }

    /// <summary>
    /// Five consecutive codes from 1 to 5, with a gap-free numbering that matches the declaration
    /// order.
    /// </summary>
    public enum ILllrEN1991StrCat
    {
        ILLR_EN1991_CAT_A = 1,
        ILLR_EN1991_CAT_B = 2,
        ILLR_EN1991_CAT_C = 3,
        ILLR_EN1991_CAT_D = 4,
        ILLR_EN1991_CAT_E = 5
    }

    /// <summary>
    /// Values 1 and 2 are passed as integers, so 0 or any other value is not a named verb.
    /// </summary>
    public enum IRobinDocVerb
    {
        IGV_CREATE = 1,
        IGV_OPEN_NO_TOOLBARS = 2
    }
}
