using System.Runtime.CompilerServices;

namespace KernelOM
{
	// Token: 0x0200047E RID: 1150
	public enum IRobotAdvancedSupportType
	{
		// Token: 0x0400063B RID: 1595
		I_AST_NODAL = 1,
		// Token: 0x0400063C RID: 1596
		I_AST_COLUMN_RECTANGULAR,
		// Token: 0x0400063D RID: 1597
		I_AST_COLUMN_CIRCULAR,
		// Token: 0x0400063E RID: 1598
		I_AST_WALL_MASONRY,
		// Token: 0x0400063F RID: 1599
		I_AST_WALL_CONCRETE
	}
}
