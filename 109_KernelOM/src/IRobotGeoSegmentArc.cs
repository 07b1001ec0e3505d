/*
 * Declares an arc segment as a COM interface deriving from IRobotGeoSegment. Its only member, Set,
 * takes two RobotGeoPoint3D objects as interface pointers, in the order P1 then P2.
 */
namespace KernelOM
{
    /// <summary>
    /// The GUID and the single member's dispatch id must match the native type library, or binding
    /// and late-bound calls fail.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("A6759835-8197-459F-8865-CE2D7D08B2D7")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IRobotGeoSegmentArc : KernelOM.IRobotGeoSegment
    {
        // Methods:
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610809348)]
        void Set([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] KernelOM.RobotGeoPoint3D P1, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] KernelOM.RobotGeoPoint3D P2);

    }
}
