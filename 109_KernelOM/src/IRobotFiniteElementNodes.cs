/*
 * Exposes a finite element's node list by position. Get and Set work on one entry, pairing a
 * position with a node number. SetAll and GetAll move the whole list in one call through an
 * IRobotNumbersArray.
 */
namespace KernelOM
{
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("10BCDA04-24F2-455F-825B-8D13724F5A6C")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IRobotFiniteElementNodes
    {
        // Methods:
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        int Get([System.Runtime.InteropServices.In()] int _node_idx);

        /// <summary>
        /// Pairs a position with a node number and reports through its bool result, unlike SetAll,
        /// which returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        bool Set([System.Runtime.InteropServices.In()] int _node_idx, [System.Runtime.InteropServices.In()] int _node_num);

        /// <summary>
        /// Takes the full node list as one IRobotNumbersArray, so a caller can hand over an
        /// element's nodes in a single COM round trip instead of one Set call per position.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        void SetAll([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] KernelOM.IRobotNumbersArray _nodes_array);

        /// <summary>
        /// Returns the whole list as an IRobotNumbersArray interface, the same type SetAll accepts,
        /// so a list read here can be passed back unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
        KernelOM.IRobotNumbersArray GetAll();

    }
}
