using Autodesk.RevitServer.Enterprise.CommandLineFramework;
using Autodesk.RevitServer.Enterprise.ToolCommand.Resources;

namespace Autodesk.RevitServer.Enterprise.ToolCommand
{
	/// <summary>
	/// Declares the server host argument, which takes a value.
	/// </summary>
	internal class ServerArgumentAttribute : ArgumentAttribute
	{
		public ServerArgumentAttribute()
			: base(LocalStrings.ArgumentServer, typeof(string), ArgumentProperties.Value)
		{
		}
	}
}
