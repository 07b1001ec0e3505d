/*
 * Names coordinate systems. I_GCS_LOCAL and I_GCS_LOCAL_AFTER_OFFSET share the value 1, so
 * converting 1 to text may give either name. I_GCS_LOCAL is also hidden from type library
 * browsers.
 */
namespace KernelOM
{
    public enum IRobotGeoCoordinateSystem
    {
        // Fields
        I_GCS_GLOBAL = 0,
        [System.Runtime.InteropServices.TypeLibVarAttribute(System.Runtime.InteropServices.TypeLibVarFlags.FHidden)]
        I_GCS_LOCAL = 1,
        I_GCS_LOCAL_AFTER_OFFSET = 1,
        I_GCS_LOCAL_ORIGINAL = 2,
    }
}
