/*
 * Declares the string destination argument, labeled by localized ArgumentDestination text and read
 * by CommandCreateRvt.Destination.
 */
using Autodesk.RevitServer.Enterprise.CommandLineFramework;
using Autodesk.RevitServer.Enterprise.ToolCommand.Resources;

namespace Autodesk.RevitServer.Enterprise.ToolCommand
{
	internal class DestinationArgumentAttribute : ArgumentAttribute
	{
		public DestinationArgumentAttribute()
			: base(LocalStrings.ArgumentDestination, typeof(string))
		{
		}
	}
}
