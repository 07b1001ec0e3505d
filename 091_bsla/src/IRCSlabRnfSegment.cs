/*
 * Two named values numbered from 1, so the second implicitly equals 2.
 */
namespace bsla
{
	public enum IRCSlabRnfSegment
	{
		I_RC_SLAB_SINGLE = 1,
		I_RC_SLAB_ENTIRE
	}
}
