/*
 * Exposes four slab change events (geometry, loads, reinforcement and results modified) that
 * RCSlab merges in, so clients subscribe with += and -= instead of COM connection points.
 */
using System.Runtime.InteropServices;

namespace bsla
{
	/// <summary>
	/// Managed event view of _IRCSlabEvents; subscriptions go through _IRCSlabEvents_EventProvider.
	/// </summary>
	[ComEventInterface(typeof(_IRCSlabEvents), typeof(_IRCSlabEvents_EventProvider))]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ComVisible(false)]
	public interface _IRCSlabEvents_Event
	{
		event _IRCSlabEvents_GeometryModifiedEventHandler GeometryModified;
		event _IRCSlabEvents_LoadsModifiedEventHandler LoadsModified;
		event _IRCSlabEvents_ReinforcementModifiedEventHandler ReinforcementModified;
		event _IRCSlabEvents_ResultsModifiedEventHandler ResultsModified;
	}
}
