/*
 * Reads one node of a finite element's data. GetNode takes a node index, writes X, Y and Z through
 * out parameters, and also returns an int, while the native object does the work.
 */
namespace KernelOM
{
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("445F1BEE-0C1E-4CE2-97BF-D9BC79FF8DE5")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IRobotFiniteElementData
    {
        // Methods:
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        int GetNode([System.Runtime.InteropServices.In()] int _node_idx, out double _ret_x, out double _ret_y, out double _ret_z);

    }
}
