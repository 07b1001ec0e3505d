/*
 * COM dual interface with one method: it takes a node, a case and a step as ints and returns a
 * RobotTimeHistoryResults interface object from the server.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
	[ComImport]
	[Guid("BE889CE6-3CC0-414D-B3B1-157995D00DD8")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IRobotTimeHistoryResultServer
	{
		[DispId(1610743808)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		RobotTimeHistoryResults Value([In] int _node, [In] int _case, [In] int _step);
	}
}
