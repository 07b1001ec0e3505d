/*
 * Declares the circle geometry object as a COM interface deriving from IRobotGeoObject. Initialize
 * repeats the base member with the same dispatch id, so late-bound calls through either interface
 * resolve to one member.
 */
namespace KernelOM
{
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("92306D3E-0C3A-4EC2-8A4C-D657DEC25E51")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IRobotGeoCircle : KernelOM.IRobotGeoObject
    {
        // Methods:
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        void Initialize();

    }
}
