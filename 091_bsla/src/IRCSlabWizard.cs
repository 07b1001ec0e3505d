/*
 * Declares the COM dual interface for a wizard object. The caller feeds it coordinates for nodes,
 * openings and supports, and Finish returns a bool from the server.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace bsla
{
	[Guid("073088D6-B2F5-41B8-9A76-3CB2987D4787")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	[ComImport]
	public interface IRCSlabWizard
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		bool Finish();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void AddSlabNode([In] double x, [In] double y);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		void AddOpening();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		void AddOpeningNode([In] double x, [In] double y);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		void AddColumnSupport([In] double x, [In] double y, [In] double b, [In] double h, [In] double alpha);
		/// <summary>
		/// The support kind travels as an enum holding 1 or 2. All coordinates and sizes are plain
		/// doubles, and no units are fixed here.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		void AddWallSupport([In] double x1, [In] double y1, [In] double x2, [In] double y2, [In] double Thickness, [In] IRCSlabSupportType type);
	}
}
