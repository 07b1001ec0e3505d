/*
 * Gives managed code a handle on a native COM object that builds selection objects. Creating the
 * class with new asks COM to create the object registered under the Guid, and each extern method
 * hands its call to that object, which produces the result. Callers pass an object type, a
 * predefined selection, a label or a storey name. They get back interface pointers that the
 * runtime wraps as RobotSelection, RobotMultiSelection or RobotObjEdgeSelection. The class
 * declares no fields, so it holds no state of its own.
 */
namespace KernelOM
{

    /// <summary>
    /// ComImport with the Guid makes the runtime create this object through COM activation of that
    /// class ID. ClassInterfaceType.None means no class interface is generated, so the members are
    /// reached through IRobotSelectionFactory and RobotSelectionFactory.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("40509677-E7CD-4835-B220-C5AA02715827")]
    public class RobotSelectionFactoryClass : IRobotSelectionFactory, RobotSelectionFactory
    {
        /// <summary>
        /// InternalCall with extern leaves the body empty, and the runtime routes the call to the
        /// COM object. The DispId must match the server's dispatch ID, or late-bound calls reach
        /// the wrong member. The returned interface pointer arrives wrapped in a runtime callable
        /// wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743808)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern RobotSelection Create([System.Runtime.InteropServices.In] IRobotObjectType object_type);

        /// <summary>
        /// Takes no argument, so whatever the returned multi-selection contains is set by the
        /// server or by later calls on that object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743809)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern RobotMultiSelection CreateMulti();

        /// <summary>
        /// Has the same signature as Create and CreateFull, so the compiler cannot tell them apart.
        /// Which objects end up selected is decided inside the COM server.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743810)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern RobotSelection Get([System.Runtime.InteropServices.In] IRobotObjectType obj_type);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743811)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern RobotSelection CreateFull([System.Runtime.InteropServices.In] IRobotObjectType obj_type);

        /// <summary>
        /// Unlike the other creators, takes a predefined selection interface instead of an object
        /// type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743812)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern RobotSelection CreatePredefined([System.Runtime.InteropServices.In] IRobotPredefinedSelection predefined_sel);

        /// <summary>
        /// The arguments are object type, then label type, then label name. The name crosses as a
        /// BSTR, and a null string arrives as a null BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743813)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern RobotSelection CreateByLabel([System.Runtime.InteropServices.In] IRobotObjectType _obj_type, [System.Runtime.InteropServices.In] IRobotLabelType _label_type, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string _label_name);

        /// <summary>
        /// The storey is named by a BSTR string here, while RobotStoreyResultServer addresses
        /// storeys by int number.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743814)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern RobotSelection CreateByStorey([System.Runtime.InteropServices.In] IRobotObjectType _obj_type, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string _storey);

        /// <summary>
        /// Like CreateMulti, takes no input and returns only an interface pointer, here to an edge
        /// selection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743815)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern RobotObjEdgeSelection CreateEdgeSelection();
    }
}
