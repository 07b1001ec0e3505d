using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
	// Token: 0x02000477 RID: 1143
	[ComImport]
	[Guid("C9BA9407-1257-43BF-A051-C06932BB4C8E")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IRobotAdvancedResultServer
	{
		// Token: 0x06002612 RID: 9746
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743814)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RobotFootfallResults FootfallValue([In] int _node, [In] int _case);
	}
}
