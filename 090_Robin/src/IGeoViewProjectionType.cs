/*
 * Members are numbered from 1: IGP_3D_ENTIRE_STRUCTURE is 2 and IGP_3D_SINGLE_STOREY is 3.
 */
namespace Robin
{
	public enum IGeoViewProjectionType
	{
		IGP_XY = 1,
		IGP_3D_ENTIRE_STRUCTURE,
		IGP_3D_SINGLE_STOREY
	}
}
