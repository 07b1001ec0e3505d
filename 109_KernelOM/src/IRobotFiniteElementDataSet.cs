/*
 * Walks a set of finite element data, either by a flat element index or per object. For the
 * per-object route, the code first gets an object's number and element count, then fetches
 * elements by object index and element index. Both fetch methods take a caller-supplied
 * RobotFiniteElementData marked [In] instead of returning a new one. The caller must therefore
 * create that object before the call, results land in the passed object, and the same object can
 * be reused across calls. Every fetch also returns an int beside the filled object.
 */
namespace KernelOM
{
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("9C4B1319-3006-4431-8D13-06001A8EE34A")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IRobotFiniteElementDataSet
    {
        // Methods:
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        int GetElem([System.Runtime.InteropServices.In()] int _elem_idx, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] KernelOM.RobotFiniteElementData _elem_data);

        /// <summary>
        /// Maps an object index within the set to that object's number, so index and number are
        /// separate values that must not be swapped.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        int GetObjectNumber([System.Runtime.InteropServices.In()] int _obj_idx);

        /// <summary>
        /// Gives the element count for the object at _obj_idx, which bounds the _elem_idx values
        /// passed to GetElemForObject for the same object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
        int GetElemCountForObject([System.Runtime.InteropServices.In()] int _obj_idx);

        /// <summary>
        /// Takes both the object index and the element index within that object. The data is
        /// written into _ret_data rather than returned, since the only return value is an int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743813)]
        int GetElemForObject([System.Runtime.InteropServices.In()] int _obj_idx, [System.Runtime.InteropServices.In()] int _elem_idx, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] KernelOM.RobotFiniteElementData _ret_data);

    }
}
