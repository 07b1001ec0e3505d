/*
 * Record positions for three-point thermal values; they skip 1, 4 and 7, so members are not
 * consecutive.
 */
namespace KernelOM
{
	public enum IRobotThermalIn3PointsRecordValues
	{
		I_3PRV_TX1 = 0,
		I_3PRV_TZ1 = 2,
		I_3PRV_TX2 = 3,
		I_3PRV_TZ2 = 5,
		I_3PRV_TX3 = 6,
		I_3PRV_TZ3 = 8
	}
}
