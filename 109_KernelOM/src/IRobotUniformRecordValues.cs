/*
 * PX to PZ are 0 to 2 and the later members start at 11, so 3 to 10 name no member and
 * I_URV_RELATIVE is 13.
 */
namespace KernelOM
{
	public enum IRobotUniformRecordValues
	{
		I_URV_PX,
		I_URV_PY,
		I_URV_PZ,
		I_URV_LOCAL_SYSTEM = 11,
		I_URV_PROJECTED,
		I_URV_RELATIVE
	}
}
