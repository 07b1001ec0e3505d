/*
 * Declares managed wrappers for COM classes of the KernelOM type library that cover finite
 * elements, geometric shapes and groups. Each class is marked ComImport with a fixed CLSID, and
 * each method is extern with InternalCall and the Runtime code type, so the CLR forwards every
 * call through COM interop to the native object and no managed body runs. ClassInterfaceType.None
 * stops the runtime from generating a class interface, so callers reach the members through the
 * interfaces each class lists. MarshalAs attributes decide how strings (BSTR) and object
 * references (Interface, IDispatch, IUnknown) cross the boundary, and DispId values give
 * late-bound callers each member's dispatch identifier.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Wraps a single finite element; it exposes the same label members as the server below, but
    /// for one element instead of a selection, plus an area query.
    /// </summary>
    [ComImport, Guid("7F2C72EE-4506-4FAA-9832-E3CA5254A23C"), ClassInterface(ClassInterfaceType.None)]
    public class RobotFiniteElementClass : IRobotFiniteElement, RobotFiniteElement
    {
        /// <summary>
        /// lab_name is marshaled as a BSTR, so the managed string is copied into a COM string for
        /// the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020001)]
        public virtual extern void SetLabel([In] IRobotLabelType lab_type, [In, MarshalAs(UnmanagedType.BStr)] string lab_name);
        /// <summary>
        /// Returns an int instead of a bool, so callers receive the raw native value and must
        /// interpret it themselves.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020002)]
        public virtual extern int HasLabel([In] IRobotLabelType lab_type);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020003)]
        public virtual extern void RemoveLabel([In] IRobotLabelType lab_type);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020004)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLabelName([In] IRobotLabelType lab_type);
        /// <summary>
        /// Returns the label object itself, while GetLabelName above returns only its name as a
        /// managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020005)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IRobotLabel GetLabel([In] IRobotLabelType lab_type);
        /// <summary>
        /// The collection comes back typed only as IRobotCollection, so callers have to cast its
        /// items to the interface they expect.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020006)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IRobotCollection GetLabels();
        /// <summary>
        /// Measures this element alone; RobotFiniteElementServerClass.CalcArea does the same but
        /// locates the element by its number.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030008)]
        public virtual extern double CalcArea();
    }

    /// <summary>
    /// Indexed collection of elements; a call to Get goes to dispatch ID 2 of the native
    /// collection.
    /// </summary>
    [ComImport, Guid("BEC2440B-0DA9-4671-AC15-DF907A5735F9"), ClassInterface(ClassInterfaceType.None)]
    public class RobotFiniteElementCollectionClass : IRobotCollection, RobotFiniteElementCollection
    {
        /// <summary>
        /// Each item is marshaled as IDispatch and typed as object, so every result has to be cast
        /// to the element interface before use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object Get([In] int idx);
    }

    /// <summary>
    /// Carries FCanCreate, and as a ComImport class, constructing it with new creates the COM
    /// object registered under this GUID. That lets a caller create the buffer that GetElem and
    /// GetElemForObject fill.
    /// </summary>
    [ComImport, Guid("4ED246E7-79B3-4F06-B187-B4A710DCB873"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class RobotFiniteElementDataClass : IRobotFiniteElementData, RobotFiniteElementData, IRobotSerializable
    {
        /// <summary>
        /// Reads one node of the element: the coordinates come back through the three out
        /// parameters, and the int return value is passed through from native code unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020002)]
        public virtual extern int GetNode([In] int _node_idx, out double _ret_x, out double _ret_y, out double _ret_z);
        /// <summary>
        /// The stream crosses as a raw IUnknown, so any COM stream object can be passed; the bool
        /// result reports the native outcome. Write and Read carry no DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool Write([MarshalAs(UnmanagedType.IUnknown), In] object _dest_stream);
        /// <summary>
        /// Reads the state back from a COM stream passed as IUnknown, matching Write.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool Read([MarshalAs(UnmanagedType.IUnknown), In] object _source_stream);
    }

    /// <summary>
    /// Serializable set of elements grouped by object; like RobotFiniteElementDataClass it is
    /// marked FCanCreate.
    /// </summary>
    [ComImport, Guid("B8166043-1895-45FE-80F7-CBBC55B5ED07"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class RobotFiniteElementDataSetClass : IRobotFiniteElementDataSet, RobotFiniteElementDataSet, IRobotSerializable
    {
        /// <summary>
        /// The caller passes in a RobotFiniteElementData instance that receives the element, so one
        /// buffer object can be reused across calls; the int return value is passed through from
        /// native code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020001)]
        public virtual extern int GetElem([In] int _elem_idx, [In, MarshalAs(UnmanagedType.Interface)] RobotFiniteElementData _elem_data);
        /// <summary>
        /// Maps an object index in the set to that object's number.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020003)]
        public virtual extern int GetObjectNumber([In] int _obj_idx);
        /// <summary>
        /// Gives the element count for one object, which is the range that the _elem_idx argument
        /// of GetElemForObject walks.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020004)]
        public virtual extern int GetElemCountForObject([In] int _obj_idx);
        /// <summary>
        /// Two-level lookup: the object index is resolved first, then the element index inside that
        /// object, and the result is written into the supplied _ret_data.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020005)]
        public virtual extern int GetElemForObject([In] int _obj_idx, [In] int _elem_idx, [In, MarshalAs(UnmanagedType.Interface)] RobotFiniteElementData _ret_data);
        /// <summary>
        /// Serializes the whole set to a COM stream passed as IUnknown.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool Write([MarshalAs(UnmanagedType.IUnknown), In] object _dest_stream);
        /// <summary>
        /// Restores the set from a COM stream passed as IUnknown.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool Read([MarshalAs(UnmanagedType.IUnknown), In] object _source_stream);
    }

    /// <summary>
    /// Node list of one element, held as node numbers.
    /// </summary>
    [ComImport, Guid("8D93ACC4-EFD5-431E-A7E6-DA9B02FD7BC7"), ClassInterface(ClassInterfaceType.None)]
    public class RobotFiniteElementNodesClass : IRobotFiniteElementNodes, RobotFiniteElementNodes
    {
        /// <summary>
        /// Maps a position in the element's node list to the node number stored there.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020001)]
        public virtual extern int Get([In] int _node_idx);
        /// <summary>
        /// Replaces the node number at one position; the bool is the native result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020002)]
        public virtual extern bool Set([In] int _node_idx, [In] int _node_num);
        /// <summary>
        /// Replaces every node at once from a number array, instead of calling Set once per
        /// position.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020003)]
        public virtual extern void SetAll([In, MarshalAs(UnmanagedType.Interface)] IRobotNumbersArray _nodes_array);
        /// <summary>
        /// Returns all node numbers as an IRobotNumbersArray; this is the counterpart of SetAll.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020004)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IRobotNumbersArray GetAll();
    }

    /// <summary>
    /// Server that addresses finite elements by number or by RobotSelection and also holds the mesh
    /// operations.
    /// </summary>
    [ComImport, Guid("5BA2C4C7-CCFE-45A5-B78C-FEBDD360FFB4"), ClassInterface(ClassInterfaceType.None)]
    public class RobotFiniteElementServerClass : IRobotFiniteElementServer, RobotFiniteElementServer
    {
        /// <summary>
        /// Returns an int from native code, not a bool, for the given element number.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020000)]
        public virtual extern int Exist([In] int obj_num);
        /// <summary>
        /// The element comes back as the general IRobotDataObject and has to be cast to the finite
        /// element interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020001)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IRobotDataObject Get([In] int obj_num);
        /// <summary>
        /// Selection-based counterpart of Get; the result is a collection rather than a single
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020002)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IRobotCollection GetMany([In, MarshalAs(UnmanagedType.Interface)] RobotSelection obj_sel);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020003)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IRobotCollection GetAll();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020004)]
        public virtual extern void Delete([In] int obj_num);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020005)]
        public virtual extern void DeleteMany([In, MarshalAs(UnmanagedType.Interface)] RobotSelection obj_sel);
        /// <summary>
        /// Labels every element in obj_sel in a single call; RobotFiniteElementClass.SetLabel
        /// labels just one element.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020006)]
        public virtual extern void SetLabel([In, MarshalAs(UnmanagedType.Interface)] RobotSelection obj_sel, [In] IRobotLabelType lab_type, [In, MarshalAs(UnmanagedType.BStr)] string lab_name);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020007)]
        public virtual extern void RemoveLabel([In, MarshalAs(UnmanagedType.Interface)] RobotSelection obj_sel, [In] IRobotLabelType lab_type);
        /// <summary>
        /// The default of true for _auto_freeze, like the other defaults in this file, is inserted
        /// at each call site by the C# compiler. Callers compiled earlier keep the old value if it
        /// is changed here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030001)]
        public virtual extern void MeshConsolidate([In] double _coeff, [In, MarshalAs(UnmanagedType.Interface)] RobotSelection _sel, [In] bool _auto_freeze = true);
        /// <summary>
        /// The refinement type is passed as the IRobotMeshRefinementType enum; _sel limits the
        /// elements processed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030002)]
        public virtual extern void MeshConcentrate([In] IRobotMeshRefinementType _type, [In, MarshalAs(UnmanagedType.Interface)] RobotSelection _sel, [In] bool _auto_freeze = true);
        /// <summary>
        /// Creates the element under the given number with the listed nodes; _update_model defaults
        /// to true when omitted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030003)]
        public virtual extern void Create([In] int _number, [In, MarshalAs(UnmanagedType.Interface)] IRobotNumbersArray _nodes, [In] bool _update_model = true);
        /// <summary>
        /// Takes no arguments and returns nothing; it is separate from Create's _update_model flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030004)]
        public virtual extern void Update();
        /// <summary>
        /// Computes the area of the element with number _ele_num, without first fetching the
        /// element object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030005)]
        public virtual extern double CalcArea([In] int _ele_num);
    }

    /// <summary>
    /// Each geometric shape class below has an Initialize method with dispatch ID 0x60020001; the
    /// point and segment classes have none.
    /// </summary>
    [ComImport, Guid("49FB9750-2CC6-40CE-9A57-7029B606C652"), ClassInterface(ClassInterfaceType.None)]
    public class RobotGeoArcClass : IRobotGeoArc, RobotGeoArc
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020001)]
        public virtual extern void Initialize();
    }

    [ComImport, Guid("2D2EE040-F402-487C-93B1-CD94C2CF15C4"), ClassInterface(ClassInterfaceType.None)]
    public class RobotGeoCircleClass : IRobotGeoCircle, RobotGeoCircle
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020001)]
        public virtual extern void Initialize();
    }

    /// <summary>
    /// A contour is built by calling Clear and then adding segments one at a time.
    /// </summary>
    [ComImport, Guid("13929FE2-60AF-4D01-80CD-9794ECC402E8"), ClassInterface(ClassInterfaceType.None)]
    public class RobotGeoContourClass : IRobotGeoContour, RobotGeoContour
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020001)]
        public virtual extern void Initialize();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030001)]
        public virtual extern void Clear();
        /// <summary>
        /// Segments are passed as RobotGeoSegment interface pointers, so any segment class that
        /// implements that interface can be added.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030002)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] RobotGeoSegment segment);
    }

    [ComImport, Guid("D9CFA4E9-6E58-492C-BEDD-C646F571EAA8"), ClassInterface(ClassInterfaceType.None)]
    public class RobotGeoObjectClass : IRobotGeoObject, RobotGeoObject
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020001)]
        public virtual extern void Initialize();
    }

    /// <summary>
    /// Two-dimensional point whose coordinates are read through out parameters and written as a
    /// pair.
    /// </summary>
    [ComImport, Guid("8915BC05-18DA-4FFE-8CF4-C6EB369DF06F"), ClassInterface(ClassInterfaceType.None)]
    public class RobotGeoPoint2DClass : IRobotGeoPoint2D, RobotGeoPoint2D
    {
        /// <summary>
        /// Both coordinates come back in one call through out parameters instead of separate
        /// property reads.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020004)]
        public virtual extern void Get(out double _x, out double _y);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020005)]
        public virtual extern void Set([In] double _x, [In] double _y);
    }

    /// <summary>
    /// Three-dimensional counterpart of RobotGeoPoint2DClass; its Get and Set use dispatch IDs
    /// 0x60020006 and 0x60020007 rather than 0x60020004 and 0x60020005.
    /// </summary>
    [ComImport, Guid("830C6C67-0A86-4EC2-A4DB-DD2AB46C43F9"), ClassInterface(ClassInterfaceType.None)]
    public class RobotGeoPoint3DClass : IRobotGeoPoint3D, RobotGeoPoint3D
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020006)]
        public virtual extern void Get(out double _x, out double _y, out double _z);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020007)]
        public virtual extern void Set([In] double _x, [In] double _y, [In] double _z);
    }

    /// <summary>
    /// Same shape as the other collections here: a single Get at dispatch ID 2 that returns
    /// IDispatch items.
    /// </summary>
    [ComImport, Guid("3A55D84C-CF56-4BF4-8954-D07CC8310F47"), ClassInterface(ClassInterfaceType.None)]
    public class RobotGeoPoint3DCollectionClass : IRobotCollection, RobotGeoPoint3DCollection
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object Get([In] int idx);
    }

    /// <summary>
    /// Built the same way as RobotGeoContourClass, with Clear followed by Add calls.
    /// </summary>
    [ComImport, Guid("FA900C09-7F27-4FFE-B1AF-A655BE5BEC2A"), ClassInterface(ClassInterfaceType.None)]
    public class RobotGeoPolylineClass : IRobotGeoPolyline, RobotGeoPolyline
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020001)]
        public virtual extern void Initialize();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030001)]
        public virtual extern void Clear();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030002)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] RobotGeoSegment segment);
    }

    [ComImport, Guid("D1D418EA-298F-47DC-950F-2E16D58A1062"), ClassInterface(ClassInterfaceType.None)]
    public class RobotGeoSegmentArcClass : IRobotGeoSegmentArc, RobotGeoSegmentArc
    {
        /// <summary>
        /// The arc segment is set from two RobotGeoPoint3D objects, P1 and P2.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030004)]
        public virtual extern void Set([In, MarshalAs(UnmanagedType.Interface)] RobotGeoPoint3D P1, [In, MarshalAs(UnmanagedType.Interface)] RobotGeoPoint3D P2);
    }

    /// <summary>
    /// Items come back as IDispatch objects, so callers cast them to the segment interface.
    /// </summary>
    [ComImport, Guid("C81AFE00-7C47-4F8C-B72E-BDB769E98984"), ClassInterface(ClassInterfaceType.None)]
    public class RobotGeoSegmentCollectionClass : IRobotCollection, RobotGeoSegmentCollection
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object Get([In] int idx);
    }

    /// <summary>
    /// One group object, which can produce a selection or a collection and be read or stored.
    /// </summary>
    [ComImport, Guid("9C2E5BC6-0A4C-45F9-9ED3-A5649EAFF620"), ClassInterface(ClassInterfaceType.None)]
    public class RobotGroupClass : IRobotGroup, RobotGroup
    {
        /// <summary>
        /// The selection is returned as RobotSelection, the type the server methods above accept,
        /// so it can be passed straight to GetMany, DeleteMany, the label methods or the mesh
        /// operations.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020008)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern RobotSelection CreateSelection();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020009)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IRobotCollection CreateCollection();
        /// <summary>
        /// Read and Store take no arguments and return nothing, so every exchange of data with
        /// native code goes through the group object's own state.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6002000a)]
        public virtual extern void Read();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6002000b)]
        public virtual extern void Store();
    }

    [ComImport, Guid("6AAF2DF4-D538-49AA-888B-C644CCB7624D"), ClassInterface(ClassInterfaceType.None)]
    public class RobotGroupObjectServerClass : IRobotGroupObjectServer, RobotGroupObjectServer
    {
        /// <summary>
        /// Works on the current selection and returns an int from native code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020000)]
        public virtual extern int GroupSelected();
        /// <summary>
        /// The three selections are given as BSTR strings for objects, finite elements and nodes;
        /// _auto_include defaults to true.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020001)]
        public virtual extern int GroupGiven([In, MarshalAs(UnmanagedType.BStr)] string _object_sel, [In, MarshalAs(UnmanagedType.BStr)] string _fe_sel, [In, MarshalAs(UnmanagedType.BStr)] string _node_sel, [In] bool _auto_include = true);
        /// <summary>
        /// FindFirst and FindNext form an iteration: each FindNext call takes the value returned by
        /// the previous call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020002)]
        public virtual extern int FindFirst();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020003)]
        public virtual extern int FindNext([In] int _prev_group_obj);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020004)]
        public virtual extern void Explode([In] int _group_obj);
        /// <summary>
        /// Returns the three selection strings through out BSTR parameters, mirroring the arguments
        /// of GroupGiven.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020005)]
        public virtual extern void GetContents([In] int _group_obj, [MarshalAs(UnmanagedType.BStr)] out string _object_sel, [MarshalAs(UnmanagedType.BStr)] out string _fe_sel, [MarshalAs(UnmanagedType.BStr)] out string _node_sel);
    }

    /// <summary>
    /// Group registry indexed per object type; GetCount gives the range of indices that Get and
    /// Delete accept for a type.
    /// </summary>
    [ComImport, Guid("BE8410E2-E7A6-4E2A-9D09-1A87E578F74A"), ClassInterface(ClassInterfaceType.None)]
    public class RobotGroupServerClass : IRobotGroupServer, RobotGroupServer
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020000)]
        public virtual extern int GetCount([In] IRobotObjectType _obj_type);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020001)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern RobotGroup Get([In] IRobotObjectType _obj_type, [In] int _idx);
        /// <summary>
        /// Looks up a group by name within one object type and returns an int from native code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020002)]
        public virtual extern int Find([In] IRobotObjectType _obj_type, [In, MarshalAs(UnmanagedType.BStr)] string _grp_name);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020003)]
        public virtual extern void Delete([In] IRobotObjectType _obj_type, [In] int _idx);
        /// <summary>
        /// Optional arguments: _sel_list defaults to an empty string and _color to 0, and both are
        /// inserted at the call site when a caller omits them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020004)]
        public virtual extern int Create([In] IRobotObjectType _obj_type, [In, MarshalAs(UnmanagedType.BStr)] string _name, [In, MarshalAs(UnmanagedType.BStr)] string _sel_list = "", [In] int _color = 0);
    }
}
