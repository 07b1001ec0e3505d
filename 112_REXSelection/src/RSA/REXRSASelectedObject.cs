/*
 * Pairs a Robot project component with the name of its level and a count of elements.
 */
using RobotOM;

namespace REX.Selection.RSA
{
	internal class REXRSASelectedObject
	{
		public REXRSASelectedObject(IRobotProjectComponent component, string levelName, int numberOfElements)
		{
			LevelName = levelName;
			Component = component;
			NumberOfElements = numberOfElements;
		}

		public int NumberOfElements { get; set; }

		public string LevelName { get; set; }

		public IRobotProjectComponent Component { get; set; }
	}
}
