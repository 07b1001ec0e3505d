/*
 * Declares the dispatch-only interface that the COM server calls back on, with four parameterless
 * notifications. It also declares matching delegates that are hidden from COM and used only on the
 * .NET side to hold subscribers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace bsla
{
	[Guid("2E1E7652-ADB5-41CD-B2DD-06F0C583DC4F")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComImport]
	public interface _IRCSlabEvents
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void GeometryModified();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void LoadsModified();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void ReinforcementModified();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		void ResultsModified();
	}
	/// <summary>
	/// Each delegate takes nothing and returns void, mirroring the event method of the same name.
	/// </summary>
	[ComVisible(false)]
	public delegate void _IRCSlabEvents_GeometryModifiedEventHandler();
	[ComVisible(false)]
	public delegate void _IRCSlabEvents_LoadsModifiedEventHandler();
	[ComVisible(false)]
	public delegate void _IRCSlabEvents_ReinforcementModifiedEventHandler();
	[ComVisible(false)]
	public delegate void _IRCSlabEvents_ResultsModifiedEventHandler();
}
