/*
 * Keys for per-node slab results; saved as integers, so member order matters.
 */
namespace REX.Reinforcement.ReinfAreas.CalculationPoints
{
    public enum eResultName
    {
        REINF_AX_TOP,
        REINF_AY_TOP,
        REINF_AX_BOTTOM,
        REINF_AY_BOTTOM,
    }
}
