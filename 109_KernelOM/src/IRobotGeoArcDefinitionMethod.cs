/*
 * Names the two ways an arc can be defined, starting at 0, so a default value picks the first.
 */
namespace KernelOM
{
    public enum IRobotGeoArcDefinitionMethod
    {
        // Fields
        I_GADM_CENTER_BEGIN_END = 0,
        I_GADM_BEGIN_MIDDLE_END = 1,
    }
}
