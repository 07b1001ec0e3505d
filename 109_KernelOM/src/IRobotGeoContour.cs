/*
 * Declares a contour geometry object that is built from segments, one RobotGeoSegment per Add
 * call. Its three members and their dispatch ids are identical to those of IRobotGeoPolyline, so
 * code written for one of these interfaces lines up with the other. Clear and Add use ids in a
 * separate range from Initialize.
 */
namespace KernelOM
{
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("7F6A259E-C9C4-4BAC-9BF7-E90D8C134E7C")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IRobotGeoContour : KernelOM.IRobotGeoObject
    {
        // Methods:
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        void Initialize();

        /// <summary>
        /// Takes no arguments. Any failure reaches managed code only as a COM exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809345)]
        void Clear();

        /// <summary>
        /// Takes one segment per call, passed as a COM interface pointer, so several segments need
        /// several calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809346)]
        void Add([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] KernelOM.RobotGeoSegment segment);

    }
}
