/*
 * Declares, as a dual COM interface, the calls available on one finite element. No method has a
 * managed body: each call goes through the runtime's COM wrapper to the native object. The label
 * members take an IRobotLabelType that picks the label slot they read or change, so passing the
 * same type to each of them addresses the same slot. CalcArea returns a double computed entirely
 * on the native side.
 */
namespace KernelOM
{
    /// <summary>
    /// ComImport and the Guid bind this declaration to an existing COM interface. The GUID and the
    /// order of the members below fix the slot layout, so renumbering, reordering or inserting
    /// members breaks binding to the native object.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("601CD84D-C441-4F24-B7F9-72CA28C96FFA")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IRobotFiniteElement : KernelOM.IRobotDataObject
    {
        // Methods:
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        void SetLabel([System.Runtime.InteropServices.In()] KernelOM.IRobotLabelType lab_type, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string lab_name);

        /// <summary>
        /// The answer comes back as a plain int rather than a bool, so callers must write any truth
        /// test against a value explicitly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        int HasLabel([System.Runtime.InteropServices.In()] KernelOM.IRobotLabelType lab_type);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        void RemoveLabel([System.Runtime.InteropServices.In()] KernelOM.IRobotLabelType lab_type);

        /// <summary>
        /// The name comes back as a BSTR. The marshaller turns it into a managed string and
        /// releases the native copy, so the caller never frees it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
        string GetLabelName([System.Runtime.InteropServices.In()] KernelOM.IRobotLabelType lab_type);

        /// <summary>
        /// The label comes back as an interface pointer wrapped in a runtime callable wrapper. It
        /// takes the same slot selector as GetLabelName.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743813)]
        KernelOM.IRobotLabel GetLabel([System.Runtime.InteropServices.In()] KernelOM.IRobotLabelType lab_type);

        /// <summary>
        /// Takes no label type and returns a collection, unlike the single-slot label methods
        /// above.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
        KernelOM.IRobotCollection GetLabels();

        /// <summary>
        /// Its dispatch id lies outside the run used by the label methods. Every id must stay
        /// exactly as declared, because late-bound callers look members up by these numbers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809352)]
        double CalcArea();

    }
}
