/*
 * Numbers the material kinds 1 to 7, plus reinforcing steel at 0x100 (256); no member is 0, so a
 * default value matches no name.
 */
namespace Robin
{
    public enum IGeoMaterialType
    {
        IGM_MATERIAL_STEEL = 1,
        IGM_MATERIAL_CONCRETE = 2,
        IGM_MATERIAL_ALUMINIUM = 3,
        IGM_MATERIAL_WOOD = 4,
        IGM_MATERIAL_OTHER = 5,
        IGM_MATERIAL_CERAMIC = 6,
        IGM_MATERIAL_LAYER_SET = 7,
        IGM_MATERIAL_REINFORCING_STEEL = 0x100
    }
}
