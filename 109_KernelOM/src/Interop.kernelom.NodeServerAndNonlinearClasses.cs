/*
 * Declares managed bindings for COM classes that cover nodes, node supports, nonlinear analysis
 * settings, hinges, hinge models, links, link managers and an integer array. Each class is tied to
 * a COM class by its GUID, so creating one with new asks COM to create that object. Every method
 * is extern with no body, and the runtime forwards each call to the matching method of the COM
 * object. Arguments and results cross the boundary as the marshaling attributes say: strings as
 * BSTR, objects as interface pointers wrapped in runtime callable wrappers, and enums and numbers
 * by value. The classes hold no managed fields, so all state lives in the COM objects, and the
 * return types link them together.
 */
namespace KernelOM
{
    /// <summary>
    /// ClassInterfaceType.None stops the runtime from building a class interface, so callers reach
    /// these members through the interfaces named on the declaration. The GUID is the CLSID used
    /// when the class is created with new. ComImport tells the runtime that the implementation
    /// lives in the registered COM server and not in this assembly. The same three attributes head
    /// every class in this namespace, and each class implements two interfaces in the same way.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("A238F741-7BFC-4F00-A32F-44CF8A3FB364")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class RobotNodeServerClass : RobotNodeServer, IRobotNodeServer
    {
        
        /// <summary>
        /// A DispId must equal the dispatch id the COM server publishes for the member, because
        /// late-bound callers invoke members by this number. Changing it sends calls to a different
        /// member or makes them fail. InternalCall on an extern member means the runtime supplies
        /// the body by forwarding to the COM object. Exist passes obj_num in by value and hands
        /// back the server's int without any conversion.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int Exist([System.Runtime.InteropServices.InAttribute()] int obj_num);
        
        /// <summary>
        /// The returned interface pointer is wrapped in a runtime callable wrapper typed as
        /// IRobotDataObject. A null pointer from the server arrives as null, so a caller that
        /// dereferences the result without checking gets a NullReferenceException on the managed
        /// side.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern IRobotDataObject Get([System.Runtime.InteropServices.InAttribute()] int obj_num);
        
        /// <summary>
        /// GetMany hands the RobotSelection to the server as an interface pointer, and a null
        /// argument is sent as a null pointer. The collection comes back wrapped the same way Get's
        /// result is.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern IRobotCollection GetMany([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RobotSelection obj_sel);
        
        /// <summary>
        /// GetAll takes no filter. The wrapper around the returned collection holds a COM
        /// reference, which is released when the wrapper is collected or when it is passed to
        /// Marshal.ReleaseComObject.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern IRobotCollection GetAll();
        
        /// <summary>
        /// Delete returns nothing. When the server returns a failing HRESULT, the runtime raises it
        /// as an exception (a COMException or a mapped exception type), and that is the only
        /// failure signal this declaration can give. The same holds for every void member in this
        /// namespace.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Delete([System.Runtime.InteropServices.InAttribute()] int obj_num);
        
        /// <summary>
        /// DeleteMany takes a RobotSelection interface, as GetMany does, while Delete takes a
        /// single int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743813)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DeleteMany([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RobotSelection obj_sel);
        
        /// <summary>
        /// lab_name is marshaled as a BSTR that the runtime allocates for the call and frees
        /// afterwards. Under COM rules for in-parameters, the server does not own it after the call
        /// returns. A null string is sent as a null BSTR. lab_type is an enum and crosses as its
        /// integer value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetLabel([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RobotSelection obj_sel, [System.Runtime.InteropServices.InAttribute()] IRobotLabelType lab_type, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string lab_name);
        
        /// <summary>
        /// RemoveLabel takes the same selection and label type as SetLabel, but no name.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743815)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveLabel([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RobotSelection obj_sel, [System.Runtime.InteropServices.InAttribute()] IRobotLabelType lab_type);
        
        /// <summary>
        /// The DispIds move here from a run starting at 1610743808 to a run starting at 1610809344,
        /// and some values in the second run are skipped. Binding depends only on each id matching
        /// the server, so the ids do not need to be consecutive. Create passes num and three
        /// doubles by value, and its void return leaves only an exception as a failure signal.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809344)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Create([System.Runtime.InteropServices.InAttribute()] int num, [System.Runtime.InteropServices.InAttribute()] double _x, [System.Runtime.InteropServices.InAttribute()] double _y, [System.Runtime.InteropServices.InAttribute()] double _z);
        
        /// <summary>
        /// FindWithId sends one int and receives one int; no marshaling conversion beyond copying
        /// the values takes place.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809346)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int FindWithId([System.Runtime.InteropServices.InAttribute()] int unique_id);
        
        /// <summary>
        /// node_sel and emit both go to the server as interface pointers. The caller keeps its own
        /// wrappers, and under COM reference counting the server adds its own reference if it keeps
        /// either object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809347)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetEmitter([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RobotSelection node_sel, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RobotEmitter emit);
        
        /// <summary>
        /// RemoveEmitter takes only the node selection, with no emitter argument.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809348)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveEmitter([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RobotSelection node_sel);
        
        /// <summary>
        /// By default, a bool result in a COM call is marshaled from VARIANT_BOOL and converted to
        /// a managed bool on return.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809351)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool IsCalc([System.Runtime.InteropServices.InAttribute()] int _node_num);
        
        /// <summary>
        /// GetUserNodes and GetCalcNodes, declared next, take no arguments and return a wrapped
        /// collection, as GetAll does.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809352)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern IRobotCollection GetUserNodes();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809353)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern IRobotCollection GetCalcNodes();
        
        /// <summary>
        /// Here the selection goes in as a BSTR string, whereas GetMany takes a RobotSelection
        /// object. The result is typed IRobotNumbersArray, which is the interface
        /// RobotNumbersArrayClass implements at the end of this namespace.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809355)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern IRobotNumbersArray GetConnectedBars([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string _node_sel);
        
        /// <summary>
        /// HasCalcSupport and GetCalcSupport take the same _node_number parameter. GetCalcSupport
        /// returns RobotNodeSupportData, one of the interfaces RobotNodeSupportDataClass
        /// implements. It must be an interface, because a ComImport class can have no base class
        /// other than Object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809356)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool HasCalcSupport([System.Runtime.InteropServices.InAttribute()] int _node_number);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809357)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern RobotNodeSupportData GetCalcSupport([System.Runtime.InteropServices.InAttribute()] int _node_number);
        
        /// <summary>
        /// GetUniqueId takes and returns plain ints, with nothing marshaled beyond the values.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809358)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetUniqueId([System.Runtime.InteropServices.InAttribute()] int _node_num);
    }
    
