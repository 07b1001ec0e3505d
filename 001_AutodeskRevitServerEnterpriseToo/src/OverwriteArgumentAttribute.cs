/*
 * Declares a flag argument with no value type, so CommandCreateRvt.Overwrite only tests whether it
 * is present.
 */
using Autodesk.RevitServer.Enterprise.CommandLineFramework;
using Autodesk.RevitServer.Enterprise.ToolCommand.Resources;

namespace Autodesk.RevitServer.Enterprise.ToolCommand
{
	internal class OverwriteArgumentAttribute : ArgumentAttribute
	{
		public OverwriteArgumentAttribute()
			: base(LocalStrings.ArgumentOverwrite)
		{
		}
	}
}
