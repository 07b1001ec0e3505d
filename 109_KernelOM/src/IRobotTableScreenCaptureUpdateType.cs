/*
 * Screen capture update modes with distinct bit values 1, 2 and 4, which reach the COM server as
 * plain integers.
 */
namespace KernelOM
{
	public enum IRobotTableScreenCaptureUpdateType
	{
		I_TSCUT_UPDATED_UPON_PRINTING = 1,
		I_TSCUT_CURRENT_VIEW = 2,
		I_TSCUT_COPY_TO_CLIPBOARD = 4
	}
}
