/*
 * Declares the model path argument as a string marked both Required and Value; CommandCreateRvt
 * reads it as ModelPath.
 */
using Autodesk.RevitServer.Enterprise.CommandLineFramework;
using Autodesk.RevitServer.Enterprise.ToolCommand.Resources;

namespace Autodesk.RevitServer.Enterprise.ToolCommand
{
	internal class ModelPathArgumentAttribute : ArgumentAttribute
	{
		public ModelPathArgumentAttribute()
			: base(LocalStrings.ModelPath, typeof(string), ArgumentProperties.Required | ArgumentProperties.Value)
		{
		}
	}
}
