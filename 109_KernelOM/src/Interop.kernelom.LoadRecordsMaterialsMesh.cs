/*
 * Declares .NET views of COM interfaces and enums for load records, mass summaries, materials and
 * meshing, so managed code can call a native object model through runtime callable wrappers. Each
 * interface's GuidAttribute is the interface id the runtime asks for when a COM object is cast to
 * that type, and every method is an InternalCall stub whose work happens on the native side. A
 * typical path starts at IRobotLoadRecordMngr, which hands back records typed as IRobotLoadRecord;
 * casting such a record to one of the specific record interfaces exposes its point, vector and
 * geometric-limit members. None of the methods set PreserveSig, so a failing HRESULT surfaces as
 * an exception, not as a return value. Enum values cross the boundary as plain integers, so only
 * their numbers matter, not their declaration order.
 */
namespace KernelOM
{
    using KernelOM;
    
    
    /// <summary>
    /// Dual, dispatchable record interface derived from IRobotLoadRecord2. FDual with FDispatchable
    /// lets the object be reached by direct calls or through IDispatch using each member's DispId.
    /// The combined flags are cast to Int16 because the TypeLibTypeAttribute constructor used here
    /// takes a short.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("BB671A6C-3758-4260-99B5-2F8B725AC144")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute((System.Int16)((System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)))]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IRobotLoadRecordBarTrapezoidal : IRobotLoadRecord2
    {
        /// <summary>
        /// Reads one numeric parameter picked by val_id. The id is an Int16, so an int-based enum
        /// member must be cast with (short) before it is passed. GetValue uses this same DispId on
        /// every record interface in this file, so late-bound callers reach it the same way on any
        /// record kind.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
        double GetValue([System.Runtime.InteropServices.InAttribute()] System.Int16 val_id);
        
        /// <summary>
        /// Writes the parameter picked by val_id. InAttribute marks both arguments as input only,
        /// so nothing is copied back to the caller. SetValue likewise shares one DispId across
        /// every record interface here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743815)]
        void SetValue([System.Runtime.InteropServices.InAttribute()] System.Int16 val_id, [System.Runtime.InteropServices.InAttribute()] double val);
        
        /// <summary>
        /// layer_def is marshaled as a COM interface pointer. The bool result uses COM's default
        /// bool marshaling for interface methods, which is VARIANT_BOOL, so any native true value
        /// arrives as true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809345)]
        bool SetGeoLimits([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RobotGeoLayer layer_def);
        
        /// <summary>
        /// Returns the layer as an interface pointer, which the runtime wraps in a runtime callable
        /// wrapper typed as RobotGeoLayer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809346)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RobotGeoLayer GetGeoLimits();
        
        /// <summary>
        /// Takes an index plus four doubles, all by value. GetPoint below has the same shape with
        /// out parameters, so values written here are read back through that signature.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610874882)]
        void SetPoint([System.Runtime.InteropServices.InAttribute()] int _pt_idx, [System.Runtime.InteropServices.InAttribute()] double _px, [System.Runtime.InteropServices.InAttribute()] double _py, [System.Runtime.InteropServices.InAttribute()] double _pz, [System.Runtime.InteropServices.InAttribute()] double _x);
        
        /// <summary>
        /// Results come back only through the out parameters, so the caller supplies variables, as
        /// in GetPoint(i, out var px, out var py, out var pz, out var x). Unlike GetPoint on the
        /// in-3-points records, this method returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610874883)]
        void GetPoint([System.Runtime.InteropServices.InAttribute()] int _pt_idx, out double _px, out double _py, out double _pz, out double _x);
    }
    
    /// <summary>
    /// Shares the value and geo-limit members of the trapezoidal bar record, with the same DispIds,
    /// but has no point accessors. It also derives from IRobotLoadRecord2, not from
    /// IRobotLoadRecord.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("3D70A1C0-9230-4253-814C-91A41F8E8A4C")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute((System.Int16)((System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)))]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IRobotLoadRecordDead : IRobotLoadRecord2
    {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
        double GetValue([System.Runtime.InteropServices.InAttribute()] System.Int16 val_id);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743815)]
        void SetValue([System.Runtime.InteropServices.InAttribute()] System.Int16 val_id, [System.Runtime.InteropServices.InAttribute()] double val);
        
