/*
 * Declares the creatable COM class for the wizard. It implements IRCSlabWizard with extern
 * InternalCall methods whose DispIds mirror the interface, so calls go straight to the COM object.
 * Unlike RCSlabClass, it lists no event source.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace bsla
{
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("E33DA84B-BF1B-4365-BB48-EFE217AB398E")]
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class RCSlabWizardClass : IRCSlabWizard, RCSlabWizard
	{
		/// <summary>
		/// DispId 2 is absent on both the interface and this class, and the two lists must stay
		/// aligned for each call to reach the right server method.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern bool Finish();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		public virtual extern void AddSlabNode([In] double x, [In] double y);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		public virtual extern void AddOpening();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		public virtual extern void AddOpeningNode([In] double x, [In] double y);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		public virtual extern void AddColumnSupport([In] double x, [In] double y, [In] double b, [In] double h, [In] double alpha);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		public virtual extern void AddWallSupport([In] double x1, [In] double y1, [In] double x2, [In] double y2, [In] double Thickness, [In] IRCSlabSupportType type);
	}
}