    /// <summary>
    /// Every member of this class takes an IRobotNodeSupportFixingDirection or an
    /// IRobotAdvancedSupportType, so values are read and written one direction or type at a time
    /// through the COM object.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("71A76237-A146-4DDD-B3E8-98D3FD305F6B")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class RobotNodeSupportDataClass : RobotNodeSupportData, IRobotNodeSupportData
    {
        
        /// <summary>
        /// IsFixed returns an int and SetFixed takes an int, so this flag crosses as a 32-bit
        /// integer and is not converted to bool, unlike IsCalc. Code that round-trips it should
        /// keep the int value as it is.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743856)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int IsFixed([System.Runtime.InteropServices.InAttribute()] IRobotNodeSupportFixingDirection _direction);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743857)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetFixed([System.Runtime.InteropServices.InAttribute()] IRobotNodeSupportFixingDirection _direction, [System.Runtime.InteropServices.InAttribute()] int @fixed);
        
        /// <summary>
        /// GetOneDir and SetOneDir exchange enum values for one direction, and both enums cross as
        /// integers.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743858)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern IRobotNodeSupportOneDirectionFixingType GetOneDir([System.Runtime.InteropServices.InAttribute()] IRobotNodeSupportFixingDirection _direction);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743859)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetOneDir([System.Runtime.InteropServices.InAttribute()] IRobotNodeSupportFixingDirection _direction, [System.Runtime.InteropServices.InAttribute()] IRobotNodeSupportOneDirectionFixingType how_blocked);
        
        /// <summary>
        /// SetAdvanced sends the type with the two doubles _b and _h by value, and GetAdvanced
        /// returns the same three items.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743860)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetAdvanced([System.Runtime.InteropServices.InAttribute()] IRobotAdvancedSupportType _type, [System.Runtime.InteropServices.InAttribute()] double _b, [System.Runtime.InteropServices.InAttribute()] double _h);
        
        /// <summary>
        /// With OutAttribute, the runtime copies both doubles back after the call, so the caller
        /// does not initialize them. For example, var t = data.GetAdvanced(out double b, out double
        /// h) gives the type in t and the two values in b and h.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743861)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern IRobotAdvancedSupportType GetAdvanced([System.Runtime.InteropServices.OutAttribute()] out double _b, [System.Runtime.InteropServices.OutAttribute()] out double _h);
    }
    
