/*
 * Declares the base geometry interface. Its single member, Initialize, takes and returns nothing,
 * and IRobotGeoArc, IRobotGeoCircle, IRobotGeoContour and IRobotGeoPolyline repeat it under the
 * same dispatch id.
 */
namespace KernelOM
{
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("68C14B76-F125-4DB5-80F4-C27A5DE0BA1F")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IRobotGeoObject
    {
        // Methods:
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        void Initialize();

    }
}
