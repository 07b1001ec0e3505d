/*
 * Numbers further directory kinds from 51 up, clear of the 1 to 11 used by IRobotDirectory.
 */
namespace KernelOM
{
    public enum IRobotDirectoryExtension
    {
        I_DE_TEMPLATE = 51,
        I_DE_USER_CONF = 52,
        I_DE_CONF = 53,
        I_DE_USER_TEMPLATE = 54,
    }
}