        /// <summary>
        /// This pair uses the same DispIds as the trapezoidal bar record's pair, so a late-bound
        /// call by id works on either record kind. The IRobotLoadRecord-based interfaces use other
        /// ids for their geo-limit members.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809345)]
        bool SetGeoLimits([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RobotGeoLayer layer_def);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809346)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RobotGeoLayer GetGeoLimits();
    }
    
    /// <summary>
    /// Point-based record deriving from IRobotLoadRecord. Its geo-limit DispIds differ from the
    /// IRobotLoadRecord2-based records, so late-bound code must look the ids up per interface
    /// instead of reusing them.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("A783F07A-640D-45A3-B640-997CAE4E745E")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute((System.Int16)((System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)))]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IRobotLoadRecordIn3Points : IRobotLoadRecord
    {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
        double GetValue([System.Runtime.InteropServices.InAttribute()] System.Int16 val_id);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743815)]
        void SetValue([System.Runtime.InteropServices.InAttribute()] System.Int16 val_id, [System.Runtime.InteropServices.InAttribute()] double val);
        
        /// <summary>
        /// which_point selects the point to write. The coordinates travel by value and are not
        /// returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809344)]
        void SetPoint([System.Runtime.InteropServices.InAttribute()] int which_point, [System.Runtime.InteropServices.InAttribute()] double _x, [System.Runtime.InteropServices.InAttribute()] double _y, [System.Runtime.InteropServices.InAttribute()] double _z);
        
        /// <summary>
        /// Returns an int in addition to the three out coordinates, unlike GetPoint on the linear
        /// records, which returns void. Callers that ignore the int still get the coordinates
        /// through the out parameters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809345)]
        int GetPoint([System.Runtime.InteropServices.InAttribute()] int which_point, out double _x, out double _y, out double _z);
        
        /// <summary>
        /// Geo-limit DispIds here match the thermal in-3-points record, not the bar records, so a
        /// late-bound id table built for one family does not fit the other.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809347)]
        bool SetGeoLimits([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RobotGeoLayer layer_def);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809348)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RobotGeoLayer GetGeoLimits();
    }
    
    /// <summary>
    /// Record combining a direction vector, indexed points and separately indexed contour points.
    /// The two point families have their own setter and getter pairs and DispIds, so a contour
    /// point is read back with GetContourPoint, not GetPoint.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("0326199F-B91D-4727-AAFF-0A4C61CB0BDD")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute((System.Int16)((System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)))]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IRobotLoadRecordInContour : IRobotLoadRecord
    {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
        double GetValue([System.Runtime.InteropServices.InAttribute()] System.Int16 val_id);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743815)]
        void SetValue([System.Runtime.InteropServices.InAttribute()] System.Int16 val_id, [System.Runtime.InteropServices.InAttribute()] double val);
        
        /// <summary>
        /// The vector's three components are set together in one call. GetVector returns them
        /// through out parameters in the same x, y, z order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809344)]
        void SetVector([System.Runtime.InteropServices.InAttribute()] double vx, [System.Runtime.InteropServices.InAttribute()] double vy, [System.Runtime.InteropServices.InAttribute()] double vz);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809345)]
        void GetVector(out double vx, out double vy, out double vz);
        
        /// <summary>
        /// Writes an entry in the plain point family. which_point indexes only this family, not the
        /// contour points.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809346)]
        void SetPoint([System.Runtime.InteropServices.InAttribute()] int which_point, [System.Runtime.InteropServices.InAttribute()] double _x, [System.Runtime.InteropServices.InAttribute()] double _y, [System.Runtime.InteropServices.InAttribute()] double _z);
        
        /// <summary>
        /// Like the in-3-points getter, this returns an int as well as the out coordinates, while
        /// GetContourPoint below returns void.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809347)]
        int GetPoint([System.Runtime.InteropServices.InAttribute()] int which_point, out double _x, out double _y, out double _z);
        
        /// <summary>
        /// Writes an entry in the contour family. Its index is independent of the which_point used
        /// by SetPoint.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809348)]
        void SetContourPoint([System.Runtime.InteropServices.InAttribute()] int which_point, [System.Runtime.InteropServices.InAttribute()] double _x, [System.Runtime.InteropServices.InAttribute()] double _y, [System.Runtime.InteropServices.InAttribute()] double _z);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809349)]
        void GetContourPoint([System.Runtime.InteropServices.InAttribute()] int which_point, out double _x, out double _y, out double _z);
        
        /// <summary>
        /// These geo-limit DispIds are specific to this interface and match no other record here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809351)]
        bool SetGeoLimits([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RobotGeoLayer layer_def);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809352)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RobotGeoLayer GetGeoLimits();
    }
    
    /// <summary>
    /// Point-based record with value and point members only, no geo limits. Its members and DispIds
    /// match IRobotLoadRecordLinear3D exactly, so which interface a COM object answers to is
    /// settled by QueryInterface on the GUID, not by the member list.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("0E8B74F8-A2DC-46A6-AFB9-CCFFB6271172")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute((System.Int16)((System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)))]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IRobotLoadRecordLinear : IRobotLoadRecord
    {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
        double GetValue([System.Runtime.InteropServices.InAttribute()] System.Int16 val_id);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743815)]
        void SetValue([System.Runtime.InteropServices.InAttribute()] System.Int16 val_id, [System.Runtime.InteropServices.InAttribute()] double val);
        
        /// <summary>
        /// Coordinates are passed by value; GetPoint returns the same three values through out
        /// parameters for the same which_point.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809344)]
        void SetPoint([System.Runtime.InteropServices.InAttribute()] int which_point, [System.Runtime.InteropServices.InAttribute()] double _x, [System.Runtime.InteropServices.InAttribute()] double _y, [System.Runtime.InteropServices.InAttribute()] double _z);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809345)]
        void GetPoint([System.Runtime.InteropServices.InAttribute()] int which_point, out double _x, out double _y, out double _z);
    }
    
    /// <summary>
    /// Identical member list and DispIds to IRobotLoadRecordLinear; only the GUID differs. A cast
    /// to the wrong one of the two throws InvalidCastException, even though the signatures agree.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("CA753B10-AAB5-4F0D-988C-E390D8EAF8F7")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute((System.Int16)((System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)))]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IRobotLoadRecordLinear3D : IRobotLoadRecord
    {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
        double GetValue([System.Runtime.InteropServices.InAttribute()] System.Int16 val_id);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743815)]
        void SetValue([System.Runtime.InteropServices.InAttribute()] System.Int16 val_id, [System.Runtime.InteropServices.InAttribute()] double val);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809344)]
        void SetPoint([System.Runtime.InteropServices.InAttribute()] int which_point, [System.Runtime.InteropServices.InAttribute()] double _x, [System.Runtime.InteropServices.InAttribute()] double _y, [System.Runtime.InteropServices.InAttribute()] double _z);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809345)]
        void GetPoint([System.Runtime.InteropServices.InAttribute()] int which_point, out double _x, out double _y, out double _z);
    }
    
    /// <summary>
    /// Entry point for load records. It does not derive from any record interface, and its members
    /// create, fetch and delete records by type or index.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("18A2520A-E608-45DC-8764-E7CEE08FC6BB")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute((System.Int16)((System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)))]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IRobotLoadRecordMngr
    {
        /// <summary>
        /// Takes the record kind as IRobotLoadRecordType and returns an int, while Create takes the
        /// same kind and returns the record object itself.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        int New([System.Runtime.InteropServices.InAttribute()] IRobotLoadRecordType record_type);
        
        /// <summary>
        /// Returns the base IRobotLoadRecord. To use SetPoint, SetVector or geo limits, cast the
        /// result to a specific record interface; the cast calls QueryInterface and throws
        /// InvalidCastException when the object does not implement it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IRobotLoadRecord Get([System.Runtime.InteropServices.InAttribute()] int record_index);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        void Delete([System.Runtime.InteropServices.InAttribute()] int record_index);
        
        /// <summary>
        /// Returns the new record as an interface pointer, so its members can be used at once after
        /// a cast to the matching record interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IRobotLoadRecord Create([System.Runtime.InteropServices.InAttribute()] IRobotLoadRecordType _load_type);
    }
    
    /// <summary>
    /// Same member layout and DispIds as IRobotLoadRecordIn3Points, including the int-returning
    /// GetPoint, but under its own GUID.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("D4878212-E5D8-436C-BCA7-718113675FDD")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute((System.Int16)((System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)))]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IRobotLoadRecordThermalIn3Points : IRobotLoadRecord
    {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
        double GetValue([System.Runtime.InteropServices.InAttribute()] System.Int16 val_id);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743815)]
        void SetValue([System.Runtime.InteropServices.InAttribute()] System.Int16 val_id, [System.Runtime.InteropServices.InAttribute()] double val);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809344)]
        void SetPoint([System.Runtime.InteropServices.InAttribute()] int which_point, [System.Runtime.InteropServices.InAttribute()] double _x, [System.Runtime.InteropServices.InAttribute()] double _y, [System.Runtime.InteropServices.InAttribute()] double _z);
        
        /// <summary>
        /// Returns an int as well as the out coordinates, as on the non-thermal in-3-points record.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809345)]
        int GetPoint([System.Runtime.InteropServices.InAttribute()] int which_point, out double _x, out double _y, out double _z);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809347)]
        bool SetGeoLimits([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RobotGeoLayer layer_def);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809348)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RobotGeoLayer GetGeoLimits();
    }
    
    /// <summary>
    /// Record kinds passed to New and Create. The numbers are not in declaration order, and several
    /// names share one value. Those names cannot both appear as case labels in one switch, and
    /// Enum.ToString on a shared value may return either name.
    /// </summary>
    public enum IRobotLoadRecordType
    {
        
        I_LRT_NODE_FORCE = 0,
        
        I_LRT_NODE_DISPLACEMENT = 1,
        
        I_LRT_BAR_DILATATION = 2,
        
        I_LRT_BAR_FORCE_CONCENTRATED = 3,
        
        I_LRT_BAR_MOMENT_DISTRIBUTED = 4,
        
        I_LRT_BAR_UNIFORM = 5,
        
        I_LRT_BAR_TRAPEZOIDALE = 6,
        
        /// <summary>
        /// FHidden hides this name from type-library browsers but not from C#; the value 7 is also
        /// reachable as I_LRT_DEAD.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibVarAttribute(System.Runtime.InteropServices.TypeLibVarFlags.FHidden)]
        I_LRT_BAR_DEAD = 7,
        
        I_LRT_BAR_THERMAL = 8,
        
        /// <summary>
        /// The value 21 comes before 19 in declaration order, so code must not assume the members
        /// ascend.
        /// </summary>
        I_LRT_LINEAR = 21,
        
        I_LRT_LINEAR_3D = 19,
        
        I_LRT_NODE_AUXILIARY = 20,
        
        I_LRT_POINT_AUXILIARY = 23,
        
        /// <summary>
        /// The value 22 is listed after 23, so numeric order again differs from declaration order.
        /// </summary>
        I_LRT_IN_3_POINTS = 22,
        
        I_LRT_PRESSURE = 24,
        
        I_LRT_THERMAL_IN_3_POINTS = 25,
        
        I_LRT_IN_CONTOUR = 28,
        
        I_LRT_NODE_FORCE_MASS = 30,
        
        I_LRT_BAR_FORCE_CONCENTRATED_MASS = 33,
        
        I_LRT_BAR_UNIFORM_MASS = 35,
        
        I_LRT_BAR_TRAPEZOIDALE_MASS = 36,
        
        I_LRT_MASS_ACTIVATION = 39,
        
        I_LRT_SPECTRUM_VALUE = 40,
        
        /// <summary>
        /// The value 26 sits among members in the 30s and 40s, so it is another out-of-order entry.
        /// </summary>
        I_LRT_UNIFORM = 26,
        
        /// <summary>
        /// Same value as I_LRT_BAR_THERMAL (8), so the two names are interchangeable when passed to
        /// native code.
        /// </summary>
        I_LRT_THERMAL = 8,
        
        /// <summary>
        /// Same value as I_LRT_POINT_AUXILIARY (23), so native code receives 23 for either name.
        /// </summary>
        I_LRT_NODE_FORCE_IN_POINT = 23,
        
        I_LRT_LINEAR_ON_EDGES = 69,
        
        /// <summary>
        /// Same value as I_LRT_BAR_DEAD (7), the hidden member above.
        /// </summary>
        I_LRT_DEAD = 7,
        
        I_LRT_SURFACE_ON_OBJECT = 70,
        
        I_LRT_MOBILE_POINT_FORCE = 53,
        
        I_LRT_MOBILE_DISTRIBUTED = 55,
        
        I_LRT_NODE_VELOCITY = 10,
        
        I_LRT_NODE_ACCELERATION = 11,
    }
    
    /// <summary>
    /// Ids in the range 0 to 7 that jump from 4 to 6, so they cannot be stepped through by adding
    /// one. If one is used as an Int16 val_id, it needs an explicit (short) cast.
    /// </summary>
    public enum IRobotMassActivationRecordValues
    {
        
        I_MARV_INPUT_DIR_X = 0,
        
        I_MARV_INPUT_DIR_Y = 1,
        
        I_MARV_INPUT_DIR_Z = 2,
        
        I_MARV_FACTOR = 3,
        
        I_MARV_CASE_NUM = 4,
        
        I_MARV_ACTIVATION_DIR = 6,
        
        I_MARV_SIGN = 7,
    }
    
    /// <summary>
    /// Its four members share one signature, a case number and a mode number in, and an
    /// IRobotDisplacementData out. Each member has its own DispId, so late-bound callers choose
    /// among them by id.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("175E0945-5CA1-480E-A28C-3F40CFABEC1E")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute((System.Int16)((System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)))]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IRobotMassSumServer
    {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IRobotDisplacementData Current([System.Runtime.InteropServices.InAttribute()] int case_num, [System.Runtime.InteropServices.InAttribute()] int mode_num);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IRobotDisplacementData Relative([System.Runtime.InteropServices.InAttribute()] int case_num, [System.Runtime.InteropServices.InAttribute()] int mode_num);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IRobotDisplacementData Total([System.Runtime.InteropServices.InAttribute()] int case_num, [System.Runtime.InteropServices.InAttribute()] int mode_num);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IRobotDisplacementData PartCoeff([System.Runtime.InteropServices.InAttribute()] int case_num, [System.Runtime.InteropServices.InAttribute()] int mode_num);
    }
    
    /// <summary>
    /// Reads by name and writes back with no arguments. mater_name is marshaled as a BSTR, and the
    /// result is an int.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("C8984EE7-96CE-4CA9-9C70-F41E6A6B4FC0")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute((System.Int16)((System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)))]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IRobotMaterialData
    {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743874)]
        int LoadFromDBase([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string mater_name);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743875)]
        void SaveToDBase();
    }
    
    /// <summary>
    /// Material catalogue access. GetAll and Get return a RobotNamesArray interface, Load and
    /// LoadFromFile take BSTR strings and return an int, and the default getter and setter are
    /// keyed by IRobotMaterialType.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("0B9148CD-7D78-4432-AA4C-D5382528D2D2")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute((System.Int16)((System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)))]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IRobotMaterialDatabase
    {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RobotNamesArray GetAll();
        
        /// <summary>
        /// Filters by material type. I_MT_ALL is the enum member with value 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RobotNamesArray Get([System.Runtime.InteropServices.InAttribute()] IRobotMaterialType mater_type);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        int LoadFromFile([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string file_path);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
        int Load([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string dbase_name);
        
        /// <summary>
        /// The returned string is marshaled from a BSTR, and SetDefault below takes the same
        /// material-type key with a name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743813)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetDefault([System.Runtime.InteropServices.InAttribute()] IRobotMaterialType _mater_type);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
        void SetDefault([System.Runtime.InteropServices.InAttribute()] IRobotMaterialType _mater_type, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string _mater_name);
    }
    
    /// <summary>
    /// Starts at 0, so default(IRobotMaterialElasticType) equals I_MET_PERFECTLY_PLASTIC.
    /// </summary>
    public enum IRobotMaterialElasticType
    {
        
        I_MET_PERFECTLY_PLASTIC = 0,
        
        I_MET_PLASTIC_WITH_HARDENING = 1,
    }
    
    /// <summary>
    /// Starts at 1, so an uninitialised field of this type holds 0, which matches no named member.
    /// </summary>
    public enum IRobotMaterialElasticUnloadingMethod
    {
        
        I_MEUM_ELASTIC = 1,
        
        I_MEUM_PLASTIC = 2,
        
        I_MEUM_DAMAGE = 3,
        
        I_MEUM_MIXED = 4,
    }
    
    /// <summary>
    /// Starts at 0, so default(IRobotMaterialModel) is I_MM_ELASTIC.
    /// </summary>
    public enum IRobotMaterialModel
    {
        
        I_MM_ELASTIC = 0,
        
        I_MM_HUBER_MISES = 1,
        
        I_MM_DRUCKER_PRAGER = 2,
        
        I_MM_RANKIN = 3,
        
        I_MM_MOHR_COULOMB = 4,
    }
    
    /// <summary>
    /// Per-object quantity queries. Three of them take the object as a VARIANT, so a boxed value of
    /// any type can be passed.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("D19842C2-F9BF-4E1D-BC5C-EBE8B4F513E4")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute((System.Int16)((System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)))]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IRobotMaterialQuantitySurvey
    {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetName([System.Runtime.InteropServices.InAttribute()] int _idx);
        
        /// <summary>
        /// UnmanagedType.Struct on an object parameter marshals it as a VARIANT. A boxed int or a
        /// string both cross the boundary, and the native side decides which it accepts.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        double GetWeight([System.Runtime.InteropServices.InAttribute()] IRobotObjectType _obj_type, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object _idx_or_name);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        double GetVolume([System.Runtime.InteropServices.InAttribute()] IRobotObjectType _obj_type, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object _idx_or_name);
        
        /// <summary>
        /// This GetType takes an argument, so it overloads rather than hides object.GetType. A call
        /// with no arguments on this interface still returns the managed System.Type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
        IRobotMaterialType GetType([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object _idx_or_name);
    }
    
    /// <summary>
    /// Starts at 0, so default(IRobotMaterialTimberType) equals I_MTT_NORMAL.
    /// </summary>
    public enum IRobotMaterialTimberType
    {
        
        I_MTT_NORMAL = 0,
        
        I_MTT_GLUE_LAMINATED = 1,
        
        I_MTT_KERTO_S = 2,
        
        I_MTT_KERTO_Q = 3,
        
        I_MTT_KERTO_S_OLD = 4,
        
        I_MTT_KERTO_Q_OLD = 5,
    }
    
    /// <summary>
    /// I_MT_CONCRETE (2) is declared after I_MT_ALUMINIUM (3), so declaration order is not numeric
    /// order.
    /// </summary>
    public enum IRobotMaterialType
    {
        
        I_MT_ALL = 0,
        
        I_MT_STEEL = 1,
        
        I_MT_ALUMINIUM = 3,
        
        I_MT_TIMBER = 4,
        
        I_MT_CONCRETE = 2,
        
        I_MT_OTHER = 5,
    }
    
    /// <summary>
    /// Starts at 1; default(IRobotMeshAccessType) is 0 and matches no member.
    /// </summary>
    public enum IRobotMeshAccessType
    {
        
        I_MAT_SURFACE_AND_VOLUMETRIC = 1,
        
        I_MAT_SURFACE_ONLY = 2,
        
        I_MAT_VOLUMETRIC_ONLY = 3,
    }
    
    /// <summary>
    /// Numbered 1 to 3 with no zero member, so a default value names nothing.
    /// </summary>
    public enum IRobotMeshDelaunayType
    {
        
        I_MDT_DELAUNAY = 1,
        
        I_MDT_KANG = 2,
        
        I_MDT_DELAUNAY_AND_KANG = 3,
    }
    
    /// <summary>
    /// Numbered 1 to 5; a zero value falls outside the named range.
    /// </summary>
    public enum IRobotMeshForcingRatio
    {
        
        I_MFR_NONE = 1,
        
        I_MFR_ANY = 2,
        
        I_MFR_PROPOSED = 3,
        
        I_MFR_RECOMMENDED = 4,
        
        I_MFR_FORCED = 5,
    }
    
    /// <summary>
    /// Numbered 1 to 3; the default 0 is unnamed.
    /// </summary>
    public enum IRobotMeshGenerationType
    {
        
        I_MGT_AUTOMATIC = 1,
        
        I_MGT_USER = 2,
        
        I_MGT_ELEMENT_SIZE = 3,
    }
    
    /// <summary>
    /// Numbered 1 to 3; the default 0 is unnamed.
    /// </summary>
    public enum IRobotMeshImplementDegree
    {
        
        I_MID_OFTEN = 1,
        
        I_MID_RARELY = 2,
        
        I_MID_NEVER = 3,
    }
    
    /// <summary>
    /// Numbered 1 and 2; the default 0 is unnamed, so set a field of this type explicitly before
    /// passing it to native code.
    /// </summary>
    public enum IRobotMeshMethodType
    {
        
        I_MMT_DELAUNAY = 1,
        
        I_MMT_COONS = 2,
    }
}
