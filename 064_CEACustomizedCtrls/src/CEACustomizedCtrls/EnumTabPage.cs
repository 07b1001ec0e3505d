/*
 * Names the two tab pages, Results and Settings, with fixed values 0 and 1.
 */
namespace CEACustomizedCtrls
{

    public enum EnumTabPage
    {
        Results = 0,
        Settings = 1,
    }
}
