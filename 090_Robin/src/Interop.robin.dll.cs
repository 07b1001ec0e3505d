/*
 * These declarations let managed code call a set of COM objects through their type library: a
 * single foot, a foot plate, a hole, and the two collections that hold feet and foot plates. Each
 * interface is a dual interface. Its members can be bound early, through vtable slots in the order
 * they are declared, or late, through IDispatch using the DispId on each member. The collections
 * return items that implement the element interfaces. Element properties return further COM
 * interfaces, such as vectors, holes and results, so callers move from a collection to an item to
 * that item's sub-objects.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;

namespace Robin
{

    /// <summary>
    /// The runtime matches this managed interface to the COM interface by this GUID. It builds the
    /// vtable from the members inherited from IGeoObject and then from the members below, in
    /// declaration order. Reordering, inserting or removing members would send early-bound calls to
    /// the wrong server method.
    /// </summary>
    [ComImport, Guid("9F5A0152-9FFC-4EED-ACC0-64E32B2612EC"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IGeoFoot : IGeoObject
    {
        /// <summary>
        /// A getter and its setter share one DispId. IDispatch tells them apart by invoke kind
        /// (property get or property put), so a pair of accessors never needs two ids.
        /// </summary>
        [DispId(1)]
        string Section
        {
            // InternalCall with no body means the runtime's COM interop supplies the call. Strings
            // cross the boundary as BSTRs, so the marshaler allocates and frees the native copy on
            // each call.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(2)]
        string Material
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// This property has only a getter, so the object type is fixed from the managed side once
        /// the object exists.
        /// </summary>
        [DispId(3)]
        IGeoObjectType Type
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            get;
        }

        [DispId(4)]
        short Storey
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
            [param: In]
            set;
        }

        /// <summary>
        /// Volume, Formwork, Area and AreaWithoutOpenings have getters only. They are values the
        /// server reports, and managed code cannot assign them.
        /// </summary>
        [DispId(5)]
        double Volume
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
            get;
        }

        [DispId(6)]
        double Formwork
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
            get;
        }

        [DispId(7)]
        double Area
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
            get;
        }

        [DispId(8)]
        bool IsCarrying
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
            [param: In]
            set;
        }

        [DispId(9)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(10)]
        double AreaWithoutOpenings
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
            get;
        }

        [DispId(11)]
        double Gamma
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
            [param: In]
            set;
        }

        [DispId(12)]
        IGeoOffsetType OffsetType
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
            [param: In]
            set;
        }

        /// <summary>
        /// Vector properties are marshaled as interface pointers. The getter hands back a COM
        /// object reference rather than a copied value, and the setter passes an object
        /// implementing IGeoVector to the server.
        /// </summary>
        [DispId(13)]
        IGeoVector OffsetVector
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
            [param: In, MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// This property has its own DispId (14) and the same interface-pointer marshaling as
        /// OffsetVector. The two vectors are read and assigned independently.
        /// </summary>
        [DispId(14)]
        IGeoVector PierOffsetVector
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
            [param: In, MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [DispId(15)]
        string GlobalId
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// UniqueNumber has no setter here, unlike the other integer ids in this interface.
        /// </summary>
        [DispId(16)]
        int UniqueNumber
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(16)]
            get;
        }

        [DispId(17)]
        int RevitId
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(17)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(17)]
            [param: In]
            set;
        }

        [DispId(18)]
        IGeoConnectionType ConnectionType
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(18)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(18)]
            [param: In]
            set;
        }

        /// <summary>
        /// The declared type here is the class GeoFootResults rather than an interface. It is still
        /// marshaled as an interface pointer, so the returned value wraps a COM object reference.
        /// </summary>
        [DispId(19)]
        GeoFootResults Results
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(19)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// This interface shares its first ten DispIds with IGeoFoot. After that the two diverge:
    /// DispId 11 is Holes here but Gamma on a foot, and GlobalId is 14 here but 15 there.
    /// Late-bound code must not reuse one interface's ids on the other.
    /// </summary>
    [ComImport, Guid("26698A60-7B34-4488-AB98-97111B45FEE7"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IGeoFootPlate : IGeoObject
    {
        [DispId(1)]
        string Section
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(2)]
        string Material
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(3)]
        IGeoObjectType Type
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            get;
        }

        [DispId(4)]
        short Storey
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
            [param: In]
            set;
        }

        [DispId(5)]
        double Volume
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
            get;
        }

        [DispId(6)]
        double Formwork
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
            get;
        }

        [DispId(7)]
        double Area
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
            get;
        }

        [DispId(8)]
        bool IsCarrying
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
            [param: In]
            set;
        }

        [DispId(9)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(10)]
        double AreaWithoutOpenings
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
            get;
        }

        /// <summary>
        /// Holes is read-only. Callers get the hole collection object and work through it rather
        /// than replacing it.
        /// </summary>
        [DispId(11)]
        IGeoHoles Holes
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(12)]
        IGeoOffsetType OffsetType
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
            [param: In]
            set;
        }

        [DispId(13)]
        IGeoVector OffsetVector
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
            [param: In, MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [DispId(14)]
        string GlobalId
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(15)]
        int UniqueNumber
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
            get;
        }

        [DispId(16)]
        int RevitId
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(16)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(16)]
            [param: In]
            set;
        }

        /// <summary>
        /// The results object here is the class GeoFootPlateResults at DispId 17. A foot reports
        /// GeoFootResults at DispId 19.
        /// </summary>
        [DispId(17)]
        GeoFootPlateResults Results
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(17)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// DirectionSettings has only a getter, so settings are changed through the returned
        /// IGeoPlateDirectionSettings object, not by assigning a new one.
        /// </summary>
        [DispId(18)]
        IGeoPlateDirectionSettings DirectionSettings
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(18)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// This collection interface derives from IEnumerable, so a foreach over an IGeoFootPlates
    /// reference enumerates the server's items through the enumerator declared below.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("4A616EBE-000F-4D1A-97FE-6D75536C04A8")]
    public interface IGeoFootPlates : IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard COM id for a collection's enumerator. The custom marshaler
        /// wraps the IEnumVARIANT the server returns as a managed IEnumerator. The new modifier
        /// makes this COM method the one bound when the interface itself is enumerated.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(EnumeratorToEnumVariantMarshaler))]
        new IEnumerator GetEnumerator();

        /// <summary>
        /// DispId 0 marks this indexer as the default member, so late-bound callers reach it
        /// without naming it. The valid index range is decided by the server and is not shown here.
        /// </summary>
        [DispId(0)]
        IGeoFootPlate this[[In] int Index]
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(1)]
        int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            get;
        }

        /// <summary>
        /// The Storey argument is marshaled as a VARIANT, so any value the server accepts can be
        /// passed. When the argument is omitted, the declared default parameter value is sent
        /// instead. The created plate is returned as an interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IGeoFootPlate Add([Optional, DefaultParameterValue(""), In, MarshalAs(UnmanagedType.Struct)] object Storey);
    }

    /// <summary>
    /// This interface uses the same layout as IGeoFootPlates: enumerator at DispId -4, default
    /// indexer at 0, Count at 1 and Add at 2. The difference is that its items are IGeoFoot.
    /// </summary>
    [ComImport, Guid("D3A95E1F-80D0-4F70-9EAA-7825A909839F"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IGeoFoots : IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(EnumeratorToEnumVariantMarshaler))]
        new IEnumerator GetEnumerator();

        [DispId(0)]
        IGeoFoot this[[In] int Index]
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(1)]
        int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            get;
        }

        /// <summary>
        /// This Add lists the same attributes as IGeoFootPlates.Add in a different order. Attribute
        /// order has no effect on marshaling.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IGeoFoot Add([Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.Struct), In] object Storey);
    }

    /// <summary>
    /// A hole carries the same first ten members as a foot or plate but has no offset, results or
    /// direction members. That is why GlobalId, UniqueNumber and RevitId move down to DispIds 11 to
    /// 13.
    /// </summary>
    [ComImport, Guid("8BA91E99-3DCE-48DB-86AE-6E4A49DC2EDD"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IGeoHole : IGeoObject
    {
        [DispId(1)]
        string Section
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(2)]
        string Material
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(3)]
        IGeoObjectType Type
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            get;
        }

        [DispId(4)]
        short Storey
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
            [param: In]
            set;
        }

        [DispId(5)]
        double Volume
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
            get;
        }

        [DispId(6)]
        double Formwork
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
            get;
        }

        [DispId(7)]
        double Area
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
            get;
        }

        [DispId(8)]
        bool IsCarrying
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
            [param: In]
            set;
        }

        [DispId(9)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(10)]
        double AreaWithoutOpenings
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
            get;
        }

        /// <summary>
        /// GlobalId is read and written as a BSTR through the shared DispId 11. Its id differs from
        /// the GlobalId on feet and plates, so a late-bound lookup must resolve it per interface.
        /// </summary>
        [DispId(11)]
        string GlobalId
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(12)]
        int UniqueNumber
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
            get;
        }

        /// <summary>
        /// This integer id is both readable and writable, unlike UniqueNumber above it. It is the
        /// last slot in this interface's vtable.
        /// </summary>
        [DispId(13)]
        int RevitId
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
            [param: In]
            set;
        }
    }
}
