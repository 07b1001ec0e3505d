/*
 * Two support kinds with explicit values 1 and 2, passed to AddWallSupport.
 */
namespace bsla
{
	public enum IRCSlabSupportType
	{
		I_RC_SLAB_SUPPORT_PINNED = 1,
		I_RC_SLAB_SUPPORT_FIXED = 2
	}
}
