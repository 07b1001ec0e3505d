/*
 * Names three node selection choices, numbered 1 to 3, with no member at 0.
 */
namespace KernelOM
{
    public enum IRobotFootfallAnalysisNodeSelectionType
    {
        // Fields
        I_FANST_ALL_NODES = 1,
        I_FANST_SELECTED_NODES = 2,
        I_FANST_NODES_BELONGING_TO_SELECTED_PANELS = 3,
    }
}
