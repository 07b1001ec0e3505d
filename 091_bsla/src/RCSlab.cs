using System.Runtime.InteropServices;

namespace bsla
{
	/// <summary>
	/// Coclass interface of RCSlabClass: the slab interface with its events merged in.
	/// </summary>
	[ComImport]
	[Guid("9D5A301F-3046-11D3-B0A4-0080C86BDF8D")]
	[CoClass(typeof(RCSlabClass))]
	public interface RCSlab : IRCSlab, _IRCSlabEvents_Event
	{
	}
}
