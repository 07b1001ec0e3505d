/*
 * Numbers the dialogs that can be opened by id, starting at 1 for bar sections.
 */
namespace KernelOM
{
    public enum IRobotDialogId
    {
        I_DI_BAR_SECTIONS = 1,
        I_DI_SUPPORTS = 2,
        I_DI_PANEL_THICKNESS = 3,
    }
}