    /// <summary>
    /// This class exposes two members that take and return nothing across the boundary.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("0B48123F-DDDD-477F-816B-FEF17DFC6B3B")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class RobotNonlinearAnalysisParamsClass : RobotNonlinearAnalysisParams, IRobotNonlinearAnalysisParams
    {
        
        /// <summary>
        /// Neither GetSettingsFromPreferences nor SaveSettingsInPreferences moves any value between
        /// managed code and the server. A caller learns only whether the call succeeded or threw.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743844)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetSettingsFromPreferences();
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743845)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SaveSettingsInPreferences();
    }
    
    /// <summary>
    /// Every member is keyed by an IRobotNonlinearHingeComponentType value, which crosses as its
    /// integer.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("647FE130-BF35-422B-BEC7-9E12F580B0E4")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class RobotNonlinearHingeDataClass : RobotNonlinearHingeData, IRobotNonlinearHingeData
    {
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool IsActive([System.Runtime.InteropServices.InAttribute()] IRobotNonlinearHingeComponentType _cmpnt);
        
        /// <summary>
        /// _model goes out as a BSTR that the runtime allocates and frees around the call, and a
        /// null string is sent as a null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetModel([System.Runtime.InteropServices.InAttribute()] IRobotNonlinearHingeComponentType _cmpnt, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string _model);
        
        /// <summary>
        /// The BSTR that GetModel returns is converted to a managed string, and the marshaler frees
        /// the native BSTR, so callers have nothing to release.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string GetModel([System.Runtime.InteropServices.InAttribute()] IRobotNonlinearHingeComponentType _cmpnt);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743813)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Remove([System.Runtime.InteropServices.InAttribute()] IRobotNonlinearHingeComponentType _cmpnt);
    }
    
    /// <summary>
    /// Points and axis parameters are exchanged per IRobotNonlinearLinkSemiAxisType value, each
    /// through a getter and setter pair.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("78F81160-EB55-4020-8FBC-1D4972E827E2")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class RobotNonlinearHingeModelClass : RobotNonlinearHingeModel, IRobotNonlinearHingeModel
    {
        
        /// <summary>
        /// GetPoints returns a wrapper that refers to a COM object, not to a managed snapshot.
        /// SetPoints takes the same interface type for the same semi-axis parameter.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743825)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern RobotNonlinearHingeModelPoints GetPoints([System.Runtime.InteropServices.InAttribute()] IRobotNonlinearLinkSemiAxisType _axis);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743826)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetPoints([System.Runtime.InteropServices.InAttribute()] IRobotNonlinearLinkSemiAxisType _axis, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RobotNonlinearHingeModelPoints _points);
        
        /// <summary>
        /// GetAxisParams and SetAxisParams mirror the points pair, using
        /// RobotNonlinearHingeModelAxisParams instead.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743827)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern RobotNonlinearHingeModelAxisParams GetAxisParams([System.Runtime.InteropServices.InAttribute()] IRobotNonlinearLinkSemiAxisType _axis);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743828)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetAxisParams([System.Runtime.InteropServices.InAttribute()] IRobotNonlinearLinkSemiAxisType _axis, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RobotNonlinearHingeModelAxisParams _params);
    }
    
    /// <summary>
    /// Get and Set address 2D points by an int index. The managed side checks no range, so an index
    /// the server rejects comes back as an exception.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("0253AD68-2A56-4EA3-90FA-9586AD04706A")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class RobotNonlinearHingeModelPointsClass : RobotNonlinearHingeModelPoints, IRobotNonlinearHingeModelPoints
    {
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern RobotGeoPoint2D Get([System.Runtime.InteropServices.InAttribute()] int _idx);
        
        /// <summary>
        /// _point is sent as an interface pointer, and the caller keeps its wrapper after the call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Set([System.Runtime.InteropServices.InAttribute()] int _idx, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RobotGeoPoint2D _point);
    }
    
    /// <summary>
    /// Get and Delete address hinge models by int index, while Create and Find take a name sent as
    /// a BSTR.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("C586E378-01A4-42F3-BEC2-7190E36F841A")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class RobotNonlinearHingeModelServerClass : RobotNonlinearHingeModelServer, IRobotNonlinearHingeModelServer
    {
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern RobotNonlinearHingeModel Get([System.Runtime.InteropServices.InAttribute()] int _idx);
        
        /// <summary>
        /// Create returns the new model as a wrapped interface, so the caller can work on it
        /// without a separate Get.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern RobotNonlinearHingeModel Create([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string _name);
        
        /// <summary>
        /// Find returns an int for a name, and the types match the int index that Get and Delete
        /// take.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int Find([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string _name);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Delete([System.Runtime.InteropServices.InAttribute()] int _idx);
    }
    
    /// <summary>
    /// Three members here give _bar_number a default of 0, and Set requires it.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("471A20BA-2DA2-4144-A7E0-CB413002CCCB")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class RobotNonlinearHingeServerClass : RobotNonlinearHingeServer, IRobotNonlinearHingeServer
    {
        
        /// <summary>
        /// The default of 0 is a C# optional value that the compiler writes into the caller.
        /// Calling Count() compiles to Count(0), and the server receives 0 like any other argument.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int Count([System.Runtime.InteropServices.InAttribute()] int _bar_number = 0);
        
        /// <summary>
        /// With the default, Get(3) sends _hinge_idx 3 and _bar_number 0. The result is a wrapped
        /// RobotNonlinearHingeDef interface.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern RobotNonlinearHingeDef Get([System.Runtime.InteropServices.InAttribute()] int _hinge_idx, [System.Runtime.InteropServices.InAttribute()] int _bar_number = 0);
        
        /// <summary>
        /// Set puts _bar_number first and has no default for it. _relative is a bool, so by default
        /// it is marshaled to VARIANT_BOOL in this COM call. _label goes as a BSTR, and the int
        /// result is returned as it is.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int Set([System.Runtime.InteropServices.InAttribute()] int _bar_number, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string _label, [System.Runtime.InteropServices.InAttribute()] double _offset, [System.Runtime.InteropServices.InAttribute()] bool _relative);
        
        /// <summary>
        /// Remove has the same parameter order and default as Get, so Remove(2) sends _hinge_idx 2
        /// and _bar_number 0.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Remove([System.Runtime.InteropServices.InAttribute()] int _hinge_idx, [System.Runtime.InteropServices.InAttribute()] int _bar_number = 0);
    }
    
    /// <summary>
    /// All four members give the semi-axis parameter a default of I_NLSAT_ANY, so it can be left
    /// out in each call.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("6C606584-630E-4467-BAF0-63A8AB81877B")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class RobotNonlinearLinkClass : RobotNonlinearLink, IRobotNonlinearLink
    {
        
        /// <summary>
        /// Calling GetParams() with no argument sends I_NLSAT_ANY. Passing another member of
        /// IRobotNonlinearLinkSemiAxisType addresses that value instead.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern IRobotNonlinearLinkParams GetParams([System.Runtime.InteropServices.InAttribute()] IRobotNonlinearLinkSemiAxisType _axis_type = IRobotNonlinearLinkSemiAxisType.I_NLSAT_ANY);
        
        /// <summary>
        /// _params is sent as an interface pointer, and it comes first so that the optional axis
        /// can trail.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743813)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetParams([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IRobotNonlinearLinkParams _params, [System.Runtime.InteropServices.InAttribute()] IRobotNonlinearLinkSemiAxisType _axis_type = IRobotNonlinearLinkSemiAxisType.I_NLSAT_ANY);
        
        /// <summary>
        /// SetCurveType puts the curve type first and the optional axis second, in the same order
        /// as SetParams, so both setters can omit the axis.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743815)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetCurveType([System.Runtime.InteropServices.InAttribute()] IRobotNonlinearLinkCurveType _curve_type, [System.Runtime.InteropServices.InAttribute()] IRobotNonlinearLinkSemiAxisType _axis_type = IRobotNonlinearLinkSemiAxisType.I_NLSAT_ANY);
        
        /// <summary>
        /// GetCurveType returns the enum by value, and its axis default is the same I_NLSAT_ANY.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743816)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern IRobotNonlinearLinkCurveType GetCurveType([System.Runtime.InteropServices.InAttribute()] IRobotNonlinearLinkSemiAxisType _axis_type = IRobotNonlinearLinkSemiAxisType.I_NLSAT_ANY);
    }
    
    /// <summary>
    /// Each member is keyed by an IRobotDegreeOfFreedom value.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("6CAF0B27-C472-4EEC-AA5F-2640FCCB080B")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class RobotNonlinearLinkMngrClass : RobotNonlinearLinkMngr, IRobotNonlinearLinkMngr
    {
        
        /// <summary>
        /// Set sends _model_name as a BSTR for one direction. Get returns a BSTR that the marshaler
        /// turns into a managed string and then frees.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Set([System.Runtime.InteropServices.InAttribute()] IRobotDegreeOfFreedom _direction, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string _model_name);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string Get([System.Runtime.InteropServices.InAttribute()] IRobotDegreeOfFreedom _direction);
        
        /// <summary>
        /// IsDefined returns a bool converted from the COM result, and Delete takes the same
        /// direction argument with no other input.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool IsDefined([System.Runtime.InteropServices.InAttribute()] IRobotDegreeOfFreedom _direction);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Delete([System.Runtime.InteropServices.InAttribute()] IRobotDegreeOfFreedom _direction);
    }
    
    /// <summary>
    /// Segments are addressed by int index in Get, Set and Remove. New takes no index and returns a
    /// segment interface.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("69FEB049-B1E2-482E-BFDB-30E40142F85C")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class RobotNonlinearLinkParamsCustomClass : RobotNonlinearLinkParamsCustom, IRobotNonlinearLinkParamsCustom
    {
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809345)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern RobotNonlinearLinkParamsCustomSegment Get([System.Runtime.InteropServices.InAttribute()] int _idx);
        
        /// <summary>
        /// New returns a wrapped RobotNonlinearLinkParamsCustomSegment, and Set accepts the same
        /// interface type.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809346)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern RobotNonlinearLinkParamsCustomSegment New();
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809347)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Set([System.Runtime.InteropServices.InAttribute()] int _idx, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RobotNonlinearLinkParamsCustomSegment _seg);
        
        /// <summary>
        /// Remove takes only the index; the managed side does no range check.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809348)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Remove([System.Runtime.InteropServices.InAttribute()] int _idx);
    }
    
    /// <summary>
    /// This class has the same shape as RobotNonlinearHingeModelServerClass, but it returns
    /// RobotNonlinearLink and names its removal member Remove.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("0C45869A-9867-4B36-9ACC-83A3224CC08C")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class RobotNonlinearLinkServerClass : RobotNonlinearLinkServer, IRobotNonlinearLinkServer
    {
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern RobotNonlinearLink Get([System.Runtime.InteropServices.InAttribute()] int _idx);
        
        /// <summary>
        /// Create sends _name as a BSTR and returns the link as a wrapped interface.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern RobotNonlinearLink Create([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string _name);
        
        /// <summary>
        /// Find returns an int for a name, and the types match the int _idx that Get and Remove
        /// take.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int Find([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string _name);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Remove([System.Runtime.InteropServices.InAttribute()] int _idx);
    }
    
    /// <summary>
    /// This is an int array held by the COM object. Size and indexes are plain ints passed by
    /// value, and there is no managed storage or range check.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("BCC77623-90EC-47B4-9E8A-2B4B83A93077")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class RobotNumbersArrayClass : RobotNumbersArray, IRobotNumbersArray
    {
        
        /// <summary>
        /// SetSize passes one int, named Count, by value. Its effect on existing values is decided
        /// by the server.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetSize([System.Runtime.InteropServices.InAttribute()] int Count);
        
        /// <summary>
        /// Get passes idx and returns the stored int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int Get([System.Runtime.InteropServices.InAttribute()] int idx);
        
        /// <summary>
        /// Set passes idx and val by value and returns nothing. A failing HRESULT, such as for an
        /// index the server rejects, surfaces as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Set([System.Runtime.InteropServices.InAttribute()] int idx, [System.Runtime.InteropServices.InAttribute()] int val);
    }
}
