/*
 * Lists three ways to define a local x direction, implicitly numbered 0, 1 and 2.
 */
namespace KernelOM
{
    public enum IRobotObjLocalXDirDefinitionType
    {
        I_OLXDDT_UNDEFINED,
        I_OLXDDT_CARTESIAN,
        I_OLXDDT_POLAR
    }
}
