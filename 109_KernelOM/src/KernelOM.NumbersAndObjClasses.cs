namespace KernelOM
{
    /// <summary>
    /// The Guid is the CLSID activated when this ComImport class is created with new, so it must
    /// match the registered COM class exactly. The FCanCreate flag is type-library metadata
    /// recording that the class is creatable. ClassInterfaceType.None means no class interface is
    /// generated, so callers work through the interfaces listed after the class name.
    /// </summary>
    [global::System.Runtime.InteropServices.GuidAttribute("6582A254-2EF6-44B3-9198-A181404D8BFF")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)))]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public class RobotNumbersArrayInProcClass : IRobotNumbersArray, RobotNumbersArrayInProc, IRobotSerializable 
    {
        /// <summary>
        /// Each extern InternalCall member has no managed body; the runtime supplies one that
        /// forwards the call to the COM object, and a failing HRESULT surfaces as an exception
        /// rather than a return value. The DispId is the identifier late-bound IDispatch callers
        /// use, so it must equal the id the COM interface reports.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetSize([global::System.Runtime.InteropServices.InAttribute()] int Count);
        
        /// <summary>
        /// Returns an int for the given index; which indexes are valid, and what an out-of-range
        /// index does, is decided by the COM object, with any error HRESULT thrown as an exception.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int Get([global::System.Runtime.InteropServices.InAttribute()] int idx);
        
        /// <summary>
        /// Both the index and the value go over as by-value ints; InAttribute only marks the
        /// direction, and since ints are blittable nothing is copied back.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Set([global::System.Runtime.InteropServices.InAttribute()] int idx, [global::System.Runtime.InteropServices.InAttribute()] int val);
        
        /// <summary>
        /// Unlike the members above, this one has no DispId attribute. The stream argument is
        /// marshaled as a raw IUnknown pointer, so a managed object passed in is exposed through a
        /// COM callable wrapper that the COM side can query for the stream interface it expects.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool Write([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object _dest_stream);
        
        /// <summary>
        /// Uses the same marshaling as Write: the source stream goes out as IUnknown, and the bool
        /// result comes back from the COM call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool Read([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object _source_stream);
    }
    
    /// <summary>
    /// This class has no TypeLibType flag and declares a single forwarded member, Get. Its DispId
    /// equals SetSize's above, which is harmless because DispIds are resolved per interface, so
    /// equal numbers in different classes do not clash.
    /// </summary>
    [global::System.Runtime.InteropServices.GuidAttribute("02237D79-F999-4DDB-996B-6A8B0FB5D2CC")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public class RobotNumbersCollectionClass : IRobotNumbersCollection, RobotNumbersCollection 
    {
        /// <summary>
        /// Takes an index and returns an int, with the same by-value marshaling as the array
        /// class's Get.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int Get([global::System.Runtime.InteropServices.InAttribute()] int idx);
    }
    
    /// <summary>
    /// Marked FCanCreate like the array class, this class pairs a dictionary interface whose
    /// members use int keys and int values with the same IRobotSerializable stream pair.
    /// </summary>
    [global::System.Runtime.InteropServices.GuidAttribute("36D4EE44-7836-4013-94E6-6ED533C174A3")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)))]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public class RobotNumbersDictionaryClass : IRobotNumbersDictionary, RobotNumbersDictionary, IRobotSerializable 
    {
        /// <summary>
        /// Sends the key and the value as two by-value ints; whether an existing key is overwritten
        /// or kept twice is decided by the COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Set([global::System.Runtime.InteropServices.InAttribute()] int _key, [global::System.Runtime.InteropServices.InAttribute()] int _value);
        
        /// <summary>
        /// Looks up by key, whereas Get below works by position; the returned int is the COM
        /// method's result value.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int Find([global::System.Runtime.InteropServices.InAttribute()] int _key);
        
        /// <summary>
        /// Takes only the key and returns nothing, so the caller learns of any failure only as an
        /// exception thrown from a failing HRESULT.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Delete([global::System.Runtime.InteropServices.InAttribute()] int _key);
        
        /// <summary>
        /// Positional access: each call fills both out parameters, so stepping _idx through
        /// positions yields key/value pairs. The out ints are copied back from the COM call's
        /// output pointers.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743812)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Get([global::System.Runtime.InteropServices.InAttribute()] int _idx, out int _key, out int _value);
        
        /// <summary>
        /// Combines a key lookup with retrieval: the value arrives through the out parameter, and a
        /// separate int comes back as the return value, so callers need to read both.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743813)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int FindGet([global::System.Runtime.InteropServices.InAttribute()] int _key, out int _value);
        
        /// <summary>
        /// Uses the same stream marshaling as the array class's Write: the destination goes out as
        /// IUnknown, and no DispId is declared.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool Write([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object _dest_stream);
        
        /// <summary>
        /// Counterpart to Write, taking a source stream as IUnknown and returning the bool result
        /// of the COM call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool Read([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object _source_stream);
    }
    
    /// <summary>
    /// This class has no TypeLibType flag. Its declared members begin at DispId 1610743812 and
    /// cover label operations keyed by IRobotLabelType and local-axis operations.
    /// </summary>
    [global::System.Runtime.InteropServices.GuidAttribute("D601FEAE-0374-48F6-8E8D-1D94067460D7")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public class RobotObjAttributesClass : IRobotObjAttributes, RobotObjAttributes 
    {
        /// <summary>
        /// Takes a label type and a name marshaled as a BSTR; the marshaler allocates the BSTR for
        /// the call and frees it afterwards.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743812)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetLabel([global::System.Runtime.InteropServices.InAttribute()] IRobotLabelType lab_type, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string lab_name);
        
        /// <summary>
        /// Returns an int rather than a bool, so callers must compare the value as the COM object
        /// defines it instead of treating it as a managed boolean.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743813)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int HasLabel([global::System.Runtime.InteropServices.InAttribute()] IRobotLabelType lab_type);
        
        /// <summary>
        /// The BSTR result is copied into a managed string and then freed by the marshaler, so the
        /// caller holds only the managed copy.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743814)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetLabelName([global::System.Runtime.InteropServices.InAttribute()] IRobotLabelType lab_type);
        
        /// <summary>
        /// Takes only the label type; like the other void members, it reports failure only by
        /// exception.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743815)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveLabel([global::System.Runtime.InteropServices.InAttribute()] IRobotLabelType lab_type);
        
        /// <summary>
        /// Returns an IRobotCollection interface pointer. The IRobotCollection wrappers in this
        /// file return items from Get as IDispatch objects, which must be cast to the interface the
        /// caller needs.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743816)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IRobotCollection GetLabels();
        
        /// <summary>
        /// Takes a definition-type value plus three doubles passed by value; GetDirX below reads
        /// the components back through out doubles in the same x, y, z order.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743817)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetDirX([global::System.Runtime.InteropServices.InAttribute()] IRobotObjLocalXDirDefinitionType def_type, [global::System.Runtime.InteropServices.InAttribute()] double _x, [global::System.Runtime.InteropServices.InAttribute()] double _y, [global::System.Runtime.InteropServices.InAttribute()] double _z);
        
        /// <summary>
        /// Returns the three components through out doubles and the definition type as the return
        /// value; on a failing HRESULT an exception is thrown before the caller sees any of them.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743818)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern IRobotObjLocalXDirDefinitionType GetDirX(out double _x, out double _y, out double _z);
        
        /// <summary>
        /// Returns void and has no out parameters, so the only channel back to the caller is the
        /// three RobotGeoPoint3D objects passed in as interface pointers. Callers must create them
        /// beforehand; a null argument reaches the COM side as a null pointer.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743819)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetLCS([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RobotGeoPoint3D _x, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RobotGeoPoint3D _y, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RobotGeoPoint3D _z);
        
        /// <summary>
        /// Follows the same pattern as GetLCS with a single point: the caller supplies the
        /// RobotGeoPoint3D, and that object is the only channel for a result.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743820)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetLCSDisplayPosition([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RobotGeoPoint3D _pt);
    }
    
    /// <summary>
    /// The edge class numbers its label members in a different DispId order from
    /// RobotObjAttributesClass, with HasLabel first here. This is harmless because each DispId is
    /// resolved within its own interface.
    /// </summary>
    [global::System.Runtime.InteropServices.GuidAttribute("7519BD33-086A-4186-BB9C-8E09A4B29891")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public class RobotObjEdgeClass : IRobotObjEdge, RobotObjEdge 
    {
        /// <summary>
        /// Has the same shape as the attributes class's HasLabel: an int result for a given label
        /// type.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int HasLabel([global::System.Runtime.InteropServices.InAttribute()] IRobotLabelType lab_type);
        
        /// <summary>
        /// Sends the label name as a BSTR, which the marshaler allocates and frees around the call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetLabel([global::System.Runtime.InteropServices.InAttribute()] IRobotLabelType lab_type, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string lab_name);
        
        /// <summary>
        /// Unlike GetLabelName, returns an IRobotLabel interface pointer wrapped in a runtime
        /// callable wrapper. The wrapper holds a reference on the COM object until it is released
        /// or collected.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IRobotLabel GetLabel([global::System.Runtime.InteropServices.InAttribute()] IRobotLabelType lab_type);
        
        /// <summary>
        /// Returns the label's name as a BSTR copied into a managed string.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743812)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetLabelName([global::System.Runtime.InteropServices.InAttribute()] IRobotLabelType lab_type);
        
        /// <summary>
        /// Takes only the label type and returns no result.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743813)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveLabel([global::System.Runtime.InteropServices.InAttribute()] IRobotLabelType lab_type);
        
        /// <summary>
        /// Returns the edge's labels as an IRobotCollection interface pointer, as in the attributes
        /// class.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743814)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IRobotCollection GetLabels();
        
        /// <summary>
        /// _only_gen_nodes defaults to false, and C# default arguments are compiled into each
        /// caller, so changing the default affects only callers rebuilt afterwards. Divide and
        /// DivideByPlane spell their flag _only_gen_node, so named-argument calls must use each
        /// method's own spelling.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743815)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DivideN([global::System.Runtime.InteropServices.InAttribute()] int _n, [global::System.Runtime.InteropServices.InAttribute()] bool _only_gen_nodes = false);
        
        /// <summary>
        /// Both bool flags default to false, and those defaults are compiled in at the call site. A
        /// named-argument call must spell the last flag _only_gen_node, not _only_gen_nodes as in
        /// DivideN.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743816)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Divide([global::System.Runtime.InteropServices.InAttribute()] double _x, [global::System.Runtime.InteropServices.InAttribute()] bool _relative = false, [global::System.Runtime.InteropServices.InAttribute()] bool _only_gen_node = false);
        
        /// <summary>
        /// Passes _axis as an IRobotGeoCoordinateAxis value together with the double _val;
        /// _only_gen_node again defaults to false at the caller.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743817)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DivideByPlane([global::System.Runtime.InteropServices.InAttribute()] double _val, [global::System.Runtime.InteropServices.InAttribute()] IRobotGeoCoordinateAxis _axis, [global::System.Runtime.InteropServices.InAttribute()] bool _only_gen_node = false);
    }
    
    /// <summary>
    /// This collection wrapper implements IRobotCollection, and its single declared member is Get
    /// at DispId 2.
    /// </summary>
    [global::System.Runtime.InteropServices.GuidAttribute("FB6B80DA-D62E-4377-B114-ECA97FE78907")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public class RobotObjEdgeCollectionClass : IRobotCollection, RobotObjEdgeCollection 
    {
        /// <summary>
        /// The item comes back as an IDispatch pointer typed as object. Casting it to an interface
        /// performs QueryInterface and throws InvalidCastException if the COM object does not
        /// support that interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object Get([global::System.Runtime.InteropServices.InAttribute()] int idx);
    }
    
    /// <summary>
    /// The selection class identifies edges by a pair of numbers and converts to and from text.
    /// </summary>
    [global::System.Runtime.InteropServices.GuidAttribute("42AD628F-9622-4EFC-97A0-C9FD3C62044C")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public class RobotObjEdgeSelectionClass : IRobotObjEdgeSelection, RobotObjEdgeSelection 
    {
        /// <summary>
        /// Returns two ints through out parameters for position _idx, _obj_num and _edge_idx, so
        /// each entry names an edge by that pair rather than by a single number.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Get([global::System.Runtime.InteropServices.InAttribute()] int _idx, out int _obj_num, out int _edge_idx);
        
        /// <summary>
        /// Returns a BSTR copied into a managed string; FromText below takes its string in the same
        /// BSTR form.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string ToText();
        
        /// <summary>
        /// Sends the selection text as a BSTR. How the text is parsed, and what an unparseable
        /// string does, is decided by the COM object, with a failing HRESULT thrown as an
        /// exception.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void FromText([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string _sel_text);
    }
    
    /// <summary>
    /// FHidden only marks the class as hidden in type-library browsers; it is metadata and does not
    /// change how managed code creates or calls the class.
    /// </summary>
    [global::System.Runtime.InteropServices.GuidAttribute("EBD9CFEE-7C58-4DC0-AA09-DBD98C65DB06")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)))]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public class RobotObjLabelColClass : IRobotCollection, RobotObjLabelCol 
    {
        /// <summary>
        /// Has the same IDispatch-returning Get as the other IRobotCollection wrappers, so callers
        /// cast the result to the interface they expect.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object Get([global::System.Runtime.InteropServices.InAttribute()] int idx);
    }
    
    /// <summary>
    /// The mesh class links to the numbers containers, because its base points are passed and
    /// returned as IRobotNumbersArray.
    /// </summary>
    [global::System.Runtime.InteropServices.GuidAttribute("EDDBCE9B-1BCE-4D0D-803E-FDC28EB297BC")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public class RobotObjMeshClass : IRobotObjMesh, RobotObjMesh 
    {
        /// <summary>
        /// Takes no arguments and returns nothing, so its whole effect is inside the COM object,
        /// and errors arrive as exceptions.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Generate();
        
        /// <summary>
        /// Also takes no arguments. Because the wrapper keeps no state, it imposes no call order
        /// between Remove and Generate; any such rule lives in the COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743812)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Remove();
        
        /// <summary>
        /// Returns three out values: two doubles and a BSTR copied into a managed string. The two
        /// trailing inputs are optional, with _in_precision defaulting to 0.5 and compiled into
        /// callers, so a named-argument call can pass _in_objs while keeping the default precision.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743814)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetQuality(out double _out_q1, out double _out_q2, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string _out_fes, [global::System.Runtime.InteropServices.InAttribute()] double _in_precision = 0.5, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string _in_objs = "");
        
        /// <summary>
        /// _model_points is marshaled as an IRobotNumbersArray interface pointer.
        /// RobotNumbersArrayInProcClass implements that interface, so an instance of it can be
        /// created with new and passed here.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743815)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetBasePoints([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IRobotNumbersArray _model_points);
        
        /// <summary>
        /// Returns an IRobotNumbersArray interface pointer whose entries can be read through that
        /// interface's Get.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743816)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IRobotNumbersArray GetBasePoints();
    }
    
    /// <summary>
    /// The extrusion, lathe and pyramid classes share the same Clear/Add pair at DispIds 1610743814
    /// and 1610743815.
    /// </summary>
    [global::System.Runtime.InteropServices.GuidAttribute("63AF31A0-4113-4858-B7F4-3CF787191BCB")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public class RobotObjModifExtrusionClass : IRobotObjModifExtrusion, RobotObjModifExtrusion 
    {
        /// <summary>
        /// Takes no arguments and forwards directly to the COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743814)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
        
        /// <summary>
        /// Takes an IRobotObjOperation marshaled as a COM interface pointer; passing null sends a
        /// null pointer.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743815)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Add([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IRobotObjOperation operation);
    }
    
    /// <summary>
    /// The lathe class declares the same Clear/Add pair as the extrusion class.
    /// </summary>
    [global::System.Runtime.InteropServices.GuidAttribute("B0E2096D-3AB6-4D1E-BC7E-FE8AD8470A6E")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public class RobotObjModifLatheClass : IRobotObjModifLathe, RobotObjModifLathe 
    {
        /// <summary>
        /// Same argument-free Clear as the extrusion class.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743814)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
        
        /// <summary>
        /// Same Add signature as the extrusion class: one IRobotObjOperation interface pointer.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743815)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Add([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IRobotObjOperation operation);
    }
    
    /// <summary>
    /// Besides Clear and Add, the pyramid class declares a point pair, AddPoint and ClearPoints, at
    /// DispIds starting from 1610809346.
    /// </summary>
    [global::System.Runtime.InteropServices.GuidAttribute("400B78F7-61DC-4134-838C-90DFBC23F1B6")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public class RobotObjModifPyramidClass : IRobotObjModifPyramid, RobotObjModifPyramid 
    {
        /// <summary>
        /// Same argument-free Clear as the other modification classes.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743814)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
        
        /// <summary>
        /// Same Add signature as the other modification classes.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743815)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Add([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IRobotObjOperation operation);
        
        /// <summary>
        /// Takes two RobotGeoPoint3D interface pointers, Point and _factor, both as inputs, so
        /// callers must create both objects before the call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809346)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddPoint([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RobotGeoPoint3D Point, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RobotGeoPoint3D _factor);
        
        /// <summary>
        /// Has its own DispId, separate from Clear's, so the two are distinct operations on the COM
        /// object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809347)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ClearPoints();
    }
    
    /// <summary>
    /// Implements IRobotCollection for modifications, like the edge and label collection wrappers.
    /// </summary>
    [global::System.Runtime.InteropServices.GuidAttribute("0978F65A-9D8E-41D9-85C9-4C98BC9A4853")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public class RobotObjModificationCollectionClass : IRobotCollection, RobotObjModificationCollection 
    {
        /// <summary>
        /// IDispatch-returning Get at DispId 2; casting the result triggers QueryInterface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object Get([global::System.Runtime.InteropServices.InAttribute()] int idx);
    }
    
    /// <summary>
    /// This object class declares label members at DispIds 1610743809 to 1610743814 and further
    /// members from 1610809346 for parts, Initialize and Update, area and volume, finite-element
    /// data and hosted objects.
    /// </summary>
    [global::System.Runtime.InteropServices.GuidAttribute("DC31CE33-5F8A-4927-AFDF-4F04500F22BD")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public class RobotObjObjectClass : IRobotObjObject, RobotObjObject 
    {
        /// <summary>
        /// Takes a label type and a name sent as a BSTR that the marshaler frees after the call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetLabel([global::System.Runtime.InteropServices.InAttribute()] IRobotLabelType lab_type, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string lab_name);
        
        /// <summary>
        /// Returns an int for the label type, as in the other label-bearing classes.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int HasLabel([global::System.Runtime.InteropServices.InAttribute()] IRobotLabelType lab_type);
        
        /// <summary>
        /// Takes only the label type and returns no result.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveLabel([global::System.Runtime.InteropServices.InAttribute()] IRobotLabelType lab_type);
        
        /// <summary>
        /// Returns the name as a BSTR copied into a managed string.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743812)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetLabelName([global::System.Runtime.InteropServices.InAttribute()] IRobotLabelType lab_type);
        
        /// <summary>
        /// Returns an IRobotLabel interface pointer wrapped in a runtime callable wrapper.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743813)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IRobotLabel GetLabel([global::System.Runtime.InteropServices.InAttribute()] IRobotLabelType lab_type);
        
        /// <summary>
        /// Returns the object's labels as an IRobotCollection interface pointer.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743814)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IRobotCollection GetLabels();
        
        /// <summary>
        /// GetPartType and GetPart take the same part number, so a caller can check a part's type
        /// before fetching the part object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809346)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern IRobotObjPartType GetPartType([global::System.Runtime.InteropServices.InAttribute()] int part_num);
        
        /// <summary>
        /// Returns an IRobotObjPart interface pointer. The parameter is named _part_num here but
        /// part_num in GetPartType, which matters only for named-argument calls.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809347)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IRobotObjPart GetPart([global::System.Runtime.InteropServices.InAttribute()] int _part_num);
        
        /// <summary>
        /// Takes no arguments. Because the wrapper keeps no state, any required order between
        /// Initialize and Update is kept by the COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809348)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Initialize();
        
        /// <summary>
        /// Like Initialize, returns nothing, and failures surface as exceptions.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809349)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Update();
        
        /// <summary>
        /// Returns a double computed on the COM side; no units are declared here.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809358)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double CalcArea();
        
        /// <summary>
        /// Returns a double in the same way as CalcArea.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809359)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double CalcVol();
        
        /// <summary>
        /// Uses the fill-in pattern: with a void return and no out parameters, the
        /// RobotFiniteElementDataSet the caller passes is the only channel for results.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809363)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetFiniteElemsData([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RobotFiniteElementDataSet _ret_data);
        
        /// <summary>
        /// Returns a RobotSelection interface pointer; SetHostedObjects below takes the same type,
        /// so a selection obtained here can be passed back to it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809368)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern RobotSelection GetHostedObjects();
        
        /// <summary>
        /// Takes a RobotSelection interface pointer as input; passing null sends a null pointer.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809369)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetHostedObjects([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RobotSelection _obj_sel);
    }
    
    /// <summary>
    /// Implements IRobotCollection for objects, with the same Get as the other collection wrappers.
    /// </summary>
    [global::System.Runtime.InteropServices.GuidAttribute("22BB94E8-6383-4185-B834-6798708AD7B0")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public class RobotObjObjectCollectionClass : IRobotCollection, RobotObjObjectCollection 
    {
        /// <summary>
        /// Returns items as IDispatch objects. Casting one to the object interface queries the COM
        /// object and throws InvalidCastException if that interface is unsupported.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object Get([global::System.Runtime.InteropServices.InAttribute()] int idx);
    }
}
