/*
 * Reads and writes a two-dimensional point as a pair of doubles through a COM interface. Get and
 * Set have consecutive dispatch ids and take the coordinates in the same x, y order.
 */
namespace KernelOM
{
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("92ECA054-24F2-4A74-8707-215A5EE313C5")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IRobotGeoPoint2D
    {
        // Methods:
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
        void Get(out double _x, out double _y);

        /// <summary>
        /// Takes both coordinates by value, marked [In]. Both are always set together, so there is
        /// no single-axis setter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743813)]
        void Set([System.Runtime.InteropServices.In()] double _x, [System.Runtime.InteropServices.In()] double _y);

    }
}
