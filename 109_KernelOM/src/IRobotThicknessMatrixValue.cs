/*
 * Matrix entry keys numbered 0 to 9 in declaration order, so I_TMV_H_YY is 9.
 */
namespace KernelOM
{
	public enum IRobotThicknessMatrixValue
	{
		I_TMV_D_XXXX,
		I_TMV_D_XXYY,
		I_TMV_D_YYYY,
		I_TMV_D_XYXY,
		I_TMV_K_XXXX,
		I_TMV_K_XXYY,
		I_TMV_K_YYYY,
		I_TMV_K_XYXY,
		I_TMV_H_XX,
		I_TMV_H_YY
	}
}
