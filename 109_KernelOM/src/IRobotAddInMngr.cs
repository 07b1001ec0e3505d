using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
	// Token: 0x02000475 RID: 1141
	[ComImport]
	[Guid("BC047E1B-DBE1-4FCE-831C-AAF0B62A019B")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IRobotAddInMngr
	{
		// Token: 0x0600260E RID: 9742
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743808)]
		int InstallCommand([In] int add_in_id, [In] int cmd_id);
	}
}
