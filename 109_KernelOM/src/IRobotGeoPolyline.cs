/*
 * Declares a polyline geometry object built from segments, one RobotGeoSegment per Add call. Its
 * members and dispatch ids are identical to those of IRobotGeoContour, and Initialize repeats
 * IRobotGeoObject's member with the same id.
 */
namespace KernelOM
{
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("F0DEF614-12F8-49DA-847E-BF0D1645FE61")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IRobotGeoPolyline : KernelOM.IRobotGeoObject
    {
        // Methods:
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        void Initialize();

        /// <summary>
        /// Takes no arguments and returns nothing. Any failure reaches the caller only as a COM
        /// exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809345)]
        void Clear();

        /// <summary>
        /// Appends work one segment per call, with the segment passed as a COM interface pointer,
        /// so a polyline of n segments needs n calls after any Clear.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809346)]
        void Add([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] KernelOM.RobotGeoSegment segment);

    }
}
