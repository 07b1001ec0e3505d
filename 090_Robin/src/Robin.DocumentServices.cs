/*
 * Declares managed views of a COM automation library so .NET code can drive a document and its
 * views, units, reports, preferences, tasks, grids and events. Each interface lists its members
 * with dispatch ids, and each ComImport class re-declares the same members as extern methods whose
 * calls the runtime forwards to the underlying COM object. Using new on one of the FCanCreate
 * classes asks COM to create the object registered under that class's Guid, and callers then work
 * through the interfaces it implements. The enums supply the integer codes passed across the
 * boundary. No member here has a managed body.
 */
namespace Robin {
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComSourceInterfaces names the outgoing event interface, and its string is a null-separated
    /// list ended by a double null. The events are extern: adding a handler makes the runtime
    /// connect a sink to the COM object's connection point for that interface, and removing the
    /// last handler disconnects it.
    /// </summary>
    [ComImport]
    [Guid("3912A4A6-52C7-4E28-AFF6-53B35CB96C97")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("Robin._IRobinDocEvents\0\0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class RobinEventManagerClass : IRobinEventManager, RobinEventManager, _IRobinDocEvents_Event {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool LockEvents([In] bool @lock);
        /// <summary>
        /// A handler runs when the COM object raises the matching method of the source interface,
        /// and the delegate type fixes that event's arguments.
        /// </summary>
        public virtual extern event _IRobinDocEvents_OnUpdateAllEventHandler OnUpdateAll;
        public virtual extern event _IRobinDocEvents_SelectionModeEnteredEventHandler SelectionModeEntered;
        public virtual extern event _IRobinDocEvents_SelectionChangedEventHandler SelectionChanged;
        public virtual extern event _IRobinDocEvents_SingleObjectAddedEventHandler SingleObjectAdded;
        public virtual extern event _IRobinDocEvents_ObjectListChangedEventHandler ObjectListChanged;
    }

    /// <summary>
    /// An FDual interface with no InterfaceType attribute is bound as dual, so early-bound calls
    /// use vtable slots in declaration order and the dispatch ids serve late-bound callers.
    /// Reordering members sends calls to the wrong slot.
    /// </summary>
    [ComImport, Guid("7AA3CE97-7B47-43D8-B486-840BB88FE3B3"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IRobinVerification {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        bool Run();
    }

    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated, so callers reach Run through
    /// IRobinVerification. The DispId must match the interface's.
    /// </summary>
    [ComImport, Guid("FB8830D5-285F-4BE6-88CB-C434C39AEF64"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class RobinVerificationClass : IRobinVerification, RobinVerification {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool Run();
    }

    /// <summary>
    /// Colours cross the boundary as three separate uint components rather than as one packed
    /// value.
    /// </summary>
    [Guid("9D5ECF99-CF2A-45F2-94D4-882AFCD95383"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), ComImport]
    public interface IRobinDocPreferences {
        /// <summary>
        /// The component values are written into the ref arguments, and C# requires the caller to
        /// assign those variables before the call. SetColor3D takes the same object type and flag
        /// pair and sets the components.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void GetColor3D(IGeoObjectType objType, bool bIsCarrying, ref uint Red, ref uint Green, ref uint Blue);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void SetColor3D(IGeoObjectType objType, bool bIsCarrying, uint Red, uint Green, uint Blue);
        /// <summary>
        /// Reads the 3D background components into the refs, and SetBackgroundColor3D writes them.
        /// The 2D pair below follows the same pattern for the 2D background.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void GetBackgroundColor3D(ref uint Red, ref uint Green, ref uint Blue);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void SetBackgroundColor3D(uint Red, uint Green, uint Blue);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        void GetBackgroundColor2D(ref uint Red, ref uint Green, ref uint Blue);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        void SetBackgroundColor2D(uint Red, uint Green, uint Blue);
    }

    [Guid("F6E2AA5B-58D7-4921-B004-E324F6BAAA35"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), ComImport]
    public interface IRobinReports {
        /// <summary>
        /// The report kind comes from IRobinReportType, and path is marshalled as a BSTR. The bool
        /// result is returned as the COM call gives it.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        bool SaveToFile([In] IRobinReportType Type, [In, MarshalAs(UnmanagedType.BStr)] string path);
    }

    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("3A9629F6-F080-4B0F-A5CF-313CCE6C8D99"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class RobinReportsClass : IRobinReports, RobinReports {
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SaveToFile([In] IRobinReportType Type, [In, MarshalAs(UnmanagedType.BStr)] string path);
    }

    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("5C8BE7C1-6B28-4105-92A8-1033ADA53E77")]
    public interface IRobinViewLoadsDisplay {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void ShowAllNatures();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void ShowNature([In] IGeoLoadNature Nature, [In, MarshalAs(UnmanagedType.BStr)] string subnatureName);
    }

    /// <summary>
    /// The collection can be walked with foreach because it derives from IEnumerable and supplies
    /// its own enumerator below.
    /// </summary>
    [ComImport, Guid("31999CBD-B150-4C96-899E-8834FF815DEE"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IGridsCyl : IEnumerable {
        /// <summary>
        /// Dispatch id -4 is the standard id for a COM collection's enumerator. The custom
        /// marshaler wraps the returned COM enumerator as an IEnumerator, and new hides the
        /// inherited IEnumerable.GetEnumerator so that this declaration is the one bound.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// The returned item arrives as an interface pointer wrapped in a runtime callable wrapper
        /// for GridCyl.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        GridCyl Add();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void RemoveAll();
        /// <summary>
        /// A single flag is applied to the whole collection rather than to individual items.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void ShowAll(bool bShow);
    }

    [ComImport, Guid("C0492F63-D32B-402D-997B-6989FE1F744B"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IRobinCommand {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Run();
    }

    /// <summary>
    /// Has the same shape and dispatch ids as IGridsCyl, except that its items are GridCart.
    /// </summary>
    [Guid("C2548704-C328-4338-A728-C462F0A0EF7E"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), ComImport]
    public interface IGridsCart : IEnumerable {
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
        new IEnumerator GetEnumerator();
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        GridCart Add();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void RemoveAll();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void ShowAll(bool bShow);
    }

    /// <summary>
    /// Mirrors IRobinDocPreferences member by member with the same dispatch ids. The refs in the
    /// getters are filled by the COM side.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("B0A519B6-CAE1-4CB6-A8A5-9A5BB5BFADC5")]
    public class RobinDocPreferencesClass : IRobinDocPreferences, RobinDocPreferences {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern void GetColor3D(IGeoObjectType objType, bool bIsCarrying, ref uint Red, ref uint Green, ref uint Blue);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetColor3D(IGeoObjectType objType, bool bIsCarrying, uint Red, uint Green, uint Blue);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetBackgroundColor3D(ref uint Red, ref uint Green, ref uint Blue);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void SetBackgroundColor3D(uint Red, uint Green, uint Blue);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern void GetBackgroundColor2D(ref uint Red, ref uint Green, ref uint Blue);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetBackgroundColor2D(uint Red, uint Green, uint Blue);
    }

    [Guid("E9962B57-6653-4A45-A9BA-5B6B2106FCB3"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), ComImport]
    public interface IRobinTaskManager {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void StartAddFootTask();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void StopAllTasks();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        bool AddObjectTaskIsWorking([In, Out] ref bool bSpecial, [In, Out] ref IGeoObjectType pType);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void StartAddContFoot(bool bSpecial);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        void StartAddFoot(bool bSpecial);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        void StartAddLine(bool bSpecial);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        void StartAddPoint();
    }

    [Guid("024CD54C-CF90-4B00-A7E0-0BD825974707"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), ComImport]
    public interface IRobinUnits {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        bool ModifyUnit([In] IRobinUnitType Type, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In] short precision, [In, MarshalAs(UnmanagedType.BStr)] string showName);
    }

    [ComImport, Guid("1FFE0913-B427-46B0-86D8-81C8EBC4B022"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IRobinView {
        /// <summary>
        /// The object type is a plain int rather than an enum. VisibleObjectsCheck and
        /// VisibleObjectsGet use the same int form, so values read back can be passed in again.
        /// </summary>
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        void VisibleObjectsSet(int Type, bool bResetExisting);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        bool VisibleObjectsCheck(int Type);
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        int VisibleObjectsGet();
        /// <summary>
        /// Objects are addressed by an integer UniqueNumber, and the flag controls whether the
        /// existing selection is dropped first.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        void SelectObject(int UniqueNumber, bool deselectExisting);
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        bool MakeScreenShot([In, MarshalAs(UnmanagedType.BStr)] string path);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(16)]
        void SelectOneObject(int UniqueNumber, bool deselectExisting);
        [DispId(17), MethodImpl(MethodImplOptions.InternalCall)]
        void GroupSelection();
        [DispId(18), MethodImpl(MethodImplOptions.InternalCall)]
        void UngroupSelection();
    }

    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("4B3AC409-510A-414C-9B89-004A5501621A")]
    public interface IRobinViewResultsDisplay {
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void Animate();
    }

    /// <summary>
    /// The extern Run is forwarded to the COM object created from this class's Guid.
    /// </summary>
    [ComImport, Guid("C4F15541-B1E9-4DA1-8686-FC126C8EA7B6"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class RobinCommandClass : IRobinCommand, RobinCommand {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern void Run();
    }

    /// <summary>
    /// Each extern member repeats the DispId of the matching IRobinTaskManager member.
    /// AddObjectTaskIsWorking keeps the same in-and-out marshalling.
    /// </summary>
    [Guid("F61E9241-F086-412C-905F-806981A3C2F1"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), ComImport]
    public class RobinTaskManagerClass : IRobinTaskManager, RobinTaskManager {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void StartAddFootTask();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern void StopAllTasks();
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool AddObjectTaskIsWorking([In, Out] ref bool bSpecial, [In, Out] ref IGeoObjectType pType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void StartAddContFoot(bool bSpecial);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void StartAddFoot(bool bSpecial);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        public virtual extern void StartAddLine(bool bSpecial);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern void StartAddPoint();
    }

    /// <summary>
    /// ModifyUnit here must stay identical in signature and marshalling to IRobinUnits.ModifyUnit,
    /// because this class implements it.
    /// </summary>
    [Guid("7595407B-BC03-4923-A657-359CC424CD0C"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), ComImport]
    public class RobinUnitsClass : IRobinUnits, RobinUnits {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool ModifyUnit([In] IRobinUnitType Type, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In] short precision, [In, MarshalAs(UnmanagedType.BStr)] string showName);
    }

    /// <summary>
    /// The members start at 1, so the enum's default value of 0 is not a named member. An
    /// unassigned field of this type passes 0.
    /// </summary>
    public enum IRobinDocVerb {
        IGV_CREATE = 1,
        IGV_OPEN_NO_TOOLBARS = 2
    }

    /// <summary>
    /// InterfaceIsIDispatch makes every call go through IDispatch by DispId rather than through
    /// vtable slots. Declaration order therefore does not matter here, but each DispId must match
    /// the one the COM object exposes.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("2A3F1BBB-D7F8-49AD-92F3-CE5846BE661A")]
    public interface IRobinDocument {
        [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void FileOpen([MarshalAs(UnmanagedType.BStr)] string szFile);
        [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Close(bool bSaveChanges);
        [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void UpdateViews();
        [DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void FileImport([MarshalAs(UnmanagedType.BStr)] string szFile);
        [DispId(8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SaveAs([MarshalAs(UnmanagedType.BStr)] string szFile);
        [DispId(9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void GetAccessCode(ref int pKey, [MarshalAs(UnmanagedType.BStr)] ref string pVal);
        [DispId(10), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetAccessCode([MarshalAs(UnmanagedType.BStr)] string pass);
        [DispId(12), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ViewsZoomAll();
        [DispId(25), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ExportToRSA();
        [DispId(35), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ExportAllToRSA();
        [DispId(36), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ExportSelToRSA();
    }

    /// <summary>
    /// This is the interface that RobinEventManagerClass implements for LockEvents. Its event
    /// members come separately from the _IRobinDocEvents_Event interface.
    /// </summary>
    [ComImport, Guid("2EFF25FC-F598-4729-9755-0F655818FE54"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IRobinEventManager {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        bool LockEvents([In] bool @lock);
    }

    /// <summary>
    /// This enum supplies the report kind for SaveToFile. Values start at 1, so 0 names no report
    /// kind.
    /// </summary>
    public enum IRobinReportType {
        IGT_VERIFICATION = 1,
        IGT_STATIC_ANALYSIS = 2
    }

    [Guid("AA59B67D-3413-44BD-AF5B-CA9A5D3EE26B"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), ComImport]
    public interface IRobinViewDisplay {
        /// <summary>
        /// The negative flag is passed together with the collection to select how that collection
        /// is shown.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void ShowObjectsCollection([In, MarshalAs(UnmanagedType.Interface)] IGeoObjects collection, [In] bool negative);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void ShowObjectsAndShadows([In, MarshalAs(UnmanagedType.Interface)] IGeoObjects Objects, [In, MarshalAs(UnmanagedType.Interface)] IGeoObjects shadows);
    }

    /// <summary>
    /// This enum supplies the unit kind for ModifyUnit. Values run from 1 to 5, and 0 is unnamed.
    /// </summary>
    public enum IRobinUnitType {
        IGU_FORCE = 1,
        IGU_MOMENT = 2,
        IGU_STRESS = 3,
        IGU_DISPLACEMENT = 4,
        IGU_STRUCTURE_DIMENSIONS = 5
    }

    /// <summary>
    /// Both members start at 1, so a zero value names no code.
    /// </summary>
    public enum ILifeLoadRedCode {
        IGM_LIFE_LOAD_RED_ASCE_7_05 = 1,
        IGM_LIFE_LOAD_RED_EN_1991 = 2
    }

    /// <summary>
    /// Values run from 1 to 3, and 0 is unnamed.
    /// </summary>
    public enum ILllrASCE7_05StrType {
        ILLR_ASCE7_05_PUBLIC = 1,
        ILLR_ASCE7_05_PASS_GAR = 2,
        ILLR_ASCE7_05_OTHER = 3
    }

    /// <summary>
    /// The five categories run from 1 to 5 in letter order, and 0 is unnamed.
    /// </summary>
    public enum ILllrEN1991StrCat {
        ILLR_EN1991_CAT_A = 1,
        ILLR_EN1991_CAT_B = 2,
        ILLR_EN1991_CAT_C = 3,
        ILLR_EN1991_CAT_D = 4,
        ILLR_EN1991_CAT_E = 5
    }
}
