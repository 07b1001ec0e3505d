/*
 * Members are numbered from 1, so IGM_STRUCTURAL is 2 and IGM_ARCHITECTURAL is 3.
 */
namespace Robin
{
	public enum IGeoViewMode
	{
		IGM_COMPUTATIONAL = 1,
		IGM_STRUCTURAL,
		IGM_ARCHITECTURAL
	}
}
