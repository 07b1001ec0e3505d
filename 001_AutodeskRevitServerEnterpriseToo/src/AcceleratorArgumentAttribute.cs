/*
 * Declares the string argument that supplies the accelerator, labeled by the localized
 * ArgumentAccelerator text.
 */
using Autodesk.RevitServer.Enterprise.CommandLineFramework;
using Autodesk.RevitServer.Enterprise.ToolCommand.Resources;

namespace Autodesk.RevitServer.Enterprise.ToolCommand
{
	internal class AcceleratorArgumentAttribute : ArgumentAttribute
	{
		public AcceleratorArgumentAttribute()
			: base(LocalStrings.ArgumentAccelerator, typeof(string))
		{
		}
	}
}
