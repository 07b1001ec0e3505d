/*
 * Three named values numbered from 1, so the later two implicitly equal 2 and 3.
 */
namespace bsla
{
	public enum IRCSlabRnfType
	{
		I_RC_SLAB_BAR_ONLY = 1,
		I_RC_SLAB_NET_ONLY,
		I_RC_SLAB_BAR_NET
	}
}
