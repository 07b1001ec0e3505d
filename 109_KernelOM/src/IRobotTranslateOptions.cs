/*
 * Translate options numbered 0 to 2: copy, copy with drag, move.
 */
namespace KernelOM
{
	public enum IRobotTranslateOptions
	{
		I_TO_COPY,
		I_TO_COPY_WITH_DRAG,
		I_TO_MOVE
	}
}
