/*
 * Manages finite elements through their numbers. Lookup, existence check and area work on one
 * element number. Deletion and labelling come in two forms: one taking a single number and one
 * taking a RobotSelection. Results that hold several elements come back as IRobotCollection.
 * Several methods carry trailing bool flags defaulting to true (_auto_freeze, _update_model), and
 * the C# compiler fills these in at each call site when they are omitted. A parameterless Update
 * sits beside Create, which has its own _update_model flag.
 */
namespace KernelOM
{
    /// <summary>
    /// Extends IRobotDataObjectServer. The dispatch id on each method below must match the native
    /// type library, because late-bound callers bind by those numbers.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("9460989F-E762-4EA3-AC7E-BBAE50C926D4")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IRobotFiniteElementServer : KernelOM.IRobotDataObjectServer
    {
        // Methods:
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        int Exist([System.Runtime.InteropServices.In()] int obj_num);

        /// <summary>
        /// Returns the general IRobotDataObject type. Casting the result to IRobotFiniteElement
        /// makes the runtime call QueryInterface on the COM object, and an unsupported cast throws
        /// InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        KernelOM.IRobotDataObject Get([System.Runtime.InteropServices.In()] int obj_num);

        /// <summary>
        /// Takes a RobotSelection and returns a collection, while GetAll returns a collection with
        /// no filter argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        KernelOM.IRobotCollection GetMany([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] KernelOM.RobotSelection obj_sel);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        KernelOM.IRobotCollection GetAll();

        /// <summary>
        /// Removes one element by number. DeleteMany does the same for every element named by a
        /// RobotSelection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
        void Delete([System.Runtime.InteropServices.In()] int obj_num);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743813)]
        void DeleteMany([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] KernelOM.RobotSelection obj_sel);

        /// <summary>
        /// Applies one label type and name to a selection in a single call, instead of calling
        /// IRobotFiniteElement.SetLabel on each element. The name is marshalled as a BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
        void SetLabel([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] KernelOM.RobotSelection obj_sel, [System.Runtime.InteropServices.In()] KernelOM.IRobotLabelType lab_type, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string lab_name);

        /// <summary>
        /// Selection-wide counterpart of IRobotFiniteElement.RemoveLabel, taking only the label
        /// type because no name is needed to remove a slot.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743815)]
        void RemoveLabel([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] KernelOM.RobotSelection obj_sel, [System.Runtime.InteropServices.In()] KernelOM.IRobotLabelType lab_type);

        /// <summary>
        /// _auto_freeze may be omitted. The default of true is compiled into each caller, so
        /// changing it here has no effect on callers until they are recompiled.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809345)]
        void MeshConsolidate([System.Runtime.InteropServices.In()] double _coeff, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] KernelOM.RobotSelection _sel, [System.Runtime.InteropServices.In()] bool _auto_freeze = true);

        /// <summary>
        /// Takes an IRobotMeshRefinementType value where MeshConsolidate takes a double
        /// coefficient. It shares the same selection argument and _auto_freeze default.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809346)]
        void MeshConcentrate([System.Runtime.InteropServices.In()] KernelOM.IRobotMeshRefinementType _type, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] KernelOM.RobotSelection _sel, [System.Runtime.InteropServices.In()] bool _auto_freeze = true);

        /// <summary>
        /// The caller supplies the element number and its nodes as an IRobotNumbersArray.
        /// _update_model defaults to true, and when omitted the compiler fills that value in at the
        /// call site.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809347)]
        void Create([System.Runtime.InteropServices.In()] int _number, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] KernelOM.IRobotNumbersArray _nodes, [System.Runtime.InteropServices.In()] bool _update_model = true);

        /// <summary>
        /// Takes no arguments and returns nothing, so any failure reaches the caller only as a COM
        /// exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809348)]
        void Update();

        /// <summary>
        /// Server-side area of one element, picked by number. IRobotFiniteElement.CalcArea needs no
        /// number because it acts on its own element.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809349)]
        double CalcArea([System.Runtime.InteropServices.In()] int _ele_num);

    }
}
