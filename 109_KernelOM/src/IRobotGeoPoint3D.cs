/*
 * Reads and writes a three-dimensional point as x, y and z doubles through a COM interface. Get
 * fills all three through out parameters, so the caller need not initialise them. Set takes all
 * three in the same order.
 */
namespace KernelOM
{
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("E888AD01-FB83-4BED-9EB8-548E248CA8B0")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IRobotGeoPoint3D
    {
        // Methods:
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
        void Get(out double _x, out double _y, out double _z);

        /// <summary>
        /// Takes x, y and z by value in one call, matching Get's order, so a value read by Get can
        /// be passed straight back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743815)]
        void Set([System.Runtime.InteropServices.In()] double _x, [System.Runtime.InteropServices.In()] double _y, [System.Runtime.InteropServices.In()] double _z);

    }
}
