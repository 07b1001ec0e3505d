/*
 * Declares managed views of COM interfaces and enumerations so .NET code can reach an external
 * application's documents, beam geometry and calculation runs. None of the members has a managed
 * body. Each one carries a DispId and marshaling attributes, and the runtime forwards the call to
 * the COM object behind the reference. IGeoBeams hands out IGeoBeam objects by index or by
 * enumeration, and each beam exposes its geometry as an IGeoBRep. IGeoCalculations exposes the
 * calculation and dimensioning calls. The two enumerations give the integer codes that cross the
 * COM boundary for calculation methods and progress stages.
 */
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Robin {
    /// <summary>Interface IApplicationClient</summary>
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("175E86CD-D166-4D20-A870-015E894E0D16")]
    [ComImport]
    public interface IApplicationClient
    {
        /// <summary>
        /// No InterfaceType attribute is given, so the runtime treats this interface as dual and
        /// binds through the vtable in declaration order; inserting or reordering members shifts
        /// every later slot. Both object arguments are passed as IDispatch pointers, the strings as
        /// BSTRs, and the bool parameter and return cross as VARIANT_BOOL.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool Connect([In, MarshalAs(UnmanagedType.IDispatch)] object NavigatorApplication, [In, MarshalAs(UnmanagedType.BStr)] string ProductId, [In, MarshalAs(UnmanagedType.BStr)] string Caption, [In] bool Embeded, [In, MarshalAs(UnmanagedType.IDispatch)] object pInput);
    }

    /// <summary>Interface IDocuments</summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [DefaultMember("Item")]
    [Guid("0AFD4E5C-C7A7-4CA6-ACDC-3CEC63F34859")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface IDocuments
    {
        /// <summary>
        /// This interface is dispatch-only, so calls go through IDispatch::Invoke by DispId and
        /// member order does not matter here. DispId 0 is the COM default value member and matches
        /// DefaultMember("Item"). The index is boxed into a VARIANT, so the COM side decides which
        /// index types it accepts. PreserveSig keeps the declared signature instead of applying
        /// HRESULT-to-exception translation.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        Document Item([MarshalAs(UnmanagedType.Struct)] object nIndex);

        /// <summary>
        /// The template name is sent as a BSTR, and the returned interface pointer is wrapped in a
        /// runtime callable wrapper typed as Document.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        Document Add([MarshalAs(UnmanagedType.BStr)] string sTemplate, bool bVisible);
    }

    /// <summary>Interface IGeoBRep</summary>
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("50360035-CA7A-4F12-A112-365018BA9849")]
    [ComImport]
    public interface IGeoBRep
    {
        /// <summary>
        /// Declared as dual with no InterfaceType attribute, so vtable order follows declaration
        /// order. Faces, Vertices and Normals are read-only, and each read fetches a collection
        /// interface from the COM object.
        /// </summary>
        [DispId(1)]
        IGeoFaces Faces
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(2)]
        IGeoPoints Vertices
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(3)]
        IGeoVectors Normals
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The BSTR is passed by reference, so the caller must pass an assignable variable, and the
        /// COM side may hand a different string back through it.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetByText([MarshalAs(UnmanagedType.BStr)] ref string pVal);

        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();

        /// <summary>
        /// All six bounds are by reference. C# requires each variable to be assigned before the
        /// call, and the results are read from the same variables afterwards.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetExtents(ref double pXMin, ref double pXMax, ref double pYMin, ref double pYMax, ref double pZMin, ref double pZmax);

        /// <summary>
        /// The three coordinates and the flag all travel by reference, so the caller reads both the
        /// changed coordinates and pVal from its own variables after the call.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ProjectToPlaneXY(ref double pX, ref double pY, ref double pZ, ref bool pVal);

        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetBRep([MarshalAs(UnmanagedType.BStr)] ref string pVal);

        /// <summary>
        /// All eleven arguments are by reference, including the index and the flag. Literals cannot
        /// be passed, and any argument may come back changed.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Intersect(ref double pX1, ref double pY1, ref double pZ1, ref double pX2, ref double pY2, ref double pZ2, ref double pXInt, ref double pYInt, ref double pZ1Int, ref int IdxBeg, ref bool pVal);

        /// <summary>
        /// Takes the same arguments as Intersect plus three Mid coordinates, for fourteen
        /// by-reference arguments in all, and the same rules on assignable variables apply.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Intersect2(ref double pX1, ref double pY1, ref double pZ1, ref double pX2, ref double pY2, ref double pZ2, ref double pXMid, ref double pYMid, ref double pZMid, ref double pXInt, ref double pYInt, ref double pZInt, ref int IdxBeg, ref bool pVal);
    }

    /// <summary>Interface IGeoBeam</summary>
    [Guid("ED9148DF-D125-4499-8B79-7D0E81CB03D5")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface IGeoBeam : IGeoObject
    {
        /// <summary>
        /// For each read-write property, the getter and setter share one DispId, which maps to the
        /// COM propget and propput pair. String values cross as BSTRs in both directions.
        /// </summary>
        [DispId(1)]
        string Section
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(2)]
        string Material
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Enum-typed properties such as Type cross the boundary as their underlying integer value.
        /// </summary>
        [DispId(3)]
        IGeoObjectType Type
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Storey is a 16-bit signed value, so only -32768 to 32767 can be represented.
        /// </summary>
        [DispId(4)]
        short Storey
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(5)]
        double Volume
        {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(6)]
        double Formwork
        {
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(7)]
        double Area
        {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// A bool property is marshaled as VARIANT_BOOL, so any nonzero value from the COM side
        /// reads as true.
        /// </summary>
        [DispId(8)]
        bool IsCarrying
        {
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(9)]
        string Name
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(9)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(9)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(10)]
        double AreaWithoutOpenings
        {
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(11)]
        double Gamma
        {
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(12)]
        bool IsLintel
        {
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// The setter passes the assigned object as a COM interface pointer. The getter wraps the
        /// returned pointer as IGeoObject.
        /// </summary>
        [DispId(13)]
        IGeoObject Parent
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [DispId(14)]
        IGeoSpans Spans
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(15)]
        bool EqualSpanParts
        {
            [DispId(15)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(16)]
        string GlobalId
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(16)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(16)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(17)]
        IGeoOffsetType OffsetType
        {
            [DispId(17)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(17)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(18)]
        IGeoVector OffsetVector
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(18)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(18)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// The result object is returned as an interface pointer and typed here as GeoBeamResults.
        /// </summary>
        [DispId(19)]
        GeoBeamResults Results
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(19)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(20)]
        double Length
        {
            [DispId(20)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(21)]
        bool IsGroundBeam
        {
            [DispId(21)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(21)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(22)]
        IGeoBRep BRep
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(22)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(23)]
        int UniqueNumber
        {
            [DispId(23)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// StartRelease and EndRelease use the same IGeoConnectionType enumeration, and each is
        /// stored independently through its own DispId.
        /// </summary>
        [DispId(24)]
        IGeoConnectionType StartRelease
        {
            [DispId(24)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(24)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(25)]
        IGeoConnectionType EndRelease
        {
            [DispId(25)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(25)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(26)]
        int RevitId
        {
            [DispId(26)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(26)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
    }

    /// <summary>Interface IGeoBeamSupports</summary>
    [Guid("C5EB90F7-EDD0-466C-A3B1-9C6E7C48C599")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface IGeoBeamSupports : IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard new-enum id. The custom marshaler wraps the returned
        /// IEnumVARIANT as an IEnumerator, and the new modifier hides IEnumerable's member so
        /// foreach binds to this declaration.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new IEnumerator GetEnumerator();
    }

    /// <summary>Interface IGeoBeams</summary>
    [Guid("2A711731-3539-4FD0-9912-7E25C40A5A82")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface IGeoBeams : IEnumerable
    {
        /// <summary>
        /// Enumeration works as it does for IGeoBeamSupports: the COM enumerator is wrapped so
        /// foreach yields IGeoBeam wrappers.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new IEnumerator GetEnumerator();

        /// <summary>
        /// DispId 0 makes this indexer the collection's default value member. Checks on the
        /// accepted index range are left to the COM implementation.
        /// </summary>
        [DispId(0)]
        IGeoBeam this[[In] int Index]
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(0)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Count is read from the COM object on every access, so it reflects additions made through
        /// Add.
        /// </summary>
        [DispId(1)]
        int Count
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Storey is sent as a VARIANT rather than the short used by IGeoBeam.Storey. When the
        /// argument is omitted, the declared default string is sent in its place.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        IGeoBeam Add([In] [Optional] [DefaultParameterValue("")] [MarshalAs(UnmanagedType.Struct)] object Storey);
    }

    /// <summary>Enum IGeoCalculationMethod</summary>
    public enum IGeoCalculationMethod
    {
        /// <summary>
        /// Members take the implicit values 0 to 3 in declaration order (IGC_UNDEFINED = 0,
        /// IGC_ADVANCED_FEM = 3). Only these integers cross the COM boundary, so reordering the
        /// members changes what each value means.
        /// </summary>
        IGC_UNDEFINED,
        IGC_TRIANGULAR,
        IGC_SIMPLIFIED_FEM,
        IGC_ADVANCED_FEM
    }

    /// <summary>Interface IGeoCalculations</summary>
    [Guid("32E10F76-4AFE-41D3-B95A-A2DA4EC282CB")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface IGeoCalculations
    {
        /// <summary>
        /// Both calls return VARIANT_BOOL results. DispIds 1 and 3 are bound by number, so they
        /// must match the COM type.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool Calculate();

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool Dimensioning();
    }

    /// <summary>Enum IGeoCalculationsProgressType</summary>
    public enum IGeoCalculationsProgressType
    {
        /// <summary>
        /// Numbering starts at 1, so BEGIN = 1, STEP = 2 and END = 3. The default value of this
        /// enum is 0, which is not a named member.
        /// </summary>
        IGR_CALCULATIONS_PROGRESS_BEGIN = 1,
        IGR_CALCULATIONS_PROGRESS_STEP,
        IGR_CALCULATIONS_PROGRESS_END
    }
}
