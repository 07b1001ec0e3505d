/*
 * Numbers the program and user directories 1 to 11. IRobotDirectoryExtension uses 51 to 54 for
 * similar names, so the two sets never overlap.
 */
namespace KernelOM
{
    public enum IRobotDirectory
    {
        I_D_EXE = 1,
        I_D_RES = 2,
        I_D_CONF = 3,
        I_D_USER_CONF = 4,
        I_D_TEMPLATE = 5,
        I_D_HELP = 6,
        I_D_USER_OUTPUT = 7,
        I_D_MAIN = 8,
        I_D_USER_MAIN = 9,
        I_D_USER_PROJECTS = 10,
        I_D_USER_TEMPLATE = 11,
    }
}
