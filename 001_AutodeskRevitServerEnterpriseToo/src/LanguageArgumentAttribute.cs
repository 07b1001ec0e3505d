/*
 * Declares the string language argument, labeled by localized ArgumentLanguage text;
 * ToolCommandBase applies it and reads it as Language.
 */
using Autodesk.RevitServer.Enterprise.CommandLineFramework;
using Autodesk.RevitServer.Enterprise.ToolCommand.Resources;

namespace Autodesk.RevitServer.Enterprise.ToolCommand
{
	internal class LanguageArgumentAttribute : ArgumentAttribute
	{
		public LanguageArgumentAttribute()
			: base(LocalStrings.ArgumentLanguage, typeof(string))
		{
		}
	}
}
