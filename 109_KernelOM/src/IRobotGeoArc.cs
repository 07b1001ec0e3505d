/*
 * Declares the arc geometry object as a COM interface deriving from IRobotGeoObject. Its only
 * member, Initialize, repeats the base method with the same dispatch id, so late-bound calls
 * through either interface reach the same member.
 */
namespace KernelOM
{
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("15C9C1BA-2D9A-42EB-9591-F668F3DD9F84")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IRobotGeoArc : KernelOM.IRobotGeoObject
    {
        // Methods:
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        void Initialize();

    }
}
